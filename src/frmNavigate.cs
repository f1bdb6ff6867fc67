/*
 * Lets the user pick a navigation target from a list of waypoints and set the distance at which
 * the nav line turns off. On load the list is read from Lastwaypoints.csv under Setup.logspath,
 * merged with point and note markers in Draw2D.DrawShapePoints, and shown with each entry's
 * distance from the current GPS position. Each row's Tag holds its index in myWaypointList, so row
 * selection still finds the right waypoint after sorting. Closing with OK stores the chosen target
 * and turn-off distance in Setup, passes every waypoint to shape, and writes the list back to the
 * same file.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;


namespace ZALRERIX.GPS
{
    /// <summary>
    /// Summary description for frmNavigate.
    /// </summary>
    public class frmNavigate : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnAddWaypoint;
        private System.Windows.Forms.TextBox txtTurnOFF;
        private System.Windows.Forms.Label lblTurnOFF;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnSaveAs;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Holds shape.shapepoint entries, file entries first and then appended map markers. It can
        /// include entries that are not point or note markers; those are kept and saved but never
        /// shown.
        /// </summary>
        private ArrayList myWaypointList = new ArrayList();
        private ListViewSorter.ListViewColumnSorter lvwColumnSorter;

        public frmNavigate()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            listView1.ItemActivate +=new EventHandler(listView1_ItemActivate);

            //
            // Create an instance of a ListView column sorter and assign it
            // to the ListView.
            lvwColumnSorter = new ListViewSorter.ListViewColumnSorter();
            this.listView1.ListViewItemSorter = lvwColumnSorter;
            // Column 4 is Distance, the fifth column added in frmNavigate_Load, so rows start
            // sorted by distance before any header click.
            lvwColumnSorter.SortColumn = 4;

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Applies the dialog's choices and closes. With a row selected, its Tag index picks the
        /// target waypoint; with none, the target is reset to 0,0. The waypoint file is rewritten
        /// in both cases.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
                string key = listView1.SelectedItems[0].Tag.ToString();
                int i = (System.Convert.ToInt32(key));
                shape.shapepoint sp = new shape.shapepoint();
                // Tag holds the index into myWaypointList set in updateList, not the row position,
                // so this stays correct after the list view is re-sorted.
                sp = (shape.shapepoint)myWaypointList[i];


                Setup.NAVLineLat = sp.dlat ;
                Setup.NAVLineLon = sp.dlon ;

                //now add all waypoints to nav line
                for (int ii = 0; ii < myWaypointList.Count; ii++)
                {
                    // Every waypoint, not just the selected one, is handed to shape.addshapepoint.
                    // An entry with an empty Ident first gets the next number from
                    // Draw2D.lastNotenumber; for example, with lastNotenumber at 7, two unnamed
                    // entries become "8" and "9".
                    sp = (shape.shapepoint)myWaypointList[ii];
                    if (sp.Ident==""){
                     Draw2D.lastNotenumber++;
                        sp.Ident= Draw2D.lastNotenumber.ToString() ;
                        
                    }
                    shape.addshapepoint(sp, false, false);
                   

                }
            }
            else
            {
                Setup.NAVLineLat = 0;
                Setup.NAVLineLon = 0;
            }
            // The list is saved before the turn-off text is read, so a bad number in the text box
            // does not stop the save.
            shape.writewaypoints(myWaypointList, Setup.logspath + "\\Lastwaypoints.csv",false);
            // The stored distance is metres. In km/h mode the typed value is already metres;
            // otherwise it is feet and is multiplied by 0.3048, so typing 100 stores 30.48.
            if (Setup.speed == Setup.Getrmstring("kmh","km/h"))
            {
                try
                {
                    Setup.NAVLineTurnOFFDistance = Convert.ToDouble(txtTurnOFF.Text);
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                   double dist= Convert.ToDouble(txtTurnOFF.Text);
                   Setup.NAVLineTurnOFFDistance = dist *0.3048;
                }
                catch
                {
                }

            }
            this.Close();
        }

        /// <summary>
        /// Replaces the designer captions with localized strings from Setup.Getrmstring, whose
        /// second argument is the fallback text.
        /// </summary>
        void UpdateUI()
        {
            btnClose.Text = Setup.Getrmstring("OK", "Ok");
            lblTurnOFF.Text = Setup.Getrmstring("TurnOFF", "Turn OFF");
            this.Text = Setup.Getrmstring("Navigate", "Navigate to");
            btnAddWaypoint.Text = Setup.Getrmstring("AddWaypoint", "Add Waypoint");
            btnSaveAs.Text = Setup.Getrmstring("SaveAs", "Save as");
            btnClear.Text = Setup.Getrmstring("Clear", "Clear");
            label2.Text = Setup.Getrmstring("NavlineONOFF", "Toggle nav-line ON/OFF with K");
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView1 = new System.Windows.Forms.ListView();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnAddWaypoint = new System.Windows.Forms.Button();
            this.txtTurnOFF = new System.Windows.Forms.TextBox();
            this.lblTurnOFF = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnSaveAs = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(2, 2);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(504, 301);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            this.listView1.ItemActivate += new System.EventHandler(this.listView1_ItemActivate);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(412, 347);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(93, 32);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnAddWaypoint
            // 
            this.btnAddWaypoint.Location = new System.Drawing.Point(290, 347);
            this.btnAddWaypoint.Name = "btnAddWaypoint";
            this.btnAddWaypoint.Size = new System.Drawing.Size(117, 32);
            this.btnAddWaypoint.TabIndex = 2;
            this.btnAddWaypoint.Text = "Add waypoints";
            this.btnAddWaypoint.UseVisualStyleBackColor = true;
            this.btnAddWaypoint.Click += new System.EventHandler(this.btnAddWaypoint_Click);
            // 
            // txtTurnOFF
            // 
            this.txtTurnOFF.Location = new System.Drawing.Point(107, 317);
            this.txtTurnOFF.Name = "txtTurnOFF";
            this.txtTurnOFF.Size = new System.Drawing.Size(57, 20);
            this.txtTurnOFF.TabIndex = 3;
            this.txtTurnOFF.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTurnOFF.TextChanged += new System.EventHandler(this.txtTurnOFF_TextChanged);
            this.txtTurnOFF.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
            // 
            // lblTurnOFF
            // 
            this.lblTurnOFF.AutoSize = true;
            this.lblTurnOFF.Location = new System.Drawing.Point(11, 320);
            this.lblTurnOFF.Name = "lblTurnOFF";
            this.lblTurnOFF.Size = new System.Drawing.Size(52, 13);
            this.lblTurnOFF.TabIndex = 4;
            this.lblTurnOFF.Text = "Turn OFF";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(170, 320);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(15, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "m";
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(190, 347);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(93, 32);
            this.btnClear.TabIndex = 6;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Location = new System.Drawing.Point(92, 346);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(93, 32);
            this.btnSaveAs.TabIndex = 7;
            this.btnSaveAs.Text = "Save as";
            this.btnSaveAs.UseVisualStyleBackColor = true;
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(212, 320);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(166, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Toggle nav-line ON/OFF with \' K \'";
            // 
            // frmNavigate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(511, 387);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnSaveAs);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTurnOFF);
            this.Controls.Add(this.txtTurnOFF);
            this.Controls.Add(this.btnAddWaypoint);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.listView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNavigate";
            this.ShowIcon = false;
            this.Text = "Navigate";
            this.Load += new System.EventHandler(this.frmNavigate_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Centres the form on the primary screen, builds the five columns, fills the turn-off box,
        /// then loads, merges and displays the waypoints. updateList must follow the merge because
        /// it reads myWaypointList.
        /// </summary>
        private void frmNavigate_Load(object sender, System.EventArgs e)
        {
            this.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / 2 - this.Width / 2;
            this.Top = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / 2 - this.Height / 2;
            //build column names
            ColumnHeader colid = new ColumnHeader();
            colid.Text = "No";
            colid.Width = 30;
            this.listView1.Columns.Add(colid);

            ColumnHeader HeaderName = new ColumnHeader();
            HeaderName.Text = Setup.Getrmstring("Latitude", "Latitude");
            HeaderName.Width = 90;
            this.listView1.Columns.Add(HeaderName);

            ColumnHeader HeaderAcre = new ColumnHeader();
            HeaderAcre.Text = Setup.Getrmstring("Longitude", "Longitude"); 
            HeaderAcre.Width = 90;
            this.listView1.Columns.Add(HeaderAcre);

            ColumnHeader HeaderUpdate = new ColumnHeader();
            HeaderUpdate.Text =  Setup.Getrmstring("Name", "Name");  
            HeaderUpdate.Width = 170;
            this.listView1.Columns.Add(HeaderUpdate);

            ColumnHeader HeaderInfo = new ColumnHeader();
            HeaderInfo.Text =  Setup.Getrmstring("Distance", "Distance");
            HeaderInfo.Width = 90;
            this.listView1.Columns.Add(HeaderInfo);

            // The saved distance is metres. In other speed units it is shown in feet, so a stored
            // 30.48 shows as "100", and the unit label becomes a single quote.
            if (Setup.speed == Setup.Getrmstring("kmh", "km/h"))
            {
                txtTurnOFF.Text = Setup.NAVLineTurnOFFDistance.ToString("0");
                label1.Text = "m";
            }
            else
            {
                txtTurnOFF.Text = (Setup.NAVLineTurnOFFDistance / 0.3048).ToString("0");
                label1.Text = "'";
            }
            myWaypointList = shape.readwaypoints(Setup.logspath + "\\Lastwaypoints.csv");
            updateLocalWaypointList();
            updateList();
            UpdateUI();
        }

        #region localwaypointlist
        /// <summary>
        /// Appends map markers from Draw2D.DrawShapePoints to myWaypointList. For "point" markers
        /// and markers whose imagename starts with "note", the marker is skipped when a waypoint
        /// has the same latitude and longitude after rounding to 11 decimals. Markers with any
        /// other imagename are appended without that check.
        /// </summary>
        void updateLocalWaypointList()
        {
            //add waypoints from still visable points (not deleted)
            shape.shapepoint sp = new shape.shapepoint();
            shape.shapepoint sp2 = new shape.shapepoint();
            bool canadd = true;
            for (int t = 0; t < Draw2D.DrawShapePoints.Count; t++)
            {
                sp = (shape.shapepoint)Draw2D.DrawShapePoints[t];
                // Rounding both sides to 11 places makes coordinates that differ only beyond that
                // place count as the same point.
                double lat1 = Math.Round(sp.dlat, 11);
                double lon1 = Math.Round(sp.dlon, 11);
                canadd = true;
                if (sp.imagename == "point" || sp.imagename.IndexOf("note")==0)
                {
                    //go through waypointlist and check if exists
                    for (int td = 0; td < myWaypointList.Count; td++)
                    {
                        sp2 = (shape.shapepoint)myWaypointList[td];
                        double lat2 = Math.Round(sp2.dlat, 11);
                        double lon2 = Math.Round(sp2.dlon, 11); ;
                        if ((lat1 == lat2) && (lon2 == lon1))
                        {
                            canadd = false;
                            break;
                        }

                    }
                }
                if (canadd) myWaypointList.Add(sp);
            }
        }

        /// <summary>
        /// Rebuilds the list view from myWaypointList, showing only point and note entries with
        /// Ident, latitude, longitude, Info and distance. Any exception is logged through error.log
        /// instead of being thrown.
        /// </summary>
        void updateList()
        {
            try
            {
                double dist = 0;
                this.listView1.Items.Clear();
                ListViewItem lv;
                ListViewItem.ListViewSubItem si;
                shape.shapepoint pshapepoint = new shape.shapepoint();
                this.listView1.BeginUpdate();
                for (int t = 0; t < myWaypointList.Count; t++)
                {
                    pshapepoint = (shape.shapepoint)myWaypointList[t];
                    if (pshapepoint.imagename == "point" || pshapepoint.imagename.IndexOf("note")==0)
                    {
                        lv = new ListViewItem();
                        lv.Text = pshapepoint.Ident;                    
                        // The index into myWaypointList is stored rather than the row number, so
                        // skipped entries and re-sorting do not break the lookup in
                        // btnClose_Click.
                        lv.Tag = (Object)t;
                        si = new ListViewItem.ListViewSubItem();
                        si.Text = pshapepoint.dlat.ToString();
                        lv.SubItems.Add(si);
                        si = new ListViewItem.ListViewSubItem();
                        si.Text = pshapepoint.dlon.ToString();
                        lv.SubItems.Add(si);
                        si = new ListViewItem.ListViewSubItem();
                        si.Text = pshapepoint.Info ;
                        lv.SubItems.Add(si);
                        si = new ListViewItem.ListViewSubItem();

                        // A current latitude of exactly 0 is taken as no position, and the
                        // distance shows "-".
                        if (JHGPS.currentlat != 0)
                        {
                            dist = JHGPS.distance(pshapepoint.dlat, pshapepoint.dlon, JHGPS.currentlat, JHGPS.currentlon);
                            // The distance is treated as metres. In km/h mode it is shown with one
                            // decimal. Otherwise values over 1000 become miles (×0.000621371) and
                            // the rest become feet (÷0.3048), so 1500 gives "0.9 mi" and 500 gives
                            // "1640 '".
                            if (Setup.speed == Setup.Getrmstring("kmh","km/h"))
                            {
                                si.Text = dist.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " m";
                            }
                            else
                            {
                                if (dist > 1000)
                                {
                                    double miles = (dist * 0.000621371);
                                    si.Text = miles.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " mi";
                                }
                                else
                                {
                                    double feet = (dist / 0.3048);
                                    si.Text = feet.ToString("0", System.Globalization.CultureInfo.InvariantCulture) + " \'";
                                }
                            }
                        }
                        else
                        {
                            si.Text = "-";
                        }

                        lv.SubItems.Add(si);

                        this.listView1.Items.Add(lv);
                        // t counts all entries, hidden ones included, so filling stops right after
                        // adding a shown entry whose index is above 500.
                        if (t > 500)
                        {
                            break;
                        }
                    }

                }

                this.listView1.EndUpdate();
                this.listView1.View = View.Details;


            }
            catch (Exception er)
            {
                error.log(er.Message + er.StackTrace);
            }

        }
        /// <summary>
        /// Reads the activated row's index but takes no action, so activating a row neither sets a
        /// target nor closes the form.
        /// </summary>
        private void listView1_ItemActivate(object sender, EventArgs e)
        {
            ListView selectedlist = (ListView)sender;

            string key = selectedlist.SelectedItems[0].Tag.ToString();
            int i = (System.Convert.ToInt32(key));
            //we don't automatically select and close
           
        }
        #endregion
        private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
                string key = listView1.SelectedItems[0].Tag.ToString();
                int i = (System.Convert.ToInt32(key));
   
            }

        }

        /// <summary>
        /// frmWaypoints runs modally; afterwards new map markers are merged and the list is
        /// rebuilt. Merging only appends, so existing indexes in myWaypointList do not change.
        /// </summary>
        private void btnAddWaypoint_Click(object sender, EventArgs e)
        {
            frmWaypoints frm = new frmWaypoints();
            frm.ShowDialog(this);
            updateLocalWaypointList();
            updateList();
        }

        private void chkSort_CheckedChanged(object sender, EventArgs e)
        {
        
           
            updateList();
        }

        #region listview sorting
        /// <summary>
        /// Clicking the current sort column flips its direction; clicking another column makes it
        /// the sort column in ascending order. Only the rows move, not myWaypointList.
        /// </summary>
        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListView myListView = (ListView)sender;
            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            myListView.Sort();

        } 
        #endregion

        private void txtTurnOFF_TextChanged(object sender, EventArgs e)
        {

        }

        #region testfornumeric
       
        /// <summary>
        /// Blocks every key except digits, control keys such as Backspace, '.', '-' and ','. It
        /// does not check where they are placed, so text like "1-2" can be typed and is then
        /// dropped by the parse in btnClose_Click.
        /// </summary>
        private void testfornumeric(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != '-' && e.KeyChar != ','))
            {
                e.Handled = true;
            }
        }
        #endregion
        /// <summary>
        /// For each waypoint, removes from Draw2D.DrawShapePoints the first marker with exactly
        /// equal coordinates (no rounding, unlike updateLocalWaypointList). It then empties the
        /// list and deletes Lastwaypoints.csv. An exception is logged and skips the remaining
        /// steps.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {

                //get points list visible on map
                
                shape.shapepoint wp = new shape.shapepoint();
                shape.shapepoint sp = new shape.shapepoint();
                for (int i = 0; i < myWaypointList.Count; i++)
                {
                    wp = (shape.shapepoint)myWaypointList[i];
                    for (int t = 0; t < Draw2D.DrawShapePoints.Count; t++)
                    {
                        sp = (shape.shapepoint)Draw2D.DrawShapePoints[t];
                        if (sp.dlon == wp.dlon && sp.dlat == wp.dlat)
                        {
                            Draw2D.DrawShapePoints.RemoveAt(t);
                            break;
                        }
                    }


                }
                
                myWaypointList.Clear();
                listView1.Items.Clear();
                // The empty BeginUpdate/EndUpdate pair makes the emptied list view repaint.
                this.listView1.BeginUpdate();
                this.listView1.EndUpdate(); //refresh

                //delete the waypoints file
                FileInfo fi = new FileInfo(Setup.logspath + "\\Lastwaypoints.csv");
                if (fi.Exists) fi.Delete();
            }
            catch (Exception er)
            {
                error.log(er.Message + er.StackTrace);
            }
        }

        /// <summary>
        /// Offers Setup.LastCVSfile as the default name and writes the whole myWaypointList, hidden
        /// entries included, to the chosen CSV file. Cancelling writes nothing.
        /// </summary>
        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            string Filename = Setup.LastCVSfile;
            saveFileDialog1.DefaultExt = "csv";
            saveFileDialog1.Filter = "csv files (*.csv)|*.csv";
            saveFileDialog1.FileName = Filename;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Filename = saveFileDialog1.FileName;
                shape.writewaypoints(myWaypointList, Filename,false);
               
            }


        }

   
    }
}
