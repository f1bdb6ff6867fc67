/*
 * Handles events on the setup form's tabs and controls. When tab index 4 is chosen it loads
 * license details from AppLicense and mirrors Setup flags into check boxes, and other check boxes
 * and radio buttons write their state straight back into Setup fields. Picking an entry in
 * lstEquipment sets myequipstruc. radmeterTOequipstruc then fills myequipstruc from the text boxes
 * and, when asked, rewrites the boxes in metric form. radfeet_CheckedChanged drives that
 * conversion and logs any failure through error.log. setfieldfields shows the current field
 * record's area in acres, hectares or decares, depending on Setup.area and Setup.strCulture.
 */
using System;


using System.ComponentModel;




using System.Windows.Forms;




namespace ZALRERIX.GPS

{
    public partial class frmsetup : System.Windows.Forms.Form

    {



        /// <summary>
        /// Runs on every tab change but acts only on tab index 4. It loads the license details,
        /// then mirrors the Setup integer flags into the check boxes, where 1 means checked and any
        /// other value unchecked.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)

        {

            if (tabControl1.SelectedIndex == 4)

            {

                lblhwid.Text = AppLicense.hwid;

                // A checkkey result of 1 is treated as licensed, so the name, key and apply
                // controls are locked and the hint label is emptied. Any other result shows the
                // localized request hint instead.
                if (AppLicense.checkkey(AppLicense.key, false, "") == 1)

                {

                    txtLastname.Enabled = false;

                    txtFirstname.Enabled = false;

                    txtkey.Enabled = false;

                    btnApply.Enabled = false;

                    label26.Text = "";

                }

                else

                {

                    AppLicense.hwid = lblhwid.Text;

                    label26.Text = Setup.Getrmstring("Pleaseemail", "Please e-mail Hardware ID to support@fieldnav.example when requesting a license key!");

                }

                txtFirstname.Text = AppLicense.Firstname;

                txtLastname.Text = AppLicense.Lastname;

                txtkey.Text = AppLicense.key;

                // This test runs after the key text is filled, so for the TRANSFER key the message
                // replaces the key in txtkey. The key box stays editable while both name boxes are
                // locked.
                if (AppLicense.key == "TRANSFER")

                {

                    txtLastname.Enabled = false;

                    txtFirstname.Enabled = false;

                    txtkey.Enabled = true;

                    txtkey.Text = "License transferred!";

                }



                if (Setup.autoboom == 1)

                    chkBoomcontrol.Checked = true;

                else chkBoomcontrol.Checked = false;

                if (Setup.yieldenabled == 1)

                    chkYield.Checked = true;

                else chkYield.Checked = false;

                // chkAutoSteer is made visible when autosteer is 1 but is not hidden in the other
                // branch, so its visibility is otherwise left as it was.
                if (Setup.autosteer == 1)

                {

                    chkAutoSteer.Checked = true;

                    chkAutoSteer.Visible = true;



                }

                else chkAutoSteer.Checked = false;

            }

        }

        private void lblInfo_Click(object sender, System.EventArgs e)

        {

            System.Diagnostics.Process.Start("http:\\www.fieldnav.example");

        }

        private void label12_Click(object sender, System.EventArgs e)

        {

            label13.Enabled = true;

            AppLicense.resetlicensereadval();

        }

        /// <summary>
        /// calcacres is kept as 1 or 0, and the radCt1Ct2Tot and radCt1Tot buttons are usable only
        /// while it is 1.
        /// </summary>
        private void chkAcres_CheckedChanged(object sender, System.EventArgs e)

        {

            if (chkAcres.Checked)

            {

                Setup.calcacres = 1;

                radCt1Ct2Tot.Enabled = true;

                radCt1Tot.Enabled = true;

            }

            else

            {

                Setup.calcacres = 0;

                radCt1Ct2Tot.Enabled = false;

                radCt1Tot.Enabled = false;

            }

        }

        private void label16_Click(object sender, System.EventArgs e)

        {



        }

        /// <summary>
        /// rdAcre and rdHectare each write Setup.area from their own checked state, so whichever
        /// event fires last sets the value. Either way it ends as acre or ha.
        /// </summary>
        private void rdAcre_CheckedChanged(object sender, System.EventArgs e)

        {



            if (rdAcre.Checked)

                Setup.area = "acre";

            else

                Setup.area = "ha";



        }

        private void rdHectare_CheckedChanged(object sender, System.EventArgs e)

        {

            if (rdHectare.Checked)

                Setup.area = "ha";

            else

                Setup.area = "acre";

        }

        private void label3_Click(object sender, System.EventArgs e)

        {

        }

        private void chkRecordslog_CheckedChanged(object sender, System.EventArgs e)

        {

            if (chkRecordslog.Checked)

                Setup.collectfielddata = 1;

            else

                Setup.collectfielddata = 0;

        }

        private void label15_Click(object sender, System.EventArgs e)

        {

        }

        private void label18_Click(object sender, System.EventArgs e)

        {

        }

        private void label22_Click(object sender, System.EventArgs e)

        {

        }

        private void lstEquipment_SelectedIndexChanged(object sender, System.EventArgs e)

        {

            // SelectedIndex is -1 when nothing is picked. The cast expects the selected item to be
            // an equipmentstruc, and setequipmentfields is called only after myequipstruc has been
            // set from it.
            if (lstEquipment.SelectedIndex > -1)

            {



                myequipstruc = (equipmentstruc)lstEquipment.Items[lstEquipment.SelectedIndex];

                setequipmentfields();

            }

        }



        /// <summary>
        /// Reads the equipment text boxes into myequipstruc and Setup.TiltHeight. With showinmeter
        /// true it then writes the values back in metric: feet values are multiplied by 0.3048 and
        /// boom values by 2.54, so a 30 ft width shows as 9.14 and a boom entry of 20 shows as
        /// 50.80. Afterwards the boxes hold metric text, so a second call with true would convert
        /// those numbers again.
        /// </summary>
        private void radmeterTOequipstruc(Boolean showinmeter)

        {

            // When the tilt label already reads the localized cm string, the box holds
            // centimetres, so it is divided by 2.54 to keep TiltHeight in inches; 25.4 cm becomes
            // 10. The comparison only matches if the label text came from Setup.Getrmstring.
            if (lblTiltunit.Text == Setup.Getrmstring("cm", "cm"))

            {

                Setup.TiltHeight = Convert.ToDouble(txtTiltHeight.Text) / 2.54;

            }

            else { Setup.TiltHeight = Convert.ToDouble(txtTiltHeight.Text); }



            float max;

            double tempx;



            if (txtEquipsize.TextLength > 0)

            {

                myequipstruc.equipsize = (float)Convert.ToDouble(txtEquipsize.Text);

                // The Tag holds a stored value behind the box. If the typed number is within 1 of
                // it, the Tag value is used instead, so display text such as 30.13 for a Tag of
                // 30.125 maps back to 30.125.
                if (txtEquipsize.Tag != null)

                {

                    max = (float)Convert.ToDouble(txtEquipsize.Tag);

                    if (Math.Abs(myequipstruc.equipsize - max) < 1.0f)

                    {

                        myequipstruc.equipsize = (float)Convert.ToDouble(txtEquipsize.Tag);

                    }



                }

                // equipsizeinmeter is derived after the Tag check, so it uses the Tag value when
                // one applies; 40 ft gives 12.192.
                myequipstruc.equipsizeinmeter = myequipstruc.equipsize * 0.3048;

                myequipstruc.offsetinline = Convert.ToDouble(txtEquipoffset.Text);

                if (txtEquipoffset.Tag != null)

                {

                    max = (float)Convert.ToDouble(txtEquipoffset.Tag);

                    if (Math.Abs(myequipstruc.offsetinline - max) < 1.0)

                    {

                        myequipstruc.offsetinline = Convert.ToDouble(txtEquipoffset.Tag);

                    }



                }

                myequipstruc.offsetinlineinmeter = myequipstruc.offsetinline * 0.3048;



                myequipstruc.offsetsite = Convert.ToDouble(txtOffsetSite.Text);

                if (txtOffsetSite.Tag != null)

                {

                    max = (float)Convert.ToDouble(txtOffsetSite.Tag);

                    if (Math.Abs(myequipstruc.offsetsite - max) < 1.0)

                    {

                        myequipstruc.offsetsite = Convert.ToDouble(txtOffsetSite.Tag);

                    }



                }



                myequipstruc.calcsize = (float)Convert.ToDouble(txtGEquipSize.Text);

                if (txtGEquipSize.Tag != null)

                {

                    max = (float)Convert.ToDouble(txtGEquipSize.Tag);

                    if (Math.Abs(myequipstruc.calcsize - max) < 1.0f)

                    {

                        myequipstruc.calcsize = (float)Convert.ToDouble(txtGEquipSize.Tag);

                    }

                }



                // When converting, the feet fields are rewritten in metres with two decimals. The
                // offsets are multiplied by 0.3048 inline, which gives the same numbers as their
                // stored metre fields.
                if (showinmeter)

                {

                    txtEquipsize.Text = myequipstruc.equipsizeinmeter.ToString("0.00");

                    tempx = myequipstruc.offsetinline * 0.3048;

                    txtEquipoffset.Text = tempx.ToString("0.00");

                    tempx = myequipstruc.offsetsite * 0.3048;

                    txtOffsetSite.Text = tempx.ToString("0.00");

                    txtEquipsize.Refresh();

                    tempx = myequipstruc.calcsize * 0.3048;

                    txtGEquipSize.Text = tempx.ToString("0.00");

                }



            }

            // The tilt height is shown in cm whenever showinmeter is true, even if the size box
            // was empty. A stored 10 becomes 25.4, and the label is switched so that a later read
            // divides it back.
            if (showinmeter)

            {

                txtTiltHeight.Text = (Setup.TiltHeight * 2.54).ToString("0.0");

                lblTiltunit.Text = Setup.Getrmstring("cm", "cm");

            }

            double tempy;

            // Boom data is read only when numBooms is above zero. All ten boom boxes are processed
            // whatever the count is.
            if (numBooms.Value > 0)

            {

                // Each boom width gets the same within-1 Tag check as the equipment size. For
                // booms 1 to 4 the chosen float is also stored back into the box's Tag.
                if (txtSizeB1.Text.Length > 0)

                {

                    myequipstruc.boom1 = (float)Convert.ToDouble(txtSizeB1.Text);

                    if (txtSizeB1.Tag != null)

                    {

                        max = (float)Convert.ToDouble(txtSizeB1.Tag);

                        if (Math.Abs(myequipstruc.boom1 - max) < 1.0f)

                        {

                            myequipstruc.boom1 = max;

                            txtSizeB1.Tag = myequipstruc.boom1;

                        }



                    }

                }

                if (txtSizeB2.Text.Length > 0)

                {

                    myequipstruc.boom2 = (float)Convert.ToDouble(txtSizeB2.Text);

                    if (txtSizeB2.Tag != null)

                    {

                        max = (float)Convert.ToDouble(txtSizeB2.Tag);

                        if (Math.Abs(myequipstruc.boom2 - max) < 1.0f)

                        {

                            myequipstruc.boom2 = max;

                            txtSizeB2.Tag = myequipstruc.boom2;

                        }

                    }

                }

                if (txtSizeB3.Text.Length > 0)

                {

                    myequipstruc.boom3 = (float)Convert.ToDouble(txtSizeB3.Text);

                    if (txtSizeB3.Tag != null)

                    {

                        max = (float)Convert.ToDouble(txtSizeB3.Tag);

                        if (Math.Abs(myequipstruc.boom3 - max) < 1)

                        {

                            myequipstruc.boom3 = max;

                            txtSizeB3.Tag = max;

                        }

                    }

                }

                if (txtSizeB4.Text.Length > 0)

                {

                    myequipstruc.boom4 = (float)Convert.ToDouble(txtSizeB4.Text);

                    if (txtSizeB4.Tag != null)

                    {

                        max = (float)Convert.ToDouble(txtSizeB4.Tag);

                        if (Math.Abs(myequipstruc.boom4 - max) < 1f)

                        {

                            myequipstruc.boom4 = max;

                            txtSizeB4.Tag = max;

                        }

                    }

                }

                if (txtSizeB5.Text.Length > 0)

                {

                    myequipstruc.boom5 = (float)Convert.ToDouble(txtSizeB5.Text);

                    if (txtSizeB5.Tag != null)

                    {

                        max = (float)Convert.ToDouble(txtSizeB5.Tag);

                        if (Math.Abs(myequipstruc.boom5 - max) < 1.0f)

                        {

                            myequipstruc.boom5 = max;

                        }

                    }

                }

                if (txtSizeB6.Text.Length > 0)

                {

                    myequipstruc.boom6 = (float)Convert.ToDouble(txtSizeB6.Text);

                    if (txtSizeB6.Tag != null)

                    {

                        max = (float)Convert.ToDouble(txtSizeB6.Tag);

                        if (Math.Abs(myequipstruc.boom6 - max) < 1.0f)

                        {

                            myequipstruc.boom6 = max;

                        }

                    }

                }

                if (txtSizeB7.Text.Length > 0)

                {

                    myequipstruc.boom7 = (float)Convert.ToDouble(txtSizeB7.Text);

                    if (txtSizeB7.Tag != null)

                    {

                        max = (float)Convert.ToDouble(txtSizeB7.Tag);

                        if (Math.Abs(myequipstruc.boom7 - max) < 1.0f)

                        {

                            myequipstruc.boom7 = max;

                        }

                    }

                }

                if (txtSizeB8.Text.Length > 0)

                {

                    myequipstruc.boom8 = (float)Convert.ToDouble(txtSizeB8.Text);

                    max = (float)Convert.ToDouble(txtSizeB8.Tag);

                    if (Math.Abs(myequipstruc.boom8 - max) < 1.0f)

                    {

                        myequipstruc.boom8 = max;

                    }

                }

                if (txtSizeB9.Text.Length > 0)

                {

                    myequipstruc.boom9 = (float)Convert.ToDouble(txtSizeB9.Text);

                    max = (float)Convert.ToDouble(txtSizeB9.Tag);

                    if (Math.Abs(myequipstruc.boom9 - max) < 1.0f)

                    {

                        myequipstruc.boom9 = max;

                    }

                }

                if (txtSizeB10.Text.Length > 0)

                {

                    myequipstruc.boom10 = (float)Convert.ToDouble(txtSizeB10.Text);

                    max = (float)Convert.ToDouble(txtSizeB10.Tag);

                    if (Math.Abs(myequipstruc.boom10 - max) < 1.0f)

                    {

                        myequipstruc.boom10 = max;

                    }

                }

                // tempy is reused as scratch for each conversion below. Each boom value is
                // multiplied by 2.54 and shown with two decimals, so 12 becomes 30.48.
                tempy = 0;

                if (showinmeter)

                {

                    tempy = myequipstruc.boom1 * 2.54;

                    txtSizeB1.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.boom2 * 2.54;

                    txtSizeB2.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.boom3 * 2.54;

                    txtSizeB3.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.boom4 * 2.54;

                    txtSizeB4.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.boom5 * 2.54;

                    txtSizeB5.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.boom6 * 2.54;

                    txtSizeB6.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.boom7 * 2.54;

                    txtSizeB7.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.boom8 * 2.54;

                    txtSizeB8.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.boom9 * 2.54;

                    txtSizeB9.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.boom10 * 2.54;

                    txtSizeB10.Text = tempy.ToString("0.00");

                }



                // offB 

                if (txtOffB1.Text.Length > 0)

                {

                    // Boom offsets repeat the same pattern: parse the text, then take the Tag
                    // value when the difference is under 1.
                    myequipstruc.offboom1 = (float)Convert.ToDouble(txtOffB1.Text);

                    if (txtOffB1.Tag != null)

                    {

                        max = (float)Convert.ToDouble(txtOffB1.Tag);

                        if (Math.Abs(myequipstruc.offboom1 - max) < 1.0f)

                        {

                            myequipstruc.offboom1 = (float)Convert.ToDouble(txtOffB1.Tag.ToString());

                        }



                    }

                }

                if (txtOffB2.Text.Length > 0)

                {

                    myequipstruc.offboom2 = (float)Convert.ToDouble(txtOffB2.Text);

                    if (txtOffB2.Tag != null)

                    {

                        max = (float)Convert.ToDouble(txtOffB2.Tag);

                        if (Math.Abs(myequipstruc.offboom2 - max) < 1.0f)

                        {

                            myequipstruc.offboom2 = (float)Convert.ToDouble(txtOffB2.Tag);

                        }

                    }

                }

                if (txtOffB3.Text.Length > 0)

                {

                    myequipstruc.offboom3 = (float)Convert.ToDouble(txtOffB3.Text);

                    if (txtOffB3.Tag != null)

                    {

                        max = (float)Convert.ToDouble(txtOffB3.Tag);

                        if (Math.Abs(myequipstruc.offboom3 - max) < 1.0f)

                        {

                            myequipstruc.offboom3 = (float)Convert.ToDouble(txtOffB3.Tag.ToString());

                        }



                    }

                }

                if (txtOffB4.Text.Length > 0)

                {

                    myequipstruc.offboom4 = (float)Convert.ToDouble(txtOffB4.Text);

                    if (txtOffB4.Tag != null)

                    {

                        max = (float)Convert.ToDouble(txtOffB4.Tag);

                        if (Math.Abs(myequipstruc.offboom4 - max) < 1.0f)

                        {

                            myequipstruc.offboom4 = (float)Convert.ToDouble(txtOffB4.Tag.ToString());

                        }



                    }



                }

                if (txtOffB5.Text.Length > 0)

                {

                    myequipstruc.offboom5 = (float)Convert.ToDouble(txtOffB5.Text);

                    if (txtOffB5.Tag != null)

                    {

                        max = (float)Convert.ToDouble(txtOffB5.Tag);

                        if (Math.Abs(myequipstruc.offboom5 - max) < 1.0f)

                        {

                            myequipstruc.offboom5 = (float)Convert.ToDouble(txtOffB5.Tag.ToString());

                        }



                    }

                }

                if (txtOffB6.Text.Length > 0)

                {

                    myequipstruc.offboom6 = (float)Convert.ToDouble(txtOffB6.Text);

                    if (txtOffB6.Tag != null)

                    {

                        max = (float)Convert.ToDouble(txtOffB6.Tag);

                        if (Math.Abs(myequipstruc.offboom6 - max) < 1.0f)

                        {

                            myequipstruc.offboom6 = (float)Convert.ToDouble(txtOffB6.Tag.ToString());

                        }



                    }



                }

                if (txtOffB7.Text.Length > 0)

                {

                    myequipstruc.offboom7 = (float)Convert.ToDouble(txtOffB7.Text);

                    if (txtOffB7.Tag != null)

                    {

                        max = (float)Convert.ToDouble(txtOffB7.Tag);

                        if (Math.Abs(myequipstruc.offboom7 - max) < 1.0f)

                        {

                            myequipstruc.offboom7 = (float)Convert.ToDouble(txtOffB7.Tag.ToString());

                        }



                    }



                }

                if (txtOffB8.Text.Length > 0)

                {

                    myequipstruc.offboom8 = (float)Convert.ToDouble(txtOffB8.Text);

                    if (txtOffB8.Tag != null)

                    {

                        max = (float)Convert.ToDouble(txtOffB8.Tag);

                        if (Math.Abs(myequipstruc.offboom8 - max) < 1.0f)

                        {

                            myequipstruc.offboom8 = (float)Convert.ToDouble(txtOffB8.Tag.ToString());

                        }



                    }

                }

                if (txtOffB9.Text.Length > 0)

                {

                    myequipstruc.offboom9 = (float)Convert.ToDouble(txtOffB9.Text);

                    if (txtOffB9.Tag != null)

                    {

                        max = (float)Convert.ToDouble(txtOffB9.Tag);

                        if (Math.Abs(myequipstruc.offboom9 - max) < 1.0f)

                        {

                            myequipstruc.offboom9 = (float)Convert.ToDouble(txtOffB9.Tag.ToString());

                        }

                    }

                }

                if (txtOffB10.Text.Length > 0)

                {

                    myequipstruc.offboom10 = (float)Convert.ToDouble(txtOffB10.Text);

                    if (txtOffB10.Tag != null)

                    {

                        max = (float)Convert.ToDouble(txtOffB10.Tag);

                        if (Math.Abs(myequipstruc.offboom10 - max) < 1.0f)

                        {

                            myequipstruc.offboom10 = (float)Convert.ToDouble(txtOffB10.Tag.ToString());

                        }

                    }

                }

                // Offsets are converted with the same 2.54 factor and two-decimal format as the
                // boom widths.
                if (showinmeter)

                {

                    tempy = myequipstruc.offboom1 * 2.54;

                    txtOffB1.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.offboom2 * 2.54;

                    txtOffB2.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.offboom3 * 2.54;

                    txtOffB3.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.offboom4 * 2.54;

                    txtOffB4.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.offboom5 * 2.54;

                    txtOffB5.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.offboom6 * 2.54;

                    txtOffB6.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.offboom7 * 2.54;

                    txtOffB7.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.offboom8 * 2.54;

                    txtOffB8.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.offboom9 * 2.54;

                    txtOffB9.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.offboom10 * 2.54;

                    txtOffB10.Text = tempy.ToString("0.00");

                }



                // Side offsets have no empty-text check and no Tag check, so each of the ten boxes
                // must hold a number. An empty or non-numeric box throws FormatException before
                // any side offset is written back.
                myequipstruc.offsideboom1 = (float)Convert.ToDouble(txtOffSideB1.Text);

                myequipstruc.offsideboom2 = (float)Convert.ToDouble(txtOffSideB2.Text);

                myequipstruc.offsideboom3 = (float)Convert.ToDouble(txtOffSideB3.Text);

                myequipstruc.offsideboom4 = (float)Convert.ToDouble(txtOffSideB4.Text);

                myequipstruc.offsideboom5 = (float)Convert.ToDouble(txtOffSideB5.Text);

                myequipstruc.offsideboom6 = (float)Convert.ToDouble(txtOffSideB6.Text);

                myequipstruc.offsideboom7 = (float)Convert.ToDouble(txtOffSideB7.Text);

                myequipstruc.offsideboom8 = (float)Convert.ToDouble(txtOffSideB8.Text);

                myequipstruc.offsideboom9 = (float)Convert.ToDouble(txtOffSideB9.Text);

                myequipstruc.offsideboom10 = (float)Convert.ToDouble(txtOffSideB10.Text);

                if (showinmeter)

                {

                    tempy = myequipstruc.offsideboom1 * 2.54;

                    txtOffSideB1.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.offsideboom2 * 2.54;

                    txtOffSideB2.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.offsideboom3 * 2.54;

                    txtOffSideB3.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.offsideboom4 * 2.54;

                    txtOffSideB4.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.offsideboom5 * 2.54;

                    txtOffSideB5.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.offsideboom6 * 2.54;

                    txtOffSideB6.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.offsideboom7 * 2.54;

                    txtOffSideB7.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.offsideboom8 * 2.54;

                    txtOffSideB8.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.offsideboom9 * 2.54;

                    txtOffSideB9.Text = tempy.ToString("0.00");

                    tempy = myequipstruc.offsideboom10 * 2.54;

                    txtOffSideB10.Text = tempy.ToString("0.00");

                }

            }

        }

        /// <summary>
        /// Acts only while an equipment item is selected and radmeter is checked; when radfeet
        /// becomes checked, nothing happens here. checkvalues runs first, then unitpref is set to
        /// 1, the entries are converted to metric and the boom group title gets a suffix, e.g. Boom
        /// sizes (cm). Any exception, such as a FormatException from an empty box, is logged with
        /// its stack trace and is not rethrown.
        /// </summary>
        private void radfeet_CheckedChanged(object sender, System.EventArgs e)

        {

            try

            {

                if (lstEquipment.SelectedIndex > -1)

                {

                    checkvalues();

                    if (radmeter.Checked)

                    {

                        Setup.unitpref = 1;

                        radmeterTOequipstruc(true);

                        grpBoomsizes.Text = Setup.Getrmstring("Boom", "Boom sizes") + " (" + Setup.Getrmstring("cm", "cm") + ")";



                    }

                }

            }

            catch (Exception ex)

            {

                error.log(ex.ToString() + "\n" + ex.StackTrace);

            }

        }

        /// <summary>
        /// Toggles only the three field text boxes; the ownership combo is not touched.
        /// </summary>
        private void fieldenabled(bool set)

        {

            txtFieldAcres.Enabled = set;

            txtFieldname.Enabled = set;

            txtFieldlegal.Enabled = set;



        }

        /// <summary>
        /// Clears the name, offset and operation boxes whether set is true or false. It then
        /// enables or disables the equipment controls, including both unit radio buttons.
        /// </summary>
        private void equipenabled(bool set)

        {

            txtEquipname.Text = "";

            txtEquipoffset.Text = "";

            txtOperation.Text = "";

            grpBox.Enabled = set;

            txtEquipname.Enabled = set;

            txtEquipoffset.Enabled = set;

            txtEquipsize.Enabled = set;

            txtGEquipSize.Enabled = set;

            radfeet.Enabled = set;

            radmeter.Enabled = set;

            txtOffsetSite.Enabled = set;

            txtOperation.Enabled = set;

        }

        /// <summary>
        /// Fills the field controls from myfieldstruc when a field is selected and disables them
        /// otherwise. It reads myfieldstruc without setting it, so that record must already match
        /// the selection.
        /// </summary>
        private void setfieldfields()

        {

            if (lstFields.SelectedIndex > -1)

            {

                fieldenabled(true);

                txtFieldname.Text = myfieldstruc.name;

                txtFieldlegal.Text = myfieldstruc.legal;

                // The ownership index is applied only when the combo has more items than the
                // value, so an out-of-range ownership keeps the previous selection.
                if (cmbFieldOwnership.Items.Count > myfieldstruc.ownership)

                {

                    cmbFieldOwnership.SelectedIndex = (int)myfieldstruc.ownership;

                }

                double asr;

                // area is held in acres and shown as is, except under the nb-NO culture, where it
                // is shown in decares. Dividing by 0.24710538 turns 24.7 ac into about 100.0 daa.
                if (Setup.area == "acre")

                {



                    if (Setup.strCulture == "nb-NO")

                    {

                        lblFieldarea.Text = "daa";

                        asr = myfieldstruc.area / 0.24710538;

                        txtFieldAcres.Text = asr.ToString("0.0");

                    }

                    else

                    {

                        lblFieldarea.Text = Setup.Getrmstring("ac", "ac");

                        txtFieldAcres.Text = myfieldstruc.area.ToString("0.0");

                    }



                }

                else

                {

                    // Hectares divide the acre figure by 2.4710538, so 24.7 ac shows as 10.0 ha
                    // with one decimal.
                    lblFieldarea.Text = Setup.Getrmstring("ha", "ha");

                    asr = myfieldstruc.area / 2.4710538;

                    txtFieldAcres.Text = asr.ToString("0.0");



                }

            }

            else fieldenabled(false);

        }



    }

}
