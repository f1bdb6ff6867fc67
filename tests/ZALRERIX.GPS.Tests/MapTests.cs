// Tests of the map: a track in Draw2D drawn by XNARender, and the screen/lat-lon conversion.
using System;
using System.Drawing;
using System.IO;
using Xunit;
using ZALRERIX.GPS;

namespace ZALRERIX.GPS.Tests
{
    /// <summary>
    /// These tests don't derive from ProgramStateTest; NewMap resets the drawing state they use.
    /// </summary>
    public class MapTests
    {
        private const double HomeLat = 52.0;
        private const double HomeLon = 5.0;

        // 400 x 400 control at 1 pixel per metre (20 m grid, 20 cells across, metres), home at the centre.
        private static XNARender NewMap()
        {
            Setup.squares = 1;
            Draw2D.gridmeter = 20;
            Draw2D.gridsplit = 20;
            JHGPS.currentlat = 0;
            JHGPS.currentlon = 0;
            // All drawing lists are emptied so that points, shapes or equipment from an earlier
            // test don't show up in the saved image.
            Draw2D.DrawGPSpoint.Clear();
            Draw2D.DrawHandWand.Clear();
            Draw2D.DrawEquipment.Clear();
            Draw2D.DrawShapes.Clear();
            Draw2D.DrawShapePoints.Clear();
            Draw2D.TextXYList.Clear();
            Draw2D.ABpoints.Clear();
            XNARender map = new XNARender();
            map.Size = new Size(400, 400);
            map.sethomelatlon(HomeLat, HomeLon, 0f, false);
            return map;
        }

        // Stores a track going east from home, 0..40 m in 5 m steps, equipment on, 30 ft wide.
        private static void StoreTrackEast(XNARender map, byte boom18, short equipmentID, byte boom28 = 0)
        {
            // Nine points, at 0, 5, …, 40 m.
            for (int m = 0; m <= 40; m += 5)
            {
                double lat = 0, lon = 0;
                // At 1 pixel per metre, x = 200 + m lies m metres east of the centre, and y = 200
                // keeps home's latitude.
                map.getlatlon(200 + m, 200, ref lat, ref lon);
                gpspoint p = new gpspoint(lat, lon, 0f, DateTime.Now);
                p.equiponoff = 1;
                p.equipsize = 30;
                p.boom18 = boom18;
                p.boom28 = boom28;
                p.equipmentID = equipmentID;
                p.color = 0;
                Draw2D.DrawGPSpoint.Add(p);
                // After each add, the current position points at the last stored point.
                Draw2D.DrawGPSarraypos = Draw2D.DrawGPSpoint.Count - 1;
            }
        }

        /// <summary>
        /// The file is loaded into a copy inside using, because a Bitmap made from a file keeps it
        /// locked; the original is disposed so File.Delete can run.
        /// </summary>
        internal static Bitmap SaveAndLoad(XNARender map)
        {
            string file = Path.Combine(Path.GetTempPath(), "maptest" + Guid.NewGuid().ToString("N") + ".png");
            map.saveimage(file);
            Bitmap bmp;
            using (Bitmap b = new Bitmap(file))
                bmp = new Bitmap(b);
            File.Delete(file);
            return bmp;
        }

        [Fact]
        public void SavedImageShowsCoverageOnTrackAndBackgroundElsewhere()
        {
            XNARender map = NewMap();
            // 0xff switches all sections on; -1 stores no equipment index.
            StoreTrackEast(map, 0xff, -1);
            using (Bitmap bmp = SaveAndLoad(map))
            {
                Assert.Equal(Draw2D.getColorbyNo(0).ToArgb(), bmp.GetPixel(225, 200).ToArgb());
                // 30 ft is about 9.14 m, a half width of about 4.57 m. So pixel y 170, 30 m north
                // of the track, must stay background, while (225, 200) lies on the track.
                Assert.Equal(map.BackColor.ToArgb(), bmp.GetPixel(225, 170).ToArgb());
            }
        }

        [Fact]
        public void SectionsOffLeaveTheirStripsUncoveredAndSectionTenIsDrawn()
        {
            XNARender map = NewMap();
            // Ten sections of 120 inches (3.05 m); only section 1, the leftmost (north of the eastward track), and
            // section 10 (boom28), the rightmost, are on.
            equipmentstruc eq = new equipmentstruc("test", 100, 100, "spray", 120, 120, 120, 120, 120, 120, 120, 120, 120, 120);
            // Ten sections of 3.048 m make 30.48 m, a half width of 15.24 m. Section 1 spans y ≈
            // 184.8 to 187.8, section 2 reaches y 189, and section 10 spans y ≈ 212.2 to 215.2.
            eq.nobooms = 10;
            Draw2D.DrawEquipment.Add(eq);
            // Equipment ID 0 is the entry just added to the emptied list. 0x01 is section 1's bit;
            // 0x02 in boom28 is the bit for section 10.
            StoreTrackEast(map, 0x01, 0, 0x02);
            using (Bitmap bmp = SaveAndLoad(map))
            {
                Assert.Equal(Draw2D.getColorbyNo(0).ToArgb(), bmp.GetPixel(225, 186).ToArgb());
                Assert.Equal(map.BackColor.ToArgb(), bmp.GetPixel(225, 189).ToArgb());
                Assert.Equal(Draw2D.getColorbyNo(0).ToArgb(), bmp.GetPixel(225, 214).ToArgb());
            }
        }

        [Fact]
        public void GetlatlonReturnsHomeAtCentreAnd100mEast()
        {
            XNARender map = NewMap();
            double lat = 0, lon = 0;
            map.getlatlon(200, 200, ref lat, ref lon);
            Assert.Equal(HomeLat, lat, 9);
            Assert.Equal(HomeLon, lon, 9);

            // 100 pixels right is 100 m east: the latitude stays the same, and the distance back
            // to home is 100 m to three decimals.
            map.getlatlon(300, 200, ref lat, ref lon);
            Assert.Equal(HomeLat, lat, 9);
            Assert.True(lon > HomeLon);
            Assert.Equal(100.0, JHGPS.distance(HomeLat, HomeLon, lat, lon), 3);
        }
    }
}
