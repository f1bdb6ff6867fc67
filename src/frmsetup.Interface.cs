/*
 * Lays out and stores the equipment-interface part of the setup form. Checkbox handlers write each
 * checked state into a static Setup field as 1 or 0. setInterfaceselected rebuilds the interface
 * panel whenever cmbInterface changes: it shows one of grpBox, grpRaven or grpCAN, moves the
 * shared boom, port and Bluetooth controls into that panel and sets their positions and limits. It
 * also sets cmbComPort2.Tag and grpRaven.Text, which btnConnect2_Click reads later, so the panel
 * must be built before a connection is started. resize sizes the tabs and makes the three panels
 * fill the same rectangle.
 */
using System;
using System.Windows.Forms;

namespace ZALRERIX.GPS
{
    /// <summary>
    /// Summary description for Setup.
    /// </summary>
    public partial class frmsetup : System.Windows.Forms.Form
    {
        #region INIT
       

        /// <summary>
        /// Writes 1 to Setup.touchZoomIn when the box is checked and 0 when it is cleared, so the
        /// setting only ever holds one of those two values.
        /// </summary>
        private void chktouchIn_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chktouchIn.Checked)
                Setup.touchZoomIn = 1;
            else
                Setup.touchZoomIn = 0;

        }

        /// <summary>
        /// Same 1/0 rule as the zoom-in box, applied to Setup.touchZoomOut.
        /// </summary>
        private void chktouchOut_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chktouchOut.Checked)
                Setup.touchZoomOut = 1;
            else
                Setup.touchZoomOut = 0;


        }
        
        /// <summary>
        /// Same 1/0 rule, applied to Setup.touch2columns.
        /// </summary>
        private void chk2columns_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chk2columns.Checked)
                Setup.touch2columns = 1;
            else
                Setup.touch2columns = 0;
        }

        private void chkBoom12V_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Same 1/0 rule, applied to Setup.autostart.
        /// </summary>
        private void chkautostart_CheckedChanged(object sender, EventArgs e)
        {
            if (chkautostart.Checked)
            {
                Setup.autostart = 1;
            }
            else
            {
                Setup.autostart = 0;
            }
        }

        /// <summary>
        /// Each change of the selected interface rebuilds the whole panel, so no layout from the
        /// previous device is kept.
        /// </summary>
        private void cmbInterface_SelectedIndexChanged(object sender, EventArgs e)
        {
            setInterfaceselected();
        }

        /// <summary>
        /// Works in three stages: reset shared controls to a default state, apply the layout for
        /// one device number in the switch, then stack the boom-count controls under chkWiredMain.
        /// Cases mostly turn controls on, so they rely on the reset running first. The Enabled
        /// state of btnBoomsizes and chkBoomsInSequence is not part of the reset; it carries over
        /// from the previous selection unless the chosen case sets it.
        /// </summary>
        private void setInterfaceselected()
        {
            // Hides all three panels. A device number with no case below therefore ends with no
            // panel visible.
            grpBox.Visible = false;
            grpRaven.Visible = false;
            grpCAN.Visible = false;
            lblNOTEnabled.Visible = false;

            lblEK45Port.Visible = false;
            // Default boom limit of 10; most cases lower it. Lowering a NumericUpDown Maximum
            // below its current Value also lowers the Value to the new Maximum.
            numBooms.Maximum = 10;
            chkWiredMain.Visible = true;
            chkmain12V.Visible = true;
            chkBoom12V.Visible = true;
            label34.Visible = true;
            cmbComPort2.Visible = true;
            // An empty Tag marks serial mode. The Bluetooth cases set it to "BT", and
            // btnConnect2_Click branches on this value, so the Tag is never left null after a
            // rebuild.
            cmbComPort2.Tag = "";
            lblBTAddress.Visible = false;

            // setup for boomsizes or yield settings
            lblNoBooms.Left = chkIntCom.Left;
            btnBoomsizes.Left = chkIntCom.Left;
            lblSerial.Left = chkIntCom.Left;

            // With tab 0 selected, the boom controls are moved into grpBox. A control has a single
            // parent, and the grpRaven cases later move some of them again, so the last assignment
            // decides where they appear.
            if (tabEquipInterface.SelectedIndex == 0)//boomsizes
            {
                lblNoBooms.Parent = grpBox;
                numBooms.Parent = grpBox;
                lblNoBooms.Visible = true;
                numBooms.Visible = true;
                btnBoomsizes.Parent = grpBox;
                chkBoomsInSequence.Parent = grpBox;
                btnBTSelect.Parent = grpBox;


            }

            // The device number is looked up from the displayed item text, so an item must be
            // selected here. The group box title starts as that text; some cases append a mode or
            // replace it.
            int dev = getInterfaceDeviceNumber(cmbInterface.SelectedItem.ToString());
            grpBox.Text = cmbInterface.SelectedItem.ToString();
            // Hidden by default; only the Bluetooth cases show it again.
            btnBTSelect.Visible = false;

            switch (dev)
            {
                // No equipment: grpBox without a test button or port choice, and the wired-main
                // and 12V boxes moved up to chkIntCom's row.
                case 0: // NO EQUIPMENT
                    grpBox.Visible = true;
                    btnTest.Visible = false;
                    chkIntCom.Visible = false;

                    chkWiredMain.Top = chkIntCom.Top;
                    chkmain12V.Top = chkWiredMain.Top;
                    chkBoom12V.Top = numBooms.Top;
                    cmbIntPort.Visible = false;
                    chkBoomONOFF.Visible = true;
                    lblBTAddress.Text = "";

                    break;
                // chkIntCom stays visible, and the wired-main row goes one row below it. Example:
                // chkIntCom.Top 20 and Height 17 give chkWiredMain.Top 20 + 17 + 5 = 42.
                case 1: //LH5500
                    grpBox.Visible = true;
                    btnTest.Visible = true;
                    chkIntCom.Visible = true;

                    chkWiredMain.Top = chkIntCom.Top + chkIntCom.Height + 5;
                    chkmain12V.Top = chkWiredMain.Top;
                    // Boom count is capped at 3 for this device.
                    numBooms.Maximum = 3;
                    chkBoomONOFF.Visible = true;
                    // A checked chkWiredMain hides the boom count and disables the size and
                    // sequence controls. Otherwise all are shown and enabled again. The boom value
                    // itself is kept, unlike cases 8 to 11, 17 and 18, which force it to 0.
                    if (chkWiredMain.Checked)
                    {
                        numBooms.Visible = false;
                        lblNoBooms.Visible = false;
                        btnBoomsizes.Enabled = false;
                        chkBoomsInSequence.Enabled = false;
                    }
                    else
                    {
                        numBooms.Visible = true;
                        lblNoBooms.Visible = true;
                        chkBoom12V.Visible = true;
                        btnBoomsizes.Enabled = true;
                        chkBoomsInSequence.Enabled = true;
                    }
                    // The boom row, and chkBoom12V beside it, follow right under the wired-main
                    // row computed above.
                    lblNoBooms.Top = chkWiredMain.Top + chkWiredMain.Height + 5;
                    numBooms.Top = lblNoBooms.Top;
                    chkBoom12V.Top = numBooms.Top;
                    cmbIntPort.Left = btnTest.Left;

                    // The mode is appended to the title only when Setup.appname has one specific
                    // value and Setup.EK45Mode is 1.
                    if (Setup.appname == "HeliGPS")
                    {
                        if (Setup.EK45Mode == 1)
                        {
                            grpBox.Text += " Mode:"+Setup.EK45Mode;
                        }
                    }
                    break;
                // Cases 7 and 22 share this layout. chkIntCom is hidden and unchecked, and a label
                // with cmbIntPort takes its place.
                case 7://EK45 direct serial RS
                case 22://EK45 direct serial TTL
                    grpBox.Visible = true;
                    btnTest.Visible = true;
                    chkIntCom.Visible = false;

                    chkWiredMain.Top = chkIntCom.Top + chkIntCom.Height + 5;
                    chkmain12V.Top = chkWiredMain.Top;

                    chkIntCom.Checked = false;
                    cmbIntPort.Visible = true;
                    cmbIntPort.Top = chkIntCom.Top + 3;
                    // Cap of 4 booms. For case 7 with a non-zero mode it drops to 2 just below.
                    numBooms.Maximum = 4;
                    lblEK45Port.Visible = true;
                    chkBoomONOFF.Visible = true;
                    // Only case 7 shows the mode in the title. A non-zero mode also hides the
                    // wired-main and 12V boxes and clears chkWiredMain, so the following check
                    // then always takes the else branch.
                    if (dev == 7)
                    {
                        grpBox.Text += "  Mode:"+Setup.EK45Mode;
                        if (Setup.EK45Mode != 0)
                        {
                            numBooms.Maximum = 2;
                            chkWiredMain.Visible = false;
                            chkmain12V.Visible = false;
                            chkBoom12V.Visible = false;
                            chkWiredMain.Checked = false;
                        }
                    }

                    if (chkWiredMain.Checked)
                    {
                        numBooms.Visible = false;
                        lblNoBooms.Visible = false;
                        btnBoomsizes.Enabled = false;
                        chkBoomsInSequence.Enabled = false;
                        chkBoom12V.Visible = false;
                    }
                    else
                    {
                        numBooms.Visible = true;
                        lblNoBooms.Visible = true;
                        btnBoomsizes.Enabled = true;
                        chkBoomsInSequence.Enabled = true;
                    }
                    // The label takes chkIntCom's spot and the combo box goes right after it.
                    // Example: label Left 10 and Width 150 put cmbIntPort.Left at 160, and Top - 3
                    // aligns the two vertically. This Top replaces the one set a few lines
                    // earlier.
                    lblEK45Port.Left = chkIntCom.Left;
                    lblEK45Port.Top = chkIntCom.Top;
                    lblEK45Port.Text = "COM-port for EK45 device :";
                    cmbIntPort.Left = lblEK45Port.Left + lblEK45Port.Width;
                    cmbIntPort.Top = lblEK45Port.Top - 3;
                    // The label text depends on the mode, so a non-zero mode shows the Bluetooth
                    // wording.
                    if (Setup.EK45Mode != 0)
                        lblEK45Port.Text = "EK45 Bluetooth on port:";
                    break;
                // Cases 2 and 20 use grpRaven instead of grpBox; grpBox stays hidden from the
                // reset. chkWiredMain is placed on cmbIntPort's current row.
                case 2: // RAVEN
                case 20: //RAVEN BT
                    chkWiredMain.Top = cmbIntPort.Top;
                    lblNoBooms.Top = chkWiredMain.Top + chkWiredMain.Height + 5;
                    
                    // Bluetooth variant: the port combo box and its label are hidden, Tag becomes
                    // "BT", and the picker button and address label move into grpRaven.
                    if (dev == 20)
                    {
                        //RAVEN - BT
                        grpRaven.Text = "Raven-Bluetooth";
                        label34.Visible = false;
                        cmbComPort2.Visible = false;
                        cmbComPort2.Tag = "BT";
                        btnBTSelect.Parent = grpRaven;
                        btnBTSelect.Visible = true;
                        btnConnect2.Visible = false;
                        btnBSize.Visible = false;
                        lblBTAddress.Parent = grpRaven;
                        lblBTAddress.Visible = true;
                        btnTestRaven.Enabled = true;
                        chkWiredMain.Visible = false;
                        chkmain12V.Visible = false;
                        // Right-aligns using btnTest's width. Example: grpRaven.Width 400 and
                        // btnTest.Width 75 put the button's left edge at 315, and Height - button
                        // height - 5 keeps it at the bottom. btnBTSelect sits one button height
                        // plus 5 above btnTest's top, and the address label above that.
                        btnTestRaven.Left = grpRaven.Width - btnTest.Width - 10;
                        btnBTSelect.Left = btnTestRaven.Left;
                        btnTestRaven.Top = grpRaven.Height - btnTestRaven.Height - 5;
                        btnBTSelect.Top = btnTest.Top - btnBTSelect.Height - 5;
                        chkCreateRavenlog.Top = chkBoomONOFF.Top;
                        chkCreateRavenlog.Left = chkBoomONOFF.Left + chkBoomONOFF.Width + 5;
                        lblBTAddress.Left = btnBTSelect.Left;
                        lblBTAddress.Top = btnBTSelect.Top - lblBTAddress.Height - 5;
                    }
                    else
                    {
                        grpRaven.Text = "Raven";
                        cmbComPort2.Parent = grpRaven;
                        label34.Parent = grpRaven;
                        label34.Left = chkIntCom.Left;
                        cmbComPort2.Tag = "";
                        chkIntCom.Visible = false;
                        chkIntCom.Checked = false;
                        cmbIntPort.Visible = true;
                        cmbIntPort.Top = chkIntCom.Top - 5;

                        cmbComPort2.Top = chkIntCom.Top - 5;
                    }

                    // Shared by both variants: grpRaven is embedded in tabRead1. The checkbox text
                    // comes from Setup.Getrmstring, with the English fallback passed as the second
                    // argument.
                    grpRaven.Parent = tabRead1;
                    chkChangeColor.Text = Setup.Getrmstring("RavenRate", "Change color, ratechange");
                    numChange.Visible = true;
                    chkCreateRavenlog.Visible = true;
                    grpRaven.Visible = true;
                    chkBoomONOFF.Visible = true;
                    chkChangeColor.Visible = true;

                    label41.Visible = true;
                    btnTestRaven.Visible = true;
                    // On the boom-size tab the boom controls leave grpBox, where they were put
                    // before the switch, and move into grpRaven so they show with the visible
                    // panel.
                    if (tabEquipInterface.SelectedIndex == 0)//boomsizes
                    {
                        lblNoBooms.Parent = grpRaven;
                        numBooms.Parent = grpRaven;
                        btnBoomsizes.Parent = grpRaven;
                        chkBoomsInSequence.Parent = grpRaven;
                    }

                    break;
                // Case 3 uses grpBox with the boom count visible and no port selection, and keeps
                // the default cap of 10.
                case 3: // TEEJET
                    grpBox.Visible = true;
                    btnTest.Visible = true;
                    chkIntCom.Visible = false;
                    chkWiredMain.Top = chkIntCom.Top;
                    cmbIntPort.Visible = false;
                    numBooms.Visible = true;
                    lblNoBooms.Visible = true;
                    chkBoomONOFF.Visible = true;
                    chkBoom12V.Visible = true;
                    break;

                // Cases 4, 13 and 16 share the grpCAN panel, and only when Setup.yieldenabled is
                // 1. Any other value shows lblNOTEnabled on tabRead1 instead, and no panel is
                // visible.
                case 4://CAN-JD
                case 13://CAN-Ag_Leader
                case 16://CAN-JD-Bluetooth
                    //CAN BUS yield settings
                    if (Setup.yieldenabled == 1)
                    {
                        grpCAN.Text = "CAN-bus";
                        // chkBoomONOFF is cleared each time one of these devices is chosen with
                        // yield enabled.
                        chkBoomONOFF.Checked = false;
                        //embed the groupbox here

                        grpCAN.Parent = tabRead1;
                        grpCAN.Visible = true;
                        // grpCAN takes grpBox's bounds here, as resize also does, so the panel
                        // fills the same area even before the next resize.
                        grpCAN.Left = grpBox.Left;
                        grpCAN.Top = grpBox.Top;
                        grpCAN.Height = grpBox.Height;
                        grpCAN.Width = grpBox.Width;

                        lblNOTEnabled.Visible = false;

                        cmbComPort2.Parent = grpCAN;
                        label34.Parent = grpCAN;

                        // Cases 16 and 13 connect through the Bluetooth picker instead of
                        // cmbComPort2. lblBTAddress.Top is read from btnBTSelect's position before
                        // the button is moved to cmbComPort2's row.
                        if (dev == 16 || dev == 13)
                        {
                            //connection is bt instead of comport
                            btnBTSelect.Parent = grpCAN;
                            btnBTSelect.Visible = true;
                            lblBTAddress.Parent = grpCAN;
                            lblBTAddress.Top = btnBTSelect.Top + 5;
                            lblBTAddress.Left = txtyielddelay.Left;
                            cmbComPort2.Visible = false;
                            label34.Visible = false;
                            btnBTSelect.Top = cmbComPort2.Top;
                            btnBTSelect.Left = btnTestCAN.Left;
                            lblBTAddress.Visible = true;
                            chkCANlog.Top = txtyielddelay.Top;
                            chkCANlog.Left = radtonneh.Left;
                        }

                    }
                    else
                    {
                        lblNOTEnabled.Parent = tabRead1;
                        lblNOTEnabled.Visible = true;
                    }

                    break;

                // Case 5 is a serial connection through cmbComPort2 in grpRaven; case 19 is its
                // Bluetooth form with Tag "BT".
                case 5://MicroTrak
                case 19:
                    grpRaven.Parent = tabRead1;

                    if (dev == 5)
                    {
                        grpRaven.Text = "MicroTrak";
                        cmbComPort2.Parent = grpRaven;
                        label34.Parent = grpRaven;
                        cmbComPort2.Tag = "";
                    }
                    else//BT
                    {
                        grpRaven.Text = "MicroTrak-Bluetooth";
                        label34.Visible = false;
                        cmbComPort2.Visible = false;
                        cmbComPort2.Tag = "BT";
                        btnBTSelect.Parent = grpRaven;
                        btnBTSelect.Visible = true;
                        btnConnect2.Visible = false;
                        btnBSize.Visible = false;
                        // btnBTSelect.Top is assigned again a few lines below, and that later
                        // value is the one that stays.
                        btnBTSelect.Top = btnConnect2.Top;
                        lblBTAddress.Parent = grpRaven;
                        lblBTAddress.Visible = true;
                        btnTestRaven.Enabled = true;
                        btnTestRaven.Left = grpRaven.Width - btnTest.Width - 10;
                        btnBTSelect.Left = btnTestRaven.Left;
                        btnTestRaven.Top = grpRaven.Height - btnTestRaven.Height - 5;
                        btnBTSelect.Top = btnTest.Top - btnBTSelect.Height - 5;
                        chkCreateRavenlog.Top = chkBoomONOFF.Top;
                        chkCreateRavenlog.Left = chkBoomONOFF.Left + chkBoomONOFF.Width + 5;
                        lblBTAddress.Left = btnBTSelect.Left;
                        // The address label sits 5 pixels below the top of the boom row instead of
                        // above the picker, unlike case 20.
                        lblBTAddress.Top = numBooms.Top + 5;

                        chkIntCom.Visible = false;
                        chkIntCom.Checked = false;
                        cmbIntPort.Visible = true;
                        cmbIntPort.Top = chkIntCom.Top - 5;
                        cmbComPort2.Top = chkIntCom.Top - 5;
                    }
                    // chkWiredMain follows cmbIntPort's row. For case 19 that row was just set to
                    // chkIntCom.Top - 5; case 5 keeps cmbIntPort's earlier position.
                    chkWiredMain.Top = cmbIntPort.Top;
                    chkChangeColor.Visible = true;
                    chkChangeColor.Text = Setup.Getrmstring("RavenRate", "Change color, ratechange");
                    chkCreateRavenlog.Visible = true;
                    numChange.Visible = true;
                    grpRaven.Visible = true;
                    chkBoomONOFF.Visible = true;
                    chkChangeColor.Visible = true;

                    chkBoomONOFF.Visible = true;
                    label41.Visible = true;
                    btnTestRaven.Visible = true;
                    label34.Left = chkIntCom.Left;

                    // Besides moving the boom controls into grpRaven, the boom-size tab here also
                    // shows the yield unit radio buttons and the yield delay field.
                    if (tabEquipInterface.SelectedIndex == 0)//boomsizes
                    {
                        lblNoBooms.Parent = grpRaven;
                        numBooms.Parent = grpRaven;
                        numBooms.Visible = true;
                        btnBoomsizes.Parent = grpRaven;
                        chkBoomsInSequence.Parent = grpRaven;
                        radbuh.Visible = true;
                        radtonneh.Visible = true;
                        lblYieldUnits.Visible = true;
                        lblYielddelay.Visible = true;
                        txtyielddelay.Visible = true;
                    }

                    break;
                // Case 8 uses grpBox with a cap of 4 booms. With one specific Setup.appname and
                // mode 1, the cap becomes 2 and the wired-main option is hidden and cleared.
                case 8: //FGREMOTE

                    grpBox.Visible = true;
                    btnTest.Visible = true;
                    chkIntCom.Visible = false;
                    chkWiredMain.Top = chkIntCom.Top;
                    cmbIntPort.Visible = false;
                    chkBoomONOFF.Visible = true;
                    numBooms.Visible = true;
                    lblNoBooms.Visible = true;
                    numBooms.Maximum = 4;
                    chkBoom12V.Visible = true;
                    if (Setup.appname == "HeliGPS")
                    {
                        if (Setup.EK45Mode == 1)
                        {
                            grpBox.Text += "  Mode:"+Setup.EK45Mode;
                            numBooms.Maximum = 2;
                            chkWiredMain.Visible = false;
                            chkmain12V.Visible = false;
                            chkBoom12V.Visible = false;
                            chkWiredMain.Checked = false;
                        }
                    }
                    // Here a checked chkWiredMain also sets the boom count to 0 before hiding it.
                    // There is no else branch, so an unchecked box leaves the boom controls as the
                    // lines above and any earlier pass set them.
                    if (chkWiredMain.Checked)
                    {
                        numBooms.Value = 0;
                        numBooms.Visible = false;
                        lblNoBooms.Visible = false;
                        btnBoomsizes.Enabled = false;
                        chkBoomsInSequence.Enabled = false;
                        chkBoom12V.Visible = false;
                    }
                    break;
                // Case 9 follows the case 8 pattern with a cap of 8 and no mode handling.
                case 9: //AATIPS24
                    grpBox.Visible = true;
                    btnTest.Visible = true;
                    chkIntCom.Visible = false;
                    chkWiredMain.Top = chkIntCom.Top;
                    cmbIntPort.Visible = false;
                    numBooms.Maximum = 8;
                    numBooms.Visible = true;
                    lblNoBooms.Visible = true;
                    chkBoomONOFF.Visible = true;
                    chkBoom12V.Visible = true;
                    if (chkWiredMain.Checked)
                    {
                        numBooms.Value = 0;
                        numBooms.Visible = false;
                        lblNoBooms.Visible = false;
                        btnBoomsizes.Enabled = false;
                        chkBoomsInSequence.Enabled = false;
                        chkBoom12V.Visible = false;
                    }
                    break;
                // Case 10 follows the same pattern with a cap of 12.
                case 10: //RATE CHECK
                    grpBox.Visible = true;
                    btnTest.Visible = true;
                    chkIntCom.Visible = false;
                    chkWiredMain.Top = chkIntCom.Top;
                    cmbIntPort.Visible = false;
                    numBooms.Maximum = 12;
                    numBooms.Visible = true;
                    lblNoBooms.Visible = true;
                    chkBoomONOFF.Visible = true;
                    chkBoom12V.Visible = true;
                    if (chkWiredMain.Checked)
                    {
                        numBooms.Value = 0;
                        numBooms.Visible = false;
                        lblNoBooms.Visible = false;
                        btnBoomsizes.Enabled = false;
                        chkBoomsInSequence.Enabled = false;
                        chkBoom12V.Visible = false;
                    }
                    break;
                // Case 11 follows the same pattern with a cap of 8.
                case 11: //ALLIANCE
                    grpBox.Visible = true;
                    btnTest.Visible = true;
                    chkIntCom.Visible = false;
                    chkWiredMain.Top = chkIntCom.Top;
                    cmbIntPort.Visible = false;
                    numBooms.Maximum = 8;
                    numBooms.Visible = true;
                    lblNoBooms.Visible = true;
                    chkBoomONOFF.Visible = true;
                    chkBoom12V.Visible = true;
                    if (chkWiredMain.Checked)
                    {
                        numBooms.Value = 0;
                        numBooms.Visible = false;
                        lblNoBooms.Visible = false;
                        btnBoomsizes.Enabled = false;
                        chkBoomsInSequence.Enabled = false;
                        chkBoom12V.Visible = false;
                    }
                    break;
                // Case 12 uses grpRaven with chkWiredMain forced on and hidden, so the boom count
                // is always 0 and the boom controls are disabled for this device.
                case 12://LH5000
                    grpRaven.Text = "LH5000";
                    chkChangeColor.Visible = true;
                    chkCreateRavenlog.Visible = true;
                    numChange.Visible = true;
                    grpRaven.Parent = tabRead1;
                    grpRaven.Visible = true;
                    cmbComPort2.Parent = grpRaven;
                    label34.Parent = grpRaven;
                    cmbComPort2.Tag = "";

                    chkChangeColor.Visible = false;
                    numChange.Visible = false;
                    label41.Visible = false;
                    // Setting Checked from code raises the checkbox's CheckedChanged event just as
                    // a user click would.
                    chkWiredMain.Checked = true;
                    chkWiredMain.Visible = false;

                    numBooms.Value = 0;
                    numBooms.Visible = false;
                    lblNoBooms.Visible = false;
                    btnBoomsizes.Enabled = false;
                    chkBoomsInSequence.Enabled = false;
                    chkBoom12V.Visible = false;
                    if (tabEquipInterface.SelectedIndex == 0)//boomsizes
                    {
                        radbuh.Visible = true;
                        radtonneh.Visible = true;
                        lblYieldUnits.Visible = true;
                        lblYielddelay.Visible = true;
                        txtyielddelay.Visible = true;
                        btnBSize.Visible = false;
                    }

                    break;
                // Case 14 reuses grpRaven. chkChangeColor gets a fixed text that does not go
                // through Setup.Getrmstring, and the on/off and change-rate controls are hidden.
                case 14://EC-SURVEYOR
                    grpRaven.Text = "EC-Surveyor";
                    grpRaven.Parent = tabRead1;
                    chkChangeColor.Visible = true;
                    chkCreateRavenlog.Visible = false;
                    grpRaven.Visible = true;
                    chkBoomONOFF.Visible = false;
                    chkChangeColor.Visible = true;
                    chkChangeColor.Text = "Create DAT-file";
                    numChange.Visible = false;
                    btnBSize.Visible = false;
                    chkBoomONOFFRaven.Visible = false;

                    label41.Visible = false;
                    btnTestRaven.Visible = true;

                    break;
                // Cases 15 and 21 use grpBox with the Bluetooth picker and a cap of 2 booms.
                // chkIntCom is cleared and cmbIntPort hidden.
                case 15://EK45 Bluetooth
                case 21://EK45 TTL Bluetooth
                    grpBox.Visible = true;
                    btnTest.Visible = true;
                    chkIntCom.Visible = false;
                    chkWiredMain.Top = chkIntCom.Top;
                    chkIntCom.Checked = false;
                    lblBTAddress.Visible = true;
                    cmbIntPort.Visible = false;
                    numBooms.Maximum = 2;
                    lblEK45Port.Visible = false;
                    chkBoomONOFF.Visible = true;
                    
                    if (dev == 15 || dev == 16 || dev == 21)
                    {
                        btnBTSelect.Parent = grpBox;
                        btnBTSelect.Visible = true;
                        lblBTAddress.Parent = grpBox;
                    }

                    // Any non-zero mode is shown in the title. Only modes 1 and 3 also hide and
                    // clear chkWiredMain, which keeps the boom controls visible below.
                    if (Setup.EK45Mode != 0)
                        grpBox.Text += "  Mode:"+Setup.EK45Mode;
                    if (Setup.EK45Mode == 1 || Setup.EK45Mode == 3)
                    {
                        numBooms.Maximum = 2;
                        chkWiredMain.Visible = false;
                        chkWiredMain.Checked = false;
                    }

                    // The address label goes to the left of btnTest. Example: btnTest.Left 300 and
                    // a label 120 wide give 300 - 120 - 30 = 150.
                    lblBTAddress.Left = btnTest.Left - lblBTAddress.Width - 30;
                    lblBTAddress.Top = btnTest.Top + 5;

                    if (chkWiredMain.Checked)
                    {
                        numBooms.Visible = false;
                        lblNoBooms.Visible = false;
                        btnBoomsizes.Enabled = false;
                        chkBoomsInSequence.Enabled = false;
                        chkBoom12V.Visible = false;
                    }
                    else
                    {
                        numBooms.Visible = true;
                        lblNoBooms.Visible = true;
                        btnBoomsizes.Enabled = true;
                        chkBoomsInSequence.Enabled = true;
                    }

                    if (Setup.EK45Mode != 0)
                        lblEK45Port.Text = "EK45 Bluetooth. On port:";
                    break;
                // Case 17 has a fixed title and a cap of 4 booms. The Bluetooth picker and address
                // label are stacked above the test button in grpBox's lower right corner.
                case 17://EI-4BT
                    grpBox.Text = "EI-4BT";
                    grpBox.Visible = true;
                    btnTest.Visible = true;
                    chkIntCom.Visible = false;
                    chkWiredMain.Top = chkIntCom.Top;
                    chkBoom12V.Top = numBooms.Top;
                    chkmain12V.Top = chkWiredMain.Top;
                    cmbIntPort.Visible = false;
                    chkBoomONOFF.Visible = true;
                    numBooms.Visible = true;
                    lblNoBooms.Visible = true;
                    numBooms.Maximum = 4;
                    chkBoom12V.Visible = true;
                    btnBTSelect.Parent = grpBox;
                    btnBTSelect.Visible = true;
                    lblBTAddress.Parent = grpBox;

                    lblBTAddress.Visible = true;

                    // Example: grpBox 400 wide and btnTest 75 wide give btnTest.Left 315.
                    // btnBTSelect shares that left edge, and the label sits 2 pixels above the
                    // picker.
                    btnTest.Left = grpBox.Width - btnTest.Width - 10;
                    btnBTSelect.Left = btnTest.Left;

                    btnTest.Top = grpBox.Height - btnTest.Height - 5;
                    btnBTSelect.Top = btnTest.Top - btnBTSelect.Height - 5;
                    lblBTAddress.Left = btnBTSelect.Left;
                    lblBTAddress.Top = btnBTSelect.Top - lblBTAddress.Height - 2;

                    if (chkWiredMain.Checked)
                    {
                        numBooms.Value = 0;
                        numBooms.Visible = false;
                        lblNoBooms.Visible = false;
                        btnBoomsizes.Enabled = false;
                        chkBoomsInSequence.Enabled = false;
                        chkBoom12V.Visible = false;
                        
                    }
                    break;
                // Case 18 uses the same layout as case 17 with a cap of 8 booms.
                case 18://EI-8BT
                    grpBox.Text = "EI-8BT";
                    grpBox.Visible = true;
                    btnTest.Visible = true;
                    chkIntCom.Visible = false;
                    chkWiredMain.Top = chkIntCom.Top;
                    chkmain12V.Top = chkWiredMain.Top;
                    chkBoom12V.Top = numBooms.Top;
                    cmbIntPort.Visible = false;
                    chkBoomONOFF.Visible = true;
                    btnBTSelect.Parent = grpBox;
                    lblBTAddress.Parent = grpBox;
                    lblBTAddress.Visible = true;
                    btnBTSelect.Visible = true;
                    numBooms.Visible = true;
                    lblNoBooms.Visible = true;
                    numBooms.Maximum = 8;
                    chkBoom12V.Visible = true;
                    if (chkWiredMain.Checked)
                    {
                        numBooms.Value = 0;
                        numBooms.Visible = false;
                        lblNoBooms.Visible = false;
                        btnBoomsizes.Enabled = false;
                        chkBoomsInSequence.Enabled = false;
                        chkBoom12V.Visible = false;
                    }

                    btnTest.Left = grpBox.Width - btnTest.Width - 10;
                    btnBTSelect.Left = btnTest.Left;

                    btnTest.Top = grpBox.Height - btnTest.Height - 5;
                    btnBTSelect.Top = btnTest.Top - btnBTSelect.Height - 5;
                    lblBTAddress.Left = btnBTSelect.Left;
                    lblBTAddress.Top = btnBTSelect.Top - lblBTAddress.Height - 2;
                    break;
            }

            //no.booms, boom12V, boomsizes, sequence
            lblNoBooms.Top = chkWiredMain.Top + chkWiredMain.Height + 5;
            
            // Cleared on every rebuild so a warning from an earlier device is not left showing.
            lblWarning.Text = "";
            // This tail runs after every case and after unlisted device numbers. Example:
            // chkWiredMain.Top 42 and Height 17 give lblNoBooms.Top 64, btnBoomsizes.Top 64 +
            // label height + 5, and the sequence box 2 pixels lower than the button.
            numBooms.Top = lblNoBooms.Top;
            btnBoomsizes.Top = lblNoBooms.Top + lblNoBooms.Height + 5;
            chkBoomsInSequence.Top = btnBoomsizes.Top + 2;
        }

        

        /// <summary>
        /// Starts the connection for the secondary controller in grpRaven, choosing the path from
        /// cmbComPort2.Tag as set by setInterfaceselected.
        /// </summary>
        private void btnConnect2_Click(object sender, EventArgs e)
        {
            try
            {
                // Tag is set to "" or "BT" on each rebuild, so ToString has a value to read once
                // the panel has been built.
                if (cmbComPort2.Tag.ToString() == "BT")
                {
                    // Bluetooth path: the connection is only queued, and the test and size buttons
                    // are enabled at once without waiting for its result.
                    pmainform.QueueConnection(btType.Equipment, 5000);
                    btnTestRaven.Enabled = true;
                    btnBSize.Enabled = true;
                }
                else
                {
                    // With no port selected, nothing happens and both buttons keep their state.
                    if (cmbComPort2.SelectedItem != null)
                    {
                        string sel = cmbComPort2.SelectedItem.ToString();
                        // Extracts the port number from the text after "COM". Example: "COM3"
                        // gives IndexOf 0, Substring(3) "3" and port 3. Text without "COM" falls
                        // back to "1" before Setup.onlynumeric is applied.
                        int comind = sel.IndexOf("COM");
                        string comval = "1";
                        if (comind > -1)
                            comval = sel.Substring(comind + 3);

                        comval = Setup.onlynumeric(comval);

                        int comport2 = Convert.ToInt16(comval);

                        // grpRaven.Text, set per device by setInterfaceselected, is passed as the
                        // controller name, together with the parsed port and a fixed 9600. A
                        // return of 0 enables testing; any other value disables it.
                        int ret = pmainform.setupportCONTROLLER(grpRaven.Text, comport2, 9600, "Connect2", false);
                        if (ret == 0)
                        {
                            btnTestRaven.Enabled = true;
                            btnBSize.Enabled = true;
                        }
                        else
                        {
                            btnTestRaven.Enabled = false;
                            btnBSize.Enabled = false;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // A failed parse or connection attempt is only logged, and the buttons keep the
                // state they had before the click.
                ZALRERIX.GPS.error.log(err.ToString() + "\n" + err.StackTrace);
            }
        }

        /// <summary>
        /// Parses the chosen port the same way as btnConnect2_Click and rejects it when it equals
        /// the GPS port in Setup.comport.
        /// </summary>
        private void cmbComPort2_SelectedIndexChanged(object sender, EventArgs e)
        {
            string msg = "";
            try
            {
                string selcom = cmbComPort2.SelectedItem.ToString();
                if (Setup.debug > 0 || Setup.tempdebug > 0)
                    error.writedebug("cmbComPort2_SelectedIndexChanged selcom=" + selcom);

                // msg collects each parse step, so the log written in the catch shows how far the
                // parse got before it failed.
                msg = "selcom=" + selcom;
                int comind = selcom.IndexOf("COM");
                string comval = "1";
                if (comind > -1)
                    comval = selcom.Substring(comind + 3);

                comval = Setup.onlynumeric(comval);
                msg += " selport=" + comval;
                int comport2 = Convert.ToInt16(comval);
                msg += " iport=" + comport2;
                // On a clash, the message box shows the GPS port and baud rate, and the selection
                // goes back to item 0. Setting SelectedIndex from code raises this event again,
                // which then checks item 0.
                if (comport2 == Setup.comport)
                {
                    //already in use
                    MessageBox.Show(this, Setup.Getrmstring("portsel1", "The port selected in Setup is already in use!") + "\r\n" + Setup.Getrmstring("portsel2", "Please connect the GPS on a different port or change the COM port in setup.") + "\r\n", Setup.Getrmstring("porttitle", "Error opening COM-port =") + Setup.comport.ToString() + " / " + Setup.baudrate.ToString() + " bd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmbComPort2.SelectedIndex = 0;
                }

            }
            catch (Exception err)
            {
                error.log("cmbComPort2_SelectedIndexChanged " + msg + "\r\n" + err.ToString() + "\n" + err.StackTrace);
            }

        }

        /// <summary>
        /// Same 1/0 rule, applied to Setup.touchF3.
        /// </summary>
        private void chktouchF3_CheckedChanged(object sender, EventArgs e)
        {
            if (chktouchF3.Checked)
                Setup.touchF3 = 1;
            else
                Setup.touchF3 = 0;
        }

        private void frmsetup_Resize(object sender, EventArgs e)
        {
            // All layout math is in resize, so other code can rerun it without a resize event.
            resize();
        }

        /// <summary>
        /// Sizes run from lstEquipment outward: tabControl1 and its buttons first, then btnclose,
        /// then the form height, then the inner tab and the three panels. Later lines read values
        /// set by earlier ones, so the order matters.
        /// </summary>
        private void resize()
        {
            tabControl1.Width = this.Width - 20;
            // Example: lstEquipment.Top 40, Height 300 and btnSave.Height 25 give
            // tabControl1.Height 40 + 300 + 25 + 40 = 405 and btnSave.Top 345.
            tabControl1.Height = lstEquipment.Height + lstEquipment.Top + btnSave.Height +40;
            btnSave.Top = lstEquipment.Top + lstEquipment.Height + 5;
            btnENew.Top = btnSave.Top;

            btnERemove.Top = btnSave.Top;
            btnclose.Top = tabControl1.Top + tabControl1.Height + 3;
            btnclose.Left = this.Width - btnclose.Width - 30;
            // Setting Height raises Resize again. The height computed here does not depend on the
            // form's own height, so the second pass assigns the same value.
            this.Height = btnclose.Top + btnclose.Height + 55;

            // Makes the inner tab end level with the bottom of lstEquipment.
            tabEquipInterface.Height = lstEquipment.Top + lstEquipment.Height - tabEquipInterface.Top;

            // A visible grpBoomsizes limits the inner tab to end at its left edge. Otherwise the
            // tab runs to 10 pixels short of tabControl1's width.
            if (grpBoomsizes.Visible)
            {
                tabEquipInterface.Width = grpBoomsizes.Left - tabEquipInterface.Left;
            }
            else
            {
                tabEquipInterface.Width = tabControl1.Width - tabEquipInterface.Left - 10;
                
            }
            grpBox.Width = tabEquipInterface.Width - grpBox.Left - 10;
            grpBox.Height = tabEquipInterface.Height - grpBox.Top - 30;
            // grpRaven and grpCAN copy grpBox's bounds, so whichever panel setInterfaceselected
            // shows fills the same rectangle.
            grpRaven.Left = grpBox.Left;
            grpRaven.Top = grpBox.Top;
            grpRaven.Height = grpBox.Height;
            grpRaven.Width = grpBox.Width;

            grpCAN.Left = grpBox.Left;
            grpCAN.Top = grpBox.Top;
            grpCAN.Height = grpBox.Height;
            grpCAN.Width = grpBox.Width;
            groupBox1.Height = tabControl1.Height - groupBox1.Top-30;
            // Writes the resulting sizes to the console on each resize.
            Console.WriteLine("this.width=" + this.Width + "," + this.Height);
            Console.WriteLine("this.tabControl1=" + tabControl1.Width + " ," + tabControl1.Height+",top="+tabControl1.Top);
        }

        #endregion
        private void cmbV1DGPSmode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the raw index. With no item selected, ComboBox reports -1, and that value is
            // stored as is.
            Setup.SmartV1dgpsmode = cmbV1DGPSmode.SelectedIndex;
        }

        private void label38_Click(object sender, EventArgs e)
        {
        }

        private void cmbFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps list position to font value as twice the index, for example index 3 to 6. An
            // index outside 0 to 5 leaves Setup.font unchanged.
            switch (cmbFont.SelectedIndex)
            {
                case 0: Setup.font = 0;
                    break;
                case 1: Setup.font = 2;
                    break;
                case 2: Setup.font = 4;
                    break;
                case 3: Setup.font = 6;
                    break;
                case 4: Setup.font = 8;
                    break;
                case 5: Setup.font = 10;
                    break;
            }
            // The UI is refreshed after every selection change, even when the index matched no
            // case.
            pmainform.UpdateUI();
        }
    }
}
