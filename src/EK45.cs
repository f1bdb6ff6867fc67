/*
 * Decodes EK45 status messages into the shared static boom18 byte, analog readings and key names.
 * ProcessEK45BTData reads two bytes of a binary packet at an offset, inverts them, builds a boom
 * value from two of their bits and returns the name of the highest set key bit. CheckData takes a
 * text line: it stores analog values in A1 to A3, builds boom18 from the byte after "BS", records
 * the first version line, batches unrecognized lines for the log, and passes "$D" lines to
 * autocal. Both methods pick the equipment record from the testing flag, apply a 12-volt
 * reverse-logic choice and a Setup.EK45Mode mapping, and cut boom18 to the configured boom count,
 * so the most recent call of either method decides boom18.
 */
using System;

namespace ZALRERIX.GPS {
    /// <summary>
    /// Summary description for EK45.
    /// </summary>
    public class EK45 {
        /// <summary>
        /// Set by the first CheckData line that contains "EK45" and never cleared here, so later
        /// version lines are neither stored nor logged.
        /// </summary>
        public static bool EK45versionlogged = false;
        public static string EK45version = "";
        /// <summary>
        /// Written by both decoders on every call that reaches the boom logic, then masked to the
        /// configured boom count; the last writer wins.
        /// </summary>
        public static byte boom18 = 0;
        public static string lastpressedkey = "";
        /// <summary>
        /// When true, both methods read equipment.tempequip instead of equipment.selequip.
        /// </summary>
        public static bool testing = false;
        /// <summary>
        /// Filled by CheckData from lines whose second character is '1', '2' or '3'.
        /// </summary>
        public static int A1 = 0;
        public static int A2 = 0;
        public static int A3 = 0;
        public static int A4 = 0;
        public static int A5 = 0;

        /// <summary>
        /// Unrecognized lines after the first are appended here, each followed by ';', until
        /// errorcounter reaches 100 and the batch is logged and reset.
        /// </summary>
        private static string errors = "";
        private static int errorcounter = 0;

        /// <summary>
        /// Processes the EK45 Bluetooth data which contains the wet/dry and product pressed status
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        public static string ProcessEK45BTData(byte[] data, int start) {
            // There is no try block, so data must reach index start+3 or the index error goes to
            // the caller. Returns an empty string when no key bit is set.
            string keytext = "";

            var equip_EK45BTData = equipment.selequip;
            if (testing) {
                equip_EK45BTData = equipment.tempequip;
            }

            // Inversion is chosen when the active switch line is marked as on at 12 V: the boom
            // line when there is no wired main, the main line otherwise. In this method it takes
            // effect only in mode 0.
            bool reverselogic_EK45BTData = false;
            if (equip_EK45BTData.wiredmain == 0) {
                if (equip_EK45BTData.boomonat12Volt == 1)
                    reverselogic_EK45BTData = true;
            }
            else {
                if (equip_EK45BTData.mainonat12Volt == 1)
                    reverselogic_EK45BTData = true;
            }

            byte bits2_EK45BTData;
            // 5 6 7 9 10 11 12 13           
            // PC5 0000 0100 0000          1+4=5  0x04  left
            // PC6 0000 1000 0000        2+8=10 0x08 spray zone 1
            // PC7 0001 0000 0000       16+32=48  0x10 spray zone 2
            // PC8 0010 0000 0000        64  0x20 right
            // PC9 0100 0000 0000     128 0x40
            // PC10 1000 0000 0000  256 0x80
            byte inverted_keypresses_EK45BTData = (byte)data[(start) + 2];   // pkg !98!
            byte bits1_EK45BTData = (byte)data[(start) + 3];          // pkg !99!

            // Both bytes arrive inverted, so after this a pressed key or an active bit reads as 1.
            inverted_keypresses_EK45BTData = (byte)~inverted_keypresses_EK45BTData;
            bits1_EK45BTData = (byte)~bits1_EK45BTData;

            // Bit 1 of the status byte becomes bit 0 and bit 6 becomes bit 1. Example: raw 0xBD
            // inverts to 0x42; 0x02 >> 1 gives 0x01, 0x40 >> 5 gives 0x02, so bits2 is 0x03.
            byte b7_EK45BTData = (byte)(bits1_EK45BTData & 0x02);
            byte b64_EK45BTData = (byte)(bits1_EK45BTData & 0x40);
            bits2_EK45BTData = (byte)(b7_EK45BTData >> 1);
            bits2_EK45BTData |= (byte)(b64_EK45BTData >> 5);
            // Keeps bits 2 to 7, which hold the keys.
            inverted_keypresses_EK45BTData &= 0xFC;

            // Mode 1 maps 3 to 2, 2 to 3, and 1 or 0 to 0; mode 3 keeps 3 and 2 and sets the rest
            // to 0. Neither mode uses reverse logic.
            if (Setup.EK45Mode == 1) {
                bits2_EK45BTData &= 0x03;
                if (bits2_EK45BTData == 3)
                    boom18 = 2;
                if (bits2_EK45BTData == 2)
                    boom18 = 3;
                if (bits2_EK45BTData == 1 || bits2_EK45BTData == 0)
                    boom18 = 0x00;
            }
            if (Setup.EK45Mode == 3) {
                bits2_EK45BTData &= 0x03;
                if (bits2_EK45BTData == 3)
                    boom18 = 3;
                if (bits2_EK45BTData == 2)
                    boom18 = 2;
                if (bits2_EK45BTData == 1 || bits2_EK45BTData == 0)
                    boom18 = 0x00;

            }

            if (Setup.EK45Mode == 0)
            {
                if (reverselogic_EK45BTData) {
                    // Inverting the whole byte also sets bits 2 to 7. Only the nobooms masks below
                    // clear them.
                    boom18 = (byte)~bits2_EK45BTData;
                }
                else {
                    boom18 = (byte)bits2_EK45BTData;
                }
            }

            // Runs after the mode mapping. A single boom or a wired main always ends at bit 0
            // only, and a boom count above 4 leaves the byte unmasked.
            if (equip_EK45BTData.nobooms == 4)
                boom18 &= 0x0f;   //in case we are going to a 4 or 3 or 2 boom 
            if (equip_EK45BTData.nobooms == 3)
                boom18 &= 0x07;   //in case we are going to a 4 or 3 or 2 boom 
            if (equip_EK45BTData.nobooms == 2)
                boom18 &= 0x03;   //in case we are going to a 4 or 3 or 2 boom 
            if (equip_EK45BTData.nobooms == 1 || equip_EK45BTData.wiredmain == 1)
                boom18 &= 0x01;   //in case we are going to a 4 or 3 or 2 boom 

            if (Setup.LogEK45) {
                error.glog("Checkdata boom18=" + boom18.ToString(), "EK45.log");
                Setup.LogEK45msg++;
            }

            // Later tests override earlier ones, so the highest set key wins. Example: raw 0xEF
            // inverts to 0x10, 0x10 & 0xFC stays 0x10, the shift gives 0x04, and the result is
            // "PC7".
            inverted_keypresses_EK45BTData = (byte)(inverted_keypresses_EK45BTData >> 2);
            if ((inverted_keypresses_EK45BTData & 0x01) > 0)
                keytext = "PC5";
            if ((inverted_keypresses_EK45BTData & 0x02) > 0)
                keytext = "PC6";
            if ((inverted_keypresses_EK45BTData & 0x04) > 0)
                keytext = "PC7";
            if ((inverted_keypresses_EK45BTData & 0x08) > 0)
                keytext = "PC8";
            if ((inverted_keypresses_EK45BTData & 0x10) > 0)
                keytext = "PC9";
            if ((inverted_keypresses_EK45BTData & 0x20) > 0)
                keytext = "PC10";
            return keytext;
        }

        /// <summary>
        /// Checks the data.
        /// </summary>
        /// <param name="data">The data.</param>
        public static void CheckData(string data) {

            // Any exception, such as a null data or a bad analog number, is caught below and only
            // logged, so the field being updated keeps its old value.
            try {
                bool ok = false;
                error.writedebug("EK-45 processing CheckData" + data);

                var equip_CheckData = equipment.selequip;
                if (testing) {
                    equip_CheckData = equipment.tempequip;
                }

                // The length test guards only the analog branch; the "BS" search below runs for
                // every line.
                if (data.Length > 0)

                    if (data[0] == 'A')  // analog
                    {
                        if (Setup.debug > 0 || Setup.tempdebug > 0) {
                            error.writedebug("EK-45 processing CheckData ANALOG");
                        }
                        ok = true;
                        string value_CheckData = "";
                        // The value runs from index 3 to the next ';'. Example: "A2;512;" gives
                        // j=6, Substring(3,3) is "512" and A2 becomes 512. With no ';', or a ';'
                        // at index 3, nothing is stored.
                        int j_CheckData = data.IndexOf(";", 3);
                        if (j_CheckData > 3) {
                            value_CheckData = data.Substring(3, j_CheckData - 3);
                            if (data[1] == '1') {
                                // Convert.ToInt16 throws on non-digits or on values outside
                                // -32768..32767; the outer catch logs this.
                                A1 = System.Convert.ToInt16(value_CheckData);
                            }
                            if (data[1] == '2') {
                                A2 = System.Convert.ToInt16(value_CheckData);
                            }
                            if (data[1] == '3') {
                                A3 = System.Convert.ToInt16(value_CheckData);
                            }
                        }
                    }

                int i_CheckData = data.IndexOf("BS");
                if (i_CheckData > -1) {
                    if (Setup.debug > 0 || Setup.tempdebug > 0) {
                        error.writedebug("EK-45 CheckData   if ( iBS> -1)");
                    }
                    ok = true;
                    // If "BS" ends the line, this index is out of range and the catch logs the
                    // error.
                    byte b_CheckData = (byte)data[i_CheckData + 2];
                    b_CheckData &= 0x7F;  //clear msb bit
                    bool reverselogic_CheckData = false;
                    if (Setup.debug > 0 || Setup.tempdebug > 0) {
                        error.writedebug("EK-45.CheckData b=" + b_CheckData.ToString() + " EK45Mode=" + Setup.EK45Mode);
                    }

                    if (equip_CheckData.wiredmain == 0) {
                        if (equip_CheckData.boomonat12Volt == 1)
                            reverselogic_CheckData = true;
                    }
                    else {
                        if (equip_CheckData.mainonat12Volt == 1)
                            reverselogic_CheckData = true;
                    }

                    // Unlike the binary decoder, inversion here also needs device 15, and it comes
                    // before the mode mapping, so it applies in every mode.
                    if (reverselogic_CheckData) {
                        if (equip_CheckData.device == 15)
                            b_CheckData = (byte)~b_CheckData;
                    }

                    // Here the count mask comes before the mode mapping, while ProcessEK45BTData
                    // masks afterwards.
                    if (equip_CheckData.nobooms == 2)
                        b_CheckData &= 0x03;
                    if (equip_CheckData.nobooms == 3)
                        b_CheckData &= 0x07;
                    if (equip_CheckData.nobooms == 4)
                        b_CheckData &= 0x0f;

                    // Mode 1 maps 3 to 2 and 1 to 3, and every other value to 0; in
                    // ProcessEK45BTData the value 2, not 1, maps to 3.
                    if (Setup.EK45Mode == 1) {
                        b_CheckData &= 0x03;
                        if (b_CheckData == 3)
                            boom18 = 2;
                        if (b_CheckData == 1)
                            boom18 = 3;
                        if (b_CheckData == 2 || b_CheckData == 0)
                            boom18 = 0x00;
                        if (Setup.debug > 0 || Setup.tempdebug > 0) {
                            error.writedebug("EK-45.CheckData Setup.EK45Mode == 1 boom18=" + boom18.ToString() + " b" + b_CheckData.ToString());
                        }
                    }
                    if (Setup.EK45Mode == 3) {
                        b_CheckData &= 0x03;
                        if (b_CheckData == 3)
                            boom18 = 3;
                        if (b_CheckData == 2)
                            boom18 = 2;
                        if (b_CheckData == 1 || b_CheckData == 0)
                            boom18 = 0x00;
                    }
                    if (Setup.EK45Mode == 0)
                    {
                        boom18 = (byte)b_CheckData;
                        if (Setup.debug > 0 || Setup.tempdebug > 0) {
                            error.writedebug("EK-45.CheckData boom18=" + boom18.ToString() + " EK45Mode=" + Setup.EK45Mode + " reverselogic=" + reverselogic_CheckData);

                        }
                    }

                    // Applied after the mode mapping. For a single boom or a wired main, mode 1's
                    // output 2 becomes 0 and 3 becomes 1.
                    if (equip_CheckData.nobooms == 1 || equip_CheckData.wiredmain == 1)
                        boom18 &= 0x01;

                    if (Setup.LogEK45) {
                        error.glog("Checkdata boom18=" + boom18.ToString() + " EK45Mode=" + Setup.EK45Mode, "EK45.log");
                        Setup.LogEK45msg++;
                    }
                }
                else {
                    // Reached for every line without "BS", analog lines included; ok then only
                    // keeps such lines out of the unrecognized count.
                    if (data.IndexOf("EK45") > -1) {
                        if (!EK45versionlogged) {
                            EK45versionlogged = true;
                            EK45version = data;
                            error.log(data);
                        }
                    }
                    else {
                        if (!ok) {
                            errorcounter++;
                            if (errorcounter == 1)
                                error.log("Checkdata() Unrecognized EK45 data: " + data);
                            else {
                                errors += data + ";";
                                if (errorcounter == 100) {
                                    error.log("Checkdata() Unrecognized EK45 data: " + errors);
                                    errorcounter = 0;
                                    errors = "";
                                }
                            }
                        }
                    }
                    // Checked even for version and unrecognized lines. Forwarded when either
                    // equipment record has deviceWrite set, whatever testing selects.
                    if (data.IndexOf("$D") > -1) {
                        if (equipment.selequip.deviceWrite == 1 || equipment.tempequip.deviceWrite == 1) {
                            autocal.ProcessData(data);
                        }
                    }
                }
            }
            catch (Exception err) {
                error.log(err.Message + err.StackTrace);
            }
        }
    }
}
