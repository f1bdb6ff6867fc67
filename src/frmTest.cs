/*
 * Shows a live test window for the equipment held in equipment.tempequip. Each output gets one
 * read-only ON/OFF row, and some device codes also get a text readout. frmTest_Load builds the
 * rows through AddControl, sets the form height, and opens the serial port, USB handle or
 * Bluetooth link that the device code calls for before starting timer1. Each timer1_Tick asks
 * pmainform.setONOFFsize for the current main and boom bits, then paints the rows, labels and
 * readouts from static state in Raven, MicroTrak, EK45, BTS and autocal. Closing the form stops
 * the timer, clears EK45.testing and, for device 5, copies the boom count and sizes back into
 * tempequip.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace ZALRERIX.GPS
{
    public partial class frmTest : Form
    {
        /// <summary>
        /// Owner form that holds the serial ports, port setup methods and setONOFFsize. Load and
        /// every tick call through it, so a null value would send each of them straight to its
        /// catch block.
        /// </summary>
        private frmmain pmainform;
        /// <summary>
        /// AddControl fills GroupBoxes and RadioButtones together, and also BoomLabels when raven
        /// or microtrak is set, so one index names the same row in each list. When wiredmain is 1,
        /// index 0 is the MAIN row.
        /// </summary>
        List<GroupBox> GroupBoxes = new List<GroupBox>();
        List<RadioButton> RadioButtones = new List<RadioButton>();
        List<Label> BoomLabels = new List<Label>();
        /// <summary>
        /// Running form height. It starts at 50 and grows by 60 for the MAIN row and for every boom
        /// loop pass in frmTest_Load, so MAIN plus two booms gives 50 + 60 + 120 = 230 before any
        /// device minimum is applied.
        /// </summary>
        int frmheight = 50;
        /// <summary>
        /// Static, so the last key and raw data shown outlive the form. A value already written by
        /// an earlier instance is not written to txtKey again until it changes.
        /// </summary>
        private static string lastEK45lastpressedkey = "";
        private static string lastautocalrawdata = "";
        /// <summary>
        /// Set only by the constructor. These flags switch AddControl to wide rows with size labels
        /// and choose which readout timer1_Tick builds.
        /// </summary>
        private bool raven = false;
        private bool microtrak = false;

        /// <summary>
        /// controllertest 1 selects the raven layout and 2 the microtrak layout. Any other value
        /// leaves both flags false and gives the plain pin-numbered rows.
        /// </summary>
        public frmTest(frmmain mainform, int controllertest)
        {
            InitializeComponent();
            pmainform = mainform;
            if (controllertest == 1)               // sets raven true
                raven = true;
            if (controllertest == 2 ) // sets microtrak true
            {
                microtrak = true;
                // Raised before Load runs. frmTest_FormClosing lowers it again only when the
                // device code is 5.
                MicroTrak.SetBoomSize = true;
            }
        }

        /// <summary>
        /// Builds the rows, sets the height, opens the device link and starts polling. Steps run in
        /// order, and several device branches can each overwrite the title, height and txtRaven
        /// placement set by an earlier one.
        /// </summary>
        private void frmTest_Load(object sender, EventArgs e)
        {
            try
            {
                if (Setup.debug > 0 || Setup.tempdebug > 0)
                    error.writedebug("frmTest_Load() equipment.tempequip.device= " + equipment.tempequip.device + " name=" + equipment.tempequip.name);
                // The title starts as the equipment name. Most device branches below append to it
                // or replace it.
                this.Text = equipment.tempequip.name;
                // The lists start empty so that row indexes begin at 0 for AddControl's layout and
                // for timer1_Tick.
                RadioButtones.Clear();
                GroupBoxes.Clear();
                // Raven, microtrak and these device codes get a second column: the form width is
                // doubled so that txtRaven, placed at x 240, fits beside the rows.
                if (raven || microtrak || equipment.tempequip.device == 7 || equipment.tempequip.device == 22
                    || equipment.tempequip.device == 14 || equipment.tempequip.device == 15)           // sets form width wide
                    this.Width *= 2;
                int n = equipment.tempequip.nobooms;
                string s = "";

                // With no booms and no MAIN there would be no rows, so the form closes at once.
                // Device 14 is exempt and opens for its readout. This return also guarantees at
                // least one group box for devices 7, 15 and 22 further down.
                if (n == 0 && equipment.tempequip.wiredmain == 0 && equipment.tempequip.device != 14)
                {
                    DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("MsgWarning", "Warning"), Setup.Getrmstring("BoomWarning1", "Booms = 0 and Main not selected!"), Setup.Getrmstring("BoomWarning2", "Please set number of booms or main on/off."), "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Warning);
                    Close();
                    return;
                }
                // MAIN always takes pin 1 and the first row. timer1_Tick relies on this to treat
                // RadioButtones[0] as the main switch when wiredmain is 1.
                if (equipment.tempequip.wiredmain == 1)
                {
                    s = "MAIN";
                    AddControl(s, 1);                                     // create default button
                    frmheight += 60;
                }
                // Device codes 2 and 5 fall back to five boom rows when nobooms is 0.
                if (n == 0 && (equipment.tempequip.device == 2 || equipment.tempequip.device == 5))
                {
                    n = 5;
                }
                // In switch mode, device 3 shows 11 rows whatever nobooms says. Rows 1 to 7 are
                // booms, and rows 8 to 11 are renamed Switch 1 to Switch 4 (pass i = 7 gives i - 6
                // = 1).
                if (equipment.tempequip.device == 3 && Setup.switchequipment == 1)
                {
                    n = 11;
                }
                // Pin numbers start at 1 for device codes 7, 8, 9, 10, 15, 17, 18, 21 and 22, and
                // at 2 for the others, so the first boom row reads Pin 1 or Pin 2. Device 1 uses
                // the fixed pins below instead.
                for (int i = 0; i < n; i++)
                {
                    s = Setup.Getrmstring("Boom", "Boom") + " " + (i + 1).ToString("0");
                    if (equipment.tempequip.device == 3 && Setup.switchequipment == 1 && i > 6)
                    {
                        s = "Switch " + (i - 6).ToString("0");
                    }
                    // Height grows on every pass, including the device 1 passes that create no
                    // row.
                    frmheight += 60;
                    // Device 1 maps its first rows to serial handshake lines with fixed pins. With
                    // HeliGPS, only the first two passes make rows: DCD on pin 1 and DSR on pin 2.
                    // Otherwise the first three do: CTS on pin 3, DCD on pin 1 and DSR on pin 2.
                    if (equipment.tempequip.device == 1)
                    {
                        if (Setup.appname == "HeliGPS")
                        {
                            if (i == 0)                // create   buttons
                            {
                                s += " DCD";
                                AddControl(s, 1);
                            }
                            if (i == 1)                // create   buttons
                            {
                                s += " DSR";
                                AddControl(s, 2);
                            }
                        }
                        else
                        {
                            if (i == 0)                // create   buttons
                            {
                                s += " CTS";
                                AddControl(s, 3);
                            }
                            if (i == 1)                // create   buttons
                            {
                                s += " DCD";
                                AddControl(s, 1);
                            }
                            if (i == 2)                // create   buttons
                            {
                                s += " DSR";
                                AddControl(s, 2);
                            }
                        }
                    }
                    else
                        if (equipment.tempequip.device == 7 || equipment.tempequip.device == 8 || equipment.tempequip.device == 9
                        || equipment.tempequip.device == 10 || equipment.tempequip.device == 15 || equipment.tempequip.device == 17
                        || equipment.tempequip.device == 18 || equipment.tempequip.device == 21 || equipment.tempequip.device == 22)       // EK45d clickserver
                        AddControl(s, (i + 1));              // create   buttons
                    else
                        AddControl(s, (i + 2));              // create   buttons
                }
                if (Setup.appname == "HeliGPS")
                {
                    // txtKey is placed 5 pixels under the last row, aligned to its left edge. For
                    // these codes the early return above ensures GroupBoxes is not empty here.
                    if (equipment.tempequip.device == 7 || equipment.tempequip.device == 15 || equipment.tempequip.device == 22)
                    {
                        frmheight += txtKey.Height + 10;
                        txtKey.Top = GroupBoxes[GroupBoxes.Count-1].Top + 5 + GroupBoxes[GroupBoxes.Count-1].Height;
                        txtKey.Left = GroupBoxes[GroupBoxes.Count - 1].Left;
                        txtKey.Visible = true;
                    }
                    else
                        txtKey.Visible = false;
                }
                // Device 14 reserves one extra row of height for its readout.
                if (equipment.tempequip.device == 14)
                {
                    frmheight += 60;
                }
                // Assigning Height raises Resize, so frmTest_Resize repositions txtRaven at this
                // point. The device branches that use txtRaven place it again afterwards.
                this.Height = frmheight;
                // Shared result of every port open below. It stays -1 unless a branch opens a port
                // or finds one already open, and only 0 counts as success.
                int retval = -1;
                // Device 1 reads handshake lines either from its own interface port or, when
                // interfaceboxsameport is set, from the GPS port with the GPS settings.
                if (equipment.tempequip.device == 1)
                {
                    int tempcomport = Setup.comport;
                    if (!equipment.tempequip.interfaceboxsameport)
                    {
                        tempcomport = equipment.tempequip.comport;
                        if (pmainform.serialPortINTERFACE == null)
                        {
                            retval = pmainform
                                .setupportINTERFACE(equipment.tempequip.comport, equipment.tempequip.baudrate, false);
                        }
                        else
                        {
                            // An interface port open on a different COM number is closed first so
                            // it can be reopened on the configured one. For example, COM3 open
                            // with port 5 configured closes COM3 and reopens on port 5.
                            if (pmainform.serialPortINTERFACE.PortName != "COM" + tempcomport)
                            {
                                pmainform.serialPortINTERFACE.Close();
                            }
                            if (!pmainform.serialPortINTERFACE.IsOpen)
                            {
                                retval = pmainform.setupportINTERFACE(equipment.tempequip.comport, equipment.tempequip.baudrate, false);
                            }
                            else
                                retval = 0;
                        }
                    }
                    else
                    {
                        if (pmainform.serialPortGPS == null)
                        {
                            retval = pmainform.OpenPort(Setup.comport, Setup.baudrate, false);
                        }
                        else
                        {
                            if (!pmainform.serialPortGPS.IsOpen)
                            {
                                retval = pmainform.OpenPort(Setup.comport, Setup.baudrate, false);
                            }
                            else retval = 0;
                        }
                    }
                    // On success, a 100 ms poll starts and the COM number is added to the title.
                    // On failure, the title shows the error and no polling happens.
                    if (retval == 0)
                    {
                        timer1.Interval = 100;
                        timer1.Enabled = true;
                        this.Text += " COM" + tempcomport;
                    }
                    else
                        this.Text = "Error COM" + tempcomport;
                }
                // These device codes are read through a USB handle, where 0 means not open. One
                // open attempt is made here, and timer1_Tick retries on every tick.
                if (equipment.tempequip.device == 3 || equipment.tempequip.device == 8 || equipment.tempequip.device == 9 || equipment.tempequip.device == 10 || equipment.tempequip.device == 11)
                {
                    if (equipment.hDelcomUSB == 0)
                        equipment.OpenDelcom(true, true);
                    if (equipment.hDelcomUSB != 0)
                    {
                        // The title gains the library version and the handle value, and polling
                        // starts every 300 ms.
                        this.Text = this.Text + " DLL=" + equipment.Delcomversion.ToString() + " " + equipment.hDelcomUSB.ToString();
                        timer1.Interval = 300;
                        timer1.Enabled = true;
                    }
                    else
                    {
                        MessageBox.Show(this, "Error opening Delcom!", Setup.appname);
                        this.Close();
                    }
                }
                // The port label comes from the device name of equipment.selequip. EK45.testing is
                // raised only after the port is open, and the title becomes that label followed by
                // the port name.
                if (equipment.tempequip.device == 7 || equipment.tempequip.device == 22)    // EK45
                {
                    string s2 = equipment.getequipmentdevicename(equipment.selequip.device);
                    if (pmainform.serialPortCONTROLLER == null)
                    {
                        retval = pmainform.setupportCONTROLLER(s2, equipment.tempequip.comport, equipment.tempequip.baudrate, equipment.tempequip.name, false);
                    }
                    else
                    {
                        if (!pmainform.serialPortCONTROLLER.IsOpen)
                        {
                            retval = pmainform.setupportCONTROLLER(s2, equipment.tempequip.comport, equipment.tempequip.baudrate, equipment.tempequip.name, false);
                        }
                        else
                            retval = 0;
                    }
                    if (retval == 0)
                    {
                        timer1.Interval = 100;
                        timer1.Enabled = true;
                        EK45.testing = true;
                        this.Text = s2 + pmainform.serialPortCONTROLLER.PortName;

                    }
                    else
                    {
                        this.Text = "Error - " + s2;
                    }
                }
                // These Bluetooth devices start polling every 100 ms and raise EK45.testing even
                // when no link exists yet. timer1_Tick then keeps updating the title until the
                // link reports Listening.
                if (equipment.tempequip.device == 17 || equipment.tempequip.device == 18 || equipment.tempequip.device == 15 || equipment.tempequip.device == 21)    // EK45
                {
                    string s2 = equipment.getequipmentdevicename(equipment.selequip.device);
                    this.Text = Setup.Getrmstring("WaitBT", "Waiting for bluetooth connection!");
                    // Devices 17 and 18 keep txtRaven hidden.
                    if (equipment.tempequip.device == 17 || equipment.tempequip.device == 18)  
                    {                                 // eliminate crash clicker testing
                        txtRaven.Visible = false;
                    }
                    // Device 21 waits on the autosteer link. The others wait on the equipment link
                    // and change nothing while EquipmentBT is null.
                    if (equipment.tempequip.device == 21)
                    {
                        if (BTS.AutoSteerIsConnected())
                        {
                            if (BTS.AutosteerBT._BTStatus == btStatus.Listening)
                            {
                                this.Text = s2;
                            }
                        }
                    }
                    else
                    {
                        if (BTS.EquipmentBT != null)
                        {
                            if (BTS.EquipmentBT._BTStatus == btStatus.Listening)
                            {
                                this.Text = s2;
                            }
                        }
                    }
                    timer1.Interval = 100;
                    timer1.Enabled = true;
                    EK45.testing = true;
                }
                // Any height under 400 becomes 300. A device 2 with five fallback booms and no
                // MAIN goes from 50 + 5 * 60 = 350 to 300, and txtRaven then gets 300 - 60 = 240.
                if (equipment.tempequip.device == 2 || equipment.tempequip.device == 20)    // Raven has larger form to display more info
                {
                    if (this.Height < 400)
                        this.Height = 300;
                    if (equipment.tempequip.device == 2)
                    {
                        if (pmainform.serialPortCONTROLLER == null)
                        {
                            retval = pmainform.setupportCONTROLLER("Raven", equipment.tempequip.comport, equipment.tempequip.baudrate, equipment.tempequip.name, false);
                        }
                        else
                        {
                            if (!pmainform.serialPortCONTROLLER.IsOpen)
                            {
                                retval = pmainform.setupportCONTROLLER("Raven", equipment.tempequip.comport, equipment.tempequip.baudrate, equipment.tempequip.name, false);
                            }
                            else
                                retval = 0;
                        }
                    }
                    else
                    {
                        // Device 20 uses Bluetooth. Without a connection, retval stays -1, so this
                        // branch does not start the timer.
                        if (!equipment.BTisConnected)
                        {
                            this.Text = "Waiting for bluetooth connection!";
                        }
                        else
                            retval = 0;
                    }
                    if (retval == 0)
                    {
                        timer1.Interval = 300;
                        timer1.Enabled = true;
                    }
                    // The readout is placed at x 240, 140 wide, and stretched to the form height
                    // minus its top of 20 and a margin of 40.
                    txtRaven.Visible = true;
                    txtRaven.Top = 20;
                    txtRaven.Left = 240;
                    txtRaven.Width = 140;
                    txtRaven.Height = Height - txtRaven.Top - 40;
                }
                if (equipment.tempequip.device == 5 || equipment.tempequip.device == 19)    // Microtrak has larger form to display more info
                {
                    // This branch uses a minimum height of 380. Stopprocessing is cleared before
                    // any port is opened.
                    if (this.Height < 380)
                        this.Height = 380;
                    MicroTrak.Stopprocessing = false;
                    if (equipment.tempequip.device == 5)
                    {
                        if (pmainform.serialPortCONTROLLER == null)
                        {
                            retval = pmainform.setupportCONTROLLER("MicroTrak", equipment.tempequip.comport, equipment.tempequip.baudrate, equipment.tempequip.name, false);
                        }
                        else
                        {
                            if (!pmainform.serialPortCONTROLLER.IsOpen)
                            {
                                retval = pmainform.setupportCONTROLLER("MicroTrak", equipment.tempequip.comport, equipment.tempequip.baudrate, equipment.tempequip.name, false);
                            }
                            else
                                retval = 0;
                        }
                        // Device 5 polls every 200 ms, but only once its controller port is open.
                        if (retval == 0)
                        {
                            timer1.Interval = 200;
                            timer1.Enabled = true;
                        }
                    }
                    else
                    {
                        // Device 19 always starts the timer: 300 ms when the link is up, otherwise
                        // 2000 ms with a waiting title. timer1_Tick returns the interval to 300
                        // once the link connects.
                        timer1.Interval = 300;
                        if ( !BTS.EquipmentIsConnected())
                        {
                            timer1.Interval = 2000;
                            this.Text = "Waiting for bluetooth connection!";
                        }
                        timer1.Enabled = true;
                    }
                    txtRaven.Visible = true;
                    txtRaven.Top = 20;
                    txtRaven.Left = 240;
                    txtRaven.Width = 140;
                    txtRaven.Height = this.Height - txtRaven.Top - 40;
                }
                // Same height rule and readout layout as device 2, with a 500 ms poll on the
                // controller port.
                if (equipment.tempequip.device == 12 ) // LH5000 has larger form to display more info
                {
                    if (this.Height < 400)
                        this.Height = 300;
                    if (pmainform.serialPortCONTROLLER == null)
                    {
                        retval = pmainform.setupportCONTROLLER("LH5000", equipment.tempequip.comport, equipment.tempequip.baudrate, equipment.tempequip.name, false);
                    }
                    else
                    {
                        if (!pmainform.serialPortCONTROLLER.IsOpen)
                        {
                            retval = pmainform.setupportCONTROLLER("LH5000", equipment.tempequip.comport, equipment.tempequip.baudrate, equipment.tempequip.name, false);
                        }
                        else
                            retval = 0;
                    }
                    if (retval == 0)
                    {
                        timer1.Interval = 500;
                        timer1.Enabled = true;
                    }
                    txtRaven.Visible = true;
                    txtRaven.Top = 20;
                    txtRaven.Left = 240;
                    txtRaven.Width = 140;
                    txtRaven.Height = this.Height - txtRaven.Top - 40;
                }
                // The device label passed is EC-Surveyor on a first open and Surveyor when
                // reopening a closed port. The readout sits at x 20 and keeps the height set
                // earlier.
                if (equipment.tempequip.device == 14)    // Surveyor has larger form to display more info
                {
                    if (pmainform.serialPortCONTROLLER == null)
                    {
                        retval = pmainform.setupportCONTROLLER("EC-Surveyor", equipment.tempequip.comport, equipment.tempequip.baudrate, equipment.tempequip.name, false);
                    }
                    else
                    {
                        if (!pmainform.serialPortCONTROLLER.IsOpen)
                        {
                            retval = pmainform.setupportCONTROLLER("Surveyor", equipment.tempequip.comport, equipment.tempequip.baudrate, equipment.tempequip.name, false);
                        }
                        else
                            retval = 0;
                    }
                    if (retval == 0)
                    {
                        timer1.Interval = 200;
                        timer1.Enabled = true;
                    }
                    txtRaven.Visible = true;
                    txtRaven.Top = 20;
                    txtRaven.Left = 20;
                    txtRaven.Width = 140;
                    txtRaven.Height = this.Height - txtRaven.Top - 40;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends Load after logging. Rows built so far stay on the form, and
                // timer1 keeps whatever state it had reached.
                error.log(ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Appends one row. Each group box is stacked 50 pixels below the previous one, so the
        /// third row (Count 2) lands at y 115. The row holds a radio button and, for raven or
        /// microtrak, a size label; the three lists grow in step.
        /// </summary>
        private void AddControl(string mtext, int pinno)
        {
            GroupBox groupBox = new GroupBox();
            RadioButton radioButton = new RadioButton();

            // Wide rows show only the caption. Plain rows prefix the pin number, for example "Pin
            // 2  Boom 1".
            if (raven || microtrak)
            {
                groupBox.Size = new System.Drawing.Size(250, 45);
                groupBox.Text = mtext;

            }
            else
            {
                groupBox.Size = new System.Drawing.Size(160, 45);
                groupBox.Text = "Pin " + pinno.ToString() + "  " + mtext;
            }
            groupBox.Location = new System.Drawing.Point(20, (GroupBoxes.Count * 50) + 15);

            // Initialize the RadioButton.
            radioButton.Size = new System.Drawing.Size(60, 25);
            radioButton.Location = new System.Drawing.Point(15, 15);
            radioButton.Text = "ON";
            radioButton.Checked = true;
            // With AutoCheck off, clicking never changes the button. Only timer1_Tick sets
            // Checked, colour and text.
            radioButton.AutoCheck = false;


            // Add the RadioButtones
            groupBox.Controls.Add(radioButton);
            RadioButtones.Add(radioButton);
            if (raven || microtrak)
            {
                // The label sits at x 85, right of the 60-pixel button, and shows "Size " until a
                // tick writes a value.
                Label label = new Label();
                label.Size = new System.Drawing.Size(100, 15);
                label.Location = new System.Drawing.Point(85, 15);
                label.Text = "Size ";
                label.Visible = true;
                groupBox.Controls.Add(label);
                BoomLabels.Add(label);
            }

            // Add the GroupBox
            this.Controls.Add(groupBox);
            GroupBoxes.Add(groupBox);
        }

        /// <summary>
        /// Polls shared state and repaints the form. The timer is disabled on entry and re-armed
        /// only at the end, so the next interval counts from the finish of this tick, and an
        /// exception leaves polling stopped.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                timer1.Enabled = false;
                // Once the equipment link is up, the interval returns to 300 ms. This replaces the
                // 2000 ms wait interval used by device 19.
                if (BTS.EquipmentIsConnected())
                {
                    timer1.Interval = 300;

                }
                if (equipment.tempequip.device == 3 || equipment.tempequip.device == 8 ||
                    equipment.tempequip.device == 9 || equipment.tempequip.device == 10 ||
                    equipment.tempequip.device == 11)
                {
                    // A non-zero tempDisableDelcom stops the retries. The title reports either the
                    // error or the handle on every tick.
                    if (equipment.hDelcomUSB == 0 && Setup.tempDisableDelcom == 0)
                    {
                        equipment.OpenDelcom(false, true);
                    }
                    if (equipment.hDelcomUSB == 0)
                    {
                        this.Text = "Error USB-IO";
                    }
                    else
                        this.Text = equipment.tempequip.name + " DLL=" + equipment.Delcomversion.ToString() + " " + equipment.hDelcomUSB.ToString();
                }
                byte boom1, boom2, boom3;
                boom1 = 0; boom2 = 0; boom3 = 0;
                bool hardwaredefault = false;
                // Fills three bytes by reference. boom1 equal to 1 means MAIN is on, boom2 holds
                // booms 1 to 8 in bits 0 to 7, and boom3 holds the next four in bits 0 to 3.
                pmainform.setONOFFsize(equipment.tempequip, ref boom1, ref boom2, ref boom3, 0, ref hardwaredefault);
                // txtKey is visible only with HeliGPS and device 7, 15 or 22.
                if (txtKey.Visible)
                {
                    // Null raw data becomes an empty string so the Length test below cannot throw.
                    if (string.IsNullOrEmpty(autocal.rawdata))
                        autocal.rawdata = "";
                    if (lastEK45lastpressedkey != EK45.lastpressedkey)
                    {
                        txtKey.Text = EK45.lastpressedkey;
                        lastEK45lastpressedkey = EK45.lastpressedkey;
                    }
                    // This is checked after the key, so when both change in the same tick, txtKey
                    // ends up showing the raw data.
                    if (autocal.rawdata.Length > 0 && lastautocalrawdata != autocal.rawdata)
                    {
                        txtKey.Text = autocal.rawdata;
                        lastautocalrawdata = autocal.rawdata;
                    }
                }
                int i = 0;
                // iRadioControl is the exclusive upper bound on rows to paint. Switch mode fixes
                // it at 11, matching the 11 rows Load builds.
                int iRadioControl = RadioButtones.Count;
                if (equipment.tempequip.device == 3 && Setup.switchequipment == 1)
                {
                    iRadioControl = 11;  // Switch controllers the 11 outputs treated as 2 sets
                }
                if (Setup.debug > 0 || Setup.tempdebug > 0)
                    error.writedebug("Timer1 wiredmain=" + equipment.tempequip.wiredmain.ToString() + " boom18=" + boom2 + "device=" + equipment.tempequip.device + " ek45mode=" + Setup.EK45Mode); 
                // While the autosteer link is down, each tick shows the waiting title and queues a
                // new connection attempt with 15000 as its second argument.
                if (equipment.tempequip.device == 21)
                {
                    if (BTS.AutoSteerIsConnected())
                    {
                        if (BTS.AutosteerBT._BTStatus == btStatus.Listening)
                        {
                            this.Text = equipment.tempequip.name;
                        }
                    }
                    else
                    {
                        this.Text = Setup.Getrmstring("WaitBT", "Waiting for bluetooth connection!");
                        pmainform.QueueConnection(btType.AutoSteer, 15000);
                    }
                }
                // For these devices, the title follows the equipment link state. Nothing changes
                // while EquipmentBT is null.
                if (equipment.tempequip.device == 15 || equipment.tempequip.device == 17 || equipment.tempequip.device == 18)
                {
                    if (BTS.EquipmentBT != null )
                    {
                        if (BTS.EquipmentBT._BTStatus == btStatus.Listening)
                        {
                            this.Text = equipment.tempequip.name;
                        }
                        else
                        {
                            this.Text = Setup.Getrmstring("WaitBT", "Waiting for bluetooth connection!");
                        }
                    }
                }
                // With MAIN, row 0 follows boom1 and the booms start at row 1. iRadioControl is
                // raised by one so the same number of boom rows stays in range.
                if (equipment.tempequip.wiredmain == 1) 
                {
                    if (boom1 == 1)
                    {
                        RadioButtones[i].Checked = true;
                        RadioButtones[i].ForeColor = System.Drawing.Color.Blue;
                        RadioButtones[i].Text= Setup.Getrmstring("ON", "ON");
                    }
                    else
                    {
                        RadioButtones[i].Checked = false;
                        RadioButtones[i].ForeColor = System.Drawing.Color.Red;
                        RadioButtones[i].Text = Setup.Getrmstring("OFF", "OFF");
                    }
                    i++;
                    iRadioControl++;
                }
                // Walks exactly eight rows from i, testing one bit of boom2 per row and skipping
                // rows past the bound or past the list. For example, with no MAIN and boom2 =
                // 0x05, rows 0 and 2 turn blue ON and rows 1 and 3 to 7 turn red OFF.
                byte showboom = 0x01;
                int lastboom = i + 8;
                for (int i8 = i; i8 < lastboom; i8++)          // update  display of booms 1- 8
                {
                    if (iRadioControl > i8 && i8 < RadioButtones.Count)
                    {
                        if ((boom2 & showboom) > 0)
                        {
                            RadioButtones[i8].Checked = true;
                            RadioButtones[i8].ForeColor = System.Drawing.Color.Blue;
                            RadioButtones[i8].Text = Setup.Getrmstring("ON", "ON");
                        }
                        else
                        {
                            RadioButtones[i8].Checked = false;
                            RadioButtones[i8].ForeColor = System.Drawing.Color.Red;
                            RadioButtones[i8].Text = Setup.Getrmstring("OFF", "OFF");
                        }
                    }
                    // i advances even for skipped rows, so after the loop it always equals the
                    // start row plus 8.
                    i++;       // next radio button
                    showboom = (byte)(showboom << 1);      // next bit
                }

                // Restarts the mask for boom3, covering at most four more rows with bits 0 to 3.
                // In switch mode without MAIN, rows 8 to 10 follow boom3 bits 0 to 2.
                showboom = 0x01;
                for (int i9 = i; i9 < lastboom + 4 && i9 < RadioButtones.Count; i9++)          // update  display of booms 9- 12
                {
                    if (iRadioControl > i9)
                    {
                        if ((boom3 & showboom) > 0)
                        {
                            RadioButtones[i9].Checked = true;
                            RadioButtones[i9].ForeColor = System.Drawing.Color.Blue;
                            RadioButtones[i9].Text = Setup.Getrmstring("ON", "ON");
                        }
                        else
                        {
                            RadioButtones[i9].Checked = false;
                            RadioButtones[i9].ForeColor = System.Drawing.Color.Red;
                            RadioButtones[i9].Text = Setup.Getrmstring("OFF", "OFF");
                        }
                    }
                    i++;       // next radio button
                    showboom = (byte)(showboom << 1);      // next bit

                }
                


                // Devices 15 and 22 show the logged version in the title once it is known. All
                // three codes echo the last key into txtRaven and keep focus on the first row.
                if (equipment.tempequip.device == 7 || equipment.tempequip.device == 15 || equipment.tempequip.device == 22)            // EK45d
                {
                    if (equipment.tempequip.device == 15 || equipment.tempequip.device == 22)            // EK45d
                    {
                        if (EK45.EK45versionlogged)
                        {
                            this.Text = EK45.EK45version;
                        }
                        else
                        {
                            this.Text = equipment.tempequip.name;
                        }
                    }
                    txtRaven.Text = EK45.lastpressedkey;
                    if (RadioButtones.Count > 0)
                        RadioButtones[0].Focus();
                }
                // Sizes are shown in inches, or in centimetres when unitpref is 1: 20 inch becomes
                // 50.8 and prints as "51 cm". Eight size fields are read, in cases 0 to 7; later
                // labels show 0. The MAIN label is not given a size.
                if (microtrak)
                {
                    this.Text = MicroTrak.data;
                    if (BoomLabels.Count > 0)
                    {
                        double bsize = 0.0;
                        Int16 uk = 0;
                        // Labels are offset past the MAIN row, so case 0 always reads the first
                        // boom's size whether or not MAIN exists.
                        int firstboomlabel = equipment.tempequip.wiredmain == 1 ? 1 : 0;
                        for (int i3 = firstboomlabel; i3 < BoomLabels.Count; i3++)
                        {
                            switch (i3 - firstboomlabel)
                            {
                                case 0: { bsize = MicroTrak.boom1size; break; }
                                case 1: { bsize = MicroTrak.boom2size; break; }
                                case 2: { bsize = MicroTrak.boom3size; break; }
                                case 3: { bsize = MicroTrak.boom4size; break; }
                                case 4: { bsize = MicroTrak.boom5size; break; }
                                case 5: { bsize = MicroTrak.boom6size; break; }
                                case 6: { bsize = MicroTrak.boom7size; break; }
                                case 7: { bsize = MicroTrak.boom8size; break; }
                                default: { bsize = 0.0; break; }
                            }
                            string inch = " inch";
                            if (Setup.unitpref == 1)
                            {
                                bsize *= 2.54;
                                inch = " cm";
                            }
                            BoomLabels[i3].Text = Setup.Getrmstring("Size", "Size") + ": " + bsize.ToString("0") + inch;
                            // uk counts labels whose size is positive, and nobooms is only ever
                            // raised to that count, never lowered. For example, nobooms 3 with
                            // five positive sizes becomes 5.
                            if (bsize > 0)
                                uk++;
                        }
                        if (equipment.tempequip.nobooms < uk)
                            equipment.tempequip.nobooms = uk;
                    }
                    // Rates and speed are formatted in the current culture. Volumes and areas use
                    // the invariant culture, so they always print with a point, as in 12.5. Second
                    // and third channels appear only when positive.
                    txtRaven.Text = "Target rate: " + MicroTrak.baserate.ToString("0") + "\r\n";
                    txtRaven.Text += "Actual rate: " + MicroTrak.actual_rate.ToString("0") + "\r\n";
                    txtRaven.Text += "Speed : " + MicroTrak.speed_cal.ToString("0.0") + "\r\n";
                    txtRaven.Text += "Field Vol.1: " + MicroTrak.field_volume1.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    if (MicroTrak.field_volume2 > 0)
                        txtRaven.Text += "Field Vol.2: " + MicroTrak.field_volume2.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    if (MicroTrak.field_volume3 > 0)
                        txtRaven.Text += "Field Vol.3: " + MicroTrak.field_volume3.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    txtRaven.Text += "Field Area1: " + MicroTrak.field_area1.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    if (MicroTrak.field_area2 > 0)
                        txtRaven.Text += "Field Area2: " + MicroTrak.field_area2.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    if (MicroTrak.field_area3 > 0)
                        txtRaven.Text += "Field Area3: " + MicroTrak.field_area3.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    txtRaven.Text += "Tank Vol.1: " + MicroTrak.tank_volume1.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                }
                if (raven)
                {
                    // The boom count reported in Raven.booms replaces the row bound, so only that
                    // many size labels are refreshed. Label 0 is written whenever any label
                    // exists.
                    if( !(iRadioControl == Raven.booms ))
                    {
                        iRadioControl = Raven.booms;
                    }
                    // The title becomes the raw data string, and the readout below is rebuilt from
                    // scratch on every tick.
                    this.Text = Raven.data;
                    if (BoomLabels.Count > 0 )
                    {
                        BoomLabels[0].Text = Setup.Getrmstring("Size", "Size") + ": " + Raven.boom1size.ToString();
                        if (iRadioControl > 1 && BoomLabels.Count > 1)
                            BoomLabels[1].Text = Setup.Getrmstring("Size", "Size") + ": " + Raven.boom2size.ToString("0");
                        if (iRadioControl > 2 && BoomLabels.Count > 2)
                            BoomLabels[2].Text = Setup.Getrmstring("Size", "Size") + ": " + Raven.boom3size.ToString();
                        if (iRadioControl > 3 && BoomLabels.Count > 3)
                            BoomLabels[3].Text = Setup.Getrmstring("Size", "Size") + ": " + Raven.boom4size.ToString();
                        if (iRadioControl > 4 && BoomLabels.Count > 4)
                            BoomLabels[4].Text = Setup.Getrmstring("Size", "Size") + ": " + Raven.boom5size.ToString();
                        if (iRadioControl > 5 && BoomLabels.Count > 5)
                            BoomLabels[5].Text = Setup.Getrmstring("Size", "Size") + ": " + Raven.boom6size.ToString();
                        if (iRadioControl > 6 && BoomLabels.Count > 6)
                            BoomLabels[6].Text = Setup.Getrmstring("Size", "Size") + ": " + Raven.boom7size.ToString();
                        if (iRadioControl > 7 && BoomLabels.Count > 7)
                            BoomLabels[7].Text = Setup.Getrmstring("Size", "Size") + ": " + Raven.boom8size.ToString();
                        if (iRadioControl > 8 && BoomLabels.Count > 8)
                            BoomLabels[8].Text = Setup.Getrmstring("Size", "Size") + ": " + Raven.boom9size.ToString();
                        if (iRadioControl > 9 && BoomLabels.Count > 9)
                            BoomLabels[9].Text = Setup.Getrmstring("Size", "Size") + ": " + Raven.boom10size.ToString();

                    }
                    txtRaven.Text = Raven.modelname + "\r\n";
                    txtRaven.Text += "Rate = " + Raven.rate.ToString() + "\r\n";
                    txtRaven.Text += "Meter1_cal=" + Raven.meter_cal.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    this.txtRaven.Text += Setup.Getrmstring("Rate", "Rate") + " 1 cal=" + Raven.rate1_cal.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    this.txtRaven.Text += Setup.Getrmstring("Rate", "Rate") + " 2 cal=" + Raven.rate2_cal.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    if (Raven.rate3_cal > 0 )
                        this.txtRaven.Text += Setup.Getrmstring("Rate", "Rate") + " 3 cal=" + Raven.rate3_cal.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";

                    // Second and third meter, valve, volume and area values are appended only when
                    // they are positive.
                    if ( Raven.meter_cal > 0 )
                        txtRaven.Text += "Meter1_cal=" + Raven.meter_cal.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    if ( Raven.meter2_cal > 0 )
                        txtRaven.Text += "Meter2_cal=" + Raven.meter2_cal.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    if ( Raven.meter3_cal > 0 )
                        txtRaven.Text += "Meter3_cal=" + Raven.meter3_cal.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    txtRaven.Text += "Valve1_cal=" + Raven.valve_cal.ToString("0.0") + "\r\n";
                    if( Raven.valve2_cal > 0)
                        txtRaven.Text += "Valve2_cal=" + Raven.valve2_cal.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    if (Raven.valve3_cal > 0)
                        txtRaven.Text += "Valve3_cal=" + Raven.valve3_cal.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    txtRaven.Text += "Field Vol.1: " + Raven.field_volume1.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    if( Raven.field_volume2 > 0 )
                        txtRaven.Text += "Field Vol.2: " + Raven.field_volume2.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    if (Raven.field_volume3 > 0)
                        txtRaven.Text += "Field Vol.3: " + Raven.field_volume3.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    txtRaven.Text += "Field Area1: " + Raven.field_area1.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    if (Raven.field_area2 > 0)
                        txtRaven.Text += "Field Area2: " + Raven.field_area2.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    if (Raven.field_area3 > 0)
                        txtRaven.Text += "Field Area3: " + Raven.field_area3.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    txtRaven.Text += "Tank Vol.1: " + Raven.tank_volume1.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    if (Raven.tank_volume2 > 0)
                        txtRaven.Text += "Tank Vol.2: " + Raven.tank_volume2.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    if (Raven.tank_volume3 > 0)
                        txtRaven.Text += "Tank Vol.3: " + Raven.tank_volume3.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    txtRaven.Text += "Total Area1: " + Raven.total_area1.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    if (Raven.total_area2 > 0)
                        txtRaven.Text += "Total Area2: " + Raven.total_area2.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    if (Raven.total_area3 > 0)
                        txtRaven.Text += "Total Area3: " + Raven.total_area3.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    txtRaven.Text += "Total Vol.1: " + Raven.total_volume1.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    if (Raven.total_volume2 > 0)
                        txtRaven.Text += "Total Vol.2: " + Raven.total_volume2.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    if (Raven.total_volume3 > 0)
                        txtRaven.Text += "Total Vol.3: " + Raven.total_volume3.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    txtRaven.Text += "Speed Cal.: " + Raven.speed_cal.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    txtRaven.Text += "Distance: " + Raven.distance.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                    // When iProducts is positive, all five products are listed. Each shows AUTO if
                    // its AO bit is set, otherwise MAN if its MO bit is set, otherwise OFF. AO is
                    // tested first, so a product with both bits set reads AUTO.
                    if (Raven.iProducts > 0)
                    {
                        txtRaven.Text += "Product1: ";
                        if ((Raven.product & (int)product.Product1AO) > 0)
                        {
                            txtRaven.Text += "AUTO\r\n";
                        }
                        else
                        {
                            if ((Raven.product & (int)product.Product1MO) > 0)
                                txtRaven.Text += "MAN\r\n";
                            else
                                txtRaven.Text += "OFF\r\n";
                        }
                        txtRaven.Text += "Product2:";
                        if ((Raven.product & (int)product.Product2AO) > 0)
                        {
                            txtRaven.Text += "AUTO\r\n";
                        }
                        else
                        {
                            if ((Raven.product & (int)product.Product2MO) > 0)
                                txtRaven.Text += "MAN\r\n";
                            else
                                txtRaven.Text += "OFF\r\n";
                        }
                        txtRaven.Text += "Product3: ";
                        if ((Raven.product & (int)product.Product3AO) > 0)
                        {
                            txtRaven.Text += "AUTO\r\n";
                        }
                        else
                        {
                            if ((Raven.product & (int)product.Product3MO) > 0)
                                txtRaven.Text += "MAN\r\n";
                            else
                                txtRaven.Text += "OFF\r\n";
                        }
                        txtRaven.Text += "Product4: ";
                        if ((Raven.product & (int)product.Product4AO) > 0)
                        {
                            txtRaven.Text += "AUTO\r\n";
                        }
                        else
                        {
                            if ((Raven.product & (int)product.Product4MO) > 0)
                                txtRaven.Text += "MAN\r\n";
                            else
                                txtRaven.Text += "OFF\r\n";
                        }
                        txtRaven.Text += "Product5: ";
                        if ((Raven.product & (int)product.Product5AO) > 0)
                        {
                            txtRaven.Text += "AUTO\r\n";
                        }
                        else
                        {
                            if ((Raven.product & (int)product.Product5MO) > 0)
                                txtRaven.Text += "MAN\r\n";
                            else
                                txtRaven.Text += "OFF\r\n";
                        }
                    }
                }
                // Re-armed only after the whole repaint succeeds.
                timer1.Enabled = true;
            }
            catch (Exception ex)
            {
                error.log(ex.Message + "\r\n" + ex.StackTrace);
                // No shown code re-enables timer1 after this, so polling stays off for the rest of
                // the form's life.
                timer1.Enabled = false;
            }

        }

        private void frmTest_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Stops polling before the form goes away and clears EK45.testing, which Load raises for
        /// devices 7, 15, 17, 18, 21 and 22.
        /// </summary>
        private void frmTest_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer1.Enabled = false;
            EK45.testing = false;
            // Only device 5 hands values back. SetBoomSize is cleared, and the tempequip boom data
            // is replaced when MicroTrak reports a non-zero count that differs from nobooms.
            if (equipment.tempequip.device == 5)
            {
                MicroTrak.SetBoomSize = false;
                // For example, nobooms 4 with MicroTrak.booms 6 copies the count and all eight
                // sizes, while MicroTrak.booms 0 leaves tempequip unchanged. timer1_Tick may
                // already have raised nobooms from its size count, which can make the counts equal
                // and skip the copy.
                if (equipment.tempequip.nobooms != MicroTrak.booms && MicroTrak.booms != 0)       // user adjusted boom size 
                {
                    equipment.tempequip.nobooms = MicroTrak.booms;
                    equipment.tempequip.boom1 = MicroTrak.boom1size;
                    equipment.tempequip.boom2 = MicroTrak.boom2size;
                    equipment.tempequip.boom3 = MicroTrak.boom3size;
                    equipment.tempequip.boom4 = MicroTrak.boom4size;
                    equipment.tempequip.boom5 = MicroTrak.boom5size;
                    equipment.tempequip.boom6 = MicroTrak.boom6size;
                    equipment.tempequip.boom7 = MicroTrak.boom7size;
                    equipment.tempequip.boom8 = MicroTrak.boom8size;
                }
            }
        }

       /// <summary>
       /// Puts txtRaven back at x 240, top 20, and stretches it to the form height minus 20. This
       /// also runs on the Height changes made inside frmTest_Load, before the device branches
       /// place txtRaven again.
       /// </summary>
       private void frmTest_Resize(object sender, EventArgs e)
        {
            txtRaven.Top = 20;
            txtRaven.Left = 240;
            txtRaven.Width = 140;
            txtRaven.Height = this.Height - txtRaven.Top;
        }
    }
}
