namespace ZALRERIX.GPS
{
    partial class frmExportShape
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpType = new System.Windows.Forms.GroupBox();
            this.radPoint = new System.Windows.Forms.RadioButton();
            this.radPolyline = new System.Windows.Forms.RadioButton();
            this.radPolygon = new System.Windows.Forms.RadioButton();
            this.radPolygonBoundary = new System.Windows.Forms.RadioButton();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.grpInterval = new System.Windows.Forms.GroupBox();
            this.lblmeter = new System.Windows.Forms.Label();
            this.lblsec = new System.Windows.Forms.Label();
            this.txtIntTime = new System.Windows.Forms.TextBox();
            this.txtIntmeter = new System.Windows.Forms.TextBox();
            this.radIntm = new System.Windows.Forms.RadioButton();
            this.radInt5s = new System.Windows.Forms.RadioButton();
            this.radIntAll = new System.Windows.Forms.RadioButton();
            this.grpType.SuspendLayout();
            this.grpInterval.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpType
            // 
            this.grpType.Controls.Add(this.radPoint);
            this.grpType.Controls.Add(this.radPolyline);
            this.grpType.Controls.Add(this.radPolygon);
            this.grpType.Controls.Add(this.radPolygonBoundary);
            this.grpType.Location = new System.Drawing.Point(12, 12);
            this.grpType.Name = "grpType";
            this.grpType.Size = new System.Drawing.Size(209, 110);
            this.grpType.TabIndex = 0;
            this.grpType.TabStop = false;
            this.grpType.Text = "Type";
            // 
            // radPoint
            // 
            this.radPoint.AutoSize = true;
            this.radPoint.Location = new System.Drawing.Point(16, 88);
            this.radPoint.Name = "radPoint";
            this.radPoint.Size = new System.Drawing.Size(49, 17);
            this.radPoint.TabIndex = 3;
            this.radPoint.TabStop = true;
            this.radPoint.Text = "Point";
            this.radPoint.UseVisualStyleBackColor = true;
            this.radPoint.CheckedChanged += new System.EventHandler(this.radPoint_CheckedChanged);
            // 
            // radPolyline
            // 
            this.radPolyline.AutoSize = true;
            this.radPolyline.Location = new System.Drawing.Point(16, 65);
            this.radPolyline.Name = "radPolyline";
            this.radPolyline.Size = new System.Drawing.Size(61, 17);
            this.radPolyline.TabIndex = 2;
            this.radPolyline.TabStop = true;
            this.radPolyline.Text = "Polyline";
            this.radPolyline.UseVisualStyleBackColor = true;
            // 
            // radPolygon
            // 
            this.radPolygon.AutoSize = true;
            this.radPolygon.Location = new System.Drawing.Point(16, 42);
            this.radPolygon.Name = "radPolygon";
            this.radPolygon.Size = new System.Drawing.Size(63, 17);
            this.radPolygon.TabIndex = 1;
            this.radPolygon.TabStop = true;
            this.radPolygon.Text = "Polygon";
            this.radPolygon.UseVisualStyleBackColor = true;
            // 
            // radPolygonBoundary
            // 
            this.radPolygonBoundary.AutoSize = true;
            this.radPolygonBoundary.Location = new System.Drawing.Point(16, 19);
            this.radPolygonBoundary.Name = "radPolygonBoundary";
            this.radPolygonBoundary.Size = new System.Drawing.Size(117, 17);
            this.radPolygonBoundary.TabIndex = 0;
            this.radPolygonBoundary.TabStop = true;
            this.radPolygonBoundary.Text = "Polygon (Boundary)";
            this.radPolygonBoundary.UseVisualStyleBackColor = true;
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(138, 244);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(83, 32);
            this.btnExport.TabIndex = 1;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(53, 244);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(79, 32);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grpInterval
            // 
            this.grpInterval.Controls.Add(this.lblmeter);
            this.grpInterval.Controls.Add(this.lblsec);
            this.grpInterval.Controls.Add(this.txtIntTime);
            this.grpInterval.Controls.Add(this.txtIntmeter);
            this.grpInterval.Controls.Add(this.radIntm);
            this.grpInterval.Controls.Add(this.radInt5s);
            this.grpInterval.Controls.Add(this.radIntAll);
            this.grpInterval.Location = new System.Drawing.Point(13, 128);
            this.grpInterval.Name = "grpInterval";
            this.grpInterval.Size = new System.Drawing.Size(207, 105);
            this.grpInterval.TabIndex = 3;
            this.grpInterval.TabStop = false;
            this.grpInterval.Text = "Interval";
            // 
            // lblmeter
            // 
            this.lblmeter.AutoSize = true;
            this.lblmeter.Location = new System.Drawing.Point(138, 67);
            this.lblmeter.Name = "lblmeter";
            this.lblmeter.Size = new System.Drawing.Size(15, 13);
            this.lblmeter.TabIndex = 6;
            this.lblmeter.Text = "m";
            // 
            // lblsec
            // 
            this.lblsec.AutoSize = true;
            this.lblsec.Location = new System.Drawing.Point(138, 44);
            this.lblsec.Name = "lblsec";
            this.lblsec.Size = new System.Drawing.Size(24, 13);
            this.lblsec.TabIndex = 5;
            this.lblsec.Text = "sec";
            // 
            // txtIntTime
            // 
            this.txtIntTime.Location = new System.Drawing.Point(83, 41);
            this.txtIntTime.Name = "txtIntTime";
            this.txtIntTime.Size = new System.Drawing.Size(49, 20);
            this.txtIntTime.TabIndex = 4;
            this.txtIntTime.Text = "1";
            this.txtIntTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtIntmeter
            // 
            this.txtIntmeter.Location = new System.Drawing.Point(83, 64);
            this.txtIntmeter.Name = "txtIntmeter";
            this.txtIntmeter.Size = new System.Drawing.Size(49, 20);
            this.txtIntmeter.TabIndex = 3;
            this.txtIntmeter.Text = "1";
            this.txtIntmeter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // radIntm
            // 
            this.radIntm.AutoSize = true;
            this.radIntm.Location = new System.Drawing.Point(13, 65);
            this.radIntm.Name = "radIntm";
            this.radIntm.Size = new System.Drawing.Size(52, 17);
            this.radIntm.TabIndex = 2;
            this.radIntm.TabStop = true;
            this.radIntm.Text = "Meter";
            this.radIntm.UseVisualStyleBackColor = true;
            this.radIntm.CheckedChanged += new System.EventHandler(this.radIntm_CheckedChanged);
            // 
            // radInt5s
            // 
            this.radInt5s.AutoSize = true;
            this.radInt5s.Location = new System.Drawing.Point(13, 42);
            this.radInt5s.Name = "radInt5s";
            this.radInt5s.Size = new System.Drawing.Size(48, 17);
            this.radInt5s.TabIndex = 1;
            this.radInt5s.TabStop = true;
            this.radInt5s.Text = "Time";
            this.radInt5s.UseVisualStyleBackColor = true;
            this.radInt5s.CheckedChanged += new System.EventHandler(this.radInt5s_CheckedChanged);
            // 
            // radIntAll
            // 
            this.radIntAll.AutoSize = true;
            this.radIntAll.Location = new System.Drawing.Point(13, 19);
            this.radIntAll.Name = "radIntAll";
            this.radIntAll.Size = new System.Drawing.Size(36, 17);
            this.radIntAll.TabIndex = 0;
            this.radIntAll.TabStop = true;
            this.radIntAll.Text = "All";
            this.radIntAll.UseVisualStyleBackColor = true;
            this.radIntAll.CheckedChanged += new System.EventHandler(this.radIntAll_CheckedChanged);
            // 
            // frmExportShape
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(233, 292);
            this.Controls.Add(this.grpInterval);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.grpType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExportShape";
            this.Text = "frmExportShape";
            this.Load += new System.EventHandler(this.frmExportShape_Load);
            this.grpType.ResumeLayout(false);
            this.grpType.PerformLayout();
            this.grpInterval.ResumeLayout(false);
            this.grpInterval.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpType;
        private System.Windows.Forms.RadioButton radPoint;
        private System.Windows.Forms.RadioButton radPolyline;
        private System.Windows.Forms.RadioButton radPolygon;
        private System.Windows.Forms.RadioButton radPolygonBoundary;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.GroupBox grpInterval;
        private System.Windows.Forms.RadioButton radIntm;
        private System.Windows.Forms.RadioButton radInt5s;
        private System.Windows.Forms.RadioButton radIntAll;
        private System.Windows.Forms.Label lblmeter;
        private System.Windows.Forms.Label lblsec;
        private System.Windows.Forms.TextBox txtIntTime;
        private System.Windows.Forms.TextBox txtIntmeter;
        
        
    }
}
