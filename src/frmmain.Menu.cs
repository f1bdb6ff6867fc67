// frmmain part with the menu handlers that open the secondary forms and reports (File, Import, Export, GPS, Options, Help).
using System;
using System.Collections;
using System.Windows.Forms;

namespace ZALRERIX.GPS
{
    public partial class frmmain : Form
    {
        #region File
        public void mnuBackup_Click(object sender, EventArgs e)
        {
            frmBackup frm = new frmBackup();
            frm.ShowDialog(this);
        }
        #endregion

        #region Import
        public void mnuImportShapes_Click(object sender, EventArgs e)
        {
            openFileDialog2.DefaultExt = "shp";
            openFileDialog2.Filter = "shape files (*.shp)|*.shp";
            openFileDialog2.InitialDirectory = Setup.shapepath;
            openFileDialog2.Multiselect = true;
            if (openFileDialog2.ShowDialog(this) == DialogResult.OK)
            {
                ArrayList files = new ArrayList(openFileDialog2.FileNames);
                frmReadShape frm = new frmReadShape(this, files);
                frm.ShowDialog(this);
            }
            openFileDialog2.Multiselect = false;
        }

        public void mnuImportGoogle_Click(object sender, EventArgs e)
        {
            openFileDialog2.DefaultExt = "kml";
            openFileDialog2.Filter = "Google Earth files (*.kml;*.kmz)|*.kml;*.kmz";
            openFileDialog2.InitialDirectory = Setup.shapepath;
            if (openFileDialog2.ShowDialog(this) == DialogResult.OK)
            {
                Setup.LastGooglefile = openFileDialog2.FileName;
                shape.OpenGoogle(openFileDialog2.FileName);
                LoadShapes();
            }
        }

        public void mnuWaypoints_Click(object sender, EventArgs e)
        {
            frmWaypoints frm = new frmWaypoints();
            frm.ShowDialog(this);
            refreshscreen();
        }
        #endregion

        #region Export
        public void mnuExportShapePolygon_Click(object sender, EventArgs e)
        {
            frmExportShape frm = new frmExportShape(this);
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Fills the template Records\&lt;operation&gt;.xls (default.xls without an operation), as the
        /// automatic report at stop does, into a file the user names.
        /// </summary>
        public void mnuExcelFieldreport_Click(object sender, EventArgs e)
        {
            fieldreport("xls", fielddata.CreateExcelReportLB);
        }

        /// <summary>
        /// The same report through OpenOffice Calc, from the template Records\&lt;operation&gt;.ods.
        /// </summary>
        public void mnuExportCalc_Click(object sender, EventArgs e)
        {
            fieldreport("ods", fielddata.CreateCalcReport);
        }

        private void fieldreport(string ext, Action<string, string> create)
        {
            string sfrompath = equipment.selequip.operation;
            if (sfrompath.Length == 0)
                sfrompath = "default";
            saveFileDialog1.DefaultExt = ext;
            saveFileDialog1.Filter = ext + " files (*." + ext + ")|*." + ext;
            saveFileDialog1.InitialDirectory = Setup.recordspath;
            saveFileDialog1.FileName = equipment.selfield.name + "-" + DateTime.Now.ToLongDateString() + "." + ext;
            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                CenterField();
                create(saveFileDialog1.FileName, Setup.recordspath + "\\" + sfrompath + "." + ext);
            }
        }

        /// <summary>Mouse shape shows or hides its panel beside the map, which resize() places.</summary>
        private void mnuMouseShape_CheckedChanged(object sender, EventArgs e)
        {
            resize();
        }

        /// <summary>The report that stop() asks for in campo mode, made in the background: { new file, template }.</summary>
        private void backgroundWorker2_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            string[] files = (string[])e.Argument;
            fielddata.CreateExcelReportLB(files[0], files[1]);
        }

        #endregion

        #region GPS
        public void mnuDisconnect1_Click(object sender, EventArgs e)
        {
            disconnect();
        }

        public void startSimulationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnsimu_Click(sender, e);
        }

        /// <summary>
        /// Switches the raw log of every received sentence to logs\gps.log on and off.
        /// </summary>
        public void logRawGPSdataToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bLograwGPSdata = !bLograwGPSdata;
            logRawGPSdataToFileToolStripMenuItem.Checked = bLograwGPSdata;
            if (!bLograwGPSdata)
                error.closepLOGFile();
        }

        /// <summary>
        /// Shows or hides the receiver and satellite panel right of the map, which timerSatview fills.
        /// </summary>
        public void mnuGPSInfo1_Click(object sender, EventArgs e)
        {
            mnuGPSInfo1.Checked = !mnuGPSInfo1.Checked;
            setlblGPS(mnuGPSInfo1.Checked);
            timerSatview.Enabled = mnuGPSInfo1.Checked;
            resize();
        }

        public void mnuGPSlog_Click(object sender, EventArgs e)
        {
            frmGPSlog frm = new frmGPSlog(this);
            frm.Show(this);
        }
        #endregion

        #region Options
        public void mnuAddmetadata_Click(object sender, EventArgs e)
        {
            frmMetadata frm = new frmMetadata(this, bLogToFile);
            frm.Show(this);
        }

        public void mnuCounter_Click(object sender, EventArgs e)
        {
            frmCounter frm = new frmCounter(this);
            frm.Show(this);
        }

        public void mnuNavigateTo_Click(object sender, EventArgs e)
        {
            frmNavigate frm = new frmNavigate();
            frm.ShowDialog(this);
            refreshscreen();
        }

        /// <summary>
        /// Shows the one accuracy window; its Close button only hides it, and storepos has it average each fix
        /// while it is shown.
        /// </summary>
        public void mnucheckPositionAccuracyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (myfrmaverage == null || myfrmaverage.IsDisposed)
                myfrmaverage = new frmaverage(davglat, davglon, 1);
            myfrmaverage.Show(this);
        }

        /// <summary>
        /// Loads the checked layers of ShapeLayer.txt as the map background.
        /// </summary>
        public void mnuOptionsShapePolygonLayers_Click(object sender, EventArgs e)
        {
            shape.ReadShapeLayerfile(Setup.logspath + shape.ShapeLayerFile, false);
            shape.loadshapebackground();
            LoadShapes();
        }

        public void mnufieldRecords_Click(object sender, EventArgs e)
        {
            frmfielddata frm = new frmfielddata(this, equipment.selequip.operation);
            frm.ShowDialog(this);
        }

        public void mnu10m_Click(object sender, EventArgs e)
        {
            res10m(0);
        }

        public void mnu50m_Click(object sender, EventArgs e)
        {
            res50m(0);
        }

        public void mnu100m_Click(object sender, EventArgs e)
        {
            res100m(0);
        }

        public void mnu200m_Click(object sender, EventArgs e)
        {
            res200m(0);
        }

        public void mnu500m_Click(object sender, EventArgs e)
        {
            res500m(0);
        }
        #endregion

        #region Help
        public void mnuManual_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, Setup.Getrmstring("NoManual", "No user manual is installed with this program."), Setup.Getrmstring("Title", "GPS"));
        }

        /// <summary>
        /// Opens the setup dialog on its licence page.
        /// </summary>
        public void mnuapplicationLicense_Click(object sender, EventArgs e)
        {
            myfrmSetup = new frmsetup(this);
            Control[] pages = myfrmSetup.Controls.Find("tabLicense", true);
            if (pages.Length > 0)
            {
                // Once the dialog has loaded: before, the tab control raises no SelectedIndexChanged, which fills the page.
                myfrmSetup.Load += delegate { ((TabControl)pages[0].Parent).SelectedTab = (TabPage)pages[0]; };
            }
            myfrmSetup.ShowDialog(this);
        }

        public void mnuAbout1_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, Setup.appname + "\r\n" + Setup.Getrmstring("Version", "Version") + " " + Application.ProductVersion, Setup.Getrmstring("About", "About"));
        }
        #endregion
    }
}
