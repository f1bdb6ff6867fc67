/*
 * Dialog for choosing contour or AB-line navigation and for picking, creating, renaming, loading
 * or removing AB lines, each a pair of A and B latitude/longitude points. On load it copies the
 * shared lines and active points held in Draw2D and JHGPS into the fields and lstAB. The list
 * shows Draw2D.ABpoints first, then lines queued in tempABpoints. Create derives B from A and a
 * heading and adds the line straight to ABpoints. Add validates the typed points and either
 * renames a matching line or queues a new one, and Browse reloads lines from a file. Ok merges the
 * queued lines, activates the selected line, sets the navigation mode and closes, while Cancel
 * closes without merging.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace ZALRERIX.GPS
{
    /// <summary>
    /// Summary description for frmABline.
    /// </summary>
    public class frmABline : System.Windows.Forms.Form
    {
        private System.Windows.Forms.RadioButton radContour;
        private System.Windows.Forms.RadioButton radABLine;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ListBox lstAB;
        private System.Windows.Forms.TextBox txtBLon;
        private System.Windows.Forms.TextBox txtBLat;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtALon;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtALat;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radHemi;
        private System.Windows.Forms.RadioButton radWGS84;
        private System.Windows.Forms.TextBox txtDeg;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnNW;
        private System.Windows.Forms.Button btnEW;
        private System.Windows.Forms.Button btnNS;
        private System.Windows.Forms.Button btnNE;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox txtCLon;
        private System.Windows.Forms.TextBox txtCLat;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblPaddern;
        /// <summary>
        /// The combo holds five pattern entries; its selected index is kept in Setup.ABmode.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbABPaddern;
        private System.Windows.Forms.RadioButton radAutomaticActiveLine;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.RadioButton radManualActiveLine;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtABName;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnCreateAB;

        /// <summary>
        /// Lines added with Add in this dialog that are not yet in Draw2D.ABpoints. Rows of lstAB
        /// at ABpoints.Count and beyond refer to this list by subtracting ABpoints.Count, so both
        /// lists and lstAB must change together; Ok appends these lines to ABpoints.
        /// </summary>
        System.Collections.ArrayList tempABpoints = new System.Collections.ArrayList();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Main form, used by Ok to log the A, B and C points and to refresh the active AB line.
        /// </summary>
        private frmmain pmainform;

        /// <summary>
        /// InitializeComponent runs first so that every control exists before the form is used.
        /// </summary>
        public frmABline(frmmain mainform)
        {
            InitializeComponent();

            pmainform = mainform;
        }

        
        /// <summary>
        /// Centers the form on the primary screen's working area, then fills the fields from shared
        /// state and translates the captions. Example: a 1000-pixel-wide area and a 700-pixel-wide
        /// form give Left = 500 - 350 = 150.
        /// </summary>
        private void frmABline_Load(object sender, System.EventArgs e)
        {
            // center the form
            this.Left = Screen.PrimaryScreen.WorkingArea.Width / 2 - this.Width / 2;
            this.Top = Screen.PrimaryScreen.WorkingArea.Height / 2 - this.Height / 2;
            // The designer checks radABLine and starts groupBox2 disabled, so the line group is
            // enabled here to match AB-line mode.
            radContour.Checked = false;
            setvis(true);

            // Only HeliGPS lets the user choose the active-line rule. Setup.ABNEXT 0 selects
            // Manual and 2 selects Automatic, and any other value leaves the designer default,
            // which is Automatic.
            if (Setup.appname == "HeliGPS")
            {
                //--select active line
                if (Setup.ABNEXT == 0)
                {
                    radManualActiveLine.Checked = true;
                    radAutomaticActiveLine.Checked = false;
                }
                if (Setup.ABNEXT == 2)
                {
                    radManualActiveLine.Checked = false;
                    radAutomaticActiveLine.Checked = true;
                }
            }
            else
            {
                // Other apps always use the automatic rule (2), and its controls are hidden.
                Setup.ABNEXT = 2;
                radAutomaticActiveLine.Checked = true;
                radManualActiveLine.Visible = false;
                radAutomaticActiveLine.Visible = false;
                label13.Visible = false;
            }


            // With stored lines the list is filled and a row is selected. Otherwise point A is
            // prefilled from the active A point or, when its latitude is 0, from the current GPS
            // position, and B is cleared.
            if (Draw2D.ABpoints.Count > 0)
            {
                PopulateABLineList();
            }
            else
            {
                if (Draw2D.AB_pointALat != 0)
                {
                    txtALat.Text = Draw2D.AB_pointALat.ToString(CultureInfo.InvariantCulture);
                    txtALon.Text = Draw2D.AB_pointALon.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    txtALat.Text = JHGPS.currentlat.ToString(CultureInfo.InvariantCulture);
                    txtALon.Text = JHGPS.currentlon.ToString(CultureInfo.InvariantCulture);
                }
                txtBLat.Text = "";
                txtBLon.Text = "";
            }

            // HeliGPS shows the pattern combo and moves the mode radio buttons to make room for
            // it.
            if (Setup.appname == "HeliGPS")
            {
                lblPaddern.Visible = true;
                cmbABPaddern.Visible = true;
                radABLine.Left = 153;
                radContour.Left = 46;
            }
            else
            {
                lblPaddern.Visible = false;
                cmbABPaddern.Visible = false;
                radABLine.Left = 243;
                radContour.Left = 62;
            }

            // Setup.ABmode must be a valid index into the combo's items. Setting it raises
            // SelectedIndexChanged, which writes the same value back to Setup.ABmode.
            cmbABPaddern.SelectedIndex = Setup.ABmode;

            UpdateUI();
        }

        /// <summary>
        /// Appends one row per stored line and selects the row whose A point exactly equals the
        /// active A point, or the last row when none matches. Rows are only appended, so lstAB must
        /// be empty beforehand or rows repeat.
        /// </summary>
        private void PopulateABLineList()
        {
           
          
            if (Draw2D.ABpoints.Count > 0)
            {
                Draw2D.ABLATLON p;

                int index = 0;
                int listindex = -1;

                for (index = 0; index < Draw2D.ABpoints.Count; index++)
                {
                    p = (Draw2D.ABLATLON)Draw2D.ABpoints[index];
                    String str = gettextstr(index,p.name, p.AX, p.AY, p.BX, p.BY);
                    lstAB.Items.Add(str);
                    if ((Draw2D.AB_pointALat == p.AX) && (Draw2D.AB_pointALon == p.AY))
                        listindex = index;
                }
                // Selecting a row raises lstAB_SelectedIndexChanged, which fills the A, B, C and
                // heading fields from that line.
                if (listindex == -1)
                {
                    lstAB.SelectedIndex = Draw2D.ABpoints.Count - 1;
                }
                else
                {
                    lstAB.SelectedIndex = listindex;
                }
                // An active A point without a B point (B latitude 0) overrides what the selection
                // just filled: A shows the active point and B is blanked.
                if ((Draw2D.AB_pointBLat == 0) && (Draw2D.AB_pointALat != 0))
                {
                    txtALat.Text = Draw2D.AB_pointALat.ToString(CultureInfo.InvariantCulture);
                    txtALon.Text = Draw2D.AB_pointALon.ToString(CultureInfo.InvariantCulture);

                    txtBLat.Text = "";
                    txtBLon.Text = "";
                }
            }
        }
        /// <summary>
        /// Builds a list row: index, name, then A and B rounded to five decimals using the current
        /// culture's decimal separator. Example: (3, "Row", 48.1234567, 11.5, 48.2, 11.6) gives "3
        /// Row A= 48.12346,11.50000 - B= 48.20000,11.60000" with a dot separator.
        /// </summary>
        private String gettextstr(int i,string abname, double AX, double AY, double BX, double BY)
        {
            String res;
            res = i.ToString() + " " + abname
                  + " A= " + AX.ToString("0.00000") + "," + AY.ToString("0.00000")
                  + " - B= " + BX.ToString("0.00000") + "," + BY.ToString("0.00000");
            return res;
        
        }


        /// <summary>
        /// Shows the C-point fields only for HeliGPS and replaces captions with Setup.Getrmstring
        /// results, passing the current caption or an English word as the second argument.
        /// </summary>
        private void UpdateUI()
        {
           

            if (Setup.appname == "HeliGPS")
            {
                label10.Visible = true;
                label11.Visible = true;
                label12.Visible = true;
                txtCLat.Visible = true;
                txtCLon.Visible = true;
            }
            else
            {
                label10.Visible = false;
                label11.Visible = false;
                label12.Visible = false;
                txtCLat.Visible = false;
                txtCLon.Visible = false;
            }
            
            //----------------------------switch language strings ------------------
            btnBrowse.Text = Setup.Getrmstring("Browse", "Browse");
            this.Text = Setup.Getrmstring("Navigation", this.Text);
            label1.Text = Setup.Getrmstring("Point", label1.Text) + " A";
            label2.Text = Setup.Getrmstring("Point", label2.Text) + " B";
            label12.Text = Setup.Getrmstring("Point", label2.Text) + " C";
            label13.Text = Setup.Getrmstring("ActiveLine", "Select active line");
            label3.Text = Setup.Getrmstring("Lat", label3.Text);
            label4.Text = Setup.Getrmstring("Lon", label4.Text);
            label5.Text = Setup.Getrmstring("Lat", label3.Text);
            label6.Text = Setup.Getrmstring("Lon", label4.Text);
            label11.Text = Setup.Getrmstring("Lat", label3.Text);
            label10.Text = Setup.Getrmstring("Lon", label4.Text);
           
            // Splits the translated text at its first space so it shows on two lines; "Existing
            // lines" becomes "Existing" and "lines". Text without a space is used unchanged.
            String s = Setup.Getrmstring("Exist", label7.Text);
            int pos = s.IndexOf(' ');
            String outp = s;
            if (pos > -1)
            {
                outp = s.Substring(0, pos) + "\r\n" + s.Substring(pos+1);
            }
            label7.Text = outp;
            
            
            
            
            label8.Text = Setup.Getrmstring("Deg", label8.Text);
            label9.Text = Setup.Getrmstring("InfoAB", label9.Text);

            btnAdd.Text = Setup.Getrmstring("Add", "Add");
            btnCancel.Text = Setup.Getrmstring("Cancel", "Cancel");
            btnRemove.Text = Setup.Getrmstring("Remove", "Remove");
            btnOk.Text = Setup.Getrmstring("OK", "Ok");

            //----------------------------------------------------------------------
            groupBox1.Text = Setup.Getrmstring("Mode", groupBox1.Text);
            groupBox2.Text = Setup.Getrmstring("SABLine", groupBox2.Text);
            radABLine.Text = Setup.Getrmstring("SABLine", radABLine.Text);
            radContour.Text = Setup.Getrmstring("Contour", radContour.Text);
            radManualActiveLine.Text = Setup.Getrmstring("Manual", "Manual");
            radAutomaticActiveLine.Text = Setup.Getrmstring("Automatic", "Automatic");


            btnNS.Text = Setup.Getrmstring("NorthSouth", "N/S");
            btnNE.Text = Setup.Getrmstring("NorthEast", "N/E");
            btnEW.Text = Setup.Getrmstring("EastWest", "E/W");
            btnNW.Text = Setup.Getrmstring("NorthWest", "N/W");

        }

        private void txtBLon_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void testfornumeric(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (!System.Char.IsDigit(e.KeyChar) && !System.Char.IsControl(e.KeyChar) && e.KeyChar != 46 && e.KeyChar != 45 && e.KeyChar != 44)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Wired to txtDeg's KeyPress. It lets through digits, control keys, '.', '-' and ','.
        /// Enter (character 13) is a control key, so it passes and also creates the B point from
        /// the heading already typed.
        /// </summary>
        private void Degtestfornumeric(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (!System.Char.IsDigit(e.KeyChar) && !System.Char.IsControl(e.KeyChar) && e.KeyChar != 46 && e.KeyChar != 45 && e.KeyChar != 44)
            {
                e.Handled = true;
            }
            int intRes = e.KeyChar;
            if (intRes == 13)
            {
                CreateBpoint();
            }
        }

        /// <summary>
        /// Derives point B from point A and the heading in txtDeg, shows it and adds the new line
        /// directly to Draw2D.ABpoints, not to the queue. Parse errors and other exceptions are
        /// logged, and the dialog stays open.
        /// </summary>
        private void CreateBpoint()
        {
            try
            {
            double lata=ParseCoord(txtALat.Text);
            double lona=ParseCoord(txtALon.Text);

            double latb = 0;
            double lonb = 0;

            double angle = JHGPS.ConvertFromTXTCompasstoFGPS(txtDeg.Text);
            // A heading outside 0 to 360 inclusive creates no line; the B latitude box shows a
            // message instead.
            if ((angle >= 0) && (angle <= 360))
            {
                // B comes from JHGPS.getLatLonbyangle, given 1500, the heading and point A.
                // Rounding to 12 decimals shortens the text shown.
                JHGPS.getLatLonbyangle(1500, angle, lata, lona, ref latb, ref lonb);

                latb = Math.Round(latb, 12);
                lonb = Math.Round(lonb, 12);

                txtBLat.Text = latb.ToString(CultureInfo.InvariantCulture);
                txtBLon.Text = lonb.ToString(CultureInfo.InvariantCulture);

                Draw2D.ABLATLON p;
                p = new Draw2D.ABLATLON();
                p.AX = lata;
                p.AY = lona;
                p.BX = latb;
                p.BY = lonb;
                p.name = txtABName.Text;
                // For headings of exactly 45, 90, 0 or 315, the name comes from a direction
                // button's translated caption instead of the name box.
                if (angle == 45) p.name = btnNW.Text;
                if (angle == 90) p.name = btnNS.Text;
                if (angle == 0)  p.name = btnEW.Text;
                if (angle == 315)p.name = btnNE.Text;

                Draw2D.ABpoints.Add(p);

                // The row number counts both lists, so it can differ from the row's position. The
                // row is inserted at ABpoints.Count - 1 so that stored lines stay ahead of queued
                // ones, which the index mapping in lstAB_SelectedIndexChanged relies on.
                String str = gettextstr(Draw2D.ABpoints.Count + tempABpoints.Count, p.name, p.AX, p.AY, p.BX, p.BY);
                lstAB.Items.Insert(Draw2D.ABpoints.Count - 1, str);
                lstAB.SelectedIndex = Draw2D.ABpoints.Count - 1;

            }
            else
            {
                txtBLat.Text = "Invalid angle!";
            }
            }
            catch (System.Exception ex)
            {
                error.log(ex.ToString() + "\n" + ex.StackTrace);
            }
        }

        private static double ParseCoord(string s)
        {
            double v;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                return v;
            return Convert.ToDouble(s);
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            //------ cancel Form ----
            Close();
        }

        /// <summary>
        /// Commits the dialog: it moves queued lines into ABpoints, activates the selected line,
        /// sets the navigation mode and active-line rule, then closes. An exception is logged and
        /// leaves the dialog open.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                //---
                Draw2D.dusergrid = 0;
                int index = 0;
                
               //----------
                if (tempABpoints.Count > 0)
                {
                    Draw2D.ABLATLON p;

                    index = 0;
                    for (index = 0; index < tempABpoints.Count; index++)
                    {
                        p = (Draw2D.ABLATLON)tempABpoints[index];
                        Draw2D.ABpoints.Add(tempABpoints[index]);

                        if (pmainform.bLogToFile)
                        {
                            Draw2D.redrawing = true;
                            pmainform.snote = "pointA";
                            pmainform.storepos(true, p.AX, p.AY, 0, DateTime.Now, "N", 0);
                            pmainform.snote = "pointB";
                            pmainform.storepos(true, p.BX, p.BY, 0, DateTime.Now, "N", 0);
                            //
                            // For HeliGPS
                            //
                            if (Setup.appname == "HeliGPS")
                            {
                                if (p.CX > 0)
                                {
                                    pmainform.snote = "pointC";
                                    pmainform.storepos(true, p.CX, p.CY, 0, DateTime.Now, "N", 0);
                                }
                            }
                            Draw2D.redrawing = false;
                            
                        }
                    }
                }
                // Queued rows follow stored rows in lstAB and were just appended in that order, so
                // the selected index now addresses ABpoints directly. With no row selected,
                // contour mode is forced.
                index = lstAB.SelectedIndex;
                if (index >= 0)
                {
                    Draw2D.ABLATLON p = (Draw2D.ABLATLON)Draw2D.ABpoints[index];
                    Draw2D.AB_pointALat = p.AX;
                    Draw2D.AB_pointALon = p.AY;
                    Draw2D.AB_pointBLat = p.BX;
                    Draw2D.AB_pointBLon = p.BY;
                    Draw2D.AB_pointName = p.name;
                    //
                    // For HeliGPS
                    //
                    if (Setup.appname == "HeliGPS")
                    {
                        // The C point is copied only when its latitude is positive; otherwise the
                        // previous active C point stays.
                        if (p.CX > 0)
                        {
                            Draw2D.AB_pointCLat = p.CX;
                            Draw2D.AB_pointCLon = p.CY;
                        }
                    }
                    pmainform.updateABLine();
   
                }
                else
                    radContour.Checked = true;
                
                
                //---

                if (radContour.Checked)
                {
                    JHGPS.navigationmode = 0; // Contour
                }
                else
                {
                    JHGPS.navigationmode = 1; // ABLine
                }

                // ABNEXT uses 2 for automatic and 0 for manual, the same codes read in
                // frmABline_Load.
                if (radAutomaticActiveLine.Checked)
                {
                    Setup.ABNEXT = 2;
                }
                else
                {
                    Setup.ABNEXT = 0;
                }

               
                Close();
            }
            catch (System.Exception ex)
            {
                error.log(ex.ToString() + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// The two mode radio buttons keep each other opposite. Checking AB line enables the line
        /// group and clears contour, and unchecking it disables the group. The nested change events
        /// stop once a value no longer changes.
        /// </summary>
        private void radABLine_CheckedChanged(object sender, System.EventArgs e)
        {
            
            if (radABLine.Checked)
            {
                setvis(true);
                radContour.Checked=false;
            }
            else
            {
                setvis(false);
            }
        }

        /// <summary>
        /// Enables or disables every control in the AB-line group at once.
        /// </summary>
        private void setvis(bool anaus)
        {
            groupBox2.Enabled = anaus;
        }

        /// <summary>
        /// Fills the fields from the selected row. Rows below ABpoints.Count map to stored lines,
        /// and later rows map to tempABpoints at the row index minus ABpoints.Count; with 3 stored
        /// lines, row 4 is tempABpoints[1]. With no selection (-1), a freshly created line is
        /// shown.
        /// </summary>
        private void lstAB_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Draw2D.ABLATLON p;
            p = new Draw2D.ABLATLON();
            int index;
            if (lstAB.SelectedIndex >= Draw2D.ABpoints.Count)
            {
                index = lstAB.SelectedIndex - Draw2D.ABpoints.Count;
                p = (Draw2D.ABLATLON)tempABpoints[index];
            }
            else
            {
                if (lstAB.SelectedIndex >= 0)
                    p = (Draw2D.ABLATLON)Draw2D.ABpoints[lstAB.SelectedIndex];
            }
            // These use the current culture, unlike the invariant formatting elsewhere in this
            // form; ParseCoord accepts both forms.
            txtALat.Text = p.AX.ToString();
            txtALon.Text = p.AY.ToString();
            txtBLat.Text = p.BX.ToString();
            txtBLon.Text = p.BY.ToString();
            txtABName.Text = p.name;
            // C is shown only when its latitude is positive; otherwise the C fields are cleared.
            if (p.CX > 0)
            {
                txtCLat.Text = p.CX.ToString();
                txtCLon.Text = p.CY.ToString();
            }
            else
            {
                txtCLat.Text = "";
                txtCLon.Text = "";
            }

            // The heading box is refilled from the A-to-B direction converted by JHGPS to a
            // compass value, with three integer digits and one decimal; 7.5 shows as "007.5".
            double LatLonAngle = JHGPS.LatLonAngle(p.AX, p.AY, p.BX, p.BY);
            double angle = JHGPS.ConvertFromFGPStoCompass(LatLonAngle, true);

            txtDeg.Text = angle.ToString("000.0");
        }

        /// <summary>
        /// Validates the typed A and B points, then either renames every matching line or queues a
        /// new one. Latitudes must lie within ±90 and longitudes within ±180. Each failing range
        /// shows its own warning, and nothing is added. Parse failures are caught and logged.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                //
                // Add new AB line to the list
                //
                if (txtALat.Text.Length > 0)
                {
                    double lata = ParseCoord(txtALat.Text);
                    double lona = ParseCoord(txtALon.Text);
                    double latb = ParseCoord(txtBLat.Text);
                    double lonb = ParseCoord(txtBLon.Text);
                    bool   LatLonError = false;
                    
                    if ((lata > 90) || (lata < -90) || (latb > 90) || (latb < -90))
                    {
                        MessageBox.Show(this, Setup.Getrmstring("BadLat", "Bad latitude values!"),
                                           Setup.Getrmstring("MsgWarning", "Warning"));
                        LatLonError = true;
                    }

                    if ((lona > 180) || (lona < -180) || (lonb > 180) || (lonb < -180))
                    {
                        MessageBox.Show(this, Setup.Getrmstring("BadLon", "Bad longitude values!"),
                                           Setup.Getrmstring("MsgWarning", "Warning"));
                        LatLonError = true;
                    }
                                       
                    if (!LatLonError)
                    {
                        Draw2D.ABLATLON p;
                        p = new Draw2D.ABLATLON();
                        bool foundit = false;
                        int i;
                        // Matching needs exact double equality of all four coordinates and is
                        // checked in both ABpoints and tempABpoints. A match only takes the name
                        // from txtABName, which is written back into its list.
                        for (i = 0; i < Draw2D.ABpoints.Count; i++)
                        {
                            p = (Draw2D.ABLATLON)Draw2D.ABpoints[i];
                            if ((p.AX == lata) && (p.BX == latb) && (p.AY == lona) && (p.BY == lonb))
                            {
                                foundit = true;
                                if (p.name != txtABName.Text)
                                {
                                    p.name = txtABName.Text;
                                    Draw2D.ABpoints[i] = p;
                                }
                            }
                        }

                        for (i = 0; i < tempABpoints.Count; i++)
                        {
                            p = (Draw2D.ABLATLON)tempABpoints[i];
                            if ((p.AX == lata) && (p.BX == latb) && (p.AY == lona) && (p.BY == lonb))
                            {
                                foundit = true;
                                if (p.name != txtABName.Text)
                                {
                                    p.name = txtABName.Text;
                                    tempABpoints[i] = p;
                                }
                            }
                        }


                        // p is set to the typed values so that the row text reflects them,
                        // whatever record the loops last read.
                        p.AX = lata;
                        p.AY = lona;
                        p.BX = latb;
                        p.BY = lonb;
                        p.name = txtABName.Text;

                        String str;
                        // A new line goes only to tempABpoints, numbered ABpoints.Count +
                        // tempABpoints.Count after adding; it reaches ABpoints on Ok.
                        if (!foundit)
                        {
                            tempABpoints.Add(p);
                            str = gettextstr(Draw2D.ABpoints.Count + tempABpoints.Count, p.name, p.AX, p.AY, p.BX, p.BY);
                            lstAB.Items.Add(str);
                        }
                        else
                        {
                            // An existing line's row is found by text. The part from "A=" onward,
                            // built with index 0, is searched for in each row's part from "A="
                            // onward. Every matching row is selected and replaced, so its leading
                            // number becomes 0.
                            str = gettextstr(0, p.name, p.AX, p.AY, p.BX, p.BY);
                            int pos = str.IndexOf("A=");
                            String substr = str.Substring(pos);

                            for (i = 0; i < lstAB.Items.Count; i++)
                            {

                                String item = (String)lstAB.Items[i];
                                pos = item.IndexOf("A=");
                                item = item.Substring(pos);

                                if (item.IndexOf(substr) > -1)
                                {
                                    lstAB.SelectedIndex = i;
                                    lstAB.Items[i] = str;
                                }
                            }

                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                error.log(ex.ToString() + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Mirrors radABLine: checking contour unchecks AB line and vice versa, which toggles the
        /// line group through radABLine_CheckedChanged.
        /// </summary>
        private void radContour_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radContour.Checked)
                radABLine.Checked = false;
            else 
                radABLine.Checked = true;
        }

        private void txtDeg_TextChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Each direction button puts a fixed heading (0, 45, 90 or 135) in txtDeg and creates the
        /// line from it at once.
        /// </summary>
        private void btnNS_Click(object sender, System.EventArgs e)
        {
            txtDeg.Text = "0";
            CreateBpoint();
        }

        private void btnNW_Click(object sender, System.EventArgs e)
        {
            txtDeg.Text = "45";
            CreateBpoint();
        }

        private void btnEW_Click(object sender, System.EventArgs e)
        {
            txtDeg.Text = "90";
            CreateBpoint();
        }

        private void btnNE_Click(object sender, System.EventArgs e)
        {
            txtDeg.Text = "135";
            CreateBpoint();
        }

        private void groupBox2_Enter(object sender, System.EventArgs e)
        {
        
        }

        private void txtALat_TextChanged(object sender, System.EventArgs e)
        {
        
        }

        /// <summary>
        /// Lets the user pick an AB-line file. The dialog starts in the last field file's folder,
        /// or in the logs folder when there is none, and suggests the current log file name plus
        /// "-ab".
        /// </summary>
        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            try
            {
                openFileDialog1.Filter = "AB lines (*.log-ab)|*.log-ab|AB points (*.cs)|*.cs";
                if (Setup.LastFieldfile.Length > 0)
                {
                    openFileDialog1.InitialDirectory = System.IO.Path.GetDirectoryName(Setup.LastFieldfile);
                }
                else
                {
                    openFileDialog1.InitialDirectory = Setup.logspath;
                }
                openFileDialog1.Multiselect = false;
                if (Draw2D.sLogFile != null)
                    openFileDialog1.FileName = Draw2D.sLogFile + "-ab";
                else
                    openFileDialog1.FileName = ".log-ab";
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // The list is cleared and refilled through PopulateABLineList, then the
                    // pending rows are added again after it.
                    equipment.ReadABLines(openFileDialog1.FileName);
                    lstAB.Items.Clear();
                    PopulateABLineList();
                    for (int i = 0; i < tempABpoints.Count; i++)
                    {
                        Draw2D.ABLATLON p = (Draw2D.ABLATLON)tempABpoints[i];
                        // Queued rows are numbered from ABpoints.Count + 1 so that they follow the
                        // reloaded rows.
                        lstAB.Items.Add(gettextstr(Draw2D.ABpoints.Count + i + 1, p.name, p.AX, p.AY, p.BX, p.BY));
                    }
                }
            }
            catch (Exception ex)
            {
                error.log("btnhBrowse " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Stores the chosen pattern index; -1 (no selection) is ignored.
        /// </summary>
        private void cmbABPaddern_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbABPaddern.SelectedIndex > -1)
            {
                Setup.ABmode = cmbABPaddern.SelectedIndex;
            }
        }

        private void radAutomaticActiveLine_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void radManualActiveLine_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstAB.SelectedIndex > -1)
                {
                    int index = lstAB.SelectedIndex;
                    // The row is removed from the list, and its line from ABpoints, or from
                    // tempABpoints for rows past ABpoints.Count. The A fields then fall back to the
                    // active A point, or to the last position when its latitude is 0.
                    lstAB.Items.RemoveAt(index);
                    if (index >= Draw2D.ABpoints.Count)
                        tempABpoints.RemoveAt(index - Draw2D.ABpoints.Count);
                    else
                        Draw2D.ABpoints.RemoveAt(index);

                    if (Draw2D.AB_pointALat != 0)
                    {
                        txtALat.Text = Draw2D.AB_pointALat.ToString(CultureInfo.InvariantCulture);
                        txtALon.Text = Draw2D.AB_pointALon.ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        txtALat.Text = Draw2D.lastlat.ToString(CultureInfo.InvariantCulture);
                        txtALon.Text = Draw2D.lastlon.ToString(CultureInfo.InvariantCulture);
                    }
                    txtBLat.Text = "";
                    txtBLon.Text = "";
                }
            }
           
            catch (System.Exception)
            {
                // Logs the selected index whose removal failed.
                error.log("Attempt to remove AB-point " + lstAB.SelectedIndex);
            }
        }

        /// <summary>
        /// Same as pressing Enter in txtDeg: builds point B from A and the typed heading.
        /// </summary>
        private void btnCreateAB_Click(object sender, EventArgs e)
        {
            CreateBpoint();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmABline));
            this.radContour = new System.Windows.Forms.RadioButton();
            this.radABLine = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbABPaddern = new System.Windows.Forms.ComboBox();
            this.lblPaddern = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnRemove = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.txtABName = new System.Windows.Forms.TextBox();
            this.radAutomaticActiveLine = new System.Windows.Forms.RadioButton();
            this.radManualActiveLine = new System.Windows.Forms.RadioButton();
            this.label13 = new System.Windows.Forms.Label();
            this.txtCLon = new System.Windows.Forms.TextBox();
            this.txtCLat = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnNE = new System.Windows.Forms.Button();
            this.btnNW = new System.Windows.Forms.Button();
            this.btnEW = new System.Windows.Forms.Button();
            this.btnNS = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.txtDeg = new System.Windows.Forms.TextBox();
            this.radHemi = new System.Windows.Forms.RadioButton();
            this.radWGS84 = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.lstAB = new System.Windows.Forms.ListBox();
            this.txtBLon = new System.Windows.Forms.TextBox();
            this.txtBLat = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtALon = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtALat = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnCreateAB = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // radContour
            // 
            this.radContour.AutoSize = true;
            this.radContour.Location = new System.Drawing.Point(17, 22);
            this.radContour.Margin = new System.Windows.Forms.Padding(4);
            this.radContour.Name = "radContour";
            this.radContour.Size = new System.Drawing.Size(76, 21);
            this.radContour.TabIndex = 0;
            this.radContour.Text = "Contour";
            this.radContour.UseVisualStyleBackColor = true;
            this.radContour.CheckedChanged += new System.EventHandler(this.radContour_CheckedChanged);
            // 
            // radABLine
            // 
            this.radABLine.AutoSize = true;
            this.radABLine.Checked = true;
            this.radABLine.Location = new System.Drawing.Point(188, 24);
            this.radABLine.Margin = new System.Windows.Forms.Padding(4);
            this.radABLine.Name = "radABLine";
            this.radABLine.Size = new System.Drawing.Size(76, 21);
            this.radABLine.TabIndex = 1;
            this.radABLine.TabStop = true;
            this.radABLine.Text = "AB-Line";
            this.radABLine.UseVisualStyleBackColor = true;
            this.radABLine.CheckedChanged += new System.EventHandler(this.radABLine_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radContour);
            this.groupBox1.Controls.Add(this.radABLine);
            this.groupBox1.Controls.Add(this.cmbABPaddern);
            this.groupBox1.Controls.Add(this.lblPaddern);
            this.groupBox1.Location = new System.Drawing.Point(7, 15);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(657, 57);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Mode";
            // 
            // cmbABPaddern
            // 
            this.cmbABPaddern.FormattingEnabled = true;
            this.cmbABPaddern.Items.AddRange(new object[] {
            "Back to Back",
            "Racetrack ABC",
            "Racetrack Squeeze",
            "Racetrack Half",
            "Racetrack C-Pivot"});
            this.cmbABPaddern.Location = new System.Drawing.Point(432, 21);
            this.cmbABPaddern.Margin = new System.Windows.Forms.Padding(4);
            this.cmbABPaddern.Name = "cmbABPaddern";
            this.cmbABPaddern.Size = new System.Drawing.Size(217, 24);
            this.cmbABPaddern.TabIndex = 2;
            this.cmbABPaddern.SelectedIndexChanged += new System.EventHandler(this.cmbABPaddern_SelectedIndexChanged);
            // 
            // lblPaddern
            // 
            this.lblPaddern.AutoSize = true;
            this.lblPaddern.Location = new System.Drawing.Point(331, 26);
            this.lblPaddern.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPaddern.Name = "lblPaddern";
            this.lblPaddern.Size = new System.Drawing.Size(93, 17);
            this.lblPaddern.TabIndex = 3;
            this.lblPaddern.Text = "AB - Paddern";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnCreateAB);
            this.groupBox2.Controls.Add(this.btnRemove);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.txtABName);
            this.groupBox2.Controls.Add(this.radAutomaticActiveLine);
            this.groupBox2.Controls.Add(this.radManualActiveLine);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.txtCLon);
            this.groupBox2.Controls.Add(this.txtCLat);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.btnBrowse);
            this.groupBox2.Controls.Add(this.btnNE);
            this.groupBox2.Controls.Add(this.btnNW);
            this.groupBox2.Controls.Add(this.btnEW);
            this.groupBox2.Controls.Add(this.btnNS);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.btnAdd);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.txtDeg);
            this.groupBox2.Controls.Add(this.radHemi);
            this.groupBox2.Controls.Add(this.radWGS84);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.lstAB);
            this.groupBox2.Controls.Add(this.txtBLon);
            this.groupBox2.Controls.Add(this.txtBLat);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.txtALon);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.txtALat);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Enabled = false;
            this.groupBox2.Location = new System.Drawing.Point(7, 79);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(657, 334);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "AB Line";
            this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(520, 188);
            this.btnRemove.Margin = new System.Windows.Forms.Padding(4);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(111, 39);
            this.btnRemove.TabIndex = 26;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 143);
            this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(45, 17);
            this.label14.TabIndex = 25;
            this.label14.Text = "Name";
            // 
            // txtABName
            // 
            this.txtABName.Location = new System.Drawing.Point(108, 140);
            this.txtABName.Margin = new System.Windows.Forms.Padding(4);
            this.txtABName.Name = "txtABName";
            this.txtABName.Size = new System.Drawing.Size(281, 23);
            this.txtABName.TabIndex = 24;
            // 
            // radAutomaticActiveLine
            // 
            this.radAutomaticActiveLine.AutoSize = true;
            this.radAutomaticActiveLine.Checked = true;
            this.radAutomaticActiveLine.Location = new System.Drawing.Point(336, 17);
            this.radAutomaticActiveLine.Margin = new System.Windows.Forms.Padding(4);
            this.radAutomaticActiveLine.Name = "radAutomaticActiveLine";
            this.radAutomaticActiveLine.Size = new System.Drawing.Size(88, 21);
            this.radAutomaticActiveLine.TabIndex = 6;
            this.radAutomaticActiveLine.TabStop = true;
            this.radAutomaticActiveLine.Text = "Automatic";
            this.radAutomaticActiveLine.UseVisualStyleBackColor = true;
            this.radAutomaticActiveLine.CheckedChanged += new System.EventHandler(this.radAutomaticActiveLine_CheckedChanged);
            // 
            // radManualActiveLine
            // 
            this.radManualActiveLine.AutoSize = true;
            this.radManualActiveLine.Location = new System.Drawing.Point(168, 17);
            this.radManualActiveLine.Margin = new System.Windows.Forms.Padding(4);
            this.radManualActiveLine.Name = "radManualActiveLine";
            this.radManualActiveLine.Size = new System.Drawing.Size(72, 21);
            this.radManualActiveLine.TabIndex = 4;
            this.radManualActiveLine.Text = "Manual";
            this.radManualActiveLine.UseVisualStyleBackColor = true;
            this.radManualActiveLine.CheckedChanged += new System.EventHandler(this.radManualActiveLine_CheckedChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 20);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(114, 17);
            this.label13.TabIndex = 5;
            this.label13.Text = "Select active line";
            // 
            // txtCLon
            // 
            this.txtCLon.Location = new System.Drawing.Point(324, 109);
            this.txtCLon.Margin = new System.Windows.Forms.Padding(4);
            this.txtCLon.Name = "txtCLon";
            this.txtCLon.Size = new System.Drawing.Size(139, 23);
            this.txtCLon.TabIndex = 22;
            // 
            // txtCLat
            // 
            this.txtCLat.Location = new System.Drawing.Point(108, 109);
            this.txtCLat.Margin = new System.Windows.Forms.Padding(4);
            this.txtCLat.Name = "txtCLat";
            this.txtCLat.Size = new System.Drawing.Size(139, 23);
            this.txtCLat.TabIndex = 20;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(283, 113);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(32, 17);
            this.label10.TabIndex = 23;
            this.label10.Text = "Lon";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(71, 113);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(28, 17);
            this.label11.TabIndex = 21;
            this.label11.Text = "Lat";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 113);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 17);
            this.label12.TabIndex = 19;
            this.label12.Text = "Point C";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(521, 266);
            this.btnBrowse.Margin = new System.Windows.Forms.Padding(4);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(111, 39);
            this.btnBrowse.TabIndex = 18;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnNE
            // 
            this.btnNE.Location = new System.Drawing.Point(487, 105);
            this.btnNE.Margin = new System.Windows.Forms.Padding(4);
            this.btnNE.Name = "btnNE";
            this.btnNE.Size = new System.Drawing.Size(49, 30);
            this.btnNE.TabIndex = 12;
            this.btnNE.Text = "NE";
            this.btnNE.UseVisualStyleBackColor = true;
            this.btnNE.Click += new System.EventHandler(this.btnNE_Click);
            // 
            // btnNW
            // 
            this.btnNW.Location = new System.Drawing.Point(487, 45);
            this.btnNW.Margin = new System.Windows.Forms.Padding(4);
            this.btnNW.Name = "btnNW";
            this.btnNW.Size = new System.Drawing.Size(49, 30);
            this.btnNW.TabIndex = 11;
            this.btnNW.Text = "NW";
            this.btnNW.UseVisualStyleBackColor = true;
            this.btnNW.Click += new System.EventHandler(this.btnNW_Click);
            // 
            // btnEW
            // 
            this.btnEW.Location = new System.Drawing.Point(487, 75);
            this.btnEW.Margin = new System.Windows.Forms.Padding(4);
            this.btnEW.Name = "btnEW";
            this.btnEW.Size = new System.Drawing.Size(49, 30);
            this.btnEW.TabIndex = 10;
            this.btnEW.Text = "EW";
            this.btnEW.UseVisualStyleBackColor = true;
            this.btnEW.Click += new System.EventHandler(this.btnEW_Click);
            // 
            // btnNS
            // 
            this.btnNS.Location = new System.Drawing.Point(487, 13);
            this.btnNS.Margin = new System.Windows.Forms.Padding(4);
            this.btnNS.Name = "btnNS";
            this.btnNS.Size = new System.Drawing.Size(49, 30);
            this.btnNS.TabIndex = 9;
            this.btnNS.Text = "NS";
            this.btnNS.UseVisualStyleBackColor = true;
            this.btnNS.Click += new System.EventHandler(this.btnNS_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label9.Location = new System.Drawing.Point(117, 306);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(367, 17);
            this.label9.TabIndex = 17;
            this.label9.Text = "The selected AB-line will be the active AB-line after \"Ok\" !";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(397, 140);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(4);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(116, 39);
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = "Add name";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(544, 20);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(34, 17);
            this.label8.TabIndex = 15;
            this.label8.Text = "Deg";
            // 
            // txtDeg
            // 
            this.txtDeg.Location = new System.Drawing.Point(598, 17);
            this.txtDeg.Margin = new System.Windows.Forms.Padding(4);
            this.txtDeg.Name = "txtDeg";
            this.txtDeg.Size = new System.Drawing.Size(51, 23);
            this.txtDeg.TabIndex = 8;
            this.txtDeg.TextChanged += new System.EventHandler(this.txtDeg_TextChanged);
            this.txtDeg.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Degtestfornumeric);
            // 
            // radHemi
            // 
            this.radHemi.AutoSize = true;
            this.radHemi.Location = new System.Drawing.Point(11, 266);
            this.radHemi.Margin = new System.Windows.Forms.Padding(4);
            this.radHemi.Name = "radHemi";
            this.radHemi.Size = new System.Drawing.Size(56, 21);
            this.radHemi.TabIndex = 13;
            this.radHemi.Text = "UTM";
            this.radHemi.UseVisualStyleBackColor = true;
            this.radHemi.Visible = false;
            // 
            // radWGS84
            // 
            this.radWGS84.AutoSize = true;
            this.radWGS84.Checked = true;
            this.radWGS84.Location = new System.Drawing.Point(11, 245);
            this.radWGS84.Margin = new System.Windows.Forms.Padding(4);
            this.radWGS84.Name = "radWGS84";
            this.radWGS84.Size = new System.Drawing.Size(75, 21);
            this.radWGS84.TabIndex = 12;
            this.radWGS84.TabStop = true;
            this.radWGS84.Text = "WGS84";
            this.radWGS84.UseVisualStyleBackColor = true;
            this.radWGS84.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 199);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 17);
            this.label7.TabIndex = 11;
            this.label7.Text = "Existing";
            // 
            // lstAB
            // 
            this.lstAB.FormattingEnabled = true;
            this.lstAB.ItemHeight = 16;
            this.lstAB.Location = new System.Drawing.Point(108, 188);
            this.lstAB.Margin = new System.Windows.Forms.Padding(4);
            this.lstAB.Name = "lstAB";
            this.lstAB.Size = new System.Drawing.Size(405, 116);
            this.lstAB.TabIndex = 13;
            this.lstAB.SelectedIndexChanged += new System.EventHandler(this.lstAB_SelectedIndexChanged);
            // 
            // txtBLon
            // 
            this.txtBLon.Location = new System.Drawing.Point(324, 79);
            this.txtBLon.Margin = new System.Windows.Forms.Padding(4);
            this.txtBLon.Name = "txtBLon";
            this.txtBLon.Size = new System.Drawing.Size(139, 23);
            this.txtBLon.TabIndex = 6;
            this.txtBLon.TextChanged += new System.EventHandler(this.txtBLon_TextChanged);
            // 
            // txtBLat
            // 
            this.txtBLat.Location = new System.Drawing.Point(108, 79);
            this.txtBLat.Margin = new System.Windows.Forms.Padding(4);
            this.txtBLat.Name = "txtBLat";
            this.txtBLat.Size = new System.Drawing.Size(139, 23);
            this.txtBLat.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(283, 82);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(32, 17);
            this.label6.TabIndex = 7;
            this.label6.Text = "Lon";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(71, 82);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(28, 17);
            this.label5.TabIndex = 6;
            this.label5.Text = "Lat";
            // 
            // txtALon
            // 
            this.txtALon.Location = new System.Drawing.Point(324, 48);
            this.txtALon.Margin = new System.Windows.Forms.Padding(4);
            this.txtALon.Name = "txtALon";
            this.txtALon.Size = new System.Drawing.Size(139, 23);
            this.txtALon.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(283, 52);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 17);
            this.label4.TabIndex = 4;
            this.label4.Text = "Lon";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(71, 52);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(28, 17);
            this.label3.TabIndex = 3;
            this.label3.Text = "Lat";
            // 
            // txtALat
            // 
            this.txtALat.Location = new System.Drawing.Point(108, 48);
            this.txtALat.Margin = new System.Windows.Forms.Padding(4);
            this.txtALat.Name = "txtALat";
            this.txtALat.Size = new System.Drawing.Size(139, 23);
            this.txtALat.TabIndex = 3;
            this.txtALat.TextChanged += new System.EventHandler(this.txtALat_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 82);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "Point B";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 52);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Point A";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(528, 421);
            this.btnOk.Margin = new System.Windows.Forms.Padding(4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(116, 39);
            this.btnOk.TabIndex = 15;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(354, 421);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(116, 39);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // btnCreateAB
            // 
            this.btnCreateAB.Location = new System.Drawing.Point(558, 52);
            this.btnCreateAB.Margin = new System.Windows.Forms.Padding(4);
            this.btnCreateAB.Name = "btnCreateAB";
            this.btnCreateAB.Size = new System.Drawing.Size(91, 39);
            this.btnCreateAB.TabIndex = 27;
            this.btnCreateAB.Text = "Create";
            this.btnCreateAB.UseVisualStyleBackColor = true;
            this.btnCreateAB.Click += new System.EventHandler(this.btnCreateAB_Click);
            // 
            // frmABline
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(676, 468);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmABline";
            this.ShowIcon = false;
            this.Text = "Navigation";
            this.Load += new System.EventHandler(this.frmABline_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
