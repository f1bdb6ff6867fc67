// frmmain part for the GPS path: the GPS port, the serial-port readers, the per-fix store step, the simulator, equipment and field selection and the version 2 log reader.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DotNetPerls;

namespace ZALRERIX.GPS
{
    public partial class frmmain : Form
    {
        // The reader thread of each port under Mono, which raises no DataReceived events.
        Hashtable monoreaders = new Hashtable();

        #region GPS port

        /// <summary>
        /// Opens the receiver's port "COM" + iport, the twin of OpenPortEquip. A baud rate of 0 takes 38400, the
        /// first AUTO step. A port already open at another rate is closed and opened again, which is how connect()
        /// steps through the AUTO rates on its retries. Returns 0 when open, 1 when the port does not exist, -1 on
        /// an exception.
        /// </summary>
        public int OpenPort(int iport, int ibaudrate, bool silent)
        {
            int retval = 1;
            try
            {
                if (PortIsValid(iport, "GPS", silent))
                {
                    if (ibaudrate == 0) ibaudrate = 38400;

                    if (serialPortGPS == null)
                    {
                        SerialPortFixer.Execute("COM" + iport.ToString());
                        serialPortGPS = new SerialPort();
                        serialPortGPS.DataReceived += new SerialDataReceivedEventHandler(serialPortGPS_DataReceived);
                        serialPortGPS.ErrorReceived += new SerialErrorReceivedEventHandler(serialPortGPS_Error);
                    }
                    timerWatchdog.Enabled = false;

                    if (serialPortGPS.IsOpen)
                    {
                        if (serialPortGPS.BaudRate != ibaudrate || serialPortGPS.PortName != "COM" + iport)
                        {
                            serialPortGPS.DiscardInBuffer();
                            serialPortGPS.DiscardOutBuffer();
                            serialPortGPS.Close();
                            Thread.Sleep(500);
                        }
                    }

                    if (!serialPortGPS.IsOpen)
                    {
                        serialPortGPS.PortName = "COM" + iport;
                        serialPortGPS.BaudRate = ibaudrate;
                        serialPortGPS.Parity = Parity.None;
                        serialPortGPS.NewLine = "\n";
                        serialPortGPS.ReadTimeout = 2500;
                        serialPortGPS.WriteTimeout = 2500;
                        error.log("OpenPort GPS COM" + iport.ToString() + "," + ibaudrate + " , " + Setup.device);

                        serialPortGPS.RtsEnable = true;

                        if (Setup.device.CompareTo("NV08C") == 0)
                        {
                            serialPortGPS.StopBits = StopBits.One;
                            serialPortGPS.Handshake = Handshake.None;
                        }

                        serialPortGPS.Open();
                        Thread.Sleep(100);
                        readState = 0;
                        startMonoReader(serialPortGPS, serialPortGPS_DataReceived);
                    }
                    serialPortGPS.Encoding = Encoding.GetEncoding(28591);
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
                error.log("OpenPort(" + iport.ToString() + "," + ibaudrate.ToString() + "," + silent.ToString() + ") \r\n" + e1.Message);
                timer1.Enabled = false;
                if (!silent)
                {
                    pnlStatus.Visible = false;
                    statusStrip1.Focus();
                    if (e1.Message == "Port in use")
                    {
                        string s = Setup.Getrmstring("portsel2", "Please connect the GPS on a different port or change the COM port in setup. COM") + iport.ToString() + "\r\n" + Setup.Getrmstring("portsel3", "If the GPS is connected to the correct COM-port Windows may hold the COM-port, please restart your machine (disconnect GPS during restart!) in that case.");
                        BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("portsel1", "The port selected in Setup is already in use!"), s, "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Warning);
                    }
                    else
                    {
                        if (e1.Message.IndexOf("is denied") > 0 && serialPortGPS != null)
                        {
                            checkforSerialPortConflict("GPS", serialPortGPS.PortName, "GPS");
                        }
                        BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("porttitle", "Error com-port=") + iport.ToString(), e1.Message, "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Warning);
                    }
                }
                try
                {
                    if (serialPortGPS != null) serialPortGPS.Close();
                }
                catch
                {
                }
            }
            return retval;
        }

        /// <summary>
        /// Mono raises no DataReceived events, so while a port is open a background thread hands what arrives to
        /// its DataReceived handler, as the event does on Windows. Called after Open; one thread per port.
        /// </summary>
        public void startMonoReader(SerialPort port, SerialDataReceivedEventHandler handler)
        {
            if (Type.GetType("Mono.Runtime") == null) return;
            Thread reader = (Thread)monoreaders[port];
            if (reader != null && reader.IsAlive) return;
            reader = new Thread(delegate ()
            {
                while (port.IsOpen)
                {
                    try
                    {
                        if (port.BytesToRead > 0) handler(port, null);
                    }
                    catch
                    {
                    }
                    Thread.Sleep(50);
                }
            });
            reader.IsBackground = true;
            monoreaders[port] = reader;
            reader.Start();
        }

        /// <summary>
        /// Closes the GPS link (serial, TCP or Bluetooth): nothing more is read until connect() runs again.
        /// </summary>
        public void disconnect()
        {
            try
            {
                timer1.Enabled = false;
                timerWatchdog.Enabled = false;
                JHGPS.gpsDisconnected = true;
                JHGPS.gpsconnected = false;
                if (serialPortGPS != null && serialPortGPS.IsOpen)
                {
                    // A receiver that went away fails the discard; its port is closed all the same.
                    try { serialPortGPS.DiscardInBuffer(); } catch (IOException) { }
                    serialPortGPS.Close();
                    error.log("disconnect() close GPS port " + serialPortGPS.PortName);
                }
                if (tcpipGPS != null && tcpipGPS.Connected)
                {
                    tcpipGPS.CloseClient();
                    tcpipGPS.OnRead -= tcpipGPS_OnRead;
                }
                if (BTS.GpsBT != null)
                {
                    BTS.GpsBT.KillConnection();
                    BTS.GpsBT.Cancel();
                }
                pnlStatus.Visible = false;
                mnuConnect1.Enabled = true;
                toolStripStatusLat.Text = Setup.Getrmstring("Disconnected", "Disconnected");
            }
            catch (Exception e)
            {
                error.log("disconnect() " + e.Message + e.StackTrace);
            }
        }

        /// <summary>
        /// Writes what the receiver type needs when its link has been opened: target 3 is the GPS port, 1 the
        /// receiver behind the FreePilot Bluetooth link (written as is, as the connect retries of timer1 do, which
        /// repeat these commands).
        /// </summary>
        public void initdevice(int attempt, int target)
        {
            try
            {
                if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug("initdevice(" + attempt + "," + target + ") " + Setup.device);
                ArrayList commands = new ArrayList();
                if (Setup.device == "Garmin 16A" || Setup.device == "Garmin 18PC 5Hz")
                {
                    commands.Add(JHGPS.GarminRequestTime());
                    commands.Add(JHGPS.GarminRequestPos());
                }
                if (Setup.device.CompareTo("Novatel Smartantenna") == 0)
                {
                    commands.Add("log gpgga ontime 0.2\r\n");
                }
                if (Setup.device.CompareTo("i.Trek M7") == 0)
                {
                    commands.Add("$PMTK251,,38400⨟\r\n");
                }
                foreach (string s in commands)
                {
                    if (target != 1) SendData(target, s);
                    else if (BTS.AutoSteerIsConnected()) BTS.AutosteerBT.SendMessage(s);
                }
            }
            catch (Exception e)
            {
                error.log("initdevice(" + attempt + "," + target + ") " + e.Message + e.StackTrace);
            }
        }

        #endregion

        #region serial port readers

        // Adds text to buf and returns the lines ended by end, without it. The start text begins a new line,
        // dropping anything before it.
        private static ArrayList getlines(StringBuilder buf, string text, string start, string end)
        {
            ArrayList lines = new ArrayList();
            foreach (char c in text)
            {
                if (start.Length > 0 && c == start[0]) buf.Length = 0;
                buf.Append(c);
                if (buf.Length >= end.Length && buf.ToString(buf.Length - end.Length, end.Length) == end)
                {
                    string line = buf.ToString(0, buf.Length - end.Length).TrimEnd('\r');
                    buf.Length = 0;
                    if (line.Length > 0) lines.Add(line);
                }
                else if (buf.Length > 1000) buf.Length = 0;
            }
            return lines;
        }

        // The readers below touch the window, so the text is handed to them on its thread.
        public void serialPortGPS_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                string s = ((SerialPort)sender).ReadExisting();
                BeginInvoke(new Action<string, int>(ProcessGPSData), s, 3);
            }
            catch (Exception ex)
            {
                error.log("serialPortGPS_DataReceived " + ex.Message + ex.StackTrace);
            }
        }

        public void serialPortGPSEquip_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                foreach (string line in getlines(PortGPSreceivedEquip, ((SerialPort)sender).ReadExisting(), "$", "\n"))
                {
                    BeginInvoke(new Action<string>(port_OnReadEquip), line);
                }
            }
            catch (Exception ex)
            {
                error.log("serialPortGPSEquip_DataReceived " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// The devices that ProcessControllerData frames itself (Raven, MicroTrak, LH5000, EK45SERIAL, 16) get the
        /// bytes; the others (EK-45, EC-Surveyor, ...) get whole lines, from their start trigger, through portCONTROLLER_OnRead.
        /// </summary>
        public void serialPortCONTROLLER_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                SerialPort port = (SerialPort)sender;
                byte[] bytes = new byte[port.BytesToRead];
                int n = port.Read(bytes, 0, bytes.Length);
                int device = equipment.selequip.device;
                if (device == 2 || device == 5 || device == 12 || device == 16 || device == 22)
                {
                    BeginInvoke(new Action<byte[], int>(ProcessControllerData), bytes, n);
                }
                else
                {
                    string start = "";
                    if (serialPortCONTROLLERStartTrigger > 13) start = ((char)serialPortCONTROLLERStartTrigger).ToString();
                    foreach (string line in getlines(stController, port.Encoding.GetString(bytes, 0, n), start, "\n"))
                    {
                        BeginInvoke(new Action<string>(portCONTROLLER_OnRead), line);
                    }
                }
            }
            catch (Exception ex)
            {
                error.log("serialPortCONTROLLER_DataReceived " + ex.Message + ex.StackTrace);
            }
        }

        public void serialPortKEYBOARD_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                foreach (string line in getlines(PortKEYBOARDreceived, ((SerialPort)sender).ReadExisting(), serialPortKEYBOARDStartTrigger, serialPortKEYBOARDEndTrigger))
                {
                    BeginInvoke(new Action<string>(portKeyboard_OnRead), line);
                }
            }
            catch (Exception ex)
            {
                error.log("serialPortKEYBOARD_DataReceived " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Relay box / rate sensor port: text from the start trigger on is collected, and once the end trigger has
        /// come and nothing more is waiting the whole reply goes to portSEND1_OnRead (the Kit-108 replies carry their
        /// value on the line after the command).
        /// </summary>
        public void serialPortSEND1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                SerialPort port = (SerialPort)sender;
                foreach (char c in port.ReadExisting())
                {
                    if (PortSEND1received.Length == 0 && serialPortSEND1StartTrigger != 13 && c != (char)serialPortSEND1StartTrigger) continue;
                    PortSEND1received.Append(c);
                }
                if (PortSEND1received.ToString().IndexOf((char)serialPortSEND1EndTrigger) > 0 && port.BytesToRead == 0)
                {
                    BeginInvoke(new Action<string>(portSEND1_OnRead), PortSEND1received.ToString());
                    PortSEND1received.Length = 0;
                }
                if (PortSEND1received.Length > 4000) PortSEND1received.Length = 0;
            }
            catch (Exception ex)
            {
                error.log("serialPortSEND1_DataReceived " + ex.Message + ex.StackTrace);
            }
        }

        public void serialPortAutosteer_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                foreach (string line in getlines(PortAutosteerreceived, ((SerialPort)sender).ReadExisting(), "$", "\n"))
                {
                    BeginInvoke(new Action<string>(AutoSteerRead), line);
                }
            }
            catch (Exception ex)
            {
                error.log("serialPortAutosteer_DataReceived " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// The weather stations of the setup dialog (AirMar, WatchDog) send NMEA 0183 lines; setupportWEATHER
        /// switches the WatchDog to MDA and MWD. Their values go into weather, which weatherData() shows and records.
        /// </summary>
        public void serialPortWEATHER_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                foreach (string line in getlines(PortWEATHERreceived, ((SerialPort)sender).ReadExisting(), serialPortWeatherStartTrigger, serialPortWeatherEndTrigger))
                {
                    if (Setup.LogWeather > 0) error.glog(line, "Weather.log");
                    weatherline(line);
                }
            }
            catch (Exception ex)
            {
                error.log("serialPortWEATHER_DataReceived " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// One station line: MDA (pressure in bar, air temperature in C, relative humidity, true wind direction,
        /// wind speed in knots) or MWD (true wind direction, wind speed in knots). Temperature and wind speed are
        /// kept in the unit of Setup.Weatherunit (C and km/h, or F and mph), the pressure in kPa.
        /// </summary>
        private void weatherline(string line)
        {
            NMEASentence nmea = new NMEASentence(line);
            if (nmea.startpos != 0) return;
            int star = line.IndexOf('*');
            string[] f = (star > 0 ? line.Substring(0, star) : line).Split(',');
            CultureInfo inv = CultureInfo.InvariantCulture;
            bool metric = Setup.Weatherunit == "metric";
            string dir = "", knots = "";
            if (nmea.TypeID == "MDA" && f.Length > 17)
            {
                if (f[3].Length > 0) weather.BarometricPressure = (int)Math.Round(Convert.ToDouble(f[3], inv) * 100);
                if (f[5].Length > 0)
                {
                    double t = Convert.ToDouble(f[5], inv);
                    weather.CurrentOutsideTemperature = (float)(metric ? t : t * 9 / 5 + 32);
                }
                if (f[9].Length > 0) weather.CurrentOutsideHumidity = (int)Math.Round(Convert.ToDouble(f[9], inv));
                dir = f[13];
                knots = f[17];
            }
            else if (nmea.TypeID == "MWD" && f.Length > 5)
            {
                dir = f[1];
                knots = f[5];
            }
            else return;
            if (dir.Length > 0) weather.WindDirection = (int)Math.Round(Convert.ToDouble(dir, inv));
            if (knots.Length > 0) weather.CurrentWindSpeed = (int)Math.Round(Convert.ToDouble(knots, inv) * (metric ? 1.852 : 1.150779));
            weather.DataTime = DateTime.Now;
        }

        // Port errors are logged; those of the GPS port also count toward connect()'s limit of 25.
        public void serialPortGPS_Error(object sender, SerialErrorReceivedEventArgs e)
        {
            timeouterror++;
            porterror("GPS", sender, e);
        }

        public void serialPortGPSEquip_Error(object sender, SerialErrorReceivedEventArgs e)
        {
            porterror("GPSEquip", sender, e);
        }

        public void serialPortCONTROLLER_Error(object sender, SerialErrorReceivedEventArgs e)
        {
            porterror("CONTROLLER", sender, e);
        }

        public void serialPortKEYBOARD_Error(object sender, SerialErrorReceivedEventArgs e)
        {
            porterror("KEYBOARD", sender, e);
        }

        public void serialPortSEND1_Error(object sender, SerialErrorReceivedEventArgs e)
        {
            porterror("SEND1", sender, e);
        }

        public void serialPortWEATHER_Error(object sender, SerialErrorReceivedEventArgs e)
        {
            weather.TotalErrors++;
            porterror("WEATHER", sender, e);
        }

        public void serialPortAutosteer_Error(object sender, SerialErrorReceivedEventArgs e)
        {
            porterror("Autosteer", sender, e);
        }

        private void porterror(string name, object sender, SerialErrorReceivedEventArgs e)
        {
            error.log("serialPort" + name + "_Error " + ((SerialPort)sender).PortName + " " + e.EventType.ToString());
        }

        #endregion

        #region equipment and field

        /// <summary>
        /// Fills the equipment combo from Draw2D.DrawEquipment (the implements of equipment.txt and those found in
        /// read logs; a point's equipmentID is its index there) and selects index. The list is read from
        /// equipment.txt when it is empty, and for index -1 when the combo shows a list already (the setup dialog
        /// has just rewritten the file); -1 then keeps the selected implement. setequipment() makes the selection
        /// the working implement.
        /// </summary>
        public void updatecmbequip(int index)
        {
            try
            {
                if (Draw2D.DrawEquipment.Count == 0 || (index < 0 && cmbEquipment1.Items.Count > 0))
                {
                    ArrayList list = equipment.readequipmentfromfile(Setup.equipmentfile);
                    Draw2D.DrawEquipment.Clear();
                    Draw2D.DrawEquipment.AddRange(list);
                }
                cmbEquipment1.Items.Clear();
                for (int i = 0; i < Draw2D.DrawEquipment.Count; i++)
                {
                    equipmentstruc eq = (equipmentstruc)Draw2D.DrawEquipment[i];
                    cmbEquipment1.Items.Add(eq.name);
                    if (index < 0 && eq.name == equipment.selequip.name) index = i;
                }
                if (index >= cmbEquipment1.Items.Count) index = cmbEquipment1.Items.Count - 1;
                if (index < 0 && cmbEquipment1.Items.Count > 0) index = 0;
                if (index > -1) cmbEquipment1.SelectedIndex = index;
            }
            catch (Exception e)
            {
                error.log("updatecmbequip(" + index + ") " + e.Message + e.StackTrace);
            }
        }

        /// <summary>The implement picked in the equipment combo becomes the selected one.</summary>
        private void cmbEquipment1_SelectedIndexChanged(object sender, EventArgs e)
        {
            setequipment();
        }

        /// <summary>
        /// Makes the implement selected in the equipment combo the working one (equipment.selequip and its index)
        /// and shows it on the section panel and the map. Runs when the receiver connects and when another implement is picked.
        /// </summary>
        public void setequipment()
        {
            try
            {
                int i = cmbEquipment1.SelectedIndex;
                if (i > -1 && i < Draw2D.DrawEquipment.Count)
                {
                    equipment.SelectedEquipindex = (short)i;
                    equipment.selequip = (equipmentstruc)Draw2D.DrawEquipment[i];
                }
                Draw2D.equipmentwidthinmeter = equipment.selequip.equipsizeinmeter;
                // The implement's own port, opened as the test window opens it: the interface box or the
                // rate controller (EC-Surveyor and the USB boxes are opened by setONOFFsize).
                equipmentstruc q = equipment.selequip;
                if (q.device == 1 && !q.interfaceboxsameport && (serialPortINTERFACE == null || !serialPortINTERFACE.IsOpen))
                    setupportINTERFACE(q.comport, q.baudrate, true);
                string controller = q.device == 2 ? "Raven" : q.device == 5 ? "MicroTrak" : q.device == 12 ? "LH5000"
                    : (q.device == 7 || q.device == 22 || (q.device == 13 && Setup.yieldenabled == 1)) ? equipment.getequipmentdevicename(q.device) : "";
                if (controller.Length > 0 && (serialPortCONTROLLER == null || !serialPortCONTROLLER.IsOpen))
                    setupportCONTROLLER(controller, q.comport, q.baudrate, q.name, true);
                // The Lexion's PCAN adapter, polled by timerRaven as the CAN test window polls it.
                if (q.device == 4 && Setup.yieldenabled == 1 && !Yield.InitCAN)
                {
                    Yield.initPEAK_CAN(4);
                    timerRaven.Tag = "Lexion";
                    timerRaven.Interval = 250;
                    timerRaven.Enabled = true;
                }
                // The Kit-108 relay box of boom control (serial write device), switched by auto-boom.
                if (q.deviceWrite == 2 && Setup.autoboom == 1 && (serialPortSEND1 == null || !serialPortSEND1.IsOpen))
                    setupportSEND1("Kit-108", q.comportWrite, q.baudrateWrite, q.name);
                pnBooms.Invalidate();
                xnactl.Invalidate();
            }
            catch (Exception e)
            {
                error.log("setequipment() " + e.Message + e.StackTrace);
            }
        }

        /// <summary>
        /// Selects the field called name (case ignored) in the field combo and as equipment.selfield. Returns its
        /// index in equipment.allfields, or -1 when there is none (logged unless silent).
        /// </summary>
        public int selectFieldname(string name, bool silent)
        {
            for (int i = 0; i < equipment.allfields.Count; i++)
            {
                fieldstruc fs = (fieldstruc)equipment.allfields[i];
                if (string.Compare(fs.name, name, true, CultureInfo.InvariantCulture) == 0)
                {
                    if (i < cmbField1.Items.Count) cmbField1.SelectedIndex = i;
                    equipment.selfieldindex = i;
                    equipment.selfield = fs;
                    return i;
                }
            }
            if (!silent) error.log("selectFieldname(" + name + ") no such field");
            return -1;
        }

        #endregion

        #region store position

        /// <summary>
        /// The per-fix step (port_OnRead, the CAN/JD bridge readers; the AB-line dialog stores its A, B, C points
        /// with dir "N"). dir is the point's line type: "L" continues the track, "N" starts a new piece and only
        /// marks a place, leaving the current position alone. The point gets the selected implement's state
        /// (setONOFFsize), width, heading, swath edges, colour and GPS quality and the pending note (snote), goes
        /// into Draw2D.DrawGPSpoint (thinned as the log readers thin: under 0.5 m from the last point with the
        /// implement on, under 1 m off) and, while log is set, into the log buffer in the readers' line format.
        /// Then the distance and area counters, the automatic field area, strip-till, the displays, the AB guidance
        /// and the trial check.
        /// </summary>
        public void storepos(bool log, double lat, double lon, float alt, DateTime time, string dir, float speed)
        {
            try
            {
                bool fix = dir != "N";
                if (fix)
                {
                    JHGPS.setPos(lat, lon, alt, time);
                    JHGPS.currentlat = lat;
                    JHGPS.currentlon = lon;
                }
                equipmentstruc mequip = equipment.selequip;
                byte iEquip = 0;
                byte boom18 = 0;
                byte boom28 = 0;
                bool masteroff = false;
                setONOFFsize(mequip, ref iEquip, ref boom18, ref boom28, speed, ref masteroff);
                if (iEquip == 0)
                {
                    boom18 = 0;
                    boom28 = 0;
                }
                if (boom18 != equipment.equipmentstatus.boom18 || boom28 != equipment.equipmentstatus.boom28) pnBooms.Invalidate();
                equipment.equipmentstatus.boom18 = boom18;
                equipment.equipmentstatus.boom28 = boom28;
                equipment.equipmentstatus.mainONOFF = iEquip;

                // Worked width in feet: the implement's, or with sections the sum of those on (inches) / 12.
                float width = 0;
                if (iEquip == 1)
                {
                    width = mequip.equipsize;
                    if (mequip.nobooms > 0)
                    {
                        float[] booms = { mequip.boom1, mequip.boom2, mequip.boom3, mequip.boom4, mequip.boom5, mequip.boom6, mequip.boom7, mequip.boom8, mequip.boom9, mequip.boom10 };
                        double boomwidth = 0;
                        for (int i = 0; i < mequip.nobooms && i < 10; i++)
                        {
                            if (((i < 8 ? boom18 >> i : boom28 >> (i - 8)) & 1) > 0) boomwidth += booms[i];
                        }
                        width = (float)(boomwidth / 12);
                        if (width > mequip.equipsize) width = mequip.equipsize;
                    }
                }

                gpspoint point = new gpspoint(lat, lon, alt, time);
                point.line = dir;
                point.note = snote;
                snote = "";
                point.speed = speed;
                point.equiponoff = iEquip;
                point.boom18 = boom18;
                point.boom28 = boom28;
                point.equipsize = width;
                point.equipmentID = equipment.SelectedEquipindex;
                point.color = Draw2D.lastdrawcolor;
                point.gpsquality = JHGPS.pvt_gpsquality;
                point.dilution = JHGPS.pvt_dilution;
                point.correctionage = JHGPS.pvt_correctionage;
                point.satinview = JHGPS.pvt_satinview;
                point.HDOP = JHGPS.pvt_HDOP;
                point.VDOP = JHGPS.pvt_VDOP;
                point.PDOP = JHGPS.pvt_PDOP;
                bool yieldmap = (mequip.device == 4 || mequip.device == 13 || mequip.device == 16) && Setup.yieldenabled == 1;
                if (yieldmap)
                {
                    point.val1 = Yield.yield;
                    point.val2 = Yield.moisture;
                    point.val3 = Yield.weight;
                }

                float angle = Draw2D.lastangle;
                if (fix && Draw2D.lastlat != 0)
                {
                    angle = JHGPS.angle(true, Draw2D.lastlat, Draw2D.lastlon, lat, lon);
                    Draw2D.lastangle = angle;
                }
                point.angle = angle;
                point.rawangle = angle;
                double lat1 = lat, lon1 = lon, lat2 = lat, lon2 = lon, latoff = lat, lonoff = lon, equipangle = -1;
                JHGPS.setoutsidelatlon2(0, ref point.offsetposition, point.equipsize, point.equipmentID, mequip, lat, lon, angle, boom18, boom28, ref lat1, ref lon1, ref lat2, ref lon2, ref latoff, ref lonoff, ref equipangle);
                if (equipangle == -1) equipangle = angle;
                point.equipangle = (float)equipangle;
                point.latitude1 = lat1;
                point.longitude1 = lon1;
                point.latitude2 = lat2;
                point.longitude2 = lon2;
                point.latoffset = latoff;
                point.lonoffset = lonoff;

                bool keep = true;
                if (point.line == "L" && point.note.Length < 1 && Draw2D.DrawGPSarraypos > 2 && Draw2D.DrawGPSarraypos < Draw2D.DrawGPSpoint.Count)
                {
                    gpspoint prev = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos];
                    if (prev.line == "L")
                    {
                        double d = JHGPS.distance(prev.latitude, prev.longitude, lat, lon);
                        if (d < (iEquip == 1 ? 0.5 : 1)) keep = false;
                        if (d > 100) point.line = "N";
                    }
                }
                if (keep)
                {
                    Draw2D.DrawGPSpoint.Add(point);
                    Draw2D.DrawGPSarraypos = Draw2D.DrawGPSpoint.Count - 1;
                    setDrawGPSpoint();
                    if (log) logpoint(point);
                    if (log && Setup.Network == 1 && network.createnetfiles == 1 && Setup.NetworkERROR == 0 && !autostarted && Setup.Networkfile.Length > 0)
                        network.writetoFile(false);
                    // The .yield file takes a point as SaveAsAgLeader does: when its yield changed and is over 50.
                    if (log && yieldmap && point.val1 != yieldpoint.val1 && point.val1 > 50)
                    {
                        Yield.yielddatastring.Append(Yield.AgLeaderLine(point, yieldpoint.latitude == 0 ? point : yieldpoint) + "\r\n");
                        yieldpoint = point;
                    }
                }

                if (fix)
                {
                    if (log && lastreceiverlat != 0)
                    {
                        double dist = JHGPS.distance(lastreceiverlat, lastreceiverlon, lat, lon);
                        equipment.distancetravelledALL += dist;
                        if (dist < 50 && iEquip == 1)
                        {
                            double acres = JHGPS.calcacre(dist, width * 0.3048);
                            equipment.distancetravelledON += dist;
                            equipment.dAcres += acres;
                            equipment.dAcres2 += acres;
                            equipment.dAcresAverage += acres;
                            equipment.selequip.AcreCounter += acres;
                            switch (point.color)
                            {
                                case 0: equipment.dAcresV += acres; break;
                                case 1: equipment.dAcresQ += acres; break;
                                case 2: equipment.dAcresW += acres; break;
                                case 3: equipment.dAcresE += acres; break;
                                case 4: equipment.dAcresR += acres; break;
                                case 5: equipment.dAcresSQ += acres; break;
                                case 6: equipment.dAcresSW += acres; break;
                                case 7: equipment.dAcresSE += acres; break;
                                case 8: equipment.dAcresSR += acres; break;
                                case 12: equipment.dAcresG += acres; break;
                            }
                        }
                    }
                    lastreceiverlat = lat;
                    lastreceiverlon = lon;
                    Draw2D.lastlat = lat;
                    Draw2D.lastlon = lon;
                    if (log)
                    {
                        setautoacres(point.note, iEquip, lat, lon, mequip.equipsizeinmeter);
                        if (Setup.StripTillCheck == 1 && iEquip == 1) checkStriptill(lat, lon, mequip.equipsize, iEquip);
                    }

                    countinterval += JHGPS.gpsreceiverinterval > 0 ? JHGPS.gpsreceiverinterval / 1000 : 1;
                    DisplaySpeed(speed, mequip.equipsize);
                    toolStripStatusLat.Text = lat.ToString("0.0000000");
                    toolStripStatusLon.Text = lon.ToString("0.0000000");
                    if (myfrmaverage != null && myfrmaverage.Visible) myfrmaverage.average();
                    if (equipment.dAcres != lastacres1 || equipment.dAcres2 != lastacres2)
                    {
                        DisplayAcres();
                        lastacres1 = equipment.dAcres;
                        lastacres2 = equipment.dAcres2;
                    }
                    if (lblRate.Visible) DisplayRate();
                    if (yieldmap) DisplayYield(speed);
                    if (JHGPS.navigationmode == 1 && Draw2D.AB_pointBLat != 0) abguidance(lat, lon, angle, speed);
                    if (!Draw2D.redrawing)
                    {
                        xnactl.Invalidate();
                        refreshscreen();
                    }
                    checkforregisteredkey(time, log);
                }
            }
            catch (Exception e)
            {
                error.log("storepos(" + lat + "," + lon + ") " + e.Message + e.StackTrace);
            }
        }

        /// <summary>
        /// Appends the point's log line to JHGPS.gpsdatastring in the format of stop()'s STOP line and of the
        /// version 5/6 reader: lat;lon;alt;date time;speed;[v6: implement lat;lon;heading;]on/off; and the groups of
        /// getgpstext that changed since the last logged point. The buffer goes to the live log when more than 100
        /// points are waiting (start() sets 200, so the header is written at once) and on the watchdog's ticks.
        /// </summary>
        private void logpoint(gpspoint point)
        {
            StringBuilder sb = JHGPS.gpsdatastring;
            sb.Append(logline(point, lastpoint));
            lastpoint = point;

            writetofilecounter++;
            if (writetofilecounter > 100)
            {
                using (StreamWriter sw = new StreamWriter(Draw2D.sLogFile, true))
                {
                    sw.Write(sb.ToString());
                    sb.Length = 0;
                }
                writetofilecounter = 0;
                writeyieldfile();
            }
        }

        // Appends the buffered yield lines to Yield.yieldfile, the session's <log>.yield.
        private void writeyieldfile()
        {
            if (Yield.yielddatastring.Length == 0 || Yield.yieldfile.Length == 0) return;
            File.AppendAllText(Yield.yieldfile, Yield.yielddatastring.ToString());
            Yield.yielddatastring.Length = 0;
        }

        // The log line of a point after last (see logpoint); Handwandsave writes its points with it too.
        private string logline(gpspoint point, gpspoint last)
        {
            CultureInfo inv = CultureInfo.InvariantCulture;
            StringBuilder sb = new StringBuilder();
            sb.Append(point.latitude.ToString("R", inv) + ";");
            sb.Append(point.longitude.ToString("R", inv) + ";");
            sb.Append(point.altitude.ToString("0.0", inv) + ";");
            sb.Append(point.datetime.ToString(inv) + ";");
            sb.Append(point.speed.ToString("0.0", inv) + ";");
            if (logfileversion == 6)
            {
                sb.Append(point.latoffset.ToString("R", inv) + ";");
                sb.Append(point.lonoffset.ToString("R", inv) + ";");
                sb.Append(JHGPS.pvt_HeadingEquip.ToString("0.0", inv) + ";");
            }
            sb.Append(point.equiponoff.ToString() + ";");
            sb.Append(getgpstext(point, last));
            return sb.ToString();
        }

        /// <summary>
        /// Cross-track distance to the active AB line, at the receiver and speed × Setup.lookaheadtime ahead, in
        /// metres, positive to the left of the travel direction; the angle between track and line (folded to
        /// ±90°); shown in the navigation bar and, with autosteer on, sent to the autosteer port.
        /// </summary>
        private void abguidance(double lat, double lon, float angle, float speed)
        {
            double lat2 = lat, lon2 = lon, lookahead = speed / 3.6 * Setup.lookaheadtime;
            JHGPS.getLatLonbyangle(lookahead, angle, lat, lon, ref lat2, ref lon2);
            JHGPS.Guideangle = JHGPS.angle(false, Draw2D.AB_pointALat, Draw2D.AB_pointALon, Draw2D.AB_pointBLat, Draw2D.AB_pointBLon);
            double diff = angle - JHGPS.Guideangle;
            while (diff > 180) diff -= 360;
            while (diff < -180) diff += 360;
            int side = 1;
            if (Math.Abs(diff) > 90)
            {
                side = -1;
                diff -= Math.Sign(diff) * 180;
            }
            JHGPS.angleofintercept = diff;
            JHGPS.dclosestReceiverPOS = side * abdistance(lat, lon);
            JHGPS.dclosestLookAhead = side * abdistance(lat2, lon2);
            DisplayDistance();
            if (Setup.navbaralignment > -1) pnlNavbar.Invalidate();
            if (Setup.autosteer == 1 && Setup.AutosteerONOFF == 1 && serialPortAutosteer != null && serialPortAutosteer.IsOpen)
            {
                // The Out1 page's outputs: distances, speed, heading and the line's heading in the travel direction ($ASDIST),
                // and while engaged the left/right value ($ASTEER).
                if (autosteer.AOutputDistSpeed == 1)
                    autosteer.SendClosest(serialPortAutosteer, JHGPS.dclosestLookAhead, JHGPS.dclosestReceiverPOS, lookahead, speed, angle, (angle - diff + 360) % 360, autosteer.BTFGPS == 4 ? 1 : 0);
                if (autosteer.AOutputLeftRight == 1 && autosteer.BTFGPS == 4)
                    serialPortAutosteer.Write(autosteer.PIDSteer(0, JHGPS.dclosestLookAhead, lookahead, speed, true));
            }
        }

        // Distance of lat/lon from the line A->B in metres, positive to its left.
        private static double abdistance(double lat, double lon)
        {
            double m = 111189.57696;
            double c = Math.Cos(lat / 57.295779513) * m;
            double bx = (Draw2D.AB_pointBLon - Draw2D.AB_pointALon) * c;
            double by = (Draw2D.AB_pointBLat - Draw2D.AB_pointALat) * m;
            double px = (lon - Draw2D.AB_pointALon) * c;
            double py = (lat - Draw2D.AB_pointALat) * m;
            double len = Math.Sqrt(bx * bx + by * by);
            if (len == 0) return 5000;
            return (bx * py - by * px) / len;
        }

        #endregion

        #region simulator

        /// <summary>
        /// Starts or stops the built-in simulator (Sim button, GPS > Start simulation, the demo mode's start and
        /// stop). While it runs timersim makes a fix on every tick.
        /// </summary>
        public void btnsimu_Click(object sender, EventArgs e)
        {
            if (!Setup.simulation)
            {
                Setup.simulation = true;
                Draw2D.siminstructions = true;
                startSimulationToolStripMenuItem.Checked = true;
                JHGPS.gpsDisconnected = false;
                timersim.Enabled = true;
            }
            else
            {
                startSimulationToolStripMenuItem.Checked = false;
                timersim.Enabled = false;
                Setup.simulation = false;
                Draw2D.siminstructions = false;
            }
        }

        /// <summary>
        /// One simulated fix: from the last position (else the field's reference point, else a fixed start) the
        /// receiver moves simspeed km/h for one timer interval on simheading (compass degrees), which turns by
        /// simheadingchange each tick. The fix goes as an RMC sentence, marked "SIMU", through port_OnRead like the
        /// receiver's.
        /// </summary>
        public void timersim_Tick(object sender, EventArgs e)
        {
            try
            {
                double lat = JHGPS.pvt_latitude;
                double lon = JHGPS.pvt_longitude;
                if (lat == 0 && lon == 0)
                {
                    lat = equipment.selfield.lat1;
                    lon = equipment.selfield.lon1;
                }
                if (lat == 0 && lon == 0)
                {
                    lat = 53.45613;
                    lon = 10.21559;
                }
                simheading = (simheading + simheadingchange + 360) % 360;
                double fgpsheading = JHGPS.ConvertFromCompasstoFGPS(simheading);
                double nlat = lat, nlon = lon;
                JHGPS.getLatLonbyangle(simspeed / 3.6 * timersim.Interval / 1000.0, fgpsheading, lat, lon, ref nlat, ref nlon);
                NMEASentenceRMC rmc = new NMEASentenceRMC("");
                rmc.Latitude = nlat;
                rmc.Longitude = nlon;
                rmc.Speed = (float)simspeed;
                rmc.DateTime = DateTime.Now;
                port_OnRead("SIMU" + rmc.getNMEASentenceRMC(fgpsheading));
            }
            catch (Exception ex)
            {
                error.log("timersim_Tick " + ex.Message + ex.StackTrace);
            }
        }

        #endregion

        #region log reader

        /// <summary>
        /// Version 2 logs are version 3 logs without the three rate values (val1..val3) after the ON/off field.
        /// Each point line gets them as 0 and the log is read by readposdataversion3; equipment lines and the
        /// shape point blocks pass unchanged.
        /// </summary>
        private double readposdataversion2(int whicharray, StreamReader sr_logfile, string logfile, bool Markersonly, int background)
        {
            StringBuilder v3 = new StringBuilder();
            bool inblock = false;
            string line;
            while ((line = sr_logfile.ReadLine()) != null)
            {
                if (line.IndexOf("SHAPEPOINTS>") > -1) inblock = line.IndexOf("</") < 0;
                else if (!inblock && line.Length > 10 && line.IndexOf("EQUIPMENT") < 0)
                {
                    int pos = -1;
                    int n = 0;
                    while (n < 6 && (pos = line.IndexOf(';', pos + 1)) > -1) n++;
                    if (n == 6) line = line.Substring(0, pos + 1) + "0;0;0;" + line.Substring(pos + 1);
                }
                v3.Append(line + "\r\n");
            }
            using (StreamReader sr = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(v3.ToString()))))
            {
                return readposdataversion3(whicharray, sr, logfile, Markersonly, background);
            }
        }

        #endregion
    }
}
