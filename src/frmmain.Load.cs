// frmmain part with the window's Load (first-start sequence), its plain fields, the Win32 constants and P/Invokes, and the toolbar handlers.
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZALRERIX.GPS
{
    public partial class frmmain : Form
    {
        // Win32 message, power and device-change values (WinUser.h, Dbt.h), read in WndProc.
        const int WM_POWERBROADCAST = 0x0218;
        const int WM_DEVICECHANGED = 0x0219;
        const int PBT_APMQUERYSTANDBY = 0x0001;
        const int PBT_APMQUERYSUSPENDFAILED = 0x0002;
        const int PBT_APMQUERYSTANDBYFAILED = 0x0003;
        const int PBT_APMSUSPEND = 0x0004;
        const int PBT_APMSTANDBY = 0x0005;
        const int PBT_APMRESUMECRITICAL = 0x0006;
        const int PBT_APMRESUMESUSPEND = 0x0007;
        const int PBT_APMRESUMESTANDBY = 0x0008;
        const int PBT_APMBATTERYLOW = 0x0009;
        const int PBT_APMOEMEVENT = 0x000B;
        const int PBT_APMRESUMEAUTOMATIC = 0x0012;
        const int BROADCAST_QUERY_DENY = 0x424D5144;
        const int DBT_DEVICEARRIVAL = 0x8000;
        const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        const int DBT_DEVNODES_CHANGED = 0x0007;
        const int FILE_ATTRIBUTE_NORMAL = 0x0080;

        // Used only to report the type of a port that failed to open (frmmain.PortEquip.cs).
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        static extern IntPtr CreateFile(string lpFileName, int dwDesiredAccess, int dwShareMode, IntPtr lpSecurityAttributes, int dwCreationDisposition, int dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport("kernel32.dll")]
        static extern FileType GetFileType(IntPtr hFile);

        weatherbug m_weatherBug;
        WeatherBug_ReceivedDlgte m_showWeather;
        WeatherBug_ErrorDlgte m_showError;
        tcpip tcpipGPS = null;
        StreamReader srgps_logfile = null;
        FileInfo fi_logfile = null;
        ArrayList speedavg = new ArrayList();
        ArrayList LostUSBPorts = new ArrayList();
        ArrayList CollectedPolygonList = new ArrayList();
        int MousePosX = 0;
        int MousePosY = 0;
        int PrintMousePosX = 0;
        int PrintMousePosY = 0;
        frmsetup myfrmSetup;
        frmaverage myfrmaverage;
        frmReadFile2 myfrmread2;
        Form myfrmWarning;
        DateTime dLastKey = DateTime.Now;
        bool logInErrorLog = false;
        int nbytes = 0;
        int readState = 0;

        /// <summary>
        /// First-start sequence: folders, settings (written with their defaults when there are none), the autosteer tuning, menu
        /// settings, the field and equipment lists, captions and layout, weather and autosteer ports, the map,
        /// then the device notifications.
        /// </summary>
        public void frmmain_Load(object sender, EventArgs e)
        {
            try
            {
                // The settings file lies in logspath, so the folders come first; a logspath read from the
                // settings gets its sub-folders on the second call.
                SetDirs();
                ApplyApplicationSettings(LoadApplicationSettings());
                SetDirs();
                if (Setup.autosteer == 1) autosteer.init("");
                updatecmbfield();
                // Reads equipment.txt into the equipment list and selects the remembered implement.
                updatecmbequip(-1);
                UpdateUI();
                // After UpdateUI, whose edition rules show entries too.
                ApplyApplicationMenuSettings(LoadApplicationMenuSettings());
                updateweather();
                updateautosteer();
                LoadMap(0);
                RegisterHidNotification();
            }
            catch (Exception ex)
            {
                error.log(ex.ToString() + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Hooks the window's handlers (frmmain.PortEquip.cs) to exceptions that nothing else catches.
        /// </summary>
        public void SetExceptionHandlers()
        {
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(OnThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);
        }

        public void tbStart1_Click(object sender, EventArgs e)
        {
            start("", "", false, false);
        }

        public void tbStop1_Click(object sender, EventArgs e)
        {
            // true: stopped by the operator (the watchdog stops with false on a lost connection).
            stop(true);
        }

        public void tbClear1_Click(object sender, EventArgs e)
        {
            clear();
        }

        public void tbZoomIn1_Click(object sender, EventArgs e)
        {
            zoomin();
        }

        public void tbZoomOut_Click(object sender, EventArgs e)
        {
            zoomout();
        }
    }
}
