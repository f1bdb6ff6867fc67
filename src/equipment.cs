// The equipment state: implement lists, selected implement and field, session times and counters, section devices, and the equipment/log/AB-line file formats.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using InTheHand.Net.Sockets;

namespace ZALRERIX.GPS
{
    /// <summary>
    /// Section state of the implement: boom18 holds sections 1-8 (bit 0 = section 1), boom28
    /// sections 9-10; the last* values are the state last acted on.
    /// </summary>
    public class EquipStatus
    {
        public byte mainONOFF;
        public byte boom18;
        public int boom28;
        public byte lastboom18;
        public int lastboom28;
    }

    /// <summary>
    /// Static holder of the implements (equipmentstruc values), the selected field and the
    /// recording state of the session. Draw2D.DrawEquipment is the implement list of the equipment
    /// combo and of equipment.txt (indexed by gpspoint.equipmentID); equipmentlist holds the
    /// implements used in the current job with their acre and time counters.
    /// </summary>
    public static class equipment
    {
        // Implements and fields.
        public static equipmentstruc selequip = new equipmentstruc("", 0f, 0f, "", 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f);
        public static equipmentstruc tempequip = new equipmentstruc("", 0f, 0f, "", 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f);
        public static ArrayList equipmentlist = new ArrayList();
        public static short SelectedEquipindex = 0;
        public static int DrawEquipmentindex = -1;
        public static bool equipchangeChanged = false;
        public static fieldstruc selfield = new fieldstruc("", 0);
        public static ArrayList allfields = new ArrayList();
        public static int selfieldindex = -1;
        public static string fieldfilename = "";
        public static string fieldpathname = "";
        public static string origfieldpathname;

        // Session times. 2006 is the program's "not set yet" year (see the log readers).
        public static DateTime Operationstartdatetime = new DateTime(2006, 1, 1);
        public static DateTime Operationstopdatetime = new DateTime(2006, 1, 1);
        public static DateTime OperationNEXTstartdatetime = new DateTime(2006, 1, 1);
        public static DateTime OperationENDstopdatetime = new DateTime(2006, 1, 1);
        public static TimeSpan Totalduration = TimeSpan.Zero;
        public static int Operationstartarraypos = 0;
        public static int Operationstoparraypos = 0;

        // Counters of the session.
        public static double distancetravelledON = 0;
        public static double distancetravelledALL = 0;
        public static double dAcres = 0;
        public static double dAcres2 = 0;
        public static double dAcresAverage = 0;
        public static double dAcresQ = 0;
        public static double dAcresW = 0;
        public static double dAcresE = 0;
        public static double dAcresR = 0;
        public static double dAcresV = 0;
        public static double dAcresG = 0;
        public static double dAcresSQ = 0;
        public static double dAcresSW = 0;
        public static double dAcresSE = 0;
        public static double dAcresSR = 0;
        public static double dAcresCQ = 0;
        public static double dAcresCW = 0;
        public static double dacreMAN1 = 0;
        public static int dVolAcres = 0;
        public static DateTime dVolDateTime = DateTime.Now;
        public static double currentspeedkmh = 0;
        public static double lastspeedkmh = 0;

        // Rate control.
        public static double desiredRate1 = 0;
        public static double desiredRate2 = 0;
        public static double desiredRate3 = 0;
        public static double desiredRateAuto = 0;
        public static int desiredRateActive = 0;

        // Section state and the devices that report or switch it.
        public static EquipStatus equipmentstatus = new EquipStatus();
        public static bool autoboomengaged = false;
        public static int disableEquipReading = 0;
        public static byte PanelBoom18 = 0;
        public static byte PanelBoom28 = 0;
        public static bool PanelClicked = false;
        public static DateTime key1 = DateTime.Now;
        public static int EIBTboom18 = 0;
        public static byte spotboom18 = 0;
        public static int spotcolor = 0;
        public static int spotsprayStatus = 0;

        // Delcom USB-IO board.
        public static int hDelcomUSB = 0;
        public static StringBuilder DelcomDeviceName = new StringBuilder(512);
        public static int Delcomversion = 0;
        public static int DelcomError = 0;
        public static int DelcomErrorCounter = 0;
        public static byte DelcomBoom18 = 0;
        public static byte DelcomBoom28 = 0;

        // Kit-108 relay box: last reply and the input bits it reported.
        public static string Kit108Data = "";
        public static byte Kit108Input = 0;

        // Bluetooth equipment link.
        public static bool BTisConnected = false;
        public static int BTStatus = 0;
        public static bool BTCancel = false;
        public static BluetoothDeviceInfo BTEquipdeviceInfo;
        public static BluetoothDeviceInfo[] BTdevices;

        private static readonly FieldInfo[] equipfields = typeof(equipmentstruc).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        /// <summary>
        /// One implement as text: every member of equipmentstruc as member=value, separated by
        /// tabs (invariant culture; floating point in round-trip form, TimeCounter in ticks).
        /// </summary>
        private static string equipmenttotext(equipmentstruc eq)
        {
            StringBuilder sb = new StringBuilder();
            object boxed = eq;
            foreach (FieldInfo fi in equipfields)
            {
                object v = fi.GetValue(boxed);
                string s;
                if (v is TimeSpan)
                    s = ((TimeSpan)v).Ticks.ToString(CultureInfo.InvariantCulture);
                else if (v is float || v is double)
                    s = ((IFormattable)v).ToString("R", CultureInfo.InvariantCulture);
                else
                    s = Convert.ToString(v, CultureInfo.InvariantCulture);
                if (sb.Length > 0) sb.Append('\t');
                sb.Append(fi.Name).Append('=').Append(s);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reverse of equipmenttotext. Members missing from the text keep the values of the
        /// equipmentstruc constructor; unknown members are ignored.
        /// </summary>
        private static equipmentstruc textoequipment(string text)
        {
            object boxed = new equipmentstruc("", 0f, 0f, "", 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f);
            foreach (string part in text.Split('\t'))
            {
                int eqpos = part.IndexOf('=');
                if (eqpos < 1) continue;
                string key = part.Substring(0, eqpos);
                string s = part.Substring(eqpos + 1);
                foreach (FieldInfo fi in equipfields)
                {
                    if (fi.Name == key)
                    {
                        if (fi.FieldType == typeof(TimeSpan))
                            fi.SetValue(boxed, new TimeSpan(Convert.ToInt64(s, CultureInfo.InvariantCulture)));
                        else
                            fi.SetValue(boxed, Convert.ChangeType(s, fi.FieldType, CultureInfo.InvariantCulture));
                        break;
                    }
                }
            }
            return (equipmentstruc)boxed;
        }

        /// <summary>
        /// Index of the implement with the same name and width in list, added at the end when
        /// there is none.
        /// </summary>
        private static short addtolist(ArrayList list, equipmentstruc eq)
        {
            for (int i = 0; i < list.Count; i++)
            {
                equipmentstruc le = (equipmentstruc)list[i];
                if (le.name == eq.name && le.equipsize == eq.equipsize) return (short)i;
            }
            list.Add(eq);
            return (short)(list.Count - 1);
        }

        /// <summary>
        /// Writes the implements to Setup.equipmentfile, one per line. Entries that are not
        /// equipmentstruc are skipped.
        /// </summary>
        public static void writeequipmenttofile(ArrayList aequipment)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(Setup.equipmentfile, false))
                {
                    for (int i = 0; i < aequipment.Count; i++)
                    {
                        if (aequipment[i] is equipmentstruc)
                            sw.WriteLine(equipmenttotext((equipmentstruc)aequipment[i]));
                    }
                }
            }
            catch (Exception ex)
            {
                error.log("writeequipmenttofile(" + Setup.equipmentfile + ") " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Reads an implement list written by writeequipmenttofile; a missing file gives an empty
        /// list.
        /// </summary>
        public static ArrayList readequipmentfromfile(string filename)
        {
            ArrayList list = new ArrayList();
            if (!File.Exists(filename)) return list;
            try
            {
                using (StreamReader sr = new StreamReader(filename))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (line.Trim().Length > 0) list.Add(textoequipment(line));
                    }
                }
            }
            catch (Exception ex)
            {
                error.log("readequipmentfromfile(" + filename + ") " + ex.Message + ex.StackTrace);
            }
            return list;
        }

        /// <summary>
        /// The implement line of a log file: prefix (for example "EQUIPMENT2:") and every member of
        /// the implement. The log readers pass the text after the first ':' to readequipmentline.
        /// </summary>
        public static string getequipmentline(string prefix, equipmentstruc eq)
        {
            return prefix + equipmenttotext(eq);
        }

        /// <summary>
        /// Reads the text of an implement line (format 2 = EQUIPMENT2) and returns the index of that
        /// implement in Draw2D.DrawEquipment (whicharray 0) or in the network unit's NetEquipment,
        /// adding it when no implement of that name and width is listed. A new entry starts with
        /// zero acre and time counters, as the readers count them again from the points.
        /// </summary>
        public static short readequipmentline(string line, int format, int whicharray)
        {
            equipmentstruc eq = textoequipment(line.TrimStart(':'));
            eq.AcreCounter = 0;
            eq.TimeCounter = TimeSpan.Zero;
            if (whicharray == 0)
                return addtolist(Draw2D.DrawEquipment, eq);
            if (network.ngps[whicharray - 1].NetEquipment == null)
                network.ngps[whicharray - 1].NetEquipment = new ArrayList();
            return addtolist(network.ngps[whicharray - 1].NetEquipment, eq);
        }

        /// <summary>
        /// The log file header: the version line the readers look for and the column line that
        /// they skip after it. Version 6 adds the implement position, versions above 4 the GPS
        /// quality group.
        /// </summary>
        public static string getheader(int version)
        {
            string columns = "lat;long;altitude;datetime;speed;";
            if (version == 6) columns += "latoffset;lonoffset;";
            columns += "equipmentonoff;";
            if (version > 4) columns += "gpsquality;dilution;correctionage;satinview;";
            columns += "val1;val2;val3;line;note;color;booms;PDOP;HDOP;VDOP;";
            return "Version " + version.ToString(CultureInfo.InvariantCulture) + ".0\r\n" + columns + "\r\n";
        }

        /// <summary>
        /// Implement of the given width (feet) with one section over the full width, added to
        /// Draw2D.DrawEquipment and to the job's list; returns its index.
        /// </summary>
        public static short createnewequipment(float width)
        {
            equipmentstruc eq = new equipmentstruc(width.ToString("0.#", CultureInfo.InvariantCulture) + "'", width, width, "", width * 12f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f);
            eq.nobooms = 1;
            short index = addtolist(Draw2D.DrawEquipment, eq);
            equipmentlistAdd((equipmentstruc)Draw2D.DrawEquipment[index]);
            return index;
        }

        /// <summary>
        /// Adds the implement to the job's list unless one of that name is listed; returns its
        /// index there.
        /// </summary>
        public static int equipmentlistAdd(equipmentstruc eq)
        {
            for (int i = 0; i < equipmentlist.Count; i++)
            {
                if (((equipmentstruc)equipmentlist[i]).name == eq.name) return i;
            }
            return equipmentlist.Add(eq);
        }

        /// <summary>
        /// Replaces the job-list entry of the same name (with its counters) by eq.
        /// </summary>
        public static void updateequipmentlist(equipmentstruc eq)
        {
            equipmentlist[equipmentlistAdd(eq)] = eq;
        }

        /// <summary>
        /// Name of the implement with that index in Draw2D.DrawEquipment, "" when there is none.
        /// </summary>
        public static string getequipmentname(short id)
        {
            if (id < 0 || id >= Draw2D.DrawEquipment.Count) return "";
            return ((equipmentstruc)Draw2D.DrawEquipment[id]).name;
        }

        /// <summary>
        /// Name of a section device code, as the setup dialog's device list shows it (SelectDevice).
        /// </summary>
        public static string getequipmentdevicename(int dnumber)
        {
            string deviceName = Setup.Getrmstring("nointeg", "no integration");
            if (dnumber == 1) { deviceName = Setup.Getrmstring("BoomBox", "Interface Box"); }
            if (dnumber == 2) { deviceName = "Raven Controller"; }
            if (dnumber == 3) { deviceName = Setup.Getrmstring("USBInterface", "USB-Interface Box"); }
            if (dnumber == 4) { deviceName = "Lexion 400/500 Peak CAN-bus"; }
            if (dnumber == 5) { deviceName = "MicroTrak"; }
            if (dnumber == 7) { deviceName = "EK45"; }
            if (dnumber == 8) { deviceName = "EI-4"; }
            // Under HeliGPS, code 8 is named "EK45-V2" instead of "EI-4"; a later test would
            // override it, so this line must stay after the generic code 8 line.
            if (dnumber == 8 && Setup.appname == "HeliGPS") { deviceName = "EK45-V2"; }
            if (dnumber == 9) { deviceName = "EI-8"; }
            if (dnumber == 10) { deviceName = "EI-12"; }
            if (dnumber == 11) { deviceName = "EIR-8"; }
            if (dnumber == 12) { deviceName = "LH5000"; }
            if (dnumber == 13) { deviceName = "CAN Bridge"; }
            if (dnumber == 14) { deviceName = "EC-Surveyor"; }
            if (dnumber == 15) { deviceName = "EK45BT"; }
            if (dnumber == 17) { deviceName = "EI-4BT"; }
            if (dnumber == 18) { deviceName = "EI-8BT"; }
            if (dnumber == 19) { deviceName = "MicroTrak-BT"; }
            if (dnumber == 20) { deviceName = "Raven-BT"; }
            if (dnumber == 21) { deviceName = "FreePilot BT V2"; }
            if (dnumber == 22) { deviceName = "EK45SERIAL"; }
            return deviceName;
        }

        /// <summary>
        /// True when at least one of the implement's sections is off at this point.
        /// </summary>
        public static bool checkforoffbooms(gpspoint gpoint, equipmentstruc eq)
        {
            for (int c = 0; c < eq.nobooms; c++)
            {
                int on = (c < 8) ? (gpoint.boom18 & (1 << c)) : (gpoint.boom28 & (1 << (c - 8)));
                if (on == 0) return true;
            }
            return false;
        }

        /// <summary>
        /// Outer edges (lat1/lon1 on section 1's side, lat2/lon2) of section boom (0-based) at point
        /// pos of the track (whicharray 0 = own, else network unit whicharray - 1). Returns 1 when
        /// that section is on there, 0 when it is off or the implement has no such section. The
        /// edges come from JHGPS.setoutsidelatlon2 with only this section switched on.
        /// </summary>
        public static int getoutsideBoomlatlon(int whicharray, int pos, equipmentstruc eq, int boom, ref double lat1, ref double lon1, ref double lat2, ref double lon2)
        {
            if (boom >= eq.nobooms) return 0;
            gpspoint p;
            if (whicharray == 0)
                p = (gpspoint)Draw2D.DrawGPSpoint[pos];
            else
                p = (gpspoint)network.ngps[whicharray - 1].gpsarray[pos];
            byte b18 = 0;
            byte b28 = 0;
            if (boom < 8)
                b18 = (byte)(p.boom18 & (1 << boom));
            else
                b28 = (byte)(p.boom28 & (1 << (boom - 8)));
            if (b18 == 0 && b28 == 0) return 0;
            // -1: no look-back on the recorded path for the in-line offset.
            int offsetpos = -1;
            double latoff = 0, lonoff = 0, equipangle = -1;
            JHGPS.setoutsidelatlon2(whicharray, ref offsetpos, 0, p.equipmentID, eq, p.latitude, p.longitude, p.angle, b18, b28,
                ref lat1, ref lon1, ref lat2, ref lon2, ref latoff, ref lonoff, ref equipangle);
            return 1;
        }

        /// <summary>
        /// Replaces Draw2D.ABpoints with the AB lines of a file written by frmmain.writeABtoFile:
        /// AX;AY;BX;BY;angle;CX;CY;distance;name per line.
        /// </summary>
        public static void ReadABLines(string filename)
        {
            Draw2D.ABpoints.Clear();
            if (!File.Exists(filename)) return;
            try
            {
                using (StreamReader sr = new StreamReader(filename))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        string[] f = line.Split(';');
                        if (f.Length < 8) continue;
                        string name = f.Length > 8 ? f[8] : "";
                        Draw2D.ABLATLON ab = new Draw2D.ABLATLON(
                            Convert.ToDouble(f[0], CultureInfo.InvariantCulture), Convert.ToDouble(f[1], CultureInfo.InvariantCulture),
                            Convert.ToDouble(f[2], CultureInfo.InvariantCulture), Convert.ToDouble(f[3], CultureInfo.InvariantCulture),
                            Convert.ToDouble(f[5], CultureInfo.InvariantCulture), Convert.ToDouble(f[6], CultureInfo.InvariantCulture), name);
                        ab.angle = Convert.ToDouble(f[4], CultureInfo.InvariantCulture);
                        ab.distance = Convert.ToDouble(f[7], CultureInfo.InvariantCulture);
                        ab.whicharray = 0;
                        Draw2D.ABpoints.Add(ab);
                    }
                }
            }
            catch (Exception ex)
            {
                error.log("ReadABLines(" + filename + ") " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds an AB line (for example one shared by a network unit) unless a line with the same A
        /// and B points is listed. angle 0 keeps the angle computed from A and B.
        /// </summary>
        public static void AddABLine(double AX, double AY, double BX, double BY, int CX, int CY, int angle, int distance, string name, int whicharray)
        {
            for (int i = 0; i < Draw2D.ABpoints.Count; i++)
            {
                Draw2D.ABLATLON item = (Draw2D.ABLATLON)Draw2D.ABpoints[i];
                if (item.AX == AX && item.AY == AY && item.BX == BX && item.BY == BY) return;
            }
            Draw2D.ABLATLON ab = new Draw2D.ABLATLON(AX, AY, BX, BY, CX, CY, name);
            if (angle != 0) ab.angle = angle;
            ab.distance = distance;
            ab.whicharray = whicharray;
            Draw2D.ABpoints.Add(ab);
        }

        /// <summary>
        /// Reads a &lt;CONTROLLER&gt; block of a log file up to its closing tag; in a foreground load
        /// the Raven and MicroTrak records restore those controllers' values.
        /// </summary>
        public static void readcontrollerdata(StreamReader sr, int background)
        {
            string line = sr.ReadLine();
            while (line != null && line.IndexOf("</CONTROLLER>") == -1)
            {
                if (background == 0)
                {
                    if (line.StartsWith("RAVEN;")) Raven.ReadRavenDataString(line);
                    if (line.StartsWith("MICROTRAK;")) MicroTrak.ReadMicroTrakDataString(line);
                }
                line = sr.ReadLine();
            }
        }

        /// <summary>
        /// Relay command frame of the Kit-108 box: 'R', the bits of the relays used as hex (BoomSet[0] =
        /// relays 1-8, BoomSet[1] = relays 9-16 when more than 8 are used; 0 relays: all eight follow),
        /// CR LF. "R00\r\n" switches all off; the box echoes the two hex digits after its "#S0" reply.
        /// </summary>
        public static string createKit108(byte[] BoomSet, int relays)
        {
            int used = relays > 0 && relays < 8 ? (1 << relays) - 1 : 0xFF;
            string s = "R" + (BoomSet[0] & used).ToString("X2");
            if (relays > 8) s += (BoomSet[1] & ((1 << (relays - 8)) - 1)).ToString("X2");
            return s + "\r\n";
        }

        /// <summary>
        /// Opens the Delcom USB-IO board when no handle is open (reopen: an open handle is closed
        /// first). hDelcomUSB stays 0 when no board is found; logerror then writes that to the log.
        /// </summary>
        public static void OpenDelcom(bool reopen, bool logerror)
        {
            if (reopen && hDelcomUSB != 0)
            {
                Delcom.DelcomCloseDevice(hDelcomUSB);
                hDelcomUSB = 0;
            }
            if (hDelcomUSB == 0)
                hDelcomUSB = Delcom.DelcomOpenDevice(DelcomDeviceName, 0);
            if (hDelcomUSB != 0)
            {
                DelcomError = 0;
                DelcomErrorCounter = 0;
            }
            else if (logerror)
            {
                error.log("OpenDelcom: no USB-IO device found " + DelcomDeviceName.ToString());
            }
        }
    }
}
