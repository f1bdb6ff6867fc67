// The program's settings and shared helpers: every setting as a static field, the text lookup and the field list file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Security;
using System.Threading;
using System.Windows.Forms;

namespace ZALRERIX.GPS
{
    /// <summary>
    /// Settings of the program. The user settings and the remembered state are saved to and loaded from
    /// &lt;logspath&gt;\&lt;appname&gt;.xml by frmmain (frmmain.Settings.cs); the runtime values and the fixed values are not.
    /// </summary>
    public static class Setup
    {
        // User settings, set in the setup dialog (saved).
        public static string area = "ha", BTGPSAddressName = "", BTGPSAddressNameEquip = "", device = "Generic GPS",
            deviceEquip = "", equipmentfile = "", fieldsfile = "", GPStcpip = "", gpstracefile = "", logspath = "",
            netpath = "", NetworkID = "", recordspath = "", shapepath = "", speed = "km/h", strCulture = "en-US",
            temppath = "", vehicle = "", Weatherstationmodel = "", Weatherunit = "metric";
        public static int acrecount2, arrowsizeinpixel = 30, autobaudrate, autoCDline, autoconnect, autostart,
            Backupprompt, baudrate = 4800, baudrateEquip = 4800, BTGPSAddressEquip, ButtonsOnLeft, calcacres = 1,
            collectfielddata, completion, comport, comportEquip, coverageDisplay, CreateNoteON, deletemarkedpoint,
            DisplayTemperature, DisplayWind, EnableKeyboard, equipdrop, font, GPStcpipPort, Key1, Key10, Key2, Key3,
            Key4, Key5, Key6, Key7, Key8, Key9, maxGGA, navbaralignment, promptmetadata, protocol, resetcounters,
            RFcomport, RFenabled, SmartV1dgpsmode, soundON, speeddisplay = 1, SpeedOnMain, squares, switchequipment,
            tempDisableDelcom, touch2columns, touchA, touchAB135, touchAB45, touchB, touchC, touchE, touchF10,
            touchF11, touchF2, touchF3, touchF5, touchF6, touchF7, touchF8, touchF9, touchMaxScreen, touchNextABLine,
            touchNudgeL, touchPrevABLine, touchQ, touchR, touchscreen, touchShiftF5, touchspace, touchStart, touchT,
            touchW, touchZoomIn, touchZoomOut, unitpref, UseImplementGPS, Weatherinterval, Weatherrecording,
            WeatherRecordingAuto, WeatherRecordinterval, WeatherStationMountDirection, YieldOnMain, yieldunit = 2;
        public static short Autosteercomport, GoogleUpdate, Keyboardcomport, touchwidthinpercent, Weathercomport;
        public static long BTGPSAddress;
        public static double lookaheadtime, navbarsteps = 0.25, Nudgedistance = 0.1, Systemlag, TiltHeight;
        public static float turnoffguide = 50f;
        public static bool keyboardportisvalid;

        // Remembered state, set by the other windows (saved).
        public static string backgroundpath = "", Backuppath = "", LastCVSfile = "", LastFieldfile = "",
            LastShapefile = "", LastShapeType = "", LastYieldLegendFile = "", LineColorName = "Black", Networkfile = "";
        public static int ABmode, ABNEXT, AutosteerONOFF, DrawSprayTank, ExportGoogleSelection, ExportShapeInt,
            ExportShapeSelection, GPSOut, imagenumber, lastcolor, LogAutosteer, LogEK45msg, MarkedPointsOutputformat,
            Networkfilecounter, NetworkFwritecounter, StripTillCheck, StripTillCounter, StripTillEnabled,
            turnscreenauto;
        public static short ExportShapeIntTimeVal;
        public static double ExportShapeIntDistVal, NAVLineLat, NAVLineLon, NAVLineTurnOFFDistance, StripTillLat,
            StripTillLon;
        public static float ShowTravelDist;
        public static bool LogEK45;

        // Runtime state (not saved).
        public static int HandwandModeON, opmode;
        public static bool Autosteercomportisvalid, simulation;
        public static DateTime GPSOutSend;
        public static StreamWriter COMportlogfile;

        // Fixed values, assigned nowhere (not saved). TrialTime is the trial length in minutes.
        public static string appname = "FarmerGPS", AutosteerDevice = "", LastGooglefile = "",
            LastObstacleFilename = "", LastRouteFilename = "", recordsfileextension = "txt";
        public static int autoboom, autosteer, Autosteerbaudrate = 9600, breaktime = 5, campo, campoxls,
            datapointdivider, debug, Ek45comport, EK45Mode, GPSOutcomport, GPSUpdate, headingbaralignment,
            LogWeather, Network, NetworkERROR, NetworkFwritecounterMAX = 1000, Nightmode, precision,
            RavenKeyboardIndependant, shadenormal = 255, tempdebug, tempdemo, touch2D3D, touchAutosteer, touchF4,
            touchK, touchN, touchNextAB, touchNudgeR, touchX, Weatherenabled, yieldenabled;
        public static double backgroundskipdistance, soundupdate = 5, TempDifferenceForRecording, TrialTime = 60,
            WindSpeedAlarm = 15, WindSpeedDifferenceForRecording;
        public static float ABlinewidth = 1f;
        public static bool CSS;
        // Fonts of the menus and lists (uifont), the readouts on the main window (uifont2) and the note window
        // (msgfont); setfont rebuilds them from the font setting.
        public static Font uifont = new Font("Microsoft Sans Serif", 8.25f);
        public static Font uifont2 = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold);
        public static Font msgfont = new Font("Microsoft Sans Serif", 9.75f);

        // Translation files already opened, by file name (null when there is no such file).
        private static Dictionary<string, ResourceSet> resourcesets = new Dictionary<string, ResourceSet>();

        /// <summary>
        /// The text for key in the translation file &lt;StartupPath&gt;\&lt;name&gt;.&lt;strCulture&gt;.resources, where
        /// name is the application name for PRO-TEC gps, HeliGPS and SprayPRO and FarmerGPS otherwise (as in
        /// frmsetup.LoadLanguageSelection). Without such a file or key the given text is answered.
        /// </summary>
        public static string Getrmstring(string key, string defaulttext)
        {
            try
            {
                string name = "FarmerGPS";
                if (appname == "PRO-TEC gps" || appname == "HeliGPS" || appname == "SprayPRO")
                    name = appname;
                string file = Application.StartupPath + "\\" + name + "." + strCulture + ".resources";
                ResourceSet rs;
                lock (resourcesets)
                {
                    if (!resourcesets.TryGetValue(file, out rs))
                    {
                        if (File.Exists(file))
                            rs = new ResourceSet(file);
                        resourcesets[file] = rs;
                    }
                }
                if (rs != null)
                {
                    string text = rs.GetString(key);
                    if (text != null)
                        return text;
                }
            }
            catch (Exception ex)
            {
                error.log("Getrmstring(" + key + ") " + ex.Message);
            }
            return defaulttext;
        }

        /// <summary>
        /// Number text with commas turned into decimal points and only the first decimal point kept:
        /// "1,5" gives "1.5", "1.2.5" gives "1.25".
        /// </summary>
        public static string checkforonedot(string text)
        {
            text = text.Replace(',', '.');
            int dot = text.IndexOf('.');
            if (dot < 0)
                return text;
            return text.Substring(0, dot + 1) + text.Substring(dot + 1).Replace(".", "");
        }

        /// <summary>
        /// Only the digits of text: "12)" gives "12".
        /// </summary>
        public static string onlynumeric(string text)
        {
            string digits = "";
            foreach (char c in text)
            {
                if (c >= '0' && c <= '9')
                    digits += c;
            }
            return digits;
        }

        /// <summary>
        /// Text that can stand inside an XML element: &amp;, &lt;, &gt;, quotes and apostrophes are escaped.
        /// </summary>
        public static string getvalidxml(string text)
        {
            return SecurityElement.Escape(text);
        }

        /// <summary>
        /// Sets the user interface culture of this thread from strCulture. The number format is left alone,
        /// because the number fields are read with a decimal point (checkforonedot).
        /// </summary>
        public static void SetCulture()
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(strCulture);
        }

        /// <summary>
        /// Rebuilds the fonts; the font setting (0 to 10) is added to each base size.
        /// </summary>
        public static void setfont()
        {
            uifont = new Font("Microsoft Sans Serif", 8.25f + font);
            uifont2 = new Font("Microsoft Sans Serif", 9.75f + font, FontStyle.Bold);
            msgfont = new Font("Microsoft Sans Serif", 9.75f + font);
        }

        /// <summary>
        /// The field list (fieldstruc) from fieldsfile: one field a line, name, legal description, area in acres,
        /// lat1, lon1 and ownership separated by tabs, numbers in invariant culture. A missing file gives an
        /// empty list.
        /// </summary>
        public static ArrayList readfields()
        {
            ArrayList fields = new ArrayList();
            try
            {
                if (!File.Exists(fieldsfile))
                    return fields;
                foreach (string line in File.ReadAllLines(fieldsfile))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length < 6)
                        continue;
                    fieldstruc field = new fieldstruc(parts[0], double.Parse(parts[2], CultureInfo.InvariantCulture));
                    field.legal = parts[1];
                    field.lat1 = double.Parse(parts[3], CultureInfo.InvariantCulture);
                    field.lon1 = double.Parse(parts[4], CultureInfo.InvariantCulture);
                    field.ownership = short.Parse(parts[5], CultureInfo.InvariantCulture);
                    fields.Add(field);
                }
            }
            catch (Exception ex)
            {
                error.log("readfields " + fieldsfile + " " + ex.ToString());
            }
            return fields;
        }

        /// <summary>
        /// Writes the field list to fieldsfile in the format readfields reads, replacing the file.
        /// </summary>
        public static void writefields(ArrayList fields)
        {
            try
            {
                using (StreamWriter file = new StreamWriter(fieldsfile, false))
                {
                    foreach (fieldstruc field in fields)
                    {
                        file.WriteLine(field.name + "\t" + field.legal + "\t"
                            + field.area.ToString("R", CultureInfo.InvariantCulture) + "\t"
                            + field.lat1.ToString("R", CultureInfo.InvariantCulture) + "\t"
                            + field.lon1.ToString("R", CultureInfo.InvariantCulture) + "\t"
                            + field.ownership.ToString(CultureInfo.InvariantCulture));
                    }
                }
            }
            catch (Exception ex)
            {
                error.log("writefields " + fieldsfile + " " + ex.ToString());
            }
        }
    }
}
