// frmmain part that saves the program settings to <logspath>\<appname>.xml, writes their defaults and copies loaded ones into Setup, and the Menu.xml flags into menu.
using System;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace ZALRERIX.GPS
{
    public partial class frmmain
    {
        // The Setup fields kept in the settings file, one column each: the ones set in the setup dialog, then
        // the remembered state of the other windows.
        private static readonly string[] SettingNames = new string[]
        {
            "acrecount2", "area", "arrowsizeinpixel", "autobaudrate", "autoCDline", "autoconnect", "autostart",
            "Autosteercomport", "Backupprompt", "baudrate", "baudrateEquip", "BTGPSAddress", "BTGPSAddressEquip",
            "BTGPSAddressName", "BTGPSAddressNameEquip", "ButtonsOnLeft", "calcacres", "collectfielddata",
            "completion", "comport", "comportEquip", "coverageDisplay", "CreateNoteON", "deletemarkedpoint",
            "device", "deviceEquip", "DisplayTemperature", "DisplayWind", "EnableKeyboard", "equipdrop",
            "equipmentfile", "fieldsfile", "font", "GoogleUpdate", "GPStcpip", "GPStcpipPort", "gpstracefile",
            "Key1", "Key10", "Key2", "Key3", "Key4", "Key5", "Key6", "Key7", "Key8", "Key9", "Keyboardcomport",
            "keyboardportisvalid", "logspath", "lookaheadtime", "maxGGA", "navbaralignment", "navbarsteps",
            "netpath", "NetworkID", "Nudgedistance", "promptmetadata", "protocol", "recordspath", "resetcounters",
            "RFcomport", "RFenabled", "shapepath", "SmartV1dgpsmode", "soundON", "speed", "speeddisplay",
            "SpeedOnMain", "squares", "strCulture", "switchequipment", "Systemlag", "tempDisableDelcom", "temppath",
            "TiltHeight", "touch2columns", "touchA", "touchAB135", "touchAB45", "touchB", "touchC", "touchE",
            "touchF10", "touchF11", "touchF2", "touchF3", "touchF5", "touchF6", "touchF7", "touchF8", "touchF9",
            "touchMaxScreen", "touchNextABLine", "touchNudgeL", "touchPrevABLine", "touchQ", "touchR", "touchscreen",
            "touchShiftF5", "touchspace", "touchStart", "touchT", "touchW", "touchwidthinpercent", "touchZoomIn",
            "touchZoomOut", "turnoffguide", "unitpref", "UseImplementGPS", "vehicle", "Weathercomport",
            "Weatherinterval", "Weatherrecording", "WeatherRecordingAuto", "WeatherRecordinterval",
            "Weatherstationmodel", "WeatherStationMountDirection", "Weatherunit", "YieldOnMain", "yieldunit",
            "touchK", "touch2D3D", "touchAutosteer", "touchF4", "touchN", "touchNextAB", "touchNudgeR", "touchX",
            "headingbaralignment", "GPSUpdate", "AutosteerDevice", "RavenKeyboardIndependant", "LogWeather",
            "GPSOutcomport",
            "ABmode", "ABNEXT", "AutosteerONOFF", "backgroundpath", "Backuppath", "DrawSprayTank",
            "ExportGoogleSelection", "ExportShapeInt", "ExportShapeIntDistVal", "ExportShapeIntTimeVal",
            "ExportShapeSelection", "GPSOut", "imagenumber", "lastcolor", "LastCVSfile", "LastFieldfile",
            "LastShapefile", "LastShapeType", "LastYieldLegendFile", "LineColorName", "LogAutosteer", "LogEK45",
            "LogEK45msg", "MarkedPointsOutputformat", "NAVLineLat", "NAVLineLon", "NAVLineTurnOFFDistance",
            "Networkfile", "Networkfilecounter", "NetworkFwritecounter", "ShowTravelDist", "StripTillCheck",
            "StripTillCounter", "StripTillEnabled", "StripTillLat", "StripTillLon", "turnscreenauto"
        };

        /// <summary>
        /// Writes the current settings to &lt;logspath&gt;\&lt;appname&gt;.xml. endapplication is true when the
        /// program closes: a failure is then ignored, otherwise it is logged.
        /// </summary>
        public void SaveApplicationSettings(bool endapplication)
        {
            string file_name = Setup.logspath + "\\" + Setup.appname + ".xml";
            try
            {
                SettingsDataSet().WriteXml(file_name, XmlWriteMode.WriteSchema);
            }
            catch (Exception ex)
            {
                if (!endapplication)
                    error.log(ex.ToString() + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Writes the settings as they are now (at start: the defaults of Setup) to file and returns them.
        /// </summary>
        public DataSet setdefaults(string file)
        {
            DataSet ds = SettingsDataSet();
            try
            {
                ds.WriteXml(file, XmlWriteMode.WriteSchema);
            }
            catch (Exception ex)
            {
                error.log(ex.ToString() + "\r\n" + ex.StackTrace);
            }
            return ds;
        }

        /// <summary>
        /// Copies the loaded settings into Setup. A missing column keeps the current value, and so does an
        /// empty logspath, because the settings file itself was found there. The field, equipment and trace
        /// files default to their place in logspath.
        /// </summary>
        public void ApplyApplicationSettings(DataSet ds)
        {
            string logspath = Setup.logspath;
            try
            {
                DataTable table = ds.Tables[0];
                DataRow row = table.Rows[0];
                foreach (string name in SettingNames)
                {
                    if (!table.Columns.Contains(name) || row.IsNull(name))
                        continue;
                    FieldInfo field = typeof(Setup).GetField(name);
                    field.SetValue(null, Convert.ChangeType(row[name], field.FieldType, CultureInfo.InvariantCulture));
                }
            }
            catch (Exception ex)
            {
                error.log(ex.ToString() + "\r\n" + ex.StackTrace);
            }
            if (Setup.logspath.Length < 1)
                Setup.logspath = logspath;
            if (Setup.fieldsfile.Length < 1)
                Setup.fieldsfile = Setup.logspath + "\\fields.txt";
            if (Setup.equipmentfile.Length < 1)
                Setup.equipmentfile = Setup.logspath + "\\equipment.txt";
            if (Setup.gpstracefile.Length < 1)
                Setup.gpstracefile = Setup.logspath + "\\gpstrace.txt";
        }

        /// <summary>
        /// Copies the Menu.xml flags into menu as ApplyApplicationSettings does for Setup, and hides the entry of
        /// each flag that is 0. The entries stand in the order in which menu declares its flags.
        /// </summary>
        public void ApplyApplicationMenuSettings(DataSet ds)
        {
            ToolStripMenuItem[] items = { mnuFile, mnuRead, mnuSaveAlldata, mnuDeleteFile, mnuImport, mnuImportShapes,
                mnuImportGoogle, mnuWaypoints, mnuPrint, mnuExport, mnuExportShapePolygon, mnuExportImage, mnukMLFile,
                mnuPathKML, mnumarkedPoints, mnuExcelFieldreport, mnuExportCalc, mnuBackup, mnuGPS, mnuConnect1,
                mnuDisconnect1, startSimulationToolStripMenuItem, mnuOptions, mnuAddmetadata, mnuSetup1, mnuCounter,
                mnuNavMode, mnuGPSInfo1, logRawGPSdataToFileToolStripMenuItem, mnucheckPositionAccuracyToolStripMenuItem,
                mnuOptionsShapePolygonLayers, mnuNavigateTo };
            FieldInfo[] flags = typeof(menu).GetFields();
            try
            {
                DataTable table = ds.Tables[0];
                DataRow row = table.Rows[0];
                for (int i = 0; i < flags.Length; i++)
                {
                    if (table.Columns.Contains(flags[i].Name) && !row.IsNull(flags[i].Name))
                        flags[i].SetValue(null, Convert.ToInt32(row[flags[i].Name], CultureInfo.InvariantCulture));
                    if ((int)flags[i].GetValue(null) == 0)
                        items[i].Visible = false;
                }
            }
            catch (Exception ex)
            {
                error.log(ex.ToString() + "\r\n" + ex.StackTrace);
            }
        }

        // One table, one row, a column of the field's type for each of SettingNames.
        private static DataSet SettingsDataSet()
        {
            DataTable table = new DataTable("FormSettings");
            foreach (string name in SettingNames)
                table.Columns.Add(name, typeof(Setup).GetField(name).FieldType);
            DataRow row = table.NewRow();
            foreach (string name in SettingNames)
                row[name] = typeof(Setup).GetField(name).GetValue(null) ?? DBNull.Value;
            table.Rows.Add(row);
            DataSet ds = new DataSet("AppSettings");
            ds.Tables.Add(table);
            return ds;
        }
    }
}
