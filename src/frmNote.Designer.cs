namespace ZALRERIX.GPS
    {
    partial class frmNote
        {
#region Windows Form Designer generated code


        protected override void Dispose (bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose ();
                }
            base.Dispose (disposing);
            }

        private void InitializeComponent ()
            {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (frmNote));
            this.lblNote = new System.Windows.Forms.Label ();
            this.txtNote = new System.Windows.Forms.TextBox ();
            this.btnOK = new System.Windows.Forms.Button ();
            this.btnCancel = new System.Windows.Forms.Button ();
            this.chkNoImage = new System.Windows.Forms.CheckBox ();
            this.chkImage1 = new System.Windows.Forms.CheckBox ();
            this.chkImage2 = new System.Windows.Forms.CheckBox ();
            this.SuspendLayout ();
            // 
            // lblNote
            // 
            this.lblNote.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblNote.Location = new System.Drawing.Point(12, 15);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(61, 31);
            this.lblNote.TabIndex = 0;
            this.lblNote.Text = "Note:";
            // 
            // txtNote
            // 
            this.txtNote.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.txtNote.Location = new System.Drawing.Point(79, 12);
            this.txtNote.Multiline = true;
            this.txtNote.Name = "txtNote";
            this.txtNote.Size = new System.Drawing.Size(462, 89);
            this.txtNote.TabIndex = 1;
            this.txtNote.KeyDown += new System.Windows.Forms.KeyEventHandler (this.txtNote_KeyDown);
            this.txtNote.KeyPress += new System.Windows.Forms.KeyPressEventHandler (this.txtNote_KeyPress);
            // 
            // btnOK
            // 
            this.btnOK.AutoSize = true;
            this.btnOK.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.btnOK.Location = new System.Drawing.Point(451, 136);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 38);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler (this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoSize = true;
            this.btnCancel.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.btnCancel.Location = new System.Drawing.Point(350, 136);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 38);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler (this.btnCancel_Click);
            // 
            // chkNoImage
            // 
            this.chkNoImage.AutoSize = true;
            this.chkNoImage.Checked = true;
            this.chkNoImage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNoImage.Font = new System.Drawing.Font ("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.chkNoImage.Location = new System.Drawing.Point(15, 132);
            this.chkNoImage.Name = "chkNoImage";
            this.chkNoImage.Size = new System.Drawing.Size(76, 28);
            this.chkNoImage.TabIndex = 5;
            this.chkNoImage.Text = "None";
            this.chkNoImage.UseVisualStyleBackColor = true;
            this.chkNoImage.CheckedChanged += new System.EventHandler (this.chkNoImage_CheckedChanged);
            // 
            // chkImage1
            // 
            this.chkImage1.AutoSize = true;
            this.chkImage1.Font = new System.Drawing.Font ("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.chkImage1.Image = ((System.Drawing.Image) (resources.GetObject ("chkImage1.Image")));
            this.chkImage1.Location = new System.Drawing.Point(107, 107);
            this.chkImage1.Name = "chkImage1";
            this.chkImage1.Size = new System.Drawing.Size(69, 79);
            this.chkImage1.TabIndex = 6;
            this.chkImage1.Text = "1";
            this.chkImage1.UseVisualStyleBackColor = true;
            this.chkImage1.CheckedChanged += new System.EventHandler (this.chkImage1_CheckedChanged);
            this.chkImage1.MouseClick += new System.Windows.Forms.MouseEventHandler (this.chkImage1_MouseClick);
            // 
            // chkImage2
            // 
            this.chkImage2.AutoSize = true;
            this.chkImage2.Font = new System.Drawing.Font ("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.chkImage2.Image = ((System.Drawing.Image) (resources.GetObject ("chkImage2.Image")));
            this.chkImage2.Location = new System.Drawing.Point(222, 107);
            this.chkImage2.Name = "chkImage2";
            this.chkImage2.Size = new System.Drawing.Size(69, 80);
            this.chkImage2.TabIndex = 7;
            this.chkImage2.Text = "2";
            this.chkImage2.UseVisualStyleBackColor = true;
            this.chkImage2.CheckedChanged += new System.EventHandler (this.chkImage2_CheckedChanged);
            // 
            // frmNote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(553, 186);
            this.Controls.Add(this.chkImage2);
            this.Controls.Add(this.chkImage1);
            this.Controls.Add(this.chkNoImage);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtNote);
            this.Controls.Add(this.lblNote);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNote";
            this.Text = "frmNote";
            this.Load += new System.EventHandler (this.frmNote_Load);
            this.ResumeLayout (false);
            this.PerformLayout ();
            }

#endregion

        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkNoImage;
        private System.Windows.Forms.CheckBox chkImage1;
        private System.Windows.Forms.CheckBox chkImage2;
        System.ComponentModel.IContainer components = null;
        }
    }
