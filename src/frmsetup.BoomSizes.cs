/*
 * Handles the equipment, boom, keyboard, weather and port controls of the setup dialog, writing
 * each choice straight into a static field of Setup, into myequipstruc or into equipment.tempequip
 * as soon as the control changes, so no separate save step runs in this part. Numeric text boxes
 * pair a KeyPress filter, which drops unwanted characters before they reach the box, with handlers
 * that parse the text later. The boom size boxes feed sum(), which rebuilds the total in
 * lblBoomsum on every edit. The Raven and MicroTrak import fills myequipstruc and then calls
 * setequipmentfields to show the result, and the test buttons call poptempequip before opening
 * their test windows so those windows see the values currently typed in the dialog.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ionic.Zip;
using System.Diagnostics;
using DotNetPerls;

namespace ZALRERIX.GPS
{
    public partial class frmsetup : Form
    {
        /// <summary>
        /// Copies the boom count and boom sizes reported by the connected rate controller into
        /// myequipstruc, choosing the controller by the text of grpRaven, and then refreshes the
        /// equipment fields from myequipstruc.
        /// </summary>
        private void btnBSize_Click(object sender, EventArgs e)
        {
            // Any group text containing "Raven" takes this branch; the device code is 2, or 20
            // only when the text is exactly "Raven-Bluetooth".
            if (grpRaven.Text.IndexOf("Raven") > -1)
            {
                myequipstruc.device = 2;
                if (grpRaven.Text == "Raven-Bluetooth") myequipstruc.device = 20;
                // With no booms reported, myequipstruc keeps its old sizes and count, and only the
                // device code has changed.
                if (Raven.booms > 0)
                {
                    // In metric mode each Raven size is multiplied by 2.54, turning inches into
                    // centimetres: a boom of 30 becomes 76.2. In the other mode the sizes are
                    // copied unchanged.
                    if (radmeter.Checked)
                    {
                        myequipstruc.boom1 = (float)(Raven.boom1size * 2.54);
                        myequipstruc.boom2 = (float)(Raven.boom2size * 2.54);
                        myequipstruc.boom3 = (float)(Raven.boom3size * 2.54);
                        myequipstruc.boom4 = (float)(Raven.boom4size * 2.54);
                        myequipstruc.boom5 = (float)(Raven.boom5size * 2.54);
                        myequipstruc.boom6 = (float)(Raven.boom6size * 2.54);
                        myequipstruc.boom7 = (float)(Raven.boom7size * 2.54);
                        myequipstruc.boom8 = (float)(Raven.boom8size * 2.54);
                        myequipstruc.boom9 = (float)(Raven.boom9size * 2.54);
                        myequipstruc.boom10 = (float)(Raven.boom10size * 2.54);
                    }
                    else
                    {
                        myequipstruc.boom1 = Raven.boom1size;
                        myequipstruc.boom2 = Raven.boom2size;
                        myequipstruc.boom3 = Raven.boom3size;
                        myequipstruc.boom4 = Raven.boom4size;
                        myequipstruc.boom5 = Raven.boom5size;
                        myequipstruc.boom6 = Raven.boom6size;
                        myequipstruc.boom7 = Raven.boom7size;
                        myequipstruc.boom8 = Raven.boom8size;
                        myequipstruc.boom9 = Raven.boom9size;
                        myequipstruc.boom10 = Raven.boom10size;
                    }
                    // The reported count is written both to the struct and to numBooms, so the
                    // spinner shows the imported count.
                    myequipstruc.nobooms =Raven.booms;
                    numBooms.Value = Raven.booms;
                }
                
            }
            // The MicroTrak branch uses device code 5, or 19 only for the exact text
            // "MicroTrak-Bluetooth".
            if (grpRaven.Text.IndexOf("MicroTrak") > -1)
            {
                myequipstruc.device = 5;
                if (grpRaven.Text == "MicroTrak-Bluetooth") myequipstruc.device = 19;
                // Here the count flows the other way: the value already in numBooms is pushed into
                // MicroTrak.booms before the sizes are read, so a spinner set to 0 skips the size
                // copy below.
                MicroTrak.booms = (short)numBooms.Value;
                if (MicroTrak.booms > 0)
                {
                    // SetBoomSize is raised on MicroTrak before the sizes are copied; the sizes go
                    // over without unit conversion.
                    MicroTrak.SetBoomSize = true;
                    myequipstruc.boom1 = MicroTrak.boom1size;
                    myequipstruc.boom2 = MicroTrak.boom2size;
                    myequipstruc.boom3 = MicroTrak.boom3size;
                    myequipstruc.boom4 = MicroTrak.boom4size;
                    myequipstruc.boom5 = MicroTrak.boom5size;
                    myequipstruc.boom6 = MicroTrak.boom6size;
                    myequipstruc.boom7 = MicroTrak.boom7size;
                    myequipstruc.boom8 = MicroTrak.boom8size;
                    myequipstruc.boom9 = MicroTrak.boom9size;
                    myequipstruc.boom10 = MicroTrak.boom10size;
                    myequipstruc.nobooms = (short) numBooms.Value;
                    // The equipment width in feet is the sum of booms 1 to 8 divided by 12, so the
                    // sizes are taken as inches: eight booms of 60 give 480 / 12 = 40. A sum of 0
                    // leaves the old equipsize in place.
                    double equipsize = (MicroTrak.boom1size + MicroTrak.boom2size + MicroTrak.boom3size +
                        MicroTrak.boom4size + MicroTrak.boom5size + MicroTrak.boom6size + MicroTrak.boom7size +
                        MicroTrak.boom8size) / 12f;
                    if (equipsize > 0) myequipstruc.equipsize = (float) equipsize;
                    numBooms.Value = MicroTrak.booms;
                }
                // tempequip.nobooms follows MicroTrak.booms even when the count is 0 and nothing
                // else was copied.
                equipment.tempequip.nobooms = MicroTrak.booms;
            }
            // Runs for every branch, including when neither controller name matched, so the fields
            // are always redrawn from myequipstruc.
            setequipmentfields();
        }

        /// <summary>
        /// Opens the kit test window for the equipment as currently entered, first making sure a
        /// Bluetooth write link is queued when the equipment uses one.
        /// </summary>
        private void btnKitTest_Click(object sender, EventArgs e)
        {
            // poptempequip runs first so that equipment.tempequip holds the dialog's current
            // values before the test window reads them.
            poptempequip();
            frmTestKit f;
            // HeliGPS opens the test window with "AUTO-CALII"; every other application opens it
            // with "KTA223BT".
            if (Setup.appname == "HeliGPS")
            {
                f = new frmTestKit(pmainform, "AUTO-CALII");
                f.ShowDialog(this);
            }
            else
            {
                
                // For deviceWrite 3 a connection of type EquipmentWrite is queued through the main
                // form when no such link object exists yet or the existing one reports
                // Disconnected; a connected link is left alone.
                if (equipment.tempequip.deviceWrite == 3)
                {
                    if (BTS.EquipmentWriteBT == null)
                    {
                        int l = this.Left - this.pmainform.Left + this.Width;
                        pmainform.QueueConnection(btType.EquipmentWrite, 5000);
                    }
                    else
                    {
                        if (BTS.EquipmentWriteBT._BTStatus == btStatus.Disconnected)
                        {
                            int l = this.Left - this.pmainform.Left + this.Width;
                            pmainform.QueueConnection(btType.EquipmentWrite, 5000);
                        }
                    }
                }
                // The test window opens modally in either case, without waiting for the queued
                // connection.
                f = new frmTestKit(pmainform, "KTA223BT");
                
                f.ShowDialog(this);
            }

        }

        /// <summary>
        /// The check box maps to 1 or 0 in Setup.promptmetadata; the same pattern holds for the
        /// other check box handlers in this part.
        /// </summary>
        private void chkMetadata_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMetadata.Checked) Setup.promptmetadata = 1; else Setup.promptmetadata = 0;
        }

        /// <summary>
        /// Key filter for the boom size boxes: digits, control keys such as Backspace, '.' and ','
        /// are let through; any other key is marked handled and so never reaches the box.
        /// </summary>
        private void txtBoom_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != ',')
            {
                e.Handled = true;
                
            }
        }

        private void txtEquipsize_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != ',')
            {
                e.Handled = true;
                
            }
        }

        /// <summary>
        /// The equipment offset filter also lets '-' through, so offsets can be negative.
        /// </summary>
        private void txtEquipoffset_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != '-' && e.KeyChar != ',')
            {
                e.Handled = true;
                
            }
        }

        private void txtOffsetSite_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Filters the free text box to letters, digits, space and the marks - _ ! # $ &amp; ' =,
        /// and tells the user which character was refused.
        /// </summary>
        private void txtSpecial_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsLetterOrDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != ' '
                && e.KeyChar != '-' && e.KeyChar != '_' && e.KeyChar != '!' && e.KeyChar != '#' && e.KeyChar != '$' && e.KeyChar != '&' && e.KeyChar != '\'' && e.KeyChar != '=')
            {
                e.Handled = true;
                // The warning's title comes from the translation key MsgWarning, with "Error" when
                // no translation exists.
                MessageBox.Show(this,
                    "Character \"" + e.KeyChar + "\" not allowed!", Setup.Getrmstring("MsgWarning","Error"));
            }
        }

        /// <summary>
        /// The site offset filter allows '-' and '.', but unlike the other number filters it does
        /// not allow ','.
        /// </summary>
        private void txtOffsetSite_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != '-')
            {
                e.Handled = true;
                
            }
        }

        private void txtCost_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != ',')
            {
                e.Handled = true;
                
            }
        }

        private void txtFieldAcres_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != ',')
            {
                e.Handled = true;
                
            }
        }

        /// <summary>
        /// Each of these two radio buttons writes its own code (4 or 5) into Setup.acrecount2 only
        /// when it becomes checked; the button being unchecked writes nothing.
        /// </summary>
        private void radCT1Man1_CheckedChanged(object sender, EventArgs e)
        {
            
                if (radCT1Man1.Checked) Setup.acrecount2 = 4;

        }

        private void radCT1CT2Man_CheckedChanged(object sender, EventArgs e)
        {
            if (radCT1CT2Man.Checked) Setup.acrecount2 = 5;

        }

        private void numWeatherInterval_ValueChanged(object sender, EventArgs e)
        {
            Setup.Weatherinterval = (int)numWeatherInterval.Value;
        }

        

        
        /// <summary>
        /// Opens the CAN test window for the equipment as currently entered, queuing a Bluetooth
        /// equipment connection first for device types 16 and 13.
        /// </summary>
        private void btnTestCAN_Click(object sender, EventArgs e)
        {
            poptempequip();
            bool openit = true;
            // BTCancel is cleared before the connection is queued, so a cancel from an earlier
            // attempt does not carry over to this one.
            equipment.BTCancel = false;
            if (equipment.tempequip.device == 16 || equipment.tempequip.device == 13)
            {
                 
                int l = this.Left - this.pmainform.Left + this.Width;
                pmainform.QueueConnection(btType.Equipment, 5000);
            }
            
            if (openit)
            {
                frmTestCAN f = new frmTestCAN(pmainform,equipment.tempequip);

                f.ShowDialog(this);
            }

        }

        private void chkBackup_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBackup.Checked) Setup.Backupprompt = 1; else Setup.Backupprompt = 0;
        }

        private void chkCANlog_CheckedChanged(object sender, EventArgs e)
        {
            // Enabling the CAN log also resets its counter to 0; disabling it leaves the counter
            // as it is.
            if (chkCANlog.Checked)
            {
                Yield.CANlog = 1;
                    Yield.CANlogcounter = 0;
            }
            else Yield.CANlog = 0;
        }

        private void chkEnableKeyboard_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEnableKeyboard.Checked) Setup.EnableKeyboard = 1; 
            else
            {
                Setup.EnableKeyboard = 0;
               
            }
        }

        /// <summary>
        /// Each key combo stores its selected index in the matching Setup.KeyN field; with no item
        /// selected the index is -1.
        /// </summary>
        private void cmbKey1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Setup.Key1 = cmbKey1.SelectedIndex;
        }

        private void cmbKey2_SelectedIndexChanged(object sender, EventArgs e)
        {
            Setup.Key2 = cmbKey2.SelectedIndex;
        }

        private void cmbKey3_SelectedIndexChanged(object sender, EventArgs e)
        {
            Setup.Key3 = cmbKey3.SelectedIndex;
        }

        private void cmbKey4_SelectedIndexChanged(object sender, EventArgs e)
        {
            Setup.Key4 = cmbKey4.SelectedIndex;
        }

        private void cmbKey5_SelectedIndexChanged(object sender, EventArgs e)
        {
            Setup.Key5 = cmbKey5.SelectedIndex;
        }

        private void cmbKey6_SelectedIndexChanged(object sender, EventArgs e)
        {
            Setup.Key6 = cmbKey6.SelectedIndex;
        }

        private void cmbKey7_SelectedIndexChanged(object sender, EventArgs e)
        {
            Setup.Key7 = cmbKey7.SelectedIndex;
        }

        private void cmbKey8_SelectedIndexChanged(object sender, EventArgs e)
        {
            Setup.Key8 = cmbKey8.SelectedIndex;
        }

        private void cmbKey9_SelectedIndexChanged(object sender, EventArgs e)
        {
            Setup.Key9 = cmbKey9.SelectedIndex;
        }

        private void cmbKey10_SelectedIndexChanged(object sender, EventArgs e)
        {
            Setup.Key10 = cmbKey10.SelectedIndex;
        }

        /// <summary>
        /// Turns the chosen keyboard port item into a port number in Setup.Keyboardcomport.
        /// </summary>
        private void cmbCOMKeyboard_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selcom = "";
            try
            {
                selcom = cmbCOMKeyboard.SelectedItem.ToString();
                // The number is the text after "COM" with everything but digits removed:
                // "Bluetooth (COM12)" gives "12)" and then 12. An item without "COM" falls back to
                // port 1.
                int y = selcom.IndexOf("COM");
                string text = "1";
                if (y > -1)
                    text = selcom.Substring(y + 3);
                text = Setup.onlynumeric(text);
                short porttemp;
                // An item with no digits after "COM" leaves an empty string, which Convert.ToInt16
                // rejects; the exception is logged below and the old port stays.
                porttemp = Convert.ToInt16(text);
                Setup.Keyboardcomport = porttemp;
            }
            catch (Exception ex)
            {
                error.log(ex.ToString() + "\n selcom=" + selcom + "\n" + ex.StackTrace);
            }
        }

        private void chkDeletePoint_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDeletePoint.Checked) Setup.deletemarkedpoint = 1; else Setup.deletemarkedpoint = 0;
        }

        private void txtSystemlag_TextChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Reads the turn-off guide distance; in mi/h mode the entry is taken as feet and
        /// multiplied by 0.3048, so 100 becomes 30.48, while in other modes it is stored as
        /// entered.
        /// </summary>
        private void txtTurnguide_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // An empty box leaves the last stored value unchanged, so clearing the box does
                // not reset the distance.
                if (txtTurnguide.Text.Length > 0)
                {
                    if (Setup.speed == "mi/h")
                    {
                        Setup.turnoffguide = (float)(Convert.ToDouble(txtTurnguide.Text) * 0.3048);
                    }
                    else
                    {
                        Setup.turnoffguide = (float) Convert.ToDouble(txtTurnguide.Text);
                    }
                }
            }
            catch
            {
                // Any text that does not parse sets the distance back to 50, the field's initial
                // value.
                Setup.turnoffguide = 50;
            }
        }

       
        private void txtTiltHeight_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != ',')
            {
                e.Handled = true;
                
            }
        }

        private void txtTiltHeight_TextChanged(object sender, EventArgs e)
        {

            try
            {
            }
            catch (Exception ex)
            {
                error.log("txtHiltHeight " + ex.Message+ex.StackTrace);
            }
        }
        #region boomsize


        private void label63_Click(object sender, EventArgs e)
        {

        }

        private void btnBoomsizes_Click(object sender, EventArgs e)
        {
            resizeBoomsizeScreen();
        }
        /// <summary>
        /// Toggles the boom size panel: opening it hides the equipment list and shifts the
        /// equipment controls left by Eoffset, closing it shifts the same controls right by
        /// Eoffset. Both branches must move the same set of controls by the same amount, or
        /// repeated toggling would drift the layout.
        /// </summary>
        private void resizeBoomsizeScreen()
        {
            // The panel opens only when it is hidden and the button is enabled; every other state
            // takes the closing branch.
            if (!grpBoomsizes.Visible && btnBoomsizes.Enabled)
            {
                grpBoomsizes.Visible = true;
                lstEquipment.Visible = false;
                label2.Left = label2.Left - Eoffset;
                txtEquipname.Left = txtEquipname.Left - Eoffset;
                txtEquipoffset.Left = txtEquipoffset.Left - Eoffset;
                txtEquipsize.Left = txtEquipsize.Left - Eoffset;
                txtEDelayON.Left = txtEDelayON.Left - Eoffset;
                txtEDelayOFF.Left = txtEDelayOFF.Left - Eoffset;
                txtCost.Left = txtCost.Left - Eoffset;
                lblEquipcost.Left = lblEquipcost.Left - Eoffset;
                radfeet.Left = radfeet.Left - Eoffset;
                radmeter.Left = radmeter.Left - Eoffset;
                label22.Left = label22.Left - Eoffset;
                label32.Left = label32.Left - Eoffset;
                lblDelay.Left = lblDelay.Left - Eoffset;
                txtOffsetSite.Left = txtOffsetSite.Left - Eoffset;

                label58.Left = label58.Left - Eoffset;
                label56.Left = label56.Left - Eoffset;
                btnBoomsizes.Text = "<< " + Setup.Getrmstring("Boomsize", "Boom sizes");
                // PRO-TEC gps and SprayPRO show the per-boom fore-aft and side offset boxes and
                // widen the panel to the right edge of txtOffSideB1.
                if (Setup.appname == "PRO-TEC gps" || Setup.appname == "SprayPRO")
                {
                    grpBoomsizes.Width = txtOffSideB1.Left +txtOffSideB1.Width;
                    chkBoomsInSequence.Visible = true;
                    label51.Visible = true;
                    label47.Visible = true;
                    txtOffSideB1.Visible = true;
                    txtOffSideB2.Visible = true;
                    txtOffSideB3.Visible = true;
                    txtOffSideB4.Visible = true;
                    txtOffSideB5.Visible = true;
                    txtOffSideB6.Visible = true;
                    txtOffSideB7.Visible = true;
                    txtOffSideB8.Visible = true;
                    txtOffSideB9.Visible = true;
                    txtOffSideB10.Visible = true;
                    txtOffB1.Visible = true;
                    txtOffB2.Visible = true;
                    txtOffB3.Visible = true;
                    txtOffB4.Visible =  true;
                    txtOffB5.Visible = true;
                    txtOffB6.Visible = true;
                    txtOffB7.Visible = true;
                    txtOffB8.Visible = true;
                    txtOffB9.Visible = true;
                    txtOffB10.Visible = true;
                }
                else
                {
                    // Other applications hide the offset boxes and narrow the panel to txtOffB1
                    // plus 2 pixels.
                    grpBoomsizes.Width = txtOffB1.Left + txtOffB1.Width + 2;
                    chkBoomsInSequence.Visible = false;
                    // Forcing booms-in-sequence on raises chkBoomsInSequence_CheckedChanged when
                    // the box was unchecked, which disables the hidden offset boxes and calls
                    // SetBoomSeq.
                    chkBoomsInSequence.Checked = true;
                    label51.Visible = false;
                    label47.Visible =false;
                    txtOffSideB1.Visible = false;
                    txtOffSideB2.Visible = false;
                    txtOffSideB3.Visible = false;
                    txtOffSideB4.Visible = false;
                    txtOffSideB5.Visible = false;
                    txtOffSideB6.Visible = false;
                    txtOffSideB7.Visible = false;
                    txtOffSideB8.Visible = false;
                    txtOffSideB9.Visible = false;
                    txtOffSideB10.Visible = false;
                    txtOffB1.Visible = false;
                    txtOffB2.Visible = false;
                    txtOffB3.Visible = false;
                    txtOffB4.Visible = false;
                    txtOffB5.Visible = false;
                    txtOffB6.Visible = false;
                    txtOffB7.Visible = false;
                    txtOffB8.Visible = false;
                    txtOffB9.Visible = false;
                    txtOffB10.Visible = false;
                }

                // The open panel sits 15 pixels right of label56 and stretches from the top of
                // txtEquipname to the bottom of tabEquipInterface.
                grpBoomsizes.Left = label56.Left +label56.Width +15;
                grpBoomsizes.Top = txtEquipname.Top;
                grpBoomsizes.Height = tabEquipInterface.Top + tabEquipInterface.Height - txtEquipname.Top;
                
            }
            else
            {
                grpBoomsizes.Visible = false;
                lstEquipment.Visible = true;
                label2.Left = label2.Left + Eoffset;
                txtEquipname.Left = txtEquipname.Left + Eoffset;
                txtEquipoffset.Left = txtEquipoffset.Left + Eoffset;
                txtEquipsize.Left = txtEquipsize.Left + Eoffset;
                txtEDelayON.Left = txtEDelayON.Left + Eoffset;
                txtEDelayOFF.Left = txtEDelayOFF.Left + Eoffset;
                txtCost.Left = txtCost.Left + Eoffset;
                lblEquipcost.Left = lblEquipcost.Left + Eoffset;
                radfeet.Left = radfeet.Left + Eoffset;
                radmeter.Left = radmeter.Left + Eoffset;
                label22.Left = label22.Left + Eoffset;
                label32.Left = label32.Left + Eoffset;
                lblDelay.Left = lblDelay.Left + Eoffset;
                txtOffsetSite.Left = txtOffsetSite.Left + Eoffset;
                label58.Left = label58.Left + Eoffset;
                label56.Left = label56.Left + Eoffset;
                btnBoomsizes.Text = ">> " + Setup.Getrmstring("Boomsize", "Boom sizes");
                // On closing the panel is parked 11 pixels right of the name box, although it is
                // hidden.
                grpBoomsizes.Left = txtEquipname.Left + txtEquipname.Width +11; 

            }
            // After either branch these controls are lined up with the already shifted name box
            // and label2, so they follow the move without being shifted one by one.
            txtOperation.Left = txtEquipname.Left;
            txtEquipsize.Left = txtEquipname.Left;
            txtGEquipSize.Left = txtEquipname.Left;
            lblDelay.Left = label22.Left;
            label24.Left = label2.Left;
            label17.Left = label2.Left;
            label15.Left = label2.Left;
            label72.Left = label2.Left;
            tabEquipInterface.Left = label2.Left;

        }
        private void txtSizeB1_TextChanged(object sender, EventArgs e)
        {
            lblBoomsum.Text = sum();
        }
        /// <summary>
        /// Totals the ten boom size boxes for lblBoomsum, skipping empty boxes. With radfeet
        /// checked the sizes are inches and the total is shown in inches and feet: 120 and 120 give
        /// 240.0" and 20.0'. Otherwise they are centimetres shown in cm and metres: 240.0 cm and
        /// 2.40 m.
        /// </summary>
        private string sum()
        {
            string r = "";
            double sum = 0;
            try
            {
                // The first box assigns rather than adds, which is the same as adding because sum
                // starts at 0.
                if (txtSizeB1.Text.Length > 0) sum = Convert.ToDouble(txtSizeB1.Text);
                if (txtSizeB2.Text.Length > 0) sum += Convert.ToDouble(txtSizeB2.Text);
                if (txtSizeB3.Text.Length > 0) sum += Convert.ToDouble(txtSizeB3.Text);
                if (txtSizeB4.Text.Length > 0) sum += Convert.ToDouble(txtSizeB4.Text);
                if (txtSizeB5.Text.Length > 0) sum += Convert.ToDouble(txtSizeB5.Text);
                if (txtSizeB6.Text.Length > 0) sum += Convert.ToDouble(txtSizeB6.Text);
                if (txtSizeB7.Text.Length > 0) sum += Convert.ToDouble(txtSizeB7.Text);
                if (txtSizeB8.Text.Length > 0) sum += Convert.ToDouble(txtSizeB8.Text);
                if (txtSizeB9.Text.Length > 0) sum += Convert.ToDouble(txtSizeB9.Text);
                if (txtSizeB10.Text.Length > 0) sum += Convert.ToDouble(txtSizeB10.Text);

                if (radfeet.Checked)
                {
                    r = sum.ToString("0.0") + "\"" + "\r\n" + (sum/12).ToString("0.0") + "'";
                }
                else
                {
                    r = sum.ToString("0.0") + " cm" + "\r\n" + (sum / 100).ToString("0.00") + " m";
                }
                
            }
            catch (Exception ex)
            {

                // A box that does not parse is logged and the empty r is answered, so the total
                // label goes blank until the text parses again.
                error.log(ex.Message);
            }
            return r;
        }

        private void txtSizeB2_TextChanged(object sender, EventArgs e)
        {
            lblBoomsum.Text = sum();
        }

        private void txtSizeB3_TextChanged(object sender, EventArgs e)
        {
            lblBoomsum.Text = sum();
        }

        private void txtSizeB4_TextChanged(object sender, EventArgs e)
        {
            lblBoomsum.Text = sum();
        }

        private void txtSizeB5_TextChanged(object sender, EventArgs e)
        {
            lblBoomsum.Text = sum();
        }

        private void txtSizeB6_TextChanged(object sender, EventArgs e)
        {
            lblBoomsum.Text = sum();
        }

        private void txtSizeB7_TextChanged(object sender, EventArgs e)
        {
            lblBoomsum.Text = sum();
        }

        private void txtSizeB8_TextChanged(object sender, EventArgs e)
        {
            lblBoomsum.Text = sum();
        }

        private void txtSizeB9_TextChanged(object sender, EventArgs e)
        {
            lblBoomsum.Text = sum();
        }

        private void txtSizeB10_TextChanged(object sender, EventArgs e)
        {
            lblBoomsum.Text = sum();
        }

        /// <summary>
        /// Booms in sequence means one overall offset: the per-boom offset boxes are disabled and
        /// txtEquipoffset and txtOffsetSite enabled, and the link pictures between neighbouring
        /// booms are hidden. Unchecking turns each of these the other way.
        /// </summary>
        private void chkBoomsInSequence_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBoomsInSequence.Checked)
            {
                txtOffB1.Enabled = false;
                txtOffB2.Enabled = false;
                txtOffB3.Enabled = false;
                txtOffB4.Enabled = false;
                txtOffB5.Enabled = false;
                txtOffB6.Enabled = false;
                txtOffB7.Enabled = false;
                txtOffB8.Enabled = false;
                txtOffB9.Enabled = false;
                txtOffB10.Enabled = false;

                txtOffSideB1.Enabled = false;
                txtOffSideB2.Enabled = false;
                txtOffSideB3.Enabled = false;
                txtOffSideB4.Enabled = false;
                txtOffSideB5.Enabled = false;
                txtOffSideB6.Enabled = false;
                txtOffSideB7.Enabled = false;
                txtOffSideB8.Enabled = false;
                txtOffSideB9.Enabled = false;
                txtOffSideB10.Enabled = false;

                txtEquipoffset.Enabled = true;
                txtOffsetSite.Enabled = true;
                pic12.Visible = false;
                pic23.Visible = false;
                pic34.Visible = false;
                pic45.Visible = false;
                pic56.Visible = false;
                pic67.Visible = false;
                pic78.Visible = false;
                pic89.Visible = false;
                pic910.Visible = false;

            }
            else
            {
                txtOffB1.Enabled = true;
                txtOffB2.Enabled = true;
                txtOffB3.Enabled = true;
                txtOffB4.Enabled = true;
                txtOffB5.Enabled = true;
                txtOffB6.Enabled = true;
                txtOffB7.Enabled = true;
                txtOffB8.Enabled = true;
                txtOffB9.Enabled = true;
                txtOffB10.Enabled = true;


                txtOffSideB1.Enabled = true;
                txtOffSideB2.Enabled = true;
                txtOffSideB3.Enabled = true;
                txtOffSideB4.Enabled = true;
                txtOffSideB5.Enabled = true;
                txtOffSideB6.Enabled = true;
                txtOffSideB7.Enabled = true;
                txtOffSideB8.Enabled = true;
                txtOffSideB9.Enabled = true;
                txtOffSideB10.Enabled = true;

                txtEquipoffset.Enabled = false;
                txtOffsetSite.Enabled =false;
                pic12.Visible = true;
                pic23.Visible = true;
                pic34.Visible = true;
                pic45.Visible = true;
                pic56.Visible = true;
                pic67.Visible = true;
                pic78.Visible = true;
                pic89.Visible = true;
                pic910.Visible = true;
            }
            // SetBoomSeq runs after the controls are switched, in both states.
            SetBoomSeq();
        }
        #endregion

        /// <summary>
        /// Looks up the Bluetooth serial ports and reports them: none gives an error dialog, one
        /// shows that port, more than one lists every port on its own line.
        /// </summary>
        private void btnFindBluetooth_Click(object sender, EventArgs e)
        {
            System.Collections.ArrayList Bluetoothserialports = new System.Collections.ArrayList();
            Bluetoothserialports = DevInfo.DeviceInfo.getserialports("Bluetooth");
            switch (Bluetoothserialports.Count)
            {
                case 0: BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("Error", "Error"), Setup.Getrmstring("FindBluetoothErr", "Found no Bluetooth serial port!"), "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Hand);
                    break;
                case 1: BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("FindBluetooth2", "Found a Bluetooth serial port "), Bluetoothserialports[0].ToString(), "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Asterisk);
                    break;
                default: string s = "";
                    for (int i = 0; i<Bluetoothserialports.Count;i++)
                    {
                        s = s + Bluetoothserialports[i].ToString()+"\r\n";
                    }
                    BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("FindBluetooth1", "Found more than one port! "), s, "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Asterisk);
                    break;
            }
        }

        /// <summary>
        /// Same as numWeatherInterval_ValueChanged, and an interval of 0 also unchecks the
        /// automatic weather read.
        /// </summary>
        private void numWeatherInterval_ValueChanged_1(object sender, EventArgs e)
        {
            Setup.Weatherinterval = (int)numWeatherInterval.Value;
            // Unchecking chkReadWeatherAuto may raise that box's own change handler.
            if (Setup.Weatherinterval == 0) chkReadWeatherAuto.Checked = false;
        }

        private void numWeatherrecordInterval_ValueChanged(object sender, EventArgs e)
        {
            Setup.WeatherRecordinterval = (int)numWeatherrecordInterval.Value;
        }

        /// <summary>
        /// Turning weather recording off also closes the weather connection through the main form;
        /// turning it on only sets the flag.
        /// </summary>
        private void chkWeather_CheckedChanged_1(object sender, EventArgs e)
        {
            if (chkWeather.Checked) Setup.Weatherrecording = 1;
            else
            {
                Setup.Weatherrecording = 0;
                pmainform.closeWeather();
            }
        }

        /// <summary>
        /// Stores the chosen weather station model and adapts the weather controls to it. The three
        /// checks are not exclusive: each one that matches runs, in order, and the last one wins
        /// for any control they share.
        /// </summary>
        private void cmbWeatherstation_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // The help link and the Bluetooth button are hidden first, so only the first entry
            // (index 0) shows the Bluetooth button again.
            linkLabel1.Visible = false;
            btnWBluetooth.Visible = false;
            if (cmbWeatherstation.SelectedItem.ToString().Length > 0)
            {
                Setup.Weatherstationmodel = (string) cmbWeatherstation.SelectedItem;
            }
            // The first entry uses manual recording and hides the mount and serial port controls.
            if (cmbWeatherstation.SelectedIndex == 0)
            {
                radRecManual.Checked = true;
                radRecAuto.Checked = false;
                grpWeatherrecording.Enabled = true;
                cmbWeatherMount.Visible =false;
                cmbCOMWeather.Visible = false;
                lblSerial.Visible = false;
                label53.Text = Setup.Getrmstring("sec", "sec");
                btnWBluetooth.Visible = true;
            }

            // Any entry whose text contains "WatchDog" uses manual recording and shows the serial
            // port choice.
            if (cmbWeatherstation.SelectedItem.ToString().IndexOf( "WatchDog") > -1)
            {
                radRecManual.Checked = true;
                radRecAuto.Checked = false;
                grpWeatherrecording.Enabled = true;
                cmbWeatherMount.Visible = false;
                cmbCOMWeather.Visible = true;
                lblSerial.Visible = true;
                label53.Text = Setup.Getrmstring("sec", "sec");
            }
            // The third entry (index 2) records automatically and locks the recording group;
            // setting radRecAuto raises radRecAuto_CheckedChanged, which sets
            // Setup.WeatherRecordingAuto to 1.
            if (cmbWeatherstation.SelectedIndex == 2)
            {
                radRecManual.Checked = false;
                radRecAuto.Checked = true;
                grpWeatherrecording.Enabled = false;
                cmbWeatherMount.Visible = false;
                cmbCOMWeather.Visible = true;
                lblSerial.Visible =true;
                lblWeathermount.Visible = false;
                label53.Text = Setup.Getrmstring("sec", "sec");
            }
            if (Setup.LogWeather > 0) error.glog("Station= " + cmbWeatherstation.SelectedItem.ToString(), "Weather.log");

        }

        /// <summary>
        /// Takes the weather port number from the item text the same way as the keyboard port:
        /// "COM3" gives 3, an item without "COM" gives 1.
        /// </summary>
        private void cmbCOMWeather_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            string selcom = cmbCOMWeather.SelectedItem.ToString();
            int y = selcom.IndexOf("COM");
            string text = "1";
            if (y > -1)
                text = selcom.Substring(y + 3);
            text = Setup.onlynumeric(text);
            short porttemp;
            porttemp = Convert.ToInt16(text);
            Setup.Weathercomport = porttemp;
        }

        private void cmbWeatherMount_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            Setup.WeatherStationMountDirection = cmbWeatherMount.SelectedIndex;
        }

        private void radWimperial_CheckedChanged(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Only the metric button's handler writes the unit, so unchecking it (by checking the
        /// imperial button) stores "imperial".
        /// </summary>
        private void radWmetric_CheckedChanged(object sender, EventArgs e)
        {
            if (radWmetric.Checked)
            {
                Setup.Weatherunit = "metric";
            }
            else
            {
                Setup.Weatherunit = "imperial";
            }
        }

        private void chkDisplayTemperature_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDisplayTemperature.Checked) Setup.DisplayTemperature = 1; else Setup.DisplayTemperature = 0;
        }

        private void chkDisplayWind_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDisplayWind.Checked) Setup.DisplayWind = 1; else Setup.DisplayWind = 0;
        }

        /// <summary>
        /// Automatic recording enables the record interval controls and sets WeatherRecordingAuto
        /// to 1; leaving it disables them, sets 0 and checks the manual button so one of the two
        /// stays selected.
        /// </summary>
        private void radRecAuto_CheckedChanged(object sender, EventArgs e)
        {
            if (radRecAuto.Checked)
            {
                numWeatherrecordInterval.Enabled = true;
                lblWeatherInterval.Enabled = true;
                label48.Enabled = true; 
                Setup.WeatherRecordingAuto = 1;
            }
            else
            {
                numWeatherrecordInterval.Enabled = false;
                lblWeatherInterval.Enabled = false;
                label48.Enabled = false;
                Setup.WeatherRecordingAuto = 0;
                radRecManual.Checked = true;
            }
        }
        #region boomsection regulating
        /// <summary>
        /// Each link picture between two neighbouring booms toggles on click: its Tag is read as
        /// the current state, 0 passes 1 to the matching SetbNN and anything else passes 0. A null
        /// Tag converts to 0.
        /// </summary>
        private void pic23_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt16(pic23.Tag) == 0)
            {
                Setb23(1);

            }
            else
            {
                Setb23(0);
            }
        }
        private void pic34_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt16(pic34.Tag) == 0)
            {
                Setb34(1);

            }
            else
            {
                Setb34(0);
            }
        }
        private void pic45_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt16(pic45.Tag) == 0)
            {
                Setb45(1);

            }
            else
            {
                Setb45(0);
            }
        }
        private void pic56_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt16(pic56.Tag) == 0)
            {
                Setb56(1);

            }
            else
            {
                Setb56(0);
            }
        }
        private void pic67_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt16(pic67.Tag) == 0)
            {
                Setb67(1);

            }
            else
            {
                Setb67(0);
            }
        }
        private void pic78_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt16(pic78.Tag) == 0)
            {
                Setb78(1);

            }
            else
            {
                Setb78(0);
            }
        }
        private void pic89_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt16(pic89.Tag) == 0)
            {
                Setb89(1);

            }
            else
            {
                Setb89(0);
            }
        }
        private void pic12_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt16(pic12.Tag) == 0)
            {
                Setb12(1);

            }
            else
            {
                Setb12(0);
            }
        }
        private void pic910_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt16(pic910.Tag) == 0)
            {
                Setb910(1);

            }
            else
            {
                Setb910(0);
            }
        }
        #endregion
        #region dropdownboxes
        /// <summary>
        /// Takes the autosteer port number from the item text like the other port boxes, then
        /// clears autosteer.Err_aPort to 0 for the newly chosen port.
        /// </summary>
        private void cmbAutosteercomport_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selcom = cmbAutosteercomport.SelectedItem.ToString();
            int y = selcom.IndexOf("COM");
            string text = "1";
            if (y > -1)
                text = selcom.Substring(y + 3);
            text = Setup.onlynumeric(text);
            short porttemp;
            porttemp = Convert.ToInt16(text);
            Setup.Autosteercomport = porttemp;
            autosteer.Err_aPort = 0;

        }
        /// <summary>
        /// Selection changes are ignored until the box's Tag reads "Done"; after that the chosen
        /// vehicle text is stored.
        /// </summary>
        private void cmbvehicle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbvehicle.Tag.ToString() == "Done")
            {
                
                Setup.vehicle = cmbvehicle.SelectedItem.ToString();
            }
        }



       
        #endregion

        /// <summary>
        /// Tonnes per hectare stores yield unit 2 and clears the bushel button; leaving it checks
        /// the bushel button and stores 1, keeping the two buttons opposite.
        /// </summary>
        private void radtonneh_CheckedChanged(object sender, EventArgs e)
        {
            if (radtonneh.Checked)
            {
                radbuh.Checked =false;
                Setup.yieldunit = 2;
                
            }
            else
            {
                radbuh.Checked = true;
                Setup.yieldunit = 1;
            }
        }

      }

}
