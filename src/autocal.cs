/*
 * Keeps the latest auto-calibration readings in shared static fields, which ProcessData fills from
 * comma-separated text and createAutoCal reads to build two outgoing lines. The AutoCalSystemType
 * value from the last ProcessData call decides whether createAutoCal scales the speed, so output
 * depends on which input was processed before it. Parse failures are written to error.log instead
 * of being thrown to the caller.
 */
using System;
using System.Globalization;

namespace ZALRERIX.GPS
{
    public class autocal
    {
        public static int AutoCalSystemType = 1;
        public static double AutoCalRate = 0;
        public static int AutoCalStatus = 1;
        public static double AutoCalRateRequired = 0;
        public static double AutoCalActualRate = 0;
        public static double AutoCalRPMPumped = 0;
        public static double AutoCalRPMRequired = 0;
        public static int AutoCalSensitivity = 50;
        public static double AutoCalAreaPMinute = 0;
        public static double AutoCalSwathWidth = 0;
        public static double AutoCalGroundSpeed = 0;
        public static double AutoCalCalibration = 0;
        public static double AutoCalPositionSensor = 0;
        public static byte AutoCalboom18 = (byte)0;

        /// <summary>
        /// Set before splitting, so the last input is kept even when parsing it fails.
        /// </summary>
        public static string rawdata;
        public static string createAutoCal(double speed, double rate)
        {
            string sFinalString="";

            // With system type 1 the speed is scaled, e.g. 10 becomes 5.39956..., which the "000"
            // format rounds to "005"; any other type sends the speed as given.
            if (AutoCalSystemType == 1)
            {speed *= 0.539956803456;}
            else  {}
            // Rate is multiplied by ten before formatting: 12.5 becomes 125 and is written as
            // "0125".
            rate *= 10;

            sFinalString = "$GS," + speed.ToString("000", CultureInfo.InvariantCulture) + "\r\n";
            sFinalString += "$TR," + rate.ToString("0000", CultureInfo.InvariantCulture) + "\r\n";
            return sFinalString;
        }

        public static void ProcessData(string Data)
        {
            int seq = 1;
            int pos = 0;
            try
            {
                rawdata = Data;
                string[] VarOutArray = Data.Split(',');
                int lastindex = VarOutArray.Length;
                // Index 0 is never read and at most indexes 1 to 12 are used, so values after the
                // twelfth are ignored.
                if (lastindex > 13) lastindex = 13;
                for (seq = 1; seq < lastindex; seq++)
                {
                    double val = 0;
                    // An empty field leaves val at 0, so its target field is still overwritten
                    // with zero.
                    if (VarOutArray[seq].Length > 0)
                    {
                        try
                        {
                           val = Convert.ToDouble(VarOutArray[seq], CultureInfo.InvariantCulture);
                        }
                        catch (Exception ex)
                        {
                            error.log(ex.Message + ex.StackTrace + "\r\nsequence[" + seq + "]: " + VarOutArray[seq] + " Data: " + Data);
                            // Stopping here keeps the fields already assigned from earlier indexes
                            // and leaves later ones at their previous values.
                            break;
                        }
                    }
                    // Each index maps to one field; the (int) casts truncate, so "3.7" at index 1
                    // gives system type 3.
                    switch (seq)
                    {
                        case 1: AutoCalSystemType = (int)val; break;
                        case 2: AutoCalRateRequired= (double)val; break;
                        case 3: AutoCalActualRate = (double)val; break;
                        case 4: AutoCalRPMPumped =(double)val; break;
                        case 5: AutoCalRPMRequired = (double)val; break;
                        case 6: AutoCalSensitivity = (int)val; break;
                        case 7: AutoCalAreaPMinute =(double)val; break;
                        case 8: AutoCalSwathWidth =(double)val; break;
                        case 9: AutoCalGroundSpeed =(double)val; break;
                        case 10: AutoCalCalibration = (double)val; break;
                        case 11: AutoCalPositionSensor = val;break;
                        case 12: AutoCalStatus = (int)val; break;
                    }
                }
            }
            catch (Exception ex)
            {
                error.log(ex.Message + ex.StackTrace + "\r\n i= " + seq + " pos=" + pos + " Data: " + Data);
            }
        }
    }
}
