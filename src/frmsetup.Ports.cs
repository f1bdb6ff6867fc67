/*
 * Fills the setup form's port and interface choices and moves equipment measurements between text
 * boxes and the shared equipment record. PopulateCOMports merges the system's serial port names
 * with device-info entries into one normalized list and loads it into ten port combo boxes. It
 * then reselects each box from its saved Setup value, adding a "*"-marked entry for a saved port
 * that is no longer present. LoadInterfaceSelection rebuilds cmbInterface for the running
 * application name and restores the earlier selection by position, and SelectDevice and
 * getInterfaceDeviceNumber convert between device numbers or names and those combo entries.
 * radfeetToequipstruc parses the equipment text boxes into myequipstruc and Setup.TiltHeight,
 * optionally writing the converted values back, while CreatetxtequipmentEdit places an edit box
 * over an equipment list item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO.Ports;
using DevInfo;

namespace ZALRERIX.GPS
{
    public partial class frmsetup : System.Windows.Forms.Form
    {
        //all serial ports
        private void PopulateCOMports()
        {
            // These four boxes are cleared first; cmbComPort2 is cleared only after its current
            // selection is copied into p2, because that box is reselected from the copy rather
            // than from a Setup value.
            cmbCOMKeyboard.Items.Clear();
            cmbComport.Items.Clear();
            cmbComportEquip.Items.Clear();
            cmbRangeFinder.Items.Clear();

            // Empty means there was no selection, which skips the port 2 restore step near the
            // end.
            string p2 = "";
            if (cmbComPort2.SelectedItem != null)
            {
                p2 = cmbComPort2.SelectedItem.ToString();
            }

            cmbComPort2.Items.Clear();
            cmbCOMWeather.Items.Clear();
            cmbCOMGPSOut.Items.Clear();
            cmbAutosteercomport.Items.Clear();
            VRAport.Items.Clear();
            cmbIntPort.Items.Clear();

            // Device-info entries are descriptive strings, and only those containing "COM" are
            // used below. For HeliGPS with selected device 22 the list is replaced by the result
            // of getserialports("mbed").
            ArrayList comPortDevices = DeviceInfo.getserialports("");
            if (Setup.appname == "HeliGPS")
            {
                if (equipment.selequip.device == 22)
                {
                    comPortDevices = DeviceInfo.getserialports("mbed");
                }
            }

            // Saved GPS port as a list name, e.g. Setup.comport 4 gives "COM4". Negative codes
            // give names such as "COM-10", which never match a listed port because normalization
            // keeps only digits and dots after "COM"; those codes are handled by the special
            // entries further down.
            string port = "COM" + Setup.comport.ToString().Trim();

            string[] ports = System.IO.Ports.SerialPort.GetPortNames();
            ArrayList Ports = new ArrayList();

            int i = 0;
            string p;
            string nr;

            for (i = 0; i < ports.GetLength(0); i++)
            {
                p = ports[i].ToString();
                // A name that holds "COM" (Mono's "/dev/ttySCOM3") is kept from "COM" onward, as
                // the device-info names below. Keep "COM" and drop every non-digit, non-dot
                // character from the rest, so a name like "COM3" followed by stray characters is
                // listed as "COM3".
                if (p.IndexOf("COM") > -1) p = p.Substring(p.IndexOf("COM"));
                // A name without "COM" is not trimmed, so its first three characters take the
                // prefix's place: "/dev/ttyS0" becomes "/de0".
                nr = p.Substring(3);
                nr = Regex.Replace(nr, "[^.0-9]", "");
                p = p.Substring(0, 3) + nr;
                Ports.Add(p);
            }
            // Device-info entries add ports the system list lacks. Each is cut from "COM" onward
            // and normalized as above, e.g. "USB Serial (COM5)" becomes "COM5", and is added only
            // when no raw system name contains it.
            for (int k = 0; k < comPortDevices.Count; k++)
            {
                p = comPortDevices[k].ToString();
                int j = p.IndexOf("COM");
                if (j > -1)
                {
                    p = p.Substring(j);
                    nr = p.Substring(3);
                    nr = Regex.Replace(nr, "[^.0-9]", "");
                    p = p.Substring(0, 3) + nr;
                    bool bFound = false;
                    for (i = 0; i < ports.GetLength(0); i++)
                    {
                        string p1 = ports[i].ToString();
                        // This is a substring test on the raw names, so a device-info "COM1"
                        // counts as present when the system lists only "COM10", and is not added.
                        if (p1.IndexOf(p) > -1)
                        {
                            bFound = true;
                            break;
                        }
                    }
                    if (!bFound)
                    {
                        Ports.Add(p);
                    }
                }
            }

            // Tracks whether the GPS box got a selection; Setup.comport 0 counts as settled, so no
            // "*" entry is made for it.
            bool bFoundport = false;
            if (Setup.comport == 0) bFoundport = true;
            // Every normalized name goes into all ten boxes in the same order, so their indexes
            // line up until the extra entries appended later.
            for (i = 0; i < Ports.Count; i++)
            {
                p = Ports[i].ToString();
                cmbComport.Items.Add(p);
                cmbComportEquip.Items.Add(p);
                cmbCOMKeyboard.Items.Add(p);
                cmbRangeFinder.Items.Add(p);

                cmbAutosteercomport.Items.Add(p);
                cmbIntPort.Items.Add(p);
                cmbComPort2.Items.Add(p);
                VRAport.Items.Add(p);
                cmbCOMWeather.Items.Add(p);
                cmbCOMGPSOut.Items.Add(p);

                // Items.Count - 1 is the entry just added. With duplicate names the loop keeps
                // going, so the last match is selected.
                if (p.ToString() == port)
                {
                    cmbComport.SelectedIndex = cmbComport.Items.Count - 1;
                    bFoundport = true;
                }
            }

            // Special GPS sources follow the ports in a fixed order: Bluetooth, CAN Bridge,
            // FreePilot BT V2, TCP-IP. Each negative code is checked right after its entry is
            // added, while Items.Count - 1 still points at that entry; moving a check below a
            // later Add would select the wrong item.
            cmbComport.Items.Add("Bluetooth");
            if (Setup.comport == -10)
            {
                cmbComport.SelectedIndex = cmbComport.Items.Count - 1;
                bFoundport = true;
                // The label text shows the stored name and the tag keeps the address string;
                // lblBTAddress is blanked in both text and tag for this source.
                lblBTAddress.Text = "";
                lblBTAddress.Tag = "";
                lblBluetooth.Text = Setup.BTGPSAddressName;
                lblBluetooth.Tag = Setup.BTGPSAddress.ToString();
            }

            cmbComport.Items.Add("CAN Bridge");
            if (Setup.comport == -14)
            {
                cmbComport.SelectedIndex = cmbComport.Items.Count - 1;
                bFoundport = true;
                // Unlike the Bluetooth branch, lblBTAddress.Tag is left as it was.
                lblBTAddress.Text = "";
                lblBluetooth.Text = Setup.BTGPSAddressName;
                lblBluetooth.Tag = Setup.BTGPSAddress.ToString();
            }

            cmbComport.Items.Add("FreePilot BT V2");
            if (Setup.comport == -11)
            {
                cmbComport.SelectedIndex = cmbComport.Items.Count - 1;
                bFoundport = true;
                lblBTAddress.Tag = autosteer.BTAddress.ToString();
                lblBluetooth.Tag = autosteer.BTAddress.ToString();
                // With no stored name, the address itself is shown in both labels.
                if (autosteer.BTAddressName.Length == 0)
                {
                    lblBTAddress.Text = autosteer.BTAddress.ToString();
                    lblBluetooth.Text = autosteer.BTAddress.ToString();
                }
                else
                {
                    lblBTAddress.Text = autosteer.BTAddressName;
                    lblBluetooth.Text = autosteer.BTAddressName;
                }
            }
            // Code -12 also selects the FreePilot BT V2 entry, since TCP-IP has not been added
            // yet; here the name is shown even when empty, with no fallback to the address.
            if (Setup.comport == -12)
            {
                cmbComport.SelectedIndex = cmbComport.Items.Count - 1;
                bFoundport = true;
                lblBTAddress.Tag = autosteer.BTAddress.ToString();
                lblBluetooth.Tag = autosteer.BTAddress.ToString();
                lblBTAddress.Text = autosteer.BTAddressName;
                lblBluetooth.Text = autosteer.BTAddressName;
            }

            cmbComport.Items.Add("TCP-IP");
            if (Setup.comport == -20)
            {
                cmbComport.SelectedIndex = cmbComport.Items.Count - 1;
                bFoundport = true;
                // The TCP-IP host and port fields are shown and filled only when this source is
                // the saved one; this method does not hide them for other codes.
                txtTcpip.Visible = true;
                txtTcpip.Text = Setup.GPStcpip;
                txtTcpipPort.Text = Setup.GPStcpipPort.ToString();
                lbltcpip.Visible = true;
                txtTcpipPort.Visible = true;
            }

            // A saved port that matched nothing, e.g. Setup.comport 7 while only COM3 exists, is
            // appended and selected as "*COM7" so the setting stays visible. Any other unlisted
            // negative code ends up the same way, e.g. "*COM-5".
            if (!bFoundport)
            {
                cmbComport.Items.Add("*" + port);
                cmbComport.SelectedIndex = cmbComport.Items.Count - 1;
            }

            // The boxes below, except port 2, repeat one pattern: build "COM" plus the saved
            // number, set the selection on each matching item (the last one wins, as the loops do
            // not break), and append a "*" entry only for a positive number with no match. Zero or
            // a negative number without a match selects nothing.
            bFoundport = false;
            if (Setup.comportEquip == 0) bFoundport = true;
            string portA = "COM" + Setup.comportEquip.ToString().Trim();
            for (i = 0; i < cmbComportEquip.Items.Count; i++)
                if (cmbComportEquip.Items[i].ToString() == portA)
                {
                    cmbComportEquip.SelectedIndex = i;
                    bFoundport = true;
                }
            if (!bFoundport && Setup.comportEquip > 0)
            {
                cmbComportEquip.Items.Add("*" + portA);
                cmbComportEquip.SelectedIndex = cmbComportEquip.Items.Count - 1;
            }

            bFoundport = false;
            // The keyboard port has no zero shortcut, but 0 builds "COM0", which matches only if
            // the system reports that name, and the > 0 guard blocks a "*" entry.
            portA = "COM" + Setup.Keyboardcomport.ToString().Trim();
            for (i = 0; i < cmbCOMKeyboard.Items.Count; i++)
                if (cmbCOMKeyboard.Items[i].ToString() == portA)
                {
                    cmbCOMKeyboard.SelectedIndex = i;
                    bFoundport = true;
                }
            if (!bFoundport && Setup.Keyboardcomport > 0)
            {
                cmbCOMKeyboard.Items.Add("*" + portA);
                cmbCOMKeyboard.SelectedIndex = cmbCOMKeyboard.Items.Count - 1;
            }

            bFoundport = false;
            // Code -10 maps to an empty name, which matches no item, so the box gets neither a
            // selection nor a "*" entry.
            if (Setup.Autosteercomport == -10)
                portA = ""; else
                portA = "COM" + Setup.Autosteercomport.ToString().Trim();
            for (i = 0; i < cmbAutosteercomport.Items.Count; i++)
                if (cmbAutosteercomport.Items[i].ToString() == portA)
                {
                    cmbAutosteercomport.SelectedIndex = i;
                    bFoundport = true;
                }
            if (!bFoundport && Setup.Autosteercomport > 0)
            {
                cmbAutosteercomport.Items.Add("*" + portA);
                cmbAutosteercomport.SelectedIndex = cmbAutosteercomport.Items.Count - 1;
            }

            bFoundport = false;
            if (Setup.Weathercomport == 0) bFoundport = true;
            portA = "COM" + Setup.Weathercomport.ToString().Trim();
            for (i = 0; i < cmbCOMWeather.Items.Count; i++)
                if (cmbCOMWeather.Items[i].ToString() == portA)
                {
                    cmbCOMWeather.SelectedIndex = i;
                    bFoundport = true;
                }
            // A saved -10 gets neither a selection nor a "*" entry.
            if (Setup.Weathercomport == -10)
            {
            }
            else if (!bFoundport && Setup.Weathercomport > 0)
            {
                cmbCOMWeather.Items.Add("*" + portA);
                cmbCOMWeather.SelectedIndex = cmbCOMWeather.Items.Count - 1;
            }

            bFoundport = false;
            if (Setup.GPSOutcomport == 0) bFoundport = true;
            portA = "COM" + Setup.GPSOutcomport.ToString().Trim();
            for (i = 0; i < cmbCOMGPSOut.Items.Count; i++)
                if (cmbCOMGPSOut.Items[i].ToString() == portA)
                {
                    cmbCOMGPSOut.SelectedIndex = i;
                    bFoundport = true;
                }
            if (!bFoundport && Setup.GPSOutcomport > 0)
            {
                cmbCOMGPSOut.Items.Add("*" + portA);
                cmbCOMGPSOut.SelectedIndex = cmbCOMGPSOut.Items.Count - 1;
            }

            // Port 2 is restored from the text captured before the clear, so whatever the box
            // showed before this call is kept across the refresh; a port no longer listed comes
            // back as "*" plus that text.
            if (p2.Length > 0)
            {
                bFoundport = false;
                for (i = 0; i < cmbComPort2.Items.Count; i++)
                    if (cmbComPort2.Items[i].ToString() == p2)
                    {
                        cmbComPort2.SelectedIndex = i;
                        bFoundport = true;
                    }
                if (!bFoundport)
                {
                    cmbComPort2.Items.Add("*" + p2);
                    cmbComPort2.SelectedIndex = cmbComPort2.Items.Count - 1;
                }
            }

            bFoundport = false;
            // The range finder follows the autosteer rule: -10 gives an empty name that selects
            // nothing.
            if (Setup.RFcomport == -10)
                portA = ""; else
                portA = "COM" + Setup.RFcomport.ToString().Trim();
            for (i = 0; i < cmbRangeFinder.Items.Count; i++)
                if (cmbRangeFinder.Items[i].ToString() == portA)
                {
                    cmbRangeFinder.SelectedIndex = i;
                    bFoundport = true;
                }
            if (!bFoundport && Setup.RFcomport > 0)
            {
                cmbRangeFinder.Items.Add("*" + portA);
                cmbRangeFinder.SelectedIndex = cmbRangeFinder.Items.Count - 1;
            }

            bFoundport = false;
            if (Setup.Ek45comport == -10)
                portA = ""; else
                portA = "COM" + Setup.Ek45comport.ToString().Trim();
        }

        private void lstFields_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
        }

        //equipment
        private void lstFields_DoubleClick(object sender, System.EventArgs e)
        {
        }

        private void lstFields_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }

        private void lstEquipment_DoubleClick(object sender, System.EventArgs e)
        {
        }

        private void lstEquipment_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }

        /// <summary>
        /// Opens an in-place editor over the selected item of the list passed as sender. The list
        /// becomes lstEquipment, its selected index goes to itemSelected, and txtequipEdit is sized
        /// to the item's rectangle less delta, filled with the item's name and shown with all text
        /// selected. The sender must be a ListBox whose selected item is an equipmentstruc. The
        /// box's Tag carries that item, so the EEditOver and EFocusOver handlers attached at the
        /// end can reach it.
        /// </summary>
        private void CreatetxtequipmentEdit(object sender)
        {
            lstEquipment = (System.Windows.Forms.ListBox)sender;
            itemSelected = lstEquipment.SelectedIndex;
            Rectangle myRect = lstEquipment.GetItemRectangle(itemSelected);
            equipmentstruc ss;
            ss = new equipmentstruc();
            ss = (equipmentstruc)lstEquipment.Items[itemSelected];
            string desc = ss.name;
            txtequipEdit.Location = new System.Drawing.Point(myRect.X + delta, myRect.Y + delta);
            txtequipEdit.Size = new System.Drawing.Size(myRect.Width - 10, myRect.Height - delta);
            txtequipEdit.Show();
            // Making the box a child of the list lets the item rectangle, which is in the list's
            // client coordinates, position it directly.
            lstEquipment.Controls.AddRange(new System.Windows.Forms.Control[] { txtequipEdit });
            txtequipEdit.Text = desc;
            txtequipEdit.Tag = ss;
            txtequipEdit.Focus();
            txtequipEdit.SelectAll();
            txtequipEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EEditOver);
            txtequipEdit.LostFocus += new EventHandler(EFocusOver);
        }

        /// <summary>
        /// Reads the equipment text boxes as metric values and stores imperial ones: metres become
        /// feet by dividing by 0.3048, and centimetres become inches by dividing by 2.54. Results
        /// go into myequipstruc and Setup.TiltHeight. With showinfeet true, each converted value is
        /// written back to its box, rounded in Text and unrounded in Tag, so the boxes then hold
        /// feet or inches; only the tilt box records this, through its unit label.
        /// </summary>
        private void radfeetToequipstruc(bool showinfeet)
        {
            // The tilt label decides the unit: if it already reads "inch", the value is stored as
            // typed; otherwise it is divided, e.g. 25.4 becomes 10.0. Because showinfeet sets the
            // label to "inch", a later call does not divide the tilt again.
            if (lblTiltunit.Text == Setup.Getrmstring("inch", "inch"))
            {
                Setup.TiltHeight = System.Convert.ToDouble(txtTiltHeight.Text);
            }
            else
            {
                Setup.TiltHeight = (System.Convert.ToDouble(txtTiltHeight.Text) / 2.54);
            }
            if (showinfeet)
            {
                txtTiltHeight.Text = Setup.TiltHeight.ToString("0.0");
                lblTiltunit.Text = Setup.Getrmstring("inch", "inch");
            }

            // Width in metres to feet, e.g. 6 becomes 19.685..., shown as "19.69". An empty box is
            // skipped and leaves the earlier myequipstruc value.
            if (txtEquipsize.TextLength > 0)
            {
                myequipstruc.equipsizeinmeter = System.Convert.ToDouble(txtEquipsize.Text);
                myequipstruc.equipsize = (float)(myequipstruc.equipsizeinmeter / 0.3048);
                if (showinfeet)
                {
                    txtEquipsize.Text = myequipstruc.equipsize.ToString("0.00");
                    txtEquipsize.Tag = (myequipstruc.equipsizeinmeter / 0.3048);
                }
            }
            // txtGEquipSize is converted the same way into calcsize, but no metre value is kept in
            // the record.
            if (txtGEquipSize.TextLength > 0)
            {
                double gew = System.Convert.ToDouble(txtGEquipSize.Text);
                myequipstruc.calcsize = (float)(gew / 0.3048);
                if (showinfeet)
                {
                    txtGEquipSize.Text = myequipstruc.calcsize.ToString("0.00");
                    txtGEquipSize.Tag = (gew / 0.3048);
                }
            }

            // offsetinline and offsetsite stay doubles, while the size and boom fields are cast to
            // float.
            if (txtEquipoffset.TextLength > 0)
            {
                myequipstruc.offsetinlineinmeter = System.Convert.ToDouble(txtEquipoffset.Text);
                myequipstruc.offsetinline = myequipstruc.offsetinlineinmeter / 0.3048;
                if (showinfeet)
                {
                    txtEquipoffset.Text = myequipstruc.offsetinline.ToString("0.00");
                    txtEquipoffset.Tag = myequipstruc.offsetinline;
                }
            }
            if (txtOffsetSite.TextLength > 0)
            {
                double gew = System.Convert.ToDouble(txtOffsetSite.Text);
                myequipstruc.offsetsite = gew / 0.3048;
                if (showinfeet)
                {
                    txtOffsetSite.Text = myequipstruc.offsetsite.ToString("0.00");
                    txtOffsetSite.Tag = myequipstruc.offsetsite;
                }
            }
            if (numBooms.Value > 0)
            {
                double doe = System.Convert.ToDouble(txtSizeB1.Text);
                doe /= 2.54;
                myequipstruc.boom1 = (float)doe;
                if (showinfeet)
                {
                    txtSizeB1.Text = doe.ToString("0.0");
                    txtSizeB1.Tag = doe;
                }
                doe = System.Convert.ToDouble(txtSizeB2.Text) / 2.54;
                if (showinfeet)
                {
                    txtSizeB2.Text = doe.ToString("0.0");
                    txtSizeB2.Tag = doe;
                }
                myequipstruc.boom2 = (float)doe;
                doe = System.Convert.ToDouble(txtSizeB3.Text) / 2.54;
                if (showinfeet)
                {
                    txtSizeB3.Text = doe.ToString("0.0");
                    txtSizeB3.Tag = doe;
                }
                myequipstruc.boom3 = (float)doe;
                doe = System.Convert.ToDouble(txtSizeB4.Text) / 2.54;
                if (showinfeet)
                {
                    txtSizeB4.Text = doe.ToString("0.0");
                    txtSizeB4.Tag = doe;
                }
                myequipstruc.boom4 = (float)doe;
                doe = System.Convert.ToDouble(txtSizeB5.Text) / 2.54;
                if (showinfeet)
                {
                    txtSizeB5.Text = doe.ToString("0.0");
                    txtSizeB5.Tag = doe;
                }
                myequipstruc.boom5 = (float)doe;
                doe = System.Convert.ToDouble(txtSizeB6.Text) / 2.54;
                if (showinfeet)
                {
                    txtSizeB6.Text = doe.ToString("0.0");
                    txtSizeB6.Tag = doe;
                }
                myequipstruc.boom6 = (float)doe;
                doe = System.Convert.ToDouble(txtSizeB7.Text) / 2.54;
                if (showinfeet)
                {
                    txtSizeB7.Text = doe.ToString("0.0");
                    txtSizeB7.Tag = doe;
                }
                myequipstruc.boom7 = (float)doe;
                doe = System.Convert.ToDouble(txtSizeB8.Text) / 2.54;
                if (showinfeet)
                {
                    txtSizeB8.Text = doe.ToString("0.0");
                    txtSizeB8.Tag = doe;
                }
                myequipstruc.boom8 = (float)doe;
                doe = System.Convert.ToDouble(txtSizeB9.Text) / 2.54;
                if (showinfeet)
                {
                    txtSizeB9.Text = doe.ToString("0.0");
                    txtSizeB9.Tag = doe;
                }
                myequipstruc.boom9 = (float)doe;
                doe = System.Convert.ToDouble(txtSizeB10.Text) / 2.54;
                if (showinfeet)
                {
                    txtSizeB10.Text = doe.ToString("0.0");
                    txtSizeB10.Tag = doe;
                }
                myequipstruc.boom10 = (float)doe;

                // Offset boxes, unlike the sizes, are skipped when empty, keeping the previous
                // offboom value.
                if (txtOffB1.Text.Length > 0)
                {
                    doe = System.Convert.ToDouble(txtOffB1.Text);
                    doe /= 2.54;
                    if (showinfeet)
                    {
                        txtOffB1.Text = doe.ToString("0.0");
                        txtOffB1.Tag = doe;
                    }
                    myequipstruc.offboom1 = (float)doe;
                }
                if (txtOffB2.Text.Length > 0)
                {
                    doe = System.Convert.ToDouble(txtOffB2.Text) / 2.54;
                    if (showinfeet)
                    {
                        txtOffB2.Text = doe.ToString("0.0");
                        txtOffB2.Tag = doe;
                    }
                    myequipstruc.offboom2 = (float)doe;
                }
                if (txtOffB3.Text.Length > 0)
                {
                    doe = System.Convert.ToDouble(txtOffB3.Text) / 2.54;
                    if (showinfeet)
                    {
                        txtOffB3.Text = doe.ToString("0.0");
                        txtOffB3.Tag = doe;
                    }
                    myequipstruc.offboom3 = (float)doe;
                }
                if (txtOffB4.Text.Length > 0)
                {
                    doe = System.Convert.ToDouble(txtOffB4.Text) / 2.54;
                    if (showinfeet)
                    {
                        txtOffB4.Text = doe.ToString("0.0");
                        txtOffB4.Tag = doe;
                    }
                    myequipstruc.offboom4 = (float)doe;
                }
                if (txtOffB5.Text.Length > 0)
                {
                    doe = System.Convert.ToDouble(txtOffB5.Text) / 2.54;
                    if (showinfeet)
                    {
                        txtOffB5.Text = doe.ToString("0.0");
                        txtOffB5.Tag = doe;
                    }
                    myequipstruc.offboom5 = (float)doe;
                }
                if (txtOffB6.Text.Length > 0)
                {
                    doe = System.Convert.ToDouble(txtOffB6.Text) / 2.54;
                    if (showinfeet)
                    {
                        txtOffB6.Text = doe.ToString("0.0");
                        txtOffB6.Tag = doe;
                    }
                    myequipstruc.offboom6 = (float)doe;
                }
                if (txtOffB7.Text.Length > 0)
                {
                    doe = System.Convert.ToDouble(txtOffB7.Text) / 2.54;
                    if (showinfeet)
                    {
                        txtOffB7.Text = doe.ToString("0.0");
                        txtOffB7.Tag = doe;
                    }
                    myequipstruc.offboom7 = (float)doe;
                }
                if (txtOffB8.Text.Length > 0)
                {
                    doe = System.Convert.ToDouble(txtOffB8.Text) / 2.54;
                    if (showinfeet)
                    {
                        txtOffB8.Text = doe.ToString("0.0");
                        txtOffB8.Tag = doe;
                    }
                    myequipstruc.offboom8 = (float)doe;
                }
                if (txtOffB9.Text.Length > 0)
                {
                    doe = System.Convert.ToDouble(txtOffB9.Text) / 2.54;
                    if (showinfeet)
                    {
                        txtOffB9.Text = doe.ToString("0.0");
                        txtOffB9.Tag = doe;
                    }
                    myequipstruc.offboom9 = (float)doe;
                }
                if (txtOffB10.Text.Length > 0)
                {
                    doe = System.Convert.ToDouble(txtOffB10.Text) / 2.54;
                    if (showinfeet)
                    {
                        txtOffB10.Text = doe.ToString("0.0");
                        txtOffB10.Tag = doe;
                    }
                    myequipstruc.offboom10 = (float)doe;
                }
                // Side offsets follow the same empty check and 2.54 division into the offsideboom
                // fields.
                if (txtOffSideB1.Text.Length > 0)
                {
                    doe = System.Convert.ToDouble(txtOffSideB1.Text);
                    doe /= 2.54;
                    if (showinfeet)
                    {
                        txtOffSideB1.Text = doe.ToString("0.0");
                        txtOffSideB1.Tag = doe;
                    }
                    myequipstruc.offsideboom1 = (float)doe;
                }
                if (txtOffSideB2.Text.Length > 0)
                {
                    doe = System.Convert.ToDouble(txtOffSideB2.Text) / 2.54;
                    if (showinfeet)
                    {
                        txtOffSideB2.Text = doe.ToString("0.0");
                        txtOffSideB2.Tag = doe;
                    }
                    myequipstruc.offsideboom2 = (float)doe;
                }
                if (txtOffSideB3.Text.Length > 0)
                {
                    doe = System.Convert.ToDouble(txtOffSideB3.Text) / 2.54;
                    if (showinfeet)
                    {
                        txtOffSideB3.Text = doe.ToString("0.0");
                        txtOffSideB3.Tag = doe;
                    }
                    myequipstruc.offsideboom3 = (float)doe;
                }
                if (txtOffSideB4.Text.Length > 0)
                {
                    doe = System.Convert.ToDouble(txtOffSideB4.Text) / 2.54;
                    if (showinfeet)
                    {
                        txtOffSideB4.Text = doe.ToString("0.0");
                        txtOffSideB4.Tag = doe;
                    }
                    myequipstruc.offsideboom4 = (float)doe;
                }
                if (txtOffSideB5.Text.Length > 0)
                {
                    doe = System.Convert.ToDouble(txtOffSideB5.Text) / 2.54;
                    if (showinfeet)
                    {
                        txtOffSideB5.Text = doe.ToString("0.0");
                        txtOffSideB5.Tag = doe;
                    }
                    myequipstruc.offsideboom5 = (float)doe;
                }
                if (txtOffSideB6.Text.Length > 0)
                {
                    doe = System.Convert.ToDouble(txtOffSideB6.Text) / 2.54;
                    if (showinfeet)
                    {
                        txtOffSideB6.Text = doe.ToString("0.0");
                        txtOffSideB6.Tag = doe;
                    }
                    myequipstruc.offsideboom6 = (float)doe;
                }
                if (txtOffSideB7.Text.Length > 0)
                {
                    doe = System.Convert.ToDouble(txtOffSideB7.Text) / 2.54;
                    if (showinfeet)
                    {
                        txtOffSideB7.Text = doe.ToString("0.0");
                        txtOffSideB7.Tag = doe;
                    }
                    myequipstruc.offsideboom7 = (float)doe;
                }
                if (txtOffSideB8.Text.Length > 0)
                {
                    doe = System.Convert.ToDouble(txtOffSideB8.Text) / 2.54;
                    if (showinfeet)
                    {
                        txtOffSideB8.Text = doe.ToString("0.0");
                        txtOffSideB8.Tag = doe;
                    }
                    myequipstruc.offsideboom8 = (float)doe;
                }
                if (txtOffSideB9.Text.Length > 0)
                {
                    doe = System.Convert.ToDouble(txtOffSideB9.Text) / 2.54;
                    if (showinfeet)
                    {
                        txtOffSideB9.Text = doe.ToString("0.0");
                        txtOffSideB9.Tag = doe;
                    }
                    myequipstruc.offsideboom9 = (float)doe;
                }
                if (txtOffSideB10.Text.Length > 0)
                {
                    doe = System.Convert.ToDouble(txtOffSideB10.Text) / 2.54;
                    if (showinfeet)
                    {
                        txtOffSideB10.Text = doe.ToString("0.0");
                        txtOffSideB10.Tag = doe;
                    }
                    myequipstruc.offsideboom10 = (float)doe;
                }
            }
        }

        //Devices
        private string SelectDevice(int dnumber, bool bSelect)
        {
            // Returns the name for dnumber from equipment.getequipmentdevicename whether or not
            // bSelect is set. With bSelect, the first cmbInterface entry with exactly that text is
            // selected; if none matches, the current selection stays.
            string deviceName = equipment.getequipmentdevicename(dnumber);

            if (bSelect)
            {
                for (int i = 0; i < cmbInterface.Items.Count; i++)
                {
                    if (cmbInterface.Items[i].ToString() == deviceName)
                    {
                        cmbInterface.SelectedIndex = i;
                        break;
                    }
                }
            }
            return deviceName;
        }

        /// <summary>
        /// Maps an interface entry's text back to a number with case-sensitive comparisons. Every
        /// test runs and the last match wins, and unknown text gives 0, the same as "no
        /// integration". Three entries use translated text from Setup.Getrmstring, so they match
        /// only when the combo was filled with the same translations. Two pairs share a number:
        /// "EK-45" and "EK45" give 7, and "EI-4" and "EK45-V2" give 8; 6 and 16 are never returned.
        /// </summary>
        private int getInterfaceDeviceNumber(string name)
        {
            int nr = 0;
            if (name.Equals(Setup.Getrmstring("nointeg", "no integration"))) nr = 0;
            if (name.Equals(Setup.Getrmstring("BoomBox", "Interface Box"))) nr = 1;
            if (name.Equals("Raven Controller")) nr = 2;
            if (name.Equals(Setup.Getrmstring("USBInterface", "USB-Interface Box"))) nr = 3;
            if (name.Equals("Lexion 400/500 Peak CAN-bus")) nr = 4;
            if (name.Equals("MicroTrak")) nr = 5;
            if (name.Equals("EK-45")) nr = 7;
            if (name.Equals("EK45")) nr = 7;
            if (name.Equals("EI-4")) nr = 8;
            if (name.Equals("EK45-V2")) nr = 8;
            if (name.Equals("EI-8")) nr = 9;
            if (name.Equals("EI-12")) nr = 10;
            if (name.Equals("EIR-8")) nr = 11;
            if (name.Equals("LH5000")) nr = 12;
            if (name.Equals("CAN Bridge")) nr = 13;
            if (name.Equals("EC-Surveyor")) nr = 14;
            if (name.Equals("EK45BT")) nr = 15;
            if (name.Equals("EI-4BT")) nr = 17;
            if (name.Equals("EI-8BT")) nr = 18;
            if (name.Equals("MicroTrak-BT")) nr = 19;
            if (name.Equals("Raven-BT")) nr = 20;
            if (name.Equals("FreePilot BT V2")) nr = 21;
            if (name.Equals("EK45SERIAL")) nr = 22;
            return nr;
        }

        //interfaces
        private void LoadInterfaceSelection()
        {

            // The old selection is kept by position, not by text, because the list is rebuilt from
            // scratch. If the item set changes, the same index names another entry, and the index
            // must stay below the new item count for the assignment at the end.
            int deviceNr = cmbInterface.SelectedIndex;
            cmbInterface.Items.Clear();
           
            // Entry 0 is "no integration", which getInterfaceDeviceNumber maps to 0.
            cmbInterface.Items.Add(Setup.Getrmstring("nointeg", "no integration"));

            chkRecordslog.Visible=false;
            label3.Visible=false;

            // Item sets add up per application name: FarmerGPS entries here, then either the
            // HeliGPS EK45 entries or, for every other name, the USB-Interface entry, then the
            // extra list for PRO-TEC gps and SprayPRO.
            if (Setup.appname == "FarmerGPS")
            {
                cmbInterface.Items.Add(Setup.Getrmstring("BoomBox", "Interface Box"));
                cmbInterface.Items.Add("EI-4");
                cmbInterface.Items.Add("EI-4BT");
                cmbInterface.Items.Add("EI-8");
                cmbInterface.Items.Add("EI-8BT");
                // FreePilot BT V2 is offered only when autosteer is 1 and the autosteer device
                // string contains "V2".
                if (Setup.autosteer == 1)
                {
                    if (Setup.AutosteerDevice.IndexOf("V2") > -1){ cmbInterface.Items.Add("FreePilot BT V2");}
                }
                cmbInterface.Items.Add("MicroTrak");
                cmbInterface.Items.Add("MicroTrak-BT");
                cmbInterface.Items.Add("Lexion 400/500 Peak CAN-bus");
                cmbInterface.Items.Add("CAN Bridge");
                cmbInterface.Items.Add("LH5000");
                cmbInterface.Items.Add("Raven Controller");
                cmbInterface.Items.Add("Raven-BT");
                chkBoomsInSequence.Visible = false;
                tabControl1.Controls.Remove(tabKeyboard);

                chkRecordslog.Visible=true;
                label3.Visible=true;
                // The record-log check box mirrors Setup.collectfielddata, where 1 means checked.
                if (Setup.collectfielddata == 1) chkRecordslog.Checked = true; else chkRecordslog.Checked = false;
            }
            
            // Without autosteer, the autosteer tab and nudge controls are removed or hidden, and
            // Setup.touchNudgeL and Setup.touchT are forced to 0. An exception in any step
            // silently skips the steps after it.
            if (Setup.autosteer != 1)
            {
                try
                {
                    tabControl1.Controls.Remove(tabAutosteer);
                    lblNudge.Visible = false;
                    lblunit2.Visible = false;
                    txtNudge.Visible = false;
                    chktouchNudgeL.Visible = false;
                    Setup.touchNudgeL = 0;
                    Setup.touchT = 0;
                    chktouchT.Visible = false;
                }
                catch
                {
                }
            }

            if (Setup.appname == "HeliGPS")
            {
                txtSystemlag.Visible = true;
                lblSystemlag.Visible = true;
                label19.Visible = true;
                cmbInterface.Items.Add(Setup.Getrmstring("BoomBox", "Interface Box"));
                cmbInterface.Items.Add("EK45");
                cmbInterface.Items.Add("EK45-V2");
                cmbInterface.Items.Add("EK45BT");
                cmbInterface.Items.Add("EK45SERIAL");
                lblDelay.Visible = false;
                txtEDelayOFF.Visible = false;
                txtEDelayON.Visible = false;
                label56.Visible = false;
                label58.Visible = false;
                chkCompletion.Visible = false;
                btnAutoTest.Visible = false;
                lblAutoTest.Visible = false;
                chkAOutputNMEARMC.Visible = false;
                chkAOutputTargetLL.Visible = false;
            }
            else
            {
                txtSystemlag.Visible = false;
                lblSystemlag.Visible = false;
                label19.Visible = false;
                // Outside HeliGPS, the system lag field is hidden and Setup.Systemlag is reset to
                // 0.
                Setup.Systemlag = 0;
                cmbInterface.Items.Add(Setup.Getrmstring("USBInterface", "USB-Interface Box"));
                tabControl1.Controls.Remove(tabVolumes);
            }

            if(Setup.appname == "PRO-TEC gps" || Setup.appname == "SprayPRO")
            {
                cmbInterface.Items.Add("EI-4");
                cmbInterface.Items.Add("EI-4BT");
                cmbInterface.Items.Add("EI-8");
                cmbInterface.Items.Add("EI-8BT");
                cmbInterface.Items.Add("MicroTrak");
                cmbInterface.Items.Add("MicroTrak-BT");
                cmbInterface.Items.Add("Raven Controller");
                cmbInterface.Items.Add("Raven-BT");
                tabControl1.Controls.Remove(tabKeyboard);
                chkBoomsInSequence.Visible = true;      
                // The autosteer tab may already have been removed above, so it is looked up by
                // control name and renamed only if still present.
                if (tabControl1.Controls["tabAutosteer"] != null)
                {
                    tabControl1.Controls["tabAutosteer"].Text =  "Send";
                }
                

                btnAutoTest.Visible = false;
                lblAutoTest.Visible = false;
                chkAOutputNMEARMC.Visible = false;
                chkAOutputTargetLL.Visible = false;
            }

            if (Setup.Weatherenabled == 0)
            {
                // This looks the tab up by control name and expects tabControl1 to contain one
                // named tabWeather.
                tabControl1.Controls["tabWeather"].Visible = false;
            }

            // -1 means nothing was selected before the rebuild, and then nothing is selected after
            // it.
            if (deviceNr > -1)
            {
                cmbInterface.SelectedIndex = deviceNr;
            }
        }
    }
}
