// Reads an NMEA-0183 $GPGSA sentence (active satellites and dilution of precision).
using System;

namespace ZALRERIX.GPS
{
    /// <summary>
    /// A class for reading NMEA-0183 $GPGSA sentences: only the dilution values are kept.
    /// </summary>
    public class NMEASentenceGSA
    {
        public float PDOP;
        public float HDOP;
        public float VDOP;

        public NMEASentenceGSA(string p_Sentence)
        {
            // 0     Message ID $GPGSA
            // 1     Mode M = manual, A = automatic
            // 2     Fix type 1 = none, 2 = 2D, 3 = 3D
            // 3-14  PRNs of the satellites used
            // 15    PDOP
            // 16    HDOP
            // 17    VDOP, followed by the checksum
            try
            {
                string s = p_Sentence;
                int star = s.IndexOf("*");
                if (star > -1) s = s.Substring(0, star);
                string[] fields = s.Split(',');
                if (fields.Length > 17)
                {
                    // Blank fields (no fix) keep the default of 0.
                    if (fields[15].Length > 0) PDOP = (float)Convert.ToDouble(fields[15], System.Globalization.CultureInfo.InvariantCulture);
                    if (fields[16].Length > 0) HDOP = (float)Convert.ToDouble(fields[16], System.Globalization.CultureInfo.InvariantCulture);
                    if (fields[17].Trim().Length > 0) VDOP = (float)Convert.ToDouble(fields[17].Trim(), System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            catch (Exception err)
            {
                error.log(err.Message + "\r\n" + err.StackTrace);
            }
        }
    }
}
