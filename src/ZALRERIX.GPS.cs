/*
 * Main form of a GPS field-recording program: it holds the serial ports for the GPS receiver,
 * equipment, controller, keyboard, weather station, autosteer and GPS output, plus the receive
 * buffers, counters and flags their handlers share. WndProc reacts to Windows device-change
 * messages by dropping ports whose USB device has vanished, and to power broadcasts by refusing
 * suspend queries or, on an actual suspend, stopping timers and closing every open port.
 * weatherData runs off the weather timer, turns raw readings into display text, and stores a
 * metadata record in the GPS data stream when the values change enough and enough time has passed.
 * updatecmbfield, updateweather and updateautosteer reapply settings: they reload the field list,
 * open or reopen ports when the configured COM number changes, and set the weather timer.
 * RegisterHidNotification has to run once the window handle exists, or WndProc gets no port-class
 * interface notices.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Collections;
using System.IO.Ports;
using System.Drawing.Imaging;
using System.IO.Compression;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using DevInfo;



using Ionic.Zip;


namespace ZALRERIX.GPS
{
    public partial class frmmain : Form
    {
        /// <summary>
        /// Values of the Win32 power-broadcast codes for a suspend query and a power status change,
        /// and of the broadcast device type for a port, compared against the message's WParam and
        /// header field in WndProc.
        /// </summary>
        const int PBT_APMQUERYSUSPEND = 0;
        const int PBT_APMPOWERSTATUSCHANGE = 10;
        const int DBT_DEVTYP_PORT = 3;
        /// <summary>
        /// When true, data is written to a log file; it is public so code outside this form can
        /// switch it.
        /// </summary>
        public bool bLogToFile = false;
        int pointsinlinecounter = 0;
        public string snote = "";
        bool bRMCreceived = false;
        string titleinfo = "";
        int iConnectCounter = 0;
        bool bDebugMode = false;
        bool bAveragePos = false;
        int NextFreeNetworkNo = 0;
        int DateTimeWarning = 0;
        /// <summary>
        /// Instance of the GPS parser class; WndProc and weatherData also read static state such as
        /// gpsconnected, pvt_datetime and currentCompassangle through the class name.
        /// </summary>
        JHGPS JHGPS = new JHGPS();
        int watchdogcounter = 0;
        string sLastKey = "";
        System.DateTime dIntervalStart = DateTime.Now;
        int dIntervalCounter = 0;
        int speedcounter = 0;
        bool bLograwGPSdata = false;
        /// <summary>
        /// Version number for log files written by this form.
        /// </summary>
        int logfileversion = 5;
        string LastNMEA_RMC = "";
        double countinterval = 10;
        int countGGAread = 0;
        int countRMCread = 0;
        int countNORMCread = 0;
        bool simOpenPort = false;
        double simspeed = 10;
        double simheading = 90;
        double simheadingchange = 0;
        double sp = 0;
        bool bSpeedTextSET = false;
        bool bDraw = true;
        double distancetostartareacalc = 0;
        int counterTitleupdate = 40;
        double lastequipdist = 0;
        double lastacres1 = 0;
        double lastacres2 = 0;
        byte lastiEquip = 0;
        int counterGPStries = 2;
        bool autostarted = false;
        bool equipchanged = false;
        gpspoint lastpoint = new gpspoint(0, 0);
        int NMEAchecksumcounter = 0;
        public System.IO.Ports.SerialPort serialPortGPS = null;
        public System.IO.Ports.SerialPort serialPortGPSEquip = null;
        public System.IO.Ports.SerialPort serialPortSEND1 = null;
        public System.IO.Ports.SerialPort serialPortINTERFACE = null;
        public System.IO.Ports.SerialPort serialPortCONTROLLER = null;
        System.DateTime serialPortCONTROLLERLastRequest = DateTime.Now;
        public System.IO.Ports.SerialPort serialPortKEYBOARD = null;
        public System.IO.Ports.SerialPort serialPortWEATHER = null;
        public System.IO.Ports.SerialPort serialPortAutosteer = null;
        public System.IO.Ports.SerialPort serialPortGPSOut = null;
        /// <summary>
        /// Start and end markers that frame one message in the weather port's receive buffer: a
        /// record runs from "$" to CR LF.
        /// </summary>
        string serialPortWeatherStartTrigger = "$";
        string serialPortWeatherEndTrigger = "\r\n";
        System.Collections.ArrayList allGPSdata = new System.Collections.ArrayList();
        System.Collections.ArrayList allGPSEquipdata = new System.Collections.ArrayList();
        System.Collections.ArrayList allNovateldata = new System.Collections.ArrayList();
        string stGPS = "";
        /// <summary>
        /// GPS NMEA sentences are framed from "$G" to CR LF, so only talker IDs that begin with G
        /// start a sentence.
        /// </summary>
        string serialPortGPSStartTrigger = "$G";
        string serialPortGPSEndTrigger = "\r\n";
        /// <summary>
        /// Controller framing uses start bytes instead of strings; both begin at zero until they
        /// are set.
        /// </summary>
        byte serialPortCONTROLLERStartTrigger = 0;
        byte serialPortCONTROLLERStartTrigger2 = 0;
        string serialPortKEYBOARDStartTrigger = "$";
        string serialPortKEYBOARDEndTrigger = "\r\n";
        /// <summary>
        /// Both the start and end bytes of a SEND1 frame are carriage returns (13).
        /// </summary>
        byte serialPortSEND1StartTrigger = 13;
        byte serialPortSEND1EndTrigger = 13;
        /// <summary>
        /// Each StringBuilder collects partial text from one port between DataReceived events until
        /// an end trigger finishes a message.
        /// </summary>
        System.Text.StringBuilder PortGPSreceived = new System.Text.StringBuilder();
        System.Text.StringBuilder PortGPSreceivedEquip = new System.Text.StringBuilder();
        System.Text.StringBuilder PortWEATHERreceived = new System.Text.StringBuilder();
        System.Text.StringBuilder ControllerMsg = new System.Text.StringBuilder();
        /// <summary>
        /// Working buffer for one controller message; its index is a byte, so it can only address
        /// positions up to 255.
        /// </summary>
        byte[] ControllerByte = new byte[128];
        byte ControllerByteCounter = 0;
        /// <summary>
        /// The 4096-byte arrays hold raw bytes read from the controller, SEND1 and weather ports,
        /// and the paired int counters track how much of each is filled.
        /// </summary>
        byte[] PortCONTROLLERreceivedByte = new byte[4096];
        /// <summary>
        /// Flags that track where the controller parser is in a framed byte sequence: started,
        /// partly started, or ended.
        /// </summary>
        bool ControllerSequenceStart = false;
        bool ControllerSequenceStartPartial = false;
        bool ControllerSequenceEnd = false;
        int PortCONTROLLERreceivedByteCounter = 0;
        byte[] PortSEND1receivedByte = new byte[4096];
        int PortSEND1receivedByteCounter = 0;
        byte[] PortWEATHERreceivedByte = new byte[4096];
        int PortWEATHERreceivedByteCounter = 0;
        System.Text.StringBuilder PortSEND1received = new System.Text.StringBuilder();
        System.Text.StringBuilder PortINTERFACEreceived = new System.Text.StringBuilder();
        System.Text.StringBuilder PortKEYBOARDreceived = new System.Text.StringBuilder();
        System.Text.StringBuilder PortAutosteerreceived = new System.Text.StringBuilder();
        bool ShowPlayBack = false;
        gpspoint currentpoint = new gpspoint(0, 0);
        gpspoint yieldpoint = new gpspoint(0, 0);
        System.DateTime unregstart = new DateTime(2001, 1, 1);
        bool bout = false;
        string lastsendstr = "";
        /// <summary>
        /// Amount the area must change before the display is refreshed; distchange does the same
        /// for distance.
        /// </summary>
        double areachange = 0.025;
        double distchange = 0.02;
        bool doboomtext = true;
        bool dolinetext = true;
        bool dovaltext = true;
        bool dogpstext = true;
        bool dodilutiontext = true;
        bool Started = false;
        bool Stopped = false;
        /// <summary>
        /// Last boom states sent to the equipment, kept so an unchanged state need not be sent
        /// again.
        /// </summary>
        byte lastboom18 = 85;
        byte lastboom28 = 85;
        /// <summary>
        /// Starts at -1 so the first real equipment size always counts as a change.
        /// </summary>
        float lastequipmentsize = -1;
        string unitspeed = "km/h";
        string unitarea = "ac";
        System.Text.StringBuilder stController = new System.Text.StringBuilder();
        double lastspeedaverage = 0;
        int lastspeedaverageendpos = 0;
        int lastspeedcounter = 0;
        double lastcoverageaverage = 0;
        int lastcoverageaverageendpos = 0;
        System.DateTime lastendtime = new DateTime(2000, 1, 1);
        int OPTIMAcounter = 0;
        int serial2counter = 0;
        int serial3counter = 0;
        /// <summary>
        /// Set after a write to SEND1 times out; the suspend handler checks it and skips writing to
        /// that port while it is set.
        /// </summary>
        bool serialSEND1Writetimeout = false;
        bool AutoBoomMessageBoxOpen = false;
        string LASTtoolStripStatusLabelBOOM = "";
        string LASTtoolStripStatusAutoSteer = "";
        bool starthandwand = false;
        bool starthandwandMouseDown = false;
        bool startdrawline = false;
        double handwandcounter = 0;
        double handwanddistance = 0;
        double handwandcounterQ = 0;
        double handwandcounterW = 0;
        double handwandcounterE = 0;
        double handwandcounterR = 0;
        double handwandcounterV = 0;
        int serialPortSEND1counter = 0;
        /// <summary>
        /// Command text waiting to be sent on SEND1, public so other code can queue it; the suspend
        /// handler stores "R00" here.
        /// </summary>
        public string serialPortSEND1tobesend = "";
        int lastport3msg = 0;
        public string serialPortSEND1lastcommand = "";
        int writetofilecounter = 0;
        int Logwritetofilecounter = 0;
        int portonreadpoints = 0;
        int CANbuscount = 0;
        int RMCinvalid = 0;
        int RMCinvalidEquip = 0;

        /// <summary>
        /// The two most recent receiver positions (last and the one before); davglat and davglon
        /// below hold an averaged position.
        /// </summary>
        double lastreceiverlat = 0;
        double lastreceiverlon = 0;
        double last2receiverlat = 0;
        double last2receiverlon = 0;

        double davglat = 0;
        double davglon = 0;

        bool OpenPortError = false;
        int timeouterror = 0;

        bool bSuggestONOFF = false;

        int ShapeAction = 0;
        int deleteactive = 0;

        /// <summary>
        /// Bluetooth connections waiting to be handled, with _dispatcherActive showing whether a
        /// dispatcher is working through the queue.
        /// </summary>
        Queue<btConnection> ConnQueue = new Queue<btConnection>();
        bool _dispatcherActive = false;

        System.DateTime lastTimelatlon = DateTime.Now;

        float[] q = new float[4];
        float[] hq = null;
        /// <summary>
        /// Three Euler angles; the public _gyro fields carry heading, setpoint and axis values as
        /// numbers or text for other forms to read.
        /// </summary>
        float[] Euler = new float[3];
        public double _gyroHeading = 0;
        public double _gyroSetpoint = 0;
        public string _gyroX = "0";
        public string _gyroY = "0";
        public string _gyroZ = "0";
        public string _calibdata = null;

        /// <summary>
        /// Builds the form, creates the weather service object with its received and error
        /// delegates, and hooks the mouse handlers; any exception is only logged, so the form can
        /// still come up partly set up.
        /// </summary>
        public frmmain()
        {
            try
            {
                Text = Setup.Getrmstring("Title", "GPS");
                InitializeComponent();
                m_weatherBug = new weatherbug();
                m_showWeather = new WeatherBug_ReceivedDlgte(WeatherBug_WeatherReceived);
                m_showError = new WeatherBug_ErrorDlgte(WeatherBug_Error);


                this.MouseWheel += new MouseEventHandler(picture1_MouseWheel);
                // MouseMove is routed to the same handler as MouseWheel, so that handler runs on
                // every mouse move as well as on every wheel turn.
                this.MouseMove += new MouseEventHandler(picture1_MouseWheel);
                // Repaints the whole client area on every resize instead of only the newly exposed
                // strips.
                this.ResizeRedraw = true;

                // The route and obstacle import menus show only when Setup.CSS is true.
                this.mnuImportRoute.Visible = Setup.CSS;
                this.mnuImportObstacle.Visible = Setup.CSS;
                // Gives the btConnection class a reference to this form.
                btConnection.SetParent(this);
            }
            catch (Exception er)
            {
                error.log(er.ToString() + "\n" + er.StackTrace);
            }
        }

        ~frmmain()
        {
            //Termination code
            try
            {
            }
            catch (Exception e)
            {
                error.log(e.ToString() + "\n" + e.StackTrace);
            }
        }


        System.DateTime DTSTart = DateTime.Now;

        bool CollectPolygonList = false;

        /// <summary>
        /// Called from the weather timer; it stops the timer while it works and restarts it after
        /// the try/catch, so the timer resumes even when an exception is caught.
        /// </summary>
        public void weatherData()
        {
            try
            {
                timerWeather.Enabled = false;
                bool b = false;
                bool bshow = true;


                // b becomes true when temperature or wind speed has moved by more than its
                // configured threshold since the last recorded value, e.g. threshold 5 and a
                // change from 60 to 66 gives 6 > 5.
                if (Setup.TempDifferenceForRecording
                    < Math.Abs(weather.LastRecordedTemperature - weather.CurrentOutsideTemperature))
                {
                    b = true;
                }
                if (Setup.WindSpeedDifferenceForRecording
                    < Math.Abs(weather.LastRecordedWindSpeed - weather.CurrentWindSpeed))
                {
                    b = true;
                }
                // Pressure is stored at ten times the station value; humidity and temperature are
                // rounded to whole numbers.
                weather.LastWeatherInfo.BarometricPressure = weather.BarometricPressure * 10;
                weather.LastWeatherInfo.OutsideHumidity = Math.Round((double)(weather.CurrentOutsideHumidity), 0);
                weather.LastWeatherInfo.OutsideHumidityText = weather.LastWeatherInfo.OutsideHumidity + " %";

                weather.LastWeatherInfo.OutsideTemperature = Math.Round((double)(weather.CurrentOutsideTemperature), 0);
                weather.LastWeatherInfo.WindSpeed = weather.CurrentWindSpeed;
                weather.LastWeatherInfo.DataTime = weather.DataTime;
                weather.LastWeatherInfo.WindGust = weather.CurrentWindGust;
                weather.LastWeatherInfo.WindDirection = weather.WindDirection;
                // A wind speed above 200 or a temperature above 100 keeps the label hidden, but
                // the readings are still stored in LastWeatherInfo.
                if (weather.LastWeatherInfo.WindSpeed > 200) // 200 mph*1.61= 322 km/h
                {
                    bshow = false; // mostly bad CAN bus data
                }
                if (weather.LastWeatherInfo.OutsideTemperature > 100)  // 100 F = 38 C
                {
                    bshow = false; // mostly bad CAN bus data
                }
                // WatchDog and AIRMAR readings are kept as delivered, while any other station has
                // its wind direction corrected for how it is mounted and for the compass heading.
                if (Setup.Weatherstationmodel.IndexOf("WatchDog") > -1 || Setup.Weatherstationmodel.IndexOf("AIRMAR") > -1)
                {
                }
                else
                {

                    double cw = ZALRERIX.GPS.JHGPS.currentCompassangle;
                    double w2 = weather.AdjustedWindDirection(Setup.WeatherStationMountDirection, cw);
                    double ws2 = weather.CurrentWindSpeed, w = w2;
                    // A mount-direction setting above 3 also removes the vehicle's own motion:
                    // TrueWind combines the measured wind with the current speed and compass angle
                    // and returns the corrected speed and direction through ws2 and w.
                    if (Setup.WeatherStationMountDirection > 3)
                        weather.TrueWind(weather.CurrentWindSpeed, w2, cw, equipment.currentspeedkmh, ref ws2, ref w);


                    weather.LastWeatherInfo.WindSpeed = Math.Round(ws2, 0);
                    weather.LastWeatherInfo.WindDirection = w;
                }
                weather.LastWeatherInfo.WindDirectionText = weather.WindDirectionText((int)weather.LastWeatherInfo.WindDirection);

                // Only the unit text changes between metric and imperial; the numbers are shown as
                // the station delivered them.
                if (Setup.Weatherunit == "metric")
                {
                    weather.LastWeatherInfo.OutsideTemperatureText = weather.LastWeatherInfo.OutsideTemperature + " C";
                    weather.LastWeatherInfo.WindSpeedText = weather.LastWeatherInfo.WindSpeed + " km/h";
                }
                else
                {
                    weather.LastWeatherInfo.OutsideTemperatureText = weather.LastWeatherInfo.OutsideTemperature + " F";
                    weather.LastWeatherInfo.WindSpeedText = weather.LastWeatherInfo.WindSpeed + " m/h";
                }
                lblWeather.Text = "";
                // The label shows wind when wind display is on and the data passed the
                // plausibility check, then appends "/" and the temperature when that is shown too.
                if ((Setup.DisplayWind == 1) && (bshow))
                {
                    lblWeather.Visible = true;
                    // WindSpeedAlarm is compared with the wind speed after correction and
                    // rounding, so the red colour follows the number that is shown.
                    if (Setup.WindSpeedAlarm < weather.LastWeatherInfo.WindSpeed)
                    {
                        this.lblWeather.ForeColor = Color.Red;
                    }
                    else
                    {
                        this.lblWeather.ForeColor = Color.Brown;
                    }
                    lblWeather.Text = weather.LastWeatherInfo.WindSpeed + " " + weather.LastWeatherInfo.WindDirectionText;
                    if (Setup.DisplayTemperature == 1) lblWeather.Text += "/";
                }
                else
                {
                    lblWeather.Visible = false;
                    // With wind display off or the data rejected, b is cleared, so the change test
                    // cannot trigger a recording on this tick.
                    b = false;
                }
                lblWeather.ToolTipText = Setup.Getrmstring("Humidity", "Humidity") + ":" + weather.LastWeatherInfo.OutsideHumidity
                    + " "+Setup.Weatherstationmodel;


                if ((Setup.DisplayTemperature == 1) && (bshow))
                {
                    lblWeather.Visible = true;
                    lblWeather.Text += weather.LastWeatherInfo.OutsideTemperatureText;
                }

                // When something did change and there is already a recording, b is recomputed from
                // the elapsed time alone; for example, with WeatherRecordinterval 5 and 3 minutes
                // since the last record, b becomes false and nothing is stored.
                if ((weather.LastRecordedDateTime == null) || (b == true))
                {
                    if (weather.LastRecordedDateTime != null)
                    {
                        TimeSpan ts = ZALRERIX.GPS.JHGPS.pvt_datetime - weather.LastRecordedDateTime;
                        if (ts.TotalMinutes > Setup.WeatherRecordinterval) b = true; else b = false;
                    }
                }

                // Recording also needs a connected GPS, because the record is stamped with the GPS
                // time and the current draw-array position.
                if (
                    (ZALRERIX.GPS.JHGPS.gpsconnected == true) && (b == true)
                    )
                {
                    // Updating the last recorded time and values here makes them the baseline for
                    // the next change and interval tests.
                    weather.LastRecordedDateTime = ZALRERIX.GPS.JHGPS.pvt_datetime;
                    weather.LastRecordedWindSpeed = weather.LastWeatherInfo.WindSpeed;
                    weather.LastRecordedTemperature = weather.LastWeatherInfo.OutsideTemperature;

                    metadata.lastmetadata.Humidity = weather.LastWeatherInfo.OutsideHumidityText;
                    metadata.lastmetadata.Temperature = weather.LastWeatherInfo.OutsideTemperatureText;
                    metadata.lastmetadata.Wind = weather.LastWeatherInfo.WindSpeedText + " " + weather.LastWeatherInfo.WindDirectionText;
                    metadata.lastmetadata.WindGust = weather.LastWeatherInfo.WindGust.ToString("0");

                    metadata.lastmetadata.Weatherstation = Setup.Weatherstationmodel;

                    String mds = metadata.createmetadatastring(metadata.lastmetadata);
                    // The METADATA block is added to the GPS data string only while the stop
                    // button is enabled; the MetadataArray entry below is added either way.
                    if (tbStop1.Enabled == true)
                    {
                        ZALRERIX.GPS.JHGPS.gpsdatastring.Append("<METADATA>\r\n");
                        ZALRERIX.GPS.JHGPS.gpsdatastring.Append(mds + "\r\n");
                        ZALRERIX.GPS.JHGPS.gpsdatastring.Append("</METADATA>\r\n");
                    }
                    MetadataManual md = new MetadataManual("");
                    md = metadata.lastmetadata;
                    // recordref ties the metadata to the current position in the drawn GPS array,
                    // and set stores the GPS time it belongs to.
                    md.recordref = Draw2D.DrawGPSarraypos;
                    md.set = ZALRERIX.GPS.JHGPS.pvt_datetime;
                    metadata.MetadataArray.Add(md);
                }
            }
            catch (System.Exception er)
            {
                error.log(er.Message + "," + er.StackTrace);
                System.Console.Out.WriteLine(er.ToString());
            }
            timerWeather.Enabled = true;
        }

        /// <summary>
        /// Registers this window for device-interface notices of the port class, which is what lets
        /// WndProc receive port arrival and removal messages; it uses Handle, so the window must
        /// already exist.
        /// </summary>
        void RegisterHidNotification()
        {
            DevInfo.DeviceInfo.DEV_BROADCAST_DEVICEINTERFACE devBroadcastDeviceInterface = new DevInfo.DeviceInfo.DEV_BROADCAST_DEVICEINTERFACE();

            // dbcc_size must equal the marshalled size of the structure, because Windows reads the
            // buffer by that length.
            int size = Marshal.SizeOf(devBroadcastDeviceInterface);
            devBroadcastDeviceInterface.dbcc_size = size;
            devBroadcastDeviceInterface.dbcc_devicetype = DeviceInfo.DBT_DEVTYP_DEVICEINTERFACE;
            devBroadcastDeviceInterface.dbcc_reserved = 0;
            devBroadcastDeviceInterface.dbcc_name = 0; //probably not necessary
            devBroadcastDeviceInterface.dbcc_classguid = DeviceInfo.GUID_DEVINTERFACE_PORT;

            // The structure is copied into unmanaged memory because RegisterDeviceNotification
            // takes a pointer, not a managed object.
            IntPtr devBroadcastDeviceInterfaceBuffer = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(devBroadcastDeviceInterface, devBroadcastDeviceInterfaceBuffer, true);



            IntPtr notificationHandle = DeviceInfo.RegisterDeviceNotification(Handle, devBroadcastDeviceInterfaceBuffer, (int)DeviceInfo.DEVICE_NOTIFY_WINDOW_HANDLE);
        }

        public List<double> _headings = new List<double>();


        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message message)
        {
            base.WndProc(ref message);
            switch (message.Msg)
            {
                case WM_DEVICECHANGED:   // Device event
                    switch (message.WParam.ToInt32())
                    {
                        // The device tree changed: the current port list is read again and each
                        // open port is looked for by name as a substring of the list entries.
                        case DBT_DEVNODES_CHANGED:
                            if (Setup.debug > 0 || Setup.tempdebug > 0)
                            {
                                error.writedebug("WndProc DBT_DEVNODES_CHANGED!");
                            }
                            ArrayList USBports = new ArrayList();
                            USBports = DeviceInfo.getserialports("");
                            bool found = true;
                            if (LostUSBPorts == null)
                            {
                                LostUSBPorts = new ArrayList();
                            }
                            // In this block and the INTERFACE and CONTROLLER blocks, found starts
                            // true and is set false once the port is in the list, so true means
                            // the port is missing; the GPS port is only logged, not closed.
                            if (serialPortGPS != null)
                            {
                                for (int i = 0; i < USBports.Count; i++)
                                {
                                    if (USBports[i].ToString().IndexOf(serialPortGPS.PortName) > -1)
                                    {
                                        found = false;
                                    }
                                }
                                if (found == true)
                                {
                                    string Portlist = "USB-Ports: ";
                                    for (int i = 0; i < USBports.Count; i++)
                                    {
                                        Portlist += "\r\n   " + USBports[i].ToString();
                                    }
                                    error.log("WndProc serialPortGPS " + serialPortGPS.PortName + " no longer exists!!" + "\r\n" + Portlist);
                                    if (Setup.debug > 0 || Setup.tempdebug > 0)
                                    {
                                        error.writedebug("WndProc serialPortGPS " + serialPortGPS.PortName + " no longer exists!!");
                                    }
                                }
                            }

                            // Here found has the opposite meaning: it starts false and is set true
                            // when the keyboard port is listed; a missing keyboard port is closed,
                            // its handlers are removed and the field is set to null.
                            if (serialPortKEYBOARD != null)
                            {
                                found = false;
                                for (int i = 0; i < USBports.Count; i++)
                                {
                                    if (USBports[i].ToString().IndexOf(serialPortKEYBOARD.PortName) > -1)
                                    {
                                        found = true;
                                    }
                                }
                                if (found == false)
                                {
                                    try
                                    {
                                        // Close failures are ignored, since the device may already
                                        // be gone.
                                        serialPortKEYBOARD.Close();
                                    }
                                    catch { };
                                    error.log("serialPortKEYBOARD " + serialPortKEYBOARD.PortName + " no longer exists!!");
                                    serialPortKEYBOARD.DataReceived -= new SerialDataReceivedEventHandler(serialPortKEYBOARD_DataReceived);
                                    serialPortKEYBOARD.ErrorReceived -= new System.IO.Ports.SerialErrorReceivedEventHandler(serialPortKEYBOARD_Error);
                                    serialPortKEYBOARD = null;
                                }
                            }
                            found = true;
                            // A missing INTERFACE port is closed and set to null.
                            if (serialPortINTERFACE != null)
                            {
                                for (int i = 0; i < USBports.Count; i++)
                                {
                                    if (USBports[i].ToString().IndexOf(serialPortINTERFACE.PortName) > -1)
                                    {
                                        found = false;
                                    }
                                }
                                if (found == true)
                                {
                                    try
                                    {
                                        serialPortINTERFACE.Close();
                                    }
                                    catch { };
                                    error.log("serialPortINTERFACE " + serialPortINTERFACE.PortName + " no longer exists!!");
                                    serialPortINTERFACE = null;
                                }
                            }
                            found = true;
                            if (serialPortCONTROLLER != null)
                            {
                                for (int i = 0; i < USBports.Count; i++)
                                {
                                    if (USBports[i].ToString().IndexOf(serialPortCONTROLLER.PortName) > -1)
                                    {
                                        found = false;
                                    }
                                    if (Setup.debug > 0 || Setup.tempdebug > 0)
                                    {
                                        error.writedebug("WndProc DBT_DEVNODES_CHANGED USBports[" + i.ToString() + " ]=" + USBports[i].ToString());
                                    }
                                }
                                // A missing controller port gets a red status message, then is
                                // closed, has its handlers removed and is set to null; its name is
                                // queued in LostUSBPorts so timerLostPort can deal with it.
                                if (found == true)
                                {
                                    string Portlist = "USB-Ports: ";
                                    for (int i = 0; i < USBports.Count; i++)
                                    {
                                        Portlist += "\r\n   " + USBports[i].ToString();
                                    }
                                    error.log("WndProc DBT_DEVNODES_CHANGED serialPortCONTROLLER " + serialPortCONTROLLER.PortName + " no longer exists!!" + Portlist);
                                    if (Setup.debug > 0 || Setup.tempdebug > 0)
                                    {
                                        error.writedebug("WndProc serialPortCONTROLLER " + serialPortCONTROLLER.PortName + " no longer exists!!");
                                    }
                                    this.toolStripStatusAutoSteer.Text = "EK-45 GONE!!";
                                    this.toolStripStatusAutoSteer.ForeColor = Color.Red;
                                    try
                                    {
                                        serialPortCONTROLLER.Close();
                                        error.log("     - close serialPortCONTROLLER WndProc port " + serialPortCONTROLLER.PortName);
                                    }
                                    catch
                                    {
                                    }
                                    serialPortCONTROLLER.DataReceived -= new SerialDataReceivedEventHandler(serialPortCONTROLLER_DataReceived);
                                    serialPortCONTROLLER.ErrorReceived -= new System.IO.Ports.SerialErrorReceivedEventHandler(serialPortCONTROLLER_Error);
                                    serialPortCONTROLLER = null;
                                    bool equipmentportlost = false;
                                    // Checks whether "serialPortCONTROLLER" is already in
                                    // LostUSBPorts, so a second device change does not add it
                                    // twice or restart the timer.
                                    for (int i = 0; i < LostUSBPorts.Count; i++)
                                    {
                                        if (LostUSBPorts[i].ToString() == "serialPortCONTROLLER") equipmentportlost = true;
                                    }
                                    if (equipmentportlost == false)
                                    {
                                        LostUSBPorts.Add("serialPortCONTROLLER");
                                        timerLostPort.Enabled = true;
                                    }
                                }
                            }
                            break;
                        case DBT_DEVICEARRIVAL:
                            // Offset 4 in the broadcast header is the device-type field (the first
                            // int is the size), so only port-type arrivals and removals are
                            // logged.
                            int devType = Marshal.ReadInt32(message.LParam, 4);

                            if (devType == DBT_DEVTYP_PORT)
                            {
                                if (Setup.debug > 0 || Setup.tempdebug > 0)
                                {
                                    error.writedebug("WndProc DBT_DEVICEARRIVAL");
                                }
                            }
                            break;

                        case DBT_DEVICEREMOVECOMPLETE:
                            int devType2 = Marshal.ReadInt32(message.LParam, 4);

                            if (devType2 == DBT_DEVTYP_PORT)
                            {
                                error.log("WndProc DBT_DEVICEREMOVECOMPLETE ");
                                if (Setup.debug > 0 || Setup.tempdebug > 0)
                                {
                                    error.writedebug("WndProc DBT_DEVICEREMOVECOMPLETE");
                                }
                            }
                            break;
                    }

                    break;


                // power suspend handling
                case WM_POWERBROADCAST:
                    switch (message.WParam.ToInt32())
                    {
                        case PBT_APMQUERYSTANDBY:
                            error.log("PBT_APMQUERYSTANDBY");
                            break;
                        case PBT_APMRESUMEAUTOMATIC:
                            error.log("PBT_APMRESUMEAUTOMATIC");
                            break;
                        case PBT_APMOEMEVENT:
                            error.log("PBT_APMOEMEVENT");
                            break;
                        case PBT_APMPOWERSTATUSCHANGE:
                            break;
                        case PBT_APMBATTERYLOW:
                            error.log("PBT_APMBATTERYLOW");
                            break;
                        case PBT_APMRESUMECRITICAL:
                            error.log("PBT_APMRESUMECRITICAL");
                            break;
                        case PBT_APMRESUMESUSPEND:
                            error.log("PBT_APMRESUMESUSPEND");
                            break;
                        case PBT_APMRESUMESTANDBY:
                            error.log("PBT_APMRESUMESTANDBY");
                            break;
                        case PBT_APMSTANDBY:
                            error.log("PBT_APMSTANDBY");
                            break;
                        case PBT_APMSUSPEND:
                            error.log("PBT_APMSUSPEND");
                            // A modal warning is shown before anything is closed, so the shutdown
                            // waits until the user confirms.
                            DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"),
                           Setup.Getrmstring("MsgWarning", "Warning"),
                           "System is suspending operation!",
                           "",
                           "",
                           Setup.Getrmstring("OK", "OK"),
                           MessageBoxIcon.Error);
                            disconnect();
                            // Equipment written over serial (deviceWrite 2) or over Bluetooth
                            // (deviceWrite 3) is sent "R00" before the ports close; the
                            // pending-command field is set to "R00" even when the write is skipped
                            // after an earlier timeout.
                            if (equipment.selequip.deviceWrite == 2)
                            {
                                if (serialPortSEND1 != null)
                                {
                                    if (serialPortSEND1.IsOpen == true)
                                    {
                                        try
                                        {
                                            if (serialSEND1Writetimeout == false) this.serialPortSEND1.Write("R00\r\n"); serialPortSEND1tobesend = "R00\r\n";
                                        }
                                        catch { }
                                    }
                                }
                            }
                            if (equipment.selequip.deviceWrite == 3)
                            {
                                if (BTS.EquipmentWriteIsConnected())
                                {
                                    BTS.EquipmentWriteBT.SendMessage("R00");
                                }
                            }
                            // The timers are stopped before the ports are closed, so timer code
                            // does not run against ports that are being shut down.
                            timersim.Enabled = false;
                            timer1.Enabled = false;
                            timer3.Enabled = false;
                            timer4.Enabled = false;
                            timerGPSlog.Enabled = false;
                            if (serialPortGPSOut != null)
                            {
                                try
                                {
                                    if (serialPortGPSOut.IsOpen == true)
                                    {
                                        error.log("     - close GPSOut port " + serialPortGPSOut.PortName);
                                        serialPortGPSOut.Close();
                                    }
                                }
                                catch (System.Exception err)
                                { error.log("PBT_SUSPEND error in serialPortGPSOut closing!!!" + err.Message + err.StackTrace); }
                            }
                            // A 100 ms pause follows the GPS output close before the remaining
                            // devices are closed.
                            System.Threading.Thread.Sleep(100);
                            if (equipment.hDelcomUSB != 0)
                            {
                                // The Delcom handle is reset to 0, which the check above uses to
                                // tell whether the device is still open.
                                Delcom.DelcomCloseDevice(equipment.hDelcomUSB);
                                equipment.hDelcomUSB = 0;
                            }
                            if (serialPortKEYBOARD != null)
                            {
                                if (serialPortKEYBOARD.IsOpen == true)
                                {
                                    try
                                    {
                                        serialPortKEYBOARD.Close();
                                    }
                                    catch (System.Exception err)
                                    { error.log("PBT_SUSPEND error in serialPortKEYBOARD closing!!!" + err.Message + err.StackTrace); }
                                }
                            }
                            if (serialPortAutosteer != null)
                            {
                                if (serialPortAutosteer.IsOpen == true)
                                {
                                    try
                                    {
                                        serialPortAutosteer.Close();
                                    }
                                    catch (System.Exception err)
                                    { error.log("PBT_SUSPEND error in serialPortAutosteer closing!!!" + err.Message + err.StackTrace); }
                                }
                            }
                            closeWeather();
                            if (serialPortCONTROLLER != null)
                            {
                                if (serialPortCONTROLLER.IsOpen == true)
                                {
                                    try
                                    {
                                        // Unread controller bytes are thrown away before closing,
                                        // so nothing from before the suspend is kept.
                                        serialPortCONTROLLER.DiscardInBuffer();
                                        serialPortCONTROLLER.Close();
                                    }
                                    catch (System.Exception err)
                                    { error.log("PBT_SUSPEND error in serialPortCONTROLLER closing!!!" + err.Message + err.StackTrace); }
                                }
                            }
                            if (serialPortSEND1 != null)
                            {
                                if (serialPortSEND1.IsOpen == true)
                                {
                                    try
                                    {
                                        serialPortSEND1.Close();
                                    }
                                    catch (System.Exception err)
                                    { error.log("PBT_SUSPEND error in serialPortSEND1 closing!!!" + err.Message + err.StackTrace); }
                                }
                            }
                            if (serialPortINTERFACE != null)
                            {
                                try
                                {
                                    if (serialPortINTERFACE.IsOpen == true)
                                    {
                                        serialPortINTERFACE.Close();
                                    }
                                }
                                catch (System.Exception err)
                                { error.log("PBT_SUSPEND error in serialPortINTERFACE closing!!!" + err.Message + err.StackTrace); }
                            }
                            break;
                        case PBT_APMQUERYSTANDBYFAILED:
                            error.log("PBT_APMQUERYSTANDBYFAILED");
                            break;
                        case PBT_APMQUERYSUSPENDFAILED:
                            error.log("PBT_APMQUERYSUSPENDFAILED");
                            break;
                        // A suspend query is always refused by returning BROADCAST_QUERY_DENY; an
                        // LParam of 1 and any other value differ only in the text that is logged.
                        case PBT_APMQUERYSUSPEND:
                            if (message.LParam.ToInt32() == 1)
                            {
                                IntPtr BROADCAST_QUERY_DENY2 = new IntPtr(BROADCAST_QUERY_DENY); // return BROADCAST_QUERY_DENY to refuse the suspend request
                                error.log("BROADCAST_QUERY_DENY");
                                message.Result = BROADCAST_QUERY_DENY2;

                            }
                            else
                            {
                                IntPtr BROADCAST_QUERY_DENY2 = new IntPtr(BROADCAST_QUERY_DENY);
                                message.Result = BROADCAST_QUERY_DENY2;
                                error.log("BROADCAST_QUERY_DENY-2");
                            }

                            break;
                    }
                    break;
            }
        }
        // END OF WNDPROC

        public void updatecmbfield()
        {
            try
            {
                equipment.allfields = Setup.readfields();
                if (equipment.allfields.Count > 0) // select and show the selected field
                {
                    // The old index is read before the list is cleared; with no previous selection
                    // (-1) the first field is chosen.
                    int pos0 = cmbField1.SelectedIndex;
                    cmbField1.Items.Clear();
                    fieldstruc fs = new fieldstruc("", 0);
                    for (int i = 0; i < equipment.allfields.Count; i++)
                    {
                        fs = (fieldstruc)equipment.allfields[i];
                        cmbField1.Items.Add(fs.name);
                    }
                    if ((pos0 == -1) && (equipment.allfields.Count > 0)) pos0 = 0;

                    // If the list shrank below the old index, for example index 3 with only 2
                    // fields, nothing is selected and equipment.selfield keeps its previous value.
                    if ((pos0 < cmbField1.Items.Count))
                    {
                        cmbField1.SelectedIndex = pos0;
                        equipment.selfield = (fieldstruc)equipment.allfields[pos0];
                        equipment.selfieldindex = pos0;
                    }
                }
                else
                {
                    cmbField1.Items.Clear();
                }
                // The manual rotate button and its separator are hidden only when automatic screen
                // turning is on and a GPS is connected; otherwise they are left as they are.
                if ((Setup.turnscreenauto == 0) || (ZALRERIX.GPS.JHGPS.gpsconnected == false)) { }
                else
                {
                    this.tbRotate.Visible = false;
                    this.toolStripSeparator5.Visible = false;
                }
            }
            catch (Exception er)
            {
                error.log(er.ToString() + "\n" + er.StackTrace);
            }
        }

        /// <summary>
        /// Opens the weather port of a serial station the first time (weather option on), reconnects
        /// it when the configured COM number has changed and applies the weather timer settings.
        /// Weathercomport -10 means no port is configured.
        /// </summary>
        public void updateweather()
        {
            if (Setup.Weathercomport != -10)            // -10 = NO COM PORT
            {
                // The weather port is opened only when weather is enabled and the station model
                // does not contain "weatherbug".
                if (serialPortWEATHER == null && Setup.Weatherenabled == 1 && Setup.Weatherstationmodel.IndexOf("weatherbug") == -1)
                    setupportWEATHER("", Setup.Weathercomport, 0, "", false);
                if (serialPortWEATHER != null)
                {
                    string portNameWEATHER = "COM" + Setup.Weathercomport.ToString();
                    // A changed COM number, for example port open on COM3 while 5 is configured,
                    // closes the old port and opens "COM5".
                    if (serialPortWEATHER.PortName != portNameWEATHER)
                    {
                        serialPortWEATHER.Close();
                        setupportWEATHER("", Setup.Weathercomport, 0, "", false);

                    }
                    // With a weatherbug model the serial port is released entirely: closed,
                    // handlers removed, disposed after a short pause and set to null, so the first
                    // test above can open it again later.
                    if (Setup.Weatherstationmodel.IndexOf("weatherbug") != -1)
                    {
                        serialPortWEATHER.Close();
                        serialPortWEATHER.DataReceived -= new SerialDataReceivedEventHandler(serialPortWEATHER_DataReceived);
                        serialPortWEATHER.ErrorReceived -= new System.IO.Ports.SerialErrorReceivedEventHandler(serialPortWEATHER_Error);
                        System.Threading.Thread.Sleep(100);
                        serialPortWEATHER.Dispose();
                        serialPortWEATHER = null;
                    }
                }
            }
            // Periodic weather reading needs both enabled and recording on; Weatherinterval is in
            // seconds, so 30 gives a 30000 ms timer, and 0 or less turns the timer off.
            if ((Setup.Weatherenabled == 1) && (Setup.Weatherrecording == 1))
            {
                // Errors are counted from zero again whenever the weather settings are reapplied.
                weather.TotalErrors = 0;
                if (Setup.Weatherinterval > 0)
                {
                    timerWeather.Interval = Setup.Weatherinterval * 1000;
                    timerWeather.Enabled = true;
                }
                else timerWeather.Enabled = false;
            }
            else
            {
                timerWeather.Enabled = false;
            }
        }
        /// <summary>
        /// Opens the autosteer port (the Out1 page) the first time, and reopens it only when the COM
        /// number has changed; when autosteer is turned off the port is closed but kept assigned.
        /// </summary>
        public void updateautosteer()
        {
            // When AutosteerONOFF is not 1 the method does nothing, so an already open port is
            // left as it is.
            if (Setup.AutosteerONOFF == 1)
            {
                if (serialPortAutosteer == null && Setup.autosteer == 1)
                    setupportAutosteer("", Setup.Autosteercomport, Setup.Autosteerbaudrate, "", false);
                if (serialPortAutosteer != null)
                {
                    string portNameAutosteer = "COM" + Setup.Autosteercomport.ToString();
                    if (Setup.autosteer == 1)
                    {
                        if (serialPortAutosteer.PortName != portNameAutosteer)
                        {
                            serialPortAutosteer.Close();
                            setupportAutosteer("", Setup.Autosteercomport, Setup.Autosteerbaudrate, "", false);
                        }
                    }
                    else serialPortAutosteer.Close();
                }
            }
        }
        /// <summary>
        /// Bluetooth devices found during an equipment search, plus fixed 255-byte buffers for GPS
        /// and autosteer Bluetooth data.
        /// </summary>
        System.Collections.ArrayList aBTEquipFound = new System.Collections.ArrayList();
        byte[] GPSBTbytes = new byte[255];
        byte[] AutosteerBTbytes = new byte[255];
    }
}
