/*
 * A Windows Forms test dialog for output hardware: eight ON/OFF relay pairs build a bitmask in
 * BoomSet[0], and Send turns it into a frame with equipment.createKit108. Send writes that frame
 * over Bluetooth when deviceWrite is 3, and otherwise over the main form's serialPortSEND1. Load
 * chooses the mode from the device string, sets up the shared port where needed and starts timer1.
 * timer1 then polls every 500 ms: it echoes Kit108Data for Kit-108 and KTA223BT, and for other
 * devices it shows autocal values and sends an autocal frame. timer2 runs an automatic walking-bit
 * relay test, and closing the form stops both timers and sends an all-off frame.
 */
using System;
using System.Windows.Forms;

namespace ZALRERIX.GPS
{
    public class frmTestKit : Form
    {
        /// <summary>
        /// Owner of serialPortSEND1, serialPortSEND1lastcommand and setupportSEND1. The form shares
        /// that port with the main form rather than opening its own.
        /// </summary>
        private ZALRERIX.GPS.frmmain pmainform;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radOFF1;
        private System.Windows.Forms.RadioButton radON1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radOFF2;
        private System.Windows.Forms.RadioButton radON2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radOFF3;
        private System.Windows.Forms.RadioButton radON3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton radOFF4;
        private System.Windows.Forms.RadioButton radON4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton radOFF5;
        private System.Windows.Forms.RadioButton radON5;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.RadioButton radOFF6;
        private System.Windows.Forms.RadioButton radON6;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.RadioButton radOFF7;
        private System.Windows.Forms.RadioButton radON7;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.RadioButton radOFF8;
        private System.Windows.Forms.RadioButton radON8;
        private System.Windows.Forms.Button btnAutoTest;
        private System.Windows.Forms.Button btnOK;
        private Timer timer1;
        /// <summary>
        /// Only index 0 is used, with bit n-1 for relay n. Each relay handler sets or clears one
        /// bit, and Send hands the whole array to createKit108 with a count of 8.
        /// </summary>
        private byte[] BoomSet = new byte[2];
        /// <summary>
        /// Walking one-bit pattern for the automatic test. timer2_Tick shifts it before use, so the
        /// first tick turns on relay 2, not relay 1.
        /// </summary>
        private byte auto = 1;
        /// <summary>
        /// While true, the relay handlers still update BoomSet but do not call Send. timer2_Tick
        /// uses this to send one frame per step, and Load leaves it true when the COM port could
        /// not be set up.
        /// </summary>
        private bool dontsend = false;
        private System.Windows.Forms.Timer timer2;
        private TextBox txtData;
        private Button btnIO;
        private Label label1;
        private Label lblIO1;
        private Label lblIO2;
        private Label lblIO3;
        private Label lblIO4;
        /// <summary>
        /// Device string passed in by the caller. Load, Send's callers and timer1_Tick compare it
        /// against "AUTO-CALII", "KTA223BT" and "Kit-108" to pick their behaviour.
        /// </summary>
        private string pdevice = "";
        private System.Windows.Forms.GroupBox grpAutoCal;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblAutoCalRate;
        private System.Windows.Forms.Label lblAutoCalActualRate;
        private System.Windows.Forms.Label lblAutoCalRPMPumped;
        private System.Windows.Forms.Label lblAutoCalRPMRequired;
        private System.Windows.Forms.Label lblAutoCalSensitivity;
        private System.Windows.Forms.Label lblAutoCalAreaPMinute;
        private System.Windows.Forms.Label lblSystemType;
        private System.Windows.Forms.Label lblAutoCalSwathWidth;
        private System.Windows.Forms.Label lblAutoCalGroundSpeed;
        private System.Windows.Forms.Label lblAutoCalCalibration;
        private System.Windows.Forms.Label lblAutoCalPositionSensor;
        private Label lblRate;
        private TextBox txtTestRate;
        private Label label2;
        private TextBox txtTestSpeed;
        private System.ComponentModel.IContainer components = null;

        public frmTestKit(ZALRERIX.GPS.frmmain mainform, string device)
        {
            InitializeComponent();
            pmainform = mainform;
            pdevice = device;
        }

        private void frmTestKit_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = equipment.tempequip.name;

                // Centres the dialog on the primary screen's working area using integer division.
                this.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / 2 - this.Width / 2;
                this.Top = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / 2 - this.Height / 2;

                // AUTO-CALII shows only the data group; every relay group and the IO and automatic
                // buttons are hidden. The code below still runs, so port setup and timer1 start as
                // for other devices.
                if (pdevice == "AUTO-CALII")
                {
                    grpAutoCal.Visible = true;
                    groupBox1.Visible= false;
                    groupBox2.Visible = false;
                    groupBox3.Visible = false;
                    groupBox4.Visible = false;
                    groupBox5.Visible = false;
                    groupBox6.Visible = false;
                    groupBox7.Visible = false;
                    groupBox8.Visible = false;
                    btnIO.Visible = false;
                    btnAutoTest.Visible = false;
                }


                // A comportWrite of -10 skips all port setup and relay resets and only starts
                // timer1. timer1_Tick checks the same value to send autocal frames to
                // BTS.EquipmentBT.
                if (equipment.tempequip.comportWrite == -10)
                {
                    timer1.Interval = 500;
                    timer1.Enabled = true;
                }
                else 
                {
                    // No serial setup and no timer1 start happen here. As a result, the KTA223BT
                    // branch of timer1_Tick runs only when Load took the -10 path.
                    if (pdevice == "KTA223BT")
                    {
                        // Checking OFF unchecks the ON button in the same group box, which raises
                        // its CheckedChanged handler. Each relay bit is cleared and a frame is
                        // sent, and the explicit zero frame below follows.
                        radOFF1.Checked = true;
                        radOFF2.Checked = true;
                        radOFF3.Checked = true;
                        radOFF4.Checked = true;
                        radOFF5.Checked = true;
                        radOFF6.Checked = true;
                        radOFF7.Checked = true;
                        radOFF8.Checked = true;

                        this.Text = equipment.tempequip.name + " BT:" + equipment.tempequip.BTAddressWriteName;

                        grpAutoCal.Visible = false;


                        BoomSet[0] = 0;
                        Send();
                    }
                    else
                    {

                        // The port is set up again when it is missing, when it names a different
                        // COM number than comportWrite, or when it is closed. A comportWrite of 0
                        // skips setup. serialPortSEND1 is read again afterwards, so the check
                        // below sees whatever setupportSEND1 left there.
                        if (pmainform.serialPortSEND1 == null && equipment.tempequip.comportWrite != 0)
                        {
                            pmainform.setupportSEND1(pdevice, equipment.tempequip.comportWrite, equipment.tempequip.baudrateWrite, equipment.tempequip.name + "\r\n" + pdevice);

                        }
                        if (pmainform.serialPortSEND1 != null)
                        {
                            // The port name is rebuilt from the number. For example, a
                            // comportWrite of 3 against an open "COM4" closes that port and sets
                            // up COM3.
                            if (pmainform.serialPortSEND1.PortName != "COM" + equipment.tempequip.comportWrite.ToString())
                            {
                                error.log("   frmTestKit  - close serialPortSEND1 port " + pmainform.serialPortSEND1.PortName);
                                pmainform.serialPortSEND1.Close();
                                pmainform.setupportSEND1(pdevice, equipment.tempequip.comportWrite, equipment.tempequip.baudrateWrite, equipment.tempequip.name + "\r\n" + pdevice);
                            }
                            if (pmainform.serialPortSEND1.IsOpen == false)
                            {
                                if (equipment.tempequip.comportWrite != 0) pmainform.setupportSEND1(pdevice, equipment.tempequip.comportWrite, equipment.tempequip.baudrateWrite, equipment.tempequip.name + "\r\n" + pdevice);
                            }

                            grpAutoCal.Visible = false;

                            if (pdevice == "Kit-108")
                            {
                                radOFF1.Checked = true;
                                radOFF2.Checked = true;
                                radOFF3.Checked = true;
                                radOFF4.Checked = true;
                                radOFF5.Checked = true;
                                radOFF6.Checked = true;
                                radOFF7.Checked = true;
                                radOFF8.Checked = true;

                                this.Text = equipment.tempequip.name + " COM-" + equipment.tempequip.comportWrite + "  " + equipment.tempequip.baudrateWrite + "  " + pdevice;

                                BoomSet[0] = 0;
                                Send();
                            }

                            // Localised captions and the polling timer are applied only on this
                            // path, where a port object exists after setup.
                            UpdateUI();
                            timer1.Interval = 500;
                            timer1.Enabled = true;
                        }
                        else
                        {
                            // With dontsend set, clicking a relay changes nothing on the device.
                            // timer2_Tick clears the flag again at the end of each step.
                            dontsend = true;
                            this.Text = "Error on COM-port !!!!";
                        }
                    }

                }
                
                
            }
            catch (Exception er)
            {
                // Any exception is logged and swallowed, so the form stays open in whatever state
                // it had reached.
                error.log("frmTestKit_Load() " + er.Message + er.StackTrace);
            }
        }

        /// <summary>
        /// Setup.Getrmstring is given a key and a default text. Only the relay group captions and
        /// two buttons are localised here; the IO button and labels keep their designer text.
        /// </summary>
        private void UpdateUI()
        {
            groupBox1.Text = Setup.Getrmstring("Relay", "Relay") + " 1";
            groupBox2.Text = Setup.Getrmstring("Relay", "Relay") + " 2";
            groupBox3.Text = Setup.Getrmstring("Relay", "Relay") + " 3";
            groupBox4.Text = Setup.Getrmstring("Relay", "Relay") + " 4";
            groupBox5.Text = Setup.Getrmstring("Relay", "Relay") + " 5";
            groupBox6.Text = Setup.Getrmstring("Relay", "Relay") + " 6";
            groupBox7.Text = Setup.Getrmstring("Relay", "Relay") + " 7";
            groupBox8.Text = Setup.Getrmstring("Relay", "Relay") + " 8";
            btnAutoTest.Text = Setup.Getrmstring("Automatic", "Automatic");
            btnOK.Text = Setup.Getrmstring("OK", "OK");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only Kit-108 gets an all-off frame here. Close then raises FormClosing, which sends
            // a zero frame again for every device.
            if (pdevice == "Kit-108")
            {
                BoomSet[0] = 0;
                Send();
            }
            Close();
        }

        /// <summary>
        /// Only the ON buttons have a handler; checking OFF unchecks ON and lands here too. The
        /// mask 0xfe clears bit 0 only, so 0x05 becomes 0x04.
        /// </summary>
        private void radON1_CheckedChanged(object sender, EventArgs e)
        {
            if ( radON1.Checked )
                BoomSet[0] |= 0x01;
            else
                BoomSet[0] &= 0xfe;

            if ( ! dontsend ) Send();
        }

        /// <summary>
        /// Builds one frame from the current BoomSet and routes it by deviceWrite. The Bluetooth
        /// path returns even when not connected, so that frame is dropped and the serial port is
        /// never tried.
        /// </summary>
        private void Send()
        {

            String s;
            s = equipment.createKit108(BoomSet,8);

            if (equipment.tempequip.deviceWrite == 3)
            {
                if (BTS.EquipmentWriteIsConnected()) 
                {
                    BTS.EquipmentWriteBT.SendMessage(s);
                }

                return;
            }
            if (pmainform.serialPortSEND1 != null)
            {

                if (pmainform.serialPortSEND1.IsOpen)
                {

                    // The frame is recorded on the main form before it is written.
                    pmainform.serialPortSEND1lastcommand = s;
                    pmainform.serialPortSEND1.Write(s);
                }

            }
            else
            {
                // With no port object the current frame is not sent. setupportSEND1 is only asked to
                // open the port, so the relay state goes out on the next change.
                string device = "Kit-108";
                if (equipment.tempequip.comportWrite != 0) pmainform.setupportSEND1(device, equipment.tempequip.comportWrite, equipment.tempequip.baudrateWrite, equipment.tempequip.name + "\r\n" + device);

            }
        }

        /// <summary>
        /// Same pattern as relay 1, using bit 0x02 and clear mask 0xfd.
        /// </summary>
        private void radON2_CheckedChanged(object sender, EventArgs e)
        {
            if (radON2.Checked)
                BoomSet[0] |= 0x02;
            else
                BoomSet[0] &= 0xfd;

            if (!dontsend) Send();

        }

        /// <summary>
        /// Same pattern, using bit 0x04 and clear mask 0xfb.
        /// </summary>
        private void radON3_CheckedChanged(object sender, EventArgs e)
        {
            if (radON3.Checked)
                BoomSet[0] |= 0x04;
            else
                BoomSet[0] &= 0xfb;

            if (!dontsend) Send();

        }

        /// <summary>
        /// Same pattern, using bit 0x08 and clear mask 0xf7.
        /// </summary>
        private void radON4_CheckedChanged(object sender, EventArgs e)
        {
            if (radON4.Checked)
                BoomSet[0] |= 0x08;
            else
                BoomSet[0] &= 0xf7;

            if (!dontsend) Send();

        }

        /// <summary>
        /// Same pattern, using bit 0x10 and clear mask 0xef.
        /// </summary>
        private void radON5_CheckedChanged(object sender, EventArgs e)
        {
            if (radON5.Checked)
                BoomSet[0] |= 0x10;
            else
                BoomSet[0] &= 0xef;

            if (!dontsend) Send();

        }

        /// <summary>
        /// Same pattern, using bit 0x20 and clear mask 0xdf.
        /// </summary>
        private void radON6_CheckedChanged(object sender, EventArgs e)
        {
            if (radON6.Checked)
                BoomSet[0] |= 0x20;
            else
                BoomSet[0] &= 0xdf;

            if (!dontsend) Send();

        }

        /// <summary>
        /// Same pattern, using bit 0x40 and clear mask 0xbf.
        /// </summary>
        private void radON7_CheckedChanged(object sender, EventArgs e)
        {
            if (radON7.Checked)
                BoomSet[0] |= 0x40;
            else
                BoomSet[0] &= 0xbf;

            if (!dontsend) Send();

        }

        /// <summary>
        /// Same pattern, using bit 0x80 and clear mask 0x7f.
        /// </summary>
        private void radON8_CheckedChanged(object sender, EventArgs e)
        {
            if (radON8.Checked)
                BoomSet[0] |= 0x80;
            else
                BoomSet[0] &= 0x7f;

            if (!dontsend) Send();

        }

        /// <summary>
        /// Runs every 500 ms once Load enables it. Each device string takes exactly one of the
        /// three branches on each tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            String s;
            if (pdevice == "Kit-108")
            {
                grpAutoCal.Visible = false;
                s = equipment.Kit108Data;
                if (s != null)
                {
                    if (s.Length > 0)
                    {
                        // Carriage return shows as 'C' and line feed as 'R', so a reply of
                        // "OK\r\n" is displayed as "OKCR" in txtData.
                        s = s.Replace('\r', 'C');
                        s = s.Replace('\n', 'R');

                        txtData.Text = s;
                        if (pmainform.serialPortSEND1 != null)
                        {
                            if (pmainform.serialPortSEND1.IsOpen)
                            {
                                if (equipment.tempequip.checkio == 1)
                                {

                                }
                            }
                            // IO labels are refreshed whenever a port object exists, whether or
                            // not it is open, and only when new text is present.
                            setIOstatus();
                        }
                    }
                }
            }

            else if (pdevice == "KTA223BT")
            {
                grpAutoCal.Visible = false;
                s = equipment.Kit108Data;
                if (s != null)
                {
                    if (s.Length > 0)
                    {
                        s = s.Replace('\r', 'C');
                        s = s.Replace('\n', 'R');

                        txtData.Text = s;
                    }
                }
            }
            else
            {

            // This block runs on every tick for AUTO-CALII and for any device other than
            // Kit-108 or KTA223BT.
            byte typeONOFF = 0;
            byte setONOFFWidth = 0;
            byte setONOFFBoom = 0;
            Boolean setONOFFextendBoom = false;
            pmainform.setONOFFsize(equipment.tempequip, ref typeONOFF, ref setONOFFWidth, ref setONOFFBoom, 0.0, ref setONOFFextendBoom);

            // A system type of 1 shows american; any other value shows metric.
            if (autocal.AutoCalSystemType == 1)
            {
                lblSystemType.Text = "Systemtype: american";
            }
            else
            {
                lblSystemType.Text = "Systemtype: metric";
            }


            lblAutoCalRate.Text = "Rate: " + autocal.AutoCalRateRequired.ToString();
            lblStatus.Text = "Status: " + autocal.AutoCalStatus.ToString();
            // Only status codes 1 and 6 get a text suffix; any other code is shown as a bare
            // number.
            if (autocal.AutoCalStatus == 1) lblStatus.Text = lblStatus.Text + " (normal)";
            if (autocal.AutoCalStatus == 6) lblStatus.Text = lblStatus.Text + " (error)";

            lblAutoCalActualRate.Text = "ActualRate: " + autocal.AutoCalActualRate.ToString();
            lblAutoCalRPMPumped.Text = "Rate pumped: " + autocal.AutoCalRPMPumped.ToString("0.0");
            lblAutoCalRPMRequired.Text = "LPM/GPM required: " + autocal.AutoCalRPMRequired.ToString();
            lblAutoCalSensitivity.Text = "Sensitivity: " + autocal.AutoCalSensitivity.ToString();
            lblAutoCalAreaPMinute.Text = "Area per minute: " + autocal.AutoCalAreaPMinute.ToString();
            lblAutoCalSwathWidth.Text = "Swath width: " + autocal.AutoCalSwathWidth.ToString();
            lblAutoCalGroundSpeed.Text = "Ground speed: " + autocal.AutoCalGroundSpeed.ToString();
            lblAutoCalCalibration.Text = "Calibration code: " + autocal.AutoCalCalibration.ToString();
            lblAutoCalPositionSensor.Text = "Position sensor: " + autocal.AutoCalPositionSensor.ToString();
            // The window title is replaced by the raw autocal data on every tick.
            this.Text = autocal.rawdata;
            

            // These defaults stay in place when a box is empty or does not parse, because Convert
            // throws before assigning and the catch swallows the error. The rate text is scaled by
            // 10, so "10" gives 100, but an empty box leaves 10.
            double speed = 50;
            double rate = 10;

            try
            {
                if (  txtTestSpeed.Text.Length > 0 )
                {
                    speed = Convert.ToDouble(txtTestSpeed.Text);
                }
            }
            catch { }
            try
            {
                if (txtTestRate.Text.Length > 0)
                {
                    rate = Convert.ToDouble(txtTestRate.Text) * 10;
                }
            }
            catch { }

            // -10 routes to BTS.EquipmentBT, not the EquipmentWriteBT used by Send. It returns, so
            // the serial port is not used on this path.
            if (equipment.tempequip.comportWrite == -10)
            {
                if (BTS.EquipmentIsConnected()) 
                    BTS.EquipmentBT.SendMessage( autocal.createAutoCal(speed, rate) );
                         
                return;
            }

            if (pmainform.serialPortSEND1 != null)
            {

                if (pmainform.serialPortSEND1.IsOpen)
                {
                    // Unlike Send, this path does not record serialPortSEND1lastcommand.
                    pmainform.serialPortSEND1.Write(autocal.createAutoCal(speed, rate));
                }

            }
            
            }
        }

        /// <summary>
        /// The button caption doubles as the state: a caption equal to the localised "Stop" means
        /// the test is running. Starting sets a 2000 ms interval, which replaces the designer's
        /// 1000.
        /// </summary>
        private void btnAutoTest_Click(object sender, EventArgs e)
        {
            lblIO1.Enabled = false;
            lblIO2.Enabled = false;
            lblIO3.Enabled = false;
            lblIO4.Enabled = false;

            if ( btnAutoTest.Text == Setup.Getrmstring("Stop", "Stop"))
            {
                btnAutoTest.Text = Setup.Getrmstring("Automatic","Automatic");
                timer2.Enabled = false ;

            }
            else
            {
                btnAutoTest.Text = Setup.Getrmstring("Stop", "Stop");
                timer2.Enabled = true;
                timer2.Interval = 1000 + 1000;
            }
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // Set before any radio change, so the handlers below only update BoomSet bits. Only
            // one frame is sent, after every button reflects the new pattern.
            dontsend = true;
            radOFF1.Checked = true;
            radOFF2.Checked = true;
            radOFF3.Checked = true;
            radOFF4.Checked = true;
            radOFF5.Checked = true;
            radOFF6.Checked = true;

            // The byte wraps on the shift: 0x80 << 1 becomes 0 and is reset to 1. The cycle is 2,
            // 4, ..., 0x80, 1, 2, giving one relay on at a time.
            auto <<= 1;
            if ( auto == 0) auto = 1;

            if ((auto & 0x01) > 0) radON1.Checked = true; else radOFF1.Checked = true;
            if ((auto & 0x02) > 0) radON2.Checked = true; else radOFF2.Checked = true;
            if ((auto & 0x04) > 0) radON3.Checked = true; else radOFF3.Checked = true;
            if ((auto & 0x08) > 0) radON4.Checked = true; else radOFF4.Checked = true;
            if ((auto & 0x10) > 0) radON5.Checked = true; else radOFF5.Checked = true;
            if ((auto & 0x20) > 0) radON6.Checked = true; else radOFF6.Checked = true;
            if ((auto & 0x40) > 0) radON7.Checked = true; else radOFF7.Checked = true;
            if ((auto & 0x80) > 0) radON8.Checked = true; else radOFF8.Checked = true;

            // Assigned directly so the sent frame equals the pattern exactly, whatever the
            // handlers did on the way.
            BoomSet[0] = auto;
            Send();
            dontsend = false;
        }

        /// <summary>
        /// Enables the IO labels that btnAutoTest greys out, then asks the device for its inputs
        /// over the serial port only.
        /// </summary>
        private void btnIO_Click(object sender, EventArgs e)
        {
            lblIO1.Enabled = true;
            lblIO2.Enabled = true;
            lblIO3.Enabled = true;
            lblIO4.Enabled = true;

            // The command is recorded even when the port is not open and nothing is written.
            pmainform.serialPortSEND1lastcommand = "I0\r\n";
            if (pmainform.serialPortSEND1 != null && pmainform.serialPortSEND1.IsOpen)
            {
                pmainform.serialPortSEND1.Write("I0\r\n");
                // Called right after the write, so it shows equipment.Kit108Input as it stands at
                // that moment. timer1 refreshes the labels in the Kit-108 branch afterwards.
                setIOstatus();
            }
            else 
            {
                this.Text = "Serial port not open!";
            }
        }

        
        /// <summary>
        /// Maps the low four bits of Kit108Input to IO-1 to IO-4. For example, 0x05 shows IO-1 and
        /// IO-3 as ON and IO-2 and IO-4 as OFF.
        /// </summary>
        private void setIOstatus()
        {

            if ((equipment.Kit108Input & 0x01) > 0)
            {
                lblIO1.Text = "IO-1 = " + Setup.Getrmstring("ON","ON");
            }
            else
            {
                lblIO1.Text = "IO-1 = " + Setup.Getrmstring("OFF", "OFF");
            }

            if ((equipment.Kit108Input & 0x02) > 0)
            {
                lblIO2.Text = "IO-2 = " + Setup.Getrmstring("ON", "ON");
            }
            else
            {
                lblIO2.Text = "IO-2 = " + Setup.Getrmstring("OFF", "OFF");
            }

            if ((equipment.Kit108Input & 0x04) > 0)
            {
                lblIO3.Text = "IO-3 = " + Setup.Getrmstring("ON", "ON");
            }
            else
            {
                lblIO3.Text = "IO-3 = " + Setup.Getrmstring("OFF", "OFF");
            }

            if ((equipment.Kit108Input & 0x08) > 0)
            {
                lblIO4.Text = "IO-4 = " + Setup.Getrmstring("ON", "ON");
            }
            else
            {
                lblIO4.Text = "IO-4 = " + Setup.Getrmstring("OFF", "OFF");
            }

        }

        /// <summary>
        /// The timers are stopped first so no later tick can resend a non-zero pattern after the
        /// all-off frame. The zero frame goes through Send for every device type.
        /// </summary>
        private void frmTestKit_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer1.Enabled = false;
            timer2.Enabled = false;
            BoomSet[0] = 0;
            Send();
        }

        

        /// Clean up any resources being used.
        protected override void Dispose( bool disposing )
        {
        	// components holds timer1 and timer2, so disposing it also disposes both timers.
        	if ( disposing && (components != null) )
        	{
        		components.Dispose();
        	}
        	base.Dispose( disposing );
        }
        
        /// <summary>
        /// Builds and lays out all controls. Each radON button is checked before its CheckedChanged
        /// handler is attached, so construction raises no handler and sends nothing, while BoomSet
        /// starts at 0.
        /// </summary>
        void InitializeComponent()
        {
        	this.components = new System.ComponentModel.Container();
        	this.groupBox1 = new System.Windows.Forms.GroupBox();
        	this.radOFF1 = new System.Windows.Forms.RadioButton();
        	this.radON1 = new System.Windows.Forms.RadioButton();
        	this.groupBox2 = new System.Windows.Forms.GroupBox();
        	this.radOFF2 = new System.Windows.Forms.RadioButton();
        	this.radON2 = new System.Windows.Forms.RadioButton();
        	this.groupBox3 = new System.Windows.Forms.GroupBox();
        	this.radOFF3 = new System.Windows.Forms.RadioButton();
        	this.radON3 = new System.Windows.Forms.RadioButton();
        	this.groupBox4 = new System.Windows.Forms.GroupBox();
        	this.radOFF4 = new System.Windows.Forms.RadioButton();
        	this.radON4 = new System.Windows.Forms.RadioButton();
        	this.groupBox5 = new System.Windows.Forms.GroupBox();
        	this.radOFF5 = new System.Windows.Forms.RadioButton();
        	this.radON5 = new System.Windows.Forms.RadioButton();
        	this.groupBox6 = new System.Windows.Forms.GroupBox();
        	this.radOFF6 = new System.Windows.Forms.RadioButton();
        	this.radON6 = new System.Windows.Forms.RadioButton();
        	this.groupBox7 = new System.Windows.Forms.GroupBox();
        	this.radOFF7 = new System.Windows.Forms.RadioButton();
        	this.radON7 = new System.Windows.Forms.RadioButton();
        	this.groupBox8 = new System.Windows.Forms.GroupBox();
        	this.radOFF8 = new System.Windows.Forms.RadioButton();
        	this.radON8 = new System.Windows.Forms.RadioButton();
        	this.btnAutoTest = new System.Windows.Forms.Button();
        	this.btnOK = new System.Windows.Forms.Button();
        	this.timer1 = new System.Windows.Forms.Timer(this.components);
        	this.timer2 = new System.Windows.Forms.Timer(this.components);
        	this.txtData = new System.Windows.Forms.TextBox();
        	this.btnIO = new System.Windows.Forms.Button();
        	this.label1 = new System.Windows.Forms.Label();
        	this.lblIO1 = new System.Windows.Forms.Label();
        	this.lblIO2 = new System.Windows.Forms.Label();
        	this.lblIO3 = new System.Windows.Forms.Label();
        	this.lblIO4 = new System.Windows.Forms.Label();
        	this.grpAutoCal = new System.Windows.Forms.GroupBox();
            this.lblRate = new System.Windows.Forms.Label();
            this.txtTestRate = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTestSpeed = new System.Windows.Forms.TextBox();
            this.lblAutoCalPositionSensor = new System.Windows.Forms.Label();
        	this.lblAutoCalCalibration = new System.Windows.Forms.Label();
        	this.lblAutoCalGroundSpeed = new System.Windows.Forms.Label();
        	this.lblAutoCalSwathWidth = new System.Windows.Forms.Label();
        	this.lblSystemType = new System.Windows.Forms.Label();
        	this.lblAutoCalAreaPMinute = new System.Windows.Forms.Label();
        	this.lblAutoCalSensitivity = new System.Windows.Forms.Label();
        	this.lblAutoCalRPMRequired = new System.Windows.Forms.Label();
        	this.lblAutoCalRPMPumped = new System.Windows.Forms.Label();
        	this.lblAutoCalActualRate = new System.Windows.Forms.Label();
        	this.lblAutoCalRate = new System.Windows.Forms.Label();
        	this.lblStatus = new System.Windows.Forms.Label();
        	this.groupBox1.SuspendLayout();
        	this.groupBox2.SuspendLayout();
        	this.groupBox3.SuspendLayout();
        	this.groupBox4.SuspendLayout();
        	this.groupBox5.SuspendLayout();
        	this.groupBox6.SuspendLayout();
        	this.groupBox7.SuspendLayout();
        	this.groupBox8.SuspendLayout();
        	this.grpAutoCal.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radOFF1);
            this.groupBox1.Controls.Add(this.radON1);
            this.groupBox1.Location = new System.Drawing.Point(25, 18);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(61, 90);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Relay 1";
            // 
            // radOFF1
            // 
            this.radOFF1.AutoSize = true;
            this.radOFF1.Location = new System.Drawing.Point(6, 51);
            this.radOFF1.Name = "radOFF1";
            this.radOFF1.Size = new System.Drawing.Size(45, 17);
            this.radOFF1.TabIndex = 1;
            this.radOFF1.Text = "OFF";
            this.radOFF1.UseVisualStyleBackColor = true;
            // 
            // radON1
            // 
            this.radON1.AutoSize = true;
            this.radON1.Checked = true;
            this.radON1.Location = new System.Drawing.Point(6, 19);
            this.radON1.Name = "radON1";
            this.radON1.Size = new System.Drawing.Size(41, 17);
            this.radON1.TabIndex = 0;
            this.radON1.TabStop = true;
            this.radON1.Text = "ON";
            this.radON1.UseVisualStyleBackColor = true;
            this.radON1.CheckedChanged += new System.EventHandler(this.radON1_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radOFF2);
            this.groupBox2.Controls.Add(this.radON2);
            this.groupBox2.Location = new System.Drawing.Point(92, 18);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(61, 90);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Relay 2";
            // 
            // radOFF2
            // 
            this.radOFF2.AutoSize = true;
            this.radOFF2.Location = new System.Drawing.Point(6, 51);
            this.radOFF2.Name = "radOFF2";
            this.radOFF2.Size = new System.Drawing.Size(45, 17);
            this.radOFF2.TabIndex = 1;
            this.radOFF2.Text = "OFF";
            this.radOFF2.UseVisualStyleBackColor = true;
            // 
            // radON2
            // 
            this.radON2.AutoSize = true;
            this.radON2.Checked = true;
            this.radON2.Location = new System.Drawing.Point(6, 19);
            this.radON2.Name = "radON2";
            this.radON2.Size = new System.Drawing.Size(41, 17);
            this.radON2.TabIndex = 0;
            this.radON2.TabStop = true;
            this.radON2.Text = "ON";
            this.radON2.UseVisualStyleBackColor = true;
            this.radON2.CheckedChanged += new System.EventHandler(this.radON2_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radOFF3);
            this.groupBox3.Controls.Add(this.radON3);
            this.groupBox3.Location = new System.Drawing.Point(159, 18);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(61, 90);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Relay 3";
            // 
            // radOFF3
            // 
            this.radOFF3.AutoSize = true;
            this.radOFF3.Location = new System.Drawing.Point(6, 51);
            this.radOFF3.Name = "radOFF3";
            this.radOFF3.Size = new System.Drawing.Size(45, 17);
            this.radOFF3.TabIndex = 1;
            this.radOFF3.Text = "OFF";
            this.radOFF3.UseVisualStyleBackColor = true;
            // 
            // radON3
            // 
            this.radON3.AutoSize = true;
            this.radON3.Checked = true;
            this.radON3.Location = new System.Drawing.Point(6, 19);
            this.radON3.Name = "radON3";
            this.radON3.Size = new System.Drawing.Size(41, 17);
            this.radON3.TabIndex = 0;
            this.radON3.TabStop = true;
            this.radON3.Text = "ON";
            this.radON3.UseVisualStyleBackColor = true;
            this.radON3.CheckedChanged += new System.EventHandler(this.radON3_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.radOFF4);
            this.groupBox4.Controls.Add(this.radON4);
            this.groupBox4.Location = new System.Drawing.Point(226, 18);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(61, 90);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Relay 4";
            // 
            // radOFF4
            // 
            this.radOFF4.AutoSize = true;
            this.radOFF4.Location = new System.Drawing.Point(6, 51);
            this.radOFF4.Name = "radOFF4";
            this.radOFF4.Size = new System.Drawing.Size(45, 17);
            this.radOFF4.TabIndex = 1;
            this.radOFF4.Text = "OFF";
            this.radOFF4.UseVisualStyleBackColor = true;
            // 
            // radON4
            // 
            this.radON4.AutoSize = true;
            this.radON4.Checked = true;
            this.radON4.Location = new System.Drawing.Point(6, 19);
            this.radON4.Name = "radON4";
            this.radON4.Size = new System.Drawing.Size(41, 17);
            this.radON4.TabIndex = 0;
            this.radON4.TabStop = true;
            this.radON4.Text = "ON";
            this.radON4.UseVisualStyleBackColor = true;
            this.radON4.CheckedChanged += new System.EventHandler(this.radON4_CheckedChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.radOFF5);
            this.groupBox5.Controls.Add(this.radON5);
            this.groupBox5.Location = new System.Drawing.Point(293, 18);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(61, 90);
            this.groupBox5.TabIndex = 2;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Relay 5";
            // 
            // radOFF5
            // 
            this.radOFF5.AutoSize = true;
            this.radOFF5.Location = new System.Drawing.Point(6, 51);
            this.radOFF5.Name = "radOFF5";
            this.radOFF5.Size = new System.Drawing.Size(45, 17);
            this.radOFF5.TabIndex = 1;
            this.radOFF5.Text = "OFF";
            this.radOFF5.UseVisualStyleBackColor = true;
            // 
            // radON5
            // 
            this.radON5.AutoSize = true;
            this.radON5.Checked = true;
            this.radON5.Location = new System.Drawing.Point(6, 19);
            this.radON5.Name = "radON5";
            this.radON5.Size = new System.Drawing.Size(41, 17);
            this.radON5.TabIndex = 0;
            this.radON5.TabStop = true;
            this.radON5.Text = "ON";
            this.radON5.UseVisualStyleBackColor = true;
            this.radON5.CheckedChanged += new System.EventHandler(this.radON5_CheckedChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.radOFF6);
            this.groupBox6.Controls.Add(this.radON6);
            this.groupBox6.Location = new System.Drawing.Point(360, 18);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(61, 90);
            this.groupBox6.TabIndex = 2;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Relay 6";
            // 
            // radOFF6
            // 
            this.radOFF6.AutoSize = true;
            this.radOFF6.Location = new System.Drawing.Point(6, 51);
            this.radOFF6.Name = "radOFF6";
            this.radOFF6.Size = new System.Drawing.Size(45, 17);
            this.radOFF6.TabIndex = 1;
            this.radOFF6.Text = "OFF";
            this.radOFF6.UseVisualStyleBackColor = true;
            // 
            // radON6
            // 
            this.radON6.AutoSize = true;
            this.radON6.Checked = true;
            this.radON6.Location = new System.Drawing.Point(6, 19);
            this.radON6.Name = "radON6";
            this.radON6.Size = new System.Drawing.Size(41, 17);
            this.radON6.TabIndex = 0;
            this.radON6.TabStop = true;
            this.radON6.Text = "ON";
            this.radON6.UseVisualStyleBackColor = true;
            this.radON6.CheckedChanged += new System.EventHandler(this.radON6_CheckedChanged);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.radOFF7);
            this.groupBox7.Controls.Add(this.radON7);
            this.groupBox7.Location = new System.Drawing.Point(427, 18);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(61, 90);
            this.groupBox7.TabIndex = 2;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Relay 7";
            // 
            // radOFF7
            // 
            this.radOFF7.AutoSize = true;
            this.radOFF7.Location = new System.Drawing.Point(6, 51);
            this.radOFF7.Name = "radOFF7";
            this.radOFF7.Size = new System.Drawing.Size(45, 17);
            this.radOFF7.TabIndex = 1;
            this.radOFF7.Text = "OFF";
            this.radOFF7.UseVisualStyleBackColor = true;
            // 
            // radON7
            // 
            this.radON7.AutoSize = true;
            this.radON7.Checked = true;
            this.radON7.Location = new System.Drawing.Point(6, 19);
            this.radON7.Name = "radON7";
            this.radON7.Size = new System.Drawing.Size(41, 17);
            this.radON7.TabIndex = 0;
            this.radON7.TabStop = true;
            this.radON7.Text = "ON";
            this.radON7.UseVisualStyleBackColor = true;
            this.radON7.CheckedChanged += new System.EventHandler(this.radON7_CheckedChanged);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.radOFF8);
            this.groupBox8.Controls.Add(this.radON8);
            this.groupBox8.Location = new System.Drawing.Point(494, 18);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(61, 90);
            this.groupBox8.TabIndex = 2;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Relay 8";
            // 
            // radOFF8
            // 
            this.radOFF8.AutoSize = true;
            this.radOFF8.Location = new System.Drawing.Point(6, 51);
            this.radOFF8.Name = "radOFF8";
            this.radOFF8.Size = new System.Drawing.Size(45, 17);
            this.radOFF8.TabIndex = 1;
            this.radOFF8.Text = "OFF";
            this.radOFF8.UseVisualStyleBackColor = true;
            // 
            // radON8
            // 
            this.radON8.AutoSize = true;
            this.radON8.Checked = true;
            this.radON8.Location = new System.Drawing.Point(6, 19);
            this.radON8.Name = "radON8";
            this.radON8.Size = new System.Drawing.Size(41, 17);
            this.radON8.TabIndex = 0;
            this.radON8.TabStop = true;
            this.radON8.Text = "ON";
            this.radON8.UseVisualStyleBackColor = true;
            this.radON8.CheckedChanged += new System.EventHandler(this.radON8_CheckedChanged);
            // 
            // btnAutoTest
            // 
            this.btnAutoTest.Location = new System.Drawing.Point(247, 208);
            this.btnAutoTest.Name = "btnAutoTest";
            this.btnAutoTest.Size = new System.Drawing.Size(146, 32);
            this.btnAutoTest.TabIndex = 3;
            this.btnAutoTest.Text = "Automatic";
            this.btnAutoTest.UseVisualStyleBackColor = true;
            this.btnAutoTest.Click += new System.EventHandler(this.btnAutoTest_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(409, 208);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(146, 32);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "Ok";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // txtData
            // 
            this.txtData.BackColor = System.Drawing.SystemColors.Control;
            this.txtData.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtData.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.txtData.Location = new System.Drawing.Point(293, 139);
            this.txtData.Multiline = true;
            this.txtData.Name = "txtData";
            this.txtData.ReadOnly = true;
            this.txtData.Size = new System.Drawing.Size(262, 51);
            this.txtData.TabIndex = 5;
            // 
            // btnIO
            // 
            this.btnIO.Location = new System.Drawing.Point(92, 208);
            this.btnIO.Name = "btnIO";
            this.btnIO.Size = new System.Drawing.Size(146, 32);
            this.btnIO.TabIndex = 6;
            this.btnIO.Text = "Check IO";
            this.btnIO.UseVisualStyleBackColor = true;
            this.btnIO.Click += new System.EventHandler(this.btnIO_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(290, 119);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Response";
            // 
            // lblIO1
            // 
            this.lblIO1.AutoSize = true;
            this.lblIO1.Location = new System.Drawing.Point(28, 119);
            this.lblIO1.Name = "lblIO1";
            this.lblIO1.Size = new System.Drawing.Size(27, 13);
            this.lblIO1.TabIndex = 9;
            this.lblIO1.Text = "IO-1";
            // 
            // lblIO2
            // 
            this.lblIO2.AutoSize = true;
            this.lblIO2.Location = new System.Drawing.Point(28, 139);
            this.lblIO2.Name = "lblIO2";
            this.lblIO2.Size = new System.Drawing.Size(27, 13);
            this.lblIO2.TabIndex = 10;
            this.lblIO2.Text = "IO-2";
            // 
            // lblIO3
            // 
            this.lblIO3.AutoSize = true;
            this.lblIO3.Location = new System.Drawing.Point(28, 159);
            this.lblIO3.Name = "lblIO3";
            this.lblIO3.Size = new System.Drawing.Size(27, 13);
            this.lblIO3.TabIndex = 11;
            this.lblIO3.Text = "IO-3";
            // 
            // lblIO4
            // 
            this.lblIO4.AutoSize = true;
            this.lblIO4.Location = new System.Drawing.Point(28, 179);
            this.lblIO4.Name = "lblIO4";
            this.lblIO4.Size = new System.Drawing.Size(27, 13);
            this.lblIO4.TabIndex = 12;
            this.lblIO4.Text = "IO-4";
            // 
            // grpAutoCal
            // 
            this.grpAutoCal.Controls.Add(this.lblRate);
            this.grpAutoCal.Controls.Add(this.txtTestRate);
            this.grpAutoCal.Controls.Add(this.label2);
            this.grpAutoCal.Controls.Add(this.txtTestSpeed);
            this.grpAutoCal.Controls.Add(this.lblAutoCalPositionSensor);
            this.grpAutoCal.Controls.Add(this.lblAutoCalCalibration);
            this.grpAutoCal.Controls.Add(this.lblAutoCalGroundSpeed);
            this.grpAutoCal.Controls.Add(this.lblAutoCalSwathWidth);
            this.grpAutoCal.Controls.Add(this.lblSystemType);
            this.grpAutoCal.Controls.Add(this.lblAutoCalAreaPMinute);
            this.grpAutoCal.Controls.Add(this.lblAutoCalSensitivity);
            this.grpAutoCal.Controls.Add(this.lblAutoCalRPMRequired);
            this.grpAutoCal.Controls.Add(this.lblAutoCalRPMPumped);
            this.grpAutoCal.Controls.Add(this.lblAutoCalActualRate);
            this.grpAutoCal.Controls.Add(this.lblAutoCalRate);
            this.grpAutoCal.Controls.Add(this.lblStatus);
            this.grpAutoCal.Location = new System.Drawing.Point(12, 12);
            this.grpAutoCal.Name = "grpAutoCal";
            this.grpAutoCal.Size = new System.Drawing.Size(549, 184);
            this.grpAutoCal.TabIndex = 13;
            this.grpAutoCal.TabStop = false;
            this.grpAutoCal.Text = "Data";
            // 
            // lblRate
            // 
            this.lblRate.AutoSize = true;
            this.lblRate.Location = new System.Drawing.Point(278, 154);
            this.lblRate.Name = "lblRate";
            this.lblRate.Size = new System.Drawing.Size(30, 13);
            this.lblRate.TabIndex = 15;
            this.lblRate.Text = "Rate";
            // 
            // txtTestRate
            // 
            this.txtTestRate.Location = new System.Drawing.Point(333, 151);
            this.txtTestRate.Name = "txtTestRate";
            this.txtTestRate.Size = new System.Drawing.Size(45, 20);
            this.txtTestRate.TabIndex = 14;
            this.txtTestRate.Text = "10";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(412, 154);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Speed";
            // 
            // txtTestSpeed
            // 
            this.txtTestSpeed.Location = new System.Drawing.Point(468, 151);
            this.txtTestSpeed.Name = "txtTestSpeed";
            this.txtTestSpeed.Size = new System.Drawing.Size(37, 20);
            this.txtTestSpeed.TabIndex = 12;
            this.txtTestSpeed.Text = "50";
            this.txtTestSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblAutoCalPositionSensor
            // 
            this.lblAutoCalPositionSensor.AutoSize = true;
            this.lblAutoCalPositionSensor.Location = new System.Drawing.Point(281, 115);
            this.lblAutoCalPositionSensor.Name = "lblAutoCalPositionSensor";
            this.lblAutoCalPositionSensor.Size = new System.Drawing.Size(114, 13);
            this.lblAutoCalPositionSensor.TabIndex = 11;
            this.lblAutoCalPositionSensor.Text = "AutoCalPositionSensor";
            // 
            // lblAutoCalCalibration
            // 
            this.lblAutoCalCalibration.AutoSize = true;
            this.lblAutoCalCalibration.Location = new System.Drawing.Point(16, 115);
            this.lblAutoCalCalibration.Name = "lblAutoCalCalibration";
            this.lblAutoCalCalibration.Size = new System.Drawing.Size(93, 13);
            this.lblAutoCalCalibration.TabIndex = 10;
            this.lblAutoCalCalibration.Text = "AutoCalCalibration";
            // 
            // lblAutoCalGroundSpeed
            // 
            this.lblAutoCalGroundSpeed.AutoSize = true;
            this.lblAutoCalGroundSpeed.Location = new System.Drawing.Point(281, 95);
            this.lblAutoCalGroundSpeed.Name = "lblAutoCalGroundSpeed";
            this.lblAutoCalGroundSpeed.Size = new System.Drawing.Size(74, 13);
            this.lblAutoCalGroundSpeed.TabIndex = 9;
            this.lblAutoCalGroundSpeed.Text = "Ground speed";
            // 
            // lblAutoCalSwathWidth
            // 
            this.lblAutoCalSwathWidth.AutoSize = true;
            this.lblAutoCalSwathWidth.Location = new System.Drawing.Point(16, 95);
            this.lblAutoCalSwathWidth.Name = "lblAutoCalSwathWidth";
            this.lblAutoCalSwathWidth.Size = new System.Drawing.Size(102, 13);
            this.lblAutoCalSwathWidth.TabIndex = 8;
            this.lblAutoCalSwathWidth.Text = "AutoCalSwathWidth";
            // 
            // lblSystemType
            // 
            this.lblSystemType.AutoSize = true;
            this.lblSystemType.Location = new System.Drawing.Point(16, 16);
            this.lblSystemType.Name = "lblSystemType";
            this.lblSystemType.Size = new System.Drawing.Size(65, 13);
            this.lblSystemType.TabIndex = 7;
            this.lblSystemType.Text = "SystemType";
            // 
            // lblAutoCalAreaPMinute
            // 
            this.lblAutoCalAreaPMinute.AutoSize = true;
            this.lblAutoCalAreaPMinute.Location = new System.Drawing.Point(281, 75);
            this.lblAutoCalAreaPMinute.Name = "lblAutoCalAreaPMinute";
            this.lblAutoCalAreaPMinute.Size = new System.Drawing.Size(105, 13);
            this.lblAutoCalAreaPMinute.TabIndex = 6;
            this.lblAutoCalAreaPMinute.Text = "AutoCalAreaPMinute";
            // 
            // lblAutoCalSensitivity
            // 
            this.lblAutoCalSensitivity.AutoSize = true;
            this.lblAutoCalSensitivity.Location = new System.Drawing.Point(16, 75);
            this.lblAutoCalSensitivity.Name = "lblAutoCalSensitivity";
            this.lblAutoCalSensitivity.Size = new System.Drawing.Size(91, 13);
            this.lblAutoCalSensitivity.TabIndex = 5;
            this.lblAutoCalSensitivity.Text = "AutoCalSensitivity";
            // 
            // lblAutoCalRPMRequired
            // 
            this.lblAutoCalRPMRequired.AutoSize = true;
            this.lblAutoCalRPMRequired.Location = new System.Drawing.Point(16, 55);
            this.lblAutoCalRPMRequired.Name = "lblAutoCalRPMRequired";
            this.lblAutoCalRPMRequired.Size = new System.Drawing.Size(111, 13);
            this.lblAutoCalRPMRequired.TabIndex = 4;
            this.lblAutoCalRPMRequired.Text = "AutoCalRPMRequired";
            // 
            // lblAutoCalRPMPumped
            // 
            this.lblAutoCalRPMPumped.AutoSize = true;
            this.lblAutoCalRPMPumped.Location = new System.Drawing.Point(281, 55);
            this.lblAutoCalRPMPumped.Name = "lblAutoCalRPMPumped";
            this.lblAutoCalRPMPumped.Size = new System.Drawing.Size(107, 13);
            this.lblAutoCalRPMPumped.TabIndex = 3;
            this.lblAutoCalRPMPumped.Text = "AutoCalRPMPumped";
            // 
            // lblAutoCalActualRate
            // 
            this.lblAutoCalActualRate.AutoSize = true;
            this.lblAutoCalActualRate.Location = new System.Drawing.Point(281, 35);
            this.lblAutoCalActualRate.Name = "lblAutoCalActualRate";
            this.lblAutoCalActualRate.Size = new System.Drawing.Size(97, 13);
            this.lblAutoCalActualRate.TabIndex = 2;
            this.lblAutoCalActualRate.Text = "AutoCalActualRate";
            // 
            // lblAutoCalRate
            // 
            this.lblAutoCalRate.AutoSize = true;
            this.lblAutoCalRate.Location = new System.Drawing.Point(16, 35);
            this.lblAutoCalRate.Name = "lblAutoCalRate";
            this.lblAutoCalRate.Size = new System.Drawing.Size(67, 13);
            this.lblAutoCalRate.TabIndex = 1;
            this.lblAutoCalRate.Text = "AutoCalRate";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(16, 135);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(37, 13);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "Status";
            // 
            // frmTestKit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(573, 253);
            this.Controls.Add(this.grpAutoCal);
            this.Controls.Add(this.lblIO4);
            this.Controls.Add(this.lblIO3);
            this.Controls.Add(this.lblIO2);
            this.Controls.Add(this.lblIO1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnIO);
            this.Controls.Add(this.txtData);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAutoTest);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTestKit";
            this.Text = "frmTestKit";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTestKit_FormClosing);
            this.Load += new System.EventHandler(this.frmTestKit_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.grpAutoCal.ResumeLayout(false);
            this.grpAutoCal.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
