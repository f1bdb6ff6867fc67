/*
 * Parses one NMEA GSV (satellites in view) sentence into public integer fields, all inside the
 * constructor. The constructor walks the sentence separator by separator and stores up to 19
 * fields after the sentence id as private strings. It then converts the message total, message
 * number and satellite count, and the PRN, elevation, azimuth and SNR of up to four satellites.
 * Satellite fields stay -1 when their text is empty or is never converted. Any conversion error is
 * caught and logged, so fields not yet converted keep their defaults.
 */
using System;

namespace ZALRERIX.GPS {
    /// <summary>
    /// Summary description for NMEASentenceGSV.
    /// </summary>
    public class NMEASentenceGSV {
        /// <summary>
        /// msgtotal, msgno and nosatellites start null, and Convert.ToInt32 of null gives 0, so
        /// these stay 0 when the sentence is too short to reach them.
        /// </summary>
        public int NoOfSatellites = 0;
        public int GSVtotal = 0;
        public int GSVno = 0;
        string msgtotal, msgno, nosatellites;
        /// <summary>
        /// -1 marks an empty slot; a sentence with fewer than four satellites leaves the later
        /// slots at -1.
        /// </summary>
        public int SatPRN1 = -1;
        public int SatElevation1 = -1;
        public int SatAzimuth1 = -1;
        public int SatDB1 = -1;
        public int SatPRN2 = -1;
        public int SatElevation2 = -1;
        public int SatAzimuth2 = -1;
        public int SatDB2 = -1;
        public int SatPRN3 = -1;
        public int SatElevation3 = -1;
        public int SatAzimuth3 = -1;
        public int SatDB3 = -1;
        public int SatPRN4 = -1;
        public int SatElevation4 = -1;
        public int SatAzimuth4 = -1;
        public int SatDB4 = -1;

        /// <summary>
        /// Raw field text. An empty string means the field was absent or blank.
        /// </summary>
        string prn1 = "", elevation1 = "", azi1 = "", snrdb1 = "";
        string prn2 = "", elevation2 = "", azi2 = "", snrdb2 = "";
        string prn3 = "", elevation3 = "", azi3 = "", snrdb3 = "";
        string prn4 = "", elevation4 = "", azi4 = "", snrdb4 = "";

        public NMEASentenceGSV(string p_Sentence) {
            try {

                int j, j1;

                // j is the separator before the current field and i is its position after the
                // sentence id, so i=1 is the message total.
                j = p_Sentence.IndexOf(',');
                int i = 1;
                // i < 20 stops after the 19th field, the fourth satellite's SNR.
                while (j > -1 && i < 20) {
                    if (p_Sentence.Length > j + 1) {
                        j1 = p_Sentence.IndexOf(',', j + 1);
                        // The last field ends at '*', which starts the checksum, rather than at a
                        // comma.
                        if (j1 == -1)
                            j1 = p_Sentence.IndexOf('*', j + 1);
                        // j1 is searched from j+1, so this test passes whenever j1 was found. Two
                        // adjacent commas give an empty value, and i still advances. Example:
                        // "$GPGSV,2,1,08,01,40,083,46*" fills fields 1 to 7 and then stops.
                        if (j1 > -1 && j1 - j > 0) {
                            var val_NMEASentenceGSV = p_Sentence.Substring(j + 1, j1 - j - 1);  // Now 'value' is the string between the ',' we just found

                            // Now that we have found a string value, we do the created new private data field
                            // to that part of the sentence, depending on where we are
                            switch (i) {
                                case 1:
                                    msgtotal = val_NMEASentenceGSV;
                                    break;
                                case 2:
                                    msgno = val_NMEASentenceGSV;
                                    break;
                                case 3:
                                    nosatellites = val_NMEASentenceGSV;
                                    break;
                                case 4:
                                    prn1 = val_NMEASentenceGSV;
                                    break;
                                case 5:
                                    elevation1 = val_NMEASentenceGSV;
                                    break;
                                case 6:
                                    azi1 = val_NMEASentenceGSV;
                                    break;
                                case 7:
                                    snrdb1 = val_NMEASentenceGSV;
                                    break;
                                case 8:
                                    prn2 = val_NMEASentenceGSV;
                                    break;
                                case 9:
                                    elevation2 = val_NMEASentenceGSV;
                                    break;
                                case 10:
                                    azi2 = val_NMEASentenceGSV;
                                    break;
                                case 11:
                                    snrdb2 = val_NMEASentenceGSV;
                                    break;
                                case 12:
                                    prn3 = val_NMEASentenceGSV;
                                    break;
                                case 13:
                                    elevation3 = val_NMEASentenceGSV;
                                    break;
                                case 14:
                                    azi3 = val_NMEASentenceGSV;
                                    break;
                                case 15:
                                    snrdb3 = val_NMEASentenceGSV;
                                    break;
                                case 16:
                                    prn4 = val_NMEASentenceGSV;
                                    break;
                                case 17:
                                    elevation4 = val_NMEASentenceGSV;
                                    break;
                                case 18:
                                    azi4 = val_NMEASentenceGSV;
                                    break;
                                case 19:
                                    snrdb4 = val_NMEASentenceGSV;
                                    break;
                            }
                            i++;
                            // Searching from j1 returns j1 itself when it is a comma. After the
                            // '*' field no comma follows, so j becomes -1 and the loop ends.
                            j = p_Sentence.IndexOf(',', j1);
                        }
                        else
                            j = -1;
                    }
                    else
                        j = -1;
                }
                // A non-numeric header value throws here, and the catch then skips every satellite
                // conversion.
                GSVtotal = Convert.ToInt32(msgtotal);     //Total number of GPGSV messages being output
                GSVno = Convert.ToInt32(msgno);           //Current message number
                NoOfSatellites = Convert.ToInt32(nosatellites);   //number of satellites in view

                if (prn1.Length > 0)
                    SatPRN1 = Convert.ToInt32(prn1);
                if (prn2.Length > 0)
                    SatPRN2 = Convert.ToInt32(prn2);
                if (prn3.Length > 0)
                    SatPRN3 = Convert.ToInt32(prn3);
                if (prn4.Length > 0)
                    SatPRN4 = Convert.ToInt32(prn4);
                // The whole elevation, azimuth and SNR block depends on the first elevation having
                // no '.', so a decimal first elevation leaves all of them at -1. An empty first
                // elevation still passes.
                if (elevation1.IndexOf(".") == -1) {
                    if (elevation1.Length > 0 && elevation1.IndexOf(".") == -1)
                        SatElevation1 = Convert.ToInt32(elevation1);
                    // The inner '.' tests skip only the elevation of the satellite concerned.
                    if (elevation2.Length > 0 && elevation2.IndexOf(".") == -1)
                        SatElevation2 = Convert.ToInt32(elevation2);
                    if (elevation3.Length > 0 && elevation3.IndexOf(".") == -1)
                        SatElevation3 = Convert.ToInt32(elevation3);
                    if (elevation4.Length > 0 && elevation4.IndexOf(".") == -1)
                        SatElevation4 = Convert.ToInt32(elevation4);

                    if (azi1.Length > 0)
                        SatAzimuth1 = Convert.ToInt32(azi1);
                    if (azi2.Length > 0)
                        SatAzimuth2 = Convert.ToInt32(azi2);
                    if (azi3.Length > 0)
                        SatAzimuth3 = Convert.ToInt32(azi3);
                    if (azi4.Length > 0)
                        SatAzimuth4 = Convert.ToInt32(azi4);

                    // An empty SNR field leaves its value at -1.
                    if (snrdb1.Length > 0)
                        SatDB1 = Convert.ToInt32(snrdb1);
                    if (snrdb2.Length > 0)
                        SatDB2 = Convert.ToInt32(snrdb2);
                    if (snrdb3.Length > 0)
                        SatDB3 = Convert.ToInt32(snrdb3);
                    if (snrdb4.Length > 0)
                        SatDB4 = Convert.ToInt32(snrdb4);
                }
            }
            catch (Exception f) {
                // Fields converted before the failure keep their values; the rest keep their
                // initial values.
                error.log(f.Message + "\n" + f.StackTrace);
            }
        }

    }
}
