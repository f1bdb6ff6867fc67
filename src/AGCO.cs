/*
 * Keeps shared static tank and switch values and checks incoming text for the WSWITCH marker,
 * logging exceptions instead of letting them escape.
 */
using System;

namespace ZALRERIX.GPS
{
    public class AGCO
    {
        /// <summary>
        /// Static fields, so every caller in the process shares a single copy.
        /// </summary>
        public static double TANK1 = 0, TANK2 = 0, TANK3 = 0;
        public static int WSWITCH = 0, MSWITCH = 0;
        public static void MicroTrakProcess(string datasequence)
        {

            try
            {
                // A null input throws here and is logged by the catch.
                if (datasequence.IndexOf("WSWITCH") > -1)
                {

                }
            }
            catch (Exception e) { error.log(e.Message + e.StackTrace); }

        }
    }
}
