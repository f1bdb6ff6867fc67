/*
 * Lets the user add waypoints to the shape point set in three ways: typed in as decimal degrees or
 * as degrees, minutes and seconds with hemisphere pickers, filled from the current GPS position,
 * or imported from a CSV file. Typed coordinates are read from the text boxes, turned into decimal
 * degrees by JHGPS or by an invariant-culture parse, range-checked, wrapped in a shape.shapepoint
 * and passed to shape.addshapepoint. The two radio buttons share the same boxes: one handler
 * rearranges the layout and the other rewrites the box contents into the newly chosen format.
 * Manual and imported points without an identifier both draw numbers from the shared
 * Draw2D.lastNotenumber counter.
 */
using System;
using System.Collections;
using System.IO;
using System.Globalization;
using System.Windows.Forms;

namespace ZALRERIX.GPS
{
  public class frmWaypoints : System.Windows.Forms.Form
  {
    private System.Windows.Forms.GroupBox grpManual;
    private System.Windows.Forms.TextBox txtLat;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.TextBox txtLonSec;
    private System.Windows.Forms.TextBox txtLatSec;
    private System.Windows.Forms.TextBox txtLonMin;
    private System.Windows.Forms.TextBox txtLatMin;
    private System.Windows.Forms.RadioButton radDegMinSec;
    private System.Windows.Forms.RadioButton radDegrees;
    private System.Windows.Forms.Button btnAdd;
    private System.Windows.Forms.TextBox txtName;
    private System.Windows.Forms.TextBox txtLon;
    private System.Windows.Forms.ComboBox cmbWE;
    private System.Windows.Forms.ComboBox cmbNS;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Button btnBrowse;
    private System.Windows.Forms.TextBox txtFile;
    private System.Windows.Forms.Label lblFile;
    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Fills the coordinate boxes from the current GPS fix but does not add a point; Add must still
    /// be pressed.
    /// </summary>
    private Button btnAddCurrent;

    public frmWaypoints()
    {
      InitializeComponent();
    }

    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    /// <summary>
    /// Builds the controls. Every coordinate box is wired to testfornumeric, and radDegrees starts
    /// checked, so the minutes, seconds and hemisphere controls must begin hidden to match.
    /// </summary>
    private void InitializeComponent()
    {
      this.grpManual = new System.Windows.Forms.GroupBox();
      this.btnAddCurrent = new System.Windows.Forms.Button();
      this.cmbWE = new System.Windows.Forms.ComboBox();
      this.cmbNS = new System.Windows.Forms.ComboBox();
      this.txtLonSec = new System.Windows.Forms.TextBox();
      this.txtLatSec = new System.Windows.Forms.TextBox();
      this.txtLonMin = new System.Windows.Forms.TextBox();
      this.txtLatMin = new System.Windows.Forms.TextBox();
      this.radDegMinSec = new System.Windows.Forms.RadioButton();
      this.radDegrees = new System.Windows.Forms.RadioButton();
      this.btnAdd = new System.Windows.Forms.Button();
      this.txtName = new System.Windows.Forms.TextBox();
      this.txtLon = new System.Windows.Forms.TextBox();
      this.txtLat = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.btnClose = new System.Windows.Forms.Button();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.btnBrowse = new System.Windows.Forms.Button();
      this.txtFile = new System.Windows.Forms.TextBox();
      this.lblFile = new System.Windows.Forms.Label();
      this.statusStrip1 = new System.Windows.Forms.StatusStrip();
      this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.grpManual.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.statusStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // grpManual
      // 
      this.grpManual.Controls.Add(this.btnAddCurrent);
      this.grpManual.Controls.Add(this.cmbWE);
      this.grpManual.Controls.Add(this.cmbNS);
      this.grpManual.Controls.Add(this.txtLonSec);
      this.grpManual.Controls.Add(this.txtLatSec);
      this.grpManual.Controls.Add(this.txtLonMin);
      this.grpManual.Controls.Add(this.txtLatMin);
      this.grpManual.Controls.Add(this.radDegMinSec);
      this.grpManual.Controls.Add(this.radDegrees);
      this.grpManual.Controls.Add(this.btnAdd);
      this.grpManual.Controls.Add(this.txtName);
      this.grpManual.Controls.Add(this.txtLon);
      this.grpManual.Controls.Add(this.txtLat);
      this.grpManual.Controls.Add(this.label3);
      this.grpManual.Controls.Add(this.label2);
      this.grpManual.Controls.Add(this.label1);
      this.grpManual.Location = new System.Drawing.Point(12, 10);
      this.grpManual.Name = "grpManual";
      this.grpManual.Size = new System.Drawing.Size(400, 125);
      this.grpManual.TabIndex = 0;
      this.grpManual.TabStop = false;
      this.grpManual.Text = "Manual Entry";
      // 
      // btnAddCurrent
      // 
      this.btnAddCurrent.Location = new System.Drawing.Point(211, 87);
      this.btnAddCurrent.Name = "btnAddCurrent";
      this.btnAddCurrent.Size = new System.Drawing.Size(85, 32);
      this.btnAddCurrent.TabIndex = 11;
      this.btnAddCurrent.Text = "Current";
      this.btnAddCurrent.UseVisualStyleBackColor = true;
      this.btnAddCurrent.Click += new System.EventHandler(this.btnAddCurrent_Click);
      // 
      // cmbWE
      // 
      this.cmbWE.FormattingEnabled = true;
      this.cmbWE.Items.AddRange(new object[] {
            "E",
            "W"});
      this.cmbWE.Location = new System.Drawing.Point(354, 43);
      this.cmbWE.Name = "cmbWE";
      this.cmbWE.Size = new System.Drawing.Size(40, 21);
      this.cmbWE.TabIndex = 8;
      // 
      // cmbNS
      // 
      this.cmbNS.FormattingEnabled = true;
      this.cmbNS.Items.AddRange(new object[] {
            "N",
            "S"});
      this.cmbNS.Location = new System.Drawing.Point(354, 19);
      this.cmbNS.Name = "cmbNS";
      this.cmbNS.Size = new System.Drawing.Size(40, 21);
      this.cmbNS.TabIndex = 4;
      // 
      // txtLonSec
      // 
      this.txtLonSec.Location = new System.Drawing.Point(280, 43);
      this.txtLonSec.Name = "txtLonSec";
      this.txtLonSec.Size = new System.Drawing.Size(80, 20);
      this.txtLonSec.TabIndex = 7;
      this.txtLonSec.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
      // 
      // txtLatSec
      // 
      this.txtLatSec.Location = new System.Drawing.Point(280, 20);
      this.txtLatSec.Name = "txtLatSec";
      this.txtLatSec.Size = new System.Drawing.Size(80, 20);
      this.txtLatSec.TabIndex = 3;
      this.txtLatSec.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
      // 
      // txtLonMin
      // 
      this.txtLonMin.Location = new System.Drawing.Point(238, 43);
      this.txtLonMin.Name = "txtLonMin";
      this.txtLonMin.Size = new System.Drawing.Size(58, 20);
      this.txtLonMin.TabIndex = 6;
      this.txtLonMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
      // 
      // txtLatMin
      // 
      this.txtLatMin.Location = new System.Drawing.Point(238, 19);
      this.txtLatMin.Name = "txtLatMin";
      this.txtLatMin.Size = new System.Drawing.Size(58, 20);
      this.txtLatMin.TabIndex = 2;
      this.txtLatMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
      // 
      // radDegMinSec
      // 
      this.radDegMinSec.AutoSize = true;
      this.radDegMinSec.Location = new System.Drawing.Point(95, 100);
      this.radDegMinSec.Name = "radDegMinSec";
      this.radDegMinSec.Size = new System.Drawing.Size(87, 17);
      this.radDegMinSec.TabIndex = 8;
      this.radDegMinSec.TabStop = true;
      this.radDegMinSec.Text = "Deg Min Sec";
      this.radDegMinSec.UseVisualStyleBackColor = true;
      this.radDegMinSec.CheckedChanged += new System.EventHandler(this.radDegMinSec_CheckedChanged);
      // 
      // radDegrees
      // 
      this.radDegrees.AutoSize = true;
      this.radDegrees.Checked = true;
      this.radDegrees.Location = new System.Drawing.Point(24, 100);
      this.radDegrees.Name = "radDegrees";
      this.radDegrees.Size = new System.Drawing.Size(65, 17);
      this.radDegrees.TabIndex = 7;
      this.radDegrees.TabStop = true;
      this.radDegrees.Text = "Degrees";
      this.radDegrees.UseVisualStyleBackColor = true;
      this.radDegrees.CheckedChanged += new System.EventHandler(this.radDegrees_CheckedChanged);
      // 
      // btnAdd
      // 
      this.btnAdd.Location = new System.Drawing.Point(302, 87);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(85, 32);
      this.btnAdd.TabIndex = 10;
      this.btnAdd.Text = "Add";
      this.btnAdd.UseVisualStyleBackColor = true;
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // txtName
      // 
      this.txtName.Location = new System.Drawing.Point(89, 66);
      this.txtName.Name = "txtName";
      this.txtName.Size = new System.Drawing.Size(143, 20);
      this.txtName.TabIndex = 9;
      // 
      // txtLon
      // 
      this.txtLon.Location = new System.Drawing.Point(89, 43);
      this.txtLon.Name = "txtLon";
      this.txtLon.Size = new System.Drawing.Size(143, 20);
      this.txtLon.TabIndex = 5;
      this.txtLon.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
      // 
      // txtLat
      // 
      this.txtLat.Location = new System.Drawing.Point(89, 19);
      this.txtLat.Name = "txtLat";
      this.txtLat.Size = new System.Drawing.Size(143, 20);
      this.txtLat.TabIndex = 1;
      this.txtLat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(18, 69);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(38, 13);
      this.label3.TabIndex = 2;
      this.label3.Text = "Name:";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(18, 46);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(57, 13);
      this.label2.TabIndex = 1;
      this.label2.Text = "Longitude:";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(18, 22);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(48, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Latitude:";
      // 
      // btnClose
      // 
      this.btnClose.Location = new System.Drawing.Point(314, 223);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(85, 32);
      this.btnClose.TabIndex = 13;
      this.btnClose.Text = "Close";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.btnBrowse);
      this.groupBox1.Controls.Add(this.txtFile);
      this.groupBox1.Controls.Add(this.lblFile);
      this.groupBox1.Location = new System.Drawing.Point(13, 149);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(399, 68);
      this.groupBox1.TabIndex = 14;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "File Entry ( csv )";
      // 
      // btnBrowse
      // 
      this.btnBrowse.Location = new System.Drawing.Point(301, 19);
      this.btnBrowse.Name = "btnBrowse";
      this.btnBrowse.Size = new System.Drawing.Size(85, 32);
      this.btnBrowse.TabIndex = 15;
      this.btnBrowse.Text = "Browse";
      this.btnBrowse.UseVisualStyleBackColor = true;
      this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
      // 
      // txtFile
      // 
      this.txtFile.Location = new System.Drawing.Point(88, 25);
      this.txtFile.Name = "txtFile";
      this.txtFile.Size = new System.Drawing.Size(207, 20);
      this.txtFile.TabIndex = 4;
      // 
      // lblFile
      // 
      this.lblFile.AutoSize = true;
      this.lblFile.Location = new System.Drawing.Point(17, 28);
      this.lblFile.Name = "lblFile";
      this.lblFile.Size = new System.Drawing.Size(26, 13);
      this.lblFile.TabIndex = 2;
      this.lblFile.Text = "File:";
      // 
      // statusStrip1
      // 
      this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
      this.statusStrip1.Location = new System.Drawing.Point(0, 268);
      this.statusStrip1.Name = "statusStrip1";
      this.statusStrip1.Size = new System.Drawing.Size(424, 22);
      this.statusStrip1.SizingGrip = false;
      this.statusStrip1.TabIndex = 15;
      this.statusStrip1.Text = "statusStrip1";
      // 
      // toolStripStatusLabel1
      // 
      this.toolStripStatusLabel1.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)));
      this.toolStripStatusLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
      this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
      this.toolStripStatusLabel1.Size = new System.Drawing.Size(4, 17);
      // 
      // openFileDialog1
      // 
      this.openFileDialog1.FileName = "openFileDialog1";
      // 
      // frmWaypoints
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(424, 290);
      this.Controls.Add(this.statusStrip1);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.grpManual);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmWaypoints";
      this.Text = "Waypoints";
      this.Load += new System.EventHandler(this.frmWaypoints_Load);
      this.grpManual.ResumeLayout(false);
      this.grpManual.PerformLayout();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.statusStrip1.ResumeLayout(false);
      this.statusStrip1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #region helper methods
    /// <summary>
    /// Lays out the coordinate row for the chosen format. Each control is placed 5 pixels after the
    /// previous one, starting from txtLat. In DMS mode the width is 53, so the minutes boxes go to
    /// 89+53+5=147, the seconds boxes to 147+53+5=205, and the hemisphere combos to 263.
    /// </summary>
    private void radDegrees_CheckedChanged(object sender, System.EventArgs e)
    {
      if (radDegrees.Checked)
      {
        txtLatMin.Visible = false;
        txtLatSec.Visible = false;
        txtLonMin.Visible = false;
        txtLonSec.Visible = false;
        cmbNS.Visible = false;
        cmbWE.Visible = false;
        txtLon.Width = 143;
        txtLat.Width = txtLon.Width;
      }
      else
      {
        txtLatMin.Visible = true;
        txtLatSec.Visible = true;
        txtLonMin.Visible = true;
        txtLonSec.Visible = true;
        cmbNS.Visible = true;
        cmbWE.Visible = true;
        txtLon.Width = 53;
        txtLat.Width = txtLon.Width;
        txtLatSec.Width = txtLon.Width;
        txtLatMin.Width = txtLon.Width;
        txtLonSec.Width = txtLon.Width;
        txtLonMin.Width = txtLon.Width;
      }
      // This runs in both modes. In Degrees mode the hidden boxes still move to sit beyond the
      // 143-wide degree box.
      txtLatMin.Left = txtLat.Left + txtLat.Width + 5;
      txtLonMin.Left = txtLatMin.Left;
      txtLatSec.Left = txtLatMin.Left + txtLatMin.Width + 5;
      txtLonSec.Left = txtLatSec.Left;
      cmbWE.Left = txtLatSec.Left + txtLatSec.Width + 5;
      cmbNS.Left = cmbWE.Left;
    }
    /// <summary>
    /// Switching radio buttons raises CheckedChanged on both buttons. This handler converts the
    /// text, and radDegrees_CheckedChanged handles the layout. Any parse or conversion exception is
    /// logged and swallowed, which can leave the boxes partly converted.
    /// </summary>
    private void radDegMinSec_CheckedChanged(object sender, System.EventArgs e)
    {
      try
      {
        if (radDegMinSec.Checked)
        {
          // An empty latitude box skips the conversion, but a filled latitude box with an empty
          // longitude box throws at the longitude parse.
          if (txtLat.Text.Length > 0)
          {
            // Replacing the comma lets both decimal separators parse under the invariant culture,
            // so "54,5" becomes 54.5.
            double dlat = Convert.ToDouble(txtLat.Text.Replace(',', '.'), CultureInfo.InvariantCulture);
            string tlat = "";
            string tlatmin = "";
            string tlatsec = "";
            string tns = "";
            string convertstring = JHGPS.convertGPSDecimaltoDegMinSec(dlat, JHGPS.CoordinateType.latitude, ref tlat, ref tlatmin, ref tlatsec, ref tns);
            txtLat.Text = tlat;
            txtLatMin.Text = tlatmin;
            txtLatSec.Text = tlatsec;
            if (tns == "N")
            {
              // Indices follow the designer item order: 0 is "N" and 1 is "S". Any hemisphere
              // other than "N" selects "S".
              cmbNS.SelectedIndex = 0;
            }
            else
              cmbNS.SelectedIndex = 1;

            // lon
            dlat = Convert.ToDouble(txtLon.Text.Replace(',', '.'), CultureInfo.InvariantCulture);
            // The latitude output variables are reused for longitude. They are copied into the
            // latitude boxes first, so overwriting them here is harmless.
            string convertstring2 = JHGPS.convertGPSDecimaltoDegMinSec(dlat, JHGPS.CoordinateType.longitude, ref tlat, ref tlatmin, ref tlatsec, ref tns);
            if (tns == "E")
            {
              cmbWE.SelectedIndex = 0;
            }
            else
              cmbWE.SelectedIndex = 1;

            txtLon.Text = tlat;
            txtLonMin.Text = tlatmin;
            txtLonSec.Text = tlatsec;
          }
        }
        else
        {
          // Runs when DMS is unchecked, meaning Degrees was chosen. The three parts and the
          // hemisphere are combined back into one signed decimal value, which is written into the
          // degree box.
          double tlon = JHGPS.convertDegMinSectoGPSDecimal(txtLat.Text, txtLatMin.Text, txtLatSec.Text, cmbNS.SelectedItem.ToString());
          txtLat.Text = tlon.ToString(CultureInfo.InvariantCulture);
          tlon = JHGPS.convertDegMinSectoGPSDecimal(txtLon.Text, txtLonMin.Text, txtLonSec.Text, cmbWE.SelectedItem.ToString());
          txtLon.Text = tlon.ToString(CultureInfo.InvariantCulture);
        }
      }
      catch (Exception ex)
      {
        error.log(ex.ToString() + "\n" + ex.StackTrace);
      }

    }

    /// <summary>
    /// Filters typed keys to digits, control keys such as Backspace, '.', '-' and ','. It only acts
    /// on KeyPress, so text set in code is not filtered.
    /// </summary>
    private void testfornumeric(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      if (Char.IsDigit(e.KeyChar) == false && char.IsControl(e.KeyChar) == false && e.KeyChar != '.' && e.KeyChar != '-' && e.KeyChar != ',')
      {
        e.Handled = true;
      }

    }

    #endregion
    private void frmWaypoints_Load(object sender, System.EventArgs e)
    {
      // Puts the form's left edge at the horizontal midpoint of the working area, for example 960
      // on a 1920-wide screen, and centres the form vertically.
      this.Left = Screen.PrimaryScreen.WorkingArea.Width / 2;
      this.Top = Screen.PrimaryScreen.WorkingArea.Height / 2 - this.Height / 2;
      txtLatMin.Visible = false;
      txtLatSec.Visible = false;
      txtLonMin.Visible = false;
      txtLonSec.Visible = false;
      cmbNS.Visible = false;
      cmbWE.Visible = false;
      // The defaults are "N" and "W". These indices are used later by the SelectedItem lookups
      // during the DMS-to-decimal conversion.
      cmbNS.SelectedIndex = 0;
      cmbWE.SelectedIndex = 1;
      txtFile.Text = Setup.LastCVSfile;

      UpdateUI();
    }
    /// <summary>
    /// Replaces the control captions with Setup.Getrmstring results. Each call gives a key and
    /// English text. Note that the Close button is captioned from the "OK" key.
    /// </summary>
    private void UpdateUI()
    {
      label1.Text = Setup.Getrmstring("Lat", "Latitude");
      label2.Text = Setup.Getrmstring("Lon", "Longitude");
      btnClose.Text = Setup.Getrmstring("OK", "Ok");
      btnAdd.Text = Setup.Getrmstring("Add", "Add");
      grpManual.Text = Setup.Getrmstring("Manual", "Manual Entry");
      groupBox1.Text = Setup.Getrmstring("FileCSV", "File entry .csv");
      radDegrees.Text = Setup.Getrmstring("Deg", "Degrees");
      radDegMinSec.Text = Setup.Getrmstring("DegMinSec", "Deg Min Sec");
      lblFile.Text = Setup.Getrmstring("File", "File");
      btnBrowse.Text = Setup.Getrmstring("Browse", "Browse");
      label3.Text = Setup.Getrmstring("Name", "Name");
    }
    private void btnClose_Click(object sender, System.EventArgs e)
    {
      Close();
    }

    private void btnAdd_Click(object sender, System.EventArgs e)
    {
      try
      {
        // If either degree box is empty, the click does nothing and shows no status message.
        if (txtLat.Text.Length > 0 && txtLon.Text.Length > 0)
        {
          double dlat, dlon;
          // convert to decimal from Deg Min Sec
          if (radDegMinSec.Checked)
          {
            // In DMS mode the hemisphere comes from the combo's Text, so text typed into the combo
            // is also passed to the conversion.
            dlat = JHGPS.convertDegMinSectoGPSDecimal(txtLat.Text, txtLatMin.Text, txtLatSec.Text, cmbNS.Text);
            dlon = JHGPS.convertDegMinSectoGPSDecimal(txtLon.Text, txtLonMin.Text, txtLonSec.Text, cmbWE.Text);
          }
          else // load in degrees
          {
            dlat = Convert.ToDouble(txtLat.Text.Replace(',', '.'), CultureInfo.InvariantCulture);
            dlon = Convert.ToDouble(txtLon.Text.Replace(',', '.'), CultureInfo.InvariantCulture);

          }
          // Exact zero on either axis is rejected, along with anything outside ±90 latitude or
          // ±180 longitude. For example, lat 10 with lon 0 shows "Invalid lat,lon".
          if (dlat >= -90.0 && dlat <= 90 && dlon >= -180 && dlon <= 180.0 && dlat != 0 && dlon != 0)
          {
            shape.shapepoint tshp = new shape.shapepoint();
            tshp.Info = txtName.Text;
            // Increments the shared counter before using it, so a counter of 7 gives this point
            // Ident "8". The next import or add continues from 8.
            Draw2D.lastNotenumber++;
            tshp.Ident = Draw2D.lastNotenumber.ToString();
            tshp.dlat = dlat;
            tshp.dlon = dlon;
            tshp.imagename = "point";
            shape.addshapepoint(tshp, false, false);
            // The confirmation uses the current culture's number format, unlike the invariant
            // parsing above.
            toolStripStatusLabel1.Text = dlat.ToString() + ", " + dlon.ToString() + " added.";
           
          }
          else
            toolStripStatusLabel1.Text = "Invalid lat,lon";
        }
      }
      catch (Exception ex)
      {
        error.log(ex.Message + ex.StackTrace);
      }

    }

    private void button1_Click(object sender, System.EventArgs e)
    {
      // start point
      txtLat.Text = "54.12775299359";
      txtLon.Text =  "-114.398842732";
    }

    private void btnBrowse_Click(object sender, System.EventArgs e)
    {
      openFileDialog1.Filter = "csv files (*.csv)|*.csv";
      openFileDialog1.Multiselect = false;
      // The last chosen CSV path is stored before reading. A failed read then still leaves it as
      // the default for the next browse.
      openFileDialog1.FileName = Setup.LastCVSfile;

      if (openFileDialog1.ShowDialog() == DialogResult.OK)
      {
        txtFile.Text = openFileDialog1.FileName;
        Setup.LastCVSfile = openFileDialog1.FileName;
        ArrayList arrayList1 = new ArrayList();
        arrayList1 = shape.readwaypoints(txtFile.Text);
        shape.shapepoint newShapePoint = new shape.shapepoint();
        for (int i = 0; i < arrayList1.Count; i++)
        {
          newShapePoint = (shape.shapepoint)arrayList1[i];
          // Only entries with an empty Ident get a new number from the shared counter. Entries
          // that already have an identifier keep it.
          if (newShapePoint.Ident == "")
          {
            Draw2D.lastNotenumber++;
            newShapePoint.Ident = Draw2D.lastNotenumber.ToString();
          }
          shape.addshapepoint(newShapePoint, false, false);
        }
      
      
        // The count covers every entry returned by readwaypoints, because each one is passed to
        // addshapepoint.
        toolStripStatusLabel1.Text = arrayList1.Count.ToString() + " waypoints imported";
      }
    }

    private void btnRead_Click(object sender, System.EventArgs e)
    {
      ArrayList arrayList1 = new ArrayList();
      arrayList1 = shape.readwaypoints(txtFile.Text);
      shape.shapepoint newShapePoint = new shape.shapepoint();
      for (int i=0;i<arrayList1.Count;i++)
      {
        newShapePoint = (shape.shapepoint)arrayList1[i];
        if (newShapePoint.Ident == "")
        {
          Draw2D.lastNotenumber++;
          newShapePoint.Ident = Draw2D.lastNotenumber.ToString();
        }
        shape.addshapepoint(newShapePoint, false, false);
      }
     
      toolStripStatusLabel1.Text = arrayList1.Count.ToString() + " waypoints imported";
    }

    private void btnAddCurrent_Click(object sender, EventArgs e)
    {
      // Fills the boxes in whichever format is currently shown, so the text matches what
      // btnAdd_Click expects to parse.
      if (radDegMinSec.Checked)
      {
        string tlat = "";
        string tlatmin = "";
        string tlatsec = "";
        string tns = "";
        JHGPS.convertGPSDecimaltoDegMinSec(JHGPS.currentlat, JHGPS.CoordinateType.latitude, ref tlat, ref tlatmin, ref tlatsec, ref tns);
        txtLat.Text = tlat;
        txtLatMin.Text = tlatmin;
        txtLatSec.Text = tlatsec;
        if (tns == "N")
        {
          cmbNS.SelectedIndex = 0;
        }
        else
        {
          cmbNS.SelectedIndex = 1;
        }

        // lon
        JHGPS.convertGPSDecimaltoDegMinSec(JHGPS.currentlon, JHGPS.CoordinateType.longitude, ref tlat, ref tlatmin, ref tlatsec,  ref tns);
        txtLon.Text = tlat;
        txtLonMin.Text = tlatmin;
        txtLonSec.Text = tlatsec;
        if (tns == "E")
        {
          cmbWE.SelectedIndex = 0;
        }
        else
        {
          cmbWE.SelectedIndex = 1;
        }

      
      }
      else
      {
        // Invariant formatting keeps '.' as the decimal separator, which the later parse in
        // btnAdd_Click reads back correctly.
        txtLat.Text = JHGPS.currentlat.ToString(CultureInfo.InvariantCulture);
        txtLon.Text = JHGPS.currentlon.ToString(CultureInfo.InvariantCulture);
      }
    }
  

  }

}
