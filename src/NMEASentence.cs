/*
 * Converts between GPS fixes and NMEA text. NMEASentenceRMC's constructor splits an RMC sentence
 * at its commas into raw text fields. It then turns them into signed decimal-degree Latitude and
 * Longitude, a Speed scaled from knots by 1.85199631, a course and a local DateTime.
 * getNMEASentenceRMC goes the other way and writes those public fields back into a $GPRMC line.
 * NMEASentence finds the '$' in a line, takes its type id and checks the value after '*' against
 * GetChecksum, which the RMC writer also uses to close each line it builds.
 */
using System;

namespace ZALRERIX.GPS
{
    public class NMEASentenceRMC
    {
		/// <summary>
		/// Set to 0 when parsing starts and to 1 if any step throws; fields filled before the throw
		/// keep their values.
		/// </summary>
		public int error;
		/// <summary>
		/// After a successful parse this holds local time, or DateTime.Now when the coordinates are
		/// too short or the year comes out before 2003.
		/// </summary>
		public DateTime DateTime;
		public string Status;
		public double Latitude;
		public double Longitude;
		/// <summary>
		/// Knots multiplied by 1.85199631 when parsing. It is 0 when the field has under two
		/// characters or the scaled value exceeds 300; getNMEASentenceRMC divides by the same
		/// factor.
		/// </summary>
		public float Speed;
		/// <summary>
		/// Course in degrees as read, or -1 when the field is empty.
		/// </summary>
		public float THeading;
		/// <summary>
		/// Raw field text from parsing; getNMEASentenceRMC reuses Lat, LatHem, Lon and LonHem for
		/// its own output.
		/// </summary>
		private string UTCTime;
		private string Lat;
		private string LatHem;
		private string Lon;
		private string LonHem;
		private string Sp;
		private string Course;
		private string UTCDate;

        /// <summary>
        /// Fields are written in the order time, status A, latitude, hemisphere, longitude,
        /// hemisphere, speed, heading, date and a fixed 020.3,E, then the checksum and CRLF.
        /// </summary>
        public string getNMEASentenceRMC(double heading)
        {
            string s = "";

            // The constructor leaves DateTime in local time, so it is turned back to UTC. The time
            // field carries hundredths from Millisecond / 10, so 450 ms gives 45.
            DateTime myDate = DateTime.ToUniversalTime();
            string t = myDate.Hour.ToString("00") +
                myDate.Minute.ToString("00") +
                myDate.Second.ToString("00") + "." +
                (myDate.Millisecond / 10).ToString("00");
            s = "$GPRMC," + t + ",A,";
            // t is reused for the date as ddmmyy and is only appended near the end.
            t = myDate.Day.ToString("00") +
                myDate.Month.ToString("00") +
                myDate.Year.ToString().Substring(2);
            double lat = Latitude;
            if (Latitude < 0)
            {
                LatHem = "S";
                // Latitude is made positive in a local copy, so the field keeps its southern sign
                // and LatHem records it in the sentence.
                lat *= -1;
            }
            else LatHem = "N";
            // The invariant string is split at its point: the integer part is padded to two
            // digits, and the fraction times 60 becomes minutes. For 53.456130, 0.456130 × 60 =
            // 27.3678, giving 5327.3678.
            string Lat1 = lat.ToString(System.Globalization.CultureInfo.InvariantCulture);
            int pos = Lat1.IndexOf(".");
            string sSec = "0";
            string sLat = Lat1;
            if (pos > -1)
            {
                sLat = Lat1.Substring(0, pos);
                double dLat = Convert.ToDouble(sLat, System.Globalization.CultureInfo.InvariantCulture);
                sLat = dLat.ToString("00", System.Globalization.CultureInfo.InvariantCulture);
                string sLat2 = "0." + Lat1.Substring(pos + 1); ;
                double dLat2 = Convert.ToDouble(sLat2, System.Globalization.CultureInfo.InvariantCulture) * 60;
                sSec = dLat2.ToString("00.###############", System.Globalization.CultureInfo.InvariantCulture);
            }
            else sLat = Lat1;

            Lat = sLat + sSec; // 5327.36781
            double lon = Longitude;
            if (Longitude < 0)
            {
                LonHem = "W";
                // Longitude is likewise made positive in a local copy, so the field keeps its
                // western sign.
                lon *= -1;
            }
            else LonHem = "E";
            // The same split with three degree digits: 0.2155885 gives 000 plus 0.2155885 × 60 =
            // 12.93531, so 00012.93531.
            string Lon1 = lon.ToString(System.Globalization.CultureInfo.InvariantCulture);
            pos = Lon1.IndexOf(".");
            string sLon = Lon1;
            string sSec1 = "0";
            if (pos > -1)
            {
                sLon = Lon1.Substring(0, pos);
                double dLon = Convert.ToDouble(sLon, System.Globalization.CultureInfo.InvariantCulture);
                sLon = dLon.ToString("000", System.Globalization.CultureInfo.InvariantCulture);
                string sSec11 = "0." + Lon1.Substring(pos + 1); ;
                double dLon1 = Convert.ToDouble(sSec11, System.Globalization.CultureInfo.InvariantCulture) * 60; ;
                sSec1 = dLon1.ToString("00.###############", System.Globalization.CultureInfo.InvariantCulture);
            }

            Lon = sLon + sSec1; // 00012.93531
            s = s + Lat + "," + LatHem + "," + Lon + "," + LonHem + ","; // "$GPRMC,211200,A,5327.36781,S,00012.93531,E,";

            // Dividing by the constructor's factor turns Speed back into knots, so 18.52 becomes
            // about 10.0, written 010.0.
            double dknots = Speed / 1.85199631;
            heading = GPS.JHGPS.ConvertFromFGPStoCompass(heading, false);
            // Like the other fields this one uses the invariant culture, so the decimal
            // separator is always a point.
            string heading1 = (heading).ToString("F1", System.Globalization.CultureInfo.InvariantCulture).PadLeft(5, '0');
            s = s + dknots.ToString("000.0", System.Globalization.CultureInfo.InvariantCulture) + ",";
            // PadLeft to five keeps the heading as ddd.d, so 7.5 becomes 007.5.
            s = s + heading1 + ",";
            s = s + t + ",020.3,E*";

            // The checksum covers everything after the $ up to the * just added, so it must come
            // after all fields are in place.
            s = s + NMEASentence.GetChecksum(s) + "\r\n";
            return s;
        }

        /// <summary>
        /// Parses an RMC sentence; text up to the first comma is skipped. Any exception inside is
        /// caught: error becomes 1 and the message, sentence and raw date and time text go to
        /// GPS.error.log.
        /// </summary>
        public NMEASentenceRMC(string p_Sentence)
        {
            try
            {
                // n points at the comma that opens the next field, and count numbers that field
                // from 1. The loop stops after field 12 or when no comma or '*' closes a field.
                int n = p_Sentence.IndexOf(",");
                int count = 1;
                Lat = "";
                Lon = "";
                Sp = "";
                UTCDate = "";
                LatHem = "";
                LonHem = "";
                Status = "";
                UTCTime = "";
                Course = "";
                error = 0;
                while (n > -1 && count < 13)
                {
                    // A field ends at the next comma, or at '*' for the last one. An empty field
                    // gives an empty string and still advances count.
                    if (p_Sentence.Length > n + 1)
                    {
                        int nEnd = p_Sentence.IndexOf(",", n + 1);
                        if (nEnd == -1) nEnd = p_Sentence.IndexOf("*", n + 1);
                        if (nEnd > -1 && nEnd - n > 0)
                        {
                            string s = p_Sentence.Substring(n + 1, nEnd - n - 1);
                            switch (count)
                            {
                                case 1: // UTC time
                                    UTCTime = s;
                                    break;
                                case 2: // A for valid, V for invalid
                                    Status = s;
                                    break;
                                case 3: // Latitude in ddmm.mmmm format
                                    Lat = s;
                                    break;
                                case 4: // N/S for North or South
                                    LatHem = s;
                                    break;
                                case 5: // Longitude in dddmm.mmmm format

                                    Lon = s;
                                    break;
                                case 6: // E/W for East or West
                                    LonHem = s;
                                    break;
                                case 7: // speed over ground in knots
                                    Sp = s;
                                    break;
                                case 8: // true course in degrees
                                    Course = s;
                                    break;
                                case 9: //  UTC Date in DDMMYY format
                                    UTCDate = s;
                                    break;
                            }
                            count++;
                            // Searching from nEnd finds the closing comma itself, which becomes
                            // the opening comma of the next field; past the '*' there is normally
                            // no comma, so n becomes -1.
                            n = p_Sentence.IndexOf(",", nEnd);
                        }
                        else n = -1;
                    }
                    else n = -1;
                }
                // The first two or three characters are degrees and the rest are minutes divided
                // by 60, so 5327.36781 gives 53 + 27.36781/60 = 53.456130. S or W then negates the
                // result. Date, speed and course are handled only inside this check, so without
                // both coordinates only DateTime is set, to Now.
                if (Lat.Length > 3 && Lon.Length > 3)
                {
                    double degS = Convert.ToDouble(Lat.Substring(0, 2), System.Globalization.CultureInfo.InvariantCulture);
                    double minS = Convert.ToDouble(Lat.Substring(2), System.Globalization.CultureInfo.InvariantCulture);
                    Latitude = degS + (minS * 60 / 3600);
                    if (LatHem == "S") Latitude *= -1;
                    double deg = Convert.ToDouble(Lon.Substring(0, 3), System.Globalization.CultureInfo.InvariantCulture);
                    minS = Convert.ToDouble(Lon.Substring(3), System.Globalization.CultureInfo.InvariantCulture);
                    Longitude = deg + (minS / 60);
                    if (LonHem == "W") Longitude *= -1;
                }

                if (UTCDate.Length > 1)
                {
                    // DateTime starts at its default value of year 1. Adding day - 1 days, month -
                    // 1 months and YY + 1999 years makes the year come out as 2000 + YY. Month 1
                    // needs no addition, which the month > 0 test allows.
                    double day = (Convert.ToDouble(UTCDate.Substring(0, 2)) ) -1;
                    if (day >= 0 && day < 32)
                    {
                        DateTime = DateTime.AddDays(day);
                        int month = (Convert.ToInt16(UTCDate.Substring(2, 2)) - 1);
                        if (month > 0 && month < 13) DateTime = DateTime.AddMonths(month);
                        int year = Convert.ToInt16(UTCDate.Substring(4, 2)) + 1999;
                        DateTime = DateTime.AddYears(year);
                        if (UTCTime.Length > 1)
                        {
                            // hh, mm and ss are added as hours, minutes and seconds. Digits after
                            // the point are added as that many milliseconds, and a failure there
                            // is ignored so the rest of the time is kept.
                            day = Convert.ToDouble(UTCTime.Substring(0, 2), System.Globalization.CultureInfo.InvariantCulture);
                            DateTime = DateTime.AddHours(day);
                            day = Convert.ToDouble(UTCTime.Substring(2, 2), System.Globalization.CultureInfo.InvariantCulture);
                            DateTime = DateTime.AddMinutes(day);
                            day = Convert.ToDouble(UTCTime.Substring(4, 2), System.Globalization.CultureInfo.InvariantCulture);
                            DateTime = DateTime.AddSeconds(day);
                            try
                            {
                                if (UTCTime.Length > 6)
                                {
                                    int n2 = UTCTime.IndexOf(".");
                                    day = Convert.ToDouble(UTCTime.Substring(n2 + 1));
                                    DateTime = DateTime.AddMilliseconds(day);
                                }
                            }
                            catch
                            {
                            }
                            // The assembled UTC value is moved to the machine's local zone, which
                            // is why getNMEASentenceRMC converts back.
                            DateTime = System.TimeZone.CurrentTimeZone.ToLocalTime(DateTime);
                        }
                    }
                    if (Sp.Length > 1)
                    {
                        Speed = (float)Convert.ToDouble(Sp, System.Globalization.CultureInfo.InvariantCulture);
                        Speed *= 1.85199631f;
                        if (Speed > 300)
                        {
                            Speed = 0;
                        }
                    }
                    else Speed = 0;
                    // A year before 2003 also catches a failed day check, which leaves DateTime at
                    // its default year 1.
                    if (DateTime.Year < 2003) DateTime = System.DateTime.Now;
                    if (Course.Length > 0)
                    {
                        THeading = (float)Convert.ToDouble(Course, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else THeading = -1;
                }
                else
                {
                    DateTime = System.DateTime.Now;
                }
            }
            catch (Exception ex) 
            {
                error = 1;
                GPS.error.log(ex.Message + "\r\n" + ex.StackTrace + "\r\n" + p_Sentence + "\r\n UTCDate=" + UTCDate + "\n UTCTime=" + UTCTime);
            }
        }
	}

	/// <summary>
	/// A default-constructed instance keeps startpos at -1 and an empty TypeID.
	/// </summary>
	public class NMEASentence
	{
		/// <summary>
		/// Holds the NMEA sentence header.
		/// </summary>
		string _Header = "$";
		public int startpos = -1;	// index of the header in the text, -2 for a bad checksum
		public string TypeID = "";	// address without the talker: "RMC", "GGA"; proprietary ids ("PGRMF") whole

		public NMEASentence()
		{
		}

		public NMEASentence(string p_Sentence)
		{
			// s starts at the '$', so GetChecksum, which skips index 0, starts right after the
			// header.
			startpos = p_Sentence.IndexOf(_Header);
			if (startpos < 0) return;
			string s = p_Sentence.Substring(startpos);
			int n = s.IndexOf(',');
			// TypeID is empty when there is no comma or the comma follows the '$' directly. A
			// five-letter id not starting with P loses its two-letter talker, so GPRMC gives RMC.
			TypeID = n > 1 ? s.Substring(1, n - 1) : "";
			if (TypeID.Length == 5 && TypeID[0] != 'P') TypeID = TypeID.Substring(2);
			int star = s.IndexOf('*');
			// Only a '*' with at least one character after it is checked; without one, startpos
			// keeps the header index.
			if (star > -1 && s.Length >= star + 2)
			{
				// One or two hex digits are read, as older logs hold one digit below 16.
				int len = s.Length > star + 2 && Uri.IsHexDigit(s[star + 2]) ? 2 : 1;
				int sum;
				// Both sides are compared as numbers, so a single received 5 matches the computed
				// 05.
				if (!int.TryParse(s.Substring(star + 1, len), System.Globalization.NumberStyles.HexNumber, null, out sum) || sum != Convert.ToInt32(GetChecksum(s), 16)) startpos = -2;
			}
		}

		/// <summary>
		/// XORs the UTF-16 code of each character after index 0 up to the first '*', or to the end
		/// if there is none. For $AB*, 0x41 ^ 0x42 = 0x03 gives 03.
		/// </summary>
		public static string GetChecksum( string p_Sentence )
		{
			int _Checksum = 0;

			for (int n = 1; n < p_Sentence.Length; n++ )
			{
				if ( p_Sentence[ n ] == '*' ) break;

				_Checksum = _Checksum ^ Convert.ToInt32( p_Sentence[ n ] );
			}

			// "X2" keeps a leading zero, so the checksum always comes out as two hex digits.
			return _Checksum.ToString( "X2" );
		}
	}
}
