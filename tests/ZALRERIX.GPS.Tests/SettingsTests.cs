// Tests of the settings (Setup, frmmain.Settings.cs): the settings file, the field list, the text lookup, the error log and the yield legend files.
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xunit;

namespace ZALRERIX.GPS.Tests
{
    /// <summary>
    /// Each test sets Setup's static values, runs the settings code through the form or Setup, and
    /// then checks both the statics and the files written under dir. After loading, the checks
    /// expect Setup.logspath to equal dir.
    /// </summary>
    public class SettingsTests : ProgramStateTest
    {
        private readonly frmmain form;

        public SettingsTests()
        {
            // The methods under test use no controls, so the form is made without its constructor.
            form = (frmmain)FormatterServices.GetUninitializedObject(typeof(frmmain));
            // The form's constructor never ran, so its finalizer is suppressed and never runs on
            // fields that were never set.
            GC.SuppressFinalize(form);
        }

        private string SettingsFile
        {
            // The path is logspath, a backslash, the app name and .xml. The setup dialog test
            // reads the same file from dir.
            get { return Setup.logspath + "\\" + Setup.appname + ".xml"; }
        }

        private DataSet Load()
        {
            // LoadApplicationSettings is invoked by name through Call and its result is cast to
            // DataSet, ready for the public ApplyApplicationSettings.
            return (DataSet)Call(form, "LoadApplicationSettings");
        }

        [Fact]
        public void SavedSettingsComeBackOnLoad()
        {
            // Values of four kinds (int, string, path, double) are saved and then overwritten, so
            // the assertions can only pass if loading and applying read them back from the file.
            Setup.comport = 7;
            Setup.area = "acre";
            Setup.recordspath = dir + "\\Records";
            Setup.TiltHeight = 2.5;
            form.SaveApplicationSettings(false);
            Setup.comport = 0;
            Setup.area = "ha";
            Setup.recordspath = "";
            Setup.TiltHeight = 0;

            form.ApplyApplicationSettings(Load());

            Assert.Equal(7, Setup.comport);
            Assert.Equal("acre", Setup.area);
            Assert.Equal(dir + "\\Records", Setup.recordspath);
            Assert.Equal(2.5, Setup.TiltHeight);
            // logspath was not changed before saving, so applying the loaded settings must leave
            // it at dir.
            Assert.Equal(dir, Setup.logspath);
        }

        [Fact]
        public void BrokenSettingsFileGivesTheDefaultsAndIsRewritten()
        {
            // Text that is not XML makes reading fail. Load is then expected to return a dataset
            // holding the current Setup values and to write it over the broken file.
            File.WriteAllText(SettingsFile, "not a settings file");
            int comport = Setup.comport;

            DataSet ds = Load();
            form.ApplyApplicationSettings(ds);

            // The returned row holds the comport in force before loading, so applying it leaves
            // Setup.comport as it was.
            Assert.Equal(comport, (int)ds.Tables[0].Rows[0]["comport"]);
            Assert.Equal(comport, Setup.comport);
            // A fresh DataSet reads the file again, which shows the rewritten file is valid XML
            // with the same comport.
            DataSet reread = new DataSet();
            reread.ReadXml(SettingsFile);
            Assert.Equal(comport, (int)reread.Tables[0].Rows[0]["comport"]);
        }

        [Fact]
        public void MissingColumnsAndEmptyLogspathKeepTheCurrentValues()
        {
            Setup.area = "acre";
            // Only comport and logspath are present, so every other column is missing, and
            // logspath is empty.
            DataTable table = new DataTable("FormSettings");
            table.Columns.Add("comport", typeof(int));
            table.Columns.Add("logspath", typeof(string));
            table.Rows.Add(3, "");
            DataSet ds = new DataSet("AppSettings");
            ds.Tables.Add(table);

            // Expected: comport becomes 3, area keeps acre because its column is absent, and the
            // empty logspath leaves dir in place.
            form.ApplyApplicationSettings(ds);

            Assert.Equal(3, Setup.comport);
            Assert.Equal("acre", Setup.area);
            Assert.Equal(dir, Setup.logspath);
            // fieldsfile is expected to follow logspath: dir plus \fields.txt.
            Assert.Equal(dir + "\\fields.txt", Setup.fieldsfile);
        }

        [Fact]
        public void FieldsAreWrittenAndReadBack()
        {
            Setup.fieldsfile = Path.Combine(dir, "fields.txt");
            // A semicolon inside the name, a fractional area, a nine-decimal latitude and a
            // negative longitude must all survive the write and read.
            fieldstruc first = new fieldstruc("North; part", 12.75);
            first.legal = "SE29 47 17 W2";
            first.lat1 = 52.123456789;
            first.lon1 = -106.5;
            fieldstruc second = new fieldstruc("South", 3);
            second.ownership = 2;

            Setup.writefields(new ArrayList { first, second });
            ArrayList read = Setup.readfields();

            // The elements are compared one by one and in order, so both fields must come back
            // equal and unchanged in position.
            Assert.Equal(new object[] { first, second }, read.ToArray());
        }

        [Fact]
        public void MissingFieldsFileGivesAnEmptyList()
        {
            Setup.fieldsfile = Path.Combine(dir, "fields.txt");

            // A fields file that does not exist gives an empty list rather than an exception.
            Assert.Empty(Setup.readfields());
        }

        [Fact]
        public void TextLookupWithoutResourceFileAnswersTheDefault()
        {
            Assert.Equal("Default text", Setup.Getrmstring("NoSuchKey", "Default text"));
        }

        [Fact]
        public void NumberTextIsCleanedUp()
        {
            // Going by the expected results, the comma is dropped so "1,2.5" becomes 1.25, and the
            // trailing bracket is dropped so "12)" becomes 12.
            Assert.Equal("1.25", Setup.checkforonedot("1,2.5"));
            Assert.Equal("12", Setup.onlynumeric("12)"));
        }

        // With error.log, errorERR.log and debug.log all unopenable, an error entry is given up and a later one is written once error.log can be opened.
        [Fact]
        public void ErrorLogThatCannotBeOpenedIsGivenUp()
        {
            // Both debug switches are zeroed before logging.
            Setup.debug = 0;
            Setup.tempdebug = 0;
            // A directory with the file's name makes every attempt to open that file fail.
            foreach (string name in new[] { "error.log", "errorERR.log", "debug.log" })
                Directory.CreateDirectory(Path.Combine(dir, name));

            error.log("first entry");

            // Removing the directory lets error.log be created, so the second entry must be
            // written even though the first was given up.
            Directory.Delete(Path.Combine(dir, "error.log"));
            error.log("second entry");
            error.closeerrorlog();
            Assert.Contains("second entry", File.ReadAllText(Path.Combine(dir, "error.log")));
        }

        // A broken legend file picked in the yield dialog is written again with its own crop's defaults, and the current crop's file is left as it was.
        [Fact]
        public void BrokenLegendFileIsRewrittenForItsOwnCrop()
        {
            // The current crop is saved and restored afterwards. Setting Wheat, number 1, makes
            // the dialog open on YM-Wheat.xml.
            int cropnumber = Yield.cropnumber;
            string cropname = Yield.cropname;
            Yield.cropnumber = 1;
            Yield.cropname = "Wheat";
            File.WriteAllText(Path.Combine(dir, "YM-Corn.xml"), "not a legend file");
            frmYield dlg = Shown(new frmYield(null));
            // These bytes are read after the dialog has opened, so they are the Wheat file as the
            // dialog left it.
            byte[] wheat = File.ReadAllBytes(Path.Combine(dir, "YM-Wheat.xml"));

            // Choosing Corn makes the dialog read the broken YM-Corn.xml.
            Field<ComboBox>(dlg, "cmbGrain").SelectedItem = "Corn";
            dlg.Dispose();
            Yield.cropnumber = cropnumber;
            Yield.cropname = cropname;

            Assert.Equal(wheat, File.ReadAllBytes(Path.Combine(dir, "YM-Wheat.xml")));
            DataSet corn = new DataSet();
            corn.ReadXml(Path.Combine(dir, "YM-Corn.xml"));
            // Corn's own values, crop number 2 and weight 700, must be in the rewritten file
            // instead of Wheat's.
            Assert.Equal(2, (int)corn.Tables[0].Rows[0]["ClaasCropNo"]);
            Assert.Equal(700.0, (double)corn.Tables[0].Rows[0]["Weight"]);
        }
    }
}
