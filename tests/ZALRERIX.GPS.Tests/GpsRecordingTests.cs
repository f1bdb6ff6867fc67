// Tests of the GPS path (frmmain.Gps.cs): NMEA sentences recorded as a field session (track, area, .logz), a bad checksum, the trial check, the simulator and version 2 logs, a resumed version 4 log read, yield and network files;
// the joins on the fixes and the session: the status strip's position, Start without a field or with one not in the list, the touch Start/Stop button, the accuracy window and notes in the live log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Ionic.Zip;
using Xunit;

namespace ZALRERIX.GPS.Tests
{
    /// <summary>
    /// Each test builds a new frmmain whose paths point under dir, with one field "GpsTest" and a
    /// 30 ft sprayer, then drives it by feeding NMEA text into ProcessGPSData. Dispose puts back
    /// the static license key and GPS flags. The xUnit collection keeps these tests from running in
    /// parallel with the other "UI" tests that share those statics.
    /// </summary>
    [Collection("UI")]
    public class GpsRecordingTests : ProgramStateTest
    {
        /// <summary>
        /// This is the origin of every generated fix. Fix(i) changes only the longitude, so tracks
        /// run due east along latitude 52 unless a test passes its own position.
        /// </summary>
        private const double Lat0 = 52.0;
        private const double Lon0 = 5.0;
        private const double Step = 0.00004;     // degrees of longitude per fix, about 2.7 m east
        private static readonly CultureInfo inv = CultureInfo.InvariantCulture;
        /// <summary>
        /// t0 has no DateTimeKind, so ToUniversalTime in Rmc and Gga treats it as local time before
        /// formatting the NMEA time and date.
        /// </summary>
        private readonly DateTime t0 = new DateTime(2024, 5, 6, 10, 0, 0);
        /// <summary>
        /// Captured at construction so Dispose can restore the key that
        /// TrialEndsTheSessionAfterTrialTime replaces.
        /// </summary>
        private readonly string savedkey = AppLicense.key;
        /// <summary>
        /// A WinForms timer only ticks while the UI thread pumps messages, for example inside a
        /// modal dialog's loop, which is when it closes stray forms.
        /// </summary>
        private readonly Timer closer = new Timer();
        private readonly frmmain form;

        public GpsRecordingTests()
        {
            // Every file the form writes, including the logz, the temp yield file and the field
            // list, goes under dir, where the tests look for them.
            Setup.temppath = dir + "\\temp";
            Setup.shapepath = dir + "\\Shape";
            Setup.recordspath = dir + "\\Records";
            Setup.backgroundpath = dir + "\\background";
            Setup.fieldsfile = dir + "\\fields.txt";
            Setup.equipmentfile = dir + "\\equipment.txt";
            // Set high so the trial check never ends a session here; only the trial test lowers
            // it.
            Setup.TrialTime = 100000;
            Setup.simulation = false;
            // Starts every test unconnected at 0,0, so the first fed fix is what sets
            // gpsconnected.
            JHGPS.gpsconnected = false;
            JHGPS.gpsDisconnected = false;
            JHGPS.pvt_latitude = 0;
            JHGPS.pvt_longitude = 0;
            // The drawing is cleared before the sprayer is added, so the sprayer is
            // DrawEquipment[0], which the yield test edits.
            ClearDrawing();
            // A 30 ft implement without sections, master on.
            Draw2D.DrawEquipment.Add(new equipmentstruc("Sprayer", 30f, 30f, "Spraying", 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f));
            equipment.PanelBoom18 = 255;
            // The single field's name is the base of the logz and yield file names checked below,
            // and it is index 0 of cmbField1.
            Setup.writefields(new ArrayList { new fieldstruc("GpsTest", 0) });

            // Dialogs (the trial message and the like) are closed as they come up.
            closer.Interval = 200;
            // Forms are gathered first and closed afterwards, because closing one changes
            // Application.OpenForms and would break a foreach over it.
            closer.Tick += delegate
            {
                List<Form> others = new List<Form>();
                foreach (Form f in Application.OpenForms)
                    if (f != form) others.Add(f);
                foreach (Form f in others) f.Close();
            };
            form = new frmmain();
            // The closer starts only after form is assigned, so its f != form check never matches
            // and closes the main form itself.
            closer.Start();
            Shown(form);
            Field<ToolStripItem>(form, "toolStripStatusONOFF").Text = Setup.Getrmstring("ON", "ON");
        }

        /// <summary>
        /// Hiding the form before disposing it and restoring the static flags keeps one test's
        /// state out of the next.
        /// </summary>
        public override void Dispose()
        {
            form.Hide();
            form.Dispose();
            closer.Stop();
            closer.Dispose();
            AppLicense.key = savedkey;
            JHGPS.gpsconnected = false;
            JHGPS.gpsDisconnected = false;
            base.Dispose();
        }

        // "$" + body + "*" and the checksum (two hex digits; wrong when valid is false), CR LF.
        private static string Sentence(string body, bool valid)
        {
            string s = "$" + body + "*";
            // GetChecksum returns hex digits for the "$...*" text, which are parsed here as base
            // 16.
            int sum = Convert.ToInt32(NMEASentence.GetChecksum(s), 16);
            // XOR with 0x55 always gives a different byte that still fits two hex digits, for
            // example 0x3A becomes 0x6F.
            if (!valid) sum ^= 0x55;
            return s + sum.ToString("X2") + "\r\n";
        }

        // ddmm.mmmm / dddmm.mmmm
        private static string Deg(double v, string degformat)
        {
            // The cast truncates, which is right only for positive values; the sentences fix the
            // hemispheres to N and E. For example, 5.00004 with "000" gives "005" plus 0.0024
            // minutes as "00.0024000", so "00500.0024000".
            int d = (int)v;
            return d.ToString(degformat, inv) + ((v - d) * 60).ToString("00.0000000", inv);
        }

        private static string Rmc(DateTime t, double lat, double lon, bool valid)
        {
            DateTime utc = t.ToUniversalTime();
            // The RMC fields are time, status A, latitude N, longitude E, 5.3 knots, course 90.0,
            // date ddMMyy and an empty magnetic variation.
            return Sentence("GPRMC," + utc.ToString("HHmmss.00", inv) + ",A," + Deg(lat, "00") + ",N," + Deg(lon, "000") + ",E,5.3,90.0," + utc.ToString("ddMMyy", inv) + ",,", valid);
        }

        private static string Gga(DateTime t, double lat, double lon)
        {
            // The GGA fields include fix quality 1, 8 satellites, HDOP 0.9, altitude 10.0 m and
            // geoid separation 46.0 m.
            return Sentence("GPGGA," + t.ToUniversalTime().ToString("HHmmss.00", inv) + "," + Deg(lat, "00") + ",N," + Deg(lon, "000") + ",E,1,08,0.9,10.0,M,46.0,M,,", true);
        }

        // Fix i: i steps east of the start, i seconds after t0, as RMC and GGA through ProcessGPSData.
        private void Fix(int i)
        {
            // For example, Fix(20) lies at longitude 5.0008 and 20 s after t0.
            Fix(i, Lat0, Lon0 + i * Step);
        }

        private void Fix(int i, double lat, double lon)
        {
            // Both sentences go in one call, RMC first.
            Feed(Rmc(t0.AddSeconds(i), lat, lon, true) + Gga(t0.AddSeconds(i), lat, lon));
        }

        private void Feed(string text)
        {
            // ProcessGPSData is not public, so it is reached by reflection with the text and a
            // second argument of 0.
            Call(form, "ProcessGPSData", text, 0);
        }

        [Fact]
        public void RecordedRunGivesTrackAreaAndAReadableLogz()
        {
            // One fix before start makes the receiver connected, and dAcres is zeroed so only the
            // recorded run counts.
            Fix(0);
            Assert.True(JHGPS.gpsconnected);
            int before = Draw2D.DrawGPSpoint.Count;
            equipment.dAcres = 0;
            form.start("", "", false, false);
            Assert.True(form.bLogToFile);

            for (int i = 1; i <= 20; i++) Fix(i);

            // Each of the 20 fixes after start adds exactly one point.
            Assert.Equal(before + 20, Draw2D.DrawGPSpoint.Count);
            // 20 steps at the full 30 ft (9.144 m) width, in acres.
            double acres = JHGPS.distance(Lat0, Lon0, Lat0, Lon0 + 20 * Step) * 9.144 * 2.4710538 / 10000;
            Assert.InRange(equipment.dAcres, acres * 0.995, acres * 1.005);

            // The recorded points are copied before the list is cleared for the read-back.
            ArrayList recorded = new ArrayList(Draw2D.DrawGPSpoint.GetRange(before, 20));
            Call(form, "stop", true);
            string logz = dir + "\\GpsTest.logz";
            Assert.True(File.Exists(logz));
            Draw2D.DrawGPSpoint.Clear();
            // The array position is reset along with the list, so the read starts from an empty
            // drawing.
            Draw2D.DrawGPSarraypos = -1;
            form.readposdatafromfile(logz, false, 0, true);
            Assert.True(Draw2D.DrawGPSpoint.Count >= 20);
            for (int i = 0; i < 20; i++)
            {
                gpspoint a = (gpspoint)recorded[i];
                gpspoint b = (gpspoint)Draw2D.DrawGPSpoint[i];
                Assert.Equal(a.latitude, b.latitude, 9);
                Assert.Equal(a.longitude, b.longitude, 9);
                // Every point read back has equipment on, matching the master switch set in the
                // constructor.
                Assert.Equal(1, b.equiponoff);
            }
        }

        [Fact]
        public void CreateShapeOutlinesTheCoveredArea()
        {
            Fix(0);
            form.start("", "", false, false);
            equipment.dAcres = 0;
            // 20 steps east, then 20 steps north (about 2.8 m each) around a corner.
            for (int i = 1; i <= 20; i++) Fix(i);
            // The second leg turns north at the east leg's end, so the covered strip has a corner.
            for (int i = 1; i <= 20; i++) Fix(20 + i, Lat0 + i * 0.000025, Lon0 + 20 * Step);

            form.CreateShape();

            // Exactly one shape must result; its acres must match Draw2D.AcresinArea and lie
            // within 3% of the recorded coverage.
            shape.shapeprops boundary = (shape.shapeprops)Assert.Single(Draw2D.DrawShapes);
            Assert.InRange(Draw2D.AcresinArea, equipment.dAcres * 0.97, equipment.dAcres * 1.03);
            Assert.Equal(Draw2D.AcresinArea, boundary.dAcres, 9);
            // The middle of the east leg, 10 steps in, must fall inside the boundary.
            Assert.True(shape.pointInShape(boundary, Lat0, Lon0 + 10 * Step));
        }

        [Fact]
        public void BridgeYieldLinesEndInThePointsTheYieldBlockAndTheYieldFile()
        {
            Setup.yieldenabled = 1;
            Setup.AutosteerDevice = "JD ATU Bridge";
            // The entry is read out, changed and stored back, so the device change holds even if
            // equipmentstruc is a value type.
            equipmentstruc combine = (equipmentstruc)Draw2D.DrawEquipment[0];
            combine.device = 16;
            Draw2D.DrawEquipment[0] = combine;
            Fix(0);
            form.start("", "", false, false);

            // The bridge's lines as the autosteer port's reader hands them on: crop, weight (g/l), yield (kg/h) and moisture (x 100).
            foreach (string line in new[] { "$CROPTYPE,1\n", "$WEIGHT,760\n", "$HVST,12500,1520\n" })
                Call(form, "AutoSteerRead", line);
            for (int i = 1; i <= 3; i++) Fix(i);
            gpspoint p = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos];
            // val1 holds the yield, val2 the moisture divided by 100 (1520 gives 15.2) and val3
            // the weight.
            Assert.Equal(12500, p.val1);
            Assert.Equal(15.2, p.val2, 6);
            Assert.Equal(760, p.val3);

            Call(form, "stop", true);
            // One AgLeader line for the first point of that yield: 12500 kg/h is 7.655 lb/s.
            string[] lines = File.ReadAllLines(dir + "\\temp\\GpsTest.yield");
            Assert.Single(lines);
            // The line starts with longitude, then latitude, at the first point after the yield
            // lines, fix 1 at Lon0 + Step.
            Assert.StartsWith((Lon0 + Step).ToString(inv) + "," + Lat0.ToString(inv) + ",7.655,", lines[0]);
            // cropnumber is set to -1 so that only reading the logz can bring back crop 1 from
            // $CROPTYPE.
            Yield.cropnumber = -1;
            Draw2D.DrawGPSpoint.Clear();
            form.readposdatafromfile(dir + "\\GpsTest.logz", false, 0, true);
            Assert.Equal(1, Yield.cropnumber);
        }

        [Fact]
        public void RecordingWritesANetFileThatAnotherMachineReads()
        {
            Setup.Network = 1;
            network.createnetfiles = 1;
            Setup.netpath = dir + "\\net";
            Setup.NetworkID = "PC2";
            Fix(0);
            form.start("", "", false, false);
            for (int i = 1; i <= 10; i++) Fix(i);
            // The net file sits under netpath\NetworkID and takes the field's name, and it already
            // has data while recording runs.
            Assert.True(new FileInfo(dir + "\\net\\PC2\\GpsTest.log-0000.net").Length > 0);
            Call(form, "stop", true);

            // The same folder seen from machine PC1: its network button switches checking on and PC2's points are read.
            Setup.NetworkID = "PC1";
            form.UpdateUI();
            ToolStripButton button = Field<ToolStripButton>(form, "tbStatusNetwork");
            Assert.True(button.Visible);
            button.PerformClick();
            // The timer handler is called directly, then the loop pumps messages until
            // backgroundWorker4 finishes, so its completion runs before the asserts.
            form.timerNetwork_Tick(form, EventArgs.Empty);
            System.ComponentModel.BackgroundWorker worker = Field<System.ComponentModel.BackgroundWorker>(form, "backgroundWorker4");
            while (worker.IsBusy) Application.DoEvents();
            Assert.Equal("PC2", network.ngps[0].id);
            ArrayList read = network.ngps[0].gpsarray;
            Assert.True(read.Count >= 10);
            for (int i = 0; i < read.Count; i++)
                Assert.Equal(((gpspoint)Draw2D.DrawGPSpoint[i]).longitude, ((gpspoint)read[i]).longitude, 9);
            // Network checking is switched off and the static network data cleared, so later tests
            // see no PC2.
            button.PerformClick();
            network.clearNetArraydata();
            network.createnetfiles = 0;
        }

        [Fact]
        public void SentenceWithABadChecksumStoresNothing()
        {
            Fix(0);
            Fix(1);
            int count = Draw2D.DrawGPSpoint.Count;

            Feed(Rmc(t0.AddSeconds(2), Lat0, Lon0 + 2 * Step, false));

            // After the bad sentence the point count is unchanged and the position is still fix
            // 1's.
            Assert.Equal(count, Draw2D.DrawGPSpoint.Count);
            Assert.Equal(Lon0 + Step, JHGPS.pvt_longitude, 7);
        }

        [Fact]
        public void TrialEndsTheSessionAfterTrialTime()
        {
            Setup.TrialTime = 0.05;   // 3 seconds (or 15 points)
            // The key is replaced only for this test; Dispose restores savedkey.
            AppLicense.key = "0";
            Fix(0);
            form.start("", "", false, false);

            for (int i = 1; i <= 10; i++) Fix(i);

            // By fix 10, 10 s after t0, the 3 s limit has passed. The session has stopped and
            // saved its logz, the receiver is disconnected and the points are cleared.
            Assert.False(form.bLogToFile);
            Assert.True(File.Exists(dir + "\\GpsTest.logz"));
            Assert.False(JHGPS.gpsconnected);
            Assert.Empty(Draw2D.DrawGPSpoint);
        }

        [Fact]
        public void SimulatorFixesGoThroughTheReceiverPath()
        {
            // The same button switches the simulator on here and off at the end.
            form.btnsimu_Click(form, EventArgs.Empty);
            Assert.True(Setup.simulation);

            // The simulator timer's handler is called five times directly instead of waiting for
            // ticks.
            for (int i = 0; i < 5; i++) form.timersim_Tick(form, EventArgs.Empty);

            Assert.True(JHGPS.gpsconnected);
            Assert.True(Draw2D.DrawGPSpoint.Count >= 2);
            gpspoint first = (gpspoint)Draw2D.DrawGPSpoint[0];
            gpspoint last = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSpoint.Count - 1];
            Assert.True(last.longitude > first.longitude);   // heading 90: east
            form.btnsimu_Click(form, EventArgs.Empty);
            Assert.False(Setup.simulation);
        }

        [Fact]
        public void FixShowsItsLatLonInTheStatusStrip()
        {
            Fix(1);

            // Both sides format with the current culture, not inv, matching the strip's own text.
            Assert.Equal(Lat0.ToString("0.0000000"), Field<ToolStripItem>(form, "toolStripStatusLat").Text);
            Assert.Equal((Lon0 + Step).ToString("0.0000000"), Field<ToolStripItem>(form, "toolStripStatusLon").Text);
        }

        [Fact]
        public void StartWithNoFieldLeavesTheSessionNotStartedAndStartWithAFieldRecords()
        {
            Fix(0);
            ToolStripComboBox fields = Field<ToolStripComboBox>(form, "cmbField1");
            // With no field selected, start is refused, and tbStop1 stays unavailable.
            fields.SelectedIndex = -1;
            form.tbStart1_Click(form, EventArgs.Empty);   // the closer answers "Please make a field selection first!"
            Assert.False(form.bLogToFile);
            Assert.False(Field<ToolStripItem>(form, "tbStop1").Available);

            // Index 0 is the "GpsTest" field written by the constructor.
            fields.SelectedIndex = 0;
            form.tbStart1_Click(form, EventArgs.Empty);
            Assert.True(form.bLogToFile);
        }

        [Fact]
        public void TouchStartButtonStartsThenStopsTheSession()
        {
            Fix(0);
            form.btntouchStart_Click(form, EventArgs.Empty);
            Assert.True(form.bLogToFile);

            // A second press of the same button stops the session and writes its logz.
            form.btntouchStart_Click(form, EventArgs.Empty);
            Assert.False(form.bLogToFile);
            Assert.True(File.Exists(dir + "\\GpsTest.logz"));
        }

        [Fact]
        public void FixesWhileTheAccuracyWindowIsShownFillItsMean()
        {
            Item(form.MainMenuStrip.Items, "mnucheckPositionAccuracyToolStripMenuItem").PerformClick();

            // The five fixes at 0 to 4 steps average 2 steps, so the mean longitude is Lon0 + 2 *
            // Step.
            for (int i = 0; i <= 4; i++) Fix(i);

            frmaverage avg = Field<frmaverage>(form, "myfrmaverage");
            Assert.True(avg.Visible);
            Assert.Equal("5", Field<TextBox>(avg, "txtcount").Text);
            Assert.Equal(Lon0 + 2 * Step, double.Parse(Field<TextBox>(avg, "txtLon").Text, inv), 9);
            avg.Dispose();
        }

        [Fact]
        public void NoteAddedWhileRecordingStandsInTheLogzAndComesBackOnRead()
        {
            // The closer would close the note dialog before the ok timer could fill it in.
            closer.Stop();
            Fix(0);
            form.start("", "", false, false);
            Fix(1);
            // The map's context menu > Add notes: the note dialog gets a text and OK.
            Timer ok = new Timer { Interval = 100 };
            ok.Tick += delegate
            {
                frmNote dlg = Application.OpenForms.OfType<frmNote>().FirstOrDefault();
                if (dlg == null) return;
                ok.Stop();
                Field<TextBox>(dlg, "txtNote").Text = "stone";
                Field<Button>(dlg, "btnOK").PerformClick();
            };
            ok.Start();
            Call(form, "CMAddnotes_Click", form, EventArgs.Empty);
            ok.Dispose();
            Fix(2);
            Call(form, "stop", true);

            string logz = dir + "\\GpsTest.logz";
            using (ZipFile zip = ZipFile.Read(logz))
            {
                // The logz is a zip with one entry holding the log text.
                string log = new StreamReader(zip.Single().OpenReader()).ReadToEnd();
                // Exactly one SHAPEPOINTS block must hold the note line ending in ";stone;note1;".
                Assert.Single(Regex.Matches(log, "<SHAPEPOINTS> \r\n[^<]*;stone;note1;\r\n</SHAPEPOINTS>"));
            }
            Draw2D.DrawShapePoints.Clear();
            form.readposdatafromfile(logz, false, 0, true);
            Assert.Contains(Draw2D.DrawShapePoints.Cast<shape.shapepoint>(), p => p.Info == "stone");
        }

        [Fact]
        public void Version2LogIsRead()
        {
            string file = dir + "\\old.log";
            // The version 2 log is semicolon separated, with dates and "ON" in text form.
            File.WriteAllText(file, "GPS-log Version 2.0\r\n"
                + "lat;long;altitude;datetime;speed;equipmentonoff;line;note;color;\r\n"
                + "52.00000;5.00000;10.0;05/06/2024 10:00:00;5.0;ON;L;;0;\r\n"
                + "52.00000;5.00010;10.0;05/06/2024 10:00:02;5.0;ON;L;;0;\r\n"
                + "52.00000;5.00020;10.0;;6.0;ON;L;;0;\r\n");

            form.readposdatafromfile(file, false, 0, true);

            // Index 1 is the second data line. Its "ON" is read as equiponoff 1.
            gpspoint p = (gpspoint)Draw2D.DrawGPSpoint[1];
            Assert.Equal(5.0001, p.longitude, 9);
            Assert.Equal(1, p.equiponoff);
            Assert.Equal("L", p.line);
            // An empty date keeps the fields after it in place.
            p = (gpspoint)Draw2D.DrawGPSpoint[2];
            Assert.Equal(6.0, p.speed, 3);
            Assert.Equal(1, p.equiponoff);
        }

        // Start with a field name that is not in the field list and an earlier log of it over 30 days old: the log is archived and recording starts.
        [Fact]
        public void StartWithAFieldNotInTheListArchivesItsOldLogAndRecords()
        {
            Fix(0);
            Field<ToolStripComboBox>(form, "cmbField1").SelectedIndex = -1;
            equipment.selfieldindex = -1;
            string logz = dir + "\\Elsewhere.logz";
            File.WriteAllText(logz, "earlier work");
            // 40 days is beyond the 30-day limit that leads start to archive the file.
            File.SetLastWriteTime(logz, DateTime.Now.AddDays(-40));

            form.start("Elsewhere", "", false, false);

            Assert.True(form.bLogToFile);
            Assert.False(File.Exists(logz));
            // The old log is renamed with the "Elsewhere -" prefix instead of being overwritten.
            Assert.Single(Directory.GetFiles(dir, "Elsewhere -*.logz"));
        }

        // Reads a log with readposdataversion4 from line offset on, and gives back the offset to resume at.
        private int ReadLog(string file, int offset)
        {
            // The arguments are kept in one array so the value at index 6 can be read back after
            // the call.
            object[] args = { 0, null, file, false, 0, 4, offset };
            using (StreamReader sr = new StreamReader(file))
            {
                // The reader goes in after it is opened and is disposed once the read returns.
                args[1] = sr;
                Call(form, "readposdataversion4", args);
            }
            return (int)args[6];
        }

        // A version 4 log read again from the offset its first read returned adds only the line written since.
        [Fact]
        public void ResumedLogReadAddsOnlyTheNewLine()
        {
            string file = dir + "\\resume.log";
            // The first data line carries the full set of fields and the later ones only the first
            // six.
            File.WriteAllText(file, equipment.getheader(4)
                + "52;5.00004;56.0;05/06/2024 10:00:01;9.8;1;0;0;0;L;START;0;00255;0.0;0.0;0.0;\r\n"
                + "52;5.00008;56.0;05/06/2024 10:00:02;9.8;1;\r\n"
                + "52;5.00012;56.0;05/06/2024 10:00:03;9.8;1;\r\n");
            // This offset is where the first read stopped, just after the three lines written so
            // far.
            int offset = ReadLog(file, 0);

            File.AppendAllText(file, "52;5.00016;56.0;05/06/2024 10:00:04;9.8;1;\r\n");
            ReadLog(file, offset);

            // The points of the data lines ("L"), each once.
            IEnumerable<double> read = Draw2D.DrawGPSpoint.Cast<gpspoint>().Where(p => p.line == "L").Select(p => p.longitude);
            // The longitudes must come in order, with no line of the first read repeated.
            Assert.Equal(new[] { 5.00004, 5.00008, 5.00012, 5.00016 }, read);
        }
    }
}
