/*
 * A fixed-size dialog that edits three preset rates and picks which one is active, reading and
 * writing the shared equipment values directly. The constructor saves the current active index and
 * localizes the captions. Load fills the boxes with one-decimal text and checks either the
 * automatic or manual button, plus the matching preset button. Checking a preset button writes its
 * index to equipment.desiredRateActive at once, which is why Cancel restores the saved index. OK
 * parses the boxes and sets index 0 when automatic is chosen. Closing by any path asks the main
 * form to redisplay the rate.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ZALRERIX.GPS
{
    public class frmRate : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Active rate index captured when the dialog is built; Cancel writes it back because the
        /// preset buttons change the shared value immediately.
        /// </summary>
        int orate = 0;

        /// <summary>
        /// Main form that is told to refresh its rate display when this dialog closes.
        /// </summary>
        frmmain pmainform;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RadioButton radAuto;
        private System.Windows.Forms.RadioButton radmanual;
        private System.Windows.Forms.TextBox txtRate1;
        private System.Windows.Forms.Label lblRate1;
        private System.Windows.Forms.TextBox txtRate2;
        private System.Windows.Forms.Label lblRate2;
        private System.Windows.Forms.TextBox txtRate3;
        private System.Windows.Forms.Label lblRate3;
        private GroupBox grpRate;
        private Panel panel1;
        private RadioButton radR3;
        private RadioButton radR2;
        private RadioButton radR1;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.radAuto = new System.Windows.Forms.RadioButton();
            this.radmanual = new System.Windows.Forms.RadioButton();
            this.txtRate1 = new System.Windows.Forms.TextBox();
            this.lblRate1 = new System.Windows.Forms.Label();
            this.txtRate2 = new System.Windows.Forms.TextBox();
            this.lblRate2 = new System.Windows.Forms.Label();
            this.txtRate3 = new System.Windows.Forms.TextBox();
            this.lblRate3 = new System.Windows.Forms.Label();
            this.grpRate = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radR1 = new System.Windows.Forms.RadioButton();
            this.radR2 = new System.Windows.Forms.RadioButton();
            this.radR3 = new System.Windows.Forms.RadioButton();
            this.grpRate.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(218, 191);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(122, 34);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "Ok";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(83, 191);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(122, 34);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // radAuto
            // 
            this.radAuto.AutoSize = true;
            this.radAuto.Checked = true;
            this.radAuto.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radAuto.Location = new System.Drawing.Point(32, 19);
            this.radAuto.Name = "radAuto";
            this.radAuto.Size = new System.Drawing.Size(97, 24);
            this.radAuto.TabIndex = 0;
            this.radAuto.TabStop = true;
            this.radAuto.Text = "automatic";
            this.radAuto.UseVisualStyleBackColor = true;
            // 
            // radmanual
            // 
            this.radmanual.AutoSize = true;
            this.radmanual.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radmanual.Location = new System.Drawing.Point(187, 19);
            this.radmanual.Name = "radmanual";
            this.radmanual.Size = new System.Drawing.Size(79, 24);
            this.radmanual.TabIndex = 1;
            this.radmanual.TabStop = true;
            this.radmanual.Text = "manual";
            this.radmanual.UseVisualStyleBackColor = true;
            this.radmanual.CheckedChanged += new System.EventHandler(this.radmanual_CheckedChanged);
            // 
            // txtRate1
            // 
            this.txtRate1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRate1.Location = new System.Drawing.Point(129, 51);
            this.txtRate1.Name = "txtRate1";
            this.txtRate1.Size = new System.Drawing.Size(121, 29);
            this.txtRate1.TabIndex = 2;
            this.txtRate1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRate1_KeyPress);
            // 
            // lblRate1
            // 
            this.lblRate1.AutoSize = true;
            this.lblRate1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRate1.Location = new System.Drawing.Point(23, 57);
            this.lblRate1.Name = "lblRate1";
            this.lblRate1.Size = new System.Drawing.Size(61, 20);
            this.lblRate1.TabIndex = 3;
            this.lblRate1.Text = "Rate 1:";
            // 
            // txtRate2
            // 
            this.txtRate2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRate2.Location = new System.Drawing.Point(129, 86);
            this.txtRate2.Name = "txtRate2";
            this.txtRate2.Size = new System.Drawing.Size(121, 29);
            this.txtRate2.TabIndex = 4;
            this.txtRate2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRate1_KeyPress);
            // 
            // lblRate2
            // 
            this.lblRate2.AutoSize = true;
            this.lblRate2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRate2.Location = new System.Drawing.Point(23, 92);
            this.lblRate2.Name = "lblRate2";
            this.lblRate2.Size = new System.Drawing.Size(61, 20);
            this.lblRate2.TabIndex = 5;
            this.lblRate2.Text = "Rate 2:";
            // 
            // txtRate3
            // 
            this.txtRate3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRate3.Location = new System.Drawing.Point(129, 121);
            this.txtRate3.Name = "txtRate3";
            this.txtRate3.Size = new System.Drawing.Size(121, 29);
            this.txtRate3.TabIndex = 6;
            this.txtRate3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRate1_KeyPress);
            // 
            // lblRate3
            // 
            this.lblRate3.AutoSize = true;
            this.lblRate3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRate3.Location = new System.Drawing.Point(23, 127);
            this.lblRate3.Name = "lblRate3";
            this.lblRate3.Size = new System.Drawing.Size(61, 20);
            this.lblRate3.TabIndex = 7;
            this.lblRate3.Text = "Rate 3:";
            // 
            // grpRate
            // 
            this.grpRate.Controls.Add(this.panel1);
            this.grpRate.Controls.Add(this.lblRate3);
            this.grpRate.Controls.Add(this.txtRate3);
            this.grpRate.Controls.Add(this.lblRate2);
            this.grpRate.Controls.Add(this.txtRate2);
            this.grpRate.Controls.Add(this.lblRate1);
            this.grpRate.Controls.Add(this.txtRate1);
            this.grpRate.Controls.Add(this.radmanual);
            this.grpRate.Controls.Add(this.radAuto);
            this.grpRate.Location = new System.Drawing.Point(12, 12);
            this.grpRate.Name = "grpRate";
            this.grpRate.Size = new System.Drawing.Size(328, 173);
            this.grpRate.TabIndex = 3;
            this.grpRate.TabStop = false;
            this.grpRate.Text = "Current rate";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radR3);
            this.panel1.Controls.Add(this.radR2);
            this.panel1.Controls.Add(this.radR1);
            this.panel1.Location = new System.Drawing.Point(265, 42);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(57, 119);
            this.panel1.TabIndex = 8;
            // 
            // radR1
            // 
            this.radR1.AutoSize = true;
            this.radR1.Location = new System.Drawing.Point(18, 20);
            this.radR1.Name = "radR1";
            this.radR1.Size = new System.Drawing.Size(14, 13);
            this.radR1.TabIndex = 0;
            this.radR1.TabStop = true;
            this.radR1.UseVisualStyleBackColor = true;
            this.radR1.CheckedChanged += new System.EventHandler(this.radR1_CheckedChanged_1);
            // 
            // radR2
            // 
            this.radR2.AutoSize = true;
            this.radR2.Location = new System.Drawing.Point(18, 55);
            this.radR2.Name = "radR2";
            this.radR2.Size = new System.Drawing.Size(14, 13);
            this.radR2.TabIndex = 1;
            this.radR2.TabStop = true;
            this.radR2.UseVisualStyleBackColor = true;
            this.radR2.CheckedChanged += new System.EventHandler(this.radR2_CheckedChanged_1);
            // 
            // radR3
            // 
            this.radR3.AutoSize = true;
            this.radR3.Location = new System.Drawing.Point(18, 90);
            this.radR3.Name = "radR3";
            this.radR3.Size = new System.Drawing.Size(14, 13);
            this.radR3.TabIndex = 2;
            this.radR3.TabStop = true;
            this.radR3.UseVisualStyleBackColor = true;
            this.radR3.CheckedChanged += new System.EventHandler(this.radR3_CheckedChanged_1);
            // 
            // frmRate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(353, 238);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpRate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRate";
            this.Text = "Rate";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRate_FormClosing);
            this.Load += new System.EventHandler(this.frmRate_Load);
            this.grpRate.ResumeLayout(false);
            this.grpRate.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        
        #region Constructor
        public frmRate(frmmain fmain, int xtop, int xleft)
        {
            // Taken before any handler below can change equipment.desiredRateActive.
            orate = equipment.desiredRateActive;
            pmainform = fmain;
            InitializeComponent();

            this.Top = xtop;
            this.Left = xleft;
            UpdateUI();
        }
        #endregion

        #region Events
        /// <summary>
        /// Shared by all three rate boxes. It lets through digits, control keys such as Backspace,
        /// and both '.' and ',' so either decimal mark can be typed; other keys are swallowed. Text
        /// like "1.2.3" still gets through and is caught when OK parses it.
        /// </summary>
        private void txtRate1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != ',')
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// radAuto and radmanual share grpRate, so checking either unchecks the other and this
        /// handler runs both ways, tying the boxes' Enabled state to manual mode.
        /// </summary>
        private void radmanual_CheckedChanged(object sender, EventArgs e)
        {
            if (radmanual.Checked)
            {
                txtRate1.Enabled = true;
                txtRate2.Enabled = true;
                txtRate3.Enabled = true;
            }
            else
            {
                txtRate1.Enabled = false;
                txtRate2.Enabled = false;
                txtRate3.Enabled = false;
            }
        }
        #endregion

        #region Private
        private void frmRate_Load(object sender, EventArgs e)
        {
            // The "0.0" format keeps one decimal, so 12.345 shows as 12.3; OK accepts either
            // decimal mark when reading it back.
            txtRate1.Text = equipment.desiredRate1.ToString("0.0");
            txtRate2.Text = equipment.desiredRate2.ToString("0.0");
            txtRate3.Text = equipment.desiredRate3.ToString("0.0");
            // All three are cleared first. Checking one below fires its handler, which stores the
            // same index again and unchecks the other two.
            radR1.Checked = false;
            radR2.Checked = false;
            radR3.Checked = false; 
            // Index 0 means automatic and 1 to 3 pick a preset. Any other value checks manual with
            // no preset selected.
            if (equipment.desiredRateActive == 0)
            {
                radAuto.Checked = true;
                radmanual.Checked = false;
            }
            else
            {
                radAuto.Checked = false;
                radmanual.Checked = true;
                if (equipment.desiredRateActive == 1) radR1.Checked = true;
                if (equipment.desiredRateActive == 2) radR2.Checked = true;
                if (equipment.desiredRateActive == 3) radR3.Checked = true;
            }

        }

        /// <summary>
        /// Replaces the designer captions with text from Setup.Getrmstring. Each rate label gets
        /// its number appended, so the "Rate" text plus " 2" labels the second box.
        /// </summary>
        private void UpdateUI()
        {
            lblRate1.Text = Setup.Getrmstring("Rate", "Rate") + " 1";
            lblRate2.Text = Setup.Getrmstring("Rate", "Rate") + " 2";
            lblRate3.Text = Setup.Getrmstring("Rate", "Rate") + " 3";
            radAuto.Text = Setup.Getrmstring("Automatic", "Automatic");
            radmanual.Text = Setup.Getrmstring("Manual", "Manual");
            grpRate.Text = Setup.Getrmstring("Rate", "Rate");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty box keeps the previous rate. A comma is read as the decimal separator,
            // as the boxes allow either; a rate that does not parse keeps the dialog open.
            try
            {
                if (txtRate1.Text.Length > 0)
                {
                    // For example, "7,5" becomes "7.5" and stores 7.5. Boxes are parsed in order,
                    // so if the second box fails, the first box's new value is already stored.
                    equipment.desiredRate1 = Convert.ToDouble(txtRate1.Text.Replace(',', '.'), CultureInfo.InvariantCulture);
                }
                if (txtRate2.Text.Length > 0)
                {
                    equipment.desiredRate2 = Convert.ToDouble(txtRate2.Text.Replace(',', '.'), CultureInfo.InvariantCulture);
                }
                if (txtRate3.Text.Length > 0)
                {
                    equipment.desiredRate3 = Convert.ToDouble(txtRate3.Text.Replace(',', '.'), CultureInfo.InvariantCulture);
                }
            }
            catch (FormatException)
            {
                // Returning skips both the automatic reset and Close. The dialog stays open, with
                // the active index as the preset buttons left it.
                return;
            }
            // Manual mode needs no write here because the preset handlers already stored 1, 2 or
            // 3. If manual is chosen with no preset checked, the previous index stays.
            if (radAuto.Checked)
                equipment.desiredRateActive = 0;

            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Undoes any index change made by the preset buttons. The rate values need no undo
            // because only OK stores them.
            equipment.desiredRateActive = orate;
            Close();
        }
        #endregion

        /// <summary>
        /// Each preset handler acts only when its button becomes checked, since unchecking also
        /// raises CheckedChanged. The three buttons share panel1, so they already exclude each
        /// other; the explicit unchecks repeat that.
        /// </summary>
        private void radR1_CheckedChanged_1(object sender, EventArgs e)
        {
            if (radR1.Checked)
            {
                equipment.desiredRateActive = 1;
                radR2.Checked = false;
                radR3.Checked = false;
            }
        }

        private void radR2_CheckedChanged_1(object sender, EventArgs e)
        {
            if (radR2.Checked)
            {
                equipment.desiredRateActive = 2;
                radR1.Checked = false;
                radR3.Checked = false;
            }
        }

        private void radR3_CheckedChanged_1(object sender, EventArgs e)
        {
            if (radR3.Checked)
            {
                equipment.desiredRateActive = 3;
                radR2.Checked = false;
                radR1.Checked = false; 
            }
        }

        private void frmRate_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs for OK, Cancel and the window's close box alike, so the main display shows the
            // equipment values as they stand at close.
            pmainform.DisplayRate();
        }
    }
}
