/*
 * Exports GPS operation data or existing shapes to Google Earth KMZ/KML files, either one file at
 * a time or as a batch over several log files. Load restores the last export type from
 * Setup.ExportGoogleSelection, and the radio handlers write the choice back. The Export button
 * reads the North-South and East-West offsets, negates them, asks for a target file and passes
 * everything to one of the shape.createKML methods. Batch loads each chosen log through the main
 * form and writes one kmz per log into a chosen folder. State is shared through the static Setup,
 * Draw2D and equipment classes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using DotNetPerls;

namespace ZALRERIX.GPS
{
	/// <summary>
	/// Dialog that holds the main form so it can clear and reload data, build the boundary shape
	/// and refresh the area display.
	/// </summary>
	public class frmExportGoogle : System.Windows.Forms.Form
	{
        private System.Windows.Forms.GroupBox grpType;
        private System.Windows.Forms.RadioButton radGooglePathPoint;
        private System.Windows.Forms.RadioButton radGooglePathPolygon;
        private System.Windows.Forms.RadioButton radGoogleShape;
        private System.Windows.Forms.GroupBox grpGoogleOffsets;
        private System.Windows.Forms.Label lblunit;
        private System.Windows.Forms.TextBox txtEW;
        private System.Windows.Forms.TextBox txtNS;
        private System.Windows.Forms.Label lblEW;
        private System.Windows.Forms.Label lblNS;
        private System.Windows.Forms.Label lblunit2;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button btnBatch;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.TextBox txtBatchUpdate;
        private System.Windows.Forms.CheckBox chkTravel;
        /// <summary>
        /// Main form whose clear, readposdatafromfile, CreateShape and DisplayAcres methods this
        /// dialog drives.
        /// </summary>
        private frmmain pmainform;
        private System.Windows.Forms.RadioButton radGoogleExistingShape;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set true when a batch loop starts and never reset here, so after a batch the Export
        /// button only closes the form.
        /// </summary>
        private Boolean batchprocess = false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls must exist before the main form reference is used by any handler.
        /// </summary>
        public frmExportGoogle(frmmain mainform)
        {
            InitializeComponent();
            pmainform = mainform;
        }

        /// <summary>
        /// chkTravel starts checked but hidden. txtBatchUpdate sits over the Offsets group and
        /// stays hidden until a batch runs. The existing-shapes radio shares the boundaries
        /// handler, and both offset boxes share one key filter. No radio is checked here; Load
        /// picks one.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpType = new System.Windows.Forms.GroupBox();
            this.chkTravel = new System.Windows.Forms.CheckBox();
            this.radGooglePathPoint = new System.Windows.Forms.RadioButton();
            this.radGooglePathPolygon = new System.Windows.Forms.RadioButton();
            this.radGoogleShape = new System.Windows.Forms.RadioButton();
            this.grpGoogleOffsets = new System.Windows.Forms.GroupBox();
            this.txtBatchUpdate = new System.Windows.Forms.TextBox();
            this.lblunit2 = new System.Windows.Forms.Label();
            this.lblunit = new System.Windows.Forms.Label();
            this.txtEW = new System.Windows.Forms.TextBox();
            this.txtNS = new System.Windows.Forms.TextBox();
            this.lblEW = new System.Windows.Forms.Label();
            this.lblNS = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.btnBatch = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.radGoogleExistingShape = new System.Windows.Forms.RadioButton();
            this.grpType.SuspendLayout();
            this.grpGoogleOffsets.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpType
            // 
            this.grpType.Controls.Add(this.radGoogleExistingShape);
            this.grpType.Controls.Add(this.chkTravel);
            this.grpType.Controls.Add(this.radGooglePathPoint);
            this.grpType.Controls.Add(this.radGooglePathPolygon);
            this.grpType.Controls.Add(this.radGoogleShape);
            this.grpType.Location = new System.Drawing.Point(16, 15);
            this.grpType.Margin = new System.Windows.Forms.Padding(4);
            this.grpType.Name = "grpType";
            this.grpType.Padding = new System.Windows.Forms.Padding(4);
            this.grpType.Size = new System.Drawing.Size(337, 127);
            this.grpType.TabIndex = 0;
            this.grpType.TabStop = false;
            this.grpType.Text = "Type";
            // 
            // chkTravel
            // 
            this.chkTravel.AutoSize = true;
            this.chkTravel.Checked = true;
            this.chkTravel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTravel.Location = new System.Drawing.Point(176, 64);
            this.chkTravel.Margin = new System.Windows.Forms.Padding(4);
            this.chkTravel.Name = "chkTravel";
            this.chkTravel.Size = new System.Drawing.Size(136, 20);
            this.chkTravel.TabIndex = 3;
            this.chkTravel.Text = "Include travel/OFF";
            this.chkTravel.UseVisualStyleBackColor = true;
            this.chkTravel.Visible = false;
            // 
            // radGooglePathPoint
            // 
            this.radGooglePathPoint.AutoSize = true;
            this.radGooglePathPoint.Location = new System.Drawing.Point(23, 92);
            this.radGooglePathPoint.Margin = new System.Windows.Forms.Padding(4);
            this.radGooglePathPoint.Name = "radGooglePathPoint";
            this.radGooglePathPoint.Size = new System.Drawing.Size(93, 20);
            this.radGooglePathPoint.TabIndex = 2;
            this.radGooglePathPoint.TabStop = true;
            this.radGooglePathPoint.Text = "Path (point)";
            this.radGooglePathPoint.UseVisualStyleBackColor = true;
            this.radGooglePathPoint.CheckedChanged += new System.EventHandler(this.radGooglePathPoint_CheckedChanged);
            // 
            // radGooglePathPolygon
            // 
            this.radGooglePathPolygon.AutoSize = true;
            this.radGooglePathPolygon.Location = new System.Drawing.Point(23, 67);
            this.radGooglePathPolygon.Margin = new System.Windows.Forms.Padding(4);
            this.radGooglePathPolygon.Name = "radGooglePathPolygon";
            this.radGooglePathPolygon.Size = new System.Drawing.Size(113, 20);
            this.radGooglePathPolygon.TabIndex = 1;
            this.radGooglePathPolygon.TabStop = true;
            this.radGooglePathPolygon.Text = "Path (polygon)";
            this.radGooglePathPolygon.UseVisualStyleBackColor = true;
            this.radGooglePathPolygon.CheckedChanged += new System.EventHandler(this.radGooglePathPolygon_CheckedChanged);
            // 
            // radGoogleShape
            // 
            this.radGoogleShape.AutoSize = true;
            this.radGoogleShape.Location = new System.Drawing.Point(23, 42);
            this.radGoogleShape.Margin = new System.Windows.Forms.Padding(4);
            this.radGoogleShape.Name = "radGoogleShape";
            this.radGoogleShape.Size = new System.Drawing.Size(155, 20);
            this.radGoogleShape.TabIndex = 0;
            this.radGoogleShape.TabStop = true;
            this.radGoogleShape.Text = "Boundaries (polygon)";
            this.radGoogleShape.UseVisualStyleBackColor = true;
            this.radGoogleShape.CheckedChanged += new System.EventHandler(this.radGoogleShape_CheckedChanged);
            // 
            // grpGoogleOffsets
            // 
            this.grpGoogleOffsets.Controls.Add(this.txtBatchUpdate);
            this.grpGoogleOffsets.Controls.Add(this.lblunit2);
            this.grpGoogleOffsets.Controls.Add(this.lblunit);
            this.grpGoogleOffsets.Controls.Add(this.txtEW);
            this.grpGoogleOffsets.Controls.Add(this.txtNS);
            this.grpGoogleOffsets.Controls.Add(this.lblEW);
            this.grpGoogleOffsets.Controls.Add(this.lblNS);
            this.grpGoogleOffsets.Location = new System.Drawing.Point(15, 150);
            this.grpGoogleOffsets.Margin = new System.Windows.Forms.Padding(4);
            this.grpGoogleOffsets.Name = "grpGoogleOffsets";
            this.grpGoogleOffsets.Padding = new System.Windows.Forms.Padding(4);
            this.grpGoogleOffsets.Size = new System.Drawing.Size(339, 94);
            this.grpGoogleOffsets.TabIndex = 1;
            this.grpGoogleOffsets.TabStop = false;
            this.grpGoogleOffsets.Text = "Offsets";
            // 
            // txtBatchUpdate
            // 
            this.txtBatchUpdate.Location = new System.Drawing.Point(-2, -31);
            this.txtBatchUpdate.Margin = new System.Windows.Forms.Padding(4);
            this.txtBatchUpdate.Multiline = true;
            this.txtBatchUpdate.Name = "txtBatchUpdate";
            this.txtBatchUpdate.ReadOnly = true;
            this.txtBatchUpdate.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBatchUpdate.Size = new System.Drawing.Size(333, 228);
            this.txtBatchUpdate.TabIndex = 5;
            this.txtBatchUpdate.Visible = false;
            // 
            // lblunit2
            // 
            this.lblunit2.AutoSize = true;
            this.lblunit2.Location = new System.Drawing.Point(239, 50);
            this.lblunit2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblunit2.Name = "lblunit2";
            this.lblunit2.Size = new System.Drawing.Size(19, 16);
            this.lblunit2.TabIndex = 5;
            this.lblunit2.Text = "m";
            // 
            // lblunit
            // 
            this.lblunit.AutoSize = true;
            this.lblunit.Location = new System.Drawing.Point(239, 20);
            this.lblunit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblunit.Name = "lblunit";
            this.lblunit.Size = new System.Drawing.Size(19, 16);
            this.lblunit.TabIndex = 4;
            this.lblunit.Text = "m";
            // 
            // txtEW
            // 
            this.txtEW.Location = new System.Drawing.Point(156, 47);
            this.txtEW.Margin = new System.Windows.Forms.Padding(4);
            this.txtEW.Name = "txtEW";
            this.txtEW.Size = new System.Drawing.Size(73, 22);
            this.txtEW.TabIndex = 3;
            this.txtEW.Text = "0.0";
            this.txtEW.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtEW.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNS_KeyPress);
            // 
            // txtNS
            // 
            this.txtNS.Location = new System.Drawing.Point(156, 16);
            this.txtNS.Margin = new System.Windows.Forms.Padding(4);
            this.txtNS.Name = "txtNS";
            this.txtNS.Size = new System.Drawing.Size(73, 22);
            this.txtNS.TabIndex = 2;
            this.txtNS.Text = "0.0";
            this.txtNS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNS.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNS_KeyPress);
            // 
            // lblEW
            // 
            this.lblEW.AutoSize = true;
            this.lblEW.Location = new System.Drawing.Point(21, 50);
            this.lblEW.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblEW.Name = "lblEW";
            this.lblEW.Size = new System.Drawing.Size(70, 16);
            this.lblEW.TabIndex = 1;
            this.lblEW.Text = "East-West";
            // 
            // lblNS
            // 
            this.lblNS.AutoSize = true;
            this.lblNS.Location = new System.Drawing.Point(21, 20);
            this.lblNS.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNS.Name = "lblNS";
            this.lblNS.Size = new System.Drawing.Size(78, 16);
            this.lblNS.TabIndex = 0;
            this.lblNS.Text = "North-South";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(243, 261);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(104, 39);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "Export";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(132, 261);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(103, 39);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnBatch
            // 
            this.btnBatch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBatch.Location = new System.Drawing.Point(13, 261);
            this.btnBatch.Margin = new System.Windows.Forms.Padding(4);
            this.btnBatch.Name = "btnBatch";
            this.btnBatch.Size = new System.Drawing.Size(111, 39);
            this.btnBatch.TabIndex = 4;
            this.btnBatch.Text = "Batch";
            this.btnBatch.UseVisualStyleBackColor = true;
            this.btnBatch.Click += new System.EventHandler(this.btnBatch_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // radGoogleExistingShape
            // 
            this.radGoogleExistingShape.AutoSize = true;
            this.radGoogleExistingShape.Location = new System.Drawing.Point(23, 17);
            this.radGoogleExistingShape.Margin = new System.Windows.Forms.Padding(4);
            this.radGoogleExistingShape.Name = "radGoogleExistingShape";
            this.radGoogleExistingShape.Size = new System.Drawing.Size(120, 20);
            this.radGoogleExistingShape.TabIndex = 4;
            this.radGoogleExistingShape.TabStop = true;
            this.radGoogleExistingShape.Text = "Existing shapes";
            this.radGoogleExistingShape.UseVisualStyleBackColor = true;
            this.radGoogleExistingShape.CheckedChanged += new System.EventHandler(this.radGoogleShape_CheckedChanged);
            // 
            // frmExportGoogle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(371, 321);
            this.Controls.Add(this.btnBatch);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpGoogleOffsets);
            this.Controls.Add(this.grpType);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExportGoogle";
            this.Text = "Export Google files";
            this.Load += new System.EventHandler(this.frmExportGoogle_Load);
            this.grpType.ResumeLayout(false);
            this.grpType.PerformLayout();
            this.grpGoogleOffsets.ResumeLayout(false);
            this.grpGoogleOffsets.PerformLayout();
            this.ResumeLayout(false);

        }
        private void frmExportGoogle_Load(object sender, System.EventArgs e)
        {
            // Centres the form on the primary screen's working area. For example, a 1920-wide area
            // and a 371-wide form give Left = 960 - 185 = 775.
            this.Left = Screen.PrimaryScreen.WorkingArea.Width / 2 - this.Width / 2;
            this.Top = Screen.PrimaryScreen.WorkingArea.Height / 2 - this.Height / 2;
            UpdateUI();
            chkTravel.Visible = false;
            // Values 1, 2 and 3 select boundaries, path polygon and path points. Any other value
            // leaves all three unchecked. Setting Checked fires the CheckedChanged handlers, which
            // store the same value back.
            if (Setup.ExportGoogleSelection == 1)
                radGoogleShape.Checked = true;
            else
                radGoogleShape.Checked = false;
            if (Setup.ExportGoogleSelection == 2)
            {
                radGooglePathPolygon.Checked = true;
                chkTravel.Visible = true;
            }
            else
                radGooglePathPolygon.Checked = false;
            if (Setup.ExportGoogleSelection == 3)
                radGooglePathPoint.Checked = true;
            else
                radGooglePathPoint.Checked = false;
        }
        /// <summary>
        /// Replaces captions with localised strings, using the second argument as the fallback. It
        /// also returns the form to the normal view with the batch log hidden and emptied. The
        /// existing-shapes radio and chkTravel keep their designer text.
        /// </summary>
        private void UpdateUI()
        {
            this.Text = Setup.Getrmstring("ExportGoogle", "Google Earth KMZ/KML");
            btnCancel.Text = Setup.Getrmstring("Cancel", "Cancel");
            btnBatch.Text = Setup.Getrmstring("Batch", "Batch");
            btnOK.Text = Setup.Getrmstring("OK", "Ok");
            lblEW.Text = Setup.Getrmstring("EW", "East-West");
            lblNS.Text = Setup.Getrmstring("NS", "North-South");
            grpType.Text = Setup.Getrmstring("Type", "Type");
            grpGoogleOffsets.Text = Setup.Getrmstring("Offsets", "Offsets");
            radGooglePathPoint.Text = Setup.Getrmstring("Path", "Path") + " " + Setup.Getrmstring("Points", "Points");
            radGooglePathPolygon.Text = Setup.Getrmstring("Path", "Path") + " " + Setup.Getrmstring("Polygon", "Polygon");
            radGoogleShape.Text = Setup.Getrmstring("Boundaries", "Boundaries");
            txtBatchUpdate.Visible = false;
            txtBatchUpdate.Text = "";
            grpGoogleOffsets.Visible = true;
            grpType.Visible = true;

        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            double lDeltaY;
            double lDeltaX;
            string fileshort="";

            // Once a batch has run, the OK button works only as a close button.
            if (batchprocess)
            {
                this.Close();
                return;
            }

            // Fewer than 10 loaded points counts as no data. Exporting existing shapes is exempt
            // because it does not read the loaded points.
            if ((Draw2D.DrawGPSpoint.Count < 10)&&!radGoogleExistingShape.Checked)
            {
                BetterDialog.ShowDialog(Setup.Getrmstring("MsgWarning", "Warning"),
                    Setup.Getrmstring("ExportWarning","Please load operation data first!"),
                    "","","", Setup.Getrmstring("OK","OK"),MessageBoxIcon.Warning);

                this.Close();
                return;
            }

            // Offsets are in metres and are passed with their sign flipped. For example, "2,5"
            // parses to 2.5 and is passed as -2.5.
            lDeltaY = ParseOffset(txtNS.Text) * -1;
            lDeltaX = ParseOffset(txtEW.Text) * -1;
            
            Cursor.Current = Cursors.WaitCursor;

            // The save dialog proposes the current field's file name.
            string filename = equipment.fieldfilename;
            saveFileDialog1.DefaultExt = "kmz";
            saveFileDialog1.Filter = "kmz files (*.kmz)|*.kmz|kml files (*.kml)|*.kml";
            saveFileDialog1.FileName = filename;

            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The short name is the text after the last backslash. A position of 0 or -1 is
                // treated as having no directory part.
                int position = saveFileDialog1.FileName.LastIndexOf("\\");
                if (position > 0)
                {
                    fileshort = saveFileDialog1.FileName.Substring(position + 1);
                }
                else
                    fileshort = saveFileDialog1.FileName;

                // Characters &, <, >, #, /, \, : and ? become spaces, but only in the short name.
                // The full path passed as the first argument is unchanged. For example, "a&b.kmz"
                // becomes "a b.kmz".
                if ((fileshort.IndexOf("&") > -1) || (fileshort.IndexOf("<") > -1) || (fileshort.IndexOf(">") > -1) || (fileshort.IndexOf("#") > -1) || (fileshort.IndexOf("/") > -1) || (fileshort.IndexOf("\\") > -1) || (fileshort.IndexOf(":") > -1) || (fileshort.IndexOf("?") > -1))
                {
                    fileshort = fileshort.Replace('&', ' ');
                    fileshort = fileshort.Replace('<', ' ');
                    fileshort = fileshort.Replace('>', ' ');
                    fileshort = fileshort.Replace('#', ' ');
                    fileshort = fileshort.Replace('/', ' ');
                    fileshort = fileshort.Replace('\\', ' ');
                    fileshort = fileshort.Replace(':', ' ');
                    fileshort = fileshort.Replace('?', ' ');
                }

                // The radios are mutually exclusive, so only one of the following branches writes
                // a file.
                if (radGoogleExistingShape.Checked)
                {
                    shape.createKMLfromShape(saveFileDialog1.FileName, fileshort, lDeltaY, lDeltaX);
                }
                if (radGoogleShape.Checked)
                {
                    // CreateShape recomputes Draw2D.AcresinArea. Both areas are rounded to one
                    // decimal before comparing, so 12.34 against 12.29 counts as equal and no
                    // prompt appears. The prompt also needs a selected field (index not -1).
                    pmainform.CreateShape();
                    if (Math.Round(Draw2D.AcresinArea, 1) != Math.Round(equipment.selfield.area, 1) && equipment.selfieldindex != -1)
                    {
                        string areastr = "", areaold = "";
                        // Areas are held in acres. For the hectare display they are divided by
                        // 2.4710538, so 24.71 ac shows as 10.0 ha.
                        if (Setup.area == "acre")
                        {
                            areastr = Draw2D.AcresinArea.ToString("0.0") + " ac";
                            areaold = equipment.selfield.area.ToString("0.0") + " ac";
                        }
                        else
                        {
                            double acrestoha = Draw2D.AcresinArea / 2.4710538;
                            double acrestoha2 = equipment.selfield.area / 2.4710538;
                            areastr = acrestoha.ToString("0.0") + " ha";
                            areaold = acrestoha2.ToString("0.0") + " ha";
                        }

                        DialogResult dialogResult = BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"),
                          equipment.selfield.name + "\r\n" + areaold + "\r\n" + Setup.Getrmstring("AreaUpdate","Update area count to: ") + areastr + " ?",
                          "", "", Setup.Getrmstring("Yes", "Yes"), Setup.Getrmstring("No", "No"), MessageBoxIcon.Question);
                        // Both Yes and OK count as accepting the new area.
                        if (dialogResult == System.Windows.Forms.DialogResult.Yes || dialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                            equipment.selfield.area = Draw2D.AcresinArea;
                            // A field with no stored latitude takes its reference coordinate from
                            // a drawn point. That point is at index Startposforareacalc when
                            // positive, otherwise at index 1.
                            if (equipment.selfield.lat1 == 0)
                            {
                                int i = 1;
                                if (Draw2D.Startposforareacalc > 0)
                                    i = Draw2D.Startposforareacalc;
                                gpspoint eq1 = (gpspoint)Draw2D.DrawGPSpoint[i];
                                equipment.selfield.lat1 = eq1.latitude;
                                equipment.selfield.lon1 = eq1.longitude;
                            }
                            // The updated field is written back into allfields at the selected
                            // index.
                            equipment.allfields[equipment.selfieldindex] = equipment.selfield;
                        }
                    }
                    pmainform.DisplayAcres();
                    shape.createKMLfromShape(saveFileDialog1.FileName, fileshort, lDeltaY, lDeltaX);
                }
                else
                {
                    if (radGooglePathPolygon.Checked)
                    {
                        shape.createKMLPathPolygon2(saveFileDialog1.FileName, fileshort, true, lDeltaY, lDeltaX,chkTravel.Checked);
                    }
                    else
                    {
                        if (radGooglePathPoint.Checked)
                        {
                            shape.createKMLPathPolygon(saveFileDialog1.FileName, fileshort, false, lDeltaY, lDeltaX, chkTravel.Checked);
                        }
                    }
                }
            }
            // The form closes whether or not the save dialog was confirmed.
            this.Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            txtBatchUpdate.Visible = false;
            this.Close();
        }

        /// <summary>
        /// Boundaries and existing shapes cannot be batched, because the batch loop only writes
        /// path polygon or path point files.
        /// </summary>
        private void radGoogleShape_CheckedChanged(object sender, System.EventArgs e)
        {
            // This handler also runs for the existing-shapes radio. Existing shapes is never
            // stored in ExportGoogleSelection, so Load cannot restore it. Once the pair of events
            // settles, Batch is enabled only if neither of these two radios is checked.
            if (radGoogleShape.Checked)
            {
                Setup.ExportGoogleSelection = 1;
                this.btnBatch.Enabled = false;
            }
            else
                this.btnBatch.Enabled = !radGoogleExistingShape.Checked;
        }

        private void radGooglePathPolygon_CheckedChanged(object sender, System.EventArgs e)
        {
           // The travel option is shown only for path polygon. The path-point export still
           // receives chkTravel.Checked, which defaults to true while the box is hidden.
           if (radGooglePathPolygon.Checked)
            {
                Setup.ExportGoogleSelection = 2;
                chkTravel.Visible = true;
            }
            else 
                chkTravel.Visible = false;
        }

        private void radGooglePathPoint_CheckedChanged(object sender, System.EventArgs e)
        {
            // There is no else branch: the stored selection is always set by whichever radio
            // becomes checked.
            if (radGooglePathPoint.Checked)
                Setup.ExportGoogleSelection = 3;
        }

        /// <summary>
        /// Shared by both offset boxes. It allows digits, control keys such as backspace, '.', ','
        /// and '-', one character at a time. It does not check where they are placed.
        /// </summary>
        private void txtNS_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            String decimalchr = ".";

            if (!(Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar) || e.KeyChar == decimalchr[0] || e.KeyChar == '-' || e.KeyChar == ','))
            {

                e.Handled = true;
            }
            return;
        }

        /// <summary>
        /// Accepts either decimal separator by turning commas into dots and parsing with the
        /// invariant culture, so "1,5" and "1.5" both give 1.5. Blank or whitespace-only text gives
        /// 0.
        /// </summary>
        private static double ParseOffset(string text)
        {
            string t = text.Trim().Replace(',', '.');
            if (t.Length == 0)
                return 0.0;
            return Convert.ToDouble(t, CultureInfo.InvariantCulture);
        }

        private void btnBatch_Click(object sender, System.EventArgs e)
        {
            // Several log files can be selected; each becomes its own output file.
            openFileDialog1.DefaultExt = "logz";
            openFileDialog1.Filter = "logz files (*.logz)|*.logz|log files (*.log)|*.log";
            openFileDialog1.Multiselect = true;

            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtBatchUpdate.Visible = true;
                txtBatchUpdate.Text = "";
                grpGoogleOffsets.Visible = false;
                grpType.Visible = false;

                // The output folder defaults to the folder of the first selected file.
                folderBrowserDialog1.SelectedPath = System.IO.Path.GetDirectoryName(openFileDialog1.FileName);
                folderBrowserDialog1.ShowNewFolderButton = true;
                folderBrowserDialog1.Description = Setup.Getrmstring("SelectOutput", "Select output folder name");
                DialogResult dr = folderBrowserDialog1.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    // OK and Batch are disabled and Cancel hidden while the loop runs, because DoEvents below
                    // lets clicks through.
                    btnOK.Enabled = false;
                    btnBatch.Enabled = false;
                    // Setting this flag makes any later Export click just close the form.
                    batchprocess = true;
                    btnCancel.Visible = false;
                    string foldername = folderBrowserDialog1.SelectedPath;
                    txtBatchUpdate.Text = txtBatchUpdate.Text + "Files: " + (openFileDialog1.FileNames.Length) + "\r\n";
                    foreach (string currentfile in openFileDialog1.FileNames)
                    {
                        Application.DoEvents();
                        // Offsets are re-read for every file with the same rules as a single
                        // export.
                        double lDeltaY = ParseOffset(txtNS.Text) * -1;
                        double lDeltaX = ParseOffset(txtEW.Text) * -1;
                        
                        Cursor.Current = Cursors.WaitCursor;
                        // The output name runs from after the last backslash through the last dot,
                        // with "kmz" appended. For example, C:\logs\day1.logz gives Substring(8,
                        // 5) = "day1.", then "day1.kmz".
                        int position1 = currentfile.LastIndexOf(".");
                        int position2 = currentfile.LastIndexOf("\\");
                        string fileshort1 = currentfile.Substring(position2 + 1, position1 - position2) + "kmz";
                        string nextfile = foldername + "\\" + fileshort1;

                        // The main form's data is cleared before each log is loaded.
                        // readposdatafromfile returns the area that is echoed into the progress
                        // box.
                        pmainform.clear();
                        
                        double areadone = pmainform.readposdatafromfile(currentfile, false, 0,true);
                        txtBatchUpdate.Text = txtBatchUpdate.Text + currentfile + "\r\n";
                        txtBatchUpdate.Text = txtBatchUpdate.Text + "- " + areadone.ToString("0.0") + "\r\n";
                        txtBatchUpdate.Text = txtBatchUpdate.Text + "- " + fileshort1 + "\r\n";
                        txtBatchUpdate.SelectionStart = txtBatchUpdate.Text.Length;
                        txtBatchUpdate.ScrollToCaret();
                        Application.DoEvents();

                        Cursor.Current = Cursors.WaitCursor;

                        if (radGooglePathPolygon.Checked)
                        {
                            // Unlike a single export, the full input path is passed as the name
                            // argument instead of a cleaned short name.
                            shape.createKMLPathPolygon2(nextfile,  currentfile, true, lDeltaY, lDeltaX, chkTravel.Checked);
                        }
                        else
                        {
                            if (radGooglePathPoint.Checked)
                            {
                                shape.createKMLPathPolygon(nextfile, currentfile, false, lDeltaY, lDeltaX, chkTravel.Checked);
                            }
                        }
                    }
                    // The progress box is scrolled to the end so the final line is visible.
                    txtBatchUpdate.Text = txtBatchUpdate.Text + Setup.Getrmstring("Completed", "Completed");
                    txtBatchUpdate.SelectionStart = txtBatchUpdate.Text.Length;
                    txtBatchUpdate.ScrollToCaret();
                    // Clears the last loaded log from the main form. Buttons are re-enabled, but
                    // Cancel stays hidden and batchprocess stays true, so Export now closes the
                    // dialog.
                    pmainform.clear();
                    btnOK.Enabled = true;
                    btnBatch.Enabled = true;
                    Cursor.Current = Cursors.Default;
                }
            }
        }
	}
}
