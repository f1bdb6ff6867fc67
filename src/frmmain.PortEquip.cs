using System;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using DotNetPerls;

namespace ZALRERIX.GPS
{
    public partial class frmmain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns 0 when the port is open, or already open at the requested rate; 1 when
        /// PortIsValid rejects the port; -1 when any step throws.
        /// </summary>
        public int OpenPortEquip(int iport, int ibaudrate, bool silent)
        {
            int retval = 1;
            try
            {
                if (PortIsValid(iport, "GPS", silent))
                {

                    // A baud rate of 0 means "not set" and falls back to 9600.
                    if (ibaudrate == 0) ibaudrate = 9600;

                    // Handlers are attached only when the SerialPort object is created, so calling
                    // this again does not subscribe them twice. The error paths below set the
                    // field to null, so the next call builds a new port and attaches them once
                    // more.
                    if (serialPortGPSEquip == null)
                    {
                        serialPortGPSEquip = new System.IO.Ports.SerialPort();
                        serialPortGPSEquip.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(serialPortGPSEquip_DataReceived);
                        serialPortGPSEquip.ErrorReceived += new System.IO.Ports.SerialErrorReceivedEventHandler(serialPortGPSEquip_Error);

                    }
                    timerWatchdog.Enabled = false;

                    // An open port at the same rate is left untouched, so this call is cheap. A
                    // different rate needs a close and reopen, because the settings below are
                    // applied only while the port is closed.
                    if (serialPortGPSEquip.IsOpen)
                    {
                        if (serialPortGPSEquip.BaudRate != ibaudrate)
                        {
                            // Pending bytes at the old rate are dropped so they are never read as
                            // data at the new rate.
                            serialPortGPSEquip.DiscardInBuffer();
                            serialPortGPSEquip.DiscardOutBuffer();
                            serialPortGPSEquip.Close();
                            Console.WriteLine("CHange to " + Setup.baudrateEquip);
                            // The pause gives the driver time to release the port before the
                            // reopen below.
                            Thread.Sleep(500);
                        }
                    }

                    if (!serialPortGPSEquip.IsOpen)
                    {
                        serialPortGPSEquip.PortName = "COM" + iport;
                        serialPortGPSEquip.BaudRate = ibaudrate;
                        serialPortGPSEquip.Parity = Parity.None;
                        serialPortGPSEquip.NewLine = "\n";
                        serialPortGPSEquip.ReadTimeout = 2500;
                        serialPortGPSEquip.WriteTimeout = 2500;
                        error.log("OpenPort GPS COM" + iport.ToString() + "," + ibaudrate + " , " + Setup.device);

                        serialPortGPSEquip.RtsEnable = true;

                        // This name is compared case-sensitively with an exact match. RTS is
                        // already set above, so for this device the branch adds only the stop bits
                        // and handshake.
                        if (Setup.deviceEquip.CompareTo("NV08C") == 0)
                        {
                            serialPortGPSEquip.RtsEnable = true;
                            serialPortGPSEquip.StopBits = StopBits.One;
                            serialPortGPSEquip.Handshake = Handshake.None;
                        }

                        serialPortGPSEquip.Open();
                        // The reader is started only after Open succeeds, and it is given the same
                        // handler that is attached to DataReceived.
                        startMonoReader(serialPortGPSEquip, serialPortGPSEquip_DataReceived);
                        Thread.Sleep(100);
                    }
                    // Code page 28591 is ISO-8859-1, which maps each byte 0-255 to one char. It is
                    // set on every successful call, including when the port was already open.
                    serialPortGPSEquip.Encoding = Encoding.GetEncoding(28591);
                    retval = 0;
                }
                else
                {
                    error.log("OpenPort GPS COM" + iport.ToString() + "," + ibaudrate + " , " + Setup.device + " PORT NOT VALID!");
                }
            }
            catch (Exception e1)
            {
                retval = -1;
                error.log("OpenPortEquip(" + iport.ToString() + "," + ibaudrate.ToString() + "," + silent.ToString() + ") \r\n" + e1.Message);
                // timer1 is stopped on every failure, even in silent mode. Only the dialogs depend
                // on silent.
                timer1.Enabled = false;
                if (!silent)
                {
                    pnlStatus.Visible = false;
                    // This is an exact, case-sensitive match on the exception text, so a
                    // differently worded message goes to the branches below.
                    if (e1.Message == "Port in use")
                    {
                        pnlStatus.Visible = false;
                        statusStrip1.Focus();
                        string s = Setup.Getrmstring("portsel2", "Please connect the GPS on a different port or change the COM port in setup. COM") + iport.ToString() + "\r\n" + Setup.Getrmstring("portsel3", "If the GPS is connected to the correct COM-port Windows may hold the COM-port, please restart your machine (disconnect GPS during restart!) in that case.");
                        BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("portsel1", "The port selected in Setup is already in use!"), s, "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Warning);
                    }
                    else
                    {
                        System.Diagnostics.Debug.WriteLine("error=" + e1.ToString());
                        if (e1.Message.IndexOf("does not exist")>0)
                        {
                            // Only the file type is read from this handle, to add it to the log.
                            IntPtr handle = CreateFile(serialPortGPSEquip.PortName, 0, 0, IntPtr.Zero, 3, FILE_ATTRIBUTE_NORMAL, IntPtr.Zero);
                            FileType filetype = GetFileType(handle);
                            error.log(e1.ToString() + "\r\n" + e1.StackTrace + "\r\nFile " + serialPortGPSEquip.PortName + " reports its type as: " + filetype);
                            
                            pnlStatus.Visible = false;
                            statusStrip1.Focus();
                            string s = Setup.Getrmstring("portsel4", "The port selected in Setup does not exist!") + "\r\n" + Setup.Getrmstring("portsel5", "Please change the COM port in setup.");
                            BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("porttitle", "Error com-port=") + iport.ToString(), s, "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Warning);

                            // Dropping the port object makes the next OpenPortEquip start from a
                            // new SerialPort.
                            if (serialPortGPSEquip != null)
                            {
                                serialPortGPSEquip.Close();
                                serialPortGPSEquip = null;
                            }

                    }
                        else
                        {
                            // A failure while closing is swallowed so the dialog and log below
                            // still run.
                            try
                            {
                                // An "access denied" open is checked against the other ports this
                                // form holds, to name which one shares the COM port.
                                if (e1.Message.IndexOf("is denied") > 0) //port in use?
                                {
                                    checkforSerialPortConflict("GPSEquip", serialPortGPSEquip.PortName, "GPSEquip");
                                }
                                serialPortGPSEquip.Close();
                                serialPortGPSEquip = null;
                            }
                            catch
                            {

                            }
                            BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), e1.Message, "", "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Error);
                            error.log(e1.ToString() + "\r\n" + e1.StackTrace);
                        }
                    }
                }
            }
            return retval;
        }



        /// <summary>
        /// port is the caller's own key, so its own field is skipped and never reported as a
        /// conflict with itself. Names are compared as exact strings. A null port is only logged.
        /// Each match opens its own modal box, so several boxes can appear one after another.
        /// </summary>
        private void checkforSerialPortConflict(string port, string comportname, string portdescription)
        {

            if (port != "AUTO")
            {
                if (serialPortAutosteer != null)
                {
                    if (serialPortAutosteer.PortName == comportname)
                    {
                        error.log("Port conflict between " + portdescription + " and Autosteer!!");
                        MessageBox.Show(this, "Port conflict between " + portdescription + " and Autosteer!!", "Error");
                    }
                }
                else
                    error.log("serialPortAutosteer == null");
            }
            if (port != "INTERFACE")
            {
                if (serialPortINTERFACE != null)
                {
                    if (serialPortINTERFACE.PortName == comportname)
                    {
                        error.log("Port conflict between " + portdescription + " and interface!!");
                        MessageBox.Show(this, "Port conflict between " + portdescription + " and interface!!", "Error");
                    }
                }
                else
                    error.log("serialPortINTERFACE == null");
            }
            if (port != "KEYBOARD")
            {
                if (serialPortKEYBOARD != null)
                {
                    if (serialPortKEYBOARD.PortName == comportname)
                    {
                        error.log("Port conflict between " + portdescription + " and keyboard!!");
                        MessageBox.Show(this, "Port conflict between " + portdescription + " and keyboard!!", "Error");
                    }
                }
                else
                    error.log("serialPortKEYBOARD == null");
            }
            if (port != "SEND1")
            {
                if (serialPortSEND1 != null)
                {
                    if (serialPortSEND1.PortName == comportname)
                    {
                        error.log("Port conflict between " + portdescription + " and controller write!!");
                        MessageBox.Show(this, "Port conflict between " + portdescription + " and controller write!!", "Error");
                    }
                }
                else
                    error.log("serialPortSEND1 == null");
            }
            if (port != "WEATHER")
            {
                if (serialPortWEATHER != null)
                {
                    if (serialPortWEATHER.PortName == comportname)
                    {
                        error.log("Port conflict between " + portdescription + " and weather!!");
                        MessageBox.Show(this, "Port conflict between " + portdescription + " and weather!!", "Error");
                    }
                }
                else
                    error.log("serialPortWEATHER == null");
            }
            if (port != "CONTROLLER")
            {
                if (serialPortCONTROLLER != null)
                {
                    if (serialPortCONTROLLER.PortName == comportname)
                    {
                        error.log("Port conflict between " + portdescription + " and controller!!");
                        MessageBox.Show(this, "Port conflict between " + portdescription + " and controller!!", "Error");
                    }
                }
                else
                    error.log("serialPortCONTROLLER == null");
            }
            if (port != "GPS")
            {
                if (serialPortGPS != null)
                {
                    if (serialPortGPS.PortName == comportname)
                    {
                        error.log("Port conflict between " + portdescription + " and GPS!!");
                        MessageBox.Show(this, "Port conflict between " + portdescription + " and GPS!!", "Error");
                    }
                }
                else
                    error.log("serialPortGPS == null");
            }
            if (port != "GPSEquip")
            {
                if (serialPortGPSEquip != null)
                {
                    if (serialPortGPSEquip.PortName == comportname)
                    {
                        error.log("Port conflict between " + portdescription + " and GPS Implement!!");
                        MessageBox.Show(this, "Port conflict between " + portdescription + " and GPS Implement!!", "Error");
                    }
                }
                else
                    error.log("serialPortGPSEquip == null");
            }
        }
        /// <summary>
        /// This logs the thread and message, writes them to the console, and then shows them in a
        /// blocking box.
        /// </summary>
        private void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Mono raises the event with a null sender: the current thread stands in for it.
            Thread t = (Thread)sender ?? Thread.CurrentThread;
            Exception ex = e.Exception;

            string s = "Thread ID: " + t.Name + "  " + t.ManagedThreadId.ToString() + " [ " + ex.Message + " ]";
            error.log(s);

            Console.WriteLine(s);

            MessageBox.Show(s);
        }

        /// <summary>
        /// Only the GPS and controller ports are closed here. Each close has its own empty catch,
        /// so a failure on one still lets the other close. The outer catch keeps this handler from
        /// throwing.
        /// </summary>
        private void OnUnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            try
            {
                Exception e = (Exception)args.ExceptionObject;

                if (serialPortGPS != null)
                {
                    if (serialPortGPS.IsOpen)
                    {
                        try
                        {
                            serialPortGPS.Close();
                            // This pause after each close gives the driver time to release the
                            // port.
                            Thread.Sleep(200);
                        }
                        catch
                        {

                        }
                    }
                }
                if (serialPortCONTROLLER != null)
                {
                    if (serialPortCONTROLLER.IsOpen)
                    {
                        try
                        {
                            serialPortCONTROLLER.Close();
                            error.log("     - close serialPortCONTROLLER OnUnhandledException port " + serialPortCONTROLLER.PortName);
                            Thread.Sleep(200);
                        }
                        catch
                        {

                        }
                    }
                }


                error.log("OnUnhandledException caught : " + e.Message);
            }
            catch (Exception e1)
            {
                error.log("OnUnhandledException exception : " + e1.Message + e1.StackTrace);
            }
        }


        private void WeatherBug_Error(object sender, WeatherBug_ErrorEventArgs args)
        {
            try
            {
                // The label is used only when wind or temperature display is on.
                if ((Setup.DisplayTemperature==1) ||(Setup.DisplayWind == 1))
                {
                    // A visible label keeps its last reading and is only greyed out. A hidden one
                    // is shown with "--".
                    if (!lblWeather.Visible)
                    {
                        lblWeather.Text = "--";
                        lblWeather.Visible = true;
                    }
                    lblWeather.ForeColor = System.Drawing.Color.Gray;
                }

            }
            catch (Exception e1)
            {
                error.log("WeatherBug_Error : " + e1.Message + e1.StackTrace);
            }
        }

        /// <summary>
        /// Parse the weather data and display in GUI. Also create metadata for observations
        /// </summary>
        /// <param name="sender">Parent dialog</param>
        /// <param name="args">Weather data</param>
        private void WeatherBug_WeatherReceived(object sender, WeatherBug_DataEventArgs args)
        {
            // Calls from a worker thread are posted to the UI thread through m_showWeather without
            // waiting, and the controls are touched only in the else branch.
            if (InvokeRequired)
            {
                Delegate d = m_showWeather;
                BeginInvoke(d, new object[] { sender, args });
            }
            else
            {
                // This initial value is never read, because it is always recomputed before use.
                bool needslog = true;

                if (Setup.DisplayWind == 1)
                {
                    lblWeather.Visible = true;

                    // Red appears only when the speed is strictly above the alarm value. Equal to
                    // the alarm is not red.
                    if (Setup.WindSpeedAlarm < args.windspeed)
                    {
                        lblWeather.ForeColor = Color.Red;
                    }
                    else
                    {
                        lblWeather.ForeColor = Color.Brown;
                    }

                    // The gust is shown only when it is higher than the steady speed. With format
                    // "00", 7.6/12.2 shows as "08/12".
                    if (args.gustwindspeed > args.windspeed)
                    {
                        // A unittype of "1" selects km/h. Every other value is labelled m/h.
                        if (args.unittype == "1")
                        {
                            lblWeather.Text = args.windspeed.ToString("00") + "/" + args.gustwindspeed.ToString("00")
                            + " km/h " + args.windirectionText;
                        }
                        else
                        {
                            lblWeather.Text = args.windspeed.ToString("00") + "/" + args.gustwindspeed.ToString("00")
                            + " m/h " + args.windirectionText;
                        }
                    }
                    else
                    {
                        lblWeather.Text = args.windspeedText + " " + args.windirectionText;
                    }
                    // The "/" separator is added only when temperature follows wind. With wind
                    // off, the text was cleared above, so the temperature stands alone.
                    if (Setup.DisplayTemperature == 1) lblWeather.Text = lblWeather.Text + "/";
                }
                else
                {
                    lblWeather.Visible = false;
                    lblWeather.Text = "";
                }
                if (Setup.DisplayTemperature == 1)
                {
                    lblWeather.Visible = true;
                    lblWeather.Text = lblWeather.Text + args.temperatureText;
                }
                // The result of distance is divided by 1000 and labelled km below.
                double d3 = JHGPS.distance(JHGPS.currentlat, JHGPS.currentlon, args.stationlat, args.stationlon) / 1000.0;

                string dist = "";
                if (Setup.unitpref == 0)
                {
                    // 0.621371192 converts km to miles. For example, 16.09 km gives 10 mi.
                    dist = (d3 * 0.621371192).ToString("00") + " mi";
                }
                else
                {
                    dist = d3.ToString("00") + " km";
                }

                lblWeather.ToolTipText = Setup.Getrmstring("Humidity", "Humidity") + ":" + args.humidity
                    + " " + args.stationname + " " + dist +" " + args.Weatherupdate.ToShortTimeString();

                // A record is written only with a GPS fix and only when more than
                // WeatherRecordinterval minutes of GPS time have passed since the last one.
                if (JHGPS.gpsconnected)
                {
                    TimeSpan ts = (JHGPS.pvt_datetime - weather.LastRecordedDateTime);

                    if (ts.TotalMinutes > Setup.WeatherRecordinterval)
                        needslog = true;
                    else
                        needslog = false;

                    if (needslog)
                    {
                        weather.LastRecordedDateTime = JHGPS.pvt_datetime;
                        weather.LastRecordedWindSpeed = args.windspeed;
                        weather.LastRecordedTemperature = args.temperature;
                        metadata.lastmetadata.Humidity = args.humidity.ToString() + " %";
                        metadata.lastmetadata.Temperature = args.temperatureText;
                        metadata.lastmetadata.Wind = args.windspeedText + " " + args.windirectionText;
                        metadata.lastmetadata.WindGust = args.gustwindspeedText + " " + args.gustwinddirectionText + " " + args.gusttime.ToShortTimeString();
                        // This is a case-sensitive substring test, so "weatherbug" matches
                        // anywhere in the model name.
                        if (Setup.Weatherstationmodel.IndexOf("weatherbug") > -1)
                        {
                            metadata.lastmetadata.Weatherstation = m_weatherBug.LiveWeatherData.stationid + " " + m_weatherBug.LiveWeatherData.stationname;
                        }
                        else
                        {
                                metadata.lastmetadata.Weatherstation = Setup.Weatherstationmodel;
                        }
                        string s = metadata.createmetadatastring(metadata.lastmetadata);

                        // The METADATA block goes into the GPS data string only while tbStop1 is
                        // enabled. The in-memory list below is appended in either case.
                        if (tbStop1.Enabled)
                        {
                            JHGPS.gpsdatastring.Append("<METADATA>\r\n");
                            JHGPS.gpsdatastring.Append(s + "\r\n");
                            JHGPS.gpsdatastring.Append("</METADATA>\r\n");
                        }

                        //save metadata used in plot to memory
                        MetadataManual newmanual = new MetadataManual("");
                        newmanual = metadata.lastmetadata;
                        // recordref ties this metadata entry to the current position in the drawn
                        // GPS array.
                        newmanual.recordref = Draw2D.DrawGPSarraypos;
                        newmanual.set = JHGPS.pvt_datetime;
                        metadata.MetadataArray.Add(newmanual);
                    }
                }
            }
        }

    }
}
