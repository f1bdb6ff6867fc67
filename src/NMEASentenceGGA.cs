/*
 * Converts between a $GPGGA text sentence and public position fields, in both directions. The
 * constructor walks the comma-separated fields into private raw strings, then converts them into
 * Latitude, Longitude, Altitude, satellite count, fix quality, dilution and time of day.
 * getNMEASentenceGGA goes the other way: it rebuilds a sentence from the public fields, reusing
 * the same private hemisphere and coordinate strings as scratch. Any exception while parsing is
 * caught, logged together with the sentence, and signalled by error = 1. Fields converted before
 * the failure keep their values.
 */
using System;
using System.Diagnostics;
using System.Globalization;
namespace ZALRERIX.GPS
    {
    public class NMEASentenceGGA
        {
        /// <summary>
        /// Set to 0 at the start of parsing and to 1 only by the catch block in the constructor.
        /// </summary>
        public int error;
        /// <summary>
        /// The constructor adds the parsed hours, minutes and seconds onto this field's default
        /// value, so it carries only a time of day. getNMEASentenceGGA calls ToUniversalTime on it,
        /// which treats an unspecified kind as local time.
        /// </summary>
        public DateTime DateTime;
        public double Latitude;
        public double Longitude;
        /// <summary>
        /// After parsing, this holds the antenna height field plus the geoid height field when the
        /// latter is numeric. For example, 18.3 + 45.0 gives 63.3.
        /// </summary>
        public float Altitude;                // Altitude above sea level for 3D fix (metres) 
        public int SatellitesInView;
        public int FixQuality;                // 1 for normal, 2 for DGPS 
        public float HorizontalDil;        // Horizontal Dilusion of Precision
        public string DGPSstationid;
        public float DGPSsec;
        // From NMEA documentation:
        //  $GPGGA,hhmmss.ss,llll.ll,a,yyyyy.yy,a,x,xx,x.x,x.x,M,x.x,M,x.x,xxxx*hh 
        //         ^         ^^       ^           ^|}  ^  ^           ^ ^       ||_ Checksum 
        //         |         ||       |           ||}  |  |           | |       |_ Age of last update (sec) 
        //         |         ||       |           ||}  |  |           | |__ Height of geoid (m) 
        //         |         ||       |           ||}  |  |           |__ Altitude above sea level for 3D fix (m) 
        //         |         ||       |           ||}  |  |__ Horizontal Dilusion of Precision (m) 
        //         |         ||       |           ||}  |_ Number of satellites in use 
        //         |         ||       |           ||}__ 0/1/2 = Invalid/GPS fix/DGPS fix (2) 
        //         |         ||       |           ||__ Longitude E/W 
        //         |         ||       |           |__ Longitude xxyy.zzzz (minutes) 
        //         |         ||       |__ Latitude N/S 
        //         |         ||__ Latitude xxyy.zzzz (minutes) 
        //         |         |__ UTC Time hh:mm:ss.ss 

        //   E.g.  $GPGGA,213008.00,0035.7117,N,0001.4388,E,1,07,1.1,18.3,M,45.0,M,,*48 
        // 
        //   Fix taken at 21:30:08.00UTC 
        //   Latitude  00 degrees 35.7117 minutes North 
        //   Longitude 00 degrees 01.4388 minutes East 
        //   Fix quality: 1 = GPS fix (SPS) 
        //   7 satellites being used 
        //   Horizontal dilution of position 1.1 
        //   Altitude above sea level 18.3 metres 
        //   Height of geoid above WGS84 ellipsoid 45.0 
        //   empty field: time in seconds since last DGPS update 
        //   empty field: DGPS station ID number 
        //   checksum data, always begins with * 


        private string UTCTime;
        /// <summary>
        /// Raw field text kept between the parsing loop and the numeric conversions.
        /// getNMEASentenceGGA overwrites the coordinate and hemisphere strings when it builds its
        /// output.
        /// </summary>
        private string Lat;
        private string LatHem;
        private string Lon;
        private string LonHem;
        private string Fix;
        private string NoSat;
        private string AntennaHeight;
        private string HorizontalDilution;
        private string Hellipsoid;
        /// <summary>
        /// Latitude becomes degrees plus decimal minutes. The fractional part of the degrees is
        /// multiplied by 60 and appended, zero-padded to two digits. For example, 1.125 gives "1"
        /// padded to "01" and 0.125 × 60 = 7.5, written "07.5", so Lat is "0107.5". A whole number
        /// such as 52 has no '.', so "00" is appended, giving "5200".
        /// </summary>
        public string getNMEASentenceGGA ()
            {
            string s;
            s = "";
            // Create a Sentence 
            DateTime dt = DateTime.ToUniversalTime ();
            // Only whole seconds are written. The sub-second part of the time is dropped.
            string d = dt.Hour.ToString ("00") + dt.Minute.ToString ("00") + dt.Second.ToString ("00");
            s = "$GPGGA,"+d+",";
            double lat = Latitude;
            // A negative value picks the S hemisphere, and the magnitude is formatted from here
            // on.
            if (lat <0)
                {
                LatHem = "S";
                lat = lat * -1;
                }
            else
                LatHem = "N";
            string latS = lat.ToString(System.Globalization.CultureInfo.InvariantCulture);
            int decpos = latS.IndexOf (".");
            string latScents = "00";
            string lat1 = latS;
            if (decpos > -1)
                {
                lat1 = latS.Substring (0, decpos);
                string temp="0."+latS.Substring(decpos+1);
                double d1 = Convert.ToDouble (temp,System.Globalization.CultureInfo.InvariantCulture) * 60.0;
                latScents = (d1 < 10 ? "0" : "") + d1.ToString (System.Globalization.CultureInfo.InvariantCulture);
                }
            else
                lat1 = latS;
            // 00 35.7117
            Lat = lat1.PadLeft (2, '0') + latScents ;

            double lon = Longitude;
            if (lon < 0)
                {
                LonHem = "W";
                lon = lon * -1;
                }
            else
                LonHem = "E";

            string lonS= lon.ToString (System.Globalization.CultureInfo.InvariantCulture);
            decpos = lonS.IndexOf (".");
            string lon1=lonS;
            string lonScents = "00";
            if (decpos > -1)
                {
                lon1 = lonS.Substring (0, decpos);
                string temp = "0." + lonS.Substring (decpos + 1);
                double d1 = Convert.ToDouble (temp, System.Globalization.CultureInfo.InvariantCulture) * 60.0;
                lonScents = (d1 < 10 ? "0" : "") + d1.ToString (System.Globalization.CultureInfo.InvariantCulture);
                }
            // Longitude degrees are padded to three digits, so -5.5 gives "W" and "005" + "30" =
            // "00530".
            Lon = lon1.PadLeft (3, '0') + lonScents ;

            // Fix quality and satellite count use plain ToString. Dilution is written with exactly
            // one decimal.
            s = s + Lat + "," + LatHem + "," + Lon + "," + LonHem + "," + FixQuality.ToString () + "," + SatellitesInView.ToString () + "," + HorizontalDil.ToString ("0.0", System.Globalization.CultureInfo.InvariantCulture) + ",";
            // The format forces at least four integer digits, so 18.3 is written as "0018.3".
            string AltS = Altitude.ToString ("0000.0",System.Globalization.CultureInfo.InvariantCulture);
            // The geoid height is always written as 46.9, whatever was parsed, and both DGPS
            // fields are left empty.
            s = s + AltS + ",M,46.9,M,,*";
            // The checksum from NMEASentence.GetChecksum is computed over everything built so far,
            // including the '$' and the trailing '*'. The sentence then ends with CR LF.
            s = s + NMEASentence.GetChecksum (s) + "\r\n";
            return s;
            }


        public NMEASentenceGGA (string p_Sentence)
            {



            try
                {
                // Split supplied NMEA sentence
                int commapos = p_Sentence.IndexOf (",");
                int pos = 1;
                Lat = "";
                Lon = "";
                AntennaHeight = "";
                HorizontalDilution = "";
                NoSat = "";
                Fix = "";
                
                LonHem = "";
                LatHem = "";
                error = 0;
                Hellipsoid = "";

                // pos counts fields, and the limit of 14 means at most 13 fields are read.
                while (commapos > -1 && pos < 14)
                    {
                    if (p_Sentence.Length > commapos + 1)
                        {
                        int commaposnext = p_Sentence.IndexOf (",", commapos + 1);
                        // The last field before the checksum ends at '*' rather than at a comma.
                        if (commaposnext == -1) commaposnext = p_Sentence.IndexOf ("*", commapos + 1);
                        // An empty field, such as ",,", or a missing terminator ends the whole
                        // scan. Every later field keeps its initial empty value.
                        if (commaposnext > -1 && commaposnext - commapos > 1)
                            {
                            string s = p_Sentence.Substring (commapos + 1, commaposnext - commapos - 1);

                            // Positions 10 and 12 hold the unit letters and are skipped.
                            switch (pos)
                                {
                                case 1:
                                    UTCTime = s;
                                    break;
                                case 2:
                                    Lat = s;
                                    break;
                                case 3:
                                    LatHem = s;
                                    break;
                                case 4:
                                    Lon = s;
                                    break;
                                case 5:
                                    LonHem = s;
                                    break;
                                case 6:
                                    Fix = s;
                                    break;
                                case 7:
                                    NoSat = s;
                                    break;
                                case 8:
                                    HorizontalDilution = s;
                                    break;
                                case 9:
                                    AntennaHeight = s;
                                    break;
                                case 11:
                                    Hellipsoid = s;
                                    break;
                                case 13:

                                    // A non-numeric age is ignored here, so it cannot abort the
                                    // rest of the parse.
                                    try
                                        {
                                        if (s != "M")
                                            {
                                            DGPSsec = (float)Convert.ToDouble (s, System.Globalization.CultureInfo.InvariantCulture);
                                            }
                                        }
                                    catch
                                        {
                                        }
                                    break;
                                case 14:
                                    DGPSstationid = s;
                                    break;

                                }

                            pos = pos + 1;
                            // The search starts at commaposnext itself. If that is a comma, it is
                            // found again and becomes the start of the next field; if it was the
                            // '*', no comma follows and the loop ends.
                            commapos = p_Sentence.IndexOf (",", commaposnext);
                            }
                        else
                            commapos = -1;
                        }
                    else
                        commapos = -1;
                    }
                // Format of latitude ddmm.mmmm
                if (Lat.Length > 3 && Lon.Length > 3)
                    {
                    double tmp = 0;




                    if (Lat.Length > 1)
                        {
                        // The first two characters are degrees and the rest are minutes, and tmp *
                        // 60 / 3600 is minutes divided by 60. For example, "0035.7117" gives 0 +
                        // 35.7117 / 60 ≈ 0.595195.
                        double latdegrees = Convert.ToDouble (Lat.Substring (0, 2),System.Globalization.CultureInfo.InvariantCulture);
                        tmp = Convert.ToDouble (Lat.Substring (2),System.Globalization.CultureInfo.InvariantCulture);
                        Latitude = latdegrees + (tmp * 60 / 3600);
                        }
                    // Only the exact text "S" makes the value negative.
                    if (LatHem == "S") Latitude = Latitude * (-1);

                    // Same for longitude (dddmm.mmmm)
                    if (Lon.Length > 1)
                        {
                        try
                            {
                        // Three degree digits are used here, so "0001.4388" gives 0 + 1.4388 / 60
                        // ≈ 0.02398. A malformed longitude is swallowed and leaves Longitude
                        // unchanged.
                        double londegrees = Convert.ToDouble (Lon.Substring (0, 3),System.Globalization.CultureInfo.InvariantCulture);
                            tmp = Convert.ToDouble (Lon.Substring (3),System.Globalization.CultureInfo.InvariantCulture);
                            Longitude = londegrees + (tmp * 60 / 3600);
                            }
                        catch
                        {
                        }
                        }
                    if (LonHem == "W") Longitude = Longitude * (-1);
                    // The length test needs at least two characters, so a one-character altitude
                    // such as "5" is skipped. The same applies to the satellite count and the
                    // dilution below.
                    if (AntennaHeight.Length > 1) Altitude = (float)Convert.ToDouble (AntennaHeight,System.Globalization.CultureInfo.InvariantCulture);
                    // "07" is accepted but a bare "7" is not. Convert.ToInt16 uses the current
                    // culture.
                    if (NoSat.Length>1) SatellitesInView = Convert.ToInt16 (NoSat);
                    if (Fix.Length > 0) FixQuality = Convert.ToInt16 (Fix);
                    if (HorizontalDilution.Length > 1) HorizontalDil = (float)Convert.ToDouble (HorizontalDilution,System.Globalization.CultureInfo.InvariantCulture);
                    if (Hellipsoid.Length > 0)
                        {
                        // A field holding only the unit letter "M" is not added to the altitude.
                        if (Hellipsoid != "M")
                            {
                            double dh = Convert.ToDouble (Hellipsoid, System.Globalization.CultureInfo.InvariantCulture);
                            Altitude = (float)(Altitude + dh);
                            }
                        }

                    // hhmmss is cut into three two-digit parts, and any fractional seconds such as
                    // ".00" are ignored.
                    if (UTCTime.Length > 1)
                        {
                        double timeH=Convert.ToDouble(UTCTime.Substring(0,2));
                        DateTime = DateTime.AddHours(timeH);
                        timeH = Convert.ToDouble (UTCTime.Substring (2, 2));
                        DateTime = DateTime.AddMinutes (timeH);
                        timeH = Convert.ToDouble (UTCTime.Substring (4, 2));
                        DateTime = DateTime.AddSeconds (timeH);
                        DateTime.AddTicks (0);
                        }
                    }
                }
            catch (Exception ex)
            {
                // The log entry includes the offending sentence.
                error = 1;
                ZALRERIX.GPS.error.log(ex.ToString()+"\n"+ex.StackTrace+"\n"+p_Sentence);
                }
            }

        }
    }
