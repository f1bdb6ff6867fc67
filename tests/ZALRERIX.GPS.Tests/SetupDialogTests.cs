// Tests of the setup dialog, opened with the main window as Options > Setup opens it; closing with OK keeps the changes.
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace ZALRERIX.GPS.Tests
{
    /// <summary>
    /// The UI collection holds tests that show windows, and the assembly attribute also turns off
    /// parallel runs.
    /// </summary>
    [Collection("UI")]
    public class SetupDialogTests : ProgramStateTest
    {
        /// <summary>
        /// The dialog changes the static selequip and tempequip, so they are captured when each
        /// test instance is made and put back in Dispose.
        /// </summary>
        private readonly equipmentstruc selequip = equipment.selequip;
        private readonly equipmentstruc tempequip = equipment.tempequip;
        private readonly frmmain main;
        private readonly frmsetup dlg;

        public SetupDialogTests()
        {
            // The files are pointed into dir, and the drawn equipment and field lists are emptied
            // before the main window opens, so each test starts with no implements and no fields.
            Setup.fieldsfile = dir + "\\fields.txt";
            Setup.equipmentfile = dir + "\\equipment.txt";
            Setup.area = "acre";
            Draw2D.DrawEquipment.Clear();
            equipment.allfields.Clear();
            main = Shown(new frmmain());
            // The dialog is given the main window, as the menu item does.
            dlg = Shown(new frmsetup(main));
        }

        public override void Dispose()
        {
            // The dialog is disposed first, then the main window closed, then the statics
            // restored, all before the base cleanup runs.
            dlg.Dispose();
            main.Close();
            equipment.allfields.Clear();
            equipment.selequip = selequip;
            equipment.tempequip = tempequip;
            base.Dispose();
        }

        private T Find<T>(string name) where T : Control
        {
            // Passing true to Controls.Find searches nested containers such as tab pages. Index 0
            // takes the first match and throws if no control has that name.
            return (T)dlg.Controls.Find(name, true)[0];
        }

        private void ShowPage(string name)
        {
            Find<TabControl>("tabControl1").SelectedTab = Find<TabPage>(name);
            // DoEvents lets the tab change be handled before the test works on the page.
            Application.DoEvents();
        }

        // OK closes the dialog, and closing applies and saves all pages.
        private void CloseWithOK()
        {
            Find<Button>("btnclose").PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void GpsPortBaudRateAndUnitAreKeptInSetupAndSettingsFile()
        {
            ComboBox port = Find<ComboBox>("cmbComport");
            // COM5 is added so that it can be selected whatever ports the list was filled with.
            port.Items.Add("COM5");
            port.SelectedItem = "COM5";
            Find<ComboBox>("cmbBaudrate").SelectedItem = "38400";
            Find<RadioButton>("radmh").Checked = true;
            CloseWithOK();

            // COM5 gives port number 5, and choosing a baud rate explicitly leaves autobaudrate at
            // 0.
            Assert.Equal(5, Setup.comport);
            Assert.Equal(38400, Setup.baudrate);
            Assert.Equal(0, Setup.autobaudrate);
            Assert.Equal("mi/h", Setup.speed);
            DataSet ds = new DataSet();
            // Reading the settings file shows that OK also saved the values, not just set them in
            // Setup.
            ds.ReadXml(dir + "\\" + Setup.appname + ".xml");
            DataRow row = ds.Tables[0].Rows[0];
            Assert.Equal("5", row["comport"].ToString());
            Assert.Equal("38400", row["baudrate"].ToString());
            Assert.Equal("mi/h", row["speed"].ToString());
        }

        // Mono lists the stand-in receiver as /dev/ttySCOM15: the lists show it as COM15, and picking it sets the number.
        [Fact]
        public void PortOfTheStandInReceiverIsListedAndSavedAsItsNumber()
        {
            using (new Pty("/dev/ttySCOM15"))
            {
                // The dialog is made and disposed inside the using block, while the Pty object is
                // alive.
                frmsetup setup = Shown(new frmsetup(main));
                Field<ComboBox>(setup, "cmbComport").SelectedItem = "COM15";
                Field<ComboBox>(setup, "cmbCOMWeather").SelectedItem = "COM15";
                setup.Dispose();
            }
            Assert.Equal(15, Setup.comport);
            Assert.Equal(15, Setup.Weathercomport);
        }

        // Setup > Advanced shows the Network group with the network option on, and hides it without.
        [Fact]
        public void NetworkGroupShowsOnlyWithTheNetworkOption()
        {
            ShowPage("tabSpecial");
            // The dialog from the constructor shows the group hidden. A second dialog is opened
            // after Network is set to 1, and the group must show in that one.
            Assert.False(Find<GroupBox>("grpNetwork").Visible);
            Setup.Network = 1;
            frmsetup setup = Shown(new frmsetup(main));
            Field<TabControl>(setup, "tabControl1").SelectedTab = Field<TabPage>(setup, "tabSpecial");
            Application.DoEvents();
            Assert.True(Field<GroupBox>(setup, "grpNetwork").Visible);
            setup.Dispose();
        }

        [Fact]
        public void NewImplementWithTwoSectionsIsWrittenToEquipmentFile()
        {
            ShowPage("tabEquipment");
            Find<Button>("btnENew").PerformClick();
            Find<TextBox>("txtEquipname").Text = "Sprayer 2";
            // Two sections are set, and each is given a size below.
            Find<NumericUpDown>("numBooms").Value = 2;
            // 240 + 240 in = 40 ft, the size of a new implement, so no size warning is shown.
            Find<TextBox>("txtSizeB1").Text = "240";
            Find<TextBox>("txtSizeB2").Text = "240";
            // The implement is saved in the dialog, then written out when OK closes it.
            Find<Button>("btnSave").PerformClick();
            CloseWithOK();

            ArrayList list = equipment.readequipmentfromfile(Setup.equipmentfile);
            // Only the new implement is expected, since the constructor emptied the drawn
            // equipment list.
            Assert.Single(list);
            equipmentstruc eq = (equipmentstruc)list[0];
            Assert.Equal("Sprayer 2", eq.name);
            Assert.Equal(2, eq.nobooms);
        }

        // In inches the nudge distance is shown and kept as inches of its metres: 10 in is 0.254 m.
        [Fact]
        public void NudgeDistanceInInchesIsShownAndKeptInMetres()
        {
            Setup.unitpref = 0;
            Setup.Nudgedistance = 0.254;
            frmsetup setup = Shown(new frmsetup(main));
            TextBox nudge = Field<TextBox>(setup, "txtNudge");
            // 0.254 m divided by 0.0254 is 10, shown with one decimal in the current culture.
            Assert.Equal(10.0.ToString("0.0"), nudge.Text);
            // Converted back, 20 in is 20 × 0.0254 = 0.508 m, which is compared to six decimals.
            nudge.Text = 20.ToString();
            Field<Button>(setup, "btnclose").PerformClick();
            Application.DoEvents();
            setup.Dispose();
            Assert.Equal(0.508, Setup.Nudgedistance, 6);
        }

        [Fact]
        public void NewFieldIsWrittenToFieldsFile()
        {
            ShowPage("tabFields");
            Find<Button>("btnfadd").PerformClick();
            Find<TextBox>("txtFieldname").Text = "North";
            // The area unit is acre, as set in the constructor, and 12.5 must come back within
            // three decimals.
            Find<TextBox>("txtFieldAcres").Text = "12.5";
            Find<Button>("btnFSave").PerformClick();
            CloseWithOK();

            ArrayList fields = Setup.readfields();
            Assert.Single(fields);
            Assert.Equal("North", ((fieldstruc)fields[0]).name);
            Assert.Equal(12.5, ((fieldstruc)fields[0]).area, 3);
        }

        // In HeliGPS mode 1, picking FGREMOTE (EK45-V2) for an implement with a wired main switch and two sections clears the switch and keeps the sections usable.
        [Fact]
        public void FgremoteInHeliMode1ClearsTheWiredMainAndKeepsTheSections()
        {
            Setup.appname = "HeliGPS";
            // Both mode values are set before the dialog is made.
            Setup.EK45Mode = 1;
            equipmentstruc eq = new equipmentstruc("Heli", 40f, 40f, "Spraying", 240f, 240f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f);
            eq.nobooms = 2;
            eq.wiredmain = 1;
            // Adding the implement to DrawEquipment makes the new dialog open on it with the wired
            // main box checked.
            Draw2D.DrawEquipment.Add(eq);
            frmsetup setup = Shown(new frmsetup(main));
            Assert.True(Field<CheckBox>(setup, "chkWiredMain").Checked);

            // Choosing the interface by its list text triggers the change under test.
            Field<ComboBox>(setup, "cmbInterface").SelectedItem = "EK45-V2";

            Assert.False(Field<CheckBox>(setup, "chkWiredMain").Checked);
            // After the switch is cleared, the section count stays at 2, and the sizes button and
            // the in-sequence option stay enabled.
            Assert.Equal(2, Field<NumericUpDown>(setup, "numBooms").Value);
            Assert.True(Field<Button>(setup, "btnBoomsizes").Enabled);
            Assert.True(Field<CheckBox>(setup, "chkBoomsInSequence").Enabled);
            setup.Dispose();
        }
    }
}
