/*
 * Copies the selected equipment record held in myequipstruc into the setup form's controls, and
 * wires simple setup controls to the static Setup settings. setequipmentfields converts stored
 * lengths to metric text when the meter option is checked, picks COM ports and write-device
 * options, loads the boom colours, and ends with SetBoomSeq, which drives the Setb12…Setb910
 * helpers. Most handlers below copy a checkbox or radio state into a Setup field as a 0/1 flag or
 * small code. Others filter keystrokes, sort the field list by name, or change the culture, which
 * saves current edits before the form is refilled.
 */
using System;
using System.Drawing;
using System.Collections;
using System.IO.Ports;
using System.Windows.Forms;

using System.Net.Sockets;

namespace ZALRERIX.GPS
{
	/// <summary>
	/// Zusammenfassung für frmsetup.
	/// </summary>
	public partial class frmsetup : System.Windows.Forms.Form
	{		
		/// <summary>
		/// Refills every equipment control from myequipstruc, which must already hold the record
		/// for the selected list entry. With no selection it only disables the controls. Nothing
		/// here writes back to myequipstruc; saveequipfields does that elsewhere.
		/// </summary>
		private void setequipmentfields()
		{
			// Any exception, such as a stored value outside a NumericUpDown's Minimum..Maximum, is
			// logged by the catch at the end, and every control after the failing line keeps its
			// old value.
			try
			{
				if(lstEquipment.SelectedIndex > -1)
				{
					equipenabled(true);
					string strout = "";
					strout = SelectDevice(myequipstruc.device,true);
                    
					// A stored write-device index past the end of the list falls back to the first
					// entry instead of throwing.
					if(myequipstruc.deviceWrite < cmbInterfaceWrite.Items.Count)
					{
						((ComboBox)cmbInterfaceWrite).SelectedIndex = myequipstruc.deviceWrite;
					}
					else
						((ComboBox)cmbInterfaceWrite).SelectedIndex = 0;

					// For HeliGPS, a write device of 1 or 9 maps to the second entry and 0 to the
					// first. This runs after the range check above, which sets the index from
					// deviceWrite, or to 0 when it is past the end of the list.
					if(Setup.appname == "HeliGPS")
					{
                        if (myequipstruc.deviceWrite == 1 || myequipstruc.deviceWrite == 9) cmbInterfaceWrite.SelectedIndex = 1; 
                        if (myequipstruc.deviceWrite == 0) cmbInterfaceWrite.SelectedIndex = 0;
                    }

					double tmp;
					double tem;
					double tep;
					
					// In metric mode, feet values are multiplied by 0.3048 and shown to two
					// decimals, e.g. an inline offset of 10 gives 3.048, shown as "3.05".
					if(radmeter.Checked)
					{
						// The equipment size has its own stored meter value and is shown without
						// conversion, unlike the offsets and calculated size below.
						txtEquipsize.Text = myequipstruc.equipsizeinmeter.ToString("0.00");
						tmp = myequipstruc.offsetinline * 0.3048;
						tem = myequipstruc.offsetsite * 0.3048;
						txtEquipoffset.Text = tmp.ToString("0.00");
						txtOffsetSite.Text = tem.ToString("0.00");
						tep = myequipstruc.calcsize * 0.3048;
						txtGEquipSize.Text = tep.ToString("0.00");
						
					}
					else
					{
						// Any state other than meter forces the feet radio on, so the imperial
						// values below always match the checked unit.
						radfeet.Checked = true;
						txtEquipsize.Text = myequipstruc.equipsize.ToString("0.00");
						txtEquipoffset.Text = myequipstruc.offsetinline.ToString("0.00");
						txtOffsetSite.Text = myequipstruc.offsetsite.ToString("0.00");
						txtGEquipSize.Text = myequipstruc.calcsize.ToString("0.00");
						
					}
					// Only the upper bound is clamped; a count above the spinner's Maximum shows
					// as Maximum.
					if(myequipstruc.nobooms <= numBooms.Maximum)
					{
						numBooms.Value = myequipstruc.nobooms;
					}
					else
						numBooms.Value = numBooms.Maximum;
					// The boom sizes button and the sequence checkbox only make sense when at
					// least one boom is configured.
					if(myequipstruc.nobooms > 0)
					{
						btnBoomsizes.Enabled = true;
						chkBoomsInSequence.Enabled = true;
					}
					else
					{
						btnBoomsizes.Enabled = false;
						chkBoomsInSequence.Enabled = false;
					}
                   

					// Boom sizes and offsets are stored in inches and shown in centimetres (×
					// 2.54, one decimal), e.g. 20 inches becomes "50.8".
					if(radmeter.Checked)
					{
						tmp = myequipstruc.boom1 * 2.54;
						txtSizeB1.Text = tmp.ToString("0.0");

						tmp = myequipstruc.boom2 * 2.54;
						txtSizeB2.Text = tmp.ToString("0.0");
						
						tmp = myequipstruc.boom3 * 2.54;
						txtSizeB3.Text = tmp.ToString("0.0");

						tmp = myequipstruc.boom4 * 2.54;
						txtSizeB4.Text = tmp.ToString("0.0");

						tmp = myequipstruc.boom5 * 2.54;
						txtSizeB5.Text = tmp.ToString("0.0");

						tmp = myequipstruc.boom6 * 2.54;
						txtSizeB6.Text = tmp.ToString("0.0");

						tmp = myequipstruc.boom7 * 2.54;
						txtSizeB7.Text = tmp.ToString("0.0");

						tmp = myequipstruc.boom8 * 2.54;
						txtSizeB8.Text = tmp.ToString("0.0");

						tmp = myequipstruc.boom9 * 2.54;
						txtSizeB9.Text = tmp.ToString("0.0");

						tmp = myequipstruc.boom10 * 2.54;
						txtSizeB10.Text = tmp.ToString("0.0");
						
						tmp = myequipstruc.offboom1 * 2.54;
						txtOffB1.Text = tmp.ToString("0.0");

						tmp = myequipstruc.offboom2 * 2.54;
						txtOffB2.Text = tmp.ToString("0.0");
						
						tmp = myequipstruc.offboom3 * 2.54;
						txtOffB3.Text = tmp.ToString("0.0");

						tmp = myequipstruc.offboom4 * 2.54;
						txtOffB4.Text = tmp.ToString("0.0");
						
						tmp = myequipstruc.offboom5 * 2.54;
						txtOffB5.Text = tmp.ToString("0.0");

						tmp = myequipstruc.offboom6 * 2.54;
						txtOffB6.Text = tmp.ToString("0.0");
													
						tmp = myequipstruc.offboom7 * 2.54;
						txtOffB7.Text = tmp.ToString("0.0");

						tmp = myequipstruc.offboom8 * 2.54;
						txtOffB8.Text = tmp.ToString("0.0");

						tmp = myequipstruc.offboom9 * 2.54;
						txtOffB9.Text = tmp.ToString("0.0");

						tmp = myequipstruc.offboom10 * 2.54;
						txtOffB10.Text = tmp.ToString("0.0");

						tmp = myequipstruc.offsideboom1 * 2.54;
						txtOffSideB1.Text = tmp.ToString("0.0");
						
						tmp = myequipstruc.offsideboom2 * 2.54;
						txtOffSideB2.Text = tmp.ToString("0.0");
						
						tmp = myequipstruc.offsideboom3 * 2.54;
						txtOffSideB3.Text = tmp.ToString("0.0");
						
						tmp = myequipstruc.offsideboom4 * 2.54;
						txtOffSideB4.Text = tmp.ToString("0.0");
						
						tmp = myequipstruc.offsideboom5 * 2.54;
						txtOffSideB5.Text = tmp.ToString("0.0");
						
						tmp = myequipstruc.offsideboom6 * 2.54;
						txtOffSideB6.Text = tmp.ToString("0.0");
										
						tmp = myequipstruc.offsideboom7 * 2.54;
						txtOffSideB7.Text = tmp.ToString("0.0");
						
						tmp = myequipstruc.offsideboom8 * 2.54;
						txtOffSideB8.Text = tmp.ToString("0.0");
						
						tmp = myequipstruc.offsideboom9 * 2.54;
						txtOffSideB9.Text = tmp.ToString("0.0");
						
						tmp = myequipstruc.offsideboom10 * 2.54;
						txtOffSideB10.Text = tmp.ToString("0.0");
						
					}
					else
					{
						// In feet mode each box also keeps the raw stored value in its Tag; the
						// metric branch leaves Tag unchanged.
						txtSizeB1.Text = myequipstruc.boom1.ToString("0.0");
						txtSizeB1.Tag = myequipstruc.boom1;
						txtSizeB2.Text = myequipstruc.boom2.ToString("0.0");
						txtSizeB2.Tag = myequipstruc.boom2;
						txtSizeB3.Text = myequipstruc.boom3.ToString("0.0");
						txtSizeB3.Tag = myequipstruc.boom3;
						txtSizeB4.Text = myequipstruc.boom4.ToString("0.0");
						txtSizeB4.Tag = myequipstruc.boom4;
						txtSizeB5.Text = myequipstruc.boom5.ToString("0.0");
						txtSizeB5.Tag = myequipstruc.boom5;
						txtSizeB6.Text = myequipstruc.boom6.ToString("0.0");
						txtSizeB6.Tag = myequipstruc.boom6;
						txtSizeB7.Text = myequipstruc.boom7.ToString("0.0");
						txtSizeB7.Tag = myequipstruc.boom7;
						txtSizeB8.Text = myequipstruc.boom8.ToString("0.0");
						txtSizeB8.Tag = myequipstruc.boom8;
						txtSizeB9.Text = myequipstruc.boom9.ToString("0.0");
						txtSizeB9.Tag = myequipstruc.boom9;
						txtSizeB10.Text = myequipstruc.boom10.ToString("0.0");
						txtSizeB10.Tag = myequipstruc.boom10;

						txtOffB1.Text = myequipstruc.offboom1.ToString("0.0");
						txtOffB1.Tag = myequipstruc.offboom1;
						txtOffB2.Text = myequipstruc.offboom2.ToString("0.0");
						txtOffB2.Tag = myequipstruc.offboom2;
						txtOffB3.Text = myequipstruc.offboom3.ToString("0.0");
						txtOffB3.Tag = myequipstruc.offboom3;
						txtOffB4.Text = myequipstruc.offboom4.ToString("0.0");
						txtOffB4.Tag = myequipstruc.offboom4;
						txtOffB5.Text = myequipstruc.offboom5.ToString("0.0");
						txtOffB5.Tag = myequipstruc.offboom5;
						txtOffB6.Text = myequipstruc.offboom6.ToString("0.0");
						txtOffB6.Tag = myequipstruc.offboom6;
						txtOffB7.Text = myequipstruc.offboom7.ToString("0.0");
						txtOffB7.Tag = myequipstruc.offboom7;
						txtOffB8.Text = myequipstruc.offboom8.ToString("0.0");
						txtOffB8.Tag = myequipstruc.offboom8;
						txtOffB9.Text = myequipstruc.offboom9.ToString("0.0");
						txtOffB9.Tag = myequipstruc.offboom9;
						txtOffB10.Text = myequipstruc.offboom10.ToString("0.0");
						txtOffB10.Tag = myequipstruc.offboom10;

						txtOffSideB1.Text = myequipstruc.offsideboom1.ToString("0.0");
						txtOffSideB1.Tag = myequipstruc.offsideboom1;
						txtOffSideB2.Text = myequipstruc.offsideboom2.ToString("0.0");
						txtOffSideB2.Tag = myequipstruc.offsideboom2;
						txtOffSideB3.Text = myequipstruc.offsideboom3.ToString("0.0");
						txtOffSideB3.Tag = myequipstruc.offsideboom3;
						txtOffSideB4.Text = myequipstruc.offsideboom4.ToString("0.0");
						txtOffSideB4.Tag = myequipstruc.offsideboom4;
						txtOffSideB5.Text = myequipstruc.offsideboom5.ToString("0.0");
						txtOffSideB5.Tag = myequipstruc.offsideboom5;
						txtOffSideB6.Text = myequipstruc.offsideboom6.ToString("0.0");
						txtOffSideB6.Tag = myequipstruc.offsideboom6;
						txtOffSideB7.Text = myequipstruc.offsideboom7.ToString("0.0");
						txtOffSideB7.Tag = myequipstruc.offsideboom7;
						txtOffSideB8.Text = myequipstruc.offsideboom8.ToString("0.0");
						txtOffSideB8.Tag = myequipstruc.offsideboom8;
						txtOffSideB9.Text = myequipstruc.offsideboom9.ToString("0.0");
						txtOffSideB9.Tag = myequipstruc.offsideboom9;
						txtOffSideB10.Text = myequipstruc.offsideboom10.ToString("0.0");
						txtOffSideB10.Tag = myequipstruc.offsideboom10;
						
					}
					// The checkbox must be set before SetBoomSeq, which reads it to decide whether
					// to apply the per-pair flags.
					chkBoomsInSequence.Checked = myequipstruc.boomsinsequence;
					SetBoomSeq();
					lblWarning.Text = "";
					txtOperation.Text = myequipstruc.operation;	
					txtEquipname.Text = myequipstruc.name;
					txtCost.Text = myequipstruc.cost.ToString("0.00");
					txtEDelayON.Text = myequipstruc.delayON.ToString("0.0");
					txtEDelayOFF.Text = myequipstruc.delayOFF.ToString("0.0");
					// Integer flags are stored as 1 for on; any other value, not only 0, clears
					// the checkbox.
					if(myequipstruc.autoboom == 1)
						chkAutoboom.Checked = true;
					else
						chkAutoboom.Checked = false;
					
					// These assignments throw if the stored times fall outside the spinners'
					// ranges, which ends the load at this point.
					numON.Value = myequipstruc.autoboomONtime;
					numOFF.Value = myequipstruc.autoboomOFFtime;
					if (myequipstruc.wiredmain == 1)
						chkWiredMain.Checked = true;
					else
						chkWiredMain.Checked = false;
					if (myequipstruc.boomonat12Volt == 1) 
						chkBoom12V.Checked = true; 
					else 
						chkBoom12V.Checked = false;
					if (myequipstruc.mainonat12Volt == 1) 
						chkmain12V.Checked = true; 
					else 
						chkmain12V.Checked = false;				
					// The Bluetooth label is shown only for a positive stored address; its Tag
					// carries the address as text, and it is hidden and emptied otherwise.
					if(myequipstruc.BTAddress > 0)
					{
						lblBTAddress.Text = myequipstruc.BTAddressName;
						lblBTAddress.Tag = myequipstruc.BTAddress.ToString();
						lblBTAddress.Visible = true;
					}
					else
					{
						lblBTAddress.Text = "";
						lblBTAddress.Tag = "";
						lblBTAddress.Visible = false;
					}
					// COM
					if(  myequipstruc.device == 1 
                        || myequipstruc.device == 7 
                        || myequipstruc.device == 15
                        || myequipstruc.device == 22
                        )
					{
						// Port 0 keeps the internal-port choice; the combo is hidden only when the
						// internal checkbox is already checked.
						if(myequipstruc.comport == 0)
						{
							if(chkIntCom.Checked)
							{
								((ComboBox)cmbIntPort).Enabled = false;
								((ComboBox)cmbIntPort).Visible = false;
							}
						}
						else
						{
							// A non-zero port turns the internal option off, but only a positive
							// port number is then shown in the combo.
							chkIntCom.Checked = false;
							if(myequipstruc.comport > 0)
							{
								((ComboBox)cmbIntPort).Enabled = true;
								((ComboBox)cmbIntPort).Visible = true;
								// The port is matched by its exact item text, e.g. 5 becomes
								// "COM5"; the last matching item wins.
								string strPort = "COM"+myequipstruc.comport.ToString().Trim();
								bool found = false;
								if(myequipstruc.comport == 0)
									found = true;
								for(int lno = 0;lno < cmbIntPort.Items.Count;lno++)
								{
									if(((ComboBox)cmbIntPort).Items[lno].ToString() == strPort)
									{
										((ComboBox)cmbIntPort).SelectedIndex = lno;
										found = true;
									}
								}
								// A port missing from the list is added with a leading "*", e.g.
								// "*COM5", and selected, so the stored setting stays visible.
								if(!found)
								{
									((ComboBox)cmbIntPort).Items.Add("*"+strPort);
									((ComboBox)cmbIntPort).SelectedIndex = cmbIntPort.Items.Count - 1;
								}
							
							}

						}
					}

				
					// For these device codes a negative port selects an entry whose text contains
					// "FGPS" or "FreePilot" (the last such entry wins); a non-negative port is
					// matched by COM name.
					if(myequipstruc.device == 2 
                        || myequipstruc.device == 5 
                        || myequipstruc.device == 12 
                        || myequipstruc.device == 14 
                        || myequipstruc.device == 16
                        )
					{
						bool found = false;
						// If no named entry exists, the selection is left as it was and nothing is
						// added.
						if(myequipstruc.comport < 0)
						{
							for(int lno = 0;lno < cmbComPort2.Items.Count;lno++)
							{
								if(((ComboBox)cmbComPort2).Items[lno].ToString().IndexOf("FGPS") > -1)
								{
									((ComboBox)cmbComPort2).SelectedIndex = lno;
									found = true;
								}
								if(((ComboBox)cmbComPort2).Items[lno].ToString().IndexOf("FreePilot") > -1)
								{
									((ComboBox)cmbComPort2).SelectedIndex = lno;
									found = true;
								}
							}
						}
							
						else
						{
							// Same exact-name lookup as above; port 0 counts as found, so no
							// "*COM0" entry is added.
							string strPort = "COM" + myequipstruc.comport.ToString().Trim();
							if(myequipstruc.comport == 0)
								found = true;
							for(int lno = 0;lno < cmbComPort2.Items.Count;lno++)
							{
								
								if(((ComboBox)cmbComPort2).Items[lno].ToString() == strPort)
								{
									((ComboBox)cmbComPort2).SelectedIndex = lno;
									found = true;
								}
							}
							if(!found)
							{
								((ComboBox)cmbComPort2).Items.Add("*"+strPort);
								((ComboBox)cmbComPort2).SelectedIndex = cmbComPort2.Items.Count - 1;
							}
						}
					

					}

					// Device 16 reuses ratechange as the yield delay, shown as a whole number.
					if(myequipstruc.device == 16)
						txtyielddelay.Text = myequipstruc.ratechange.ToString("0");


					// Write device
					if(myequipstruc.deviceWrite > 0)
					{
						// A write port of -10 selects the EK45 calibration mode and disables the
						// serial port controls.
						if(myequipstruc.comportWrite == -10)
						{
							radAutoCalEK45.Checked = true;
							radAutoCallSerial.Checked = false;
							VRAport.Enabled = false;
							label40.Enabled = false;
							button2.Visible = false;

						}
						else
						{
							// Write device 3 is shown by Bluetooth name and address; the serial
							// port and baud controls are not changed on this path.
							if(myequipstruc.deviceWrite == 3)
							{
								lblBTWrite.Text = myequipstruc.BTAddressWriteName;
								lblBTWrite.Tag = myequipstruc.BTAddressWrite.ToString();
							}
							else
							{
								VRAport.Enabled = true;
								label40.Enabled = true;
								button2.Visible = true;
								
								// Serial write port lookup: select the exact "COMn" item, or
								// append "*COMn" and select it when missing.
								string strPort = "COM" + myequipstruc.comportWrite.ToString().Trim();
								bool found = false;
								if(myequipstruc.comportWrite == 0)
									found = true;
								for(int lno = 0;lno < VRAport.Items.Count;lno++)
								{

									if(VRAport.Items[lno].ToString() == strPort)
									{
										VRAport.SelectedIndex = lno;
										found = true;
									}
								}
								if(!found)
								{
									VRAport.Items.Add("*"+strPort);
									VRAport.SelectedIndex = VRAport.Items.Count - 1;
								}
								// A baud rate not in the list leaves the baud selection unchanged.
								string strbaud = myequipstruc.baudrateWrite.ToString();
								for(int lno = 0;lno < VRABaudrate.Items.Count;lno++)
								{
									if(VRABaudrate.Items[lno].ToString() == strbaud)
									{
										VRABaudrate.SelectedIndex = lno;
									}
								}
							}
						}
					}
					// Any non-zero checkio turns the I/O checkbox on.
					if(myequipstruc.checkio == 0)
						chkIO.Checked = false;
					else
						chkIO.Checked = true;

					// Both boom on/off checkboxes mirror the same stored flag.
					if(myequipstruc.boomONOFFdisplay == 1)
					{
						chkBoomONOFF.Checked = true;
						chkBoomONOFFRaven.Checked = true;
					}
					else
					{
						chkBoomONOFF.Checked = false;
						chkBoomONOFFRaven.Checked = false;
					}			
	
					// numChange is set before the colour mode decides whether it is enabled.
					numChange.Value = myequipstruc.ratechange;
					// With colour change on, the rate-change spinner is active and the per-boom
					// colour spinners are locked; with it off, the reverse.
					if(myequipstruc.colorchange == 1)
					{
						chkChangeColor.Checked = true;
						numChange.Enabled = true;
						nColorB1.Enabled = false;
						nColorB2.Enabled = false;
						nColorB3.Enabled = false;
						nColorB4.Enabled = false;
						nColorB5.Enabled = false;
						nColorB6.Enabled = false;
						nColorB7.Enabled = false;
						nColorB8.Enabled = false;
						nColorB9.Enabled = false;
						nColorB10.Enabled = false;
					}
					else
					{
						chkChangeColor.Checked = false;
						numChange.Enabled = false;
						nColorB1.Enabled = true;
						nColorB2.Enabled = true;
						nColorB3.Enabled = true;
						nColorB4.Enabled = true;
						nColorB5.Enabled = true;
						nColorB6.Enabled = true;
						nColorB7.Enabled = true;
						nColorB8.Enabled = true;
						nColorB9.Enabled = true;
						nColorB10.Enabled = true;
					}
					nColorB1.Value = myequipstruc.colboom1;
					nColorB2.Value = myequipstruc.colboom2;
					nColorB3.Value = myequipstruc.colboom3;
					nColorB4.Value = myequipstruc.colboom4;
					nColorB5.Value = myequipstruc.colboom5;
					nColorB6.Value = myequipstruc.colboom6;
					nColorB7.Value = myequipstruc.colboom7;
					nColorB8.Value = myequipstruc.colboom8;
					nColorB9.Value = myequipstruc.colboom9;
					nColorB10.Value = myequipstruc.colboom10;

					// Each spinner's text colour previews the colour number it holds; the decimal
					// Value is cast to byte for the lookup.
					nColorB1.ForeColor = Draw2D.getColorbyNo((byte)nColorB1.Value);
					nColorB2.ForeColor = Draw2D.getColorbyNo((byte)nColorB2.Value);
					nColorB3.ForeColor = Draw2D.getColorbyNo((byte)nColorB3.Value);
					nColorB4.ForeColor = Draw2D.getColorbyNo((byte)nColorB4.Value);
					nColorB5.ForeColor = Draw2D.getColorbyNo((byte)nColorB5.Value);
					nColorB6.ForeColor = Draw2D.getColorbyNo((byte)nColorB6.Value);
					nColorB7.ForeColor = Draw2D.getColorbyNo((byte)nColorB7.Value);
					nColorB8.ForeColor = Draw2D.getColorbyNo((byte)nColorB8.Value);
					nColorB9.ForeColor = Draw2D.getColorbyNo((byte)nColorB9.Value);
					nColorB10.ForeColor = Draw2D.getColorbyNo((byte)nColorB10.Value);

				}
				else
				{

					// No equipment selected: the input controls are disabled and left otherwise
					// untouched.
					equipenabled(false);
				}

			}
			catch(Exception ex)
			{
				// The log line holds ex.ToString() followed by the stack trace on a new line.
				error.log(ex.ToString() + "\n" + ex.StackTrace);
			}
		}
	
		/// <summary>
		/// n is used both as the index into imageList1 and as a flag: 0 shows image 0 and disables
		/// the second boom's inline and side offset boxes, 1 shows image 1 and enables them.
		/// pic12.Tag keeps n for later reads. The helpers down to Setb910 do the same for each
		/// following boom pair.
		/// </summary>
		private void Setb12(int n)
		{

			pic12.Tag = n;
			pic12.Image = imageList1.Images[n];
			txtOffB2.Enabled = Convert.ToBoolean(n);
			txtOffSideB2.Enabled = Convert.ToBoolean(n);
		}
		private void Setb23(int n)
		{

			pic23.Tag = n;
			pic23.Image = imageList1.Images[n];
			txtOffB3.Enabled = Convert.ToBoolean(n);
			txtOffSideB3.Enabled = Convert.ToBoolean(n);
		}
		private void Setb34(int n)
		{

			pic34.Tag = n;
			pic34.Image = imageList1.Images[n];
			txtOffB4.Enabled = Convert.ToBoolean(n);
			txtOffSideB4.Enabled = Convert.ToBoolean(n);
		}
		private void Setb45(int n)
		{

			pic45.Tag = n;
			pic45.Image = imageList1.Images[n];
			txtOffB5.Enabled = Convert.ToBoolean(n);
			txtOffSideB5.Enabled = Convert.ToBoolean(n);

		}
		private void Setb56(int n)
		{

			pic56.Tag = n;
			pic56.Image = imageList1.Images[n];
			txtOffB6.Enabled = Convert.ToBoolean(n);
			txtOffSideB6.Enabled = Convert.ToBoolean(n);

		}
		private void Setb67(int n)
		{

			pic67.Tag = n;
			pic67.Image = imageList1.Images[n];
			txtOffB7.Enabled = Convert.ToBoolean(n);
			txtOffSideB7.Enabled = Convert.ToBoolean(n);
		}
		private void Setb78(int n)
		{

			pic78.Tag = n;
			pic78.Image = imageList1.Images[n];
			txtOffB8.Enabled = Convert.ToBoolean(n);
			txtOffSideB8.Enabled = Convert.ToBoolean(n);
		}
		private void Setb89(int n)
		{

			pic89.Tag = n;
			pic89.Image = imageList1.Images[n];
			txtOffB9.Enabled = Convert.ToBoolean(n);
			txtOffSideB9.Enabled = Convert.ToBoolean(n);
		}
		private void Setb910(int n)
		{

			pic910.Tag = n;
			pic910.Image = imageList1.Images[n];
			txtOffB10.Enabled = Convert.ToBoolean(n);
			txtOffSideB10.Enabled = Convert.ToBoolean(n);
		}
		
		/// <summary>
		/// When booms are not all in sequence, each pair link is set from its own flag: a pair
		/// marked in sequence (true) passes 0, which disables that boom's offset boxes, while false
		/// passes 1 and enables them. When the checkbox is checked, nothing is changed here.
		/// </summary>
		private void SetBoomSeq()
		{
			if(!chkBoomsInSequence.Checked)
			{
				Setb12(Convert.ToInt16(!myequipstruc.b12seq));
				Setb23(Convert.ToInt16(!myequipstruc.b23seq));
				Setb34(Convert.ToInt16(!myequipstruc.b34seq));
				Setb45(Convert.ToInt16(!myequipstruc.b45seq));
				Setb56(Convert.ToInt16(!myequipstruc.b56seq));
				Setb67(Convert.ToInt16(!myequipstruc.b67seq));
				Setb78(Convert.ToInt16(!myequipstruc.b78seq));
				Setb89(Convert.ToInt16(!myequipstruc.b89seq));
				Setb910(Convert.ToInt16(!myequipstruc.b910seq));
			}

		}
		/// <summary>
		/// Acts only while the feet radio is checked: values are checked and converted back into
		/// myequipstruc, the boom group caption switches to inch units, and unitpref becomes 0.
		/// </summary>
		private void radmeter_CheckedChanged(object sender, System.EventArgs e)
		{
			
			try
			{
				if(lstEquipment.SelectedIndex > -1)
				{
					if(radfeet.Checked)
					{
						checkvalues();
						radfeetToequipstruc(true);
						grpBoomsizes.Text = Setup.Getrmstring("Boom","Boom sizes") +" (" + Setup.Getrmstring("inch","inch") + ")";//"Boom sizes (inch)";
						Setup.unitpref = 0;
					}


				}
			}
			catch(Exception ex)
			{
				error.log(ex.ToString() + "\n" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Lets through digits, control keys such as Backspace, and both '.' and ',' so either
		/// decimal separator can be typed; every other key is swallowed.
		/// </summary>
		private void txtBoom1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar) || (e.KeyChar == '.') || (e.KeyChar == ',')))
			{
				e.Handled = true;
			}
		}

		private void txtBoom2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar) || (e.KeyChar == '.') || (e.KeyChar == ',')))
			{
				e.Handled = true;
			}
		}

		private void label25_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// squares is set only when this radio becomes checked, but the main form's resolution text
		/// is refreshed on both check and uncheck.
		/// </summary>
		private void radSqmeter_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radSqmeter.Checked)
			{
				Setup.squares = 1;
				
			}
			pmainform.setresolutiontext();
		}

		/// <summary>
		/// Square yards use code 2; the refresh runs on every change, as above.
		/// </summary>
		private void radSqYard_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radSqYard.Checked)
			{
				Setup.squares = 2;
				
			}
			pmainform.setresolutiontext();
		}

		/// <summary>
		/// Passing true asks the clipboard to keep the text after the application exits.
		/// </summary>
		private void btnCopytoclipboard_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Clipboard.SetDataObject(lblhwid.Text,true);
		}

		private void chkAutoConnect_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkAutoConnect.Checked)
				Setup.autoconnect = 1;
			else
				Setup.autoconnect = 0;
		}

		/// <summary>
		/// Regroups lstFields alphabetically by field name and restores the selection by name.
		/// </summary>
		private void btnSort_Click(object sender, System.EventArgs e)
		{
			string name = "";
			int index = lstFields.SelectedIndex;
			// SortedList keeps keys in sorted order; each key holds an ArrayList so that fields
			// sharing a name keep their original relative order.
			System.Collections.SortedList sl = new System.Collections.SortedList();
			fieldstruc tmpf = new fieldstruc();
			for(int i=0;i<lstFields.Items.Count;i++)
			{
				try
				{
					tmpf = (fieldstruc)lstFields.Items[i];
					// Fields that share a name are kept together under one key. Items that are not
					// fieldstruc are dropped by the empty catch.
					if(!sl.ContainsKey(tmpf.name))
						sl.Add(tmpf.name,new ArrayList());
					((ArrayList)sl[tmpf.name]).Add(tmpf);
					if(i == index)
						name = tmpf.name;
                   
				}
				catch{}
			}
			// The list is cleared only after every item has been copied into sl, so nothing is
			// lost during the rebuild.
			lstFields.Items.Clear();
			for(int i=0;i<sl.Count;i++)
			{
				// E.g. items B, A1, A2 (with A1 and A2 both named "A") come back as A1, A2, B.
				foreach(object o in (ArrayList)sl.GetByIndex(i))
				{
					tmpf = (fieldstruc)o;
					lstFields.Items.Add(tmpf);
					// When several items share the name, the last of them is selected.
					if(tmpf.name == name)
						lstFields.SelectedIndex = lstFields.Items.Count - 1;
				}
				
				
			}


		}

		private void chkTouchscreen_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkTouchscreen.Checked)
				Setup.touchscreen = 1;
			else
				Setup.touchscreen = 0;
		}

		private void chkTouchStart_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chktouchStart.Checked)
				Setup.touchStart = 1;
			else
				Setup.touchStart = 0;
		}

		private void chkTouchStop_CheckedChanged(object sender, System.EventArgs e)
		{

		}

		private void chkTouchW_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkTouchW.Checked)
				Setup.touchW = 1;
			else
				Setup.touchW = 0;
		}

		private void chkTouchE_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkTouchE.Checked)
				Setup.touchE = 1;
			else
				Setup.touchE = 0;
		}

		private void chkTouchF2_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chktouchF2.Checked)
				Setup.touchF2 = 1;
			else
				Setup.touchF2 = 0;
		}

		private void chkTouchF5_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chktouchF5.Checked)
				Setup.touchF5 = 1;
			else
				Setup.touchF5 = 0;
		}

		private void chkTouchF6_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chktouchF6.Checked)
				Setup.touchF6 = 1;
			else
				Setup.touchF6 = 0;
		}

		private void chkTouchF7_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chktouchF7.Checked)
				Setup.touchF7 = 1;
			else
				Setup.touchF7 = 0;
		}

		private void chkTouchF8_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkTouchF8.Checked)
				Setup.touchF8 = 1;
			else
				Setup.touchF8 = 0;
		}

		private void chkTouchF9_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkTouchF9.Checked)
				Setup.touchF9 = 1;
			else
				Setup.touchF9 = 0;
		}

		private void chkTouchF10_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkTouchF10.Checked)
				Setup.touchF10 = 1;
			else
				Setup.touchF10 = 0;
		}

		private void chkTouchF11_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkTouchF11.Checked)
				Setup.touchF11 = 1;
			else
				Setup.touchF11 = 0;
		}

		private void chkTouchQ_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkTouchQ.Checked)
				Setup.touchQ = 1;
			else
				Setup.touchQ = 0;
		}

		/// <summary>
		/// Maps the displayed, localized language name back to a culture code; a name that matches
		/// none leaves the culture unchanged.
		/// </summary>
		private void cmbLanguage_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string selectedLang = cmbLanguage.SelectedItem.ToString();
			string currCulture = Setup.strCulture;
			if(selectedLang == Setup.Getrmstring("English","English"))
				Setup.strCulture = "en-US";
			if(selectedLang == Setup.Getrmstring("Polish","Polish"))
				Setup.strCulture = "pl-PL";
			if(selectedLang == Setup.Getrmstring("German","German"))
				Setup.strCulture = "de-DE";
			if(selectedLang == Setup.Getrmstring("FrenchF","French France"))
				Setup.strCulture = "fr-FR";
			if(selectedLang == Setup.Getrmstring("FrenchC","French Canada"))
				Setup.strCulture = "fr-CA";
			if(selectedLang == Setup.Getrmstring("SpanishS","Spanish Spain"))
				Setup.strCulture = "es-ES";
			if(selectedLang == Setup.Getrmstring("Portugese","Portugese Brasil"))
				Setup.strCulture = "pt-BR";
			if(selectedLang == Setup.Getrmstring("Russian","Russian"))
				Setup.strCulture = "ru-RU";
			if(selectedLang == Setup.Getrmstring("Norwegian","Norwegian"))
				Setup.strCulture = "nb-NO";
			if(selectedLang == Setup.Getrmstring("Estonian","Estonian"))
				Setup.strCulture = "et-EE";
			if(selectedLang == Setup.Getrmstring("Italian","Italian"))
				Setup.strCulture = "it-IT";
			// On a real change the current equipment and entry edits are saved first, because the
			// refill after SetCulture rewrites every control from the stored records; the UI of
			// both forms is then relocalized.
			if(currCulture != Setup.strCulture)
			{
				saveequipfields();
				saveentries();
				Setup.SetCulture();
				setequipmentfields();
				setentries();
				
				UpdateUI();
				pmainform.UpdateUI();
			
			}
		}

		/// <summary>
		/// Alignment 0 is bottom; the main form is resized on each change of this radio.
		/// </summary>
		private void rdNavBottom_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rdNavBottom.Checked)
				Setup.navbaralignment = 0;
			pmainform.resize();
		}

		/// <summary>
		/// Alignment -1 turns the nav bar off.
		/// </summary>
		private void radNavDisabled_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radNavDisabled.Checked)
				Setup.navbaralignment = -1;
			pmainform.resize();
		}

		/// <summary>
		/// touchA and touchB always move together, and checking this option clears the named
		/// variant so both are never on at once.
		/// </summary>
		private void chktouchA_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chktouchA.Checked)
			{
				Setup.touchA = 1;
				Setup.touchB = 1;
				chktouchAName.Checked = false;
			}
			else
			{
				Setup.touchA = 0;
				Setup.touchB = 0;
			}
		}

		private void txtEquipoffset_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void label1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void label14_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// acrecount2 codes: 0 for counter 1 plus total, 1 for counters 1, 2 and total, 2 for
		/// counters 1 and 2.
		/// </summary>
		private void radCt1Tot_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radCt1Tot.Checked)
				Setup.acrecount2 = 0;
		}

		private void radCt1Ct2Tot_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radCt1Ct2Tot.Checked)
				Setup.acrecount2 = 1;
		}

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!chkResetCounters.Checked)
				Setup.resetcounters = 0;
			else
				Setup.resetcounters = 1;
		}

		/// <summary>
		/// Saves the form's equipment fields; the list selection is not changed here.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			saveequipfields();
		}

		private void chkCGuide_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!chkCGuide.Checked)
				Setup.autoCDline = 0;
			else
				Setup.autoCDline = 1;
		}

		private void txtBoom3_TextChanged(object sender, System.EventArgs e)
		{

		}

		private void grpBox_Enter(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// The selected item is copied into myfieldstruc before setfieldfields, which reads from
		/// it; an empty selection does nothing.
		/// </summary>
		private void lstFields_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(lstFields.SelectedIndex > -1)
			{
				myfieldstruc = (fieldstruc)lstFields.Items[lstFields.SelectedIndex];
				setfieldfields();
			}
		}

		private void btnFSave_Click(object sender, System.EventArgs e)
		{
			savefieldfields();	
		}

		private void chkInterfaceBoxport_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void chkTouchR_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkTouchR.Checked)
				Setup.touchR = 1;
			else
				Setup.touchR = 0;
		}

		/// <summary>
		/// Code 2 is set only when this radio becomes checked; unchecking leaves acrecount2 to the
		/// radio that takes over.
		/// </summary>
		private void radCt1Ct2_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radCt1Ct2.Checked)
				Setup.acrecount2 = 2;
		}

	}
}
