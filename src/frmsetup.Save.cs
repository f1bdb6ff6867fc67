/*
 * Pushes the setup form's edits back into the program's shared settings and data. When the form
 * closes, update applies path, network, autosteer and display settings. It then calls
 * saveequipfields, which folds the selected equipment entry's controls into myequipstruc and
 * writes it back into lstEquipment. Next it rebuilds the equipment and field collections from the
 * list boxes, writes them to file and asks the main form to refresh. saveequipfields derives boom
 * offsets, ports, Bluetooth addresses and flags from the interface device number, with later
 * blocks overriding earlier ones; savefieldfields does the same for a field entry, stripping
 * forbidden characters from its name. Most steps catch and log exceptions through error.log, so
 * bad input ends only the block it is in.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;


namespace ZALRERIX.GPS
{
	public partial class frmsetup:System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs update on every close, so whatever the controls hold is applied and written out;
		/// the handler never sets e.Cancel, so a failed save does not keep the form open.
		/// </summary>
		private void frmsetup_Closing(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			update();
		}

		//' Browse for a file and return the selected file name.

		private string Browse(string direc,string filter)
		{
			// Stays empty when the dialog is dismissed, so callers get an empty string rather than
			// null on cancel.
			string browsefile = "";
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			var _with1 = openFileDialog1;
			_with1.InitialDirectory = direc;
			_with1.Filter = filter;
			_with1.FilterIndex = 1;
			// RestoreDirectory puts the process's current directory back after the dialog, so
			// later relative paths are not resolved against the folder the user browsed to.
			_with1.RestoreDirectory = true;
			if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				browsefile = openFileDialog1.FileName;
			}
            return browsefile;
		}

		/// <summary>
		/// Copies the text boxes of the selected field entry into myfieldstruc and writes it back
		/// over the same lstFields item; with no selection nothing happens.
		/// </summary>
		private void savefieldfields()
		{
			try
            {
				// Without a selection there is no list slot to write back to, so the whole save is
				// skipped.
				if (lstFields.SelectedIndex > -1) {
					bool reset = false;
					// Each check runs only while nothing has been found yet, so invalid ends up
					// holding the position of the first forbidden character in this fixed order,
					// not the leftmost one in the text.
					int invalid = txtFieldname.Text.IndexOf("\\");
					if (invalid < 0)
						invalid = txtFieldname.Text.IndexOf(":");
					if (invalid < 0)
						invalid = txtFieldname.Text.IndexOf(">");
					if (invalid < 0)
						invalid = txtFieldname.Text.IndexOf("<");
					if (invalid < 0)
						invalid = txtFieldname.Text.IndexOf("/");
					if (invalid < 0)
						invalid = txtFieldname.Text.IndexOf("\"");
					if (invalid < 0)
						invalid = txtFieldname.Text.IndexOf("|");
					if (invalid < 0)
						invalid = txtFieldname.Text.IndexOf(";");
					if (invalid < 0)
						invalid = txtFieldname.Text.IndexOf(".");
					if (invalid < 0)
						invalid = txtFieldname.Text.IndexOf("#");
					// Removes one character per pass and rescans from the start until none of the
					// ten characters is left, e.g. "a:b.c" loses the colon, then the dot, and
					// becomes "abc"; reset records that at least one was removed.
					while (invalid >= 0)
                    {
						txtFieldname.Text = txtFieldname.Text.Substring(0, invalid) + txtFieldname.Text.Substring(invalid + 1);
						invalid = txtFieldname.Text.IndexOf("\\");
						if (invalid < 0)
							invalid = txtFieldname.Text.IndexOf(":");
						if (invalid < 0)
							invalid = txtFieldname.Text.IndexOf(">");
						if (invalid < 0)
							invalid = txtFieldname.Text.IndexOf("<");
						if (invalid < 0)
							invalid = txtFieldname.Text.IndexOf("/");
						if (invalid < 0)
							invalid = txtFieldname.Text.IndexOf("\"");
						if (invalid < 0)
							invalid = txtFieldname.Text.IndexOf("|");
						if (invalid < 0)
							invalid = txtFieldname.Text.IndexOf(";");
						if (invalid < 0)
							invalid = txtFieldname.Text.IndexOf(".");
						if (invalid < 0)
							invalid = txtFieldname.Text.IndexOf("#");
						reset = true;
					}
					if (reset)
                    {
						// Shown once after all removals, however many characters were stripped.
						MessageBox.Show(this, Setup.Getrmstring("WarChar", "Please do not use characters such as") + "  \\,<,>,/,: !", Setup.Getrmstring("MsgWarning", "Warning"));
					}
					myfieldstruc.name = txtFieldname.Text;
					myfieldstruc.legal = txtFieldlegal.Text;
					myfieldstruc.ownership = (Int16)cmbFieldOwnership.SelectedIndex;
					txtFieldAcres.Text = Setup.checkforonedot(txtFieldAcres.Text);
					if (Setup.area == "acre") {
						myfieldstruc.area = Convert.ToDouble(txtFieldAcres.Text);
					} else {
						double tem = Convert.ToDouble(txtFieldAcres.Text);
						// Area is kept in one unit: when Setup.area is not "acre", the entry is
						// scaled, e.g. 10 becomes 24.710538.
						myfieldstruc.area = tem * 2.4710538;
					}
					lstFields.Items[lstFields.SelectedIndex] = myfieldstruc;
				}
			} catch (Exception ex) {
				error.log(ex.ToString() + "\n" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Builds myequipstruc from every equipment control of the selected entry, deriving boom
		/// positions, ports and flags, then stores it in lstEquipment and, if the names match, in
		/// equipment.selequip; update calls it before the equipment list is written to file.
		/// </summary>
		private void saveequipfields()
		{

			try
            {
				if (lstEquipment.SelectedIndex > -1) {
					// Re-enabled on every save; the block for devices 1, 7 and 22 further down
					// disables and clears them again, so they stay usable only for other devices.
					chkEnableKeyboard.Enabled = true;
					chkRavenKeyboardIndependant.Enabled = true;
					if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug("saveequipfields()");
					myequipstruc.name = txtEquipname.Text;
					myequipstruc.operation = txtOperation.Text;
					myequipstruc.boomsinsequence = chkBoomsInSequence.Checked;
					// Only pic12.Tag is tested for null, and then all nine junction pictures are
					// read as int: a Tag of 1 marks the pair as not in sequence, any other value
					// as in sequence.
					if (pic12.Tag != null) {
						if ((int)pic23.Tag == 1)
							myequipstruc.b23seq = false; else myequipstruc.b23seq = true;
						if ((int)pic12.Tag == 1)
							myequipstruc.b12seq = false; else myequipstruc.b12seq = true;
						if ((int)pic34.Tag == 1)
							myequipstruc.b34seq = false; else myequipstruc.b34seq = true;
						if ((int)pic45.Tag == 1)
							myequipstruc.b45seq = false; else myequipstruc.b45seq = true;
						if ((int)pic56.Tag == 1)
							myequipstruc.b56seq = false; else myequipstruc.b56seq = true;
						if ((int)pic67.Tag == 1)
							myequipstruc.b67seq = false; else myequipstruc.b67seq = true;
						if ((int)pic78.Tag == 1)
							myequipstruc.b78seq = false; else myequipstruc.b78seq = true;
						if ((int)pic89.Tag == 1)
							myequipstruc.b89seq = false; else myequipstruc.b89seq = true;
						if ((int)pic910.Tag == 1)
							myequipstruc.b910seq = false; else myequipstruc.b910seq = true;
					}
					// Text boxes must be normalised before any of them is converted below.
					checkvalues();
					myequipstruc.nobooms = Convert.ToInt16(numBooms.Value);
					int temp = 0;
					if ((cmbInterface.SelectedItem != null)) {
						temp = getInterfaceDeviceNumber(cmbInterface.SelectedItem.ToString());
						myequipstruc.device = temp;
					}
					// Devices 12 and 14 force zero booms and wiredmain 1; wiredmain is rewritten
					// again by chkWiredMain and the device blocks below, so the last block that
					// matches decides its final value.
					if (myequipstruc.device == 12 | myequipstruc.device == 14) {
						myequipstruc.nobooms = 0;
						myequipstruc.wiredmain = 1;
					}
					// With zero booms the boom positions are laid out by the in-sequence branch
					// below.
					if (myequipstruc.nobooms == 0)
						myequipstruc.boomsinsequence = true;
					// The helper picked by radfeet runs before the offsets are computed, because
					// those read the boom widths and equipment values held in myequipstruc.
					if (radfeet.Checked) {
						radmeterTOequipstruc(false);
					} else {
						radfeetToequipstruc(false);
					}
					// Out of sequence, only pairs flagged in sequence are chained: boom n+1 is
					// placed next to boom n by adding the two half widths to its side offset and
					// copying its forward offset; unflagged booms keep the offsets already in
					// myequipstruc.
					if (!myequipstruc.boomsinsequence) {
						if (myequipstruc.b12seq) {
							myequipstruc.offsideboom2 = myequipstruc.offsideboom1 + myequipstruc.boom1 / 2f + myequipstruc.boom2 / 2f;
							myequipstruc.offboom2 = myequipstruc.offboom1;
						}
						if (myequipstruc.b23seq) {
							myequipstruc.offsideboom3 = myequipstruc.offsideboom2 + myequipstruc.boom2 / 2f + myequipstruc.boom3 / 2f;
							myequipstruc.offboom3 = myequipstruc.offboom2;
						}
						if (myequipstruc.b34seq) {
							myequipstruc.offsideboom4 = myequipstruc.offsideboom3 + myequipstruc.boom3 / 2f + myequipstruc.boom4 / 2f;
							myequipstruc.offboom4 = myequipstruc.offboom3;
						}
						if (myequipstruc.b45seq) {
							myequipstruc.offsideboom5 = myequipstruc.offsideboom4 + myequipstruc.boom4 / 2f + myequipstruc.boom5 / 2f;
							myequipstruc.offboom5 = myequipstruc.offboom4;
						}
						if (myequipstruc.b56seq) {
							myequipstruc.offsideboom6 = myequipstruc.offsideboom5 + myequipstruc.boom5 / 2f + myequipstruc.boom6 / 2f;
							myequipstruc.offboom6 = myequipstruc.offboom5;
						}
						if (myequipstruc.b67seq) {
							myequipstruc.offsideboom7 = myequipstruc.offsideboom6 + myequipstruc.boom6 / 2f + myequipstruc.boom7 / 2f;
							myequipstruc.offboom7 = myequipstruc.offboom6;
						}
						if (myequipstruc.b78seq) {
							myequipstruc.offsideboom8 = myequipstruc.offsideboom7 + myequipstruc.boom7 / 2f + myequipstruc.boom8 / 2f;
							myequipstruc.offboom8 = myequipstruc.offboom7;
						}
						if (myequipstruc.b89seq) {
							myequipstruc.offsideboom9 = myequipstruc.offsideboom8 + myequipstruc.boom8 / 2f + myequipstruc.boom9 / 2f;
							myequipstruc.offboom9 = myequipstruc.offboom8;
						}
						if (myequipstruc.b910seq) {
							myequipstruc.offsideboom10 = myequipstruc.offsideboom9 + myequipstruc.boom9 / 2f + myequipstruc.boom10 / 2f;
							myequipstruc.offboom10 = myequipstruc.offboom9;
						}
					} else {
						// In sequence, all ten booms share one forward offset from offsetinline,
						// scaled by 12 to the unit the boom widths use.
						myequipstruc.offboom1 = (float)myequipstruc.offsetinline * 12f;
						myequipstruc.offboom2 = (float)myequipstruc.offsetinline * 12f;
						myequipstruc.offboom3 = (float)myequipstruc.offsetinline * 12f;
						myequipstruc.offboom4 = (float)myequipstruc.offsetinline * 12f;
						myequipstruc.offboom5 = (float)myequipstruc.offsetinline * 12f;
						myequipstruc.offboom6 = (float)myequipstruc.offsetinline * 12f;
						myequipstruc.offboom7 = (float)myequipstruc.offsetinline * 12f;
						myequipstruc.offboom8 = (float)myequipstruc.offsetinline * 12f;
						myequipstruc.offboom9 = (float)myequipstruc.offsetinline * 12f;
						myequipstruc.offboom10 = (float)myequipstruc.offsetinline * 12f;
						
						double tot= (float)myequipstruc.offsetsite * 12f;

						// Booms are laid edge to edge from one side of the implement, shifted by
						// offsetsite. Example: equipsize 30, offsetsite 0, five booms of 72 give
						// -(180 - 36) = -144 for boom 1, then -72, 0, 72 and 144, centred on zero.
						myequipstruc.offsideboom1 = (float)((myequipstruc.equipsize * 6f - myequipstruc.boom1 / 2f) * -1f - tot);
						myequipstruc.offsideboom2 = myequipstruc.offsideboom1 + myequipstruc.boom1 / 2f + myequipstruc.boom2 / 2f;
						myequipstruc.offsideboom3 = myequipstruc.offsideboom2 + myequipstruc.boom2 / 2f + myequipstruc.boom3 / 2f;
						myequipstruc.offsideboom4 = myequipstruc.offsideboom3 + myequipstruc.boom3 / 2f + myequipstruc.boom4 / 2f;
						myequipstruc.offsideboom5 = myequipstruc.offsideboom4 + myequipstruc.boom4 / 2f + myequipstruc.boom5 / 2f;
						myequipstruc.offsideboom6 = myequipstruc.offsideboom5 + myequipstruc.boom5 / 2f + myequipstruc.boom6 / 2f;
						myequipstruc.offsideboom7 = myequipstruc.offsideboom6 + myequipstruc.boom6 / 2f + myequipstruc.boom7 / 2f;
						myequipstruc.offsideboom8 = myequipstruc.offsideboom7 + myequipstruc.boom7 / 2f + myequipstruc.boom8 / 2f;
						myequipstruc.offsideboom9 = myequipstruc.offsideboom8 + myequipstruc.boom8 / 2f + myequipstruc.boom9 / 2f;
						myequipstruc.offsideboom10 = myequipstruc.offsideboom9 + myequipstruc.boom9 / 2f + myequipstruc.boom10 / 2f;
					}
					// Conversion errors here leave the rest of the entry unsaved, since the outer
					// catch only logs.
					myequipstruc.cost = Convert.ToDouble(txtCost.Text);
					myequipstruc.delayON = (float)Convert.ToDouble(txtEDelayON.Text);
					// Only the upper bound is enforced: 12.5 becomes 10, while negative delays
					// pass unchanged.
					if (myequipstruc.delayON > 10f)
						myequipstruc.delayON = 10f;
					myequipstruc.delayOFF = (float)Convert.ToDouble(txtEDelayOFF.Text);
					if (myequipstruc.delayOFF > 10f)
						myequipstruc.delayOFF = 10f;
					if (chkWiredMain.Checked)
						myequipstruc.wiredmain = 1; else myequipstruc.wiredmain = 0;
					if (chkBoom12V.Checked)
						myequipstruc.boomonat12Volt = 1; else myequipstruc.boomonat12Volt = 0;
					if (chkmain12V.Checked)
						myequipstruc.mainonat12Volt = 1; else myequipstruc.mainonat12Volt = 0;
					// Apart from device 3, any configuration with booms clears the wired main flag
					// set just above.
					if (!(myequipstruc.device == 3)) {
						if (myequipstruc.nobooms > 0)
							myequipstruc.wiredmain = 0;
					}
					myequipstruc.deviceWrite = cmbInterfaceWrite.SelectedIndex;
					if (myequipstruc.deviceWrite == 3) {
						// The label carries a name longer than three characters only when an
						// address was chosen; the numeric address itself is kept in its Tag.
						if (lblBTWrite.Text.Length > 3) {
							myequipstruc.BTAddressWrite = Convert.ToInt64(lblBTWrite.Tag.ToString());
							myequipstruc.BTAddressWriteName = lblBTWrite.Text;
						}
					}
					// Both flags are reset on each save so a previous device's setting does not
					// carry over; the blocks below may set them again.
					myequipstruc.colorchange = 0;
					myequipstruc.checkio = 0;
					// Devices 4, 13 and 16 always use colour change with the delay from
					// txtyielddelay, have no booms and a wired main.
					if (myequipstruc.device == 4 | myequipstruc.device == 13 | myequipstruc.device == 16) {
						myequipstruc.colorchange = 1;
						myequipstruc.ratechange = Convert.ToInt16(txtyielddelay.Text);
						myequipstruc.nobooms = 0;
						myequipstruc.wiredmain = 1;
					}
					if (myequipstruc.device == 14) {
						if (chkIO.Checked) {
							myequipstruc.checkio = 1;
						} else {
							myequipstruc.checkio = 0;
						}
					}
					// Devices 13 and 16 get the same -10 port value that the Bluetooth block below
					// assigns.
					if (myequipstruc.device == 16 | myequipstruc.device == 13) {
						myequipstruc.comport = -10;
						Yield.WarningHeaderwidth = 0;
					}
					// A deviceWrite of 0 turns auto boom off; otherwise the write port defaults to
					// 0 at 9600 baud before the selection is read.
					if (myequipstruc.deviceWrite > 0) {
						bool showvra = true;
						myequipstruc.comportWrite = 0;
						myequipstruc.baudrateWrite = 9600;
						if (Setup.appname == "HeliGPS") {
							// For HeliGPS with radAutoCalEK45 checked the write port is fixed at
							// -10 and the port combo box is ignored.
							if (radAutoCalEK45.Checked) {
								showvra = false;
								myequipstruc.comportWrite = -10;
							}
						}
						if (VRAport.SelectedIndex > -1 && showvra) {
							string tempn = VRAport.SelectedItem.ToString();
							// Port names are cut after "COM", e.g. "Port (COM7)" leaves "7)",
							// which goes through Setup.onlynumeric before parsing; a name without
							// "COM" falls back to "1".
							int k = tempn.IndexOf("COM");

							if (k > -1)
								tempn = tempn.Substring(k + 3); else tempn = "1";
							tempn = Setup.onlynumeric(tempn);
							myequipstruc.comportWrite = Convert.ToInt16(tempn);
							myequipstruc.baudrateWrite = 9600;
						}
						// The deviceWrite test repeats the enclosing condition, so only the check
						// box decides here.
						if (chkAutoboom.Checked & myequipstruc.deviceWrite > 0) {
							myequipstruc.autoboom = 1;
							myequipstruc.autoboomONtime = Convert.ToInt16(numON.Value);
							myequipstruc.autoboomOFFtime = Convert.ToInt16(numOFF.Value);
						} else {
							myequipstruc.autoboom = 0;
							myequipstruc.autoboomONtime = 0;
							myequipstruc.autoboomOFFtime = 0;
						}
						if (chkIO.Checked & myequipstruc.deviceWrite > 0) {
							myequipstruc.checkio = 1;
						} else {
							myequipstruc.checkio = 0;
						}
					} else {
						myequipstruc.autoboom = 0;
					}


					// Devices 1, 7 and 22 take their port from cmbIntPort unless chkIntCom shares
					// the port with the interface box, in which case the port is 0.
					if (myequipstruc.device == 1 | myequipstruc.device == 7 | myequipstruc.device == 22) {
						if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug("saveequipfields() EK45");
						if (!chkIntCom.Checked) {
							if (cmbIntPort.SelectedIndex > -1) {
								// A port that cannot be parsed leaves the previous comport in
								// place but still sets the baud rate.
								try {
									string tempn = cmbIntPort.SelectedItem.ToString();
									int k = tempn.IndexOf("COM");

                                    if (k > -1)
										tempn = tempn.Substring(k + 3); else tempn = "1";
									tempn = Setup.onlynumeric(tempn);
									myequipstruc.comport = Convert.ToInt16(tempn);
								} catch {
								}
								myequipstruc.baudrate = 9600;
                                // Device 22 runs at 460800 baud; the other two use 9600.
                                if (myequipstruc.device == 22) myequipstruc.baudrate = 460800;
							}
							myequipstruc.interfaceboxsameport = false;
						} else {
							myequipstruc.comport = 0;
							myequipstruc.interfaceboxsameport = true;
						}
						// These devices turn off the separate keyboard and its port in the shared
						// settings, which also overrides the value update set just before this
						// call.
						Setup.keyboardportisvalid = false;
						Setup.Keyboardcomport = 0;
						chkRavenKeyboardIndependant.Checked = false;
						chkRavenKeyboardIndependant.Enabled = false;
						chkEnableKeyboard.Enabled = false;
						chkEnableKeyboard.Checked = false;
					}
					// Each device in this list is addressed by Bluetooth: comport is -10 and UseBT
					// is 1, and any other device has its Bluetooth address cleared.
					if (myequipstruc.device == 13 | myequipstruc.device == 15 | myequipstruc.device == 16 | myequipstruc.device==17 | myequipstruc.device == 18 | myequipstruc.device == 19 | myequipstruc.device ==20 | myequipstruc.device==21) {
						myequipstruc.comport = -10;
						myequipstruc.UseBT = 1;
						if (lblBTAddress.Text.Length > 3) {
							string temp1 = lblBTAddress.Tag.ToString();
							myequipstruc.BTAddress = Convert.ToInt64(temp1);
							myequipstruc.BTAddressName = lblBTAddress.Text;
                        } else
                        {
							myequipstruc.BTAddress = 0;
							myequipstruc.BTAddressName = "";
						}
                        // Device 21 takes the address and name held by autosteer, replacing
                        // whatever the label carried.
                        if(myequipstruc.device == 21)
                        {
							myequipstruc.BTAddress = autosteer.BTAddress;
							myequipstruc.BTAddressName = autosteer.BTAddressName;
						}
					} else {
						myequipstruc.UseBT = 0;
						myequipstruc.BTAddress = 0;
						myequipstruc.BTAddressName = "";
					}
					// For these devices colour change and boom display come from the Raven-style
					// check boxes; otherwise the boom widths are checked against the implement
					// size.
					if (myequipstruc.device == 2 | myequipstruc.device == 5 | myequipstruc.device == 12 | myequipstruc.device == 14 | myequipstruc.device==19 || myequipstruc.device==20) {
                        myequipstruc.wiredmain = 0;
						// Device 12 is the only one here that keeps a wired main.
						if (myequipstruc.device == 12)
							myequipstruc.wiredmain = 1;
						if (chkBoomONOFFRaven.Checked) {
							myequipstruc.boomONOFFdisplay = 1;
						} else
							myequipstruc.boomONOFFdisplay = 0;
						if (chkChangeColor.Checked) {
							// Device 14 never uses colour change even when the box is checked.
							if (myequipstruc.device == 14) {
								myequipstruc.colorchange = 0;
							} else {
								myequipstruc.colorchange = 1;
							}
						} else
							myequipstruc.colorchange = 0;
						myequipstruc.ratechange = System.Convert.ToInt16(numChange.Value);
						// Numbers below 15 (2, 5, 12, 14) use a serial port from cmbComPort2, with
						// 0 when none is picked; 19 and 20 use the Bluetooth label.
						if (myequipstruc.device < 15) {
							if (cmbComPort2.SelectedIndex > -1) {
								string tempn = cmbComPort2.SelectedItem.ToString();
								int k = tempn.IndexOf("COM");
								if (k > -1)
									tempn = tempn.Substring(k + 3); else tempn = "1";
								tempn = Setup.onlynumeric(tempn);
								myequipstruc.comport = Convert.ToInt16(tempn);
								myequipstruc.baudrate = 9600;
							} else
								myequipstruc.comport = 0;
						} else {
							if (lblBTAddress.Text.Length > 3) {
								myequipstruc.BTAddressName = lblBTAddress.Text;
								myequipstruc.BTAddress = System.Convert.ToInt64(lblBTAddress.Tag.ToString());
							}
						}
					} else {
						// The check only warns and still saves. Example with equipsize 30: booms
						// totalling 348 give 29, a difference of 1, so no warning; a total of 300
						// gives 25, a difference of 5, so the message appears. A total under 10
						// always warns.
						if (myequipstruc.nobooms > 0 && myequipstruc.boomsinsequence) {
							double start = myequipstruc.boom1 + myequipstruc.boom2 + myequipstruc.boom3 + myequipstruc.boom4 + myequipstruc.boom5 + myequipstruc.boom6 + myequipstruc.boom7 + myequipstruc.boom8 + myequipstruc.boom9 + myequipstruc.boom10;
							if (start < 10 | Math.Abs((start / 12) - myequipstruc.equipsize) > 2) {
								MessageBox.Show(this, Setup.Getrmstring("EquipmentsizeMismatch", "Equipmentsize and total boomsize mismatch!") + "\r\n" + Setup.Getrmstring("Equipmentsize2", "Please correct!"), Setup.Getrmstring("Error", "Error") + Setup.Getrmstring("Size", "Size"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
							}
						}
						if (chkBoomONOFF.Checked) {
							myequipstruc.boomONOFFdisplay = 1;
						} else
							myequipstruc.boomONOFFdisplay = 0;
					}
					// The autosteer flag is cleared on every save from this form.
					myequipstruc.autosteer = 0;
					// Convert.ToByte throws for values above 255, which the outer catch logs,
					// leaving the rest unsaved.
					myequipstruc.colboom1 = Convert.ToByte(nColorB1.Value);
					myequipstruc.colboom2 = Convert.ToByte(nColorB2.Value);
					myequipstruc.colboom3 = Convert.ToByte(nColorB3.Value);
					myequipstruc.colboom4 = Convert.ToByte(nColorB4.Value);
					myequipstruc.colboom5 = Convert.ToByte(nColorB5.Value);
					myequipstruc.colboom6 = Convert.ToByte(nColorB6.Value);
					myequipstruc.colboom7 = Convert.ToByte(nColorB7.Value);
					myequipstruc.colboom8 = Convert.ToByte(nColorB8.Value);
					myequipstruc.colboom9 = Convert.ToByte(nColorB9.Value);
					myequipstruc.colboom10 = Convert.ToByte(nColorB10.Value);
					// Any boom colour above zero sets colorchange to 2, overriding every value
					// assigned earlier.
					if (myequipstruc.colboom1 > 0 |myequipstruc.colboom2 >0| myequipstruc.colboom3 > 0 | myequipstruc.colboom4 > 0 | myequipstruc.colboom5 > 0 | myequipstruc.colboom6 > 0 | myequipstruc.colboom7 > 0 | myequipstruc.colboom8 > 0 | myequipstruc.colboom9 > 0 | myequipstruc.colboom10 > 0) {
						myequipstruc.colorchange = 2;
					}
				}
				if (lstEquipment.SelectedIndex > -1) {
					lstEquipment.Items[lstEquipment.SelectedIndex] = myequipstruc;
                } else error.log("Error in selectedindex=" + lstEquipment.SelectedIndex.ToString());
				// Matched by name, so the active equipment picks up the edit without reselecting
				// it, and only when the names are still equal after this save.
				if (equipment.selequip.name == myequipstruc.name) {
					equipment.selequip = myequipstruc;
				}
				if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug(equipment.getequipmentline("DEBUG: ", myequipstruc));
			} catch (Exception ex) {
				error.log(ex.ToString() + "\n" + ex.StackTrace);
			}
		}
		/// <summary>
		/// Runs every numeric equipment text box through Setup.checkforonedot and writes the result
		/// back, so the conversions in saveequipfields read the normalised text and the form shows
		/// it.
		/// </summary>
		private void checkvalues()
		{
			//Convert commas to decimal points and only one decimal point
			txtEquipoffset.Text = Setup.checkforonedot(txtEquipoffset.Text);
			txtEquipsize.Text = Setup.checkforonedot(txtEquipsize.Text);
			txtGEquipSize.Text = Setup.checkforonedot(txtGEquipSize.Text);
			txtOffsetSite.Text = Setup.checkforonedot(txtOffsetSite.Text);
			txtCost.Text = Setup.checkforonedot(txtCost.Text);
			txtEDelayON.Text = Setup.checkforonedot(txtEDelayON.Text);
			txtSizeB1.Text = Setup.checkforonedot(txtSizeB1.Text);
			txtSizeB2.Text = Setup.checkforonedot(txtSizeB2.Text);
			txtSizeB3.Text = Setup.checkforonedot(txtSizeB3.Text);
			txtSizeB4.Text = Setup.checkforonedot(txtSizeB4.Text);
			txtSizeB5.Text = Setup.checkforonedot(txtSizeB5.Text);
			txtSizeB6.Text = Setup.checkforonedot(txtSizeB6.Text);
			txtSizeB7.Text = Setup.checkforonedot(txtSizeB7.Text);
			txtSizeB8.Text = Setup.checkforonedot(txtSizeB8.Text);
			txtSizeB9.Text = Setup.checkforonedot(txtSizeB9.Text);
			txtSizeB10.Text = Setup.checkforonedot(txtSizeB10.Text);
			txtOffB1.Text = Setup.checkforonedot(txtOffB1.Text);
			txtOffB2.Text = Setup.checkforonedot(txtOffB2.Text);
			txtOffB3.Text = Setup.checkforonedot(txtOffB3.Text);
			txtOffB4.Text = Setup.checkforonedot(txtOffB4.Text);
			txtOffB5.Text = Setup.checkforonedot(txtOffB5.Text);
			txtOffB6.Text = Setup.checkforonedot(txtOffB6.Text);
			txtOffB7.Text = Setup.checkforonedot(txtOffB7.Text);
			txtOffB8.Text = Setup.checkforonedot(txtOffB8.Text);
			txtOffB9.Text = Setup.checkforonedot(txtOffB9.Text);
			txtOffB10.Text = Setup.checkforonedot(txtOffB10.Text);
			txtOffSideB1.Text = Setup.checkforonedot(txtOffSideB1.Text);
			txtOffSideB2.Text = Setup.checkforonedot(txtOffSideB2.Text);
			txtOffSideB3.Text = Setup.checkforonedot(txtOffSideB3.Text);
			txtOffSideB4.Text = Setup.checkforonedot(txtOffSideB4.Text);
			txtOffSideB5.Text = Setup.checkforonedot(txtOffSideB5.Text);
			txtOffSideB6.Text = Setup.checkforonedot(txtOffSideB6.Text);
			txtOffSideB7.Text = Setup.checkforonedot(txtOffSideB7.Text);
			txtOffSideB8.Text = Setup.checkforonedot(txtOffSideB8.Text);
			txtOffSideB9.Text = Setup.checkforonedot(txtOffSideB9.Text);
			txtOffSideB10.Text = Setup.checkforonedot(txtOffSideB10.Text);
		}
		
		/// <summary>
		/// Applies every setting from the form in a fixed order: paths first so the files below go
		/// to the new folder, then the equipment entry, value entries and autosteer values, then
		/// the equipment and field files, then the main form refresh and settings save.
		/// </summary>
		private void update()
		{
			try
			{
				timerAutoTest.Enabled = false;
				// A new log folder is created when missing, the application's XML file is copied
				// into it, and the data file paths are moved with it; on failure the old logspath
				// is kept and a message shown.
				if (Setup.logspath != txtLogs.Text) {
					try {
						txtLogs.Text = txtLogs.Text.Trim();
						if (!(System.IO.Directory.Exists(txtLogs.Text))) {
							System.IO.Directory.CreateDirectory(txtLogs.Text);
							System.IO.File.Copy(Setup.logspath + "\\" + Setup.appname + ".XML", txtLogs.Text + "\\" + Setup.appname + ".XML");
						}
						Setup.logspath = txtLogs.Text;
						Setup.fieldsfile = Setup.logspath + "\\fields.txt";
						Setup.equipmentfile = Setup.logspath + "\\equipment.txt";
                        Setup.gpstracefile = Setup.logspath + "\\gpstrace.txt";
                        Setup.temppath = Setup.logspath + "\\temp";
                    } catch (Exception ex) {
						error.log("Showed MessageBox for error:" + ex.Message + "\r\nSet Setup.logspath=" + txtLogs.Text);
						MessageBox.Show(ex.Message + "\r\n" + txtLogs.Text, "Error!!");
					}
				}
				// When the selected equipment differs from the one held in tempequip, a live
				// Bluetooth equipment connection is cancelled.
				if (equipment.tempequip.name.Length > 0) {
					if (equipment.selequip.name != equipment.tempequip.name) {
						if (BTS.EquipmentIsConnected()) {
							BTS.EquipmentBT.Cancel();
						}
					}
				}
				Setup.SpeedOnMain = cmbSpeedFont.SelectedIndex + 1;
				try {
					Setup.GPStcpip = txtTcpip.Text;
					Setup.GPStcpipPort = Convert.ToInt32(txtTcpipPort.Text);
				} catch (Exception ex) {
					error.log("TCPiP:" + txtTcpip.Text + " port:" + txtTcpipPort.Text + ex.ToString() + "\n" + ex.StackTrace);
				}
				try {
					if (Setup.shapepath != txtShapefiledir.Text) {
						System.IO.Directory.CreateDirectory(txtShapefiledir.Text);
					}
					Setup.shapepath = txtShapefiledir.Text;
				} catch (Exception ex) {
					error.log(Setup.shapepath + " ->" + ex.ToString() + "\n" + ex.StackTrace);
				}
				try {
					if (Setup.recordspath != txtRecordsDir.Text) {
						System.IO.Directory.CreateDirectory(txtRecordsDir.Text);
					}
					Setup.recordspath = txtRecordsDir.Text;
				} catch (Exception ex) {
					error.log(Setup.recordspath + " ->" + ex.ToString() + "\n" + ex.StackTrace);
				}
				// Recomputed even when the log folder did not change, so these paths always follow
				// Setup.logspath.
				Setup.fieldsfile = Setup.logspath + "\\fields.txt";
				Setup.equipmentfile = Setup.logspath + "\\equipment.txt";
				Setup.gpstracefile = Setup.logspath + "\\gpstrace.txt";
				if (Setup.Network == 1) {
					if (Setup.netpath != txtNetworkfolder.Text) {
						Setup.netpath = txtNetworkfolder.Text;
						// Only the first HSynch process found is killed, since the loop breaks
						// after one pass, and StartedHSynch is reset so it can be started again.
						if (network.StartedHSynch > 0) {
							Process[] processes = Process.GetProcessesByName("HSynch");
							for (int i = 0; i < processes.Length; i++) {
								processes[i].Kill();
								break;
							}
							network.StartedHSynch = 0;
						}
					}
					try {
						Setup.NetworkID = System.Environment.MachineName;
						// A non-numeric update interval is ignored silently and the old value
						// kept.
						Setup.GoogleUpdate = Convert.ToInt16(txtGoogleUpdate.Text);
					} catch {
					}
				}
				// saveequipfields runs next and may set keyboardportisvalid back to false for
				// devices 1, 7 and 22, so this order matters.
				if (Setup.RavenKeyboardIndependant == 1)
					Setup.keyboardportisvalid = true; else Setup.keyboardportisvalid = false;
				// Must run before the list is copied below so the entry being edited is included
				// in the saved file.
				saveequipfields();
				try {
					saveentries();
				} catch (Exception ex) {
					error.log(ex.ToString() + "\n" + ex.StackTrace);
				}
				try {
					autosteer.Steeraxle = Convert.ToDouble(txtSteerAxle.Text);
					autosteer.MaxAngle = Convert.ToDouble(txtMaxAngle.Text);
					autosteer.ZeroOffset = Convert.ToDouble(txtZeroOffset.Text);
				} catch (Exception ex) {
					error.log(ex.ToString() + "\n" + ex.StackTrace);
				}
				pmainform.UpdateUI();
				// The equipment collection is rebuilt from the list box order and written whole;
				// the list box is the source of truth at this point.
				aequipment.Clear();
				for (int i = 0; i < lstEquipment.Items.Count; i++) {
					aequipment.Add(lstEquipment.Items[i]);
				}
				equipment.writeequipmenttofile(aequipment);
				pmainform.updatecmbequip(-1);
				// Fields are rebuilt and written the same way from lstFields.
				equipment.allfields.Clear();
				for (int i = 0; i < lstFields.Items.Count; i++) {
					equipment.allfields.Add(lstFields.Items[i]);
				}
				Setup.writefields(equipment.allfields);
				pmainform.updatecmbfield();
				try {
					Setup.touchwidthinpercent = Convert.ToInt16(txttouchpercent.Text);
					int a = Convert.ToInt16(txtArrowPixel.Text);
					// Values below 100 are kept, anything else becomes 30, e.g. 150 is stored as
					// 30.
					if (a < 100)
						Setup.arrowsizeinpixel = a; else Setup.arrowsizeinpixel = 30;
				} catch (Exception ex) {
					error.log(ex.ToString() + "\n" + ex.StackTrace);
				}
				//Save settings
				
				pmainform.SaveApplicationSettings(false);
				pmainform.updateweather();
				pmainform.updateautosteer();
				pmainform.resize();
				// The autosteer file is written only when autosteer is enabled.
				if (Setup.autosteer == 1) {
					autosteer.SaveApplicationSettings(false, Setup.logspath + "\\autosteer.xml");
				}
			} catch (Exception ex) {
				error.log(ex.ToString() + "\n" + ex.StackTrace);
			}
		}
		/// <summary>
		/// Converts the guidance entries on the form into Setup values; any non-numeric text
		/// throws, and update catches it, so later entries in this method are then left unchanged.
		/// </summary>
		private void saveentries()
		{
			Setup.lookaheadtime = Convert.ToDouble(txtlookahead.Text);
			// When the unit label is not inch, the values are divided by 100, e.g. 50 gives 0.5;
			// when it is inch, they are multiplied by 0.0254, e.g. 10 gives 0.254.
			if (lblunit2.Text != Setup.Getrmstring("inch", "inch")) {
				Setup.navbarsteps = Convert.ToDouble(txtnavbarsteps.Text) / 100;
				Setup.Nudgedistance = Convert.ToDouble(txtNudge.Text) / 100;
			} else {
				double centimeter = Convert.ToDouble(txtnavbarsteps.Text);
				Setup.navbarsteps = centimeter * 0.0254;
				centimeter = Convert.ToDouble(txtNudge.Text);
				Setup.Nudgedistance = centimeter * 0.0254;
			}
			// Only a non-zero unitpref divides by 2.54, e.g. 100 is stored as about 39.37.
			if (Setup.unitpref == 0) {
				Setup.TiltHeight = Convert.ToDouble(txtTiltHeight.Text);
			} else {
				Setup.TiltHeight = (Convert.ToDouble(txtTiltHeight.Text) / 2.54);
			}
			Setup.Systemlag = Convert.ToDouble(txtSystemlag.Text);
		}
	}

}
