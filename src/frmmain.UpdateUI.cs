/*
 * Refreshes the main form's localized captions, fonts, layout and menu visibility from shared
 * static state (Setup, JHGPS, Draw2D, equipment), and holds many of the form's menu, toolbar and
 * timer handlers. UpdateUI reads that state, writes mostly to controls plus the unitspeed and
 * unitarea fields and a few Draw2D and Setup values, and ends with resize() so the layout follows
 * the new fonts and sizes. Most handlers forward to form members such as ABpointaction, zoomin,
 * zoomout and xnactl, or to export routines in shape, fielddata and error.glog, after a file is
 * picked in the form's shared file dialogs. Two handlers share the srgps_logfile reader to replay
 * a stored GPS log one line at a time through port_OnRead.
 */
using System;
using System.Windows.Forms;

namespace ZALRERIX.GPS
{
    public partial class frmmain : Form
    {
        /// <summary>
        /// Reapplies mode-dependent visibility, unit labels, fonts, translated texts and label
        /// widths, so it can be called again after a language, font or unit change. The whole body
        /// is one try block: an exception from any step is logged and every later step in the
        /// sequence is skipped, leaving the UI partly updated.
        /// </summary>
        public void UpdateUI()
        {
            try
            {
                // The network status item shows only when Setup.Network is exactly 1; any other
                // value hides it.
                tbStatusNetwork.Visible = Setup.Network == 1;
                #region UI for desktop mode, with no gps connection and no simulation
                // With no GPS connection and no simulation the rotate button is offered, and the
                // view is forced to a fixed 90 degree rotation.
                if (!JHGPS.gpsconnected && !Setup.simulation)
                {
                    tbRotate.Visible = true;
                    toolStripSeparator5.Visible = true;
                    if (!JHGPS.gpsconnected)
                    {
                        // The cached values must match the angle: for 90 degrees the radians come
                        // from DegToRad, cos is 0 and sin is 1, so these four fields stay
                        // consistent with one another.
                        Draw2D.rotationangle = 90;
                        Draw2D.rotationangle_radiant = JHGPS.DegToRad(90);
                        Draw2D.rotationangle_MathCos = 0;
                        Draw2D.rotationangle_MathSin = 1;
                        // The camera is moved to the same angle so the drawn map follows the
                        // cached rotation.
                        xnactl.MoveCamera(0, 0, 0, (float)Draw2D.rotationangle, 0);
                    }
                }
                else
                {
                    // While connected or simulating, the rotate button and its separator are
                    // hidden.
                    tbRotate.Visible = false;
                    toolStripSeparator5.Visible = false;
                }
                #endregion
                #region update UI fonts/images/text for armed selected language en/no/dk...
                // Fonts are set up first because the font assignments and the height calculations
                // below read Setup.uifont and Setup.uifont2.
                Setup.setfont();
                // Speed unit defaults to the km/h string and switches to the mi/h string only when
                // Setup.speed is exactly "mi/h".
                unitspeed = Setup.Getrmstring("kmh", "km/h");
                if (Setup.speed == "mi/h") unitspeed = Setup.Getrmstring("mih", "mi/h");
                unitarea = Setup.Getrmstring("ac", "ac");
                // The "daa" value survives only when the culture is nb-NO and Setup.area is
                // "acre"; any other area setting replaces it with the hectare string in the next
                // step.
                if (Setup.strCulture == "nb-NO") unitarea = "daa";
                if (Setup.area != "acre")
                {
                    unitarea = Setup.Getrmstring("ha", "ha");
                }
                lblAcre1.Font = Setup.uifont2;
                lblAvgPerformance.Font = Setup.uifont2;
                lblSpeed1.Font = Setup.uifont2;
                lblDistance.Font = Setup.uifont2;
                lblHeading.Font = Setup.uifont2;
                lblHeading2.Font = Setup.uifont2; lblLineNo.Font = Setup.uifont2;
                lblYield.Font = Setup.uifont2;
                lblWeather.Font = Setup.uifont2;
                lblCounter.Font = Setup.uifont2;
                toolStrip1.Font = Setup.uifont2;
                // The panel height follows the label height after the font change, e.g. a 20 pixel
                // label gives a 22 pixel bar.
                pnlNavbar.Height = lblDistance.Height + 2;
                // For this one application name the nav bar is twice as tall (22 becomes 44 in the
                // example), and the height panel shows only when Setup.RFenabled is 1.
                if (Setup.appname == "HeliGPS")
                {
                    pnlNavbar.Height = pnlNavbar.Height * 2; 
                    if (Setup.RFenabled == 1)
                        pnlHeight.Visible = true;
                    else pnlHeight.Visible = false;
                }
                else pnlHeight.Visible = false;
                pnlHeadingbar.Height = lblHeading.Height + 2;
                // Width is set to the heading bar height, so the height panel is sized from the
                // same font-driven value.
                pnlHeight.Width = pnlHeadingbar.Height;
                cmbEquipment1.Font = Setup.uifont;
                cmbField1.Font = Setup.uifont;
                // File menu
                mnuBackup.Text = Setup.Getrmstring("Backup", "Backup");
                mnuExport.Text = Setup.Getrmstring("Export", "Export");
                mnuExcelFieldreport.Text = Setup.Getrmstring("Excelreport", "MS Excel field report");
                btntouchShiftF5.Text = Setup.Getrmstring("Note", "Notes");
                //localize menu
                mnuConnect1.Text = Setup.Getrmstring("Connect", mnuConnect1.Text);
                mnuConnect1.Font = Setup.uifont;
                mnuGPS.Text = Setup.Getrmstring("GPS", mnuGPS.Text);
                mnuGPS.Font = Setup.uifont;
                mnuDeleteFile.Text = Setup.Getrmstring("DelFile", "Delete current data file");
                mnuDeleteFile.Font = Setup.uifont;
                mnuExit.Text = Setup.Getrmstring("Exit", mnuExit.Text);
                mnuExit.Font = Setup.uifont;
                mnuExportImage.Text = Setup.Getrmstring("SaveImage", mnuExportImage.Text);
                mnuExportImage.Font = Setup.uifont;
                mnuDisconnect1.Text = Setup.Getrmstring("Disconnect", mnuDisconnect1.Text);
                mnuDisconnect1.Font = Setup.uifont;
                mnuRead.Text = Setup.Getrmstring("Readfield", mnuRead.Text);
                mnuRead.Font = Setup.uifont;
                mnuPrint.Text = Setup.Getrmstring("Print", mnuPrint.Text);
                mnuPrint.Font = Setup.uifont;
                mnufieldRecords.Text = Setup.Getrmstring("FieldRec", mnufieldRecords.Text);
                mnufieldRecords.Font = Setup.uifont;
                mnuGPSInfo1.Text = Setup.Getrmstring("GPSInfo", mnuGPSInfo1.Text);
                mnuGPSInfo1.Font = Setup.uifont;
                mnuManual.Text = Setup.Getrmstring("Userman", mnuManual.Text);
                mnuManual.Font = Setup.uifont;
                //options
                mnuResetAcre.Text = Setup.Getrmstring("ResetAcre", mnuResetAcre.Text);
                mnuResetAcre.Font = Setup.uifont;
                //toptoolbars
                mnuSetup1.Text = Setup.Getrmstring("Setup", mnuSetup1.Text);
                mnuSetup1.Font = Setup.uifont;
                mnuAbout1.Text = Setup.Getrmstring("About", mnuAbout1.Text);
                mnuAbout1.Font = Setup.uifont;

                mnuapplicationLicense.Text = Setup.Getrmstring("AppLicense", mnuapplicationLicense.Text);
                mnuapplicationLicense.Font = Setup.uifont;
                toolStripLabel2.Text = Setup.Getrmstring("Field", toolStripLabel2.Text);
                toolStripLabel2.Font = Setup.uifont;
                helpToolStripMenuItem.Text = Setup.Getrmstring("Help", helpToolStripMenuItem.Text);
                helpToolStripMenuItem.Font = Setup.uifont;
                toolStriplblEquip.Text = Setup.Getrmstring("Equip.:", toolStriplblEquip.Text);
                toolStriplblEquip.Font = Setup.uifont;

                resolutionToolStripMenuItem.Text = Setup.Getrmstring("Resolution", resolutionToolStripMenuItem.Text);
                resolutionToolStripMenuItem.Font = Setup.uifont;
                mnuOptions.Text = Setup.Getrmstring("Options", mnuOptions.Text);
                mnuOptions.Font = Setup.uifont;

                txtConnect.Text = Setup.Getrmstring("Connecting", txtConnect.Text);
                btnCancel.Text = Setup.Getrmstring("Cancel", "Cancel");



                mnucheckPositionAccuracyToolStripMenuItem.Text = Setup.Getrmstring("accumnu", mnucheckPositionAccuracyToolStripMenuItem.Text);
                mnucheckPositionAccuracyToolStripMenuItem.Font = Setup.uifont;

                logRawGPSdataToFileToolStripMenuItem.Text = Setup.Getrmstring("logmenu", logRawGPSdataToFileToolStripMenuItem.Text);
                logRawGPSdataToFileToolStripMenuItem.Font = Setup.uifont;
                mnuFileSplit.Text = Setup.Getrmstring("Filesplit", "File split");
                mnuFileSplit.Font = Setup.uifont;
                btnSaveAs.Text = Setup.Getrmstring("SaveAs","Save as");
                btnSaveAs.Font = Setup.uifont;


                mnuOptionsShapePolygonLayers.Text = Setup.Getrmstring("Shapefilelayer", "Shape file layers");
                mnuOptionsShapePolygonLayers.Font = Setup.uifont;
                // A PanelBoom18 value of exactly 255 selects the ON text and image 37; every other
                // value selects OFF and image 38.
                if (equipment.PanelBoom18 == 255)
                {
                    toolStripStatusONOFF.Text = Setup.Getrmstring("ON", "ON");
                    btntouchF2.Image = imageListIcon.Images[37];
                }
                else
                {
                    toolStripStatusONOFF.Text = Setup.Getrmstring("OFF", toolStripStatusONOFF.Text);
                    btntouchF2.Image = imageListIcon.Images[38];
                }
                startSimulationToolStripMenuItem.Text = Setup.Getrmstring("SimStart", startSimulationToolStripMenuItem.Text);

                startSimulationToolStripMenuItem.Font = Setup.uifont;
                //touchtoolbar
                tbStart1.Text = Setup.Getrmstring("Start", tbStart1.Text);
                tbStart1.Font = Setup.uifont;
                tbStop1.Text = Setup.Getrmstring("Stop", tbStop1.Text);
                tbStop1.Font = Setup.uifont;
                tbClear1.Text = Setup.Getrmstring("Clear", tbClear1.Text);
                tbClear1.Font = Setup.uifont;
                tbRotate.Text = Setup.Getrmstring("Rotate", tbRotate.Text);
                tbRotate.ToolTipText = Setup.Getrmstring("RotateScreen", tbRotate.ToolTipText);
                tbRotate.Font = Setup.uifont;
                #region import menu
                mnuImportShapes.Font = Setup.uifont;
                mnuImportShapes.Text = Setup.Getrmstring("ImportShape", mnuImportShapes.Text);
                mnuImportGoogle.Font = Setup.uifont;
                mnuImportGoogle.Text = Setup.Getrmstring("ImportGoogle", mnuImportGoogle.Text);
                mnuImport.Font = Setup.uifont;
                mnuImport.Text = Setup.Getrmstring("Import", mnuImport.Text);
                mnuFile.Font = Setup.uifont;
                mnuFile.Text = Setup.Getrmstring("File", mnuFile.Text);
                #endregion
                #region export menu
                mnukMLFile.Text = Setup.Getrmstring("ExportGoogle", "Google KML file");
                mnuExportShapePolygon.Text = Setup.Getrmstring("ExportShape", "Export Shape file");
                mnumarkedPoints.Text = Setup.Getrmstring("ExportNotes", "Export notes file");
                mnuPathKML.Text = Setup.Getrmstring("ExportKML2", "Path KML file");
                #endregion
                //maptoolbar
                btntouchIn.Text = Setup.Getrmstring("In", btntouchIn.Text);
                btntouchOut.Text = Setup.Getrmstring("Out", btntouchOut.Text);
                // Passes the touch toolbar's Start and Stop captions, already set above, so both
                // toolbars share the same text.
                btntouchStart.Text = Setup.Getrmstring("Start", tbStart1.Text);
                btntouchStop.Text = Setup.Getrmstring("Stop", tbStop1.Text);

                mnuSaveAlldata.Text = Setup.Getrmstring("SaveAs", mnuSaveAlldata.Text);

                // Only equipment devices 4, 13 and 16 get the yield/moisture caption on F7; any
                // other device shows the plain key name.
                if (equipment.selequip.device == 4 || equipment.selequip.device == 13 || equipment.selequip.device == 16)
                {
                    btntouchF7.Text = Setup.Getrmstring("YieldMoisture", "Yield/Moisture");
                }
                else btntouchF7.Text = "F7";
                mnuYield.Text = Setup.Getrmstring("YieldMoisture", "Yield/Moisture");
                mnuNavMode.Text = Setup.Getrmstring("Navigation", "Navigation");
                mnuTilemode.Text = Setup.Getrmstring("Tilemode", "Tile mode");
                mnucreateShapefileManually.Text = Setup.Getrmstring("ShapeCreate", "Create Shapefile") + " " + Setup.Getrmstring("Polygon", "POLYGON");

                #region shape wizard
                btnShapeWizardSave.Text = Setup.Getrmstring("Save", "Save");
                btnShapeInterrupt.Text = Setup.Getrmstring("Interrupt", "Interrupt");
                btnStartShape.Text = Setup.Getrmstring("Start", "Start");
                btnStopShape.Text = Setup.Getrmstring("Stop", "Stop");

                mnucreateShapefilePOINTS.Text = Setup.Getrmstring("ShapeCreate", "Create Shapefile") + " " + Setup.Getrmstring("Points", "POINTS");
                btnShapePointSave.Text = Setup.Getrmstring("Save", "Save");
                label7.Text = Setup.Getrmstring("Identification", "Identification");
                btnShapeCancel.Text = Setup.Getrmstring("Cancel", "Cancel");

                #endregion
                #region contextmenu
                CMAddnotes.Text = Setup.Getrmstring("AddNotes", "Add notes");
                CMEditNotes.Text = Setup.Getrmstring("EditNotes", "Edit note");
                CMDelNotes.Text = Setup.Getrmstring("DelNotes", "Delete note");
                printLCMPrintLatLonatlonOnScreenToolStripMenuItem.Text = Setup.Getrmstring("PrintLatLon", "Print lat,lon on screen");
                #endregion
                // Both shape-creation menus are hidden before the product checks, so they stay
                // hidden whichever product name applies.
                mnucreateShapefilePOINTS.Visible = false;
                mnucreateShapefileManually.Visible = false;
                // Menu visibility is then adjusted by Application.ProductName; the first two
                // product names also set Setup.DrawSprayTank to 0, the third leaves it unchanged.
                if (Application.ProductName == "PRO-TEC gps" || Application.ProductName == "SprayPRO")
                {
                    mnucreateShapefilePOINTS.Visible = false;
                    mnucreateShapefileManually.Visible = false;
                    mnuNavigateTo.Visible = false;
                    mnuTilemode.Visible = false;
                    mnuhandwanding.Visible = true;
                    mnuOptionsShapePolygonLayers.Visible = true;
                    mnuSpotSpraying.Visible = false;
                    Setup.DrawSprayTank = 0;
                }
                if (Application.ProductName == "FarmerGPS")
                {
                    mnuhandwanding.Visible = false;
                    mnuOptionsShapePolygonLayers.Visible = true;
                    mnuWaypoints.Visible = false;
                    mnu5m.Visible = true;
                    mnu1m.Visible = true;
                    mnuSpotSpraying.Visible = false;
                    mnuTilemode.Visible = false;
                    Setup.DrawSprayTank = 0;

                }
                if (Application.ProductName == "HeliGPS")
                {
                    mnuhandwanding.Visible = false;
                    mnuOptionsShapePolygonLayers.Visible = true;
                    mnucreateShapefilePOINTS.Visible = false;
                    mnucreateShapefileManually.Visible = false;
                    mnuTilemode.Visible = false;
                    mnuSpotSpraying.Visible = false;
                }
                mnuExportCalc.Text = Setup.Getrmstring("OpenOffice", "Create OpenOffice report");
                mnuAddmetadata.Text = Setup.Getrmstring("ApplicationData", "Application Data");
                CMApplicationData.Text = Setup.Getrmstring("ApplicationData", "Application Data");
                mnuNavigateTo.Text = Setup.Getrmstring("Navigate", "Navigate to");
                // Font settings above 4 widen the distance label to 100; otherwise speed gets 120
                // and distance 80.
                if (Setup.font > 4)
                {
                    lblDistance.Width = 100;
                }
                else
                {
                    lblSpeed1.Width = 120;
                    lblDistance.Width = 80;
                }
                // Heading, second heading and line number labels copy the distance width, so with
                // font 5 all four are 100 pixels wide.
                lblHeading.Width = lblDistance.Width;
                lblHeading2.Width = lblDistance.Width;
                lblLineNo.Width = lblDistance.Width;
                // Layout is recalculated last, after every font, height and width above has been
                // set.
                resize();
                #endregion
            }
            catch (Exception fe)
            {
                // The full exception text and stack trace go to the error log; the exception is
                // not rethrown.
                error.log(fe.ToString() + "\n" + fe.StackTrace);
            }

        }

        private void btntouchF10_Click(object sender, EventArgs e)
        {
            // Passes 2 to keyAB, which the existing comment marks as the B point.
            keyAB(2); //B
        }

        private void btntouchF11_Click(object sender, EventArgs e)
        {
            keyF11();
        }
        private void btntouchA_Click(object sender, EventArgs e)
        {
            // Sets point A at the current fix read from JHGPS.
            ABpointaction(JHGPS.currentlat, JHGPS.currentlon, "pointA", "");
        }

        private void btntouchB_Click(object sender, EventArgs e)
        {
            // Setup.touchB chooses the call: 1 sets point B plainly, 2 passes "ShiftKey" as the
            // extra argument, and any other value does nothing.
            if (Setup.touchB == 1)
            {
                ABpointaction(JHGPS.currentlat, JHGPS.currentlon, "pointB", "");
            }
            if (Setup.touchB == 2)
            {
                ABpointaction(JHGPS.currentlat, JHGPS.currentlon, "pointB", "ShiftKey");
            }
        }

        private void toolStripStatusLon_Click(object sender, EventArgs e)
        {

        }
        private void ABpointA()
        {
            ABpointaction(JHGPS.currentlat, JHGPS.currentlon, "pointA", "");
        }
        private void ABpointB()
        {
            ABpointaction(JHGPS.currentlat, JHGPS.currentlon, "pointB", "");

        }

        /// <summary>
        /// While the GPS info menu item is checked, each tick rebuilds the satellite text from
        /// JHGPS.SatInView; once unchecked, the timer disables itself and stays off until
        /// re-enabled elsewhere.
        /// </summary>
        private void timerSatview_Tick(object sender, EventArgs e)
        {
            if (mnuGPSInfo1.Checked)
            {
                lblGPS4.Text="";
                txtSatdata.Text = "Sat. in view:" + JHGPS.SatInView.Count.ToString() + "\r\nTracked:\r\n";
                JHGPS.Sat sv=new JHGPS.Sat();
                String accStr="";
                // Only satellites with a signal value above 0 are listed as tracked; PRN is padded
                // to three digits, e.g. 7 prints as "007".
                for (int i = 0; i < JHGPS.SatInView.Count; i++)
                {
                    sv = (JHGPS.Sat)JHGPS.SatInView[i];
                    if (sv.db > 0)
                    {
                        txtSatdata.Text = txtSatdata.Text + "Sat-PRN:" + sv.prn.ToString("000") + "\r\n";
                        txtSatdata.Text = txtSatdata.Text + "   Azi:" + sv.azi.ToString("000") + " Ele:" + sv.elevation.ToString("00") + " DB :" + sv.db.ToString("00") + "\r\n";
                        // Each listed PRN appends a label followed by ", ", so any match makes
                        // accStr longer than 2 characters.
                        if (sv.prn == 47) accStr += "POR, ";
                        if (sv.prn == 48) accStr += "PanAM, ";
                        if (sv.prn == 51) accStr += "Anik, ";
                        if (sv.prn == 35) accStr += "AOR-W, ";
                        if (sv.prn == 33) accStr += "AOR-E, ";
                        if (sv.prn == 37) accStr += "Artemis, ";
                        if (sv.prn == 39) accStr += "IOR-W, ";
                        if (sv.prn == 44) accStr += "IOR-E, ";
                        
                    }
                }
                // The WAAS line is shown only when at least one listed PRN was tracked; otherwise
                // lblGPS4 stays empty from the reset above.
                if (accStr.Length > 2) lblGPS4.Text = "WAAS " + accStr;
            }
            else timerSatview.Enabled = false;
        }

        private void txtSatdata_TextChanged(object sender, EventArgs e)
        {

        }

        private void toolStripStatusLabel6_Click(object sender, EventArgs e)
        {

        }
        /// <summary>Centres the map on the track read, the middle of its extent, which becomes the home point
        /// the view returns to without a fix.</summary>
        public void CenterField()
        {
            // An empty track leaves the view unchanged.
            if (Draw2D.DrawGPSpoint.Count == 0) return;
            double lat = 0, lon = 0;
            // getMidLatLon fills lat and lon through ref, replacing the zero starting values.
            JHGPS.getMidLatLon(ref lat, ref lon);
            // The home point is stored before centring, so both use the same midpoint.
            xnactl.sethomelatlon(lat, lon, 0, false);
            xnactl.centreon(lat, lon);
        }
        private void ToolBox_Event(object sender, myEventArgs e)
        {
            // The action number is stored in ShapeAction for later map clicks; here only the
            // cursor is chosen: 1 and 2 give a cross, 3 and 5 an arrow, and 6 or any other value
            // the default cursor.
            ShapeAction = e.MyInt;
            switch (ShapeAction)
            {
                case 1: //Polygon 
                    xnactl.Cursor = Cursors.Cross;
                    break;
                case 2:
                    xnactl.Cursor = Cursors.Cross;
                    break;
                case 3:
                    xnactl.Cursor = Cursors.Arrow;
                    break;
                case 5://delete 
                    xnactl.Cursor = Cursors.Arrow;
                    break;
                case 6://stop
                    xnactl.Cursor = Cursors.Default;
                    break;
                default:
                    xnactl.Cursor = Cursors.Default;
                    break;
            }
        }

        private void btnExtra_Click(object sender, EventArgs e)
        {
            // Writes the checksum that NMEASentence.GetChecksum computes for a fixed sample
            // sentence to the console.
            Console.WriteLine(NMEASentence.GetChecksum("$GPRMC,124847.20,A,5250.2651959,N,00810.2968916,E,0.008,4.2,130314,0.0,E,D*31"));
            
        }
        private void mnuResetTotalAcre_Click(object sender, EventArgs e)
        {
            // Clears the area total and resets its start and end markers to -1 and 0, then
            // DisplayAcres shows the new value.
            Draw2D.AcresinArea = 0;
            Draw2D.Startposforareacalc = -1;
            Draw2D.Endposforareacalc = 0;
            DisplayAcres();
        }

        private void mnuRead_Click(object sender, EventArgs e)
        {
            String selectedfile = "";
            if (cmbField1.SelectedIndex > -1)
            {
                selectedfile = (String)cmbField1.Items[cmbField1.SelectedIndex];
            }
            // ShowPlayBack is set and the save-all item enabled before the modal dialog opens;
            // resize runs after it closes.
            ShowPlayBack = true;
            // The combo items are copied as strings and passed with the selected index, which is
            // -1 when nothing is selected.
            System.Collections.ArrayList datafiles = new System.Collections.ArrayList();
            for (int i = 0; i < cmbField1.Items.Count; i++)
            {
                datafiles.Add(cmbField1.Items[i].ToString());
            }
            myfrmread2 = new frmReadFile2(this, datafiles, cmbField1.SelectedIndex);
            mnuSaveAlldata.Enabled = true;
            myfrmread2.ShowDialog(this);
            resize();
        }

        private void mnuPrint_Click(object sender, EventArgs e)
        {
            // Printing happens only when a field is selected; the path name is preferred and the
            // file name is used when the path is empty.
            if (cmbField1.SelectedIndex > -1)
            {
                if (equipment.fieldpathname.Length > 0)
                {
                    xnactl.print(equipment.fieldpathname);
                }
                else xnactl.print(equipment.fieldfilename);
            }
        }

        private void mnuSaveImage_Click(object sender, EventArgs e)
        {
            
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void mnuCreateFieldreport_Click(object sender, EventArgs e)
        {
            openFileDialog2.DefaultExt = "doc";
            openFileDialog2.Filter = "doc files (*.doc)|*.doc";
            if (openFileDialog2.ShowDialog() == DialogResult.OK)
            {
                // parsetemplate fills the chosen template and returns its text, which is written
                // to a fixed file in the logs folder, replacing any earlier file of that name.
                DateTime t0 = System.DateTime.Now;
                String s = fielddata.parsetemplate(this, openFileDialog2.FileName, equipment.selequip.operation,ref t0);
                String path = Setup.logspath;
                String file6 = path + @"\fieldtest1.doc";
                System.IO.StreamWriter sw2 = new System.IO.StreamWriter(file6);
                sw2.Write(s);
                sw2.Close();
            }
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        private void picture1_MouseWheel(object sender, MouseEventArgs e)
        {
            // One call per wheel event whatever the delta size: positive zooms in, negative zooms
            // out, zero is ignored.
            if (e.Delta != 0)
            {
                if (e.Delta > 0) zoomin();
                else zoomout();
            }
        }

        private void mnuNavMode_Click(object sender, EventArgs e)
        {
            frmABline ABline2ext = new frmABline(this);
            ABline2ext.ShowDialog(this);
        }

        private void btnE2_Click(object sender, EventArgs e)
        {
            // Builds a shape file named TestShape in the logs folder from the drawn shapes.
            shape.createshapefilefromDrawShapeEGIS(Setup.logspath + "\\TestShape");
        }

        private void btnE3_Click(object sender, EventArgs e)
        {
            shape.shapeprops v = new shape.shapeprops(0);
            // Appends a new shape created with argument 0 to the drawn shapes list.
            Draw2D.DrawShapes.Add(v);

        }

        private void btnGPSlog_Click(object sender, EventArgs e)
        {
            // Any reader left from an earlier replay is closed before gps.log is reopened from its
            // start.
            if (srgps_logfile != null) srgps_logfile.Close();
            srgps_logfile = new System.IO.StreamReader(Setup.logspath + @"\gps.log");
            String line = srgps_logfile.ReadLine();
            // Only the first line is fed in here; each later line needs a click on the next
            // button.
            port_OnRead(line);
        }

        private void btnGPSNext_Click(object sender, EventArgs e)
        {
            // The next button does nothing until the log button has opened the reader.
            if (srgps_logfile == null) return;
            String line = srgps_logfile.ReadLine();
            // A single empty line is skipped; at end of file ReadLine returns null and nothing is
            // sent.
            if (line != null && line.Length == 0) line = srgps_logfile.ReadLine();
            if (line == null) return;
            port_OnRead(line);
        }

        private void mnuExportKML_Click(object sender, EventArgs e)
        {
        }

        private void mnuTilemode_Click(object sender, EventArgs e)
        {
            // Sets counterTitleupdate to 200 before toggling.
            counterTitleupdate = 200;
            // Setup.opmode toggles between 0 and 1, and any value other than 1 becomes 1, with the
            // menu check mark following it.
            if (Setup.opmode == 1)
            {
                Setup.opmode = 0;
                mnuTilemode.Checked = false;
            }
            else
            {
                Setup.opmode = 1;
                mnuTilemode.Checked = true;
            }
        }

        private void mnuCreateShapeFile_Click(object sender, EventArgs e)
        {

        }

        private void cmbField1_Click(object sender, EventArgs e)
        {
        }

        private void mnuExportNoteslist_Click(object sender, EventArgs e)
        {
        }

        //kml file of application shown polygon drive-track of operator
        private void mnukMLFile_Click(object sender, EventArgs e)
        {
            // Opens the export dialog modally with this form as its owner.
            frmExportGoogle exportgoogle = new frmExportGoogle(this);
            exportgoogle.ShowDialog();
        }

        private void mnumarkedPoints_Click(object sender, EventArgs e)
        {
            // Default name is "Notes" plus the selected field's name.
            String filename = "Notes" + equipment.selfield.name;
            if (filename.Length==0) filename= "Notes" + (String)cmbField1.Items[cmbField1.SelectedIndex];
            saveFileDialog1.DefaultExt = "txt";
            saveFileDialog1.Filter = "txt files (*.txt)|*.txt|shape files|*.shp";
            saveFileDialog1.InitialDirectory = Setup.logspath;
            saveFileDialog1.FileName = filename;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Deletes an existing file of the chosen name before any line is written to it.
                if (System.IO.File.Exists(saveFileDialog1.FileName))
                {
                    System.IO.File.Delete(saveFileDialog1.FileName);
                }

                // A name containing ".txt" after its first character takes the text export; a name
                // containing ".shp" takes the shape export below.
                if (saveFileDialog1.FileName.IndexOf(".txt") > 0)
                {
                    // The output dialog is shown modally and closed before writing starts; the
                    // point format is then read from Setup.MarkedPointsOutputformat.
                    frmOutput frmoutput = new frmOutput();
                    frmoutput.ShowDialog(this);

                    // Writes the header line, then one semicolon-separated line per GPS point
                    // whose note number is above 0.
                    error.glog("number;latitude;longitude;note;info;", saveFileDialog1.FileName);
                    gpspoint gpspt = new gpspoint();
                    String note = "";
                    String lat_signum="";
                    String lat_H="";
                    String lat_M="";
                    String lat_S="";
                    for (int i = 0; i < Draw2D.DrawGPSpoint.Count; i++)
                    {
                        gpspt = (gpspoint)Draw2D.DrawGPSpoint[i];
                        if (gpspt.notenumber > 0)
                        {
                            note = gpspt.note + ";";
                            // A "notetile" note is written as an empty note field.
                            if (note.Equals("notetile;")) note = "";

                            // Format 0 writes decimal degrees in invariant culture, so the decimal
                            // separator is always a dot whatever the system locale.
                            if (Setup.MarkedPointsOutputformat == 0)
                                error.glog(gpspt.notenumber.ToString() + ";" + gpspt.latitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";" + gpspt.longitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";" + note, saveFileDialog1.FileName);
                            // Format 1 writes degrees, minutes and seconds; the ref outputs are
                            // shared by both coordinates and only the returned strings are
                            // written. Other format values write no GPS point lines.
                            if (Setup.MarkedPointsOutputformat == 1)
                                error.glog(gpspt.notenumber.ToString() + ";" +
                                    JHGPS.convertGPSDecimaltoDegMinSec(gpspt.latitude, JHGPS.CoordinateType.latitude, ref lat_signum, ref lat_H, ref lat_M, ref lat_S) + ";" +
                                    JHGPS.convertGPSDecimaltoDegMinSec(gpspt.longitude, JHGPS.CoordinateType.longitude, ref lat_signum, ref lat_H, ref lat_M, ref lat_S) + ";" + note, saveFileDialog1.FileName);

                        }
                    }
                    shape.shapepoint sp=new shape.shapepoint();
                    // Shape points follow the GPS points; format 1 writes degrees, minutes and
                    // seconds, and every other format value writes invariant-culture decimals.
                    for (int i = 0; i < Draw2D.DrawShapePoints.Count; i++)
                    {
                        sp = (shape.shapepoint)Draw2D.DrawShapePoints[i];
                        if (sp.imagename.Equals("notetile")) note = ""; else note = sp.imagename + ";";
                        if (Setup.MarkedPointsOutputformat == 1)
                        error.glog(sp.Ident + ";" +
                                    JHGPS.convertGPSDecimaltoDegMinSec(sp.dlat, JHGPS.CoordinateType.latitude, ref lat_signum, ref lat_H, ref lat_M, ref lat_S) + ";" +
                                    JHGPS.convertGPSDecimaltoDegMinSec(sp.dlon, JHGPS.CoordinateType.longitude, ref lat_signum, ref lat_H, ref lat_M, ref lat_S) + ";" + note + ";" + sp.Info + ";", saveFileDialog1.FileName);
                        else
                            error.glog(sp.Ident + ";" + sp.dlat.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";" + sp.dlon.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";" + note + ";" + sp.Info+ ";", saveFileDialog1.FileName);
                    }
                }
                if (saveFileDialog1.FileName.IndexOf(".shp") > 0)
                {
                    // Each noted GPS point becomes a shape point with its note number as
                    // identifier and its coordinates copied.
                    gpspoint gpspt = new gpspoint();
                    for (int i = 0; i < Draw2D.DrawGPSpoint.Count; i++)
                    {
                        gpspt = (gpspoint)Draw2D.DrawGPSpoint[i];
                        if (gpspt.notenumber > 0)
                        {
                            shape.shapepoint s = new shape.shapepoint(0, 0);
                            // Notes that start with "note" and contain ':' are split at the colon.
                            // The text before it becomes the image name and the text after it
                            // the info. For example, "note3:gate" gives "note3" and "gate".
                            if (gpspt.note.IndexOf("note")==0)
                            {
                                if (gpspt.note.IndexOf(":") > 0)
                                {
                                    s.imagename = gpspt.note.Substring(0, gpspt.note.IndexOf(":"));
                                    s.Info = gpspt.note.Substring(gpspt.note.IndexOf(":") + 1);

                                }
                                else { s.imagename = gpspt.note; s.Info = ""; }
                            }
                            s.Ident = gpspt.notenumber.ToString();
                            s.dlat = gpspt.latitude;
                            s.dlon = gpspt.longitude;

                            // Points are first added to the drawn points, then the whole list is
                            // written to the chosen file.
                            shape.addshapepoint(s, true, true);
                        }
                    }
                    shape.createshapefilefromDrawPointsEGIS(saveFileDialog1.FileName);
                }
            }
        }

        public void CreateShape()
        {
            // Forwards shape creation to the map control.
            xnactl.CreateShape();
        }

        private void mnuExportImage_Click(object sender, EventArgs e)
        {
            String filename = equipment.selfield.name;
            // Default name is the selected field's name, or the selected combo item when that name
            // is empty.
            if (filename.Length == 0 && cmbField1.SelectedIndex > -1) filename = (String)cmbField1.Items[cmbField1.SelectedIndex];
            saveFileDialog1.DefaultExt = "jpg";
            saveFileDialog1.Filter = "jpg files (*.jpg)|*.jpg";
            saveFileDialog1.FileName = filename;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                xnactl.saveimage(saveFileDialog1.FileName);
            }
        }

        private void btntouchR_Click(object sender, EventArgs e)
        {
            keyR("");
        }

        private void mnuPathKML_Click(object sender, EventArgs e)
        {
            // Nothing happens when the track has no points.
            if (Draw2D.DrawGPSpoint.Count>0)
            {
                String filename = equipment.selfield.name;
                if (filename.Length == 0 && cmbField1.SelectedIndex > -1) filename = (String)cmbField1.Items[cmbField1.SelectedIndex];
                saveFileDialog1.DefaultExt = "kmz";
                saveFileDialog1.Filter = "kmz files (*.kmz)|*.kmz|kml files (*.kml)|*.kml";
                saveFileDialog1.FileName = filename;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {

                    // The bare file name after the last backslash is passed along with the full
                    // path; with no backslash the whole name is used.
                    int myi = saveFileDialog1.FileName.LastIndexOf("\\");
                    if (myi > 0)
                    {
                        filename = saveFileDialog1.FileName.Substring(myi + 1);
                    }
                    else filename = saveFileDialog1.FileName;

                    Boolean createpolygon = false;
                    DialogResult result1 = DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"),
                        Setup.Getrmstring("Polygon", "Create polygon file?"),
                    Setup.Getrmstring("LinePoly", "Clicking Yes will create a polygon file, clicking No will create a line file."),
                    "",
                    Setup.Getrmstring("Yes", "Yes"), Setup.Getrmstring("No", "No"), MessageBoxIcon.Question);
                    // OK or Yes creates a polygon file; any other answer creates a line file.
                    if (result1 == System.Windows.Forms.DialogResult.OK ||
                        result1 == System.Windows.Forms.DialogResult.Yes)
                    {
                        createpolygon = true;
                    }

                    shape.createKMLPathPolygon2(saveFileDialog1.FileName, filename, createpolygon, 0, 0, true);
                }
            }
        }

        private void btntouchIn_Click(object sender, EventArgs e)
        {
            zoomin();
        }

        private void btntouchOut_Click(object sender, EventArgs e)
        {
            zoomout();
        }

    }
}
