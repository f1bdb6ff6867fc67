// Tests of the secondary forms the main window's menu opens, the KMZ/zip path through DotNetZip
// and the main window's map.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ionic.Zip;
using Xunit;

namespace ZALRERIX.GPS.Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so the constructor builds a fresh main window and
    /// Dispose puts back the static settings the test changed. The "UI" collection keeps these
    /// tests from running in parallel with each other, which matters because they share static
    /// state such as equipment, Setup and Draw2D.
    /// </summary>
    [Collection("UI")]
    public class FormJobTests : ProgramStateTest
    {
        /// <summary>
        /// These static values are copied when the instance is built, before the test body runs, so
        /// Dispose can restore them and the next test starts from the same values.
        /// </summary>
        private readonly byte savedboom18 = equipment.PanelBoom18;
        private readonly MetadataManual savedmetadata = metadata.lastmetadata;
        private readonly double savedrate1 = equipment.desiredRate1;
        private readonly int savedrateactive = equipment.desiredRateActive;
        /// <summary>
        /// This is the Windows Forms timer, so its Tick runs on the UI thread inside the message
        /// loop that a modal ShowDialog runs. That lets it answer dialogs while a PerformClick call
        /// is still blocked waiting on them.
        /// </summary>
        private readonly Timer answerer = new Timer();
        private readonly frmmain form;
        private Action<Form> answer;   // a test's own answer to the next dialog

        public FormJobTests()
        {
            // The temp folder is placed under the test's own folder, so files the program writes
            // there are in reach of the test. For example, the backup test puts field1.log there.
            Setup.temppath = Path.Combine(dir, "temp");
            Directory.CreateDirectory(Setup.temppath);
            ClearDrawing();
            equipment.PanelBoom18 = 0;   // the status bar shows OFF: the track is recorded as travel
            form = Shown(new frmmain());
            // Modal dialogs opened by a form's action are answered as they come up: by the test's own
            // answer when it set one, else a file dialog is accepted with the name and folder the form
            // put in it, any other dialog is closed.
            answerer.Interval = 300;
            answerer.Tick += delegate
            {
                // The modal forms are copied with ToList first because closing a form removes it
                // from Application.OpenForms, and changing that collection while enumerating it
                // would throw. Only forms shown with ShowDialog count as modal, so the main window
                // and modeless windows are left alone.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // The answer is taken and cleared before it runs, so one answer serves only
                    // one dialog. Any further dialog, including one the answer itself opens, gets
                    // the default handling on a later tick.
                    Action<Form> a = answer;
                    answer = null;
                    if (a != null) a(f);
                    else if (f.GetType().FullName.Contains("CommonDialog")) f.AcceptButton.PerformClick();
                    else f.Close();
                }
            };
            answerer.Start();
        }

        public override void Dispose()
        {
            // The timer is stopped first so that no tick answers or closes dialogs while the main
            // form and the settings are being torn down.
            answerer.Stop();
            answerer.Dispose();
            form.Close();
            equipment.PanelBoom18 = savedboom18;
            equipment.desiredRate1 = savedrate1;
            equipment.desiredRateActive = savedrateactive;
            equipment.fieldfilename = "";
            metadata.MetadataArray.Clear();
            metadata.lastmetadata = savedmetadata;
            // The position is zeroed because the navigation test moves it to the waypoint.
            JHGPS.currentlat = 0;
            JHGPS.currentlon = 0;
            base.Dispose();
        }

        // A track of n fixes going east, put into the map the way the receiver path stores them.
        private void Track(int n)
        {
            // Fixes are one second apart and 0.00004 degrees of longitude apart along latitude 52.
            // With n = 12, the last fix, i = 11, lies at longitude 5 + 11 × 0.00004 = 5.00044.
            DateTime t0 = new DateTime(2024, 5, 6, 10, 0, 0);
            for (int i = 0; i < n; i++)
                form.storepos(false, 52.0, 5.0 + i * 0.00004, 10f, t0.AddSeconds(i), "L", 5f);
        }

        // The next dialog is answered by closing it; the texts it showed are kept in the list returned.
        private List<string> TextsOfNextDialog()
        {
            List<string> texts = new List<string>();
            // The delegate is declared as null before it is assigned so the lambda can call itself
            // on each child control.
            Action<Control> add = null;
            add = c =>
            {
                texts.Add(c.Text);
                foreach (Control child in c.Controls) add(child);
            };
            // The list is empty when it is returned and is filled only when the timer runs this
            // answer. The caller must therefore read it after the action that opens the dialog has
            // finished.
            answer = f =>
            {
                add(f);
                f.Close();
            };
            return texts;
        }

        // A track exported as points is imported back; interval boxes left empty or non-numeric are logged and keep the saved intervals.
        [Fact]
        public void ShapefileExportedAsPointsIsImportedBackWithThePoints()
        {
            Track(12);
            equipment.fieldfilename = "track";
            Setup.ExportShapeSelection = 4;   // points
            Setup.ExportShapeInt = 1;         // every recorded point
            // These saved intervals, 7 and 3, must still hold after the export, because the boxes
            // below are given text that does not parse.
            Setup.ExportShapeIntTimeVal = 7;
            Setup.ExportShapeIntDistVal = 3;
            frmExportShape export = Shown(new frmExportShape(form));
            // An empty time interval and the non-numeric distance "x" are the two bad inputs. The
            // export is expected to log them under "Export interval" and keep the saved values.
            Field<TextBox>(export, "txtIntTime").Text = "";
            Field<TextBox>(export, "txtIntmeter").Text = "x";
            Field<Button>(export, "btnExport").PerformClick();
            // The bare field name "track" puts the shapefile in the test folder.
            string file = Path.Combine(dir, "track.shp");
            Assert.True(File.Exists(file));
            Assert.Equal(7, Setup.ExportShapeIntTimeVal);
            Assert.Equal(3, Setup.ExportShapeIntDistVal);
            error.closeerrorlog();
            Assert.Contains("Export interval", File.ReadAllText(Path.Combine(dir, "error.log")));

            frmReadShape read = Shown(new frmReadShape(form, new ArrayList { file }));
            Field<Button>(read, "btnRead").PerformClick();

            // With the interval set to every recorded point, all 12 fixes come back as 12 shape
            // points, in the same order as the GPS points. The loop below compares them in pairs
            // to 9 decimal places.
            Assert.Equal(12, Draw2D.DrawShapePoints.Count);
            Assert.Equal("Black", Setup.LineColorName);   // the line colour the import gave its shapes
            for (int i = 0; i < 12; i++)
            {
                shape.shapepoint p = (shape.shapepoint)Draw2D.DrawShapePoints[i];
                gpspoint g = (gpspoint)Draw2D.DrawGPSpoint[i];
                Assert.Equal(g.latitude, p.dlat, 9);
                Assert.Equal(g.longitude, p.dlon, 9);
            }
        }

        [Fact]
        public void TrackExportedAsKmzHoldsItsKmlAndIsImportedBack()
        {
            // The equipment list is reduced to this single entry so the export does not depend on
            // what earlier tests left in it.
            Draw2D.DrawEquipment.Clear();
            Draw2D.DrawEquipment.Add(new equipmentstruc("Sprayer", 30f, 30f, "Spraying", 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f));
            Track(12);
            // Here the field name is a full path, and the .kmz is written next to it as track.kmz.
            equipment.fieldfilename = Path.Combine(dir, "track");
            frmExportGoogle export = Shown(new frmExportGoogle(form));
            Field<RadioButton>(export, "radGooglePathPolygon").Checked = true;
            Field<Button>(export, "btnOK").PerformClick();
            string kmz = Path.Combine(dir, "track.kmz");

            using (ZipFile zip = ZipFile.Read(kmz))
            {
                // Single fails unless the archive holds exactly one entry, the KML.
                ZipEntry entry = zip.Single();
                Assert.Equal("track.kml", entry.FileName);
                string kml = new StreamReader(entry.OpenReader()).ReadToEnd();
                // KML writes coordinates as longitude,latitude. The last fix, 5 + 11 × 0.00004 =
                // 5.00044 at latitude 52, appears as "5.00044,52".
                Assert.Contains("5.00044,52", kml);   // the last fix, lon,lat
            }
            shape.OpenGoogle(kmz);
            // The points of every imported shape are flattened into one sequence, so the last fix
            // can be looked for in whichever shape holds it.
            IEnumerable<shape.latlon> read = Draw2D.DrawShapes.Cast<shape.shapeprops>().SelectMany(s => s.dlatlon.Cast<shape.latlon>());
            Assert.Contains(read, p => Math.Abs(p.dlon - 5.00044) < 1e-9 && Math.Abs(p.dlat - 52.0) < 1e-9);
        }

        // A track that ends with the implement still on ends its worked polygon with the last fix.
        [Fact]
        public void TrackEndingWithTheImplementOnExportsItsWorkedPolygon()
        {
            Draw2D.DrawEquipment.Clear();
            Draw2D.DrawEquipment.Add(new equipmentstruc("Sprayer", 30f, 30f, "Spraying", 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f));
            // The boom value and the status text are both set to ON, so the whole track is
            // recorded with the implement on.
            equipment.PanelBoom18 = 255;
            Field<ToolStripItem>(form, "toolStripStatusONOFF").Text = Setup.Getrmstring("ON", "ON");
            Track(12);
            string kml = Path.Combine(dir, "track.kml");
            shape.createKMLPathPolygon2(kml, "track", true, 0, 0, false);
            Assert.Contains("<Polygon>", File.ReadAllText(kml));
        }

        // The save dialog under Mono answers a rooted path (/tmp/.../Notes<field>.txt): the notes are written to that file.
        [Fact]
        public void NotesExportedToTheRootedPathTheDialogAnswers()
        {
            gpspoint p = new gpspoint(52.0, 5.0);
            p.notenumber = 1;
            p.note = "Stone";
            Draw2D.DrawGPSpoint.Add(p);
            Setup.MarkedPointsOutputformat = 0;
            Item(form.MainMenuStrip.Items, "mnumarkedPoints").PerformClick();
            // Single fails if the accepted dialog wrote no Notes file or more than one. The file
            // must hold exactly the header and the one note line.
            Assert.Equal(new[] { "number;latitude;longitude;note;info;", "1;52;5;Stone;" }, File.ReadAllLines(Directory.GetFiles(dir, "Notes*.txt").Single()));
        }

        [Fact]
        public void BackupZipsTheChangedLogIntoItsLogzAndCopiesTheDataFolder()
        {
            string logz = Path.Combine(dir, "field1.logz");
            using (ZipFile zip = new ZipFile(logz))
            {
                zip.AddEntry("field1.log", "old");
                zip.Save();
            }
            // The existing .logz is dated an hour back, so the log written next in the temp folder
            // is the newer file, the changed log the backup has to zip.
            File.SetLastWriteTime(logz, DateTime.Now.AddHours(-1));
            File.WriteAllText(Path.Combine(Setup.temppath, "field1.log"), "52.0;5.0;new");
            Setup.Backuppath = Path.Combine(dir, "backup");

            frmBackup backup = Shown(new frmBackup());
            Field<Button>(backup, "btnBackup").PerformClick();

            // The backup copy has to hold the new log text, not the "old" entry the archive
            // started with.
            using (ZipFile zip = ZipFile.Read(Path.Combine(Setup.Backuppath, "field1.logz")))
            {
                Assert.Equal("52.0;5.0;new", new StreamReader(zip["field1.log"].OpenReader()).ReadToEnd());
            }
        }

        // A file that cannot be copied (held open without sharing) is named in an error dialog.
        [Fact]
        public void BackupNamesAFileThatCouldNotBeCopied()
        {
            Setup.Backuppath = Path.Combine(dir, "backup");
            List<string> shown = TextsOfNextDialog();
            // The file is held open with FileShare.None while the backup runs, so copying it
            // fails, and the dialog names it as "field2.logz: " followed by the reason.
            using (new FileStream(Path.Combine(dir, "field2.logz"), FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                frmBackup backup = Shown(new frmBackup());
                Field<Button>(backup, "btnBackup").PerformClick();
            }
            Assert.Contains("Error in backup!", shown);
            Assert.Contains(shown, t => t.StartsWith("field2.logz: "));
        }

        // Notes "note12:gate" and "note:" exported to a .shp are split at the colon into image name and info.
        [Fact]
        public void NotesExportedToAShapefileAreSplitAtTheColon()
        {
            string[] notes = { "note12:gate", "note:" };
            for (int i = 0; i < notes.Length; i++)
            {
                gpspoint p = new gpspoint(52.0, 5.0 + i * 0.001);
                p.notenumber = (ushort)(i + 1);
                p.note = notes[i];
                Draw2D.DrawGPSpoint.Add(p);
            }
            // The answer writes a .shp path into the save dialog's private file name box through
            // reflection and then accepts the dialog, so the notes go to a shapefile.
            answer = f =>
            {
                FieldInfo name = typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance);
                ((ComboBox)name.GetValue(Field<SaveFileDialog>(form, "saveFileDialog1"))).Text = Path.Combine(dir, "notes.shp");
                f.AcceptButton.PerformClick();
            };
            Item(form.MainMenuStrip.Items, "mnumarkedPoints").PerformClick();
            shape.shapepoint[] points = Draw2D.DrawShapePoints.Cast<shape.shapepoint>().ToArray();
            // "note12:gate" splits into "note12" and "gate". "note:" gives "note" and an empty
            // info, because nothing follows the colon.
            Assert.Equal(new[] { "note12", "note" }, points.Select(s => s.imagename));
            Assert.Equal(new[] { "gate", "" }, points.Select(s => s.Info));
            Assert.True(File.Exists(Path.Combine(dir, "notes.shp")));
        }

        // OK keeps the dialog open on a rate with two separators, reads a decimal comma, and makes automatic active when chosen.
        [Fact]
        public void RateDialogOKReadsADecimalCommaAndMakesAutomaticActive()
        {
            // Starting from 2 lets the test see the switch to 0 once automatic is chosen.
            equipment.desiredRateActive = 2;
            frmRate rate = Shown(new frmRate(form, 0, 0));
            Field<RadioButton>(rate, "radAuto").Checked = true;
            // "1.2.3" has two separators and does not parse, so OK must leave the dialog visible.
            Field<TextBox>(rate, "txtRate1").Text = "1.2.3";
            Field<Button>(rate, "btnOK").PerformClick();
            Assert.True(rate.Visible);
            // The decimal comma must be read as 12.5.
            Field<TextBox>(rate, "txtRate1").Text = "12,5";
            Field<Button>(rate, "btnOK").PerformClick();
            Assert.False(rate.Visible);
            Assert.Equal(12.5, equipment.desiredRate1);
            Assert.Equal(0, equipment.desiredRateActive);
        }

        // Close with a yield box that does not parse shows the error and keeps the dialog open.
        [Fact]
        public void YieldLegendCloseWithABoxThatDoesNotParseShowsTheErrorAndStaysOpen()
        {
            frmYield yield = Shown(new frmYield(form));
            Field<ComboBox>(yield, "cmbGrain").SelectedIndex = 1;   // a crop picked: its legend file is the one saved
            // "abc" cannot be parsed as a minimum value, so Close is expected to show an error
            // dialog instead of closing.
            Field<TextBox>(yield, "txtMin1").Text = "abc";
            List<string> shown = TextsOfNextDialog();
            Field<JHButton>(yield, "btnClose").PerformClick();
            Assert.Contains("Error", shown);
            Assert.True(yield.Visible);
            // The test closes the legend window itself, because Dispose closes only the main form.
            yield.Close();
        }

        // A field that does not parse on the autosteer test window's Set is logged and shown.
        [Fact]
        public void AutosteerSetWithAFieldThatDoesNotParseIsLoggedAndShown()
        {
            frmAutoTesting tuning = Shown(new frmAutoTesting(form));
            Field<TextBox>(tuning, "txtAuto2").Text = "abc";
            List<string> shown = TextsOfNextDialog();
            Field<Button>(tuning, "btn1").PerformClick();
            tuning.Close();
            Assert.Contains("Error", shown);
            error.closeerrorlog();
            // The log names btn1_Click, the handler that met the bad field.
            Assert.Contains("btn1_Click", File.ReadAllText(Path.Combine(dir, "error.log")));
        }

        [Fact]
        public void WaypointAddedIsWrittenToLastwaypointsAndReadBackByNavigate()
        {
            frmWaypoints add = Shown(new frmWaypoints());
            Field<TextBox>(add, "txtLat").Text = "52.1";
            Field<TextBox>(add, "txtLon").Text = "5.2";
            Field<TextBox>(add, "txtName").Text = "gate";
            Field<Button>(add, "btnAdd").PerformClick();
            add.Close();
            frmNavigate navigate = Shown(new frmNavigate());
            Field<Button>(navigate, "btnClose").PerformClick();

            Assert.Equal("52.1,5.2,gate", File.ReadAllText(Path.Combine(dir, "Lastwaypoints.csv")).Trim());
            // The map's points are cleared so the single row the second navigate window lists can
            // only come from Lastwaypoints.csv. Sub-item 3 of that row holds the name.
            Draw2D.DrawShapePoints.Clear();
            frmNavigate again = Shown(new frmNavigate());
            ListViewItem row = Field<ListView>(again, "listView1").Items.Cast<ListViewItem>().Single();
            Assert.Equal("gate", row.SubItems[3].Text);
            again.Close();
        }

        // "$" + body + "*" + checksum, as a receiver writes it to gps.log.
        private static string Sentence(string body)
        {
            string s = "$" + body + "*";
            // The checksum is appended after the star, so the line has the form "$body*checksum".
            return s + NMEASentence.GetChecksum(s);
        }

        [Fact]
        public void GpsLogReplayFeedsTheRecordedSentencesIntoTheTrack()
        {
            List<string> lines = new List<string>();
            for (int i = 0; i < 5; i++)
            {
                // Longitude is written as degrees and minutes (dddmm.mmmm). For i = 4 the text is
                // "00500.0096000": 5 degrees and 0.0096 minutes, which is 5 + 0.0096 / 60 =
                // 5.00016 degrees. "5200.0000000,N" is 52 degrees 0 minutes.
                string lon = "005" + (0.0024 * i).ToString("00.0000000", System.Globalization.CultureInfo.InvariantCulture);
                string time = "0800" + (10 + i).ToString() + ".00";
                lines.Add(Sentence("GPRMC," + time + ",A,5200.0000000,N," + lon + ",E,5.3,90.0,060524,,"));
                // Each fix is sent as an RMC sentence and a GGA sentence with the same time
                // (080010 to 080014), so 5 fixes make 10 lines and are expected to give 5 track
                // points.
                lines.Add(Sentence("GPGGA," + time + ",5200.0000000,N," + lon + ",E,1,08,0.9,10.0,M,46.0,M,,"));
            }
            File.WriteAllLines(Path.Combine(dir, "gps.log"), lines);
            Setup.TrialTime = 100000;
            JHGPS.gpsDisconnected = false;

            // The menu handler is called directly. The replay window is then found among the main
            // form's owned forms, and DoEvents lets it finish loading before its button is
            // pressed.
            form.mnuGPSlog_Click(form, EventArgs.Empty);
            Form replay = form.OwnedForms.Single(f => f is frmGPSlog);
            Application.DoEvents();
            // One press per line replays all 10 sentences.
            for (int i = 0; i < lines.Count; i++) Field<Button>(replay, "btnReadLine").PerformClick();
            replay.Close();

            Assert.Equal(5, Draw2D.DrawGPSpoint.Count);
            gpspoint last = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSpoint.Count - 1];
            // The last longitude is the i = 4 fix: 5 + 0.0096 / 60 = 5.00016.
            Assert.Equal(5.00016, last.longitude, 7);
            Assert.Equal(52.0, last.latitude, 7);
        }

        [Fact]
        public void MetadataIsSavedIntoMetadataSetXml()
        {
            form.mnuAddmetadata_Click(form, EventArgs.Empty);
            Form data = form.OwnedForms.Single(f => f is frmMetadata);
            Application.DoEvents();
            Field<ComboBox>(data, "cmbOperator").Text = "Ann";
            Field<TextBox>(data, "txtNotes").Text = "north corner";
            Field<Button>(data, "btnOK").PerformClick();

            DataSet settings = new DataSet();
            settings.ReadXml(Path.Combine(dir, "MetadataSet.xml"));
            // The saved settings are read back from the first row of the first table in
            // MetadataSet.xml.
            Assert.Equal("Ann", settings.Tables[0].Rows[0]["Operator"]);
            Assert.Equal("north corner", settings.Tables[0].Rows[0]["Notes"]);
        }

        // A record as the log's <METADATA> block holds it: the date between the water source and the weather station is passed over.
        [Fact]
        public void MetadataRecordIsReadBackWithItsWeatherStationAndGust()
        {
            MetadataManual md = new MetadataManual("");
            md.Watersource = "well";
            md.Weatherstation = "Davis";
            md.WindGust = "12";
            // The closing tag follows the record, just as it does inside a log, so the reader
            // knows where the block ends.
            byte[] record = System.Text.Encoding.UTF8.GetBytes(metadata.createmetadatastring(md) + "\r\n</METADATA>\r\n");
            metadata.readmetadata(new StreamReader(new MemoryStream(record)));
            Assert.Equal("well", metadata.lastmetadata.Watersource);
            Assert.Equal("Davis", metadata.lastmetadata.Weatherstation);
            Assert.Equal("12", metadata.lastmetadata.WindGust);
        }

        // Counters shown in hectares (also for nb-NO) are stored back as the same acres by OK.
        [Fact]
        public void CountersInHectaresAreKeptByOK()
        {
            Setup.area = "ha";
            Setup.strCulture = "nb-NO";
            // 24.710538 acres is 10 hectares, since 1 ha = 2.4710538 acres. The dialog shows 10 ha
            // with the nb-NO decimal comma, and OK must convert it back to 24.71 acres, checked to
            // 2 decimals.
            equipment.dAcres = 24.710538;
            form.mnuCounter_Click(form, EventArgs.Empty);
            Form counter = form.OwnedForms.Single(f => f is frmCounter);
            Application.DoEvents();
            Field<Button>(counter, "btnOK").PerformClick();
            Assert.Equal(24.71, equipment.dAcres, 2);
        }

        // The field area edited for a field that is not in the field list is taken by Yes, and OK closes the counters.
        [Fact]
        public void CounterAreaOfAFieldNotInTheListIsKeptByOK()
        {
            Setup.area = "acre";
            Setup.strCulture = "en-GB";
            // Index -1 means no field of the list is selected.
            equipment.selfieldindex = -1;
            Draw2D.AcresinArea = 1;
            form.mnuCounter_Click(form, EventArgs.Empty);
            Form counter = form.OwnedForms.Single(f => f is frmCounter);
            Application.DoEvents();
            // 5 is formatted with the test thread's culture. The Yes answer below accepts the
            // confirmation dialog that OK raises.
            Field<TextBox>(counter, "txtCounter3").Text = 5.ToString("0.00");
            answer = f => f.Controls.OfType<Button>().First(b => b.Text == "Yes").PerformClick();
            Field<Button>(counter, "btnOK").PerformClick();
            Assert.Equal(5, Draw2D.AcresinArea, 2);
            Assert.False(counter.Visible);
        }

        [Fact]
        public void WaypointReadFromACsvIsPaintedWithoutALabel()
        {
            Setup.LastCVSfile = Path.Combine(dir, "points.csv");
            File.WriteAllText(Setup.LastCVSfile, "52.1,5.2,gate\r\n");
            frmWaypoints add = Shown(new frmWaypoints());
            Field<Button>(add, "btnBrowse").PerformClick();
            add.Close();

            Assert.Single(Draw2D.DrawShapePoints);
            // Rendering the map with the read point must go through without throwing. The returned
            // bitmap is disposed straight away.
            MapTests.SaveAndLoad(Field<XNARender>(form, "xnactl")).Dispose();
        }

        [Fact]
        public void WaypointFileWithABadLineKeepsTheLinesAfterIt()
        {
            Setup.LastCVSfile = Path.Combine(dir, "points.csv");
            // The middle line has the latitude "x". Only that line is dropped, so "gate" and
            // "barn" remain, and "barn" is the second point, with longitude 5.4.
            File.WriteAllText(Setup.LastCVSfile, "52.1,5.2,gate\r\nx,5.3,ditch\r\n52.3,5.4,barn\r\n");
            frmWaypoints add = Shown(new frmWaypoints());
            Field<Button>(add, "btnBrowse").PerformClick();
            add.Close();

            Assert.Equal(2, Draw2D.DrawShapePoints.Count);
            Assert.Equal(5.4, ((shape.shapepoint)Draw2D.DrawShapePoints[1]).dlon, 9);
        }

        [Fact]
        public void PrintWithoutAPrinterIsLoggedAndTheProgramGoesOn()
        {
            Setup.writefields(new ArrayList { new fieldstruc("North", 0) });
            form.updatecmbfield();
            Field<ToolStripComboBox>(form, "cmbField1").SelectedIndex = 0;
            Item(form.MainMenuStrip.Items, "mnuPrint").PerformClick();
            error.closeerrorlog();
            // With no printer present, the print is expected to leave a "Printer" entry in the
            // error log rather than stop the program.
            Assert.Contains("Printer", File.ReadAllText(Path.Combine(dir, "error.log")));
        }

        // A press of the button on the main window's map at x, y, as the mouse gives it.
        private XNARender ClickMap(MouseButtons button, int x, int y)
        {
            XNARender map = Field<XNARender>(form, "xnactl");
            // Control.OnMouseDown is protected, so it is invoked through reflection. This raises
            // the map's MouseDown handling as a single press at x, y would.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(map, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
            return map;
        }

        [Fact]
        public void NoteAddedFromTheMapsContextMenuIsStoredAtTheClickedPoint()
        {
            // A right press at 300, 200 sets the point the context menu acts on. The answer fills
            // in the note dialog that the menu item opens.
            XNARender map = ClickMap(MouseButtons.Right, 300, 200);
            answer = f =>
            {
                Field<TextBox>(f, "txtNote").Text = "stone";
                Field<Button>(f, "btnOK").PerformClick();
            };
            Field<ToolStripMenuItem>(form, "CMAddnotes").PerformClick();

            double lat = 0, lon = 0;
            // getlatlon converts the same screen point, so the note must lie at exactly that
            // position, compared to 9 decimals.
            map.getlatlon(300, 200, ref lat, ref lon);
            shape.shapepoint note = Draw2D.DrawShapePoints.Cast<shape.shapepoint>().Single(p => p.Info == "stone");
            Assert.Equal(lat, note.dlat, 9);
            Assert.Equal(lon, note.dlon, 9);
        }

        [Fact]
        public void PrintLatLonOnScreenWritesThePositionAtTheClickedPoint()
        {
            XNARender map = ClickMap(MouseButtons.Right, 300, 200);
            ToolStripMenuItem item = Field<ToolStripMenuItem>(form, "printLCMPrintLatLonatlonOnScreenToolStripMenuItem");
            // The item is pressed through its protected OnMouseDown rather than PerformClick, so
            // its mouse-down handling runs as a real press would.
            typeof(ToolStripItem).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });

            double lat = 0, lon = 0;
            map.getlatlon(300, 200, ref lat, ref lon);
            shape.shapepoint text = (shape.shapepoint)Draw2D.TextXYList[Draw2D.TextXYList.Count - 1];
            // The text is the latitude and longitude written with the invariant culture and
            // separated by ", ".
            Assert.Equal(lat.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + lon.ToString(System.Globalization.CultureInfo.InvariantCulture), text.Info);
            Assert.Equal(lat, text.dlat, 9);
            Assert.Equal(lon, text.dlon, 9);
        }

        [Fact]
        public void MeasureShowsTheAreaOfThePointsClickedOnTheMap()
        {
            Setup.area = "acre";
            ToolStripItem measure = Field<ToolStripItem>(form, "tbMeasure");
            measure.PerformClick();
            // Four left presses mark an 800 by 400 pixel rectangle on the screen. The second press
            // of the Measure button ends the measurement.
            XNARender map = ClickMap(MouseButtons.Left, 100, 100);
            ClickMap(MouseButtons.Left, 900, 100);
            ClickMap(MouseButtons.Left, 900, 500);
            ClickMap(MouseButtons.Left, 100, 500);
            measure.PerformClick();

            double lat0 = 0, lon0 = 0, lat1 = 0, lon1 = 0, lat2 = 0, lon2 = 0;
            map.getlatlon(100, 100, ref lat0, ref lon0);
            map.getlatlon(900, 100, ref lat1, ref lon1);
            map.getlatlon(900, 500, ref lat2, ref lon2);
            // The ground area is width × height in square metres. Multiplying by 2.4710538 / 10000
            // turns it into acres, because 10000 m² is 2.4710538 acres.
            double acres = JHGPS.distance(lat0, lon0, lat1, lon1) * JHGPS.distance(lat1, lon1, lat2, lon2) * 2.4710538 / 10000;
            string shown = map.Msg1.Substring(map.Msg1.IndexOf(':') + 1).Replace("ac", "");
            // The number after the colon in Msg1, with "ac" removed, must be within 3% of that
            // area.
            Assert.InRange(double.Parse(shown), acres * 0.97, acres * 1.03);
        }

        [Fact]
        public void ReadFieldOfALogzAwayFromHomeDrawsItsTrackInTheMiddleOfTheMapAndKeepsItThereWhenTurned()
        {
            using (ZipFile zip = new ZipFile(Path.Combine(dir, "Away.logz")))
            {
                // The log holds two ON fixes at latitude 52, 0.0003 degrees of longitude apart,
                // using colour 0, so the track is drawn in Draw2D.getColorbyNo(0).
                zip.AddEntry("Away.log", "GPS-log Version 2.0\r\nlat;long;altitude;datetime;speed;equipmentonoff;line;note;color;\r\n"
                    + "52.00000;5.00000;10.0;05/06/2024 10:00:00;5.0;ON;L;;0;\r\n"
                    + "52.00000;5.00030;10.0;05/06/2024 10:00:04;5.0;ON;L;;0;\r\n");
                zip.Save();
            }
            Setup.writefields(new ArrayList { new fieldstruc("Away", 0) });
            form.updatecmbfield();
            answer = f =>
            {
                // The answer picks the first file of the dialog's list, Away.logz.
                Field<ListBox>(f, "lstFiles").SelectedIndex = 0;
                Field<Button>(f, "btnOK").PerformClick();
            };
            Item(form.MainMenuStrip.Items, "mnuRead").PerformClick();

            XNARender map = Field<XNARender>(form, "xnactl");
            // The track colour is looked for in the 5 by 5 pixel block around the centre, first as
            // loaded and then again after one press of Rotate.
            for (int turn = 0; turn < 2; turn++)
            {
                using (Bitmap bmp = MapTests.SaveAndLoad(map))
                {
                    int track = Draw2D.getColorbyNo(0).ToArgb();
                    Assert.Contains(Enumerable.Range(-2, 5), dx => Enumerable.Range(-2, 5).Any(dy => bmp.GetPixel(map.Width / 2 + dx, map.Height / 2 + dy).ToArgb() == track));
                }
                Field<ToolStripButton>(form, "tbRotate").PerformClick();
            }
        }

        [Fact]
        public void NavigateToTargetDrawsTheLineWithItsDistanceAndIsDroppedOnArrival()
        {
            XNARender map = Field<XNARender>(form, "xnactl");
            JHGPS.currentlat = 52.0;
            JHGPS.currentlon = 5.0;
            int cx = map.Width / 2, cy = map.Height / 2;
            double lat = 0, lon = 0;
            // The target is placed 200 pixels right of the centre. The "R" format below writes the
            // coordinates so they read back as the same doubles.
            map.getlatlon(cx + 200, cy, ref lat, ref lon);
            File.WriteAllText(Path.Combine(dir, "Lastwaypoints.csv"), lat.ToString("R", System.Globalization.CultureInfo.InvariantCulture) + ","
                + lon.ToString("R", System.Globalization.CultureInfo.InvariantCulture) + ",gate\r\n");
            frmNavigate navigate = Shown(new frmNavigate());
            Field<ListView>(navigate, "listView1").Items[0].Selected = true;
            Field<Button>(navigate, "btnClose").PerformClick();

            using (Bitmap bmp = MapTests.SaveAndLoad(map))
            {
                // A pixel 50 to the right of the centre must be magenta, that is, on the line.
                Assert.Equal(Color.Magenta.ToArgb(), bmp.GetPixel(cx + 50, cy).ToArgb());
                // The distance is written above the line, 60 pixels from the position.
                Assert.Contains(Enumerable.Range(cx + 64, 30), x => Enumerable.Range(cy - 20, 18).Any(y => bmp.GetPixel(x, y).GetBrightness() < 0.3));
            }
            // Moving the position onto the target and rendering once is expected to drop the
            // navigation target, leaving NAVLineLat at 0.
            JHGPS.currentlat = lat;
            JHGPS.currentlon = lon;
            MapTests.SaveAndLoad(map).Dispose();
            Assert.Equal(0, Setup.NAVLineLat);
        }
    }
}
