using System;
using System.Text;
using ZALRERIX.GPS;
using System.Collections;
using ZALRERIX;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace ZALRERIX.GPS
{
    public class JHGPS
    {

        /// <summary>
        /// Multiplies transverse Mercator x and y into UTM easting and northing in LatLonToUTMXY
        /// and is divided back out in UTMXYToLatLon, so both directions must use the same value.
        /// </summary>
        const double UTMScaleFactor = 0.9996;

        const double sm_EccSquared = 6.69437999013e-03;
        /// <summary>
        /// sm_b and sm_a are the minor and major semi-axes in metres; the UTM series below derive n
        /// = (a - b) / (a + b) and the second eccentricity term ep2 from this pair.
        /// </summary>
        const double sm_b = 6.356752314e+06;
        const double sm_a = 6.378137e+06;

        /// <summary>
        /// Side outputs of distance and LatLonAngle: xdis is the east-west component in metres
        /// (positive east) and ydis the north-south component with south positive, because the
        /// latitude difference is multiplied by -1609.344. Every later call to either method
        /// overwrites both.
        /// </summary>
        public static double xdis;
        public static double ydis;
        public static double xyangle;
        public static string closestdirection;
        public static string currentdirection;
        /// <summary>
        /// Written by angle when current is true; angle also returns it as the heading when its two
        /// points coincide, so a stationary fix keeps the previous heading.
        /// </summary>
        public static float currentangle = 0;
        /// <summary>
        /// Set by angle(current) to the raw heading and replaced by getCorrectedLookAhead with the
        /// heading plus its curve correction.
        /// </summary>
        public static float currentcorrectedangle = 0;
        /// <summary>
        /// Compass form of currentangle (0 north, 90 east), refreshed by angle through
        /// ConvertFromFGPStoCompass.
        /// </summary>
        public static float currentCompassangle;
        public static double currentlat = 0;
        public static double currentlon = 0;
        public static float currentequipangle;

        public static ArrayList aDots = new ArrayList();

        public static ArrayList SatInView = new ArrayList();

        /// <summary>
        /// Set by howclose and howclose2 to the bearing of the matched earlier-pass point minus the
        /// current heading, in degrees.
        /// </summary>
        public static double closestangle = 0;

        public static bool gpsconnected = false;

        /// <summary>
        /// setPos writes pvt_latitude, pvt_longitude, pvt_altitude and pvt_datetime together.
        /// </summary>
        public static double pvt_longitude;
        public static double pvt_latitude;

        public static double pvt_RMClongitude;
        public static double pvt_RMClatitude;
        public static float pvt_speed;
        public static float pvt_altitude;
        public static DateTime pvt_datetime;
        public static DateTime last_RMCdatetime;
        public static double pvt_longitudeEquip;
        /// <summary>
        /// A nonzero pvt_latitudeEquip lets setoutsidelatlon2 take the implement receiver's
        /// position and heading when Setup.UseImplementGPS is 1.
        /// </summary>
        public static double pvt_latitudeEquip;
        public static DateTime pvt_datetimeEquip;
        public static DateTime last_RMCdatetimeEquip;
        public static float pvt_HeadingEquip;
        public static float pvt_speedEquip;
        public static float pvt_Heading;
        public static int pvt_gpsquality = 0;
        public static int pvt_lastgpsquality = 0;
        public static double pvt_LASTlatitude = -2;
        public static float pvt_HDOP = 0;
        public static float pvt_PDOP = 0;
        public static float pvt_VDOP = 0;
        public static float pvt_dilution = 0;

        public static float pvt_correctionage = 0;

        /// <summary>
        /// 5000 acts as the nothing-found distance, the same start value howclose returns when no
        /// earlier pass qualifies.
        /// </summary>
        public static double dclosestReceiverPOS = 5000;
        public static double dclosestLookAhead = 5000;
        public static double dclosestAUTO = 5000;

        public static double Guideangle = 0;
        public static double dclosestfromlastautosteer = 5000;
        public static double autosteerlastdiffangle = 0;
        public static int autolastdirection;
        public static int autolasttimetoturn;

        public static double targetangle = 0;

        /// <summary>
        /// -1 marks that no index or size has been found yet.
        /// </summary>
        public static int dclosestarrayposLookAhead = -1;
        public static int dclosestarrayposReceiver = -1;
        public static double dclosestequipmentsize = -1;
        public static double dclosestequipoffset = -1;

        public static double angleofintercept = 0;

        public static bool gpsDisconnected = false;
        public static double gpsreceiverinterval = 0;
        public static double gpsreceiverMSGinterval = 0;

        public static int navigationmode = 0;

        //1=left 2=right
        public static int closestpointside = 0;

        public static byte pvt_satinview = 0;

        /// <summary>
        /// DegToRad and RadToDeg divide and multiply by this constant rather than Math.PI.
        /// </summary>
        const double pi = 3.14159265358979;

        /// <summary>
        /// Scratch values shared by howclose and howclose2; howcloseLastclosestONPOINTArrayPos
        /// keeps the DrawGPSScreenONpoint position of the last match so the next howclose call can
        /// start its scan 50 entries before it.
        /// </summary>
        private static equipmentstruc howcloseEquip = new equipmentstruc();
        private static gpspoint howcloseGpspoint = new gpspoint();
        private static int howcloseLastclosestONPOINTArrayPos = 0;
        /// <summary>
        /// howclose copies the previous best track index here each time a closer match replaces it.
        /// </summary>
        public static int lastdclosestarraypos = 0;

        /// <summary>
        /// Boom widths in metres (inches times 0.0254) for booms 1 to 10, shared by both edge
        /// routines. -1 in db1 means the cache is still empty; it is refilled when the equipment's
        /// boom1 width differs from lastequip, and in setoutsidelatlon2 also when the boom count
        /// differs.
        /// </summary>
        private static double db1 = -1;
        private static double db2 = -1;
        private static double db3 = -1;
        private static double db4 = -1;
        private static double db5 = -1;
        private static double db6 = -1;
        private static double db7 = -1;
        private static double db8 = -1;
        private static double db9 = -1;
        private static double db10 = -1;
        /// <summary>
        /// Equipment whose widths currently fill db1 to db10; each edge call compares its own
        /// equipment against it to decide whether to refill.
        /// </summary>
        private static equipmentstruc lastequip = new equipmentstruc();

        public static StringBuilder gpsdatastring = new StringBuilder(20000);
        public static byte[] gpsdata = new byte[10000];
        public static int gpsdataCount = 0;

        /// <summary>
        /// Selects E/W or N/S hemisphere letters in convertGPSDecimaltoDegMinSec.
        /// </summary>
        public enum CoordinateType
        {
            longitude,
            latitude
        }

        public static int JDGPS = 0;

        /// <summary>
        /// Walks backwards along a recorded track, summing segment lengths until they reach
        /// distinmeter, and returns the index of the point whose path distance best matches it.
        /// whicharray 0 uses Draw2D.DrawGPSpoint from currentGPSarraypos; n above 0 uses
        /// network.ngps[n - 1].gpsarray from its last element and ignores currentGPSarraypos.
        /// Returns -2 for too short a track and -1 when the walk meets another equipment or a line
        /// break, ends more than 20 m past the distance, or throws.
        /// </summary>
        public static int getlatlonfromDrawGPSpoint(int whicharray, int currentGPSarraypos, int eid, double distinmeter, double origlat, double origlon)
        {
            //we can actually end up +  - 20m or so from the correct calc
            //return a -1 if there is a line break within this search
            int found = -1;
            try
            {
                int jn = currentGPSarraypos;

                gpspoint jGpspoint = new gpspoint();

                // Network tracks need a last index above 10; a null gpsarray counts as empty and
                // returns -2.
                if (whicharray > 0)
                {
                    if (network.ngps[whicharray - 1].gpsarray != null)
                        jn = network.ngps[whicharray - 1].gpsarray.Count - 1;
                    else
                        jn = 0;

                    if (jn > 10)
                    {
                        jGpspoint = (gpspoint)network.ngps[whicharray - 1].gpsarray[jn];
                    }
                    else
                        return -2;
                }
                else
                {
                    // The local track passes this check from index 10, but the jn > 10 test below
                    // still gives -2 for index 10, so both tracks in effect need an index above
                    // 10.
                    if (jn > 9)
                    {
                        jGpspoint = (gpspoint)Draw2D.DrawGPSpoint[jn];
                    }
                    else
                        return -2;
                }

                if (jn > 10)
                {
                    double lastdiskdif = 5000;
                    // lastkdist starts as the straight distance from the newest point to the
                    // origin, so a start point that already lies away from the origin counts
                    // toward the distance.
                    double lastkdist = JHGPS.distance(jGpspoint.latitude, jGpspoint.longitude, origlat, origlon);

                    double newlat = jGpspoint.latitude;
                    double newlon = jGpspoint.longitude;

                    // Each step moves one point back and adds the segment length to lastkdist,
                    // while lastdiskdif keeps the shortfall before the step. Example with
                    // distinmeter 6 and lastkdist 0.5: steps of 2, 2 and 2.5 give 2.5, 4.5 and
                    // 7.0, and lastdiskdif ends at 1.5. The walk stops at index 1 at the latest,
                    // returning that index with the distance still short.
                    while (lastkdist < distinmeter && jn > 1)
                    {
                        lastdiskdif = distinmeter - lastkdist;

                        jn--;
                        if (whicharray > 0)
                        {
                            jGpspoint = (gpspoint)network.ngps[whicharray - 1].gpsarray[jn];
                        }
                        else
                        {
                            jGpspoint = (gpspoint)Draw2D.DrawGPSpoint[jn];
                        }

                        // A change of equipmentID or a point whose line is N ends the walk with
                        // -1, so the result never spans two implements or a break in recording.
                        if (jGpspoint.equipmentID != eid || jGpspoint.line == "N")
                        {
                            jn = -1;
                            break;
                        }

                        lastkdist += JHGPS.distance(jGpspoint.latitude, jGpspoint.longitude, newlat, newlon);
                        newlat = jGpspoint.latitude;
                        newlon = jGpspoint.longitude;

                    }

                    // Chooses the nearer of the two neighbours: with a shortfall of 1.5 before the
                    // last step and an overshoot of 1.0 after it, the later point stays; had the
                    // last step been 4 m (overshoot 2.5), jn++ returns to the earlier point.
                    if (lastdiskdif < lastkdist - distinmeter)
                    {
                        jn++;
                    }
                    else
                    {
                        // If the walk never moved from DrawGPSarraypos and that first point
                        // already lies more than twice the distance from the origin, the result is
                        // -1.
                        if (Draw2D.DrawGPSarraypos - jn == 0 && lastkdist > distinmeter * 2)
                        {
                            jn = -1;
                        }
                    }

                    // An overshoot of more than 20 m beyond distinmeter gives -1.
                    if (lastkdist > distinmeter + 20)
                    {
                        jn = -1;
                    }
                    found = jn;
                }
                else
                    found = -2;
            }
            catch (Exception ex)
            {
                // On any exception the error is logged and found keeps its start value of -1.
                error.log("getlatlonfromDrawGPSpoint(" + distinmeter.ToString() + "," + origlat + "," + origlon + ") +  [" + Draw2D.DrawGPSarraypos + "] " + ex.ToString() + "\n" + ex.StackTrace);
            }
            return found;


        }

        /// <summary>
        /// Builds signed decimal degrees as deg + min / 60 + sec / 3600. A negative deg is made
        /// positive and its sign moved into dir (E becomes W, N becomes S), then W or S negate the
        /// sum. Example: "-45", "30", "0", "N" gives dir S, 45 + 30 / 60 = 45.5, returned as -45.5.
        /// An empty deg returns 0; a parse error is logged and whatever retval holds at that point
        /// is returned.
        /// </summary>
        public static double convertDegMinSectoGPSDecimal(string deg, string min, string sec, string dir)
        {
            double retval = 0;
            try
            {
                if (deg.Length > 0)
                {
                    retval = Convert.ToDouble(deg);

                    if (retval < 0)
                    {
                        if (dir == "E")
                            dir = "W";
                        if (dir == "N")
                            dir = "S";
                        retval *= -1;
                    }

                    double dmin = Convert.ToDouble(min);
                    double dsec = Convert.ToDouble(sec);
                    dmin += (dsec) / 60;
                    retval += (double)(dmin) / 60;

                    if (dir == "W" || dir == "S")
                    {
                        retval *= -1;

                    }
                }
            }
            catch (Exception ex)
            {
                error.log(ex.Message + ex.StackTrace);
            }
            return retval;
        }


        /// <summary>
        /// Splits the absolute value into whole degrees, whole minutes and seconds rounded to 7
        /// places, returning them through dd, mm and ss and the hemisphere through dir. Example:
        /// -93.2625 as longitude gives d 93, 0.2625 * 60 = 15.75 so m 15, 0.75 * 60 = 45 so s 45 (a
        /// floating remainder such as 44.99999999 rounds to 45), and dir W.
        /// </summary>
        public static string convertGPSDecimaltoDegMinSec(double degrees, CoordinateType type, ref string dd, ref string mm, ref string ss, ref string dir)
        {
            bool neg = (degrees < 0);
            degrees = Math.Abs(degrees);
            double d = Math.Floor(degrees);
            degrees -= d;
            degrees *= 60;
            double m = Math.Floor(degrees);
            degrees -= m;
            degrees *= 60;
            double s = Math.Round(degrees, 7);

            // cc is the 0 padding character, so mm and ss get a leading zero when below 10; ss
            // keeps its decimals, so 5.5 stays "5.5" because it is already longer than two
            // characters.
            char cc;
            char.TryParse("0", out cc);

            dd = d.ToString();
            mm = m.ToString().PadLeft(2, cc);
            ss = s.ToString().PadLeft(2, cc);

            string degreestring = String.Format("{0}°{1}'{2}\"", dd, mm, ss);
            // Only a non-negative latitude appends its letter to the returned text; every other
            // case reports the hemisphere through dir alone.
            switch (type)
            {
                case CoordinateType.longitude:
                    {
                        if (!neg)
                        {
                            dir = "E";
                        }
                        else
                        {
                            dir = "W";
                        }
                        break;

                    }


                case CoordinateType.latitude:
                    {
                        if (!neg)
                        {
                            degreestring += "N";
                            dir = "N";
                        }
                        else
                        {
                            dir = "S";
                        }
                        break;
                    }
            }

            return degreestring;
        }




        /// <summary>
        /// Computes, for recorded point cpoint, the left edge (lat1, lon1), the right edge (lat2,
        /// lon2) and the implement reference point (latoff, lonoff) after in-line and sideways
        /// offsets. Positions move by metres through the flat model: north metres divided by
        /// 111189.57696 for latitude, east metres further divided by the cosine of latitude for
        /// longitude. A cpoint.angle of -1 means no heading and leaves every output as passed in.
        /// </summary>
        public static void setoutsidelatlon(int whicharray, equipmentstruc mequip, gpspoint cpoint, ref double lat1, ref double lon1, ref double lat2, ref double lon2, ref double latoff, ref double lonoff)
        {
            try
            {

                if (cpoint.angle != -1)
                {

                    double angle = (double)(cpoint.angle) * Math.PI / 180;
                    double latplusoffset = cpoint.latitude;
                    double lonplusoffset = cpoint.longitude;

                    double newlat = cpoint.latitude;
                    double newlon = cpoint.longitude;

                    int playback = -1;
                    // A positive in-line offset looks up the recorded point that many metres back
                    // along the track; when one is found, its heading and position replace those
                    // of cpoint for the edge orientation and the reference point.
                    if (mequip.offsetinlineinmeter > 0)
                    {
                        playback = getlatlonfromDrawGPSpoint(whicharray, Draw2D.DrawGPSarraypos, cpoint.equipmentID, mequip.offsetinlineinmeter, cpoint.latitude, cpoint.longitude);
                        // The index belongs to whichever list getlatlonfromDrawGPSpoint searched,
                        // so the same whicharray choice is repeated here before reading from it.
                        IList playbackarray = (whicharray > 0) ? (IList)network.ngps[whicharray - 1].gpsarray : (IList)Draw2D.DrawGPSpoint;
                        if (playback > 0 && playback < playbackarray.Count)
                        {
                            gpspoint jGpspoint = (gpspoint)playbackarray[playback];
                            angle = (double)(jGpspoint.angle) * Math.PI / 180;
                            newlat = jGpspoint.latitude;
                            newlon = jGpspoint.longitude;
                        }
                    }

                    double OffsetX1 = 0, OffsetY1 = 0, OffsetX2 = 0, OffsetY2 = 0;

                    double SinAngle = Math.Sin(angle);
                    double cosangle = Math.Cos(angle);

                    // offsetsite is in feet; 0.3048 gives metres.
                    double m = mequip.offsetsite * 0.3048;

                    // Without booms each edge sits half the implement width from the centre line.
                    // Point 1 moves by cos(a) times the distance north and sin(a) times it west,
                    // which puts it left of travel: heading north (90) moves it west, heading east
                    // (0) moves it north.
                    OffsetY1 = cosangle * (double)(mequip.equipsizeinmeter / 2);
                    OffsetX1 = SinAngle * (double)(mequip.equipsizeinmeter / 2);
                    OffsetY2 = cosangle * (double)(mequip.equipsizeinmeter / 2);
                    OffsetX2 = SinAngle * (double)(mequip.equipsizeinmeter / 2);

                    double inchestomet = 0.0254;

                    // With booms, x1 and x2 replace the half widths: each is the distance from the
                    // centre line to the outer edge of the outermost switched-on boom on that
                    // side, negative when no boom on that side is on and the edge lies past the
                    // centre.
                    if (mequip.nobooms > 0)
                    {
                        // Refills the metre cache only when it is empty or when boom1 differs from
                        // the cached equipment.
                        if (db1 == -1 || lastequip.boom1 != mequip.boom1)
                        {
                            lastequip = mequip;
                            db1 = mequip.boom1 * inchestomet;
                            db2 = mequip.boom2 * inchestomet;
                            db3 = mequip.boom3 * inchestomet;
                            db4 = mequip.boom4 * inchestomet;
                            db5 = mequip.boom5 * inchestomet;
                            db6 = mequip.boom6 * inchestomet;
                            db7 = mequip.boom7 * inchestomet;
                            db8 = mequip.boom8 * inchestomet;
                            db9 = mequip.boom9 * inchestomet;
                            db10 = mequip.boom10 * inchestomet;
                        }

                        double x1 = 0;
                        double x2 = 0;

                        // Bit k of boom18 is boom k+1 for booms 1 to 8, and bits 0 and 1 of boom28
                        // are booms 9 and 10. Odd boom counts measure from the middle of the
                        // centre boom, even counts from the joint between the two middle booms. x1
                        // tests booms from boom 1 inward and x2 from the last boom inward, each
                        // taking the first boom found on.
                        switch (mequip.nobooms)
                        {
                            // A single switched-on boom gives half its width to each side; with it
                            // off, both edges collapse onto the centre.
                            case 1:
                                {
                                    //1boom
                                    if ((cpoint.boom18 & 1) >= 1) { x1 = db1 / 2; x2 = db1 / 2; }
                                    break;
                                }
                            case 2:
                                {

                                    //boom2
                                    if ((cpoint.boom18 & 1) >= 1) { x1 = db1; }
                                    if ((cpoint.boom18 & 2) >= 1) { x2 = db2; }
                                    break;
                                }
                            // Example with widths 2, 4 and 2 m: only boom 2 on gives x1 = x2 = 2;
                            // booms 1 and 2 on give x1 = 2 + 2 = 4 and x2 = 2; only boom 3 on
                            // gives x1 = -2 and x2 = 2 + 2 = 4, placing both edges right of centre
                            // around boom 3.
                            case 3:
                                {

                                    //boom3
                                    if ((cpoint.boom18 & 1) >= 1) { x1 = db1 + db2 / 2; }
                                    else if ((cpoint.boom18 & 2) >= 1) { x1 = db2 / 2; }
                                    else if ((cpoint.boom18 & 4) >= 1) { x1 = -db2 / 2; }

                                    if ((cpoint.boom18 & 4) >= 1) { x2 = db3 + db2 / 2; }
                                    else if ((cpoint.boom18 & 2) >= 1) { x2 = db2 / 2; }
                                    else if ((cpoint.boom18 & 1) >= 1) { x2 = -db2 / 2; }
                                    break;
                                }
                            // Example with four 3 m booms and only boom 3 on: x1 is 0 at the
                            // centre joint and x2 = db3 = 3, so the edges span boom 3 right of
                            // centre.
                            case 4:
                                {

                                    //boom4
                                    if ((cpoint.boom18 & 1) >= 1) { x1 = db1 + db2; }
                                    else if ((cpoint.boom18 & 2) >= 1) { x1 = db2; }
                                    else if ((cpoint.boom18 & 4) >= 1) { x1 = 0; }
                                    else if ((cpoint.boom18 & 8) >= 1) { x1 = -db3; }

                                    if ((cpoint.boom18 & 8) >= 1) { x2 = db4 + db3; }
                                    else if ((cpoint.boom18 & 4) >= 1) { x2 = db3; }
                                    else if ((cpoint.boom18 & 2) >= 1) { x2 = 0; }
                                    else if ((cpoint.boom18 & 1) >= 1) { x2 = -db2; }

                                    break;
                                }
                            case 5:
                                {

                                    //boom5
                                    if ((cpoint.boom18 & 1) >= 1) { x1 = db1 + db2 + db3 / 2; }
                                    else if ((cpoint.boom18 & 2) >= 1) { x1 = db2 + db3 / 2; }
                                    else if ((cpoint.boom18 & 4) >= 1) { x1 = db3 / 2; }
                                    else if ((cpoint.boom18 & 8) >= 1) { x1 = -db3 / 2; }
                                    else if ((cpoint.boom18 & 16) >= 1) { x1 = -db4 - db3 / 2; }

                                    if ((cpoint.boom18 & 16) >= 1) { x2 = db5 + db4 + db3 / 2; }
                                    else if ((cpoint.boom18 & 8) >= 1) { x2 = db4 + db3 / 2; }
                                    else if ((cpoint.boom18 & 4) >= 1) { x2 = db3 / 2; }
                                    else if ((cpoint.boom18 & 2) >= 1) { x2 = -db3 / 2; }
                                    else if ((cpoint.boom18 & 1) >= 1) { x2 = -db3 / 2 - db2; }
                                    break;
                                }
                            case 6:
                                {

                                    //boom6
                                    if ((cpoint.boom18 & 1) >= 1) { x1 = db1 + db2 + db3; }
                                    else if ((cpoint.boom18 & 2) >= 1) { x1 = db2 + db3; }
                                    else if ((cpoint.boom18 & 4) >= 1) { x1 = db3; }
                                    else if ((cpoint.boom18 & 8) >= 1) { x1 = 0; }
                                    else if ((cpoint.boom18 & 16) >= 1) { x1 = -db4; }
                                    else if ((cpoint.boom18 & 32) >= 1) { x1 = -db4 - db5; }


                                    if ((cpoint.boom18 & 32) >= 1) { x2 = db6 + db5 + db4; }
                                    else if ((cpoint.boom18 & 16) >= 1) { x2 = db5 + db4; }
                                    else if ((cpoint.boom18 & 8) >= 1) { x2 = db4; }
                                    else if ((cpoint.boom18 & 4) >= 1) { x2 = 0; }
                                    else if ((cpoint.boom18 & 2) >= 1) { x2 = -db3; }
                                    else if ((cpoint.boom18 & 1) >= 1) { x2 = -db3 - db2; }
                                    break;
                                }
                            case 7:
                                {

                                    //boom7
                                    if ((cpoint.boom18 & 1) >= 1) { x1 = db1 + db2 + db3 + db4 / 2; }
                                    else if ((cpoint.boom18 & 2) >= 1) { x1 = db2 + db3 + db4 / 2; }
                                    else if ((cpoint.boom18 & 4) >= 1) { x1 = db3 + db4 / 2; }
                                    else if ((cpoint.boom18 & 8) >= 1) { x1 = db4 / 2; }
                                    else if ((cpoint.boom18 & 16) >= 1) { x1 = -db4 / 2; }
                                    else if ((cpoint.boom18 & 32) >= 1) { x1 = -db5 - db4 / 2; }
                                    else if ((cpoint.boom18 & 64) >= 1) { x1 = -db6 - db5 - db4 / 2; }

                                    if ((cpoint.boom18 & 64) >= 1) { x2 = db7 + db6 + db5 + db4 / 2; }
                                    else if ((cpoint.boom18 & 32) >= 1) { x2 = db6 + db5 + db4 / 2; }
                                    else if ((cpoint.boom18 & 16) >= 1) { x2 = db5 + db4 / 2; }
                                    else if ((cpoint.boom18 & 8) >= 1) { x2 = db4 / 2; }
                                    else if ((cpoint.boom18 & 4) >= 1) { x2 = -db4 / 2; }
                                    else if ((cpoint.boom18 & 2) >= 1) { x2 = -db4 / 2 - db3; }
                                    else if ((cpoint.boom18 & 1) >= 1) { x2 = -db4 / 2 - db3 - db2; }


                                    break;
                                }
                            case 8:
                                {

                                    //boom8
                                    if ((cpoint.boom18 & 1) >= 1) { x1 = db1 + db2 + db3 + db4; }
                                    else if ((cpoint.boom18 & 2) >= 1) { x1 = db2 + db3 + db4; }
                                    else if ((cpoint.boom18 & 4) >= 1) { x1 = db3 + db4; }
                                    else if ((cpoint.boom18 & 8) >= 1) { x1 = db4; }
                                    else if ((cpoint.boom18 & 16) >= 1) { x1 = 0; }
                                    else if ((cpoint.boom18 & 32) >= 1) { x1 = -db5; }
                                    else if ((cpoint.boom18 & 64) >= 1) { x1 = -db6 - db5; }
                                    else if ((cpoint.boom18 & 128) >= 1) { x1 = -db7 - db6 - db5; }

                                    if ((cpoint.boom18 & 128) >= 1) { x2 = db8 + db7 + db6 + db5; }
                                    else if ((cpoint.boom18 & 64) >= 1) { x2 = db7 + db6 + db5; }
                                    else if ((cpoint.boom18 & 32) >= 1) { x2 = db6 + db5; }
                                    else if ((cpoint.boom18 & 16) >= 1) { x2 = db5; }
                                    else if ((cpoint.boom18 & 8) >= 1) { x2 = 0; }
                                    else if ((cpoint.boom18 & 4) >= 1) { x2 = -db4; }
                                    else if ((cpoint.boom18 & 2) >= 1) { x2 = -db4 - db3; }
                                    else if ((cpoint.boom18 & 1) >= 1) { x2 = -db4 - db3 - db2; }

                                    break;
                                }
                            // Boom 9 is read from bit 0 of boom28; otherwise the pattern matches
                            // the other odd counts, with boom 5 in the middle.
                            case 9:
                                {
                                    //boom9
                                    if ((cpoint.boom18 & 1) >= 1) { x1 = db1 + db2 + db3 + db4 + db5 / 2; }
                                    else if ((cpoint.boom18 & 2) >= 1) { x1 = db2 + db3 + db4 + db5 / 2; }
                                    else if ((cpoint.boom18 & 4) >= 1) { x1 = db3 + db4 + db5 / 2; }
                                    else if ((cpoint.boom18 & 8) >= 1) { x1 = db4 + db5 / 2; }
                                    else if ((cpoint.boom18 & 16) >= 1) { x1 = db5 / 2; }
                                    else if ((cpoint.boom18 & 32) >= 1) { x1 = -db5 / 2; }
                                    else if ((cpoint.boom18 & 64) >= 1) { x1 = -db5 / 2 - db6; }
                                    else if ((cpoint.boom18 & 128) >= 1) { x1 = -db5 / 2 - db6 - db7; }
                                    else if ((cpoint.boom28 & 1) >= 1) { x1 = -db5 / 2 - db6 - db7 - db8; }

                                    if ((cpoint.boom28 & 1) >= 1) { x2 = db9 + db8 + db7 + db6 + db5 / 2; }
                                    else if ((cpoint.boom18 & 128) >= 1) { x2 = db8 + db7 + db6 + db5 / 2; }
                                    else if ((cpoint.boom18 & 64) >= 1) { x2 = db7 + db6 + db5 / 2; }
                                    else if ((cpoint.boom18 & 32) >= 1) { x2 = db6 + db5 / 2; }
                                    else if ((cpoint.boom18 & 16) >= 1) { x2 = db5 / 2; }
                                    else if ((cpoint.boom18 & 8) >= 1) { x2 = -db5 / 2; }
                                    else if ((cpoint.boom18 & 4) >= 1) { x2 = -db5 / 2 - db4; }
                                    else if ((cpoint.boom18 & 2) >= 1) { x2 = -db5 / 2 - db4 - db3; }
                                    else if ((cpoint.boom18 & 1) >= 1) { x2 = -db5 / 2 - db4 - db3 - db2; }

                                    break;
                                }
                            // Booms 9 and 10 come from bits 0 and 1 of boom28; the centre is the
                            // joint between booms 5 and 6.
                            case 10:
                                {

                                    //boom10
                                    if ((cpoint.boom18 & 1) >= 1) { x1 = db1 + db2 + db3 + db4 + db5; }
                                    else if ((cpoint.boom18 & 2) >= 1) { x1 = db2 + db3 + db4 + db5; }
                                    else if ((cpoint.boom18 & 4) >= 1) { x1 = db3 + db4 + db5; }
                                    else if ((cpoint.boom18 & 8) >= 1) { x1 = db4 + db5; }
                                    else if ((cpoint.boom18 & 16) >= 1) { x1 = db5; }
                                    else if ((cpoint.boom18 & 32) >= 1) { x1 = 0; }
                                    else if ((cpoint.boom18 & 64) >= 1) { x1 = -db6; }
                                    else if ((cpoint.boom18 & 128) >= 1) { x1 = -db7 - db6; }
                                    else if ((cpoint.boom28 & 1) >= 1) { x1 = -db8 - db7 - db6; }
                                    else if ((cpoint.boom28 & 2) >= 1) { x1 = -db9 - db8 - db7 - db6; }

                                    if ((cpoint.boom28 & 2) >= 1) { x2 = db10 + db9 + db8 + db7 + db6; }
                                    else if ((cpoint.boom28 & 1) >= 1) { x2 = db9 + db8 + db7 + db6; }
                                    else if ((cpoint.boom18 & 128) >= 1) { x2 = db8 + db7 + db6; }
                                    else if ((cpoint.boom18 & 64) >= 1) { x2 = db7 + db6; }
                                    else if ((cpoint.boom18 & 32) >= 1) { x2 = db6; }
                                    else if ((cpoint.boom18 & 16) >= 1) { x2 = 0; }
                                    else if ((cpoint.boom18 & 8) >= 1) { x2 = -db5; }
                                    else if ((cpoint.boom18 & 4) >= 1) { x2 = -db5 - db4; }
                                    else if ((cpoint.boom18 & 2) >= 1) { x2 = -db5 - db4 - db3; }
                                    else if ((cpoint.boom18 & 1) >= 1) { x2 = -db4 - db3 - db2 - db5; }

                                    break;
                                }
                        }



                        // The boom distances overwrite the half-width offsets computed above, so
                        // the edges follow only the switched-on booms.
                        OffsetY2 = cosangle * x2;
                        OffsetX2 = SinAngle * x2;

                        OffsetY1 = cosangle * x1;
                        OffsetX1 = SinAngle * x1;
                    }



                    // A positive in-line offset reuses the point found on the recorded path when
                    // one was found. Otherwise it projects back along the current heading.
                    if (mequip.offsetinline > 0)
                    {
                        if (playback == -1)
                        {
                            getLatLonbyangle(mequip.offsetinlineinmeter, cpoint.angle + 180, latplusoffset, lonplusoffset, ref latoff, ref lonoff);
                        }
                        else
                        {
                            // A search result other than -1 that was not a usable index, such as
                            // -2 or 0, also takes this branch, with newlat and newlon still equal
                            // to cpoint's position.
                            latoff = newlat;
                            lonoff = newlon;
                        }
                        latplusoffset = latoff;
                        lonplusoffset = lonoff;
                    }
                    else if (mequip.offsetinline < 0)
                    {
                        // A negative in-line offset projects forward: getLatLonbyangle adds its
                        // own 180 degrees, so angle + 180 with a negative distance moves the
                        // absolute offset along the heading.
                        getLatLonbyangle(mequip.offsetinlineinmeter, cpoint.angle + 180, latplusoffset, lonplusoffset, ref latoff, ref lonoff);
                        latplusoffset = latoff;
                        lonplusoffset = lonoff;
                    }
                    else
                    {
                        // With no in-line offset the reference point is cpoint itself.
                        latoff = latplusoffset;
                        lonoff = lonplusoffset;
                    }


                    double offsetx2 = 0;
                    double offsety2 = 0;

                    // Shifts the centre by m metres toward angle + 90 and subtracts that shift, so
                    // a positive offsetsite moves everything right of travel: heading north gives
                    // ang1meter 180 and raises the longitude. This shift uses cpoint.angle even
                    // when the edges use the heading of a playback point.
                    if (mequip.offsetsite != 0)
                    {
                        double ang1meter = (cpoint.angle + 90) * Math.PI / 180;
                        offsetx2 = m * Math.Cos(ang1meter);
                        offsety2 = m * Math.Sin(ang1meter);
                        latplusoffset += offsety2 / -111189.57696;
                        lonplusoffset -= offsetx2 / (111189.57696 * Math.Cos(latplusoffset / 57.295779513));

                        latoff = latplusoffset;
                        lonoff = lonplusoffset;
                    }

                    // Point 1 is the centre plus (cos a, -sin a) times x1 in north and east
                    // metres, point 2 the centre minus (cos a, -sin a) times x2. Example heading
                    // east (a = 0) with x1 = x2 = 5: point 1 is 5 m north and point 2 is 5 m
                    // south, each 5 / 111189.57696 = 0.000045 degrees away.
                    lat1 = latplusoffset - OffsetY1 / -111189.57696;
                    lon1 = lonplusoffset - OffsetX1 / (111189.57696 * Math.Cos(latplusoffset / 57.295779513));

                    lat2 = latplusoffset + OffsetY2 / -111189.57696;
                    lon2 = lonplusoffset + OffsetX2 / (111189.57696 * Math.Cos(latplusoffset / 57.295779513));
                }
            }
            catch (Exception ex)
            {
                error.log("setoutsidelatlon " + ex.ToString() + "\n" + ex.StackTrace);
            }
        }


        /// <summary>
        /// Returns the CRC-32 table entry for one byte value, using the reflected polynomial
        /// 0xEDB88320 and eight shift steps; CalculateCRC32ValueFromBlock calls it per character
        /// instead of keeping a table.
        /// </summary>
        private static ulong CalculateCRC32Value(int value)
        {
            ulong dwPolynomial = 0xEDB88320;
            ulong dwCrc = System.Convert.ToUInt32(value);
            for (int j = 8; j > 0; j--)
            {
                if ((dwCrc & 1) != 0)
                    dwCrc = (dwCrc >> 1) ^ dwPolynomial;
                else
                    dwCrc >>= 1;
            }
            return dwCrc;
        }

        /// <summary>
        /// Appends * and an uppercase hex CRC-32 of the text. The register starts at 0 and gets no
        /// final inversion, each character's low byte is folded in through the table entry for (crc
        /// XOR char) &amp; 0xFF, and {0:X} prints no leading zeros, so a small CRC gives fewer than
        /// eight digits. An empty string returns "*0".
        /// </summary>
        public static string CalculateCRC32ValueFromBlock(string blockValue)
        {
            ulong Length = System.Convert.ToUInt32(blockValue.Length);
            ulong dwCrc32Value, ulPreviousCrc32, i;
            ulong ulTemp1, ulTemp2;

            ulPreviousCrc32 = 0;

            i = 0;

            // Length is decremented after the comparison, so the loop runs exactly
            // blockValue.Length times with i indexing each character in turn.
            while (0 != Length--)
            {
                ulTemp1 = (ulPreviousCrc32 >> 8) & 0x00FFFFFF;
                ulTemp2 = CalculateCRC32Value((int)((ulPreviousCrc32 ^ blockValue[(int)(i++)]) & 0xff));
                ulPreviousCrc32 = ulTemp1 ^ ulTemp2;
            }
            dwCrc32Value = ulPreviousCrc32;

            return blockValue + "*" + String.Format("{0:X}", dwCrc32Value);

        }



        public static void setoutsidelatlon2(int whicharray, ref int Arrayoffsetpos, double asize, int eid, equipmentstruc mequip, double olatitude, double olongitude,
            double oangle, byte oboom18, byte oboom28, ref double lat1, ref double lon1, ref double lat2, ref double lon2,
            ref double latoff, ref double lonoff, ref double equipmentangle)
        {
            if (oangle != -1)
            {
                int boomoutside = -1;
                int boominside = -1;
                int noboomsON = 0;
                int jk = 0;
                double offsetinlineinmeter = mequip.offsetinlineinmeter;
                double offsetsizesite = mequip.offsetsite * 0.3048d;
                double equipsizeinmeter = mequip.equipsizeinmeter;

                byte checkbyte;

                if (!mequip.boomsinsequence)
                {
                    jk = 0;
                    for (; jk < mequip.nobooms; jk++)
                    {
                        checkbyte = (byte)(1 << jk);

                        if (jk < 8)
                        {
                            if ((oboom18 & checkbyte) > 0)
                            {
                                noboomsON++;
                                if (boomoutside == -1)
                                    boomoutside = jk;
                                else
                                    boominside = jk;

                            }
                        }
                        else
                        {
                            checkbyte = (byte)(1 << (jk - 8));
                            if ((oboom28 & checkbyte) > 0)
                            {
                                noboomsON++;
                                if (boomoutside == -1)
                                    boomoutside = jk;
                                else
                                    boominside = jk;
                            }
                        }
                    }

                    switch (boomoutside)
                    {
                        case 0:
                            offsetinlineinmeter = mequip.offboom1 * 0.0254;
                            offsetsizesite = mequip.offsideboom1 * 0.0254;
                            equipsizeinmeter = mequip.boom1 * 0.0254;
                            break;
                        case 1:
                            offsetinlineinmeter = mequip.offboom2 * 0.0254;
                            offsetsizesite = mequip.offsideboom2 * 0.0254;
                            equipsizeinmeter = mequip.boom2 * 0.0254;
                            break;
                        case 2:
                            offsetinlineinmeter = mequip.offboom3 * 0.0254;
                            offsetsizesite = mequip.offsideboom3 * 0.0254;
                            equipsizeinmeter = mequip.boom3 * 0.0254;
                            break;
                        case 3:
                            offsetinlineinmeter = mequip.offboom4 * 0.0254;
                            offsetsizesite = mequip.offsideboom4 * 0.0254;
                            equipsizeinmeter = mequip.boom4 * 0.0254;
                            break;
                        case 4:
                            offsetinlineinmeter = mequip.offboom5 * 0.0254;
                            offsetsizesite = mequip.offsideboom5 * 0.0254;
                            equipsizeinmeter = mequip.boom5 * 0.0254;
                            break;
                        case 5:
                            offsetinlineinmeter = mequip.offboom6 * 0.0254;
                            offsetsizesite = mequip.offsideboom6 * 0.0254;
                            equipsizeinmeter = mequip.boom6 * 0.0254;
                            break;
                        case 6:
                            offsetinlineinmeter = mequip.offboom7 * 0.0254;
                            offsetsizesite = mequip.offsideboom7 * 0.0254;
                            equipsizeinmeter = mequip.boom7 * 0.0254;
                            break;
                        case 7:
                            offsetinlineinmeter = mequip.offboom8 * 0.0254;
                            offsetsizesite = mequip.offsideboom8 * 0.0254;
                            equipsizeinmeter = mequip.boom8 * 0.0254;
                            break;
                        case 8:
                            offsetinlineinmeter = mequip.offboom9 * 0.0254;
                            offsetsizesite = mequip.offsideboom9 * 0.0254;
                            equipsizeinmeter = mequip.boom9 * 0.0254;
                            break;
                    }
                }


                double angle = oangle * Math.PI / 180;
                double latplusoffset = olatitude;
                double lonplusoffset = olongitude;

                double newlat = olatitude;
                double newlon = olongitude;

                int playback = -1;

                if (Setup.UseImplementGPS == 1 && pvt_latitudeEquip != 0.0)
                {
                    latplusoffset = pvt_latitudeEquip;
                    lonplusoffset = pvt_longitudeEquip;
                    newlat = latplusoffset;
                    newlon = lonplusoffset;
                    equipmentangle = ConvertFromCompasstoFGPS(pvt_HeadingEquip);
                    angle = equipmentangle * Math.PI / 180;
                }
                else
                    if (offsetinlineinmeter > 0 && Arrayoffsetpos > -1)
                    {
                        if (Arrayoffsetpos == 0)
                        {
                            playback = JHGPS.getlatlonfromDrawGPSpoint(whicharray, Draw2D.DrawGPSarraypos, eid, offsetinlineinmeter, olatitude, olongitude);
                            Arrayoffsetpos = playback;
                        }
                        else
                            playback = Arrayoffsetpos;

                        if (playback > 0)
                        {
                            gpspoint jGpspoint = new gpspoint();

                            if (whicharray == 0)
                            {
                                if (playback < Draw2D.DrawGPSpoint.Count)
                                {
                                    jGpspoint = (gpspoint)Draw2D.DrawGPSpoint[playback];
                                    angle = (double)(jGpspoint.angle) * Math.PI / 180;
                                    equipmentangle = jGpspoint.angle;
                                    newlat = jGpspoint.latitude;
                                    newlon = jGpspoint.longitude;
                                }
                            }
                            else
                            {
                                if (network.ngps[whicharray - 1].gpsarray != null)
                                {
                                    if (playback < network.ngps[whicharray - 1].gpsarray.Count)
                                    {
                                        jGpspoint = (gpspoint)network.ngps[whicharray - 1].gpsarray[playback];
                                        angle = (double)(jGpspoint.angle) * Math.PI / 180;
                                        equipmentangle = jGpspoint.angle;
                                        newlat = jGpspoint.latitude;
                                        newlon = jGpspoint.longitude;
                                    }
                                }
                            }
                        }
                        else
                            equipmentangle = oangle;
                    }

                double OffsetX1 = 0, OffsetY1 = 0, OffsetX2 = 0, OffsetY2 = 0;

                double SinAngle = Math.Sin(angle);
                double cosangle = Math.Cos(angle);

                OffsetY1 = cosangle * (equipsizeinmeter / 2);
                OffsetX1 = SinAngle * (equipsizeinmeter / 2);
                OffsetY2 = cosangle * (equipsizeinmeter / 2);
                OffsetX2 = SinAngle * (equipsizeinmeter / 2);

                double inchestomet = 0.0254;

                if (mequip.nobooms > 0)
                {
                    double x1 = 0;
                    double x2 = 0;

                    if (!mequip.boomsinsequence)
                    {
                        if (asize > 0)
                        {
                            asize *= 0.3048;
                            OffsetY2 = cosangle * (double)(asize - equipsizeinmeter / 2);
                            OffsetX2 = SinAngle * (double)(asize - equipsizeinmeter / 2);
                        }
                    }
                    else
                    {
                        if (db1 == -1 || lastequip.boom1 != mequip.boom1 || lastequip.nobooms != mequip.nobooms)
                        {
                            lastequip = mequip;
                            db1 = mequip.boom1 * inchestomet;
                            db2 = mequip.boom2 * inchestomet;
                            db3 = mequip.boom3 * inchestomet;
                            db4 = mequip.boom4 * inchestomet;
                            db5 = mequip.boom5 * inchestomet;
                            db6 = mequip.boom6 * inchestomet;
                            db7 = mequip.boom7 * inchestomet;
                            db8 = mequip.boom8 * inchestomet;
                            db9 = mequip.boom9 * inchestomet;
                            db10 = mequip.boom10 * inchestomet;
                        }


                        int j;
                        for (j = 1; j <= mequip.nobooms; j++)
                        {
                            if (j < 9 && (byte)(oboom18 & ((byte)1 << (byte)(j - 1))) >= 1)
                            {
                                switch (j)
                                {
                                    case 1: x1 = 0; break;
                                    case 2: x1 = db1; break;
                                    case 3: x1 = db1 + db2; break;
                                    case 4: x1 = db1 + db2 + db3; break;
                                    case 5: x1 = db1 + db2 + db3 + db4; break;
                                    case 6: x1 = db1 + db2 + db3 + db4 + db5; break;
                                    case 7: x1 = db1 + db2 + db3 + db4 + db5 + db6; break;
                                    case 8: x1 = db1 + db2 + db3 + db4 + db5 + db6 + db7; break;
                                }
                                j = 20;
                            }
                            if (j == 9)
                                jk = 1;

                            if (j > 8 && (byte)(oboom28 & ((byte)1 << ((byte)(jk - 1)))) >= 1)
                            {
                                switch (j)
                                {
                                    case 9: x1 = db1 + db2 + db3 + db4 + db5 + db6 + db7 + db8; break;
                                    case 10: x1 = db1 + db2 + db3 + db4 + db5 + db6 + db7 + db8 + db9; break;
                                }
                                j = 20;
                            }
                            jk = jk << 1;
                        }


                        j = mequip.nobooms;
                        if (j > 8)
                            jk = 2;
                        else
                            jk = 128;

                        if (j > 8)
                            jk = jk >> (10 - j);
                        else
                            jk = jk >> (8 - j);




                        for (; j > 0; j--)
                        {
                            if (j > 8 && (oboom28 & jk) >= 1)
                            {
                                switch (j)
                                {
                                    case 9: x2 = db10; break;
                                    case 10: x2 = 0; break;
                                }
                                j = 0;
                            }

                            if (j == 8)
                                jk = 128;


                            if (j < 9 && (oboom18 & jk) >= 1)
                            {

                                switch (j)
                                {
                                    case 1: x2 = db10 + db9 + db8 + db7 + db6 + db5 + db4 + db3 + db2; break;
                                    case 2: x2 = db10 + db9 + db8 + db7 + db6 + db5 + db4 + db3; break;
                                    case 3: x2 = db10 + db9 + db8 + db7 + db6 + db5 + db4; break;
                                    case 4: x2 = db10 + db9 + db8 + db7 + db6 + db5; break;
                                    case 5: x2 = db10 + db9 + db8 + db7 + db6; break;
                                    case 6: x2 = db10 + db9 + db8 + db7; break;
                                    case 7: x2 = db10 + db9 + db8; break;
                                    case 8: x2 = db9 + db10; break;
                                }
                                j = 0;

                            }
                            jk = jk >> 1;



                        }

                        OffsetY2 -= x2 * cosangle;
                        OffsetX2 -= x2 * SinAngle;

                        OffsetY1 -= cosangle * x1;
                        OffsetX1 -= SinAngle * x1;
                    }


                }



                if (offsetinlineinmeter > 0 && Setup.UseImplementGPS == 0)
                {
                    if (playback == -1)
                    {
                        // Here the in-line offset is projected back along the heading (oangle +
                        // 180).
                        getLatLonbyangle(offsetinlineinmeter, oangle + 180, latplusoffset, lonplusoffset, ref latoff, ref lonoff);
                    }
                    else
                    {
                        latoff = newlat;
                        lonoff = newlon;
                    }
                    latplusoffset = latoff;
                    lonplusoffset = lonoff;
                }
                else if (offsetinlineinmeter < 0 && Setup.UseImplementGPS == 0)
                {
                    getLatLonbyangle(offsetinlineinmeter, oangle + 180, latplusoffset, lonplusoffset, ref latoff, ref lonoff);
                    latplusoffset = latoff;
                    lonplusoffset = lonoff;
                }
                else
                {
                    latoff = latplusoffset;
                    lonoff = lonplusoffset;
                }


                double offsetx2 = 0;
                double offsety2 = 0;

                if (offsetsizesite != 0)
                {
                    double ang1meter = (angle + (Math.PI / 2));
                    offsetx2 = offsetsizesite * Math.Cos(ang1meter);
                    offsety2 = offsetsizesite * Math.Sin(ang1meter);
                    latplusoffset += offsety2 / -111189.57696;
                    lonplusoffset -= offsetx2 / (111189.57696 * Math.Cos(latplusoffset / 57.295779513));

                    latoff = latplusoffset;
                    lonoff = lonplusoffset;
                }

                lat1 = latplusoffset - OffsetY1 / -111189.57696;
                lon1 = lonplusoffset - OffsetX1 / (111189.57696 * Math.Cos(latplusoffset / 57.295779513));

                lat2 = latplusoffset + OffsetY2 / -111189.57696;
                lon2 = lonplusoffset + OffsetX2 / (111189.57696 * Math.Cos(latplusoffset / 57.295779513));
            }
            else
            {
                lat1 = olatitude;
                lon1 = olongitude;
                lat2 = olatitude;
                lon2 = olongitude;
            }

        }

        /// <summary>
        /// Stores a fix without touching heading, quality or the RMC fields.
        /// </summary>
        public static void setPos(double lat, double lon, float alt, DateTime dtnow)
        {
            pvt_altitude = alt;
            pvt_longitude = lon;
            pvt_latitude = lat;
            pvt_datetime = dtnow;
        }

        /// <summary>
        /// Averages speed over points with equipment on and speed above 1 in [startpos, endpos),
        /// merging the result into a running average of nopoints earlier points. An endpos outside
        /// startpos to DrawGPSarraypos is clamped to DrawGPSarraypos, and a negative startpos
        /// becomes 0. Example: lastspeedavg 8 over nopoints 4 and new speeds 10 and 12 give (22 +
        /// 32) / 6 = 9, and nopoints becomes 6.
        /// </summary>
        public static double averagespeed(int startpos, int endpos, double lastspeedavg, ref int nopoints)
        {
            double retval = 0;
            double totdist = 0;
            gpspoint cpoint = new gpspoint();
            // An empty track returns 0 and leaves nopoints unchanged.
            if (Draw2D.DrawGPSpoint.Count > 0)
            {

                if (endpos < startpos || endpos > Draw2D.DrawGPSarraypos)
                    endpos = Draw2D.DrawGPSarraypos;

                int totn = 0;

                if (startpos < 0)
                    startpos = 0;

                for (int i = startpos; i < endpos; i++)
                {
                    cpoint = (gpspoint)Draw2D.DrawGPSpoint[i];

                    if (cpoint.equiponoff == 1)
                    {
                        if (cpoint.speed > 1)
                        {
                            totdist += cpoint.speed;
                            totn++;
                        }
                    }
                }

                // With no qualifying points and no history the result is 0; with history only, it
                // equals lastspeedavg.
                if (totn > 0)
                    retval = totdist / totn;

                if (nopoints > 0)
                {
                    totdist += (lastspeedavg * nopoints);
                    retval = totdist / (totn + nopoints);
                }

                // nopoints carries the sample count into the next call, so the running average
                // only holds when the caller passes the same variable each time.
                nopoints += totn;
            }
            return retval;

        }

        /// <summary>
        /// Heading from point 1 to point 2 in degrees counter-clockwise from east: due north gives
        /// 90, west 180, south 270 and east 360 rather than 0, because ydis = 0 takes the 2pi
        /// branch. absx holds |ydis| and absy |xdis|, so atan(absx / absy) is the angle off the
        /// east-west axis. Also overwrites xdis and ydis; identical points give atan(0 / 0), which
        /// is NaN.
        /// </summary>
        public static double LatLonAngle(double lat1, double lon1, double lat2, double lon2)
        {
            //counter - directions
            ydis = (69.09 * (lat2 - lat1)) * -1609.344;
            xdis = (69.09 * (lon2 - lon1) * Math.Cos(lat1 / 57.295779513)) * 1609.344; ;

            double absx = Math.Abs(ydis);
            double absy = Math.Abs(xdis);
            double radangle = 0;

            if (xdis >= 0)
            {
                if (ydis < 0)
                {
                    radangle = Math.Atan(absx / absy);
                }
                else
                {
                    radangle = 2 * Math.PI - Math.Atan(absx / absy);
                }
            }
            else
            {
                if (ydis < 0)
                {
                    radangle = Math.PI - Math.Atan(absx / absy);
                }
                else
                {
                    radangle = Math.PI + Math.Atan(absx / absy);
                }
            }

            radangle *= 57.29577951308232;
            return radangle;

        }

        /// <summary>
        /// Rotates (x, y) counter-clockwise by radiant radians in place; tmpx and tmpy hold the new
        /// pair so y is computed from the unrotated x.
        /// </summary>
        public static void rotatexy(double radiant, ref double x, ref double y)
        {
            double tmpx = (x * Math.Cos(radiant)) - (y * Math.Sin(radiant));
            double tmpy = (y * Math.Cos(radiant)) + (x * Math.Sin(radiant));
            y = tmpy;
            x = tmpx;
        }

        /// <summary>
        /// Flat-earth distance in metres: one degree of latitude is 69.09 miles times 1609.344 =
        /// 111189.57696 m, and longitude differences are shrunk by the cosine of lat1. Example:
        /// 0.001 degrees of latitude apart gives about 111.19 m. Stores the components in xdis and
        /// ydis, with ydis positive when point 2 lies south of point 1.
        /// </summary>
        public static double distance(double lat1, double lon1, double lat2, double lon2)
        {
            ydis = (69.09 * (lat2 - lat1)) * -1609.344; ;
            xdis = (69.09 * (lon2 - lon1) * Math.Cos(lat1 / 57.295779513d)) * 1609.344; ;
            return Math.Sqrt((xdis * xdis) + (ydis * ydis));
        }

        /// <summary>
        /// Compass (0 north, 90 east, clockwise) to the internal convention (0 east, 90 north,
        /// counter-clockwise) as 90 - compass, wrapped once by +360: 0 gives 90, 90 gives 0, 180
        /// gives 270, 270 gives 180.
        /// </summary>
        public static double ConvertFromCompasstoFGPS(double dtxt)
        {
            //going from north 0 to east 90 -> in FGPS we have east 0 to north 90
            double dfgps = (dtxt - 90) * -1;
            if (dfgps < 0)
                dfgps += 360;
            return dfgps;
        }

        public static double ConvertFromTXTCompasstoFGPS(string txtval)
        {
            //going from north 0 to east 90 -> in FGPS we have east 0 to north 90
            double done = (Convert.ToDouble(txtval) - 90) * -1;
            if (done < 0)
                done += 360;
            return done;
        }

        /// <summary>
        /// Inverse mapping as 90 - angle, wrapped once: 360 (east as angle reports it) gives 90 and
        /// internal 180 gives compass 270. nodirection folds results above 180 into 0 to 180, so
        /// that 270 becomes 90 and opposite headings compare equal.
        /// </summary>
        public static double ConvertFromFGPStoCompass(double dfgps, bool nodirection)
        {
            //going from east 0 to north 90 -> in compassxy we have north 0 to east 90
            double dtxt = (dfgps) * -1 + 90;
            if (dtxt < 0)
                dtxt += 360;

            if (nodirection)
            {
                if (dtxt > 180)
                    dtxt -= 180;
            }

            return dtxt;
        }

        /// <summary>
        /// Fits a least-squares line of rawangle against time over nloop samples and returns the
        /// fitted heading at cpoint's time, reporting the slope and mean speed through slope and
        /// dspeed. cpoint supplies the t = 0 sample through the start sums, then the loop adds
        /// nloop - 1 points from DrawGPSpoint[arraypos] downward with t in milliseconds relative to
        /// cpoint, negative for older points. An nloop of 0 or less returns rawangle and leaves
        /// slope and dspeed unchanged.
        /// </summary>
        public static float getBestFitAngle(gpspoint cpoint, int arraypos, int nloop, ref double slope, ref double dspeed)
        {
            float bestangle = cpoint.rawangle;
            try
            {
                if (nloop > 0)
                {
                    gpspoint ppoint = new gpspoint();
                    int tiltadd = 0;
                    // Headings within 30 degrees of east (above 330 or below 30) are shifted by
                    // 180, so samples such as 350 and 5 become 170 and 185 instead of straddling
                    // the 0/360 wrap; tiltadd is subtracted again from the intercept, which can
                    // then be negative, such as -5 for a fitted 175.
                    if (cpoint.rawangle > 330 || cpoint.rawangle < 30)
                        tiltadd = 180;
                    double sumx = cpoint.rawangle + tiltadd;
                    if (sumx > 360)
                        sumx -= 360;
                    double sumy = sumx;


                    double sumxy = 0;
                    double sumxsq = 0;
                    double totaldist = 0;

                    double curspeed = cpoint.speed;
                    TimeSpan dt = new TimeSpan();
                    DateTime cpointdt = cpoint.datetime;
                    for (int i = arraypos; i > arraypos - nloop + 1; i--)
                    {
                        ppoint = (gpspoint)Draw2D.DrawGPSpoint[i];
                        // A line break returns the raw heading at once, before slope and dspeed
                        // are written.
                        if (ppoint.line == "N") //don't calculate past a line break
                            return bestangle;

                        sumx = ppoint.rawangle + tiltadd;
                        if (sumx > 360)
                            sumx -= 360;
                        sumy += sumx;
                        dt = ppoint.datetime - cpointdt;
                        totaldist += (double)dt.TotalMilliseconds;
                        sumxy += sumx * (double)dt.TotalMilliseconds;
                        sumxsq += (double)dt.TotalMilliseconds * (double)dt.TotalMilliseconds;
                        curspeed += ppoint.speed;
                    }


                    //slope 
                    slope = ((nloop * sumxy) - (totaldist * sumy)) / ((nloop * sumxsq) - (totaldist * totaldist));
                    slope = slope / 1000d;

                    dspeed = curspeed / nloop;

                    // A NaN, infinite or tiny slope is reported as 0 and the raw heading is kept
                    // instead of the intercept; samples that all share one time give a zero
                    // denominator and land here.
                    if (double.IsNaN(slope) || double.IsInfinity(slope) || Math.Abs(slope) < 2e-07)
                    {
                        slope = 0;
                    }
                    else
                    {
                        // Intercept is the mean heading minus slope times mean time, which is the
                        // fitted heading at t = 0, the time of cpoint.
                        double intercept = ((sumy - slope * 1000d * totaldist) / nloop) - tiltadd;
                        bestangle = (float)intercept;
                    }

                }
            }
            catch (Exception ex)
            {
                error.log("getBestFitAngle " + ex.Message);

            }
            return bestangle;
        }

        /// <summary>
        /// Projects lookahead metres ahead from (lat, lon) along a heading corrected for the turn
        /// rate slope. curve = (360 * speed / 3600000) / (pi * slope), the distance is capped at
        /// two thirds of |curve| and the heading turned by asin(distance / curve). Example: speed
        /// 10 and slope 0.0005 give curve 0.6366, a cap of 0.4244 and asin(0.6667) = 41.8 degrees.
        /// A slope of 0 makes curve infinite, the asin 0 and the projection straight; a negative
        /// slope turns the other way.
        /// </summary>
        public static void getCorrectedLookAhead(double lat, double lon, double lookahead, double angle, double slope, double speed, ref double lat2, ref double lon2)
        {

            double addlookahead = lookahead;
            if (double.IsNaN(slope) || double.IsInfinity(slope))
            {
                getLatLonbyangle(addlookahead, angle, lat, lon, ref lat2, ref lon2);
            }
            else
            {
                double curve = (360 * speed / 3600000) / (Math.PI * slope);


                // The cap keeps addlookahead / curve within two thirds in magnitude, so Math.Asin
                // always gets an argument inside its domain.
                if (addlookahead > Math.Abs((curve * 2) / 3))
                {
                    addlookahead = Math.Abs((curve * 2) / 3);
                }
                double angchange = Math.Asin(addlookahead / curve);
                double anginDeg = RadToDeg(angchange);

                if (Setup.LogAutosteer > 0)
                    error.glog("-getCorrectedLookAhead( slope=" + slope.ToString() + "   d=" + curve.ToString() + "  deg=" + anginDeg.ToString() + " angle=" + angle.ToString() + " speed=" + speed.ToString(), "circle.txt");

                // Publishes the corrected heading in currentcorrectedangle before projecting along
                // it.
                currentcorrectedangle = (float)(angle + anginDeg);
                getLatLonbyangle(addlookahead, angle + (anginDeg), lat, lon, ref lat2, ref lon2);
            }

        }

        /// <summary>
        /// Moves adist metres from (lat1, lon1) toward angle (degrees counter-clockwise from east).
        /// Adding 180 and then subtracting the cos/sin offsets cancels out, so the net move is
        /// sin(angle) * adist north and cos(angle) * adist east. Example: adist 10 at angle 90
        /// raises latitude by 10 / 111189.57696 = 0.0000899 degrees and leaves longitude unchanged.
        /// A negative adist moves the opposite way.
        /// </summary>
        public static void getLatLonbyangle(double adist, double angle, double lat1, double lon1, ref double lat2, ref double lon2)
        {
            try
            {
                double offsetx1 = 0, offsety1 = 0;

                double radangle = 0;

                //direction change
                angle += 180;

                radangle = (double)(angle) * Math.PI / 180;
                double SinAngle = Math.Sin(radangle);
                double cosangle = Math.Cos(radangle);

                offsetx1 = cosangle * adist;
                offsety1 = SinAngle * adist;

                lat2 = lat1 + offsety1 / -111189.57696;
                lon2 = lon1 - offsetx1 / (111189.57696 * Math.Cos(lat1 / 57.295779513));
            }
            catch (Exception ex)
            {
                error.log(ex.ToString() + "\n" + ex.StackTrace);
            }
        }


        /// <summary>
        /// A positive offsetNS lowers the latitude and a positive offsetEW lowers the longitude;
        /// each is in metres, divided by 111189.57696 and, for longitude, also by the cosine of
        /// lat1.
        /// </summary>
        public static void getLatLonbyOffset(double lat1, double lon1, double offsetNS, double offsetEW, ref double lat2, ref double lon2)
        {
            double dYnorth = offsetNS;
            double dXeast = offsetEW;
            lat2 = lat1 + dYnorth / -111189.57696;
            lon2 = lon1 - dXeast / (111189.57696 * Math.Cos(lat1 / 57.295779513));
        }

        /// <summary>
        /// Current speed in km/h as the mean of two calcspeed results from the newest point back to
        /// older ones: 10 and 20 points back once more than 50 points exist, otherwise the point 5
        /// back twice, so both terms are equal. With 4 or fewer points it returns 0.1; a
        /// non-positive time gap leaves 0.
        /// </summary>
        public static double speed()
        {
            double speed = 0;
            try
            {
                double speed2 = 0;
                if (Draw2D.DrawGPSarraypos > 4)
                {
                    gpspoint p2 = new gpspoint(0, 0);
                    gpspoint tmpP = new gpspoint(0, 0);
                    gpspoint p1 = new gpspoint(0, 0);
                    if (Draw2D.DrawGPSarraypos > 50)
                    {
                        tmpP = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos - 10];
                        p1 = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos - 20];
                    }
                    else
                    {
                        tmpP = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos - 5];
                        p1 = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos - 5];
                    }
                    p2 = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos];


                    // Ticks are 100 ns, so dividing by 10000 gives milliseconds.
                    double ltimerat = ((double)(p2.datetime.Ticks - tmpP.datetime.Ticks)) / 10000f;//4 digit milliseconds

                    // A gap above 3000 ms to the point 10 back moves the nearer sample to 15 back
                    // on long tracks; the > 0 test below uses the gap measured before this move.
                    if (ltimerat > 3000)
                    {
                        if (Draw2D.DrawGPSarraypos > 50)
                        {
                            tmpP = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos - 15];
                        }
                    }

                    if (ltimerat > 0)
                    {
                        speed = calcspeed(distance(p2.latitude, p2.longitude, tmpP.latitude, tmpP.longitude), p2.datetime, tmpP.datetime);
                        speed2 = calcspeed(distance(p2.latitude, p2.longitude, p1.latitude, p1.longitude), p2.datetime, p1.datetime);
                        speed = (speed + speed2) / 2;
                    }
                }
                else
                    speed = 0.1;
            }
            catch (Exception ex)
            {
                error.log(ex.ToString() + "\n" + ex.StackTrace);
            }
            return speed;
        }

        /// <summary>
        /// Area in acres of a strip distance metres long and width metres wide: square metres times
        /// 2.4710538 / 10000. Example: 100 m by 10 m is 1000 square metres, about 0.247 acres.
        /// </summary>
        public static double calcacre(double distance, double width)
        {
            double retval = 0;
            try
            {
                retval = ((distance) * width * 2.4710538 / 10000);
            }
            catch (Exception ex)
            {
                error.log(ex.ToString() + "\n" + ex.StackTrace);
            }

            return retval;

        }

        /// <summary>
        /// Speed in km/h from metres and two times, d1 being the later one. The tick difference
        /// divided by 10 (integer division on long) is microseconds, dividing by 1000000 gives
        /// seconds, and m/s times 3.6 gives km/h. Example: 10 m in 2 s gives 20000000 ticks,
        /// 2000000 microseconds, 2 s, 5 m/s and 18 km/h. A zero or negative gap returns 0.
        /// </summary>
        private static double calcspeed(double distance, DateTime d1, DateTime d2)
        {
            double speed = 0;
            try
            {
                double ltimerat = (d1.Ticks - d2.Ticks) / 10;
                TimeSpan ltime = new TimeSpan();
                ltime = d2 - d1;

                if (ltimerat > 0)
                {
                    double seconds = ltimerat / 1000000;
                    speed = (distance / seconds) * 3.6;
                }
            }
            catch (Exception ex)
            {
                error.log(ex.ToString() + "\n" + ex.StackTrace);
            }
            return speed;
        }

        /// <summary>
        /// Adds the character codes of s and returns two characters: the sum's low byte followed by
        /// sum / 256. Example: "AB" sums to 65 + 66 = 131, giving (char)131 then (char)0. A sum of
        /// 65536 or more makes the second character exceed one byte.
        /// </summary>
        public static string checksum(string s)
        {
            //Calculate the checksum value
            int TempInt;
            int theLength = s.Length;
            int EOR = 0; int i = 0;
            char TempChar;
            while (i < theLength)
            {
                TempChar = s[i];
                TempInt = TempChar;
                EOR = EOR + TempInt;
                i = i + 1;
            }

            int Fleft = EOR / 256;
            int Fright = EOR - (Fleft * 256);
            String checksum = "";
            //Combine the left and right values of the Hex number represented in decimal
            checksum = String.Format("{0}{1}", ((char)Fright), ((char)Fleft));
            return checksum;
        }

        /// <summary>
        /// Rotates the current xdis/ydis pair by the map rotation using Draw2D's precomputed cosine
        /// and sine; it acts on whatever the last distance or LatLonAngle call stored, so it must
        /// follow that call directly. A rotation angle of 0 leaves the pair unchanged.
        /// </summary>
        public static void correct_xdisydis_forrotation()
        {
            if (Draw2D.rotationangle != 0)
            {
                double tmpx = (xdis * Draw2D.rotationangle_MathCos) - (ydis * Draw2D.rotationangle_MathSin);
                double tmpy = (ydis * Draw2D.rotationangle_MathCos) + (xdis * Draw2D.rotationangle_MathSin);
                xdis = tmpx;
                ydis = tmpy;
            }
        }

        public static double LineMagnitude(double AX1, double AY1, double BX2, double BY2)
        {
            double diffX = BX2 - AX1;
            double diffY = BY2 - AY1;
            return Math.Sqrt((diffX * diffX) + (diffY * diffY));
        }

        /// <summary>
        /// Distance from P to the segment X1Y1 to X2Y2, returning the nearest point through near_x
        /// and near_y. The projection factor t = ((P - A) . D) / |D|^2 is clamped: below 0 gives A,
        /// above 1 gives B. Example: A (0,0), B (10,0), P (4,3) gives t 0.4, near (4,0) and
        /// distance 3; P (-2,0) gives t -0.2, near A and distance 2. A zero-length segment is
        /// treated as a point.
        /// </summary>
        public static double Distance_to_segment(double X1, double Y1, double X2, double Y2, double PX, double PY, ref double near_x, ref double near_y)
        {

            double fDistance = 0;
            double Dx = X2 - X1;
            double Dy = Y2 - Y1;
            if ((Dx == 0) && (Dy == 0))
            {
                // Undefined Segment , Consider as a "point" not a "segment" Projection 
                Dx = PX - X1;
                Dy = PY - Y1;
                near_x = X1;
                near_y = Y1;
                fDistance = Math.Sqrt((Dx * Dx) + (Dy * Dy));
                return fDistance;
            }
            // Point to Segment Algorithm 
            double fPowScalar = ((PX - X1) * Dx + (PY - Y1) * Dy) / (Dx * Dx + Dy * Dy);
            if (fPowScalar < 0)
            {
                // Point before the segment 
                Dx = PX - X1;
                Dy = PY - Y1;
                near_x = X1;
                near_y = Y1;
            }
            else if (fPowScalar > 1)
            {
                // Point behind the segment 
                Dx = PX - X2;
                Dy = PY - Y2;
                near_x = X2;
                near_y = Y2;
            }
            else
            {
                // Point within the segment 
                near_x = X1 + fPowScalar * Dx;
                near_y = Y1 + fPowScalar * Dy;
                Dx = PX - (near_x);
                Dy = PY - (near_y);
            }
            fDistance = Math.Sqrt((Dx * Dx) + (Dy * Dy));

            return fDistance;

        }

        /// <summary>
        /// Perpendicular distance from P to the infinite line through A and B, as |cross(P - A, B -
        /// A)| / |B - A|; A and B must differ because their distance is the divisor.
        /// </summary>
        public static double dist_Point_To_Line(double px, double py, double AX, double AY, double BX, double BY)
        {

            double Ax = px - AX;
            double Ay = py - AY;

            double Bx = BX - AX;
            double By = BY - AY;

            double c1 = (Ax * By) - (Bx * Ay);

            double c2 = Math.Sqrt((Bx * Bx) + (By * By));

            double result = Math.Abs(c1) / c2;

            return result;
        }

        /// <summary>
        /// Distance from P to segment A-B without returning the nearest point. A segment shorter
        /// than 0.0000001 returns the sentinel 9999. A u below EPSILON (0.00001) or above 1 counts
        /// as outside and takes the nearer endpoint, so a projection landing exactly on A also
        /// takes this path with the same result. Example: A (0,0), B (10,0), P (5,2) gives u 0.5,
        /// foot (5,0) and distance 2.
        /// </summary>
        public static double dist_Point_To_Segment(double px, double py, double AX1, double AY1, double BX2, double BY2)
        {
            double retval = 5000;
            double u = 0;
            double EPSILON = 0.00001;
            double imin, pmin;

            double LineMag = LineMagnitude(AX1, AY1, BX2, BY2);

            if (LineMag < 0.0000001)
            {
                retval = 9999;
            }
            else
            {
                u = ((px - AX1) * (BX2 - AX1)) + ((py - AY1) * (BY2 - AY1));
                u = u / (LineMag * LineMag);

                if ((u < EPSILON) || (u > 1))
                {
                    /*
                     *  closest point does not fall within the line segment,
                     *  take the shorter distance to an endpoint
                     */
                    imin = LineMagnitude(px, py, AX1, AY1);
                    pmin = LineMagnitude(px, py, BX2, BY2);
                    if (imin > pmin)
                        retval = pmin;
                    else
                        retval = imin;
                }
                else
                {
                    // Intersecting point is on the line, use the formula
                    double ix = AX1 + u * (BX2 - AX1);
                    double iy = AY1 + u * (BY2 - AY1);
                    retval = LineMagnitude(px, py, ix, iy);
                }
            }

            return retval;
        }

        /// <summary>
        /// Moves lat/lon by distance metres in place; the variable named SinAngle holds the angle
        /// in radians. Latitude changes by -sin(angle) * distance and longitude by -cos(angle) *
        /// distance before scaling, so angle 90 lowers the latitude and angle 0 lowers the
        /// longitude, the reverse of getLatLonbyangle for the same angle. The longitude cosine uses
        /// the already updated latitude.
        /// </summary>
        public static void getlatlonPlusmeter(double angle, double distance, ref double lat, ref double lon)
        {
            double SinAngle = DegToRad(angle);

            double mlastxdis = Math.Cos(SinAngle) * distance;
            double mlastydis = Math.Sin(SinAngle) * distance;
            lat = ((mlastydis / -1609.344) / 69.09) + (lat);
            lon = lon - (mlastxdis / 1609.344 / 69.09) / Math.Cos(lat / 57.295779513d); ;


        }

        /// <summary>
        /// Finds the recorded point nearest (dlat, dlon) across the local track and every network
        /// track, returning its index and setting whicharray to 0 for Draw2D.DrawGPSpoint or n for
        /// network.ngps[n - 1]. dc is the search radius and shrinks to each better match, so a
        /// network point must beat the best local one. Returns -1 if nothing is closer than dc.
        /// </summary>
        public static int getclosestPos(double dlat, double dlon, double dc, ref int whicharray)
        {
            int foundpos = -1;
            double dcur;
            gpspoint jGpspoint = new gpspoint(0, 0);
            whicharray = 0;
            for (int j = 0; j < Draw2D.DrawGPSpoint.Count; j++)
            {
                jGpspoint = (gpspoint)Draw2D.DrawGPSpoint[j];

                // Local points with color 200 or more are treated as 200 m away, so they never
                // match and trigger the skip below.
                if (jGpspoint.color < 200)
                {
                    dcur = distance(dlat, dlon, jGpspoint.latitude, jGpspoint.longitude);
                }
                else
                    dcur = 200;

                // Points farther than 150 m are never candidates, so the effective radius is at
                // most 150 m. They also skip ahead: j += 10 plus the loop's j++ moves 11 points,
                // or 61 beyond 400 m, trading the chance of missing a nearer point for speed.
                if (dcur > 150)
                {
                    j += 10;
                    if (dcur > 400)
                        j += 50;
                }
                else
                {
                    if (dcur < dc)
                    {
                        dc = dcur;
                        foundpos = j;
                    }
                }
            }

            // Lets look for the GPS points from others 
            if (network.ngps.Length > 0)
            {
                // Network points have no color test; otherwise the scan and its skips match the
                // local loop.
                for (int whichgps = 0; whichgps < network.ngps.Length; whichgps++)
                {
                    Netgpslog ngps = network.ngps[whichgps];
                    if (ngps.gpsarray != null)
                    {
                        for (int j = 0; j < ngps.gpsarray.Count; j++)
                        {
                            jGpspoint = (gpspoint)ngps.gpsarray[j];
                            dcur = distance(dlat, dlon, jGpspoint.latitude, jGpspoint.longitude);

                            if (dcur > 150)
                            {
                                j += 10;
                                if (dcur > 400)
                                    j += 50;
                            }
                            else
                            {
                                if (dcur < dc)
                                {
                                    dc = dcur;
                                    foundpos = j;
                                    whicharray = whichgps + 1;
                                }
                            }
                        }
                    }
                } // loop thru all other network files 
            } // check to see if network is active 
            return foundpos;
        }

        /// <summary>
        /// Searches the local track from 50 points before startpos for the edge point
        /// (latitude1/longitude1 or latitude2/longitude2) nearest (dlat, dlon) among points with
        /// equipment on, returning its index and the chosen edge through dlat1/dlon1 and Lat1Lat2
        /// (1 or 2). Returns 0 with the outputs untouched when nothing qualifies; a startpos of 50
        /// or less is used as given.
        /// </summary>
        public static int getclosestOutsidePos(int startpos, double dlat, double dlon, ref double dlat1, ref double dlon1, ref int Lat1Lat2)
        {
            int foundpos = 0;
            double dclosest = 5000;
            double dcur, d1, d2;
            bool useside1 = false;
            gpspoint jGpspoint = new gpspoint(0, 0);

            if (startpos > 50)
                startpos -= 50;

            for (int j = startpos; j < Draw2D.DrawGPSpoint.Count; j++)
            {
                jGpspoint = (gpspoint)Draw2D.DrawGPSpoint[j];
                if (jGpspoint.equiponoff == 1)
                {
                    d1 = distance(dlat, dlon, jGpspoint.latitude1, jGpspoint.longitude1);
                    // Only points whose first edge lies within 50 m are measured further; d2 is
                    // computed only for them.
                    if (d1 < 50)
                    {
                        d2 = distance(dlat, dlon, jGpspoint.latitude2, jGpspoint.longitude2);
                        if (d1 < d2)
                        {
                            dcur = d1;
                            useside1 = true;
                        }
                        else
                        {
                            dcur = d2;
                            useside1 = false;
                        }

                        // both sides almost equally close: keep the side used last time
                        if (Math.Abs(d1 - d2) < 1)
                        {
                            // When both edges are within 1 m of each other, the side from the
                            // previous call wins. Example: d1 10.3, d2 10.8 and Lat1Lat2 2 keep
                            // side 2 with dcur 10.8; any other Lat1Lat2 keeps the nearer side.
                            if (Lat1Lat2 == 1)
                            {
                                dcur = d1;
                                useside1 = true;
                            }
                            if (Lat1Lat2 == 2)
                            {
                                dcur = d2;
                                useside1 = false;
                            }
                        }

                        if (dcur < dclosest)
                        {
                            dclosest = dcur;
                            if (useside1)
                            {
                                dlat1 = jGpspoint.latitude1;
                                dlon1 = jGpspoint.longitude1;
                                Lat1Lat2 = 1;
                            }
                            else
                            {
                                dlat1 = jGpspoint.latitude2;
                                dlon1 = jGpspoint.longitude2;
                                Lat1Lat2 = 2;
                            }
                            foundpos = j;
                            // A match under 2 m ends the search at once, so the first point within
                            // 2 m wins over any closer one later in the track.
                            if (dclosest < 2)
                                break;
                        }
                    }

                    // Far points skip ahead: 31 points beyond 100 m, 131 beyond 400 m, counting
                    // the loop's own increment.
                    if (d1 > 100)
                    {
                        j += 30;
                        if (d1 > 400)
                            j += 100;
                    }
                }
            }
            return foundpos;
        }

        /// <summary>
        /// Linear search of Draw2D.DrawShapePoints; mindist is the starting radius and shrinks to
        /// each closer point. Returns -1 if none lies within it.
        /// </summary>
        public static int getclosestShapePoint(double lat, double lon, double mindist)
        {
            int foundpos = -1;
            for (int j = 0; j < Draw2D.DrawShapePoints.Count; j++)
            {
                shape.shapepoint jpoint = new shape.shapepoint();
                jpoint = (shape.shapepoint)Draw2D.DrawShapePoints[j];
                double dcur = distance(jpoint.dlat, jpoint.dlon, lat, lon);
                if (dcur < mindist)
                {
                    mindist = dcur;
                    foundpos = j;
                }
            }
            return foundpos;
        }

        /// <summary>
        /// Even-odd ray test of screen point p against the polygon: each edge that straddles p.X
        /// and passes the cross-product side test toggles inside, so an odd count means inside.
        /// Fewer than 3 vertices return false.
        /// </summary>
        public static bool PointInPolygon(System.Drawing.Point p, System.Drawing.Point[] poly)
        {
            System.Drawing.Point p1, p2;
            bool inside = false;

            if (poly.Length < 3)
            {
                return inside;
            }

            // Starting oldPoint at the last vertex makes the first edge the closing one, so the
            // polygon need not repeat its first point.
            System.Drawing.Point oldPoint = new System.Drawing.Point(poly[poly.Length - 1].X, poly[poly.Length - 1].Y);

            for (int i = 0; i < poly.Length; i++)
            {
                System.Drawing.Point newPoint = new System.Drawing.Point(poly[i].X, poly[i].Y);

                if (newPoint.X > oldPoint.X)
                {
                    p1 = oldPoint;
                    p2 = newPoint;
                }
                else
                {
                    p1 = newPoint;
                    p2 = oldPoint;
                }

                // The first test holds when p.X lies in (newPoint.X, oldPoint.X] or (oldPoint.X,
                // newPoint.X], so a vertex exactly at p.X counts for only one of its two edges.
                // The products are in long so large pixel values cannot overflow int. Example:
                // square (0,0), (10,0), (10,10), (0,10) with p (5,5): the bottom edge straddles
                // but fails the side test, the top edge passes both, one toggle, inside.
                if ((newPoint.X < p.X) == (p.X <= oldPoint.X)
                    && ((long)p.Y - (long)p1.Y) * (p2.X - p1.X) < ((long)p2.Y - (long)p1.Y) * (p.X - p1.X))
                {
                    inside = !inside;
                }

                oldPoint = newPoint;
            }

            return inside;
        }

        /// <summary>
        /// Sets lat and lon to the centre of the bounding box of all local track points; an empty
        /// track gives 0, 0. Example: latitudes from -10 to -20 are flipped to 10 and 20, give 15,
        /// and are negated back to -15.
        /// </summary>
        public static void getMidLatLon(ref double lat, ref double lon)
        {
            int maxlatpos = 0;
            int minlatpos = 0;
            int maxlonpos = 0;
            int minlonpos = 0;
            double maxlat = 0;
            double maxlon = 0;
            double minlon = 0;
            double minlat = 0;
            gpspoint jGpspoint = new gpspoint();

            for (int j = 0; j < Draw2D.DrawGPSpoint.Count; j++)
            {
                jGpspoint = (gpspoint)Draw2D.DrawGPSpoint[j];
                if (j == 0)
                {
                    maxlat = jGpspoint.latitude;
                    maxlon = jGpspoint.longitude;
                    minlon = jGpspoint.longitude;
                    minlat = jGpspoint.latitude;
                }

                if (jGpspoint.latitude > maxlat)
                {
                    maxlat = jGpspoint.latitude;
                    maxlatpos = j;
                }
                if (jGpspoint.latitude < minlat)
                {
                    minlat = jGpspoint.latitude;
                    minlatpos = j;
                }
                if (jGpspoint.longitude > maxlon)
                {
                    maxlon = jGpspoint.longitude;
                    maxlonpos = j;
                }
                if (jGpspoint.longitude < minlon)
                {
                    minlon = jGpspoint.longitude;
                    minlonpos = j;
                }
            }

            bool neglat = false;
            bool neglon = false;

            if (maxlat < 0)
            {
                maxlat *= -1;
                minlat *= -1;
                neglat = true;
            }
            lat = (maxlat - minlat) / 2 + minlat;

            if (maxlon < 0)
            {
                maxlon *= -1;
                minlon *= -1;
                neglon = true;
            }
            lon = (maxlon - minlon) / 2 + minlon;

            if (neglon)
                lon = lon * -1;
            if (neglat)
                lat = lat * -1;
        }

        /// <summary>
        /// Nearest screen point to (x, y) within 100 pixels; closest is reset to 100 and reduced to
        /// the best distance. Returns -1, with closest left at 100, when no point is nearer.
        /// </summary>
        public static int getclosestPoint(int x, int y, ArrayList mpoints, ref double closest)
        {
            closest = 100;
            int foundpos = -1;
            System.Drawing.Point jpoint = new System.Drawing.Point();
            double dcur;
            for (int j = 0; j < mpoints.Count; j++)
            {
                jpoint = (System.Drawing.Point)mpoints[j];
                int dx = jpoint.X - x;
                int dy = jpoint.Y - y;
                dcur = Math.Sqrt((double)(dx * dx + dy * dy));
                if (dcur < closest)
                {
                    closest = dcur;
                    foundpos = j;
                }
            }
            return foundpos;
        }

        /// <summary>
        /// Scans every vertex of every shape in Draw2D.DrawShapes for the one nearest (dlat, dlon)
        /// within maxdist metres, returning its vertex index and setting nShape; when nothing is
        /// closer it returns -1 and leaves nShape untouched.
        /// </summary>
        public static int getclosestShapePos(double dlat, double dlon, ref int nShape, int maxdist)
        {
            int foundpos = -1;
            double dc = maxdist;
            double dcur;
            shape.latlon jlatlon = new shape.latlon();
            shape.shapeprops jshape = new shape.shapeprops(0d);

            for (int n = 0; n < Draw2D.DrawShapes.Count; n++)
            {
                jshape = (shape.shapeprops)Draw2D.DrawShapes[n];
                for (int j = 0; j < jshape.dlatlon.Count; j++)
                {
                    jlatlon = (shape.latlon)jshape.dlatlon[j];
                    dcur = distance(dlat, dlon, jlatlon.dlat, jlatlon.dlon);
                    // Only shapes with more than 50 vertices skip ahead (11 vertices, or 61 beyond
                    // 400 m, with the loop increment); if the jump would pass the end, j returns
                    // to its old value so the scan goes on one vertex at a time. In smaller shapes
                    // a far vertex is still compared with dc.
                    if (dcur > 150 && jshape.dlatlon.Count > 50)
                    {
                        int lastj = j;
                        j += 10;
                        if (dcur > 400)
                            j += 50;
                        if (j > jshape.dlatlon.Count)
                            j = lastj;
                    }
                    else
                    {
                        if (dcur < dc)
                        {
                            dc = dcur;
                            foundpos = j;
                            nShape = n;
                        }
                    }
                }
            }
            return foundpos;
        }

        /// <summary>
        /// Serializes a shape point as two doubles followed by four length-prefixed strings, in the
        /// order ReadShapepointFromStream reads them; null strings are written as empty, so a round
        /// trip turns null into an empty string. MemoryStream.ToArray still returns the bytes after
        /// Close.
        /// </summary>
        public static byte[] getBytesShapepoint(shape.shapepoint toWrite)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(toWrite.dlat);
            writer.Write(toWrite.dlon);
            if (toWrite.Ident == null)
                writer.Write("");
            else
                writer.Write(toWrite.Ident);
            if (toWrite.imagename == null)
                writer.Write("");
            else
                writer.Write(toWrite.imagename);
            if (toWrite.Info == null)
                writer.Write("");
            else
                writer.Write(toWrite.Info);
            if (toWrite.keyvaluepairs == null)
                writer.Write("");
            else
                writer.Write(toWrite.keyvaluepairs);
            writer.Close();
            stream.Close();
            return stream.ToArray();
        }

        /// <summary>
        /// Reads one shape point in getBytesShapepoint order. dlat is preset to -1, so a read that
        /// fails on the first field, for example at the end of the stream, returns dlat -1; a later
        /// failure returns the fields read so far. Errors are logged, not thrown.
        /// </summary>
        public static shape.shapepoint ReadShapepointFromStream(BinaryReader reader)
        {
            shape.shapepoint point = new shape.shapepoint();
            try
            {
                point.dlat = -1;
                point.dlat = reader.ReadDouble();
                point.dlon = reader.ReadDouble();
                point.Ident = reader.ReadString();
                point.imagename = reader.ReadString();
                point.Info = reader.ReadString();
                point.keyvaluepairs = reader.ReadString();
            }
            catch (Exception ex)
            {
                error.log("ReadShapepointFromStream " + ex.Message);
            }
            return point;
        }

        /// <summary>
        /// Writes every gpspoint field in a fixed order with BinaryWriter's native sizes and the
        /// DateTime as its Ticks; ReadFromStream must read the same fields in the same order and
        /// with the same types, so adding or retyping a field means changing both methods.
        /// </summary>
        public static byte[] getBytesWithManualWrite(gpspoint toWrite)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(toWrite.altitude);
            writer.Write(toWrite.angle);
            writer.Write(toWrite.boom18);
            writer.Write(toWrite.boom28);
            writer.Write(toWrite.color);
            writer.Write(toWrite.color2);
            writer.Write(toWrite.datetime.Ticks);
            writer.Write(toWrite.equipangle);
            writer.Write(toWrite.equipmentID);
            writer.Write(toWrite.equiponoff);
            writer.Write(toWrite.equipsize);
            writer.Write(toWrite.latitude);
            writer.Write(toWrite.latitude1);
            writer.Write(toWrite.latitude2);
            writer.Write(toWrite.latoffset);
            writer.Write(toWrite.line);
            writer.Write(toWrite.longitude);
            writer.Write(toWrite.longitude1);
            writer.Write(toWrite.longitude2);
            writer.Write(toWrite.lonoffset);
            writer.Write(toWrite.note);
            writer.Write(toWrite.speed);
            writer.Write(toWrite.val1);
            writer.Write(toWrite.val2);
            writer.Write(toWrite.val3);
            writer.Close();
            stream.Close();
            return stream.ToArray();
        }

        /// <summary>
        /// Reads a gpspoint in getBytesWithManualWrite order. The reader calls fix the stored
        /// types: Single for altitude, angle, equipangle, equipsize and speed, one byte each for
        /// the boom and color fields and equiponoff, Int16 for equipmentID, Double for positions
        /// and val fields, and length-prefixed strings for line and note. Exceptions are logged and
        /// the partly read point is returned.
        /// </summary>
        public static gpspoint ReadFromStream(BinaryReader reader)
        {
            gpspoint point = new gpspoint();
            try
            {
                point.altitude = reader.ReadSingle();
                point.angle = reader.ReadSingle();
                point.boom18 = reader.ReadByte();
                point.boom28 = reader.ReadByte();
                point.color = reader.ReadByte();
                point.color2 = reader.ReadByte();

                long ticks = reader.ReadInt64();
                // Ticks outside the DateTime range are written to the console and leave datetime
                // at its default; the eight bytes are already consumed, so the following fields
                // still line up.
                if (ticks >= DateTime.MinValue.Ticks && ticks <= DateTime.MaxValue.Ticks)
                    point.datetime = new DateTime(ticks);
                else
                    Console.WriteLine("Error=" + ticks);

                point.equipangle = reader.ReadSingle();
                point.equipmentID = reader.ReadInt16();
                point.equiponoff = reader.ReadByte();
                point.equipsize = reader.ReadSingle();
                point.latitude = reader.ReadDouble();
                point.latitude1 = reader.ReadDouble();
                point.latitude2 = reader.ReadDouble();
                point.latoffset = reader.ReadDouble();
                point.line = reader.ReadString();
                point.longitude = reader.ReadDouble();
                point.longitude1 = reader.ReadDouble();
                point.longitude2 = reader.ReadDouble();
                point.lonoffset = reader.ReadDouble();
                point.note = reader.ReadString();
                point.speed = reader.ReadSingle();
                point.val1 = reader.ReadDouble();
                point.val2 = reader.ReadDouble();
                point.val3 = reader.ReadDouble();
            }
            catch (Exception ex)
            {
                error.log("gpspoint ReadFromStream " + ex.Message + ex.StackTrace);
            }
            return point;
        }

        /// <summary>
        /// Measures the signed distance from the current implement to the nearest earlier pass, in
        /// metres, with ArrayPos set to that pass point's DrawGPSpoint index. dlat1/dlon1 and
        /// dlat2/dlon2 are the current left and right edges, curangle the heading and
        /// currentequipmentsize the current width in feet. It scans Draw2D.DrawGPSScreenONpoint, a
        /// list of track indexes whose -1 entries are skipped. Returns 5000 with ArrayPos -1 when
        /// nothing qualifies, with fewer than 6 entries, or with curangle -1.
        /// </summary>
        public static double howclose(double dlat1, double dlon1,
                                  double dlat2, double dlon2,
                                  double curangle, double currentequipmentsize, ref int ArrayPos)
        {
            double dInMeters = 5000;
            int jclosestArrayPOS = -1;
            try
            {
                if (Draw2D.DrawGPSScreenONpoint.Count > 5 && curangle > -1)
                {
                    double dcc = 0;
                    double d1 = 0;
                    double d2 = 0;
                    int jcloseside = 0;
                    double dAnglefromcurlon1Lat1 = 0;
                    double dAnglefromcurlon2Lat2 = 0;
                    double dclosestpointangle = 0;

                    double absx = 0;
                    double absy = 0;
                    double x = 0;
                    double y = 0;


                    double equipmentsize = 0;

                    // The first pass starts 50 entries before the previous match to find it again
                    // quickly; a start outside the list falls back to 0.
                    int startpos = howcloseLastclosestONPOINTArrayPos - 50;
                    if (startpos < 0)
                        startpos = 0;
                    else if (startpos > Draw2D.DrawGPSScreenONpoint.Count - 1)
                        startpos = 0;

                    int countloop = 1;
                    do
                    {
                        // The first entry's equipment sets the initial size; boom widths are in
                        // inches, so their sum / 12 is feet.
                        int tm = (int)Draw2D.DrawGPSScreenONpoint[startpos];
                        if (tm > -1)
                        {
                            howcloseGpspoint = (gpspoint)Draw2D.DrawGPSpoint[tm];
                            int curequipmnetid = howcloseGpspoint.equipmentID;
                            equipmentsize = howcloseGpspoint.equipsize;
                            // An equipment id of -1 or beyond DrawEquipment keeps the point's own
                            // equipsize.
                            if (curequipmnetid < Draw2D.DrawEquipment.Count && curequipmnetid != -1)
                            {
                                howcloseEquip = (equipmentstruc)Draw2D.DrawEquipment[curequipmnetid];
                                if (howcloseEquip.nobooms > 0)
                                {
                                    equipmentsize = (howcloseEquip.boom1 + howcloseEquip.boom2 + howcloseEquip.boom3 + howcloseEquip.boom4 + howcloseEquip.boom5 + howcloseEquip.boom6 + howcloseEquip.boom7 + howcloseEquip.boom8 + howcloseEquip.boom9 + howcloseEquip.boom10) / 12f;
                                }
                            }



                            int pointinsec = 0;
                            for (int i = startpos; i < Draw2D.DrawGPSScreenONpoint.Count; i++)
                            {
                                // Only valid entries at least 30 points older than DrawGPSarraypos
                                // are compared, so the pass being driven now is not matched with
                                // itself.
                                if ((int)Draw2D.DrawGPSScreenONpoint[i] < Draw2D.DrawGPSarraypos - 30 && (int)Draw2D.DrawGPSScreenONpoint[i] > -1)
                                {
                                    howcloseGpspoint = (gpspoint)Draw2D.DrawGPSpoint[(int)Draw2D.DrawGPSScreenONpoint[i]];
                                    if (curequipmnetid != howcloseGpspoint.equipmentID)
                                    {
                                        curequipmnetid = howcloseGpspoint.equipmentID;
                                        howcloseEquip = (equipmentstruc)Draw2D.DrawEquipment[curequipmnetid];
                                        if (howcloseEquip.nobooms > 0)
                                        {
                                            equipmentsize = (howcloseEquip.boom1 + howcloseEquip.boom2 + howcloseEquip.boom3 + howcloseEquip.boom4 + howcloseEquip.boom5 + howcloseEquip.boom6 + howcloseEquip.boom7 + howcloseEquip.boom8 + howcloseEquip.boom9 + howcloseEquip.boom10) / 12f;
                                        }
                                        else
                                        {
                                            equipmentsize = howcloseGpspoint.equipsize;
                                        }
                                    }
                                    equipmentsize = howcloseGpspoint.equipsize;
                                    double diffangle = howcloseGpspoint.angle - curangle;
                                    diffangle = Math.Abs(diffangle);
                                    // Only points whose heading is within 25 degrees of the
                                    // current one, of its opposite (155 to 205), or across the 360
                                    // wrap (above 330) count as parallel passes.
                                    if (diffangle < 25 ||
                                        (diffangle > 155 && diffangle < 205) ||
                                        diffangle > 330)
                                    {
                                        y = (69.09 * (dlat1 - howcloseGpspoint.latitude1)) * -1609.344;
                                        x = (69.09 * (dlon1 - howcloseGpspoint.longitude1) * Math.Cos(howcloseGpspoint.latitude1 / 57.295779513)) * 1609.344; ;
                                        d1 = Math.Sqrt((x * x) + (y * y));
                                        // After a skip ahead, the first point back within 100 m
                                        // steps back half the skip so the points jumped over are
                                        // examined again.
                                        if (d1 < 100 && pointinsec > 0)
                                        {
                                            i -= pointinsec / 2;
                                            howcloseGpspoint = (gpspoint)Draw2D.DrawGPSpoint[(int)Draw2D.DrawGPSScreenONpoint[i]];
                                            y = (69.09 * (dlat1 - howcloseGpspoint.latitude1)) * -1609.344;
                                            x = (69.09 * (dlon1 - howcloseGpspoint.longitude1) * Math.Cos(howcloseGpspoint.latitude1 / 57.295779513)) * 1609.344; ;
                                            d1 = Math.Sqrt((x * x) + (y * y));
                                            pointinsec = 0;
                                        }
                                        absx = Math.Abs(x);
                                        absy = Math.Abs(y);
                                        // Bearing from the old left edge to the current left edge,
                                        // with the same quadrant rules as angle.
                                        if (x >= 0)
                                        {
                                            if (y < 0)
                                            {
                                                dAnglefromcurlon1Lat1 = Math.Atan(absy / absx);
                                            }
                                            else
                                            {
                                                dAnglefromcurlon1Lat1 = 2 * Math.PI - Math.Atan(absy / absx);
                                            }
                                        }
                                        else
                                        {
                                            if (y < 0)
                                            {
                                                dAnglefromcurlon1Lat1 = Math.PI - Math.Atan(absy / absx);
                                            }
                                            else
                                            {
                                                dAnglefromcurlon1Lat1 = Math.PI + Math.Atan(absy / absx);
                                            }
                                        }
                                        dAnglefromcurlon1Lat1 *= 57.29577951308232;
                                        if (dAnglefromcurlon1Lat1 != -1)
                                        {

                                            // Same for the right edges: d2 is the right-to-right
                                            // distance and dAnglefromcurlon2Lat2 its bearing.
                                            y = (69.09 * (dlat2 - howcloseGpspoint.latitude2)) * -1609.344;
                                            x = (69.09 * (dlon2 - howcloseGpspoint.longitude2) * Math.Cos(howcloseGpspoint.latitude2 / 57.295779513)) * 1609.344; ;
                                            d2 = Math.Sqrt((x * x) + (y * y));
                                            absx = Math.Abs(x);
                                            absy = Math.Abs(y);
                                            if (x >= 0)
                                            {
                                                if (y < 0)
                                                {
                                                    dAnglefromcurlon2Lat2 = Math.Atan(absy / absx);
                                                }
                                                else
                                                {
                                                    dAnglefromcurlon2Lat2 = 2 * Math.PI - Math.Atan(absy / absx);
                                                }
                                            }
                                            else
                                            {
                                                if (y < 0)
                                                {
                                                    dAnglefromcurlon2Lat2 = Math.PI - Math.Atan(absy / absx);
                                                }
                                                else
                                                {
                                                    dAnglefromcurlon2Lat2 = Math.PI + Math.Atan(absy / absx);
                                                }
                                            }
                                            dAnglefromcurlon2Lat2 *= 57.29577951308232;

                                            double curangleangledif = Math.Abs(curangle - howcloseGpspoint.angle);

                                            // When both passes run the same way (within 60
                                            // degrees), d1 and d2 are recomputed crosswise:
                                            // current left edge to old right edge and current
                                            // right edge to old left edge.
                                            if (curangleangledif < 60 ||
                                                curangleangledif > 300)
                                            {
                                                y = (69.09 * (dlat1 - howcloseGpspoint.latitude2)) * -1609.344;
                                                x = (69.09 * (dlon1 - howcloseGpspoint.longitude2) * Math.Cos(howcloseGpspoint.latitude2 / 57.295779513)) * 1609.344; ;
                                                d1 = Math.Sqrt((x * x) + (y * y));
                                                dclosestpointangle = JHGPS.angle(false, howcloseGpspoint.latitude2, howcloseGpspoint.longitude2, dlat1, dlon1);
                                                y = (69.09 * (dlat2 - howcloseGpspoint.latitude1)) * -1609.344;
                                                x = (69.09 * (dlon2 - howcloseGpspoint.longitude1) * Math.Cos(howcloseGpspoint.latitude1 / 57.295779513)) * 1609.344; ;
                                                d2 = Math.Sqrt((x * x) + (y * y));
                                            }



                                            double h;
                                            // The nearer pair sets the match and closestpointside
                                            // (1 when d1 is smaller). h is the two widths together
                                            // in metres (feet times 0.3048), and the distance is
                                            // negative when the other pair of edges lies within h.
                                            // Example: widths of 30 ft each give h 18.288 m; d1
                                            // 0.5 with d2 18.5 gives +0.5, with d2 15 gives -0.5.
                                            if (d1 < d2)
                                            {
                                                dclosestpointangle = dAnglefromcurlon2Lat2;
                                                jcloseside = 1;
                                                h = (currentequipmentsize + equipmentsize) * 0.3048;

                                                if (d2 > h)
                                                    dcc = d1;
                                                else
                                                    dcc = d1 * -1;
                                            }
                                            else
                                            {
                                                dclosestpointangle = dAnglefromcurlon1Lat1;
                                                jcloseside = 2;
                                                h = (currentequipmentsize + equipmentsize) * 0.3048;

                                                if (d1 > h)
                                                    dcc = d2;
                                                else
                                                    dcc = d2 * -1;
                                            }


                                            // A candidate replaces the best only if its absolute
                                            // distance is smaller and its bearing lies 65 to 115
                                            // or 245 to 295 degrees off the heading, that is,
                                            // beside the implement rather than ahead or behind.
                                            if (Math.Abs(dcc) < Math.Abs(dInMeters))
                                            {
                                                double curangleangle = Math.Abs(dclosestpointangle - curangle);
                                                if ((curangleangle > 65 && curangleangle < 115) || (curangleangle > 245 && curangleangle < 295))
                                                {
                                                    closestpointside = jcloseside;
                                                    dInMeters = dcc;
                                                    lastdclosestarraypos = jclosestArrayPOS;
                                                    howcloseLastclosestONPOINTArrayPos = i;
                                                    // jclosestArrayPOS is the DrawGPSpoint index, while
                                                    // howcloseLastclosestONPOINTArrayPos keeps the
                                                    // DrawGPSScreenONpoint position for the next call's
                                                    // start.
                                                    jclosestArrayPOS = (int)Draw2D.DrawGPSScreenONpoint[i];
                                                    if (howcloseGpspoint.equipmentID < Draw2D.DrawEquipment.Count)
                                                    {
                                                        howcloseEquip = (equipmentstruc)Draw2D.DrawEquipment[(int)howcloseGpspoint.equipmentID];
                                                        dclosestequipoffset = howcloseEquip.offsetsite;
                                                        dclosestequipmentsize = equipmentsize;
                                                    }
                                                    // Given the bearing filter above, closestangle falls
                                                    // within 65 to 115 or 245 to 295 degrees of zero,
                                                    // with either sign.
                                                    closestangle = dclosestpointangle - curangle;
                                                }
                                            }

                                            // Far matches skip ahead 10, 20 or 30 entries (beyond
                                            // 150, 300 or 600 m) plus the loop increment, clamped
                                            // to the last entry.
                                            if (dcc > 150)
                                            {
                                                pointinsec = 10;
                                                if (dcc > 300)
                                                    pointinsec += 10;
                                                if (dcc > 600)
                                                    pointinsec += 10;

                                                i = i + pointinsec;
                                                if (!(i < Draw2D.DrawGPSScreenONpoint.Count))
                                                    i = Draw2D.DrawGPSScreenONpoint.Count - 1;
                                            }

                                        }
                                    }
                                }
                            }
                        }

                        //we want to find it as close as possible to the end
                        if (dInMeters < (equipmentsize / 3) || howcloseLastclosestONPOINTArrayPos < 1) { break; }
                        // A second pass from the start runs only when the first found nothing
                        // below a third of the last equipment size (any negative result also
                        // counts as below) and a previous match position exists; countloop < 3
                        // allows at most two passes, and the best match carries over between them.
                        startpos = 0;

                        countloop++;
                    } while (countloop < 3);

                }
            }
            catch (Exception ex)
            {
                error.log("howclose \n" + ex.ToString() + "\n" + ex.StackTrace);
            }
            // ArrayPos is written even after an exception and when nothing was found.
            ArrayPos = jclosestArrayPOS;
            return dInMeters;
        }



        /// <summary>
        /// Same measurement as howclose in a single pass from the first entry: it neither reads nor
        /// updates the stored scan position and returns no index, but it still updates
        /// closestpointside, closestangle, lastdclosestarraypos and the dclosest equipment fields.
        /// </summary>
        public static double howclose2(double dlat1, double dlon1,
                                   double dlat2, double dlon2,
                                   double curangle, double currentequipmentsize)
        {
            double dInMeters = 5000;
            int jclosestArrayPOS = -1;
            try
            {
                if (Draw2D.DrawGPSScreenONpoint.Count > 5 && curangle > -1)
                {
                    double dcc = 0;
                    double d1 = 0;
                    double d2 = 0;
                    int jcloseside = 0;
                    double dAnglefromcurlon1Lat1 = 0;
                    double dAnglefromcurlon2Lat2 = 0;
                    double dclosestpointangle = 0;

                    double absx = 0;
                    double absy = 0;
                    double x = 0;
                    double y = 0;


                    double equipmentsize = 0;

                    int tm = (int)Draw2D.DrawGPSScreenONpoint[0];
                    if (tm > -1)
                    {
                        howcloseGpspoint = (gpspoint)Draw2D.DrawGPSpoint[tm];
                        int curequipmnetid = howcloseGpspoint.equipmentID;
                        equipmentsize = howcloseGpspoint.equipsize;
                        if (curequipmnetid < Draw2D.DrawEquipment.Count && curequipmnetid != -1)
                        {
                            howcloseEquip = (equipmentstruc)Draw2D.DrawEquipment[curequipmnetid];
                            if (howcloseEquip.nobooms > 0)
                            {
                                equipmentsize = (howcloseEquip.boom1 + howcloseEquip.boom2 + howcloseEquip.boom3 + howcloseEquip.boom4 + howcloseEquip.boom5 + howcloseEquip.boom6 + howcloseEquip.boom7 + howcloseEquip.boom8 + howcloseEquip.boom9 + howcloseEquip.boom10) / 12f;
                            }
                        }

                        int pointinsec = 0;
                        for (int i = 0; i < Draw2D.DrawGPSScreenONpoint.Count; i++)
                        {
                            if ((int)Draw2D.DrawGPSScreenONpoint[i] < Draw2D.DrawGPSarraypos - 30 && (int)Draw2D.DrawGPSScreenONpoint[i] > -1)
                            {
                                howcloseGpspoint = (gpspoint)Draw2D.DrawGPSpoint[(int)Draw2D.DrawGPSScreenONpoint[i]];
                                if (curequipmnetid != howcloseGpspoint.equipmentID)
                                {
                                    curequipmnetid = howcloseGpspoint.equipmentID;
                                    howcloseEquip = (equipmentstruc)Draw2D.DrawEquipment[curequipmnetid];
                                    if (howcloseEquip.nobooms > 0)
                                    {
                                        equipmentsize = (howcloseEquip.boom1 + howcloseEquip.boom2 + howcloseEquip.boom3 + howcloseEquip.boom4 + howcloseEquip.boom5 + howcloseEquip.boom6 + howcloseEquip.boom7 + howcloseEquip.boom8 + howcloseEquip.boom9 + howcloseEquip.boom10) / 12f;
                                    }
                                    else
                                    {
                                        equipmentsize = howcloseGpspoint.equipsize;
                                    }
                                }
                                equipmentsize = howcloseGpspoint.equipsize;
                                double diffangle = howcloseGpspoint.angle - curangle;
                                diffangle = Math.Abs(diffangle);
                                if (diffangle < 25 ||
                                    (diffangle > 155 && diffangle < 205) ||
                                    diffangle > 330)
                                {
                                    y = (69.09 * (dlat1 - howcloseGpspoint.latitude1)) * -1609.344;
                                    x = (69.09 * (dlon1 - howcloseGpspoint.longitude1) * Math.Cos(howcloseGpspoint.latitude1 / 57.295779513)) * 1609.344; ;
                                    d1 = Math.Sqrt((x * x) + (y * y));
                                    if (d1 < 100 && pointinsec > 0)
                                    {
                                        i -= pointinsec / 2;
                                        howcloseGpspoint = (gpspoint)Draw2D.DrawGPSpoint[(int)Draw2D.DrawGPSScreenONpoint[i]];
                                        y = (69.09 * (dlat1 - howcloseGpspoint.latitude1)) * -1609.344;
                                        x = (69.09 * (dlon1 - howcloseGpspoint.longitude1) * Math.Cos(howcloseGpspoint.latitude1 / 57.295779513)) * 1609.344; ;
                                        d1 = Math.Sqrt((x * x) + (y * y));
                                        pointinsec = 0;
                                    }
                                    absx = Math.Abs(x);
                                    absy = Math.Abs(y);
                                    if (x >= 0)
                                    {
                                        if (y < 0)
                                        {
                                            dAnglefromcurlon1Lat1 = Math.Atan(absy / absx);
                                        }
                                        else
                                        {
                                            dAnglefromcurlon1Lat1 = 2 * Math.PI - Math.Atan(absy / absx);
                                        }
                                    }
                                    else
                                    {
                                        if (y < 0)
                                        {
                                            dAnglefromcurlon1Lat1 = Math.PI - Math.Atan(absy / absx);
                                        }
                                        else
                                        {
                                            dAnglefromcurlon1Lat1 = Math.PI + Math.Atan(absy / absx);
                                        }
                                    }
                                    dAnglefromcurlon1Lat1 *= 57.29577951308232;
                                    if (dAnglefromcurlon1Lat1 != -1)
                                    {

                                        y = (69.09 * (dlat2 - howcloseGpspoint.latitude2)) * -1609.344;
                                        x = (69.09 * (dlon2 - howcloseGpspoint.longitude2) * Math.Cos(howcloseGpspoint.latitude2 / 57.295779513)) * 1609.344; ;
                                        d2 = Math.Sqrt((x * x) + (y * y));
                                        absx = Math.Abs(x);
                                        absy = Math.Abs(y);
                                        if (x >= 0)
                                        {
                                            if (y < 0)
                                            {
                                                dAnglefromcurlon2Lat2 = Math.Atan(absy / absx);
                                            }
                                            else
                                            {
                                                dAnglefromcurlon2Lat2 = 2 * Math.PI - Math.Atan(absy / absx);
                                            }
                                        }
                                        else
                                        {
                                            if (y < 0)
                                            {
                                                dAnglefromcurlon2Lat2 = Math.PI - Math.Atan(absy / absx);
                                            }
                                            else
                                            {
                                                dAnglefromcurlon2Lat2 = Math.PI + Math.Atan(absy / absx);
                                            }
                                        }
                                        dAnglefromcurlon2Lat2 *= 57.29577951308232;

                                        double curangleangledif = Math.Abs(curangle - howcloseGpspoint.angle);

                                        if (curangleangledif < 60 ||
                                            curangleangledif > 300)
                                        {
                                            y = (69.09 * (dlat1 - howcloseGpspoint.latitude2)) * -1609.344;
                                            x = (69.09 * (dlon1 - howcloseGpspoint.longitude2) * Math.Cos(howcloseGpspoint.latitude2 / 57.295779513)) * 1609.344; ;
                                            d1 = Math.Sqrt((x * x) + (y * y));
                                            dclosestpointangle = JHGPS.angle(false, howcloseGpspoint.latitude2, howcloseGpspoint.longitude2, dlat1, dlon1);
                                            y = (69.09 * (dlat2 - howcloseGpspoint.latitude1)) * -1609.344;
                                            x = (69.09 * (dlon2 - howcloseGpspoint.longitude1) * Math.Cos(howcloseGpspoint.latitude1 / 57.295779513)) * 1609.344; ;
                                            d2 = Math.Sqrt((x * x) + (y * y));
                                        }
                                        double h;
                                        if (d1 < d2)
                                        {
                                            dclosestpointangle = dAnglefromcurlon2Lat2;
                                            jcloseside = 1;
                                            h = (currentequipmentsize + equipmentsize) * 0.3048;

                                            if (d2 > h)
                                                dcc = d1;
                                            else
                                                dcc = d1 * -1;
                                        }
                                        else
                                        {
                                            dclosestpointangle = dAnglefromcurlon1Lat1;
                                            jcloseside = 2;
                                            h = (currentequipmentsize + equipmentsize) * 0.3048;

                                            if (d1 > h)
                                                dcc = d2;
                                            else
                                                dcc = d2 * -1;
                                        }


                                        if (Math.Abs(dcc) < Math.Abs(dInMeters))
                                        {
                                            double curangleangle = Math.Abs(dclosestpointangle - curangle);
                                            if ((curangleangle > 65 && curangleangle < 115) || (curangleangle > 245 && curangleangle < 295))
                                            {
                                                closestpointside = jcloseside;
                                                dInMeters = dcc;
                                                lastdclosestarraypos = jclosestArrayPOS;
                                                jclosestArrayPOS = (int)Draw2D.DrawGPSScreenONpoint[i];
                                                if (howcloseGpspoint.equipmentID < Draw2D.DrawEquipment.Count)
                                                {
                                                    howcloseEquip = (equipmentstruc)Draw2D.DrawEquipment[(int)howcloseGpspoint.equipmentID];
                                                    dclosestequipoffset = howcloseEquip.offsetsite;
                                                    dclosestequipmentsize = equipmentsize;
                                                }
                                                closestangle = dclosestpointangle - curangle;
                                            }
                                        }

                                        if (dcc > 150)
                                        {
                                            pointinsec = 10;
                                            if (dcc > 300)
                                                pointinsec += 10;
                                            if (dcc > 600)
                                                pointinsec += 10;

                                            i = i + pointinsec;
                                            if (!(i < Draw2D.DrawGPSScreenONpoint.Count))
                                                i = Draw2D.DrawGPSScreenONpoint.Count - 1;
                                        }

                                    }
                                }
                            }
                        }

                    }


                }
            }
            catch (Exception ex)
            {
                error.log("howclose \n" + ex.ToString() + "\n" + ex.StackTrace);
            }
            return dInMeters;
        }


        /// <summary>
        /// Names fix quality codes 0, 1, 2 and 6; any other code returns an empty string.
        /// </summary>
        public static string fixtostring(int i)
        {
            string fixed1 = "";
            switch (i)
            {
                case 0:
                    fixed1 = "fix not available";
                    break;
                case 1:
                    fixed1 = "Non-DGPS fix";
                    break;
                case 2:
                    fixed1 = "DGPS fix";
                    break;

                case 6:
                    fixed1 = "Estimated fix";
                    break;
            }

            return fixed1;
        }

        /// <summary>
        /// Angle of the vector from B to A in plane coordinates (x = AX - BX, y = AY - BY), using
        /// the quadrant formula of angle: x not negative and y not above 0 give atan(|y| / |x|), so
        /// a vector along positive x gives 0 rather than 2pi. Returns degrees unless radiant is
        /// true; A equal to B yields NaN.
        /// </summary>
        public static double ABangle(bool radiant, double AX, double AY, double BX, double BY)
        {
            double x = AX - BX;
            double y = AY - BY;
            double absx;
            double absy;
            double radangle = 0;
            try
            {

                absx = Math.Abs(x);
                absy = Math.Abs(y);

                if (x >= 0)
                {
                    if (y <= 0)
                    {
                        radangle = Math.Atan(absy / absx);
                    }
                    else
                    {
                        radangle = 2 * Math.PI - Math.Atan(absy / absx);
                    }
                }
                else
                {
                    if (y < 0)
                    {
                        radangle = Math.PI - Math.Atan(absy / absx);
                    }
                    else
                    {
                        radangle = Math.PI + Math.Atan(absy / absx);
                    }
                }

                if (!radiant)
                    radangle *= 57.29577951308232;


            }
            catch (Exception ex)
            {
                error.log("AbAngle \n" + ex.ToString() + "\n" + ex.StackTrace);
            }
            return radangle;
        }

        /// <summary>
        /// Heading from point 1 to point 2 in degrees counter-clockwise from east, computed like
        /// LatLonAngle but with local components, so xdis and ydis stay untouched. Coinciding
        /// points return currentangle instead of NaN. With current true it also updates
        /// currentangle, currentcorrectedangle and currentCompassangle; a due-east move stores 360
        /// and compass 90.
        /// </summary>
        public static float angle(bool current, double lat1, double lon1, double lat2, double lon2)
        {
            //counter - directions
            double dy = (69.09 * (lat2 - lat1)) * -1609.344;

            double dx = (69.09 * (lon2 - lon1) * Math.Cos(lat1 / 57.295779513)) * 1609.344; ;

            double absx = Math.Abs(dx);
            double absy = Math.Abs(dy);
            double radangle = 0;

            if (dx >= 0d)
            {
                if (dy < 0d)
                    radangle = Math.Atan(absy / absx);
                else
                    radangle = 2 * Math.PI - Math.Atan(absy / absx);
            }
            else
            {
                if (dy < 0)
                    radangle = Math.PI - Math.Atan(absy / absx);
                else
                    radangle = Math.PI + Math.Atan(absy / absx);
            }

            radangle *= 57.29577951308232;

            float radanglef = (float)radangle;

            if (absx == 0 && absy == 0)
            {
                radanglef = currentangle;
            }
            else
            {
                if (current)
                {
                    currentangle = radanglef;
                    currentcorrectedangle = radanglef;

                    currentCompassangle = (float)ConvertFromFGPStoCompass(radanglef, false);
                }
            }
            return radanglef;
        }

        /// <summary>
        /// Dominant direction from point 1 to point 2 as one letter: E or W when the east-west
        /// component is larger, otherwise S or N, with ties going to S or N. It relies on the
        /// xdis/ydis that distance has just stored, where positive ydis is south. Identical points
        /// give an empty string, which current still stores in currentdirection.
        /// </summary>
        public static string sdirection(double dlat1, double dlon1, double dlat2, double dlon2, bool current)
        {
            string screendirection = "";
            double dinmeters = distance(dlat1, dlon1, dlat2, dlon2);
            double absx, absy;
            if (dinmeters > 0)
            {
                absx = Math.Abs(xdis);
                absy = Math.Abs(ydis);

                if (absx > absy)
                {
                    if (xdis > 0)
                        screendirection = "E";
                    else
                        screendirection = "W";
                }
                else
                {
                    if (ydis > 0)
                        screendirection = "S";
                    else
                        screendirection = "N";

                }
            }
            if (current)
            currentdirection = screendirection;
            return screendirection;
        }




        public static double converttodegrees(double radians)
        {
            return (radians * 57.29577951308232);
        }


        /// <summary>
        /// Area in acres of a closed polygon of shape.latlon points by fan triangulation from the
        /// first vertex: each accepted vertex adds the cross product of its vector from the first
        /// vertex with the vector to the previous accepted vertex, half the sum is the signed area
        /// in square metres, and the sign is dropped. Vertices within 1 m of the last accepted one
        /// are skipped. Example: a 100 m square sums to 20000, halves to 10000 square metres and is
        /// about 2.47 acres. Null or empty input returns 0.
        /// </summary>
        public static double areacalcgen(ArrayList latlonpoly)
        {
            double halftotal = 0;
            try
            {
                double firstdist;

                if (latlonpoly != null)
                {
                    if (latlonpoly.Count > 0)
                    {
                        shape.latlon jgPoints = new shape.latlon();

                        jgPoints = (shape.latlon)latlonpoly[0];

                        double oldlat = jgPoints.dlat;
                        double oldlon = jgPoints.dlon;

                        double lastpointlat = jgPoints.dlat;
                        double lastpointlon = jgPoints.dlon;

                        double dx1 = 0, dy1 = 0;

                        for (int i = 1; i < latlonpoly.Count; i++)
                        {
                            jgPoints = (shape.latlon)latlonpoly[i];
                            // Only the xdis/ydis side effect is used: (dx1, dy1) is saved as the
                            // vector from the first vertex before the next distance call
                            // overwrites it.
                            distance(lastpointlat, lastpointlon, jgPoints.dlat, jgPoints.dlon);

                            dx1 = xdis;
                            dy1 = ydis;

                            // This call leaves the vector from this vertex to the previous
                            // accepted vertex in xdis/ydis, which the cross product below uses.
                            firstdist = distance(jgPoints.dlat, jgPoints.dlon, oldlat, oldlon);

                            if (firstdist > 1)
                            {
                                oldlat = jgPoints.dlat;
                                oldlon = jgPoints.dlon;

                                halftotal += ((dx1 * ydis) - (dy1 * xdis));
                            }
                        }
                        jgPoints = (shape.latlon)latlonpoly[0];

                        distance(lastpointlat, lastpointlon, jgPoints.dlat, jgPoints.dlon);

                        dx1 = xdis;
                        dy1 = ydis;

                        firstdist = distance(oldlat, oldlon, jgPoints.dlat, jgPoints.dlon);

                        halftotal += ((dx1 * ydis) - (dy1 * xdis));

                        halftotal *= 0.5f;

                        // square meters to acres
                        halftotal *= 0.00024710538;

                        if (halftotal < 0)
                            halftotal *= -1;
                    }
                }
            }
            catch (Exception ex)
            {
                error.log(ex.ToString() + "\n" + ex.StackTrace);

            }



            return halftotal;
        }


        /// <summary>
        /// Acreage of the local track between Draw2D.Startposforareacalc and Endposforareacalc: the
        /// same fan-triangulated polygon area as areacalcgen plus a border strip equal to the
        /// accepted path length times half the implement width. A start of -1 is stored back as 0,
        /// and an end index not below the track count returns 0.
        /// </summary>
        public static double areacalc()
        {
            double halftotal = 0;
            try
            {
                if (Draw2D.Startposforareacalc == -1)
                    Draw2D.Startposforareacalc = 0;

                if (Draw2D.Endposforareacalc < Draw2D.DrawGPSpoint.Count)
                {
                    double firstdist;
                    double equipHeadland = 0;

                    gpspoint jgPoints;

                    jgPoints = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.Startposforareacalc];

                    double oldlat = jgPoints.latitude;
                    double oldlon = jgPoints.longitude;

                    double lastpointlat = jgPoints.latitude;
                    double lastpointlon = jgPoints.longitude;

                    double dx1 = 0, dy1 = 0;

                    for (int i = Draw2D.Startposforareacalc; i < Draw2D.Endposforareacalc; i++)
                    {
                        jgPoints = (gpspoint)Draw2D.DrawGPSpoint[i];
                        distance(lastpointlat, lastpointlon, jgPoints.latitude, jgPoints.longitude);

                        dx1 = xdis;
                        dy1 = ydis;

                        firstdist = distance(oldlat, oldlon, jgPoints.latitude, jgPoints.longitude);

                        // Only points 1 to 200 m from the last accepted one count, both for the
                        // polygon and for the path length equipHeadland; the first iteration sees
                        // the start point itself at 0 m and skips it.
                        if (firstdist > 1 && firstdist < 200)
                        {
                            oldlat = jgPoints.latitude;
                            oldlon = jgPoints.longitude;

                            halftotal += ((dx1 * ydis) - (dy1 * xdis));

                            equipHeadland += firstdist;
                        }
                    }

                    jgPoints = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.Startposforareacalc];
                    distance(lastpointlat, lastpointlon, jgPoints.latitude, jgPoints.longitude);

                    dx1 = xdis;
                    dy1 = ydis;

                    firstdist = distance(oldlat, oldlon, jgPoints.latitude, jgPoints.longitude);

                    halftotal += ((dx1 * ydis) - (dy1 * xdis));

                    halftotal *= 0.5f;

                    // square meters to acres
                    halftotal *= 0.00024710538;


                    if (halftotal < 0)
                        halftotal *= -1;

                    // jgPoints now holds the start point, so its width in feet is used, or the
                    // selected equipment's when it is 0. Example: 1000 m of path and 30 ft give 15
                    // ft = 4.572 m, 4572 square metres and about 1.13 acres added.
                    double width = (jgPoints.equipsize == 0) ? equipment.selequip.equipsize : jgPoints.equipsize;

                    double acre = calcacre(equipHeadland, width / 2 * 0.3048);
                    halftotal += acre;
                    if (halftotal < 0)
                        halftotal *= -1;

                    Math.Round(halftotal, 2);
                }
            }
            catch (Exception ex)
            {
                error.log(ex.ToString() + "\n" + ex.StackTrace);

            }
            return halftotal;
        }


        /// <summary>
        /// Formats decimal degrees as whole degrees, whole minutes and seconds rounded to two
        /// places with a hemisphere letter; latorlon "lat" picks N or S, any other value E or W.
        /// Example: 45.5125 with "lat" gives 45, 0.5125 * 60 = 30.75 so 30, 0.75 * 60 = 45, and N.
        /// </summary>
        public static string DecimalPosToDegrees(double deci, string latorlon)
        {
            string retval = "";
            double tmp = deci;
            if (tmp < 0)
                tmp = deci * -1;

            double numb1 = Math.Floor(tmp);
            double numb2 = (tmp - numb1) * 60;
            double numb3 = ((numb2 - Math.Floor(numb2))*60);
            numb2 = Math.Floor(numb2);
            numb3 = Math.Round(numb3, 2);
            string S = "";
            if (latorlon == "lat")
            {
                if (deci < 0)
                    S = "S";
                else
                    S = "N";
            }
            else
            {
                if (deci < 0)
                    S = "W";
                else
                    S = "E";
            }

            retval = numb1.ToString() + "°" + numb2 + "\"" + numb3 + "'" + S;

            return retval;
        }

        /// <summary>
        /// Central meridian of a UTM zone in radians: -183 + 6 * zone degrees, so zone 1 is -177
        /// and zone 33 is 15.
        /// </summary>
        private static double UTMCentralMeridian(int zone)
        {
            double cmeridian;

            cmeridian = DegToRad((-183d + ((double)zone) * 6f));

            return cmeridian;
        }

        public static double DegToRad(double deg)
        {
            return deg / 180d * pi;
        }

        public static double RadToDeg(double rad)
        {
            return rad / pi * 180d;
        }

        ///*
        // * FootpointLatitude
        // *
        // * Computes the footpoint latitude for use in converting transverse
        // * Mercator coordinates to ellipsoidal coordinates.
        // *
        // * Reference: Hoffmann-Wellenhof, B., Lichtenegger, H., and Collins, J.,
        // *   GPS: Theory and Practice, 3rd ed.  New York: Springer-Verlag Wien, 1994.
        // *
        // * Inputs:
        // *   y - The UTM northing coordinate, in meters.
        // *
        // * Returns:
        // *   The footpoint latitude, in radians.
        // */
        private static double FootpointLatitude(double y)
        {
            // y must already be a transverse Mercator northing with the UTM scale factor and any
            // southern false northing removed, as UTMXYToLatLon does before calling MapXYToLatLon.
            double y_, alpha_, beta_, gamma_, delta_, epsilon_, n;
            double result;

            /* Precalculate n */
            n = (sm_a - sm_b) / (sm_a + sm_b);
            /* Precalculate alpha */
            alpha_ = ((sm_a + sm_b) / 2d)
                * (1d + (Math.Pow(n, 2d) / 4d) + (Math.Pow(n, 4d) / 64d));

            /* Precalculate y_ */
            y_ = y / alpha_;

            /* Precalculate beta */
            beta_ = (3d * n / 2d) + (-27d * Math.Pow(n, 3d) / 32d)
                + (269d * Math.Pow(n, 5d) / 512d);

            /* Precalculate gamma */
            gamma_ = (21d * Math.Pow(n, 2d) / 16d)
                + (-55d * Math.Pow(n, 4d) / 32d);

            /* Precalculate delta */
            delta_ = (151d * Math.Pow(n, 3d) / 96d)
                + (-417d * Math.Pow(n, 5d) / 128d);

            /* Precalculate epsilon */
            epsilon_ = (1097d * Math.Pow(n, 4d) / 512d);

            /* Now calculate the sum of the series and return */
            result = y_ + (beta_ * Math.Sin(2d * y_))
                + (gamma_ * Math.Sin(4d * y_))
                + (delta_ * Math.Sin(6d * y_))
                + (epsilon_ * Math.Sin(8d * y_));

            return result;
        }

        /**
        * Converts latitude/longitude to UTM coordinates.
        * 
        * Equations from USGS Bulletin 1532 */
        public static int LatLonToUTMXY(double lat, double lon, int zone, ref double x, ref double y)
        {
            // The zone is not derived from lon; the caller's zone picks the central meridian and
            // is returned unchanged. Example: a point on the equator at the zone's central
            // meridian gives x = 0 and y = 0 from the series, hence easting 500000 and northing 0.
            lat = DegToRad(lat);
            lon = DegToRad(lon);
            MapLatLonToXY(lat, lon, UTMCentralMeridian(zone), ref x, ref y);

            /* Adjust easting and northing for UTM system. */
            x = x * UTMScaleFactor + 500000d;
            y = y * UTMScaleFactor;
            // Southern latitudes give negative northings, which get the 10000000 m false northing;
            // the caller must keep the hemisphere for the reverse step.
            if (y < 0d)
                y = y + 10000000d;

            return zone;
        }

        /// <summary>
        /// Reverses LatLonToUTMXY: removes the 500000 m false easting, the scale factor and, when
        /// southhemi is set, the false northing, then runs the inverse series and returns degrees.
        /// southhemi must match the hemisphere the northing came from.
        /// </summary>
        public static void UTMXYToLatLon(double x, double y, int zone, bool southhemi, ref double dlat, ref double dlon)
        {
            double cmeridian;

            x -= 500000d;
            x /= UTMScaleFactor;

            /* If in southern hemisphere, adjust y accordingly. */
            if (southhemi)
                y -= 10000000d;

            y /= UTMScaleFactor;

            cmeridian = UTMCentralMeridian(zone);
            MapXYToLatLon(x, y, cmeridian, ref dlat, ref dlon);

            dlat = RadToDeg(dlat);
            dlon = RadToDeg(dlon);
        }

        /*
         * MapLatLonToXY
         *
         * Converts a latitude/longitude pair to x and y coordinates in the
         * Transverse Mercator projection.  Note that Transverse Mercator is not
         * the same as UTM; a scale factor is required to convert between them.
         *
         * Reference: Hoffmann-Wellenhof, B., Lichtenegger, H., and Collins, J.,
         * GPS: Theory and Practice, 3rd ed.  New York: Springer-Verlag Wien, 1994.
         *
         * Inputs:
         *    phi - Latitude of the point, in radians.
         *    lambda - Longitude of the point, in radians.
         *    lambda0 - Longitude of the central meridian to be used, in radians.
         *
         * Outputs:
         *    x, y - The x and y coordinates of the computed point.
         *
         */

        private static void MapLatLonToXY(double phi, double lambda, double lambda0, ref double x, ref double y)
        {

            double N, ep2, t, t2, tt, eta;
            double l, l3coef, l4coef, l5coef, l6coef, l7coef, l8coef;

            // ep2 is the second eccentricity squared, (a^2 - b^2) / b^2, and eta its product with
            // cos^2(phi); N = a^2 / (b * sqrt(1 + eta)) is the prime-vertical radius of curvature.
            ep2 = ((sm_a * sm_a) - (sm_b * sm_b)) / (sm_b * sm_b);
            eta = ep2 * Math.Pow(Math.Cos(phi), 2d);

            N = (Math.Pow(sm_a, 2d) / (sm_b * Math.Sqrt(1 + eta)));

            /* Precalculate t */
            t = Math.Tan(phi);
            t2 = t * t;
            tt = t2 * t2;

            /* Precalculate l */
            l = lambda - lambda0;

            /* Precalculate coefficients for l**n in the equations below
               so a normal human being can read the expressions for easting
               and northing
               -- l**1 and l**2 have coefficients of 1.0 */
            l3coef = 1.0 - t2 + eta;
            l4coef = 5.0 - t2 + 9 * eta + 4.0 * (eta * eta);
            l5coef = 5.0 - (18.0 * t2) + tt
                + (14.0 * eta) - (58.0 * t2 * eta);
            l6coef = 61.0 - (58.0 * t2) + tt
                + (270.0 * eta) - (330.0 * t2 * eta);
            l7coef = 61.0 - (479.0 * t2) + (179.0 * tt) - (tt * t2);
            l8coef = 1385.0 - (3111.0 * t2) + (543.0 * tt) - (tt * t2);

            /* Calculate easting(x) */
            x = N * Math.Cos(phi) * l
                + (N / 6.0 * Math.Pow(Math.Cos(phi), 3d) * l3coef * Math.Pow(l, 3d))
                + (N / 120.0 * Math.Pow(Math.Cos(phi), 5d) * l5coef * Math.Pow(l, 5d))
                + (N / 5040.0 * Math.Pow(Math.Cos(phi), 7d) * l7coef * Math.Pow(l, 7d));

            /* Calculate northing(y) */
            y = ArcLengthOfMeridian(phi)
                + (t / 2d * N * Math.Pow(Math.Cos(phi), 2d) * Math.Pow(l, 2d))
                + (t / 24d * N * Math.Pow(Math.Cos(phi), 4d) * l4coef * Math.Pow(l, 4d))
                + (t / 720d * N * Math.Pow(Math.Cos(phi), 6d) * l6coef * Math.Pow(l, 6d))
                + (t / 40320.0 * N * Math.Pow(Math.Cos(phi), 8d) * l8coef * Math.Pow(l, 8d));

        }

        /*
        * ArcLengthOfMeridian
        *
        * Computes the ellipsoidal distance from the equator to a point at a
        * given latitude.
        *
        * Reference: Hoffmann-Wellenhof, B., Lichtenegger, H., and Collins, J.,
        * GPS: Theory and Practice, 3rd ed.  New York: Springer-Verlag Wien, 1994.
        *
        * Inputs:
        *     phi - Latitude of the point, in radians.
        *
        * Globals:
        *     sm_a - Ellipsoid model major axis.
        *     sm_b - Ellipsoid model minor axis.
        *
        * Returns:
        *     The ellipsoidal distance of the point from the equator, in meters.
        *
        */
        private static double ArcLengthOfMeridian(double phi)
        {
            double alpha, beta, gamma, delta, epsilon, n;
            double result;

            /* Precalculate n */
            n = (sm_a - sm_b) / (sm_a + sm_b);

            /* Precalculate alpha */
            alpha = ((sm_a + sm_b) / 2d)
               * (1d + (Math.Pow(n, 2) / 4d) + (Math.Pow(n, 4) / 64d));

            /* Precalculate beta */
            beta = (-3d * n / 2d) + (9d * Math.Pow(n, 3) / 16d)
                + (-3d * Math.Pow(n, 5) / 32d);

            /* Precalculate gamma */
            gamma = (15d * Math.Pow(n, 2) / 16d)
                + (-15d * Math.Pow(n, 4) / 32d);

            /* Precalculate delta */
            delta = (-35d * Math.Pow(n, 3) / 48d)
                + (105d * Math.Pow(n, 5) / 256d);

            /* Precalculate epsilon */
            epsilon = (315d * Math.Pow(n, 4) / 512d);

            /* Now calculate the sum of the series and return */
            result = alpha
                * (phi + (beta * Math.Sin(2d * phi))
                + (gamma * Math.Sin(4d * phi))
                + (delta * Math.Sin(6d * phi))
                + (epsilon * Math.Sin(8d * phi)));

            return result;
        }

        /*
         * MapXYToLatLon
         *
         * Converts x and y coordinates in the Transverse Mercator projection to
         * a latitude/longitude pair.  Note that Transverse Mercator is not
         * the same as UTM; a scale factor is required to convert between them.
         *
         * Reference: Hoffmann-Wellenhof, B., Lichtenegger, H., and Collins, J.,
         * GPS: Theory and Practice, 3rd ed.  New York: Springer-Verlag Wien, 1994.
         *
         * Inputs:
         *    x - The easting of the point, in meters.
         *    y - The northing of the point, in meters.
         *    lambda0 - Longitude of the central meridian to be used, in radians.
         *
         * Outputs:
         *    dlat, dlon - The latitude and longitude in radians.
         */
        private static void MapXYToLatLon(double x, double y, double lambda0, ref double dlat, ref double dlon)
        {
            double phif, Nf, nuf2, ep2, tf, tf2, tf4, cf;
            double x1frac, x2frac, x3frac, x4frac, x5frac, x6frac, x7frac, x8frac;
            double x2poly, x3poly, x4poly, x5poly, x6poly, x7poly, x8poly;

            /* Get the value of phif, the footpoint latitude. */
            double ftpoint = FootpointLatitude(y);
            // The series is evaluated around the footpoint latitude phif, and every correction
            // term carries a power of x measured from the central meridian, so x = 0 returns phif
            // and lambda0 exactly.
            phif = ftpoint;

            /* Precalculate ep2 */
            ep2 = (Math.Pow(sm_a, 2d) - Math.Pow(sm_b, 2d))
                / Math.Pow(sm_b, 2d);

            /* Precalculate cos (phif) */
            cf = Math.Cos(phif);

            /* Precalculate nuf2 */
            nuf2 = ep2 * Math.Pow(Math.Cos(phif), 2d);

            /* Precalculate Nf and initialize Nfpow */
            Nf = Math.Pow(sm_a, 2d) / (sm_b * Math.Sqrt(1 + nuf2));
            double Nfpow = Nf;

            /* Precalculate tf */
            tf = Math.Tan(phif);
            tf2 = tf * tf;
            tf4 = tf2 * tf2;

            /* Precalculate fractional coefficients for x**n in the equations
                below to simplify the expressions for latitude and longitude. */
            x1frac = 1d / (Nfpow * cf);

            Nfpow *= Nf;   /* now equals Nf**2) */
            x2frac = tf / (2d * Nfpow);

            Nfpow *= Nf;   /* now equals Nf**3) */
            x3frac = 1d / (6d * Nfpow * cf);

            Nfpow *= Nf;   /* now equals Nf**4) */
            x4frac = tf / (24d * Nfpow);

            Nfpow *= Nf;   /* now equals Nf**5) */
            x5frac = 1d / (120d * Nfpow * cf);

            Nfpow *= Nf;   /* now equals Nf**6) */
            x6frac = tf / (720d * Nfpow);

            Nfpow *= Nf;   /* now equals Nf**7) */
            x7frac = 1d / (5040d * Nfpow * cf);

            Nfpow *= Nf;   /* now equals Nf**8) */
            x8frac = tf / (40320d * Nfpow);

            /* Precalculate polynomial coefficients for x**n.
             *   -- x**1 does not have a polynomial coefficient. */
            x2poly = -1d - nuf2;
            x3poly = -1d - 2d * tf2 - nuf2;
            x4poly = 5d + 3d * tf2 + 6d * nuf2 - 6d * tf2 * nuf2
                - 3d * (nuf2 * nuf2) - 9d * tf2 * (nuf2 * nuf2);
            x5poly = 5d + 28d * tf2 + 24d * tf4 + 6d * nuf2 + 8d * tf2 * nuf2;
            x6poly = -61d - 90d * tf2 - 45d * tf4 - 107d * nuf2
                + 162d * tf2 * nuf2;
            x7poly = -61d - 662d * tf2 - 1320d * tf4 - 720d * (tf4 * tf2);
            x8poly = 1385d + 3633d * tf2 + 4095d * tf4 + 1575 * (tf4 * tf2);

            /* Calculate latitude */
            dlat = phif + x2frac * x2poly * (x * x)
                + x4frac * x4poly * Math.Pow(x, 4)
                + x6frac * x6poly * Math.Pow(x, 6)
                + x8frac * x8poly * Math.Pow(x, 8);

            /* Calculate longitude */
            dlon = lambda0 + x1frac * x
                + x3frac * x3poly * Math.Pow(x, 3)
                + x5frac * x5poly * Math.Pow(x, 5)
                + x7frac * x7poly * Math.Pow(x, 7);

        }

        /// <summary>
        /// Builds an 8-byte request packet and returns it as a string; the three request builders
        /// differ only in byte 3. Byte 5 holds a placeholder until the checksum helper below
        /// replaces it, and the bytes become characters through Encoding.Default, the system's
        /// default code page.
        /// </summary>
        public static string GarminRequestTracks()
        {
            byte[] pvtData = new byte[8];
            pvtData[0] = 0x10; //DLE send
            pvtData[1] = 0x0A; //send
            pvtData[2] = 2; //Data size
            pvtData[3] = 6;  //PID_Command_Data
            pvtData[4] = 0; //Command_Id
            pvtData[5] = 6; //Checksum
            pvtData[6] = 0x10; //DLE send
            pvtData[7] = 0x03; //send
            byte pvtCheckSum = (byte)GarminCheckSum(pvtData);
            pvtData[5] = pvtCheckSum;

            //'Change the byte array pvtdata to a string since all commands are strings
            System.Text.Encoding enc = System.Text.Encoding.Default;
            string TempString = enc.GetString(pvtData);
            return TempString;
        }

        /// <summary>
        /// Same layout as the packet above, with byte 3 set differently.
        /// </summary>
        public static string GarminRequestPos()
        {
            byte[] pvtData = new byte[8];
            pvtData[0] = 0x10; //DLE send
            pvtData[1] = 0x0A; //send
            pvtData[2] = 2; //Data size
            pvtData[3] = 2;  //PID_Command_Data
            pvtData[4] = 0; //Command_Id
            pvtData[5] = 6; //Checksum
            pvtData[6] = 0x10; //DLE send
            pvtData[7] = 0x03; //send
            byte pvtCheckSum = (byte)GarminCheckSum(pvtData);
            pvtData[5] = pvtCheckSum;

            //'Change the byte array pvtdata to a string since all commands are strings
            System.Text.Encoding enc = System.Text.Encoding.Default;
            string TempString = enc.GetString(pvtData);
            return TempString;
        }

        /// <summary>
        /// Same layout as the packet above, with byte 3 set differently.
        /// </summary>
        public static string GarminRequestTime()
        {
            byte[] pvtData = new byte[8];
            pvtData[0] = 0x10; //DLE send
            pvtData[1] = 0x0A; //send
            pvtData[2] = 2; //Data size
            pvtData[3] = 5;  //PID_Command_Data
            pvtData[4] = 0; //Command_Id
            pvtData[5] = 6; //Checksum
            pvtData[6] = 0x10; //DLE send
            pvtData[7] = 0x03; //send
            byte pvtCheckSum = (byte)GarminCheckSum(pvtData);
            pvtData[5] = pvtCheckSum;

            //'Change the byte array pvtdata to a string since all commands are strings
            System.Text.Encoding enc = System.Text.Encoding.Default;
            string TempString = enc.GetString(pvtData);
            return TempString;
        }

        /// <summary>
        /// Sums bytes 1 up to Length - 4 (bytes 1 to 4 of the 8-byte packets, leaving out the lead
        /// byte, the checksum slot and the two trailing bytes) and returns the two's complement of
        /// the low byte. Example: bytes summing to 300 give 300 &amp; 255 = 44, 44 ^ 255 = 211,
        /// plus 1 = 212. A low byte of 0 yields 256, which becomes 0 when cast to byte.
        /// </summary>
        private static int GarminCheckSum(byte[] command)
        {
            //'This function just calculates the 2's compliment of the command as
            //'required by Garmin docs

            int chksum = 0;

            //'This is in here only for debugging purposes so I can see what the
            //'requesting command is

            int PID = command[command.Length - 3];
            for (int i = 1; i < (command.Length - 3); i++)
            {
                chksum = chksum + command[i];
            }
            chksum = chksum & 255;
            chksum = chksum ^ 255;
            chksum = chksum + 1;
            return chksum;
        }

        /// <summary>
        /// Holds a geographic position together with float x and y that the constructor sets to 0.
        /// </summary>
        public struct Dot
        {
            public Dot(double lat, double lon)
            {
                dlat = lat;
                dlon = lon;
                x = 0;
                y = 0;
            }
            public double dlat, dlon;
            public float x, y;
        }

        public struct Sat
        {
            public int prn;
            public int azi;
            public int elevation;
            public int db;
        }

    }
}
