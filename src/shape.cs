/*
 * Imports, draws and exports map geometry for the GPS program. Shapefile layers listed in a
 * semicolon-separated layer file are read through EGIS.ShapeFileLib into Draw2D.DrawShapes.
 * Waypoints live in Draw2D.DrawShapePoints. KML and KMZ files are parsed into those lists, and KML
 * is also written from the recorded Draw2D.DrawGPSpoint track. Shapefile exports write matching
 * dbf fields and a WGS84 .prj. The methods share static lists on this class and on Draw2D, so
 * layers or a track must be loaded before exporting, and the KML writers depend on
 * error.opengenlog having opened the output.
 */
using System;
using System.Xml;
using System.Collections;
using EGIS.ShapeFileLib;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using Ionic.Zip;

namespace ZALRERIX.GPS {
	/// <summary>
	/// Holds static helpers and the value-type records they pass around; the class has no instance
	/// fields, so all shared data lives in the static fields below and in Draw2D.
	/// </summary>
	public class shape
	{
		/// <summary>
		/// Well-known-text description of geographic WGS84 coordinates. Each shapefile export
		/// writes it verbatim into the .prj beside the .shp, because exported vertices are stored
		/// as plain longitude/latitude values.
		/// </summary>
		public const string ShapeWGS84Projection = "GEOGCS[\"GCS_WGS_1984\",DATUM[\"D_WGS_1984\",SPHEROID[\"WGS_1984\",6378137,298.257223563]],PRIMEM[\"Greenwich\",0],UNIT[\"Degree\",0.017453292519943295]]"; 
		/// <summary>
		/// Appended directly to Setup.logspath by PopulateShapeBackground, so the leading backslash
		/// supplies the path separator.
		/// </summary>
		public const string ShapeLayerFile = "\\ShapeLayer.txt";
		public static ArrayList GenGPSShape = new ArrayList();
		/// <summary>
		/// Most recent waypoint added by addshapepoint with fromfile false; storeshapepoint
		/// serializes only this one point.
		/// </summary>
		public static shapepoint lastspoint = new shapepoint(); //last droped point
		/// <summary>
		/// Chooses the wrapper tag in storeshapepoint. True writes a SHAPEPOINTS block; false
		/// writes a DEL-SHAPEPOINTS block, which readshapepoints replays as a removal.
		/// </summary>
		public static bool Addlastspoint = true;

		/// <summary>
		/// Background layers stored as boxed shapelayer values. Because shapelayer is a struct, an
		/// edit to an item takes effect only when the copy is stored back by index.
		/// </summary>
		public static ArrayList ShapeBackground = new ArrayList();
		/// <summary>
		/// Filled by initShapeRateColors with boxed Shapecolor entries in a fixed order.
		/// </summary>
		public static ArrayList ShapeRateColors = new ArrayList();
		/// <summary>
		/// GroundOverlay images found by OpenGoogle; the list is cleared at the start of each
		/// parse.
		/// </summary>
		public static ArrayList GeoImages = new ArrayList();
		/// <summary>
		/// Decides ring orientation from raw shapefile bytes with the shoelace sum. Each step adds
		/// prev.X*cur.Y - cur.X*prev.Y, which totals twice the signed area. A positive total
		/// (counter-clockwise with X right and Y up) is reported as a hole. Example:
		/// (0,0),(1,0),(1,1),(0,1) sums 0+0+1+1 = 2, so the result is true. The caller must ensure
		/// that numPoints PointD values starting at byte offset lie inside data, because the fixed
		/// pointer is read without bounds checks.
		/// </summary>
		public static bool IsPolygonHole(byte[] data, int offset, int numPoints) 
		{
		double Area = 0;
		// j trails i by one and starts at the last point, so the first term closes the ring from
		// the last vertex back to the first.
		int j = numPoints-1;
			unsafe
			{
				fixed (byte* ptr =data)
				{				
					 // Reinterprets the bytes at offset as a PointD array; the project must allow
					 // unsafe code for this to compile.
					 EGIS.ShapeFileLib.PointD *p = (EGIS.ShapeFileLib.PointD *)(ptr + offset);
					 for (int i = 0 ; i < numPoints ; i++) 
					 {
						Area = Area + ((p[j].X  * p[i].Y) - (p[i].X * p[j].Y)); 
						j = i;
					 }
				}
			}
			return (Area > 0);
		}
		/// <summary>
		/// Tests a point against each part of a multi-part shape and returns true as soon as any
		/// part contains it; no part is treated as a hole. Part k spans from partstart[k-1] to
		/// partstart[k], and the last part runs to the end of dlatlon. Example: 10 points,
		/// partstart {0,6} and parts 2 test points 0..5 first, then 6..9. With the constructor
		/// defaults (parts 1, empty partstart) the whole point list is a single part.
		/// </summary>
		public static bool pointInShape(shape.shapeprops mShape, double lat, double lon)
		{
		bool retval=false;
		int startoffset=0;
		int length=mShape.dlatlon.Count;
		if ( mShape.partstart.Count>1)
			length = (int)mShape.partstart[1];

			for (int ii=1;  ii<= mShape.parts;ii++)
			{
				if (ii < mShape.partstart.Count)
				{
					length = (int)mShape.partstart[ii] - startoffset;
				}
				else
				{
					length = mShape.dlatlon.Count - startoffset;
				}
				retval = pointInPolygon(mShape.dlatlon, startoffset, length,lat,lon);
				if (retval) break;
				if (ii<mShape.partstart.Count) startoffset=(int)mShape.partstart[ii];

			}
		return retval;
		}
		/// <summary>
		/// Crossing-number test over points startoffset..startoffset+length-1, with the last point
		/// wrapping to the first. For each edge whose longitudes straddle lon, the edge's latitude
		/// at lon is interpolated. Each crossing below lat flips the result, so an odd count means
		/// inside. Example: the square (0,0),(0,2),(2,2),(2,0) as (lat,lon) with point (1,1) has
		/// only edge (0,0)-(0,2) crossing below, giving true.
		/// </summary>
		public static bool pointInPolygon(ArrayList polypoints, int startoffset, int length, double lat, double lon)
		{
		//	Point Inclusion in Polygon Test

		bool retval=false;

		int i;
		int j=startoffset;
		latlon current = new latlon();
		latlon next = new latlon();

        for (i = startoffset; i < startoffset + length; i++) 
		{
			current = (latlon)polypoints[i];
			// j is the next vertex index. Reaching the end of the range wraps it to startoffset,
			// so the closing edge is tested even when the ring does not repeat its first point.
			j += 1;
            if (j == startoffset + length) j = startoffset;
			next = (latlon)polypoints[j];
            // One end must be strictly below lon and the other at or above it, so a vertex lying
            // exactly on lon is counted once. Edges with equal longitudes never pass this test, so
            // the division below never divides by zero.
            if (((current.dlon < lon) && (next.dlon >= lon))
                   || ((next.dlon < lon) && (current.dlon >= lon)))
			{
				// Linear interpolation gives the edge's latitude at longitude lon, which is
				// compared with the point's latitude.
				if (current.dlat + (lon - current.dlon) / (next.dlon - current.dlon) * (next.dlat - current.dlat) < lat)
				{
					retval = !retval;
				}
			}
		}
		return retval;
		}

		/// <summary>
		/// Rebuilds the nine-entry color table from scratch. One Shapecolor value is reused, but
		/// each Add boxes a copy, so every entry keeps the colors set just before it. rate stays 0
		/// in all entries.
		/// </summary>
		private static void initShapeRateColors()
		{
			// Clearing first stops repeated calls from appending a second set.
			ShapeRateColors.Clear();
			Shapecolor wone = new Shapecolor();
			
			wone.fdcolor = Color.Khaki;
			wone.fillcolor = 0;
			ShapeRateColors.Add(wone);
			wone.fdcolor = Color.DarkKhaki;
			wone.fillcolor = 0;
			ShapeRateColors.Add(wone);
			wone.fdcolor = Color.Yellow;
			wone.fillcolor = 1;
			ShapeRateColors.Add(wone);
			wone.fdcolor = Color.Orange;
			wone.fillcolor = 2;
			ShapeRateColors.Add(wone);
			wone.fdcolor = Color.Pink;
			wone.fillcolor = 2;
			ShapeRateColors.Add(wone);
			wone.fdcolor = Color.Goldenrod;
			wone.fillcolor = 2;
			ShapeRateColors.Add(wone);
			wone.fdcolor = Color.PaleVioletRed;
			wone.fillcolor = 2;
			ShapeRateColors.Add(wone);
			wone.fdcolor = Color.OrangeRed;
			wone.fillcolor = 2;
			ShapeRateColors.Add(wone);
			wone.fdcolor = Color.Red;
			wone.fillcolor = 2;
			ShapeRateColors.Add(wone);
		}
		/// <summary>
		/// Loads every checked background layer into Draw2D.DrawShapes. A layer whose filepath
		/// already appears among DrawShapes is not read again; the matching shapes instead receive
		/// the layer's current fill, contrast, line and display-field settings. New layers are read
		/// through readshapefileEASYGIS.
		/// </summary>
		public static void loadshapebackground()
		{
			shapelayer wtype=new shapelayer("");
			string retfilename="";
			for(int i=0;i< ShapeBackground.Count; i++)
			{
				wtype =(shapelayer)ShapeBackground[i];
				// White becomes black only on the local copy wtype. ShapeBackground[i] keeps its
				// stored color, and the change reaches the shapes through the copy used below.
				if (wtype.LineColor == Color.White)
				{
					wtype.LineColor = Color.Black;
				}
				if ( wtype.Checked)
				{
					bool notfound = true;
					// Every shape from the same file is restyled, not just the first, because the
					// loop does not stop on a match.
					for(int k=0;k<Draw2D.DrawShapes.Count; k++)
					{
						shapeprops prevshape = new shapeprops(0); // prototype
						prevshape =(shapeprops)Draw2D.DrawShapes[k];
						if ( prevshape.filepath == wtype.filepath)
						{
							prevshape.FillColor = wtype.FillColor;
							prevshape.FillContrast= wtype.FillContrast;
							prevshape.LineColor = wtype.LineColor;
							prevshape.LineThickness = wtype.Linethickness;
							prevshape.DisplayFieldname= wtype.Displayfieldname;
							// Unboxing gave a copy, so this write-back is what makes the style
							// change visible in DrawShapes.
							Draw2D.DrawShapes[k] = prevshape;
							notfound = false;
						}

					}
					// Static library flag set before the ShapeFile is constructed. The reader is
					// opened even for layers that are already loaded, and it is closed right
					// after.
					ShapeFile.MapFilesInMemory = true;
					ShapeFile mShapeFile = new ShapeFile(wtype.filepath);
					// Only layers not yet in DrawShapes are parsed; readshapefileEASYGIS appends
					// their parts to the shared lists.
					if (notfound) readshapefileEASYGIS(wtype, mShapeFile, ref retfilename);
					mShapeFile.Close();
				}
			}
		}
		/// <summary>
		/// Exports plain waypoints and notes as text lines of the form lat,lon,info. Invariant
		/// culture keeps decimal points from colliding with the comma separator. Only points whose
		/// imagename is exactly point or contains note are written. For notes, the imagename
		/// replaces Info, and readwaypoints turns it back into the image name. Returns 0 on
		/// success, or -1 after logging any exception. Example line: 45.5,-93.25,note1.
		/// </summary>
		public static int writewaypoints(ArrayList myPoints, string filename, bool append)
		{
			int ret = -1;
			try
			{
				string line = "";
				// append chooses between adding to an existing file and overwriting it.
				using (StreamWriter sfile = new StreamWriter(filename, append))
				{
					shapepoint mpn = new shapepoint();
					for (int ii = 0; ii < myPoints.Count; ii++)
					{
						mpn = (shapepoint)myPoints[ii];

						if (mpn.imagename == "point" ||  mpn.imagename.IndexOf("note") >-1)
						{
							if (mpn.imagename.IndexOf("note") > -1)mpn.Info=mpn.imagename;
							line = mpn.dlat.ToString(CultureInfo.InvariantCulture) + "," + mpn.dlon.ToString(CultureInfo.InvariantCulture) + "," + mpn.Info;
							sfile.WriteLine(line);
						}
					}
					ret = 0;
					sfile.Close();
				}
			}
			catch (Exception ff)
			{
				error.log(ff.Message + ff.StackTrace);
			}
			return ret;
		}
		/// <summary>
		/// Reads a file written by writewaypoints back into new shapepoint values. Each line is
		/// split at its first two commas into lat, lon and the remaining info text. A line is
		/// skipped when either number fails to parse or parses to exactly 0. Info containing note
		/// becomes the imagename; otherwise imagename is point. A missing file gives an empty list.
		/// An I/O error is logged, and the points read so far are returned.
		/// </summary>
		public static ArrayList readwaypoints(string filename)
		{
			ArrayList mypoints = new ArrayList();
			try
			{

				System.IO.FileInfo fi = new System.IO.FileInfo(filename);
				if (fi.Exists)
				{
					int lCount = 0;
					string Buffer = "";
					using (StreamReader stream = new StreamReader(filename))
					{
						Buffer = stream.ReadLine();
						if (Buffer != null)
						{
							int idx = 0;
							string slat="", slon="";
							double lat=0, lng=0;
							string info="";
							bool dataerror = false;

							do
							{
							    //read LAT
							    idx = 0;
							    dataerror = false;
							    int end = Buffer.IndexOf(",", idx);
							    if (end > -1)
								{
									// idx is 0 here, so Substring(idx, end) takes everything
									// before the first comma.
									slat = Buffer.Substring(idx, end);
									try
									{
										lat = System.Convert.ToDouble(slat, CultureInfo.InvariantCulture);
									}
									catch  (Exception e1)
									{
										dataerror=true;
										error.log(e1.Message + " File: " + filename + " " + Buffer); 
									}
									idx = end + 1;
									
									//read LON
									end = Buffer.IndexOf(",", idx);
									if (end > -1)
									{
										// The second field runs from just after the first comma to
										// the second comma; everything after that, including
										// further commas, is kept as info.
										slon = Buffer.Substring(idx, end - idx);
										try
										{
											lng = System.Convert.ToDouble(slon, CultureInfo.InvariantCulture);
										}
										catch  (Exception e1)
										{
											dataerror=true;
											error.log(e1.Message + " File: " + filename + " " + Buffer);
										}
										idx = end + 1;
										info=Buffer.Substring(idx);
									}
								}
								// Zero in either coordinate counts as missing data, and the line
								// is not added.
								if (lat != 0 && lng != 0 && !dataerror)
								{
									shapepoint ms = new shapepoint();
									ms.Info = info;
									ms.dlat = lat;
									ms.dlon = lng;
									ms.imagename = "point";
									// This mirrors writewaypoints: a note name stored in the info
									// column restores the note image.
									if (info.IndexOf("note") > -1)ms.imagename=info;
									mypoints.Add(ms);
									lCount++;
								}
								Buffer = stream.ReadLine();
							}
							while (Buffer != null);
						}
						stream.Close();
					}
				}

			}
			catch (Exception e)
			{
				error.log(e.Message + e.StackTrace);
			}
			return mypoints;
		}
		/// <summary>
		/// Reads every record and part of an open shapefile into shapeprops values styled from
		/// layer sl. Coordinates are taken as degrees until the first point of a part has a
		/// longitude outside -180..180. From then on, every point of the file goes through
		/// JHGPS.UTMXYToLatLon with the layer's zone and hemisphere. Polygons, and polylines with
		/// more than one point, are appended to Draw2D.DrawShapes; point records become waypoints.
		/// Returns the last shape built, or an empty shapeprops.
		/// </summary>
		public static shapeprops readshapefileEASYGIS(shapelayer sl, ShapeFile sf, ref string retfilename)
		{
			string importpath = sl.filepath;
			int arraybegin = Draw2D.DrawShapes.Count;
			shapeprops ret = new shapeprops(0);
			try
			{
			
				ArrayList tl = new ArrayList();
				ratecolor rate = new ratecolor(0, 0);
				bool WGS84 = sl.WGS84;
				if (File.Exists(importpath))
				{
					// The attribute table is the .dbf with the same base name. Its field names are
					// read once and then looked up for every part.
					EGIS.ShapeFileLib.DbfReader dbf = new EGIS.ShapeFileLib.DbfReader(Path.ChangeExtension(sl.filepath, ".dbf"));
					string[] fieldnames = dbf.GetFieldNames();
					try
					{
						// Debug output is written when either Setup debug level is above zero.
						if (Setup.debug > 0|| Setup.tempdebug>0)
						{
							error.writedebug("readshapefileEASYGIS() "+ importpath);
						}

						double total=0;
						shapepoint pp=new shapepoint(0,0);
						for (int i = 0; i < sf.RecordCount; i++)
						{
							// Reset per record and incremented only after all parts of the record,
							// so every part reads the same dbf row i.
							int isdbfrecord = 0;
							foreach (EGIS.ShapeFileLib.PointD[] p in sf.GetShapeDataD(i))
							{
								shapeprops ms = new shapeprops(0);

								ms.LineColor = sl.LineColor;
								ms.LineThickness = sl.Linethickness;
								ms.filepath = sl.filepath;
								ms.sType = sf.ShapeType;
								if (sl.Displayfieldname != null)
								{
									ms.DisplayFieldname = sl.Displayfieldname;
								}
								// An empty display field defaults to Acres, or to Info for point
								// files. Acres also triggers the area calculation further down.
								if (ms.DisplayFieldname.Length == 0)
								{
									ms.DisplayFieldname = "Acres";
									if (ms.sType == ShapeType.Point)
									{
										ms.DisplayFieldname = "Info";
									}
								}
								ms.FillColor = sl.FillColor;
								ms.FillContrast= sl.FillContrast;

								// Polylines are never filled.
								if (ms.sType == ShapeType.PolyLine)
								{
									ms.FillColor = Color.Transparent;
								}
								// The first vertex is used only to detect projected coordinates;
								// the vertex average below overwrites these values.
								ms.dmidlat=p[0].Y;
								ms.dmidlon=p[0].X;

								// A longitude below -180, or at or above 180, cannot be in
								// degrees, so the file is treated as projected. WGS84 is a local
								// copy and stays false for all later parts and records of this
								// file.
								if ((ms.dmidlon<-180) || (180<=ms.dmidlon))
								{
								 WGS84=false;
								 double easting = ms.dmidlon;
								 double northing = ms.dmidlat;
									if (sl.feet)
									{
									 //us ft to m
									 easting = easting*0.3048006096012192;
									 northing= northing*0.3048006096012192;
									}
						
									JHGPS.UTMXYToLatLon(easting, northing, sl.Zone, sl.southhemi, ref ms.dmidlat, ref ms.dmidlon);
									// If the converted first point lies outside valid
									// latitude/longitude ranges, a dialog is shown and the whole
									// import stops. Shapes already added stay in the lists, and
									// ret holds the previous part's shape.
									if ((ms.dmidlat<-90) || (ms.dmidlat>90) || (ms.dmidlon<-180) || (ms.dmidlon>180))
									{
									string title2=Setup.Getrmstring("Title", "GPS");
									string msg2="Calculated lat,lon values are invalid!";
									DialogResult result2 =DotNetPerls.BetterDialog.ShowDialog
											(title2, msg2, "UTM Zone: "+sl.Zone.ToString()+"\r\nUTM Easting: "+easting.ToString()+"\r\nUTM Northing: "+northing.ToString()+"\r\nLat: "+ms.dmidlat.ToString()+"\r\nLon: "+ms.dmidlon.ToString(), 
											"", "",  Setup.Getrmstring("OK","OK"), MessageBoxIcon.Error);
										return ret;
									}
								}

								latlon mpoint=new latlon();
								int smidpoint=0;
								double sminLat=0;
								double sminLon=0;
								double smidLat = 0;
								double smidLon = 0;
								
								// mpoint is a struct reused for each vertex. Add boxes a copy, so
								// every stored vertex is independent.
								for (int ii = 0; ii < p.Length; ii++)
								{
									mpoint.dlon=p[ii].X;
									mpoint.dlat=p[ii].Y;
									// Projected vertices are converted one by one, using the same
									// feet scaling and zone settings as the first-point check.
									if (!WGS84)
									{
										double easting = mpoint.dlon;
										double northing = mpoint.dlat;
										if (sl.feet)
										{
											//us ft to m
											easting = easting * 0.3048006096012192;
											northing = northing * 0.3048006096012192;
										}
										JHGPS.UTMXYToLatLon(easting, northing, sl.Zone, sl.southhemi, ref mpoint.dlat, ref mpoint.dlon);
										// An invalid converted vertex shows a dialog and ends this
										// part's vertex loop; the part keeps the vertices
										// collected before it.
										if ((mpoint.dlat<-90) || (mpoint.dlat>90) || (mpoint.dlon<-180) || (mpoint.dlon>180))
										{
											string title2=Setup.Getrmstring("Title", "GPS");
											string msg2="Calculated lat,lon values are invalid!";
											DialogResult result2 =DotNetPerls.BetterDialog.ShowDialog
												(title2, msg2, "UTM Zone: "+sl.Zone.ToString()+"\r\nUTM Easting: "+easting.ToString()+"\r\nUTM Northing: "+northing.ToString()+"\r\nLat: "+mpoint.dlat.ToString()+"\r\nLon: "+mpoint.dlon.ToString(), 
												"", "",  Setup.Getrmstring("OK","OK"), MessageBoxIcon.Error);
											break;
										}
									}
									// Running sums for the vertex average stored in
									// dmidlat/dmidlon after the loop. This is the mean of the
									// vertices, not an area centroid. Example:
									// (0,0),(0,2),(2,2),(2,0) average to (1,1).
									smidLat+=mpoint.dlat;
									smidLon+=mpoint.dlon;
									
									if (ii==smidpoint)
									{
                                        sminLat = (double)mpoint.dlat;
                                        sminLon = (double)mpoint.dlon;
									}
									// Only these four shape types store vertices; other types
									// leave dlatlon empty.
									if (sf.ShapeType == ShapeType.Polygon || sf.ShapeType == ShapeType.PolyLine || sf.ShapeType == ShapeType.Point || sf.ShapeType == ShapeType.PolygonZ)
									{
										ms.dlatlon.Add(mpoint);
									}
								}
								ms.dmidlat=smidLat/p.Length;
								ms.dmidlon=smidLon/p.Length;
								//get dbf info for shapes
								if (isdbfrecord == 0)
								{
									// The field lookup stops at the display field, so an ID column
									// is found only when it comes before that field. Example: with
									// fields ID,NAME,Acres and display field NAME, indexID is 0
									// and hasdisplayfieldname is 1.
									string[] dbfstring = dbf.GetFields(i);
									int hasdisplayfieldname = -1;
									int indexID=-1;
									for (int z = 0; z < fieldnames.Length; z++)
									{
										if (ms.DisplayFieldname == fieldnames[z])
										{
											hasdisplayfieldname = z;
											break;
										}
										else
										{
											if (fieldnames[z] == "ID")
											{
												indexID = z;
											}
										}
									}
									if (hasdisplayfieldname > -1)
									{
										ms.Displayval = dbfstring[hasdisplayfieldname].Trim();
									}
									// The Filename pseudo-field labels every shape with the layer
									// file's base name instead of a column value.
									if (ms.DisplayFieldname == "Filename")
									{
										ms.Displayval = Path.GetFileNameWithoutExtension(sl.filepath);
									}
									// The ID column is the fallback label when the display value
									// came out empty.
									if (indexID>-1 && ms.Displayval.Length==0)
									{
										ms.Displayval = dbfstring[indexID].Trim();
									}
								}
								if (sf.ShapeType == ShapeType.Polygon || sf.ShapeType == ShapeType.PolygonZ)
								{
									// dAcres is 0 for a fresh shapeprops(0), so the area is
									// computed whenever the display field is Acres.
									// JHGPS.areacalcgen receives the already converted vertices.
									if (ms.dAcres == 0 && ms.DisplayFieldname == "Acres")
									{ 
										ms.dAcres = JHGPS.areacalcgen(ms.dlatlon);
										total += ms.dAcres;
									}
									Draw2D.DrawShapes.Add(ms);
									if (Setup.debug > 0|| Setup.tempdebug>0)
									{
										error.writedebug("readshapefileEASYGIS() POLYGON\r\n Count="+ms.dlatlon.Count);
									}
								}
								if (sf.ShapeType == ShapeType.PolyLine)
								{
									// A polyline is added only with at least two vertices.
									if (ms.dlatlon.Count >1)
									{
										Draw2D.DrawShapes.Add(ms);
									}
									if (Setup.debug > 0|| Setup.tempdebug>0)
									{
										error.writedebug("readshapefileEASYGIS() POLYLINE\r\n Count="+ms.dlatlon.Count);
									}
								}
								// Point records do not go to DrawShapes. The part's vertex average
								// and label become one waypoint, added without the duplicate check
								// and marked as from file, so lastspoint is not touched. pp is
								// reused, but each add stores a copy.
								if (sf.ShapeType == ShapeType.Point)
								{
									pp.dlat=ms.dmidlat;
									pp.dlon=ms.dmidlon;
									pp.Info=ms.Displayval;
									addshapepoint(pp, true, true);
									if (Setup.debug > 0|| Setup.tempdebug>0)
									{
										error.writedebug("readshapefileEASYGIS() POINTS\r\n Count="+ms.dlatlon.Count);
									}
								}
								// ret ends as the last part processed, whatever its type.
								ret = ms;
							}
							isdbfrecord++;
						}
					}
					catch (Exception e)
					{
						// An exception whose message names a particular DLL also shows a message
						// box telling the user to install a runtime package. Every exception
						// caught here is logged.
						if (e.Message.IndexOf("geomutil_lib.dll")>0)
						{
							MessageBox.Show(e.Message + "\r\nYou must install the Microsoft Visual C++ 2010 redistributable!", "Error");
						}

						error.log("readshapefileEASYGIS() " + e.Message + e.StackTrace);
					}
					// Both readers are closed after the record loop, whether it finished normally
					// or through the inner catch.
					sf.Close();
					dbf.Close();
				}
			}
			catch (Exception e)
			{
				error.log("Error opening shape file :" + importpath + "\n" + e.ToString() + "\n" + e.StackTrace);
			}
			return ret;
		}
		/// <summary>
		/// Writes an equipment log named after the first point's field into Setup.logspath. The
		/// file holds a header, an EQUIPMENT2 line, then one semicolon-separated line per point
		/// with lat, lon, elevation, date, speed and an on/off flag. Each swath width change emits
		/// a new equipment line first. Returns the file name, or an empty string after logging an
		/// error. The list must be non-empty, because item 0 is read before the try block.
		/// </summary>
		private static string WriteAgleadertofile(ArrayList agleaderarray)
		{
			AgLeaderpoint mShape;
			mShape = (AgLeaderpoint)agleaderarray[0];
			string filename = Setup.logspath + "\\" + (mShape.field) + ".log";
			try
			{
				// createnewequipment yields an index into Draw2D.DrawEquipment for an entry with
				// this swath width; the entry is written as the first equipment line.
				int ne = equipment.createnewequipment((float)mShape.Swth_wdth);
				equipmentstruc eq = (equipmentstruc)Draw2D.DrawEquipment[ne];

				using (StreamWriter SFile = new StreamWriter(filename, false))
				{

					SFile.Write(equipment.getheader(4));
					SFile.WriteLine(equipment.getequipmentline("EQUIPMENT2:", eq));

					double contwidth = mShape.Swth_wdth;
					string sconverteldt = (eq.equipsize).ToString("###.#",CultureInfo.InvariantCulture);
					string sonoff = "0";

					int ii = 0;
					string line = "";
					string line3 = "";
					string line4 = "";

					while (ii < agleaderarray.Count)
					{
						line = "";
						line3 = "";
						line4 = "";
						mShape = (AgLeaderpoint)agleaderarray[ii];
						// Exact double comparison: any width change creates a new equipment entry
						// and writes its line before the point that uses it.
						if (mShape.Swth_wdth != contwidth)
						{
							ne = equipment.createnewequipment((float)mShape.Swth_wdth);
							eq = (equipmentstruc)Draw2D.DrawEquipment[ne];
							contwidth = mShape.Swth_wdth;
							SFile.WriteLine(equipment.getequipmentline("EQUIPMENT2:", eq));
						}

						// Only the exact text On counts as on; anything else is written as 0.
						if (mShape.Area_Count == "On")
							sonoff = "1";
						else
							sonoff = "0";
						string datestring = mShape.date.ToString();
						// date holds the year, month and day digits in one integer. Slicing its
						// text reorders them to month/day/year. A value with fewer than eight
						// digits throws, and the whole write ends in the catch.
						datestring = datestring.Substring(4, 2) + "/" + datestring.Substring(6, 2) + "/" + datestring.Substring(0, 4);
						// 0.3048 converts feet to metres, and 1.609344 converts miles per hour to
						// km/h.
						double converteldt = (double)mShape.Elevation * 0.3048;
						double convspeed = (double)mShape.Speed_mph * 1.6093440000;

						// The fixed formats pad values. For example, lat 45.5 prints as
						// 045.5000000000000, and an elevation of 820 ft becomes 249.936 m, printed
						// as 0250.
						SFile.WriteLine((mShape.dlat).ToString("000.0000000000000", CultureInfo.InvariantCulture) + ";" + (mShape.dlon).ToString("000.0000000000000", CultureInfo.InvariantCulture) + ";" + converteldt.ToString("0000", CultureInfo.InvariantCulture) + ";" + datestring + ";" + convspeed.ToString("000.0", CultureInfo.InvariantCulture) + ";" + sonoff + ";" + line4 + line3 + line);
						ii++;
					}
					Draw2D.redrawing = false;
				}
			}
			catch (Exception e)
			{
				error.log(e.ToString() + "\n" + e.StackTrace);
				filename="";
			}
			return filename;
		}
        /// <summary>
        /// Loads only the checked layers from the default layer file in the logs folder, replacing
        /// ShapeBackground.
        /// </summary>
        public static void PopulateShapeBackground()
        {
			ReadShapeLayerfile(Setup.logspath+ShapeLayerFile, false);
        }
		/// <summary>
		/// Replaces ShapeBackground with the layers in filename, one per line. Lines whose path
		/// field is empty are dropped. Unchecked layers are kept only when LoadALL is set. A
		/// missing file leaves the list empty.
		/// </summary>
		public static void ReadShapeLayerfile(string filename, bool LoadALL)
		{
			ShapeBackground.Clear();
			if (File.Exists(filename)) // read file
			{
				using (StreamReader stream = new StreamReader(filename))
				{
					shapelayer mShape = new shapelayer("");
					string Buffer = stream.ReadLine();
					while (Buffer != null)
					{
                        mShape=ReadShapeLine(Buffer);
						if ( mShape.filepath.Length>0)
						{
							if (mShape.Checked || LoadALL)
							{
								ShapeBackground.Add(mShape);
							}
						}
						
						Buffer = stream.ReadLine();
					}
				}
			}
		}

		/// <summary>
		/// Overwrites filename with one CreateShapeLine line per ShapeBackground entry, in list
		/// order. Reading the file back with LoadALL restores the same layers, with colors matched
		/// by name.
		/// </summary>
		public static void WriteShapeLayerfile(string filename)
		{
            using (StreamWriter SFile = new StreamWriter(filename, false))
            {
                shapelayer mShape = new shapelayer();
				string line="";
				for (int ii=0; ii <  ShapeBackground.Count; ii++)
				{
					mShape =(shapelayer)ShapeBackground[ii];
					line=CreateShapeLine(mShape);
					SFile.WriteLine(line);
				}
			}
        }

		/// <summary>
		/// Serializes a layer as eleven fields, each followed by ';': path, checked, fill color,
		/// contrast, line color, line width, display field, WGS84, zone, feet and south hemisphere.
		/// Colors use Color.ToString, for example Color [Transparent], and booleans print as
		/// True/False. Only the width forces invariant culture. Example: fields.shp;True;Color
		/// [Transparent];60;Color [Black];2;Acres;True;6;False;False; . No field may contain ';'.
		/// </summary>
		private static string CreateShapeLine(shapelayer sl)
		{
		string newline = sl.filepath + ";" +(sl.Checked).ToString() + ";" +sl.FillColor.ToString()+
						";" +sl.FillContrast.ToString()+ ";"+ sl.LineColor.ToString()+";"+ sl.Linethickness.ToString(CultureInfo.InvariantCulture)+ 
		                ";" +sl.Displayfieldname + ";" +sl.WGS84.ToString()+";"+sl.Zone.ToString()+";"+sl.feet+";"+sl.southhemi+";";

			return newline;
		}		
        /// <summary>
        /// Parses one CreateShapeLine line field by field. Each step runs only when the previous
        /// ';' was found, so a short line fills the leading fields and leaves the rest at the
        /// shapelayer constructor defaults: black line, transparent fill, contrast 60, WGS84, zone
        /// 6. Any conversion error is logged, and the partly filled layer is still returned.
        /// </summary>
        private static shapelayer ReadShapeLine(string text)
        {
            shapelayer newlayer = new shapelayer("");
			int startpos = 0;
			int length=0;
			string sID="";
		try
		{
            int indexofspace = text.IndexOf(";", startpos);
			if (indexofspace>-1)
			{
				length = (indexofspace) - startpos;
				sID = text.Substring(startpos,length);
				startpos = indexofspace +1;
				// An empty path leaves filepath empty, and ReadShapeLayerfile then discards the
				// layer.
				if (sID.Length>0) 
				{
					newlayer.filepath = sID;
					indexofspace = text.IndexOf(";", startpos);
				}
				if (indexofspace > -1)
				{
					length = (indexofspace) - startpos;
					sID = text.Substring(startpos, length);
					startpos = indexofspace + 1;
					newlayer.Checked = Convert.ToBoolean(sID);
					indexofspace = text.IndexOf(";", startpos);
					if (indexofspace > -1)
					{
						length = (indexofspace) - startpos;
						sID = text.Substring(startpos, length);
						startpos = indexofspace + 1;
						// Color.ToString wraps the name as Color [Name], so the text between the
						// brackets is handed to Color.FromName. A bare name without brackets is
						// used as it is.
						int p1 = sID.IndexOf("[");
						if (p1 >-1)
						{
							int p2 = sID.IndexOf("]");
							sID = sID.Substring(p1+1, p2-p1-1);
						}
						newlayer.FillColor = Color.FromName(sID);
						indexofspace = text.IndexOf(";", startpos);
						if (indexofspace > -1)
						{
							length = (indexofspace) - startpos;
							sID = text.Substring(startpos, length);
							startpos = indexofspace + 1;
                            newlayer.FillContrast = Convert.ToInt16(sID, CultureInfo.InvariantCulture);
							indexofspace = text.IndexOf(";", startpos);
							if (indexofspace > -1)
							{
								length = (indexofspace) - startpos;
								sID = text.Substring(startpos, length);
								p1 = sID.IndexOf("[");
								if (p1 >-1)
								{
									int p2 = sID.IndexOf("]");
									sID = sID.Substring(p1+1, p2-p1-1);
								}
								startpos = indexofspace + 1;
								newlayer.LineColor = Color.FromName(sID);
								indexofspace = text.IndexOf(";", startpos);
								if (indexofspace > -1)
								{
									length = (indexofspace) - startpos;
									sID = text.Substring(startpos, length);
                                    // Width is parsed with invariant culture to match how
                                    // CreateShapeLine wrote it.
                                    newlayer.Linethickness = (float)Convert.ToDouble(sID, CultureInfo.InvariantCulture);
                                    startpos = indexofspace + 1;
									indexofspace = text.IndexOf(";", startpos);
									if (indexofspace > -1)
									{
										length = (indexofspace) - startpos;
										sID = text.Substring(startpos, length);
                                        newlayer.Displayfieldname = sID;
										startpos = indexofspace + 1;
										indexofspace = text.IndexOf(";", startpos);
										if (indexofspace > -1)
										{
											length = (indexofspace) - startpos;
											sID = text.Substring(startpos, length);
                                            newlayer.WGS84 = Convert.ToBoolean(sID);
                                            startpos = indexofspace + 1;
											indexofspace = text.IndexOf(";", startpos);
											if (indexofspace > -1)
											{
												length = (indexofspace) - startpos;
												sID = text.Substring(startpos, length);
                                                newlayer.Zone = Convert.ToInt16(sID, CultureInfo.InvariantCulture);
                                                startpos = indexofspace + 1;
												indexofspace = text.IndexOf(";", startpos);
												if (indexofspace > -1)
												{
													length = (indexofspace) - startpos;
													sID = text.Substring(startpos, length);
													newlayer.feet= Convert.ToBoolean(sID);
                                                    startpos = indexofspace + 1;
													indexofspace = text.IndexOf(";", startpos);
													if (indexofspace > -1)
													{
														length = (indexofspace) - startpos;
														sID = text.Substring(startpos, length);
                                                        newlayer.southhemi = Convert.ToBoolean(sID);
                                                        startpos = indexofspace + 1;
													}
												}
											}
										}
                                    }
                                }
                            }
                        }
                    }
				}
			}
		}
		catch (Exception ee)
		{
			error.log("ReadShapeLine(" + text + ") " + ee.ToString() + "\n" + ee.StackTrace);
		}
            return newlayer;
        }
		/// <summary>
		/// Writes a small KML document with one placemark at the current GPS position,
		/// Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos]. The description lists field name,
		/// equipment, on/off status, start time, an optional stop time, last speed and the current
		/// time. Nothing is written when there are no GPS points or the output cannot be opened. An
		/// existing file is deleted first, and exceptions are logged together with the arguments.
		/// </summary>
		public static void createKMLPosition(string filename, string fieldname, string identifier)
		{
			try
			{
				if (Draw2D.DrawGPSpoint.Count > 0)
				{
					if (File.Exists(filename))
					{
						File.Delete(filename);
					}
					string buffer;
					buffer = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";

					// error.opengenlog returning 0 means the file is open. Every writetogenlog
					// call after it appends to that file until closegenlog.
					if (error.opengenlog(filename, false) == 0)
					{
						error.writetogenlog(buffer);
						buffer = "<kml xmlns=\"http://www.opengis.net/kml/2.2\">";
						error.writetogenlog(buffer);
						// The document name prefix depends on Setup.appname: one specific
						// application name gets PGPS-, and all others get GPS-.
						if (Setup.appname=="TALDAVO gps")
						{							
							buffer = "  <Document><name>PGPS-"+identifier+"</name>";
						}
						else
						{
							buffer = "  <Document><name>GPS-"+identifier+"</name>";
						}
						error.writetogenlog(buffer);

						string retstring="";
						gpspoint mShape = new gpspoint();
						mShape=(gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos]; 
						retstring = "       " + Setup.Getrmstring("Field","Field:") + ": " + fieldname + "\r\n";
						retstring = retstring + "       "+ Setup.Getrmstring("Equip.:","Equip.:") + equipment.getequipmentname(mShape.equipmentID) + " \r\n";
						string on= Setup.Getrmstring("ON","ON");
						if (mShape.equiponoff==0) on=Setup.Getrmstring("OFF","OFF") ;
						retstring = retstring + "       Status: "+ on + " \r\n";
							retstring = retstring + "       "+ Setup.Getrmstring("Start","Start:") + ": " + equipment.Operationstartdatetime.ToShortDateString () + " " + equipment.Operationstartdatetime.ToShortTimeString () + "\r\n";
							TimeSpan timediff = equipment.Operationstopdatetime - equipment.Operationstartdatetime;
							// The stop time is listed only when it is later than the start time.
							if ( timediff.TotalMinutes>0)
							retstring = retstring + "       "+ Setup.Getrmstring("Stop","Stop:") + ": " + equipment.Operationstopdatetime.ToShortDateString () + " " + equipment.Operationstopdatetime.ToShortTimeString () + "\r\n";
						retstring = retstring + "       "+ Setup.Getrmstring("Speed","Speed:") + ": " + (equipment.lastspeedkmh).ToString("0") +" "+ Setup.Getrmstring("kmh","km/h")+ "\r\n";
						retstring = retstring + "       Last update: " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString () + "\r\n";
						buffer = "  <description>\r\n" +retstring + "</description>"; 
						error.writetogenlog(buffer);
						double schangealt = 1;
						string contents = "   <Placemark>\r\n      <name>" + identifier + "</name>\r\n      <styleUrl>#normalPlacemark</styleUrl>\r\n";
						contents = contents + "      <description>" + retstring + "\r\n    </description>\r\n";
						contents = contents + "      <Point>\r\n        <coordinates>\r\n";
						// KML orders coordinates as longitude, latitude, altitude; invariant
						// culture keeps the decimal point.
						contents = contents + "              " + (mShape.longitude).ToString(CultureInfo.InvariantCulture) + "," + (mShape.latitude).ToString(CultureInfo.InvariantCulture) + "," + schangealt.ToString(CultureInfo.InvariantCulture) + "\r\n     </coordinates>\r\n";
						contents = contents + "      </Point>\r\n    </Placemark>\r\n";
						error.writetogenlog(contents);

						buffer = "  </Document>";
						error.writetogenlog(buffer);
						buffer = "</kml>";
						error.writetogenlog(buffer);
						error.closegenlog();
					}
				}
			}
			catch (Exception e)
			{
				error.log("createKMLPosition("+filename+","+fieldname+","+identifier+") " +  e.Message);
			}
		}
		
		/// <summary>
		/// Exports the recorded track as KML. The output holds a field pin, one placemark per
		/// stretch where the equipment is on, optional travel lines for off stretches, note flags
		/// and finally all shape points. On stretches become a polygon around the worked swath when
		/// poly is set, otherwise a line. Every coordinate is shifted by offsetNS/offsetEW. Points
		/// too close to the last written point are skipped. A .kmz name is zipped after writing,
		/// and the elapsed time goes to debug output.
		/// </summary>
		public static void createKMLPathPolygon(string filename, string name, bool poly, double offsetNS, double offsetEW, bool includeTravel)
		{
			DateTime start = DateTime.Now;
			int kmlcounter=1;
			try
			{
				if (Draw2D.DrawGPSpoint.Count > 0)
				{
					if (File.Exists(filename))
					{
						File.Delete(filename);
					}
					string buffer;
					buffer = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";

					if (error.opengenlog(filename, false) == 0)
					{
						error.writetogenlog(buffer);
						buffer = "<kml xmlns=\"http://www.opengis.net/kml/2.2\">";
						error.writetogenlog(buffer);
						if (Setup.appname=="TALDAVO gps")
						{							
							buffer = "  <Document><name>PGPS-"+name+"</name>";
						}
						else
						{
							buffer = "  <Document><name>GPS-"+name+"</name>";
						}
						error.writetogenlog(buffer);
						string retstring="";
						gpspoint mShape = new gpspoint();
						mShape=(gpspoint)Draw2D.DrawGPSpoint[0]; 
						retstring = "       "+Setup.Getrmstring("Field","Field:") + ": " + name + "\r\n";
						retstring = retstring + "       "+Setup.Getrmstring("Equip.:","Equip.:") + equipment.getequipmentname(mShape.equipmentID)+ " \r\n";
						retstring = retstring + "       "+ Setup.Getrmstring("Start","Start:") + ": " + equipment.Operationstartdatetime.ToShortDateString () + " " + equipment.Operationstartdatetime.ToShortTimeString () + "\r\n";
						retstring = retstring + "       "+ Setup.Getrmstring("Stop","Stop:") + ": " + equipment.Operationstopdatetime.ToShortDateString () + " " + equipment.Operationstopdatetime.ToShortTimeString () + "\r\n";
						buffer = "  <description>\r\n"+ retstring +"</description>";
						error.writetogenlog(buffer);
						buffer = "    <open>1</open>";
						error.writetogenlog(buffer);
						// Style ids referenced by startPolyPlacemark: GPSLineStyle for off
						// stretches and GPSONLineStyle for on stretches drawn as lines.
						buffer = "    <Style id=\"GPSLineStyle\">\r\n     <LineStyle>\r\n       <color>7fff0000</color>\r\n      <width>2</width>\r\n    </LineStyle>\r\n    </Style>";
						error.writetogenlog(buffer);
						buffer = "    <Style id=\"GPSONLineStyle\">\r\n     <LineStyle>\r\n       <color>FF0000FF</color>\r\n      <width>4</width>\r\n    </LineStyle>\r\n    </Style>";
						error.writetogenlog(buffer);
						// Writes one polygon style per color index, named GPSPolyStyle0 to n-1, so
						// startPolyPlacemark can refer to #GPSPolyStyle plus the point's color.
						// There are 10 styles unless opmode is 2 or 3, in which case there is one
						// per yield legend entry.
						if (poly)
						{
							Color col = new Color();
							int maxrange=10;
							if (Setup.opmode==2 || Setup.opmode==3)
								maxrange = Yield.YieldLegend.Count;

							for (byte ii=0; ii< maxrange;ii++)
							{
								if (Setup.opmode<2) col = Draw2D.getColorbyNo(ii);
								if (Setup.opmode>=2) col = Yield.getColorbyRange(ii);
								// Color bytes are emitted in KML's alpha, blue, green, red order.
								// Example: opaque pure red (A 255, R 255, G 0, B 0) becomes
								// FF0000FF.
								string color = 	col.A.ToString("X2")+
									col.B.ToString("X2")+
									col.G.ToString("X2")+
									col.R.ToString("X2");
								buffer = "    <Style id=\"GPSPolyStyle"+ii.ToString()+"\">\r\n     <PolyStyle>\r\n      <color>"+color+
								"</color>\r\n      <outline>0</outline>     </PolyStyle>\r\n     <LineStyle>\r\n      <width>0.2</width>\r\n     </LineStyle>\r\n    </Style>";
							error.writetogenlog(buffer);
							}
						}
						buffer = "    <Style id=\"normalPlacemark\">\r\n      <IconStyle>\r\n        <Icon>\r\n          <href>http://maps.google.com/mapfiles/kml/paddle/wht-blank.png</href>\r\n        </Icon>\r\n      </IconStyle>\r\n    </Style>\r\n";
						error.writetogenlog(buffer);
						buffer = "    <Style id=\"flagPlacemark1\">\r\n      <IconStyle>\r\n        <Icon>\r\n          <href>http://maps.google.com/mapfiles/kml/shapes/flag.png</href>\r\n        </Icon>\r\n        <scale>0.8</scale>\r\n      </IconStyle>\r\n    </Style>\r\n";
						error.writetogenlog(buffer);
						buffer = "    <Style id=\"flagPlacemark2\">\r\n      <IconStyle>\r\n        <Icon>\r\n          <href>http://maps.google.com/mapfiles/kml/paddle/2.png</href>\r\n        </Icon>\r\n        <scale>0.8</scale>\r\n      </IconStyle>\r\n    </Style>\r\n";
						error.writetogenlog(buffer);
						buffer = "    <Style id=\"flagPlacemark4\">\r\n      <IconStyle>\r\n        <Icon>\r\n          <href>http://maps.google.com/mapfiles/kml/paddle/4.png</href>\r\n        </Icon>\r\n        <scale>0.8</scale>\r\n      </IconStyle>\r\n    </Style>\r\n";
						error.writetogenlog(buffer);
						// gpoint starts at point 0 and is advanced by the loop. prevgpoint is
						// always the point just before it, while lastgpoint is the last point that
						// was actually written.
						gpspoint gpoint=mShape;
						gpspoint prevgpoint=new gpspoint();
						gpspoint lastgpoint = new gpspoint();
						lastgpoint=(gpspoint)Draw2D.DrawGPSpoint[0];//poly mode needs onoff & color set 
						// The on/off value 10 is set so that the first state comparison in the
						// loop sees a change, as long as real on/off values differ from 10.
						lastgpoint.equiponoff=10;
						lastgpoint.color=111;

						double schangealt=0;
						double sdistance=0;
						double sshortdistance=0;
						// firsttime is true while a path placemark is open in the output and must
						// still be closed. firstnoteadded forces the next point through the
						// distance gate, so a new placemark opens right after a note or a state
						// change closed one.
						bool firsttime=true;
						bool firstnoteadded=false;
						int onoffcounter = 0;
						int boomdistanceblock=1;
						string sdate=gpoint.datetime.ToShortDateString();
						string stime=gpoint.datetime.ToShortTimeString();
						double newlat=0, newlon=0;
							
						// Every written coordinate goes through JHGPS.getLatLonbyOffset with the
						// same offsets, so the whole export is shifted consistently.
						JHGPS.getLatLonbyOffset(gpoint.latitude, gpoint.longitude, offsetNS, offsetEW, ref newlat, ref newlon);
						//begin pin info

						string contents = "   <Placemark>\r\n      <name>"+Setup.Getrmstring("Field","Field")+name + "</name>\r\n      <styleUrl>#normalPlacemark</styleUrl>\r\n";
						contents = contents + "      <description>" + retstring + "\r\n    </description>\r\n";
						contents = contents + "      <Point>\r\n        <coordinates>\r\n";
						contents = contents + "              " + (newlon).ToString(CultureInfo.InvariantCulture) + "," + (newlat).ToString(CultureInfo.InvariantCulture) + "," + schangealt.ToString(CultureInfo.InvariantCulture) + "\r\n     </coordinates>\r\n";
						contents = contents + "      </Point>\r\n    </Placemark>\r\n";
						error.writetogenlog (contents);

						string operatorname = "";
						// contentslist collects the second swath edge (latitude2/longitude2) while
						// the first edge is written directly. Flushing it in reverse before a
						// placemark closes joins both edges into one ring. Example: edges A1,A2,A3
						// and B1,B2,B3 are written as A1 A2 A3 B3 B2 B1.
						System.Collections.ArrayList contentslist=new ArrayList();
						// currentonoff records how the open placemark was started, so
						// endPolyPlacemark closes it with matching tags.
						int currentonoff=lastgpoint.equiponoff; 
						if (Setup.opmode==3)
						{
							contents = startPolyPlacemark(name + kmlcounter.ToString(), currentonoff, "", lastgpoint.color2, poly);
						}
						else
						{
							contents = startPolyPlacemark(name + kmlcounter.ToString(), currentonoff, "", lastgpoint.color, poly);
						}
						kmlcounter++;

						// Walks the track from the second point. Points whose line is N act as
						// separators that close any open placemark.
						for ( int i=1; i<Draw2D.DrawGPSpoint.Count;i++)
						{
							prevgpoint = gpoint;
							gpoint=(gpspoint)Draw2D.DrawGPSpoint[i];
														
							if (gpoint.line !="N")
							{
								// A note at the start of the note text closes the open placemark,
								// flushing the back edge, and writes a flag placemark. This
								// happens only while a placemark is open.
								if (gpoint.note.IndexOf("note")==0)
								{
									if (firsttime)
									{
										for (int ac=contentslist.Count-1;ac>=0;ac--)
										{
											buffer = (string)contentslist[ac];
											error.writetogenlog (buffer);
										}
										contentslist.Clear();
										contents=endPolyPlacemark(currentonoff, poly);
										error.writetogenlog (contents);
										string tnote="";
										bool shorted=false;
										// For notes with a colon, the text from position 6 on is
										// the label; for example, note1:Rock pile gives Rock pile.
										// Labels longer than 10 characters are cut, and the full
										// text is added to the description. The label passes
										// through Setup.getvalidxml before it is written.
										if (gpoint.note.IndexOf(":")>0)
										{
											tnote = gpoint.note.Substring(6);
											if (tnote.Length>10)
											{
												tnote=tnote.Substring(0,10);
												shorted=true;
											}
											tnote=Setup.getvalidxml(tnote);
										}
										sdate=gpoint.datetime.ToShortDateString();
										stime=gpoint.datetime.ToShortTimeString();
										contents = "    <Placemark>\r\n      <name>" + tnote + "</name>\r\n      <styleUrl>";
										if (gpoint.note.IndexOf("note1")==0)
										{
											contents+= "#flagPlacemark1</styleUrl>\r\n";
										}
										if (gpoint.note.IndexOf("note2")==0)
										{
											contents+= "#flagPlacemark2</styleUrl>\r\n";
										}
										if (gpoint.note.IndexOf("note4")==0)
										{
											contents+= "#flagPlacemark4</styleUrl>\r\n";
										}
										JHGPS.getLatLonbyOffset(gpoint.latitude, gpoint.longitude, offsetNS, offsetEW, ref newlat, ref newlon);
										contents = contents + "        <description>\r\n          "+
											gpoint.notenumber + "\r\n          " +
											newlat.ToString(CultureInfo.InvariantCulture)+ ','+
											newlon.ToString(CultureInfo.InvariantCulture) + "\r\n          " + 
											sdate +" "+ stime+"\r\n";
										if (shorted) contents = contents+gpoint.note.Substring(6)+ "\r\n";
											contents = contents + "      </description>\r\n";
										contents = contents + "      <Point>\r\n        <coordinates>\r\n";
										contents = contents + "                 " + 
											(newlon).ToString(CultureInfo.InvariantCulture) + "," + (newlat).ToString(CultureInfo.InvariantCulture) + "," + 
											schangealt.ToString(CultureInfo.InvariantCulture) + "\r\n          </coordinates>\r\n";
										contents = contents + "      </Point>\r\n    </Placemark>\r\n";
										error.writetogenlog (contents);
										firsttime=false;
										firstnoteadded=true;
									}
								}
								bool newOnOff=false;
								equipmentstruc peq = new equipmentstruc();
								peq = (equipmentstruc)Draw2D.DrawEquipment[(int)gpoint.equipmentID];
								if (peq.colorchange == 2)
									newOnOff = true;
								else
									newOnOff = equipment.checkforoffbooms (gpoint, peq);

								// A change of on/off state or of either color, while a placemark
								// is open, ends that placemark. Off to on writes the current
								// centre point as a last coordinate. On to on, which is a color
								// change, adds both current edge points before the ring is
								// flushed. On to off simply flushes and closes.
								if ((gpoint.equiponoff!= lastgpoint.equiponoff) || (gpoint.color != lastgpoint.color) || (gpoint.color2 != lastgpoint.color2))
								{
									if (firsttime)
									{
										JHGPS.getLatLonbyOffset(gpoint.latitude, gpoint.longitude, offsetNS, offsetEW, ref newlat, ref newlon);
										if (gpoint.equiponoff==1 && lastgpoint.equiponoff==0)
										{
											buffer = "              "+ (newlon).ToString(CultureInfo.InvariantCulture) + "," + (newlat).ToString(CultureInfo.InvariantCulture) + "," + schangealt.ToString(CultureInfo.InvariantCulture);
											error.writetogenlog(buffer);
										}
										// 2nd line of polylines
										if (gpoint.equiponoff==1 && lastgpoint.equiponoff==1)
										{
											JHGPS.getLatLonbyOffset(gpoint.latitude1, gpoint.longitude1, offsetNS, offsetEW, ref newlat, ref newlon);
											buffer = "              "+ (newlon).ToString(CultureInfo.InvariantCulture) + "," + (newlat).ToString(CultureInfo.InvariantCulture) + "," + schangealt.ToString(CultureInfo.InvariantCulture);
											JHGPS.getLatLonbyOffset(gpoint.latitude2, gpoint.longitude2, offsetNS, offsetEW, ref newlat, ref newlon);
											contentslist.Add("              "+ (newlon).ToString(CultureInfo.InvariantCulture) + "," + (newlat).ToString(CultureInfo.InvariantCulture) + "," + schangealt.ToString(CultureInfo.InvariantCulture));
											error.writetogenlog(buffer);
										}
										for (int ac=contentslist.Count-1;ac>=0;ac--)
										{
											buffer = (string)contentslist[ac];
											error.writetogenlog (buffer);	

										}
										contentslist.Clear();
										contents = endPolyPlacemark(currentonoff, poly);
										error.writetogenlog (contents);
										firsttime=false;
										firstnoteadded=true;
									}
								}
								// The equipment name is refreshed only when the equipment changes
								// and is prefixed to the next ON placemark's description.
								if (gpoint.equipmentID != prevgpoint.equipmentID)
								{
									operatorname = equipment.getequipmentname(gpoint.equipmentID)+ " ";
								}
								// Distance is measured from the last written point, so skipped
								// points accumulate until the gap exceeds the block;
								// boomdistanceblock is 1 in both branches.
								sdistance = JHGPS.distance(lastgpoint.latitude, lastgpoint.longitude, gpoint.latitude, gpoint.longitude);
								sshortdistance+=sdistance;
								if (gpoint.equiponoff==0 )
									boomdistanceblock=1;
								else
									boomdistanceblock=1;

								// Points between 1 and 100 (in JHGPS.distance units) from the last
								// written point are written; longer jumps are handled below as
								// gaps. If no placemark is open, one is started first. On points
								// get an ON-n placemark named with the time and described with
								// operator, yield text and position. Off points get a travel line
								// starting at the last written point, but only when includeTravel
								// is set.
								if ((sdistance > boomdistanceblock && sdistance <100)
									|| firstnoteadded)
								{
									firstnoteadded=false;
									if (!firsttime)
									{
										if (gpoint.equiponoff==1)
										{
											// onoffcounter numbers the ON placemarks in the order
											// they are opened.
											onoffcounter++;
											sdate=gpoint.datetime.ToShortDateString();
											stime=gpoint.datetime.ToShortTimeString();
											JHGPS.getLatLonbyOffset(gpoint.latitude, gpoint.longitude, offsetNS, offsetEW, ref newlat, ref newlon);
											if (Setup.opmode>1)
											{
												operatorname = operatorname + Yield.getYieldText(gpoint.speed, gpoint.equipsize*0.3048, gpoint.val1, gpoint.val3, 0) + " ";
											}
											operatorname = operatorname + newlat.ToString(CultureInfo.InvariantCulture) + "," + newlon.ToString(CultureInfo.InvariantCulture);
											currentonoff=gpoint.equiponoff;
											if (Setup.opmode==3)
											{
												contents = startPolyPlacemark(Setup.Getrmstring("ON","ON") + "-" + onoffcounter.ToString() + " " + stime, currentonoff, operatorname, gpoint.color2, poly);
												error.writetogenlog(contents);
											}
											else
											{
												contents = startPolyPlacemark(Setup.Getrmstring("ON","ON") + "-" + onoffcounter.ToString() + " " + stime, currentonoff, operatorname, gpoint.color, poly);
												error.writetogenlog(contents);
											}
											operatorname="";
											firsttime=true;
										}
										else
										{
											currentonoff=gpoint.equiponoff;
											if (includeTravel)
											{
												contents = startPolyPlacemark(name, currentonoff, "", gpoint.color, poly);
												error.writetogenlog(contents);
												JHGPS.getLatLonbyOffset(lastgpoint.latitude, lastgpoint.longitude, offsetNS, offsetEW, ref newlat, ref newlon);
												buffer = "              "+ (newlon).ToString(CultureInfo.InvariantCulture) + "," + (newlat).ToString(CultureInfo.InvariantCulture) + "," + schangealt.ToString(CultureInfo.InvariantCulture);
												error.writetogenlog(buffer);
												firsttime=true;
											}
										}
									}
									// After the first point passes the gate, altitude becomes 0.1
									// for all later coordinates; the field pin and anything
									// written earlier use 0.
									schangealt=0.1;
									buffer = "";
									// On stretches write the first edge now and queue the second.
									// Off stretches write the centre point only when travel is
									// included.
									if (currentonoff==1)
									{
										JHGPS.getLatLonbyOffset(gpoint.latitude1, gpoint.longitude1, offsetNS, offsetEW, ref newlat, ref newlon);
										buffer = "              "+ (newlon).ToString(CultureInfo.InvariantCulture) + "," + (newlat).ToString(CultureInfo.InvariantCulture) + "," + schangealt.ToString(CultureInfo.InvariantCulture);
										JHGPS.getLatLonbyOffset(gpoint.latitude2, gpoint.longitude2, offsetNS, offsetEW, ref newlat, ref newlon);
										contentslist.Add("              "+ (newlon).ToString(CultureInfo.InvariantCulture) + "," + (newlat).ToString(CultureInfo.InvariantCulture) + "," + schangealt.ToString(CultureInfo.InvariantCulture));
									}
									else
									{
										if (includeTravel)
										{
											JHGPS.getLatLonbyOffset(gpoint.latitude, gpoint.longitude, offsetNS, offsetEW, ref newlat, ref newlon);
											buffer = "              "+ (newlon).ToString(CultureInfo.InvariantCulture) + "," + (newlat).ToString(CultureInfo.InvariantCulture) + "," + schangealt.ToString(CultureInfo.InvariantCulture);

										}
									}
									if (buffer.Length>0) error.writetogenlog(buffer);
									lastgpoint=gpoint;
								}
								// A jump of more than 100 closes the open placemark and re-anchors
								// lastgpoint at the far point, so the two sides of the gap are
								// never joined.
								if (sdistance>100)
								{
									if (firsttime==true) // 2 points are too far away from each other
									{
										for (int ac=contentslist.Count-1;ac>=0;ac--)
										{
											buffer = (string)contentslist[ac];
											error.writetogenlog (buffer);	
	
										}
										contentslist.Clear();

										contents = endPolyPlacemark(currentonoff, poly);
										error.writetogenlog (contents);
										firsttime=false;
									}
									lastgpoint=gpoint;
								}
							}
							else
							{ // gpoint line is "N"
								if (firsttime==true)
								{
									for (int ac=contentslist.Count-1;ac>=0;ac--)
									{
										buffer = (string)contentslist[ac];
										error.writetogenlog (buffer);	

									}
									contentslist.Clear();
									contents = endPolyPlacemark(currentonoff, poly);
									error.writetogenlog (contents);
									firsttime=false;
								}
								if (gpoint.equipmentID != prevgpoint.equipmentID)
								{
									operatorname = equipment.getequipmentname(gpoint.equipmentID)+ " ";
								}
							}
						} // for loop
						// Closes a placemark left open when the track ends.
						if (firsttime==true)
						{
							for (int ac=contentslist.Count-1;ac>=0;ac--)
							{
								buffer = (string)contentslist[ac];
								error.writetogenlog (buffer);	

							}
							contents = endPolyPlacemark(currentonoff, poly);
							error.writetogenlog (contents);
						}
						//added waypoints from path
						if (Draw2D.DrawShapePoints.Count >0)
						{
							shapepoint shpoint =new shapepoint();
							for (int i=0;i<Draw2D.DrawShapePoints.Count;i++ )
							{
								shpoint=(shapepoint) Draw2D.DrawShapePoints[i];
								string tnote=Setup.getvalidxml(shpoint.Info);
								contents = "    <Placemark>\r\n      <name>" + tnote + "</name>\r\n      <styleUrl>";
								if (shpoint.imagename.IndexOf("note1")==0)
								{
									contents+= "#flagPlacemark1</styleUrl>\r\n";
								}
								if (shpoint.imagename.IndexOf("note2")==0)
								{
									contents+= "#flagPlacemark2</styleUrl>\r\n";
								}
								if (shpoint.imagename.IndexOf("note4")==0)
								{
									contents+= "#flagPlacemark4</styleUrl>\r\n";
								}
								JHGPS.getLatLonbyOffset(shpoint.dlat, shpoint.dlon, offsetNS, offsetEW, ref newlat, ref newlon);
								contents = contents + "        <description>\r\n          "+
									shpoint.Ident + "\r\n          " +
									newlat.ToString(CultureInfo.InvariantCulture)+ ','+
									newlon.ToString(CultureInfo.InvariantCulture) + "\r\n ";
								contents = contents + "      </description>\r\n";
								contents = contents + "      <Point>\r\n        <coordinates>\r\n";
								contents = contents + "                 " + 
									(newlon).ToString(CultureInfo.InvariantCulture) + "," + (newlat).ToString(CultureInfo.InvariantCulture) + "," + 
									schangealt.ToString(CultureInfo.InvariantCulture) + "\r\n          </coordinates>\r\n";
								contents = contents + "      </Point>\r\n    </Placemark>\r\n";
								error.writetogenlog (contents);

							}
						}

						buffer = "  </Document>";
						error.writetogenlog(buffer);
						buffer = "</kml>";
						error.writetogenlog(buffer);
						error.closegenlog();
						// For a .kmz target, the KML text just written under that name is copied
						// to a .kml and the original is deleted. A new zip of the same name then
						// receives the .kml at its root, and the temporary .kml is removed.
						// Example: track.kmz ends up containing track.kml.
						int indexofkmz=filename.IndexOf(".kmz");
						if (indexofkmz>-1)
						{
							string kmlfilename=filename.Substring(0,indexofkmz)+".kml";
							if (File.Exists(kmlfilename))
							{
								File.Delete(kmlfilename);
							}
							File.Copy(filename,kmlfilename);
							File.Delete(filename);
							//add kml file
							using (ZipFile zip = new ZipFile(filename))
							{
								zip.UpdateFile(kmlfilename, "");
								zip.Save();
							}
							File.Delete(kmlfilename);

						}
					}
				}
			}
			catch (Exception e)
			{
				error.log(e.ToString() + "\n" + e.StackTrace);
			}
			// Elapsed time is reported even when the export failed.
			TimeSpan diff = DateTime.Now - start;
			System.Diagnostics.Debug.WriteLine("diff=" + diff.TotalMilliseconds + " ms");
		}
		
		/// <summary>
		/// Variant of the track export that builds on-areas per boom. When the point's equipment
		/// has booms, each boom keeps its own buffered polygon in screenboomlatlons. That polygon
		/// is opened, extended, recolored or closed according to equipment.getoutsideBoomlatlon.
		/// Otherwise, a single buffered polygon follows the point's two edge coordinates. Off
		/// stretches can be written as numbered travel lines. Buffers are written only when a
		/// polygon closes, so each placemark appears as one contiguous block.
		/// </summary>
		public static void createKMLPathPolygon2(string filename, string name, bool poly, double offsetNS, double offsetEW, bool includeTravel)
		{
			DateTime start = DateTime.Now;
            int kmlcounter = 1;
			int travelcounter=1;
			try
			{
				if (Draw2D.DrawGPSpoint.Count > 0)
				{
					if (File.Exists(filename))
					{
						File.Delete(filename);
					}
					string buffer;
					buffer = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";

					if (error.opengenlog(filename, false) == 0)
					{
						error.writetogenlog(buffer);
						buffer = "<kml xmlns=\"http://www.opengis.net/kml/2.2\">";
						error.writetogenlog(buffer);
						if (Setup.appname=="TALDAVO gps")
						{							
							buffer = "  <Document><name>PGPS-"+name+"</name>";
						}
						else
						{
							buffer = "  <Document><name>GPS-"+name+"</name>";
						}
						error.writetogenlog(buffer);
						string retstring="";
						gpspoint gpoint = new gpspoint();
						gpoint=(gpspoint)Draw2D.DrawGPSpoint[0]; 
						equipmentstruc peq = new equipmentstruc();
						// The first point's equipment supplies the optional operation line in the
						// description.
						peq = (equipmentstruc)Draw2D.DrawEquipment[(int)gpoint.equipmentID];
						retstring = "       "+Setup.Getrmstring("Field","Field:") + ": " + name + "\r\n";
						retstring = retstring + "       "+Setup.Getrmstring("Equip.:","Equip.:") + equipment.getequipmentname(gpoint.equipmentID)+ " \r\n";
						if (peq.operation.Length > 0) retstring = retstring + "       " + peq.operation + "\r\n";
						retstring = retstring + "       "+ Setup.Getrmstring("Start","Start:") + ": " + equipment.Operationstartdatetime.ToShortDateString () + " " + equipment.Operationstartdatetime.ToShortTimeString () + "\r\n";
						retstring = retstring + "       "+ Setup.Getrmstring("Stop","Stop:") + ": " + equipment.Operationstopdatetime.ToShortDateString () + " " + equipment.Operationstopdatetime.ToShortTimeString () + "\r\n";
						buffer = "  <description>\r\n"+ retstring +"</description>";
						error.writetogenlog(buffer);
						buffer = "    <open>1</open>";
						error.writetogenlog(buffer);
						buffer = "    <Style id=\"GPSLineStyle\">\r\n     <LineStyle>\r\n       <color>7fff0000</color>\r\n      <width>2</width>\r\n    </LineStyle>\r\n    </Style>";
						error.writetogenlog(buffer);
						buffer = "    <Style id=\"GPSONLineStyle\">\r\n     <LineStyle>\r\n       <color>FF0000FF</color>\r\n      <width>4</width>\r\n    </LineStyle>\r\n    </Style>";
						error.writetogenlog(buffer);
						if (poly)
						{
							Color col = new Color();
							int maxrange=10;
							if (Setup.opmode==2 || Setup.opmode==3)
								maxrange = Yield.YieldLegend.Count;

							for (byte ii=0; ii< maxrange;ii++)
							{
								if (Setup.opmode<2) col = Draw2D.getColorbyNo(ii);
								if (Setup.opmode>=2) col = Yield.getColorbyRange(ii);
								string color = 	col.A.ToString("X2")+
									col.B.ToString("X2")+
									col.G.ToString("X2")+
									col.R.ToString("X2");
								buffer = "    <Style id=\"GPSPolyStyle"+ii.ToString()+"\">\r\n     <PolyStyle>\r\n      <color>"+color+
								"</color>\r\n      <outline>0</outline>     </PolyStyle>\r\n     <LineStyle>\r\n      <width>0.2</width>\r\n     </LineStyle>\r\n    </Style>";
								error.writetogenlog(buffer);
							}
						}
						buffer = "    <Style id=\"normalPlacemark\">\r\n      <IconStyle>\r\n        <Icon>\r\n          <href>http://maps.google.com/mapfiles/kml/paddle/wht-blank.png</href>\r\n        </Icon>\r\n      </IconStyle>\r\n    </Style>\r\n";
						error.writetogenlog(buffer);
						buffer = "    <Style id=\"flagPlacemark1\">\r\n      <IconStyle>\r\n        <Icon>\r\n          <href>http://maps.google.com/mapfiles/kml/shapes/flag.png</href>\r\n        </Icon>\r\n        <scale>0.8</scale>\r\n      </IconStyle>\r\n    </Style>\r\n";
						error.writetogenlog(buffer);
						buffer = "    <Style id=\"flagPlacemark2\">\r\n      <IconStyle>\r\n        <Icon>\r\n          <href>http://maps.google.com/mapfiles/kml/paddle/2.png</href>\r\n        </Icon>\r\n        <scale>0.8</scale>\r\n      </IconStyle>\r\n    </Style>\r\n";
						error.writetogenlog(buffer);
						gpspoint prevgpoint=new gpspoint();
						gpspoint lastgpoint = new gpspoint();
						lastgpoint=(gpspoint)Draw2D.DrawGPSpoint[0];//poly mode needs onoff & color set 
						lastgpoint.equiponoff=10;
						lastgpoint.color=111;

						double sdistance=0;
						double avgspeed=0;
						double schangealt=0;
						bool firstbooms = false;
						bool changepolycolor = false;
						// The distance block is 1 while off and 0.1 while on, so on stretches keep
						// finer detail.
						double boomdistanceblock=0.4;
						string sdate=gpoint.datetime.ToShortDateString();
						string stime=gpoint.datetime.ToShortTimeString();
						double newlat=0, newlon=0;
							
						JHGPS.getLatLonbyOffset(gpoint.latitude, gpoint.longitude, offsetNS, offsetEW, ref newlat, ref newlon);

						//get size booms
						System.Collections.ArrayList screenboomlatlons=new ArrayList();
						// bpoly buffers the single-block polygon. screenboomlatlons gets ten boxed
						// copies of the empty bpoly, one per boom slot, and they are independent
						// because Boompoly is a struct. Each slot is read, changed and stored back
						// by index.
						Boompoly bpoly = new Boompoly();
						Boompoly boompoly = new Boompoly();
						screenboomlatlons.Add(bpoly);
						screenboomlatlons.Add(bpoly);
						screenboomlatlons.Add(bpoly);
						screenboomlatlons.Add(bpoly);
						screenboomlatlons.Add(bpoly);
						screenboomlatlons.Add(bpoly);
						screenboomlatlons.Add(bpoly);
						screenboomlatlons.Add(bpoly);
						screenboomlatlons.Add(bpoly);
						screenboomlatlons.Add(bpoly);

						//begin pin info
						string contents = "   <Placemark>\r\n      <name>"+Setup.Getrmstring("Field","Field")+": "+name + "</name>\r\n      <styleUrl>#normalPlacemark</styleUrl>\r\n";
						contents = contents + "      <description>" + retstring + "\r\n    </description>\r\n";
						contents = contents + "      <Point>\r\n        <coordinates>\r\n";
						contents = contents + "              " + (newlon).ToString(CultureInfo.InvariantCulture) + "," + (newlat).ToString(CultureInfo.InvariantCulture) + "," + schangealt.ToString(CultureInfo.InvariantCulture) + "\r\n     </coordinates>\r\n";
						contents = contents + "      </Point>\r\n    </Placemark>\r\n";
						error.writetogenlog (contents);
						// Everything after the field pin is written at altitude 0.1.
						schangealt=0.1;

						string boomsoperatorname="";
						int currentonoff=lastgpoint.equiponoff;
						// polyopen is true while a travel LineString placemark is open in the
						// output.
						bool polyopen=false;

						for ( int i=1; i<Draw2D.DrawGPSpoint.Count;i++)
						{
							prevgpoint = gpoint;
							gpoint=(gpspoint)Draw2D.DrawGPSpoint[i];
														
							sdistance = JHGPS.distance(lastgpoint.latitude, lastgpoint.longitude, gpoint.latitude, gpoint.longitude);
							avgspeed+=sdistance;

							if (gpoint.equiponoff== 0 )
								boomdistanceblock=1;
							else
								boomdistanceblock=0.1;

							bool newOnOff=false;
							// A jump of more than 50 between the last written point and this one
							// forces a new single-block polygon or a new travel line, so distant
							// points are not joined.
							if (sdistance > 50) // massive distance betwen 2 points==> no polyline
							{
								System.Console.WriteLine("something is wrong!! do not connect lines!");
								System.Console.WriteLine("dist= " +sdistance+"m "+"ONOFF="+gpoint.equiponoff+" Last="+lastgpoint.latitude +","+lastgpoint.longitude
									+ "new: "+gpoint.latitude+","+gpoint.longitude);						
								newOnOff=true;
							}
							//skip points with 0.0 area
							if ( (sdistance > boomdistanceblock) || (i<5)  || (i==Draw2D.DrawGPSpoint.Count-1) )
							{
								if (gpoint.equipmentID != prevgpoint.equipmentID)
								{
									boomsoperatorname = equipment.getequipmentname(gpoint.equipmentID)+ " ";
								}

								if (Setup.opmode>1)boomsoperatorname = equipment.getequipmentname(gpoint.equipmentID)+" "+Yield.getYieldText(gpoint.speed, gpoint.equipsize*0.3048, gpoint.val1, gpoint.val3,0) +" ";

								//skip notepoints
								if (gpoint.line!="N")
								{
									peq = (equipmentstruc)Draw2D.DrawEquipment[(int)gpoint.equipmentID];

									// Switching on closes any open travel line before polygons are
									// built.
									if (gpoint.equiponoff==1)
									{
										if (polyopen)
										{
											contents=endPolyPlacemark(currentonoff, false);
											error.writetogenlog (contents);
											polyopen=false;
										}
										double latblank=0;
										double lonblank=0;
										double latblank2=0;
										double lonblank2=0;

										if (peq.nobooms >0) // bounding box per boom
										{
											// c runs from 0 through nobooms inclusive. Every slot
											// used must exist in screenboomlatlons, which holds
											// ten, so nobooms must not exceed 9.
											for (int c=0;c<= peq.nobooms;c++)
											{
												// A return value of 1 is treated as boom c being on
												// at point i, and the four ref values are used as
												// that boom's two edge points. Any other value is
												// treated as off.
												int returnonoff = equipment.getoutsideBoomlatlon (0,i,peq, c,  ref  latblank,ref  lonblank,ref  latblank2,ref  lonblank2);

												if (returnonoff == 1)
												{
													if ( offsetEW!=0 || offsetNS !=0)
													{//offset of implement;
														JHGPS.getLatLonbyOffset(latblank, lonblank, offsetNS, offsetEW, ref newlat, ref newlon);
														latblank=newlat;
														lonblank=newlon;
														JHGPS.getLatLonbyOffset(latblank2, lonblank2, offsetNS, offsetEW, ref newlat, ref newlon);
														latblank2=newlat;
														lonblank2=newlon;
													}
												
													int ncolor=gpoint.color;
													if (Setup.opmode==3)
													{
														ncolor=gpoint.color2;
													}

													// booms status for color
													if (peq.colorchange ==2)
													{
														switch (c)
														{
															case 0: ncolor=peq.colboom1;
																break;
															case 1:ncolor=peq.colboom2;
																break;
															case 2:ncolor=peq.colboom3;
																break;
															case 3:ncolor=peq.colboom4;
																break;
															case 4:ncolor=peq.colboom5;
																break;
															case 5:ncolor=peq.colboom6;
																break;
															case 6:ncolor=peq.colboom7;
																break;
															case 7:ncolor=peq.colboom8;
																break;
															case 8:ncolor=peq.colboom9;
																break;
															case 9:ncolor=peq.colboom10;
																break;
														}
													}
													boompoly=(Boompoly)screenboomlatlons[c];
													
													// A boom turning on opens a new placemark text and
													// remembers its first edge point. That point is
													// written again on close, so the ring ends where it
													// began.
													if (boompoly.BLastOnOff==0)
													{
														boompoly.BPoly = startPolyPlacemark(name, returnonoff, "", ncolor, poly);
														boompoly.BBackPoly="";
														boompoly.BFirstPointPoly= "              "+ (lonblank).ToString(CultureInfo.InvariantCulture) + "," + (latblank).ToString(CultureInfo.InvariantCulture) + "," + schangealt.ToString(CultureInfo.InvariantCulture)+"\r\n";
													}
													else
													{
														// A color change while the boom is on writes and
														// ends the current polygon, then starts a new buffer
														// in the new color.
														if (boompoly.Bcolor != ncolor)
														{
															//changing color
															if (boompoly.BPoly.Length>0)
															{
																error.writetogenlog(boompoly.BPoly);
																error.writetogenlog(boompoly.BBackPoly);
																error.writetogenlog(endPolyPlacemark(boompoly.BLastOnOff, poly));
															}
															boompoly.BPoly = startPolyPlacemark(name, returnonoff, "", ncolor, poly);
															boompoly.BBackPoly="";
														}
													}
													// First-edge points are appended to BPoly and
													// second-edge points are prepended to BBackPoly.
													// Writing BPoly and then BBackPoly therefore walks
													// out along one edge and back along the other.
													// Example: three steps give A1 A2 A3 then B3 B2 B1.
													boompoly.BPoly = boompoly.BPoly + "              "+ (lonblank).ToString(CultureInfo.InvariantCulture) + "," + (latblank).ToString(CultureInfo.InvariantCulture) + "," + schangealt.ToString(CultureInfo.InvariantCulture)+"\r\n";

													//create backpoly
													string tmp = boompoly.BBackPoly;
													string tmpconent2=  "              "+ (lonblank2).ToString(CultureInfo.InvariantCulture) + "," + (latblank2).ToString(CultureInfo.InvariantCulture) + "," + schangealt.ToString(CultureInfo.InvariantCulture)+"\r\n";

													boompoly.BBackPoly=tmpconent2+tmp;
													
													boompoly.BLastOnOff=returnonoff;
													boompoly.Bcolor = ncolor;
													screenboomlatlons[c]=boompoly;
													Console.WriteLine(c+"  = "+boompoly.BPoly.Length);
												}
												else
												{
													boompoly=(Boompoly)screenboomlatlons[c];
													// A boom that was on and is now off writes its
													// forward edge, its reversed back edge and its first
													// point, then ends the placemark and clears the
													// slot.
													if (boompoly.BLastOnOff == 1)
													{
														error.writetogenlog(boompoly.BPoly);
														error.writetogenlog(boompoly.BBackPoly);
														//back to firstpoint;
														error.writetogenlog(boompoly.BFirstPointPoly);
														error.writetogenlog(endPolyPlacemark(boompoly.BLastOnOff, poly));
														boompoly.BLastOnOff=0;
														boompoly.BPoly="";
														boompoly.BBackPoly="";
														screenboomlatlons[c]=boompoly;

													}

												}
											}
										}
										else // single block
										{
											double slat1;
											double slon1;
											double slat2;
											double slon2;

											int ncolor=gpoint.color;
											changepolycolor = false;
											// The single polygon restarts on a change of color
											// (color2 in mode 3), of equipment or of on/off state,
											// or after a large jump.
											if (!(lastgpoint.color==ncolor))
												changepolycolor=true;
											if (Setup.opmode==3)
											{
												ncolor=gpoint.color2;
												if (!(lastgpoint.color2==ncolor))
													changepolycolor=true;
											}
											if (lastgpoint.equipmentID != gpoint.equipmentID) changepolycolor=true;
											if (lastgpoint.equiponoff != gpoint.equiponoff) changepolycolor=true;
											if (newOnOff) changepolycolor=true;

											if (changepolycolor)
											{
												if (firstbooms==true)
												{
													if (bpoly.BPoly!=null)
													{
														if (bpoly.BPoly.Length>0)
														{
															// close polygon
															error.writetogenlog(bpoly.BPoly);
															error.writetogenlog(bpoly.BBackPoly);
															error.writetogenlog(endPolyPlacemark(bpoly.BLastOnOff, poly));
															bpoly.BLastOnOff=0;
															bpoly.BPoly="";
															bpoly.BBackPoly="";
														}
													}
													firstbooms=false;
												}
											
											}
											if (firstbooms==false)
											{
												// kmlcounter numbers the ON-n placemarks and is
												// incremented after its value is used.
												bpoly.BPoly =startPolyPlacemark((Setup.Getrmstring("ON","ON") + "-" + (kmlcounter++).ToString()), 1, "", ncolor, poly);
												firstbooms=true;
											}
											// Edge points are shifted only when an offset is set;
											// otherwise the raw values are used.
											if (offsetEW!=0 || offsetNS !=0)
											{
												JHGPS.getLatLonbyOffset(gpoint.latitude1, gpoint.longitude1, offsetNS, offsetEW, ref newlat, ref newlon);
												slat1=newlat;
												slon1=newlon;
												JHGPS.getLatLonbyOffset(gpoint.latitude2, gpoint.longitude2, offsetNS, offsetEW, ref newlat, ref newlon);
												slat2=newlat;
												slon2=newlon;
											}
											else
											{
												slat1=gpoint.latitude1;
												slon1=gpoint.longitude1;
												slat2=gpoint.latitude2;
												slon2=gpoint.longitude2;
											}
											string contents2 =  "              "+ (slon1).ToString(CultureInfo.InvariantCulture) + "," + (slat1).ToString(CultureInfo.InvariantCulture) + "," + schangealt.ToString(CultureInfo.InvariantCulture)+"\r\n";
											bpoly.BPoly += contents2;
											// 2. Point, add to front of backpoly
											string tmp = bpoly.BBackPoly;
											contents2 = "              "+ (slon2).ToString(CultureInfo.InvariantCulture) + "," + (slat2).ToString(CultureInfo.InvariantCulture) + "," + schangealt.ToString(CultureInfo.InvariantCulture)+"\r\n";

											bpoly.BBackPoly=contents2+tmp;
											
											bpoly.BLastOnOff=gpoint.equiponoff;
											bpoly.Bcolor=ncolor;
										}
									}
									else // onoff==0;
									{
										// Turning off writes and ends every open boom polygon. In
										// single-block mode, it appends the current edge points
										// and then closes the polygon.
										if (peq.nobooms>0)
										{
											//clear booms
											for ( int c=0;c< screenboomlatlons.Count;c++)
											{
												boompoly=(Boompoly)screenboomlatlons[c];
												if (boompoly.BPoly!=null)
												{
													if (boompoly.BPoly.Length>0)
													{
														// close polygon
														error.writetogenlog(boompoly.BPoly);
														error.writetogenlog(boompoly.BBackPoly);
														error.writetogenlog(endPolyPlacemark(boompoly.BLastOnOff, poly));
														boompoly.BLastOnOff=0;
														boompoly.BPoly="";
														boompoly.BBackPoly="";
														screenboomlatlons[c]=boompoly;
													}
												}
											}
										}
										else
										{
											//clear booms
											if (firstbooms==true)
											{
												if (bpoly.BPoly!=null)
												{
													//back to startpoint
													if (bpoly.BPoly.Length>0)
													{
														double slat1;
														double slon1;
														double slat2;
														double slon2;
														slat1=gpoint.latitude1;
														slon1=gpoint.longitude1;
														slat2=gpoint.latitude2;
														slon2=gpoint.longitude2;
														int ncolor=gpoint.color;
														string contents2 =  "              "+ (slon1).ToString(CultureInfo.InvariantCulture) + "," + (slat1).ToString(CultureInfo.InvariantCulture) + "," + schangealt.ToString(CultureInfo.InvariantCulture)+"\r\n";
														bpoly.BPoly += contents2;
														// 2. Point, add to front of backpoly
														string tmp = bpoly.BBackPoly;
														contents2 = "              "+ (slon2).ToString(CultureInfo.InvariantCulture) + "," + (slat2).ToString(CultureInfo.InvariantCulture) + "," + schangealt.ToString(CultureInfo.InvariantCulture)+"\r\n";
														
														bpoly.BBackPoly=contents2+tmp;
														bpoly.BLastOnOff=bpoly.BLastOnOff;
														bpoly.Bcolor=ncolor;
														error.writetogenlog(bpoly.BPoly);
														error.writetogenlog(bpoly.BBackPoly);
														error.writetogenlog(endPolyPlacemark(bpoly.BLastOnOff, poly));
														bpoly.BLastOnOff=0;
														bpoly.BPoly="";
														bpoly.BBackPoly="";
													}
												}
												firstbooms=false;
											}
										}
										// Off points go into a travel line numbered by
										// travelcounter. A large jump ends that line and starts
										// the next number.
										if (includeTravel)
										{
											if (!polyopen)
											{
												contents=startPolyPlacemark((travelcounter++).ToString(), 0, "", gpoint.color, false);
												error.writetogenlog(contents);
												polyopen=true;
											}
											else
											{
												if (newOnOff)
												{
													error.writetogenlog(endPolyPlacemark(bpoly.BLastOnOff, poly));
													error.writetogenlog(startPolyPlacemark((travelcounter++).ToString(), 0, "", gpoint.color, false));
												}
											}
											JHGPS.getLatLonbyOffset(gpoint.latitude, gpoint.longitude, offsetNS, offsetEW, ref newlat, ref newlon);
											buffer = "              "+ (newlon).ToString(CultureInfo.InvariantCulture) + "," + (newlat).ToString(CultureInfo.InvariantCulture) + "," + schangealt.ToString(CultureInfo.InvariantCulture);
											error.writetogenlog(buffer);
										}
									}
								} // NOTE POINT
								else
								{
									if (peq.nobooms>0)
									{
										//clear booms
										for ( int c=0;c< screenboomlatlons.Count;c++)
										{
											boompoly=(Boompoly)screenboomlatlons[c];
											if (boompoly.BPoly!=null)
											{
												if (boompoly.BPoly.Length>0)
												{
													// close polygon
													error.writetogenlog(boompoly.BPoly);
													error.writetogenlog(boompoly.BBackPoly);
													error.writetogenlog(endPolyPlacemark(boompoly.BLastOnOff, poly));
													boompoly.BLastOnOff=0;
													boompoly.BPoly="";
													boompoly.BBackPoly="";
													screenboomlatlons[c]=boompoly;
												}
											}
										}
									}
									else
									{
										//clear booms
										if (firstbooms==true)
										{
											if (bpoly.BPoly!=null)
											{
												if (bpoly.BPoly.Length>0)
												{
													// close polygon
													error.writetogenlog(bpoly.BPoly);
													error.writetogenlog(bpoly.BBackPoly);
													error.writetogenlog(endPolyPlacemark(bpoly.BLastOnOff, poly));
													bpoly.BLastOnOff=0;
													bpoly.BPoly="";
													bpoly.BBackPoly="";
												}
											}
											firstbooms=false;
										}
									}
								}
								// lastgpoint moves only for processed points, so the distance gate
								// always measures from the last point that passed it.
								lastgpoint = gpoint;
							}
						} // for loop

						// After the loop, any open travel line, single-block polygon or boom
						// polygon is flushed and closed.
						if (polyopen)
						{
							contents=endPolyPlacemark(currentonoff, false);
							error.writetogenlog (contents);
							polyopen=false;
						}
						if (firstbooms && bpoly.BPoly!=null && bpoly.BPoly.Length>0)
						{
							error.writetogenlog(bpoly.BPoly);
							error.writetogenlog(bpoly.BBackPoly);
							error.writetogenlog(endPolyPlacemark(bpoly.BLastOnOff, poly));
						}
						for (int c=0;c< screenboomlatlons.Count;c++)
						{
							boompoly=(Boompoly)screenboomlatlons[c];
							if (boompoly.BPoly!=null && boompoly.BPoly.Length>0)
							{
								error.writetogenlog(boompoly.BPoly);
								error.writetogenlog(boompoly.BBackPoly);
								error.writetogenlog(endPolyPlacemark(boompoly.BLastOnOff, poly));
							}
						}

						//added waypoints from path
						if (Draw2D.DrawShapePoints.Count >0)
						{
							shapepoint shpoint =new shapepoint();
							for (int i=0;i<Draw2D.DrawShapePoints.Count;i++ )
							{
								shpoint=(shapepoint) Draw2D.DrawShapePoints[i];
								string tnote=Setup.getvalidxml(shpoint.Info);
								contents = "    <Placemark>\r\n      <name>" + tnote + "</name>\r\n      <styleUrl>";
								bool styleset=false;
								if (shpoint.imagename.IndexOf("note1")==0)
								{
									contents+= "#flagPlacemark1</styleUrl>\r\n";
									styleset=true;
								}
								if (shpoint.imagename.IndexOf("note2")==0)
								{
									contents+= "#flagPlacemark2</styleUrl>\r\n";
									styleset=true;
								}
								if (shpoint.imagename.IndexOf("note4")==0)
								{
									contents+= "#flagPlacemark4</styleUrl>\r\n";
									styleset=true;
								}
								// pointA, pointB and pointC markers, which readshapepoints uses
								// for AB lines, get a style but are not written, so their
								// placemark text is discarded. Any other point without a note
								// prefix uses flagPlacemark1.
								bool writepoint=true;
								if (shpoint.imagename.IndexOf("pointB")==0)
								{
									contents+= "#flagPlacemark1</styleUrl>\r\n";
									styleset=true;
									writepoint=false;
								}
								if (shpoint.imagename.IndexOf("pointA")==0)
								{
									contents+= "#flagPlacemark1</styleUrl>\r\n";
									styleset=true;
									writepoint=false;
								}
								if (shpoint.imagename.IndexOf("pointC")==0)
								{
									contents+= "#flagPlacemark1</styleUrl>\r\n";
									styleset=true;
									writepoint=false;
								}
								if (!styleset)
								{
									contents+= "#flagPlacemark1</styleUrl>\r\n";
									styleset=true;
								}
								if (writepoint)
								{
									JHGPS.getLatLonbyOffset(shpoint.dlat, shpoint.dlon, offsetNS, offsetEW, ref newlat, ref newlon);
									contents = contents + "        <description>\r\n          "+
										shpoint.Ident + "\r\n          " +
										newlat.ToString(CultureInfo.InvariantCulture)+ ','+
										newlon.ToString(CultureInfo.InvariantCulture) + "\r\n ";
									contents = contents + "      </description>\r\n";
									contents = contents + "      <Point>\r\n        <coordinates>\r\n";
									contents = contents + "                 " + 
										(newlon).ToString(CultureInfo.InvariantCulture) + "," + (newlat).ToString(CultureInfo.InvariantCulture) + "," + 
										schangealt.ToString(CultureInfo.InvariantCulture) + "\r\n          </coordinates>\r\n";
									contents = contents + "      </Point>\r\n    </Placemark>\r\n";
									error.writetogenlog (contents);
								}
							}
						}

						buffer = "  </Document>";
						error.writetogenlog(buffer);
						buffer = "</kml>";
						error.writetogenlog(buffer);
						error.closegenlog();
						// Packs the written KML into a .kmz of the same name, as
						// createKMLPathPolygon does.
						int indexofkmz=filename.IndexOf(".kmz");
						if (indexofkmz>-1)
						{
							string kmlfilename=filename.Substring(0,indexofkmz)+".kml";
							if (File.Exists(kmlfilename))
							{
								File.Delete(kmlfilename);
							}
							File.Copy(filename,kmlfilename);
							File.Delete(filename);
							//add kml file
							using (ZipFile zip = new ZipFile(filename))
							{
								zip.UpdateFile(kmlfilename, "");
								zip.Save();
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				error.log(e.ToString() + "\n" + e.StackTrace);
			}
			TimeSpan diff = DateTime.Now - start;
			System.Diagnostics.Debug.WriteLine("diff=" + diff.TotalMilliseconds + " ms");
		}

		/// <summary>
		/// Closes a placemark opened by startPolyPlacemark. The caller must pass the same ONOFF and
		/// poly values, because both methods choose LineString when ONOFF is 0 or poly is false,
		/// and Polygon with LinearRing otherwise. Mismatched values produce unbalanced tags.
		/// </summary>
		private static string endPolyPlacemark(int ONOFF, bool poly)
		{
			string contents = "                 </coordinates>\r\n";
			if (ONOFF==0 || !poly)
			{
				contents += "       </LineString>\r\n";
			}
			else
			{
				contents +="              </LinearRing>\r\n";
				contents +="         </outerBoundaryIs>\r\n";
				contents +="      </Polygon>\r\n";
			}
			contents +="    </Placemark>\r\n";
			return contents;
		}
		/// <summary>
		/// Opens a placemark and its geometry up to the open coordinates element, leaving the
		/// coordinates to the caller. Off (ONOFF 0) always gives a tessellated LineString with
		/// GPSLineStyle. On gives a Polygon styled #GPSPolyStyle plus color when poly is set, else
		/// a LineString with GPSONLineStyle. name and desc are inserted as given. Example: ONOFF 1,
		/// color 3 and poly true refer to GPSPolyStyle3, which the header must define.
		/// </summary>
		private static string startPolyPlacemark(string name, int ONOFF, string desc, int color, bool poly)
		{
			string contents="    <Placemark>\r\n" ;
			contents += "      <name>"+name+"</name>\r\n";
			if (desc.Length>0)
			{
				contents += "      <description>"+ desc+ "</description>\r\n";
			}
			if (ONOFF==0)
			{
				contents +="      <styleUrl>#GPSLineStyle</styleUrl>\r\n";
				contents +="      <LineString>\r\n";
				contents +="          <extrude>1</extrude>\r\n";
				contents +="          <tessellate>1</tessellate>\r\n";
				contents +="          <coordinates>\r\n";
			}
			else
			{
				if (poly)
				{
					contents+= "      <styleUrl>#GPSPolyStyle"+color.ToString()+"</styleUrl>\r\n";
					contents +="      <Polygon>\r\n";
					contents +="          <extrude>1</extrude>\r\n";
					contents +="          <outerBoundaryIs>\r\n";
					contents +="             <LinearRing>\r\n";
					contents +="               <coordinates>\r\n";
				}
				else
				{
					contents +="      <styleUrl>#GPSONLineStyle</styleUrl>\r\n";
					contents +="      <LineString>\r\n";
					contents +="          <extrude>1</extrude>\r\n";
					contents +="          <tessellate>1</tessellate>\r\n";
					contents +="          <coordinates>\r\n";
				}
			}
			return contents;
		}
		/// <summary>
		/// Exports Draw2D.DrawShapes as KML. The output holds a field pin, a label placemark per
		/// shape and one polygon per shape. Labels show the shape's area, in acres or in hectares
		/// when Setup.area is not acre, or its display value. Shapes with negative dAcres directly
		/// after a polygon become its inner boundaries. The total of all dAcres goes into the area
		/// description. An existing file is replaced, and a .kmz name is zipped. DrawShapes must
		/// hold at least one shape with at least one point.
		/// </summary>
		public static void createKMLfromShape(string filename, string name, double offsetNS, double offsetEW)
		{
			try
			{
				// sarraybegin is the shape count before writing and bounds both shape loops below.
				int sarraybegin = Draw2D.DrawShapes.Count;
				ArrayList latlonpolygon = new ArrayList();
				shapeprops ms = new shapeprops();
				double total = 0;
				for (int i = 0; i < Draw2D.DrawShapes.Count; i++)
				{
					ms = (shapeprops)Draw2D.DrawShapes[i];
					total += ms.dAcres;
				}
				latlon shapelatlon = new latlon();
				if (File.Exists(filename))
				{
					File.Delete(filename);
				}
				string buffer;

				// Open the file to write to.
				if (error.opengenlog(filename, false) == 0)
				{
					buffer = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
					error.writetogenlog(buffer);
					buffer = "<kml xmlns=\"http://www.opengis.net/kml/2.2\">";
					error.writetogenlog(buffer);
					if (Setup.appname=="TALDAVO gps")
					{							
						buffer = "<Document><name>PGPS-"+name+"</name>";
					}
					else
					{
						buffer = "<Document><name>GPS-"+name+"</name>";
					}
					error.writetogenlog(buffer);
					string retstring="";

					// The equipment line uses the currently selected equipment's name and size.
					retstring = retstring + Setup.Getrmstring("Equip.:","Equip.:") + equipment.selequip.name + " " + equipment.selequip.equipsize + " \r\n";
					retstring = retstring + "     "+ Setup.Getrmstring("Start","Start:") + ": " + equipment.Operationstartdatetime.ToShortDateString () + " " + equipment.Operationstartdatetime.ToShortTimeString () + "\r\n";
					retstring = retstring + "     "+ Setup.Getrmstring("Stop","Stop:") + ": " + equipment.Operationstopdatetime.ToShortDateString () + " " + equipment.Operationstopdatetime.ToShortTimeString () + "\r\n";
					buffer = "   <description>" + retstring + "   </description>";
					error.writetogenlog(buffer);
					buffer = "   <open>1</open>";
					error.writetogenlog(buffer);
					string area = " ac";
					if (Setup.area != "acre")
					{
						// 2.471 acres per hectare; for example, 24.71 ac becomes 10.0 ha.
						total = total / 2.471;
						area = " ha";
					}
					buffer = "   <description>"+Setup.Getrmstring("Area","Area")+": " + total.ToString("0.0", CultureInfo.InvariantCulture) + area + "</description>";
					error.writetogenlog(buffer);

					// All polygons share one style. Area labels use the sub and Osub style maps
					// defined next, each pairing a normal style with a highlight style.
					buffer = "    <Style id=\"GPSPolyStyle\">\r\n" +
						"<PolyStyle>\r\n    <color>7d0000ff</color>\r\n</PolyStyle>\r\n    <LineStyle>\r\n      <width>1.5</width>\r\n    </LineStyle>\r\n    </Style>";
					error.writetogenlog(buffer);
					buffer = "<Style id=\"normalPlacemark\">\r\n      <IconStyle>\r\n        <Icon>\r\n          <href>http://maps.google.com/mapfiles/kml/paddle/wht-blank.png</href>\r\n        </Icon>\r\n      </IconStyle>\r\n    </Style>\r\n";
					error.writetogenlog(buffer);
					//  normal subscription
					buffer = "<Style id=\"subNPlacemark\">\r\n      <IconStyle>\r\n <scale>0.5</scale> \r\n       <Icon>\r\n          <href>http://maps.google.com/mapfiles/ms/icons/green-dot.png</href>\r\n        </Icon>\r\n      </IconStyle>\r\n  <LabelStyle>\r\n<color>00000000</color>\r\n <scale>0.8</scale> \r\n  </LabelStyle>\r\n  </Style>\r\n";
					error.writetogenlog(buffer);
					buffer = "<Style id=\"subOPlacemark\">\r\n      <IconStyle>\r\n <scale>0.8</scale> \r\n       <Icon>\r\n          <href>http://maps.google.com/mapfiles/ms/icons/green-dot.png</href>\r\n        </Icon>\r\n      </IconStyle>\r\n  <LabelStyle>\r\n<color>ffffffff</color>\r\n <scale>0.9</scale> \r\n  </LabelStyle>\r\n  </Style>\r\n";
					error.writetogenlog(buffer);
					buffer = "            <StyleMap id=\"sub\"> <Pair>  <key>normal</key>   <styleUrl>#subNPlacemark</styleUrl>   </Pair> <Pair>  <key>highlight</key>   <styleUrl>#subOPlacemark</styleUrl>   </Pair>  </StyleMap>";
					error.writetogenlog(buffer);
					//  red subscription
					buffer = "<Style id=\"OsubNPlacemark\">\r\n      <IconStyle>\r\n <scale>0.5</scale> \r\n       <Icon>\r\n          <href>http://maps.google.com/mapfiles/ms/icons/red-dot.png</href>\r\n        </Icon>\r\n      </IconStyle>\r\n  <LabelStyle>\r\n<color>00000000</color>\r\n <scale>0.8</scale> \r\n  </LabelStyle>\r\n  </Style>\r\n";
					error.writetogenlog(buffer);
					buffer = "<Style id=\"OsubOPlacemark\">\r\n      <IconStyle>\r\n <scale>0.8</scale> \r\n       <Icon>\r\n          <href>http://maps.google.com/mapfiles/ms/icons/red-dot.png</href>\r\n        </Icon>\r\n      </IconStyle>\r\n  <LabelStyle>\r\n<color>ffffffff</color>\r\n <scale>0.9</scale> \r\n  </LabelStyle>\r\n  </Style>\r\n";
					error.writetogenlog(buffer);
					buffer = "            <StyleMap id=\"Osub\"> <Pair>  <key>normal</key>   <styleUrl>#OsubNPlacemark</styleUrl>   </Pair> <Pair>  <key>highlight</key>   <styleUrl>#OsubOPlacemark</styleUrl>   </Pair>  </StyleMap>";
					error.writetogenlog(buffer);
					// toplevel placemark
					int kk = 0;

                    // The field pin uses the first shape's midpoint, or its first vertex when the
                    // midpoint latitude is 0.
                    ms = (shapeprops)Draw2D.DrawShapes[kk];
					latlonpolygon = ms.dlatlon;
					shapelatlon = (latlon)latlonpolygon[0];
					string contents = "   <Placemark>\r\n      <name>"+Setup.Getrmstring("Field","Field")+": "+name + "</name>\r\n      <styleUrl>#normalPlacemark</styleUrl>\r\n";
					contents = contents + "       <description>" + retstring + "       </description>\r\n";
					contents = contents + "       <Point>\r\n           <coordinates>\r\n";
					double newlat = 0;
					double newlon = 0;
					if (ms.dmidlat == 0)
					{
						JHGPS.getLatLonbyOffset(shapelatlon.dlat, shapelatlon.dlon, offsetNS, offsetEW, ref newlat, ref newlon);
					}
					else
					{
						JHGPS.getLatLonbyOffset(ms.dmidlat, ms.dmidlon, offsetNS, offsetEW, ref newlat, ref newlon);
					}
					contents = contents + "                " + 
					 (newlon).ToString(CultureInfo.InvariantCulture) + "," + (newlat).ToString(CultureInfo.InvariantCulture) + ",1\r\n</coordinates>\r\n";
					contents = contents + "       </Point>\r\n   </Placemark>\r\n";
					error.writetogenlog(contents);

					// create subscriptions begin
					int karraybegin=kk;
					while (kk < sarraybegin)
					{
						ms = (shapeprops)Draw2D.DrawShapes[kk];
						total = ms.dAcres;
						if (Setup.area != "acre")
						{
							total = total / 2.471;
						}
						// Negative areas get the #sub style map and all others #Osub. A zero area
						// is labelled with the shape's display value instead of a number.
						if (total < 0)
						{
							buffer = "   <Placemark>\r\n      <name>" + total.ToString("0.0", CultureInfo.InvariantCulture)+area+"</name>";
							error.writetogenlog(buffer);
							buffer ="      <styleUrl>#sub</styleUrl>\r\n      <Point>\r\n        <coordinates>\r\n";
						}
						else
						{
							if (total == 0)
							{
								buffer = "   <Placemark>\r\n      <name>" + ms.Displayval +"</name>";
							}
							else
							{
								buffer = "   <Placemark>\r\n      <name>" + total.ToString("0.0", CultureInfo.InvariantCulture)+area+"</name>";
							}
							error.writetogenlog(buffer);
							buffer ="      <styleUrl>#Osub</styleUrl>\r\n      <Point>\r\n        <coordinates>\r\n";
						}
						if (ms.dmidlat == 0)
							JHGPS.getLatLonbyOffset(shapelatlon.dlat, shapelatlon.dlon, offsetNS, offsetEW, ref newlat, ref newlon);
						else
							JHGPS.getLatLonbyOffset(ms.dmidlat, ms.dmidlon, offsetNS, offsetEW, ref newlat, ref newlon);
						
						contents = buffer + "                " + 
							 (newlon).ToString(CultureInfo.InvariantCulture) + "," + (newlat).ToString(CultureInfo.InvariantCulture) + ",1\r\n</coordinates>\r\n";
						contents = contents + "      </Point>\r\n   </Placemark>\r\n";
						error.writetogenlog(contents);
						kk++;
					}
					// create subscriptions end

					// create polygons
					kk=karraybegin;
					while (kk < sarraybegin)
					{
						ms = (shapeprops)Draw2D.DrawShapes[kk];
						total = ms.dAcres;
						if (Setup.area != "acre")
						{
							total = total / 2.471;
						}
						// Positive shapes are named with their area and zero-area shapes with
						// their display value.
						if (total > 0)
						{
							buffer = "   <Placemark>\r\n      <name> -GPS " + total.ToString("0.0", CultureInfo.InvariantCulture)+area+"</name>";

							error.writetogenlog(buffer);
							buffer ="      <styleUrl>#GPSPolyStyle</styleUrl><Polygon>";
							error.writetogenlog(buffer);
						}
						if (total == 0)
						{
							buffer = "   <Placemark>\r\n      <name>" + ms.Displayval +"</name>";
							error.writetogenlog(buffer);
							buffer ="      <styleUrl>#GPSPolyStyle</styleUrl><Polygon>";
							error.writetogenlog(buffer);

						}
						buffer = "      <outerBoundaryIs>\r\n       <LinearRing>\r\n         <coordinates>";
						error.writetogenlog(buffer);
						latlonpolygon = ms.dlatlon;
						int tt=0;


						for (tt = 0; tt < latlonpolygon.Count; tt++)
						{
							shapelatlon = (latlon)latlonpolygon[tt];
							JHGPS.getLatLonbyOffset(shapelatlon.dlat, shapelatlon.dlon, offsetNS, offsetEW, ref newlat, ref newlon);
							buffer = "          " + 
								(newlon).ToString(CultureInfo.InvariantCulture) + "," + (newlat).ToString(CultureInfo.InvariantCulture) + ",1";
							error.writetogenlog(buffer);
						}
						buffer = "           </coordinates>\r\n  "+ "      </LinearRing>\r\n  </outerBoundaryIs> \r\n";
						error.writetogenlog(buffer);
						kk++;
						// create second polygon - holes
						if (kk<sarraybegin)
						{
							ms = (shapeprops)Draw2D.DrawShapes[kk];
							bool hole=false;
							// Hole chaining: following shapes are written as innerBoundaryIs rings
							// while their dAcres is negative, and kk advances past them so they
							// are not written again. Example: areas 5, -1, -0.5, 3 give one
							// polygon with two holes, then a second polygon.
							if (ms.dAcres>=0) hole=true;

							while (kk < sarraybegin && !hole)
							{
								buffer = "      <innerBoundaryIs>\r\n      <LinearRing>\r\n         <coordinates>";
								error.writetogenlog(buffer);
								latlonpolygon = ms.dlatlon;
								
								for (tt = 0; tt < latlonpolygon.Count; tt++)
								{
									shapelatlon = (latlon)latlonpolygon[tt];
									JHGPS.getLatLonbyOffset(shapelatlon.dlat, shapelatlon.dlon, offsetNS, offsetEW, ref newlat, ref newlon);
									buffer = "           " + 
										(newlon).ToString(CultureInfo.InvariantCulture) + "," + (newlat).ToString(CultureInfo.InvariantCulture) + ",1";
									error.writetogenlog(buffer);
								}
								buffer = "           </coordinates>\r\n  "+ "      </LinearRing>\r\n  </innerBoundaryIs> \r\n";
								error.writetogenlog(buffer);
								kk++;
								if (kk < sarraybegin)
								{
									ms = (shapeprops)Draw2D.DrawShapes[kk];
									if (ms.dAcres>=0) hole=true;

								}
							}

						}
						buffer = "</Polygon>  </Placemark>";
						error.writetogenlog(buffer);

					}
					buffer = "</Document>\r\n</kml>";
					error.writetogenlog(buffer);
					error.closegenlog();

					// Same .kmz packing and cleanup as createKMLPathPolygon.
					int indexofkmz=filename.IndexOf(".kmz");
					if (indexofkmz>-1)
					{
						string kmlfilename=filename.Substring(0,indexofkmz)+".kml";
						if (File.Exists(kmlfilename))
						{
							File.Delete(kmlfilename);
						}
						File.Copy(filename,kmlfilename);
						File.Delete(filename);
						//add kml file
						using (ZipFile zip = new ZipFile(filename))
						{
							zip.UpdateFile(kmlfilename, "");
							zip.Save();
						}
						File.Delete(kmlfilename);
					}


				}
			}
			catch (Exception e)
			{
				error.log(e.ToString() + "\r\n" + e.StackTrace);
			}
		}

		/// <summary>
		/// Moves shapes with positive area, from index 1 on, to the end of Draw2D.DrawShapes; index
		/// 0 never moves. After a move, i is decremented so the element that slid into slot i is
		/// examined next, but iref equal to i keeps it in place on that pass. Shapes whose area
		/// equals the first moved area (vmax) also stay. Example: areas x,2,3,0 become x,3,0,2.
		/// </summary>
		public static void SortDrawShapes()
		{
			int sCount = Draw2D.DrawShapes.Count;
			double vmax=-1;
			int iref=-1;
			for (int i = 1; i < sCount; i++)
			{
				ArrayList latlonpolygon = new ArrayList();
			    shapeprops ms = (shapeprops)Draw2D.DrawShapes[i];
				if ( ms.dAcres > 0 && ms.dAcres!=vmax && iref!=i)
				{
					iref=(int)i;
					if (vmax==-1)
						vmax= ms.dAcres;
					
					Draw2D.DrawShapes.RemoveAt(i);
					Draw2D.DrawShapes.Add(ms);
					i--;
				}
		}
		}

		/// <summary>
		/// Turns the track into point records, one PathPolygon holding a single latlon per selected
		/// GPS point. Setup.ExportShapeInt picks the rule. Value 1 keeps every point. Value 2 keeps
		/// a point when at least ExportShapeIntTimeVal seconds passed since the previous point, or
		/// when time went backwards. Any other value keeps a point farther than
		/// ExportShapeIntDistVal from the previous point (twice that while off), or one whose line,
		/// color, boom18 or on/off changed. Under the distance rule the first three points are
		/// always kept.
		/// </summary>
		private static ArrayList getPathPoints()
		{
			ArrayList pareas = new ArrayList();
			latlon amidpoint = new latlon();
			gpspoint gycGPSpoint= new gpspoint();
			gpspoint gycGPSpointLast=new gpspoint();
			gycGPSpoint =(gpspoint)Draw2D.DrawGPSpoint[0];
			DateTime ldate=gycGPSpoint.datetime;
			bool newpoint=true;
			double  sshortdistance =0;

			double Ndistance = Setup.ExportShapeIntDistVal;
			PathPolygon pPoly=new PathPolygon();
			for (int i = 0; i < Draw2D.DrawGPSpoint.Count; i++)
			{
				gycGPSpoint=(gpspoint)Draw2D.DrawGPSpoint[i];

				if (i>2)
				{
					// Off points use twice the distance threshold.
					if (gycGPSpoint.equiponoff==1)
						Ndistance = Setup.ExportShapeIntDistVal;
					else
						Ndistance = Setup.ExportShapeIntDistVal*2;

					sshortdistance = JHGPS.distance(gycGPSpointLast.latitude, gycGPSpointLast.longitude, gycGPSpoint.latitude, gycGPSpoint.longitude);
					if (sshortdistance>Ndistance ||
						gycGPSpointLast.line != gycGPSpoint.line || // nonstop capture==> filter
						gycGPSpointLast.color!=gycGPSpoint.color ||
						gycGPSpointLast.boom18 != gycGPSpoint.boom18 ||
						gycGPSpointLast.equiponoff != gycGPSpoint.equiponoff)
					{
						newpoint=true;
					}
					else
						newpoint=false;
				}
				// The time rule overrides the distance result. A negative time difference always
				// starts a new point and resets ldate.
				if (Setup.ExportShapeInt==2)
				{
					TimeSpan dtime=gycGPSpoint.datetime - gycGPSpointLast.datetime;
					if (dtime.TotalHours<0)
					{
						newpoint=true;
						ldate=gycGPSpoint.datetime;
					}
					else
					{
						if (dtime.TotalSeconds>=Setup.ExportShapeIntTimeVal)
						{
							newpoint=true;
						}
						else
							newpoint=false;
					}
				}
				if (Setup.ExportShapeInt==1)newpoint=true;
				if (newpoint)
				{
					// amidpoint and pPoly are reused structs, but each Add stores a boxed copy and
					// par is a new list every time, so records do not share points.
					amidpoint.dlat = gycGPSpoint.latitude;
					amidpoint.dlon = gycGPSpoint.longitude;
					
					ArrayList par=new ArrayList();
					par.Add(amidpoint);
					pPoly.aLatLons = par;
					pPoly.avgspeed =gycGPSpoint.speed;
					pPoly.Date=gycGPSpoint.datetime;
					pPoly.GPSArrayRef=(int)i;
					pPoly.fillcolor=gycGPSpoint.color;
					pareas.Add(pPoly);
				}
				gycGPSpointLast = gycGPSpoint;
			}
			return pareas;
		}
		/// <summary>
		/// Groups consecutive on-points whose line is L into PathPolygon records. In polygon mode,
		/// the first edge (latitude1/longitude1) is collected in order and the second edge in
		/// pline. pline is appended reversed when the group closes, which forms a ring. In line
		/// mode, only the offset centre points are kept. A group closes when the equipment switches
		/// from on to off, when color (polygon) or equipsize (line) changes, or at a point whose
		/// line is not L.
		/// </summary>
		private static ArrayList getPathPoly(bool polygon)
		{
			ArrayList pareas = new ArrayList();
			latlon amidpoint = new latlon();

			ArrayList par=new ArrayList();
			int ilastref=1;
			ArrayList pline = new ArrayList();
			gpspoint gycGPSpoint= new gpspoint();
			gpspoint gycGPSpointLast = new gpspoint();
			gycGPSpointLast=(gpspoint)Draw2D.DrawGPSpoint[0];
			int lastonoff=gycGPSpointLast.equiponoff;
			bool changecolors = false;
			int avgcounter=0;
			double avgspeed=0;
			for ( int i= 1; i<Draw2D.DrawGPSpoint.Count;i++)
			{
				gycGPSpoint=(gpspoint)Draw2D.DrawGPSpoint[i];
				if (gycGPSpoint.line =="L")
				{
					avgcounter+=1;
					avgspeed += gycGPSpoint.speed;
					if (polygon)
					{
						if (gycGPSpoint.color != gycGPSpointLast.color) 
							changecolors=true;
					}
					else
					{
						if (gycGPSpoint.equipsize != gycGPSpointLast.equipsize) 
							changecolors=true;
					}

					// Example: edges (a1,b1),(a2,b2),(a3,b3) followed by an off point give the
					// ring a1 a2 a3 b3 b2 b1. fillcolor and Date come from gycGPSpointLast, the
					// last L point before the current one.
					if ( ((gycGPSpoint.equiponoff == 0 && gycGPSpointLast.equiponoff == 1)) || changecolors) // onoff switch
					{
						changecolors=false;
						if (par.Count>0)
						{
							for (int ii=pline.Count-1;ii>=0;ii--)
							{
								amidpoint=(latlon) pline[ii];
								par.Add(amidpoint);
							}
							pline.Clear();
							PathPolygon pPoly=new PathPolygon();
							pPoly.aLatLons = par;
							pPoly.fillcolor=gycGPSpointLast.color;
							pPoly.Date=gycGPSpointLast.datetime;
							pPoly.GPSArrayRef=ilastref;
							// avgspeed is the mean speed of every L point since the last close, on
							// or off. avgcounter is at least 1 here, because par only becomes
							// non-empty after an L point that was also counted.
							pPoly.avgspeed=avgspeed/avgcounter;
							pareas.Add(pPoly);
							par=new ArrayList();
							avgcounter=0;
							avgspeed=0;

						}
					}

					if (gycGPSpoint.equiponoff==1 )
					{
						// GPSArrayRef records the track index of the group's first point;
						// createShapePathEGIS reads that point's attributes.
						if (par.Count==0)ilastref=(int)i;
						if (polygon)
						{
							amidpoint.dlat=gycGPSpoint.latitude1;
							amidpoint.dlon=gycGPSpoint.longitude1;
							par.Add(amidpoint);
							amidpoint.dlat=gycGPSpoint.latitude2;
							amidpoint.dlon=gycGPSpoint.longitude2;
							pline.Add(amidpoint);
						}
						else
						{
							amidpoint.dlat=gycGPSpoint.latoffset;
							amidpoint.dlon=gycGPSpoint.lonoffset;
							par.Add(amidpoint);
						}
					}
					gycGPSpointLast = gycGPSpoint;
				}
				else
				{
					if (par.Count>0)
					{
						for (int ii=pline.Count-1;ii>=0;ii--)
						{
							amidpoint=(latlon) pline[ii];
							par.Add(amidpoint);
						}
						pline.Clear();
						PathPolygon pPoly=new PathPolygon();
						pPoly.aLatLons = par;
						pPoly.fillcolor=gycGPSpointLast.color;
						pPoly.Date=gycGPSpointLast.datetime;
						pPoly.GPSArrayRef=(int)ilastref;
						pPoly.avgspeed=avgspeed/avgcounter;
						pareas.Add(pPoly);
						par=new ArrayList();
						avgcounter=0;
						avgspeed=0;

					}

				}
			}
			return pareas;
		}

		/// <summary>
		/// Fills fields[index] with name, type, length and the current record offset, then advances
		/// offset by length and index by one. Consecutive calls therefore lay fields end to end.
		/// Example: FIELD(25) at 0, PRODUCT(25) at 25, OBJ_ID(19) at 50. Always returns 0. The
		/// array must have room for every call.
		/// </summary>
		private static int DBFAddField(DbfFieldDesc[] fields, string fieldname, DbfFieldType Ftype , int length, int dcount,ref int offset, ref int index)
		{
			int valret=0;
			fields[index].FieldName=fieldname;
			fields[index].FieldType=Ftype;
			fields[index].RecordOffset=offset;
			fields[index].FieldLength=(int)length;
			offset+=length;
			index+=1;
			return valret;
		}
		/// <summary>
		/// Exports the track as a shapefile of the requested type: Polygon and PolyLine records
		/// come from getPathPoly, Point records from getPathPoints. Each record gets 34 dbf
		/// attributes, taken from the GPS point at its GPSArrayRef and from metadata, and a WGS84
		/// .prj is written alongside. Returns 0 on success, or 2 after showing and logging an
		/// error. Other shape types produce a file with no records.
		/// </summary>
		public static int createShapePathEGIS(string filename, ShapeType shpType)
		{
			int returnval = 0;
			try
			{
				ArrayList pareas = new ArrayList();
				if (shpType== ShapeType.Polygon)
				{
					pareas=getPathPoly(true);
				}
				if (shpType== ShapeType.Point)
				{
					pareas=getPathPoints();
				}
				if (shpType == ShapeType.PolyLine)
				{
					pareas=getPathPoly(false);
				}

				int sCount = pareas.Count;
				shapeprops ms=new shapeprops();
				latlon mPoint = new latlon();
				ArrayList egisshapes = new ArrayList();
				PathPolygon p;
				// ms is one struct reused for every record. egisshapes.Add stores a copy, so each
				// entry keeps its own point list, midpoint and area.
				for (int i = 0; i < sCount; i++)
				{
					p=(PathPolygon)pareas[i];
					ArrayList amp=new ArrayList();

					double[] plon=new double[p.aLatLons.Count];
					double[] plat=new double[p.aLatLons.Count];
					double maxlat=0;
					double maxlon=0;
					for (int aa =0;aa < p.aLatLons.Count; aa++)
					{
						mPoint=(latlon)p.aLatLons[aa];
						amp.Add(mPoint);
						plon[aa]=(double)mPoint.dlon;
						plat[aa]=(double)mPoint.dlat;
						maxlat+=mPoint.dlat;
						maxlon+=mPoint.dlon;
					}
					ms.dmidlat=maxlat/p.aLatLons.Count;
					ms.dmidlon=maxlon/p.aLatLons.Count;
					ms.dlatlon = amp;
					if (shpType==ShapeType.Polygon)
					{
						if (ms.dAcres >=0)
						{
							ms.dAcres=JHGPS.areacalcgen(p.aLatLons);
						}
						else
						{
							ms.dAcres=JHGPS.areacalcgen(p.aLatLons)*(-1);
						}
					}
					//update fillcolor
					ms.FillColor = Draw2D.getColorbyNo((byte)p.fillcolor);
					egisshapes.Add(ms);
				}
				string pfilepath = Path.GetDirectoryName(filename);
				string sfilename = Path.GetFileNameWithoutExtension(filename);
				string dfilename = sfilename + ".dbf";
				
				//#FIELDS
				int fieldcount=34;
				EGIS.ShapeFileLib.DbfFieldDesc[] fields = new DbfFieldDesc[fieldcount];
				int offset=0;
				int index=0;
				returnval = DBFAddField(fields, "FIELD",  DbfFieldType.Character, 25, 0 , ref offset, ref index);
				returnval = DBFAddField(fields, "PRODUCT",  DbfFieldType.Character, 25, 0 , ref offset, ref index);
				returnval = DBFAddField(fields, "OBJ_ID", DbfFieldType.FloatingPoint, 19, 11, ref offset, ref index);//#ID
				returnval = DBFAddField(fields, "TRACK_DEG", DbfFieldType.FloatingPoint, 19, 11, ref offset, ref index);//#ANGLE
				returnval = DBFAddField(fields, "SWTH_WDTH_", DbfFieldType.FloatingPoint, 19, 11, ref offset, ref index);//#CONVERT
				returnval = DBFAddField(fields, "DISTANCE_F", DbfFieldType.FloatingPoint, 19, 11, ref offset, ref index);//#DISTANCE
				returnval = DBFAddField(fields, "ELEV_FT", DbfFieldType.FloatingPoint, 19, 11, ref offset, ref index);// #ELEVATION ft  
				returnval = DBFAddField(fields, "ELEV_M", DbfFieldType.FloatingPoint, 19, 11, ref offset, ref index);// #ELEVATION m  
				returnval = DBFAddField(fields, "AREA_COUNT", DbfFieldType.Character, 25, 0, ref offset, ref index);// #FLAG
				returnval = DBFAddField(fields, "TIME", DbfFieldType.Character, 25, 0 , ref offset, ref index);// #TIME as string
				returnval = DBFAddField(fields, "SPEED_MPH", DbfFieldType.FloatingPoint, 19, 11, ref offset, ref index);// #SPEED
				returnval = DBFAddField(fields, "SPEED_KMH", DbfFieldType.FloatingPoint, 19, 11, ref offset, ref index);// #SPEED
				returnval = DBFAddField(fields, "DATE", DbfFieldType.Character, 25, 0 , ref offset, ref index);// #DATE as string
				returnval = DBFAddField(fields, "BOOMS", DbfFieldType.Number, 10, 2, ref offset, ref index);// #BOOMS
				returnval = DBFAddField(fields, "COLOR", DbfFieldType.Number, 10, 2, ref offset, ref index);// #COLOR
				returnval = DBFAddField(fields, "NOTE", DbfFieldType.Character, 25, 0 , ref offset, ref index);// #NOTE
				returnval = DBFAddField(fields, "VAL1", DbfFieldType.FloatingPoint, 10, 5, ref offset, ref index);// #Val1
				returnval = DBFAddField(fields, "VAL2", DbfFieldType.FloatingPoint, 10, 5, ref offset, ref index);// #Val2
				returnval = DBFAddField(fields, "VAL3", DbfFieldType.FloatingPoint, 10, 5, ref offset, ref index);// #Val3
				returnval = DBFAddField(fields, "PRODUCT2", DbfFieldType.Character, 25, 0 , ref offset, ref index);//  #PRODUCT-2
				returnval = DBFAddField(fields, "PRODUCT3", DbfFieldType.Character, 25, 0 , ref offset, ref index);// #PRODUCT-3
				returnval = DBFAddField(fields, "TARGET", DbfFieldType.Character, 25, 0 , ref offset, ref index);// #TARGET
				returnval = DBFAddField(fields, "Temp", DbfFieldType.Character, 15, 0 , ref offset, ref index);// #Temp
				returnval = DBFAddField(fields, "Wind", DbfFieldType.Character, 15, 0 , ref offset, ref index);// #Wind
				returnval = DBFAddField(fields, "Operator", DbfFieldType.Character, 25, 0 , ref offset, ref index);// #Operator
				returnval = DBFAddField(fields, "Humidity", DbfFieldType.Character, 25, 0 , ref offset, ref index);//  #Humidity
				returnval = DBFAddField(fields, "TARGETRP1", DbfFieldType.Character, 25, 0 , ref offset, ref index);// #TARGETRP1
				returnval = DBFAddField(fields, "TARGETRP2", DbfFieldType.Character, 25, 0 , ref offset, ref index);// #TARGETRP2
				returnval = DBFAddField(fields, "TARGETRP3", DbfFieldType.Character, 25, 0 , ref offset, ref index);// #TARGETRP3
				returnval = DBFAddField(fields, "ACTUALRATE", DbfFieldType.FloatingPoint, 10, 5, ref offset, ref index);// #ACTUALRATE
				returnval = DBFAddField(fields, "TOTALVOL", DbfFieldType.FloatingPoint, 19, 11, ref offset, ref index);// #TOTALVOL
				returnval = DBFAddField(fields, "DILUTION", DbfFieldType.FloatingPoint, 19, 11, ref offset, ref index);// #DILUTION
				returnval = DBFAddField(fields, "GPSQUAL", DbfFieldType.Number, 10, 0, ref offset, ref index);// #GPSQUALity
                returnval = DBFAddField(fields, "CORRAGE", DbfFieldType.FloatingPoint, 19, 11, ref offset, ref index);// #CorrectionAGE

				EGIS.ShapeFileLib.ShapeFileWriter egisShapefile = EGIS.ShapeFileLib.ShapeFileWriter.CreateWriter(pfilepath, sfilename, shpType, fields);

				string[] values=new string[fieldcount];

				// The FIELD value is the file name between the last backslash and .shp; for
				// example, ...\north.shp gives north. A name without .shp after the last backslash
				// throws and ends in the error path.
				int e1 = filename.IndexOf(".shp");
				int e2 = filename.LastIndexOf("\\");
				string fld=filename.Substring(e2+1, e1-e2-1); 
				double transtime=0;
				string prodtarget ="";
                string prod2 = "";
                string prod3 = "";
				string prodrate="";
                string prodrate2 = "";
                string prodrate3 = "";
				string temperature="", wind="", target="", operatorname="", humidity="";
				for (int i = 0; i < sCount; i++)
				{
					ms=(shapeprops)egisshapes[i];
					p=(PathPolygon)pareas[i];
					double easra = ms.dAcres/2.4710538;
					// acHeader is the track point at the record's start index. Every per-record
					// attribute except path length and mean speed comes from it.
					gpspoint acHeader= (gpspoint)Draw2D.DrawGPSpoint[p.GPSArrayRef];
			
					transtime=0;
					mPoint=new latlon();
					latlon mpp=new latlon();
					mpp=(latlon)p.aLatLons[0];
					// Summing vertex-to-vertex distances gives the length written to DISTANCE_F.
					// For a polygon ring this includes the way back along the second edge.
					for (int hki=1;hki<p.aLatLons.Count;hki++)
					{//calc traversal distance
						mPoint=(latlon)p.aLatLons[hki];
						transtime+=JHGPS.distance(mPoint.dlat, mPoint.dlon, mpp.dlat, mpp.dlon);
						mpp=mPoint;
					}
					// When the speed unit is not km/h, 3.28083 (feet per metre) converts the
					// length to feet.
					if (Setup.speed!=Setup.Getrmstring("kmh","km/h"))
					{
						transtime*=3.28083;
					}

					{
						//get metadata from nearest available point
						for (int ii=0;ii< metadata.MetadataArray.Count; ii++)
						{
							MetadataManual mdm = (MetadataManual)metadata.MetadataArray[ii];
							if (mdm.recordref < p.GPSArrayRef || prodtarget.Length==0)
							{
								prodtarget = mdm.Product1;
								prod2= mdm.Product2;
								prod3= mdm.Product3;
								prodrate = mdm.Product1Rate;
								prodrate2= mdm.Product2Rate;
								prodrate3= mdm.Product3Rate;
								temperature = mdm.Temperature;
                                wind = mdm.Wind;
                                target = mdm.Target;
                                operatorname = mdm.Operator;
                                humidity = mdm.Humidity;
							}
						}
					}
					int ref1=0;
					values[ref1]=fld;
					ref1++;
					values[ref1]=prodtarget;
					ref1++;
					// OBJ_ID is the record's position in the export, starting at 0.
					values[ref1]=i.ToString("0");
					ref1++;
					values[ref1]=(Math.Round(acHeader.angle,2)).ToString();
					ref1++;
					values[ref1]=(Math.Round(acHeader.equipsize,1)).ToString();
					ref1++;
					values[ref1]=(Math.Round(transtime,2)).ToString();
					ref1++;
					// altitude divided by 0.3048 gives feet for ELEV_FT; for example, 100 m
					// becomes 328.1.
					values[ref1]=Math.Round(((double)acHeader.altitude/0.3048),1).ToString();
					ref1++;
					values[ref1]=(Math.Round(acHeader.altitude,1)).ToString();
					ref1++;
					// AREA_COUNT holds On or Off from the start point's state.
					if (acHeader.equiponoff==1)
					{
						values[ref1]="On";
					}
					else
					{
						values[ref1]="Off";
					}
					ref1++;
					values[ref1]=acHeader.datetime.ToLongTimeString();
					ref1++;
					// avgspeed is treated as km/h: dividing by 1.609344 gives mph, so 16.09
					// becomes 10.0.
					values[ref1]=(Math.Round(p.avgspeed/1.609344,1)).ToString();
					ref1++;
					values[ref1]=(Math.Round(p.avgspeed,1)).ToString();
					ref1++;
					values[ref1]=acHeader.datetime.ToShortDateString();
					ref1++;
					values[ref1]=acHeader.boom18.ToString();
					ref1++;
					values[ref1]=acHeader.color.ToString();
					ref1++;
					values[ref1]=acHeader.note;
					ref1++;
					values[ref1]=acHeader.val1.ToString();
					ref1++;
					values[ref1]=acHeader.val2.ToString();
					ref1++;
					values[ref1]=acHeader.val3.ToString();
					ref1++;
					values[ref1]=prod2;
					ref1++;
					values[ref1]=prod3;
					ref1++;
					values[ref1]=target;
					ref1++;
					values[ref1]=temperature;
					ref1++;
					values[ref1]=wind;
					ref1++;
					values[ref1]=operatorname;
					ref1++;
					values[ref1]=humidity;
					ref1++;
					values[ref1]=prodrate;
					ref1++;
					values[ref1]=prodrate2;
					ref1++;
					values[ref1]=prodrate3;
					ref1++;
					values[ref1]=acHeader.val1.ToString();
					ref1++;
					values[ref1]=acHeader.val3.ToString();
					ref1++;
					values[ref1]=acHeader.dilution.ToString();
					ref1++;
					values[ref1]=acHeader.gpsquality.ToString();
					ref1++;
					values[ref1]=acHeader.correctionage.ToString();
					ref1++;


					//coords

					PointD[] apts = new PointD[ms.dlatlon.Count];
					latlon latlon1 = new latlon();

					PointD point2 = new PointD();
					for (int i1 = 0; i1 < ms.dlatlon.Count; i1++)
					{
						latlon1 = (latlon)ms.dlatlon[i1];
						point2.X = latlon1.dlon;
						point2.Y = latlon1.dlat;
						apts[i1] = point2;
					}
					egisShapefile.AddRecord( apts,apts.Length,  values);
				}
				egisShapefile.Close();
				// The .prj shares the shapefile's base name and folder.
				if (error.opengenlog(pfilepath + "\\" + sfilename+".prj", false) == 0)
				{
					error.writetogenlog(ShapeWGS84Projection);
					error.closegenlog();

				}
			}
			catch (Exception e)
			{
				DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("Title","GPS"), Setup.Getrmstring("MsgWarning","Warning"), e.Message, "", "", Setup.Getrmstring("OK","OK"), MessageBoxIcon.Error);
				returnval=2;
				error.log(e.ToString() + "\n" + e.StackTrace);
			}
			return returnval;
		}


        /// <summary>
        /// Writes Draw2D.DrawShapes as a polygon shapefile with the fields ID, Area, Acres,
        /// Hectares, Name and Legal, plus a WGS84 .prj. Before writing, each shape's midpoint and
        /// area are recomputed from its vertices and stored back. A negative dAcres is kept
        /// negative, so hole markers survive. Returns 0 on success, or 2 after logging an error.
        /// </summary>
        public static int createshapefilefromDrawShapeEGIS(string filename)
        {
            int returnval = 0;
            try
            {
                int sCount = Draw2D.DrawShapes.Count;
				ShapeType shpType = ShapeType.Polygon;

				string pfilepath = Path.GetDirectoryName(filename);
				string sfilename = Path.GetFileNameWithoutExtension(filename);
				string dfilename = sfilename + ".dbf";

				//#FIELDS
				int fieldcount=6;
				EGIS.ShapeFileLib.DbfFieldDesc[] fields = new DbfFieldDesc[fieldcount];
				int offset=0;
				int index=0;
				returnval = DBFAddField(fields, "ID", DbfFieldType.Number, 6, 0 , ref offset, ref index);
				returnval = DBFAddField(fields, "Area", DbfFieldType.FloatingPoint, 19, 11, ref offset, ref index);
				returnval = DBFAddField(fields, "Acres", DbfFieldType.FloatingPoint, 19, 11, ref offset, ref index);
				returnval =DBFAddField(fields, "Hectares", DbfFieldType.FloatingPoint, 19, 11, ref offset, ref index);
				returnval =DBFAddField(fields, "Name", DbfFieldType.Character, 25, 0 , ref offset, ref index);
				returnval =DBFAddField(fields, "Legal", DbfFieldType.Character, 25, 0 , ref offset, ref index);
				
				latlon mPoint = new latlon();
				ArrayList amp;
				shapeprops ms;
				for (int i = 0; i < sCount; i++)
				{
					amp=new ArrayList();
					ms=(shapeprops)Draw2D.DrawShapes[i];
					amp=ms.dlatlon;

					double[] plon=new double[amp.Count];
					double[] plat=new double[amp.Count];
					double maxlat=0;
					double maxlon=0;
					for (int aa =0;aa < amp.Count; aa++)
					{
						mPoint=(latlon)amp[aa];
						plon[aa]=(double)mPoint.dlon;
						plat[aa]=(double)mPoint.dlat;
						maxlat+=mPoint.dlat;
						maxlon+=mPoint.dlon;
					}
					// Each shape must have at least one vertex. With none, the index Count-1 below
					// is -1, and the export ends in the catch with 2.
					ms.dmidlat=maxlat/amp.Count;
					ms.dmidlon=maxlon/amp.Count;

					if (ms.dAcres>=0)
					{
						ms.dAcres=JHGPS.areacalcgen(amp);
					}
					else
					{
						ms.dAcres=JHGPS.areacalcgen(amp)*(-1);
					}
					// Storing ms back is needed because shapeprops is a struct; otherwise the
					// recomputed values would be lost.
					Draw2D.DrawShapes[i]=ms;

					plon[amp.Count-1]=plon[0];
					plat[amp.Count-1]=plat[0];
				}

				 EGIS.ShapeFileLib.ShapeFileWriter egisShapefile = EGIS.ShapeFileLib.ShapeFileWriter.CreateWriter(pfilepath, sfilename, shpType, fields);

				string[] values=new string[fieldcount];

				for (int i = 0; i < sCount; i++)
				{
					ms=(shapeprops)Draw2D.DrawShapes[i];

					// 2.4710538 acres per hectare, and Area is written as hectares times 1000.
					// Example: 24.710538 ac gives Hectares 10 and Area 10000.
					double doubleHec1 = (ms.dAcres/2.4710538);
					int valp=0;
					values[valp]=(i).ToString();
					valp++;
					values[valp]=(doubleHec1*1000).ToString();
					valp++;
					values[valp]=(ms.dAcres).ToString();
					valp++;
					values[valp]=(doubleHec1).ToString();
					valp++;
					values[valp]=ms.sName;
					valp++;
					values[valp]="";
					valp++;

					PointD[] apts = new PointD[ms.dlatlon.Count];
					latlon latlon1 = new latlon();

					PointD point2 = new PointD();
					for (int k = 0; k < ms.dlatlon.Count; k++)
					{
						latlon1 = (latlon)ms.dlatlon[k];
						point2.X = latlon1.dlon;
						point2.Y = latlon1.dlat;
						apts[k] = point2;
					}
					egisShapefile.AddRecord( apts,apts.Length,  values);
				}
				egisShapefile.Close();
				if (error.opengenlog(pfilepath + "\\" + sfilename+".prj", false) == 0)
				{
					error.writetogenlog(ShapeWGS84Projection);
					error.closegenlog();

				}
            }
            catch (Exception e)
            {
                returnval = 2;
                error.log(e.ToString() + "\n" + e.StackTrace);
            }
            return returnval;
        }

	/// <summary>
	/// Replays serialized shape points from fstream, starting at its current position. Lines are
	/// read up to the closing SHAPEPOINTS tag, or the DEL-SHAPEPOINTS tag when add is false, and
	/// joined. The text is then split into records of five ';'-terminated fields,
	/// lat;lon;Ident;Info;imagename, as createStringShapePoint writes them. When adding, special
	/// image names update the AB line, strip-till and note counters. When removing, the nearest
	/// existing shape point within 0.05 is deleted.
	/// </summary>
	public static void readshapepoints(StreamReader fstream, bool add, int background, int whicharray)
	{
		//0=real, 1-15=background arrays
		try
		{
			if (Setup.debug>0|| Setup.tempdebug>0)
			{
				error.writedebug("readshapepoints()");
			}

			bool done=false;
			int pos=0;
			string Buffer;
			string smline="";
			while (done==false)
			{
				Buffer = fstream.ReadLine();
				if (Buffer==null)
				{
					break;
				}
				else 
				{
					pos=Buffer.IndexOf("</SHAPEPOINTS>");
					// The end tag is searched for on every line and only the text before it is
					// kept, so a block may span many lines.
					if (!add) pos=Buffer.IndexOf("</DEL-SHAPEPOINTS>");
					if (pos>-1)
					{ // end of track
						Buffer=Buffer.Substring(0,pos);
						done = true;
					}
					// Lines are joined without separators, so a record split across lines is
					// rebuilt intact.
					smline += Buffer;
				}
			} 
			int startoflinepos=0;
			pos=0;
			// Each pass parses one record, and parsing stops when a separator is missing. A record
			// with an unparsable number throws and ends the whole replay in the catch.
			while (startoflinepos > -1 && pos > -1 )
			{
				shapepoint mypoint = new shapepoint();

				startoflinepos = smline.IndexOf( ";",pos );
				if (startoflinepos>-1)
				{ // Locate token position.
					string textitem=smline.Substring(pos,startoflinepos-pos);
					mypoint.dlat = Convert.ToDouble(textitem, CultureInfo.InvariantCulture);
					pos=startoflinepos+1;
					startoflinepos = smline.IndexOf( ";",pos);
					if (startoflinepos>-1)
					{ // Locate token position.
						textitem=smline.Substring(pos,startoflinepos-pos);
						mypoint.dlon = Convert.ToDouble(textitem, CultureInfo.InvariantCulture);
						if (whicharray == 0)
						{
							mypoint.arrayref=Draw2D.DrawGPSarraypos;
						}
						else  // add to trail + background + foreground
						{
							// For network tracks, the point is tied to the current last index of
							// that track's gpsarray, so whicharray must be 1 or more here.
							mypoint.arrayref=network.ngps[whicharray-1].gpsarray.Count-1;
							mypoint.narray=whicharray;
						}
						mypoint.nbackground=background;
						pos=startoflinepos+1;
						startoflinepos = smline.IndexOf( ";",pos);
						if (startoflinepos>-1)
						{ // Locate token position.
							textitem=smline.Substring(pos,startoflinepos-pos);
							mypoint.Ident = textitem;

							pos=startoflinepos+1;
							startoflinepos = smline.IndexOf( ";",pos);
							if (startoflinepos>-1)
							{ // Locate token position.
								textitem=smline.Substring(pos,startoflinepos-pos);
								mypoint.Info = textitem;
								pos=startoflinepos+1;
								startoflinepos = smline.IndexOf( ";",pos);
								if (startoflinepos>-1)
								{ // Locate token position.
									textitem=smline.Substring(pos,startoflinepos-pos);
									mypoint.imagename = textitem;
									pos=startoflinepos+1;
									// A note4 point's Ident must be numeric: it sets
									// Draw2D.ONCounter, and a non-number throws out of the replay.
									if (textitem=="note4")
									{
										Draw2D.ONCounter=(ushort)Convert.ToInt16(mypoint.Ident);
									}


								}
							}
						}
					}
				}
				// Records whose longitude is 0, including incomplete ones, are ignored.
				if (mypoint.dlon != 0)
				{
					if (add)
					{
						// A foreground pointA starts a new AB line: B is cleared and navigation
						// mode goes to 0.
						if (mypoint.imagename=="pointA" && background==0)
						{
							Draw2D.AB_pointALat=mypoint.dlat;
							Draw2D.AB_pointALon=mypoint.dlon;
							Draw2D.AB_pointBLat=0;
							Draw2D.AB_pointBLon=0;
							JHGPS.navigationmode= 0;
						}
						// A pointB that differs from the stored A completes the pair. The pair is
						// added to Draw2D.ABpoints and navigation mode becomes 1.
						if (mypoint.imagename=="pointB" )
						{
							if ((Draw2D.AB_pointALat != mypoint.dlat || Draw2D.AB_pointALon !=  mypoint.dlon) && background==0)
							{
								Draw2D.AB_pointBLat=mypoint.dlat;
								Draw2D.AB_pointBLon=mypoint.dlon;
								Draw2D.ABLATLON mdLatlon = new Draw2D.ABLATLON (Draw2D.AB_pointALat, Draw2D.AB_pointALon, Draw2D.AB_pointBLat, Draw2D.AB_pointBLon, 0, 0, Draw2D.AB_pointName);
								Draw2D.ABpoints.Add(mdLatlon);
								JHGPS.navigationmode= 1;
							}
						}
						//1000 RESET STRIP TILL
						if (mypoint.imagename=="note3"  )
						{
							// note3 carries a counter in Info, and the next counter is Info + 1;
							// for example, Info 7 sets StripTillCounter to 8. A non-numeric Info
							// is ignored.
							try
							{
								Setup.StripTillCounter=Convert.ToUInt16(mypoint.Info)+1;
								Setup.StripTillLat=mypoint.dlat;
								Setup.StripTillLon=mypoint.dlon;
								Setup.StripTillCheck=1;

							}
							catch
							{

							}
						}
						// A numeric Ident becomes the last note number; other values are ignored.
						try
						{
							if ( mypoint.Ident.Length > 0)
								Draw2D.lastNotenumber=Convert.ToUInt16(mypoint.Ident);
						}
						catch
						{
						}
						// Background points get the bg- prefix. Background 2 then keeps the point
						// out of DrawShapePoints entirely.
						if (background>0) // write in background pic
						{
							mypoint.imagename= "bg-"+mypoint.imagename;
						}
						if (background!=2) addshapepoint(mypoint, true, true);

					}
					else
					{
						// Removal uses the same coordinates to find the closest existing shape
						// point within 0.05 (in JHGPS.getclosestShapePoint units); -1 means none
						// was found.
						int ret = JHGPS.getclosestShapePoint(mypoint.dlat, mypoint.dlon, 0.05);
						if (ret>-1)
						{
							Draw2D.DrawShapePoints.RemoveAt(ret);
						}
					}
				}


			}

		}
		catch (Exception e)
		{
			error.log(e.ToString() + "\n" + e.StackTrace);
		}
	}

		/// <summary>
		/// Imports a KML file, or the KML inside a .kmz, into the map. GroundOverlay images go to
		/// GeoImages and points to DrawShapePoints. Polygons and line strings go to
		/// Draw2D.DrawShapes, with line and fill colors resolved from Style and StyleMap entries.
		/// The XML is read node by node, with flags tracking which elements are open. Always
		/// returns 0. A missing file does nothing, and parse errors are logged.
		/// </summary>
		public static int OpenGoogle(string filename)
		{
			int ret = 0;

			System.IO.FileInfo readfile = new System.IO.FileInfo(filename);
			if (readfile.Exists)
			{
				try
				{
					// Only a .kmz name found after the first character is unpacked. Entries are
					// extracted to Setup.temppath, and the last .kml entry name becomes the file
					// that is parsed.
					int indexofkmz=filename.IndexOf(".kmz");
					if (indexofkmz>0)
					{
						string kmlfilename=System.IO.Path.GetFileNameWithoutExtension(filename);
						string newfilename=Setup.temppath+"\\"+kmlfilename+".kml";

						// extractroot is the full temp path ending in a separator, so the prefix
						// test below cannot match a sibling folder whose name merely starts the
						// same way.
						string extractroot = Path.GetFullPath(string.IsNullOrEmpty(Setup.temppath) ? "." : Setup.temppath);
						if (!extractroot.EndsWith(Path.DirectorySeparatorChar.ToString()))
						{
							extractroot += Path.DirectorySeparatorChar;
						}
						using (ZipFile zip = ZipFile.Read(filename))
						{
							foreach (ZipEntry e in zip)
							{
								string entrytarget = Path.GetFullPath(Path.Combine(extractroot, e.FileName));
								// Entries whose combined path resolves outside extractroot, for
								// example through .. segments, are skipped instead of extracted.
								if (!entrytarget.StartsWith(extractroot, StringComparison.OrdinalIgnoreCase))
								{
									continue;
								}
								e.Extract(Setup.temppath, ExtractExistingFileAction.OverwriteSilently);
               
								if (Path.GetExtension(e.FileName)== ".kml")
								{
									newfilename=e.FileName ;
								}
							}
						}
						filename=Setup.temppath + "\\" + newfilename;

					}

					bool isGroundOverlay = false;
					bool isIcon = false;
					bool isLatLonBox = false;
					bool isStyle = false;
					bool isLineStyle=false;
					bool isPolyStyle=false;
					bool isPolygon=false;
					bool isPoint=false;
					bool isLinestring=false;
					bool isOuterbounds = false;
					string stylename="";
					string key="";
					string pstyleURL="";
					bool isStyleMap=false;
					Color pColor = Color.Black;
					Color pFillColor= Color.Transparent;
					ArrayList stylelist = new ArrayList();
					ArrayList stylemaplist = new ArrayList();
					ArrayList dlatlons = new ArrayList();
					string ptitle="";
					bool isDocument=false;
					bool isFolder=false;
					// pgeoimage is one struct reused for every overlay. Add stores a copy, and
					// fields that a later overlay does not set keep the earlier values.
					GeoImages.Clear();
					GeoImage pgeoimage=new GeoImage();
					float pwidth=0;

					using (XmlTextReader reader = new XmlTextReader (filename))
					{
					// A null resolver keeps the reader from fetching any external resource the
					// document refers to.
					reader.XmlResolver = null;
					//Read events from reader
					while (!reader.EOF)
					{
						if (reader.Name == "Document")
						{
							if (reader.NodeType == System.Xml.XmlNodeType.Element)
							{
								isDocument = true;
							}
							if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
							{
								isDocument= false;
							}
						} // end of document

						if (reader.Name == "GroundOverlay")
						{
							if (reader.NodeType == System.Xml.XmlNodeType.Element)
							{
								isGroundOverlay = true;
							}
							if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
							{
								isGroundOverlay = false;
								GeoImages.Add(pgeoimage);
							}
						} // end of groundoverlay


						if (isGroundOverlay)
						{
							if (reader.Name == "name")
							{
								// The overlay name is taken from the name element inside the
								// GroundOverlay.
								pgeoimage.name = reader.ReadElementContentAsString();
							}
							if (reader.Name == "Icon")
							{
								if (reader.NodeType == System.Xml.XmlNodeType.Element)
								{
									isIcon = true;
								}
								if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
								{
									isIcon= false;
								}
							}
							if (isIcon)
							{
								if (reader.Name == "href")
								{
									if (reader.NodeType == System.Xml.XmlNodeType.Element)
									{
										// Overlay image paths are relative to the extracted
										// archive, so the href is joined to Setup.temppath.
										pgeoimage.filepath=Setup.temppath+"\\"+reader.ReadElementContentAsString();
									}
								}
							}
							if (reader.Name == "LatLonBox")
							{
								if (reader.NodeType == System.Xml.XmlNodeType.Element)
								{
									isLatLonBox = true;
								}
								if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
								{
									isLatLonBox= false;
								}
							}
							if (isLatLonBox)
							{
								if (reader.Name == "north")
								{
									if (reader.NodeType == System.Xml.XmlNodeType.Element)
									{
										pgeoimage.north=Convert.ToDouble(reader.ReadElementContentAsString(), CultureInfo.InvariantCulture);
									}
								}
								if (reader.Name == "west")
								{
									if (reader.NodeType == System.Xml.XmlNodeType.Element)
									{
										pgeoimage.west=Convert.ToDouble(reader.ReadElementContentAsString(), CultureInfo.InvariantCulture);
									}
								}
								if (reader.Name == "south")
								{
									if (reader.NodeType == System.Xml.XmlNodeType.Element)
									{
										pgeoimage.south=Convert.ToDouble(reader.ReadElementContentAsString(), CultureInfo.InvariantCulture);
									}
								}
								if (reader.Name == "east")
								{
									if (reader.NodeType == System.Xml.XmlNodeType.Element)
									{
										pgeoimage.east=Convert.ToDouble(reader.ReadElementContentAsString(), CultureInfo.InvariantCulture);
									}
								}


							}
						}

						if (isDocument)
						{
							if (reader.Name == "Folder")
							{
								if (reader.NodeType == System.Xml.XmlNodeType.Element)
								{
									isFolder = true;
								}
								if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
								{
									isFolder= false;
								}
							}

							// Any name element inside the document becomes ptitle, so geometry is
							// labelled with the most recent name read before it closes.
							if (reader.Name == "name")
							{
								ptitle = reader.ReadElementContentAsString();
							}
							// Styles inside Folder elements are ignored. A style's id is its first
							// attribute. When the style ends, the current line color, width and
							// fill are stored; afterwards only the fill resets to transparent, so
							// line color and width carry into the next style.
							if (reader.Name == "Style" && !isFolder)
							{
								if (reader.NodeType == System.Xml.XmlNodeType.Element)
								{
									stylename=reader.GetAttribute(0);
									isStyle=true;
								}
								if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
								{
									isStyle=false;
									shape.GoogleStyle gooStyle = new shape.GoogleStyle(stylename);
									gooStyle.Linecolor=pColor;
									gooStyle.Linethickness=pwidth;
									gooStyle.Polyfillcolor=pFillColor;
									System.Diagnostics.Debug.WriteLine(stylename);
									System.Diagnostics.Debug.WriteLine("   pColor->"+pColor.ToString());
									System.Diagnostics.Debug.WriteLine("   pFillColor->"+pFillColor.ToString());
									error.glog(stylename+"   pColor->"+pColor.ToString()+"   pFillColor->"+pFillColor.ToString(), "google.log");
									stylelist.Add(gooStyle);
									//reset pfillColor
									pFillColor = Color.Transparent;
								}

							}
							if (reader.Name == "StyleMap")
							{
								if (reader.NodeType == System.Xml.XmlNodeType.Element)
								{
									stylename=reader.GetAttribute(0);
									isStyleMap=true;
								}
								if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
								{
									isStyleMap=false;
								}
							}
							if (reader.Name == "key" && isStyleMap)
							{
								key = reader.ReadElementContentAsString();
							}
							// Each placemark starts without a style URL, so one placemark's
							// styleUrl does not leak into the next.
							if (reader.Name == "Placemark" && reader.NodeType == System.Xml.XmlNodeType.Element)
							{
								pstyleURL = "";
							}
							if (reader.Name == "styleUrl")
							{
								pstyleURL = reader.ReadElementContentAsString();
							}
							// Each Pair end stores a map id, key and style URL entry; later
							// lookups use the first entry with a matching id.
							if (reader.Name == "Pair"  && isStyleMap)
							{
								if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
								{
									shape.GoogleStyleMap gooStylemap = new shape.GoogleStyleMap(stylename,key, pstyleURL);
									stylemaplist.Add(gooStylemap);
									error.glog(stylename+"StyleMap "+ stylename + "    pStyleURL->"+pstyleURL.ToString()+"   pkey->"+key.ToString(), "google.log");
								}
							}
							if (reader.Name == "PolyStyle" && isStyle)
							{
								if (reader.NodeType == System.Xml.XmlNodeType.Element)
								{
									isPolyStyle= true;
								}
								if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
								{
									isPolyStyle= false;
								}
							}
							if (reader.Name == "LineStyle" && isStyle)
							{
								if (reader.NodeType == System.Xml.XmlNodeType.Element)
								{
									isLineStyle = true;
								}
								if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
								{
									isLineStyle= false;
								}
							}
							// KML colors are aabbggrr, and the substrings are rearranged to
							// #aarrggbb for ColorTranslator. Example: ff0000ff becomes #ffff0000,
							// opaque red. A value of 0, a value shorter than eight characters or
							// an unparsable value gives a transparent fill.
							if (reader.Name == "color" && isPolyStyle)
							{
								string sColor = reader.ReadElementContentAsString();
								pFillColor = Color.Transparent;
								try
								{
									if (sColor == "0" || sColor.Length<8)
										pFillColor=Color.Transparent;
									else
										pFillColor = System.Drawing.ColorTranslator.FromHtml("#"+sColor.Substring(0,2)+sColor.Substring(6,2)+sColor.Substring(4,2)  + sColor.Substring(2,2));
								}
								catch
								{
								}
							}
							if (reader.Name == "color" && isLineStyle)
							{
								string sColor = reader.ReadElementContentAsString();
								pColor = System.Drawing.ColorTranslator.FromHtml("#"+sColor.Substring(0,2)+sColor.Substring(6,2)+sColor.Substring(4,2)  + sColor.Substring(2,2)); 
							}
							// The KML width is halved to give the line thickness; for example, 4
							// becomes 2.
							if (reader.Name == "width" && isLineStyle)
							{
								string swidth = reader.ReadElementContentAsString();
								pwidth = (float)(Convert.ToDouble(swidth, CultureInfo.InvariantCulture)/2);
							}

							if (reader.Name == "Polygon" )
							{
								if (reader.NodeType == System.Xml.XmlNodeType.Element)
								{
									isPolygon = true;
								}
								if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
								{
									isPolygon = false;
								}
							}

							if (reader.Name == "Point" )
							{
								if (reader.NodeType == System.Xml.XmlNodeType.Element)
								{
									isPoint = true;
								}
								if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
								{
									isPoint = false;
								}
							}
							if (reader.Name == "LineString" )
							{
								if (reader.NodeType == System.Xml.XmlNodeType.Element)
								{
									isLinestring = true;
								}
								if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
								{
									isLinestring = false;
								}
							}

							if (reader.Name == "outerBoundaryIs" && isPolygon)
							{
								if (reader.NodeType == System.Xml.XmlNodeType.Element)
								{
									isOuterbounds = true;
								}
								if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
								{
									isOuterbounds = false;
								}
							}
						// For a Point, only the first lon,lat pair is read, and text after a
						// newline in the latitude part is cut off.
						if (reader.Name == "coordinates" && isPoint )
							{
								int pos = 0;
								string scoord=reader.ReadElementContentAsString();
								int pos1 = scoord.IndexOf(",", pos);
								if (pos1>-1)
								{
									string sdouble=scoord.Substring(pos, pos1-pos);
									double dlon = Convert.ToDouble(sdouble, CultureInfo.InvariantCulture);
									pos=pos1+1;
									pos1 = scoord.IndexOf(",", pos);
									if (pos1>-1)
									{
										sdouble=scoord.Substring(pos, pos1-pos);
									}
									else sdouble=scoord.Substring(pos);
									int indexofspace = sdouble.IndexOf('\n');
									if (indexofspace > -1)
									{
										pos1=indexofspace;
										sdouble = scoord.Substring(pos, indexofspace);
										pos1=pos+indexofspace;
									}
									double dlat = Convert.ToDouble(sdouble, CultureInfo.InvariantCulture);
									pos=pos1+1;
									shape.latlon dPoint = new shape.latlon();
									dPoint.dlat = dlat;
									dPoint.dlon = dlon;
									dlatlons.Add(dPoint);

								}
							}
						// Coordinate lists are lon,lat[,alt] tuples separated by spaces or
						// newlines. Each pass reads lon up to the first comma, then lat up to the
						// next comma or separator, then skips to just after the next space or
						// newline. Example: 1.5,2.5,0 3.5,4.5,0 yields (lat 2.5, lon 1.5) and (lat
						// 4.5, lon 3.5). Only coordinates inside an outer boundary or a line
						// string are collected.
						if (reader.Name == "coordinates" && (isOuterbounds  || isLinestring))
						{
							if (reader.NodeType == System.Xml.XmlNodeType.Element)
							{
								int pos=0;
								string scoord=reader.ReadElementContentAsString();
								while (!(pos==-1))
								{
									int pos1 = scoord.IndexOf(",", pos);
									if (pos1>-1)
									{
										string sdouble=scoord.Substring(pos, pos1-pos);
										double dlon = Convert.ToDouble(sdouble, CultureInfo.InvariantCulture);
										pos=pos1+1;
										pos1 = scoord.IndexOf(",", pos);
										if (pos1>-1)
										{
											sdouble=scoord.Substring(pos, pos1-pos);
										}
										else sdouble=scoord.Substring(pos);
										
										int indexofspace = sdouble.IndexOf('\n');
										if (indexofspace>-1)
										{
											pos1=indexofspace;
											sdouble=scoord.Substring(pos, indexofspace);
											pos1=pos+indexofspace;
										}
										else
										{//space
											indexofspace = sdouble.IndexOf(" ");
											if (indexofspace>-1)
											{
												pos1=indexofspace;
												sdouble=scoord.Substring(pos, indexofspace);
												pos1=pos+indexofspace;
											}

										}
										double dlat = Convert.ToDouble(sdouble, CultureInfo.InvariantCulture);
										pos=pos1;
										shape.latlon dPoint = new shape.latlon();
										dPoint.dlat = dlat;
										dPoint.dlon = dlon;
										dlatlons.Add(dPoint);
										if (pos > -1)
										{
											pos1 = scoord.IndexOf(" ", pos);
											if (pos1==-1)
											{
												pos1 = scoord.IndexOf("\n", pos);
											}
											if (pos1>-1)
											{
												pos=pos1+1;
											}
											else pos=-1;

										}

									}
									else pos=pos1;
									
								}
							}
						}
						bool createpolygon=false;
						EGIS.ShapeFileLib.ShapeType mShapeType = EGIS.ShapeFileLib.ShapeType.Polygon;
						// Collected coordinates become a shape when a LinearRing, LineString or
						// Point element closes, and the type follows whichever one closed.
						if (dlatlons.Count>0)
						{
							if (reader.Name == "LinearRing" && reader.NodeType == System.Xml.XmlNodeType.EndElement)
							{
								mShapeType = EGIS.ShapeFileLib.ShapeType.Polygon;
								createpolygon = true;
							}
							if (reader.Name == "LineString" && reader.NodeType == System.Xml.XmlNodeType.EndElement)
							{
								mShapeType = EGIS.ShapeFileLib.ShapeType.PolyLine;
								createpolygon = true;
							}
							if (reader.Name == "Point" && reader.NodeType == System.Xml.XmlNodeType.EndElement)
							{
								mShapeType = EGIS.ShapeFileLib.ShapeType.Point;
								createpolygon = true;
							}
						}
						if (createpolygon)
						{
							// Points are added with the duplicate check and as user-added, so
							// lastspoint and Addlastspoint are updated for each imported point.
							if ( mShapeType == ShapeType.Point)
							{
								shapepoint local= new shapepoint();
								shape.latlon p=(latlon)dlatlons[0];
								local.dlat=p.dlat;
								local.dlon=p.dlon;
								local.Ident=ptitle;
								local.imagename="point";
								addshapepoint(local, false, false);
							}
							else
							{
								shapeprops ms = new shapeprops(0);
								ms.LineThickness=0;
								ms.sName=ptitle;
								ms.sType = mShapeType;

								double[] plon=new double[dlatlons.Count];
								double[] plat=new double[dlatlons.Count];
								double maxlat=0;
								double maxlon=0;
								shape.latlon mPoint;
								for (int i = 0; i < dlatlons.Count; i++)
								{
									mPoint=(latlon)dlatlons[i];
					
									plon[i]=(double)mPoint.dlon;
									plat[i]=(double)mPoint.dlat;
									maxlat+=mPoint.dlat;
									maxlon+=mPoint.dlon;
								}
								ms.dmidlat=maxlat/dlatlons.Count;
								ms.dmidlon=maxlon/dlatlons.Count;
								ms.dlatlon = dlatlons;
								// Polygon areas come from JHGPS.areacalcgen. The sign test sees
								// the default 0, so the computed value is kept as it is.
								if (ms.sType == ShapeType.Polygon)
								{
									if (ms.dAcres >=0)
									{
										ms.dAcres=JHGPS.areacalcgen(dlatlons);
									}
									else
									{
										ms.dAcres=JHGPS.areacalcgen(dlatlons)*(-1);
									}
								}
								ms.Displayval=ptitle;
								bool foundColor=false;
								// A style URL is first resolved through a StyleMap: the first pair
								// of the map with that id points to a Style, whose colors and
								// width are applied. If no map matched, the URL is looked up
								// directly among the styles. The leading # is dropped before
								// comparing.
								for ( int i=0; i < stylemaplist.Count && pstyleURL.Length>0; i++)
								{
									GoogleStyleMap mgoStyleMap = (GoogleStyleMap)stylemaplist[i];
									string substr = pstyleURL.Substring(1); 
									if (mgoStyleMap.id==substr)
									{
										for (int j=0; j < stylelist.Count; j++)
										{
											GoogleStyle pgoStyle = (GoogleStyle)stylelist[j];
											string tstr = mgoStyleMap.sStyleURL.Substring(1);
											if (pgoStyle.id==tstr)
											{
												ms.LineColor=pgoStyle.Linecolor;
												ms.LineThickness=pgoStyle.Linethickness;
												ms.FillColor=pgoStyle.Polyfillcolor;
												foundColor=true;
												break;
											}
										}
										break;
									}
								}
								if (!foundColor && pstyleURL.Length>0)
								{
									for (int j=0; j < stylelist.Count; j++)
									{
										GoogleStyle pgoStyle = (GoogleStyle)stylelist[j];
										string tstr = pstyleURL.Substring(1);
										if (pgoStyle.id==tstr)
										{
											ms.LineColor=pgoStyle.Linecolor;
											ms.LineThickness=pgoStyle.Linethickness;
											ms.FillColor=pgoStyle.Polyfillcolor;
											foundColor=true;
											break;
										}
									}

								}


								Draw2D.DrawShapes.Add (ms);
								System.Diagnostics.Debug.WriteLine("Adding "+ms.Displayval);
							}
							// A new list is started so the stored shape keeps its own points.
							dlatlons = new ArrayList() ;
						}

					}
						if (!reader.EOF)
						{
							reader.Read();
						}
					}
					}

					}
				catch(Exception e)
				{
					error.log(e.ToString() + "\n" + e.StackTrace);
				}
			}
			return ret;
		}
		/// <summary>
		/// Adds a waypoint to Draw2D.DrawShapePoints. Unless adddouble is set, an existing point
		/// with exactly equal lat, lon and imagename blocks the add, and false is returned. Points
		/// not marked fromfile become lastspoint with Addlastspoint true, so the next
		/// storeshapepoint records them. Returns true when the point was added.
		/// </summary>
		public static bool addshapepoint(shapepoint snewpoint, bool fromfile , bool adddouble)
		{
			bool ret = true;
			if (!adddouble)
			{
				shapepoint mShape=new shapepoint();
				for (int i=0;i< Draw2D.DrawShapePoints.Count; i++)
				{
					mShape = (shapepoint)Draw2D.DrawShapePoints[i];
					if (mShape.dlat==snewpoint.dlat && mShape.dlon==snewpoint.dlon && mShape.imagename==snewpoint.imagename)
					{
						if (!adddouble)
							ret= false;
						// Setting i to Count ends the scan at the first duplicate.
						i=Draw2D.DrawShapePoints.Count;
					}
				}
			}
			if (ret)
			{
				Draw2D.DrawShapePoints.Add(snewpoint);
				if (!fromfile)
				{
					lastspoint = snewpoint;
					Addlastspoint = true;
				}
			}
			return ret;
		}
		/// <summary>
		/// Serializes only lastspoint. It is wrapped in a SHAPEPOINTS block, or a DEL-SHAPEPOINTS
		/// block when Addlastspoint is false; readshapepoints with add false treats the latter as a
		/// removal. Example: an opening tag line, then 45.1;-93.2;7;Gate;note1;, then the closing
		/// tag line. Errors are logged, and whatever text was built is returned.
		/// </summary>
		public static string  storeshapepoint()
		{
			string str="";
			try
			{
				str= "<SHAPEPOINTS> \r\n";
				if ( Addlastspoint == false)
				{
					str= "<DEL-SHAPEPOINTS> \r\n";
				}
				str += createStringShapePoint(lastspoint);
				if ( Addlastspoint == false)
				{
					str+= "\r\n</DEL-SHAPEPOINTS> \r\n";
				}
				else
				{
					str+= "\r\n</SHAPEPOINTS>\r\n";
				}
			}
			catch (Exception e)
			{
				error.log(e.ToString() + "\n" + e.StackTrace);
			}
			return str;
		}
		/// <summary>
		/// Writes five fields, each ended by ';', with numbers in invariant culture.
		/// readshapepoints expects exactly this order, so no text field may contain ';'. Example:
		/// lat 45.1, lon -93.2, Ident 7, Info Gate and imagename note1 give
		/// 45.1;-93.2;7;Gate;note1;
		/// </summary>
		public static string createStringShapePoint(shapepoint mpoint)
		{
			string str="";
			str = mpoint.dlat.ToString(CultureInfo.InvariantCulture) + ";" +
				mpoint.dlon.ToString(CultureInfo.InvariantCulture) + ";" +
				mpoint.Ident + ";" +
				mpoint.Info + ";" +
				mpoint.imagename + ";";
			return str;
		}

        /// <summary>
        /// Writes DrawShapePoints as a point shapefile through the MapTools.ShapeLib handle
        /// functions. It writes one single-vertex object per point with shape id -1, then a dbf
        /// whose ID, Info, Ident and imagename rows follow the same order, then a WGS84 .prj. If
        /// either create call returns a zero handle, the method stops. Errors are logged.
        /// </summary>
        public static void createshapefilefromDrawPoints(string filename)
        {
            try
            {
                int sCount = Draw2D.DrawShapePoints.Count;
				int returnval = 0;
                MapTools.ShapeLib.ShapeType shpType = MapTools.ShapeLib.ShapeType.Point;
                IntPtr hSHP = MapTools.ShapeLib.SHPCreate(filename, shpType);
				if (hSHP.Equals(System.IntPtr.Zero))
					return;
				shapepoint mShape=new shapepoint();
				for (int i = 0; i < sCount; i++)
				{
					mShape=(shapepoint)Draw2D.DrawShapePoints[i];
					double[] xs = new Double[1];
					double[] ys = new Double[1];
					xs[0] = mShape.dlon;
					ys[0] = mShape.dlat;
					
					IntPtr hSO = MapTools.ShapeLib.SHPCreateSimpleObject(MapTools.ShapeLib.ShapeType.Point, 1, xs, ys, new double[1]);
					returnval = MapTools.ShapeLib.SHPWriteObject(hSHP, -1, hSO);
					// Each object handle is destroyed right after writing, so only the file handle
					// stays open across the loop.
					MapTools.ShapeLib.SHPDestroyObject(hSO);
				}
				MapTools.ShapeLib.SHPClose(hSHP);

				IntPtr hDBF = MapTools.ShapeLib.DBFCreate(filename);
				if (hDBF.Equals(System.IntPtr.Zero))
				{
					System.Diagnostics.Debug.WriteLine("Error:  Unable to create {0}.dbf!", filename);
					return;
				}

				returnval = MapTools.ShapeLib.DBFAddField(hDBF, "ID", MapTools.ShapeLib.DBFFieldType.FTInteger, 6, 0);
				returnval = MapTools.ShapeLib.DBFAddField(hDBF, "Info", MapTools.ShapeLib.DBFFieldType.FTString, 30, 0);
				returnval = MapTools.ShapeLib.DBFAddField(hDBF, "Ident", MapTools.ShapeLib.DBFFieldType.FTString, 30, 0);
				returnval = MapTools.ShapeLib.DBFAddField(hDBF, "imagename", MapTools.ShapeLib.DBFFieldType.FTString, 30, 0);

				for (int i = 0; i < sCount; i++)
				{
					mShape=(shapepoint)Draw2D.DrawShapePoints[i];
					int fieldno=0;
					returnval = MapTools.ShapeLib.DBFWriteIntegerAttribute(hDBF, i, fieldno++, i);
					returnval = MapTools.ShapeLib.DBFWriteStringAttribute(hDBF, i, fieldno++, mShape.Info);
					returnval = MapTools.ShapeLib.DBFWriteStringAttribute(hDBF, i, fieldno++, mShape.Ident);
					returnval = MapTools.ShapeLib.DBFWriteStringAttribute(hDBF, i, fieldno++, mShape.imagename);
				}
				MapTools.ShapeLib.DBFClose(hDBF);
				//create PRJ file for WGS84
				int indexofpoint = filename.IndexOf(".");
				if (indexofpoint>0)
				{
					filename=filename.Substring(0, indexofpoint)+".prj";

					error.opengenlog(filename, false);
					error.writetogenlog(ShapeWGS84Projection);
					error.closegenlog();
				}


			}
			catch (Exception ee)
			{
				error.log(ee.ToString() + "\n" + ee.StackTrace);
			}
		}
        /// <summary>
        /// Writes the same point export through the EGIS writer. Each waypoint becomes a
        /// single-point record with fields ID, Info, Ident and imagename, X as longitude and Y as
        /// latitude. A WGS84 .prj is written next to the file, and errors are logged.
        /// </summary>
        public static void createshapefilefromDrawPointsEGIS(string filename)
        {
            try
            {
                int sCount = Draw2D.DrawShapePoints.Count;
				int returnval = 0;
				ShapeType shpType = ShapeType.Point;
				int i = 0;
				shapepoint mShape;
				string pfilepath = Path.GetDirectoryName(filename);
				string sfilename = Path.GetFileNameWithoutExtension(filename);
				string dfilename = sfilename + ".dbf";
				
				//#FIELDS
				int fieldcount=4;
				EGIS.ShapeFileLib.DbfFieldDesc[] fields = new DbfFieldDesc[fieldcount];
				int offset=0;
				int index=0;
				returnval = DBFAddField(fields, "ID", DbfFieldType.Number, 6, 0 , ref offset, ref index);
				returnval = DBFAddField(fields, "Info", DbfFieldType.Character, 30, 0 , ref offset, ref index);
				returnval = DBFAddField(fields, "Ident", DbfFieldType.Character, 30, 0 , ref offset, ref index);
				returnval = DBFAddField(fields, "imagename", DbfFieldType.Character, 30, 0 , ref offset, ref index);

				EGIS.ShapeFileLib.ShapeFileWriter egisShapefile = EGIS.ShapeFileLib.ShapeFileWriter.CreateWriter(pfilepath, sfilename, shpType, fields);

				string[] values=new string[fieldcount];
				
				for (i = 0; i < sCount; i++)
				{
				mShape=(shapepoint)Draw2D.DrawShapePoints[i];
					int valp=0;

						values[valp]=(i).ToString("0");
						valp++;
						values[valp]=mShape.Info;
						valp++;
						values[valp]=mShape.Ident;
						valp++;
						values[valp]=mShape.imagename;
						valp++;

					PointD[] apts = new PointD[1];
					PointD pointD = new PointD();
					pointD.X = mShape.dlon;
					pointD.Y = mShape.dlat;
					apts[0] = pointD;
					egisShapefile.AddRecord( apts,apts.Length,  values);
				}
				egisShapefile.Close();
				if (error.opengenlog(pfilepath + "\\" + sfilename+".prj", false) == 0)
				{
					error.writetogenlog(ShapeWGS84Projection);
					error.closegenlog();

				}
            }
            catch (Exception ee)
            {
                error.log(ee.ToString() + "\n" + ee.StackTrace);
            }
        }

		/// <summary>
		/// Buffer for one polygon under construction in createKMLPathPolygon2, held as KML text
		/// until the polygon closes.
		/// </summary>
		private struct Boompoly
		{
			/// <summary>
			/// Placemark opening followed by the first-edge coordinates in travel order.
			/// </summary>
			public string BPoly;
			/// <summary>
			/// Second-edge coordinates, each new one prepended so the text is already reversed.
			/// </summary>
			public string BBackPoly;
			/// <summary>
			/// The first coordinate of the first edge, written last to close the ring.
			/// </summary>
			public string BFirstPointPoly;
			/// <summary>
			/// On/off state, 1 while on and 0 when off or closed; it decides opening, closing and
			/// the closing tags.
			/// </summary>
			public int BLastOnOff;
			/// <summary>
			/// Color index of the open polygon; a different color forces a new placemark.
			/// </summary>
			public int Bcolor;
			public Boompoly(string p1, string p2, int onoff, int c)
			{
				BPoly = p1;
				BFirstPointPoly = p1;
				BBackPoly = p2;
				BLastOnOff = onoff;
				Bcolor = c;
			}
		}
		/// <summary>
		/// Latitude/longitude pair. As a struct it is copied on assignment, and ArrayLists store
		/// boxed copies.
		/// </summary>
		public struct latlon
		{
			public double dlat;
			public double dlon;
			public latlon(double lat, double lon)
			{
				dlat = lat;
				dlon = lon;
			}
		}
		/// <summary>
		/// Entry of ShapeRateColors holding a fill index and a drawing color; initShapeRateColors
		/// leaves rate at 0.
		/// </summary>
		public struct Shapecolor
		{
			public double rate;
			public int fillcolor;
			public Color fdcolor;
			public Shapecolor(double prate, int pcolor)
			{
				rate = prate;
				fillcolor = pcolor;
				fdcolor = Color.Transparent;
			}
		}
		public struct ratecolor
		{
			public double rate;
			public int fillcolor;
			public ratecolor(double prate, int pcolor)
			{
				rate = prate;
				fillcolor = pcolor;
			}
		}
		/// <summary>
		/// Track segment produced by getPathPoly or getPathPoints for shapefile export. It holds
		/// its points, color index, time, the index of its first GPS point and its mean speed. The
		/// constructor makes a shallow copy of the given list, while the export code assigns
		/// aLatLons directly.
		/// </summary>
		public struct PathPolygon
		{
			public int fillcolor;
			public ArrayList aLatLons;
			public DateTime Date;
			public int GPSArrayRef;
			public double avgspeed;
			public PathPolygon(ArrayList pLL, int pcolor, DateTime pdate)
			{
				fillcolor = pcolor;
				aLatLons = new ArrayList(pLL);
				Date = pdate;
				GPSArrayRef = 0;
				avgspeed = 0;
			}
		}
		/// <summary>
		/// Waypoint or note shown on the map. imagename selects behaviour elsewhere: point, note1
		/// to note4, pointA/B/C, and the bg- prefix for background points. arrayref and narray tie
		/// the point to a track position. Only this constructor sets the strings to empty; new
		/// shapepoint() leaves them null.
		/// </summary>
		public struct shapepoint
		{
			public int narray;
			public int nbackground;
			public double dlat;
			public double dlon;
			public string Ident;
			public string Info;
			public string imagename;
			public int arrayref;
			public string keyvaluepairs;
			public float x;
			public float y;
			public shapepoint(double lat, double lon)
			{
				narray = 0;
				arrayref = 0;
				dlat = lat;
				dlon = lon;
				Ident = "";
				Info = "";
				imagename = "";
				keyvaluepairs = "";
				x = 0;
				y = 0;
				nbackground = 0;
			}
		}
		/// <summary>
		/// Background layer settings as stored in the layer file by CreateShapeLine, which does not
		/// write prescriptionfile. Constructor defaults: black line, transparent fill, contrast 60,
		/// width Setup.ABlinewidth, WGS84 true, zone 6, northern hemisphere, no feet scaling.
		/// </summary>
		public struct shapelayer
		{
			public string filepath;
			public Color LineColor;
			public Color FillColor;
			public int FillContrast;
			public float Linethickness;
			public bool Checked;
			public string Displayfieldname;
			public bool WGS84;
			public int Zone;
			public bool feet;
			public bool southhemi;
			public bool prescriptionfile;
			public shapelayer(string ppath)
			{
				filepath = ppath;
				LineColor = Color.Black;
				FillColor = Color.Transparent;
				Checked = false;
				FillContrast = 60;
				Displayfieldname = "";
				Linethickness = (float)Setup.ABlinewidth;
				WGS84 = true;
				feet = false;
				southhemi = false;
				Zone = 6;
				prescriptionfile = false;
			}
		}
		/// <summary>
		/// Colors and half-width collected from one KML Style and looked up by id.
		/// </summary>
		private struct GoogleStyle
		{
			public Color Linecolor;
			public float Linethickness;
			public Color Polyfillcolor;
			public string id;
			public GoogleStyle(string pid)
			{
				id = pid;
				Linethickness = 0;
				Polyfillcolor = Color.Transparent;
				Linecolor = Color.Black;
			}
		}
		/// <summary>
		/// One StyleMap pair: the map id and the style URL it points to.
		/// </summary>
		private struct GoogleStyleMap
		{
			public string id;
			public string key;
			public GoogleStyle styleURL;
			public string sStyleURL;
			public GoogleStyleMap(string pid, string pkey, string psStyleURL)
			{
				id = pid;
				styleURL = new GoogleStyle();
				key = pid;
				sStyleURL = psStyleURL;
			}
		}
		/// <summary>
		/// Track point for WriteAgleadertofile. date holds year, month and day digits in one
		/// integer, Elevation is in feet and Speed_mph in miles per hour, which is how that writer
		/// converts them.
		/// </summary>
		public struct AgLeaderpoint
		{
			public double dlat;
			public double dlon;
			public string field;
			public string product;
			public double Swth_wdth;
			public int time;
			public int date;
			public double Speed_mph;
			public string Area_Count;
			public int Pass_Num;
			public int Elevation;
			public int Duration_h;
			public double Distance_f;
			public AgLeaderpoint(double lat, double lon)
			{
				dlat = lat;
				dlon = lon;
				field = "";
				product = "";
				Swth_wdth = 0;
				time = 0;
				date = 0;
				Speed_mph = 0;
				Area_Count = "";
				Pass_Num = 0;
				Elevation = 0;
				Duration_h = 0;
				Distance_f = 0;
			}
		}
		/// <summary>
		/// Map shape holding its vertices as boxed latlon values, its area, its midpoint, the part
		/// layout used by pointInShape and its display styling. The area is treated as acres, and
		/// negative values mark hole rings for the KML export. The constructor taking a double sets
		/// the lists and defaults; new shapeprops() leaves dlatlon and partstart null.
		/// </summary>
		public struct shapeprops
		{
			public ArrayList dlatlon;
			public double dAcres;
			public double rate;
			public int rfillcolor;
			public ShapeType sType;
			public string sID;
			public string sName;
			public double dmidlat;
			public double dmidlon;
			public string product;
			public int parts;
			public ArrayList partstart;
			public Color LineColor;
			public Color FillColor;
			public int FillContrast;
			public float LineThickness;
			public string DisplayFieldname;
			public string Displayval;
			public string filepath;
			public string keyvaluepairs;
			public bool isHole;
			public shapeprops(double pAcres)
			{
				dlatlon = new ArrayList();
				dAcres = pAcres;
				sID = "";
				isHole = false;
				dmidlat = 0;
				dmidlon = 0;
				rate = 0;
				rfillcolor = -1;
				sType = ShapeType.Polygon;
				product = "";
				parts = 1;
				partstart = new ArrayList();
				LineColor = Color.Black;
				FillColor = Color.Transparent;
				LineThickness = (float)Setup.ABlinewidth;
				FillContrast = 60;
				filepath = "";
				DisplayFieldname = "";
				Displayval = "";
				sName = "";
				keyvaluepairs = "";
			}
		}
		/// <summary>
		/// Geo-referenced overlay image: its name, the extracted file path, and the north, south,
		/// east and west bounds from its LatLonBox.
		/// </summary>
		public struct GeoImage
		{
			public string name;
			public string filepath;
			public double north;
			public double south;
			public double east;
			public double west;
		}
	}
}
