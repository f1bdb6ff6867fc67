using System;
using System.Windows.Forms;

namespace ZALRERIX.GPS
{
    /// <summary>
    /// A class for reading NMEA-0183 Version 3.01 $GPVTG sentences.
    /// </summary>
    /// <remarks>Documenation from
    /// http://www.kellyware.com/Glossary/Glossary.aspx?Glossary=NMEA_Sentences#VTG</remarks>
    public class NMEASentenceVTG
    {
        /// <summary>
        /// Fields keep their default of 0 when the sentence cannot be fully parsed, so a caller
        /// cannot tell a zero reading from a failed parse.
        /// </summary>
        public double TrackMadeGood;
        public double MagneticTrack;
        public double SpeedKnots;
        public double SpeedKM;


        /// <summary>
        /// Creates and initializes a new NMEASentenceVTG object from the specified NMEA $GPVTG sentence.
        /// </summary>
        /// <param name="p_Sentence">The NMEA sentence to parse.</param>
        public NMEASentenceVTG(string p_Sentence)
        {
            // 0     Message ID $GPVTG
            // 1     Track made good
            // 2     Fixed text 'T' indicates that track made good is relative to true north
            // 3     Magnetic track made good
            // 4     Fixed text 'M'
            // 5     Speed, knots
            // 6     Fixed text 'N' for knots
            // 7     Speed, Km/hr
            // 8     Fixed text 'K' for Km/hr
            // 9     Checksum
            try
            {
                // pos is the comma after the message ID; if there is no comma it is -1 and the
                // search below starts at index 1.
                int pos = p_Sentence.IndexOf(",");

                string stTrackMadeGood = "";
                string stMagneticTrack = "";
                string stSpeedKnots = "";
                string stSpeedKM = "";

                // The search below starts at pos + 1, so a sentence ending right after the first
                // comma never reaches Substring.
                if (p_Sentence.Length > pos + 1)
                {
                    // Message ID = $GPVTG
                    // Track made good
                    int pos2 = p_Sentence.IndexOf(",T", pos + 1);
                    // Each field ends at the next ",T", ",M", ",N" or ",K" marker, so an empty
                    // field gives pos2 == pos and an empty string, not a miss.
                    if (pos2 > -1 && pos2 - pos > 0)
                    {
                        // For "$GPVTG,054.7,T,..." pos is 6 and pos2 is 12, so the track is the 5
                        // characters "054.7".
                        stTrackMadeGood = p_Sentence.Substring(pos + 1, pos2 - pos - 1);

                        // Magnetic track made good
                        pos = p_Sentence.IndexOf(",", pos2 + 1);

                        pos2 = p_Sentence.IndexOf(",M", pos + 1);
                        if (pos2 > -1 && pos2 - pos > 0)
                        {
                            stMagneticTrack = p_Sentence.Substring(pos + 1, pos2 - pos - 1);

                            // Knots
                            pos = p_Sentence.IndexOf(",", pos2 + 1);

                            pos2 = p_Sentence.IndexOf(",N", pos + 1);
                            if (pos2 > -1 && pos2 - pos > 0)
                            {
                                stSpeedKnots = p_Sentence.Substring(pos + 1, pos2 - pos - 1);

                                // Speed Km
                                pos = p_Sentence.IndexOf(",", pos2 + 1);

                                pos2 = p_Sentence.IndexOf(",K", pos + 1);
                                if (pos2 > -1 && pos2 - pos > 0)
                                {
                                    stSpeedKM = p_Sentence.Substring(pos + 1, pos2 - pos - 1);
                                    // Speeds are converted only once all four markers are found;
                                    // an empty speed field throws here and leaves both speeds at 0
                                    // after the catch.
                                    SpeedKM = Convert.ToDouble(stSpeedKM, System.Globalization.CultureInfo.InvariantCulture);
                                    SpeedKnots = Convert.ToDouble(stSpeedKnots, System.Globalization.CultureInfo.InvariantCulture);

                                    // Track fields may be blank when the receiver has no heading,
                                    // so they are converted only when present and otherwise stay
                                    // 0.
                                    if (stTrackMadeGood.Length > 0) TrackMadeGood = Convert.ToDouble(stTrackMadeGood, System.Globalization.CultureInfo.InvariantCulture);
                                    if (stMagneticTrack.Length > 0) MagneticTrack = Convert.ToDouble(stMagneticTrack, System.Globalization.CultureInfo.InvariantCulture);
                                }
                            }
                        }

                        // pos is not read again after this, so this step and the else branches
                        // have no effect on the parsed values.
                        if (pos2 > -1) pos = p_Sentence.IndexOf(",", pos2);
                    }
                    else pos = -1;
                }
                else pos = -1;
            }
            catch (Exception err)
            {
                // Parse errors are logged and swallowed, so the object is always built, possibly
                // with some fields still 0.
                error.log(err.Message + "\r\n" + err.StackTrace);
            }
        }
    }


}
