/*
 * Starts a logging session for a field, but only while the GPS is connected and no session is
 * running. In demo mode it only switches the toolbar and starts the simulator. Otherwise it picks
 * the field name, builds the log, zip, shape and background paths, and resets the network share
 * folder when networking is on. It then either continues the existing log data (read back later)
 * or archives it and resets the field, clears counters and drawn points, and offers shape,
 * background and AB-line data. Last, it seeds JHGPS.gpsdatastring with header, equipment and
 * controller text and sets bLogToFile. Most state is shared through Draw2D, equipment, Setup,
 * network and JHGPS. Draw2D.sLogFile is fixed early and every later file name is derived from it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
namespace ZALRERIX.GPS
{
    public partial class frmmain 
    {
        /// <summary>
        /// fname is a field name; one shorter than 2 characters makes the method use the field
        /// combo's selection. fzipname is used only when append is true, as the zip to read instead
        /// of the logs-folder one. breaddata forces the existing data to be read back without
        /// asking. append continues the current Draw2D.sLogFile and keeps the drawn points. Any
        /// exception is logged by the outer catch, which re-enables Start and clears Started; state
        /// changed before the throw stays changed.
        /// </summary>
        public void start(string fname, string fzipname, bool breaddata, bool append)
        {
            try
            {
                // When the GPS is not connected or a session is already started, the method does
                // nothing and shows no message.
                if (JHGPS.gpsconnected==true && Started==false)
                {
                    // Started is set before any dialog, so a second call made while this one waits
                    // on a dialog is turned away by the guard above.
                    DTSTart = System.DateTime.Now;
                    Started = true;
                    Stopped = false;
                    // The volume accumulator is zeroed and its time stamp moved to now, so volume
                    // from an earlier session is not counted in this one.
                    equipment.dVolAcres = 0;
                    equipment.dVolDateTime = DateTime.Now;
                    if (Setup.DrawSprayTank == 1)
                        error.log("start DrawSprayTank equipment.dVolDateTime=" + equipment.dVolDateTime.ToLongTimeString());
                
                    SaveApplicationSettings(false);
                    bool doagin = false;

                    // The watchdog timer is paused while start runs, and doagin makes the code at
                    // the end turn it back on only if it was running on entry.
                    if (timerWatchdog.Enabled == true)
                    {
                        timerWatchdog.Enabled = false;
                        doagin = true;
                    }
                    if (fname.Length > 0)
                    {
                        error.log("start(" + fname +", read="+breaddata.ToString() + ", append=" + append.ToString() + ")");
                    }
                    ShowPlayBack = false;
                    this.resize();
                    // Both closest-position indexes go to -1, so no index found in the previous
                    // session's point list is reused.
                    JHGPS.dclosestarrayposLookAhead = -1;
                    JHGPS.dclosestarrayposReceiver = -1;
                    grpHandWanding.Enabled = true;
                    // Setting the last recorded weather values to -100 keeps a previous session's
                    // readings from carrying over.
                    weather.LastRecordedTemperature = -100;
                    weather.LastRecordedWindSpeed = -100;
                    if (Setup.debug>0 || Setup.tempdebug>0) error.writedebug( "start(" + fname + ")");
                    // In demo mode only the toolbar is switched to show Stop and the simulator is
                    // started. None of the file, network or counter setup below runs in this
                    // branch.
                    if (Setup.tempdemo == 1)
                    {
                        this.cmbField1.Enabled = false;
                        this.cmbField1.Visible = false;
                        this.toolStripSeparator6.Visible = false;
                        this.cmbEquipment1.Enabled = false;
                        this.cmbEquipment1.Visible = false;
                        this.tbStop1.Enabled = true;
                        this.tbStop1.Visible = true;
                        this.tbStart1.Visible = false;
                        this.tbClear1.Visible = false;
                        this.toolStripLabel2.Visible = false;
                        btnsimu_Click(this, new System.EventArgs());
                    }
                    else
                    {
                        // Metadata entries and on-map text labels from the previous session are
                        // dropped before the new one starts.
                        metadata.MetadataArray.Clear();
                        mnuSaveAlldata.Enabled = false;
                        Draw2D.TextXYList.Clear();
                        if (Setup.opmode == 1) Draw2D.sLine = "N";
                        // When checkkey returns 0, the stored key is replaced by "0" unless it is
                        // "TRANSFER".
                        if (AppLicense.checkkey(AppLicense.key, false, "") == 0)
                        {
                            if (AppLicense.key != "TRANSFER")
                                AppLicense.key = "0";
                        }
                        mnucheckPositionAccuracyToolStripMenuItem.Enabled = false;
                        // A session needs a field, either selected in the combo or passed as a
                        // name longer than 2 characters. Otherwise the else branch at the end
                        // resets Started and asks for a field. A 2-character name with no
                        // selection falls into that else.
                        if (cmbField1.SelectedIndex > -1 || fname.Length>2)
                        {
                            counterTitleupdate = 500;
                            // A count above 10 is only written to the log as information. The
                            // start goes on.
                            if (countNORMCread > 10)
                            {
                                string str= "countNORMCread=" + countNORMCread.ToString();
                                str += " " + Setup.device + " ";
                                error.log ("No error but GGA only readings! "+str);
                            }
                            // connect is never set to true here. It only appears in the network
                            // debug log line further down.
                            bool connect = false;
                            // The AB points are kept when a background is loaded or when
                            // appending, and cleared only for a fresh session without background.
                            // Shape points follow the same rule further down.
                            if (Draw2D.backgroundloaded == false && append==false)
                                Draw2D.ABpoints.Clear();
                            string logspath = Setup.logspath;
                            // Only a short name takes the combo selection and updates
                            // selfieldindex. A passed name leaves selfieldindex as it was, which
                            // later decides whether the field list entry and area are used.
                            if (fname.Length < 2)
                            {
                                fname = cmbField1.SelectedItem.ToString();
                                equipment.selfieldindex = cmbField1.SelectedIndex;
                            }
                            equipment.selfield.name = fname;
                            // The equipment list is emptied here, and the selected equipment is
                            // added back as its only entry after the reset block below.
                            equipment.equipmentlist.Clear();
                            string shapen = "";
                            string backn = "";
                            // The shape file name is <shapepath>\<field>.shp, and the folder is
                            // created if missing. Whether the file exists is checked only when the
                            // counters are reset further down.
                            if (Setup.shapepath.Length > 0)
                            {
                                if (System.IO.Directory.Exists(Setup.shapepath) == false)
                                {
                                    System.IO.Directory.CreateDirectory(Setup.shapepath);
                                }
                                shapen = Setup.shapepath + "\\" + equipment.selfield.name+".shp";

                            }
                            // For field "North", the code tries <backgroundpath>\North.log, then
                            // North.logz. If neither exists backn is empty, and no background data
                            // is offered.
                            if (Setup.backgroundpath.Length > 0)
                            {

                                if (System.IO.Directory.Exists(Setup.backgroundpath) == false)
                                {
                                    System.IO.Directory.CreateDirectory(Setup.backgroundpath);
                                }
                                backn = Setup.backgroundpath + "\\" + equipment.selfield.name+".log";
                                if (File.Exists(backn) == false)
                                {
                                    backn = backn + "z"; //Try zip file..
                                    if (File.Exists(backn) == false)
                                    {
                                        backn = "";
                                    }
                                }
                            }
                            else
                            {
                                // With no background path set, one under the logs folder is set
                                // and created. backn stays empty, so no background is offered on
                                // this start.
                                Setup.backgroundpath = Setup.logspath + "\\background";
                                System.IO.Directory.CreateDirectory(Setup.backgroundpath);
                            }

                            // For field "North": localn is <temppath>\North.log and zipn is
                            // <logspath>\North.logz. sn is only used to build zipn.
                            string sn = logspath + "\\" + equipment.selfield.name;
                            string localn =  Setup.temppath + "\\" + equipment.selfield.name+".log";
                            string zipn = sn + ".logz";
                            // When appending, the current log file and the caller's zip name are
                            // kept. Otherwise the temp-folder file becomes the session's log file,
                            // which also names the network, AB-line and yield files below.
                            if (append == true)
                            {
                                localn= Draw2D.sLogFile;
                                zipn= fzipname;
                            }
                            else
                            {
                                Draw2D.sLogFile = localn;
                            }
                            // The network share is reset when the network timer runs or networking
                            // is configured on, and no network error is flagged.
                            if ((timerNetwork.Enabled==true || Setup.Network==1) && Setup.NetworkERROR==0)
                            {
                                if (Setup.netpath.Length > 2)
                                {
                                    error.log("\r\n\r\nSTARTING new network file for " + fname);
                                    timerNetwork.Enabled = false;
                                    // clearnetdrawings is set to true just above, so the shared
                                    // drawings are always cleared here and network numbering
                                    // restarts at 0.
                                    bool clearnetdrawings=true;
                                    if (clearnetdrawings == true)
                                    {
                                        error.log("Clear net drawings !  xnactl.clearNetdata() ");
                                        if (network.netdebug == 1) error.glog("Clear net drawings - xnactl.clearNetdata()", network.netlogfile);
                                        xnactl.clearNetdata();
                                        NextFreeNetworkNo = 0;
                                    }
                                    // The share folder is <netpath>\<NetworkID> and is created if
                                    // missing.
                                    DirectoryInfo di = new DirectoryInfo(Setup.netpath + "\\" + Setup.NetworkID);
                                    if (di.Exists == false)
                                    {
                                        System.IO.Directory.CreateDirectory(di.FullName);
                                    }
                                    string filematch = Path.GetFileName(Draw2D.sLogFile)+"*.net?";
                                    DeleteNetFiles(di, 12, "*.net?");
                                    // NetMaster.txt is overwritten, not appended, with the current
                                    // date, time and log file path.
                                    using (StreamWriter outfile = new StreamWriter(di+"\\NetMaster.txt", false))
                                    {
                                        outfile.Write(System.DateTime.Now.ToLongDateString() +"  " + System.DateTime.Now.ToLongTimeString() + "  " + Draw2D.sLogFile);
                                        outfile.Close();
                                    }
                                    try
                                    {
                                        // File.Copy without an overwrite flag throws if the target
                                        // exists, so any older equipment.net! is deleted first. A
                                        // failed copy is only logged, and the start goes on.
                                        if (System.IO.File.Exists(di + "\\equipment.net!") == true) System.IO.File.Delete(di + "\\equipment.net!");
                                        System.IO.File.Copy(Setup.equipmentfile, di + "\\equipment.net!");
                                    }
                                    catch (Exception ee)
                                    {
                                        error.log("File.Copy(Setup.equipmentfile=" + Setup.equipmentfile + " " + ee.Message + ee.StackTrace);
                                    }
                                }
                                else
                                {
                                    // A net path of 2 characters or fewer only produces this log
                                    // line. Nothing on the share is touched.
                                    error.log("Network enabled but not configured! netpath="+Setup.netpath);
                                }

                            }
                            // The logs-folder zip wins over the temp-folder log. Only the zip sets
                            // doread and islocallogz, so a later read of existing data uses the
                            // zip when it exists and the temp log otherwise.
                            bool doread=false;
                            bool islocallogz=false;
                            string readfname = "";
                            if (System.IO.File.Exists(zipn)==true)
                            {
                                readfname= zipn;
                                doread = true;
                                islocallogz = true;
                            }
                            else
                            {
                                if (System.IO.File.Exists(localn) == true)
                                {
                                    readfname = localn;
                                }
                            }
                            if (Draw2D.backgroundloaded == false && append==false)
                            {
                                Draw2D.ClearShapePoints(false);

                            }
                            // The operation start time comes from the current drawn GPS point when
                            // the index is above 0. Index 0 or -1 falls back to the clock.
                            if (Draw2D.DrawGPSarraypos > 0)
                            {
                                gpspoint arraypoint = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos];
                                equipment.Operationstartdatetime = arraypoint.datetime;
                            }
                            else
                                equipment.Operationstartdatetime = System.DateTime.Now;
                                
                            // When old data exists and this is not an append, the user or the
                            // flags decide whether to continue it (Yes), archive it and start
                            // fresh (No), or abort (Cancel).
                            if (readfname.Length > 0 && append == false)
                            {

                                DateTime filedate = System.IO.File.GetLastWriteTime(readfname);
                                // span.Days counts whole days only, so a file last written 29 days
                                // and 23 hours ago still counts as 29 and gets the dialog.
                                TimeSpan span = System.DateTime.Now - filedate;
                                timer1.Enabled = false;
                                DialogResult result;
                                // The dialog appears only for files younger than 30 days, on a
                                // manual start, without breaddata. Otherwise Yes is chosen for
                                // breaddata or for an autostart with a file under 2 days old, and
                                // No for everything else. So an autostart with a 5-day-old file,
                                // or a manual start with a 40-day-old file, archives the data
                                // without asking.
                                if (span.Days<30 && autostarted == false && breaddata==false)
                                {
                                    string csCaption = Setup.Getrmstring("Readfield", "Read file");
                                    string csMessage = Setup.Getrmstring("datwar1", "Data for ") + equipment.selfield.name + " " + Setup.Getrmstring("datwar2", " exists!") 
                                    + "\r\n" + Setup.Getrmstring("datwar3", "Add data?");
                                    string csMessage1 = equipment.selfield.name+": " + filedate.ToShortDateString() + " " + filedate.ToShortTimeString()
                                        + "\r\n" + Setup.Getrmstring("datwar4", "Select YES if you have not finished work in this field.")
                                        + "\r\n\r"
                                        +Setup.Getrmstring("datwar5", "Select NO if this is new work and you want to create a new file!");
                                    result = DotNetPerls.BetterDialog.ShowDialog(csCaption, csMessage, csMessage1, Setup.Getrmstring("Yes","Yes"), Setup.Getrmstring("No","No"), Setup.Getrmstring("Cancel", "Cancel"), MessageBoxIcon.Question)
                                         ;

                                }
                                else
                                {
                                    result = DialogResult.No;
                                    if ((span.Days < 2 && autostarted == true) || (breaddata==true))
                                    {
                                        result = DialogResult.Yes;
                                    }
                                }

                                // On Cancel the Start control is shown again, either as the touch
                                // button image or as the toolbar buttons, Started is cleared and
                                // the method returns before any counters or files are touched.
                                if (result == DialogResult.Cancel)
                                {
                                    if (Setup.debug>0 || Setup.tempdebug > 0) error.writedebug("start() answer=cancel");
                                    Draw2D.redrawing = false;
                                    if (Setup.touchStart == 1 && Setup.touchscreen == 1)
                                    {
                                        btntouchStart.Image = this.imageListIcon.Images[29];
                                    }
                                    else
                                    {
                                        tbStart1.Visible = true;
                                        tbStart1.Enabled = true;
                                        tbStop1.Visible = false;
                                    }
                                    Started = false;
                                    return;
                                }
                                else
                                {
                                    // No archives the existing files under new names and resets
                                    // the field. Yes only sets breaddata, so the data is read back
                                    // further down.
                                    if (result == DialogResult.No)
                                    {
                                        // copywasok records whether the first archive copy
                                        // succeeded. If it did, the session log below is deleted
                                        // without an extra .bak copy.
                                        bool copywasok = false;
                                        error.log("start(" + fname + ") answer=No");
                                        if (System.IO.File.Exists(readfname) == true)
                                        {
                                            // The archive name adds the file date and the current
                                            // millisecond of the day, e.g. "North -Monday, 3 June ...
                                            // -36000417.logz", so only an archive made in the same
                                            // millisecond overwrites another, because Copy is called
                                            // with overwrite true.
                                            string readfnameold = logspath + "\\" + equipment.selfield.name + " -" + filedate.ToLongDateString() + "-" + ((long)System.DateTime.Now.TimeOfDay.TotalMilliseconds).ToString().Trim();
                                            if (islocallogz == true) readfnameold = readfnameold+".logz"; else readfnameold = readfnameold+".log";
                                            try
                                            {
                                                // Delete runs only after a successful copy in the
                                                // same try, so if the copy fails the original stays
                                                // in place and copywasok stays false.
                                                System.IO.File.Copy(readfname, readfnameold, true);
                                                error.log("COPIED " + readfname + " to: " + readfnameold);
                                                copywasok = true;
                                                System.IO.File.Delete(readfname);
                                            }
                                            catch (Exception ee)
                                            {
                                                error.log("Problem copy 1" + readfname + " \r\n" + ee.Message + ee.StackTrace);
                                            }
                                            // When the archived file was the zip, its plain .log
                                            // twin is archived too. For "...\North.logz",
                                            // IndexOf(".log") cuts before ".logz" and gives
                                            // "...\North.log".
                                            if (islocallogz == true)
                                            {
                                                int inl;
                                                inl = readfname.IndexOf(".log");
                                                if (inl > 0)
                                                {
                                                    string readnfname = readfname.Substring(0, inl) + ".log";
                                                    if (System.IO.File.Exists(readnfname) == true)
                                                    {
                                                        filedate = System.IO.File.GetLastWriteTime(readnfname);
                                                        // The time-of-day part is read again here, so the
                                                        // twin's archive name can differ from the zip's by a
                                                        // few milliseconds.
                                                        readfnameold = logspath + "\\" + equipment.selfield.name + " -" + filedate.ToLongDateString() + "-" + ((long)System.DateTime.Now.TimeOfDay.TotalMilliseconds).ToString().Trim();
                                                        // Substring(inl) of the twin's name is ".log", which
                                                        // becomes the archive's extension.
                                                        readfnameold += readnfname.Substring(inl);
                                                        try
                                                        {
                                                            System.IO.File.Copy(readnfname, readfnameold, true);
                                                            error.log("DELETE " + readnfname + " copied to: " + readfnameold);
                                                            System.IO.File.Delete(readnfname);
                                                        }
                                                        catch (Exception ee)
                                                        {
                                                            error.log("Problem copy 2" + readnfname + " to " + readfnameold + "\r\n" + ee.Message + ee.StackTrace);
                                                        }
                                                    }
                                               }
                                            }
                                        }
                                        // If the session log in the temp folder still exists (for
                                        // example, when the zip was archived instead), it is
                                        // removed. It is first copied to its own name plus day and
                                        // month as two digits each, a dash, hour, minute and
                                        // second, and ".bak", but only when the first copy did not
                                        // succeed. The copy does not overwrite, so an existing
                                        // .bak of the same second makes it throw, and the delete
                                        // in the same try is then skipped.
                                        if (System.IO.File.Exists(Draw2D.sLogFile) == true)
                                        {


                                            if (Setup.debug>0 || Setup.tempdebug > 0) error.writedebug("DELETE " + Draw2D.sLogFile);
                                            string readfnameold = Draw2D.sLogFile + System.DateTime.Now.Day.ToString("00") + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Hour.ToString("00") + System.DateTime.Now.Minute.ToString("00") + System.DateTime.Now.Second.ToString("00") + ".bak";
                                            try
                                            {
                                                if (copywasok==false)
                                                {
                                                    System.IO.File.Copy(Draw2D.sLogFile, readfnameold);
                                                    error.log("File copy/delete from " + Draw2D.sLogFile + " to: " + readfnameold);
                                                }
                                                System.IO.File.Delete(Draw2D.sLogFile);

                                            }
                                            catch (Exception ee)
                                            {
                                                error.log("Problem copy 3 " + Draw2D.sLogFile + " to " + readfnameold + "\r\n" +ee.Message+ee.StackTrace);
                                            }
                                        }
                                        // Starting fresh resets the average, moves the field's
                                        // reference point to the current fix, takes the field's
                                        // stored area and restarts the strip-till counter at 1.
                                        equipment.dAcresAverage = 0;
                                        equipment.selfield.lat1 = JHGPS.currentlat;
                                        equipment.selfield.lon1 = JHGPS.currentlon;
                                        // The field's reference position is reset to the current
                                        // GPS fix and stored back into the field list when the
                                        // field is one of the list's.
                                        if (equipment.selfieldindex != -1)
                                            equipment.allfields[equipment.selfieldindex] = equipment.selfield;
                                        Draw2D.AcresinArea = equipment.selfield.area;
                                        Setup.StripTillCounter = 1;
                                    }
                                    else
                                    {
                                        error.log("start(" + fname + ") answer=Yes");
                                        if (Setup.debug>0 || Setup.tempdebug > 0) error.writedebug("start() answer=Yes");
                                        breaddata = true;
                                    }
                                }
                            }
                            // For equipment with colour change, the fill colour goes to 0. For
                            // device 2 the Raven base rate is also zeroed and the rate status
                            // label is shown.
                            if (equipment.selequip.colorchange==1)
                            {
                                Draw2D.setfillcolor(0);
                                if (equipment.selequip.device == 2)
                                {
                                    Raven.baserate = 0;
                                    this.toolStripStatusRATE.Visible = true;
                                }
                            }
                            // This re-adds the selected equipment after the list was cleared
                            // above, so it is the only entry.
                            equipment.equipmentlistAdd(equipment.selequip);
                            toolStripStatusLabel5.Text = "";
                            lblSpeed1.Text = "";
                            xnactl.DisplayMsg1 = false;
                            xnactl.Msg1 = "";
                            bSpeedTextSET = false;
                                // Points already drawn are trimmed, unless appending. Without
                                // background, only the last 50 points before the current one are
                                // kept: with index 120 and 121 points, 70 are removed, leaving 51,
                                // and the index becomes 50.
                                if (Draw2D.DrawGPSarraypos > 0 && append==false)
                                {
                                    if (Draw2D.backgroundloaded == false)
                                    {
                                        
                                        if (Draw2D.DrawGPSarraypos > 50)
                                        {
                                            Draw2D.DrawGPSpoint.RemoveRange(0, Draw2D.DrawGPSarraypos - 50);
                                        }
                                        xnactl.clear(false, false);
                                        Draw2D.DrawGPSScreenONpoint.Clear();
                                        Draw2D.DrawGPSScreenONpointLAT = 0;
                                        Draw2D.lastNotenumber = 0;
                                        Draw2D.ONCounter = 0;
                                    }
                                    else
                                    {
                                        // With a background loaded, points from
                                        // backgroundlastindex up to, but not including, the
                                        // current index are removed. With last index 400, current
                                        // index 650 and 651 points, 250 are removed, leaving 401,
                                        // and the index becomes 400. Then the old map is redrawn.
                                        Draw2D.DrawGPSpoint.RemoveRange(Draw2D.backgroundlastindex, Draw2D.DrawGPSarraypos-Draw2D.backgroundlastindex);
                                        Draw2D.DrawGPSScreenONpoint.Clear();

                                        
                                        xnactl.loadOldMap(0, 0, false); 
                                        Draw2D.DrawGPSScreenONpointLAT = 0;
                                        Draw2D.lastNotenumber = 0;
                                        Draw2D.ONCounter = 0;
                                    }
                                    // The drawing index is re-pointed at the last remaining point
                                    // after the trim.
                                    Draw2D.DrawGPSarraypos = Draw2D.DrawGPSpoint.Count-1;
                                }
                            Draw2D.initnavbar = true;
                            // A fresh session clears durations, distances, averages and area
                            // markers. Appending keeps them and only redraws the old map.
                            if (append == false)
                            {
                                equipment.Totalduration = new System.TimeSpan(0);
                                Draw2D.Startposforareacalc = -1;
                                Draw2D.Endposforareacalc = 0;
                                equipment.distancetravelledON = 0;
                                equipment.distancetravelledALL = 0;
                                Setup.ShowTravelDist = 0f;
                                lastcoverageaverageendpos = 0;
                                lastcoverageaverage = 0;
                                lastspeedaverage = 0;
                                lastspeedaverageendpos = 0;
                                lastspeedcounter = 0;
                                Yield.LastUpdatedRecord = 0;
                                // The field's stored area is used only when the field came from
                                // the field list.
                                if (equipment.selfieldindex != -1)
                                {
                                    Draw2D.AcresinArea = equipment.selfield.area;
                                }
                                Draw2D.AcresinAreaSET = 0;
                                // The main acre counters are zeroed only when resetcounters is 1.
                                // Otherwise they carry over from the previous field. The
                                // letter-suffixed acre counters below are always zeroed for a
                                // fresh session.
                                if (Setup.resetcounters == 1)
                                {
                                    equipment.dAcres = 0;
                                    equipment.dAcres2 = 0;
                                    lastacres1 = -1;
                                    lastacres2 = -1;
                                    DisplayAcres();
                                }
                                equipment.dAcresQ = 0;
                                equipment.dAcresW = 0;
                                equipment.dAcresE = 0;
                                equipment.dAcresR = 0;
                                equipment.dAcresG = 0;
                                equipment.dAcresV = 0;
                                equipment.dAcresAverage = 0;
                                // The field's shape file is read only if it exists. Any error is
                                // shown and logged, and the start still goes on.
                                if (shapen.Length > 0)
                                {
                                    if (File.Exists(shapen))
                                    {
                                        try
                                        {
                                            string shapeerror = "";
                                            shape.shapelayer shape1 = new shape.shapelayer();
                                            shape1.southhemi = false;
                                            shape1.filepath = shapen;
                                            shape1.WGS84 = true;
                                            shape1.Zone = 6;
                                            shape1.LineColor = Color.Green;
                                            shape1.Linethickness = 1;
                                            shape1.feet = false;
                                            // MapFilesInMemory is a library-wide setting, and it
                                            // is set before the shape file is opened so that the
                                            // opening uses it.
                                            EGIS.ShapeFileLib.ShapeFile.MapFilesInMemory = true;
                                            EGIS.ShapeFileLib.ShapeFile ShapeFile1 = new EGIS.ShapeFileLib.ShapeFile(shape1.filepath);
                                            shape.readshapefileEASYGIS(shape1, ShapeFile1, ref shapeerror);
                                            // The shape file is closed right after it is read,
                                            // before the acres display and shapes are refreshed.
                                            ShapeFile1.Close();
                                            DisplayAcres();
                                            LoadShapes();
                                        }
                                        catch (Exception ee)
                                        {
                                            MessageBox.Show(this, ee.Message + ee.StackTrace, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            error.log("Start() " + ee.Message + ee.StackTrace);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                Draw2D.DrawGPSScreenONpoint.Clear();
                                xnactl.loadOldMap(0, 0, false);
                            }
                            // Background data is offered only when a matching .log or .logz was
                            // found above. Declining leaves backgroundloaded as it was.
                            if (backn.Length > 0)
                            {
                                DialogResult result = DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("LoadBackground", "Background data found"), Setup.Getrmstring("LoadBackground1", "Found background data! Load this file?"), backn, "",Setup.Getrmstring("Yes","Yes"), Setup.Getrmstring("No", "No"), MessageBoxIcon.Question);
                                if (result == DialogResult.OK || result == DialogResult.Yes)
                                {
                                    int backtype = 1;
                                    // A second question chooses the display type: Yes or OK gives
                                    // type 3 (travel direction), and No or Cancel gives type 1.
                                    result = DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("Background", "Background"), Setup.Getrmstring("BackgroundTravel", "Show travel direction?"), "", Setup.Getrmstring("Yes", "Yes"), Setup.Getrmstring("No", "No"), Setup.Getrmstring("Cancel", "Cancel"), MessageBoxIcon.Question);
                                    if (result == DialogResult.OK || result == DialogResult.Yes)
                                    {
                                        backtype = 3;
                                    }
                                    else
                                    {
                                        backtype = 1;
                                    }
                                    readposdata(backn,backtype);
                                    // Once set, backgroundloaded makes the next start keep the AB
                                    // and shape points and trim drawn points only back to
                                    // backgroundlastindex.
                                    Draw2D.backgroundloaded = true;
                                }
                                
                            }
                            if (Setup.Network==1 && Setup.NetworkERROR==0)
                            {
                                // New net files are prepared only on a manual start, with file
                                // creation on. Counters, offset and a 5 write interval are reset
                                // first.
                                if (network.createnetfiles == 1 && autostarted == false)
                                {
				                    network.startnewfieldname = "";
                                    network.LastFileWriteOffset = 0;
                                    network.FileWriteInterval = 5;
                                    Setup.Networkfilecounter = 0;
                                    Setup.NetworkFwritecounter = 0;
                                    // The delete pattern is the log file name up to its last
                                    // ".log" plus "*.*". For "North.log" that is "North*.*" in the
                                    // share folder.
                                    string deletefile = Path.GetFileName(Draw2D.sLogFile);
                                    int nind = deletefile.LastIndexOf(".log");
                                    deletefile = deletefile.Substring(0, nind) + "*.*";
                                    if (network.netdebug == 1) error.glog("START() " + Setup.Networkfile, network.netlogfile);
                                    int counter = 0;
                                    bool errordel = false;
                                    // A pass with no exception so far ends the loop. Once a pass
                                    // has thrown, each further pass sleeps 100 ms, for at most 50
                                    // passes in all.
                                    while (counter < 50)
                                    {
                                        counter++;
                                        try
                                        {
                                            string[] txtf = Directory.GetFiles(Setup.netpath + "\\" + Setup.NetworkID, deletefile);
                                            if (txtf.Length > 0)
                                            {
                                                for (int cx = 0; cx < txtf.Length; cx++)
                                                {
                                                    if (network.netdebug == 1) error.glog("START() -delete " + txtf[cx], network.netlogfile);
                                                    File.Delete(txtf[cx]);
                                                }
                                            }
                                        }
                                        catch
                                        {
                                            errordel = true;
                                        }
                                        if (errordel == false)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            System.Threading.Thread.Sleep(100);
                                        }
                                    }
                                    // The counter was reset to 0 above, so the first net file is
                                    // "<logname>-0000.net". For "North.log" that is
                                    // "North.log-0000.net" in the share folder.
                                    Setup.Networkfile = Setup.netpath + "\\" + Setup.NetworkID + "\\" + Path.GetFileName(Draw2D.sLogFile) + "-" + Setup.Networkfilecounter.ToString("0000") + ".net";
                                    try
                                    {
                                        // The share folder is created after the delete loop. An
                                        // error here is ignored.
                                        if (System.IO.Directory.Exists(Setup.netpath + "\\" + Setup.NetworkID) == false)
                                            System.IO.Directory.CreateDirectory(Setup.netpath + "\\" + Setup.NetworkID);
                                    }
                                    catch
                                    {
                                    }
                                    if (network.netdebug == 1) error.glog("START network enabled." + Setup.Networkfile + " continuation=" + connect.ToString(), network.netlogfile);
                                }
                            }
                            // podatacomplete is true only when existing data was read back. It is
                            // passed on to the field records at the end.
                            bool podatacomplete = false;
                            if (breaddata == true)
                            {
                                // doread is true only when the logs-folder zip existed. Otherwise
                                // the temp-folder log is read.
                                if (doread == true)
                                {
                                    readposdata(zipn, 0);
                                    if (Setup.debug>0 || Setup.tempdebug > 0) error.writedebug("start()  readposdata(" + zipn + ")");
                                }
                                else
                                {
                                    readposdata(localn, 0);
                                    if (Setup.debug>0 || Setup.tempdebug > 0) error.writedebug("start()  readposdata(" + localn + ")");
                                }

                                // After reading old data, it is written to the network once and
                                // the counter moves on, so new data goes to "-0001.net". Any
                                // exception here is ignored.
                                if (network.createnetfiles == 1 && Setup.Network == 1 && autostarted == false && Setup.NetworkERROR == 0)
                                {
                                    try
                                    {
                                        if (network.netdebug == 1) error.glog("START()  ) ", network.netlogfile);
                                        network.writetoFile(true);
                                        Setup.Networkfilecounter++;
                                        Setup.Networkfile = Setup.netpath + "\\" + Setup.NetworkID + "\\" + Path.GetFileName(Draw2D.sLogFile) + "-" + Setup.Networkfilecounter.ToString("0000") + ".net";
                                    }
                                    catch
                                    {
                                    }
                                }
                                podatacomplete = true;
                            }
                            //Load ab lines
                            string abfile = Setup.logspath + "\\" + Path.GetFileName(Draw2D.sLogFile) + "-ab";
                            // When the last field file has ".l" after position 0, the AB file is
                            // its name up to that point plus ".log-ab". "C:\logs\North.logz" gives
                            // "C:\logs\North.log-ab", the same form as the default name built from
                            // the log file.
                            int indexlastfile=0;
                            if (Setup.LastFieldfile.Length>0)
                                indexlastfile = Setup.LastFieldfile.LastIndexOf(".l");
                            if (indexlastfile > 0)
                            {
                                abfile = Setup.LastFieldfile.Substring(0, indexlastfile) + ".log-ab";
                            }
                            if (File.Exists(abfile) == true)
                            {
                                DialogResult result = DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("LoadAB", "AB-lines for this field found!"), Setup.Getrmstring("LoadAB1", "Load the AB-lines?"), abfile, "", Setup.Getrmstring("Yes", "Yes"), Setup.Getrmstring("No", "No"), MessageBoxIcon.Question);
                                if (result == DialogResult.OK || result == DialogResult.Yes)
                                {
                                    // The last AB entry read becomes the active A, B and C points,
                                    // and updateABLine is then called.
                                    equipment.ReadABLines(abfile);
                                    if (Draw2D.ABpoints.Count > 0)
                                    {
                                        Draw2D.ABLATLON abu = new Draw2D.ABLATLON();
                                        abu = (Draw2D.ABLATLON)Draw2D.ABpoints[Draw2D.ABpoints.Count - 1];
                                        Draw2D.AB_pointALat = abu.AX;
                                        Draw2D.AB_pointALon = abu.AY;
                                        Draw2D.AB_pointBLat = abu.BX;
                                        Draw2D.AB_pointBLon = abu.BY;
                                        Draw2D.AB_pointCLat = abu.CX;
                                        Draw2D.AB_pointCLon = abu.CY;
                                        updateABLine();
                                    }
                                }
                            }
                            // A GPS date with year 2004 or earlier falls back to the system clock
                            // for the next operation's start time.
                            if (JHGPS.pvt_datetime.Year > 2004)
                            {
                                equipment.OperationNEXTstartdatetime = JHGPS.pvt_datetime;
                            }
                            else
                            {
                                equipment.OperationNEXTstartdatetime = System.DateTime.Now;
                            }
                            // An index of -1 means no points are drawn, so the operation starts at
                            // position 0. Otherwise it starts at the current point.
                            if (Draw2D.DrawGPSarraypos == -1)
                            {
                                equipment.Operationstartarraypos = 0;
                            }
                            else
                            {
                                equipment.Operationstartarraypos = Draw2D.DrawGPSarraypos;
                            }
                            // A header is built only when the log file does not exist yet: version
                            // 5, or 6 with implement GPS. A continued file gets no new header.
                            fi_logfile = new FileInfo(Draw2D.sLogFile);
                            string s1remoteupdate = "";
                            if (System.IO.File.Exists(Draw2D.sLogFile) == false)
                            {
                                logfileversion = 5;
                                if (Setup.UseImplementGPS == 1)
                                {
                                    logfileversion = 6;
                                }
                                s1remoteupdate = equipment.getheader(logfileversion);
                            }
                            equipment.fieldpathname = Draw2D.sLogFile;
                            equipment.origfieldpathname = Draw2D.sLogFile;
                            doboomtext = true;
                            dolinetext = true;
                            // The equipment line is written for every start, new or continued,
                            // after any header.
                            string logfilestarting=equipment.getequipmentline("EQUIPMENT2:", equipment.selequip)+ "\r\n";
                            // On an autostart the network file check is switched off, with status
                            // image 10 and the timer stopped. On a manual start the timer runs
                            // every 1000 ms when either check flag is 1.
                            if (Setup.Network == 1 && Setup.NetworkERROR == 0)
                            {
                                if (autostarted == true)
                                {
                                    network.DisplaybCheckNetworkFiles = 0;
                                    tbStatusNetwork.Image = this.imageList1.Images[10];
                                    timerNetwork.Enabled = false;
                                }
                                else
                                {
                                    if (network.DisplaybCheckNetworkFiles == 1 || network.bCheckNetworkFiles==1)
                                    {
                                        timerNetwork.Enabled = true;
                                        tbStatusNetwork.Image = this.imageList1.Images[9];
                                        timerNetwork.Interval = 1000;
                                    }
                                }
                            }

                            // The GPS write buffer is emptied, then filled with the header (empty
                            // for a continued file) and the equipment line. Controller blocks are
                            // added below, before the counter makes the data go out soon.
                            JHGPS.gpsdatastring.Length=0;
                            JHGPS.gpsdatastring.Append( s1remoteupdate);
                            JHGPS.gpsdatastring.Append( logfilestarting);
                            ulong FreeBytesAvailable;
                            ulong TotalNumberOfBytes;
                            ulong TotalNumberOfFreeBytes;

                            // The first two characters of the log path, such as "C:", name the
                            // drive to check. Under 1,000,000 free bytes the space is only logged,
                            // and the session still starts.
                            DevInfo.DeviceInfo.GetDiskFreeSpaceEx(Draw2D.sLogFile.Substring(0,2), out FreeBytesAvailable, out TotalNumberOfBytes, out TotalNumberOfFreeBytes);
                            if(FreeBytesAvailable<1000000)
                            {
                                error.log("Space issues!! " + System.Environment.NewLine +"Available Free space : " + FreeBytesAvailable + " Bytes");
                                error.log("Space issues!! " + System.Environment.NewLine +"Total space : " + TotalNumberOfBytes+ " Bytes");
                            }
                            // bLogToFile is set only after the log file name and start text are in
                            // place.
                            bLogToFile = true;
                            equipchanged = false;
                            setstartscreen();
                            // For devices 4, 13 and 16 with yield enabled, the yield file is the
                            // log path up to and including its last dot, plus "yield".
                            // "...\North.log" gives "...\North.yield".
                            if ((equipment.selequip.device == 4 || equipment.selequip.device==13 || equipment.selequip.device == 16) && Setup.yieldenabled == 1)
                            {
                                int locindex = Draw2D.sLogFile.LastIndexOf(".");
                                Yield.yieldfile = Draw2D.sLogFile.Substring(0, locindex + 1) + "yield";
                                Yield.yielddatastring.Length = 0;
                                yieldpoint = new gpspoint(0, 0);
                            }
                            if (Setup.collectfielddata==1)
                            {
                                // podatacomplete tells the field records whether existing data was
                                // read back on this start.
                                string autorec = fielddata.autofieldrecords(0,podatacomplete);
                                error.savefieldlog(autorec, "records",false,true);
                            }
                            bDraw = true;
                            mnuDeleteFile.Enabled = false;
                            Draw2D.redrawing = false;
                            mnuAddmetadata.Enabled = true;
                            // The metadata form is shown modeless on a manual start and gets the
                            // Stop button's current enabled state.
                            if (Setup.promptmetadata == 1 && autostarted==false)
                            {
                                frmMetadata frm12 = new frmMetadata(this,tbStop1.Enabled);
                                frm12.Show(this);
                            }
                            snote = "START";
                            dodilutiontext = true;
                            dovaltext = true;
                            doboomtext = true;
                            dogpstext = true;
                            dolinetext = true;
                            // Devices 2 and 20 add a RAVEN controller block, and devices 5 and 19
                            // a MICROTRAK block, each wrapped in CONTROLLER tags in the start
                            // text.
                            if (equipment.selequip.device == 2 || equipment.selequip.device==20)
                            {
                                JHGPS.gpsdatastring.Append("<CONTROLLER>\r\n");
                                JHGPS.gpsdatastring.Append(Raven.CreateControllerDataString("RAVEN",equipment.selequip.name));
                                JHGPS.gpsdatastring.Append("</CONTROLLER>\r\n");

                            }
                            if (equipment.selequip.device == 5 || equipment.selequip.device==19)
                            {
                                JHGPS.gpsdatastring.Append("<CONTROLLER>\r\n");
                                JHGPS.gpsdatastring.Append(MicroTrak.CreateControllerDataString("MICROTRAK",equipment.selequip.name));
                                JHGPS.gpsdatastring.Append("</CONTROLLER>\r\n");
                                // The MicroTrak last-write time starts at now, so its timing
                                // begins from this start.
                                MicroTrak.LASTDatatofile = System.DateTime.Now;
                            }

                            writetofilecounter = 200; //write the start data quickly to file
                            btnfirst.Focus();
                        }
                        else
                        {
                            // As Cancel above: the session stays not started, and resize shows Start again.
                            Started = false;
                            this.resize();
                            DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("Error","Error in "), Setup.Getrmstring("field1", "Please make a field selection first!"), "", "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Error);
                        }
                    }
                    // The watchdog is turned back on only if it was running when start was
                    // entered.
                    if (doagin == true)
                    {
                        timerWatchdog.Enabled = true;
                    }
                }
            }
            catch (Exception ee)
            {
                // Any exception logs its text, stops redrawing, re-enables Start and clears
                // Started, so the user can try again. Files and counters changed before the throw
                // are left as they are.
                error.log(ee.ToString()+"\r\n"+ee.StackTrace);
                Draw2D.redrawing = false;
                tbStart1.Enabled = true;
                Started = false;
            }
        }
    }
 }
