/*
 * Opens and configures the form's serial ports for the controller, interface, GPS output,
 * keyboard, autosteer and weather devices. Each setupport method creates its SerialPort field on
 * first use, attaches receive and error handlers to the ports it reads, sets 8 data bits, no
 * parity, one stop bit and no handshake, and opens the port. Each returns 0 when the port is open,
 * 1 when no port was set up and -1 on an exception; the autosteer method returns -2 when the error
 * message says the port was not found. When not silent, a method shows pnlStatus and hides
 * btnCancel, and it restores both at its end. Failures are logged, shown in a dialog unless
 * silent, and an access-denied message leads to checkforSerialPortConflict.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DotNetPerls;

namespace ZALRERIX.GPS
{
	public partial class frmmain : Form
	{
		/// <summary>
		/// Checks whether "COM"+iport is among the system's port names. Each name is first cut down
		/// to its characters from '0' through 'O' in character order (digits, some punctuation and
		/// the capitals A to O), so "COM3" stays "COM3" while lowercase letters and capitals from P
		/// upward are dropped. If the raw name holds an "i" after its first character, the text
		/// before that "i" replaces the filtered result. Any matching name gives true; a miss shows
		/// a dialog unless silent.
		/// </summary>
		private bool PortIsValid(int iport, string device, bool silent)
		{
			bool result = false;
			string[] portNames = SerialPort.GetPortNames();
			string wanted = "COM" + iport;
			for (int i = 0; i < portNames.GetLength(0); i++)
			{
				string name = portNames[i];
				string cleaned = "";
				for (int j = 0; j < name.Length; j++)
				{
					char c = name[j];
					if (c > '/' && c < 'P')
					{
						cleaned += c;
					}
				}
				int pos = name.IndexOf("i");
				if (pos > 0)
				{
					cleaned = name.Substring(0, pos);
				}
				if (cleaned == wanted)
				{
					result = true;
				}
			}
			if (!result && !silent)
			{
				// For the GPS device, a missing port also stops timer1, hides the status panel and
				// sets OpenPortError before the dialog is shown.
				if (device == "GPS")
				{
					this.timer1.Enabled = false;
					this.pnlStatus.Visible = false;
					this.OpenPortError = true;
				}
				string message = Setup.Getrmstring("portsel4", "The port selected in Setup does not exist!") + "\r\n" + Setup.Getrmstring("portsel5", "Please change the COM port in setup.");
				BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), device + "\r\n" + Setup.Getrmstring("porttitle", "Error com-port=") + iport, message, "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Exclamation);
			}
			return result;
		}

		/// <summary>
		/// Returns 1 when comport is 0 or less, when the port is not in the system list, or when it
		/// equals the GPS port Setup.comport. Returns 0 when the port ends up open and -1 on an
		/// exception; in that case the port is closed, its handlers are removed and the field is
		/// set to null, so the next call builds a new object. The device triggers and timerRaven
		/// settings are applied only in the branch where this call opens the port.
		/// </summary>
		public int setupportCONTROLLER(string device, int comport, int baudrate, string reason, bool silent)
		{
			int result = 1;
			try
			{
				if (comport > 0)
				{
					if (Setup.debug > 0 || Setup.tempdebug > 0)
					{
						error.writedebug(string.Concat(new object[]
						{
							"setupportCONTROLLER device=",
							device,
							" comport=",
							comport,
							" baudrate=",
							baudrate,
							" ,",
							reason
						}));
					}
					if (this.PortIsValid(comport, device, silent))
					{
						// Sharing the GPS port is refused with a dialog that appears even when
						// silent; no open is attempted and result stays 1.
						if (comport == Setup.comport)
						{
							BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("porttitle", "Error opening Com-port=") + comport, "Same Com port is configured for GPS receiver!! Change your controller configuration in Setup/Equipment.", "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Exclamation);
						}
						else
						{
							if (this.serialPortCONTROLLER == null)
							{
								if (Setup.debug > 0 || Setup.tempdebug > 0)
								{
									error.writedebug("serialPortCONTROLLER == null");
									error.writedebug("SerialPortFixer.Execute(COM" + comport.ToString() + ")");
								}
								// This runs only when a new SerialPort object is built, which
								// happens on the first call and after the catch block has set the
								// field to null.
								SerialPortFixer.Execute("COM" + comport.ToString());
								this.serialPortCONTROLLER = new SerialPort();
								// DataReceived fires only after at least 2 bytes are buffered.
								// Mono has no byte threshold (it throws NotImplementedException); its reader thread polls instead.
								if (Type.GetType("Mono.Runtime") == null) this.serialPortCONTROLLER.ReceivedBytesThreshold = 2;
								this.serialPortCONTROLLER.DataReceived += this.serialPortCONTROLLER_DataReceived;
								this.serialPortCONTROLLER.ErrorReceived += this.serialPortCONTROLLER_Error;
							}
							if (!silent)
							{
								this.pnlStatus.Visible = true;
								this.txtConnect.Text = "Open serial port 2";
								this.btnCancel.Visible = false;
							}
							// Marks a fresh open, so that the success message below is logged only
							// when this call opened the port and not when it found the port
							// already open.
							bool openedNow = false;
							if (comport > 0 && !this.serialPortCONTROLLER.IsOpen)
							{
								openedNow = true;
								error.log(string.Concat(new object[]
								{
									"setupportCONTROLLER attempting to open COM",
									comport.ToString(),
									",",
									baudrate,
									" , ",
									device
								}));
								if (Setup.debug > 0 || Setup.tempdebug > 0)
								{
									error.writedebug(string.Concat(new object[]
									{
										"setupportCONTROLLER COM",
										comport.ToString(),
										",",
										baudrate,
										" , ",
										device
									}));
								}
								this.serialPortCONTROLLER.PortName = "COM" + comport.ToString();
								this.serialPortCONTROLLER.BaudRate = baudrate;
								this.serialPortCONTROLLER.StopBits = StopBits.One;
								this.serialPortCONTROLLER.DataBits = 8;
								this.serialPortCONTROLLER.Parity = Parity.None;
								this.serialPortCONTROLLER.Handshake = Handshake.None;
								this.serialPortCONTROLLER.ReadTimeout = 2000;
								this.serialPortCONTROLLER.WriteTimeout = 2000;
								if (Type.GetType("Mono.Runtime") == null) this.serialPortCONTROLLER.DiscardNull = true; // not implemented by Mono
								this.serialPortCONTROLLER.RtsEnable = true;
								this.serialPortCONTROLLER.Encoding = Encoding.Default;
								this.serialPortCONTROLLER.DtrEnable = true;
								// Lets the form handle pending messages, so the status panel shown
								// above can paint before the sleeps and the blocking Open.
								Application.DoEvents();
								Thread.Sleep(50);
								if (!this.serialPortCONTROLLER.IsOpen)
								{
									Thread.Sleep(50);
									this.serialPortCONTROLLER.Open();
									startMonoReader(this.serialPortCONTROLLER, this.serialPortCONTROLLER_DataReceived);
								}
								Thread.Sleep(50);
								// Open throws when it fails, so reaching this line means the port
								// opened.
								result = 0;
								this.toolStripStatusLabel3.Text = "Port 2 enabled! " + comport.ToString();
								if (Setup.debug > 0 || Setup.tempdebug > 0)
								{
									error.writedebug("Port 2 enabled! " + device + " COM-port:" + comport.ToString());
								}
								// Each device branch sets the start triggers that
								// serialPortCONTROLLERStartTrigger and
								// serialPortCONTROLLERStartTrigger2 hold, and sets the interval of
								// timerRaven; the timer's Tag stores the device name.
								if (device == "Lexion")
								{
									this.serialPortCONTROLLERStartTrigger = 36;
									this.timerRaven.Interval = 10000;
									this.timerRaven.Enabled = true;
									this.timerRaven.Tag = device;
								}
								if (device == "Raven")
								{
									this.serialPortCONTROLLERStartTrigger = 13;
									this.serialPortCONTROLLERStartTrigger2 = this.serialPortCONTROLLERStartTrigger;
									this.timerRaven.Interval = 10000;
									this.timerRaven.Enabled = true;
									this.timerRaven.Tag = device;
								}
								// This matches any device name that contains "EK", for example
								// "EK-45" and "EK45BT". For EK45BT the start trigger keeps
								// whatever value it already had, and the timer is set to 15000 ms
								// with Tag "BT".
								if (device.IndexOf("EK") > -1)
								{
									this.timerRaven.Tag = device;
									this.toolStripStatusAutoSteer.Visible = true;
									this.toolStripStatusAutoSteer.Text = device;
									this.toolStripStatusAutoSteer.ForeColor = Color.Green;
									if (device == "EK45BT")
									{
										this.timerRaven.Interval = 15000;
										this.timerRaven.Enabled = true;
										this.timerRaven.Tag = "BT";
									}
									else
									{
										this.serialPortCONTROLLERStartTrigger = 36;
									}
									this.serialPortCONTROLLERStartTrigger2 = this.serialPortCONTROLLERStartTrigger;
									// When Setup.EK45Mode is 2, this block overrides the EK45BT
									// settings above, setting the interval to 3000 ms and the Tag
									// back to the device name. Only "EK-45" is sent the command
									// string.
									if (Setup.EK45Mode == 2)
									{
										if (this.serialPortCONTROLLER.IsOpen)
										{
											this.timerRaven.Interval = 3000;
											this.timerRaven.Enabled = true;
											this.timerRaven.Tag = device;
											if (device == "EK-45")
											{
												this.serialPortCONTROLLER.Write("$A111000\r\n");
											}
										}
									}
								}
								// MicroTrak is the only device here whose two triggers differ (68
								// and 110), and it uses the shortest timer interval, 500 ms.
								if (device == "MicroTrak")
								{
									this.serialPortCONTROLLERStartTrigger = 68;
									this.serialPortCONTROLLERStartTrigger2 = 110;
									this.timerRaven.Interval = 500;
									this.timerRaven.Enabled = true;
									this.timerRaven.Tag = device;
								}
								if (device == "LH5000")
								{
									this.serialPortCONTROLLERStartTrigger = 0;
									this.serialPortCONTROLLERStartTrigger2 = this.serialPortCONTROLLERStartTrigger;
									this.timerRaven.Interval = 800;
									this.timerRaven.Enabled = true;
									this.timerRaven.Tag = device;
								}
								if (device == "EC-Surveyor")
								{
									this.serialPortCONTROLLERStartTrigger = 36;
									this.serialPortCONTROLLERStartTrigger2 = this.serialPortCONTROLLERStartTrigger;
									this.timerRaven.Interval = 800;
									this.timerRaven.Enabled = true;
									this.timerRaven.Tag = device;
								}
							}
							else if (this.serialPortCONTROLLER.IsOpen)
							{
								error.log("setupportCONTROLLER COM" + comport.ToString() + " already open " + device);
							}
							// An already open port also gives result 0, so repeated calls report
							// success without reopening.
							if (this.serialPortCONTROLLER.IsOpen)
							{
								if (openedNow)
								{
									error.log("setupportCONTROLLER COM" + comport.ToString() + " opened successfully! " + device);
								}
								result = 0;
							}
							else
							{
								error.log("setupportCONTROLLER " + comport.ToString() + " could NOT open port!" + device);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				result = -1;
				this.pnlStatus.Visible = false;
				this.txtConnect.Text = "";
				string message = device + "\r\nBaudrate:" + baudrate + "\r\n" + ex.Message;
				// IndexOf > 0 requires "is denied" to appear after the first character of the
				// message. The conflict check runs only if a port object exists to supply its
				// name.
				if (ex.Message.IndexOf("is denied") > 0)
				{
					if (this.serialPortCONTROLLER != null)
					{
						this.checkforSerialPortConflict("CONTROLLER", this.serialPortCONTROLLER.PortName, "CONTROLLER");
					}
				}
				if (!silent)
				{
					BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("porttitle", "Error opening Com-port=") + comport, message, "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Exclamation);
				}
				error.log(string.Concat(new object[]
				{
					ex.Message,
					"  setupportCONTROLLER COM",
					comport.ToString(),
					" REMOVING serialPortCONTROLLER!!! ",
					device
				}));
				// The port is closed and its handlers are removed before the field is cleared, so
				// the discarded object no longer raises events into this form.
				if (this.serialPortCONTROLLER != null)
				{
					if (this.serialPortCONTROLLER.IsOpen)
					{
						this.serialPortCONTROLLER.Close();
					}
					this.serialPortCONTROLLER.DataReceived -= this.serialPortCONTROLLER_DataReceived;
					this.serialPortCONTROLLER.ErrorReceived -= this.serialPortCONTROLLER_Error;
				}
				this.serialPortCONTROLLER = null;
				error.log(message + "\r\n" + ex.StackTrace);
			}
			this.pnlStatus.Visible = false;
			this.txtConnect.Text = "";
			this.btnCancel.Visible = true;
			return result;
		}

		/// <summary>
		/// Opens the interface port without attaching handlers or calling startMonoReader, so
		/// nothing in this method reads from it. It returns 0 when the port is open, 1 when comport
		/// is 0 or less, and -1 on an exception. A failed port object is kept rather than set to
		/// null.
		/// </summary>
		public int setupportINTERFACE(int comport, int baudrate, bool silent)
		{
			int result = 1;
			try
			{
				if (comport > 0)
				{
					if (this.serialPortINTERFACE == null)
					{
						error.log("SerialPortFixer.Execute(COM" + comport.ToString());
						SerialPortFixer.Execute("COM" + comport.ToString());
						this.serialPortINTERFACE = new SerialPort();
					}
					if (comport > 0 && !this.serialPortINTERFACE.IsOpen)
					{
						if (!silent)
						{
							this.pnlStatus.Visible = true;
							this.txtConnect.Text = "Open serial port interface";
							this.btnCancel.Visible = false;
						}
						error.log("setupportINTERFACE " + comport.ToString() + "," + baudrate);
						this.serialPortINTERFACE.PortName = "COM" + comport.ToString();
						this.serialPortINTERFACE.BaudRate = baudrate;
						this.serialPortINTERFACE.StopBits = StopBits.One;
						this.serialPortINTERFACE.DataBits = 8;
						this.serialPortINTERFACE.Parity = Parity.None;
						this.serialPortINTERFACE.Handshake = Handshake.None;
						this.serialPortINTERFACE.ReadTimeout = 2000;
						this.serialPortINTERFACE.WriteTimeout = 2000;
						if (Type.GetType("Mono.Runtime") == null) this.serialPortINTERFACE.DiscardNull = true; // not implemented by Mono
						this.serialPortINTERFACE.Encoding = Encoding.Default;
						this.serialPortINTERFACE.DtrEnable = true;
						// RTS is off here, while the other ports in this file turn it on.
						this.serialPortINTERFACE.RtsEnable = false;
						// The 200 ms pauses before and after Open are longer than the 50 ms pauses
						// the controller port uses.
						Thread.Sleep(200);
						this.serialPortINTERFACE.Open();
						Thread.Sleep(200);
						result = 0;
					}
					if (this.serialPortINTERFACE.IsOpen)
					{
						error.log("setupportINTERFACE " + comport.ToString() + " open!");
						result = 0;
					}
					else
					{
						error.log("setupportINTERFACE " + comport.ToString() + " could NOT open port!");
					}
				}
			}
			catch (Exception ex)
			{
				if (ex.Message.IndexOf("is denied") > 0)
				{
					this.checkforSerialPortConflict("INTERFACE", "COM" + comport, "Interface");
				}
				result = -1;
				this.pnlStatus.Visible = false;
				this.txtConnect.Text = "";
				if (!silent)
				{
					BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("porttitle", "Error opening Com-port=") + comport, "Interface", "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Exclamation);
				}
				error.log("setupportINTERFACE " + ex.Message + "\r\n" + ex.StackTrace);
			}
			this.pnlStatus.Visible = false;
			this.txtConnect.Text = "";
			this.btnCancel.Visible = true;
			return result;
		}

		/// <summary>
		/// Sets up the GPS output port with no handlers and no reader, and returns 0 both when this
		/// call opens it and when it is already open. The dialog text is built from reason, not
		/// from device.
		/// </summary>
		public int setupportGPSOut(string device, int comport, int baudrate, string reason, bool silent)
		{
			int result = 1;
			try
			{
				if (comport > 0)
				{
					if (this.serialPortGPSOut == null)
					{
						error.log("SerialPortFixer.Execute(COM" + comport.ToString());
						SerialPortFixer.Execute("COM" + comport.ToString());
						this.serialPortGPSOut = new SerialPort();
					}
					if (!silent)
					{
						this.pnlStatus.Visible = true;
						this.txtConnect.Text = "Open serial port - GPS Out";
						this.btnCancel.Visible = false;
					}
					if (!this.serialPortGPSOut.IsOpen)
					{
						this.serialPortGPSOut.PortName = "COM" + comport.ToString();
						this.serialPortGPSOut.BaudRate = baudrate;
						this.serialPortGPSOut.StopBits = StopBits.One;
						this.serialPortGPSOut.DataBits = 8;
						this.serialPortGPSOut.Parity = Parity.None;
						this.serialPortGPSOut.Handshake = Handshake.None;
						this.serialPortGPSOut.ReadTimeout = 2000;
						this.serialPortGPSOut.WriteTimeout = 2000;
						this.serialPortGPSOut.RtsEnable = true;
						this.serialPortGPSOut.DtrEnable = true;
						this.serialPortGPSOut.Open();
						// Setup.GPSOutSend is stamped only when this call opens the port, not when
						// the port was already open.
						Setup.GPSOutSend = DateTime.Now;
						Thread.Sleep(50);
					}
					result = 0;
					this.toolStripStatusLabel3.Text = "Port GPS Out enabled! " + comport.ToString();
					error.log("Port GPS Out enabled! " + comport.ToString());
				}
			}
			catch (Exception ex)
			{
				result = -1;
				this.pnlStatus.Visible = false;
				this.txtConnect.Text = "";
				string text = reason + "\r\nBaudrate:" + baudrate + "\r\n" + ex.Message;
				// A failure sets Setup.GPSOut to 0; the port object itself is kept.
				Setup.GPSOut = 0;
				if (!silent)
				{
					BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("porttitle", "Error opening Com-port=") + comport, text, "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Exclamation);
				}
				error.log(text + "\r\n" + ex.StackTrace);
			}
			this.pnlStatus.Visible = false;
			this.txtConnect.Text = "";
			this.btnCancel.Visible = true;
			return result;
		}

		/// <summary>
		/// Opens the keyboard port with data and error handlers and a Mono reader, then waits 500
		/// ms after Open. It returns 0 when the port is open or already open, 1 when comport is 0
		/// or less, and -1 on an exception.
		/// </summary>
		public int setupportKeyboard(string device, int comport, int baudrate, string reason, bool silent)
		{
			int result = 1;
			try
			{
				if (comport > 0)
				{
					if (this.serialPortKEYBOARD == null)
					{
						error.log("SerialPortFixer.Execute(COM" + comport.ToString());
						SerialPortFixer.Execute("COM" + comport.ToString());
						this.serialPortKEYBOARD = new SerialPort();
						this.serialPortKEYBOARD.DataReceived += this.serialPortKEYBOARD_DataReceived;
						this.serialPortKEYBOARD.ErrorReceived += this.serialPortKEYBOARD_Error;
					}
					if (!silent)
					{
						this.pnlStatus.Visible = true;
						this.txtConnect.Text = "Open serial port - Keyboard";
						this.btnCancel.Visible = false;
					}
					if (!this.serialPortKEYBOARD.IsOpen)
					{
						this.serialPortKEYBOARD.PortName = "COM" + comport.ToString();
						this.serialPortKEYBOARD.BaudRate = baudrate;
						this.serialPortKEYBOARD.StopBits = StopBits.One;
						this.serialPortKEYBOARD.DataBits = 8;
						this.serialPortKEYBOARD.Parity = Parity.None;
						this.serialPortKEYBOARD.Handshake = Handshake.None;
						this.serialPortKEYBOARD.ReadTimeout = 2000;
						this.serialPortKEYBOARD.WriteTimeout = 2000;
						this.serialPortKEYBOARD.RtsEnable = true;
						this.serialPortKEYBOARD.DtrEnable = true;
						this.serialPortKEYBOARD.Open();
						startMonoReader(this.serialPortKEYBOARD, this.serialPortKEYBOARD_DataReceived);
						Thread.Sleep(500);
					}
					result = 0;
					this.toolStripStatusLabel3.Text = "Port Keyboard enabled! " + comport.ToString();
				}
			}
			catch (Exception ex)
			{
				if (ex.Message.IndexOf("is denied") > 0)
				{
					// The port name is built from comport here, so it is available even if the
					// exception came before serialPortKEYBOARD was created.
					this.checkforSerialPortConflict("KEYBOARD", "COM" + comport, "Keyboard");
				}
				result = -1;
				this.pnlStatus.Visible = false;
				this.txtConnect.Text = "";
				string text = reason + "\r\nBaudrate:" + baudrate + "\r\n" + ex.Message;
				// A failure sets Setup.EnableKeyboard to 0 in addition to showing the dialog.
				Setup.EnableKeyboard = 0;
				if (!silent)
				{
					BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("porttitle", "Error opening Com-port=") + comport, text, "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Exclamation);
				}
				error.log(text + "\r\n" + ex.StackTrace);
			}
			this.pnlStatus.Visible = false;
			this.txtConnect.Text = "";
			this.btnCancel.Visible = true;
			return result;
		}

		/// <summary>
		/// Does nothing unless Setup.AutosteerONOFF is 1. Opening is blocked once
		/// autosteer.Err_aPort reaches 10 or while an error dialog is open. A success resets that
		/// counter to 0 and marks the port valid, and on the first success the safety dialogs are
		/// shown.
		/// </summary>
		public int setupportAutosteer(string device, int comport, int baudrate, string reason, bool silent)
		{
			int result = 1;
			try
			{
				if (comport > 0)
				{
					if (Setup.debug > 0 || Setup.tempdebug > 0)
					{
						error.writedebug(string.Concat(new string[]
						{
							"setupportAutosteer( COM",
							comport.ToString(),
							", ",
							baudrate.ToString(),
							" Autosteer Enabled?=",
							Setup.AutosteerONOFF.ToString()
						}));
					}
					if (Setup.AutosteerONOFF == 1)
					{
						// Err_aPort works as a failure counter. For example, ten ordinary open
						// errors in a row take it from 0 to 10, after which this guard fails and
						// each further call adds 10 more. In this method it is reset to 0 only
						// after a successful open.
						if (comport > 0 && autosteer.Err_aPort < 10 && !autosteer.ErrorMsgOpen)
						{
							if (this.serialPortAutosteer == null)
							{
								error.log("SerialPortFixer.Execute(COM" + comport.ToString());
								SerialPortFixer.Execute("COM" + comport.ToString());
								if (Setup.debug > 0 || Setup.tempdebug > 0)
								{
									error.writedebug("setupportAutosteer new System.IO.Ports.SerialPort()");
								}
								this.serialPortAutosteer = new SerialPort();
								this.serialPortAutosteer.DataReceived += this.serialPortAutosteer_DataReceived;
								this.serialPortAutosteer.ErrorReceived += this.serialPortAutosteer_Error;
							}
							if (!silent)
							{
								this.pnlStatus.Visible = true;
								this.txtConnect.Text = "Open serial port - Out1";
								this.btnCancel.Visible = false;
							}
							// The port settings and Open are applied on every call that passes the
							// guard, without first checking IsOpen as the other methods do.
							this.serialPortAutosteer.PortName = "COM" + comport.ToString();
							this.serialPortAutosteer.BaudRate = baudrate;
							this.serialPortAutosteer.StopBits = StopBits.One;
							this.serialPortAutosteer.DataBits = 8;
							this.serialPortAutosteer.Parity = Parity.None;
							this.serialPortAutosteer.Handshake = Handshake.None;
							// The timeouts here are 4000 ms for reads and 5000 ms for writes,
							// longer than the 2000 ms the other ports use.
							this.serialPortAutosteer.ReadTimeout = 4000;
							this.serialPortAutosteer.WriteTimeout = 5000;
							this.serialPortAutosteer.RtsEnable = true;
							this.serialPortAutosteer.DtrEnable = true;
							if (Setup.debug > 0 || Setup.tempdebug > 0)
							{
								error.writedebug("setupportAutosteer serialPortAutosteer.Open()");
							}
							this.serialPortAutosteer.Open();
							startMonoReader(this.serialPortAutosteer, this.serialPortAutosteer_DataReceived);
							this.toolStripStatusLabel3.Text = "Port Out1 enabled! " + comport.ToString();
							Thread.Sleep(100);
							result = 0;
							// The time of this success is stored in autosteer.LastCommunication,
							// together with the counter reset and the valid flag.
							autosteer.LastCommunication = DateTime.Now;
							autosteer.Err_aPort = 0;
							Setup.Autosteercomportisvalid = true;
							if (Setup.debug > 0 || Setup.tempdebug > 0)
							{
								error.writedebug("setupportAutosteer iRet = 0");
							}
							// Both safety dialogs appear only while FreePilotMessage is 0. Their
							// results are not examined, and the flag becomes 1 once both have
							// closed.
							if (autosteer.FreePilotMessage == 0)
							{
								DialogResult dialogResult = BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("AutosteerDetected", "Autosteer system detected!"), Setup.Getrmstring("AutosteerWarning", "A trained and qualified system operator must always be present in the vehicle when the FreePilot system is in use! The system cannot identify or avoid any obstacles!"), "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Exclamation);
								dialogResult = BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("Acceptance", "Acceptance"), Setup.Getrmstring("Acceptance1", "By pressing ACCEPT, you acknowledge that you fully understand how the system works and that you assume full responsibility for its safe operation!"), "", "", Setup.Getrmstring("ACCEPT", "ACCEPT"), MessageBoxIcon.Exclamation);
								autosteer.FreePilotMessage = 1;
							}
						}
						else
						{
							// When the guard fails, the counter is raised by 10 each time and the
							// port is marked invalid.
							autosteer.Err_aPort += 10;
							Setup.Autosteercomportisvalid = false;
						}
					}
				}
			}
			catch (Exception ex)
			{
				result = -1;
				string text = ex.Message;
				// IndexOf > -1 matches "is denied" anywhere in the message, unlike the > 0 test in
				// the other methods.
				if (ex.Message.IndexOf("is denied") > -1)
				{
					this.checkforSerialPortConflict("AUTO", "COM" + comport, "Out1");
					text = "Please restart Windows! (Access was denied)";
				}
				// A missing port adds 10 here and 1 more below, so one such error takes the
				// counter from 0 to 11, and the next call is stopped by the guard.
				if (ex.Message.IndexOf("The system cannot find the file") > -1)
				{
					result = -2;
					autosteer.Err_aPort += 10;
					text = "Please restart Windows! (port not found)";
				}
				autosteer.Err_aPort++;
				this.pnlStatus.Visible = false;
				this.txtConnect.Text = "";
				string details = reason + "\r\nBaudrate:" + baudrate + "\r\n" + text;
				// ErrorMsgOpen stays true while the dialog is shown. Any call made in that time
				// neither opens the port (see the guard above) nor shows a second dialog.
				if (!silent && !autosteer.ErrorMsgOpen)
				{
					autosteer.ErrorMsgOpen = true;
					BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), string.Concat(new object[]
					{
						Setup.Getrmstring("Out1", "Autosteer"),
						" ",
						Setup.Getrmstring("porttitle", "Error opening Com-port="),
						comport
					}), details, "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Exclamation);
					autosteer.ErrorMsgOpen = false;
				}
				if (Setup.debug > 0 || Setup.tempdebug > 0)
				{
					error.writedebug("setupportAutosteer " + details + "\r\n" + ex.StackTrace);
				}
				error.log(string.Concat(new object[]
				{
					"setupportAutosteer COM",
					comport,
					" ",
					details,
					"\r\n",
					ex.StackTrace
				}));
			}
			this.pnlStatus.Visible = false;
			this.txtConnect.Text = "";
			this.btnCancel.Visible = true;
			return result;
		}

		/// <summary>
		/// Creates the weather port object even when comport is 0 or less, but opens it only for a
		/// positive comport. The baudrate argument appears only in the error text, because the
		/// port's rate comes from the station model name. A failure counts in weather.TotalErrors
		/// and leaves the port object in place.
		/// </summary>
		public int setupportWEATHER(string device, int comport, int baudrate, string reason, bool silent)
		{
			int result = 1;
			try
			{
				if (this.serialPortWEATHER == null)
				{
					error.log("SerialPortFixer.Execute(COM" + comport.ToString());
					this.serialPortWEATHER = new SerialPort();
					this.serialPortWEATHER.DataReceived += this.serialPortWEATHER_DataReceived;
					this.serialPortWEATHER.ErrorReceived += this.serialPortWEATHER_Error;
				}
				if (comport > 0)
				{
					if (!silent)
					{
						this.pnlStatus.Visible = true;
						this.txtConnect.Text = "Open serial port - WEATHER";
						this.btnCancel.Visible = false;
					}
					else if (Setup.DisplayWind == 1)
					{
						this.lblWeather.Visible = true;
						this.lblWeather.Text = "Connect WEATHER";
					}
					this.serialPortWEATHER.PortName = "COM" + comport.ToString();
					// The model checks are independent, so a later match overrides an earlier one.
					// With no match, BaudRate keeps its previous value, which is 9600 for a new
					// SerialPort. The start and end triggers are assigned only for the models
					// listed here, so any other model keeps the triggers it already had.
					if (Setup.Weatherstationmodel.IndexOf("Vantage VUE") != -1)
					{
						this.serialPortWEATHER.BaudRate = 19200;
					}
					if (Setup.Weatherstationmodel.IndexOf("Wizard") != -1)
					{
						this.serialPortWEATHER.BaudRate = 2400;
					}
					if (Setup.Weatherstationmodel.IndexOf("WatchDog") != -1 || Setup.Weatherstationmodel.IndexOf("AIRMAR") != -1)
					{
						this.serialPortWEATHER.BaudRate = 4800;
						this.serialPortWeatherStartTrigger = "$";
						this.serialPortWeatherEndTrigger = "\r\n";
					}
					if (Setup.Weatherstationmodel.IndexOf("AIMMS") != -1)
					{
						this.serialPortWEATHER.BaudRate = 19200;
						this.serialPortWeatherStartTrigger = "\u0001";
					}
					this.serialPortWEATHER.StopBits = StopBits.One;
					this.serialPortWEATHER.DataBits = 8;
					this.serialPortWEATHER.Parity = Parity.None;
					this.serialPortWEATHER.Handshake = Handshake.None;
					this.serialPortWEATHER.ReadTimeout = 2000;
					this.serialPortWEATHER.WriteTimeout = 2000;
					this.serialPortWEATHER.RtsEnable = true;
					this.serialPortWEATHER.DtrEnable = true;
					this.serialPortWEATHER.Open();
					startMonoReader(this.serialPortWEATHER, this.serialPortWEATHER_DataReceived);
					Thread.Sleep(100);
					result = 0;
					// For WatchDog the port opens at 4800. A baud-change command for 38400 is
					// sent, and the port is then closed and reopened at 38400 so that the
					// following commands go out at the new rate. Each command gets its NMEA
					// checksum appended after the '*' before CR LF is added.
					if (Setup.Weatherstationmodel.IndexOf("WatchDog") != -1)
					{
						string text = "$PAMTX,0*";
						text += NMEASentence.GetChecksum(text);
						this.serialPortWEATHER.Write(text + "\r\n");
						text = "$PAMTC,BAUD,38400*";
						text += NMEASentence.GetChecksum(text);
						this.serialPortWEATHER.Write(text + "\r\n");
						Thread.Sleep(100);
						this.serialPortWEATHER.Close();
						this.serialPortWEATHER.BaudRate = 38400;
						Thread.Sleep(100);
						this.serialPortWEATHER.Open();
						startMonoReader(this.serialPortWEATHER, this.serialPortWEATHER_DataReceived);
						Thread.Sleep(100);
						text = "$PAMTC,EN,ALL,0,10*";
						text += NMEASentence.GetChecksum(text);
						this.serialPortWEATHER.Write(text + "\r\n");
						text = "$PAMTC,EN,MDA,1,50*";
						text += NMEASentence.GetChecksum(text);
						this.serialPortWEATHER.Write(text + "\r\n");
						text = "$PAMTC,EN,MWD,1,20*";
						text += NMEASentence.GetChecksum(text);
						this.serialPortWEATHER.Write(text + "\r\n");
						text = "$PAMTC,EN,S*";
						text += NMEASentence.GetChecksum(text);
						this.serialPortWEATHER.Write(text + "\r\n");
						text = "$PAMTX,1*";
						text += NMEASentence.GetChecksum(text);
						this.serialPortWEATHER.Write(text + "\r\n");
					}
				}
			}
			catch (Exception ex)
			{
				// The conflict check uses the PortName already assigned to serialPortWEATHER,
				// because this method builds no other port name in its catch block.
				if (ex.Message.IndexOf("is denied") > 0)
				{
					this.checkforSerialPortConflict("WEATHER", this.serialPortWEATHER.PortName, "Weather");
				}
				result = -1;
				this.pnlStatus.Visible = false;
				this.txtConnect.Text = "";
				string details = reason + "\r\nBaudrate:" + baudrate + "\r\n" + ex.Message;
				if (!silent)
				{
					BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("Weather", "Weather") + " " + Setup.Getrmstring("porttitle", "Error opening Com-port=") + comport, details, "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Exclamation);
				}
				// The port is neither closed nor set to null here, so the next call reuses the
				// same object and handlers.
				weather.TotalErrors++;
				error.log(details + "\r\n" + ex.StackTrace);
			}
			this.pnlStatus.Visible = false;
			this.txtConnect.Text = "";
			this.btnCancel.Visible = true;
			return result;
		}
	}
}
