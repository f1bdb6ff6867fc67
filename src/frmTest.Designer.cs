namespace ZALRERIX.GPS
{
    partial class frmTest
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TextBox txtRaven;
        private System.Windows.Forms.TextBox txtKey;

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
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.txtRaven = new System.Windows.Forms.TextBox();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // txtRaven
            // 
            this.txtRaven.Location = new System.Drawing.Point(138, 12);
            this.txtRaven.Multiline = true;
            this.txtRaven.Name = "txtRaven";
            this.txtRaven.ReadOnly = true;
            this.txtRaven.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRaven.Size = new System.Drawing.Size(51, 51);
            this.txtRaven.TabIndex = 0;
            this.txtRaven.Visible = false;
            // 
            // txtKey
            // 
            this.txtKey.Location = new System.Drawing.Point(19, 84);
            this.txtKey.Multiline = true;
            this.txtKey.Name = "txtKey";
            this.txtKey.ReadOnly = true;
            this.txtKey.Size = new System.Drawing.Size(169, 43);
            this.txtKey.TabIndex = 1;
            this.txtKey.Visible = false;
            // 
            // frmTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(210, 359);
            this.Controls.Add(this.txtKey);
            this.Controls.Add(this.txtRaven);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTest";
            this.ShowIcon = false;
            this.Text = "frmTest";
            this.Load += new System.EventHandler(this.frmTest_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmTest_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTest_FormClosing);
            this.Resize += new System.EventHandler(this.frmTest_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
