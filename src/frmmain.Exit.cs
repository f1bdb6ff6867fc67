/*
 * Resets the main form's field session and shuts the program down. clear() zeroes area, distance
 * and time counters, guidance points and the drawing lists in the shared static holders (Draw2D,
 * equipment, JHGPS, network) and refreshes the status and nav-bar display. endapplication() runs
 * the exit sequence: it stops timers, sends closing messages to Bluetooth and serial devices,
 * closes each port and the TCP client, saves the session log as a zip, and writes the AB lines,
 * fields and settings. The error log is closed last so every earlier step can still log. The file
 * also holds the setup and print menu handlers and the weather-port close.
 */
using System;
using System.Threading;
using System.IO;

using System.Diagnostics;
using System.Drawing;
using Microsoft.Win32;
using System.Net.Sockets;
using System.IO.Ports;
using System.Windows.Forms;


using Ionic.Zip;
using System.Timers;

namespace ZALRERIX.GPS
{
    public partial class frmmain : Form
    {
        /// <summary>
        /// Resets the session state kept in shared statics, mostly in place, so drawing and
        /// navigation code that keeps references to these lists sees them emptied. Acreage and
        /// per-equipment counters are zeroed only when Setup.resetcounters is 1. Shape data may be
        /// kept, depending on the user's answer to a dialog.
        /// </summary>
        public void clear()
        { 
            // Playback is turned off before resize() so the layout is computed without the
            // playback controls.
            ShowPlayBack = false;
            resize();
            equipment.Totalduration = TimeSpan.Zero;

            Draw2D.lastNotenumber = 0;
            Draw2D.ONCounter = 0;
            Draw2D.DrawGPSpoint.Clear();
            xnactl.clear(true, false);
            NextFreeNetworkNo = 0;
            xnactl.clearNetdata();
            metadata.MetadataArray.Clear();
            Setup.StripTillCounter = 1;
            Setup.StripTillEnabled = 0;
            toolStripStatusLabel5.Text = "";

            Draw2D.DrawGPSScreenONpoint.Clear();
            Draw2D.DrawGPSScreenONpointLAT = 0.0;
            Draw2D.DrawShapePoints.Clear();
            Draw2D.DrawHandWand.Clear();
            Draw2D.AcresinAreaSET = 0.0;
            Draw2D.TextXYList.Clear();

            

            // -1 is the position value for "no point yet" in the GPS array. The look-ahead and
            // last-closest indexes are reset to match, so nothing refers to points that were just
            // cleared.
            Draw2D.DrawGPSarraypos = -1;
            Draw2D.initnavbar = true;
            JHGPS.dclosestarrayposLookAhead = -1;
            JHGPS.lastdclosestarraypos = -1;
            Draw2D.backgroundloaded = false;
            JHGPS.gpsdatastring.Length = 0;
            // Only when resetcounters is exactly 1 are the acreage totals and the per-equipment
            // AcreCounter and TimeCounter zeroed. For any other value these totals carry over into
            // the next field.
            if (Setup.resetcounters == 1)
            {
                equipment.dAcres = 0;
                equipment.dAcres2 = 0;
                equipment.dAcresQ = 0;
                equipment.dAcresW = 0;
                equipment.dAcresE = 0;
                equipment.dAcresR = 0;
                equipment.dAcresG = 0;
                equipment.dAcresSQ = 0;
                equipment.dAcresSW = 0;
                equipment.dAcresSE = 0;
                equipment.dAcresSR = 0;

                equipment.dAcresV = 0;
                lastacres1 = -1.0;
                lastacres2 = -1.0;
                // Each list element is cast into v, changed, and stored back at the same index. If
                // equipmentstruc is a value type, storing v back is what puts the zeroed counters
                // into the list.
                equipmentstruc v = new equipmentstruc();
             
                for (int i = 0; i < Draw2D.DrawEquipment.Count; i++)
                {
                    v = (equipmentstruc)Draw2D.DrawEquipment[i];
                    v.AcreCounter = 0;                    
                    v.TimeCounter = TimeSpan.Zero;
                    Draw2D.DrawEquipment[i] = v;
                }
                // Every network slot is visited, and slots whose NetEquipment list is null are
                // skipped.
                for (int netno = 0; netno < network.ngps.Length; netno++)
                {
                    if (network.ngps[netno].NetEquipment != null)
                    {
                        for (int i = 0; i < network.ngps[netno].NetEquipment.Count; i++)
                        {
                            v = (equipmentstruc)network.ngps[netno].NetEquipment[i];
                            v.AcreCounter = 0;
                            v.TimeCounter = TimeSpan.Zero;
                            network.ngps[netno].NetEquipment[i] = v;
                            // mNetequip is overwritten on each pass, so after the loop it holds
                            // the zeroed copy of the last item in that slot's list.
                            network.ngps[netno].mNetequip = v;
                        }
                    }
                }
            }

            equipment.dAcresAverage = 0;
            Draw2D.Endposforareacalc = 0;
            // The area-calculation range starts with a -1 start index against a 0 end index, which
            // marks the range as empty.
            Draw2D.Startposforareacalc = -1;
            Draw2D.AcresinArea = 0.00;
            Draw2D.reflat = 0;
            Draw2D.reflon = 0;
            Draw2D.refx=0;
            Draw2D.refy=0;
           
            equipment.distancetravelledON = 0;
            equipment.distancetravelledALL = 0;
            Setup.ShowTravelDist = 0;
          
            equipment.Operationstoparraypos = 0;
            equipment.Operationstartarraypos = 0;
            // DisplayAcres runs after every counter above has been zeroed, so the display shows
            // the reset values. The nav bar fields are rebuilt and the panel is invalidated so it
            // repaints.
            DisplayAcres();
            Draw2D.setnavbarfields();
            pnlNavbar.Invalidate();
           
            DisplayDistance();
            Draw2D.AB_pointBLat = 0.00;
            Draw2D.AB_pointBLon = 0.00;
            Draw2D.AB_pointALat = 0.00;
            Draw2D.AB_pointALon = 0.00;
            Draw2D.ABpoints.Clear();
            autosteer.LockedABLine = -1;
            Draw2D.CD_pointALat = 0.0;
            Draw2D.CD_pointALon = 0.00;
            Draw2D.CD_pointBLon = 0.00;
            DisplaySpeed(0.0, 0.0);
            Draw2D.CD_pointBLat = 0.00;
            Draw2D.CD_pointCLat = 0.00;
            Draw2D.CD_pointCLon = 0.00;
            // The equipment selector is enabled again only while Started is false. A running
            // operation keeps its equipment choice locked.
            if (!Started)
            {
                cmbEquipment1.Enabled = true;
                cmbEquipment1.Visible = true;
                toolStriplblEquip.Visible = true;
            }
            cmbField1.Visible = true;
            toolStripSeparator6.Visible = true;
            equipment.fieldpathname = "";
            equipment.origfieldpathname = "";
            mnuDeleteFile.Enabled = false;
            toolStripStatusLabel4.Text = "";
            // Setup.lastcolor is brought into the range 0 to 199 before the cast to byte. For
            // example, 205 becomes 0, while 150 is passed through unchanged.
            if (Setup.lastcolor > 199)
                Setup.lastcolor = 0;
            Draw2D.setfillcolor((byte)Setup.lastcolor);
            shape.ShapeBackground.Clear();
            // The dialog appears only when shapes are loaded. With no shapes, the shape lists are
            // left untouched apart from ShapeBackground, which was cleared above.
            if (Draw2D.DrawShapes.Count > 0)
            {
                System.Windows.Forms.DialogResult result = DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("ClearShape", "Clear shape/kml data?"), "", "", Setup.Getrmstring("Yes", "Yes"), Setup.Getrmstring("No", "No"), System.Windows.Forms.MessageBoxIcon.None);
                // Both Yes and OK count as consent. Consent empties DrawShapes and clears the map
                // control, including its shape layer.
                if (result == System.Windows.Forms.DialogResult.Yes || result == System.Windows.Forms.DialogResult.OK)
                {
                    Draw2D.DrawShapes.Clear();
                    xnactl.clear(true, true);
                }
                else
                {
                    // Declining reloads the shape layer file from the logs folder and rebuilds the
                    // background. This restores what ShapeBackground.Clear() removed above.
                    shape.ReadShapeLayerfile(Setup.logspath + shape.ShapeLayerFile, false);
                    shape.loadshapebackground();
                }
                xnactl.DrawShapes();
            }
            // Only when networking is on with no recorded error, and the file-check flag is set,
            // are the status icon (image index 9) and the network timer switched on.
            if (Setup.Network == 1 && Setup.NetworkERROR == 0)
            {
                if (network.bCheckNetworkFiles == 1)
                {
                    tbStatusNetwork.Image = imageList1.Images[9];
                    network.DisplaybCheckNetworkFiles = 1;
                    timerNetwork.Enabled = true;
                }
            }

            // A checked split view is unchecked and the layout recomputed, so every clear() leaves
            // the single-view layout.
            if (mnuFileSplit.Checked)
            {
                mnuFileSplit.Checked = false;
                resize();
            }

        }

        /// <summary>
        /// A new setup form is built on each click and given this form. It is shown modally, so the
        /// main form waits until it closes.
        /// </summary>
        private void mnuSetup1_Click(System.Object sender, System.EventArgs e)
        {
             myfrmSetup = new frmsetup(this);
            myfrmSetup.ShowDialog(this);
        }

        /// <summary>
        /// Runs the exit sequence. Most steps sit inside one outer try, and each device close has
        /// its own try, so one failing port does not stop the others. SaveApplicationSettings and
        /// the closing of the error log sit after the outer try, so they still run after an
        /// exception there.
        /// </summary>
        private void endapplication()
        {
            try
            {
                error.log("endapplication()");
                error.closepLOGFile();

                // The network timer is stopped before anything else is torn down, so its ticks
                // cannot run against closing resources.
                if (timerNetwork.Enabled)
                {
                    timerNetwork.Enabled = false;
                    network.DisplaybCheckNetworkFiles = 0;
                }
                if (BTS.AutosteerBT != null)
                {
                    if (BTS.AutoSteerIsConnected())
                    {
                        // The autosteer unit is sent "$BTFGPS,0" and given 100 ms to send it
                        // before the connection is killed.
                        BTS.AutosteerBT.SendMessage("$BTFGPS,0");
                        System.Threading.Thread.Sleep(100);
                        BTS.AutosteerBT.KillConnection();
                    }
                }

                // Only when Setup.comport equals -20 is the TCP client closed and detached. Its
                // position, altitude and quality fields in JHGPS are zeroed with it.
                if (Setup.comport == -20)
                {
                    try
                    {
                        if (tcpipGPS != null && tcpipGPS.Connected)
                        {
                            tcpipGPS.CloseClient();
                            // Removing a handler with a new delegate works because delegates
                            // compare equal when they have the same target and method.
                            tcpipGPS.OnRead -= new EventHandler<TcpIpDataReceivedEventArgs>(this.tcpipGPS_OnRead);
                            tcpipGPS = null;
                            JHGPS.currentlat = 0.0;
                            JHGPS.currentlon = 0.0;
                            JHGPS.pvt_altitude = 0.0f;
                            JHGPS.pvt_gpsquality = 0;
                        }
                    }
                    catch (Exception ex)
                    {
                        error.log("Closing tcpipGPS " + ex.Message + ex.StackTrace);
                    }
                }

                if (BTS.EquipmentBT != null)
                {
                    if (BTS.EquipmentIsConnected())
                    {
                        BTS.EquipmentBT.KillConnection();
                        BTS.EquipmentBT.Cancel();
                    }
                }
                // The write link is sent "R00" first. After 100 ms it is killed only if its status
                // is Listening; in any other state it is left as it is.
                if (BTS.EquipmentWriteBT != null)
                {
                    if (BTS.EquipmentWriteIsConnected())
                    {
                        BTS.EquipmentWriteBT.SendMessage("R00");
                        System.Threading.Thread.Sleep(100);
                        if (BTS.EquipmentWriteBT._BTStatus == btStatus.Listening)
                        {
                            BTS.EquipmentWriteBT.KillConnection();
                            BTS.EquipmentWriteBT.Cancel();
                        }
                    }
                }

                
                try
                {
                    // All processes named HSynch are killed if StartedHSynch is above zero. A
                    // failure, such as a process that has already exited, is logged and shutdown
                    // goes on.
                    if (network.StartedHSynch > 0)
                    {
                        foreach (Process p in Process.GetProcessesByName("HSynch"))
                        {
                            p.Kill();
                        }
                    }
                }
                catch (Exception E2)
                {
                    error.log("Tried to kill Hsynch.exe " + E2.Message);

                }
                
                System.Diagnostics.Debug.WriteLine("endapplication()");
                if (JHGPS.gpsconnected)
                {
                    if (serialPortGPS != null)if (serialPortGPS.IsOpen)
                    {
                        // The string compare must match exactly. Only then is this command written
                        // to the open GPS port before the port is closed further down.
                        if (Setup.device.CompareTo("Novatel Smart-AG") == 0)
                        {
                            this.serialPortGPS.Write("COM COM1 38400 N 8 1 N ON ON" + "\r\n");
                        }
                    }
                }
                // The watchdog, Raven and weather timers are stopped before the ports they might
                // use are closed.
                timerWatchdog.Enabled = false;
                timerRaven.Enabled = false;
                timerWeather.Enabled = false;
                // When deviceWrite is 2, "R00" is written straight to the port unless
                // serialSEND1Writetimeout is set. It is also stored in serialPortSEND1tobesend in
                // both cases, and any exception is swallowed.
                if (equipment.selequip.deviceWrite == 2)
                {
                    if (serialPortSEND1 != null)if (serialPortSEND1.IsOpen)
                        {
                            try
                            {
                                if (!serialSEND1Writetimeout)
                                    serialPortSEND1.Write("R00\r\n");

                                serialPortSEND1tobesend = "R00\r\n";
                            }
                            catch { }
                         }
                }
                timersim.Enabled = false;
                timer1.Enabled = false;
                timer3.Enabled = false;
                timer4.Enabled = false;
                timerGPSlog.Enabled = false;
                Draw2D.redrawing = true;

                if(Setup.debug>0 || Setup.tempdebug>0)error.writedebug("endapplication");

                // This pause gives pending port writes, such as the commands just sent, time to go
                // out before the ports are closed.
                System.Threading.Thread.Sleep(100);

                if (serialPortGPS != null)
                {
                    error.log("endapplication() serialPortGPS != null");
                    if (serialPortGPS.IsOpen)
                    {
                        error.log("endapplication() serialPortGPS.IsOpen");
                        // The input buffer is discarded before Close, so unread bytes are dropped
                        // rather than delivered to the receive handler.
                        serialPortGPS.DiscardInBuffer();
                        try
                        {
                            error.log("endapplication() serialPortGPS.DiscardInBuffer");
                            serialPortGPS.Close();
                            error.log("endapplication() serialPortGPS.Close()");
                            System.Threading.Thread.Sleep(200);
                            error.log("     - close GPS port " + serialPortGPS.PortName);
                            // The handlers are removed after Close and the 200 ms pause, then the
                            // port is disposed. Any exception on this path is logged and shutdown
                            // continues.
                            serialPortGPS.DataReceived -= new SerialDataReceivedEventHandler(this.serialPortGPS_DataReceived);
                            serialPortGPS.ErrorReceived -= new SerialErrorReceivedEventHandler(this.serialPortGPS_Error);
                            serialPortGPS.Dispose();
                        }
                        catch (System.Exception E)
                        {
                            error.log("endapplication() error in serialPortGPS closing!!!" + E.Message + E.StackTrace);
                        }
                    }
                }

                if (serialPortGPSOut != null)
                {
                    try
                    {
                        if (serialPortGPSOut.IsOpen)
                        {
                            error.log("     - close GPSOut port " + serialPortGPSOut.PortName);
                            serialPortGPSOut.Close();
                            serialPortGPSOut.Dispose();
                        }
                    }
                    catch (System.Exception E)
                    {
                        error.log("endapplication() error in serialPortGPSOut closing!!!" + E.Message + E.StackTrace);
                    }
                }
                System.Threading.Thread.Sleep(100);
                // A handle of 0 means no Delcom device is open. The handle is reset to 0 after
                // closing so it is not closed twice.
                if (equipment.hDelcomUSB!=0 )
                {
                    Delcom.DelcomCloseDevice(equipment.hDelcomUSB);
                    equipment.hDelcomUSB = 0;
                }
                if (serialPortKEYBOARD != null)
                {
                    if (serialPortKEYBOARD.IsOpen)
                    {
                        try
                        {
                            serialPortKEYBOARD.Close();
                            System.Threading.Thread.Sleep(100);
                            serialPortKEYBOARD.DataReceived -= new SerialDataReceivedEventHandler(this.serialPortKEYBOARD_DataReceived);
                            serialPortKEYBOARD.ErrorReceived -= new SerialErrorReceivedEventHandler(this.serialPortKEYBOARD_Error);
                            System.Threading.Thread.Sleep(100);
                            serialPortKEYBOARD.Dispose();
                            error.log("     - close serialPortKEYBOARD port " + serialPortKEYBOARD.PortName);
                        }
                        catch (System.Exception E)
                        {
                            error.log("endapplication() error in serialPortKEYBOARD closing!!!" + E.Message + E.StackTrace);
                        }
                    }
                }
                if (serialPortAutosteer != null)
                {
                    if (serialPortAutosteer.IsOpen)
                    {
                        try
                        {
                            serialPortAutosteer.Close();
                            System.Threading.Thread.Sleep(100);
                            serialPortAutosteer.DataReceived -= new SerialDataReceivedEventHandler(this.serialPortAutosteer_DataReceived);
                            serialPortAutosteer.ErrorReceived -= new SerialErrorReceivedEventHandler(this.serialPortAutosteer_Error);
                            System.Threading.Thread.Sleep(100);
                            serialPortAutosteer.Dispose();
                            error.log("     - close serialPortAutosteer port " + serialPortAutosteer.PortName);
                        }
                        catch (System.Exception E)
                        {
                            error.log("endapplication() error in serialPortAutosteer closing!!!" + E.Message + E.StackTrace);
                        }
                    }
                }
                // The weather port is closed here by the same routine other code can call. Its
                // errors are swallowed inside closeWeather.
                closeWeather();
                if (serialPortCONTROLLER != null)
                {
                    error.log("     - serialPortCONTROLLER != null serialPortCONTROLLER port " + serialPortCONTROLLER.PortName);
                    if (serialPortCONTROLLER.IsOpen)
                    {
                        error.log("     - serialPortCONTROLLER.IsOpen serialPortCONTROLLER port " + serialPortCONTROLLER.PortName);

                        try
                        {
                            // Unlike the GPS port, the controller port's handlers are removed
                            // before Close. The pauses on either side give the driver time to
                            // finish.
                            serialPortCONTROLLER.DiscardInBuffer();
                            error.log("     - serialPortCONTROLLER.DiscardInBuffer() serialPortCONTROLLER port " + serialPortCONTROLLER.PortName);
                            System.Threading.Thread.Sleep(200);
                            error.log("     - serialPortCONTROLLER.Close() serialPortCONTROLLER port " + serialPortCONTROLLER.PortName);
                            serialPortCONTROLLER.DataReceived -= new SerialDataReceivedEventHandler(this.serialPortCONTROLLER_DataReceived);
                            serialPortCONTROLLER.ErrorReceived -= new SerialErrorReceivedEventHandler(this.serialPortCONTROLLER_Error);
                            serialPortCONTROLLER.Close();
                            System.Threading.Thread.Sleep(200);
                            serialPortCONTROLLER.Dispose();
                            error.log("     - close serialPortCONTROLLER port " + serialPortCONTROLLER.PortName);
                        }
                        catch (System.Exception E)
                        {
                            error.log("endapplication() error in serialPortCONTROLLER closing!!!" + E.Message + E.StackTrace);
                        }
                    }
                    else
                    {
                        error.log("endapplication serialPortCONTROLLER WAS already closed!");
                    }
                }
                // The "R00" written or queued above should already be sent by now. The port is
                // closed, its handlers removed, and it is disposed after a 200 ms wait.
                if (serialPortSEND1 != null)
                {
                    if (serialPortSEND1.IsOpen)
                    {
                        try
                        {
                            serialPortSEND1.Close();
                            serialPortSEND1.DataReceived -= new SerialDataReceivedEventHandler(this.serialPortSEND1_DataReceived);
                            serialPortSEND1.ErrorReceived -= new SerialErrorReceivedEventHandler(this.serialPortSEND1_Error);
                            error.log("   endapplication  - close serialPortSEND1 port " + serialPortSEND1.PortName);
                            System.Threading.Thread.Sleep(200);
                            serialPortSEND1.Dispose();
                        }
                        catch (System.Exception E)
                        {
                            error.log("endapplication() error in serialPortSEND1 closing!!!" + E.Message + E.StackTrace);
                        }
                    }
                }

                if (serialPortINTERFACE != null)
                {
                    try
                    {
                        if (serialPortINTERFACE.IsOpen)
                        {
                            serialPortINTERFACE.Close();
                            System.Threading.Thread.Sleep(200);
                            serialPortINTERFACE.Dispose();
                            error.log("     - close serialPortINTERFACE port " + serialPortINTERFACE.PortName);
                        }
                    }
                    catch (System.Exception E)
                    {
                        error.log("endapplication() error in serialPortINTERFACE closing!!!" + E.Message + E.StackTrace);
                    }
                }
                // The COM-port log file is closed only if one was opened.
                if (Setup.COMportlogfile != null) Setup.COMportlogfile.Close();

                // The closing log steps run only when bLogToFile is set. A failure in the zip,
                // network or AB steps is logged by the inner catch.
                if (bLogToFile)
                {
                    // Device codes 2 and 20 add a RAVEN controller block to the pending log text,
                    // and 5 and 19 add a MICROTRAK block. Each block is wrapped in CONTROLLER
                    // tags.
                    if (equipment.selequip.device == 2 || equipment.selequip.device == 20)
                    {
                        JHGPS.gpsdatastring.Append("<CONTROLLER>" + "\r\n");
                        JHGPS.gpsdatastring.Append(Raven.CreateControllerDataString("RAVEN",equipment.selequip.name));
                        JHGPS.gpsdatastring.Append("</CONTROLLER>" + "\r\n");
                    }
                    if (equipment.selequip.device == 5 ||  equipment.selequip.device == 19)
                    {
                        JHGPS.gpsdatastring.Append("<CONTROLLER>" + "\r\n");
                        JHGPS.gpsdatastring.Append(MicroTrak.CreateControllerDataString("MICROTRAK", equipment.selequip.name));
                        JHGPS.gpsdatastring.Append("</CONTROLLER>" + "\r\n");
                    }

                    // Pending text is appended to the log file rather than overwriting it. The
                    // buffer is then emptied by setting Length to 0.
                    if (JHGPS.gpsdatastring.Length > 0)
                    {
                        using (StreamWriter sw = new StreamWriter(Draw2D.sLogFile, true)) 
                        {
                               sw.Write(JHGPS.gpsdatastring.ToString());                            
                               JHGPS.gpsdatastring.Length = 0;
                        }
                    }
                    // writeyieldfile runs after the log text is flushed, whether or not there was
                    // any text to write.
                    writeyieldfile();

                    try
                    {
                        // ionic
                        string path = Draw2D.sLogFile;
                        // A log kept in the temp folder gets its zip placed in the logs folder
                        // instead. For example, a temp file "x.log" becomes logspath\x.log here
                        // and logspath\x.logz below.
                        if (Draw2D.sLogFile.IndexOf(Setup.temppath) > -1)
                        {
                            path = Setup.logspath + "\\" + Path.GetFileName(Draw2D.sLogFile);
                        }

                        // The path must contain ".log". If it does not, IndexOf returns -1,
                        // Substring throws, and the catch below logs it, which skips the network
                        // write and the AB file.
                        int pos = path.IndexOf(".log");

                        path = path.Substring(0, pos) + ".logz";
                        using (ZipFile zip = new ZipFile(path))
                        {
                            // UpdateFile adds the log at the archive root, or replaces an entry of
                            // the same name, so reopening an existing .logz updates it instead of
                            // adding a duplicate.
                            zip.UpdateFile(Draw2D.sLogFile, "");
                            zip.Save();
                        }
                        // The network data is written out only when networking is on and
                        // NetworkERROR is 0.
                        if (Setup.Network == 1 && Setup.NetworkERROR == 0)
                        {
                             network.writetoFile(true);
                        }

                        // The AB lines are written last in this try, so an exception in the zip or
                        // network step means no AB file is written.
                        writeABtoFile();
                    }
                    catch (System.Exception E)
                    {
                        error.log(E.ToString() + "\r\n" + E.StackTrace);
                    }
                }
                // The field list is saved only when it has entries, so an empty list leaves the
                // saved fields file as it is.
                if (equipment.allfields.Count > 0) Setup.writefields(equipment.allfields);
                // With Backupprompt set to 1, the backup form is shown modally before the map
                // control is closed.
                if (Setup.Backupprompt == 1)
                {
                    frmBackup pChangegroups = new frmBackup();
                    pChangegroups.ShowDialog(this);
                }
                // The pauses around DoEvents let queued window messages be handled before the map
                // control is closed.
                System.Threading.Thread.Sleep(300);
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(200);
                xnactl.close();
            }
            catch (System.Exception E)
            {
                // Logs any exception not caught by an inner handler. Execution then continues to
                // save settings, so settings are still written after a failed shutdown step.
                error.log("Error in endapplication - " + E.ToString() + "\r\n" + E.StackTrace);
            }

            error.log("SaveApplicationSettings and close program");
            // The true argument is passed on to SaveApplicationSettings as it stands.
            SaveApplicationSettings(true);

            // The error log is closed after the settings save, so messages from that save are
            // still recorded. The debug file is closed only when debug or tempdebug is above zero.
            error.closeerrorlog();
            if(Setup.debug>0 || Setup.tempdebug>0)error.closedebug();
        }

        /// <summary>
        /// Writes nothing and creates no file when there are no AB points. Otherwise the file is
        /// overwritten on each call.
        /// </summary>
        private void writeABtoFile()
        {
            if (Draw2D.ABpoints.Count > 0)
            {
                try
                {
                    // The file name is the log file's name plus "-ab" in the logs folder. For
                    // example, a log "f.log" gives logspath\f.log-ab.
                    using (StreamWriter sw = new StreamWriter(Setup.logspath + "\\" + Path.GetFileName(Draw2D.sLogFile) + "-ab", false))
                    {
                        for (int i = 0; i < Draw2D.ABpoints.Count; i++)
                        {
                            Draw2D.ABLATLON ao = new Draw2D.ABLATLON();

                            ao = (Draw2D.ABLATLON)Draw2D.ABpoints[i];
                            string name="";
                            // A null or empty name adds nothing. A non-empty name gets a trailing
                            // ";", so "North" ends the line "...;North;".
                            if(ao.name!=null)
                            {
                                name = ao.name;
                                if (name.Length > 0)name += ";";
                            }
                            // Fields are written in the order AX, AY, BX, BY, angle, CX, CY,
                            // distance, each followed by ";" and then the name. The invariant
                            // culture keeps "." as the decimal mark whatever the regional
                            // settings, for example "12.5;3.25;...".
                            sw.Write(ao.AX.ToString(System.Globalization.CultureInfo.InvariantCulture)
                                                + ";" + ao.AY.ToString(System.Globalization.CultureInfo.InvariantCulture)
                                                + ";" + ao.BX.ToString(System.Globalization.CultureInfo.InvariantCulture)
                                                + ";" + ao.BY.ToString(System.Globalization.CultureInfo.InvariantCulture)
                                                + ";" + ao.angle.ToString(System.Globalization.CultureInfo.InvariantCulture)
                                                + ";" + ao.CX.ToString(System.Globalization.CultureInfo.InvariantCulture)
                                                + ";" + ao.CY.ToString(System.Globalization.CultureInfo.InvariantCulture)
                                                + ";"+ao.distance.ToString(System.Globalization.CultureInfo.InvariantCulture)
                                                +";"+name
                                                + "\r\n");
                        }
                    }
                }
                catch (System.Exception E)
                {
                    error.log("writeABtoFile() Error writing to file:" + Draw2D.sLogFile +"-ab\r\n" + E.StackTrace + E.Message);
                }
            }
        }
        /// <summary>
        /// Closes and disposes the weather port only if it exists and is open. Exceptions are
        /// swallowed, so callers get no sign that the close failed.
        /// </summary>
        public void closeWeather()
        {
            if (serialPortWEATHER != null)
            {
                if (serialPortWEATHER.IsOpen)
                {
                    try
                    {
                        serialPortWEATHER.Close();

                        System.Threading.Thread.Sleep(100);
                        serialPortWEATHER.DataReceived -= new SerialDataReceivedEventHandler(this.serialPortWEATHER_DataReceived);
                        serialPortWEATHER.ErrorReceived -= new SerialErrorReceivedEventHandler(this.serialPortWEATHER_Error);
                        serialPortWEATHER.Dispose();

                    }
                    catch { }
                }
            }

        }

        /// <summary>
        /// Printing needs a selected field.
        /// </summary>
        private void mnuPrint1_Click(System.Object sender, System.EventArgs e)
        {
            if (cmbField1.SelectedIndex > -1)
            {
                // The full field path is used when set. clear() sets it to "", so after a reset
                // the field file name is printed instead.
                if (equipment.fieldpathname.Length > 0)
                {
                    xnactl.print(equipment.fieldpathname);
                }
                else
                {
                    xnactl.print(equipment.fieldfilename);
                }
            }
        }



       
    }
}
