// Tests of the NMEA sentence classes: header and checksum (NMEASentence) and the RMC, GGA, VTG, GSV and GSA readers.
using System;
using Xunit;

namespace ZALRERIX.GPS.Tests
{
    /// <summary>
    /// These tests only parse strings and share no program state.
    /// </summary>
    public class NmeaTests
    {
        /// <summary>
        /// Latitude 4807.038 is 48° 7.038' = 48.1173°; longitude 01131.000 is 11° 31' = 11.516667°;
        /// speed is 22.4 knots and course 84.4°.
        /// </summary>
        private const string Rmc = "$GPRMC,123519,A,4807.038,N,01131.000,E,022.4,084.4,230324,003.1,W*61";

        [Fact]
        public void ChecksumBelowSixteenWithLeadingZeroIsAccepted()
        {
            // GetChecksum writes 0x0F as "F"; the received "0F" must still match.
            NMEASentence nmea = new NMEASentence("$GPGSA,A,3,04,05,,09,12,,,24,,,,,1.0,1.3,2.10*0F");
            // The '$' is at index 0, so the sentence starts there; the type is the three letters
            // after the talker ID.
            Assert.Equal(0, nmea.startpos);
            Assert.Equal("GSA", nmea.TypeID);
        }

        [Fact]
        public void RmcGivesPositionSpeedCourseAndTime()
        {
            NMEASentenceRMC rmc = new NMEASentenceRMC(Rmc);
            Assert.Equal(0, rmc.error);
            Assert.Equal(48.1173, rmc.Latitude, 4);
            Assert.Equal(11.516667, rmc.Longitude, 5);
            // The speed is converted from knots to km/h: 22.4 × 1.85199631 ≈ 41.48.
            Assert.Equal(22.4 * 1.85199631, rmc.Speed, 3);
            Assert.Equal(84.4, rmc.THeading, 3);
            // The value is compared after ToUniversalTime, so the reader may give it in local
            // time; 123519 is 12:35:19 UTC.
            Assert.Equal(new DateTime(2024, 3, 23, 12, 35, 19), rmc.DateTime.ToUniversalTime());
        }

        [Fact]
        public void GgaGivesFixQualitySatellitesAndAltitude()
        {
            // S and W hemispheres make the degrees negative.
            NMEASentenceGGA gga = new NMEASentenceGGA("$GPGGA,123519,4807.038,S,01131.000,W,1,08,0.9,545.4,M,46.9,M,,*48");
            Assert.Equal(-48.1173, gga.Latitude, 4);
            Assert.Equal(-11.516667, gga.Longitude, 5);
            Assert.Equal(1, gga.FixQuality);
            Assert.Equal(8, gga.SatellitesInView);
            Assert.Equal(0.9, gga.HorizontalDil, 3);
            // The geoid height is added to the antenna height.
            Assert.Equal(592.3, gga.Altitude, 2);
        }

        [Fact]
        public void VtgGivesCourseAndSpeed()
        {
            // True track 54.7; the magnetic track is not checked; then knots (N) and km/h (K).
            NMEASentenceVTG vtg = new NMEASentenceVTG("$GPVTG,054.7,T,034.4,M,005.5,N,010.2,K*48");
            Assert.Equal(54.7, vtg.TrackMadeGood, 3);
            Assert.Equal(5.5, vtg.SpeedKnots, 3);
            Assert.Equal(10.2, vtg.SpeedKM, 3);
            // A receiver without a heading leaves the track empty; the speeds are still read.
            vtg = new NMEASentenceVTG("$GPVTG,,T,,M,005.5,N,010.2,K*4D");
            Assert.Equal(10.2, vtg.SpeedKM, 3);
        }

        [Fact]
        public void GsvGivesSatellites()
        {
            // Message 1 of 2, with 8 satellites in view. Each satellite has four fields (PRN,
            // elevation, azimuth, signal), so the fourth block starts with PRN 14.
            NMEASentenceGSV gsv = new NMEASentenceGSV("$GPGSV,2,1,08,01,40,083,46,02,17,308,41,12,07,344,39,14,22,228,45*75");
            Assert.Equal(2, gsv.GSVtotal);
            Assert.Equal(1, gsv.GSVno);
            Assert.Equal(8, gsv.NoOfSatellites);
            Assert.Equal(1, gsv.SatPRN1);
            Assert.Equal(40, gsv.SatElevation1);
            Assert.Equal(83, gsv.SatAzimuth1);
            Assert.Equal(46, gsv.SatDB1);
            Assert.Equal(14, gsv.SatPRN4);
        }

        [Fact]
        public void GsaGivesDilutions()
        {
            // The three numbers before the checksum are PDOP, HDOP and VDOP in that order.
            NMEASentenceGSA gsa = new NMEASentenceGSA("$GPGSA,A,3,04,05,,09,12,,,24,,,,,2.5,1.3,2.1*39");
            Assert.Equal(2.5, gsa.PDOP, 3);
            Assert.Equal(1.3, gsa.HDOP, 3);
            Assert.Equal(2.1, gsa.VDOP, 3);
        }
    }
}
