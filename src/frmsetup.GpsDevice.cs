/*
 * Applies the GPS device, language, units, field and equipment choices made on a settings form.
 * Each event handler writes its value straight into static Setup members, so a setting takes
 * effect as soon as its control changes, with no separate save step. The language list depends on
 * which culture resource files sit beside the executable. The port and device handlers both hide a
 * shared set of device-specific controls and then re-show only what their own choice needs, so
 * what is visible depends on which handler ran last. Field and equipment list items are struct
 * values, so an edit replaces the list item rather than changing it in place.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ZALRERIX.GPS
{
    public partial class frmsetup : Form
    {
        private ComboBox cmbProtocol;
        private Label label7;
        private ComboBox cmbBaudrate;
        private ComboBox cmbComport;
        private RadioButton radkmh;
        private RadioButton radmh;
        private ListBox lstFields;
        private ListBox lstEquipment;
        private TextBox txtequipEdit;
        private ComboBox cmbDevice;
        private TextBox txtLastname;
        private TextBox txtFirstname;
        private TextBox txtkey;
        private TextBox txtEquipname;
        private frmmain pmainform;
        private Label lblhwid;
        private ComboBox cmbLanguage;
        private TextBox txtFieldname;
        private GroupBox grpSmartV1;
        private ComboBox cmbV1DGPSmode;
        private GroupBox groupBox3;
        private TextBox txtTiltHeight;
        private Label lblHeight;
        private Label lblTiltunit;
        private Label lblUpdate;
        private ComboBox cmbUpdate;
        private Button btnGPSLevel;
        private Label lblTiltCorrected;
        private Label lblTiltUncorrected;
        private Label lblTiltDiff;
        private Label lblBluetooth;
        private Label lbltcpip;
        private TextBox txtTcpipPort;
        private TextBox txtTcpip;
        /// <summary>
        /// Index in lstEquipment of the entry being renamed through the inline txtequipEdit box.
        /// EFocusOver and EEditOver both write back to this index, so it must be set before that
        /// box is shown.
        /// </summary>
        private int itemSelected;
        /// <summary>
        /// Text built up by the label click handlers: label10 clears it, label11 resets it to "S",
        /// and label13 appends to it.
        /// </summary>
        private string backdoor;
        /// <summary>
        /// Numeric suffix for the default names of new fields. It goes up after each add, so fields
        /// added while this form is open get distinct names.
        /// </summary>
        private int fieldcounter;

        /// <summary>
        /// Rebuilds the language combo from resource files named after the application. A culture
        /// is listed only if its file exists, so the position of a language in the combo differs
        /// between installs and cannot be mapped to a culture by index.
        /// </summary>
        private void LoadLanguageSelection()
        {
            int SelectedIndex = this.cmbLanguage.SelectedIndex;
            this.cmbLanguage.Items.Clear();
            // The base file name defaults to FarmerGPS, and three known app names replace it; any
            // other Setup.appname keeps the default.
            string str1 = "\\FarmerGPS";
            if (Setup.appname == "PRO-TEC gps")
                str1 = "\\PRO-TEC gps";
            if (Setup.appname == "HeliGPS")
                str1 = "\\HeliGPS";
            if (Setup.appname == "SprayPRO")
                str1 = "\\SprayPRO";
            // For example, with the default app name this checks StartupPath +
            // "\FarmerGPS.en-US.resources".
            string str2 = Application.StartupPath + str1 + ".en-US.resources";
            if (new FileInfo(str2).Exists)
            {
                // Count - 1 is read right after the add, so the culture matching Setup.strCulture
                // is selected at its real position even when earlier files were missing. If no
                // file matches, nothing is selected after the Clear.
                this.cmbLanguage.Items.Add((object)Setup.Getrmstring("English", "English"));
                if (Setup.strCulture == "en-US")
                    this.cmbLanguage.SelectedIndex = this.cmbLanguage.Items.Count - 1;
            }
            string str3 = Application.StartupPath + str1 + ".de-DE.resources";
            if (new FileInfo(str3).Exists)
            {
                this.cmbLanguage.Items.Add((object)Setup.Getrmstring("German", "German"));
                if (Setup.strCulture == "de-DE")
                    this.cmbLanguage.SelectedIndex = this.cmbLanguage.Items.Count - 1;
            }
            string str4 = Application.StartupPath + str1 + ".fr-FR.resources";
            if (new FileInfo(str4).Exists)
            {
                this.cmbLanguage.Items.Add((object)Setup.Getrmstring("FrenchF", "French France"));
                if (Setup.strCulture == "fr-FR")
                    this.cmbLanguage.SelectedIndex = this.cmbLanguage.Items.Count - 1;
            }
            string str5 = Application.StartupPath + str1 + ".fr-CA.resources";
            if (new FileInfo(str5).Exists)
            {
                this.cmbLanguage.Items.Add((object)Setup.Getrmstring("FrenchC", "French Canada"));
                if (Setup.strCulture == "fr-CA")
                    this.cmbLanguage.SelectedIndex = this.cmbLanguage.Items.Count - 1;
            }
            string str6 = Application.StartupPath + str1 + ".es-ES.resources";
            if (new FileInfo(str6).Exists)
            {
                this.cmbLanguage.Items.Add((object)Setup.Getrmstring("SpanishS", "Spanish Spain"));
                if (Setup.strCulture == "es-ES")
                    this.cmbLanguage.SelectedIndex = this.cmbLanguage.Items.Count - 1;
            }
            string str7 = Application.StartupPath + str1 + ".pt-BR.resources";
            if (new FileInfo(str7).Exists)
            {
                this.cmbLanguage.Items.Add((object)Setup.Getrmstring("Portugese", "Portugese Brasil"));
                if (Setup.strCulture == "pt-BR")
                    this.cmbLanguage.SelectedIndex = this.cmbLanguage.Items.Count - 1;
            }
            string str8 = Application.StartupPath + str1 + ".pl-PL.resources";
            if (new FileInfo(str8).Exists)
            {
                this.cmbLanguage.Items.Add((object)Setup.Getrmstring("Polish", "Polish"));
                if (Setup.strCulture == "pl-PL")
                    this.cmbLanguage.SelectedIndex = this.cmbLanguage.Items.Count - 1;
            }
            string str9 = Application.StartupPath + str1 + ".ru-RU.resources";
            if (new FileInfo(str9).Exists)
            {
                this.cmbLanguage.Items.Add((object)Setup.Getrmstring("Russian", "Russian"));
                if (Setup.strCulture == "ru-RU")
                    this.cmbLanguage.SelectedIndex = this.cmbLanguage.Items.Count - 1;
            }
            string str10 = Application.StartupPath + str1 + ".nb-NO.resources";
            if (new FileInfo(str10).Exists)
            {
                this.cmbLanguage.Items.Add((object)Setup.Getrmstring("Norwegian", "Norwegian"));
                if (Setup.strCulture == "nb-NO")
                    this.cmbLanguage.SelectedIndex = this.cmbLanguage.Items.Count - 1;
            }
            string str11 = Application.StartupPath + str1 + ".et-EE.resources";
            if (new FileInfo(str11).Exists)
            {
                this.cmbLanguage.Items.Add((object)Setup.Getrmstring("Estonian", "Estonian"));
                if (Setup.strCulture == "et-EE")
                    this.cmbLanguage.SelectedIndex = this.cmbLanguage.Items.Count - 1;
            }
            string str12 = Application.StartupPath + str1 + ".it-IT.resources";
            if (new FileInfo(str12).Exists)
            {
                this.cmbLanguage.Items.Add((object)Setup.Getrmstring("Italian", "Italian"));
                // Italian is the last candidate, so returning early skips nothing more; it only
                // avoids changing the selection when the culture differs.
                if (!(Setup.strCulture == "it-IT"))
                    return;
                this.cmbLanguage.SelectedIndex = this.cmbLanguage.Items.Count - 1;
            }
        }

        /// <summary>
        /// Commits the inline rename when the edit box loses focus. It copies the struct from the
        /// list, sets the name, and stores it back, because changing the copy alone would not
        /// change the list item. The existing sizes are kept on this path.
        /// </summary>
        private void EFocusOver(object sender, EventArgs e)
        {
            equipmentstruc item = (equipmentstruc)this.lstEquipment.Items[this.itemSelected];
            item.name = this.txtequipEdit.Text;
            this.lstEquipment.Items[this.itemSelected] = (object)item;
            this.txtequipEdit.Hide();
        }

        /// <summary>
        /// Commits the rename on Enter ('\r'); any other key returns and leaves the box open.
        /// Unlike the focus path, this one starts from the struct held in the box's Tag and sets
        /// equipsize and calcsize to 0. A rename ended by Enter therefore gives a different item
        /// than one ended by leaving the box.
        /// </summary>
        private void EEditOver(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
                return;
            equipmentstruc tag = (equipmentstruc)this.txtequipEdit.Tag;
            tag.name = this.txtequipEdit.Text;
            tag.equipsize = 0.0f;
            tag.calcsize = 0.0f;
            // Tag is stored back because tag is a copy of the struct, not a reference to it.
            this.txtequipEdit.Tag = (object)tag;
            this.lstEquipment.Items[this.itemSelected] = this.txtequipEdit.Tag;
            this.txtequipEdit.Hide();
        }

        /// <summary>
        /// The selected index is stored as the protocol value, so the order of the combo's items
        /// defines the protocol codes.
        /// </summary>
        private void cmbProtocol_SelectedIndexChanged_1(object sender, EventArgs e) => Setup.protocol = this.cmbProtocol.SelectedIndex;

        /// <summary>
        /// "AUTO" turns on auto baud and sets 19200 as the starting rate. Any other item must be
        /// numeric text, because Convert.ToInt32 throws on anything else and this handler does not
        /// catch it.
        /// </summary>
        private void cmbBaudrate_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selectedItem = (string)this.cmbBaudrate.SelectedItem;
            if (selectedItem == "AUTO")
            {
                Setup.autobaudrate = 1;
                Setup.baudrate = 19200;
            }
            else
            {
                Setup.autobaudrate = 0;
                Setup.baudrate = Convert.ToInt32(selectedItem);
            }
        }

        /// <summary>
        /// Maps the port selection to Setup.comport. A "COMn" entry gives n, and named entries give
        /// negative codes: -11 FreePilot, -20 TCP, -10 Bluetooth, -12 FGPS, -14 Bridge. Any
        /// exception is logged together with the selected text instead of being raised.
        /// </summary>
        private void cmbComport_SelectedIndexChanged(object sender, EventArgs e)
        {
            string str1 = "";
            try
            {
                str1 = this.cmbComport.SelectedItem.ToString();
                // -1 means the entry does not contain "COM" and is treated as a non-serial
                // connection.
                int num1 = str1.IndexOf("COM");
                this.grpSmartV1.Visible = false;
                this.lblHeight.Visible = false;
                this.btnGPSLevel.Visible = false;
                this.txtTiltHeight.Visible = false;
                this.lblTiltunit.Visible = false;
                this.lbltcpip.Visible = false;
                this.txtTcpipPort.Visible = false;
                this.txtTcpip.Visible = false;
                this.lblBluetooth.Visible = true;
                // The name checks are separate ifs, not else-ifs, run in the order FreePilot, TCP,
                // Bluetooth, FGPS, Bridge. An entry whose text contains two of these names ends
                // with the code of the later check; for example, TCP followed by Bluetooth leaves
                // -10.
                if (num1 == -1)
                {
                    if (str1.IndexOf("FreePilot") > -1)
                    {
                        Setup.comport = -11;
                        Setup.BTGPSAddressName = autosteer.BTAddressName;
                        Setup.BTGPSAddress = autosteer.BTAddress;
                    }
                    if (str1.IndexOf("TCP") > -1)
                    {
                        Setup.comport = -20;
                        this.lbltcpip.Visible = true;
                        this.txtTcpipPort.Visible = true;
                        this.txtTcpip.Visible = true;
                        this.txtTcpip.Text = Setup.GPStcpip;
                        this.txtTcpipPort.Text = Setup.GPStcpipPort.ToString();
                        this.lblBluetooth.Text = "";
                        this.lblBluetooth.Visible = false;
                    }
                    if (str1.IndexOf("Bluetooth") > -1)
                    {
                        // The Bluetooth picker opens only when switching to Bluetooth from another
                        // port, so selecting Bluetooth again keeps the current pairing. For this
                        // reason comport is set after the comparison.
                        if (Setup.comport != -10)
                            this.SelectBluetooth();
                        Setup.comport = -10;
                    }
                    if (str1.IndexOf("FGPS") > -1)
                        Setup.comport = -12;
                    if (str1.IndexOf("Bridge") > -1)
                    {
                        // The picker opens only if the port was not already Bridge and autosteer
                        // is not a Bridge device. When autosteer is a Bridge and switched on, the
                        // GPS address is copied from autosteer.
                        if (Setup.comport != -14 && Setup.AutosteerDevice.IndexOf("Bridge") == -1)
                            this.SelectBluetooth();
                        Setup.comport = -14;
                        if (this.cmbDevice.Items.Count > 0)
                            this.cmbDevice.SelectedIndex = 0;
                        if (Setup.AutosteerDevice.IndexOf("Bridge") > -1 && Setup.AutosteerONOFF == 1)
                        {
                            Setup.BTGPSAddressName = autosteer.BTAddressName;
                            Setup.BTGPSAddress = autosteer.BTAddress;
                        }
                    }
                    this.cmbBaudrate.Enabled = false;
                    this.label7.Enabled = false;
                    // A name shorter than 2 characters counts as not set. After the TCP branch
                    // this text goes to a label that has already been hidden.
                    if (Setup.BTGPSAddressName.Length < 2)
                    {
                        this.lblBluetooth.Text = "Must be SET!";
                    }
                    else
                    {
                        this.lblBluetooth.Text = Setup.BTGPSAddressName;
                        this.lblBluetooth.Tag = (object)Setup.BTGPSAddress.ToString();
                    }
                }
                else
                {
                    this.cmbBaudrate.Enabled = true;
                    this.label7.Enabled = true;
                    this.lblBluetooth.Text = "";
                    string s = "1";
                    if (num1 > -1)
                        s = this.cmbComport.SelectedItem.ToString().Substring(num1 + 3);
                    int num2 = Convert.ToInt16(Setup.onlynumeric(s));
                    // An open GPS port is closed only when it names a different COM port, so
                    // choosing the current port again leaves the connection up; this handler does
                    // not reopen the port.
                    if (this.pmainform.serialPortGPS != null && this.pmainform.serialPortGPS.IsOpen && "COM" + (object)num2 != this.pmainform.serialPortGPS.PortName)
                        this.pmainform.serialPortGPS.Close();
                    Setup.comport = num2;
                    // Choosing a serial port clears the stored Bluetooth address and name.
                    Setup.BTGPSAddress = 0L;
                    Setup.BTGPSAddressName = "";
                    this.lblBluetooth.Text = "";
                    this.lblBluetooth.Tag = (object)"";
                }
            }
            catch (Exception ex)
            {
                error.log(ex.ToString() + "\n selcom=" + str1 + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Both radio handlers fire on a switch, one of them for the button being unchecked. The
        /// Checked guard lets only the newly checked button write Setup.speed. km/h uses a
        /// localized string, while mi/h is written as a literal.
        /// </summary>
        private void radkmh_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.radkmh.Checked)
                return;
            Setup.speed = Setup.Getrmstring("kmh", "km/h");
        }

        private void radmh_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.radmh.Checked)
                return;
            Setup.speed = "mi/h";
        }

        /// <summary>
        /// Adds a field named, for example, "New field0", then "New field1", with area 0. It
        /// selects the new field and focuses the name box with its text selected, so typing
        /// replaces the default name.
        /// </summary>
        private void btnfadd_Click(object sender, EventArgs e)
        {
            fieldstruc fieldstruc = default(fieldstruc);
            fieldstruc.name = Setup.Getrmstring("NewField", "New field") + (object)this.fieldcounter;
            fieldstruc.area = 0.0;
            this.lstFields.Items.Add((object)fieldstruc);
            this.lstFields.SelectedIndex = this.lstFields.Items.Count - 1;
            ++this.fieldcounter;
            this.txtFieldname.Focus();
            this.txtFieldname.SelectAll();
        }

        /// <summary>
        /// Adds equipment with default values: a size of 40 for both equipsize and calcsize,
        /// spraying as the operation, booms in sequence, and Bluetooth address 0. It then selects
        /// the new item and focuses the name box.
        /// </summary>
        private void btnENew_Click(object sender, EventArgs e)
        {
            equipmentstruc equipmentstruc = default(equipmentstruc);
            equipmentstruc.name = Setup.Getrmstring("NewEquip", "40' New Equipment");
            equipmentstruc.equipsize = 40f;
            equipmentstruc.calcsize = 40f;
            equipmentstruc.operation = Setup.Getrmstring("SprayingOp", "Spraying");
            equipmentstruc.boomsinsequence = true;
            equipmentstruc.BTAddress = 0L;
            this.lstEquipment.Items.Add((object)equipmentstruc);
            this.lstEquipment.SelectedIndex = this.lstEquipment.Items.Count - 1;
            this.txtEquipname.Focus();
        }

        /// <summary>
        /// After a removal a selection remains where possible: the previous item, or the new first
        /// item when index 0 was removed. Removing index 0 of 3 selects the new index 0. The
        /// editors are disabled through equipenabled(false) only when the list becomes empty.
        /// </summary>
        private void btnERemove_Click(object sender, EventArgs e)
        {
            if (this.lstEquipment.SelectedIndex > -1)
            {
                int selectedIndex = this.lstEquipment.SelectedIndex;
                this.lstEquipment.Items.RemoveAt(this.lstEquipment.SelectedIndex);
                if (selectedIndex > 0)
                    this.lstEquipment.SelectedIndex = selectedIndex - 1;
                else if (this.lstEquipment.Items.Count == 0)
                    this.equipenabled(false);
                else
                    this.lstEquipment.SelectedIndex = selectedIndex;
            }
            else
                MessageBox.Show((IWin32Window)this, Setup.Getrmstring("RemoveError", "Please Select an item"), Setup.Getrmstring("RemoveError2", "Error on remove"));
        }

        /// <summary>
        /// Field removal keeps the selection in the same way as equipment removal, calling
        /// fieldenabled(false) when no fields remain.
        /// </summary>
        private void btnfRemove_Click(object sender, EventArgs e)
        {
            if (this.lstFields.SelectedIndex > -1)
            {
                int selectedIndex = this.lstFields.SelectedIndex;
                this.lstFields.Items.RemoveAt(this.lstFields.SelectedIndex);
                if (selectedIndex > 0)
                    this.lstFields.SelectedIndex = selectedIndex - 1;
                else if (this.lstFields.Items.Count == 0)
                    this.fieldenabled(false);
                else
                    this.lstFields.SelectedIndex = selectedIndex;
            }
            else
                MessageBox.Show((IWin32Window)this, Setup.Getrmstring("RemoveError", "Please Select an item"), Setup.Getrmstring("RemoveError2", "Error on remove"));
        }

        /// <summary>
        /// Applies a device choice. It hides every device-specific control, stores the name in
        /// Setup.device, then re-shows controls and sets the baud rate for the models it
        /// recognizes. Exact names are matched with CompareTo, while families are matched as
        /// substrings with IndexOf. Setup.maxGGA is 2 for the Novatel Smartantenna and 20 for every
        /// other device.
        /// </summary>
        private void cmbDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.grpSmartV1.Visible = false;
            this.txtTiltHeight.Visible = false;
            this.btnGPSLevel.Visible = false;
            this.lblTiltunit.Visible = false;
            this.lblHeight.Visible = false;
            this.lblUpdate.Visible = false;
            this.cmbUpdate.Visible = false;
            this.lblTiltCorrected.Visible = false;
            this.lblTiltUncorrected.Visible = false;
            this.lblTiltDiff.Visible = false;
            this.groupBox3.Visible = false;
            Setup.device = (string)this.cmbDevice.SelectedItem;
            if (Setup.device.CompareTo("Novatel Smartantenna") == 0)
            {
                Setup.baudrate = 19200;
                Setup.autobaudrate = 0;
                // The baud combo indices are fixed (4 with 19200, 5 with 38400, 6 with 57600), so
                // the combo's item order must keep these positions. Setting SelectedIndex to a new
                // value raises cmbBaudrate_SelectedIndexChanged, which sets Setup.baudrate again
                // from the item text.
                this.cmbBaudrate.SelectedIndex = 4;
                Setup.maxGGA = 2;
            }
            else
                Setup.maxGGA = 20;
            if (Setup.device.IndexOf("MTK GM-2") != -1)
            {
                this.grpSmartV1.Visible = true;
                this.grpSmartV1.Text = Setup.device;
                this.cmbV1DGPSmode.Items.Clear();
                this.cmbV1DGPSmode.Items.Add((object)"WAAS");
                this.cmbV1DGPSmode.Items.Add((object)"NONE");
            }
            if (Setup.device.IndexOf("G-RaysI/UBlox 4T") != -1)
            {
                Setup.baudrate = 57600;
                this.cmbBaudrate.SelectedIndex = 6;
                Setup.autobaudrate = 0;
                this.grpSmartV1.Visible = true;
                this.grpSmartV1.Text = Setup.device;
                this.cmbV1DGPSmode.Items.Clear();
                this.cmbV1DGPSmode.Items.Add((object)"WAAS");
                this.cmbV1DGPSmode.Items.Add((object)"EGNOS");
                this.cmbV1DGPSmode.Items.Add((object)"MASA");
                this.cmbV1DGPSmode.Items.Add((object)"NONE");
                this.lblUpdate.Visible = true;
                this.cmbUpdate.Visible = true;
                this.cmbUpdate.Items.Clear();
                this.cmbUpdate.Items.Add((object)"4Hz");
                this.cmbUpdate.Items.Add((object)"10Hz");
            }
            if (Setup.device.CompareTo("Novatel Smart-V1") == 0)
            {
                this.grpSmartV1.Visible = true;
                Setup.baudrate = 38400;
                this.cmbBaudrate.SelectedIndex = 5;
                Setup.autobaudrate = 0;
                this.grpSmartV1.Text = Setup.device;
                this.cmbV1DGPSmode.Items.Clear();
                this.cmbV1DGPSmode.Items.Add((object)"WAAS");
                this.cmbV1DGPSmode.Items.Add((object)"CDGPS East");
                this.cmbV1DGPSmode.Items.Add((object)"CDGPS East-Central");
                this.cmbV1DGPSmode.Items.Add((object)"CDGPS West-Central");
                this.cmbV1DGPSmode.Items.Add((object)"CDGPS West");
                this.cmbV1DGPSmode.Items.Add((object)"OmniStar");
            }
            // This family fills the DGPS mode list, but grpSmartV1 is shown only for variants
            // whose name contains "TILT", along with the tilt height controls.
            if (Setup.device.IndexOf("Novatel Smart-AG") != -1 || Setup.device.IndexOf("Novatel Ag-Star") > -1 || Setup.device.IndexOf("Novatel Smart-6") > -1)
            {
                this.grpSmartV1.Text = Setup.device;
                this.cmbV1DGPSmode.Items.Clear();
                this.cmbV1DGPSmode.Items.Add((object)"AUTO");
                this.cmbV1DGPSmode.Items.Add((object)"WAAS");
                this.cmbV1DGPSmode.Items.Add((object)"EGNOS");
                this.cmbV1DGPSmode.Items.Add((object)"MSAS");
                this.cmbV1DGPSmode.Items.Add((object)"ANY");
                this.cmbV1DGPSmode.Items.Add((object)"NONE");
                if (Setup.device.IndexOf("TILT") > -1)
                {
                    this.txtTiltHeight.Visible = true;
                    this.lblTiltunit.Visible = true;
                    this.lblHeight.Visible = true;
                    this.btnGPSLevel.Visible = true;
                    this.grpSmartV1.Visible = true;
                    this.grpSmartV1.Text = Setup.device;
                }
                // groupBox3 takes the device name only when the port is not Bluetooth. It stays
                // hidden because this handler hid it above.
                if (this.cmbComport.SelectedItem.ToString() != "Bluetooth")
                    this.groupBox3.Text = Setup.device;
            }
            // The stored mode index is reapplied if it fits the current list; otherwise the first
            // entry is chosen. Devices that do not rebuild the list keep the entries from the
            // previous device.
            if (Setup.SmartV1dgpsmode < this.cmbV1DGPSmode.Items.Count)
                this.cmbV1DGPSmode.SelectedIndex = Setup.SmartV1dgpsmode;
            else
                this.cmbV1DGPSmode.SelectedIndex = 0;
            // The update-rate index is restored in the same way. cmbUpdate is only refilled for
            // the UBlox 4T device.
            if (Setup.GPSUpdate < this.cmbUpdate.Items.Count)
                this.cmbUpdate.SelectedIndex = Setup.GPSUpdate;
            else
                this.cmbUpdate.SelectedIndex = 0;
            // These baud overrides run after the DGPS and update lists are filled, and each later
            // match sets the rate again.
            if (Setup.device.CompareTo("i.Trek M7") == 0 || Setup.device.CompareTo("WS5012") == 0)
            {
                Setup.baudrate = 38400;
                this.cmbBaudrate.SelectedIndex = 5;
                Setup.autobaudrate = 0;
            }
            // Garmin 18PC 5Hz is the last check; every other device returns here and keeps the
            // rate set above.
            if (Setup.device.CompareTo("Garmin 18PC 5Hz") != 0)
                return;
            Setup.baudrate = 19200;
            Setup.autobaudrate = 0;
            this.cmbBaudrate.SelectedIndex = 4;
        }

        private void tabGeneral_Click(object sender, EventArgs e)
        {
        }

        private void label10_Click(object sender, EventArgs e) => this.backdoor = "";

        private void label11_Click(object sender, EventArgs e) => this.backdoor = "S";

        private void label13_Click(object sender, EventArgs e)
        {
            this.backdoor += "ART";
            // Continues only when the collected text equals "START" and the key text begins with
            // 'D'. It then copies the trimmed names and the hardware id into AppLicense, calls
            // checkkey with true, and shows AppLicense.key in the key box.
            if (!this.backdoor.Equals("START") || this.txtkey.Text[0] != 'D')
                return;
            AppLicense.Lastname = this.txtLastname.Text.Trim();
            AppLicense.Firstname = this.txtFirstname.Text.Trim();
            AppLicense.hwid = this.lblhwid.Text.Trim();
            string license = this.txtkey.Text;
            AppLicense.checkkey("", true, license);
            this.txtkey.Text = AppLicense.key;
        }
    }
}
