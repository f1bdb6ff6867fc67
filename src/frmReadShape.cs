/*
 * A dialog that imports one or more shapefiles into the main form's shape data. The constructor
 * receives the file paths and the main form. Load restores the last line color and coordinate
 * system from Setup and localizes the labels. The user then picks a coordinate system, units, line
 * colour and fill. Import validates the zone, builds one shapelayer settings object and passes it
 * with each file to shape.readshapefileEASYGIS, then calls the main form's LoadShapes. Setup's
 * LineColorName, LastShapeType and LastShapefile carry choices between uses of the dialog.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;


using EGIS.ShapeFileLib;

namespace ZALRERIX.GPS
{
    /// <summary>
    /// Summary description for frmReadShape.
    /// </summary>
    public class frmReadShape : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFilename;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radUTM;
        private System.Windows.Forms.RadioButton radWGS84;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtZone;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtHemi;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.CheckBox chkClearShape;
        private System.Windows.Forms.RadioButton radmeter;
        private System.Windows.Forms.RadioButton radfeet;
        private System.Windows.Forms.GroupBox groupBox2;
        private Azuria.Controls.ColorPicker.ColorPicker colorPicker1;
        private System.Windows.Forms.Label lblColor;
        private Label label4;
        private Label label5;
        private CheckBox chkPrescription;
        private ComboBox cmbFieldnames;
        private GroupBox groupBox3;
        private Label lblRatefield;
        private GroupBox grpFill;
        private CheckBox chkFillColor;
        private Azuria.Controls.ColorPicker.ColorPicker colorPicker2;
        private NumericUpDown numFillContrast;
        private Label label6;
        private Label label7;
        /// <summary>
        /// Main form whose LoadShapes is called once, after every file has been read.
        /// </summary>
        private frmmain pmainform;
        /// <summary>
        /// Working copy of the caller's list. Import reads every entry, and Browse overwrites entry
        /// 0.
        /// </summary>
        private System.Collections.ArrayList allfiles;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// With one file, the box shows the full path and Tag keeps it for the Browse dialog. With
        /// several files, Browse is disabled and the box shows the bare names joined with ", ", so
        /// "a.shp" and "b.shp" give "a, b, ".
        /// </summary>
        public frmReadShape(frmmain mainform,System.Collections.ArrayList filenames)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // InitializeComponent sets both pickers' Items to null, so the colour lists must be
            // assigned after it runs.
            colorPicker1.Items = new Azuria.Controls.ColorPicker.KnownColorCollection(Azuria.Controls.ColorPicker.KnownColorFilter.FilterGeneral);
            colorPicker1.SelectedText = "Black";
            // This handler writes each non-empty selection back to Setup.LineColorName.
            colorPicker1.SelectedIndexChanged+=new EventHandler(OnSelectColor1);
            colorPicker2.Items = new Azuria.Controls.ColorPicker.KnownColorCollection(Azuria.Controls.ColorPicker.KnownColorFilter.FilterGeneral);

            allfiles = new ArrayList(filenames);
            if(filenames.Count==1) {
                txtFilename.Text = (string)filenames[0];
                txtFilename.Tag = (string)filenames[0];
                btnBrowse.Enabled = true;
            } else {
                txtFilename.Text = "";
                btnBrowse.Enabled=false;
                for(int i=0;i<filenames.Count;i++) {
                    string justname = System.IO.Path.GetFileNameWithoutExtension((string)filenames[i]);
                    txtFilename.Text = txtFilename.Text + justname + ", ";
                }

            }
            // The list must hold at least one path, because index 0 is read here for every count.
            openFileDialog1.InitialDirectory = (string)filenames[0];
            pmainform = mainform;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReadShape));
            this.label1 = new System.Windows.Forms.Label();
            this.txtFilename = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtHemi = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtZone = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.radUTM = new System.Windows.Forms.RadioButton();
            this.radWGS84 = new System.Windows.Forms.RadioButton();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.chkClearShape = new System.Windows.Forms.CheckBox();
            this.radfeet = new System.Windows.Forms.RadioButton();
            this.radmeter = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.colorPicker1 = new Azuria.Controls.ColorPicker.ColorPicker();
            this.lblColor = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.chkPrescription = new System.Windows.Forms.CheckBox();
            this.cmbFieldnames = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblRatefield = new System.Windows.Forms.Label();
            this.grpFill = new System.Windows.Forms.GroupBox();
            this.chkFillColor = new System.Windows.Forms.CheckBox();
            this.colorPicker2 = new Azuria.Controls.ColorPicker.ColorPicker();
            this.numFillContrast = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.grpFill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFillContrast)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "File:";
            // 
            // txtFilename
            // 
            this.txtFilename.Location = new System.Drawing.Point(66, 17);
            this.txtFilename.Name = "txtFilename";
            this.txtFilename.Size = new System.Drawing.Size(308, 20);
            this.txtFilename.TabIndex = 6;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(389, 14);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(79, 25);
            this.btnBrowse.TabIndex = 7;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtHemi);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtZone);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.radUTM);
            this.groupBox1.Controls.Add(this.radWGS84);
            this.groupBox1.Location = new System.Drawing.Point(14, 45);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(307, 54);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Coordinates";
            // 
            // txtHemi
            // 
            this.txtHemi.Enabled = false;
            this.txtHemi.Location = new System.Drawing.Point(255, 20);
            this.txtHemi.Name = "txtHemi";
            this.txtHemi.Size = new System.Drawing.Size(29, 20);
            this.txtHemi.TabIndex = 5;
            this.txtHemi.Text = "N";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Enabled = false;
            this.label3.Location = new System.Drawing.Point(215, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Hemi:";
            // 
            // txtZone
            // 
            this.txtZone.Enabled = false;
            this.txtZone.Location = new System.Drawing.Point(176, 20);
            this.txtZone.Name = "txtZone";
            this.txtZone.Size = new System.Drawing.Size(33, 20);
            this.txtZone.TabIndex = 3;
            this.txtZone.Text = "6";
            this.txtZone.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBoom_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Enabled = false;
            this.label2.Location = new System.Drawing.Point(135, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Zone:";
            // 
            // radUTM
            // 
            this.radUTM.AutoSize = true;
            this.radUTM.Location = new System.Drawing.Point(80, 21);
            this.radUTM.Name = "radUTM";
            this.radUTM.Size = new System.Drawing.Size(49, 17);
            this.radUTM.TabIndex = 1;
            this.radUTM.Text = "UTM";
            this.radUTM.UseVisualStyleBackColor = true;
            this.radUTM.CheckedChanged += new System.EventHandler(this.radUTM_CheckedChanged);
            // 
            // radWGS84
            // 
            this.radWGS84.AutoSize = true;
            this.radWGS84.Checked = true;
            this.radWGS84.Location = new System.Drawing.Point(11, 21);
            this.radWGS84.Name = "radWGS84";
            this.radWGS84.Size = new System.Drawing.Size(63, 17);
            this.radWGS84.TabIndex = 0;
            this.radWGS84.TabStop = true;
            this.radWGS84.Text = "WGS84";
            this.radWGS84.UseVisualStyleBackColor = true;
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(411, 191);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(79, 32);
            this.btnRead.TabIndex = 9;
            this.btnRead.Text = "Import";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(318, 191);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(79, 32);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // chkClearShape
            // 
            this.chkClearShape.AutoSize = true;
            this.chkClearShape.Checked = true;
            this.chkClearShape.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkClearShape.Location = new System.Drawing.Point(309, 113);
            this.chkClearShape.Name = "chkClearShape";
            this.chkClearShape.Size = new System.Drawing.Size(144, 17);
            this.chkClearShape.TabIndex = 11;
            this.chkClearShape.Text = "Clear existing shape data";
            this.chkClearShape.UseVisualStyleBackColor = true;
            // 
            // radfeet
            // 
            this.radfeet.AutoSize = true;
            this.radfeet.Location = new System.Drawing.Point(17, 21);
            this.radfeet.Name = "radfeet";
            this.radfeet.Size = new System.Drawing.Size(43, 17);
            this.radfeet.TabIndex = 7;
            this.radfeet.Text = "feet";
            this.radfeet.UseVisualStyleBackColor = true;
            this.radfeet.CheckedChanged += new System.EventHandler(this.radfeet_CheckedChanged);
            // 
            // radmeter
            // 
            this.radmeter.AutoSize = true;
            this.radmeter.Checked = true;
            this.radmeter.Location = new System.Drawing.Point(75, 21);
            this.radmeter.Name = "radmeter";
            this.radmeter.Size = new System.Drawing.Size(51, 17);
            this.radmeter.TabIndex = 8;
            this.radmeter.TabStop = true;
            this.radmeter.Text = "meter";
            this.radmeter.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radmeter);
            this.groupBox2.Controls.Add(this.radfeet);
            this.groupBox2.Location = new System.Drawing.Point(327, 45);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(153, 54);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Units";
            // 
            // colorPicker1
            // 
            this.colorPicker1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.colorPicker1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorPicker1.FormattingEnabled = true;
            this.colorPicker1.Items = null;
            this.colorPicker1.Location = new System.Drawing.Point(309, 157);
            this.colorPicker1.Name = "colorPicker1";
            this.colorPicker1.Size = new System.Drawing.Size(159, 21);
            this.colorPicker1.TabIndex = 15;
            this.colorPicker1.SelectedIndexChanged += new System.EventHandler(this.colorPicker1_SelectedIndexChanged);
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(306, 136);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(53, 13);
            this.lblColor.TabIndex = 16;
            this.lblColor.Text = "Line color";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(33, 160);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 13);
            this.label4.TabIndex = 18;
            this.label4.Text = "Fill color";
            this.label4.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(33, 179);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 13);
            this.label5.TabIndex = 20;
            this.label5.Text = "Contrast";
            this.label5.Visible = false;
            // 
            // chkPrescription
            // 
            this.chkPrescription.AutoSize = true;
            this.chkPrescription.Location = new System.Drawing.Point(25, 113);
            this.chkPrescription.Name = "chkPrescription";
            this.chkPrescription.Size = new System.Drawing.Size(149, 17);
            this.chkPrescription.TabIndex = 21;
            this.chkPrescription.Text = "Import as prescription map";
            this.chkPrescription.UseVisualStyleBackColor = true;
            this.chkPrescription.CheckedChanged += new System.EventHandler(this.chkPrescription_CheckedChanged);
            // 
            // cmbFieldnames
            // 
            this.cmbFieldnames.Enabled = false;
            this.cmbFieldnames.FormattingEnabled = true;
            this.cmbFieldnames.Location = new System.Drawing.Point(114, 22);
            this.cmbFieldnames.Name = "cmbFieldnames";
            this.cmbFieldnames.Size = new System.Drawing.Size(155, 21);
            this.cmbFieldnames.TabIndex = 22;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblRatefield);
            this.groupBox3.Controls.Add(this.cmbFieldnames);
            this.groupBox3.Location = new System.Drawing.Point(14, 136);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(284, 62);
            this.groupBox3.TabIndex = 23;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Prescription";
            // 
            // lblRatefield
            // 
            this.lblRatefield.AutoSize = true;
            this.lblRatefield.Location = new System.Drawing.Point(13, 25);
            this.lblRatefield.Name = "lblRatefield";
            this.lblRatefield.Size = new System.Drawing.Size(52, 13);
            this.lblRatefield.TabIndex = 23;
            this.lblRatefield.Text = "Rate field";
            // 
            // grpFill
            // 
            this.grpFill.Controls.Add(this.chkFillColor);
            this.grpFill.Controls.Add(this.colorPicker2);
            this.grpFill.Controls.Add(this.numFillContrast);
            this.grpFill.Controls.Add(this.label6);
            this.grpFill.Controls.Add(this.label7);
            this.grpFill.Location = new System.Drawing.Point(16, 113);
            this.grpFill.Name = "grpFill";
            this.grpFill.Size = new System.Drawing.Size(282, 105);
            this.grpFill.TabIndex = 24;
            this.grpFill.TabStop = false;
            this.grpFill.Text = "Fill";
            // 
            // chkFillColor
            // 
            this.chkFillColor.AutoSize = true;
            this.chkFillColor.Checked = true;
            this.chkFillColor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFillColor.Location = new System.Drawing.Point(157, 16);
            this.chkFillColor.Margin = new System.Windows.Forms.Padding(4);
            this.chkFillColor.Name = "chkFillColor";
            this.chkFillColor.Size = new System.Drawing.Size(52, 17);
            this.chkFillColor.TabIndex = 33;
            this.chkFillColor.Text = "None";
            this.chkFillColor.UseVisualStyleBackColor = true;
            this.chkFillColor.CheckedChanged += new System.EventHandler(this.chkFillColor_CheckedChanged);
            // 
            // colorPicker2
            // 
            this.colorPicker2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.colorPicker2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorPicker2.FormattingEnabled = true;
            this.colorPicker2.Items = null;
            this.colorPicker2.Location = new System.Drawing.Point(22, 41);
            this.colorPicker2.Margin = new System.Windows.Forms.Padding(4);
            this.colorPicker2.Name = "colorPicker2";
            this.colorPicker2.Size = new System.Drawing.Size(211, 21);
            this.colorPicker2.TabIndex = 32;
            // 
            // numFillContrast
            // 
            this.numFillContrast.Location = new System.Drawing.Point(109, 75);
            this.numFillContrast.Margin = new System.Windows.Forms.Padding(4);
            this.numFillContrast.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.numFillContrast.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numFillContrast.Name = "numFillContrast";
            this.numFillContrast.Size = new System.Drawing.Size(83, 20);
            this.numFillContrast.TabIndex = 31;
            this.numFillContrast.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(21, 77);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(46, 13);
            this.label6.TabIndex = 30;
            this.label6.Text = "Contrast";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(18, 17);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(45, 13);
            this.label7.TabIndex = 29;
            this.label7.Text = "Fill color";
            // 
            // frmReadShape
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(500, 235);
            this.Controls.Add(this.grpFill);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.chkPrescription);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.colorPicker1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.chkClearShape);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtFilename);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmReadShape";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Import Shapefile";
            this.Load += new System.EventHandler(this.frmReadShape_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.grpFill.ResumeLayout(false);
            this.grpFill.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFillContrast)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion


        /// <summary>
        /// Browse is only enabled for a single file, so Tag still holds the constructor's path when
        /// the dialog opens.
        /// </summary>
        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            openFileDialog1.Filter = "shp files (*.shp)|*.shp";
            openFileDialog1.Multiselect = false;
            
            openFileDialog1.FileName = (string)txtFilename.Tag;
            if(openFileDialog1.ShowDialog()==DialogResult.OK)
            {
                txtFilename.Text = openFileDialog1.FileName;
                // Replacing entry 0 makes Import read the newly chosen file rather than the one
                // passed in.
                allfiles[0] = openFileDialog1.FileName;
                FillFieldNames(txtFilename.Text);
                // In prescription mode, the first field whose lower-cased name contains "rate" is
                // selected, so "AppRate" matches.
                if(chkPrescription.Checked) {
                    for(int i=0;i<cmbFieldnames.Items.Count;i++) {
                        if(cmbFieldnames.Items[i].ToString().ToLower().IndexOf("rate")>-1){
                            cmbFieldnames.SelectedIndex=i;
                            break;
                        }
                        
                    }
                    
                    }

            }
        }

        /// <summary>
        /// Fills the combo box with the DBF field names of the given shapefile. If the file does
        /// not exist, the combo box is disabled and its existing items are kept.
        /// </summary>
        private void FillFieldNames(string filename) {
            if(System.IO.File.Exists(filename)){
                // This layer object only carries the path and the Displayfieldname that each field
                // name is compared against.
                shape.shapelayer shape = new shape.shapelayer();
                shape.filepath=filename;
                shape.WGS84 = radWGS84.Checked;
                IntPtr hDBFHandle = MapTools.ShapeLib.DBFOpen(shape.filepath,"rb+");
                int records = MapTools.ShapeLib.DBFGetRecordCount(hDBFHandle);
                int nFields = MapTools.ShapeLib.DBFGetFieldCount(hDBFHandle);
					
                // One-element arrays serve as ref targets. Width and decimals are overwritten for
                // each field and not used afterwards.
                int [] nWidth= new int[1];
                int [] nDecimals=new int[1];
                MapTools.ShapeLib.DBFFieldType[] oDBFFieldType=new MapTools.ShapeLib.DBFFieldType[nFields];
                string[] fieldnames = new string[nFields];
                cmbFieldnames.Items.Clear();
                for(int i=0;i< nFields;i++)
                {
                    System.Text.StringBuilder stringField = new System.Text.StringBuilder(12);
                    oDBFFieldType[i]= MapTools.ShapeLib.DBFGetFieldInfo(hDBFHandle,i,stringField,ref nWidth[0],ref nDecimals[0]);

                    fieldnames[i]=stringField.ToString();
 
                    cmbFieldnames.Items.Add(fieldnames[i]);
                    // A field whose name equals the layer's Displayfieldname becomes the selected
                    // item.
                    if(shape.Displayfieldname==fieldnames[i]){
                        cmbFieldnames.SelectedIndex=cmbFieldnames.Items.Count-1;
                    }
                }
                // The handle is closed before the combo box is enabled, so no DBF handle stays
                // open after this method.
                MapTools.ShapeLib.DBFClose(hDBFHandle);
                cmbFieldnames.Enabled=true;
                }
            else {
                cmbFieldnames.Enabled = false;
            }
        }
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void btnRead_Click(object sender, System.EventArgs e)
        {
            // Shapes are cleared only after the zone text has been checked.
            short parsedzone;
            // The zone is only checked for UTM. Int16.TryParse rejects "6.5" and "6,", even though
            // the key filter lets those characters through.
            if(!radWGS84.Checked && !Int16.TryParse(txtZone.Text, out parsedzone)) {
                MessageBox.Show(this, txtZone.Text + " " + Setup.Getrmstring("invalidzone", " is an invalid zone"), Setup.Getrmstring("Error","Error"));
                return;
            }
            // Both shape collections are cleared together, so old lines and old points don't
            // remain after a fresh import.
            if(chkClearShape.Checked) {
                Draw2D.DrawShapes.Clear();
                Draw2D.DrawShapePoints.Clear();
            }
            // WGS84 imports keep zone 6 and the north hemisphere as placeholder settings.
            int zone=6;
            bool southhemi = false;
            Setup.LastShapeType = "WGS84";
            if(!radWGS84.Checked) {
                // The zone text was checked above as a whole number. The key filter still
                // lets '.' and ',' through.
                zone = Convert.ToInt16(txtZone.Text);
                // Only the exact text "N" means north; "n", "S" or anything else sets the south
                // hemisphere.
                if(txtHemi.Text=="N") southhemi = false;
                else southhemi = true;
                // With hemisphere "N" and zone 6 this gives "UTMN6". Load reads character 3 as the
                // hemisphere and everything from index 4 as the zone.
                Setup.LastShapeType = "UTM" + txtHemi.Text + zone.ToString();
            }

            string filename="";
            shape.shapelayer thisshape = new shape.shapelayer();
            thisshape.southhemi = southhemi;
            thisshape.WGS84 = radWGS84.Checked;
            thisshape.Zone = zone;
            Setup.LineColorName = colorPicker1.SelectedText;
            if(chkPrescription.Checked) thisshape.prescriptionfile = true;
            if(cmbFieldnames.SelectedIndex > -1)
                thisshape.Displayfieldname = cmbFieldnames.Items[cmbFieldnames.SelectedIndex].ToString();
            thisshape.LineColor = Color.FromName(Setup.LineColorName);
            thisshape.Linethickness = (float)Setup.ABlinewidth;
            thisshape.feet = radfeet.Checked;
            // A fill is applied only when a colour is selected and "None" is unchecked; otherwise
            // the fill is transparent with contrast 0. The control limits contrast to the range
            // 20–180.
            if (colorPicker2.SelectedIndex != -1 && !chkFillColor.Checked)
            {
                thisshape.FillColor = Color.FromName(colorPicker2.SelectedText);
                thisshape.FillContrast = (int)numFillContrast.Value;
            }
            else
            {
                thisshape.FillColor = Color.Transparent;
                thisshape.FillContrast = 0;
            }

            int ret=0;
            // The same settings object is reused for each file, with only filepath changing. Each
            // ShapeFile is opened without memory mapping and closed after it has been read.
            for(int i=0;i<allfiles.Count;i++) {
                filename = (string)allfiles[i];
                ShapeFile.MapFilesInMemory = false;
                ShapeFile sf = new ShapeFile(filename);
                thisshape.filepath = filename;
                // After the loop, LastShapefile holds the last path in the list.
                Setup.LastShapefile = thisshape.filepath;
                shape.shapeprops prop = shape.readshapefileEASYGIS(thisshape,sf,ref filename);
                sf.Close();
            }
            pmainform.LoadShapes();
            if (ret == 2)
                MessageBox.Show(this, txtFilename.Text + " " + Setup.Getrmstring("invalidfile", " is an invalid file"), Setup.Getrmstring("Error","Error"));
            Close();
        }

        /// <summary>
        /// UTM and WGS84 share groupBox1, so unchecking UTM means WGS84 is selected and the zone
        /// and hemisphere boxes are disabled.
        /// </summary>
        private void radUTM_CheckedChanged(object sender, System.EventArgs e)
        {
            if(radUTM.Checked)
            {
                txtHemi.Enabled=true;
                txtZone.Enabled=true;
            }
            else
            {
                txtHemi.Enabled=false;
                txtZone.Enabled=false;
            }			
        }

        /// <summary>
        /// Swallows every key except digits, control keys such as Backspace, '.' and ','. Setting
        /// Handled stops the character from reaching the box.
        /// </summary>
        private void txtBoom_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if(!char.IsDigit(e.KeyChar)&&!char.IsControl(e.KeyChar)&&(e.KeyChar!='.')&&(e.KeyChar!=',')){
                e.Handled=true;
            }
        }

        private void frmReadShape_Load(object sender, System.EventArgs e)
        {
            // center the form
            this.Left = Screen.PrimaryScreen.WorkingArea.Width / 2 - this.Width / 2;
            // Centres the form on the primary screen's working area. For example, an area 1920
            // wide and a form 510 wide give Left = 960 − 255 = 705.
            this.Top = Screen.PrimaryScreen.WorkingArea.Height / 2 - this.Height / 2;

            // A saved name in the form "Color [Red]" is reduced to the text between the brackets,
            // "Red". A plain name such as "Black" has no "[" and is used as it is.
            string colorname = Setup.LineColorName;
            int i = colorname.IndexOf("[");
            int j = colorname.IndexOf("]");
            if(i>-1) {
                colorname = colorname.Substring(i+1,j-i-1);

            }
            colorPicker1.SelectedText = colorname;
            // A saved type such as "UTMS33" restores the UTM option with hemisphere "S" and zone
            // "33". Anything without "UTM" selects WGS84.
            if(Setup.LastShapeType.IndexOf("UTM") >-1) {
                radWGS84.Checked = false;
                radUTM.Checked = true;
                txtHemi.Text = Setup.LastShapeType[3].ToString();
                txtZone.Text = Setup.LastShapeType.Substring(4);
            } else { 
                radWGS84.Checked=true;
            }
            UpdateUI();
        }
        /// <summary>
        /// Empty selections are ignored, so Setup keeps the last real colour name.
        /// </summary>
        private void OnSelectColor1(System.Object sender, System.EventArgs e)
        {
            if(colorPicker1.SelectedText.Length>0) {
                Setup.LineColorName = colorPicker1.SelectedText;
            }
        }
        /// <summary>
        /// Localizes each label through Setup.Getrmstring, which takes a key and the text to fall
        /// back on. Where the fallback is the control's current text, the designer text stays when
        /// no translation exists.
        /// </summary>
        private void UpdateUI()
        {
            btnBrowse.Text = Setup.Getrmstring("Browse", btnBrowse.Text);
            label1.Text = Setup.Getrmstring("File", label1.Text);
            groupBox1.Text = Setup.Getrmstring("Options", groupBox1.Text);
            radUTM.Text = Setup.Getrmstring("UTM", radUTM.Text);
            radWGS84.Text = Setup.Getrmstring("WGS84", radWGS84.Text);
            label2.Text = Setup.Getrmstring("Zone", label2.Text);
            label3.Text = Setup.Getrmstring("Hemi", label3.Text);
            btnCancel.Text = Setup.Getrmstring("Cancel", btnCancel.Text);
            btnRead.Text = Setup.Getrmstring("Import", btnRead.Text);
            chkClearShape.Text = Setup.Getrmstring("ClearShape", chkClearShape.Text);
            groupBox2.Text = Setup.Getrmstring("Units", groupBox2.Text);
            radfeet.Text = Setup.Getrmstring("Feet", "feet");
            radmeter.Text = Setup.Getrmstring("Meter", "Meter");

            label4.Text = Setup.Getrmstring("FillColor", "Fill Color");
            label5.Text = Setup.Getrmstring("Contrast", "Contrast");
            groupBox3.Text = Setup.Getrmstring("Display", "Display field");
            lblRatefield.Text = Setup.Getrmstring("DisplayField", "Display field");
            // Hiding the prescription group and its checkbox leaves that area, which the fill
            // group overlaps, to the fill group.
            groupBox3.Visible = false;
            chkPrescription.Visible = false;

            grpFill.Visible = true;
            label7.Text = Setup.Getrmstring("FillColor", "Fill Color");
            label6.Text = Setup.Getrmstring("Contrast", "Contrast");
            chkFillColor.Text = Setup.Getrmstring("None", "None");
        }

        /// <summary>
        /// Keeps meter as the exact opposite of feet, so the two options never agree.
        /// </summary>
        private void radfeet_CheckedChanged(object sender, System.EventArgs e)
        {
            if(radfeet.Checked)radmeter.Checked = false;
            else radmeter.Checked=true;
        }

        private void colorPicker1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Relabels the field group for rate or display use. When switched on, it selects the first
        /// field whose name contains "rate", as Browse does.
        /// </summary>
        private void chkPrescription_CheckedChanged(object sender, EventArgs e)
        {
            if(chkPrescription.Checked) {
                groupBox3.Text = Setup.Getrmstring("Prescription", "Prescription");
                lblRatefield.Text = Setup.Getrmstring("Ratefield", "Rate field");
                for(int i=0;i<cmbFieldnames.Items.Count;i++) {
                    if(cmbFieldnames.Items[i].ToString().ToLower().IndexOf("rate")>-1){
                        cmbFieldnames.SelectedIndex=i;
                        break;
                    }
                        
                }
            } else {
                groupBox3.Text = Setup.Getrmstring("Display", "Display");
                lblRatefield.Text = Setup.Getrmstring("DisplayField", "Display field");
                
            }
        }

        /// <summary>
        /// A checked box means "None" and disables the fill colour and contrast controls. Import
        /// ignores those controls while it is checked.
        /// </summary>
        private void chkFillColor_CheckedChanged(object sender, EventArgs e)
        {
            if (chkFillColor.Checked)
            {
                colorPicker2.Enabled = false;
                numFillContrast.Enabled = false;
            }
            else
            {
                colorPicker2.Enabled = true;
                numFillContrast.Enabled = true;
            }
        }
	}
}
