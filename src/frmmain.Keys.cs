// frmmain part with the keyboard and touch-button actions, the controller/relay/network/weather timers and the Bluetooth link queue.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using InTheHand.Net;
using InTheHand.Net.Bluetooth;
using InTheHand.Net.Sockets;

namespace ZALRERIX.GPS
{
    public partial class frmmain : Form
    {
        // Resolutions the zoom steps through (the res*m methods), smallest grid first.
        static readonly int[] zoomsteps = new int[] { 1, 5, 10, 50, 100, 200, 500 };
        // Resolution before F11 switched to the 200 m overview.
        int gridbeforeF11 = 10;
        // Navigation target switched off by K, restored by the next K.
        double navlinelatoff = 0;
        double navlinelonoff = 0;
        bool view3D = false;
        // Hand-wand points already written to the log by Handwandsave.
        int handwandsaved = 0;
        // Start delay in ms of each queued Bluetooth link.
        Dictionary<btType, int> btDelay = new Dictionary<btType, int>();

        #region keys
        /// <summary>
        /// The form's KeyDown (KeyPreview): each key does what the touch button of the same name does.
        /// Keys typed into an editable text box of the window are left to it.
        /// </summary>
        public void GPS_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender == this && ActiveControl is TextBoxBase && !((TextBoxBase)ActiveControl).ReadOnly) return;
            string lastKey = e.Shift ? "ShiftKey" : "";
            bool handled = true;
            switch (e.KeyCode)
            {
                case Keys.A: ABpointaction(JHGPS.currentlat, JHGPS.currentlon, "pointA", ""); break;
                case Keys.B: ABpointaction(JHGPS.currentlat, JHGPS.currentlon, "pointB", lastKey); break;
                case Keys.C: btntouchC_Click(sender, EventArgs.Empty); break;
                case Keys.D: key2D3D(); break;
                case Keys.F2: keyF2(); break;
                case Keys.F3: keyF3(); break;
                case Keys.F4: keyF4(); break;
                case Keys.F5: bNote("note1", lastKey); break;
                case Keys.F6: bNote("note2", lastKey); break;
                case Keys.F7: keyF7(); break;
                case Keys.F8: keyF8(); break;
                case Keys.F9: keyAB(1); break;
                case Keys.F10: keyAB(2); break;
                case Keys.F11: keyF11(); break;
                case Keys.K: keyK(); break;
                case Keys.M: btntouchNextAB_Click(sender, EventArgs.Empty); break;
                case Keys.N: keyN(); break;
                case Keys.Q: keycolor(1, lastKey); break;
                case Keys.W: keycolor(2, lastKey); break;
                case Keys.E: keycolor(3, lastKey); break;
                case Keys.R: keyR(lastKey); break;
                case Keys.S: btntouchAutosteer_Click(sender, EventArgs.Empty); break;
                case Keys.T: keyT(); break;
                case Keys.X: SwitchNavMode(); break;
                case Keys.Space: keySpace(); break;
                case Keys.Add: zoomin(); break;
                case Keys.Subtract: zoomout(); break;
                case Keys.Left: keyNudgeL(); break;
                case Keys.Right: keyNudgeR(); break;
                default: handled = false; break;
            }
            if (handled) e.Handled = true;
        }

        // The keys of the setup dialog's EK-45 key lists (Keyboard tab), in their order.
        static readonly Keys[] keypadkeys = new Keys[] { Keys.None, Keys.A, Keys.B, Keys.C, Keys.F2, Keys.F3, Keys.F5 | Keys.Shift,
            Keys.F7, Keys.F11, Keys.K, Keys.N, Keys.Q, Keys.R, Keys.T, Keys.W, Keys.X, Keys.Space, Keys.D, Keys.Add,
            Keys.Subtract, Keys.Left, Keys.Right, Keys.M, Keys.S };

        /// <summary>
        /// An EK-45 keypad key, already mapped by Setup.Key1..10 to the position of its key in the
        /// Keyboard tab list; it does what that key does. Key 0 (100) has none.
        /// </summary>
        public void GPS_Keyboard(int keyselected)
        {
            if (keyselected > 0 && keyselected < keypadkeys.Length)
                GPS_KeyDown(null, new KeyEventArgs(keypadkeys[keyselected]));
        }

        /// <summary>The status-bar ON/OFF toggle: the same as F2.</summary>
        private void toolStripStatusONOFF_Click(object sender, EventArgs e)
        {
            keyF2();
        }

        /// <summary>F2: equipment ON/OFF from the status bar (device "none"): all sections on or off.</summary>
        public void keyF2()
        {
            if (toolStripStatusONOFF.Text == Setup.Getrmstring("ON", "ON"))
            {
                equipment.PanelBoom18 = 0;
                equipment.PanelBoom28 = 0;
                toolStripStatusONOFF.Text = Setup.Getrmstring("OFF", "OFF");
                btntouchF2.Image = imageListIcon.Images[38];
            }
            else
            {
                equipment.PanelBoom18 = 255;
                equipment.PanelBoom28 = 255;
                toolStripStatusONOFF.Text = Setup.Getrmstring("ON", "ON");
                btntouchF2.Image = imageListIcon.Images[37];
            }
            pnBooms.Invalidate();
        }

        /// <summary>F3: moves the active AB line sideways so that it runs through the current position.</summary>
        public void keyF3()
        {
            if (Draw2D.AB_pointBLat == 0 || JHGPS.currentlat == 0) return;
            shiftABline(-abdistance(JHGPS.currentlat, JHGPS.currentlon));
        }

        /// <summary>F4: starts the strip-till counter at the current position, or stops it.</summary>
        public void keyF4()
        {
            if (Setup.StripTillEnabled == 0)
            {
                Setup.StripTillEnabled = 1;
                Setup.StripTillCheck = 1;
                AddStriptillNote(1);
            }
            else
                Setup.StripTillEnabled = 0;
        }

        /// <summary>F7: area calculation starts at the current track point.</summary>
        public void keyF7()
        {
            Draw2D.Startposforareacalc = Draw2D.DrawGPSarraypos;
            Draw2D.Endposforareacalc = 0;
            Draw2D.AcresinArea = 0;
            DisplayAcres();
        }

        /// <summary>F8: area calculation ends at the current track point and the area is shown.</summary>
        public void keyF8()
        {
            if (Draw2D.Startposforareacalc < 0 || Draw2D.DrawGPSarraypos <= Draw2D.Startposforareacalc) return;
            Draw2D.Endposforareacalc = Draw2D.DrawGPSarraypos;
            Draw2D.AcresinArea = JHGPS.areacalc();
            DisplayAcres();
        }

        /// <summary>F11: switches between the 200 m overview and the resolution used before.</summary>
        public void keyF11()
        {
            if (Draw2D.gridmeter != 200)
            {
                gridbeforeF11 = Draw2D.gridmeter;
                setresolution(200);
            }
            else
                setresolution(gridbeforeF11);
            btntouchF11.Image = imageListIcon.Images[Draw2D.gridmeter != 200 ? 27 : 28];
        }

        /// <summary>K: navigation to the target point (Navigate to) off, and on again with the same target.</summary>
        public void keyK()
        {
            if (Setup.NAVLineLat != 0 || Setup.NAVLineLon != 0)
            {
                navlinelatoff = Setup.NAVLineLat;
                navlinelonoff = Setup.NAVLineLon;
                Setup.NAVLineLat = 0;
                Setup.NAVLineLon = 0;
            }
            else
            {
                Setup.NAVLineLat = navlinelatoff;
                Setup.NAVLineLon = navlinelonoff;
            }
            xnactl.Invalidate();
        }

        /// <summary>N: night mode on/off.</summary>
        public void keyN()
        {
            Setup.Nightmode = Setup.Nightmode == 1 ? 0 : 1;
            resize();
            Invalidate(true);
        }

        /// <summary>R: colour 4 (with Shift colour 8) for the coverage and its area counter.</summary>
        public void keyR(string lastKey)
        {
            keycolor(4, lastKey);
        }

        /// <summary>Q, W, E, R select colours 1-4 (area counters Q, W, E, R); with Shift 5-8 (SQ..SR).</summary>
        public void keycolor(int color, string lastKey)
        {
            if (lastKey == "ShiftKey") color += 4;
            Setup.lastcolor = color;
            toolStripStatusColor.BackColor = Draw2D.setdrawcolor(color);
            toolStripStatusColor.Text = color.ToString();
            toolStripStatusColor.Visible = true;
        }

        /// <summary>T: the autosteer configuration window.</summary>
        public void keyT()
        {
            frmAutoTesting frm = new frmAutoTesting(this);
            frm.Show(this);
        }

        /// <summary>
        /// A new AB line through the current position in a fixed direction: 1 E-W (F9), 2 N-S (F10),
        /// 3 NE 45° (AB45), 4 NW 135° (AB135), made through the same A and B path as the A and B keys.
        /// </summary>
        public void keyAB(int direction)
        {
            if (JHGPS.currentlat == 0 && JHGPS.currentlon == 0) return;
            string compass = "0";
            string name = "N-S";
            if (direction == 1) { compass = "90"; name = "E-W"; }
            if (direction == 3) { compass = "45"; name = "NE"; }
            if (direction == 4) { compass = "135"; name = "NW"; }
            double latb = 0;
            double lonb = 0;
            JHGPS.getLatLonbyangle(1500, JHGPS.ConvertFromTXTCompasstoFGPS(compass), JHGPS.currentlat, JHGPS.currentlon, ref latb, ref lonb);
            ABpointaction(JHGPS.currentlat, JHGPS.currentlon, "pointA", "");
            Draw2D.AB_pointName = name;
            ABpointaction(latb, lonb, "pointB", "");
        }

        /// <summary>2D/3D: tilts the map view or puts it back flat.</summary>
        public void key2D3D()
        {
            view3D = !view3D;
            xnactl.MoveCamera(0f, 0f, 0f, (float)Draw2D.rotationangle, view3D ? 45f : 0f);
            btntouch2D3D.Text = view3D ? "2D" : "3D";
        }

        public void keyNudgeL()
        {
            shiftABline(-Setup.Nudgedistance);
        }

        public void keyNudgeR()
        {
            shiftABline(Setup.Nudgedistance);
        }

        /// <summary>
        /// Space: auto-boom on/off. On, the Kit-108 relay box (serial write device) is polled and
        /// switched by timerAUTOBOOM; off, its relays are switched off.
        /// </summary>
        public void keySpace()
        {
            equipment.autoboomengaged = !equipment.autoboomengaged;
            btntouchspace.BackColor = equipment.autoboomengaged ? Color.LightGreen : SystemColors.Control;
            if (equipment.selequip.deviceWrite == 2 && serialPortSEND1 != null && serialPortSEND1.IsOpen)
            {
                timerAUTOBOOM.Enabled = equipment.autoboomengaged;
                if (!equipment.autoboomengaged)
                {
                    try
                    {
                        serialPortSEND1.Write("R00\r\n");
                    }
                    catch (Exception ex)
                    {
                        error.log("keySpace R00 " + ex.Message);
                    }
                    lastsendstr = "";
                }
            }
            if (!equipment.autoboomengaged && equipment.selequip.deviceWrite == 3 && BTS.EquipmentWriteIsConnected())
                BTS.EquipmentWriteBT.SendMessage("R00");
        }

        /// <summary>
        /// Autosteer state: 0 off, 1 on, 2 on with an AB line, 3 ready (disengaged), 4 engaged. The state
        /// goes to the autosteer over Bluetooth ($BTFGPS) or the serial autosteer port ($ASENG).
        /// </summary>
        public void keyAutoSteer(int mode)
        {
            autosteer.BTFGPS = mode;
            string[] texts = new string[] { "Autosteer OFF", "Autosteer ON", "Autosteer AB", "Autosteer READY", "Autosteer ENGAGED" };
            toolStripStatusAutoSteer.Visible = true;
            if (mode >= 0 && mode < texts.Length) toolStripStatusAutoSteer.Text = texts[mode];
            toolStripStatusAutoSteer.ForeColor = mode == 4 ? Color.Green : (mode == 0 ? Color.Gray : Color.Black);
            try
            {
                if (BTS.AutoSteerIsConnected())
                    BTS.AutosteerBT.SendMessage("$BTFGPS," + mode.ToString());
                else if (serialPortAutosteer != null && serialPortAutosteer.IsOpen)
                    serialPortAutosteer.Write(autosteer.SendEngage(mode == 4 ? 1 : 0));
            }
            catch (Exception ex)
            {
                error.log("keyAutoSteer(" + mode + ") " + ex.Message);
            }
        }

        /// <summary>One step to a finer resolution (smaller grid).</summary>
        public void zoomin()
        {
            for (int i = zoomsteps.Length - 1; i >= 0; i--)
            {
                if (zoomsteps[i] < Draw2D.gridmeter)
                {
                    setresolution(zoomsteps[i]);
                    return;
                }
            }
        }

        /// <summary>One step to a coarser resolution (larger grid).</summary>
        public void zoomout()
        {
            for (int i = 0; i < zoomsteps.Length; i++)
            {
                if (zoomsteps[i] > Draw2D.gridmeter)
                {
                    setresolution(zoomsteps[i]);
                    return;
                }
            }
        }

        public void setresolution(int meter)
        {
            switch (meter)
            {
                case 1: res1m(0); break;
                case 5: res5m(0); break;
                case 10: res10m(0); break;
                case 50: res50m(0); break;
                case 100: res100m(0); break;
                case 200: res200m(0); break;
                case 500: res500m(0); break;
            }
        }

        /// <summary>X (and C outside HeliGPS): guidance along the AB line or along the last pass (contour).</summary>
        public void SwitchNavMode()
        {
            if (JHGPS.navigationmode == 0 && Draw2D.AB_pointBLat != 0)
            {
                updateABLine();
            }
            else
            {
                JHGPS.navigationmode = 0;
                toolStripStatusNAV.Text = Setup.Getrmstring("Contour", "Contour");
                xnactl.ABline(false, -1);
                resize();
            }
        }

        /// <summary>
        /// A note at the current position: with Shift the note window opens for a text, otherwise the
        /// note mark (note1, note2) is placed and goes into the log with the next point.
        /// </summary>
        public void bNote(string note, string lastKey)
        {
            if (lastKey == "ShiftKey")
            {
                frmNote fmnote = new frmNote(note, this, JHGPS.currentlat, JHGPS.currentlon, -1);
                fmnote.ShowDialog(this);
                return;
            }
            shape.shapepoint pt = new shape.shapepoint(0, 0);
            Draw2D.lastNotenumber++;
            pt.Ident = Draw2D.lastNotenumber.ToString();
            pt.dlat = JHGPS.currentlat;
            pt.dlon = JHGPS.currentlon;
            pt.imagename = note;
            pt.Info = "";
            pt.arrayref = Draw2D.DrawGPSarraypos;
            shape.addshapepoint(pt, false, false);
            snote = note;
            refreshscreen();
        }

        /// <summary>
        /// Flags a new strip (strip till): a "note3" mark carrying the strip number at the current
        /// position, which becomes the position the next strip is measured from.
        /// </summary>
        public void AddStriptillNote(byte iEquip)
        {
            if (iEquip == 0 || Setup.StripTillEnabled == 0) return;
            shape.shapepoint pt = new shape.shapepoint(0, 0);
            Draw2D.lastNotenumber++;
            pt.Ident = Draw2D.lastNotenumber.ToString();
            pt.dlat = JHGPS.currentlat;
            pt.dlon = JHGPS.currentlon;
            pt.imagename = "note3";
            pt.Info = Setup.StripTillCounter.ToString();
            pt.arrayref = Draw2D.DrawGPSarraypos;
            shape.addshapepoint(pt, false, false);
            Setup.StripTillLat = JHGPS.currentlat;
            Setup.StripTillLon = JHGPS.currentlon;
            Setup.StripTillCounter++;
        }

        /// <summary>Measure tool: the area of the points collected on the map (shape.latlon) is shown on the map.</summary>
        public void ClosePolygon()
        {
            double acres = JHGPS.areacalcgen(CollectedPolygonList);
            string text;
            if (Setup.area == "acre")
                text = acres.ToString("0.00") + " ac";
            else
                text = (acres / 2.4710538).ToString("0.00") + " ha";
            xnactl.Msg1 = Setup.Getrmstring("Area", "Area") + ": " + text;
            xnactl.DisplayMsg1 = true;
            xnactl.Invalidate();
        }

        /// <summary>
        /// Writes the hand-wanded coverage not yet saved into the log, as its own "Hand-Wand"
        /// equipment; the equipment line of the recording follows so the next points stay with it.
        /// While recording it goes into the live log, otherwise it is appended to the log file read.
        /// </summary>
        public void Handwandsave()
        {
            // clear() empties DrawHandWand: the count starts again.
            if (handwandsaved > Draw2D.DrawHandWand.Count) handwandsaved = 0;
            if (handwandsaved == Draw2D.DrawHandWand.Count) return;
            if (!bLogToFile && !(Draw2D.sLogFile.EndsWith(".log") && File.Exists(Draw2D.sLogFile))) return;
            gpspoint first = (gpspoint)Draw2D.DrawHandWand[handwandsaved];
            equipmentstruc hwequip = new equipmentstruc("Hand-Wand" + first.equipsize.ToString(), first.equipsize, first.equipsize, "Hand-wanding", 1, 1, 1, 1, 1, 1, 1, 1, 1, 1);
            hwequip.nobooms = 0;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(equipment.getequipmentline("EQUIPMENT2:", hwequip) + "\r\n");
            dodilutiontext = true;
            doboomtext = true;
            dogpstext = true;
            dovaltext = true;
            dolinetext = true;
            gpspoint last = first;
            for (int i = handwandsaved; i < Draw2D.DrawHandWand.Count; i++)
            {
                gpspoint p = (gpspoint)Draw2D.DrawHandWand[i];
                sb.Append(logline(p, last));
                last = p;
            }
            sb.Append(equipment.getequipmentline("EQUIPMENT2:", equipment.selequip) + "\r\n");
            dodilutiontext = true;
            doboomtext = true;
            dogpstext = true;
            dovaltext = true;
            dolinetext = true;
            if (bLogToFile)
                JHGPS.gpsdatastring.Append(sb.ToString());
            else
                File.AppendAllText(Draw2D.sLogFile, sb.ToString());
            handwandsaved = Draw2D.DrawHandWand.Count;
        }

        /// <summary>Redraws the map; with reread the current log is read again (e.g. for new yield colours).</summary>
        public void reloadmap(bool reread)
        {
            if (reread && File.Exists(Draw2D.sLogFile))
            {
                Draw2D.DrawGPSpoint.Clear();
                Draw2D.DrawGPSScreenONpoint.Clear();
                Draw2D.DrawGPSScreenONpointLAT = 0;
                Draw2D.DrawGPSarraypos = -1;
                Draw2D.lastNotenumber = 0;
                Draw2D.ONCounter = 0;
                readposdata(Draw2D.sLogFile, 0);
            }
            LoadMap(0);
            xnactl.Invalidate();
        }

        /// <summary>
        /// Index of the next point after arraystart where the equipment turns off and stays off for
        /// more than breaktime minutes (any turn-off for 0); the last point when there is none.
        /// </summary>
        public int getNextStop(int arraystart, int breaktime)
        {
            int last = Draw2D.DrawGPSpoint.Count - 1;
            gpspoint tpoint = (gpspoint)Draw2D.DrawGPSpoint[arraystart];
            for (int i = arraystart + 1; i <= last; i++)
            {
                gpspoint point = (gpspoint)Draw2D.DrawGPSpoint[i];
                if (point.equiponoff == 0 && tpoint.equiponoff == 1)
                {
                    if (breaktime == 0) return i;
                    // The break lasts until the equipment is on again, or to the end of the track.
                    DateTime restart = ((gpspoint)Draw2D.DrawGPSpoint[last]).datetime;
                    for (int j = i + 1; j <= last; j++)
                    {
                        gpspoint p = (gpspoint)Draw2D.DrawGPSpoint[j];
                        if (p.equiponoff == 1)
                        {
                            restart = p.datetime;
                            break;
                        }
                    }
                    if ((restart - point.datetime).TotalMinutes > breaktime) return i;
                }
                tpoint = point;
            }
            return last;
        }

        /// <summary>
        /// Index of the last stop before arraystart (searching backwards) whose following break
        /// lasts more than breaktime minutes (any stop for 0); 0 when there is none.
        /// </summary>
        public int getPrevStop(int arraystart, int breaktime)
        {
            // The break after a stop ends at the first point that is on again.
            DateTime restart = ((gpspoint)Draw2D.DrawGPSpoint[arraystart]).datetime;
            for (int i = arraystart; i > 0; i--)
            {
                gpspoint point = (gpspoint)Draw2D.DrawGPSpoint[i];
                gpspoint before = (gpspoint)Draw2D.DrawGPSpoint[i - 1];
                if (point.equiponoff == 1)
                    restart = point.datetime;
                if (point.equiponoff == 0 && before.equiponoff == 1 && i < arraystart)
                {
                    if (breaktime == 0 || (restart - point.datetime).TotalMinutes > breaktime) return i;
                }
            }
            return 0;
        }

        /// <summary>An error text from the autosteer bridge, shown on the map.</summary>
        public void DisplayErrorMsg(string msg)
        {
            error.log("DisplayErrorMsg " + msg);
            xnactl.Msg1 = msg.Trim();
            xnactl.DisplayMsg1 = true;
            xnactl.Invalidate();
        }

        /// <summary>
        /// Status of the JD ATU bridge: $ASTATUS,20 means steering engaged, $ASTATUS,0 disengaged;
        /// a change of the autosteer state goes through keyAutoSteer.
        /// </summary>
        public void ProceedATUStatus(string data)
        {
            int i = data.IndexOf("$ASTATUS,");
            if (i < 0) return;
            string[] words = data.Substring(i).Trim().Split(',', '*');
            int status;
            if (words.Length < 2 || !int.TryParse(words[1], out status)) return;
            if (status == 20 && autosteer.BTFGPS == 3) keyAutoSteer(4);
            if (status == 0 && autosteer.BTFGPS == 4) keyAutoSteer(3);
        }

        /// <summary>Moves the active AB line (and its entry in ABpoints) by metres to the right of A->B (negative: left).</summary>
        public void shiftABline(double metres)
        {
            if (Draw2D.AB_pointBLat == 0 || metres == 0) return;
            // East/north metres of B from A, as abdistance measures them.
            double m = 111189.57696;
            double c = Math.Cos(Draw2D.AB_pointALat / 57.295779513) * m;
            double de = (Draw2D.AB_pointBLon - Draw2D.AB_pointALon) * c;
            double dn = (Draw2D.AB_pointBLat - Draw2D.AB_pointALat) * m;
            double len = Math.Sqrt(de * de + dn * dn);
            if (len == 0) return;
            double dlat = -de / len * metres / m;
            double dlon = dn / len * metres / c;
            for (int i = 0; i < Draw2D.ABpoints.Count; i++)
            {
                Draw2D.ABLATLON l = (Draw2D.ABLATLON)Draw2D.ABpoints[i];
                if (l.AX == Draw2D.AB_pointALat && l.AY == Draw2D.AB_pointALon && l.BX == Draw2D.AB_pointBLat && l.BY == Draw2D.AB_pointBLon)
                {
                    l.AX += dlat;
                    l.AY += dlon;
                    l.BX += dlat;
                    l.BY += dlon;
                    if (l.CX != 0)
                    {
                        l.CX += dlat;
                        l.CY += dlon;
                    }
                }
            }
            Draw2D.AB_pointALat += dlat;
            Draw2D.AB_pointALon += dlon;
            Draw2D.AB_pointBLat += dlat;
            Draw2D.AB_pointBLon += dlon;
            if (Draw2D.AB_pointCLat != 0)
            {
                Draw2D.AB_pointCLat += dlat;
                Draw2D.AB_pointCLon += dlon;
            }
            xnactl.ABline(true, -1);
            sendUpdatedABLINE();
        }

        /// <summary>Makes the previous AB line of the list the active line, as btntouchNextAB_Click the next.</summary>
        public void keyPrevABLine()
        {
            int n = xnactl.ABXYpoints.Count;
            if (n == 0) return;
            int active = (xnactl.CurrentActiveABLine + n - 1) % n;
            XNARender.ABXY ab = (XNARender.ABXY)xnactl.ABXYpoints[active];
            Draw2D.AB_pointALat = ab.ALAT;
            Draw2D.AB_pointALon = ab.ALON;
            Draw2D.AB_pointBLat = ab.BLAT;
            Draw2D.AB_pointBLon = ab.BLON;
            if (active < Draw2D.ABpoints.Count)
                Draw2D.AB_pointName = ((Draw2D.ABLATLON)Draw2D.ABpoints[active]).name;
            xnactl.ABline(true, active);
            if (Setup.headingbaralignment > 0) DisplayActiveABLine();
            sendUpdatedABLINE();
        }
        #endregion

        #region touch buttons
        // One button for both: its picture shows stop while a session runs (resize), and the toolbar's are hidden.
        public void btntouchStart_Click(object sender, EventArgs e) { if (Started) tbStop1_Click(sender, e); else tbStart1_Click(sender, e); }
        public void btntouchStop_Click(object sender, EventArgs e) { tbStop1_Click(sender, e); }
        public void btntouchF2_Click(object sender, EventArgs e) { keyF2(); }
        public void btntouchF4_Click(object sender, EventArgs e) { keyF4(); }
        public void btntouchF5_Click(object sender, EventArgs e) { bNote("note1", ""); }
        public void btntouchF6_Click(object sender, EventArgs e) { bNote("note2", ""); }
        public void btntouchF7_Click(object sender, EventArgs e) { keyF7(); }
        public void btntouchF8_Click(object sender, EventArgs e) { keyF8(); }
        public void btntouchF9_Click(object sender, EventArgs e) { keyAB(1); }
        public void btntouchE_Click(object sender, EventArgs e) { keycolor(3, ""); }
        public void btntouchN_Click(object sender, EventArgs e) { keyN(); }
        public void btntouchQ_Click(object sender, EventArgs e) { keycolor(1, ""); }
        public void btntouchT_Click(object sender, EventArgs e) { keyT(); }
        public void btntouchW_Click(object sender, EventArgs e) { keycolor(2, ""); }
        public void btntouchAB45_Click(object sender, EventArgs e) { keyAB(3); }
        public void btntouchAB135_Click(object sender, EventArgs e) { keyAB(4); }
        public void btntouchNextABLine_Click(object sender, EventArgs e) { btntouchNextAB_Click(sender, e); }
        public void btntouchPrevABLine_Click(object sender, EventArgs e) { keyPrevABLine(); }

        public void btntouchMaxScreen_Click(object sender, EventArgs e)
        {
            WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            resize();
        }
        #endregion

        #region timers
        /// <summary>
        /// Controller timer, re-armed by each controller line: for LH5000 it sends the status request;
        /// for Raven and MicroTrak it fires only when their lines stop, and then a warning is shown;
        /// for Bluetooth equipment a lost link is queued again; for AUTO-CALII the speed and rate go out.
        /// </summary>
        public void timerRaven_Tick(object sender, EventArgs e)
        {
            string tag = timerRaven.Tag == null ? "" : timerRaven.Tag.ToString();
            try
            {
                if (tag == "LH5000")
                {
                    if (serialPortCONTROLLER != null && serialPortCONTROLLER.IsOpen)
                    {
                        serialPortCONTROLLER.Write(LH5000.GetLH5000cmd(LH5000.LH5000V4_SERIAL_ACTUAL_IMPLEMENT_STATUS, 0));
                        serialPortCONTROLLERLastRequest = DateTime.Now;
                        LH5000.Ready = false;
                    }
                    return;
                }
                if (tag == "Raven" || tag == "MicroTrak")
                {
                    // Each controller line sets serial2counter to 0. Raven ticks every 10 s, MicroTrak
                    // 0.4-0.8 s after its last line: the warning comes after 10-20 s without a line,
                    // and goes when lines arrive again.
                    bool open = tag == "Raven" ? Raven.MessageBoxOpen : MicroTrak.MessageBoxOpen;
                    if (serial2counter == 0 && open && myfrmWarning != null)
                        myfrmWarning.Close();
                    serial2counter++;
                    int silent = tag == "Raven" ? 2 : 20;
                    if (serial2counter >= silent && !open)
                    {
                        if (tag == "Raven") Raven.MessageBoxOpen = true; else MicroTrak.MessageBoxOpen = true;
                        showWarning(tag + ": " + Setup.Getrmstring("NoControllerData", "no data from the controller!"));
                    }
                    timerRaven.Enabled = true;
                    return;
                }
                if (tag == "Lexion")
                {
                    // The bus is read while no CAN error is recorded; otherwise the adapter is tried again, up to 50 errors.
                    if (Yield.CANerror == 0) Yield.checkCANBus(); else Yield.initPEAK_CAN(4);
                    if (Yield.CANerror != 0)
                    {
                        xnactl.Msg1 = equipment.selequip.name + " " + Setup.Getrmstring("Error", "Error in") + " CAN-bus: " + Yield.CANerror;
                        xnactl.DisplayMsg1 = true;
                    }
                    timerRaven.Enabled = Yield.errorcounter <= 50;
                    return;
                }
                if (tag == "BT/AUTOCALII")
                {
                    string frame = autocal.createAutoCal(JHGPS.pvt_speed, autocal.AutoCalRateRequired);
                    if (BTS.EquipmentIsConnected()) BTS.EquipmentBT.SendMessage(frame);
                    else if (serialPortSEND1 != null && serialPortSEND1.IsOpen) serialPortSEND1.Write(frame);
                    return;
                }
                if (tag == "BT" || tag.EndsWith("-BT"))
                {
                    if (!BTS.EquipmentIsConnected())
                    {
                        xnactl.DisplayMsg2 = true;
                        QueueConnection(btType.Equipment, 5000);
                    }
                    return;
                }
                if (tag.IndexOf("EK") > -1)
                {
                    // UpdateEquipData re-arms the timer with every message, so a tick means silence.
                    xnactl.DisplayMsg2 = true;
                    toolStripStatusAutoSteer.Text = tag + " ?";
                    toolStripStatusAutoSteer.ForeColor = Color.Red;
                    timerRaven.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                error.log("timerRaven_Tick " + tag + " " + ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        // The controller warning window; portCONTROLLER_OnRead closes it when lines arrive again.
        public void showWarning(string text)
        {
            Form frm = new Form();
            frm.Text = Setup.Getrmstring("MsgWarning", "Warning");
            frm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.TopMost = true;
            frm.ShowInTaskbar = false;
            frm.Size = new Size(320, 100);
            Label lbl = new Label();
            lbl.Dock = DockStyle.Fill;
            lbl.TextAlign = ContentAlignment.MiddleCenter;
            lbl.Text = text;
            frm.Controls.Add(lbl);
            frm.FormClosed += delegate
            {
                Raven.MessageBoxOpen = false;
                MicroTrak.MessageBoxOpen = false;
            };
            myfrmWarning = frm;
            frm.Show(this);
        }

        public void timerWeather_Tick(object sender, EventArgs e)
        {
            weatherData();
        }

        /// <summary>Starts one scan of the network folder; backgroundWorker4's completion re-arms the timer.</summary>
        public void timerNetwork_Tick(object sender, EventArgs e)
        {
            timerNetwork.Enabled = false;
            if (Setup.netpath.Length > 0 && !backgroundWorker4.IsBusy)
                backgroundWorker4.RunWorkerAsync();
        }

        /// <summary>
        /// Kit-108 relay box (serial write device): portSEND1_OnRead stops the timer on each reply, so a tick
        /// comes when the box is due again. A queued command goes first; with auto-boom on and the
        /// master input on, a changed section state is sent as a relay frame; otherwise the input is
        /// polled with "I0".
        /// </summary>
        public void timerAUTOBOOM_Tick(object sender, EventArgs e)
        {
            try
            {
                if (serialPortSEND1 == null || !serialPortSEND1.IsOpen) return;
                if (serialPortSEND1tobesend.Length > 0)
                {
                    serialPortSEND1.Write(serialPortSEND1tobesend);
                    serialPortSEND1tobesend = "";
                    return;
                }
                string cmd = "I0\r\n";
                if (equipment.autoboomengaged && equipment.Kit108Input > 0)
                {
                    string frame = equipment.createKit108(new byte[] { equipment.equipmentstatus.boom18, (byte)equipment.equipmentstatus.boom28 }, equipment.selequip.nobooms);
                    if (frame != lastsendstr)
                    {
                        cmd = frame;
                        lastsendstr = frame;
                    }
                }
                serialPortSEND1lastcommand = cmd;
                serialPortSEND1.Write(cmd);
            }
            catch (Exception ex)
            {
                if (ex.Message.IndexOf("write timed out") > -1) serialSEND1Writetimeout = true;
                error.log("timerAUTOBOOM_Tick " + ex.Message);
            }
        }

        /// <summary>Playback of a read log: moves the position on by the speed slider, looping if chosen.</summary>
        public void timer3_Tick(object sender, EventArgs e)
        {
            if (!ShowPlayBack || Draw2D.DrawGPSpoint.Count == 0)
            {
                timer3.Enabled = false;
                return;
            }
            int pos = trackBPos.Value + Math.Max(1, trackBSpeed.Value);
            if (pos >= Draw2D.DrawGPSpoint.Count)
            {
                if (!chkLoop.Checked)
                {
                    timer3.Enabled = false;
                    return;
                }
                pos = 0;
            }
            trackBPos.Maximum = Draw2D.DrawGPSpoint.Count;
            trackBPos.Value = pos;
            gpspoint p = (gpspoint)Draw2D.DrawGPSpoint[pos];
            JHGPS.currentlat = p.latitude;
            JHGPS.currentlon = p.longitude;
            lblArraypos.Text = pos.ToString();
            lblDTime.Text = p.datetime.ToLongTimeString();
            xnactl.Invalidate();
        }

        /// <summary>The playback bar's Play and Pause run and stop the playback timer.</summary>
        private void btnPlay_Click(object sender, EventArgs e)
        {
            timer3.Enabled = true;
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            timer3.Enabled = false;
        }
        #endregion

        #region Bluetooth
        /// <summary>
        /// Queues the Bluetooth link of the given kind to be connected after delay ms. One dispatcher
        /// thread works the queue; a cancelled link or one already queued or connected is left alone.
        /// </summary>
        public void QueueConnection(btType type, int delay)
        {
            btConnection conn = getbtconnection(type);
            lock (ConnQueue)
            {
                if (conn._btCancel || conn._BTStatus == btStatus.Setup || conn._BTStatus == btStatus.Connecting
                    || conn._BTStatus == btStatus.Listening) return;
                conn._BTStatus = btStatus.Setup;
                btDelay[type] = delay;
                ConnQueue.Enqueue(conn);
                if (_dispatcherActive) return;
                _dispatcherActive = true;
            }
            Thread t = new Thread(btDispatcher);
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>Queues the configured Bluetooth links of the equipment, the relay box and the autosteer.</summary>
        public void BluetoothInitialize()
        {
            if (equipment.selequip.UseBT == 1 && equipment.selequip.BTAddress > 0 && !BTS.EquipmentIsConnected())
                QueueConnection(btType.Equipment, 5000);
            if (equipment.selequip.deviceWrite == 3 && equipment.selequip.BTAddressWrite > 0 && !BTS.EquipmentWriteIsConnected())
                QueueConnection(btType.EquipmentWrite, 5000);
            if (Setup.Autosteercomport == -10 && Setup.AutosteerONOFF == 1 && autosteer.BTAddress > 0 && !BTS.AutoSteerIsConnected())
                QueueConnection(btType.AutoSteer, 5000);
        }

        btConnection getbtconnection(btType type)
        {
            switch (type)
            {
                case btType.GPS: if (BTS.GpsBT == null) BTS.GpsBT = new btConnection(type); return BTS.GpsBT;
                case btType.Equipment: if (BTS.EquipmentBT == null) BTS.EquipmentBT = new btConnection(type); return BTS.EquipmentBT;
                case btType.EquipmentWrite: if (BTS.EquipmentWriteBT == null) BTS.EquipmentWriteBT = new btConnection(type); return BTS.EquipmentWriteBT;
                case btType.AutoSteer: if (BTS.AutosteerBT == null) BTS.AutosteerBT = new btConnection(type); return BTS.AutosteerBT;
                default: if (BTS.WeatherBT == null) BTS.WeatherBT = new btConnection(type); return BTS.WeatherBT;
            }
        }

        long btaddress(btType type)
        {
            switch (type)
            {
                case btType.GPS: return Setup.BTGPSAddress;
                case btType.Equipment: return equipment.selequip.BTAddress;
                case btType.EquipmentWrite: return equipment.selequip.BTAddressWrite;
                case btType.AutoSteer: return autosteer.BTAddress;
            }
            return 0;
        }

        // Connects the queued links one after the other; without a Bluetooth radio each stays disconnected.
        public void btDispatcher()
        {
            while (true)
            {
                btConnection conn;
                int delay;
                lock (ConnQueue)
                {
                    if (ConnQueue.Count == 0)
                    {
                        _dispatcherActive = false;
                        return;
                    }
                    conn = ConnQueue.Dequeue();
                    delay = btDelay.ContainsKey(conn._btType) ? btDelay[conn._btType] : 0;
                }
                Thread.Sleep(delay);
                if (conn._btCancel)
                {
                    conn._BTStatus = btStatus.Disconnected;
                    continue;
                }
                long addr = btaddress(conn._btType);
                if (!BluetoothRadio.IsSupported || addr <= 0)
                {
                    error.log("Bluetooth " + conn._btType + ": not connected (no Bluetooth radio or no address)");
                    conn._BTStatus = btStatus.Disconnected;
                    continue;
                }
                try
                {
                    conn._BTStatus = btStatus.Connecting;
                    BluetoothClient client = new BluetoothClient();
                    client.Connect(new BluetoothAddress(addr), BluetoothService.SerialPort);
                    conn._btSok = client;
                    conn._BTStatus = btStatus.Listening;
                    error.log("Bluetooth " + conn._btType + " connected");
                    Thread reader = new Thread(btReader);
                    reader.IsBackground = true;
                    reader.Start(conn);
                }
                catch (Exception ex)
                {
                    error.log("Bluetooth " + conn._btType + " connect failed: " + ex.Message);
                    conn.KillConnection();
                }
            }
        }

        // Reads the lines of a connected link and hands them to the window like the serial ports do.
        public void btReader(object o)
        {
            btConnection conn = (btConnection)o;
            try
            {
                StreamReader sr = new StreamReader(conn._btSok.GetStream(), System.Text.Encoding.ASCII);
                if (conn._btType == btType.Equipment) BeginInvoke(new MethodInvoker(SetRavenTag));
                string line;
                while (conn._btSok != null && (line = sr.ReadLine()) != null)
                {
                    string data = line + "\n";
                    if (conn._btType == btType.GPS) BeginInvoke(new UpdateUIFromThreadDelegate(port_OnRead), data);
                    if (conn._btType == btType.AutoSteer) BeginInvoke(new UpdateUIFromThreadDelegate(AutoSteerRead), data);
                    if (conn._btType == btType.Equipment) BeginInvoke(new UpdateUIFromThreadDelegate(btEquipRead), data);
                }
            }
            catch (Exception ex)
            {
                error.log("Bluetooth " + conn._btType + " read: " + ex.Message);
            }
            conn.KillConnection();
        }

        public void btEquipRead(string data)
        {
            UpdateEquipData(data, equipment.selequip.device);
        }
        #endregion
    }
}
