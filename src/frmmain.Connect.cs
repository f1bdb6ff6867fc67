/*
 * Sets up and drives the form's connections: the GPS link over serial, Bluetooth or TCP/IP, and a
 * second serial port for boom control. It also holds the map grid-resolution switches and the
 * visibility toggles for the touch buttons and GPS labels. connect() picks a path from
 * Setup.comport: -11/-12 is FreePilot, -10/-14 is Bluetooth, -20 is Ethernet, and any other value
 * opens a serial port through OpenPort. For some paths it then re-arms timer1 so the attempt
 * repeats, cycling baud rates when autobaud is on. Incoming TCP text is marshalled to the UI
 * thread, and ProcessGPSData assembles '$'…'\n' sentences in the shared readState and
 * PortGPSreceived fields. SendData routes outgoing strings by a numeric target.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;

namespace ZALRERIX.GPS
{
    public partial class frmmain : System.Windows.Forms.Form
    {
        #region Functions

        /// <summary>
        /// Returns 0 on success and 1 on failure, so callers test for zero. The SerialPort object
        /// is created once and reused on later calls. A port that is already open at the requested
        /// baud is not reopened; only its RTS and DTR lines are set again. Otherwise the port is
        /// configured from scratch and opened.
        /// </summary>
        public int setupportSEND1(string device, int comport, int baudrate, string reason)
        {
            int iError = 1; //0=success 1=failed
            string emsg;
            try
            {
                // A comport of zero or less skips all setup, and the method returns 1.
                if (0 < comport)
                {
                    if (serialPortSEND1 == null)
                    {
                        // The port fixer runs only on the first call, before the SerialPort object
                        // exists, because later calls find serialPortSEND1 already set.
                        error.log("SerialPortFixer.Execute(COM" + comport.ToString());
                        SerialPortFixer.Execute("COM" + comport.ToString());
                        serialPortSEND1 = new SerialPort();
                        // Handlers are attached only when the object is created, so repeated calls
                        // never subscribe the same handler twice.
                        serialPortSEND1.DataReceived += new SerialDataReceivedEventHandler(serialPortSEND1_DataReceived);
                        serialPortSEND1.ErrorReceived += new SerialErrorReceivedEventHandler(serialPortSEND1_Error);
                    }
                    if (0 < comport)
                    {
                        if (serialPortSEND1 == null)
                        {
                            error.log("setupportSEND1(" + device + ",... - Problems opening COM" + comport.ToString());
                        }
                        else
                        {
                            // Both conditions must hold to skip reconfiguration: the port is open
                            // and its baud matches. A closed port, or one at a different baud,
                            // goes through the full setup below.
                            if ((serialPortSEND1.IsOpen) && (serialPortSEND1.BaudRate == baudrate))
                            {
                                serialPortSEND1.RtsEnable = true;
                                serialPortSEND1.DtrEnable = true;
                            }
                            else
                            {// for spinning rate sensorOPTIMA-CONCEPT
                                // The device name selects a start trigger value and an end trigger
                                // value, stored in the shared trigger fields. A name not listed
                                // here gets 13 for both.
                                if (device == "OPTIMA-CONCEPT")
                                {
                                    serialPortSEND1StartTrigger = 71;
                                    serialPortSEND1EndTrigger = 68;
                                }
                                else if (device == "Kit-108")
                                {
                                    serialPortSEND1StartTrigger = 35;
                                    serialPortSEND1EndTrigger = 13;
                                }
                                else if (device == "AUTO-CALII")
                                {
                                    serialPortSEND1StartTrigger = 36;
                                    serialPortSEND1EndTrigger = 13;
                                    // Only AUTO-CALII also shows the rate label and refreshes it
                                    // through DisplayRate.
                                    lblRate.Visible = true;
                                    DisplayRate();
                                }
                                else
                                {
                                    serialPortSEND1StartTrigger = 13;
                                    serialPortSEND1EndTrigger = 13;
                                }
                                // Sets the line to 8 data bits, no parity, one stop bit and no
                                // handshake, with 2-second read and write timeouts.
                                serialPortSEND1.PortName = "COM" + comport;
                                serialPortSEND1.BaudRate = baudrate;
                                serialPortSEND1.StopBits = StopBits.One;
                                serialPortSEND1.DataBits = 8;
                                serialPortSEND1.Parity = Parity.None;
                                serialPortSEND1.Handshake = Handshake.None;
                                serialPortSEND1.ReadTimeout = 2000;
                                serialPortSEND1.WriteTimeout = 2000;
                                serialPortSEND1.RtsEnable = true;
                                serialPortSEND1.DtrEnable = true;
                                error.log("setupportSEND1 attempting to open COM" + comport.ToString() + "," + baudrate + " , " + device);
                                serialPortSEND1.Open();
                                // The reader receives the same handler that is attached to
                                // DataReceived, so both feed the same processing code.
                                startMonoReader(serialPortSEND1, serialPortSEND1_DataReceived);
                                // Waits half a second before IsOpen is checked and the first
                                // command is written.
                                Thread.Sleep(500);
                                if (serialPortSEND1.IsOpen)
                                {
                                    error.log("setupportSEND1 COM" + comport.ToString() + " opened successfully! " + device);
                                }
                                // Kit-108 alone gets an initial "R00" command ending in CRLF.
                                // timerAUTOBOOM gets an interval of 1500 ms and the device name as
                                // its Tag, but the timer is not enabled here. A failed write is
                                // logged and does not count as a setup failure.
                                if ((device == "Kit-108") && (serialPortSEND1.IsOpen))
                                {
                                    try
                                    {
                                        serialPortSEND1.Write("R00\r\n");
                                        timerAUTOBOOM.Interval = 1500;
                                        timerAUTOBOOM.Tag = device;
                                    }
                                    catch (Exception e1)
                                    {
                                        error.log("Error on serialPortSEND1.Write(R00\r\n); \r\n" + e1.StackTrace);
                                    }
                                }
                            }
                        }
                        // Success is reported both when the port was just opened and when it was
                        // already open at the right baud.
                        iError = 0;
                        toolStripStatusLabel3.Text = "Port 3 enabled! " + comport.ToString();
                    }
                }
            }
            catch (Exception e)
            {
                // Matches only when "is denied" occurs after the first character of the message.
                // In that case the port's name is passed to the conflict check, labelled "Boom
                // control". Every exception shows the warning dialog and logs the text, and iError
                // stays 1.
                if (e.Message.IndexOf("is denied") > 0)
                {
                    if (serialPortSEND1 != null)
                    {
                        checkforSerialPortConflict("SEND1", serialPortSEND1.PortName, "Boom control");
                    }
                }
                emsg = reason + "\r\nBaudrate:" + baudrate.ToString() + "\r\n" + e.Message;
                DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"),
                    Setup.Getrmstring("porttitle", "Error opening Com-port=") + comport,
                    emsg,
                    "", "",
                    Setup.Getrmstring("OK", "OK"),
                    MessageBoxIcon.Warning);
                error.log(emsg + "\r\n" + e.StackTrace);
            }
            return iError;
        }

        private void btnDraw_Click(object sender, EventArgs e)
        {
        }

        #endregion
        /// <summary>
        /// Selects the 100 m grid and checks its menu item alone. A split of 0 means the default of
        /// 6, giving a balloon string length of 100 × 6 = 600. The grid is then re-initialised with
        /// 10000 and the form repainted.
        /// </summary>
        private void res100m(int split)
        {
            mnu1m.Checked = false;
            mnu5m.Checked = false;
            mnu100m.Checked = true;
            mnu10m.Checked = false;
            mnu50m.Checked = false;
            mnu200m.Checked = false;
            mnu500m.Checked = false;
            mnu2000m.Checked = false;
            Draw2D.gridmeter = 100;
            if (split == 0)
                Draw2D.gridsplit = 6;
            else Draw2D.gridsplit = split;
            Debug.WriteLine(" Draw2D.gridsplit=" + Draw2D.gridsplit + " gridmeter=" + Draw2D.gridmeter);
            xnactl.balloonstringlength = (float)(Draw2D.gridmeter * Draw2D.gridsplit);
            xnactl.grid_init(10000);


            this.Invalidate();
        }

        /// <summary>
        /// Selects the 50 m grid. The default split is 3, so the length is 50 × 3 = 150. Here the
        /// length is set before the debug line, and grid_init gets 8000.
        /// </summary>
        private void res50m(int split)
        {
            mnu1m.Checked = false;
            mnu5m.Checked = false;
            mnu10m.Checked = false;
            mnu50m.Checked = true;
            mnu100m.Checked = false;
            mnu200m.Checked = false;
            mnu500m.Checked = false;
            mnu2000m.Checked = false;
            Draw2D.gridmeter = 50;
            if (split == 0)
                Draw2D.gridsplit = 3;
            else Draw2D.gridsplit = split;
            xnactl.balloonstringlength = (float)(Draw2D.gridmeter * Draw2D.gridsplit);
            Debug.WriteLine(" Draw2D.gridsplit=" + Draw2D.gridsplit + " gridmeter=" + Draw2D.gridmeter);
            xnactl.grid_init(8000);

            this.Invalidate();
        }

        /// <summary>
        /// Selects the 200 m grid. The default split is 6, giving 200 × 6 = 1200, and grid_init
        /// gets 40000.
        /// </summary>
        private void res200m(int split)
        {
            mnu1m.Checked = false;
            mnu5m.Checked = false;
            mnu10m.Checked = false;
            mnu50m.Checked = false;
            mnu100m.Checked = false;
            mnu200m.Checked = true;
            mnu500m.Checked = false;
            mnu2000m.Checked = false;
            Draw2D.gridmeter = 200;
            if (split == 0)
                Draw2D.gridsplit = 6;
            else Draw2D.gridsplit = split;
            xnactl.balloonstringlength = (float)(Draw2D.gridmeter * Draw2D.gridsplit);
            xnactl.grid_init(40000);
            Debug.WriteLine(" Draw2D.gridsplit=" + Draw2D.gridsplit + " gridmeter=" + Draw2D.gridmeter);
            this.Invalidate();
        }

        /// <summary>
        /// Selects the 500 m grid. The default split is 5, giving 500 × 5 = 2500, and grid_init
        /// gets 50000. This variant writes no debug line.
        /// </summary>
        private void res500m(int split)
        {
            mnu1m.Checked = false;
            mnu5m.Checked = false;
            mnu10m.Checked = false;
            mnu50m.Checked = false;
            mnu100m.Checked = false;
            mnu200m.Checked = false;
            mnu500m.Checked = true;
            mnu2000m.Checked = false;
            Draw2D.gridmeter = 500;
            if (split == 0)
                Draw2D.gridsplit = 5;
            else Draw2D.gridsplit = split;
            xnactl.balloonstringlength = (float)(Draw2D.gridmeter * Draw2D.gridsplit);
            xnactl.grid_init(50000);
            this.Invalidate();
        }

        /// <summary>
        /// Shows or hides every on-screen touch control together, including the delete-point
        /// button, its checkbox and the nudge buttons.
        /// </summary>
        void setbtnTouch(bool vis)
        {
            btntouchF2.Visible = vis;
            btntouchT.Visible = vis;
            btntouchN.Visible = vis;
            btntouchF4.Visible = vis;
            btntouch2D3D.Visible = vis;
            btntouchF5.Visible = vis;
            btntouchShiftF5.Visible = vis;
            btntouchF6.Visible = vis;
            btntouchF7.Visible = vis;
            btntouchF8.Visible = vis;
            btntouchF9.Visible = vis;
            btntouchAB45.Visible = vis;
            btntouchAB135.Visible = vis;
            btntouchF10.Visible = vis;
            btntouchF11.Visible = vis;
            btntouchQ.Visible = vis;
            btntouchW.Visible = vis;
            btntouchE.Visible = vis;
            btntouchC.Visible = vis;
            btntouchX.Visible = vis;
            btntouchK.Visible = vis;
            btntouchNextAB.Visible = vis;
            btntouchR.Visible = vis;
            btntouchIn.Visible = vis;
            btntouchOut.Visible = vis;
            btntouchStart.Visible = vis;
            btntouchStop.Visible = vis;
            btntouchA.Visible = vis;
            btntouchB.Visible = vis;
            btntouchF3.Visible = vis;
            btntouchspace.Visible = vis;
            btndeletemarkedpoint.Visible = vis;
            chkDelete.Visible = vis;
            btntouchAutosteer.Visible = vis;

            btntouchNudgeL.Visible = vis;
            btntouchNudgeR.Visible = vis;
            btntouchMaxScreen.Visible = vis;
            btntouchNextABLine.Visible = vis;
            btntouchPrevABLine.Visible = vis;

        }

        /// <summary>
        /// Toggles the GPS status labels, the modem-line indicators and the auto-steer buttons.
        /// txtSatdata is the exception: it stays hidden for the NV08C device whatever vis is.
        /// </summary>
        void setlblGPS(bool vis)
        {
            lblGPS1.Visible = vis;
            lblGPS2.Visible = vis;
            lblGPS3.Visible = vis;
            lblGPS4.Visible = vis;
            lblGPS11.Visible = vis;
            lblGPS12.Visible = vis;
            lblGPS13.Visible = vis;
            lblDCD.Visible = vis;
            lblCTS.Visible = vis;
            lblRI.Visible = vis;
            lblDSR.Visible = vis;
            if (Setup.device.CompareTo("NV08C") == 0)
            {
                txtSatdata.Visible = false;
            }
            else
            {
                txtSatdata.Visible = vis;
            }
            btnAutoLeft.Visible = vis;
            btnAutoRight.Visible = vis;
            btnAutoStop.Visible = vis;
            txtVelocity.Visible = vis;
            txtSteps.Visible = vis;
        }
        /// <summary>
        /// Manual connect, so fromwatchdog is false, which lets the autobaud cycling in connect
        /// run. The last latitude and longitude are reset to 0 afterwards, even if connect threw
        /// and the exception was logged.
        /// </summary>
        void menuGPSConnect_Click(object sender, EventArgs e)
        {
            try
            {
                connect(false);
            }
            catch (Exception e1)
            {
                error.log(e1.ToString() + "\r\n" + e1.StackTrace);
            }
            Draw2D.lastlat = 0;
            Draw2D.lastlon = 0;

        }
        #region Connection
        /// <summary>
        /// A set OpenPortError stops all further attempts: the status panel is hidden and timer1 is
        /// stopped. When JHGPS.gpsconnected is already true, the only effects are clearing
        /// gpsDisconnected and setting JDGPS to 2.
        /// </summary>
        private void connect(bool fromwatchdog)
        {
            JHGPS.gpsDisconnected = false;
            if (OpenPortError)
            {
                pnlStatus.Visible = false;
                btnfirst.Focus();
                timer1.Enabled = false;
            }
            else
            {
                bool stopconnect = false;
                JHGPS.JDGPS = 2;
                if (!JHGPS.gpsconnected)
                {
                    try
                    {
                        if (Setup.debug > 0 || Setup.tempdebug > 0)
                            error.writedebug("connect()" + Setup.baudrate.ToString());
                        // timer1 is stopped while an attempt is in progress. The retry block at
                        // the end re-enables it when another attempt is wanted.
                        timer1.Enabled = false;
                        toolStripStatusLabel7.Text = "";
                        toolStripStatusLat.Text = Setup.Getrmstring("Connecting", "Connecting");


                        // Refresh repaints at once, so the "Connecting" text is visible before the
                        // connection work below runs on this thread.
                        pnlNavbar.Refresh();
                        pnlHeadingbar.Refresh();
                        pnlHeight.Refresh();
                        pnBooms.Refresh();
                        xnactl.Refresh();
                        statusStrip1.Refresh();


                        // Watchdog-triggered calls log the port state. A null serialPortGPS is
                        // reported only when a real COM number is configured.
                        if (fromwatchdog)
                        {
                            error.log("connect() OpenPort(" + Setup.comport + " ,"
                                + Setup.baudrate.ToString() + ")");
                            if (serialPortGPS != null)
                            {
                                error.log("connect() serialPortGPS.IsOpen=" + serialPortGPS.IsOpen);
                            }
                            else
                            {
                                if (Setup.comport > 0)
                                    error.log("connect() serialPortGPS==null! ");
                            }
                        }
                        pnlStatus.Visible = true;
                        btnCancel.Visible = true;
                        btnCancel.Focus();
                        // FreePilot is used only when simulation is off. Bluetooth is initialised
                        // only if the autosteer link is not already up, and then initdevice is
                        // called with 0 and 1.
                        if (((Setup.comport == -11) || (Setup.comport == -12)) && (Setup.simulation == false))
                        {
                            txtConnect.Text = Setup.Getrmstring("Connecting", "Connecting") + " FreePilot\r\n" + Setup.Getrmstring("Baudrate", "Baudrate") + " = " + Setup.baudrate.ToString() + "\r\n" + Setup.device;
                            txtConnect.Refresh();
                            txtConnect2.Visible = false;
                            pnlStatus.Refresh();
                            if (!BTS.AutoSteerIsConnected())
                            {
                                BluetoothInitialize();
                            }

                            initdevice(0, 1);
                        }
                        else if ((Setup.comport == -10) || (Setup.comport == -14)) // Bluetooth connect
                        {

                            // With no Bluetooth address above zero, nothing is attempted. comport
                            // -10 and -14 are also not in the retry block below, so timer1 stays
                            // off on this path.
                            if (Setup.BTGPSAddress > 0)
                            {
                                txtConnect.Text = Setup.Getrmstring("Connecting", "Connecting") + " Bluetooth";
                                txtConnect.Refresh();
                                pnlStatus.Refresh();
                                // -10 always queues the GPS with 10000. -14 queues AutoSteer with
                                // 5000 when autosteer is on, and otherwise queues the GPS with
                                // 10000.
                                if (Setup.comport == -10) QueueConnection(btType.GPS, 10000);
                                if (Setup.comport == -14)
                                {
                                    if (Setup.AutosteerONOFF == 1)
                                    {
                                        QueueConnection(btType.AutoSteer, 5000);
                                    }
                                    else
                                    {
                                        QueueConnection(btType.GPS, 10000);
                                    }
                                }
                                BluetoothInitialize();
                            }
                        }
                        else if (Setup.comport == -20)  // ethernet
                        {
                            btnCancel.Visible = true;
                            btnCancel.Focus();
                            txtConnect.Text = Setup.Getrmstring("Connecting", "Connecting") + " TCP-IP " + Setup.GPStcpip + " : " + Setup.GPStcpipPort.ToString() + "\r\n " + iConnectCounter.ToString();
                            txtConnect.Refresh();
                            pnlStatus.Refresh();
                            // The old client's handler is removed before it is closed, so its last
                            // reads cannot reach tcpipGPS_OnRead. Every attempt builds a fresh
                            // client.
                            if (tcpipGPS != null)
                            {
                                tcpipGPS.OnRead -= tcpipGPS_OnRead;
                                tcpipGPS.CloseClient();
                            }
                            tcpipGPS = null;
                            tcpipGPS = new tcpip();
                            tcpipGPS.OnRead += new EventHandler<TcpIpDataReceivedEventArgs>(tcpipGPS_OnRead);
                            tcpipGPS.StartClient(Setup.GPStcpip, Setup.GPStcpipPort);
                            if (Setup.debug > 0 || Setup.tempdebug > 0)
                                error.writedebug("tcpipGPS.StartClient(" + Setup.GPStcpip + ", " + Setup.GPStcpipPort + " )");

                        }
                        else
                        {
                            // Serial path. OpenPort returning 0 counts as success. Any other
                            // result stops timer1 and sets stopconnect, so no retry is scheduled.
                            this.Text = "";
                            if (OpenPort(Setup.comport, Setup.baudrate, false) == 0)
                            {
                                OpenPortError = false;
                                ShowPlayBack = false;
                                // The attempt counter is shown only when autobaud is off.
                                if (Setup.autobaudrate == 1)
                                {
                                    txtConnect.Text = Setup.Getrmstring("Connecting", "Connecting") + Setup.device
                                        + "\r\nPort=" + Setup.comport.ToString()
                                    + " " + Setup.Getrmstring("Baudrate", "Baudrate") + " = " + Setup.baudrate.ToString();
                                }
                                else
                                {
                                    txtConnect.Text = Setup.Getrmstring("Connecting", "Connecting") + Setup.device
                                        + "\r\nPort=" + Setup.comport.ToString()
                                    + " " + Setup.Getrmstring("Baudrate", "Baudrate") + " = " + Setup.baudrate.ToString() + " ," + iConnectCounter.ToString();
                                }
                                txtConnect.Refresh();
                                pnlStatus.Refresh();
                                if (fromwatchdog)
                                    error.log("OpenPort success! connect() initdevice(0) ");
                                if (Setup.debug > 0 || Setup.tempdebug > 0)
                                    error.writedebug("OpenPort success! connect() initdevice(0) " + Setup.baudrate.ToString() + ", " + Setup.comport);
                                initdevice(0, 3);
                                toolStripStatusLabel3.Text = "";
                                // DTR is always raised on an open GPS port. RTS is dropped for
                                // every device except "G-RaysI/UBlox 4T".
                                if (serialPortGPS != null)
                                {
                                    if (serialPortGPS.IsOpen)
                                    {
                                        serialPortGPS.DtrEnable = true;
                                        if (Setup.device.CompareTo("G-RaysI/UBlox 4T") != 0)
                                            serialPortGPS.RtsEnable = false;
                                    }
                                }
                            }
                            else
                            {
                                timer1.Enabled = false;
                                stopconnect = true;
                            }
                        }
                        // Checked after every path. With more than 25 timeout errors, the attempt
                        // stops and timer1 is not re-armed.
                        if (timeouterror > 25)
                        {
                            txtConnect.Text = "Errors > 25... giving up";
                            timer1.Enabled = false;
                            stopconnect = true;
                        }
                    }
                    catch (Exception e)
                    {
                        error.log(e.ToString() + "\r\n" + e.StackTrace);
                    }
                    try
                    {
                        // Retrying and baud cycling apply only to real COM ports, FreePilot (-11)
                        // and Ethernet (-20).
                        if ((Setup.comport > 0) || (Setup.comport == -11) || (Setup.comport == -20))
                        {
                            if (fromwatchdog)
                                error.log("connect() stopconnect= " + stopconnect);
                            // Autobaud chooses the next rate from even counter values only on
                            // non-watchdog calls. Other values leave the rate unchanged. For
                            // example, a counter of 6 makes the next OpenPort use 115200, and a
                            // counter of 12 sets 4800 and resets the counter to 1.
                            if ((!stopconnect) && (Setup.autobaudrate == 1) && (!fromwatchdog))
                            {
                                switch (iConnectCounter)
                                {
                                    case 2:
                                        Setup.baudrate = 38400;
                                        break;
                                    case 4:
                                        Setup.baudrate = 57600;
                                        break;
                                    case 6:
                                        Setup.baudrate = 115200;
                                        break;
                                    case 8:
                                        Setup.baudrate = 19200;
                                        break;
                                    case 10:
                                        Setup.baudrate = 9600;
                                        break;
                                    case 12:
                                        Setup.baudrate = 4800;
                                        iConnectCounter = 1;
                                        break;
                                }
                                // Keeps the counter from running past the switch's range by
                                // resetting any value above 13 to 0.
                                if (iConnectCounter > 13) iConnectCounter = 0;
                            }
                            if (!stopconnect)
                            {
                                // Schedules the next attempt 3 seconds later unless this attempt
                                // gave up.
                                timer1.Interval = 3000;
                                timer1.Enabled = true;
                            }
                            else
                                timer1.Enabled = false;
                        }
                    }
                    catch (Exception e2)
                    {
                        // A failure while scheduling is shown in a modal box with the failing
                        // method as title, then logged.
                        System.Windows.Forms.MessageBox.Show(this, e2.Message + e2, Setup.Getrmstring("Error", "Error in") + e2.TargetSite);
                        error.log(e2.ToString() + "\r\n" + e2.StackTrace);
                    }
                }
            }
        } // connect() end

        /// <summary>
        /// Its signature matches tcpipGPS_OnRead, so the handler can pass itself to Invoke.
        /// </summary>
        public delegate void tcpipGPSOnRead(object sender, TcpIpDataReceivedEventArgs e);
        /// <summary>
        /// tcpip GPS
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tcpipGPS_OnRead(object sender, TcpIpDataReceivedEventArgs e)
        {
            // 
            // To cross thread boundaries check the value of 
            //          this.InvokeRequired
            //
            if (this.InvokeRequired)
            {   // We cannot access the form UI from this thread. 
                // Invoke calls this function on the form thread 
                // with same arguments

                tcpipGPSOnRead d = new tcpipGPSOnRead(tcpipGPS_OnRead);
                // Invoke is synchronous, so the network thread waits until the UI thread has
                // processed this buffer.
                object[] args = new object[2];
                args[0] = sender;
                args[1] = e;
                this.Invoke(d, args);

            }
            else
            {   // We can access form UI properties from the form thread.
                // Sentence assembly state lives in form fields, so running it only on the UI
                // thread keeps readState and PortGPSreceived from being touched by two threads.
                String s = e.Buffer.ToString();
                if (Setup.debug > 0 || Setup.tempdebug > 0)
                    error.writedebug("tcpipGPS_OnRead ProcessGPSData( " + s + ",0)");
                ProcessGPSData(s, 0);
                // a check if logging string away is handled by port_OnRead ... therefore send data = 0
            }
        }

        /// <summary>
        /// A two-state parser. State 0 skips characters until '$'. State 1 collects characters
        /// until '\n' and then hands the sentence on. Both the state and the buffer persist between
        /// calls, so a sentence split across chunks is joined: "$GPGGA,1" followed by "23\r\n"
        /// yields "$GPGGA,123\r\n". The device argument is used only in log text.
        /// </summary>
        private void ProcessGPSData(String st, int device)
        {
            try
            {
                if (Setup.debug > 0 || Setup.tempdebug > 0)
                    error.writedebug("ProcessGPSData " + st + " ,  " + device.ToString());
                char cc;
                foreach (char c in st)
                {
                    cc = c;
                    switch (readState)
                    {
                        case 0:
                            if ('$' == cc)
                            {
                                if (Setup.debug > 0 || Setup.tempdebug > 0)
                                    error.writedebug("PortGPSreceived.Clear(); c=" + cc);
                                PortGPSreceived.Length = 0;
                                PortGPSreceived.Append(cc);
                                readState = 1;
                            }
                            break;
                        case 1:
                            // A buffer already longer than 200 characters, with no '\n' arriving,
                            // is abandoned by returning to state 0. The character that triggered
                            // this is not appended.
                            if ((cc != '\n') && (PortGPSreceived.Length > 200))
                            {
                                readState = 0;
                                break;
                            }
                            // found new beginning
                            if ('$' == cc) PortGPSreceived.Length = 0;
                            // A '$' inside a sentence clears the buffer first, so only the text
                            // from the latest '$' is kept.
                            PortGPSreceived.Append(cc);

                            if ('\n' == cc)
                            {
                                if (Setup.debug > 0 || Setup.tempdebug > 0)
                                    error.writedebug("Found CR ! " + PortGPSreceived.ToString());
                                readState = 0;
                                // A sentence containing "VERSION" is logged. Any sentence
                                // containing "OK" goes only to connected(). Every other complete
                                // sentence goes to port_OnRead.
                                if (PortGPSreceived.ToString().Contains("VERSION"))
                                {
                                    error.log(PortGPSreceived.ToString());
                                }
                                if (PortGPSreceived.ToString().Contains("OK"))
                                {
                                    connected();
                                }
                                else
                                {
                                    port_OnRead(PortGPSreceived.ToString());
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                error.log(" ProcessGPSData(" + st + "," + device.ToString() + ")\r\n" + e.Message + e.StackTrace);
            }
        }

        /// <summary>
        /// Target 1 sends to the autosteer over Bluetooth, and only while it is connected. Target 2
        /// sends raw data to the Bluetooth GPS, 3 to the GPS serial port and 30 to the equipment
        /// serial port. Any other target sends nothing but is still logged. Send errors are caught
        /// and logged, not rethrown.
        /// </summary>
        private void SendData(int target, string data)
        {
            try
            {
                switch (target)
                {
                    case 1:
                        if (BTS.AutoSteerIsConnected())
                        {
                            // Wraps the payload for the autosteer: "A,1" becomes "$FGPS,A,1*". The
                            // checksum of that string and a CRLF are then appended.
                            data = "$FGPS," + data + "*";
                            data = data + NMEASentence.GetChecksum(data) + "\r\n";

                            BTS.AutosteerBT.SendMessage(data);
                        }
                        break;
                    case 2:
                        BTS.GpsBT.SendMessage(data);
                        break;
                    case 3:
                        serialPortGPS.Write(data);
                        break;
                    case 30:
                        serialPortGPSEquip.Write(data);
                        break;
                }
                // For target 1, the wrapped sentence is what gets logged, not the original
                // payload.
                if (logInErrorLog)
                    error.hlog(data, false);
            }
            catch (Exception e1)
            {
                error.log(e1.Message + e1.StackTrace);
            }
        }    // SendData end


        #endregion






    }
}
