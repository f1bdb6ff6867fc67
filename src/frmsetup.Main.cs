// The setup dialog's constructor, Load (fills the pages from Setup, equipment and the field list), captions and the handlers of its controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using InTheHand.Net.Bluetooth;
using InTheHand.Net.Sockets;
using InTheHand.Windows.Forms;
using DotNetPerls;

namespace ZALRERIX.GPS
{
    public partial class frmsetup : Form
    {
        // The implement and the field being edited, copies of the selected list entries.
        private equipmentstruc myequipstruc;
        private fieldstruc myfieldstruc;
        // The implement list handed to equipment.writeequipmenttofile on close.
        private ArrayList aequipment = new ArrayList();
        // How far the equipment fields move left while the boom-size panel is shown.
        private int Eoffset;
        // Section widths taken by poptempequip for the test windows.
        private float sizeboom1, sizeboom2, sizeboom3, sizeboom4, sizeboom5, sizeboom6, sizeboom7, sizeboom8, sizeboom9, sizeboom10;

        /// <summary>
        /// The dialog keeps the main window in pmainform, through which its handlers open and close
        /// the GPS output port, queue a Bluetooth connection and ask for a new layout with resize.
        /// </summary>
        public frmsetup(frmmain mainform)
        {
            InitializeComponent();

            // save main form
            pmainform = mainform;
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created parts such as the timers; they are disposed
            // only on an explicit dispose, before the base class releases the window itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The fixed lists come first, because selecting a port or a receiver model sets the baud
        /// rate list; the units come before the implement list, whose fields are shown in them.
        /// </summary>
        private void frmsetup_Load(object sender, EventArgs e)
        {
            try
            {
                fieldcounter = 1;
                backdoor = "";
                // The boom-size panel takes the place of the implement list.
                Eoffset = label2.Left - lstEquipment.Left;
                lstEquipment.DisplayMember = "name";
                lstFields.DisplayMember = "name";

                // Only the GPS and implement receiver lists start with AUTO at index 0; the output
                // and rate-box lists hold fixed rates only, so AUTO can never be chosen for them.
                cmbBaudrate.Items.AddRange(new object[] { "AUTO", "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
                cmbBaudrateEquip.Items.AddRange(new object[] { "AUTO", "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
                cmbBaudGPSOut.Items.AddRange(new object[] { "4800", "9600", "19200", "38400", "57600", "115200" });
                VRABaudrate.Items.AddRange(new object[] { "4800", "9600", "19200", "38400", "57600", "115200" });
                cmbProtocol.Items.AddRange(new object[] { "NMEA" });
                // One array fills both model lists, so the GPS and the implement receiver offer
                // the same models in the same order.
                string[] devices = new string[] { "Generic GPS", "Garmin 16A", "Garmin 18PC 5Hz", "G-RaysI/UBlox 4T", "i.Trek M7", "MTK GM-2", "Novatel Smartantenna", "Novatel Smart-V1", "Novatel Smart-AG", "Novatel Smart-AG+TILT", "Novatel Ag-Star", "Novatel Smart-6", "NV08C", "RTKLIB", "WS5012" };
                cmbDevice.Items.AddRange(devices);
                cmbDeviceEquip.Items.AddRange(devices);
                // The second entry depends on Setup.appname; index 0 is the translated choice for
                // no integration.
                cmbInterfaceWrite.Items.AddRange(new object[] { Setup.Getrmstring("nointeg", "no integration"), Setup.appname == "HeliGPS" ? "AUTO-CALII" : "OPTIMA-CONCEPT", "KIT 108", "KTA223BT" });
                cmbWeatherMount.Items.AddRange(new object[] { "0", "90", "180", "270" });
                ComboBox[] keys = new ComboBox[] { cmbKey1, cmbKey2, cmbKey3, cmbKey4, cmbKey5, cmbKey6, cmbKey7, cmbKey8, cmbKey9, cmbKey10 };
                int[] keyvalues = new int[] { Setup.Key1, Setup.Key2, Setup.Key3, Setup.Key4, Setup.Key5, Setup.Key6, Setup.Key7, Setup.Key8, Setup.Key9, Setup.Key10 };
                // Each Setup.KeyN is an index into the 24 entries added to its box, so Key3 = 6
                // selects "Shift+F5"; a stored value below 0 or above 23 leaves that box with no
                // selection.
                for (int i = 0; i < keys.Length; i++)
                {
                    keys[i].Items.AddRange(new object[] { "-", "A", "B", "C", "F2", "F3", "Shift+F5", "F7", "F11", "K", "N", "Q", "R", "T", "W", "X", "Space", "2D/3D", "Zoom in", "Zoom out", "Nudge L", "Nudge R", "Next AB", "Autosteer" });
                    if (keyvalues[i] >= 0 && keyvalues[i] < keys[i].Items.Count)
                        keys[i].SelectedIndex = keyvalues[i];
                }

                // The receiver model reads the selected port, so the ports come first.
                PopulateCOMports();
                // Setup.device is matched by its text, so a model name that is not in the list
                // leaves the box as it was.
                SelectItem(cmbDevice, Setup.device);
                LoadLanguageSelection();
                UpdateUI();
                LoadInterfaceSelection();

                // With autobaudrate 1 the stored baudrate is ignored and AUTO is shown; for the
                // implement receiver a baudrateEquip of 0 plays that part, e.g. 0 shows AUTO and
                // 9600 shows "9600".
                if (Setup.autobaudrate == 1)
                    SelectItem(cmbBaudrate, "AUTO");
                else
                    SelectItem(cmbBaudrate, Setup.baudrate.ToString());
                SelectItem(cmbBaudrateEquip, Setup.baudrateEquip == 0 ? "AUTO" : Setup.baudrateEquip.ToString());
                SelectItem(cmbDeviceEquip, Setup.deviceEquip);
                // The output rate is not among the stored settings, so it starts at 4800 each
                // time; chkGPSOut_CheckedChanged reads whatever is selected when the output is
                // switched on.
                SelectItem(cmbBaudGPSOut, "4800");
                // protocol is an index and the list holds only index 0, so any other stored value
                // leaves the box empty.
                if (Setup.protocol >= 0 && Setup.protocol < cmbProtocol.Items.Count)
                    cmbProtocol.SelectedIndex = Setup.protocol;
                chkImplement.Checked = Setup.UseImplementGPS == 1;
                // Setting Checked to the value it already has raises no CheckedChanged, so the
                // handler is run directly to bring the dependent controls in line with the stored
                // choice.
                chkImplement_CheckedChanged(this, EventArgs.Empty);
                if (Setup.GPStcpip.Length > 0)
                    txtTcpip.Text = Setup.GPStcpip;
                // A port of 0 or less leaves the box with its designer text.
                if (Setup.GPStcpipPort > 0)
                    txtTcpipPort.Text = Setup.GPStcpipPort.ToString();
                // The (hidden) output switch is left off here: switching it on opens the port.
                grpGPSOut.Enabled = Setup.GPSOut == 1;

                // General
                txtLogs.Text = Setup.logspath;
                txtShapefiledir.Text = Setup.shapepath;
                txtRecordsDir.Text = Setup.recordspath;
                // Any speed other than "mi/h" or "knots" shows km/h, and any area other than
                // "acre" shows hectares.
                if (Setup.speed == "mi/h")
                    radmh.Checked = true;
                else if (Setup.speed == "knots")
                    radknots.Checked = true;
                else
                    radkmh.Checked = true;
                if (Setup.area == "acre")
                    rdAcre.Checked = true;
                else
                    rdHectare.Checked = true;
                // squares 2 checks square yards and 1 square metres; any other value checks
                // neither button here.
                if (Setup.squares == 2)
                    radSqYard.Checked = true;
                else if (Setup.squares == 1)
                    radSqmeter.Checked = true;
                // unitpref 1 is metres; any other value, 0 included, checks feet.
                if (Setup.unitpref == 1)
                    radmeter.Checked = true;
                else
                    radfeet.Checked = true;
                chkAcres.Checked = Setup.calcacres == 1;
                // Run directly for the same reason as chkImplement_CheckedChanged above: an
                // unchanged Checked raises no event.
                chkAcres_CheckedChanged(this, EventArgs.Empty);
                // acrecount2 3, or any value above 5, matches no case, so none of the counter
                // buttons is checked.
                switch (Setup.acrecount2)
                {
                    case 0: radCt1Tot.Checked = true; break;
                    case 1: radCt1Ct2Tot.Checked = true; break;
                    case 2: radCt1Ct2.Checked = true; break;
                    case 4: radCT1Man1.Checked = true; break;
                    case 5: radCT1CT2Man.Checked = true; break;
                }
                chkResetCounters.Checked = Setup.resetcounters == 1;
                chkAutoConnect.Checked = Setup.autoconnect == 1;
                chkautostart.Checked = Setup.autostart == 1;
                chkSwitchequipment.Checked = Setup.switchequipment == 1;
                chkEquipdropdown.Checked = Setup.equipdrop == 1;
                chkMetadata.Checked = Setup.promptmetadata == 1;
                chkBackup.Checked = Setup.Backupprompt == 1;
                chkDeletePoint.Checked = Setup.deletemarkedpoint == 1;
                chkNoteON.Checked = Setup.CreateNoteON == 1;
                chkSound.Checked = Setup.soundON == 1;
                chkCompletion.Checked = Setup.completion == 1;
                if (Setup.yieldunit == 1)
                    radbuh.Checked = true;
                else
                    radtonneh.Checked = true;

                // Display
                chkCGuide.Checked = Setup.autoCDline == 1;
                // coverageDisplay is a bit set: bit 0 (value 1) ticks chkCoverageT and bit 1
                // (value 2) ticks chkCoverageAvg, so 3 ticks both and 2 only the average.
                chkCoverageT.Checked = (Setup.coverageDisplay & 0x1) > 0;
                chkCoverageAvg.Checked = (Setup.coverageDisplay & 0x2) > 0;
                chkAvgSpeed.Checked = Setup.speeddisplay == 2;
                // 1 puts the bar on top and 0 at the bottom; any other value, such as -1, selects
                // the disabled option.
                if (Setup.navbaralignment == 1)
                    rdnavTop.Checked = true;
                else if (Setup.navbaralignment == 0)
                    rdNavBottom.Checked = true;
                else
                    radNavDisabled.Checked = true;
                // headingbaralignment -1 means no heading bar; chkHeadingBar_CheckedChanged writes
                // -1 when unticked and raises a negative value to 0 when ticked.
                chkHeadingBar.Checked = Setup.headingbaralignment > -1;
                // The font setting is twice the list index, so 4 selects entry 2; integer division
                // makes 5 select entry 2 as well.
                if (Setup.font >= 0 && Setup.font / 2 < cmbFont.Items.Count)
                    cmbFont.SelectedIndex = Setup.font / 2;
                // SpeedOnMain 0 means off and n means list entry n - 1, the inverse of
                // cmbSpeedFont_SelectedIndexChanged, which stores index + 1; e.g. 3 selects index
                // 2 and ticks the box. A value beyond the list keeps the box ticked with no size
                // selected.
                int speedonmain = Setup.SpeedOnMain;
                if (speedonmain > 0 && speedonmain <= cmbSpeedFont.Items.Count)
                    cmbSpeedFont.SelectedIndex = speedonmain - 1;
                chkSpeedOnMain.Checked = speedonmain > 0;
                cmbSpeedFont.Enabled = chkSpeedOnMain.Checked;
                txtGuidelinethickness.Text = Setup.ABlinewidth.ToString();
                txtArrowPixel.Text = Setup.arrowsizeinpixel.ToString();
                chkDisplayYield.Checked = Setup.YieldOnMain > 0;
                numYield.Enabled = chkDisplayYield.Checked;
                chkButtonsOnLeft.Checked = Setup.ButtonsOnLeft == 1;
                // The vehicle is taken from the list only once it is filled.
                cmbvehicle.Tag = "";
                SelectItem(cmbvehicle, Setup.vehicle);
                cmbvehicle.Tag = "Done";

                // Touch screen
                txttouchpercent.Text = Setup.touchwidthinpercent.ToString();
                chkTouchscreen.Checked = Setup.touchscreen == 1;
                chktouchStart.Checked = Setup.touchStart == 1;
                chkTouchW.Checked = Setup.touchW == 1;
                chkTouchE.Checked = Setup.touchE == 1;
                chktouchF2.Checked = Setup.touchF2 == 1;
                chktouchF3.Checked = Setup.touchF3 == 1;
                chktouchF4.Checked = Setup.touchF4 == 1;
                chktouchF5.Checked = Setup.touchF5 == 1;
                chktouchF6.Checked = Setup.touchF6 == 1;
                chktouchF7.Checked = Setup.touchF7 == 1;
                chkTouchF8.Checked = Setup.touchF8 == 1;
                chkTouchF9.Checked = Setup.touchF9 == 1;
                chkTouchF10.Checked = Setup.touchF10 == 1;
                chkTouchF11.Checked = Setup.touchF11 == 1;
                chkTouchQ.Checked = Setup.touchQ == 1;
                chkTouchR.Checked = Setup.touchR == 1;
                chkTouchK.Checked = Setup.touchK == 1;
                chktouchIn.Checked = Setup.touchZoomIn == 1;
                chktouchOut.Checked = Setup.touchZoomOut == 1;
                chk2columns.Checked = Setup.touch2columns == 1;
                chktouchspace.Checked = Setup.touchspace == 1;
                chktouchC.Checked = Setup.touchC == 1;
                chktouchShiftF5.Checked = Setup.touchShiftF5 == 1;
                chktouchNextABLine.Checked = Setup.touchNextABLine == 1;
                chktouchPrevABLine.Checked = Setup.touchPrevABLine == 1;
                chktouchMaxScreen.Checked = Setup.touchMaxScreen == 1;
                chkTouchAB45.Checked = Setup.touchAB45 == 1;
                chkTouchAB135.Checked = Setup.touchAB135 == 1;
                chktouch2D3D.Checked = Setup.touch2D3D == 1;
                chktouchAutosteer.Checked = Setup.touchAutosteer == 1;
                chktouchN.Checked = Setup.touchN == 1;
                chktouchNextAB.Checked = Setup.touchNextAB == 1;
                chktouchNudgeL.Checked = Setup.touchNudgeL == 1;
                chktouchT.Checked = Setup.touchT == 1;
                chktouchX.Checked = Setup.touchX == 1;
                // touchB 2 marks the variant with the line name: touchA 1 with touchB 2 ticks only
                // chktouchAName, touchA 1 with any other touchB ticks only chktouchA, and touchA 0
                // ticks neither.
                bool touchB2 = Setup.touchB == 2;
                chktouchA.Checked = Setup.touchA > 0 && !touchB2;
                chktouchAName.Checked = Setup.touchA > 0 && touchB2;

                // Keyboard, range finder
                chkEnableKeyboard.Checked = Setup.EnableKeyboard == 1;
                chkRavenKeyboardIndependant.Checked = Setup.RavenKeyboardIndependant == 1;
                // LogEK45 is a bool setting, unlike the 0/1 integers around it.
                chkLogEK45.Checked = Setup.LogEK45;
                chkRFEnabled.Checked = Setup.RFenabled == 1;

                // Weather
                if (Setup.WeatherRecordinterval >= numWeatherrecordInterval.Minimum && Setup.WeatherRecordinterval <= numWeatherrecordInterval.Maximum)
                    numWeatherrecordInterval.Value = Setup.WeatherRecordinterval;
                int weatherinterval = Setup.Weatherinterval;
                chkReadWeatherAuto.Checked = weatherinterval > 0;
                if (weatherinterval >= numWeatherInterval.Minimum && weatherinterval <= numWeatherInterval.Maximum)
                    numWeatherInterval.Value = weatherinterval;
                // Ticking chkReadWeatherAuto above can run chkReadWeatherAuto_CheckedChanged,
                // which writes the box's earlier value or 0 into Setup.Weatherinterval; the value
                // read first is put back. Example: stored 30, the tick writes the designer value
                // of the box, and this line restores 30.
                Setup.Weatherinterval = weatherinterval;
                // The stored direction is an index into the four mount angles, so 2 selects "180".
                if (Setup.WeatherStationMountDirection >= 0 && Setup.WeatherStationMountDirection < cmbWeatherMount.Items.Count)
                    cmbWeatherMount.SelectedIndex = Setup.WeatherStationMountDirection;
                // Any unit other than "metric" shows imperial.
                if (Setup.Weatherunit == "metric")
                    radWmetric.Checked = true;
                else
                    radWimperial.Checked = true;
                chkWeather.Checked = Setup.Weatherrecording == 1;
                chkDisplayTemperature.Checked = Setup.DisplayTemperature == 1;
                chkDisplayWind.Checked = Setup.DisplayWind == 1;
                if (Setup.WeatherRecordingAuto == 1)
                    radRecAuto.Checked = true;
                else
                    radRecManual.Checked = true;
                // The station model decides the recording mode of some stations, so it comes after.
                SelectItem(cmbWeatherstation, Setup.Weatherstationmodel);
                chkLogWeatherdata.Checked = Setup.LogWeather > 0;

                // Volumes
                chkDrawSpraytank.Checked = Setup.DrawSprayTank == 1;

                // Advanced: network
                txtNetworkfolder.Text = Setup.netpath;
                txtNetworkID.Text = Setup.NetworkID;
                txtGoogleUpdate.Text = Setup.GoogleUpdate.ToString();
                txtNetInterval.Text = network.CheckNetworkFilesInterval.ToString();
                chkAlwaysNetCheck.Checked = network.bCheckNetworkFiles == 1;
                chkCreateNetfiles.Checked = network.createnetfiles == 1;
                // Chained assignment: the network group is shown and enabled together, and only
                // when Setup.Network is 1.
                grpNetwork.Visible = grpNetwork.Enabled = Setup.Network == 1;

                // Out1: autosteer
                SelectItem(cmbAutosteerDevice, Setup.AutosteerDevice);
                chkAutosteerONOFF.Checked = Setup.AutosteerONOFF == 1;
                chkAutosteerLog.Checked = Setup.LogAutosteer > 0;
                chkAOutputNMEARMC.Checked = autosteer.AOutputNMEARMC == 1;
                chkAOutputDistSpeed.Checked = autosteer.AOutputDistSpeed == 1;
                chkAOutputTargetLL.Checked = autosteer.AOutputTargetLL == 1;
                chkAOutputLeftRight.Checked = autosteer.AOutputLeftRight == 1;
                txtSteerAxle.Text = autosteer.Steeraxle.ToString();
                txtMaxAngle.Text = autosteer.MaxAngle.ToString();
                txtZeroOffset.Text = autosteer.ZeroOffset.ToString();
                // A BTAddress of 0 means no steering device has been chosen; otherwise the label
                // shows its name and its Tag keeps the address as text.
                if (autosteer.BTAddress != 0)
                {
                    lblBTAutosteeraddress.Text = autosteer.BTAddressName;
                    lblBTAutosteeraddress.Tag = autosteer.BTAddress.ToString();
                }
                // FPPosition is a zero-based index into imageList2 while the caption counts from
                // 1, so 0 shows the first picture as "Position 1"; a value outside the image list
                // leaves both unchanged.
                if (autosteer.FPPosition >= 0 && autosteer.FPPosition < imageList2.Images.Count)
                {
                    picBoxPosition.Image = imageList2.Images[autosteer.FPPosition];
                    lblPosition.Text = "Position " + (autosteer.FPPosition + 1).ToString();
                }
                lblAutoSteerVersion.Text = autosteer.version;
                // Only with autosteer on does the timer run, calling timerAutoTest_Tick once a
                // second.
                if (Setup.autosteer == 1)
                {
                    timerAutoTest.Interval = 1000;
                    timerAutoTest.Enabled = true;
                }

                setentries();

                // The implement list of the main window, with the one in use selected; selecting
                // fills the fields.
                for (int i = 0; i < Draw2D.DrawEquipment.Count; i++)
                {
                    // The list holds the objects of Draw2D.DrawEquipment themselves, shown by
                    // their name through DisplayMember.
                    lstEquipment.Items.Add(Draw2D.DrawEquipment[i]);
                }
                if (lstEquipment.Items.Count > 0)
                {
                    int sel = 0;
                    // The loop does not stop at a match, so with two implements of the same name
                    // the later one is selected; with no match the first one is.
                    for (int i = 0; i < lstEquipment.Items.Count; i++)
                    {
                        if (((equipmentstruc)lstEquipment.Items[i]).name == equipment.selequip.name)
                            sel = i;
                    }
                    lstEquipment.SelectedIndex = sel;
                }
                else
                {
                    equipenabled(false);
                }

                // Fields are shown in equipment.allfields order and the first one is selected;
                // with none, fieldenabled(false) is called instead.
                for (int i = 0; i < equipment.allfields.Count; i++)
                {
                    lstFields.Items.Add(equipment.allfields[i]);
                }
                if (lstFields.Items.Count > 0)
                    lstFields.SelectedIndex = 0;
                else
                    fieldenabled(false);
                resize();
            }
            catch (Exception ex)
            {
                // A failure anywhere in Load is logged and the rest of the filling is skipped, so
                // later pages keep their designer values while the dialog still opens.
                error.log(ex.ToString() + "\n" + ex.StackTrace);
            }
        }

        // Selects the entry whose text is text; nothing is selected when there is none.
        private void SelectItem(ComboBox cmb, string text)
        {
            // Matching is exact and case-sensitive on each entry's ToString, and the first match
            // wins. With no match SelectedIndex is left untouched, so an earlier selection stays
            // rather than being cleared.
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                if (cmb.Items[i].ToString() == text)
                {
                    cmb.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Sets the captions of the pages and buttons in the chosen language.
        /// </summary>
        private void UpdateUI()
        {
            // Each caption is looked up through Setup.Getrmstring by its key, with English text as
            // the second argument; the window title gets a leading space.
            Text = " " + Setup.Getrmstring("Setup", "Setup");
            tabGeneral.Text = Setup.Getrmstring("General", "General");
            tabEquipment.Text = Setup.Getrmstring("Equipment", "Equipment");
            tabFields.Text = Setup.Getrmstring("Fields", "Fields");
            tabDisplay.Text = Setup.Getrmstring("Display", "Display");
            tabTouchscreen.Text = Setup.Getrmstring("Touchscreen", "Touchscreen");
            tabKeyboard.Text = Setup.Getrmstring("Keyboard", "Keyboard");
            tabWeather.Text = Setup.Getrmstring("Weather", "Weather");
            tabVolumes.Text = Setup.Getrmstring("Volumes", "Volumes");
            tabSpecial.Text = Setup.Getrmstring("Advanced", "Advanced");
            tabLicense.Text = Setup.Getrmstring("Register", "Register");
            btnclose.Text = Setup.Getrmstring("OK", "OK");
            btnApply.Text = Setup.Getrmstring("Apply", "Apply");
            btnSave.Text = Setup.Getrmstring("Save", "Save");
            btnFSave.Text = Setup.Getrmstring("Save", "Save");
            btnENew.Text = Setup.Getrmstring("New", "New");
            btnfadd.Text = Setup.Getrmstring("New", "New");
            btnERemove.Text = Setup.Getrmstring("Remove", "Remove");
            btnfRemove.Text = Setup.Getrmstring("Remove", "Remove");
            btnSort.Text = Setup.Getrmstring("Sort", "Sort");
        }

        /// <summary>
        /// Picks the Bluetooth receiver of the GPS link. Without a Bluetooth radio only an error is
        /// shown.
        /// </summary>
        private void SelectBluetooth()
        {
            // BluetoothRadio.IsSupported is false when no Bluetooth radio is present; the error
            // box below then appears and the stored address is not touched.
            if (BluetoothRadio.IsSupported)
            {
                var device = new SelectBluetoothDeviceDialog();
                // A cancelled picker changes nothing; on OK the address is kept as a 64-bit number
                // in Setup and as text in the label's Tag.
                if (device.ShowDialog() == DialogResult.OK)
                {
                    BluetoothDeviceInfo deviceInfo = device.SelectedDevice;
                    Setup.BTGPSAddress = deviceInfo.DeviceAddress.ToInt64();
                    Setup.BTGPSAddressName = deviceInfo.DeviceName;
                    lblBluetooth.Text = deviceInfo.DeviceName;
                    lblBluetooth.Tag = Setup.BTGPSAddress.ToString();
                }
            }
            else
            {
                BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("Error", "Error") + " Bluetooth", "Bluetooth not supported! Missing hardware!", "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Error);
            }
        }

        #region Register
        /// <summary>
        /// Checks and stores the typed licence key with the names and hardware ID; only a key that
        /// checkkey accepts locks the page.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // The names and hardware ID go into AppLicense before checkkey is called, and they
            // stay set even when the key is refused.
            AppLicense.Lastname = txtLastname.Text.Trim();
            AppLicense.Firstname = txtFirstname.Text.Trim();
            AppLicense.hwid = lblhwid.Text.Trim();
            // Only a result of 1 counts as accepted; the fields and the button are then disabled,
            // so the key cannot be applied again while the dialog is open.
            if (AppLicense.checkkey("", true, txtkey.Text.Trim()) == 1)
            {
                txtLastname.Enabled = false;
                txtFirstname.Enabled = false;
                txtkey.Enabled = false;
                btnApply.Enabled = false;
                label26.Text = "";
            }
            else
            {
                // On any other result the user is told to send the hardware ID when asking for a
                // key.
                MessageBox.Show(this, Setup.Getrmstring("Pleaseemail", "Please e-mail Hardware ID to support@fieldnav.example when requesting a license key!"), Setup.Getrmstring("Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region GPS
        private void btnUseBluetooth_Click(object sender, EventArgs e)
        {
            // Example: with "Bluetooth" at index 3 and COM1 selected, the first click selects
            // index 3; a second click, or a click when the list holds no such entry, opens the
            // device picker.
            int i = cmbComport.Items.IndexOf("Bluetooth");
            if (i < 0 || cmbComport.SelectedIndex == i)
                SelectBluetooth();
            else
                cmbComport.SelectedIndex = i;
        }

        /// <summary>
        /// Shows the tilt-corrected position next to the uncorrected RMC position of a TILT
        /// receiver and their distance, so the receiver can be levelled.
        /// </summary>
        private void btnGPSLevel_Click(object sender, EventArgs e)
        {
            lblTiltCorrected.Visible = true;
            lblTiltUncorrected.Visible = true;
            lblTiltDiff.Visible = true;
            // Both positions are shown with seven decimals; the distance between the corrected and
            // the RMC position is shown in metres with two decimals.
            lblTiltCorrected.Text = JHGPS.pvt_latitude.ToString("0.0000000") + ", " + JHGPS.pvt_longitude.ToString("0.0000000");
            lblTiltUncorrected.Text = JHGPS.pvt_RMClatitude.ToString("0.0000000") + ", " + JHGPS.pvt_RMClongitude.ToString("0.0000000");
            double diff = JHGPS.distance(JHGPS.pvt_latitude, JHGPS.pvt_longitude, JHGPS.pvt_RMClatitude, JHGPS.pvt_RMClongitude);
            lblTiltDiff.Text = diff.ToString("0.00") + " m";
        }

        private void cmbUpdate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // GPSUpdate stores the list index, not the text of the entry.
            Setup.GPSUpdate = cmbUpdate.SelectedIndex;
        }

        /// <summary>
        /// Switching the output on opens its port with the chosen baud rate; switching it off
        /// closes the port.
        /// </summary>
        private void chkGPSOut_CheckedChanged(object sender, EventArgs e)
        {
            grpGPSOut.Enabled = chkGPSOut.Checked;
            // The port is opened only when a port number above 0 was chosen and a rate is
            // selected; otherwise GPSOut is still set to 1 and the port stays closed until the
            // output is switched again.
            if (chkGPSOut.Checked)
            {
                Setup.GPSOut = 1;
                // The selected rate text, e.g. "4800", is converted to the number passed to
                // setupportGPSOut.
                if (Setup.GPSOutcomport > 0 && cmbBaudGPSOut.SelectedItem != null)
                    pmainform.setupportGPSOut("GPS Out", Setup.GPSOutcomport, Convert.ToInt32(cmbBaudGPSOut.SelectedItem.ToString()), "Setup", false);
            }
            else
            {
                Setup.GPSOut = 0;
                // Closing is skipped when the port was never created or is already closed.
                if (pmainform.serialPortGPSOut != null && pmainform.serialPortGPSOut.IsOpen)
                    pmainform.serialPortGPSOut.Close();
            }
        }

        private void cmbCOMGPSOut_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The port number is the text after "COM": "COM12" gives "12", and an entry without
            // "COM" falls back to "1". The text then goes through Setup.onlynumeric before
            // Convert.ToInt16, which throws on text that is not a number.
            string selcom = cmbCOMGPSOut.SelectedItem.ToString();
            int y = selcom.IndexOf("COM");
            string text = "1";
            if (y > -1)
                text = selcom.Substring(y + 3);
            Setup.GPSOutcomport = Convert.ToInt16(Setup.onlynumeric(text));
        }

        // The baud rate and rate of the GPS output are read when the output is switched on.
        private void cmbBaudGPSOut_SelectedIndexChanged(object sender, EventArgs e) { }
        private void numGPSOutFreq_ValueChanged(object sender, EventArgs e) { }
        #endregion

        #region Equipment
        // Section colour: kept in the implement and shown as the box's text colour.
        private void nColorB1_ValueChanged(object sender, EventArgs e) { myequipstruc.colboom1 = SetColor(nColorB1); }
        private void nColorB2_ValueChanged(object sender, EventArgs e) { myequipstruc.colboom2 = SetColor(nColorB2); }
        private void nColorB3_ValueChanged(object sender, EventArgs e) { myequipstruc.colboom3 = SetColor(nColorB3); }
        private void nColorB4_ValueChanged(object sender, EventArgs e) { myequipstruc.colboom4 = SetColor(nColorB4); }
        private void nColorB5_ValueChanged(object sender, EventArgs e) { myequipstruc.colboom5 = SetColor(nColorB5); }
        private void nColorB6_ValueChanged(object sender, EventArgs e) { myequipstruc.colboom6 = SetColor(nColorB6); }
        private void nColorB7_ValueChanged(object sender, EventArgs e) { myequipstruc.colboom7 = SetColor(nColorB7); }
        private void nColorB8_ValueChanged(object sender, EventArgs e) { myequipstruc.colboom8 = SetColor(nColorB8); }
        private void nColorB9_ValueChanged(object sender, EventArgs e) { myequipstruc.colboom9 = SetColor(nColorB9); }
        private void nColorB10_ValueChanged(object sender, EventArgs e) { myequipstruc.colboom10 = SetColor(nColorB10); }

        private byte SetColor(NumericUpDown n)
        {
            // Convert.ToByte throws below 0 or above 255; the byte is a colour number that
            // Draw2D.getColorbyNo turns into the box's text colour, so the box previews the
            // section colour.
            byte colour = Convert.ToByte(n.Value);
            n.ForeColor = Draw2D.getColorbyNo(colour);
            return colour;
        }

        /// <summary>
        /// Picks the Bluetooth device of the implement's controller; saveequipfields takes it from
        /// the label.
        /// </summary>
        private void btnBTSelect_Click(object sender, EventArgs e)
        {
            // Unlike SelectBluetooth, nothing goes into Setup here: the implement's device lives
            // only in the label until the implement is saved.
            if (BluetoothRadio.IsSupported)
            {
                var device = new SelectBluetoothDeviceDialog();
                if (device.ShowDialog() == DialogResult.OK)
                {
                    BluetoothDeviceInfo deviceInfo = device.SelectedDevice;
                    lblBTAddress.Text = deviceInfo.DeviceName;
                    lblBTAddress.Tag = deviceInfo.DeviceAddress.ToInt64().ToString();
                    lblBTAddress.Visible = true;
                }
            }
            else
            {
                BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("Error", "Error") + " Bluetooth", "Bluetooth not supported! Missing hardware!", "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Error);
            }
        }

        // The rate box is reached through a serial port or through the EK45 link.
        private void radAutoCallSerial_CheckedChanged(object sender, EventArgs e)
        {
            // The serial choice enables the port box, its label and button2; the other choice
            // disables them and hides the button.
            VRAport.Enabled = radAutoCallSerial.Checked;
            label40.Enabled = radAutoCallSerial.Checked;
            button2.Visible = radAutoCallSerial.Checked;
        }

        private void tabEquipment_Click(object sender, EventArgs e) { }
        private void lblBTAddress_Click(object sender, EventArgs e) { }
        private void lblNoBooms_Click(object sender, EventArgs e) { }
        #endregion

        #region Display
        private void chkSpeedOnMain_CheckedChanged(object sender, EventArgs e)
        {
            cmbSpeedFont.Enabled = chkSpeedOnMain.Checked;
            // Unticking clears the size, which runs cmbSpeedFont_SelectedIndexChanged and stores
            // SpeedOnMain 0; ticking with no size picks the first one, stored as 1.
            if (!chkSpeedOnMain.Checked)
                cmbSpeedFont.SelectedIndex = -1;
            else if (cmbSpeedFont.SelectedIndex < 0 && cmbSpeedFont.Items.Count > 0)
                cmbSpeedFont.SelectedIndex = 0;
        }

        private void cmbSpeedFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 gives 0 (off) and index 0 gives 1.
            Setup.SpeedOnMain = cmbSpeedFont.SelectedIndex + 1;
        }

        private void rdnavTop_CheckedChanged(object sender, EventArgs e)
        {
            // The handler also runs when the button is unticked, so the main window lays out again
            // on either change; only a tick writes 1.
            if (rdnavTop.Checked)
                Setup.navbaralignment = 1;
            pmainform.resize();
        }

        private void chkHeadingBar_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkHeadingBar.Checked)
                Setup.headingbaralignment = -1;
            else if (Setup.headingbaralignment < 0)
                Setup.headingbaralignment = 0;
            pmainform.resize();
        }

        private void radknots_CheckedChanged(object sender, EventArgs e)
        {
            if (radknots.Checked)
                Setup.speed = "knots";
        }

        private void txtGuidelinethickness_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtGuidelinethickness.Text.Length > 0)
                    Setup.ABlinewidth = (float)Convert.ToDouble(Setup.checkforonedot(txtGuidelinethickness.Text));
            }
            catch (Exception ex)
            {
                error.log("txtGuidelinethickness " + ex.Message);
            }
        }

        private void txtTurnguide_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits, control keys such as Backspace, and both '.' and ',' pass; marking any other
            // key handled keeps it out of the box.
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != ',')
            {
                e.Handled = true;
            }
        }

        // Nothing in the program reads these display choices; the nudge is taken by saveentries.
        private void chkDisplayGPSQuality_CheckedChanged(object sender, EventArgs e) { }
        private void chkGuideONOFF_CheckedChanged(object sender, EventArgs e) { }
        private void chkGuidepath_CheckedChanged(object sender, EventArgs e) { }
        private void chkTravelpath_CheckedChanged(object sender, EventArgs e) { }
        private void chkTravelDirection_CheckedChanged(object sender, EventArgs e) { }
        private void txtTravelDirDist_TextChanged(object sender, EventArgs e) { }
        private void chkReverseNav_CheckedChanged(object sender, EventArgs e) { }
        private void cmbVehiclePos_SelectedIndexChanged(object sender, EventArgs e) { }
        private void txtNudge_TextChanged(object sender, EventArgs e) { }
        private void lblTurnguideunit_Click(object sender, EventArgs e) { }
        #endregion

        #region Touchscreen
        /// <summary>
        /// Each touch flag is stored as 1 when its box is ticked and 0 when not.
        /// </summary>
        private void chkTouchK_CheckedChanged(object sender, EventArgs e) { Setup.touchK = chkTouchK.Checked ? 1 : 0; }
        private void chktouch2D3D_CheckedChanged(object sender, EventArgs e) { Setup.touch2D3D = chktouch2D3D.Checked ? 1 : 0; }
        private void chktouchAutosteer_CheckedChanged(object sender, EventArgs e) { Setup.touchAutosteer = chktouchAutosteer.Checked ? 1 : 0; }
        private void chktouchF4_CheckedChanged(object sender, EventArgs e) { Setup.touchF4 = chktouchF4.Checked ? 1 : 0; }
        private void chktouchN_CheckedChanged(object sender, EventArgs e) { Setup.touchN = chktouchN.Checked ? 1 : 0; }
        private void chktouchNextAB_CheckedChanged(object sender, EventArgs e) { Setup.touchNextAB = chktouchNextAB.Checked ? 1 : 0; }
        private void chktouchT_CheckedChanged(object sender, EventArgs e) { Setup.touchT = chktouchT.Checked ? 1 : 0; }
        private void chktouchX_CheckedChanged(object sender, EventArgs e) { Setup.touchX = chktouchX.Checked ? 1 : 0; }

        // One box shows both nudge buttons.
        private void chktouchNudgeL_CheckedChanged(object sender, EventArgs e)
        {
            // Both buttons follow the one box, 1 when ticked and 0 when not.
            Setup.touchNudgeL = chktouchNudgeL.Checked ? 1 : 0;
            Setup.touchNudgeR = Setup.touchNudgeL;
        }

        // Buttons A and B with the line name (B image 2); it excludes the plain A/B option.
        private void chktouchAName_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking sets touchA 1 and touchB 2 and unticks the plain option. Unticking clears
            // both only when the plain option is not ticked, so that option keeps its own values.
            if (chktouchAName.Checked)
            {
                chktouchA.Checked = false;
                Setup.touchA = 1;
                Setup.touchB = 2;
            }
            else if (!chktouchA.Checked)
            {
                Setup.touchA = 0;
                Setup.touchB = 0;
            }
        }
        #endregion

        #region Keyboard
        private void chkRavenKeyboardIndependant_CheckedChanged(object sender, EventArgs e)
        {
            Setup.RavenKeyboardIndependant = chkRavenKeyboardIndependant.Checked ? 1 : 0;
        }

        private void chkLogEK45_CheckedChanged(object sender, EventArgs e)
        {
            // Turning logging on resets LogEK45msg to 0; turning it off leaves that value as it
            // is.
            Setup.LogEK45 = chkLogEK45.Checked;
            if (chkLogEK45.Checked)
                Setup.LogEK45msg = 0;
        }

        // The port lists are read again, so a keypad plugged in now can be chosen.
        private void btnFind_Click(object sender, EventArgs e)
        {
            PopulateCOMports();
        }
        #endregion

        #region Out1 (autosteer)
        private void chkAutosteerONOFF_CheckedChanged(object sender, EventArgs e)
        {
            Setup.AutosteerONOFF = chkAutosteerONOFF.Checked ? 1 : 0;
        }

        private void chkAutosteerLog_CheckedChanged(object sender, EventArgs e)
        {
            // Any non-zero value counts as on, since Load ticks the box for LogAutosteer > 0.
            if (chkAutosteerLog.Checked) Setup.LogAutosteer = 60000; else Setup.LogAutosteer = 0;
        }

        private void cmbAutosteerDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The config label is hidden for every choice; only a device name containing the text
            // checked below brings up the extra view through the method it calls.
            Setup.AutosteerDevice = cmbAutosteerDevice.SelectedItem.ToString();
            lblFreePilotConfig.Visible = false;
            if (Setup.AutosteerDevice.IndexOf("FreePilot BT") > -1)
                SetFreePilotBTview();
        }

        /// <summary>
        /// These four output flags live in autosteer, not in Setup, as 1 or 0.
        /// </summary>
        private void chkAOutputNMEARMC_CheckedChanged(object sender, EventArgs e) { autosteer.AOutputNMEARMC = chkAOutputNMEARMC.Checked ? 1 : 0; }
        private void chkAOutputDistSpeed_CheckedChanged(object sender, EventArgs e) { autosteer.AOutputDistSpeed = chkAOutputDistSpeed.Checked ? 1 : 0; }
        private void chkAOutputTargetLL_CheckedChanged(object sender, EventArgs e) { autosteer.AOutputTargetLL = chkAOutputTargetLL.Checked ? 1 : 0; }
        private void chkAOutputLeftRight_CheckedChanged(object sender, EventArgs e) { autosteer.AOutputLeftRight = chkAOutputLeftRight.Checked ? 1 : 0; }

        private void btnAutoTest_Click(object sender, EventArgs e)
        {
            // The test window is modal and gets the main window, not this dialog.
            frmAutoTesting f = new frmAutoTesting(pmainform);
            f.ShowDialog(this);
        }

        // Shows what the steering unit reports while the page is open.
        private void timerAutoTest_Tick(object sender, EventArgs e)
        {
            // Reads the received byte count and the version from autosteer on each tick.
            lblBytesReceived.Text = autosteer.BytesReceived.ToString();
            lblAutoSteerVersion.Text = autosteer.version;
        }

        private void tabAutosteer_Click(object sender, EventArgs e) { }
        #endregion

        #region Weather
        // Reading is automatic while the interval is above 0.
        private void chkReadWeatherAuto_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking stores 0, which turns automatic reading off; ticking stores the current
            // box value.
            numWeatherInterval.Enabled = chkReadWeatherAuto.Checked;
            if (chkReadWeatherAuto.Checked)
                Setup.Weatherinterval = (int)numWeatherInterval.Value;
            else
                Setup.Weatherinterval = 0;
        }

        private void chkLogWeatherdata_CheckedChanged(object sender, EventArgs e)
        {
            // Stored as 1 or 0; Load ticks the box for any value above 0.
            Setup.LogWeather = chkLogWeatherdata.Checked ? 1 : 0;
        }

        // Connects the weather station's Bluetooth link through the link picker.
        private void btnWBluetooth_Click(object sender, EventArgs e)
        {
            // The picker receives the weather link alone, with its current connection state; only
            // when the weather link is confirmed with OK is a connection queued on the main
            // window, with 5000 passed along.
            Dictionary<int, bool> links = new Dictionary<int, bool>();
            links.Add((int)btType.Weather, BTS.WeatherIsConnected());
            frmBluetooth f = new frmBluetooth(links);
            if (f.ShowDialog(this) == DialogResult.OK && f._whatBT == (int)btType.Weather)
                pmainform.QueueConnection(btType.Weather, 5000);
        }
        #endregion

        #region Volumes
        private void radVolTime_CheckedChanged(object sender, EventArgs e)
        {
            // Time-based volumes are shown per minute; distance-based ones per acre or hectare,
            // following Setup.area.
            if (radVolTime.Checked)
                lblVolunit.Text = Setup.Getrmstring("min", "min");
        }

        private void radVolDist_CheckedChanged(object sender, EventArgs e)
        {
            if (radVolDist.Checked)
                lblVolunit.Text = Setup.area == "acre" ? Setup.Getrmstring("ac", "ac") : Setup.Getrmstring("ha", "ha");
        }

        private void chkDrawSpraytank_CheckedChanged(object sender, EventArgs e)
        {
            Setup.DrawSprayTank = chkDrawSpraytank.Checked ? 1 : 0;
        }

        private void txtVolume_TextChanged(object sender, EventArgs e) { }
        private void grpVolCal_Enter(object sender, EventArgs e) { }
        #endregion

        #region Advanced (network)
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The browser opens at the folder in the text box, and only OK replaces it.
            folderBrowserDialog1.SelectedPath = txtNetworkfolder.Text;
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
                txtNetworkfolder.Text = folderBrowserDialog1.SelectedPath;
        }

        private void chkAlwaysNetCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Stored in network as 1 or 0.
            network.bCheckNetworkFiles = chkAlwaysNetCheck.Checked ? 1 : 0;
        }

        private void chkCreateNetfiles_CheckedChanged(object sender, EventArgs e)
        {
            network.createnetfiles = chkCreateNetfiles.Checked ? 1 : 0;
        }

        private void txtNetInterval_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // An empty box keeps the current interval; non-numeric text throws, is logged and
                // also leaves the interval unchanged.
                if (txtNetInterval.Text.Length > 0)
                    network.CheckNetworkFilesInterval = Convert.ToInt32(txtNetInterval.Text);
            }
            catch (Exception ex)
            {
                error.log("txtNetInterval " + ex.Message);
            }
        }

        // The folder and ID are taken by update on close.
        private void txtNetworkfolder_TextChanged(object sender, EventArgs e) { }
        private void txtNetworkID_TextChanged(object sender, EventArgs e) { }
        #endregion

        private void tabLicense_Click(object sender, EventArgs e) { }
    }
}
