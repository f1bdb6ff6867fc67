/*
 * Loads a field's logged GPS points and refreshes the main form's area, distance, heading and rate
 * labels from the shared static state in Draw2D, equipment, Setup and JHGPS. It also settles the
 * data folders and loads menu and application settings from XML, writing a default menu file when
 * none can be read. readposdata depends on the static collections it clears being repopulated by
 * readposdatafromfile before xnactl.loadOldMap redraws them. SetDirs must run before anything
 * builds a path from Setup.logspath, because the settings loaders and log reads all start from
 * that folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Xml.Serialization;
using Ionic.Zip;


using System.Diagnostics;


namespace ZALRERIX.GPS
{
    partial class frmmain
    {
        /// <summary>
        /// Returns the area reported by readposdatafromfile, or 0 if an exception is thrown before
        /// that call returns. A nonzero background skips updating the average area and the acre
        /// label, but the status bar and map reload still run.
        /// </summary>
        double readposdata(string filename, int background)
        {
            double dAcres = 0;
            
            // A flag value of 1 keeps the previously computed in-area total; any other value
            // zeroes it before reading.
            if (Draw2D.AcresinAreaSET != 1)
                Draw2D.AcresinArea = 0;

            try
            {
                // An empty filename with a field selected in cmbField1 means reading that field's
                // default log, named after the field. Any non-empty filename is read as given,
                // even when a field is selected.
                if(this.cmbField1.SelectedIndex > -1 && filename.Length < 1)
                {
                    // Read default logs - filename of fieldname
                    equipment.selfield.name = this.cmbField1.SelectedItem.ToString();
                    equipment.fieldfilename = this.cmbField1.SelectedItem.ToString();
                    
                    string fn = Setup.logspath + "\\" + equipment.selfield.name + ".log";
                    Draw2D.sLogFile = fn;

                    // The point lists, screen-on markers and position counters are reset so the
                    // newly read log does not append to the previous field's points.
                    Draw2D.DrawGPSpoint.Clear();
                    xnactl.clear(false, false);

                    Draw2D.DrawGPSScreenONpoint.Clear();
                    Draw2D.DrawGPSScreenONpointLAT = 0;
                    Draw2D.DrawGPSarraypos = -1;
                    Draw2D.lastNotenumber = 0;
                    Draw2D.ONCounter = 0;

                    dAcres = readposdatafromfile(Draw2D.sLogFile, false, background, false);
                    if (background > 0)
                    {
                    }
                }
                else
                    dAcres = readposdatafromfile(filename, false, background, false);

                if (background == 0)
                {
                    equipment.dAcresAverage = dAcres;

                    // Areas up to 0.5 blank the label instead of showing a near-zero figure.
                    if(dAcres > 0.5)
                    {
                        DisplayAcres();
                    }
                    else
                    {
                        lblAcre1.Text = "";
                    }
                }
                toolStripStatusLabel4.Text = Draw2D.DrawGPSpoint.Count + " " + Setup.Getrmstring("pointsread", "points read");
                toolStripStatusLat.ForeColor = System.Drawing.Color.Black;
                toolStripStatusLon.ForeColor = System.Drawing.Color.Black;

                toolStripStatusLat.Text = Setup.Getrmstring("fmsg9", toolStripStatusLat.Text);
                toolStripStatusLon.Text = "";

                // The map control is cleared again after reading and is only reloaded when at
                // least one point was read, so an empty log leaves a blank map.
                xnactl.clear(false, false);
                if(Draw2D.DrawGPSpoint.Count > 0)
                {
                    xnactl.loadOldMap(0, 0, false);
                }

                Draw2D.redrawing = false;
            }
            catch (Exception ex)
            {
                // Redrawing is released here as well, so a failed read does not leave the drawing
                // flag stuck.
                error.log(ex.ToString() + "\r\n" + ex.StackTrace);
                Draw2D.redrawing = false;
            }
            return dAcres;
        }


        public void setDrawGPSpoint()
        {
            toolStripStatusLabel4.Text = Draw2D.DrawGPSpoint.Count + " " + Setup.Getrmstring("pointsread", "points read");
        }

        public void DisplayHeading()
        {
            lblHeading.Text = ZALRERIX.GPS.JHGPS.angleofintercept.ToString("0.0");
        }

        /// <summary>
        /// Redraws the distance label only when the look-ahead distance has moved more than 0.04
        /// since the last redraw, which limits label churn from small changes. For example, a value
        /// of -600.123 with Setup.speed "km/h" gives "600 m" in blue. In the other unit it becomes
        /// 600.123 / 0.3048 ≈ 1968.9, shown as "1969 '".
        /// </summary>
        public void DisplayDistance()
        {
            double edist = System.Math.Abs(ZALRERIX.GPS.JHGPS.dclosestLookAhead);
            if (System.Math.Abs(ZALRERIX.GPS.JHGPS.dclosestLookAhead - lastequipdist) > 0.04)
            {
                DisplayHeading();

                // Distances of 2000 or more are not formatted. The label is reset to "0.0" only if
                // the raw value differs from the last one shown.
                if (edist < 2000)
                {
                    // The sign of the look-ahead value picks the colour: positive is red, zero or
                    // negative is blue.
                    if (ZALRERIX.GPS.JHGPS.dclosestLookAhead > 0)
                        lblDistance.ForeColor = System.Drawing.Color.Red;
                    else
                        lblDistance.ForeColor = System.Drawing.Color.Blue;

                    if (Setup.speed == "km/h")
                    {
                        // The switch from two decimals to whole numbers happens above 500 in
                        // metres but above 1000 in feet.
                        if(edist > 500)
                        {
                            lblDistance.Text = edist.ToString("0") + " m";
                        }
                        else
                        {
                            lblDistance.Text = edist.ToString("0.00") + " m";
                        }
                    }
                    else
                    {
                        double dist = edist / 0.3048;
                        if (dist > 1000)
                        {
                            lblDistance.Text = dist.ToString("0") + " '";
                        }
                        else
                        {
                            lblDistance.Text = dist.ToString("0.00") + " '";
                        }
                    }
                }
                else
                {
                    if (ZALRERIX.GPS.JHGPS.dclosestLookAhead != lastequipdist)
                        lblDistance.Text = "0.0";
                }
                // The last shown value is stored only inside the threshold check, so slow drift is
                // measured against the last redrawn value and is eventually shown.
                lastequipdist = ZALRERIX.GPS.JHGPS.dclosestLookAhead;
            }
            
            // The draw flag is raised on every call, whether or not the label changed.
            bDraw = true;
        }

        public void refreshscreen()
        {
            this.Invalidate();
        }

/// <summary>
/// Display rate of spray
/// </summary>
        public void DisplayRate()
        {
            // Values 1 to 3 show the matching preset rate and 0 shows the automatic rate; any
            // other value leaves the label as it was.
            if (equipment.desiredRateActive == 1) lblRate.Text = equipment.desiredRate1.ToString("0.0");
            if (equipment.desiredRateActive == 2) lblRate.Text = equipment.desiredRate2.ToString("0.0");
            if (equipment.desiredRateActive == 3) lblRate.Text = equipment.desiredRate3.ToString("0.0");
            if (equipment.desiredRateActive == 0) lblRate.Text = equipment.desiredRateAuto.ToString("0.0");
        }

        /// <summary>
        /// Builds a slash-separated area string whose parts depend on Setup.acrecount2. The main
        /// total always comes first. The second total is added for 1, 2 or 5, the in-area total for
        /// 0 or 1 when it is positive, and the manual total above 3. For example, acrecount2 = 5
        /// gives "main/second/manual unit" and acrecount2 = 1 gives "main/second/inarea unit".
        /// </summary>
        public void DisplayAcres()
        {
            // Decimal places shrink as areachange grows: up to 0.3 gives two decimals, over 0.3 up
            // to 1 gives one, and over 1 gives none.
            string per = "0.00";
            if (areachange > 0.3)
            {
                per = "0.0";
                if (areachange > 1)
                {
                    per = "0";
                }
            }

            if (Setup.calcacres > 0)
            {
                lblAcre1.Visible = true;

                string strarea1 = "";
                double dacres;
                double dacres2;
                double dmanacres;
                
                if (Setup.area == "acre")
                {
                    // Under the nb-NO culture the stored totals are divided by 0.24710538 before
                    // formatting, so 10 stored becomes about 40.47.
                    if (Setup.strCulture == "nb-NO")
                    {
                        dacres = equipment.dAcres / 0.24710538;
                        dacres2 = equipment.dAcres2 / 0.24710538;
                        dmanacres = equipment.dacreMAN1 / 0.24710538;
                        strarea1 = dacres.ToString(per);
                        if (Setup.acrecount2 == 1 || Setup.acrecount2 == 2 || Setup.acrecount2 == 5)
                            strarea1 += "/" + dacres2.ToString(per);
                        dacres = Draw2D.AcresinArea / 0.24710538;
                        if (Draw2D.AcresinArea > 0 && Setup.acrecount2 < 2)
                            strarea1 += "/" + dacres.ToString(per);
                        if (Setup.acrecount2 > 3) strarea1 += "/" + dmanacres.ToString(per);
                    }
                    else
                    {
                        strarea1 = equipment.dAcres.ToString(per);
                        if (Setup.acrecount2 == 1 || Setup.acrecount2 == 2 || Setup.acrecount2 == 5)
                            strarea1 += "/" + equipment.dAcres2.ToString(per);
                        if (Draw2D.AcresinArea > 0 && Setup.acrecount2 < 2)
                            strarea1 += "/" + Draw2D.AcresinArea.ToString("0.0");
                        if (Setup.acrecount2 > 3) strarea1 += "/" + equipment.dacreMAN1.ToString("0.0");
                    }

                    strarea1 += " " + unitarea;
                }
                else
                {
                    // Any area setting other than "acre" divides each stored total by 2.4710538,
                    // so 10 stored becomes about 4.05.
                    dacres = equipment.dAcres / 2.4710538;
                    dacres2 = equipment.dAcres2 / 2.4710538;
                    dmanacres = equipment.dacreMAN1 / 2.4710538;
                    strarea1 = dacres.ToString(per);
                    if (Setup.acrecount2 == 1 || Setup.acrecount2 == 2 || Setup.acrecount2 == 5)
                        strarea1 += "/" + dacres2.ToString(per);
                    dacres = Draw2D.AcresinArea / 2.4710538;
                    if (Draw2D.AcresinArea > 0 && Setup.acrecount2 < 2)
                        strarea1 += "/" + dacres.ToString(per);
                    if (Setup.acrecount2 > 3) strarea1 += "/" + dmanacres.ToString(per);
                    strarea1 += " " + unitarea;
                }

                lblAcre1.Text = strarea1;
            }
            else
                lblAcre1.Visible = false;

        }
        
        /// <summary>
        /// Returns the menu settings from Menu.xml in the logs folder. Any read failure, including
        /// a missing or malformed file, is logged and replaced by the defaults from
        /// setMenudefaults, which also rewrite the file.
        /// </summary>
        private DataSet LoadApplicationMenuSettings()
        {
            string file_name = Setup.logspath + "\\Menu.xml";
            DataSet fm = new DataSet("MenuSettings");
            try
            {
                fm.ReadXml(file_name);
                return fm;
            }
            catch (Exception ex)
            {
                error.log(ex.Message + ex.StackTrace);
            }
            fm = setMenudefaults(file_name);
            return fm;

        }

        /// <summary>
        /// Follows the same read-or-defaults pattern as the menu loader, using a file named after
        /// Setup.appname and the defaults from setdefaults.
        /// </summary>
        private DataSet LoadApplicationSettings()
        {
            string file_name = Setup.logspath + "\\" + Setup.appname + ".xml";
            DataSet fm = new DataSet("AppSettings");
            try
            {
                fm.ReadXml(file_name);
                return fm;
            }
            catch (Exception ex)
            {
                error.log(ex.Message + ex.StackTrace);
            }
            fm = setdefaults(file_name);
            return fm;
        }

        /// <summary>
        /// Makes sure Setup.logspath and its temp, Shape, Records and background subfolders are set
        /// and exist. The fallback root is a gpslog folder under the user's application data
        /// folder. This must run before the settings loaders, since they build their file names
        /// from logspath.
        /// </summary>
        private void SetDirs()
        {
            // Default dirs - logspath well...
            string s;
            // An empty logs path is replaced with the application data fallback, and all four
            // subpaths are rebuilt from it.
            if (Setup.logspath.Length < 1)
            {
                if(Setup.debug > 0 || Setup.tempdebug > 0)
                    MessageBox.Show(this, "SetDirs() " + Setup.logspath);
                s = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                s = Path.Combine(s, "gpslog");
                if (!Directory.Exists(s)) Directory.CreateDirectory(s);
                Setup.logspath = s;
                Setup.temppath = Setup.logspath + "\\temp";
                Setup.shapepath = Setup.logspath + "\\Shape";
                Setup.recordspath = Setup.logspath + "\\Records";
                Setup.backgroundpath = Setup.logspath + "\\background";
            }
            try
            {
                if (Setup.debug > 0 || Setup.tempdebug > 0)
                    MessageBox.Show(this, "SetDirs() 2 " + Setup.logspath);
                // Creating the configured logs folder tests whether it is usable. If the call
                // throws, for example because the path is not accessible, the catch moves logspath
                // and every subpath to the application data fallback.
                System.IO.Directory.CreateDirectory(Setup.logspath);
            }
            catch (Exception ex)
            {
                // Use app data dir if allowed, should always be allowed
                s = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                s = Path.Combine(s, "gpslog");
                if (Setup.debug > 0 || Setup.tempdebug > 0)
                    MessageBox.Show(this, "SetDirs() 3 " + Setup.logspath);
                if (!Directory.Exists(s)) Directory.CreateDirectory(s);
                if (Setup.debug > 0 || Setup.tempdebug > 0)
                    MessageBox.Show(this, "SetDirs() 4 " + Setup.logspath);
                Setup.logspath = s;
                System.IO.Directory.CreateDirectory(Setup.logspath);
                Setup.temppath = Setup.logspath + "\\temp";
                Setup.shapepath = Setup.logspath + "\\Shape";
                Setup.recordspath = Setup.logspath + "\\Records";
                Setup.backgroundpath = Setup.logspath + "\\background";
                error.log(ex.Message + " New logspath=" + Setup.logspath);
            }


            // Subpaths left empty by a loaded configuration are derived from logspath, while
            // non-empty ones keep their configured location. The background path is always rebuilt
            // from logspath.
            if (Setup.temppath.Length < 1)
            {
                Setup.temppath = Setup.logspath + "\\temp";
            }
            if (Setup.shapepath.Length < 1)
            {
                Setup.shapepath = Setup.logspath + "\\Shape";
            }
            if (Setup.netpath.Length < 1)
            {
            }
            if (Setup.recordspath.Length < 1)
            {
                Setup.recordspath = Setup.logspath + "\\Records";
            }
            Setup.backgroundpath = Setup.logspath + "\\background";

            try
            {

                // CreateDirectory does nothing for folders that already exist, so this block is
                // repeatable. A failure is only logged, which can leave later subfolders
                // uncreated.
                System.IO.Directory.CreateDirectory(Setup.logspath);
                System.IO.Directory.CreateDirectory(Setup.temppath);
                System.IO.Directory.CreateDirectory(Setup.shapepath);
                System.IO.Directory.CreateDirectory(Setup.recordspath);
                System.IO.Directory.CreateDirectory(Setup.backgroundpath);
                if(Setup.netpath.Length > 0)
                {
                }
            }
            catch (Exception ex)
            {
                error.log(ex.ToString() + "\r\n" + ex.StackTrace);
            }

        }

        /// <summary>
        /// Builds a MenuSettings data set with one FormSettings table of 32 integer columns, one
        /// per menu entry, and one row setting every column to 1. It saves the set to filename and
        /// returns it.
        /// </summary>
        DataSet setMenudefaults(string filename)
        {
            DataSet fm = new DataSet("MenuSettings");
            try
            {
                DataTable table = new DataTable("FormSettings");

                // The types are resolved by name; "System.Int32" gives the same type as int, which
                // sets each column's data type.
                Type tintType = System.Type.GetType("System.Int32");
                Type tdoubleType = System.Type.GetType("System.Double");
                Type tlongType = System.Type.GetType("System.Int64");
                Type tstringType = System.Type.GetType("System.String");

                table.Columns.Add("mnuFile", tintType);
                table.Columns.Add("mnuFileRead", tintType);
                table.Columns.Add("mnuSaveAs", tintType);
                table.Columns.Add("mnuDelete", tintType);
                table.Columns.Add("mnuImport", tintType);
                table.Columns.Add("mnuImportShape", tintType);
                table.Columns.Add("mnuImportGoogle", tintType);
                table.Columns.Add("mnuImportWaypoints", tintType);
                table.Columns.Add("mnuPrint", tintType);
                table.Columns.Add("mnuExport", tintType);
                table.Columns.Add("mnuExportShape", tintType);
                table.Columns.Add("mnuExportImage", tintType);
                table.Columns.Add("mnuExportShapeKML", tintType);
                table.Columns.Add("mnuExportPathKML", tintType);
                table.Columns.Add("mnuExportPoints", tintType);
                table.Columns.Add("mnuExportExcel", tintType);
                table.Columns.Add("mnuExportOO", tintType);
                table.Columns.Add("mnuBackup", tintType);
                table.Columns.Add("mnuGPS", tintType);
                table.Columns.Add("mnuGPSConnect", tintType);
                table.Columns.Add("mnuGPSDisconnect", tintType);
                table.Columns.Add("mnuGPSSimulation", tintType);
                table.Columns.Add("mnuOptions", tintType);
                table.Columns.Add("mnuOptionsAppData", tintType);
                table.Columns.Add("mnuOptionsSetup", tintType);
                table.Columns.Add("mnuOptionsAreaCounters", tintType);
                table.Columns.Add("mnuOptionsNavigation", tintType);
                table.Columns.Add("mnuOptionsGPSInfo", tintType);
                table.Columns.Add("mnuOptionsGPSRawdata", tintType);
                table.Columns.Add("mnuOptionsAccuracy", tintType);
                table.Columns.Add("mnuOptionsShapeLayers", tintType);
                table.Columns.Add("mnuOptionsNavigateTo", tintType);

                // The array must have exactly one value per column and in column order, or
                // Rows.Add throws and the method returns an empty data set.
                object[] newrow =
				{
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1
				};
                table.Rows.Add(newrow);

                // The table is attached before writing, so if WriteXml fails the caller still gets
                // usable defaults in memory.
                fm.Tables.Add(table);

                // Writing the schema inline means a later ReadXml restores the columns as integers
                // instead of strings.
                fm.WriteXml(filename, XmlWriteMode.WriteSchema);

            }
            catch (Exception ex)
            {
                error.log(ex.ToString() + "\r\n" + ex.StackTrace);
            }
            return fm;
        }
    }
}
