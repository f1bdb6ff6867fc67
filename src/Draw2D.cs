// Draw2D: the drawing state of the map (recorded track, shapes, shape points, AB lines, equipment per track, view and colours).
using System;
using System.Collections;
using System.Drawing;

namespace ZALRERIX.GPS
{
    /// <summary>
    /// Runtime drawing state shared by the main window, JHGPS, shape and the map control
    /// (XNARender), which draws what is held here.
    /// </summary>
    public static class Draw2D
    {
        /// <summary>
        /// One AB line. AX/AY is point A (latitude, longitude), BX/BY point B and CX/CY the
        /// optional C point (0 when not set).
        /// </summary>
        public class ABLATLON
        {
            public double AX;
            public double AY;
            public double BX;
            public double BY;
            public double CX;
            public double CY;
            public double angle;
            public double distance;
            public string name;
            public int whicharray;

            public ABLATLON()
            {
                name = "";
            }

            /// <summary>
            /// The angle from A to B is computed here (JHGPS.angle, east 0, counter-clockwise), as
            /// callers read it straight after construction; distance is set by the caller.
            /// </summary>
            public ABLATLON(double AX, double AY, double BX, double BY, double CX, double CY, string name)
            {
                this.AX = AX;
                this.AY = AY;
                this.BX = BX;
                this.BY = BY;
                this.CX = CX;
                this.CY = CY;
                this.name = name;
                angle = JHGPS.angle(false, AX, AY, BX, BY);
            }
        }

        // Recorded track (gpspoint) and the index of the last stored point (-1 = none).
        public static ArrayList DrawGPSpoint = new ArrayList();
        public static int DrawGPSarraypos = -1;
        public static ArrayList DrawGPSScreenONpoint = new ArrayList();
        public static double DrawGPSScreenONpointLAT = 0;
        public static ArrayList DrawHandWand = new ArrayList();
        // Equipment (equipmentstruc) indexed by gpspoint.equipmentID.
        public static ArrayList DrawEquipment = new ArrayList();
        public static double equipmentwidthinmeter = 0;
        // Shapes (shape.shapeprops), shape points (shape.shapepoint) and texts placed on the map.
        public static ArrayList DrawShapes = new ArrayList();
        public static ArrayList DrawShapePoints = new ArrayList();
        public static ArrayList TextXYList = new ArrayList();

        // AB lines (ABLATLON) and the current A, B and C points.
        public static ArrayList ABpoints = new ArrayList();
        public static double AB_angle = 0;
        public static double AB_pointALat = 0;
        public static double AB_pointALon = 0;
        public static double AB_pointBLat = 0;
        public static double AB_pointBLon = 0;
        public static double AB_pointCLat = 0;
        public static double AB_pointCLon = 0;
        public static string AB_pointName = "";
        public static double CD_pointALat = 0;
        public static double CD_pointALon = 0;
        public static double CD_pointBLat = 0;
        public static double CD_pointBLon = 0;
        public static double CD_pointCLat = 0;
        public static double CD_pointCLon = 0;

        // Area and counters.
        public static double AcresinArea = 0;
        public static double AcresinAreaSET = 0;
        public static int Startposforareacalc = 0;
        public static int Endposforareacalc = 0;
        public static ushort lastNotenumber = 0;
        public static ushort ONCounter = 0;

        // Background data loaded before the own track.
        public static bool backgroundloaded = false;
        public static int backgroundlastindex = 0;

        // View: grid size in metres and grid cells across the map, reference point and rotation.
        public static int gridmeter = 10;
        public static int gridsplit = 10;
        public static int dusergrid = 0;
        public static double reflat = 0;
        public static double reflon = 0;
        public static int refx = 0;
        public static int refy = 0;
        public static int lastx = 0;
        public static int lasty = 0;
        public static double lastlat = 0;
        public static double lastlon = 0;
        public static float lastangle = 0;
        public static int rotationangle = 0;
        public static double rotationangle_radiant = 0;
        public static int rotationangle_MathCos = 1;
        public static int rotationangle_MathSin = 0;

        // Navigation bars and other state.
        public static int navbarfields = 0;
        public static int headingbarfields = 0;
        public static bool initnavbar = true;
        public static bool redrawing = false;
        public static bool siminstructions = false;
        public static string sLine = "";
        public static string sLogFile = "";

        // Colours: the current draw colour number and the pen colours.
        public static byte lastdrawcolor = 0;
        public static Color pencolor = Color.BlueViolet;
        public static Color penlinecolor = Color.Black;

        /// <summary>
        /// Colour numbers of products/sections (equipment colboom1..10, the hand-wand colours 0..4,
        /// rate colours 0..9, 12 for spot spraying). Numbers of 200 and above are background data
        /// (200 added to the colour); numbers outside the table give gray.
        /// </summary>
        private static readonly Color[] palette = new Color[]
        {
            Color.BlueViolet, Color.Blue, Color.DarkOrange, Color.Green, Color.Red,
            Color.Yellow, Color.Cyan, Color.Magenta, Color.Brown, Color.DarkKhaki,
            Color.Olive, Color.Teal, Color.LimeGreen
        };

        public static Color getColorbyNo(byte no)
        {
            int n = no;
            if (n >= 200) n -= 200;
            if (n < palette.Length) return palette[n];
            return Color.Gray;
        }

        /// <summary>Sets the current draw colour number and returns its colour.</summary>
        public static Color setdrawcolor(int no)
        {
            setfillcolor(no);
            return pencolor;
        }

        /// <summary>Sets the current draw/fill colour number and the pen colour.</summary>
        public static void setfillcolor(int no)
        {
            lastdrawcolor = (byte)no;
            pencolor = getColorbyNo(lastdrawcolor);
        }

        /// <summary>Colour number of a palette colour (alpha ignored), 0 when not in the palette.</summary>
        public static int getfillcolor(Color c)
        {
            for (int i = 0; i < palette.Length; i++)
            {
                if (palette[i].R == c.R && palette[i].G == c.G && palette[i].B == c.B)
                    return i;
            }
            return 0;
        }

        /// <summary>
        /// Removes the shape points of the own field; with all set, the background points
        /// (nbackground > 0) go too.
        /// </summary>
        public static void ClearShapePoints(bool all)
        {
            if (all)
            {
                DrawShapePoints.Clear();
                return;
            }
            for (int i = DrawShapePoints.Count - 1; i >= 0; i--)
            {
                if (((shape.shapepoint)DrawShapePoints[i]).nbackground == 0)
                    DrawShapePoints.RemoveAt(i);
            }
        }

        /// <summary>Resets the navigation and heading bars to the centre (no deviation).</summary>
        public static void setnavbarfields()
        {
            navbarfields = 0;
            headingbarfields = 0;
            initnavbar = true;
        }
    }
}
