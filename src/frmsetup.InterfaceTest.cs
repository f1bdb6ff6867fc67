/*
 * Setup-form handlers for the equipment interface, variable-rate output, display options and
 * key-reset controls: they read the form's controls, write the chosen values into static Setup
 * fields or into equipment.tempequip, and open test dialogs. poptempequip is the shared step that
 * builds equipment.tempequip from the current control state, and both test buttons call it first
 * so that frmTest sees the settings shown on screen before they are saved. Several handlers change
 * other controls' Value, Checked, Maximum or Parent, which raises those controls' own handlers, so
 * the boom-count and wired-main handlers trigger each other. COM port numbers are found the same
 * way throughout: find the text after "COM" in the selected list item, pass it through
 * Setup.onlynumeric, then convert it to a number.
 */
using System;
using System.IO.Ports;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ZALRERIX.GPS
{
    public partial class frmsetup : System.Windows.Forms.Form
    {

        /// <summary>
        /// Lists serial ports reported for "USB" without those whose text contains "Bluetooth",
        /// reports zero, one or several matches in a dialog, logs every port name the system knows,
        /// and then refills the COM port lists through PopulateCOMports.
        /// </summary>
        private void btnFindUSB_Click(object sender, EventArgs e)
        {
            try
            {
                // The empty list is replaced at once by the result of getserialports, so only that
                // result is used.
                ArrayList alBT = new ArrayList();
                alBT = DevInfo.DeviceInfo.getserialports("USB");

                // Remove any Bluetooth devices...
                for (int i = 0; i < alBT.Count; i++)
                {
                    string strPort = alBT[i].ToString();
                    if (strPort.IndexOf("Bluetooth") > -1)
                    {
                        // After RemoveAt the following items shift down one index, so i is stepped
                        // back to check the item now at i; with ["BT1 Bluetooth", "BT2 Bluetooth",
                        // "COM5"], skipping this step would test "COM5" next and leave "BT2
                        // Bluetooth" in the list.
                        alBT.RemoveAt(i);
                        i--;
                    }
                }
                // The count after filtering picks the dialog: 0 gives an error, 1 shows the single
                // port, and more than 1 lists them one per line.
                if (alBT.Count == 0)
                {
                    // No USB ports found...
                    error.log("btnFindUSB No USB converter ports found!");
                    DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("Error", "Error"), Setup.Getrmstring("FindUSBErr", "Found no USB-RS232 converter! If the USB-RS232 is connected, you may need to re-install the driver!"), "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Error);
                }

                else if (alBT.Count == 1)
                {
                    error.log("btnFindUSB " + Setup.Getrmstring("FindUSB2", "Found a USB port ") + alBT[0].ToString());
                    DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("FindUSB2", "Found a USB port "), alBT[0].ToString(), "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Information);
                }

                else
                {
                    // Found more than one device....
                    string strMessage = "";
                    for (int i = 0; i < alBT.Count; i++)
                    {
                        strMessage += alBT[i].ToString() + "\r\n";
                    }
                    error.log("btnFindUSB " + strMessage);
                    DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("FindUSB1", "Found more than one port! "), strMessage, "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Information);
                }
                // Builds a text with a leading separator, so ports COM1 and COM3 are logged as ",
                // COM1, COM3".
                string SerialPortName = "";
                string[] r = SerialPort.GetPortNames();
                for (int i = 0; i < r.Length; i++)
                {
                    SerialPortName = SerialPortName + ", " + r[i];
                }
                error.log("btnFindUSB SerialPort.GetPortNames() " + SerialPortName);
                // Runs on every path that does not throw, so the port lists are refilled even when
                // no USB converter was found.
                PopulateCOMports();
            }
            catch (Exception et)
            {
                error.log("btnFindUSB() " + et.Message + et.StackTrace);
            }
        }

        /// <summary>
        /// Ties the boom controls to the boom count: zero booms disables the boom-size and
        /// in-sequence controls, and any other count enables them. For every device number except 3
        /// it also turns the wired-main controls on when there are no booms and off when there are
        /// booms.
        /// </summary>
        private void numBooms_ValueChanged(object sender, EventArgs e)
        {
            int dev = getInterfaceDeviceNumber(cmbInterface.SelectedItem.ToString());
            if (numBooms.Value == 0)
            {
                btnBoomsizes.Enabled = false;
                chkBoomsInSequence.Enabled = false;
                // Setting chkWiredMain.Checked here raises chkWiredMain_CheckedChanged, which can
                // change numBooms.Maximum and Value and so run this handler again.
                if (dev != 3)
                {
                    chkWiredMain.Enabled = true;
                    chkmain12V.Enabled = true;
                    chkWiredMain.Checked = true;
                }
            }
            else
            {
                btnBoomsizes.Enabled = true;
                chkBoomsInSequence.Enabled = true;
                if (dev != 3)
                {
                    chkWiredMain.Enabled = false;
                    chkmain12V.Enabled = false;
                    chkWiredMain.Checked = false;
                }
            }
        }

        private void numBoom_ValueChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Shows, hides and limits the boom-count control for the selected device while the
        /// wired-main box changes. When checked, devices 1, 7, 8, 9, 10, 11 and 22 get zero booms
        /// with the boom controls hidden, and device 5 keeps up to 10 booms. When unchecked, the
        /// boom controls are shown and the maximum is set for each device.
        /// </summary>
        private void chkWiredMain_CheckedChanged(object sender, EventArgs e)
        {
            int dev = getInterfaceDeviceNumber(cmbInterface.SelectedItem.ToString());
            if (chkWiredMain.Checked)
            {
                chkmain12V.Enabled = true;
                // Setting numBooms.Value to 0 raises numBooms_ValueChanged only if the value was
                // not already 0.
                if (dev == 1 || dev == 7 || dev == 8 || dev == 9 || dev == 10 || dev == 11 || dev == 22)
                {
                    numBooms.Value = 0;
                    numBooms.Visible = false;
                    lblNoBooms.Visible = false;
                    btnBoomsizes.Enabled = false;
                    chkBoomsInSequence.Enabled = false;
                    chkBoom12V.Visible = false;
                }
                if (dev == 5)
                {
                    numBooms.Maximum = 10;
                    numBooms.Visible = true;
                    lblNoBooms.Visible = true;
                    chkBoom12V.Visible = true;
                }
            }
            else
            {
                numBooms.Visible = true;
                lblNoBooms.Visible = true;
                chkBoom12V.Visible = true;
                chkmain12V.Enabled = false;
                // A NumericUpDown clamps its Value when Maximum drops below it, so 5 booms on
                // device 1 become 3, and that change raises numBooms_ValueChanged. Device numbers
                // not listed here keep their current maximum.
                if (dev == 1) { numBooms.Maximum = 3; }
                if (dev == 7) { numBooms.Maximum = 4; }
                if (dev == 22) { numBooms.Maximum = 2; }
                if (dev == 5) { numBooms.Maximum = 10; }
            }
        }

        /// <summary>
        /// Switches log creation on or off for one of two classes, chosen by the exact group
        /// caption; every caption other than the first value goes to the second class. Turning
        /// logging on also resets that class's LogStatements counter to 0, and turning it off
        /// leaves the counter as it is.
        /// </summary>
        private void chkCreateRavenlog_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCreateRavenlog.Checked)
            {
                if (grpRaven.Text == "Raven")
                {
                    Raven.LogStatements = 0;
                    Raven.CreateLog = true;
                }
                else
                {
                    MicroTrak.LogStatements = 0;
                    MicroTrak.CreateLog = true;
                }
            }
            else
            {
                if (grpRaven.Text == "Raven")
                {
                    Raven.CreateLog = false;
                }
                else
                {
                    MicroTrak.CreateLog = false;
                }
            }
        }

        private void radTravelUp_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Setup.coverageDisplay holds two display flags: bit 0 for this box and bit 1 for
        /// chkCoverageAvg.
        /// </summary>
        private void chkCoverageT_CheckedChanged(object sender, EventArgs e)
        {
            //Bit 0
            if (chkCoverageT.Checked)
            {
                Setup.coverageDisplay = Setup.coverageDisplay | 0x1;
            }
            else
            {
                // Masking with 0x2 clears bit 0 and keeps bit 1, so 3 becomes 2 and 1 becomes 0.
                Setup.coverageDisplay = Setup.coverageDisplay & 0x2;
            }
        }

        private void chkCoverageAvg_CheckedChanged(object sender, EventArgs e)
        {
            //Bit 1
            if (chkCoverageAvg.Checked)
            {
                Setup.coverageDisplay = Setup.coverageDisplay | 0x2;
            }
            else
            {
                // Masking with 0x1 clears bit 1 and keeps bit 0, so 3 becomes 1 and 2 becomes 0.
                Setup.coverageDisplay = Setup.coverageDisplay & 0x1;
            }
        }

        private void chkAvgSpeed_CheckedChanged(object sender, EventArgs e)
        {
            // The speed display is stored as 2 for average and 1 otherwise, not as 1 or 0 like the
            // other flags.
            if (chkAvgSpeed.Checked) Setup.speeddisplay = 2; else Setup.speeddisplay = 1;
        }

        private void chkSound_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSound.Checked) Setup.soundON = 1; else Setup.soundON = 0;
        }

        private void chkCompletion_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCompletion.Checked) Setup.completion = 1; else Setup.completion = 0;
        }
        /// <summary>
        /// Fills equipment.tempequip from the form: it starts from myequipstruc and then overwrites
        /// name, sizes, offsets, interface device, boom sizes, the variable-rate output port and
        /// the Bluetooth addresses. Sizes and offsets are kept in feet, with the inline offset also
        /// in metres. If any conversion throws, the exception is logged, fields set before it keep
        /// their new values, and later fields keep what came from myequipstruc.
        /// </summary>
        private void poptempequip()
        {
            try
            {
                // Fields that are not overwritten below, such as the boom sizes when there are no
                // booms, keep the values from myequipstruc.
                equipment.tempequip = myequipstruc;
                // Guidance
                equipment.tempequip.name = txtEquipname.Text;
                equipment.tempequip.operation = txtOperation.Text;
                equipment.tempequip.deviceWrite = cmbInterfaceWrite.SelectedIndex;
                if ((chkBoomONOFF.Checked) || (chkBoomONOFFRaven.Checked))
                {
                    equipment.tempequip.boomONOFFdisplay = 1;
                }
                else equipment.tempequip.boomONOFFdisplay = 0;
                // In feet mode the text is stored as it is; in the other mode it is read as metres
                // and divided by 0.3048 to get feet.
                if (radfeet.Checked)
                {
                    if (txtEquipsize.TextLength > 0) equipment.tempequip.equipsize = (float)System.Convert.ToDouble(txtEquipsize.Text);
                    if (txtGEquipSize.TextLength > 0) equipment.tempequip.calcsize = (float)System.Convert.ToDouble(txtGEquipSize.Text);
                    if (txtEquipoffset.TextLength > 0)
                    {
                        equipment.tempequip.offsetinline = System.Convert.ToDouble(txtEquipoffset.Text);
                        // Feet to metres: an inline offset of 10 ft gives 3.048 m.
                        equipment.tempequip.offsetinlineinmeter = equipment.tempequip.offsetinline * 0.3048;
                    }
                    else
                    {
                        equipment.tempequip.offsetinline = 0;
                        equipment.tempequip.offsetinlineinmeter = 0;
                    }
                    if (txtOffsetSite.TextLength > 0) equipment.tempequip.offsetsite = System.Convert.ToDouble(txtOffsetSite.Text);
                    else equipment.tempequip.offsetsite = 0;
                }
                else
                {
                    if (txtEquipsize.TextLength > 0)
                    {
                        equipment.tempequip.equipsizeinmeter = System.Convert.ToDouble(txtEquipsize.Text);
                        // Metres to feet: a width of 6 m gives 6 / 0.3048 ≈ 19.69 ft, stored as a
                        // float.
                        equipment.tempequip.equipsize = (float)(equipment.tempequip.equipsizeinmeter / 0.3048);
                    }
                    // In metric mode a blank field sets calcsize to 0; in feet mode a blank field
                    // leaves calcsize as it came from myequipstruc.
                    if (txtGEquipSize.TextLength > 0) equipment.tempequip.calcsize = (float)(System.Convert.ToDouble(txtGEquipSize.Text) / 0.3048);
                    else equipment.tempequip.calcsize = 0;
                    if (txtEquipoffset.TextLength > 0)
                    {
                        // The metre value is converted to feet and then back to metres, so 1.5 m
                        // gives offsetinline ≈ 4.92 ft and offsetinlineinmeter 1.5 m.
                        equipment.tempequip.offsetinline = System.Convert.ToDouble(txtEquipoffset.Text) / 0.3048;
                        equipment.tempequip.offsetinlineinmeter = equipment.tempequip.offsetinline * 0.3048;
                    }
                    else
                    {
                        equipment.tempequip.offsetinline = 0;
                        equipment.tempequip.offsetinlineinmeter = 0;
                    }
                    if (txtOffsetSite.TextLength > 0) equipment.tempequip.offsetsite = System.Convert.ToDouble(txtOffsetSite.Text) / 0.3048;
                    else equipment.tempequip.offsetsite = 0;
                }
                // Interface
                if (chkWiredMain.Checked) equipment.tempequip.wiredmain = 1; else equipment.tempequip.wiredmain = 0;
                if (chkBoom12V.Checked) equipment.tempequip.boomonat12Volt = 1; else equipment.tempequip.boomonat12Volt = 0;
                if (chkmain12V.Checked) equipment.tempequip.mainonat12Volt = 1; else equipment.tempequip.mainonat12Volt = 0;
                // The device number comes from the selected interface text, so cmbInterface must
                // have a selected item.
                int devicenumber = getInterfaceDeviceNumber(cmbInterface.SelectedItem.ToString());
                equipment.tempequip.device = devicenumber;
                // Boom sizes are copied only when the count is above zero; all ten size fields are
                // copied whatever the count is.
                equipment.tempequip.nobooms = (short)numBooms.Value;
                if (equipment.tempequip.nobooms > 0)
                {
                    equipment.tempequip.boom1 = sizeboom1;
                    equipment.tempequip.boom2 = sizeboom2;
                    equipment.tempequip.boom3 = sizeboom3;
                    equipment.tempequip.boom4 = sizeboom4;
                    equipment.tempequip.boom5 = sizeboom5;
                    equipment.tempequip.boom6 = sizeboom6;
                    equipment.tempequip.boom7 = sizeboom7;
                    equipment.tempequip.boom8 = sizeboom8;
                    equipment.tempequip.boom9 = sizeboom9;
                    equipment.tempequip.boom10 = sizeboom10;
                }
                // VARIABLE RATE
                equipment.tempequip.deviceWrite = cmbInterfaceWrite.SelectedIndex;
                if (chkIO.Checked) equipment.tempequip.checkio = 1;
                else equipment.tempequip.checkio = 0;

                // Output type 2 uses a serial port; with "USB Serial (COM7)" the text after "COM"
                // is "7)", which is cleaned by Setup.onlynumeric and converted. When no port is
                // chosen, comportWrite is set to 0.
                if (equipment.tempequip.deviceWrite == 2)
                {
                    if (VRAport.SelectedIndex > -1)
                    {
                        string strPort = VRAport.SelectedItem.ToString();
                        int index1 = strPort.IndexOf("COM");
                        string strcomport = "1";
                        if (index1 > -1) strcomport = strPort.Substring(index1 + 3);
                        strcomport = Setup.onlynumeric(strcomport);
                        equipment.tempequip.comportWrite = System.Convert.ToInt16(strcomport);
                        equipment.tempequip.baudrate = 9600;
                        equipment.tempequip.baudrateWrite = 9600;
                    }
                    else
                    {
                        // VRA port not specified!!
                        equipment.tempequip.comportWrite = 0;
                    }
                }
                // Output type 3 uses Bluetooth, so the write COM port is set to 0, and the address
                // is taken only when the label has more than 3 characters.
                if (equipment.tempequip.deviceWrite == 3)
                {
                    equipment.tempequip.comportWrite = 0;
                    equipment.tempequip.baudrate = 9600;
                    equipment.tempequip.baudrateWrite = 9600;
                    if (lblBTWrite.Text.Length > 3)
                    {
                        if (lblBTWrite.Text.IndexOf("BT") > -1)
                        {
                            // Both the tag and the label text lose their first three characters,
                            // so the address digits and the name must come after a three-character
                            // prefix; a non-numeric remainder throws and is logged below.
                            equipment.tempequip.BTAddressWrite = System.Convert.ToInt64(lblBTWrite.Tag.ToString().Substring(3));
                            equipment.tempequip.BTAddressWriteName = lblBTWrite.Text.Substring(3);
                        }
                        else
                        {
                            equipment.tempequip.BTAddressWrite = 0L;
                            equipment.tempequip.BTAddressWriteName = "";
                        }
                    }
                }
                // Device 16 marks its COM port with -10 instead of a port number.
                if (equipment.tempequip.device == 16)
                {
                    equipment.tempequip.comport = -10;
                }
                // For devices 15, 21 and 22, choosing the second output option marks the write
                // port with -10.
                if ((equipment.tempequip.device == 15) || (equipment.tempequip.device == 21)  || (equipment.tempequip.device == 22))
                {
                    if (radAutoCalEK45.Checked)
                    {
                        //AutoCalEK45!
                        equipment.tempequip.comportWrite = -10;
                    }
                }
                // Device 1 on the shared internal port stores port 0 and sets
                // interfaceboxsameport; btnTest_Click sets these fields again after this call.
                if (equipment.tempequip.device == 1)
                {
                    if (chkIntCom.Checked)
                    {
                        equipment.tempequip.comport = 0;
                        equipment.tempequip.interfaceboxsameport = true;
                    }
                }
                // A Bluetooth label of more than 3 characters counts as a chosen device, and its
                // Tag holds the address as a number.
                if (lblBTAddress.Text.Length > 3)
                {
                    if (lblBTAddress.Text.Length > 0)
                    {
                        equipment.tempequip.BTAddress = System.Convert.ToInt64(lblBTAddress.Tag);
                        equipment.tempequip.BTAddressName = lblBTAddress.Text;
                    }
                    else
                    {
                        equipment.tempequip.BTAddress = 0L;
                        equipment.selequip.BTAddress = 0L;
                    }
                }
                else
                {
                    // With no device chosen, both the temporary and the selected equipment lose
                    // their address, and any live equipment Bluetooth link is cancelled so it does
                    // not stay connected to a device that was removed.
                    equipment.tempequip.BTAddress = 0L;
                    equipment.selequip.BTAddress = 0L;
                    if (BTS.EquipmentIsConnected())
                    {
                        // Already connected to
                        // Try to disconnect
                        BTS.EquipmentBT.Cancel();
                    }
                }
            }
            catch (Exception et)
            {
                error.log("poptempequip() " + et.Message + et.StackTrace);
            }
        }

        /// <summary>
        /// Builds tempequip, prepares the connection the chosen device needs, and then shows
        /// frmTest in mode 0. The port values set here replace the ones written by poptempequip.
        /// Only a failure to open the USB-IO device stops the test form; a missing COM port shows a
        /// message and the form opens anyway.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the cancel flag before any new Bluetooth connection is queued below.
                equipment.BTCancel = false;
                poptempequip();
                bool btnEnable = true;
                DialogResult dr;
                // Devices 3, 8, 9, 10 and 11 use the USB-IO device.
                if (equipment.tempequip.device == 3 || equipment.tempequip.device == 8 || equipment.tempequip.device == 9 || equipment.tempequip.device == 10 || equipment.tempequip.device == 11)
                {
                    // While the device is flagged as temporarily disabled, the user is asked to
                    // re-enable it first; either Yes or OK clears the flag before the open.
                    if (Setup.tempDisableDelcom == 1)
                    {
                        dr = DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("USBInterface", "USBInterface"), Setup.Getrmstring("USBDisabled1", "Re-enable USB-IO device?"), Setup.Getrmstring("USBDisabled", "Device disabled!"), "", Setup.Getrmstring("Yes", "Yes"), Setup.Getrmstring("No", "No"), MessageBoxIcon.Question);
                        if (dr == DialogResult.Yes || dr == DialogResult.OK)
                        {
                            Setup.tempDisableDelcom = 0;
                        }
                    }
                    if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug("  equipment.OpenDelcom(true, true);");
                    equipment.OpenDelcom(true, true);
                    // A handle of 0 after the open means the device was not found, so the test
                    // form is not shown.
                    if (equipment.hDelcomUSB == 0)
                    {
                        btnEnable = false;
                        dr = DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("USBInterface", "USBInterface"), Setup.Getrmstring("USBNotfound", "Device not found!"), Setup.Getrmstring("USBNotfound1", "Your equipment is using this device."), "", "", Setup.Getrmstring("OK", "Ok"), MessageBoxIcon.Error);
                    }
                }
                if (equipment.tempequip.device == 1)
                {
                    if (cmbIntPort.SelectedItem != null)
                    {
                        // The port list is used only when the shared internal port is not checked;
                        // otherwise port 0 with the same-port flag is kept.
                        if (!chkIntCom.Checked && cmbIntPort.SelectedIndex > -1)
                        {
                            // New port
                            string strPort = cmbIntPort.SelectedItem.ToString();
                            int index1 = strPort.IndexOf("COM");
                            string strcomport = "1";
                            if (index1 > -1) strcomport = strPort.Substring(index1 + 3);
                            strcomport = Setup.onlynumeric(strcomport);
                            equipment.tempequip.comport = System.Convert.ToInt16(strcomport);
                            equipment.tempequip.baudrate = 9600;
                            equipment.tempequip.interfaceboxsameport = false;
                        }
                        else
                        {
                            equipment.tempequip.comport = 0;
                            equipment.tempequip.interfaceboxsameport = true;
                        }
                    }
                }
                // Devices 7 and 22 always use a separate interface port at 9600 baud, except that
                // device 22 uses 460800.
                if (equipment.tempequip.device == 7 || equipment.tempequip.device == 22)
                {
                    if (cmbIntPort.SelectedItem != null)
                    {
                        string strPort = cmbIntPort.SelectedItem.ToString();
                        int index1 = strPort.IndexOf("COM");
                        string strcomport = "1";
                        if (index1 > -1) strcomport = strPort.Substring(index1 + 3);
                        strcomport = Setup.onlynumeric(strcomport);
                        equipment.tempequip.comport = System.Convert.ToInt16(strcomport);
                        equipment.tempequip.baudrate = 9600;
                        if (equipment.tempequip.device == 22) equipment.tempequip.baudrate = 460800;
                        equipment.tempequip.interfaceboxsameport = false;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("COM-port not selected!");
                    }
                }
                // Devices 15 to 18 connect over Bluetooth; a connection is queued when no
                // equipment link exists or when the existing link reports Disconnected.
                if (equipment.tempequip.device == 17 || equipment.tempequip.device == 18 || equipment.tempequip.device == 15 || equipment.tempequip.device == 16)
                {
                    // Bluetooth device
                    int btNameLeft;
                    if (BTS.EquipmentBT == null)
                    {
                        btNameLeft = this.Left - pmainform.Left + this.Width;
                        pmainform.QueueConnection(btType.Equipment, 5000);
                    }
                    else
                    {
                        if (BTS.EquipmentBT._BTStatus == btStatus.Disconnected)
                        {
                            btNameLeft = this.Left - pmainform.Left + this.Width;
                            pmainform.QueueConnection(btType.Equipment, 5000);
                        }
                    }
                }
                if (btnEnable)
                {
                    // The test form is modal, so this handler returns only after the test form is
                    // closed.
                    frmTest tstform = new frmTest(pmainform, 0);
                    tstform.ShowDialog(this);
                }
            }
            catch (Exception et)
            {
                error.log("btnTest " + et.Message + et.StackTrace);
            }
        }

        private void chkSwitchequipment_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSwitchequipment.Checked) Setup.switchequipment = 1; else Setup.switchequipment = 0;
        }

        private void chkEquipdropdown_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEquipdropdown.Checked) Setup.equipdrop = 1; else Setup.equipdrop = 0;
        }
        /// <summary>
        /// Opens the variable-rate output port from the selected list item at 9600 baud; the
        /// protocol name passed depends on Setup.appname.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (VRAport != null && VRAport.SelectedItem != null)
            {
                string strPort = VRAport.SelectedItem.ToString();
                int index1 = strPort.IndexOf("COM");
                string strcomport = "1";
                if (index1 > -1) strcomport = strPort.Substring(index1 + 3);
                strcomport = Setup.onlynumeric(strcomport);
                int comport = System.Convert.ToInt16(strcomport);
                int serport3 = 0;
                if (Setup.appname == "HeliGPS")
                {
                    serport3 = pmainform.setupportSEND1("AUTO-CALII", comport, 9600,"Setup");
                }
                else
                {
                    serport3 = pmainform.setupportSEND1("OPTIMA", comport, 9600,"Setup");
                }
                if (serport3 == 0)
                {
                }
            }
            else System.Windows.Forms.MessageBox.Show(this, "No serial ports defined!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void VRAport_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strPort = VRAport.SelectedItem.ToString();
            int index1 = strPort.IndexOf("COM");
            string strcomport = "1";
            if (index1 > -1) strcomport = strPort.Substring(index1 + 3);
            strcomport = Setup.onlynumeric(strcomport);
        }

        private void VRABaudrate_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strBaudrate = (string)VRABaudrate.SelectedItem;
        }

        /// <summary>
        /// Builds tempequip and opens frmTest with a mode number taken from the group caption: 1,
        /// 2, 3 or 4, or 0 when no caption matches. Unlike btnTest_Click this handler has no
        /// exception handling.
        /// </summary>
        private void btnTestRaven_Click(object sender, EventArgs e)
        {
            equipment.BTCancel = false;
            poptempequip();
            int btNameLeft = 0;
            // Devices 19 and 20 queue an equipment Bluetooth connection before the test starts.
            if (equipment.tempequip.device == 19 || equipment.tempequip.device == 20)
            {
                btNameLeft = this.Left - pmainform.Left + this.Width;
                pmainform.QueueConnection(btType.Equipment, 5000);
            }
            int guide = 0;
            // Two captions share mode 1; the empty if block has no effect.
            if (grpRaven.Text == "Raven" || grpRaven.Text == "Raven-Bluetooth")
            {
                if (Raven.booms > 0) { }
                guide = 1;
            }
            if (grpRaven.Text.IndexOf("MicroTrak") > -1)
            {
                MicroTrak.booms = (short)numBooms.Value;
                guide = 2;
            }
            // Modes 3 and 4 override the values poptempequip just wrote: both set zero booms, and
            // they set wiredmain to 1 and 0 respectively.
            if (grpRaven.Text == "LH5000")
            {
                equipment.tempequip.wiredmain = 1;
                // LH5000
                guide = 3;
                equipment.tempequip.nobooms = 0;
            }
            if (grpRaven.Text == "EC-Surveyor")
            {
                equipment.tempequip.wiredmain = 0;
                // ECSurveyor
                guide = 4;
                equipment.tempequip.nobooms = 0;
            }
            frmTest tstform = new frmTest(pmainform, guide);
            tstform.ShowDialog(this);
        }

        private void chkChangeColor_CheckedChanged(object sender, EventArgs e)
        {
            if (chkChangeColor.Checked)
            {
                numChange.Enabled = true;
            }
            else
            {
                numChange.Enabled = false;
            }
        }

        /// <summary>
        /// Yield unit 1 goes with this button and 2 with radtonneh; the other button is set by code
        /// so that exactly one of them is checked.
        /// </summary>
        private void radbuh_CheckedChanged(object sender, EventArgs e)
        {
            if (radbuh.Checked)
            {
                radtonneh.Checked = false;
                Setup.yieldunit = 1;
            }
            else
            {
                radtonneh.Checked = true;
                Setup.yieldunit = 2;
            }
        }

        /// <summary>
        /// Shows the variable-rate controls for the chosen output type. Every optional control is
        /// hidden first, so each selection starts from the same state and shows only what it needs.
        /// Output types other than 0 are set up only when Setup.autoboom is 1 or for one value of
        /// Setup.appname; otherwise a not-enabled label is shown for any index above 0.
        /// </summary>
        private void cmbInterfaceWrite_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            grpVRA.Visible = false;
            lblNOTEnabled.Visible = false;
            chkIO.Visible = false;
            btnKitTest.Visible = false;
            button2.Visible = false;
            label46.Visible = false;
            label64.Visible = false;
            txtLatency.Visible = false;
            if (Setup.autoboom == 1 || Setup.appname == "HeliGPS")
            {
                lblNOTEnabled.Visible = false;
                switch (cmbInterfaceWrite.SelectedIndex)
                {
                    // Index 0 means no output, so every control hidden above stays hidden.
                    case 0:
                        break;
                    // Index 1 uses a serial port with up to 10 booms; its caption and its visible
                    // options depend on Setup.appname.
                    case 1:
                        // AUTO-CAL II
                        if (Setup.appname == "HeliGPS")
                        {
                            radAutoCalEK45.Visible = true;
                            radAutoCallSerial.Visible = true;
                            grpVRA.Text = "AUTO-CALII";
                            lblLook.Visible = false;
                            chkAutoboom.Visible = false;
                            numOFF.Visible = false;
                            numON.Visible = false;
                            chkBoomcontrol.Visible = false;
                            chkYield.Visible = false;
                            lblOFF.Visible = false;
                            lblON.Visible = false;
                            btnKitTest.Visible = true;
                            button2.Visible = true;
                            label46.Visible = true;
                            label64.Visible = true;
                            txtLatency.Visible = true;
                            int cbdev = getInterfaceDeviceNumber(cmbInterface.SelectedItem.ToString());
                            if (cbdev == 15)
                            {
                            }

                        }
                        else
                        {
                            grpVRA.Text = "OPTIMA-CONCEPT";
                            // OPTIMA-CONCEPT
                            radAutoCallSerial.Checked = true;
                        }
                        grpVRA.Visible = true;
                        grpVRA.Left = grpBox.Left;
                        grpVRA.Top = grpBox.Top;
                        VRABaudrate.Visible = false;
                        label39.Visible = false;
                        numBooms.Maximum = 10;
                        btnBTWrite.Visible = false;
                        lblBTWrite.Visible = false;
                        break;
                    // Index 2 uses a serial port with up to 10 booms and shows the test button and
                    // the I/O check box.
                    case 2:
                        grpVRA.Text = "KIT 108";
                        // KIT 108
                        radAutoCallSerial.Checked = true;
                        grpVRA.Visible = true;
                        grpVRA.Left = grpBox.Left;
                        grpVRA.Top = grpBox.Top;
                        VRABaudrate.Visible = false;
                        label39.Visible = false;
                        numBooms.Maximum = 10;
                        btnKitTest.Visible = true;
                        chkIO.Visible = true;
                        btnBTWrite.Visible = false;
                        lblBTWrite.Visible = false;
                        break;
                    // Index 3 sends over Bluetooth, so the serial port list, its label and the
                    // send button are hidden, and the Bluetooth write controls are shown in place
                    // of the serial option.
                    case 3:
                        grpVRA.Text = "KTA223BT";
                        radAutoCallSerial.Checked = true;
                        grpVRA.Visible = true;
                        grpVRA.Left = grpBox.Left;
                        grpVRA.Top = grpBox.Top;
                        VRABaudrate.Visible = false;
                        label39.Visible = false;
                        // Lowering the maximum to 8 clamps a boom count of 9 or 10 to 8.
                        numBooms.Maximum = 8;
                        btnKitTest.Visible = true;
                        chkIO.Visible = true;
                        VRAport.Visible = false;
                        label40.Visible = false;
                        button2.Visible = false;
                        btnBTWrite.Visible = true;
                        lblBTWrite.Visible = true;
                        lblBTWrite.Top = radAutoCallSerial.Top;
                        break;
                }
            }
            else
            {
                // Not yet enabled!
                lblNOTEnabled.Parent = tabWrite1;
                // The label is moved onto tabWrite1 so it shows on the output tab.
                if (cmbInterfaceWrite.SelectedIndex > 0) lblNOTEnabled.Visible = true;
            }
        }

        /// <summary>
        /// With the shared internal port checked, no separate interface port is picked, which
        /// matches the port 0 that poptempequip and btnTest_Click store for device 1.
        /// </summary>
        private void chkIntCom_CheckedChanged(object sender, EventArgs e)
        {
            if (chkIntCom.Checked)
            {
                cmbIntPort.Enabled = false;
                cmbIntPort.Visible = false;
            }
            else
            {
                cmbIntPort.Visible = true;
                cmbIntPort.Enabled = true;
            }
        }
        /// <summary>
        /// The boom controls are shared by two tabs, and a control can have only one parent, so
        /// changing tabs moves them into the group box of the tab now shown.
        /// </summary>
        private void tabEquipInterface_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabEquipInterface.SelectedIndex == 0)
            {
                // Equipment interface
                lblNoBooms.Parent = grpBox;
                btnBoomsizes.Parent = grpBox;
                numBooms.Parent = grpBox;
                chkBoomONOFF.Parent = grpBox;
                lblWarning.Parent = grpBox;
                // Tab 0 puts the controls back into grpBox and then runs setInterfaceselected to
                // lay out the interface choice again.
                setInterfaceselected();
            }
            // The output tab layout is skipped for one value of Setup.appname, and then the boom
            // controls stay in their last parent.
            if (tabEquipInterface.SelectedIndex == 1 && Setup.appname != "HeliGPS")
            {
                // Variable rate
                lblNoBooms.Top = btnKitTest.Top + btnKitTest.Height + 3;
                // Positions are chained from the kit-test button: the boom label sits 3 pixels
                // below it, the boom count on the same row, and the boom-size button 5 pixels
                // below the label.
                lblNoBooms.Parent = grpVRA;
                btnBoomsizes.Parent = grpVRA;
                numBooms.Parent = grpVRA;
                chkBoomONOFF.Parent = grpVRA;
                lblWarning.Parent = grpVRA;
                lblWarning.Text = "";
                numBooms.Top = lblNoBooms.Top;
                btnBoomsizes.Top = lblNoBooms.Top + lblNoBooms.Height + 5;
                radAutoCallSerial.Visible = false;
                radAutoCalEK45.Visible = false;
                VRAport.Top = btnKitTest.Top;
                label40.Top = VRAport.Top + 5;
                label40.Left = lblNoBooms.Left;
                VRAport.Left = label40.Left + label40.Width + 5;
                numOFF.Top = numBooms.Top;
                numON.Top = numOFF.Top;
                lblOFF.Top = numOFF.Top + 5;
                lblON.Top = numOFF.Top + 5;
                lblLook.Visible = false;
            }
        }

        /// <summary>
        /// The look-ahead label and the ON and OFF values can be edited only while automatic boom
        /// control is checked.
        /// </summary>
        private void chkAutoboom_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAutoboom.Checked)
            {
                lblLook.Enabled = true;
                numOFF.Enabled = true;
                numON.Enabled = true;
            }
            else
            {
                lblLook.Enabled = false;
                numOFF.Enabled = false;
                numON.Enabled = false;
            }
        }

        private void tabTouchscreen_Click(object sender, EventArgs e)
        {

        }

        private void chktouchspace_CheckedChanged(object sender, EventArgs e)
        {
            if (chktouchspace.Checked) Setup.touchspace = 1; else Setup.touchspace = 0;
        }

        /// <summary>
        /// Clears the stored key so a new one can be entered: the key fields are enabled again, and
        /// values "key" and "6key" are deleted under the application's key in the current user
        /// hive, and "key" under the local machine hive.
        /// </summary>
        private void btnDeleteKey_Click(object sender, EventArgs e)
        {
            try
            {
                txtkey.Enabled = true;
                btnApply.Enabled = true;
                txtLastname.Enabled = true;
                txtFirstname.Enabled = true;

                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser;
                string strsubkey = @"Software\" + Setup.appname;
                // CreateSubKey opens the key or creates it when missing, so a usable key is
                // returned even before any value was stored.
                Microsoft.Win32.RegistryKey sk = rk.CreateSubKey(strsubkey);
                try
                {
                    // DeleteValue throws when the value is missing, so each delete has its own
                    // empty catch and one missing value does not stop the next delete.
                    sk.DeleteValue("key");
                }
                catch { }
                try
                {
                    sk.DeleteValue("6key");
                }
                catch
                {
                }

                rk = Microsoft.Win32.Registry.LocalMachine;
                strsubkey = @"Software\" + Setup.appname;
                try
                {
                    // Writing under the local machine hive often needs raised rights; if the open
                    // fails, sk still refers to the current-user key, and that key is closed
                    // below.
                    sk = rk.CreateSubKey(strsubkey);
                    sk.DeleteValue("key");
                }
                catch
                {
                }
                sk.Close();
                rk.Close();
            }
            catch (Exception et)
            {
                error.log(et.ToString() + "\n" + et.StackTrace);
            }
            // Runs after the try block, so the key box is cleared and focused even when the
            // registry work failed.
            txtkey.Text = "";
            txtkey.Focus();
        }

        private void chktouchC_CheckedChanged(object sender, EventArgs e)
        {
            if (chktouchC.Checked) Setup.touchC = 1; else Setup.touchC = 0;
        }

        private void chktouchShiftF5_CheckedChanged(object sender, EventArgs e)
        {
            if (chktouchShiftF5.Checked) Setup.touchShiftF5 = 1; else Setup.touchShiftF5 = 0;
        }

        private void tabWrite1_Click(object sender, EventArgs e)
        {

        }

        private void lblInfo_Click_1(object sender, EventArgs e)
        {

        }

        private void numON_ValueChanged(object sender, EventArgs e)
        {

        }

        private void numOFF_ValueChanged(object sender, EventArgs e)
        {

        }

        private void chkBoomcontrol_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Closes the main form's interface serial port when a new interface port is picked, so the
        /// port can be opened again with the new setting later.
        /// </summary>
        private void cmbIntPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strPort = "";
            try
            {
                strPort = cmbIntPort.SelectedItem.ToString();
                int index1 = strPort.IndexOf("COM");
                string strcomport = "1";
                if (index1 > -1) strcomport = strPort.Substring(index1 + 3);
                strcomport = Setup.onlynumeric(strcomport);
                // The conversion comes before the close, so text that does not convert throws into
                // the empty catch and the open port is left open.
                int comport = System.Convert.ToInt16(strcomport);
                if (pmainform.serialPortINTERFACE != null) 
                {
                        if (pmainform.serialPortINTERFACE.IsOpen) pmainform.serialPortINTERFACE.Close();
                    }
            }
            catch
            {
            }
        }

        private void chkIO_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each click adds one "T" to the backdoor string.
        /// </summary>
        private void label27_Click(object sender, EventArgs e)
        {
            backdoor = backdoor + "T";
        }

        private void tabRead1_Click(object sender, EventArgs e)
        {

        }
    }
}
