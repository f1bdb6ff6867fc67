// XNARender: the main window's map control (frmmain.xnactl), drawing Draw2D's state with System.Drawing.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Buffer;
using NetTopologySuite.Operation.OverlayNG;
using Point = System.Drawing.Point; // not NetTopologySuite's

namespace ZALRERIX.GPS
{
    /// <summary>
    /// Map control. Everything is drawn in OnPaint from Draw2D (track, shapes, shape points, AB
    /// lines), network (other machines' tracks) and JHGPS (current position and heading). Map
    /// coordinates are metres east/north of the home point; the view is centred on the current
    /// position (the home point before the first fix), shows Draw2D.gridmeter * Draw2D.gridsplit
    /// metres across and is turned by the camera rotation.
    /// </summary>
    public class XNARender : Control
    {
        /// <summary>One AB line of the render list, end points in degrees.</summary>
        public class ABXY
        {
            public double ALAT;
            public double ALON;
            public double BLAT;
            public double BLON;
        }

        // Metres per degree of latitude, as used by JHGPS (69.09 miles of 1609.344 m).
        private const double MPERDEG = 69.09 * 1609.344;

        // 53.474133 marks "home not yet set" for the network reader.
        public double homelat = 53.474133;
        public double homelon = 0;
        public double coshomelat = Math.Cos(53.474133 / 57.295779513);
        public ArrayList ABXYpoints = new ArrayList();
        public int CurrentActiveABLine = 0;
        public int CurrentClosestABLine = 0;
        public float balloonstringlength = 0;
        public int cpAreaLineIndex = 0;
        public int cpPolyAreaIndex = 0;
        public string Msg1 = "";
        public bool DisplayMsg1 = false;
        public bool DisplayMsg2 = false;
        public string speed = "";
        public string xnaYield = "";
        public string xnaMoisture = "";
        public string xnaFuel = "";
        public int TankHeight = 100;
        public int TankStartY = 0;

        private float camx = 0;
        private float camy = 0;
        private float camrotation = 0;
        private bool showABlines = true;
        private ArrayList[] netdata = new ArrayList[network.ngps.Length];

        public XNARender()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
        }

        #region coordinates
        /// <summary>Sets the home point (origin of the map coordinates); alt is not used in 2D.</summary>
        public void sethomelatlon(double lat, double lon, float alt, bool redraw)
        {
            homelat = lat;
            homelon = lon;
            coshomelat = Math.Cos(lat / 57.295779513);
            Invalidate();
        }

        // Pixels per metre: the view is gridmeter * gridsplit units across (yards unless Setup.squares is 1).
        private double ppm()
        {
            double across = Draw2D.gridmeter * Draw2D.gridsplit * (Setup.squares == 1 ? 1.0 : 0.9144);
            return Width / across;
        }

        // Map position (metres east, north of home) shown at the centre of the control.
        private void centre(out double e, out double n)
        {
            double lat = homelat;
            double lon = homelon;
            if (JHGPS.currentlat != 0 || JHGPS.currentlon != 0)
            {
                lat = JHGPS.currentlat;
                lon = JHGPS.currentlon;
            }
            e = (lon - homelon) * coshomelat * MPERDEG + camx;
            n = (lat - homelat) * MPERDEG + camy;
        }

        private PointF toscreen(double lat, double lon)
        {
            double ce, cn;
            centre(out ce, out cn);
            double e = (lon - homelon) * coshomelat * MPERDEG - ce;
            double n = (lat - homelat) * MPERDEG - cn;
            double a = camrotation / 57.295779513;
            double x = e * Math.Cos(a) - n * Math.Sin(a);
            double y = e * Math.Sin(a) + n * Math.Cos(a);
            double p = ppm();
            return new PointF((float)(Width / 2.0 + x * p), (float)(Height / 2.0 - y * p));
        }

        /// <summary>Latitude and longitude at the screen position x, y of the control.</summary>
        public void getlatlon(int x, int y, ref double lat, ref double lon)
        {
            double p = ppm();
            double sx = (x - Width / 2.0) / p;
            double sy = (Height / 2.0 - y) / p;
            double a = camrotation / 57.295779513;
            double ce, cn;
            centre(out ce, out cn);
            double e = sx * Math.Cos(a) + sy * Math.Sin(a) + ce;
            double n = -sx * Math.Sin(a) + sy * Math.Cos(a) + cn;
            lat = homelat + n / MPERDEG;
            lon = homelon + e / (MPERDEG * coshomelat);
        }

        /// <summary>Moves the camera by x/y metres from the current position, rotation turns the map (degrees); height and tilt have no meaning in 2D.</summary>
        public void MoveCamera(float x, float y, float z, float rotation, float tilt)
        {
            camx = x;
            camy = y;
            camrotation = rotation;
            Invalidate();
        }

        /// <summary>Moves the camera so that lat, lon is shown at the centre of the control.</summary>
        public void centreon(double lat, double lon)
        {
            camx = 0;
            camy = 0;
            double ce, cn;
            centre(out ce, out cn);
            camx = (float)((lon - homelon) * coshomelat * MPERDEG - ce);
            camy = (float)((lat - homelat) * MPERDEG - cn);
            Invalidate();
        }

        /// <summary>Redraws the grid for Draw2D.gridmeter; height is the camera height of a 3D view, unused in 2D.</summary>
        public void grid_init(int height)
        {
            Invalidate();
        }
        #endregion

        #region content
        /// <summary>Clears the render state: with all the AB render list and the texts on screen, with shapes the shape points too.</summary>
        public void clear(bool all, bool shapes)
        {
            if (all)
            {
                ABXYpoints.Clear();
                CurrentActiveABLine = 0;
                CurrentClosestABLine = 0;
                Draw2D.TextXYList.Clear();
                DisplayMsg1 = false;
                Msg1 = "";
            }
            if (shapes) Draw2D.ClearShapePoints(false);
            Invalidate();
        }

        /// <summary>The track is drawn from Draw2D.DrawGPSpoint at every paint, so loading only redraws.</summary>
        public void loadOldMap(int start, int end, bool redraw)
        {
            Invalidate();
        }

        public void DrawShapes()
        {
            Invalidate();
        }

        /// <summary>
        /// Puts the outline of the covered area into Draw2D.DrawShapes in place of the shapes
        /// there, and its area in acres into Draw2D.AcresinArea: the own track (no background
        /// points) where the equipment was on, as drawtrack draws it, at the point's width, or
        /// with sections each group of neighbouring sections that were on at its place. Every
        /// polygon is a shape with the area inside its outline, followed by its holes with a
        /// negative area.
        /// </summary>
        public void CreateShape()
        {
            Draw2D.DrawShapes.Clear();
            ArrayList track = Draw2D.DrawGPSpoint;
            ArrayList strips = new ArrayList();
            GeometryFactory gf = new GeometryFactory();
            BufferParameters bp = new BufferParameters();
            bp.EndCapStyle = EndCapStyle.Flat;
            double lat0 = track.Count > 0 ? ((gpspoint)track[0]).latitude : homelat;
            double lon0 = track.Count > 0 ? ((gpspoint)track[0]).longitude : homelon;
            double xscale = Math.Cos(lat0 / 57.295779513) * MPERDEG;
            // A stretch: consecutive on steps whose points have the same width and sections.
            ArrayList stretch = new ArrayList();
            gpspoint first = new gpspoint();
            for (int i = 1; i <= track.Count; i++)
            {
                gpspoint a = (gpspoint)track[i - 1];
                gpspoint b = i < track.Count ? (gpspoint)track[i] : a;
                bool on = i < track.Count && b.equiponoff != 0 && b.color < 200 && a.line != "N"
                    && JHGPS.distance(a.latitude, a.longitude, b.latitude, b.longitude) < 50;
                bool same = on && stretch.Count > 0 && b.equipsize == first.equipsize && b.boom18 == first.boom18
                    && b.boom28 == first.boom28 && b.equipmentID == first.equipmentID;
                if (!same && stretch.Count > 1)
                {
                    LineString line = gf.CreateLineString((Coordinate[])stretch.ToArray(typeof(Coordinate)));
                    foreach (double[] block in coverblocks(first))
                        strips.Add((block[0] == 0 ? line : OffsetCurve.GetCurve(line, block[0])).Buffer(block[1] / 2, bp));
                }
                if (!same) stretch.Clear();
                if (!on) continue;
                if (stretch.Count == 0)
                {
                    first = b;
                    stretch.Add(new Coordinate((a.longitude - lon0) * xscale, (a.latitude - lat0) * MPERDEG));
                }
                stretch.Add(new Coordinate((b.longitude - lon0) * xscale, (b.latitude - lat0) * MPERDEG));
            }
            Geometry cover = strips.Count > 0 ? OverlayNGRobust.Union((Geometry[])strips.ToArray(typeof(Geometry))) : gf.CreatePolygon();
            double acres = 0;
            for (int i = 0; i < cover.NumGeometries; i++)
            {
                Polygon poly = cover.GetGeometryN(i) as Polygon;
                if (poly == null || poly.IsEmpty) continue;
                acres += addcovershape(gf, poly.Shell, 1, lat0, lon0, xscale);
                foreach (LinearRing hole in poly.Holes)
                    acres += addcovershape(gf, hole, -1, lat0, lon0, xscale);
            }
            if (acres > 0) Draw2D.AcresinArea = acres;
            Invalidate();
        }

        // Strips of the point's coverage as { offset left of the track, width } in metres: the
        // whole width (equipsize in feet), or each group of neighbouring sections that are on
        // (boom18/boom28 bits, section widths in inches) when its equipment has several.
        private static ArrayList coverblocks(gpspoint b)
        {
            ArrayList blocks = new ArrayList();
            equipmentstruc eq = new equipmentstruc();
            if (b.equipmentID >= 0 && b.equipmentID < Draw2D.DrawEquipment.Count) eq = (equipmentstruc)Draw2D.DrawEquipment[b.equipmentID];
            if (eq.nobooms <= 1 || eq.boom1 + eq.boom2 <= 0)
            {
                blocks.Add(new double[] { 0, b.equipsize * 0.3048 });
                return blocks;
            }
            float[] booms = new float[] { eq.boom1, eq.boom2, eq.boom3, eq.boom4, eq.boom5, eq.boom6, eq.boom7, eq.boom8, eq.boom9, eq.boom10 };
            int n = Math.Min((int)eq.nobooms, 10);
            double total = 0;
            for (int k = 0; k < n; k++) total += booms[k] * 0.0254;
            double from = total / 2;
            double left = 0;
            double width = 0;
            for (int k = 0; k < n; k++)
            {
                bool on = ((b.boom18 | b.boom28 << 8) & (1 << k)) != 0;
                if (on && width == 0) left = from;
                if (on) width += booms[k] * 0.0254;
                if ((!on || k == n - 1) && width > 0)
                {
                    blocks.Add(new double[] { left - width / 2, width });
                    width = 0;
                }
                from -= booms[k] * 0.0254;
            }
            return blocks;
        }

        // One ring of the coverage (metres east/north of lat0, lon0) as a polygon shape, its acres
        // negative (sign -1) for a hole; as for a driven boundary, none of 0.05 acres or less.
        // Returns the acres added.
        private static double addcovershape(GeometryFactory gf, LinearRing ring, int sign, double lat0, double lon0, double xscale)
        {
            double acres = sign * gf.CreatePolygon(ring).Area * 0.00024710538;
            if (Math.Abs(acres) <= 0.05) return 0;
            shape.shapeprops sp = new shape.shapeprops(acres);
            foreach (Coordinate c in ring.Coordinates)
                sp.dlatlon.Add(new shape.latlon(lat0 + c.Y / MPERDEG, lon0 + c.X / xscale));
            Coordinate mid = gf.CreatePolygon(ring).InteriorPoint.Coordinate;
            sp.dmidlat = lat0 + mid.Y / MPERDEG;
            sp.dmidlon = lon0 + mid.X / xscale;
            sp.sID = Draw2D.DrawShapes.Count.ToString();
            Draw2D.DrawShapes.Add(sp);
            return acres;
        }

        public void SetHandWandData()
        {
            Invalidate();
        }

        public void MaptoVideocard(bool wait)
        {
            Invalidate();
        }

        /// <summary>Takes the network points from .. to of machine npos into the map.</summary>
        public void updateBATCHNetcontent(int npos, int from, int to, bool log)
        {
            if (netdata[npos] == null) netdata[npos] = new ArrayList();
            ArrayList src = network.ngps[npos].gpsarray;
            for (int i = Math.Max(from, 0); i <= to && i < src.Count; i++)
                netdata[npos].Add(src[i]);
            if (log) error.log("updateBATCHNetcontent " + npos.ToString() + " " + from.ToString() + "-" + to.ToString());
        }

        public void clearNetdata()
        {
            for (int i = 0; i < netdata.Length; i++)
                if (netdata[i] != null) netdata[i].Clear();
            Invalidate();
        }

        /// <summary>
        /// Builds the AB render list from Draw2D.ABpoints (or the current A/B points when the list
        /// is empty); active >= 0 selects the active line, -1 selects the current AB line.
        /// </summary>
        public void ABline(bool show, int active)
        {
            showABlines = show;
            ABXYpoints.Clear();
            int current = -1;
            for (int i = 0; i < Draw2D.ABpoints.Count; i++)
            {
                Draw2D.ABLATLON l = (Draw2D.ABLATLON)Draw2D.ABpoints[i];
                addab(l.AX, l.AY, l.BX, l.BY);
                if (l.AX == Draw2D.AB_pointALat && l.AY == Draw2D.AB_pointALon && l.BX == Draw2D.AB_pointBLat && l.BY == Draw2D.AB_pointBLon)
                    current = i;
            }
            if (ABXYpoints.Count == 0 && Draw2D.AB_pointALat != 0 && Draw2D.AB_pointBLat != 0)
            {
                addab(Draw2D.AB_pointALat, Draw2D.AB_pointALon, Draw2D.AB_pointBLat, Draw2D.AB_pointBLon);
                current = 0;
            }
            if (active < 0) active = current < 0 ? ABXYpoints.Count - 1 : current;
            CurrentActiveABLine = Math.Max(0, Math.Min(active, ABXYpoints.Count - 1));
            setclosest();
            Invalidate();
        }

        private void addab(double alat, double alon, double blat, double blon)
        {
            ABXY ab = new ABXY();
            ab.ALAT = alat;
            ab.ALON = alon;
            ab.BLAT = blat;
            ab.BLON = blon;
            ABXYpoints.Add(ab);
        }

        // CurrentClosestABLine: 1-based number of the line nearest the current position (0 = none).
        private void setclosest()
        {
            CurrentClosestABLine = 0;
            double best = double.MaxValue;
            for (int i = 0; i < ABXYpoints.Count; i++)
            {
                ABXY ab = (ABXY)ABXYpoints[i];
                double d = Math.Abs(JHGPS.dist_Point_To_Line(JHGPS.currentlon * coshomelat, JHGPS.currentlat,
                    ab.ALON * coshomelat, ab.ALAT, ab.BLON * coshomelat, ab.BLAT));
                if (d < best)
                {
                    best = d;
                    CurrentClosestABLine = i + 1;
                }
            }
        }

        /// <summary>Makes the next line of the render list the active AB line.</summary>
        public void SetActiveABLine()
        {
            if (ABXYpoints.Count == 0) return;
            CurrentActiveABLine = (CurrentActiveABLine + 1) % ABXYpoints.Count;
            ABXY ab = (ABXY)ABXYpoints[CurrentActiveABLine];
            Draw2D.AB_pointALat = ab.ALAT;
            Draw2D.AB_pointALon = ab.ALON;
            Draw2D.AB_pointBLat = ab.BLAT;
            Draw2D.AB_pointBLon = ab.BLON;
            if (CurrentActiveABLine < Draw2D.ABpoints.Count)
                Draw2D.AB_pointName = ((Draw2D.ABLATLON)Draw2D.ABpoints[CurrentActiveABLine]).name;
            setclosest();
            Invalidate();
        }

        /// <summary>
        /// Reports the active AB line for the AgIO autosteer link. No AgIO transport exists in the
        /// program, so the line is written to the log.
        /// </summary>
        public void SendABLineInfo()
        {
            if (CurrentActiveABLine < ABXYpoints.Count)
            {
                ABXY ab = (ABXY)ABXYpoints[CurrentActiveABLine];
                error.log("SendABLineInfo " + ab.ALAT.ToString(System.Globalization.CultureInfo.InvariantCulture) + ","
                    + ab.ALON.ToString(System.Globalization.CultureInfo.InvariantCulture) + ","
                    + ab.BLAT.ToString(System.Globalization.CultureInfo.InvariantCulture) + ","
                    + ab.BLON.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        /// <summary>Places text at screen position x, y; it stays at that map position and is printed with the map.</summary>
        public void printon(int x, int y, string text)
        {
            double lat = 0;
            double lon = 0;
            getlatlon(x, y, ref lat, ref lon);
            shape.shapepoint sp = new shape.shapepoint(lat, lon);
            sp.Info = text;
            Draw2D.TextXYList.Add(sp);
        }

        public void close()
        {
            clearNetdata();
            Dispose();
        }
        #endregion

        #region output
        /// <summary>Prints the map with the title on the default printer; a failure, such as no printer, is logged.</summary>
        public void print(string title)
        {
            PrintDocument pd = new PrintDocument();
            pd.DocumentName = title;
            pd.PrintPage += delegate (object sender, PrintPageEventArgs e)
            {
                Rectangle m = e.MarginBounds;
                e.Graphics.DrawString(title, Font, Brushes.Black, m.Left, m.Top);
                float top = m.Top + Font.Height + 4;
                float sc = Math.Min(m.Width / (float)Width, (m.Bottom - top) / Height);
                e.Graphics.TranslateTransform(m.Left, top);
                e.Graphics.ScaleTransform(sc, sc);
                e.Graphics.SetClip(new Rectangle(0, 0, Width, Height));
                e.Graphics.Clear(BackColor);
                drawmap(e.Graphics);
            };
            try
            {
                pd.Print();
            }
            catch (Exception ex)
            {
                error.log(ex.ToString() + "\n" + ex.StackTrace);
            }
        }

        /// <summary>Saves the map as drawn on screen; the format follows the extension (jpg when unknown).</summary>
        public void saveimage(string filename)
        {
            ImageFormat f = ImageFormat.Jpeg;
            string ext = Path.GetExtension(filename).ToLowerInvariant();
            if (ext == ".png") f = ImageFormat.Png;
            else if (ext == ".bmp") f = ImageFormat.Bmp;
            else if (ext == ".gif") f = ImageFormat.Gif;
            using (Bitmap bmp = new Bitmap(Width, Height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(BackColor);
                    drawmap(g);
                }
                bmp.Save(filename, f);
            }
        }
        #endregion

        #region drawing
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            drawmap(e.Graphics);
        }

        private void drawmap(Graphics g)
        {
            double p = ppm();
            drawgrid(g, p);
            for (int i = 0; i < Draw2D.DrawShapes.Count; i++)
                drawshape(g, (shape.shapeprops)Draw2D.DrawShapes[i]);
            for (int i = 0; i < netdata.Length; i++)
                if (netdata[i] != null) drawtrack(g, netdata[i], p, Color.FromArgb(127, Color.Purple));
            drawtrack(g, Draw2D.DrawGPSpoint, p, Color.Empty);
            drawtrack(g, Draw2D.DrawHandWand, p, Color.Empty);
            if (showABlines)
            {
                for (int i = 0; i < ABXYpoints.Count; i++)
                {
                    ABXY ab = (ABXY)ABXYpoints[i];
                    float w = i == CurrentActiveABLine ? Math.Max(2f, (float)Setup.ABlinewidth) : 1f;
                    using (Pen pen = new Pen(i == CurrentActiveABLine ? Color.Blue : Color.SteelBlue, w))
                    {
                        // Extended 5 km beyond A and B.
                        double dlat = ab.BLAT - ab.ALAT;
                        double dlon = ab.BLON - ab.ALON;
                        double len = Math.Sqrt(dlat * dlat * MPERDEG * MPERDEG + dlon * dlon * coshomelat * coshomelat * MPERDEG * MPERDEG);
                        double k = len > 0 ? 5000 / len : 0;
                        g.DrawLine(pen, toscreen(ab.ALAT - dlat * k, ab.ALON - dlon * k), toscreen(ab.BLAT + dlat * k, ab.BLON + dlon * k));
                    }
                }
            }
            for (int i = 0; i < Draw2D.DrawShapePoints.Count; i++)
            {
                shape.shapepoint sp = (shape.shapepoint)Draw2D.DrawShapePoints[i];
                PointF s = toscreen(sp.dlat, sp.dlon);
                g.FillEllipse(sp.nbackground > 0 ? Brushes.Gray : Brushes.DarkRed, s.X - 3, s.Y - 3, 6, 6);
                if (!string.IsNullOrEmpty(sp.Ident)) g.DrawString(sp.Ident, Font, Brushes.Black, s.X + 4, s.Y - 4);
            }
            for (int i = 0; i < Draw2D.TextXYList.Count; i++)
            {
                shape.shapepoint sp = (shape.shapepoint)Draw2D.TextXYList[i];
                PointF s = toscreen(sp.dlat, sp.dlon);
                g.DrawString(sp.Info, Font, Brushes.Black, s.X, s.Y);
            }
            drawnavline(g);
            drawposition(g);
            drawtexts(g);
        }

        /// <summary>
        /// The line from the current position to the navigate-to target (Setup.NAVLineLat/Lon) with
        /// its distance; within NAVLineTurnOFFDistance of the target the target is dropped.
        /// </summary>
        private void drawnavline(Graphics g)
        {
            if ((Setup.NAVLineLat == 0 && Setup.NAVLineLon == 0) || (JHGPS.currentlat == 0 && JHGPS.currentlon == 0)) return;
            double d = JHGPS.distance(JHGPS.currentlat, JHGPS.currentlon, Setup.NAVLineLat, Setup.NAVLineLon);
            if (d <= Setup.NAVLineTurnOFFDistance)
            {
                Setup.NAVLineLat = 0;
                Setup.NAVLineLon = 0;
                return;
            }
            PointF a = toscreen(JHGPS.currentlat, JHGPS.currentlon);
            PointF b = toscreen(Setup.NAVLineLat, Setup.NAVLineLon);
            using (Pen pen = new Pen(Color.Magenta, 2))
                g.DrawLine(pen, a, b);
            string text = Setup.speed == "km/h" ? d.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " m"
                : (d / 0.3048).ToString("0", System.Globalization.CultureInfo.InvariantCulture) + " '";
            // Written beside the line, 60 pixels from the current position or half-way when shorter.
            double len = Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y));
            float k = (float)Math.Min(0.5, 60 / Math.Max(len, 1));
            g.DrawString(text, Font, Brushes.Black, a.X + (b.X - a.X) * k + 4, a.Y + (b.Y - a.Y) * k - Font.Height - 2);
        }

        // Grid lines every gridmeter units through the home point.
        private void drawgrid(Graphics g, double p)
        {
            double step = Draw2D.gridmeter * (Setup.squares == 1 ? 1.0 : 0.9144);
            if (step * p < 4) return;
            double ce, cn;
            centre(out ce, out cn);
            double r = Math.Sqrt((double)Width * Width + (double)Height * Height) / p / 2;
            using (Pen pen = new Pen(Color.Gainsboro, 1))
            {
                for (double v = Math.Floor((ce - r) / step) * step; v <= ce + r; v += step)
                    g.DrawLine(pen, meters(v, cn - r), meters(v, cn + r));
                for (double v = Math.Floor((cn - r) / step) * step; v <= cn + r; v += step)
                    g.DrawLine(pen, meters(ce - r, v), meters(ce + r, v));
            }
        }

        private PointF meters(double e, double n)
        {
            return toscreen(homelat + n / MPERDEG, homelon + e / (MPERDEG * coshomelat));
        }

        /// <summary>
        /// Draws a track: where the equipment was on, the coverage in its colour, as coverblocks splits
        /// it (the point's width, or its groups of sections that are on); where it was off, a thin
        /// line. Steps of 50 m or more and steps after an "N" (end of stroke) point are not joined.
        /// A set oncolor replaces the point colours (network tracks).
        /// </summary>
        private void drawtrack(Graphics g, ArrayList track, double p, Color oncolor)
        {
            for (int i = 1; i < track.Count; i++)
            {
                gpspoint a = (gpspoint)track[i - 1];
                gpspoint b = (gpspoint)track[i];
                if (a.line == "N" || JHGPS.distance(a.latitude, a.longitude, b.latitude, b.longitude) >= 50) continue;
                PointF s0 = toscreen(a.latitude, a.longitude);
                PointF s1 = toscreen(b.latitude, b.longitude);
                if (b.equiponoff == 0)
                {
                    g.DrawLine(Pens.DarkGray, s0, s1);
                    continue;
                }
                Color c = oncolor.IsEmpty ? Draw2D.getColorbyNo(b.color) : oncolor;
                if (b.color >= 200) c = Color.FromArgb(100, c);
                float dx = s1.X - s0.X;
                float dy = s1.Y - s0.Y;
                float len = (float)Math.Sqrt(dx * dx + dy * dy);
                // Unit normal to the left of the direction of travel, in screen coordinates.
                float lx = len > 0 ? dy / len : 0;
                float ly = len > 0 ? -dx / len : 0;
                foreach (double[] block in coverblocks(b))
                {
                    float o = (float)(block[0] * p);
                    using (Pen pen = new Pen(c, Math.Max(1f, (float)(block[1] * p))))
                        g.DrawLine(pen, s0.X + lx * o, s0.Y + ly * o, s1.X + lx * o, s1.Y + ly * o);
                }
            }
        }

        private void drawshape(Graphics g, shape.shapeprops sp)
        {
            if (sp.dlatlon == null || sp.dlatlon.Count == 0) return;
            if (sp.dlatlon.Count == 1)
            {
                shape.latlon l = (shape.latlon)sp.dlatlon[0];
                PointF s = toscreen(l.dlat, l.dlon);
                using (Brush br = new SolidBrush(sp.LineColor))
                    g.FillEllipse(br, s.X - 3, s.Y - 3, 6, 6);
                return;
            }
            using (GraphicsPath path = new GraphicsPath())
            {
                ArrayList pts = new ArrayList();
                for (int i = 0; i <= sp.dlatlon.Count; i++)
                {
                    bool newpart = i == sp.dlatlon.Count || (i > 0 && sp.partstart != null && sp.partstart.Contains(i));
                    if (newpart && pts.Count > 1)
                    {
                        PointF[] a = (PointF[])pts.ToArray(typeof(PointF));
                        if (sp.FillColor.A > 0) path.AddPolygon(a);
                        else path.AddLines(a);
                        path.StartFigure();
                    }
                    if (newpart) pts.Clear();
                    if (i < sp.dlatlon.Count)
                    {
                        shape.latlon l = (shape.latlon)sp.dlatlon[i];
                        pts.Add(toscreen(l.dlat, l.dlon));
                    }
                }
                if (sp.FillColor.A > 0)
                {
                    using (Brush br = new SolidBrush(Color.FromArgb(Math.Max(0, Math.Min(255, sp.FillContrast * 255 / 100)), sp.FillColor)))
                        g.FillPath(br, path);
                }
                using (Pen pen = new Pen(sp.LineColor, Math.Max(1f, sp.LineThickness)))
                    g.DrawPath(pen, path);
            }
        }

        // Current position as an arrow along the heading (JHGPS.currentangle: east 0, counter-clockwise).
        private void drawposition(Graphics g)
        {
            if (JHGPS.currentlat == 0 && JHGPS.currentlon == 0) return;
            PointF s = toscreen(JHGPS.currentlat, JHGPS.currentlon);
            double a = (JHGPS.currentangle + camrotation) / 57.295779513;
            float fx = (float)Math.Cos(a);
            float fy = (float)-Math.Sin(a);
            PointF[] arrow = new PointF[]
            {
                new PointF(s.X + fx * 14, s.Y + fy * 14),
                new PointF(s.X - fx * 6 - fy * 7, s.Y - fy * 6 + fx * 7),
                new PointF(s.X - fx * 6 + fy * 7, s.Y - fy * 6 - fx * 7)
            };
            g.FillPolygon(Brushes.Red, arrow);
            g.DrawPolygon(Pens.Black, arrow);
        }

        private void drawtexts(Graphics g)
        {
            if (DisplayMsg1 && Msg1.Length > 0)
                g.DrawString(Msg1, Font, Brushes.Red, 5, 5);
            string right = speed;
            if (xnaYield.Length > 0) right += "\r\n" + xnaYield;
            if (xnaMoisture.Length > 0) right += "\r\n" + xnaMoisture;
            if (xnaFuel.Length > 0) right += "\r\n" + xnaFuel;
            if (right.Length > 0)
            {
                SizeF sz = g.MeasureString(right, Font);
                g.DrawString(right, Font, Brushes.Black, Width - sz.Width - 5, 5);
            }
        }
        #endregion
    }
}
