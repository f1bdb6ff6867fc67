/*
 * Part of the main form that handles AB guidance lines, per-point log text, automatic field-area
 * capture and the trial-licence check. ABpointaction records points A, B and C as map shapes and
 * in the shared Draw2D fields, builds or updates the AB line list, and then refreshes the display
 * and connected equipment through sendUpdatedABLINE and the xnactl control. getgpstext turns
 * successive gpspoint pairs into semicolon-separated log text, and keeps flags in form fields
 * between calls so that only changed sections are written. setautoacres and checkforregisteredkey
 * are called with each new position and read or reset the shared Draw2D track state.
 */
#define DEBUG

using System;
using System.IO.Ports;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;

using ZALRERIX.GPS;
using System.Security.Cryptography;





namespace ZALRERIX.GPS
{
    public partial class frmmain : System.Windows.Forms.Form
    {


        #region initialize
        #endregion

        #region status text actions

        /// <summary>
        /// Builds one log line for mpoint against lastpoint. The flags cascade: a changed dilution
        /// forces the boom section, the boom forces the line and GPS sections, and the line forces
        /// the values and GPS sections. Output order is GPS (only when logfileversion &gt; 4),
        /// values, line, boom, dilution, then CRLF. When nothing changed the result is just "\r\n".
        /// </summary>
        private string getgpstext (gpspoint mpoint, gpspoint lastpoint)
        {
            string slog = "";
            string sgps = "";
            string sboom = "";
            string sline = "";
            string sval = "";
            // START and STOP points write every section in full, so each log segment opens and
            // closes with complete state.
            if (mpoint.note == "START" || mpoint.note == "STOP") {
                dodilutiontext = true;
                doboomtext = true;
                dogpstext = true;
                dovaltext = true;
                dolinetext = true;
            }
            string sdilution = "";
            if (dodilutiontext || lastpoint.HDOP != mpoint.HDOP || lastpoint.VDOP != mpoint.VDOP || lastpoint.PDOP != mpoint.PDOP) {
                sdilution = mpoint.PDOP.ToString ("0.0") + ";" + mpoint.HDOP.ToString ("0.0") + ";" + mpoint.VDOP.ToString ("0.0") + ";";
                dodilutiontext = false;
                doboomtext = true;
            }
            if (doboomtext || lastpoint.boom18 != mpoint.boom18 || lastpoint.boom28 != mpoint.boom28) {
                // Packs the two boom bytes into one number with boom28 as the high byte, e.g.
                // boom18=5 and boom28=3 gives 5 | 768 = 773, written as "00773;".
                int booms = mpoint.boom18;
                booms |= mpoint.boom28 << 8;
                sboom = booms.ToString ("00000") + ";";
                dolinetext = true;
                doboomtext = false;
                dogpstext = true;
            }
            if (dolinetext || lastpoint.color != mpoint.color || lastpoint.note != mpoint.note || lastpoint.line != mpoint.line) {
                sline = mpoint.line + ";" + mpoint.note + ";" + mpoint.color.ToString () + ";";
                dolinetext = false;
                dovaltext = true;
                dogpstext = true;
            }
            if (dovaltext || lastpoint.val1 != mpoint.val1 || lastpoint.val2 != mpoint.val2 || lastpoint.val3 != mpoint.val3) {
                // Values are written with the invariant culture so the decimal separator is always
                // a dot. When none of the three is positive, the fixed text "0;0;0;" is written
                // instead.
                if (mpoint.val1 > 0 || mpoint.val2 > 0 || mpoint.val3 > 0) {
                    sval = mpoint.val1.ToString ("#####.##", CultureInfo.InvariantCulture) + ";"
                        + mpoint.val2.ToString ("#####.##", CultureInfo.InvariantCulture) + ";"
                        + mpoint.val3.ToString ("#####.##", CultureInfo.InvariantCulture) + ";";
                } else {
                    sval = "0;0;0;";
                }
                dovaltext = false;
                dogpstext = true;
            }
            if (dogpstext || lastpoint.gpsquality != mpoint.gpsquality || lastpoint.dilution != mpoint.dilution || lastpoint.correctionage != mpoint.correctionage || lastpoint.satinview != mpoint.satinview) {
                dogpstext = false;
                sgps = mpoint.gpsquality + ";" + mpoint.dilution + ";" + mpoint.correctionage + ";" + mpoint.satinview + ";";
            }
            // Older log file versions leave out the GPS quality section, even when its flag was
            // consumed above.
            if (logfileversion > 4) {
                slog = sgps;
            }
            slog = slog + sval + sline + sboom + sdilution + "\r\n";
            return slog;
        }

        /// <summary>
        /// Compares the current position with the stored strip-till reference. Moving more than 10
        /// units away from it adds a new strip-till note for the given equipment.
        /// </summary>
        private void checkStriptill (double lat, double lon, double equipsize, byte iEquip)
        {
            double striptilldistance = JHGPS.distance (lat, lon, Setup.StripTillLat, Setup.StripTillLon);
            if (striptilldistance > 10) {	// if you are more than 10 meters away from previous strip, then flag new strip 
                AddStriptillNote (iEquip);
            }
            return;
        }

        /// <summary>
        /// Captures a field area automatically by driving away from a start point and coming back
        /// near it. A selected field that already has an area above 1 takes priority and is copied
        /// straight into Draw2D.AcresinArea. Thresholds are 2× and 1.2× the equipment size, e.g.
        /// size 12 gives 24 and 14.4. Sizes below 5 are replaced by 10, giving 20 and 12.
        /// </summary>
        private void setautoacres (string snote, int iEquip, double lat, double lon, double equipsize)
        {
            if (equipment.selfield.area > 1) {
                Draw2D.AcresinArea = equipment.selfield.area;
                return;
            }
            gpspoint val = new gpspoint ();
            if (equipsize < 5)
                equipsize = 10;
            // Only runs while no end position has been fixed and the caller passed no note, so a
            // completed capture is not repeated.
            if (snote.Length < 1 && Draw2D.Endposforareacalc == 0) {
                // The start is fixed only by equipment 1, at the current track index. Setting
                // snote here stops the end check below from firing in the same call.
                if (Draw2D.Startposforareacalc < 0 && iEquip == 1) {
                    Draw2D.Startposforareacalc = Draw2D.DrawGPSarraypos;
                    snote = "OUTSIDE-START";
                    distancetostartareacalc= 0;
                }

                if (Draw2D.Startposforareacalc > -1) {
                    
                    // Guards against a start index that is past the end of the current track list.
                    if (Draw2D.Startposforareacalc < Draw2D.DrawGPSpoint.Count) {
                        val = (gpspoint)Draw2D.DrawGPSpoint [Draw2D.Startposforareacalc];
                        double distance = JHGPS.distance (lat, lon, val.latitude, val.longitude);
                        double startdistance = equipsize * 2;
                        double returndistance = equipsize * 1.2;

                        // Records the first distance beyond twice the equipment size. This arms
                        // the return check, so being near the start at the beginning does not end
                        // the capture at once.
                        if (distance > startdistance && distancetostartareacalc == 0 )
                        {
                            distancetostartareacalc = distance;
                            if (Setup.debug > 0 || Setup.tempdebug > 0)
                            {
                                error.writedebug("distancetostartareacalc=" + distancetostartareacalc.ToString());
                                error.writedebug("startdist=" + startdistance);
                                error.writedebug("returndist=" + returndistance);
                            }
                        }
                        if (distancetostartareacalc > startdistance) {
                            
                            // After moving far enough away, coming back within 1.2× the equipment
                            // size closes the loop at the current track index.
                            if (distance < returndistance && Draw2D.Endposforareacalc == 0 && snote.Length < 1) {
                                distancetostartareacalc = distance;
                                Draw2D.Endposforareacalc = Draw2D.DrawGPSarraypos;
                                // The area is computed only if none is set yet. It is stored back
                                // into the selected field and into its entry in allfields when a
                                // field is selected, i.e. when the index is not -1.
                                if (Draw2D.AcresinArea < 1) {
                                    Draw2D.AcresinArea = JHGPS.areacalc ();
                                    if (equipment.selfieldindex != -1) {
                                        equipment.selfield.area = Draw2D.AcresinArea;
                                        equipment.allfields [equipment.selfieldindex] = equipment.selfield;
                                    }
                                    snote = "OUTSIDE-AUTO" + Draw2D.AcresinArea.ToString ("0.00", CultureInfo.InvariantCulture);
                                } else {
                                    if (Setup.debug > 0 || Setup.tempdebug > 0) {
                                        error.writedebug ("Auto calc area not finalized. Draw2D.AcresinAreas was set to: " + Draw2D.AcresinArea.ToString ());
                                    }
                                }
                                DisplayAcres ();
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region ABpointaction
        // Make a new AB using points A and B
        // called from map and toolstrip
        public void ABpointaction(double lat, double lon, string snote, string lastKey)
        {
            bool change_AB = true;

            // Setting B while a B already exists asks first. Any answer other than Yes or OK
            // leaves the current line unchanged.
            if (snote == "pointB" && Draw2D.AB_pointBLat != 0)
            {
                DialogResult res = DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), "Change current AB-line?", "",
                                                                       "", Setup.Getrmstring("Yes", "Yes"), Setup.Getrmstring("No", "No"), MessageBoxIcon.Question);
                if (res == DialogResult.Yes || res == DialogResult.OK)
                {
                    change_AB = true;
                }
                else
                    change_AB = false;
            }
            if (change_AB)
            {
                //mark the shape as an A, B or C
                shape.shapepoint pt = new shape.shapepoint(0, 0);
                // Every A, B or C mark becomes a numbered map shape that points at the current
                // track index.
                Draw2D.lastNotenumber++;
                pt.Ident = Draw2D.lastNotenumber.ToString();
                pt.dlat = lat;
                pt.dlon = lon;
                pt.imagename = snote;
                pt.arrayref = Draw2D.DrawGPSarraypos;
                if (snote == "pointA") pt.Info = "A";
                if (snote == "pointB") pt.Info = "B";
                if (snote == "pointC") pt.Info = "C";
                shape.addshapepoint(pt, false, false);
                if (snote == "pointA")
                {
                    // A new A starts a fresh line: B, C and the name are cleared and the autosteer
                    // line lock is released.
                    Draw2D.AB_pointALat = lat;
                    Draw2D.AB_pointALon = lon;
                    Draw2D.AB_pointBLat = 0;
                    Draw2D.AB_pointBLon = 0;
                    Draw2D.AB_pointCLat = 0;
                    Draw2D.AB_pointCLon = 0;
                    Draw2D.AB_pointName = "";
					
                    System.Diagnostics.Debug.WriteLine("point A lat=" + lat + " lon=" + lon);
                    autosteer.LockedABLine = -1;


                    //4.3.7 Add Bluetooth integration for Lib-Brain+
                    if (Setup.appname == "HeliGPS")
                    {
                        // For the listed Lib-Brain devices a "$SET,A*" sentence with its checksum
                        // is sent when the Bluetooth equipment link is connected.
                        if (equipment.selequip.deviceWrite == (byte)device.LIBBRAINPLUS || equipment.selequip.deviceWrite == (byte)device.LIBBRAINFINDER)
                        {
                            // Notify Lib-Brain+
                            if (BTS.EquipmentIsConnected())
                            {
                                string sABHdr = "$SET,A*";
                                sABHdr += NMEASentence.GetChecksum(sABHdr);
                                BTS.EquipmentBT.SendMessage(sABHdr);
                            }
                        }
                    }
                    //end 4.3.7

                }
                if (snote == "pointB")
                {
                    int arraypos = -1;
                    // A B identical to A is not stored, but the navigation updates below still
                    // run, and arraypos stays -1.
                    if (Draw2D.AB_pointALat != lat || Draw2D.AB_pointALon != lon)
                    {
                        if (change_AB)
                        {
                            Draw2D.AB_pointBLat = lat;
                            Draw2D.AB_pointBLon = lon;


                            // The new line has no C offset yet. It is appended to ABpoints, and
                            // its index is passed to the note dialog so that a name can be
                            // attached.
                            Draw2D.ABLATLON tpoint = new Draw2D.ABLATLON(Draw2D.AB_pointALat, Draw2D.AB_pointALon,
                                                                         Draw2D.AB_pointBLat, Draw2D.AB_pointBLon, 0.0, 0.0,
                                                                         Draw2D.AB_pointName);
                            tpoint.whicharray = 0;
                            Draw2D.AB_angle = tpoint.angle;
                            Draw2D.ABpoints.Add(tpoint);
                            arraypos = Draw2D.ABpoints.Count - 1;


                            // When autosteer is configured and switched on, mode 2 is requested
                            // unless BTFGPS is already 2 or higher.
                            if (Setup.autosteer == 1 && Setup.AutosteerONOFF == 1)
                            {
                                if (autosteer.BTFGPS < 2)
                                    keyAutoSteer(2);
                            }

                            //4.3.7 Add Bluetooth integration for Lib-Brain+
                            if (Setup.appname == "HeliGPS")
                            {
                                if (equipment.selequip.deviceWrite == (byte)device.LIBBRAINPLUS || equipment.selequip.deviceWrite == (byte)device.LIBBRAINFINDER)
                                {
                                    // Notify Lib-Brain+
                                    if (BTS.EquipmentIsConnected())
                                    {
                                        string sABHdr = "$SET,B*";
                                        sABHdr += NMEASentence.GetChecksum(sABHdr);
                                        BTS.EquipmentBT.SendMessage(sABHdr);

                                        // Each coordinate is multiplied by 10,000,000 and offset
                                        // by 2,100,000,000, so any value between -210 and 210
                                        // stays positive. It is then sent as a hex field padded to
                                        // at least eight digits.
                                        long A1X = (long)(tpoint.AX * 10000000) + 2100000000;
                                        long A1Y = (long)(tpoint.AY * 10000000) + 2100000000;
                                        long A2X = (long)(tpoint.BX * 10000000) + 2100000000;
                                        long A2Y = (long)(tpoint.BY * 10000000) + 2100000000;

                                        sABHdr = "$SETAB," + A1X.ToString("X").PadLeft(8, '0') + "," + A1Y.ToString("X").PadLeft(8, '0') + ","
                                                            + A2X.ToString("X").PadLeft(8, '0') + "," + A2Y.ToString("X").PadLeft(8, '0') + "*";
                                        sABHdr += NMEASentence.GetChecksum(sABHdr);
                                        BTS.EquipmentBT.SendMessage(sABHdr);
                                    }
                                }
                            }
                            //end 4.3.7
                        }
                    }

                    JHGPS.navigationmode = 1;
                    toolStripStatusNAV.Text = "AB";

                    //allow the user to enter a name for the line
                    if (lastKey == "ShiftKey")
                    {
                        frmNote note = new frmNote("pointB", this, JHGPS.currentlat, JHGPS.currentlon, arraypos);
                        note.ShowDialog(this);
                        toolStripStatusNAV.Text = "AB " + Draw2D.AB_pointName;
                    }
                    // Activates the line in the renderer, refreshes its display and pushes it to
                    // the autosteer and Bluetooth outputs.
                    xnactl.ABline(true, -1);
                    DisplayActiveABLine();
                    sendUpdatedABLINE();
                    resize();
                }

                if (snote == "pointC")
                {
                    // C adds an offset to the existing A–B line. It is ignored if it equals A.
                    if (Draw2D.AB_pointALat != lat || Draw2D.AB_pointALon != lon)
                    {
                        Draw2D.AB_pointCLat = lat;
                        Draw2D.AB_pointCLon = lon;
                        Draw2D.ABLATLON tpoint = new Draw2D.ABLATLON(Draw2D.AB_pointALat, Draw2D.AB_pointALon,
                                                                     Draw2D.AB_pointBLat, Draw2D.AB_pointBLon,
                                                                     Draw2D.AB_pointCLat, Draw2D.AB_pointCLon, Draw2D.AB_pointName);
                        Draw2D.AB_angle = tpoint.angle;

                        // Converts degree offsets from the home point into local metres: 69.09 ×
                        // 1609.344 ≈ 111,190 m per degree. Latitude is negated for x and longitude
                        // is scaled by the cosine of the home latitude. For example, 0.001° of
                        // latitude gives x ≈ -111.19.
                        double ax = (69.09 * ((Draw2D.AB_pointALat - xnactl.homelat) * -1609.344));
                        double ay = (69.09 * ((Draw2D.AB_pointALon - xnactl.homelon) * xnactl.coshomelat * 1609.344));
                        double bx = (69.09 * ((Draw2D.AB_pointBLat - xnactl.homelat) * -1609.344));
                        double by = (69.09 * ((Draw2D.AB_pointBLon - xnactl.homelon) * xnactl.coshomelat * 1609.344));
                        double cx = (69.09 * ((Draw2D.AB_pointCLat - xnactl.homelat) * -1609.344));
                        double cy = (69.09 * ((Draw2D.AB_pointCLon - xnactl.homelon) * xnactl.coshomelat * 1609.344));
                        // The perpendicular distance from C to line AB is stored on the new entry.
                        // Arguments are given y before x for each point.
                        tpoint.distance = JHGPS.dist_Point_To_Line(cy, cx, ay, ax, by, bx);

                        if (Draw2D.ABpoints.Count > 0)
                        {
                            Draw2D.ABLATLON AB_point;
                            AB_point = (Draw2D.ABLATLON)Draw2D.ABpoints[0];
                            // The first stored line whose A and B match is replaced by the version
                            // that carries the offset. If none matches, nothing is added, though
                            // navigation is still refreshed.
                            for (int i = 0; i < Draw2D.ABpoints.Count; i++)
                            {
                                AB_point = (Draw2D.ABLATLON)Draw2D.ABpoints[i];
                                if (AB_point.AX == tpoint.AX && AB_point.AY == tpoint.AY &&
                                    AB_point.BX == tpoint.BX && AB_point.BY == tpoint.BY)
                                {
                                    Draw2D.ABpoints[i] = tpoint;
                                    break;
                                }
                            }

                            JHGPS.navigationmode = 1;
                            toolStripStatusNAV.Text = "AB " + tpoint.name;
                            xnactl.ABline(true, -1);
                            DisplayActiveABLine();
                        }
                        resize();
                    }
                }
            }
        }

        /// <summary>
        /// Reapplies the current line to the status bar and renderer. The layout is recalculated
        /// only when the heading bar is hidden.
        /// </summary>
        public void updateABLine()
        {
            toolStripStatusNAV.Text = "AB " + Draw2D.AB_pointName;
            JHGPS.navigationmode = 1;
            xnactl.ABline(true, -1);
            if (!pnlHeadingbar.Visible)
                resize();

            if (Setup.autosteer == 1 && Setup.AutosteerONOFF == 1)
            {
            }
        }

        /// <summary>
        /// Pushes the active line to the outputs: AgIO autosteer through xnactl, and for HeliGPS
        /// the Lib-Brain+ device over Bluetooth.
        /// </summary>
        public void sendUpdatedABLINE()
        {
            if (Setup.Autosteercomport == (int)Autosteerswitch.AGIO)
            {
                xnactl.SendABLineInfo();
            }

            //4.3.7 Add Bluetooth integration for Lib-Brain+
            if (Setup.appname == "HeliGPS")
            {
                // This check tests the Lib-Brain+ bit of deviceWrite, whereas the checks in
                // ABpointaction compare the whole value against two device codes.
                if ((equipment.selequip.deviceWrite & (byte)device.LIBBRAINPLUS) > 0)
                {
                    // Notify Lib-Brain+
                    if (BTS.EquipmentIsConnected())
                    {
                        // Uses the renderer's currently active line, so xnactl.CurrentActiveABLine
                        // must be a valid index into ABXYpoints when this runs. The coordinates
                        // are encoded the same way as in ABpointaction.
                        XNARender.ABXY cline = (XNARender.ABXY)xnactl.ABXYpoints[xnactl.CurrentActiveABLine];
                        long A1X = ((long)(cline.ALAT * 10000000)) + 2100000000;
                        long A1Y = ((long)(cline.ALON * 10000000)) + 2100000000;
                        long A2X = ((long)(cline.BLAT * 10000000)) + 2100000000;
                        long A2Y = ((long)(cline.BLON * 10000000)) + 2100000000;

                        string sABHdr = "$SETAB," + A1X.ToString("X").PadLeft(8, '0') + "," + A1Y.ToString("X").PadLeft(8, '0') + ","
                                            + A2X.ToString("X").PadLeft(8, '0') + "," + A2Y.ToString("X").PadLeft(8, '0') + "*";
                        sABHdr += NMEASentence.GetChecksum(sABHdr);
                        BTS.EquipmentBT.SendMessage(sABHdr);                    }
                }
            }
            //end 4.3.7
        }
        #endregion
        #region Check Logs
        /// <summary>
        /// Enforces the trial limit for the unlicensed key "0" and for "TRANSFER". A start time
        /// earlier than 2003 counts as unset and is replaced by dtime.
        /// </summary>
        private void checkforregisteredkey(DateTime dtime, bool bStoreInFile)
        {
            if (AppLicense.key.Equals("0") && unregstart.Year < 2003)
            {
                unregstart = dtime;
            }
            if (AppLicense.key.Equals("0") || AppLicense.key.Equals("TRANSFER"))
            {
                TimeSpan tunreg = (dtime - unregstart);
                // The trial ends after TrialTime minutes or after 300 × TrialTime track points,
                // e.g. TrialTime 30 means 30 minutes or 9,000 points.
                if (tunreg.TotalMinutes > (Setup.TrialTime) || Draw2D.DrawGPSarraypos > 300 * Setup.TrialTime)
                {
                    if (Setup.simulation)
                    {
                        // Simulation gets a grace period of up to twice the trial time before the
                        // shutdown below runs.
                        if (tunreg.TotalMinutes < (Setup.TrialTime * 2)) return;
                    }
                    else timersim.Enabled = false;
                    error.log("unregdiff=" + tunreg.TotalMinutes + " Arraypos=" + Draw2D.DrawGPSarraypos);
                    // When bStoreInFile is set, the log is stopped and saved before disconnecting.
                    if (bStoreInFile)
                    {
                        error.log("Stop(true) from checkforregisteredkey()");
                        stop(true);
                    }
                    this.disconnect();
                    string sMsgTitle = Setup.Getrmstring("reg3", "Program is unregistered");
                    string sInst1 = Setup.Getrmstring("reg1", "Please register your installation.");
                    string sInst2 = Setup.Getrmstring("reg2", "Request a license key from licensing@vendor.example");
                    string sInst3 = Setup.Getrmstring("reg4", "If this is the PC you want to license, please e-mail the Hardware-ID:");
                    string sMsg = "";
                    DotNetPerls.BetterDialog.ShowDialog(sMsgTitle, sMsg, sInst1 + "\r\n\r" + sInst2 + "\r\n\r" + sInst3 + AppLicense.hwid, "", "",
                                                        Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Information);
                    // Clears the track, the rendered data and the note counter. The array position
                    // is set to -1 so the next point starts a new track.
                    Draw2D.DrawGPSpoint.Clear();
                    xnactl.clear(true, false);
                    Draw2D.lastNotenumber = 0;
                    Draw2D.DrawGPSarraypos = -1;
                    Draw2D.initnavbar = true;
                    if (Setup.simulation)
                    {
                        startSimulationToolStripMenuItem.Checked = false;
                        timersim.Enabled = false;
                        Setup.simulation = false;
                        Draw2D.siminstructions = false;
                    }
                    if (Setup.navbaralignment > -1) pnlNavbar.Invalidate();
                }
                else
                {
                    toolStripStatusLabel5.Visible = true;	// make the status bar visible in case it is hidden
                    // Shows the trial minutes used so far, rounded to two digits, e.g. 7.6 minutes
                    // shows as "08".
                    toolStripStatusLabel5.Text = tunreg.TotalMinutes.ToString("00");
                }
            }
        }
        #endregion
    }
}
