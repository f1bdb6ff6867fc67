/*
 * Event handlers for the setup form that copy control states straight into shared static settings
 * on Setup, autosteer and equipment as the user changes them. Checkboxes map to 1 or 0 flags.
 * Combo selections are parsed into port numbers or special codes: -10 for Bluetooth and -99 for no
 * second GPS. Bluetooth pickers store a device address as a 64-bit number plus its name. Autosteer
 * buttons queue a Bluetooth connection through the main form when none exists, and send text
 * commands once the link reports Listening. Other handlers export the field list to CSV and write
 * license-transfer markers to the registry.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using InTheHand.Net.Sockets;
using InTheHand.Net.Bluetooth;
using InTheHand.Windows.Forms;
using DotNetPerls;
using System.Drawing;

/// <summary>
/// This is the setup form for the Farmer GPS app
/// 
/// August 13 2012
/// </summary>
/// 

namespace ZALRERIX.GPS
{
    public partial class frmsetup : Form
    {
        private static int delta = -3;

        #region Events
        /// <summary>
        /// The FreePilot Curve GPS chk box state changed
        /// </summary>
        private void chkFreePilotGPS_CheckedChanged(object sender, EventArgs e)
        {
            // Hides the configuration warning and resets Setup.comport to 0. It then hides the
            // mount-height controls, moves them into grpSmartV1 and lays them out in one row under
            // label37.
            lblFreePilotConfig.Visible = false;
            if (cmbComport.SelectedIndex > -1)
            {
                // If the selected port entry names the device this checkbox refers to, the
                // selection moves to the second entry in cmbComport.
                if (cmbComport.SelectedItem.ToString().IndexOf("FreePilot") > -1)
                {
                    cmbComport.SelectedIndex = 1;
                }
            }
            Setup.comport = 0;
            //SmartanenaGPSMountHeight
            lblHeight.Visible = false;
            // Setting Parent moves each control into grpSmartV1, so the Top and Left values set
            // below are in that group's coordinates.
            lblHeight.Parent = grpSmartV1;
            txtTiltHeight.Visible = false;
            txtTiltHeight.Parent = grpSmartV1;
            lblTiltunit.Visible = false;
            lblTiltunit.Parent = grpSmartV1;
            btnGPSLevel.Visible = false;
            btnGPSLevel.Parent = grpSmartV1;

            // Each control sits right of the previous one, with gaps of 10, 5 and 20 pixels. For
            // example, if lblHeight is at Left 10 and is 60 wide, txtTiltHeight starts at 80.
            lblHeight.Top = label37.Top + label37.Height + 10;
            lblHeight.Left = label37.Left;
            txtTiltHeight.Top = lblHeight.Top;
            txtTiltHeight.Left = lblHeight.Left + lblHeight.Width + 10;
            lblTiltunit.Top = lblHeight.Top;
            lblTiltunit.Left = txtTiltHeight.Left + txtTiltHeight.Width + 5;
            btnGPSLevel.Top = lblHeight.Top;
            btnGPSLevel.Left = lblTiltunit.Left + lblTiltunit.Width + 20;

        }
        private void SetFreePilotBTview()
        {
            // An address of 0 means no device has been chosen, so a red warning is shown. A
            // nonzero address leaves the label as it was.
            if (autosteer.BTAddress == 0)
            {
                lblFreePilotConfig.Visible = true;
                lblFreePilotConfig.ForeColor = Color.Red;
                lblFreePilotConfig.Text = "FreePilot MUST be configured! Check Output!";

            }
            else
            {
            }
        }
        private void chkNoteON_CheckedChanged(object sender, EventArgs e)
        {
            // Like the other checkbox handlers here, this stores the flag as the int 1 or 0 rather
            // than a bool.
            if (this.chkNoteON.Checked) Setup.CreateNoteON = 1; else Setup.CreateNoteON = 0;
        }



        private void chktouchNextABLine_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chktouchNextABLine.Checked) Setup.touchNextABLine = 1; else Setup.touchNextABLine = 0;
        }

        private void chktouchMaxScreen_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chktouchMaxScreen.Checked) Setup.touchMaxScreen = 1; else Setup.touchMaxScreen = 0;
        }

        private void chktouchPrevABLine_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chktouchPrevABLine.Checked) Setup.touchPrevABLine = 1; else Setup.touchPrevABLine = 0;
        }

        private void lblPosition_Click(object sender, EventArgs e)
        {

        }

        private void btnPosF_Click(object sender, EventArgs e)
        {
            // Steps through imageList2 and clamps at the last image. The label is one-based, so
            // index 0 reads "Position 1". With 4 images, pressing forward at index 3 stays at 3.
            autosteer.FPPosition++;
            if (imageList2.Images.Count <= autosteer.FPPosition) autosteer.FPPosition = imageList2.Images.Count - 1;
            picBoxPosition.Image = imageList2.Images[autosteer.FPPosition];
            lblPosition.Text = "Position " + (autosteer.FPPosition + 1).ToString();
        }

        private void btnPosB_Click(object sender, EventArgs e)
        {
            // Clamps at the first image, index 0.
            autosteer.FPPosition--;
            if (autosteer.FPPosition < 0) autosteer.FPPosition = 0;
            picBoxPosition.Image = imageList2.Images[autosteer.FPPosition];
            lblPosition.Text = "Position " + (autosteer.FPPosition + 1).ToString();
        }

        private void btnCalibrate_Click(object sender, EventArgs e)
        {
            // With no link yet, a Bluetooth autosteer (port code -10 with an address set) gets a
            // connection queued through the main form. The send below runs only if BTS.AutosteerBT
            // is set and Listening by then; otherwise the press sends nothing.
            if (BTS.AutosteerBT == null)
            {
                if (Setup.Autosteercomport == -10 && autosteer.BTAddress != 0)
                {
                    pmainform.QueueConnection(btType.AutoSteer, 5000);

                }

            }

            if (BTS.AutosteerBT != null)
            {
                if (BTS.AutosteerBT._BTStatus == btStatus.Listening)
                {
                    try
                    {
                        // Steer axle text that fails to parse leaves the previous value, because
                        // the catch ignores the error.
                        autosteer.Steeraxle = Convert.ToDouble(txtSteerAxle.Text);
                    }
                    catch
                    {
                    }

                    // MaxAngle is raised to at least 30 here, although the calibrate command
                    // itself carries no values.
                    if (autosteer.MaxAngle < 30) autosteer.MaxAngle = 30;

                    // This command ends with CR LF.
                    string line = "$CALIBRATE\r\n";
                    BTS.AutosteerBT.SendMessage(line);

                }
            }
        }

        private void btnBTWrite_Click(object sender, EventArgs e)
        {
            if (BluetoothRadio.IsSupported)
            {
                var device = new SelectBluetoothDeviceDialog();
                DialogResult result = device.ShowDialog();

                if (result.Equals(DialogResult.OK))
                {
                    BluetoothDeviceInfo deviceInfo = device.SelectedDevice;
                    // The device address is kept as an Int64 on equipment.tempequip, and also as
                    // text in the label's Tag.
                    equipment.tempequip.BTAddressWrite = deviceInfo.DeviceAddress.ToInt64();
                    equipment.tempequip.BTAddressWriteName = deviceInfo.DeviceName;
                    lblBTWrite.Text = deviceInfo.DeviceName;
                    lblBTWrite.Tag = deviceInfo.DeviceAddress.ToInt64().ToString();
                    lblBTWrite.Visible = true;
                }
            }
            else
            {
                // Shown when BluetoothRadio.IsSupported is false, so no device picker opens.
                BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("Error", "Error") + " Bluetooth", "Bluetooth not supported! Missing hardware!", "", "", Setup.Getrmstring("OK", "OK"), System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void lblFreePilotConfig_Click(object sender, EventArgs e)
        {

        }

        private void chkBoomONOFF_CheckedChanged(object sender, EventArgs e)
        {


        }

        private void btnBTAutosteer_Click(object sender, EventArgs e)
        {
            var device = new SelectBluetoothDeviceDialog();
            DialogResult result = device.ShowDialog();

            if (result.Equals(DialogResult.OK))
            {
                BluetoothDeviceInfo deviceInfo = device.SelectedDevice;
                // Choosing a device also sets Setup.Autosteercomport to -10, the code that
                // btnCalibrate_Click and btnSetAngle_Click check before queuing a connection. A
                // cancelled picker changes nothing.
                autosteer.BTAddress = deviceInfo.DeviceAddress.ToInt64();
                autosteer.BTAddressName = deviceInfo.DeviceName;
                Setup.Autosteercomport = -10;
                lblBTAutosteeraddress.Tag = autosteer.BTAddress.ToString();
                lblBTAutosteeraddress.Text = autosteer.BTAddressName;
                lblBTAutosteeraddress.Visible = true;

            }
        }



        private void radRecManual_CheckedChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Export current fields from list to csv file
        /// </summary>
        private void btnExportCSV_Click(object sender, EventArgs e)
        {
            //SAVE FILE
            //Create csv
            saveFileDialog1.DefaultExt = "csv";
            saveFileDialog1.Filter = "csv files (*.csv)|*.csv";

            // The dialog opens in the logs folder and suggests "Fields.csv".
            saveFileDialog1.InitialDirectory = Setup.logspath;
            saveFileDialog1.FileName = "Fields.csv";
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // An existing file with the chosen name is removed before writing.
                if (File.Exists(saveFileDialog1.FileName))
                {
                    File.Delete(saveFileDialog1.FileName);
                }
                // Only names containing ".csv" after the first character get written.
                if (saveFileDialog1.FileName.IndexOf(".csv") > 0)
                {
                    using (StreamWriter file = new StreamWriter(saveFileDialog1.FileName, false))
                    {
                        // The first line is one long instruction row. Its cells are separated by
                        // commas and quoted where a cell itself contains commas, and they describe
                        // the four required columns.
                        file.WriteLine(@"**VERY IMPORTANT - READ BEFORE STARTING,,,All cells must be filled in.  All cells must contain the correct information in the required format as listed below,,,Field Name - Must be filled in,,,""Area - Must be filled in.  Can only be a number, no letters"",,,Land Location - Must be filled in,,,""Ownership - Must be filled in.  Can only be one of the following - Own, Rent, Cropshare"",,,,,,Field Name (ex. Home Quarter),Area (must be a number and you can include a decimal point ex. 160.25),Land Location (ex. SE29 47 17 W2),""Ownership (must be one of the following: Own, Rent or Cropshare)""");
                        fieldstruc data = new fieldstruc();
                        for (int i = 0; i < lstFields.Items.Count; i++)
                        {
                            try
                            {
                                // Each item is cast to fieldstruc. An item that fails the cast or
                                // any later step is skipped silently by the empty catch.
                                data = (fieldstruc)(lstFields.Items[i]);
                                string ownership = "Own";
                                // Ownership code 1 writes Rent, 2 writes Cropshare, and anything
                                // else writes Own; an empty legal becomes NA. For example, name
                                // North, area 160.25, empty legal and ownership 2 gives
                                // "North,160.25,NA,Cropshare".
                                if (data.ownership == 1) ownership = "Rent";
                                if (data.ownership == 2) ownership = "Cropshare";
                                string legal = data.legal;
                                if (legal.Length == 0) legal = "NA";

                                file.WriteLine(data.name + "," + data.area + "," + legal + "," + ownership);

                            }
                            catch
                            { }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Allow only numeric characters in the steer axle textbox
        /// </summary>
        private void txtSteerAxle_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filter as the rate boxes: digits, control keys, '.' and ','.
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != ',')
            {
                e.Handled = true;
            }

        }
        private void btnSetAngle_Click(object sender, EventArgs e)
        {
            // Same connection step as btnCalibrate_Click: queue a Bluetooth autosteer link if none
            // exists, and send only if one is Listening.
            if (BTS.AutosteerBT == null)
            {
                if (Setup.Autosteercomport == -10 && autosteer.BTAddress != 0)
                {
                    pmainform.QueueConnection(btType.AutoSteer, 5000);

                }

            }
            if (BTS.AutosteerBT != null)
            {
                if (BTS.AutosteerBT._BTStatus == btStatus.Listening)
                {
                    try
                    {
                        // The three values parse in order inside one try. If txtMaxAngle fails,
                        // the steer axle is already updated and both the angle and the zero offset
                        // keep their old values.
                        autosteer.Steeraxle = Convert.ToDouble(txtSteerAxle.Text);
                        autosteer.MaxAngle = Convert.ToDouble(txtMaxAngle.Text);
                        autosteer.ZeroOffset = Convert.ToDouble(txtZeroOffset.Text);


                    }
                    catch
                    {
                    }

                    // A max angle under 20 is replaced by 30, so 15 becomes 30 while 25 is kept.
                    if (autosteer.MaxAngle < 20) autosteer.MaxAngle = 30;

                    // Values are sent with one decimal, so 35 is sent as "$MAXANGLE,35.0". Unlike
                    // $CALIBRATE, these lines have no CR LF appended.
                    string line = "$MAXANGLE," + autosteer.MaxAngle.ToString("0.0");

                    BTS.AutosteerBT.SendMessage(line);

                    line = "$ZEROOFFSET," + autosteer.ZeroOffset.ToString("0.0");
                    BTS.AutosteerBT.SendMessage(line);
                }
            }
        }

        private void grpVRA_Enter(object sender, EventArgs e)
        {

        }

        private void grpBoomsizes_Enter(object sender, EventArgs e)
        {

        }
        private void checkAB45_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkTouchAB45.Checked) Setup.touchAB45 = 1; else Setup.touchAB45 = 0;
        }

        private void checkAB135_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkTouchAB135.Checked) Setup.touchAB135 = 1; else Setup.touchAB135 = 0;
        }





        #endregion Events

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Copies the text box's contents to the clipboard.
            Clipboard.SetText(txtNovatel.Text);
        }
        /// <summary>
        /// Update tablet equipment GPS baud rate
        /// </summary>
        private void cmbBaudrateEquip_SelectedIndexChanged(object sender, EventArgs e)
        {
            string baudrate = (string)cmbBaudrateEquip.SelectedItem;
            // "AUTO" is stored as 0. Other entries must be integer text, so "38400" stores 38400;
            // non-numeric text throws from Convert.ToInt32.
            if (baudrate == "AUTO")
            {
                Setup.baudrateEquip = 0;
            }
            else
            {
                Setup.baudrateEquip = Convert.ToInt32(baudrate);
            }
        }
        /// <summary>
        /// Update current selection of comport for equipment (tools) GPS
        /// </summary>
        private void cmbComportEquip_SelectedIndexChanged(object sender, EventArgs e)
        {
            string sel = "";
            try
            {
                sel = cmbComportEquip.SelectedItem.ToString();
                int pos = sel.IndexOf("COM");
                cmbBaudrateEquip.Enabled = true;
                cmbDeviceEquip.Enabled = true;
                // For entries without "COM", "No 2nd" disables baud and device and stores -99, and
                // "Bluetooth" stores -10. Any other such entry leaves comportEquip unchanged. The
                // warning appears in either case when the stored Bluetooth name is shorter than 2
                // characters.
                if (pos == -1)
                {
                    if (sel.IndexOf("No 2nd") > -1)
                    {
                        cmbBaudrateEquip.Enabled = false;
                        cmbDeviceEquip.Enabled = false;
                        Setup.comportEquip = -99;
                    }
                    if (sel.IndexOf("Bluetooth") > -1) Setup.comportEquip = -10;
                    if (Setup.BTGPSAddressNameEquip.Length < 2)
                    {
                        lblBluetooth.Text = "Must be SET!";
                    }
                    else
                    {
                    }

                }
                else
                {
                    cmbBaudrateEquip.Enabled = true;
                    string temp = "1";
                    // The port number is the text after "COM", passed through Setup.onlynumeric,
                    // so "COM7" gives "7" and port 7.
                    if (pos > -1) temp = sel.Substring(pos + 3);
                    temp = Setup.onlynumeric(temp);

                    int comp = System.Convert.ToInt16(temp);

                    if (pmainform.serialPortGPSEquip != null)
                    {
                        // An open equipment serial port with a different name is closed so the new
                        // port can be used. The same port stays open.
                        if (pmainform.serialPortGPSEquip.IsOpen)
                        {
                            if ("COM" + comp != pmainform.serialPortGPSEquip.PortName)
                            {
                                pmainform.serialPortGPSEquip.Close();
                            }
                        }
                    }
                    Setup.comportEquip = comp;
                    // Choosing a COM port clears the stored Bluetooth address and name.
                    Setup.BTGPSAddressEquip = 0;
                    Setup.BTGPSAddressNameEquip = "";
                }
            }
            catch (Exception exp)
            {
                // Any exception, such as a null selection or an unparsable suffix, is logged with
                // the selected text and not rethrown.
                error.log(exp.ToString() + "\n selcom=" + sel + "\n" + exp.StackTrace);
            }

        }

        private void chkImplement_CheckedChanged(object sender, EventArgs e)
        {
            // Turns the three equipment controls on or off together with the flag. The port
            // handler may disable baud and device again afterward.
            if (chkImplement.Checked)
            {
                Setup.UseImplementGPS = 1;
                cmbComportEquip.Enabled = true;
                cmbBaudrateEquip.Enabled = true;
                cmbDeviceEquip.Enabled = true;
            }
            else
            {
                Setup.UseImplementGPS = 0;
                cmbComportEquip.Enabled = false;
                cmbBaudrateEquip.Enabled = false;
                cmbDeviceEquip.Enabled = false;
            }
        }
        /// <summary>
        /// Save selection of equipment GPS device type
        /// </summary>
        private void cmbDeviceEquip_SelectedIndexChanged(object sender, EventArgs e)
        {
            Setup.deviceEquip = (string)cmbDeviceEquip.SelectedItem;
        }

        private void chkDisplayYield_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDisplayYield.Checked)
            {
                numYield.Enabled = true;
                // Turning the display on uses 2 when nothing is stored. Setting numYield.Value
                // then writes back through numYield_ValueChanged if the value changed. Turning it
                // off stores 0.
                if (Setup.YieldOnMain == 0) Setup.YieldOnMain = 2;
                numYield.Value = Setup.YieldOnMain;
            }
            else
            {
                numYield.Enabled = false;
                Setup.YieldOnMain = 0;
            }

        }

        private void numYield_ValueChanged(object sender, EventArgs e)
        {
            Setup.YieldOnMain = (int)numYield.Value;
        }

        private void btnTransfer_Click(object sender, EventArgs e)
        {
            try
            {
                // The license fields are disabled before the registry writes.
                txtkey.Enabled = false;
                btnApply.Enabled = false;
                txtLastname.Enabled = false;
                txtFirstname.Enabled = false;

                RegistryKey rkey = Registry.CurrentUser;
                string skey = @"Software\" + Setup.appname;
                // CreateSubKey opens the key if it already exists, or creates it.
                RegistryKey rk = rkey.CreateSubKey(skey);
                try
                {
                    // Each write sits in its own try, so one failure does not stop the rest. It
                    // writes "TRANSFER" under "key" and "6key", the current short date under a
                    // second key, and "key" under the local machine application key.
                    rk.SetValue("key", "TRANSFER");
                }
                catch
                {

                }
                try
                {
                    rk.SetValue("6key", "TRANSFER");
                }
                catch
                {

                }

                try
                {
                    skey = @"Software\NovAtel";
                    rk = rkey.CreateSubKey(skey);
                    rk.SetValue("Agra", DateTime.Now.ToShortDateString());
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }


                rkey = Registry.LocalMachine;
                skey = @"Software\" + Setup.appname;
                try
                {
                    rk = rkey.CreateSubKey(skey);
                    rk.SetValue("key", "TRANSFER");
                }
                catch { }
                txtkey.Text = "License transferred";
                rk.Close();
                rkey.Close();
            }
            catch (Exception ex)
            {
                error.log(ex.ToString() + "\n" + ex.StackTrace);
            }
            // Runs whether the registry writes succeeded or failed, leaving the key box empty and
            // focused.
            txtkey.Text = "";
            txtkey.Focus();
        }

        private void chkRFEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (chkRFEnabled.Checked) Setup.RFenabled = 1; else Setup.RFenabled = 0;
        }

        private void cmbRangeFinder_SelectedIndexChanged(object sender, EventArgs e)
        {

            // An entry without "COM" falls back to "1", giving port 1. Otherwise the port is the
            // number after "COM", as in the equipment port handler.
            string temp = cmbRangeFinder.SelectedItem.ToString();
            int pos = temp.IndexOf("COM");
            string temp2 = "1";
            if (pos > -1) temp2 = temp.Substring(pos + 3);
            temp2 = Setup.onlynumeric(temp2);

            int comp = System.Convert.ToInt16(temp2);
            Setup.RFcomport = comp;

        }

        private void chkButtonsOnLeft_CheckedChanged(object sender, EventArgs e)
        {
            // Stored as 1 or 0, like the other checkbox flags.
            if (chkButtonsOnLeft.Checked) Setup.ButtonsOnLeft = 1; else Setup.ButtonsOnLeft = 0;
        }

    }
}
