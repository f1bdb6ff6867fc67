/*
 * Decodes one binary packet into public fields, with the second byte choosing how the rest is
 * read. All decoding happens in the constructor, so callers read the fields right after
 * construction. Kind 6 with five matching header bytes sets OKMsg, kind 17 fills latitude and
 * longitude through processPos, and kind 14 replaces ClockTime through processTime. Any other kind
 * leaves the defaults: OKMsg false, zero coordinates and the fixed starting ClockTime.
 */
using System;

namespace ZALRERIX.GPS
    {
    public class GarminSentence
        {
        public int TypeMsg;
        public bool OKMsg;
        public double latitude = 0;
        public double longitude = 0;
        public double altitude = 0;
        public DateTime ClockTime=new DateTime(1999,1,1);
        public GarminSentence (byte[] GARcommand)
            {
            OKMsg = false;
            string s = HexEncoding.ToString (GARcommand);
            System.Diagnostics.Debug.WriteLine (s);
            // Index 1 is read without a length check, so an array shorter than two bytes throws
            // here, and the constructor does not catch it.
            TypeMsg=(int)GARcommand[1];
#region recv 06 02 0a 00 ee f4 0a 03 cb f4 0a 03 20 f4 0a 03 06 fd 06 fd f7 0a 03 20 f4 0a 03 20 f4 0a 03 20 f4 
            // recv 06 02 0a 00 ee f4 0a 03 cb f4 0a 03 20 f4 0a 03 06 fd 06 fd f7 0a 03 20 f4 0a 03 20 f4 0a 03 20 f4 
            if (TypeMsg == 6 && GARcommand[2] == 2 && GARcommand[3] == 10 && GARcommand[4] == 0 && GARcommand[5] == 238)
                {
                OKMsg = true;
                }
#endregion


            if (TypeMsg == 17)
                {
                processPos(GARcommand);
                }
            if (TypeMsg == 14)
                {
                // Date time

                ClockTime=processTime (GARcommand);
                }
            }

        private void processPos (byte[] receivedCommand)
            {
            latitude = (receivedCommand[6] << 24 | receivedCommand[5] << 16 | receivedCommand[4] << 8 | receivedCommand[3]) * 57.32484076433121;
            double lat1 = BitConverter.ToDouble (receivedCommand, 3);
            latitude = JHGPS.RadToDeg (lat1);
            double lon1 = BitConverter.ToDouble (receivedCommand, 11);
            longitude = JHGPS.RadToDeg (lon1);


            }
        private DateTime processTime (byte[] receivedCommand)
            {
         DateTime td=new DateTime(2006,1,1);
            td = td.AddMonths(8);
            td = td.AddDays((double)receivedCommand[4]);
            // The shift binds tighter than the OR, so this is byte5 | (byte6 << 1). For example, 1
            // and 0 add one year, while 1 and 1 give 1|2 = 3 years.
            td = td.AddYears(receivedCommand[5]|receivedCommand[6]<<1);
            td = td.AddMinutes((double)receivedCommand[7]);
            td = td.AddHours((double)receivedCommand[9]);// Its zulu
            td = td.AddSeconds(receivedCommand[10]);
            return td;            
            }
        }
    }
