/*
 * Lets the user pick a shape type and a point-sampling interval, then runs the matching shape
 * export. Choices are kept in static Setup fields: Load restores them, the radio handlers and the
 * Export button write them back. Selection codes are 1 = boundary polygon, 2 = polygon, 3 =
 * polyline and 4 = point; interval codes are 1 = all, 2 = time and 3 = meter. The boundary option
 * first has the main form build the shapes, then completeautoshapefile may update the field's area
 * and writes Draw2D.DrawShapes to a file the user chooses.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EGIS.ShapeFileLib;
using DotNetPerls;

namespace ZALRERIX.GPS
{
    public partial class frmExportShape : Form
    {
        /// <summary>
        /// Main form, kept so the boundary export can call its CreateShape.
        /// </summary>
        frmmain pmainform;
        public frmExportShape(frmmain mainform)
        {
            InitializeComponent();
            pmainform = mainform;            
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Fewer than 10 loaded points counts as no data, so the dialog warns and closes
            // without exporting.
            if (Draw2D.DrawGPSpoint.Count < 10)
            {
                BetterDialog.ShowDialog(Setup.Getrmstring("MsgWarning", "Warning"), Setup.Getrmstring("ExportWarning", "Please load operation data first!"), "", "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Warning);
                Close();
                return;
            }
            string logfilename = equipment.fieldfilename;
            string logfilepath = "";

            saveFileDialog1.DefaultExt = "shp";

            if (Setup.logspath.Length > 0)
            {
                Directory.CreateDirectory(Setup.shapepath);                
                logfilepath = Setup.logspath + "\\" + logfilename + ".shp";
            }           
            saveFileDialog1.Filter = "shp files (*.shp)|*.shp";
            saveFileDialog1.InitialDirectory = Setup.logspath;
            saveFileDialog1.FileName = logfilename;
            // Both interval values are saved before any export runs. Non-numeric or empty text is
            // logged and keeps the interval saved before.
            try
            {
                Setup.ExportShapeIntTimeVal = Convert.ToInt16(txtIntTime.Text);
                Setup.ExportShapeIntDistVal = Convert.ToDouble(txtIntmeter.Text);
            }
            catch (Exception ex)
            {
                error.log("Export interval:" + txtIntTime.Text + " " + txtIntmeter.Text + " " + ex.Message);
            }
            // Only one radio is checked at a time, so at most one branch runs. The boundary branch
            // opens its own save dialog inside completeautoshapefile.
            if (radPolygonBoundary.Checked)
            {
                // The boundary choice is stored before the export, while the other types store
                // theirs only when the save dialog returns OK.
                Setup.ExportShapeSelection = 1;
                Cursor.Current = Cursors.WaitCursor;
                // Lets the wait cursor show before the possibly slow CreateShape call blocks the
                // UI thread.
                Application.DoEvents();
                pmainform.CreateShape();
                completeautoshapefile();
                Cursor.Current = Cursors.Default;
            }
            if (radPolygon.Checked)
            {

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    shape.createShapePathEGIS(saveFileDialog1.FileName, ShapeType.Polygon);
                    Setup.ExportShapeSelection = 2;
                }
            }
            if (radPoint.Checked)
            {

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    shape.createShapePathEGIS(saveFileDialog1.FileName, ShapeType.Point);
                    Setup.ExportShapeSelection = 4;
                }
            }
            if (radPolyline.Checked)
            {
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    shape.createShapePathEGIS(saveFileDialog1.FileName, ShapeType.PolyLine);                    
                    Setup.ExportShapeSelection = 3;
                }
            }
            Close();
        }

        private void completeautoshapefile()
        {
            // The user is asked only when a field is selected, the computed area is positive and
            // it differs at one decimal. For example, 12.34 against a stored 12.31 both round to
            // 12.3, so there is no prompt.
            if ((System.Math.Round(Draw2D.AcresinArea, 1) != System.Math.Round(equipment.selfield.area, 1)) && (equipment.selfieldindex != -1) && (Draw2D.AcresinArea > 0))
            {
                string areadis = "";
                string olddis = "";
                if (Setup.area == "acre")
                {
                    areadis = Draw2D.AcresinArea.ToString("0.0") + " ac";
                    olddis = equipment.selfield.area.ToString("0.0") + " ac";
                }
                else
                {
                    // Converts acres to hectares: 24.71 ac / 2.4710538 gives about 9.9998, shown
                    // as "10.00 ha".
                    double ha = Draw2D.AcresinArea / 2.4710538;
                    double ha1 = (equipment.selfield.area / 2.4710538);
                    areadis = ha.ToString("0.00") + " ha";
                    olddis = ha1.ToString("0.00") + " ha";
                }
                

                DialogResult result = BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), equipment.selfield.name + "\r\n" + olddis +
                     "\r\n" + Setup.Getrmstring("AreaUpdate", "Update area count to: ") + areadis + " ?", "", "", Setup.Getrmstring("Yes", "Yes"), Setup.Getrmstring("No", "No"), MessageBoxIcon.Question);
                // Either Yes or OK from the dialog is taken as agreement.
                if (result == DialogResult.Yes || result == DialogResult.OK)
                {
                    // A latitude of 0 means the field has no reference position yet, so one is
                    // taken from a logged GPS point.
                    if (equipment.selfield.lat1 == 0)
                    {
                        int Startposarea = 1;
                        // Index 1 is used unless Draw2D.Startposforareacalc holds a positive start
                        // position.
                        if (Draw2D.Startposforareacalc > 0) Startposarea = Draw2D.Startposforareacalc;
                        gpspoint point = (gpspoint)Draw2D.DrawGPSpoint[Startposarea];
                        equipment.selfield.lat1 = point.latitude;
                        equipment.selfield.lon1 = point.longitude;
                    }
                    equipment.selfield.area = Draw2D.AcresinArea;
                    // Writes the updated field back into the field list, so the change also shows
                    // outside selfield.
                    equipment.allfields[equipment.selfieldindex] = equipment.selfield;
                }
            }

            // The file is written only if CreateShape produced at least one shape; otherwise a
            // warning is shown.
            if ((Draw2D.DrawShapes.Count > 0))
            {
                string ShapeName = equipment.fieldfilename;
                string ShapePath = "";

                saveFileDialog1.DefaultExt = "shp";

                if (Setup.shapepath.Length > 0)
                {
                    Directory.CreateDirectory(Setup.shapepath);
                    ShapePath = Setup.shapepath + "\\" + ShapeName + ".shp";
                }
                saveFileDialog1.Filter = "shp files (*.shp)|*.shp";
                saveFileDialog1.InitialDirectory = Setup.shapepath;
                saveFileDialog1.FileName = ShapeName;

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    shape.createshapefilefromDrawShapeEGIS(saveFileDialog1.FileName);
                }
            }
            else
            {                
                BetterDialog.ShowDialog(Setup.Getrmstring("MsgWarning", "Warning"), Setup.Getrmstring("ShapeError1", "Not enough data for shape file!"), "", "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Warning);
            }
        }

        private void frmExportShape_Load(object sender, EventArgs e)
        {
            this.Text = Setup.Getrmstring("ExportShape", "Shape (ESRI)");
            // Centers the form on the primary screen's working area. With a width of 1920 and a
            // form width of 249, Left is 960 - 124 = 836.
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width / 2) - (this.Width / 2);
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height / 2) - (this.Height / 2);
            // Disabled first. Checking radPoint below fires its handler, which enables the group
            // again.
            grpInterval.Enabled = false;
            if (Setup.ExportShapeSelection == 1)
            {
                // Setting Checked here fires the CheckedChanged handlers, which write the same
                // codes back into Setup.
                radPolygonBoundary.Checked = true;
            }
            if (Setup.ExportShapeSelection == 2)
            {
                radPolygon.Checked = true;
            }
            if (Setup.ExportShapeSelection == 3)
            {
                radPolyline.Checked = true;
            }
            if (Setup.ExportShapeSelection == 4)
            {
                radPoint.Checked = true;
            }
            if (Setup.ExportShapeInt == 1)
            {
                radIntAll.Checked = true;
            }
            if (Setup.ExportShapeInt == 2)
            {
                radInt5s.Checked = true;
            }
            if (Setup.ExportShapeInt == 3)
            {
                radIntm.Checked = true;
            }
            // Shown with no decimals, so a saved fractional distance appears rounded.
            txtIntmeter.Text = Setup.ExportShapeIntDistVal.ToString("0");
            txtIntTime.Text = Setup.ExportShapeIntTimeVal.ToString("0");
            
            
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Only the point export uses an interval, so the interval group is enabled just while
        /// Point is checked. Unlike the other types, this choice is saved right away.
        /// </summary>
        private void radPoint_CheckedChanged(object sender, EventArgs e)
        {
            if (radPoint.Checked)
            {
                grpInterval.Enabled = true;
                Setup.ExportShapeSelection = 4;
            }
            else
            {
                grpInterval.Enabled = false;
            }
        }

        private void radIntAll_CheckedChanged(object sender, EventArgs e)
        {
            if (radIntAll.Checked) Setup.ExportShapeInt = 1;
        }

        private void radInt5s_CheckedChanged(object sender, EventArgs e)
        {
            if (radInt5s.Checked) Setup.ExportShapeInt = 2;
        }

        private void radIntm_CheckedChanged(object sender, EventArgs e)
        {
            if (radIntm.Checked) Setup.ExportShapeInt = 3;
        }
              
    }
}
