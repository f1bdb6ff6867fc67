/*
 * Keeps the GPS link alive and handles a set of map, shape and hand-wand actions on the main form.
 * The watchdog tick counts its own ticks and shows the connection as lost. It flushes buffered GPS
 * text to the log file, then either reopens the serial port or requeues Bluetooth links, slowing
 * itself to 30, 60 or 70 seconds as the count grows. A second timer, started by the auto-left and
 * auto-right buttons, replays gps.log line by line through port_OnRead. Shape recording runs
 * start, then optional interrupt and continue, then stop, which turns the collected points into a
 * polygon in Draw2D.DrawShapes for the shapefile save. Hand-wand calls add swath points to
 * Draw2D.DrawHandWand and total the wanded area.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Drawing;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using System.Diagnostics;
using EGIS.ShapeFileLib;
using Ionic.Zip;
using Microsoft.Win32;

namespace ZALRERIX.GPS
{
	public partial class frmmain : Form 
	{

        /// <summary>
        /// Runs on every watchdog tick and treats each tick as a sign that the GPS connection is
        /// lost. This method only ever raises watchdogcounter. The counter drives the escalation:
        /// after 10 ticks the interval becomes 30 s and a logging session is stopped, and after 20
        /// ticks it becomes 70 s. An open serial port is only reset once the counter passes the
        /// device's wait in wtime.
        /// </summary>
        private void timerWatchdog_Tick(object sender, System.EventArgs e)
		{
            try
            {
                Console.WriteLine("timerWatchdog_Tick()");
                // In simulation no port is watched, so the timer switches itself off and nothing
                // else is done.
                if (Setup.simulation)
                {
                    timerWatchdog.Enabled = false;
                    return;
                }
            
                // Buffered raw GPS text is appended to the log file and the buffer is then
                // emptied. When logging is off, the buffer is left as it is.
                if (ZALRERIX.GPS.JHGPS.gpsdatastring.Length > 0)
                {
                    // The loop body runs exactly once.
                    for (int i = 0; i < 1; i++)
                    {
                        try
                        {
                            if (bLogToFile)
                            {
                                using (StreamWriter sw = new StreamWriter(Draw2D.sLogFile, true))
                                {
                                    sw.Write(ZALRERIX.GPS.JHGPS.gpsdatastring.ToString());
                                    // The buffer is emptied only after the write succeeds. If the
                                    // writer or the write throws, the text stays buffered for the
                                    // next tick.
                                    ZALRERIX.GPS.JHGPS.gpsdatastring.Length = 0;
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            error.log("timerWatchdog writing to file: " + Draw2D.sLogFile + "\n" + ex.StackTrace);
                        }

                    }
                }
                watchdogcounter++;

                
                // The tick count is shown in the status strip while the link is treated as down.
                toolStripStatusLat.Text = watchdogcounter.ToString();
              
                    // Escalation: from tick 11 on, the check slows to 30 s and an active log
                    // session is ended with stop(false). From tick 21 on, the interval is raised
                    // again to 70 s, and because that assignment comes later it wins.
                    if (watchdogcounter > 10)
                    {
                        
                            timerWatchdog.Interval = 30000;
                            if (bLogToFile)
                            {
                                error.log("timerWatchdog STOP(false) " + Draw2D.sLogFile + "\n");
                                stop(false);
                            }
                        if (watchdogcounter > 20)
                        {
                            timerWatchdog.Interval = 70000;
                        }


                    }
                    // The speed label becomes a red connection-lost notice carrying the tick
                    // count, and bSpeedTextSET records that the label now holds this text.
                    lblSpeed1.ForeColor = Color.Red;
                    lblSpeed1.Text = Setup.Getrmstring("Lost", "Connection LOST") + " " + watchdogcounter.ToString();
                    bSpeedTextSET = true;
                   

                // wtime is how many ticks an open port is given before it is closed and
                // reconnected: 4 by default, 7 for "Generic GPS" and 15 for "RTKLIB". With RTKLIB
                // the reset first happens on tick 16, the first value above 15.
                int wtime = 4;
                if (Setup.device.CompareTo("Generic GPS") == 0) wtime = 7;
                if (Setup.device.CompareTo("RTKLIB") == 0) wtime = 15;
                
                
                // Port numbers above -10 take the serial path. Lower values go to the Bluetooth
                // branch further down.
                if (serialPortGPS != null && Setup.comport > -10)
                {
                    if (serialPortGPS.IsOpen)
                    {
                        error.log("timerWatchdog_Tick()  Watchdog triggered, purge and init! " + serialPortGPS.PortName ); 
                        // While timer1 is enabled, no reset is done here.
                        if (!timer1.Enabled)
                        {
                            
                            if (watchdogcounter > wtime)
                            {
                                // The watchdog is switched off before reconnecting, so no further
                                // tick runs into the reset while connect(true) rebuilds the link.
                                // This path does not turn the timer back on, and gpsconnected is
                                // cleared before connect is called.
                                timerWatchdog.Enabled = false;
                                // Pending input is discarded before Close; a receiver that went
                                // away fails the discard, and its port is closed all the same. The
                                // pauses around Close give the driver time to release the port, and
                                // any failure is only logged so that connect still runs.
                                try { serialPortGPS.DiscardInBuffer(); } catch (IOException) { }
                                try
                                {
                                    System.Threading.Thread.Sleep(200);
                                    serialPortGPS.Close();
                                    System.Threading.Thread.Sleep(50);
                                }
                                catch (Exception ex)
                                {
                                    error.log("timerWatchdog  serialPortGPS.Close() ERROR " + ex.Message + ex.StackTrace);
                                }
                                ZALRERIX.GPS.JHGPS.gpsconnected = false;

                                timerWatchdog.Enabled = false;
                                error.log("timerWatchdog_Tick()  Attemting to re-open port " + serialPortGPS.PortName ); 
                                connect(true);
                            }
                            
                        }

                    }
                    else
                    {
                        // A port object that exists but is closed is reopened with the stored port
                        // and baud rate. The last argument here is false, while the branch below,
                        // where no port object exists, passes true.
                        error.log("timerWatchdog_Tick()  OpenPort(" + Setup.comport+ "," +  Setup.baudrate+ ",false)");
                        OpenPort(Setup.comport, Setup.baudrate, false);
                        
                    }
                }
                else
                {
                    // With no serial port object, a new port is opened, and a return value of 0 is
                    // taken as success.
                    if (Setup.comport > -10)
                    {
                        error.log("Watchdog watchdogcounter=" + watchdogcounter + " OpenPort(" + Setup.comport);
                        if (OpenPort(Setup.comport, Setup.baudrate, true) == 0)
                        {
                            // After a successful open, pending input is discarded, the link is
                            // marked not connected and connect(true) runs. This happens only when
                            // timer1 is not running.
                            if (!timer1.Enabled)
                            {
                                error.log("Watchdog serialPortGPS.Purge(true, true)");
                                serialPortGPS.DiscardInBuffer();
                               
                                ZALRERIX.GPS.JHGPS.gpsconnected = false;

                                timerWatchdog.Enabled = false;
                                error.log("Watchdog connect()");
                                connect(true);
                            }
                            toolStripStatusLabel3.Text = "";
                            // DTR is raised on the open port and RTS is lowered, except that the
                            // "G-RaysI/UBlox 4T" device keeps its RTS setting.
                            if (serialPortGPS.IsOpen)
                            {
                                serialPortGPS.DtrEnable = true;

                                if (Setup.device.CompareTo("G-RaysI/UBlox 4T") != 0)
                                {
                                    serialPortGPS.RtsEnable = false;
                                }
                               
                            }

                        }
                        else
                        {
                            // Opening failed, so retries slow to every 30 s. After more than 20
                            // ticks, a logging session is stopped and the watchdog switches itself
                            // off, so this timer makes no more attempts.
                            error.log("Watchdog serialPortGPS.IsOpen = false");
                            
                            timerWatchdog.Interval = 30000;

                            if (watchdogcounter > 20)
                            {
                                
                                if (bLogToFile)
                                {
                                    error.log("Stop(true) timerwatchdog_Tick 2");
                                    stop(false);
                                }
                                
                                timerWatchdog.Enabled = false;
                            }

                        }
                      

                    }
                    else
                    {
                        //Bluetooth

                        if (Setup.comport == -14)
                        {
                            // Bridge
                            if (Setup.AutosteerDevice.IndexOf("Bridge") > -1)
                            {
                                
                                // With port -14 and an autosteer device whose name contains
                                // "Bridge", only the autosteer link is handled. A live one is
                                // dropped, and if autosteer is switched on a new connection is
                                // queued with the value 5000.
                                if (BTS.AutoSteerIsConnected())
                                {
                                    BTS.AutosteerBT.KillConnection();
                                }
                                if (Setup.AutosteerONOFF == 1)
                                {
                                    QueueConnection(btType.AutoSteer, 5000);
                                }

                            }

                        }
                        else
                        {
                            // For other Bluetooth setups the GPS link is dropped and its pending
                            // work cancelled. The equipment link is left running and only logged.
                            if (BTS.GpsBT != null)
                            {
                                BTS.GpsBT.KillConnection();
                                BTS.GpsBT.Cancel();

                            }
                            
                            if (BTS.EquipmentBT != null)
                            {
                                error.log("No GPS connection, keeping Equipment Bluetooth alive!");
                            }

                            // The GPS link is reset and requeued with 15000. An autosteer link
                            // that is not already connecting is dropped and requeued with 5000.
                            if (BTS.GpsBT != null)
                            {
                                error.log("timerWatchdog() QueueConnection(btType.GPS");
                                BTS.GpsBT.Reset();
                                QueueConnection(btType.GPS, 15000);
                                
                            }
                            if (BTS.AutosteerBT != null)
                            {
                                if (BTS.AutosteerBT._BTStatus != btStatus.Connecting)
                                {
                                    error.log("No GPS connection, now kill Autosteer Bluetooth!");
                                    BTS.AutosteerBT.KillConnection();
                                    QueueConnection(btType.AutoSteer, 5000);
                                }

                            }

                            // This is the only place in the method that turns the watchdog back
                            // on, here with the next check 60 s away.
                            timerWatchdog.Interval = 60000;
                            timerWatchdog.Enabled = true;
                            
                        }
                    }
                        
                }
                
                
               

            }
            catch (Exception ex) 
            {
                // Any failure in the tick is logged and swallowed, so the timer keeps whatever
                // interval and enabled state it had reached.
                error.log(ex.ToString() + "\n" + ex.StackTrace); 
            }

		}

        /// <summary>
        /// Replays gps.log one line per tick. When the reader reaches the end, the file is
        /// reopened, so the replay loops. A line goes to port_OnRead only if the stream is not at
        /// its end after that line is read, and it is echoed to the serial port with CRLF when bout
        /// is set.
        /// </summary>
        private void timerGPSlog_Tick(object sender, System.EventArgs e)
        {
            if (srgps_logfile != null)
            {
                string s = "";
                if (srgps_logfile.EndOfStream)
                {
                    srgps_logfile.Close();
                    srgps_logfile = new StreamReader(Setup.logspath + "\\gps.log");
                }
                s = srgps_logfile.ReadLine();

                // Only one blank line is skipped; a second blank line is read as empty and fails
                // the length check below.
                if (s != null && s.Length == 0) s = srgps_logfile.ReadLine();

                if (!srgps_logfile.EndOfStream)
                {
                    if (s.Length > 0)
                    {
                        port_OnRead(s);
                        if (bout)
                        {
                            serialPortGPS.Write(s + "\r\n");
                        }
                    }
                }
            }
            else
            {
                // With no reader open, the timer stops itself and opens gps.log from the logs
                // folder, so the next start of the timer begins at the first line.
                timerGPSlog.Enabled = false;
                srgps_logfile = new StreamReader(Setup.logspath + "\\gps.log");
            }
          
        }
        
        /// <summary>
        /// Saves all recorded data through SaveToFile(0, 0, ...). Networking data is included only
        /// when networking is on without error, some ngps entry holds points, and the user accepts
        /// the warning. Cancelling the warning returns without saving.
        /// </summary>
        private void mnuSaveAlldata_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                bool bdonetwork = false;
                if (Setup.Network == 1 && Setup.NetworkERROR == 0)
                {
                    // Any exception in this check is swallowed, and the save goes on with the flag
                    // as it stood at that moment.
                    try
                    {
                        if (network.ngps != null)
                        {
                            if (network.ngps[0].gpsarray != null)
                            {
                                // The first entry that holds points is enough to flag network
                                // data.
                                for (int i = 0; i < network.ngps.Length; i++)
                                {

                                    if (network.ngps[i].gpsarray.Count > 0)
                                    {
                                        bdonetwork = true;
                                        break;
                                    }
                                }

                                if (bdonetwork)
                                {
                                    DialogResult result1 = System.Windows.Forms.DialogResult.No;
                                    result1 = DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("SaveNet", "This does include networking data!"), Setup.Getrmstring("SaveNet22", "Attention! Depending on the last synch, you may not have ALL data on this drive!"), "", Setup.Getrmstring("OK", "OK"), Setup.Getrmstring("Cancel", "Cancel"), MessageBoxIcon.Warning);
                                    // Either OK or Yes from the dialog counts as consent.
                                    if (result1 == System.Windows.Forms.DialogResult.Yes || result1 == System.Windows.Forms.DialogResult.OK)
                                    {

                                        bdonetwork = true;
                                    }
                                    else
                                    {
                                        return;
                                    }

                                }
                            }

                        }

						}
						catch
						{
							}
                }

                
                SaveToFile(0, 0, bdonetwork);
                

            }
            catch (Exception ex)
            {
                error.log("Save all data " + ex.Message + ex.StackTrace);
            }

        }
        /// <summary>
        /// Asks for a target file and writes the position data with writeposdata, passing start,
        /// end and addnetworkdata through. The suggested name comes from the current field path and
        /// ends in .logz. Without a field path, the field file name is suggested unchanged.
        /// </summary>
        private void SaveToFile(int start, int end, bool addnetworkdata)
        {
            saveFileDialog1.DefaultExt = "logz";
            saveFileDialog1.Filter = "GPS files (*.logz;*.log)|*.logz;*.log";
            saveFileDialog1.InitialDirectory = Setup.logspath;
            if (equipment.fieldpathname.Length > 0)
            {
                int i1 = equipment.fieldpathname.IndexOf(".log");
                string sname = equipment.fieldpathname;
                // A field path inside the temp folder is moved to the logs folder under the same
                // file name, so temp\field1.log is suggested as logs\field1.logz. A path elsewhere
                // keeps its folder and only gets the .logz ending.
                if (equipment.fieldpathname.IndexOf(Setup.temppath) == -1)
                {
                   
                }
                else
                {
                    sname = Setup.logspath + "\\" + Path.GetFileName(equipment.fieldpathname);
                }
                // Everything from the first ".log" on is replaced, so "a.log.bak" also becomes
                // "a.logz". A name that starts with ".log" is left unchanged, because the index
                // must be above 0.
                i1 = sname.IndexOf(".log");
                if (i1 > 0) sname = sname.Substring(0, i1) + ".logz";

                saveFileDialog1.FileName = sname;


            }
            else
            {
                saveFileDialog1.FileName = equipment.fieldfilename;
            }


            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // A chosen name containing ".logz" is first written as a plain .log file in the
                // temp folder under the same base name and then stored in the zip. Any other name
                // is written directly.
                int i1 = saveFileDialog1.FileName.IndexOf(".logz");
                //zip we need to save first to file then rezip ...

                if (i1 > 0)
                {
                    //create the position file first
                    string stmp = System.IO.Path.GetFileName(saveFileDialog1.FileName);
                    
                    i1 = stmp.IndexOf(".logz");
                    String sfile = Setup.temppath + "\\" + stmp.Substring(0, i1) + ".log";
                    writeposdata(sfile, addnetworkdata, start, end);
                    // The ZipFile constructor reads the archive at the chosen path, or starts a
                    // new one if none exists. UpdateFile puts the log at the archive root,
                    // replacing an entry with the same name, and Save writes the archive.
                    using (ZipFile zip = new ZipFile(saveFileDialog1.FileName))
                    {
                        zip.UpdateFile(sfile, "");  // path where to store the file in the ZIP

                        zip.Save();
                    }
                    error.log("File: " + sfile + " compressed and stored to: " + saveFileDialog1.FileName);

                }
                else //normal file
                {
                    writeposdata(saveFileDialog1.FileName, addnetworkdata, start, end);
                }

            }

        }

        private void btntouchF3_Click(object sender, System.EventArgs e)
        {
            keyF3();
        }
        /// <summary>
        /// Marking every key press as handled keeps typed characters out of the combo box, so
        /// equipment can only be picked from the list.
        /// </summary>
        private void cmbEquipment1_KeyPress(Object sender, KeyPressEventArgs e)
        {
            	
            e.Handled = true;
        }
      
        /// <summary>
        /// Adds one hand-wand swath step from the last mouse position to (eX, eY) and stores the
        /// new position in MousePosX and MousePosY for the next call. Each step becomes a gpspoint
        /// with line "L" in Draw2D.DrawHandWand, plus a copy with line "N" when lastp is set. The
        /// first call after starthandwand was set may also add a start point at the old position.
        /// </summary>
        private void sethandwandpoint(int eX, int eY, bool lastp)
        {
            gpspoint drawgps = new gpspoint();
            double olat = 0;
            double olon = 0;
            // The previous position is converted before the mouse fields are overwritten, and the
            // heading is taken from it to the new position.
            xnactl.getlatlon(MousePosX, MousePosY, ref olat, ref olon);
            gpspoint gpsb = new gpspoint(olat, olon);
            
            MousePosX = eX;
            MousePosY = eY;
            double nlat = 0;
            double nlon = 0;
            xnactl.getlatlon(MousePosX, MousePosY, ref nlat, ref nlon);
            // The heading is later passed by ref to setoutsidelatlon2, and the value left after
            // that call is what equipangle stores, while angle keeps the heading from the mouse
            // move.
            double directionInDecimal = ZALRERIX.GPS.JHGPS.angle(false, olat, olon, nlat, nlon);
            //create handwand section
            drawgps.latitude = nlat;
            drawgps.longitude = nlon;
            drawgps.latoffset = 0;
            drawgps.lonoffset = 0;

            // The colour index comes from pnColorSel.Tag, and the size from pnSizeSel.Tag, which
            // is parsed with the current culture that Tag.ToString() writes. A non-numeric tag throws.
            drawgps.color = System.Convert.ToByte(pnColorSel.Tag.ToString());

           
            //this is just a shape to work on
            double lat1 = 0.0;
            double lon1 = 0.0;
            double lat2 = 0.0;
            double lon2 = 0.0;
            double lat3 = 0.0;
            double lon3 = 0.0;
            equipmentstruc hwequip = new equipmentstruc("Hand-Wand1", 5, 5, "Hand-wanding", 1, 1, 1, 1, 1, 1, 1, 1, 1, 1);
            // The size tag is scaled by 10 and treated as feet. A tag of 2 gives equipsize 20,
            // equipsizeinmeter 6.096 and the name "Hand-Wand20".
            double dbl1 = System.Convert.ToDouble(pnSizeSel.Tag.ToString(), System.Globalization.CultureInfo.CurrentCulture);
            hwequip.equipsize = (float)(10*dbl1);
            
            

            hwequip.equipsizeinmeter = (float)hwequip.equipsize * 0.3048;
            hwequip.offsetinline = 0;
            hwequip.offsetsite = 0;
            hwequip.nobooms = 0;
            hwequip.name = "Hand-Wand" + hwequip.equipsize.ToString();

            drawgps.angle = (float)directionInDecimal;
            drawgps.datetime = System.DateTime.Now;
            drawgps.note = "";
            drawgps.equiponoff = 1;
            drawgps.equipsize = hwequip.equipsize;

            // The start point is skipped when this is also the last point and lies less than 5 (in
            // JHGPS.distance units) from the old position. Otherwise the old position is added
            // with swath edges computed at the same heading.
            if (starthandwand)
            {
                double d2 = ZALRERIX.GPS.JHGPS.distance(gpsb.latitude, gpsb.longitude, drawgps.latitude, drawgps.longitude);
                bool bdraw = false;

                if (lastp)
                {
                    if (d2 < 5)
                    {
                        bdraw = true;
                    }
                }
                

                    if (!bdraw)
                    {
                        drawgps.latitude = olat;
                        drawgps.longitude = olon;
                        drawgps.latoffset = 0;
                        drawgps.lonoffset = 0;

                        drawgps.line = "L";

                        int fwa = 255;
                        int bwa = 255;



                        int result1 = -2;
                        ZALRERIX.GPS.JHGPS.setoutsidelatlon2(0, ref result1, (float)drawgps.equipsize, drawgps.equipmentID, hwequip, olat, olon, directionInDecimal, (byte)fwa, (byte)bwa,
                                    ref lat1, ref lon1, ref lat2, ref lon2, ref lat3, ref lon3, ref directionInDecimal);

                        // When both edge latitudes come out equal, the first edge latitude is
                        // replaced by the old latitude.
                        if (lat1 == lat2) lat1 = olat;
                        drawgps.equipangle = (float)directionInDecimal;
                        drawgps.latitude1 = lat1;
                        drawgps.longitude1 = lon1;
                        drawgps.latitude2 = lat2;
                        drawgps.longitude2 = lon2;

                        Draw2D.DrawHandWand.Add(drawgps);
                        Debug.WriteLine("sethandwand started lastp=" + lastp.ToString());
                    }
                
            }
            drawgps.line = "L";

            // A heading of -1 takes the edge points and the heading from gpsb, built from the old
            // position, instead of computing them.
            if (directionInDecimal == -1)
            {
                lat1 = gpsb.latitude1;
                lon1 = gpsb.longitude1;
                lat2 = gpsb.latitude2;
                lon2 = gpsb.longitude2;

                directionInDecimal = gpsb.angle;
            }
            else
            {
                int result1 = -2;
                ZALRERIX.GPS.JHGPS.setoutsidelatlon2(0, ref result1, (float)drawgps.equipsize, drawgps.equipmentID, hwequip, nlat, nlon, directionInDecimal, 255, 255,
                        ref lat1, ref lon1, ref lat2, ref lon2, ref lat3, ref lon3, ref directionInDecimal);

            }
         
            drawgps.equipangle = (float)directionInDecimal;
            drawgps.latitude1 = lat1;
            drawgps.longitude1 = lon1;
            drawgps.latitude2 = lat2;
            drawgps.longitude2 = lon2;

            Draw2D.DrawHandWand.Add(drawgps);

            //end section
            if (lastp)
            {
                drawgps.line = "N";

                Draw2D.DrawHandWand.Add(drawgps);
            }

            //acquire area wanded
            if (drawgps.color < 100)
            {
                double dist1 = ZALRERIX.GPS.JHGPS.distance(drawgps.latitude, drawgps.longitude, gpsb.latitude, gpsb.longitude);
                double acre1 = ZALRERIX.GPS.JHGPS.calcacre(dist1, drawgps.equipsize * 0.3048);
                handwandcounter += acre1;
                handwanddistance += dist1;
                switch (drawgps.color)
                {
                    case 0: handwandcounterV += acre1; break;
                    case 1: handwandcounterQ += acre1; break;
                    case 2: handwandcounterW += acre1; break;
                    case 3: handwandcounterE += acre1; break;
                    case 4: handwandcounterR += acre1; break;
                }

                // handwandcounter is held in acres. With the acre setting it is shown as is,
                // except under the nb-NO culture, where it is shown in decares (acres /
                // 0.24710538, so 1 acre is about 4.05 daa). Any other area setting shows hectares
                // (acres / 2.4710538, so 5 acres is about 2.02 ha).
                if (Setup.area == "acre")
                {
                    lblCounter.Text = handwandcounter.ToString("0.00") + " " + unitarea;
                    if (Setup.strCulture == "nb-NO")
                    {
                        unitarea = "daa";
                        double tmp99 = handwandcounter / 0.24710538;
                        lblCounter.Text = tmp99.ToString("0.00") + " " + unitarea;
                    }
                }
                else
                {
                    double tmp = handwandcounter / 2.4710538;
                    lblCounter.Text = tmp.ToString("0.00") + " " + unitarea;
                }
                lblCounter.Refresh();
            }

            
            xnactl.SetHandWandData();
            this.Invalidate();
            // Clearing starthandwand means only the first call after it is set can add a start
            // point.
            starthandwand = false;
        }

        /// <summary>
        /// Rotates the map view a quarter turn and turns automatic turning off. The angle wraps at
        /// 360 and is snapped down to a multiple of 45. For example, 90 becomes 180, 300 becomes
        /// 390 and then 0, and 100 becomes 190 and then 180.
        /// </summary>
        private void tbRotate_Click(object sender, System.EventArgs e)
        {
            Setup.turnscreenauto = 0;
            Draw2D.rotationangle += 90;
            if (Draw2D.rotationangle >= 360) Draw2D.rotationangle = 0;
            if (Draw2D.rotationangle < 45) Draw2D.rotationangle = 0;
            else if (Draw2D.rotationangle < 90) Draw2D.rotationangle = 45;
            else if (Draw2D.rotationangle < 135) Draw2D.rotationangle = 90;
            else if (Draw2D.rotationangle < 180) Draw2D.rotationangle = 135;
            else if (Draw2D.rotationangle < 225) Draw2D.rotationangle = 180;
            else if (Draw2D.rotationangle < 270) Draw2D.rotationangle = 225;
            else if (Draw2D.rotationangle < 315) Draw2D.rotationangle = 270;
            else if (Draw2D.rotationangle < 360) Draw2D.rotationangle = 315;

          
            xnactl.MoveCamera(0, 0, 0, (float)Draw2D.rotationangle, 0);
        }

        /// <summary>
        /// Draws the boom section bar when boom display is on. The panel width is split into one
        /// section per boom, with separators plus top and bottom lines, and then a thick line per
        /// section coloured from that section's bit. Bits 1 to 128 of boom18 are booms 1 to 8 and
        /// bits 1 and 2 of boom28 are booms 9 and 10, so at most ten sections are coloured.
        /// </summary>
        private void pnBooms_Paint(object sender, PaintEventArgs e)
        {
            if (equipment.selequip.boomONOFFdisplay > 0)
            {
                // The current boom bits are copied into the last-boom fields on each paint.
                equipment.equipmentstatus.lastboom18 = equipment.equipmentstatus.boom18;
                equipment.equipmentstatus.lastboom28 = equipment.equipmentstatus.boom28;

                // The pen is created for each paint and disposed once all sections are drawn.
                Pen vPen = new Pen(Color.Black);
                int noboom = equipment.selequip.nobooms;
                // A boom count of 0 is drawn as one section, which also keeps the width division
                // from dividing by zero. For example, a 300 px panel with 4 booms gives 75 px
                // sections.
                if (noboom == 0) noboom = 1;
                int boomsectwidth = pnBooms.Width / noboom;

                e.Graphics.Clear(Color.White);
                int blocx = 2;
                for (int j = 0; j < noboom; j++)
                {
                    e.Graphics.DrawLine(vPen, blocx + (boomsectwidth * j), 0, blocx + (boomsectwidth * j), pnBooms.Height);
                }
                e.Graphics.DrawLine(vPen, 0, 0, pnBooms.Width, 0);
                e.Graphics.DrawLine(vPen, 1, pnBooms.Height - 1, pnBooms.Width, pnBooms.Height - 1);



                // sty is the vertical middle of the panel, where every section bar is drawn.
                int sty = pnBooms.Height / 2 - 1;
                Color ccolon = Color.LightSkyBlue;
                Color ccolonchange = Color.LightGreen;
                Color ccoloff = Color.Red;
                // Suggest mode swaps the on and off colours to sea green and orange.
                // equipchangeChanged turns a section light green, but only the first section is
                // affected.
                if (bSuggestONOFF)
                {
                    ccolon = Color.LightSeaGreen;
                    ccoloff = Color.Orange;
                }

                // With more than one boom, the first section turns light green only when its bit
                // is on. With a single boom, it turns light green whatever its bit.
                if (equipment.selequip.nobooms > 1)
                {


                    if ((equipment.equipmentstatus.boom18 & 1) > 0)
                    {
                        vPen.Color = ccolon;
                        if (equipment.equipchangeChanged) vPen.Color = ccolonchange;
                    }
                    else
                        vPen.Color = ccoloff;
                    // The pen is as thick as the panel less 3 pixels, so each line fills its
                    // section as a bar. Sections start 5 px in and step right by the section
                    // width.
                    vPen.Width = pnBooms.Height - 3;
                    blocx = 5;
                    e.Graphics.DrawLine(vPen, blocx, sty, blocx + boomsectwidth - 4, sty);
                    if ((equipment.equipmentstatus.boom18 & 2) > 0)
                        vPen.Color = ccolon;
                    else
                        vPen.Color = ccoloff;
                    blocx = blocx + boomsectwidth;
                    e.Graphics.DrawLine(vPen, blocx, sty,
                        blocx + boomsectwidth - 4, sty);
                }
                else
                {
                    if ((equipment.equipmentstatus.boom18 & 1) > 0)
                    {
                        vPen.Color = ccolon;
                    }
                    else
                        vPen.Color = ccoloff;
                    if (equipment.equipchangeChanged) vPen.Color = ccolonchange;
                    vPen.Width = pnBooms.Height - 3;
                    blocx = 5;
                    e.Graphics.DrawLine(vPen, blocx, sty, blocx + boomsectwidth - 4, sty);
                }


                // Each further section is drawn only when the boom count exceeds its index, and
                // blocx moves one section width to the right each time.
                if (equipment.selequip.nobooms > 2)
                {
                    if ((equipment.equipmentstatus.boom18 & 4) > 0)
                        vPen.Color = ccolon;
                    else
                        vPen.Color = ccoloff;
                    blocx = blocx + boomsectwidth;
                    e.Graphics.DrawLine(vPen, blocx, sty,
                        blocx + boomsectwidth - 4, sty);
                    if (equipment.selequip.nobooms > 3)
                    {

                        if ((equipment.equipmentstatus.boom18 & 8) > 0)
                            vPen.Color = ccolon;
                        else
                            vPen.Color = ccoloff;
                        blocx = blocx + boomsectwidth;
                        e.Graphics.DrawLine(vPen, blocx, sty,
                            blocx + boomsectwidth - 3, sty);


                        if (equipment.selequip.nobooms > 4)
                        {

                            if ((equipment.equipmentstatus.boom18 & 16) > 0)
                                vPen.Color = ccolon;
                            else
                                vPen.Color = ccoloff;
                            blocx = blocx + boomsectwidth;
                            e.Graphics.DrawLine(vPen, blocx, sty,
                                blocx + boomsectwidth - 3, sty);

                            if (equipment.selequip.nobooms > 5)
                            {

                                if ((equipment.equipmentstatus.boom18 & 32) > 0)
                                    vPen.Color = ccolon;
                                else
                                    vPen.Color = ccoloff;
                                blocx = blocx + boomsectwidth;
                                e.Graphics.DrawLine(vPen, blocx, sty,
                                    blocx + boomsectwidth - 3, sty);

                                if (equipment.selequip.nobooms > 6)
                                {
                                    if ((equipment.equipmentstatus.boom18 & 64) > 0)
                                        vPen.Color = ccolon;
                                    else
                                        vPen.Color = ccoloff;
                                    blocx = blocx + boomsectwidth;
                                    e.Graphics.DrawLine(vPen, blocx, sty,
                                        blocx + boomsectwidth - 3, sty);
                                    if (equipment.selequip.nobooms > 7)
                                    {
                                        if ((equipment.equipmentstatus.boom18 & 128) > 0)
                                            vPen.Color = ccolon;
                                        else
                                            vPen.Color = ccoloff;
                                        blocx = blocx + boomsectwidth;
                                        e.Graphics.DrawLine(vPen, blocx, sty,
                                            blocx + boomsectwidth - 3, sty);
                                        if (equipment.selequip.nobooms > 8)
                                        {
                                            if ((equipment.equipmentstatus.boom28 & 1) > 0)
                                                vPen.Color = ccolon;
                                            else
                                                vPen.Color = ccoloff;
                                            blocx = blocx + boomsectwidth;
                                            e.Graphics.DrawLine(vPen, blocx, sty,
                                                blocx + boomsectwidth - 3, sty);
                                            if (equipment.selequip.nobooms > 9)
                                            {
                                                if ((equipment.equipmentstatus.boom28 & 2) > 0)
                                                    vPen.Color = ccolon;
                                                else
                                                    vPen.Color = ccoloff;
                                                blocx = blocx + boomsectwidth;
                                                e.Graphics.DrawLine(vPen, blocx, sty,
                                                    blocx + boomsectwidth - 3, sty);
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
                vPen.Dispose();
            }
        }

        /// <summary>
        /// Both auto buttons store the step count and a fixed velocity of 70, then start the
        /// gps.log replay at one line every 280 ms. The step count is parsed as a 16-bit integer
        /// with the invariant culture, so non-numeric text throws.
        /// </summary>
        private void btnAutoLeft_Click(object sender, System.EventArgs e)
        {
            int vel = 70;
            int st = Convert.ToInt16(txtSteps.Text, CultureInfo.InvariantCulture);
            equipment.selequip.steps = st;
            equipment.selequip.velocity = vel;
            timerGPSlog.Interval = 280;
            timerGPSlog.Enabled = true;
        }

        /// <summary>
        /// Sets the same values as the left button.
        /// </summary>
        private void btnAutoRight_Click(object sender, System.EventArgs e)
        {
            int vel = 70;
            int st = Convert.ToInt16(txtSteps.Text, CultureInfo.InvariantCulture);
            equipment.selequip.steps = st;
            equipment.selequip.velocity = vel;
            timerGPSlog.Interval = 280;
            timerGPSlog.Enabled = true;
        }
        /// <summary>
        /// Stops the gps.log replay. The reader is kept where it was, so a restart continues from
        /// that line.
        /// </summary>
        private void btnAutoStop_Click(object sender, System.EventArgs e)
        {
            timerGPSlog.Enabled = false;
        }

        private void cmbField1_DropDown(object sender, System.EventArgs e)
        {

        }

        private void cmbField1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (Setup.debug > 0 || Setup.tempdebug > 0)
            {
                error.writedebug("cmbField1_MouseDown");
            }
        }

        private void toolStripLabel2_Click(object sender, System.EventArgs e)
        {
            // Opens the new-field form modally, with this form as its owner.
            frmNewField drawnewfield = new ZALRERIX.GPS.frmNewField(this);
            drawnewfield.ShowDialog(this);
        }

        
        
        private void mnuShapePATHfile_Click(object sender, EventArgs e)
        {
        }

        private void toolStrip1_LayoutCompleted(object sender, EventArgs e)
        {
        }


        private void printLCMPrintLatLonatlonOnScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Sets point B only once point A exists, that is, once A's latitude is non-zero. The
        /// right-clicked position snaps to the nearest shape point found within 30, if there is
        /// one.
        /// </summary>
        private void CMCreateBpoint_Click(object sender, EventArgs e)
        {
            double lat = 0;
            double lon = 0;
            xnactl.getlatlon(CMMousePosX, CMMousePosY, ref lat, ref lon);
            if (Draw2D.AB_pointALat != 0)
            {
                int i1 = ZALRERIX.GPS.JHGPS.getclosestShapePoint(lat, lon, 30);
                if (i1 > -1)
                {
                    shape.shapepoint drawshapepoint = new shape.shapepoint();
                    // The index refers to Draw2D.DrawShapePoints, and -1 means no point was close
                    // enough.
                    drawshapepoint = (shape.shapepoint)Draw2D.DrawShapePoints[i1];
                    lat = drawshapepoint.dlat;
                    lon = drawshapepoint.dlon;
                }

                ABpointaction(lat, lon, "pointB", "");
            }
        }

        /// <summary>
        /// Sets point A at the right-clicked position after checking it lies within ±90 latitude
        /// and ±180 longitude; both warnings can show for one click. A valid point snaps to the
        /// nearest shape point within 10, a tighter search than for point B.
        /// </summary>
        private void CMCreateApoint_Click(object sender, EventArgs e)
        {
            double lat = 0;
            double lon = 0;

            xnactl.getlatlon(CMMousePosX, CMMousePosY, ref lat, ref lon);

            bool bval = false;
            if (lat > 90 || lat < -90)
            {
                DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("MsgWarning", "Warning"), Setup.Getrmstring("BadLat", "Bad latitude values!"), "",
                    "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Warning);
                bval = true;
            }
            if (lon > 180 || lon < -180)
            {
                DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("MsgWarning", "Warning"), Setup.Getrmstring("BadLon", "Bad longitude values!"), "",
                    "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Warning);
                bval = true;
            }
            if (bval == false)
            {

                int i1 = ZALRERIX.GPS.JHGPS.getclosestShapePoint(lat, lon, 10);
                if (i1 > -1)
                {
                    shape.shapepoint drawshapepoint = new shape.shapepoint();
                    drawshapepoint = (shape.shapepoint)Draw2D.DrawShapePoints[i1];
                    lat = drawshapepoint.dlat;
                    lon = drawshapepoint.dlon;
                }


                ABpointaction(lat, lon, "pointA", "");
            }
        }

        

        private void CMInfo_Click(object sender, System.EventArgs e)
        {

        }
        private void CMInfo_MouseEnter(object sender, System.EventArgs e)
        {
        }
       /// <summary>
       /// The manual and points shape modes exclude each other. Checking one unchecks the other,
       /// unchecking leaves both off, and resize() is called after either change.
       /// </summary>
       private void mnucreateShapefileManually_Click(object sender, EventArgs e)
        {
            if (mnucreateShapefileManually.Checked)
            {
                mnucreateShapefileManually.Checked = false;
            }
            else
            {
                mnucreateShapefileManually.Checked = true;
                mnucreateShapefilePOINTS.Checked = false;
            }
            resize();
        }

        /// <summary>
        /// Begins recording a shape. It clears the recorded points and the view, resets the point
        /// position to -1, and sets snote to the start marker. Outside shapes are walked clockwise
        /// and inside ones counterclockwise.
        /// </summary>
        private void btnStartShape_Click(object sender, EventArgs e)
        {
            Draw2D.lastNotenumber = 0;
            Draw2D.DrawGPSpoint.Clear();
            xnactl.clear(false, false);

            Draw2D.DrawGPSarraypos = -1;

            btnStopShape.Enabled = true;
            btnStartShape.Enabled = false;
            btnShapeWizardSave.Enabled = false;
            if (radOutside.Checked)
            {
                lblShapeInfo.Text = Setup.Getrmstring("GoClock", "Go clockwise");

                snote = "SHAPE-OUTSTART";
            }
            else
            {
                lblShapeInfo.Text = Setup.Getrmstring("GoCounter", "Go counterclockwise");

                snote = "SHAPE-INSTART";
            }


        }

        /// <summary>
        /// Turns the recorded points into a polygon once more than two were recorded. Points
        /// between an INTERRUPT note and the next CONTINUE note are left out. From the fourth point
        /// on, a point is kept only if it lies more than 2 from the last kept point; the kept
        /// points give the area, and their extremes give the middle point.
        /// </summary>
        private void btnStopShape_Click(object sender, EventArgs e)
        {
            if (Draw2D.DrawGPSpoint.Count > 2)
            {

                btnStartShape.Enabled = true;
                btnStopShape.Enabled = false;
                shape.latlon drawshapelatlon = new shape.latlon();
                shape.latlon gpsb7 = new shape.latlon();
                ArrayList al1 = new ArrayList();
                gpspoint drawgps1 = new gpspoint();
                gpspoint gpsb = new gpspoint();
                bool bok = true;
                double maxlat = 0;
                double maxlon = 0;
                double minlat = 0;
                double minlonc = 0;
                shape.latlon drawshapelatlonb = new shape.latlon(0, 0);
                bool binterrupt = false;
                for (int i1 = 0; i1 < Draw2D.DrawGPSpoint.Count; i1++)
                {
                    drawgps1 = (gpspoint)Draw2D.DrawGPSpoint[i1];
                    if (drawgps1.note == "INTERRUPT")
                    {
                        binterrupt = true;
                    }
                    if (drawgps1.note == "CONTINUE")
                    {
                        binterrupt = false;
                    }

                    if (i1 == 0)
                    {
                        maxlat = drawgps1.latitude;
                        maxlon = drawgps1.longitude;
                        minlonc = drawgps1.longitude;
                        minlat = drawgps1.latitude;
                    }
                    if (!binterrupt)
                    {


                        // Once bok is false, it stays false until a later point again lies more
                        // than 2 away. The first three points are kept unless they fall in an
                        // interrupted stretch.
                        if (i1 > 2)
                        {
                            double dist1 = ZALRERIX.GPS.JHGPS.distance(gpsb.latitude, gpsb.longitude, drawgps1.latitude, drawgps1.longitude);
                            if (dist1 > 2)
                            {
                                bok = true;
                            }
                            else
                                bok = false;
                        }
                        if (bok)
                        {
                            drawshapelatlon.dlat = drawgps1.latitude;
                            drawshapelatlon.dlon = drawgps1.longitude;
                            if (drawgps1.latitude > maxlat) maxlat = drawgps1.latitude;
                            if (drawgps1.latitude < minlat) minlat = drawgps1.latitude;
                            // Longitude extremes are chosen by absolute value. When all longitudes
                            // share one sign, this gives the same middle as a plain min and max.
                            if (System.Math.Abs(drawgps1.longitude) > System.Math.Abs(maxlon)) maxlon = drawgps1.longitude;
                            if (System.Math.Abs(drawgps1.longitude) < System.Math.Abs(minlonc)) minlonc = drawgps1.longitude;

                            if (i1 == 0)
                            {
                                drawshapelatlonb = drawshapelatlon;
                            }
                            al1.Add(drawshapelatlon);
                            gpsb = drawgps1;
                        }
                    }
                }
                // areacalcgen receives the kept points in recording order.
                double acre1 = ZALRERIX.GPS.JHGPS.areacalcgen(al1);
                snote = "SHAPE-OUTSTOP";
                // Inside shapes get the area with its sign flipped. Only shapes whose area exceeds
                // 0.05 in size either way are added; a smaller one only shows a message, yet
                // saving is enabled in both cases.
                if (radInside.Checked)
                {
                    acre1 = acre1 * -1.0;
                    snote = "SHAPE-INSTOP";
                }
                shape.shapeprops drawshapeprops = new shape.shapeprops(0);
                double midlatx = minlat;
                midlatx = (maxlat + minlat) / 2;
                double midlonx = minlonc;
                midlonx = (maxlon + minlonc) / 2;
                drawshapeprops.dmidlat = midlatx;
                drawshapeprops.dmidlon = midlonx;
                drawshapeprops.dAcres = acre1;
                drawshapeprops.dlatlon = al1;

                // The ID is the shape's index in DrawShapes at the moment it is built.
                drawshapeprops.sID = Draw2D.DrawShapes.Count.ToString();
                drawshapeprops.sType = ShapeType.Polygon;

                if (Math.Abs(acre1) > 0.05)
                {
                    Draw2D.DrawShapes.Add(drawshapeprops);
                }
                else
                    lblShapeInfo.Text = "Area too small!!";



                btnShapeWizardSave.Enabled = true;

                
            }
        }

        /// <summary>
        /// Toggles between interrupting and continuing by comparing the button text with the
        /// translated "Interrupt" string. The stop routine looks for these same notes on the
        /// recorded points to leave the interrupted stretch out.
        /// </summary>
        private void btnShapeInterrupt_Click(object sender, EventArgs e)
        {
            if (btnShapeInterrupt.Text == Setup.Getrmstring("Interrupt", "Interrupt"))
            {
                snote = "INTERRUPT";
                btnShapeInterrupt.Text = Setup.Getrmstring("Continue", "Continue");
            }
            else
            {
                snote = "CONTINUE";
                btnShapeInterrupt.Text = Setup.Getrmstring("Interrupt", "Interrupt");
            }
        }

        private void radOutside_CheckedChanged(object sender, EventArgs e)
        {
            if (radOutside.Checked) lblShapeInfo.Text = Setup.Getrmstring("GoClock", "Go clockwise");
        }

        private void radInside_CheckedChanged(object sender, EventArgs e)
        {
            if (radInside.Checked) lblShapeInfo.Text = Setup.Getrmstring("GoCounter", "Go counter clockwise");
        }

        private void mnucreateShapefilePOINTS_Click(object sender, EventArgs e)
        {
            if (mnucreateShapefilePOINTS.Checked)
            {
                mnucreateShapefilePOINTS.Checked = false;
            }
            else
            {
                mnucreateShapefilePOINTS.Checked = true;
                mnucreateShapefileManually.Checked = false;
            }
            resize();

        }
        /// <summary>
        /// Saves the drawn shapes as a shapefile chosen in the dialog, suggesting the field file
        /// name in the shape folder. With no shapes, only a warning is shown.
        /// </summary>
        private void btnShapeWizardSave_Click(object sender, EventArgs e)
        {
            if (Draw2D.DrawShapes.Count > 0)
            {
                DisplayAcres();

                string file = equipment.fieldfilename;
                string spath = "";
                saveFileDialog1.DefaultExt = "shp";
                if (Setup.shapepath.Length > 0)
                {
                    // CreateDirectory does nothing when the folder already exists.
                    System.IO.Directory.CreateDirectory(Setup.shapepath);
                    spath = Setup.shapepath + "\\" + file + ".shp";
                }

                saveFileDialog1.Filter = "shp files (*.shp)|*.shp";
                saveFileDialog1.InitialDirectory = Setup.shapepath;
                saveFileDialog1.FileName = file;
                if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    shape.createshapefilefromDrawShapeEGIS(saveFileDialog1.FileName);
                }
            }
            else
            {
                DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("MsgWarning", "Warning"), Setup.Getrmstring("ShapeError1", "Not enough data for shape file!"), "",
                    "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Warning);
            }





        }

        /// <summary>
        /// Adds a shape point at the current GPS position, using the entered text as both info and
        /// ident, and then redraws the screen.
        /// </summary>
        private void btnCreatePoint_Click(object sender, EventArgs e)
        {
            shape.shapepoint sh1 = new shape.shapepoint(0, 0) { Info = txtShapePoint.Text, Ident = txtShapePoint.Text, dlat = ZALRERIX.GPS.JHGPS.currentlat, dlon = ZALRERIX.GPS.JHGPS.currentlon };
            shape.addshapepoint(sh1, false, false);
            refreshscreen();
        }
        
	}
}
