/*
 * Formats and shows the live yield, speed and work-rate readouts on the main form, and closes a
 * logging run. DisplayYield and DisplaySpeed write their text either into the xnactl overlay or
 * into form labels, depending on Setup flags. They share counters and cached averages such as
 * countinterval, lastspeedaverage and lastcoverageaverage with the rest of the form. stop either
 * leaves playback or ends a run. Ending a run appends a final STOP record and controller or yield
 * data to JHGPS.gpsdatastring, flushes that buffer to Draw2D.sLogFile and packs the file into a
 * .logz archive. It then restores the toolbar and adds the elapsed time to
 * equipment.Totalduration, which DisplaySpeed later reads. The res1m, res5m and res10m methods
 * check one grid menu item, set Draw2D.gridmeter and gridsplit and reinitialise the overlay grid;
 * setresolutiontext labels those items in metres or yards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Net.Sockets;
using Ionic.Zip;
using Microsoft.Win32;
using System.Diagnostics;
using System.Globalization;

namespace ZALRERIX.GPS
{
	public partial class frmmain : System.Windows.Forms.Form
	{
		#region Methods

        /// <summary>
        /// Builds the yield, moisture and fuel-flow readout for a speed given in km/h. Moisture
        /// with a positive average reads like "14.2 (13.8) %". Without an average it reads "14.2
        /// %", with a double space. A moisture of exactly 0 hides the moisture part. The fuel part
        /// is always built.
        /// </summary>
        void DisplayYield(double speedkmh)
        {
            // The yield text comes from Yield.getYieldText, which receives the speed, the selected
            // equipment width in metres and the current yield, weight and average speed values.
            string syield = Yield.getYieldText(speedkmh, equipment.selequip.equipsizeinmeter,
                           Yield.yield, Yield.weight, Yield.speedaverage);

            // InvariantCulture keeps a '.' decimal separator whatever the UI culture, so 14.25
            // shows as "14.2" or "14.3" and never with a comma.
            string moisture = Yield.moisture.ToString("0.0",CultureInfo.InvariantCulture) + " ";
            string fuel = Yield.fuelflow.ToString("0.0",CultureInfo.InvariantCulture) + " l/h";
            if (Yield.moistureaverage > 0)
            {
                moisture = moisture + "(" + Yield.moistureaverage.ToString("0.0",CultureInfo.InvariantCulture) + ") %";
            }
            else
                moisture += " %";
            if (Yield.moisture == 0)
                moisture = "";
            // When YieldOnMain is set, the three parts go to the overlay separately. lblYield is
            // written only while it still holds text, so the label is emptied once and not
            // rewritten on every update.
            if (Setup.YieldOnMain > 0)
            {
                xnactl.xnaYield = syield;
                xnactl.xnaMoisture = moisture;
                xnactl.xnaFuel = fuel;
                if (lblYield.Text.Length > 0)
                    lblYield.Text = "";
            }
            else
                lblYield.Text = syield + " " + moisture + " " + fuel;

         
        }
        /// <summary>
        /// Shows the speed (sp, in km/h) and the work-rate and completion readout. The speed text
        /// is rebuilt only when sp differs from the last shown value or countinterval has passed
        /// 1.5. countinterval is reset to 0 above 2.0 and after each redraw, and is not advanced
        /// here. The whole body is skipped when Setup.speeddisplay is 0.
        /// </summary>
        void DisplaySpeed(double sp, double equipmentsize)
        {
            try
            {
                // The raw km/h speed is stored first, before any unit conversion, so later code in
                // this method that reads currentspeedkmh uses km/h unless the standstill clamp
                // below sets it to 0.
                equipment.currentspeedkmh = sp;
                if (countinterval > 2.0)
                    countinterval = 0.0;
                if (Setup.speeddisplay > 0)
                {
                    if (sp != equipment.lastspeedkmh || countinterval > 1.5)
                    {
                        countinterval = 0;
                        double averagesp = 0;
                        // Speeds above 300 are only logged, together with the display mode; they
                        // are still shown.
                        if (sp > 300.0)
                        {
                            error.log("Speed = " + sp + "\r\nSetup.speeddisplay=" + Setup.speeddisplay);
                        }
                        // The running average is refreshed only in average mode (speeddisplay
                        // above 1) and after an operation has started. It is also refreshed only
                        // on the first pass (end position 0) or once more than 300 new positions
                        // exist, e.g. last end 1000 and current 1301.
                        if (Setup.speeddisplay > 1 && equipment.Operationstartarraypos > -1 &&
                            (Draw2D.DrawGPSarraypos - lastspeedaverageendpos > 300 || lastspeedaverageendpos == 0))
                        {
                            // JHGPS.averagespeed receives the index range since the last refresh,
                            // the previous average and the sample counter by ref. The end index is
                            // then stored so the next refresh starts from here.
                            lastspeedaverage = JHGPS.averagespeed(lastspeedaverageendpos, Draw2D.DrawGPSarraypos, lastspeedaverage, ref lastspeedcounter);
                            lastspeedaverageendpos = Draw2D.DrawGPSarraypos;
                        }
                        averagesp = lastspeedaverage;
                        // Unit conversion is applied to both current and average speed, rounded to
                        // one decimal. For example, 16.09 km/h becomes 10.0 mi/h, and 10 km/h
                        // becomes 5.4 knots (10 × 0.539956803456 = 5.3996).
                        if (Setup.speed == "mi/h")
                        {
                            sp = sp / 1.609344; //1 mi/h = 1.609344 km/h
                            sp = Math.Round(sp, 1);
                            averagesp = lastspeedaverage / 1.609344;
                            averagesp = Math.Round(averagesp, 1);
                        }
                        if (Setup.speed == "knots")
                        {
                            sp = sp * 0.539956803456;
                            sp = Math.Round(sp, 1);
                            averagesp = lastspeedaverage * 0.539956803456;
                            averagesp = Math.Round(averagesp, 1);
                        }
                        // The standstill threshold is checked after conversion, so it applies in
                        // the displayed unit. Below 0.3 both the shown value and currentspeedkmh
                        // are set to 0.
                        if (sp < 0.3)
                        {
                            sp = 0;
                            equipment.currentspeedkmh = 0;
                        }
                        // ToString here uses the current culture, unlike the yield readout.
                        string sSpeed = sp.ToString("0.0");
                        // In average mode the text reads "current/average", e.g. "12.3/11.8".
                        if (Setup.speeddisplay > 1)
                        {
                            sSpeed = sSpeed + "/" + averagesp.ToString("0.0");
                        }

                        if (Setup.SpeedOnMain > 0)
                        {
                            // bSpeedTextSET lets the label be emptied only once when switching to
                            // the overlay, instead of on every update.
                            if (bSpeedTextSET)
                            {
                                lblSpeed1.Text = "";
                                bSpeedTextSET = false;
				            }
                            xnactl.speed = sSpeed;
                        }
                        else
                        {
                            // The unit suffix is added only for the label; the overlay gets the
                            // bare number.
                            sSpeed = sSpeed + " " + unitspeed;
                            lblSpeed1.Text = sSpeed;
                            lblSpeed1.ForeColor = System.Drawing.Color.Blue;
                        }
                        // The stored value is the displayed one, after unit conversion and the
                        // zero clamp.
                        equipment.lastspeedkmh = sp;		//used to test for difference
                    }
                    string percentcov = "";
                    bool fperf = false;
                    // Bit 1 of coverageDisplay selects the instantaneous work rate, computed from
                    // width and currentspeedkmh.
                    if ((Setup.coverageDisplay & 1) >= 1)
                    {
                        fperf = true;
                        // The 0.3048 factor treats equipmentsize as feet. Example: 32.8 ft at 10
                        // km/h gives 32.8 × 0.3048 = 10.0 m, and 10.0 × 10 / 1000 = 0.1. The
                        // non-acre branch multiplies by 100, giving 10 ha/h; the acre branch
                        // multiplies by 247.105, giving 24.7 ac/h.
                        double perfo = equipmentsize * 0.3048 * equipment.currentspeedkmh / 1000.0; //ha pr hour
                        if (Setup.area == "acre")
                        {
                            // Converts the ha/h figure into ac/h (1 ha = 247.105381467/100 ac
                            // after the later scaling is skipped); with the nb-NO culture it is
                            // turned into decares (1 daa = 0.2471 ac).
                            perfo = perfo * 247.105381467;
                            if (Setup.strCulture == "nb-NO")  
                            {
                                perfo = perfo / 0.2471;
                            }
                        }
                        else
                        {
                            perfo *= 100.0;
                        }
                        // The rate is shown only while the status label holds the localized "ON"
                        // text; otherwise "0 " is shown.
                        if (toolStripStatusONOFF.Text == Setup.Getrmstring("ON", "ON"))
                        {
                            percentcov = perfo.ToString("0");
                        }
                        else
                        {
                            percentcov = "0 ";
                        }
                    }
                    // The average coverage rate and completion time are computed when completion
                    // is on or bit 2 of coverageDisplay is set, and only after an operation has
                    // started.
                    if ((Setup.completion == 1 || (Setup.coverageDisplay & 2) >= 1) && equipment.Operationstartarraypos > -1)
                    {
                        fperf = true;
                        // The average is recomputed only after more than 100 new positions since
                        // the last successful recompute.
                        if (Draw2D.DrawGPSarraypos - lastcoverageaverageendpos > 100)
                        {  
                            DateTime datetimenow = DateTime.Now;
                            // The clock source is GPS time when its year is after 2004, otherwise
                            // the last logged point's time, and failing both the PC clock; years
                            // 2004 or earlier count as unset.
                            if (JHGPS.pvt_datetime.Year > 2004)
                            {
                                datetimenow = JHGPS.pvt_datetime;
                            }
                            else
                            {
                                gpspoint gpslast = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos];
                                if (gpslast.datetime.Year > 2004)
                                {
                                    datetimenow = gpslast.datetime;
                                }
                            }
                            // Elapsed time is the current segment, measured from
                            // OperationNEXTstartdatetime, plus equipment.Totalduration. stop adds
                            // each finished segment to Totalduration, so pauses between runs are
                            // not counted.
                            TimeSpan duration = datetimenow - equipment.OperationNEXTstartdatetime;
                            duration = duration + equipment.Totalduration;
                            // dAcresAverage is in acres. For nb-NO it is divided by 0.2471 to give
                            // decares. When area is not "acre" it is divided by 2.471, e.g. 24.71
                            // ac gives 10 ha, and this replaces the decare value.
                            double acresave = equipment.dAcresAverage;
                            System.Console.WriteLine("  equipment.dAcresAverage=" + equipment.dAcresAverage.ToString("0.000") + "    duration.TotalHours=" + duration.TotalHours.ToString("0.000") + " h");
                            if (Setup.strCulture == "nb-NO")  
                            {
                                acresave = (equipment.dAcresAverage / 0.2471);	//convert ac to da
                            }
                            if (Setup.area != "acre")
                            {
                                acresave = equipment.dAcresAverage / 2.471;
                            }
                            // Under 0.01 h (36 s) of elapsed time the old average is kept and the
                            // end position is not advanced, so the next call tries again.
                            if (duration.TotalHours > 0.01)
                            {
                                lastcoverageaverage = acresave / duration.TotalHours;
                                System.Console.WriteLine(" lastcoverageaverage=" + lastcoverageaverage);
                                lastcoverageaverageendpos = Draw2D.DrawGPSarraypos;
                            }
 
                            // Completion time example: 10 ha remaining at 4 ha/h gives dHrs 2.5,
                            // so iHr 2 and iMin 30. Seconds are dropped, and lastendtime becomes
                            // the current time plus 2:30.
                            if (Setup.completion == 1 && Draw2D.AcresinArea > 0 && lastcoverageaverage > 0)
                            {
                                //lastcoverageaverage = acreremaning/hour = acreremaning / timeremaning
                                // timeremaning = acreremaning/lastcoverageaverage
                                double acresremaning = Draw2D.AcresinArea - equipment.dAcres;
                                // Nothing is estimated once done area reaches the field area, so
                                // lastendtime keeps its previous value.
                                if (acresremaning > 0)
                                {
                                    if (Setup.strCulture == "nb-NO")  
                                    {
                                        acresremaning = (acresremaning / 0.2471); ;
                                    }
                                    if (Setup.area != "acre")
                                    {
                                        acresremaning = acresremaning / 2.471;
                                    }
                                    double dHrs = acresremaning / lastcoverageaverage;
                                    int iHr = (int)dHrs;
                                    int iMin = (int)((dHrs - iHr) * 60);
                                    TimeSpan ts = new TimeSpan(iHr, iMin, 0);
                                    lastendtime = datetimenow + ts;
                                }
                            }
                        }
                        // Parts are joined with "/", e.g. "25/22/14:30" for instant rate, average
                        // rate and end time.
                        if ((Setup.coverageDisplay & 2) >= 1)
                        {
                            if (percentcov.Length > 0)
                                percentcov += "/";
                            percentcov += lastcoverageaverage.ToString("0");
                        }
                        if (Setup.completion == 1)
                        {
                            // The end time is shown only once an estimate has set lastendtime to a
                            // year after 2000.
                            if (lastendtime.Year > 2000)
                            {
                                if (percentcov.Length > 0)
                                    percentcov += "/";
                                percentcov += lastendtime.ToShortTimeString();
                            }
                        }
                    }
                    // Unit label: acres by default, decares for nb-NO, and hectares whenever area
                    // is not "acre", which overrides the decare choice.
                    if (fperf)
                    {
                        String unitAC = Setup.Getrmstring("unitAC", "ac/h");
                        if (Setup.strCulture == "nb-NO")  
                        {
                            unitAC = Setup.Getrmstring("unitDA", "daa/h");
                        }
                        if (Setup.area != "acre")
                        {
                            unitAC = Setup.Getrmstring("unitHA", "ha/h");
                        }
                        lblAvgPerformance.Text = percentcov + " " + unitAC;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception stops this update and is logged with its stack trace; the readouts
                // keep their old text.
                error.log("DisplaySpeed - " + ex.ToString() + "\r\n" + ex.StackTrace);
            }
        }
       
        /// <summary>
        /// Ends playback, or closes the current logging run. fStop only matters for the Campo
        /// export at the end, which also closes the form.
        /// </summary>
        void stop(bool fStop)
        {
            // In playback mode only the playback timer is stopped, the GPS is marked disconnected
            // and the layout is redone; no file work happens.
            if (ShowPlayBack)
            {
                timer3.Enabled = false;
                JHGPS.gpsconnected = false;
                ShowPlayBack = false;
                resize();
            }
            else
            {
                try
                {
                    Started = false;
                    mnuSaveAlldata.Enabled = true;
                    // Stopped is set here and cleared when the body finishes, so it blocks only a
                    // nested call made while this body is still running.
                    if (!Stopped)
                    {
                        Stopped = true;
                        tbStop1.Visible = false;
                        if (Setup.touchStart == 1 && Setup.touchscreen == 1)
                        {
                            btntouchStart.Image = imageListIcon.Images[29];
                        }
                        else
                        {
                            tbStart1.Visible = true;
                            tbStart1.Enabled = true;
                        }
                        // The Raven timer is paused during the flush and re-enabled near the end
                        // only if it was running here.
                        bool fTimerRaven = false;	// restart Raven data
                        if (timerRaven.Enabled)
                        {
                            timerRaven.Enabled = false;
                            fTimerRaven = true;
                        }
                        error.log("stop() Positions=" + Draw2D.DrawGPSarraypos + " File:" + Draw2D.sLogFile);
                        // The last position is tagged "STOP" with line "N" and written as one
                        // ';'-separated record. The fields are
                        // latitude;longitude;altitude;time;speed, then offsets for version 6, then
                        // on/off state and the gpstext suffix.
                        if (Draw2D.DrawGPSarraypos > 0)
                        {
                            gpspoint gpslast = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos];
                            snote = "STOP";
                            gpslast.note = snote;
                            gpslast.line = "N";
                            // The "R" round-trip format keeps full double precision for
                            // coordinates and offsets.
                            JHGPS.gpsdatastring.Append(gpslast.latitude.ToString("R", CultureInfo.InvariantCulture));
                            JHGPS.gpsdatastring.Append(";");
                            JHGPS.gpsdatastring.Append(gpslast.longitude.ToString("R", CultureInfo.InvariantCulture));
                            JHGPS.gpsdatastring.Append(";");
                            JHGPS.gpsdatastring.Append(gpslast.altitude.ToString("0.0", CultureInfo.InvariantCulture));
                            JHGPS.gpsdatastring.Append(";");
                            string tt = gpslast.datetime.ToString(CultureInfo.InvariantCulture);
                            JHGPS.gpsdatastring.Append(tt);
                            JHGPS.gpsdatastring.Append(";");
                            JHGPS.gpsdatastring.Append(gpslast.speed.ToString("0.0", CultureInfo.InvariantCulture));
                            JHGPS.gpsdatastring.Append(";");
                            // File version 6
                            if (logfileversion == 6)
                            {
                                JHGPS.gpsdatastring.Append(gpslast.latoffset.ToString("R", CultureInfo.InvariantCulture));
                                JHGPS.gpsdatastring.Append(";");
                                JHGPS.gpsdatastring.Append(gpslast.lonoffset.ToString("R", CultureInfo.InvariantCulture));
                                JHGPS.gpsdatastring.Append(";");
                            }
                            JHGPS.gpsdatastring.Append(gpslast.equiponoff.ToString());
                            JHGPS.gpsdatastring.Append(";");
                            // getgpstext is given an empty gpspoint as its second argument.
                            String gpstext = getgpstext(gpslast, new gpspoint());
                            JHGPS.gpsdatastring.Append(gpstext);
                        }
                        if (Setup.debug > 0 || Setup.tempdebug > 0)
                        {
                            error.writedebug("stop(" + fStop + ")");
                            error.writedebug("JHGPS.gpsdatastring.Length=" + JHGPS.gpsdatastring.Length);
                        }

                        if (JHGPS.gpsconnected)
                            grpHandWanding.Enabled = false;
                        if (Setup.tempdemo == 1)
                        {
                            btnsimu_Click(this, new EventArgs());
                        }
                        // Hand-wand points are saved only when any were recorded.
                        if (Draw2D.DrawHandWand.Count > 0)
                        {
                            if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug("stop() Handwandsave()");
                            Handwandsave();
                            if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug("stop() Handwandsave() DONE");
                        }
                        mnucheckPositionAccuracyToolStripMenuItem.Enabled = true;

                        autostarted = false;
                        // The AB points are written out before the list is cleared, so they are
                        // not lost.
                        writeABtoFile();
                        Draw2D.ABpoints.Clear();
                        bLogToFile = false;
                        // keySpace is called only when auto-boom is configured and currently
                        // engaged.
                        if (Setup.autoboom == 1 && equipment.autoboomengaged)
                        {
                            keySpace();
                        }
                        if (Draw2D.DrawGPSarraypos > 0)
                        {
                            // This stop time is provisional; it is replaced further down by GPS
                            // time or the PC clock.
                            equipment.Operationstopdatetime = ((gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos]).datetime;
                        }
                        else
                            equipment.Operationstopdatetime = DateTime.Now;
                        // The status panel is refreshed explicitly so the "Compressing" message
                        // paints before the blocking file and zip work.
                        pnlStatus.Visible = true;
                        txtConnect.Text = "Compressing " + Draw2D.sLogFile;
                        btnCancel.Visible = false;
                        pnlStatus.Refresh();

                        // Device codes 2 and 20 append Raven controller data and 5 and 19 append
                        // MicroTrak data, each inside CONTROLLER tags. Codes 4, 13 and 16 append
                        // yield data only when yield is enabled.
                        if (equipment.selequip.device == 2 || equipment.selequip.device == 20)
                        {
                            JHGPS.gpsdatastring.Append("<CONTROLLER>\r\n");
                            JHGPS.gpsdatastring.Append(Raven.CreateControllerDataString("RAVEN", equipment.selequip.name));
                            JHGPS.gpsdatastring.Append("</CONTROLLER>\r\n");
                        }
                        if (equipment.selequip.device == 5 || equipment.selequip.device == 19)
                        {
                            JHGPS.gpsdatastring.Append("<CONTROLLER>\r\n");
                            JHGPS.gpsdatastring.Append(MicroTrak.CreateControllerDataString("MICROTRAK", equipment.selequip.name));
                            JHGPS.gpsdatastring.Append("</CONTROLLER>\r\n");
                            MicroTrak.LASTDatatofile = DateTime.Now;
                        }
                        if ((equipment.selequip.device == 4 || equipment.selequip.device == 13 || equipment.selequip.device == 16) && Setup.yieldenabled == 1)
                        {
                            JHGPS.gpsdatastring.Append(Yield.storeYIELD());
                        }
                        //need to write last datastring if operation stop
                        if (Setup.Network == 1 && Setup.Networkfile.Length > 0 && Setup.NetworkERROR == 0)
                        {
                            if (network.createnetfiles == 1 && !autostarted)
                            {
                                network.writetoFile(true);
                            }
                        }
                        // The buffer is appended to the log file and emptied only after a
                        // successful write. If the write fails, the error is logged and the buffer
                        // keeps its content.
                        if (JHGPS.gpsdatastring.Length > 0)
                        {
                            if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug("stop() JHGPS.gpsdatastring.Length > 0");
                            try
                            {
                                using (StreamWriter sw = new StreamWriter(Draw2D.sLogFile, true))
                                {
                                    sw.Write(JHGPS.gpsdatastring.ToString());
                                    JHGPS.gpsdatastring.Length = 0;
                                    // close so it can be zipped
                                }
                            }
                            catch (Exception ex)
                            {
                                error.log("Error writing to file:" + Draw2D.sLogFile + "\r\n" + ex.StackTrace + ex.Message);
                            }
                            if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug("stop write to: " + Draw2D.sLogFile);
                        }
                        writeyieldfile();
                        try
                        {
                            // Archive path: a log under the temp path gets its archive in logspath
                            // under the same name. The first ".log" is cut and ".logz" added, e.g.
                            // field1.log becomes field1.logz. A name without ".log" makes
                            // Substring throw, which the outer catch logs.
                            string zip1 = Draw2D.sLogFile;
                            string sfile = Draw2D.sLogFile;
                            if (Draw2D.sLogFile != null)
                            {
                                if (Draw2D.sLogFile.IndexOf(Setup.temppath) > -1)
                                {
                                    zip1 = Setup.logspath + "\\" + Path.GetFileName(Draw2D.sLogFile);
                                }
                                int ii = zip1.IndexOf(".log");
                                zip1 = zip1.Substring(0, ii) + ".logz";


                                error.log("stop() compressing " + Draw2D.sLogFile + " to: " + zip1);
                                // When the archive exists and the log name itself contains
                                // ".logz", the old archive is copied to a backup named from the
                                // field name. The name also carries the archive's last-write long
                                // date and the milliseconds since midnight, and the old archive is
                                // then deleted.
                                if (File.Exists(zip1))
                                {
                                    if (Draw2D.sLogFile.IndexOf(".logz") > 0)
                                    {
                                        string field2 = Setup.logspath + "\\" + equipment.selfield.name;
                                        DateTime datez = File.GetLastWriteTime(zip1);
                                        String zip2 = @field2 + " -" + datez.ToLongDateString() + "-" + ((long)DateTime.Now.TimeOfDay.TotalMilliseconds).ToString().Trim() + ".logz";
                                        try
                                        {
                                            File.Copy(zip1, zip2, true);
                                            error.log("COPIED " + zip1 + " to: " + zip2);
                                            File.Delete(zip1);
                                        }
                                        catch (Exception ex)
                                        {
                                            error.log("Problem copy 1" + zip1 + " \r\n" + ex.Message + ex.StackTrace);
                                        }
                                    }
                                }
                                try
                                {
                                    // UpdateFile adds or replaces the log as an entry at the
                                    // archive root (empty directory path), and Save writes the
                                    // archive. A failure is only logged, and LastFieldfile is
                                    // still set to the archive path.
                                    using (ZipFile zip = new ZipFile(zip1))
                                    {
                                        zip.UpdateFile(Draw2D.sLogFile, "");
                                        zip.Save();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    error.log("stop() Compression error! Ionic.Zip.ZipFile zip " + ex.Message);
                                }

                                if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug("stop compress done! " + Draw2D.sLogFile + " to: " + zip1);
                                Setup.LastFieldfile = zip1;
                            }
                            else
                            {
                                error.log("stop() Draw2D.sLogFile WAS NULL! " + zip1);
                            }
                        }
                        catch (Exception ex)
                        {
                            error.log(ex.ToString() + "\r\n" + ex.StackTrace);
                        }
                        // Restores the toolbar and menus that are hidden or disabled while a run
                        // is active.
                        pnlStatus.Visible = false;
                        toolStriplblEquip.Visible = true;
                        btntouchStart.Image = imageListIcon.Images[29];
                        tbClear1.Enabled = true;
                        tbClear1.Visible = true;
                        Draw2D.penlinecolor = System.Drawing.Color.Black;
                        cmbField1.Enabled = true;
                        cmbField1.Visible = true;
                        toolStripSeparator6.Visible = true;
                        toolStripLabel2.Visible = true;
                        cmbEquipment1.Enabled = true;
                        cmbEquipment1.Visible = true;
                        toolStriplblEquip.Visible = true;
                        mnuRead.Enabled = true;
                        mnuDeleteFile.Enabled = true;

                        btnfirst.Focus();
                        bDraw = true;
                        // Resetting the area-calculation range lets the next area computation
                        // start afresh.
                        Draw2D.Startposforareacalc = -1;
                        Draw2D.Endposforareacalc = 0;


                        // The final stop time uses GPS time when its year is after 2004, else the
                        // PC clock. The segment since OperationNEXTstartdatetime is then added to
                        // Totalduration, which DisplaySpeed adds to its own elapsed time.
                        if (JHGPS.pvt_datetime.Year > 2004)
                        {
                            equipment.Operationstopdatetime = JHGPS.pvt_datetime;
                        }
                        else
                        {
                            equipment.Operationstopdatetime = DateTime.Now;
                        }
                        equipment.Totalduration = equipment.Totalduration + (equipment.Operationstopdatetime - equipment.OperationNEXTstartdatetime);
                        equipment.Operationstoparraypos = Draw2D.DrawGPSarraypos;

                        toolStripStatusLabel4.Text = "";
                        toolStripStatusLabel5.Text = "";
                        if (Setup.collectfielddata == 1)
                        {
                            string rstring = fielddata.autofieldrecords(1, false);
                            error.savefieldlog(rstring, "records", false, true);
                        }
                        if (fTimerRaven)
                        {
                            timerRaven.Enabled = true;
                        }
                        // The Campo export runs only when fStop is true: it writes a KML file for
                        // the field, optionally starts an xls export, and closes the form.
                        if (Setup.campo == 1 && fStop)
                        {
                            string sFieldKML = Setup.logspath + "\\KML";
                            System.IO.Directory.CreateDirectory(sFieldKML);
                            sFieldKML = sFieldKML + "\\" + equipment.selfield.name + ".kml";
                            if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug("Campo creating KML:" + sFieldKML);
                            shape.createKMLPathPolygon2(sFieldKML, equipment.selfield.name, true, 0, 0, true);
                            if (Setup.campoxls == 1)
                            {
                                // The xls target is named after the field and the stop date. The
                                // second path names a source sheet chosen by the equipment's
                                // operation, or "default" when that is empty.
                                string sxlsFile = Setup.recordspath + "\\" + equipment.selfield.name + "-" + equipment.Operationstopdatetime.ToLongDateString() + ".xls";
                                CenterField();
                                string sfrompath = equipment.selequip.operation; 
                                if (sfrompath.Length == 0)
                                    sfrompath = "default";
                                string s = Setup.recordspath + "\\" + sfrompath + ".xls";
                                xnactl.Cursor = Cursors.WaitCursor;

                                // The export runs on backgroundWorker2 with the target and source
                                // paths, and the wait cursor is set beforehand.
                                backgroundWorker2.RunWorkerAsync(new string[] { sxlsFile, s });
                            }

                            this.Close();
                        }

                    }
                    // Stopped is cleared on both the normal and the exception path, so the next
                    // stop call runs again.
                    Stopped = false;
                }
                catch (Exception ex)
                {
                    error.log("stop() - " + ex.Message.ToString() + "\r\n" + ex.StackTrace);
                }
                Stopped = false;
            }
        }
        /// <summary>
        /// Selects the 10 grid: only mnu10m is checked, gridmeter becomes 10 and gridsplit becomes
        /// split, or 10 when split is 0. balloonstringlength is their product, e.g. 10 × 10 = 100.
        /// The overlay grid is then reinitialised and the form repainted.
        /// </summary>
        void res10m(int split)
        {
            mnu1m.Checked = false;
            mnu5m.Checked = false;
            mnu10m.Checked = true;
            mnu50m.Checked = false;
            mnu100m.Checked = false;
            mnu200m.Checked = false;
            mnu500m.Checked = false;
            mnu2000m.Checked = false;
            Draw2D.gridmeter = 10;
            if (split == 0)
                Draw2D.gridsplit = 10;
            else
                Draw2D.gridsplit = split;

            xnactl.balloonstringlength = (float)Draw2D.gridmeter * Draw2D.gridsplit;
            xnactl.grid_init(6000);
            System.Diagnostics.Debug.WriteLine(" Draw2D.gridsplit=" + Draw2D.gridsplit + " gridmeter=" + Draw2D.gridmeter);

            this.Invalidate();
        }
        /// <summary>
        /// Same as res10m with gridmeter 1, e.g. split 0 gives balloonstringlength 1 × 10 = 10, and
        /// a different grid_init argument.
        /// </summary>
        void res1m(int split)
        {
            mnu1m.Checked = true;
            mnu5m.Checked = false;
            mnu10m.Checked = false;
            mnu50m.Checked = false;
            mnu100m.Checked = false;
            mnu200m.Checked = false;
            mnu500m.Checked = false;
            mnu2000m.Checked = false;
            Draw2D.gridmeter = 1;
            if (split == 0)
                Draw2D.gridsplit = 10;
            else
                Draw2D.gridsplit = split;

            xnactl.balloonstringlength = (float)Draw2D.gridmeter * Draw2D.gridsplit;
            xnactl.grid_init(1000);
            System.Diagnostics.Debug.WriteLine(" Draw2D.gridsplit=" + Draw2D.gridsplit + " gridmeter=" + Draw2D.gridmeter);

            this.Invalidate();
        }

        /// <summary>
        /// Same as res10m with gridmeter 5, e.g. split 0 gives balloonstringlength 5 × 10 = 50.
        /// </summary>
        void res5m(int split)
        {
            mnu1m.Checked = false;
            mnu5m.Checked = true;
            mnu10m.Checked = false;
            mnu50m.Checked = false;
            mnu100m.Checked = false;
            mnu200m.Checked = false;
            mnu500m.Checked = false;
            mnu2000m.Checked = false;
            Draw2D.gridmeter = 5;
            if (split == 0)
                Draw2D.gridsplit = 10;
            else
                Draw2D.gridsplit = split;

            xnactl.balloonstringlength = (float)Draw2D.gridmeter * Draw2D.gridsplit;
            xnactl.grid_init(3000);
            System.Diagnostics.Debug.WriteLine(" Draw2D.gridsplit=" + Draw2D.gridsplit + " gridmeter=" + Draw2D.gridmeter);

            this.Invalidate();
        }

        /// <summary>
        /// Labels the grid menu items in metres when Setup.squares is 1, otherwise in yards. Only
        /// the text changes, not the grid values, and the overlay grid is then reinitialised with
        /// 0.
        /// </summary>
        public void setresolutiontext()
        {
            if (Setup.squares == 1)
            {
                mnu1m.Text = "1 m";
                mnu5m.Text = "5 m";
                mnu10m.Text = "10 m";
                mnu50m.Text = "50 m";
                mnu100m.Text = "100 m";
                mnu200m.Text = "200 m";
                mnu500m.Text = "500 m";
                mnu2000m.Text = "2000 m";
            }
            else
            {
                mnu1m.Text = "1 yard";
                mnu5m.Text = "5 yards";
                mnu10m.Text = "10 yards";
                mnu50m.Text = "50 yards";
                mnu100m.Text = "100 yards";
                mnu200m.Text = "200 yards";
                mnu500m.Text = "500 yards";
                mnu2000m.Text = "2000 yards";
            }
            xnactl.grid_init(0);
        }

        void btnfirst_Click(object sender, System.EventArgs e)
        {
            if (Draw2D.DrawGPSpoint.Count > 0)
            {
            }
        }
        #endregion Methods 
	}
}
