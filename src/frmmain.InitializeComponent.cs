// Designer part of the main window frmmain: creates its menu, toolbar, map, panels, status strip and timers and wires their handlers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZALRERIX.GPS
{
    public partial class frmmain : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null only when InitializeComponent never ran, and disposing is false
            // when the call comes from the finalizer, where managed objects must not be touched,
            // so both are checked before anything is released.
            if (disposing && (components != null))
            {
                // Releases only what was created with this container: the Windows Forms timers,
                // both image lists and contextMenuPictureBox; ordinary controls are not in it.
                components.Dispose();
            }
            // The Form base disposes the child control tree, including panel1 and the map control
            // inside it, so it must run even when components is null.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the whole window in a fixed order: create every component, suspend layout on each
        /// container and call BeginInit on the ISupportInitialize ones, set properties and fill the
        /// menus, load 45 and 11 blank 16x16 bitmaps into the two image lists, attach the handlers,
        /// add the top-level controls, then call EndInit and resume layout from the inner
        /// containers outward. Controls added earlier to a Controls collection sit in front in
        /// z-order, so the overlays added to panel1 before xnactl draw over the full-size map.
        /// KeyPreview lets GPS_KeyDown see keys before the focused control does.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerRaven = new System.Windows.Forms.Timer(this.components);
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.pnlNavbar = new System.Windows.Forms.Panel();
            this.pnlStatus = new System.Windows.Forms.Panel();
            this.txtConnect = new System.Windows.Forms.TextBox();
            this.pnlHeadingbar = new System.Windows.Forms.Panel();
            this.lblWeather = new System.Windows.Forms.ToolStripLabel();
            this.cmbEquipment1 = new System.Windows.Forms.ComboBox();
            this.lblDistance = new System.Windows.Forms.Label();
            this.pnlHeight = new System.Windows.Forms.Panel();
            this.timerWatchdog = new System.Windows.Forms.Timer(this.components);
            this.lblGPS1 = new System.Windows.Forms.Label();
            this.tbStop1 = new System.Windows.Forms.ToolStripButton();
            this.timer1 = new System.Timers.Timer();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tbStart1 = new System.Windows.Forms.ToolStripButton();
            this.lblSpeed1 = new System.Windows.Forms.Label();
            this.mnuGPSInfo1 = new System.Windows.Forms.ToolStripMenuItem();
            this.timerNetwork = new System.Windows.Forms.Timer(this.components);
            this.grpFileSplit = new System.Windows.Forms.GroupBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.grpShapePoint = new System.Windows.Forms.GroupBox();
            this.grpShapeWizard = new System.Windows.Forms.GroupBox();
            this.pnPlayback = new System.Windows.Forms.Panel();
            this.tbRotate = new System.Windows.Forms.ToolStripButton();
            this.btnPlay = new System.Windows.Forms.Button();
            this.btntouchStart = new System.Windows.Forms.Button();
            this.lblHeading = new System.Windows.Forms.Label();
            this.lblLineNo = new System.Windows.Forms.Label();
            this.mnucreateShapefilePOINTS = new System.Windows.Forms.ToolStripMenuItem();
            this.pnSize = new System.Windows.Forms.Panel();
            this.tbClear1 = new System.Windows.Forms.ToolStripButton();
            this.txtSatdata = new System.Windows.Forms.TextBox();
            this.lblCTS = new System.Windows.Forms.Label();
            this.lblDCD = new System.Windows.Forms.Label();
            this.lblDSR = new System.Windows.Forms.Label();
            this.lblRate = new System.Windows.Forms.Label();
            this.mnu1m = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu5m = new System.Windows.Forms.ToolStripMenuItem();
            this.mnucreateShapefileManually = new System.Windows.Forms.ToolStripMenuItem();
            this.pnSizeF = new System.Windows.Forms.Panel();
            this.toolStripStatusLat = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblGPS11 = new System.Windows.Forms.Label();
            this.mnu100m = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu10m = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu2000m = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu200m = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu500m = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu50m = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSplit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusColor = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusNAV = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnHandUndo = new System.Windows.Forms.Button();
            this.dateTimeStart = new System.Windows.Forms.DateTimePicker();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lblGPS2 = new System.Windows.Forms.Label();
            this.tbStatusNetwork = new System.Windows.Forms.ToolStripButton();
            this.tbZoomIn1 = new System.Windows.Forms.ToolStripButton();
            this.tbZoomOut = new System.Windows.Forms.ToolStripButton();
            this.timerGPSlog = new System.Windows.Forms.Timer(this.components);
            this.toolStriplblEquip = new System.Windows.Forms.ToolStripLabel();
            this.btndeletemarkedpoint = new System.Windows.Forms.Button();
            this.btntouchF7 = new System.Windows.Forms.Button();
            this.chkDelete = new System.Windows.Forms.CheckBox();
            this.lblHeading2 = new System.Windows.Forms.Label();
            this.timerWeather = new System.Windows.Forms.Timer(this.components);
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.trackBSpeed = new System.Windows.Forms.TrackBar();
            this.btntouchF2 = new System.Windows.Forms.Button();
            this.dateTimeStop = new System.Windows.Forms.DateTimePicker();
            this.lblShapeInfo = new System.Windows.Forms.Label();
            this.mnuSpotSpraying = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTilemode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripStatusONOFF = new System.Windows.Forms.ToolStripStatusLabel();
            this.trackBPos = new System.Windows.Forms.TrackBar();
            this.btnHandSave = new System.Windows.Forms.Button();
            this.btnPause = new System.Windows.Forms.Button();
            this.btnread = new System.Windows.Forms.Button();
            this.btntouchB = new System.Windows.Forms.Button();
            this.btntouchIn = new System.Windows.Forms.Button();
            this.btntouchOut = new System.Windows.Forms.Button();
            this.lblAcre1 = new System.Windows.Forms.Label();
            this.lblDTime = new System.Windows.Forms.Label();
            this.lblGPS12 = new System.Windows.Forms.Label();
            this.lblGPS3 = new System.Windows.Forms.Label();
            this.mnuOptionsShapePolygonLayers = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRead = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveAlldata = new System.Windows.Forms.ToolStripMenuItem();
            this.mnucheckPositionAccuracyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.numFileSplit = new System.Windows.Forms.NumericUpDown();
            this.timerLostPort = new System.Windows.Forms.Timer(this.components);
            this.toolStripStatusAutoSteer = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnShapeInterrupt = new System.Windows.Forms.Button();
            this.btnStopShape = new System.Windows.Forms.Button();
            this.btnsimu = new System.Windows.Forms.Button();
            this.btntouchF11 = new System.Windows.Forms.Button();
            this.btntouchN = new System.Windows.Forms.Button();
            this.btntouchShiftF5 = new System.Windows.Forms.Button();
            this.grpMouseShape = new System.Windows.Forms.GroupBox();
            this.lblArraypos = new System.Windows.Forms.Label();
            this.lblGPS4 = new System.Windows.Forms.Label();
            this.lblPSpeed = new System.Windows.Forms.Label();
            this.lblRI = new System.Windows.Forms.Label();
            this.lblYield = new System.Windows.Forms.Label();
            this.mnuConnect1 = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.startSimulationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timerAUTOBOOM = new System.Windows.Forms.Timer(this.components);
            this.timersim = new System.Windows.Forms.Timer(this.components);
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripStatusLon = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusRATE = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtSteps = new System.Windows.Forms.TextBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnExtra = new System.Windows.Forms.Button();
            this.btnLast = new System.Windows.Forms.Button();
            this.btnPrev = new System.Windows.Forms.Button();
            this.btnShapeWizardSave = new System.Windows.Forms.Button();
            this.btnStartShape = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnnext = new System.Windows.Forms.Button();
            this.btntouch2D3D = new System.Windows.Forms.Button();
            this.btntouchA = new System.Windows.Forms.Button();
            this.btntouchAB135 = new System.Windows.Forms.Button();
            this.btntouchAB45 = new System.Windows.Forms.Button();
            this.btntouchC = new System.Windows.Forms.Button();
            this.btntouchE = new System.Windows.Forms.Button();
            this.btntouchF10 = new System.Windows.Forms.Button();
            this.btntouchF3 = new System.Windows.Forms.Button();
            this.btntouchF4 = new System.Windows.Forms.Button();
            this.btntouchF5 = new System.Windows.Forms.Button();
            this.btntouchF6 = new System.Windows.Forms.Button();
            this.btntouchF8 = new System.Windows.Forms.Button();
            this.btntouchF9 = new System.Windows.Forms.Button();
            this.btntouchK = new System.Windows.Forms.Button();
            this.btntouchMaxScreen = new System.Windows.Forms.Button();
            this.btntouchNextAB = new System.Windows.Forms.Button();
            this.btntouchNextABLine = new System.Windows.Forms.Button();
            this.btntouchNudgeL = new System.Windows.Forms.Button();
            this.btntouchNudgeR = new System.Windows.Forms.Button();
            this.btntouchPrevABLine = new System.Windows.Forms.Button();
            this.btntouchQ = new System.Windows.Forms.Button();
            this.btntouchR = new System.Windows.Forms.Button();
            this.btntouchT = new System.Windows.Forms.Button();
            this.btntouchW = new System.Windows.Forms.Button();
            this.btntouchX = new System.Windows.Forms.Button();
            this.btntouchspace = new System.Windows.Forms.Button();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label9 = new System.Windows.Forms.Label();
            this.lblGPS13 = new System.Windows.Forms.Label();
            this.logRawGPSdataToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbout1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDisconnect1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExportImage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGPS = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImportGoogle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImportShapes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuManual = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuResetAcre = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSetup1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuapplicationLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.mnufieldRecords = new System.Windows.Forms.ToolStripMenuItem();
            this.radBT1 = new System.Windows.Forms.RadioButton();
            this.radBT2 = new System.Windows.Forms.RadioButton();
            this.radBT3 = new System.Windows.Forms.RadioButton();
            this.resolutionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.toolStripStatusLabel7 = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtConnect2 = new System.Windows.Forms.TextBox();
            this.txtPos = new System.Windows.Forms.TextBox();
            this.txtTime = new System.Windows.Forms.TextBox();
            this.btnAutoLeft = new System.Windows.Forms.Button();
            this.btnAutoRight = new System.Windows.Forms.Button();
            this.btnAutoStop = new System.Windows.Forms.Button();
            this.btnSaveAs = new System.Windows.Forms.Button();
            this.btntouchAutosteer = new System.Windows.Forms.Button();
            this.btntouchStop = new System.Windows.Forms.Button();
            this.chkLoop = new System.Windows.Forms.CheckBox();
            this.lblAvgPerformance = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuAddmetadata = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNavigateTo = new System.Windows.Forms.ToolStripMenuItem();
            this.pnSize6 = new System.Windows.Forms.Panel();
            this.printLCMPrintLatLonatlonOnScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.radInside = new System.Windows.Forms.RadioButton();
            this.radOutside = new System.Windows.Forms.RadioButton();
            this.timer4 = new System.Windows.Forms.Timer(this.components);
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.txtShapePoint = new System.Windows.Forms.TextBox();
            this.txtVelocity = new System.Windows.Forms.TextBox();
            this.CMAddnotes = new System.Windows.Forms.ToolStripMenuItem();
            this.CMApplicationData = new System.Windows.Forms.ToolStripMenuItem();
            this.CMDelNotes = new System.Windows.Forms.ToolStripMenuItem();
            this.CMEditNotes = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.btnShapeCancel = new System.Windows.Forms.Button();
            this.btnShapePointSave = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.lblGPS10 = new System.Windows.Forms.Label();
            this.lblGPS5 = new System.Windows.Forms.Label();
            this.lblGPS6 = new System.Windows.Forms.Label();
            this.lblGPS7 = new System.Windows.Forms.Label();
            this.lblGPS8 = new System.Windows.Forms.Label();
            this.lblGPS9 = new System.Windows.Forms.Label();
            this.lblStartArray = new System.Windows.Forms.Label();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.lblStopArray = new System.Windows.Forms.Label();
            this.lblStopDate = new System.Windows.Forms.Label();
            this.mnuBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExcelFieldreport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExportCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExportShapePolygon = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImportObstacle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImportRoute = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMouseShape = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNavMode = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPathKML = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWaypoints = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuYield = new System.Windows.Forms.ToolStripMenuItem();
            this.mnukMLFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnumarkedPoints = new System.Windows.Forms.ToolStripMenuItem();
            this.timerEquip = new System.Windows.Forms.Timer(this.components);
            this.timerSatview = new System.Windows.Forms.Timer(this.components);
            this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.mnuPrint1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveImage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExportKML = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreateShapeFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExportNoteslist = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShapePATHfile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuyieldMapTXTFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreateFieldreport = new System.Windows.Forms.ToolStripMenuItem();
            this.CMCreateApoint = new System.Windows.Forms.ToolStripMenuItem();
            this.CMCreateBpoint = new System.Windows.Forms.ToolStripMenuItem();
            this.CMCreateCpoint = new System.Windows.Forms.ToolStripMenuItem();
            this.CMInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGPSlog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCounter = new System.Windows.Forms.ToolStripMenuItem();
            this.btnE2 = new System.Windows.Forms.Button();
            this.btnE3 = new System.Windows.Forms.Button();
            this.btnGPSlog = new System.Windows.Forms.Button();
            this.btnGPSNext = new System.Windows.Forms.Button();
            this.btnDraw = new System.Windows.Forms.Button();
            this.btnNextStop = new System.Windows.Forms.Button();
            this.btnPrevStop = new System.Windows.Forms.Button();
            this.btnPrevStart = new System.Windows.Forms.Button();
            this.tbMeasure = new System.Windows.Forms.ToolStripButton();
            this.backgroundWorker4 = new System.ComponentModel.BackgroundWorker();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnfirst = new ZALRERIX.GPS.JHButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.cmbField1 = new System.Windows.Forms.ToolStripComboBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.pnBooms = new System.Windows.Forms.Panel();
            this.contextMenuPictureBox = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CMYield = new System.Windows.Forms.ToolStripMenuItem();
            this.CMtxtWeight = new System.Windows.Forms.ToolStripTextBox();
            this.mnuDeleteFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuhandwanding = new System.Windows.Forms.ToolStripMenuItem();
            this.grpHandWanding = new System.Windows.Forms.GroupBox();
            this.chkHandwandDrawmode = new System.Windows.Forms.CheckBox();
            this.pnColorSel = new System.Windows.Forms.Panel();
            this.pnColor3 = new System.Windows.Forms.Panel();
            this.pnColor2 = new System.Windows.Forms.Panel();
            this.pnColor1 = new System.Windows.Forms.Panel();
            this.pnSize1 = new System.Windows.Forms.Panel();
            this.pnColor4 = new System.Windows.Forms.Panel();
            this.pnColor5 = new System.Windows.Forms.Panel();
            this.pnSizeSel = new System.Windows.Forms.Panel();
            this.pnSize4 = new System.Windows.Forms.Panel();
            this.pnSize3 = new System.Windows.Forms.Panel();
            this.pnSize2 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.pnSize5 = new System.Windows.Forms.Panel();
            this.pnSColor5 = new System.Windows.Forms.Panel();
            this.pnSColor4 = new System.Windows.Forms.Panel();
            this.pnSColor3 = new System.Windows.Forms.Panel();
            this.pnSColor2 = new System.Windows.Forms.Panel();
            this.pnSColor1 = new System.Windows.Forms.Panel();
            this.lblCounter = new System.Windows.Forms.Label();
            this.CMSubTemperature = new System.Windows.Forms.ToolStripMenuItem();
            this.CMSubWind = new System.Windows.Forms.ToolStripMenuItem();
            this.CMSubHumidity = new System.Windows.Forms.ToolStripMenuItem();
            this.CMSubOperator = new System.Windows.Forms.ToolStripMenuItem();
            this.CMSubProducts = new System.Windows.Forms.ToolStripMenuItem();
            this.CMSubDate = new System.Windows.Forms.ToolStripMenuItem();
            this.CMSubNotes = new System.Windows.Forms.ToolStripMenuItem();
            this.xnactl = new ZALRERIX.GPS.XNARender();
            this.CMKeyVal1 = new System.Windows.Forms.ToolStripMenuItem();
            this.CMKeyVal2 = new System.Windows.Forms.ToolStripMenuItem();
            this.CMKeyVal3 = new System.Windows.Forms.ToolStripMenuItem();
            this.CMKeyVal4 = new System.Windows.Forms.ToolStripMenuItem();
            this.CMKeyVal5 = new System.Windows.Forms.ToolStripMenuItem();
            this.CMKeyVal6 = new System.Windows.Forms.ToolStripMenuItem();
            this.CMKeyVal7 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.contextMenuPictureBox.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlNavbar.SuspendLayout();
            this.pnlHeadingbar.SuspendLayout();
            this.pnPlayback.SuspendLayout();
            this.pnlStatus.SuspendLayout();
            this.grpShapeWizard.SuspendLayout();
            this.grpShapePoint.SuspendLayout();
            this.grpHandWanding.SuspendLayout();
            this.pnSize.SuspendLayout();
            this.grpFileSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFileSplit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mnuFile,
                this.mnuImport,
                this.mnuExport,
                this.mnuGPS,
                this.mnuOptions,
                this.helpToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Size = new System.Drawing.Size(1024, 24);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.tbStart1,
                this.tbStop1,
                this.tbClear1,
                this.toolStripSeparator6,
                this.toolStripLabel2,
                this.cmbField1,
                this.toolStriplblEquip,
                new System.Windows.Forms.ToolStripControlHost(this.cmbEquipment1),
                this.toolStripSeparator2,
                this.tbZoomIn1,
                this.tbZoomOut,
                this.toolStripSeparator3,
                this.tbRotate,
                this.toolStripSeparator5,
                this.tbMeasure,
                this.lblWeather,
                this.tbStatusNetwork});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Size = new System.Drawing.Size(1024, 25);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripStatusLat,
                this.toolStripStatusLon,
                this.toolStripStatusLabel3,
                this.toolStripStatusLabel4,
                this.toolStripStatusLabel5,
                this.toolStripStatusLabel6,
                this.toolStripStatusLabel7,
                this.toolStripStatusONOFF,
                this.toolStripStatusColor,
                this.toolStripStatusNAV,
                this.toolStripStatusRATE,
                this.toolStripStatusAutoSteer});
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Location = new System.Drawing.Point(0, 678);
            this.statusStrip1.Size = new System.Drawing.Size(1024, 22);
            // 
            // contextMenuPictureBox
            // 
            this.contextMenuPictureBox.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.CMAddnotes,
                this.CMEditNotes,
                this.CMDelNotes,
                new System.Windows.Forms.ToolStripSeparator(),
                this.CMCreateApoint,
                this.CMCreateBpoint,
                this.CMCreateCpoint,
                new System.Windows.Forms.ToolStripSeparator(),
                this.CMApplicationData,
                this.CMInfo,
                this.CMYield,
                this.CMtxtWeight,
                this.printLCMPrintLatLonatlonOnScreenToolStripMenuItem});
            this.contextMenuPictureBox.Name = "contextMenuPictureBox";
            this.contextMenuPictureBox.Size = new System.Drawing.Size(200, 280);
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mnuRead,
                this.mnuSaveAlldata,
                this.mnuDeleteFile,
                this.mnuFileSplit,
                new System.Windows.Forms.ToolStripSeparator(),
                this.mnuPrint,
                this.mnuPrint1,
                new System.Windows.Forms.ToolStripSeparator(),
                this.mnuBackup,
                new System.Windows.Forms.ToolStripSeparator(),
                this.mnuExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Text = "File";
            // 
            // mnuRead
            // 
            this.mnuRead.Name = "mnuRead";
            this.mnuRead.Text = "Read field";
            // 
            // mnuSaveAlldata
            // 
            this.mnuSaveAlldata.Name = "mnuSaveAlldata";
            this.mnuSaveAlldata.Text = "Save as";
            // 
            // mnuDeleteFile
            // 
            this.mnuDeleteFile.Name = "mnuDeleteFile";
            this.mnuDeleteFile.Text = "Delete current data file";
            // 
            // mnuFileSplit
            // 
            this.mnuFileSplit.Name = "mnuFileSplit";
            this.mnuFileSplit.Text = "File split";
            // 
            // mnuPrint
            // 
            this.mnuPrint.Name = "mnuPrint";
            this.mnuPrint.Text = "Print";
            // 
            // mnuPrint1
            // 
            this.mnuPrint1.Name = "mnuPrint1";
            this.mnuPrint1.Text = "Print";
            // Not shown: the same job as mnuPrint.
            this.mnuPrint1.Visible = false;
            // 
            // mnuBackup
            // 
            this.mnuBackup.Name = "mnuBackup";
            this.mnuBackup.Text = "Backup";
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Text = "Exit";
            // 
            // mnuImport
            // 
            this.mnuImport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mnuImportShapes,
                this.mnuImportGoogle,
                this.mnuWaypoints,
                this.mnuImportRoute,
                this.mnuImportObstacle});
            this.mnuImport.Name = "mnuImport";
            this.mnuImport.Text = "Import";
            // 
            // mnuImportShapes
            // 
            this.mnuImportShapes.Name = "mnuImportShapes";
            this.mnuImportShapes.Text = "Shape file";
            // 
            // mnuImportGoogle
            // 
            this.mnuImportGoogle.Name = "mnuImportGoogle";
            this.mnuImportGoogle.Text = "Google Earth KML/KMZ";
            // 
            // mnuWaypoints
            // 
            this.mnuWaypoints.Name = "mnuWaypoints";
            this.mnuWaypoints.Text = "Waypoints";
            // 
            // mnuImportRoute
            // 
            this.mnuImportRoute.Name = "mnuImportRoute";
            this.mnuImportRoute.Text = "Route";
            // 
            // mnuImportObstacle
            // 
            this.mnuImportObstacle.Name = "mnuImportObstacle";
            this.mnuImportObstacle.Text = "Obstacle";
            // 
            // mnuExport
            // 
            this.mnuExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mnuExportShapePolygon,
                this.mnuExportImage,
                this.mnukMLFile,
                this.mnuPathKML,
                this.mnumarkedPoints,
                this.mnuyieldMapTXTFile,
                new System.Windows.Forms.ToolStripSeparator(),
                this.mnuCreateFieldreport,
                this.mnuExcelFieldreport,
                this.mnuExportCalc,
                this.mnuSaveImage,
                this.mnuExportKML,
                this.mnuCreateShapeFile,
                this.mnuExportNoteslist,
                this.mnuShapePATHfile});
            this.mnuExport.Name = "mnuExport";
            this.mnuExport.Text = "Export";
            // 
            // mnuExportShapePolygon
            // 
            this.mnuExportShapePolygon.Name = "mnuExportShapePolygon";
            this.mnuExportShapePolygon.Text = "Export Shape file";
            // 
            // mnuExportImage
            // 
            this.mnuExportImage.Name = "mnuExportImage";
            this.mnuExportImage.Text = "Save image";
            // 
            // mnukMLFile
            // 
            this.mnukMLFile.Name = "mnukMLFile";
            this.mnukMLFile.Text = "Google KML file";
            // 
            // mnuPathKML
            // 
            this.mnuPathKML.Name = "mnuPathKML";
            this.mnuPathKML.Text = "Path KML file";
            // 
            // mnumarkedPoints
            // 
            this.mnumarkedPoints.Name = "mnumarkedPoints";
            this.mnumarkedPoints.Text = "Export notes file";
            // 
            // mnuyieldMapTXTFile
            // 
            this.mnuyieldMapTXTFile.Name = "mnuyieldMapTXTFile";
            this.mnuyieldMapTXTFile.Text = "Yield map TXT file";
            // 
            // mnuCreateFieldreport
            // 
            this.mnuCreateFieldreport.Name = "mnuCreateFieldreport";
            this.mnuCreateFieldreport.Text = "Field report";
            // 
            // mnuExcelFieldreport
            // 
            this.mnuExcelFieldreport.Name = "mnuExcelFieldreport";
            this.mnuExcelFieldreport.Text = "MS Excel field report";
            // 
            // mnuExportCalc
            // 
            this.mnuExportCalc.Name = "mnuExportCalc";
            this.mnuExportCalc.Text = "Create OpenOffice report";
            // 
            // mnuSaveImage
            // 
            this.mnuSaveImage.Name = "mnuSaveImage";
            this.mnuSaveImage.Text = "Save image";
            // Not shown: its handler is empty; mnuExportImage saves the image.
            this.mnuSaveImage.Visible = false;
            // 
            // mnuExportKML
            // 
            this.mnuExportKML.Name = "mnuExportKML";
            this.mnuExportKML.Text = "Export KML";
            // Not shown: its handler is empty; mnukMLFile exports KML.
            this.mnuExportKML.Visible = false;
            // 
            // mnuCreateShapeFile
            // 
            this.mnuCreateShapeFile.Name = "mnuCreateShapeFile";
            this.mnuCreateShapeFile.Text = "Create shape file";
            // Not shown: its handler is empty; mnucreateShapefileManually creates a shape file.
            this.mnuCreateShapeFile.Visible = false;
            // 
            // mnuExportNoteslist
            // 
            this.mnuExportNoteslist.Name = "mnuExportNoteslist";
            this.mnuExportNoteslist.Text = "Export notes list";
            // Not shown: its handler is empty; mnumarkedPoints exports the notes.
            this.mnuExportNoteslist.Visible = false;
            // 
            // mnuShapePATHfile
            // 
            this.mnuShapePATHfile.Name = "mnuShapePATHfile";
            this.mnuShapePATHfile.Text = "Shape path file";
            // Not shown: its handler is empty.
            this.mnuShapePATHfile.Visible = false;
            // 
            // mnuGPS
            // 
            this.mnuGPS.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mnuConnect1,
                this.mnuDisconnect1,
                new System.Windows.Forms.ToolStripSeparator(),
                this.startSimulationToolStripMenuItem,
                this.mnuGPSlog});
            this.mnuGPS.Name = "mnuGPS";
            this.mnuGPS.Text = "GPS";
            // 
            // mnuConnect1
            // 
            this.mnuConnect1.Name = "mnuConnect1";
            this.mnuConnect1.Text = "Connect";
            // 
            // mnuDisconnect1
            // 
            this.mnuDisconnect1.Name = "mnuDisconnect1";
            this.mnuDisconnect1.Text = "Disconnect";
            // 
            // startSimulationToolStripMenuItem
            // 
            this.startSimulationToolStripMenuItem.Name = "startSimulationToolStripMenuItem";
            this.startSimulationToolStripMenuItem.Text = "Start simulation";
            // 
            // mnuGPSlog
            // 
            this.mnuGPSlog.Name = "mnuGPSlog";
            this.mnuGPSlog.Text = "GPS log replay";
            // 
            // mnuOptions
            // 
            this.mnuOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mnuAddmetadata,
                this.mnuSetup1,
                this.mnuCounter,
                this.mnuNavMode,
                this.mnuGPSInfo1,
                this.logRawGPSdataToFileToolStripMenuItem,
                this.mnucheckPositionAccuracyToolStripMenuItem,
                this.mnuOptionsShapePolygonLayers,
                this.mnuNavigateTo,
                new System.Windows.Forms.ToolStripSeparator(),
                this.resolutionToolStripMenuItem,
                this.mnuResetAcre,
                this.mnuTilemode,
                this.mnuSpotSpraying,
                this.mnuhandwanding,
                this.mnuMouseShape,
                this.mnucreateShapefileManually,
                this.mnucreateShapefilePOINTS,
                this.mnufieldRecords,
                this.mnuYield,
                this.toolStripMenuItem1});
            this.mnuOptions.Name = "mnuOptions";
            this.mnuOptions.Text = "Options";
            // 
            // mnuAddmetadata
            // 
            this.mnuAddmetadata.Name = "mnuAddmetadata";
            this.mnuAddmetadata.Text = "Application Data";
            // 
            // mnuSetup1
            // 
            this.mnuSetup1.Name = "mnuSetup1";
            this.mnuSetup1.Text = "Setup";
            // 
            // mnuCounter
            // 
            this.mnuCounter.Name = "mnuCounter";
            this.mnuCounter.Text = "Area counters";
            // 
            // mnuNavMode
            // 
            this.mnuNavMode.Name = "mnuNavMode";
            this.mnuNavMode.Text = "Navigation";
            // 
            // mnuGPSInfo1
            // 
            this.mnuGPSInfo1.Name = "mnuGPSInfo1";
            this.mnuGPSInfo1.Text = "GPS info";
            // 
            // logRawGPSdataToFileToolStripMenuItem
            // 
            this.logRawGPSdataToFileToolStripMenuItem.Name = "logRawGPSdataToFileToolStripMenuItem";
            this.logRawGPSdataToFileToolStripMenuItem.Text = "Log raw GPS data to file";
            // 
            // mnucheckPositionAccuracyToolStripMenuItem
            // 
            this.mnucheckPositionAccuracyToolStripMenuItem.Name = "mnucheckPositionAccuracyToolStripMenuItem";
            this.mnucheckPositionAccuracyToolStripMenuItem.Text = "Check position accuracy";
            // 
            // mnuOptionsShapePolygonLayers
            // 
            this.mnuOptionsShapePolygonLayers.Name = "mnuOptionsShapePolygonLayers";
            this.mnuOptionsShapePolygonLayers.Text = "Shape file layers";
            // 
            // mnuNavigateTo
            // 
            this.mnuNavigateTo.Name = "mnuNavigateTo";
            this.mnuNavigateTo.Text = "Navigate to";
            // 
            // resolutionToolStripMenuItem
            // 
            this.resolutionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mnu1m,
                this.mnu5m,
                this.mnu10m,
                this.mnu50m,
                this.mnu100m,
                this.mnu200m,
                this.mnu500m,
                this.mnu2000m});
            this.resolutionToolStripMenuItem.Name = "resolutionToolStripMenuItem";
            this.resolutionToolStripMenuItem.Text = "Resolution";
            // 
            // mnu1m
            // 
            this.mnu1m.Name = "mnu1m";
            this.mnu1m.Text = "1 m";
            // 
            // mnu5m
            // 
            this.mnu5m.Name = "mnu5m";
            this.mnu5m.Text = "5 m";
            // 
            // mnu10m
            // 
            this.mnu10m.Name = "mnu10m";
            this.mnu10m.Text = "10 m";
            // 
            // mnu50m
            // 
            this.mnu50m.Name = "mnu50m";
            this.mnu50m.Text = "50 m";
            // 
            // mnu100m
            // 
            this.mnu100m.Name = "mnu100m";
            this.mnu100m.Text = "100 m";
            // 
            // mnu200m
            // 
            this.mnu200m.Name = "mnu200m";
            this.mnu200m.Text = "200 m";
            // 
            // mnu500m
            // 
            this.mnu500m.Name = "mnu500m";
            this.mnu500m.Text = "500 m";
            // 
            // mnu2000m
            // 
            this.mnu2000m.Name = "mnu2000m";
            this.mnu2000m.Text = "2000 m";
            // Not shown: no 2000 m scale method exists.
            this.mnu2000m.Visible = false;
            // 
            // mnuResetAcre
            // 
            this.mnuResetAcre.Name = "mnuResetAcre";
            this.mnuResetAcre.Text = "Reset acre";
            // 
            // mnuTilemode
            // 
            this.mnuTilemode.Name = "mnuTilemode";
            this.mnuTilemode.Text = "Tile mode";
            // 
            // mnuSpotSpraying
            // 
            this.mnuSpotSpraying.Name = "mnuSpotSpraying";
            this.mnuSpotSpraying.Text = "Spot spraying";
            // 
            // mnuhandwanding
            // 
            this.mnuhandwanding.Name = "mnuhandwanding";
            this.mnuhandwanding.Text = "Hand wanding";
            // 
            // mnuMouseShape
            // 
            this.mnuMouseShape.Name = "mnuMouseShape";
            this.mnuMouseShape.Text = "Mouse shape";
            this.mnuMouseShape.CheckOnClick = true;
            // 
            // mnucreateShapefileManually
            // 
            this.mnucreateShapefileManually.Name = "mnucreateShapefileManually";
            this.mnucreateShapefileManually.Text = "Create Shapefile POLYGON";
            // 
            // mnucreateShapefilePOINTS
            // 
            this.mnucreateShapefilePOINTS.Name = "mnucreateShapefilePOINTS";
            this.mnucreateShapefilePOINTS.Text = "Create Shapefile POINTS";
            // 
            // mnufieldRecords
            // 
            this.mnufieldRecords.Name = "mnufieldRecords";
            this.mnufieldRecords.Text = "Field records";
            // 
            // mnuYield
            // 
            this.mnuYield.Name = "mnuYield";
            this.mnuYield.Text = "Yield/Moisture";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "toolStripMenuItem1";
            // Not shown: its handler is empty.
            this.toolStripMenuItem1.Visible = false;
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mnuManual,
                this.mnuapplicationLicense,
                new System.Windows.Forms.ToolStripSeparator(),
                this.mnuAbout1});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // mnuManual
            // 
            this.mnuManual.Name = "mnuManual";
            this.mnuManual.Text = "User manual";
            // 
            // mnuapplicationLicense
            // 
            this.mnuapplicationLicense.Name = "mnuapplicationLicense";
            this.mnuapplicationLicense.Text = "Application License";
            // 
            // mnuAbout1
            // 
            this.mnuAbout1.Name = "mnuAbout1";
            this.mnuAbout1.Text = "About";
            // 
            // tbStart1
            // 
            this.tbStart1.Name = "tbStart1";
            this.tbStart1.Text = "Start";
            // 
            // tbStop1
            // 
            this.tbStop1.Name = "tbStop1";
            this.tbStop1.Text = "Stop";
            this.tbStop1.Visible = false;
            // 
            // tbClear1
            // 
            this.tbClear1.Name = "tbClear1";
            this.tbClear1.Text = "Clear";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Text = "Field";
            // 
            // cmbField1
            // 
            this.cmbField1.Name = "cmbField1";
            this.cmbField1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbField1.Size = new System.Drawing.Size(160, 25);
            // 
            // toolStriplblEquip
            // 
            this.toolStriplblEquip.Name = "toolStriplblEquip";
            this.toolStriplblEquip.Text = "Equip.:";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // tbZoomIn1
            // 
            this.tbZoomIn1.Name = "tbZoomIn1";
            this.tbZoomIn1.Text = "In";
            // 
            // tbZoomOut
            // 
            this.tbZoomOut.Name = "tbZoomOut";
            this.tbZoomOut.Text = "Out";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // tbRotate
            // 
            this.tbRotate.Name = "tbRotate";
            this.tbRotate.Text = "Rotate";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // tbMeasure
            // 
            this.tbMeasure.Name = "tbMeasure";
            this.tbMeasure.Text = "Measure";
            // 
            // lblWeather
            // 
            this.lblWeather.Name = "lblWeather";
            this.lblWeather.Text = "";
            // 
            // tbStatusNetwork
            // 
            this.tbStatusNetwork.Name = "tbStatusNetwork";
            this.tbStatusNetwork.Text = "Network";
            this.tbStatusNetwork.Visible = false;
            // 
            // toolStripStatusLat
            // 
            this.toolStripStatusLat.Name = "toolStripStatusLat";
            this.toolStripStatusLat.Text = "Lat";
            this.toolStripStatusLat.Size = new System.Drawing.Size(110, 17);
            // 
            // toolStripStatusLon
            // 
            this.toolStripStatusLon.Name = "toolStripStatusLon";
            this.toolStripStatusLon.Text = "Lon";
            this.toolStripStatusLon.Size = new System.Drawing.Size(110, 17);
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Text = "Sat";
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Text = "Alt";
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Text = "";
            // 
            // toolStripStatusLabel6
            // 
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            this.toolStripStatusLabel6.Text = "";
            // 
            // toolStripStatusLabel7
            // 
            this.toolStripStatusLabel7.Name = "toolStripStatusLabel7";
            this.toolStripStatusLabel7.Text = "";
            // 
            // toolStripStatusONOFF
            // 
            this.toolStripStatusONOFF.Name = "toolStripStatusONOFF";
            this.toolStripStatusONOFF.Text = "OFF";
            // 
            // toolStripStatusColor
            // 
            this.toolStripStatusColor.Name = "toolStripStatusColor";
            this.toolStripStatusColor.Text = "";
            // 
            // toolStripStatusNAV
            // 
            this.toolStripStatusNAV.Name = "toolStripStatusNAV";
            this.toolStripStatusNAV.Text = "";
            // 
            // toolStripStatusRATE
            // 
            this.toolStripStatusRATE.Name = "toolStripStatusRATE";
            this.toolStripStatusRATE.Text = "";
            // 
            // toolStripStatusAutoSteer
            // 
            this.toolStripStatusAutoSteer.Name = "toolStripStatusAutoSteer";
            this.toolStripStatusAutoSteer.Text = "";
            // 
            // CMAddnotes
            // 
            this.CMAddnotes.Name = "CMAddnotes";
            this.CMAddnotes.Text = "Add notes";
            // 
            // CMEditNotes
            // 
            this.CMEditNotes.Name = "CMEditNotes";
            this.CMEditNotes.Text = "Edit note";
            // 
            // CMDelNotes
            // 
            this.CMDelNotes.Name = "CMDelNotes";
            this.CMDelNotes.Text = "Delete note";
            // 
            // CMCreateApoint
            // 
            this.CMCreateApoint.Name = "CMCreateApoint";
            this.CMCreateApoint.Text = "Create A point";
            // 
            // CMCreateBpoint
            // 
            this.CMCreateBpoint.Name = "CMCreateBpoint";
            this.CMCreateBpoint.Text = "Create B point";
            // 
            // CMCreateCpoint
            // 
            this.CMCreateCpoint.Name = "CMCreateCpoint";
            this.CMCreateCpoint.Text = "Create C point";
            // 
            // CMApplicationData
            // 
            this.CMApplicationData.Name = "CMApplicationData";
            this.CMApplicationData.Text = "Application Data";
            // 
            // CMInfo
            // 
            this.CMInfo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.CMSubDate,
                this.CMSubOperator,
                this.CMSubProducts,
                this.CMSubTemperature,
                this.CMSubWind,
                this.CMSubHumidity,
                this.CMSubNotes,
                this.CMKeyVal1,
                this.CMKeyVal2,
                this.CMKeyVal3,
                this.CMKeyVal4,
                this.CMKeyVal5,
                this.CMKeyVal6,
                this.CMKeyVal7});
            this.CMInfo.Name = "CMInfo";
            this.CMInfo.Text = "Info";
            // 
            // CMSubDate
            // 
            this.CMSubDate.Name = "CMSubDate";
            this.CMSubDate.Text = "Date";
            // 
            // CMSubOperator
            // 
            this.CMSubOperator.Name = "CMSubOperator";
            this.CMSubOperator.Text = "Operator";
            // 
            // CMSubProducts
            // 
            this.CMSubProducts.Name = "CMSubProducts";
            this.CMSubProducts.Text = "Products";
            // 
            // CMSubTemperature
            // 
            this.CMSubTemperature.Name = "CMSubTemperature";
            this.CMSubTemperature.Text = "Temperature";
            // 
            // CMSubWind
            // 
            this.CMSubWind.Name = "CMSubWind";
            this.CMSubWind.Text = "Wind";
            // 
            // CMSubHumidity
            // 
            this.CMSubHumidity.Name = "CMSubHumidity";
            this.CMSubHumidity.Text = "Humidity";
            // 
            // CMSubNotes
            // 
            this.CMSubNotes.Name = "CMSubNotes";
            this.CMSubNotes.Text = "Notes";
            // 
            // CMKeyVal1
            // 
            this.CMKeyVal1.Name = "CMKeyVal1";
            this.CMKeyVal1.Text = "";
            this.CMKeyVal1.Visible = false;
            // 
            // CMKeyVal2
            // 
            this.CMKeyVal2.Name = "CMKeyVal2";
            this.CMKeyVal2.Text = "";
            this.CMKeyVal2.Visible = false;
            // 
            // CMKeyVal3
            // 
            this.CMKeyVal3.Name = "CMKeyVal3";
            this.CMKeyVal3.Text = "";
            this.CMKeyVal3.Visible = false;
            // 
            // CMKeyVal4
            // 
            this.CMKeyVal4.Name = "CMKeyVal4";
            this.CMKeyVal4.Text = "";
            this.CMKeyVal4.Visible = false;
            // 
            // CMKeyVal5
            // 
            this.CMKeyVal5.Name = "CMKeyVal5";
            this.CMKeyVal5.Text = "";
            this.CMKeyVal5.Visible = false;
            // 
            // CMKeyVal6
            // 
            this.CMKeyVal6.Name = "CMKeyVal6";
            this.CMKeyVal6.Text = "";
            this.CMKeyVal6.Visible = false;
            // 
            // CMKeyVal7
            // 
            this.CMKeyVal7.Name = "CMKeyVal7";
            this.CMKeyVal7.Text = "";
            this.CMKeyVal7.Visible = false;
            // 
            // CMYield
            // 
            this.CMYield.Name = "CMYield";
            this.CMYield.Text = "";
            this.CMYield.Visible = false;
            // 
            // CMtxtWeight
            // 
            this.CMtxtWeight.Name = "CMtxtWeight";
            this.CMtxtWeight.Text = "600 g/l";
            this.CMtxtWeight.Visible = false;
            // 
            // printLCMPrintLatLonatlonOnScreenToolStripMenuItem
            // 
            this.printLCMPrintLatLonatlonOnScreenToolStripMenuItem.Name = "printLCMPrintLatLonatlonOnScreenToolStripMenuItem";
            this.printLCMPrintLatLonatlonOnScreenToolStripMenuItem.Text = "Print lat,lon on screen";
            this.printLCMPrintLatLonatlonOnScreenToolStripMenuItem.Tag = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnBooms);
            this.panel1.Controls.Add(this.pnlNavbar);
            this.panel1.Controls.Add(this.pnlHeadingbar);
            this.panel1.Controls.Add(this.pnlHeight);
            this.panel1.Controls.Add(this.pnPlayback);
            this.panel1.Controls.Add(this.btnread);
            this.panel1.Controls.Add(this.btnfirst);
            this.panel1.Controls.Add(this.btnsimu);
            this.panel1.Controls.Add(this.btnExtra);
            this.panel1.Controls.Add(this.btnnext);
            this.panel1.Controls.Add(this.btnPrev);
            this.panel1.Controls.Add(this.btnLast);
            this.panel1.Controls.Add(this.btnExit);
            this.panel1.Controls.Add(this.btnTest);
            this.panel1.Controls.Add(this.btnE2);
            this.panel1.Controls.Add(this.btnE3);
            this.panel1.Controls.Add(this.btnGPSlog);
            this.panel1.Controls.Add(this.btnGPSNext);
            this.panel1.Controls.Add(this.btnDraw);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.txtTime);
            this.panel1.Controls.Add(this.txtPos);
            this.panel1.Controls.Add(this.xnactl);
            this.panel1.Location = new System.Drawing.Point(0, 52);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1024, 620);
            // 
            // pnBooms
            // 
            this.pnBooms.Location = new System.Drawing.Point(0, 0);
            this.pnBooms.Name = "pnBooms";
            this.pnBooms.Size = new System.Drawing.Size(1024, 18);
            this.pnBooms.Visible = false;
            // 
            // pnlNavbar
            // 
            this.pnlNavbar.Controls.Add(this.lblDistance);
            this.pnlNavbar.Controls.Add(this.lblHeading);
            this.pnlNavbar.Controls.Add(this.lblLineNo);
            this.pnlNavbar.Controls.Add(this.lblSpeed1);
            this.pnlNavbar.Controls.Add(this.lblAcre1);
            this.pnlNavbar.Controls.Add(this.lblAvgPerformance);
            this.pnlNavbar.Controls.Add(this.lblYield);
            this.pnlNavbar.Controls.Add(this.lblRate);
            this.pnlNavbar.Location = new System.Drawing.Point(2, 18);
            this.pnlNavbar.Name = "pnlNavbar";
            this.pnlNavbar.Size = new System.Drawing.Size(1020, 32);
            // 
            // lblDistance
            // 
            this.lblDistance.Location = new System.Drawing.Point(400, 1);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new System.Drawing.Size(80, 30);
            this.lblDistance.Text = "0.0";
            this.lblDistance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblHeading
            // 
            this.lblHeading.Location = new System.Drawing.Point(2, 1);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(80, 30);
            this.lblHeading.Text = "";
            // 
            // lblLineNo
            // 
            this.lblLineNo.Location = new System.Drawing.Point(935, 1);
            this.lblLineNo.Name = "lblLineNo";
            this.lblLineNo.Size = new System.Drawing.Size(80, 30);
            this.lblLineNo.Text = "";
            // 
            // lblSpeed1
            // 
            this.lblSpeed1.Location = new System.Drawing.Point(90, 1);
            this.lblSpeed1.Name = "lblSpeed1";
            this.lblSpeed1.Size = new System.Drawing.Size(120, 30);
            this.lblSpeed1.Text = "";
            // 
            // lblAcre1
            // 
            this.lblAcre1.Location = new System.Drawing.Point(215, 1);
            this.lblAcre1.Name = "lblAcre1";
            this.lblAcre1.Size = new System.Drawing.Size(120, 30);
            this.lblAcre1.Text = "";
            // 
            // lblAvgPerformance
            // 
            this.lblAvgPerformance.Location = new System.Drawing.Point(340, 1);
            this.lblAvgPerformance.Name = "lblAvgPerformance";
            this.lblAvgPerformance.Size = new System.Drawing.Size(120, 30);
            this.lblAvgPerformance.Text = "";
            // 
            // lblYield
            // 
            this.lblYield.Location = new System.Drawing.Point(560, 1);
            this.lblYield.Name = "lblYield";
            this.lblYield.Size = new System.Drawing.Size(120, 30);
            this.lblYield.Text = "";
            // 
            // lblRate
            // 
            this.lblRate.Location = new System.Drawing.Point(685, 1);
            this.lblRate.Name = "lblRate";
            this.lblRate.Size = new System.Drawing.Size(120, 30);
            this.lblRate.Text = "";
            this.lblRate.Visible = false;
            // 
            // pnlHeadingbar
            // 
            this.pnlHeadingbar.Controls.Add(this.lblHeading2);
            this.pnlHeadingbar.Location = new System.Drawing.Point(2, 51);
            this.pnlHeadingbar.Name = "pnlHeadingbar";
            this.pnlHeadingbar.Size = new System.Drawing.Size(1020, 32);
            this.pnlHeadingbar.Visible = false;
            // 
            // lblHeading2
            // 
            this.lblHeading2.Location = new System.Drawing.Point(935, 1);
            this.lblHeading2.Name = "lblHeading2";
            this.lblHeading2.Size = new System.Drawing.Size(80, 30);
            this.lblHeading2.Text = "";
            // 
            // pnlHeight
            // 
            this.pnlHeight.Location = new System.Drawing.Point(2, 84);
            this.pnlHeight.Name = "pnlHeight";
            this.pnlHeight.Size = new System.Drawing.Size(32, 400);
            this.pnlHeight.Visible = false;
            // 
            // pnPlayback
            // 
            this.pnPlayback.Controls.Add(this.btnPlay);
            this.pnPlayback.Controls.Add(this.btnPause);
            this.pnPlayback.Controls.Add(this.lblPSpeed);
            this.pnPlayback.Controls.Add(this.trackBSpeed);
            this.pnPlayback.Controls.Add(this.lblArraypos);
            this.pnPlayback.Controls.Add(this.trackBPos);
            this.pnPlayback.Controls.Add(this.lblDTime);
            this.pnPlayback.Controls.Add(this.chkLoop);
            this.pnPlayback.Location = new System.Drawing.Point(0, 0);
            this.pnPlayback.Name = "pnPlayback";
            this.pnPlayback.Size = new System.Drawing.Size(1024, 30);
            this.pnPlayback.Visible = false;
            // 
            // btnPlay
            // 
            this.btnPlay.Location = new System.Drawing.Point(2, 0);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(60, 30);
            this.btnPlay.Text = "Play";
            this.btnPlay.UseVisualStyleBackColor = true;
            // 
            // btnPause
            // 
            this.btnPause.Location = new System.Drawing.Point(63, 0);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(60, 30);
            this.btnPause.Text = "Pause";
            this.btnPause.UseVisualStyleBackColor = true;
            // 
            // lblPSpeed
            // 
            this.lblPSpeed.Location = new System.Drawing.Point(126, 0);
            this.lblPSpeed.Name = "lblPSpeed";
            this.lblPSpeed.Size = new System.Drawing.Size(50, 30);
            this.lblPSpeed.Text = "Speed";
            // 
            // trackBSpeed
            // 
            this.trackBSpeed.Location = new System.Drawing.Point(178, 0);
            this.trackBSpeed.Name = "trackBSpeed";
            this.trackBSpeed.Size = new System.Drawing.Size(150, 30);
            this.trackBSpeed.AutoSize = false;
            // 
            // lblArraypos
            // 
            this.lblArraypos.Location = new System.Drawing.Point(333, 0);
            this.lblArraypos.Name = "lblArraypos";
            this.lblArraypos.Size = new System.Drawing.Size(60, 30);
            this.lblArraypos.Text = "0";
            // 
            // trackBPos
            // 
            this.trackBPos.Location = new System.Drawing.Point(395, 0);
            this.trackBPos.Name = "trackBPos";
            this.trackBPos.Size = new System.Drawing.Size(300, 30);
            this.trackBPos.AutoSize = false;
            // 
            // lblDTime
            // 
            this.lblDTime.Location = new System.Drawing.Point(697, 0);
            this.lblDTime.Name = "lblDTime";
            this.lblDTime.Size = new System.Drawing.Size(60, 30);
            this.lblDTime.Text = "";
            // 
            // chkLoop
            // 
            this.chkLoop.Location = new System.Drawing.Point(762, 0);
            this.chkLoop.Name = "chkLoop";
            this.chkLoop.Size = new System.Drawing.Size(60, 30);
            this.chkLoop.Text = "Loop";
            // 
            // btnread
            // 
            this.btnread.Location = new System.Drawing.Point(2, 60);
            this.btnread.Name = "btnread";
            this.btnread.Size = new System.Drawing.Size(50, 23);
            this.btnread.Text = "Read";
            this.btnread.Visible = false;
            this.btnread.UseVisualStyleBackColor = true;
            // 
            // btnfirst
            // 
            this.btnfirst.Location = new System.Drawing.Point(54, 60);
            this.btnfirst.Name = "btnfirst";
            this.btnfirst.Size = new System.Drawing.Size(50, 23);
            this.btnfirst.Text = "First";
            this.btnfirst.Visible = false;
            this.btnfirst.UseVisualStyleBackColor = true;
            // 
            // btnsimu
            // 
            this.btnsimu.Location = new System.Drawing.Point(106, 60);
            this.btnsimu.Name = "btnsimu";
            this.btnsimu.Size = new System.Drawing.Size(50, 23);
            this.btnsimu.Text = "Sim";
            this.btnsimu.Visible = false;
            this.btnsimu.UseVisualStyleBackColor = true;
            // 
            // btnExtra
            // 
            this.btnExtra.Location = new System.Drawing.Point(158, 60);
            this.btnExtra.Name = "btnExtra";
            this.btnExtra.Size = new System.Drawing.Size(50, 23);
            this.btnExtra.Text = "Extra";
            this.btnExtra.Visible = false;
            this.btnExtra.UseVisualStyleBackColor = true;
            // 
            // btnnext
            // 
            this.btnnext.Location = new System.Drawing.Point(210, 60);
            this.btnnext.Name = "btnnext";
            this.btnnext.Size = new System.Drawing.Size(50, 23);
            this.btnnext.Text = "Next";
            this.btnnext.Visible = false;
            this.btnnext.UseVisualStyleBackColor = true;
            // 
            // btnPrev
            // 
            this.btnPrev.Location = new System.Drawing.Point(262, 60);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(50, 23);
            this.btnPrev.Text = "Prev";
            this.btnPrev.Visible = false;
            this.btnPrev.UseVisualStyleBackColor = true;
            // 
            // btnLast
            // 
            this.btnLast.Location = new System.Drawing.Point(314, 60);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(50, 23);
            this.btnLast.Text = "Last";
            this.btnLast.Visible = false;
            this.btnLast.UseVisualStyleBackColor = true;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(366, 60);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(50, 23);
            this.btnExit.Text = "Exit";
            this.btnExit.Visible = false;
            this.btnExit.UseVisualStyleBackColor = true;
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(418, 60);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(50, 23);
            this.btnTest.Text = "Test";
            this.btnTest.Visible = false;
            this.btnTest.UseVisualStyleBackColor = true;
            // 
            // btnE2
            // 
            this.btnE2.Location = new System.Drawing.Point(470, 60);
            this.btnE2.Name = "btnE2";
            this.btnE2.Size = new System.Drawing.Size(50, 23);
            this.btnE2.Text = "E2";
            this.btnE2.Visible = false;
            this.btnE2.UseVisualStyleBackColor = true;
            // 
            // btnE3
            // 
            this.btnE3.Location = new System.Drawing.Point(522, 60);
            this.btnE3.Name = "btnE3";
            this.btnE3.Size = new System.Drawing.Size(50, 23);
            this.btnE3.Text = "E3";
            this.btnE3.Visible = false;
            this.btnE3.UseVisualStyleBackColor = true;
            // 
            // btnGPSlog
            // 
            this.btnGPSlog.Location = new System.Drawing.Point(574, 60);
            this.btnGPSlog.Name = "btnGPSlog";
            this.btnGPSlog.Size = new System.Drawing.Size(50, 23);
            this.btnGPSlog.Text = "gps.log";
            this.btnGPSlog.Visible = false;
            this.btnGPSlog.UseVisualStyleBackColor = true;
            // 
            // btnGPSNext
            // 
            this.btnGPSNext.Location = new System.Drawing.Point(626, 60);
            this.btnGPSNext.Name = "btnGPSNext";
            this.btnGPSNext.Size = new System.Drawing.Size(50, 23);
            this.btnGPSNext.Text = "gps.log next";
            this.btnGPSNext.Visible = false;
            this.btnGPSNext.UseVisualStyleBackColor = true;
            // 
            // btnDraw
            // 
            this.btnDraw.Location = new System.Drawing.Point(678, 60);
            this.btnDraw.Name = "btnDraw";
            this.btnDraw.Size = new System.Drawing.Size(50, 23);
            this.btnDraw.Text = "Draw";
            this.btnDraw.Visible = false;
            this.btnDraw.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(730, 60);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(60, 20);
            this.textBox1.Visible = false;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(792, 60);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(40, 20);
            this.label9.Text = "Time";
            this.label9.Visible = false;
            // 
            // txtTime
            // 
            this.txtTime.Location = new System.Drawing.Point(834, 60);
            this.txtTime.Name = "txtTime";
            this.txtTime.Size = new System.Drawing.Size(60, 20);
            this.txtTime.Visible = false;
            // 
            // txtPos
            // 
            this.txtPos.Location = new System.Drawing.Point(896, 60);
            this.txtPos.Name = "txtPos";
            this.txtPos.Size = new System.Drawing.Size(60, 20);
            this.txtPos.Visible = false;
            // 
            // xnactl
            // 
            this.xnactl.Location = new System.Drawing.Point(0, 0);
            this.xnactl.Name = "xnactl";
            this.xnactl.Size = new System.Drawing.Size(1024, 620);
            this.xnactl.ContextMenuStrip = this.contextMenuPictureBox;
            this.xnactl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.xnactl_MouseDown);
            // 
            // pnlStatus
            // 
            this.pnlStatus.Controls.Add(this.txtConnect);
            this.pnlStatus.Controls.Add(this.txtConnect2);
            this.pnlStatus.Controls.Add(this.radBT1);
            this.pnlStatus.Controls.Add(this.radBT2);
            this.pnlStatus.Controls.Add(this.radBT3);
            this.pnlStatus.Controls.Add(this.btnCancel);
            this.pnlStatus.Location = new System.Drawing.Point(312, 200);
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Size = new System.Drawing.Size(400, 220);
            this.pnlStatus.Visible = false;
            this.pnlStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // txtConnect
            // 
            this.txtConnect.Location = new System.Drawing.Point(10, 10);
            this.txtConnect.Name = "txtConnect";
            this.txtConnect.Size = new System.Drawing.Size(380, 80);
            this.txtConnect.Text = "Connecting";
            this.txtConnect.Multiline = true;
            this.txtConnect.ReadOnly = true;
            // 
            // txtConnect2
            // 
            this.txtConnect2.Location = new System.Drawing.Point(10, 95);
            this.txtConnect2.Name = "txtConnect2";
            this.txtConnect2.Size = new System.Drawing.Size(380, 40);
            this.txtConnect2.Text = "";
            // 
            // radBT1
            // 
            this.radBT1.Location = new System.Drawing.Point(10, 140);
            this.radBT1.Name = "radBT1";
            this.radBT1.Size = new System.Drawing.Size(120, 24);
            this.radBT1.Text = "";
            this.radBT1.Visible = false;
            // 
            // radBT2
            // 
            this.radBT2.Location = new System.Drawing.Point(135, 140);
            this.radBT2.Name = "radBT2";
            this.radBT2.Size = new System.Drawing.Size(120, 24);
            this.radBT2.Text = "";
            this.radBT2.Visible = false;
            // 
            // radBT3
            // 
            this.radBT3.Location = new System.Drawing.Point(260, 140);
            this.radBT3.Name = "radBT3";
            this.radBT3.Size = new System.Drawing.Size(120, 24);
            this.radBT3.Text = "";
            this.radBT3.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(150, 180);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblGPS1
            // 
            this.lblGPS1.Location = new System.Drawing.Point(790, 60);
            this.lblGPS1.Name = "lblGPS1";
            this.lblGPS1.Size = new System.Drawing.Size(230, 17);
            this.lblGPS1.Text = "";
            this.lblGPS1.Visible = false;
            // 
            // lblGPS2
            // 
            this.lblGPS2.Location = new System.Drawing.Point(790, 78);
            this.lblGPS2.Name = "lblGPS2";
            this.lblGPS2.Size = new System.Drawing.Size(230, 17);
            this.lblGPS2.Text = "";
            this.lblGPS2.Visible = false;
            // 
            // lblGPS3
            // 
            this.lblGPS3.Location = new System.Drawing.Point(790, 96);
            this.lblGPS3.Name = "lblGPS3";
            this.lblGPS3.Size = new System.Drawing.Size(230, 17);
            this.lblGPS3.Text = "";
            this.lblGPS3.Visible = false;
            // 
            // lblGPS4
            // 
            this.lblGPS4.Location = new System.Drawing.Point(790, 114);
            this.lblGPS4.Name = "lblGPS4";
            this.lblGPS4.Size = new System.Drawing.Size(230, 17);
            this.lblGPS4.Text = "";
            this.lblGPS4.Visible = false;
            // 
            // lblGPS5
            // 
            this.lblGPS5.Location = new System.Drawing.Point(790, 132);
            this.lblGPS5.Name = "lblGPS5";
            this.lblGPS5.Size = new System.Drawing.Size(230, 17);
            this.lblGPS5.Text = "";
            this.lblGPS5.Visible = false;
            // 
            // lblGPS6
            // 
            this.lblGPS6.Location = new System.Drawing.Point(790, 150);
            this.lblGPS6.Name = "lblGPS6";
            this.lblGPS6.Size = new System.Drawing.Size(230, 17);
            this.lblGPS6.Text = "";
            this.lblGPS6.Visible = false;
            // 
            // lblGPS7
            // 
            this.lblGPS7.Location = new System.Drawing.Point(790, 168);
            this.lblGPS7.Name = "lblGPS7";
            this.lblGPS7.Size = new System.Drawing.Size(230, 17);
            this.lblGPS7.Text = "";
            this.lblGPS7.Visible = false;
            // 
            // lblGPS8
            // 
            this.lblGPS8.Location = new System.Drawing.Point(790, 186);
            this.lblGPS8.Name = "lblGPS8";
            this.lblGPS8.Size = new System.Drawing.Size(230, 17);
            this.lblGPS8.Text = "";
            this.lblGPS8.Visible = false;
            // 
            // lblGPS9
            // 
            this.lblGPS9.Location = new System.Drawing.Point(790, 204);
            this.lblGPS9.Name = "lblGPS9";
            this.lblGPS9.Size = new System.Drawing.Size(230, 17);
            this.lblGPS9.Text = "";
            this.lblGPS9.Visible = false;
            // 
            // lblGPS10
            // 
            this.lblGPS10.Location = new System.Drawing.Point(790, 222);
            this.lblGPS10.Name = "lblGPS10";
            this.lblGPS10.Size = new System.Drawing.Size(230, 17);
            this.lblGPS10.Text = "";
            this.lblGPS10.Visible = false;
            // 
            // lblGPS11
            // 
            this.lblGPS11.Location = new System.Drawing.Point(790, 240);
            this.lblGPS11.Name = "lblGPS11";
            this.lblGPS11.Size = new System.Drawing.Size(230, 17);
            this.lblGPS11.Text = "";
            this.lblGPS11.Visible = false;
            // 
            // lblGPS12
            // 
            this.lblGPS12.Location = new System.Drawing.Point(790, 258);
            this.lblGPS12.Name = "lblGPS12";
            this.lblGPS12.Size = new System.Drawing.Size(230, 17);
            this.lblGPS12.Text = "";
            this.lblGPS12.Visible = false;
            // 
            // lblGPS13
            // 
            this.lblGPS13.Location = new System.Drawing.Point(790, 276);
            this.lblGPS13.Name = "lblGPS13";
            this.lblGPS13.Size = new System.Drawing.Size(230, 17);
            this.lblGPS13.Text = "";
            this.lblGPS13.Visible = false;
            // 
            // lblCTS
            // 
            this.lblCTS.Location = new System.Drawing.Point(790, 294);
            this.lblCTS.Name = "lblCTS";
            this.lblCTS.Size = new System.Drawing.Size(230, 17);
            this.lblCTS.Text = "";
            this.lblCTS.Visible = false;
            // 
            // lblDCD
            // 
            this.lblDCD.Location = new System.Drawing.Point(790, 312);
            this.lblDCD.Name = "lblDCD";
            this.lblDCD.Size = new System.Drawing.Size(230, 17);
            this.lblDCD.Text = "";
            this.lblDCD.Visible = false;
            // 
            // lblDSR
            // 
            this.lblDSR.Location = new System.Drawing.Point(790, 330);
            this.lblDSR.Name = "lblDSR";
            this.lblDSR.Size = new System.Drawing.Size(230, 17);
            this.lblDSR.Text = "";
            this.lblDSR.Visible = false;
            // 
            // lblRI
            // 
            this.lblRI.Location = new System.Drawing.Point(790, 348);
            this.lblRI.Name = "lblRI";
            this.lblRI.Size = new System.Drawing.Size(230, 17);
            this.lblRI.Text = "";
            this.lblRI.Visible = false;
            // 
            // txtSatdata
            // 
            this.txtSatdata.Location = new System.Drawing.Point(790, 369);
            this.txtSatdata.Name = "txtSatdata";
            this.txtSatdata.Size = new System.Drawing.Size(230, 200);
            this.txtSatdata.Text = "";
            this.txtSatdata.Visible = false;
            this.txtSatdata.Multiline = true;
            this.txtSatdata.ReadOnly = true;
            // 
            // btnAutoLeft
            // 
            this.btnAutoLeft.Location = new System.Drawing.Point(790, 600);
            this.btnAutoLeft.Name = "btnAutoLeft";
            this.btnAutoLeft.Size = new System.Drawing.Size(60, 23);
            this.btnAutoLeft.Text = "Left";
            this.btnAutoLeft.Visible = false;
            this.btnAutoLeft.UseVisualStyleBackColor = true;
            // 
            // btnAutoStop
            // 
            this.btnAutoStop.Location = new System.Drawing.Point(852, 600);
            this.btnAutoStop.Name = "btnAutoStop";
            this.btnAutoStop.Size = new System.Drawing.Size(60, 23);
            this.btnAutoStop.Text = "Stop";
            this.btnAutoStop.Visible = false;
            this.btnAutoStop.UseVisualStyleBackColor = true;
            // 
            // btnAutoRight
            // 
            this.btnAutoRight.Location = new System.Drawing.Point(914, 600);
            this.btnAutoRight.Name = "btnAutoRight";
            this.btnAutoRight.Size = new System.Drawing.Size(60, 23);
            this.btnAutoRight.Text = "Right";
            this.btnAutoRight.Visible = false;
            this.btnAutoRight.UseVisualStyleBackColor = true;
            // 
            // txtVelocity
            // 
            this.txtVelocity.Location = new System.Drawing.Point(790, 626);
            this.txtVelocity.Name = "txtVelocity";
            this.txtVelocity.Size = new System.Drawing.Size(60, 20);
            this.txtVelocity.Text = "";
            this.txtVelocity.Visible = false;
            // 
            // txtSteps
            // 
            this.txtSteps.Location = new System.Drawing.Point(852, 626);
            this.txtSteps.Name = "txtSteps";
            this.txtSteps.Size = new System.Drawing.Size(60, 20);
            this.txtSteps.Text = "";
            this.txtSteps.Visible = false;
            // 
            // btntouchStart
            // 
            this.btntouchStart.Location = new System.Drawing.Point(940, 52);
            this.btntouchStart.Name = "btntouchStart";
            this.btntouchStart.Size = new System.Drawing.Size(80, 40);
            this.btntouchStart.Text = "Start";
            this.btntouchStart.Visible = false;
            this.btntouchStart.UseVisualStyleBackColor = true;
            // 
            // btntouchStop
            // 
            this.btntouchStop.Location = new System.Drawing.Point(940, 62);
            this.btntouchStop.Name = "btntouchStop";
            this.btntouchStop.Size = new System.Drawing.Size(80, 40);
            this.btntouchStop.Text = "Stop";
            this.btntouchStop.Visible = false;
            this.btntouchStop.UseVisualStyleBackColor = true;
            // 
            // btntouchF2
            // 
            this.btntouchF2.Location = new System.Drawing.Point(940, 72);
            this.btntouchF2.Name = "btntouchF2";
            this.btntouchF2.Size = new System.Drawing.Size(80, 40);
            this.btntouchF2.Text = "F2";
            this.btntouchF2.Visible = false;
            this.btntouchF2.UseVisualStyleBackColor = true;
            // 
            // btntouchF3
            // 
            this.btntouchF3.Location = new System.Drawing.Point(940, 82);
            this.btntouchF3.Name = "btntouchF3";
            this.btntouchF3.Size = new System.Drawing.Size(80, 40);
            this.btntouchF3.Text = "F3";
            this.btntouchF3.Visible = false;
            this.btntouchF3.UseVisualStyleBackColor = true;
            // 
            // btntouchF4
            // 
            this.btntouchF4.Location = new System.Drawing.Point(940, 92);
            this.btntouchF4.Name = "btntouchF4";
            this.btntouchF4.Size = new System.Drawing.Size(80, 40);
            this.btntouchF4.Text = "F4";
            this.btntouchF4.Visible = false;
            this.btntouchF4.UseVisualStyleBackColor = true;
            // 
            // btntouchF5
            // 
            this.btntouchF5.Location = new System.Drawing.Point(940, 102);
            this.btntouchF5.Name = "btntouchF5";
            this.btntouchF5.Size = new System.Drawing.Size(80, 40);
            this.btntouchF5.Text = "F5";
            this.btntouchF5.Visible = false;
            this.btntouchF5.UseVisualStyleBackColor = true;
            // 
            // btntouchF6
            // 
            this.btntouchF6.Location = new System.Drawing.Point(940, 112);
            this.btntouchF6.Name = "btntouchF6";
            this.btntouchF6.Size = new System.Drawing.Size(80, 40);
            this.btntouchF6.Text = "F6";
            this.btntouchF6.Visible = false;
            this.btntouchF6.UseVisualStyleBackColor = true;
            // 
            // btntouchF7
            // 
            this.btntouchF7.Location = new System.Drawing.Point(940, 122);
            this.btntouchF7.Name = "btntouchF7";
            this.btntouchF7.Size = new System.Drawing.Size(80, 40);
            this.btntouchF7.Text = "F7";
            this.btntouchF7.Visible = false;
            this.btntouchF7.UseVisualStyleBackColor = true;
            // 
            // btntouchF8
            // 
            this.btntouchF8.Location = new System.Drawing.Point(940, 132);
            this.btntouchF8.Name = "btntouchF8";
            this.btntouchF8.Size = new System.Drawing.Size(80, 40);
            this.btntouchF8.Text = "F8";
            this.btntouchF8.Visible = false;
            this.btntouchF8.UseVisualStyleBackColor = true;
            // 
            // btntouchF9
            // 
            this.btntouchF9.Location = new System.Drawing.Point(940, 142);
            this.btntouchF9.Name = "btntouchF9";
            this.btntouchF9.Size = new System.Drawing.Size(80, 40);
            this.btntouchF9.Text = "F9";
            this.btntouchF9.Visible = false;
            this.btntouchF9.UseVisualStyleBackColor = true;
            // 
            // btntouchF10
            // 
            this.btntouchF10.Location = new System.Drawing.Point(940, 152);
            this.btntouchF10.Name = "btntouchF10";
            this.btntouchF10.Size = new System.Drawing.Size(80, 40);
            this.btntouchF10.Text = "F10";
            this.btntouchF10.Visible = false;
            this.btntouchF10.UseVisualStyleBackColor = true;
            // 
            // btntouchF11
            // 
            this.btntouchF11.Location = new System.Drawing.Point(940, 162);
            this.btntouchF11.Name = "btntouchF11";
            this.btntouchF11.Size = new System.Drawing.Size(80, 40);
            this.btntouchF11.Text = "F11";
            this.btntouchF11.Visible = false;
            this.btntouchF11.UseVisualStyleBackColor = true;
            // 
            // btntouchA
            // 
            this.btntouchA.Location = new System.Drawing.Point(940, 172);
            this.btntouchA.Name = "btntouchA";
            this.btntouchA.Size = new System.Drawing.Size(80, 40);
            this.btntouchA.Text = "A";
            this.btntouchA.Visible = false;
            this.btntouchA.UseVisualStyleBackColor = true;
            // 
            // btntouchB
            // 
            this.btntouchB.Location = new System.Drawing.Point(940, 182);
            this.btntouchB.Name = "btntouchB";
            this.btntouchB.Size = new System.Drawing.Size(80, 40);
            this.btntouchB.Text = "B";
            this.btntouchB.Visible = false;
            this.btntouchB.UseVisualStyleBackColor = true;
            // 
            // btntouchC
            // 
            this.btntouchC.Location = new System.Drawing.Point(940, 192);
            this.btntouchC.Name = "btntouchC";
            this.btntouchC.Size = new System.Drawing.Size(80, 40);
            this.btntouchC.Text = "C";
            this.btntouchC.Visible = false;
            this.btntouchC.UseVisualStyleBackColor = true;
            // 
            // btntouchE
            // 
            this.btntouchE.Location = new System.Drawing.Point(940, 202);
            this.btntouchE.Name = "btntouchE";
            this.btntouchE.Size = new System.Drawing.Size(80, 40);
            this.btntouchE.Text = "E";
            this.btntouchE.Visible = false;
            this.btntouchE.UseVisualStyleBackColor = true;
            // 
            // btntouchK
            // 
            this.btntouchK.Location = new System.Drawing.Point(940, 212);
            this.btntouchK.Name = "btntouchK";
            this.btntouchK.Size = new System.Drawing.Size(80, 40);
            this.btntouchK.Text = "K";
            this.btntouchK.Visible = false;
            this.btntouchK.UseVisualStyleBackColor = true;
            // 
            // btntouchN
            // 
            this.btntouchN.Location = new System.Drawing.Point(940, 222);
            this.btntouchN.Name = "btntouchN";
            this.btntouchN.Size = new System.Drawing.Size(80, 40);
            this.btntouchN.Text = "N";
            this.btntouchN.Visible = false;
            this.btntouchN.UseVisualStyleBackColor = true;
            // 
            // btntouchQ
            // 
            this.btntouchQ.Location = new System.Drawing.Point(940, 232);
            this.btntouchQ.Name = "btntouchQ";
            this.btntouchQ.Size = new System.Drawing.Size(80, 40);
            this.btntouchQ.Text = "Q";
            this.btntouchQ.Visible = false;
            this.btntouchQ.UseVisualStyleBackColor = true;
            // 
            // btntouchR
            // 
            this.btntouchR.Location = new System.Drawing.Point(940, 242);
            this.btntouchR.Name = "btntouchR";
            this.btntouchR.Size = new System.Drawing.Size(80, 40);
            this.btntouchR.Text = "R";
            this.btntouchR.Visible = false;
            this.btntouchR.UseVisualStyleBackColor = true;
            // 
            // btntouchT
            // 
            this.btntouchT.Location = new System.Drawing.Point(940, 252);
            this.btntouchT.Name = "btntouchT";
            this.btntouchT.Size = new System.Drawing.Size(80, 40);
            this.btntouchT.Text = "T";
            this.btntouchT.Visible = false;
            this.btntouchT.UseVisualStyleBackColor = true;
            // 
            // btntouchW
            // 
            this.btntouchW.Location = new System.Drawing.Point(940, 262);
            this.btntouchW.Name = "btntouchW";
            this.btntouchW.Size = new System.Drawing.Size(80, 40);
            this.btntouchW.Text = "W";
            this.btntouchW.Visible = false;
            this.btntouchW.UseVisualStyleBackColor = true;
            // 
            // btntouchX
            // 
            this.btntouchX.Location = new System.Drawing.Point(940, 272);
            this.btntouchX.Name = "btntouchX";
            this.btntouchX.Size = new System.Drawing.Size(80, 40);
            this.btntouchX.Text = "X";
            this.btntouchX.Visible = false;
            this.btntouchX.UseVisualStyleBackColor = true;
            // 
            // btntouchspace
            // 
            this.btntouchspace.Location = new System.Drawing.Point(940, 282);
            this.btntouchspace.Name = "btntouchspace";
            this.btntouchspace.Size = new System.Drawing.Size(80, 40);
            this.btntouchspace.Text = "Space";
            this.btntouchspace.Visible = false;
            this.btntouchspace.UseVisualStyleBackColor = true;
            // 
            // btntouchShiftF5
            // 
            this.btntouchShiftF5.Location = new System.Drawing.Point(940, 292);
            this.btntouchShiftF5.Name = "btntouchShiftF5";
            this.btntouchShiftF5.Size = new System.Drawing.Size(80, 40);
            this.btntouchShiftF5.Text = "Notes";
            this.btntouchShiftF5.Visible = false;
            this.btntouchShiftF5.UseVisualStyleBackColor = true;
            // 
            // btntouch2D3D
            // 
            this.btntouch2D3D.Location = new System.Drawing.Point(940, 302);
            this.btntouch2D3D.Name = "btntouch2D3D";
            this.btntouch2D3D.Size = new System.Drawing.Size(80, 40);
            this.btntouch2D3D.Text = "2D/3D";
            this.btntouch2D3D.Visible = false;
            this.btntouch2D3D.UseVisualStyleBackColor = true;
            // 
            // btntouchIn
            // 
            this.btntouchIn.Location = new System.Drawing.Point(940, 312);
            this.btntouchIn.Name = "btntouchIn";
            this.btntouchIn.Size = new System.Drawing.Size(80, 40);
            this.btntouchIn.Text = "In";
            this.btntouchIn.Visible = false;
            this.btntouchIn.UseVisualStyleBackColor = true;
            // 
            // btntouchOut
            // 
            this.btntouchOut.Location = new System.Drawing.Point(940, 322);
            this.btntouchOut.Name = "btntouchOut";
            this.btntouchOut.Size = new System.Drawing.Size(80, 40);
            this.btntouchOut.Text = "Out";
            this.btntouchOut.Visible = false;
            this.btntouchOut.UseVisualStyleBackColor = true;
            // 
            // btntouchAB45
            // 
            this.btntouchAB45.Location = new System.Drawing.Point(940, 332);
            this.btntouchAB45.Name = "btntouchAB45";
            this.btntouchAB45.Size = new System.Drawing.Size(80, 40);
            this.btntouchAB45.Text = "AB 45";
            this.btntouchAB45.Visible = false;
            this.btntouchAB45.UseVisualStyleBackColor = true;
            // 
            // btntouchAB135
            // 
            this.btntouchAB135.Location = new System.Drawing.Point(940, 342);
            this.btntouchAB135.Name = "btntouchAB135";
            this.btntouchAB135.Size = new System.Drawing.Size(80, 40);
            this.btntouchAB135.Text = "AB 135";
            this.btntouchAB135.Visible = false;
            this.btntouchAB135.UseVisualStyleBackColor = true;
            // 
            // btntouchAutosteer
            // 
            this.btntouchAutosteer.Location = new System.Drawing.Point(940, 352);
            this.btntouchAutosteer.Name = "btntouchAutosteer";
            this.btntouchAutosteer.Size = new System.Drawing.Size(80, 40);
            this.btntouchAutosteer.Text = "Autosteer";
            this.btntouchAutosteer.Visible = false;
            this.btntouchAutosteer.UseVisualStyleBackColor = true;
            // 
            // btntouchNudgeL
            // 
            this.btntouchNudgeL.Location = new System.Drawing.Point(940, 362);
            this.btntouchNudgeL.Name = "btntouchNudgeL";
            this.btntouchNudgeL.Size = new System.Drawing.Size(80, 40);
            this.btntouchNudgeL.Text = "Nudge L";
            this.btntouchNudgeL.Visible = false;
            this.btntouchNudgeL.UseVisualStyleBackColor = true;
            // 
            // btntouchNudgeR
            // 
            this.btntouchNudgeR.Location = new System.Drawing.Point(940, 372);
            this.btntouchNudgeR.Name = "btntouchNudgeR";
            this.btntouchNudgeR.Size = new System.Drawing.Size(80, 40);
            this.btntouchNudgeR.Text = "Nudge R";
            this.btntouchNudgeR.Visible = false;
            this.btntouchNudgeR.UseVisualStyleBackColor = true;
            // 
            // btntouchNextAB
            // 
            this.btntouchNextAB.Location = new System.Drawing.Point(940, 382);
            this.btntouchNextAB.Name = "btntouchNextAB";
            this.btntouchNextAB.Size = new System.Drawing.Size(80, 40);
            this.btntouchNextAB.Text = "Next AB";
            this.btntouchNextAB.Visible = false;
            this.btntouchNextAB.UseVisualStyleBackColor = true;
            // 
            // btntouchNextABLine
            // 
            this.btntouchNextABLine.Location = new System.Drawing.Point(940, 392);
            this.btntouchNextABLine.Name = "btntouchNextABLine";
            this.btntouchNextABLine.Size = new System.Drawing.Size(80, 40);
            this.btntouchNextABLine.Text = "Next line";
            this.btntouchNextABLine.Visible = false;
            this.btntouchNextABLine.UseVisualStyleBackColor = true;
            // 
            // btntouchPrevABLine
            // 
            this.btntouchPrevABLine.Location = new System.Drawing.Point(940, 402);
            this.btntouchPrevABLine.Name = "btntouchPrevABLine";
            this.btntouchPrevABLine.Size = new System.Drawing.Size(80, 40);
            this.btntouchPrevABLine.Text = "Prev line";
            this.btntouchPrevABLine.Visible = false;
            this.btntouchPrevABLine.UseVisualStyleBackColor = true;
            // 
            // btntouchMaxScreen
            // 
            this.btntouchMaxScreen.Location = new System.Drawing.Point(940, 412);
            this.btntouchMaxScreen.Name = "btntouchMaxScreen";
            this.btntouchMaxScreen.Size = new System.Drawing.Size(80, 40);
            this.btntouchMaxScreen.Text = "Max";
            this.btntouchMaxScreen.Visible = false;
            this.btntouchMaxScreen.UseVisualStyleBackColor = true;
            // 
            // btndeletemarkedpoint
            // 
            this.btndeletemarkedpoint.Location = new System.Drawing.Point(940, 422);
            this.btndeletemarkedpoint.Name = "btndeletemarkedpoint";
            this.btndeletemarkedpoint.Size = new System.Drawing.Size(80, 40);
            this.btndeletemarkedpoint.Text = "Delete";
            this.btndeletemarkedpoint.Visible = false;
            this.btndeletemarkedpoint.UseVisualStyleBackColor = true;
            // 
            // chkDelete
            // 
            this.chkDelete.Location = new System.Drawing.Point(960, 60);
            this.chkDelete.Name = "chkDelete";
            this.chkDelete.Size = new System.Drawing.Size(15, 14);
            this.chkDelete.Text = "";
            this.chkDelete.Visible = false;
            // 
            // grpShapeWizard
            // 
            this.grpShapeWizard.Controls.Add(this.radOutside);
            this.grpShapeWizard.Controls.Add(this.radInside);
            this.grpShapeWizard.Controls.Add(this.btnStartShape);
            this.grpShapeWizard.Controls.Add(this.btnStopShape);
            this.grpShapeWizard.Controls.Add(this.btnShapeInterrupt);
            this.grpShapeWizard.Controls.Add(this.btnShapeWizardSave);
            this.grpShapeWizard.Controls.Add(this.lblShapeInfo);
            this.grpShapeWizard.Location = new System.Drawing.Point(860, 62);
            this.grpShapeWizard.Name = "grpShapeWizard";
            this.grpShapeWizard.Size = new System.Drawing.Size(150, 300);
            this.grpShapeWizard.Text = "Shapefile POLYGON";
            this.grpShapeWizard.Visible = false;
            // 
            // radOutside
            // 
            this.radOutside.Location = new System.Drawing.Point(8, 20);
            this.radOutside.Name = "radOutside";
            this.radOutside.Size = new System.Drawing.Size(130, 24);
            this.radOutside.Text = "Outside";
            // 
            // radInside
            // 
            this.radInside.Location = new System.Drawing.Point(8, 46);
            this.radInside.Name = "radInside";
            this.radInside.Size = new System.Drawing.Size(130, 24);
            this.radInside.Text = "Inside";
            // 
            // btnStartShape
            // 
            this.btnStartShape.Location = new System.Drawing.Point(8, 76);
            this.btnStartShape.Name = "btnStartShape";
            this.btnStartShape.Size = new System.Drawing.Size(130, 30);
            this.btnStartShape.Text = "Start";
            this.btnStartShape.UseVisualStyleBackColor = true;
            // 
            // btnStopShape
            // 
            this.btnStopShape.Location = new System.Drawing.Point(8, 110);
            this.btnStopShape.Name = "btnStopShape";
            this.btnStopShape.Size = new System.Drawing.Size(130, 30);
            this.btnStopShape.Text = "Stop";
            this.btnStopShape.UseVisualStyleBackColor = true;
            // 
            // btnShapeInterrupt
            // 
            this.btnShapeInterrupt.Location = new System.Drawing.Point(8, 144);
            this.btnShapeInterrupt.Name = "btnShapeInterrupt";
            this.btnShapeInterrupt.Size = new System.Drawing.Size(130, 30);
            this.btnShapeInterrupt.Text = "Interrupt";
            this.btnShapeInterrupt.UseVisualStyleBackColor = true;
            // 
            // btnShapeWizardSave
            // 
            this.btnShapeWizardSave.Location = new System.Drawing.Point(8, 178);
            this.btnShapeWizardSave.Name = "btnShapeWizardSave";
            this.btnShapeWizardSave.Size = new System.Drawing.Size(130, 30);
            this.btnShapeWizardSave.Text = "Save";
            this.btnShapeWizardSave.UseVisualStyleBackColor = true;
            // 
            // lblShapeInfo
            // 
            this.lblShapeInfo.Location = new System.Drawing.Point(8, 214);
            this.lblShapeInfo.Name = "lblShapeInfo";
            this.lblShapeInfo.Size = new System.Drawing.Size(130, 80);
            this.lblShapeInfo.Text = "";
            // 
            // grpShapePoint
            // 
            this.grpShapePoint.Controls.Add(this.label7);
            this.grpShapePoint.Controls.Add(this.txtShapePoint);
            this.grpShapePoint.Controls.Add(this.btnShapePointSave);
            this.grpShapePoint.Controls.Add(this.btnShapeCancel);
            this.grpShapePoint.Location = new System.Drawing.Point(860, 62);
            this.grpShapePoint.Name = "grpShapePoint";
            this.grpShapePoint.Size = new System.Drawing.Size(150, 200);
            this.grpShapePoint.Text = "Shapefile POINTS";
            this.grpShapePoint.Visible = false;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(130, 20);
            this.label7.Text = "Identification";
            // 
            // txtShapePoint
            // 
            this.txtShapePoint.Location = new System.Drawing.Point(8, 42);
            this.txtShapePoint.Name = "txtShapePoint";
            this.txtShapePoint.Size = new System.Drawing.Size(130, 20);
            this.txtShapePoint.Text = "";
            // 
            // btnShapePointSave
            // 
            this.btnShapePointSave.Location = new System.Drawing.Point(8, 70);
            this.btnShapePointSave.Name = "btnShapePointSave";
            this.btnShapePointSave.Size = new System.Drawing.Size(130, 30);
            this.btnShapePointSave.Text = "Save";
            this.btnShapePointSave.UseVisualStyleBackColor = true;
            // 
            // btnShapeCancel
            // 
            this.btnShapeCancel.Location = new System.Drawing.Point(8, 104);
            this.btnShapeCancel.Name = "btnShapeCancel";
            this.btnShapeCancel.Size = new System.Drawing.Size(130, 30);
            this.btnShapeCancel.Text = "Cancel";
            this.btnShapeCancel.UseVisualStyleBackColor = true;
            // 
            // grpHandWanding
            // 
            this.grpHandWanding.Controls.Add(this.chkHandwandDrawmode);
            this.grpHandWanding.Controls.Add(this.pnColorSel);
            this.grpHandWanding.Controls.Add(this.pnColor1);
            this.grpHandWanding.Controls.Add(this.pnSColor1);
            this.grpHandWanding.Controls.Add(this.pnColor2);
            this.grpHandWanding.Controls.Add(this.pnSColor2);
            this.grpHandWanding.Controls.Add(this.pnColor3);
            this.grpHandWanding.Controls.Add(this.pnSColor3);
            this.grpHandWanding.Controls.Add(this.pnColor4);
            this.grpHandWanding.Controls.Add(this.pnSColor4);
            this.grpHandWanding.Controls.Add(this.pnColor5);
            this.grpHandWanding.Controls.Add(this.pnSColor5);
            this.grpHandWanding.Controls.Add(this.label8);
            this.grpHandWanding.Controls.Add(this.pnSizeF);
            this.grpHandWanding.Controls.Add(this.pnSize);
            this.grpHandWanding.Controls.Add(this.lblCounter);
            this.grpHandWanding.Controls.Add(this.btnHandUndo);
            this.grpHandWanding.Controls.Add(this.btnHandSave);
            this.grpHandWanding.Location = new System.Drawing.Point(910, 62);
            this.grpHandWanding.Name = "grpHandWanding";
            this.grpHandWanding.Size = new System.Drawing.Size(110, 420);
            this.grpHandWanding.Text = "Hand wanding";
            this.grpHandWanding.Visible = false;
            // 
            // chkHandwandDrawmode
            // 
            this.chkHandwandDrawmode.Location = new System.Drawing.Point(8, 20);
            this.chkHandwandDrawmode.Name = "chkHandwandDrawmode";
            this.chkHandwandDrawmode.Size = new System.Drawing.Size(100, 24);
            this.chkHandwandDrawmode.Text = "Draw";
            // 
            // pnColorSel
            // 
            this.pnColorSel.Location = new System.Drawing.Point(8, 48);
            this.pnColorSel.Name = "pnColorSel";
            this.pnColorSel.Size = new System.Drawing.Size(112, 4);
            // 
            // pnColor1
            // 
            this.pnColor1.Location = new System.Drawing.Point(8, 56);
            this.pnColor1.Name = "pnColor1";
            this.pnColor1.Size = new System.Drawing.Size(20, 20);
            this.pnColor1.BackColor = System.Drawing.Color.Red;
            // 
            // pnSColor1
            // 
            this.pnSColor1.Location = new System.Drawing.Point(8, 81);
            this.pnSColor1.Name = "pnSColor1";
            this.pnSColor1.Size = new System.Drawing.Size(20, 20);
            // 
            // pnColor2
            // 
            this.pnColor2.Location = new System.Drawing.Point(31, 56);
            this.pnColor2.Name = "pnColor2";
            this.pnColor2.Size = new System.Drawing.Size(20, 20);
            this.pnColor2.BackColor = System.Drawing.Color.Green;
            // 
            // pnSColor2
            // 
            this.pnSColor2.Location = new System.Drawing.Point(31, 81);
            this.pnSColor2.Name = "pnSColor2";
            this.pnSColor2.Size = new System.Drawing.Size(20, 20);
            // 
            // pnColor3
            // 
            this.pnColor3.Location = new System.Drawing.Point(54, 56);
            this.pnColor3.Name = "pnColor3";
            this.pnColor3.Size = new System.Drawing.Size(20, 20);
            this.pnColor3.BackColor = System.Drawing.Color.Blue;
            // 
            // pnSColor3
            // 
            this.pnSColor3.Location = new System.Drawing.Point(54, 81);
            this.pnSColor3.Name = "pnSColor3";
            this.pnSColor3.Size = new System.Drawing.Size(20, 20);
            // 
            // pnColor4
            // 
            this.pnColor4.Location = new System.Drawing.Point(77, 56);
            this.pnColor4.Name = "pnColor4";
            this.pnColor4.Size = new System.Drawing.Size(20, 20);
            this.pnColor4.BackColor = System.Drawing.Color.Yellow;
            // 
            // pnSColor4
            // 
            this.pnSColor4.Location = new System.Drawing.Point(77, 81);
            this.pnSColor4.Name = "pnSColor4";
            this.pnSColor4.Size = new System.Drawing.Size(20, 20);
            // 
            // pnColor5
            // 
            this.pnColor5.Location = new System.Drawing.Point(100, 56);
            this.pnColor5.Name = "pnColor5";
            this.pnColor5.Size = new System.Drawing.Size(20, 20);
            this.pnColor5.BackColor = System.Drawing.Color.Black;
            // 
            // pnSColor5
            // 
            this.pnSColor5.Location = new System.Drawing.Point(100, 81);
            this.pnSColor5.Name = "pnSColor5";
            this.pnSColor5.Size = new System.Drawing.Size(20, 20);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 111);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 18);
            this.label8.Text = "Size";
            // 
            // pnSizeF
            // 
            this.pnSizeF.Location = new System.Drawing.Point(8, 134);
            this.pnSizeF.Name = "pnSizeF";
            this.pnSizeF.Size = new System.Drawing.Size(112, 4);
            // 
            // pnSize
            // 
            this.pnSize.Controls.Add(this.pnSize1);
            this.pnSize.Controls.Add(this.pnSize2);
            this.pnSize.Controls.Add(this.pnSize3);
            this.pnSize.Controls.Add(this.pnSize4);
            this.pnSize.Controls.Add(this.pnSize5);
            this.pnSize.Controls.Add(this.pnSize6);
            this.pnSize.Controls.Add(this.pnSizeSel);
            this.pnSize.Location = new System.Drawing.Point(8, 143);
            this.pnSize.Name = "pnSize";
            this.pnSize.Size = new System.Drawing.Size(112, 100);
            // 
            // pnSize1
            // 
            this.pnSize1.Location = new System.Drawing.Point(0, 0);
            this.pnSize1.Name = "pnSize1";
            this.pnSize1.Size = new System.Drawing.Size(5, 12);
            this.pnSize1.BackColor = System.Drawing.Color.Black;
            // 
            // pnSize2
            // 
            this.pnSize2.Location = new System.Drawing.Point(0, 16);
            this.pnSize2.Name = "pnSize2";
            this.pnSize2.Size = new System.Drawing.Size(15, 12);
            this.pnSize2.BackColor = System.Drawing.Color.Black;
            // 
            // pnSize3
            // 
            this.pnSize3.Location = new System.Drawing.Point(0, 32);
            this.pnSize3.Name = "pnSize3";
            this.pnSize3.Size = new System.Drawing.Size(35, 12);
            this.pnSize3.BackColor = System.Drawing.Color.Black;
            // 
            // pnSize4
            // 
            this.pnSize4.Location = new System.Drawing.Point(0, 48);
            this.pnSize4.Name = "pnSize4";
            this.pnSize4.Size = new System.Drawing.Size(50, 12);
            this.pnSize4.BackColor = System.Drawing.Color.Black;
            // 
            // pnSize5
            // 
            this.pnSize5.Location = new System.Drawing.Point(0, 64);
            this.pnSize5.Name = "pnSize5";
            this.pnSize5.Size = new System.Drawing.Size(75, 12);
            this.pnSize5.BackColor = System.Drawing.Color.Black;
            // 
            // pnSize6
            // 
            this.pnSize6.Location = new System.Drawing.Point(0, 80);
            this.pnSize6.Name = "pnSize6";
            this.pnSize6.Size = new System.Drawing.Size(95, 12);
            this.pnSize6.BackColor = System.Drawing.Color.Black;
            // 
            // pnSizeSel
            // 
            this.pnSizeSel.Location = new System.Drawing.Point(0, 0);
            this.pnSizeSel.Name = "pnSizeSel";
            this.pnSizeSel.Size = new System.Drawing.Size(112, 2);
            // 
            // lblCounter
            // 
            this.lblCounter.Location = new System.Drawing.Point(8, 248);
            this.lblCounter.Name = "lblCounter";
            this.lblCounter.Size = new System.Drawing.Size(100, 20);
            this.lblCounter.Text = "";
            // 
            // btnHandUndo
            // 
            this.btnHandUndo.Location = new System.Drawing.Point(8, 278);
            this.btnHandUndo.Name = "btnHandUndo";
            this.btnHandUndo.Size = new System.Drawing.Size(100, 30);
            this.btnHandUndo.Text = "Undo";
            this.btnHandUndo.UseVisualStyleBackColor = true;
            // 
            // btnHandSave
            // 
            this.btnHandSave.Location = new System.Drawing.Point(8, 318);
            this.btnHandSave.Name = "btnHandSave";
            this.btnHandSave.Size = new System.Drawing.Size(100, 30);
            this.btnHandSave.Text = "Save";
            this.btnHandSave.UseVisualStyleBackColor = true;
            // 
            // grpFileSplit
            // 
            this.grpFileSplit.Controls.Add(this.numFileSplit);
            this.grpFileSplit.Controls.Add(this.lblStartDate);
            this.grpFileSplit.Controls.Add(this.dateTimeStart);
            this.grpFileSplit.Controls.Add(this.lblStartArray);
            this.grpFileSplit.Controls.Add(this.btnPrevStart);
            this.grpFileSplit.Controls.Add(this.lblStopDate);
            this.grpFileSplit.Controls.Add(this.dateTimeStop);
            this.grpFileSplit.Controls.Add(this.lblStopArray);
            this.grpFileSplit.Controls.Add(this.btnPrevStop);
            this.grpFileSplit.Controls.Add(this.btnNextStop);
            this.grpFileSplit.Controls.Add(this.btnSaveAs);
            this.grpFileSplit.Location = new System.Drawing.Point(860, 62);
            this.grpFileSplit.Name = "grpFileSplit";
            this.grpFileSplit.Size = new System.Drawing.Size(160, 420);
            this.grpFileSplit.Text = "File split";
            this.grpFileSplit.Visible = false;
            // 
            // numFileSplit
            // 
            this.numFileSplit.Location = new System.Drawing.Point(8, 20);
            this.numFileSplit.Name = "numFileSplit";
            this.numFileSplit.Size = new System.Drawing.Size(60, 20);
            this.numFileSplit.Value = new decimal(new int[] {30, 0, 0, 0});
            // 
            // lblStartDate
            // 
            this.lblStartDate.Location = new System.Drawing.Point(8, 48);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(140, 18);
            this.lblStartDate.Text = "Start";
            // 
            // dateTimeStart
            // 
            this.dateTimeStart.Location = new System.Drawing.Point(8, 68);
            this.dateTimeStart.Name = "dateTimeStart";
            this.dateTimeStart.Size = new System.Drawing.Size(140, 20);
            this.dateTimeStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeStart.CustomFormat = "dd.MM.yyyy HH:mm:ss";
            // 
            // lblStartArray
            // 
            this.lblStartArray.Location = new System.Drawing.Point(8, 92);
            this.lblStartArray.Name = "lblStartArray";
            this.lblStartArray.Size = new System.Drawing.Size(140, 18);
            this.lblStartArray.Text = "";
            // 
            // btnPrevStart
            // 
            this.btnPrevStart.Location = new System.Drawing.Point(8, 114);
            this.btnPrevStart.Name = "btnPrevStart";
            this.btnPrevStart.Size = new System.Drawing.Size(140, 26);
            this.btnPrevStart.Text = "<";
            this.btnPrevStart.UseVisualStyleBackColor = true;
            // 
            // lblStopDate
            // 
            this.lblStopDate.Location = new System.Drawing.Point(8, 148);
            this.lblStopDate.Name = "lblStopDate";
            this.lblStopDate.Size = new System.Drawing.Size(140, 18);
            this.lblStopDate.Text = "Stop";
            // 
            // dateTimeStop
            // 
            this.dateTimeStop.Location = new System.Drawing.Point(8, 168);
            this.dateTimeStop.Name = "dateTimeStop";
            this.dateTimeStop.Size = new System.Drawing.Size(140, 20);
            this.dateTimeStop.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeStop.CustomFormat = "dd.MM.yyyy HH:mm:ss";
            // 
            // lblStopArray
            // 
            this.lblStopArray.Location = new System.Drawing.Point(8, 192);
            this.lblStopArray.Name = "lblStopArray";
            this.lblStopArray.Size = new System.Drawing.Size(140, 18);
            this.lblStopArray.Text = "";
            // 
            // btnPrevStop
            // 
            this.btnPrevStop.Location = new System.Drawing.Point(8, 214);
            this.btnPrevStop.Name = "btnPrevStop";
            this.btnPrevStop.Size = new System.Drawing.Size(68, 26);
            this.btnPrevStop.Text = "<";
            this.btnPrevStop.UseVisualStyleBackColor = true;
            // 
            // btnNextStop
            // 
            this.btnNextStop.Location = new System.Drawing.Point(80, 214);
            this.btnNextStop.Name = "btnNextStop";
            this.btnNextStop.Size = new System.Drawing.Size(68, 26);
            this.btnNextStop.Text = ">";
            this.btnNextStop.UseVisualStyleBackColor = true;
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Location = new System.Drawing.Point(8, 250);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(140, 30);
            this.btnSaveAs.Text = "Save as";
            this.btnSaveAs.UseVisualStyleBackColor = true;
            // 
            // grpMouseShape
            // 
            this.grpMouseShape.Location = new System.Drawing.Point(790, 52);
            this.grpMouseShape.Name = "grpMouseShape";
            this.grpMouseShape.Size = new System.Drawing.Size(200, 200);
            this.grpMouseShape.Text = "Mouse shape";
            this.grpMouseShape.Visible = false;
            // 
            // cmbEquipment1 (hosted in toolStrip1)
            // 
            this.cmbEquipment1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEquipment1.Name = "cmbEquipment1";
            this.cmbEquipment1.Size = new System.Drawing.Size(160, 21);
            // 
            // timer1
            // 
            this.timer1.Interval = 3000;
            this.timer1.Enabled = false;
            this.timer1.SynchronizingObject = this;
            // 
            // timer3
            // 
            this.timer3.Interval = 1000;
            // 
            // timer4
            // 
            this.timer4.Interval = 1000;
            // 
            // timerAUTOBOOM
            // 
            this.timerAUTOBOOM.Interval = 600;
            // 
            // timerEquip
            // 
            this.timerEquip.Interval = 4000;
            // 
            // timerGPSlog
            // 
            this.timerGPSlog.Interval = 280;
            // 
            // timerLostPort
            // 
            this.timerLostPort.Interval = 900;
            // 
            // timerNetwork
            // 
            this.timerNetwork.Interval = 1000;
            // 
            // timerRaven
            // 
            this.timerRaven.Interval = 800;
            // 
            // timerSatview
            // 
            this.timerSatview.Interval = 1000;
            // 
            // timerWatchdog
            // 
            this.timerWatchdog.Interval = 4000;
            // 
            // timerWeather
            // 
            this.timerWeather.Interval = 60000;
            // 
            // timersim
            // 
            this.timersim.Interval = 1000;
            // 
            // imageListIcon
            // 
            this.imageListIcon.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListIcon.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.backgroundWorker2.WorkerReportsProgress = false;
            this.backgroundWorker4.WorkerReportsProgress = false;
            // 
            // openFileDialog2, saveFileDialog1
            // 
            this.openFileDialog2.FileName = "";
            this.saveFileDialog1.FileName = "";
            // The code sets these images by index (imageListIcon 0-44, imageList1 0-10) and the
            // image files are not in the tree, so both lists hold plain generated images.
            for (int i = 0; i < 45; i++)
            {
                this.imageListIcon.Images.Add(new System.Drawing.Bitmap(16, 16));
            }
            for (int i = 0; i < 11; i++)
            {
                this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
            }
            // 
            // handlers
            // 
            this.btnfirst.Click += new System.EventHandler(this.btnfirst_Click);
            this.mnuSetup1.Click += new System.EventHandler(this.mnuSetup1_Click);
            this.mnuPrint1.Click += new System.EventHandler(this.mnuPrint1_Click);
            this.btntouchF10.Click += new System.EventHandler(this.btntouchF10_Click);
            this.btntouchF11.Click += new System.EventHandler(this.btntouchF11_Click);
            this.btntouchA.Click += new System.EventHandler(this.btntouchA_Click);
            this.btntouchB.Click += new System.EventHandler(this.btntouchB_Click);
            this.toolStripStatusLon.Click += new System.EventHandler(this.toolStripStatusLon_Click);
            this.timerSatview.Tick += new System.EventHandler(this.timerSatview_Tick);
            this.txtSatdata.TextChanged += new System.EventHandler(this.txtSatdata_TextChanged);
            this.toolStripStatusLabel6.Click += new System.EventHandler(this.toolStripStatusLabel6_Click);
            this.btnExtra.Click += new System.EventHandler(this.btnExtra_Click);
            this.mnuResetAcre.Click += new System.EventHandler(this.mnuResetTotalAcre_Click);
            this.mnuRead.Click += new System.EventHandler(this.mnuRead_Click);
            this.mnuPrint.Click += new System.EventHandler(this.mnuPrint_Click);
            this.mnuSaveImage.Click += new System.EventHandler(this.mnuSaveImage_Click);
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            this.mnuCreateFieldreport.Click += new System.EventHandler(this.mnuCreateFieldreport_Click);
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            this.mnuNavMode.Click += new System.EventHandler(this.mnuNavMode_Click);
            this.btnE2.Click += new System.EventHandler(this.btnE2_Click);
            this.btnE3.Click += new System.EventHandler(this.btnE3_Click);
            this.btnGPSlog.Click += new System.EventHandler(this.btnGPSlog_Click);
            this.btnGPSNext.Click += new System.EventHandler(this.btnGPSNext_Click);
            this.mnuExportKML.Click += new System.EventHandler(this.mnuExportKML_Click);
            this.mnuTilemode.Click += new System.EventHandler(this.mnuTilemode_Click);
            this.mnuCreateShapeFile.Click += new System.EventHandler(this.mnuCreateShapeFile_Click);
            this.cmbField1.Click += new System.EventHandler(this.cmbField1_Click);
            this.mnuExportNoteslist.Click += new System.EventHandler(this.mnuExportNoteslist_Click);
            this.mnukMLFile.Click += new System.EventHandler(this.mnukMLFile_Click);
            this.mnumarkedPoints.Click += new System.EventHandler(this.mnumarkedPoints_Click);
            this.mnuExportImage.Click += new System.EventHandler(this.mnuExportImage_Click);
            this.btntouchR.Click += new System.EventHandler(this.btntouchR_Click);
            this.mnuPathKML.Click += new System.EventHandler(this.mnuPathKML_Click);
            this.btntouchIn.Click += new System.EventHandler(this.btntouchIn_Click);
            this.btntouchOut.Click += new System.EventHandler(this.btntouchOut_Click);
            this.timerWatchdog.Tick += new System.EventHandler(this.timerWatchdog_Tick);
            this.timerGPSlog.Tick += new System.EventHandler(this.timerGPSlog_Tick);
            this.mnuSaveAlldata.Click += new System.EventHandler(this.mnuSaveAlldata_Click);
            this.btntouchF3.Click += new System.EventHandler(this.btntouchF3_Click);
            this.tbRotate.Click += new System.EventHandler(this.tbRotate_Click);
            this.pnBooms.Paint += new System.Windows.Forms.PaintEventHandler(this.pnBooms_Paint);
            this.btnAutoLeft.Click += new System.EventHandler(this.btnAutoLeft_Click);
            this.btnAutoRight.Click += new System.EventHandler(this.btnAutoRight_Click);
            this.btnAutoStop.Click += new System.EventHandler(this.btnAutoStop_Click);
            this.cmbField1.DropDown += new System.EventHandler(this.cmbField1_DropDown);
            this.cmbField1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmbField1_MouseDown);
            this.cmbEquipment1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbEquipment1_KeyPress);
            this.cmbEquipment1.SelectedIndexChanged += new System.EventHandler(this.cmbEquipment1_SelectedIndexChanged);
            this.toolStripStatusONOFF.Click += new System.EventHandler(this.toolStripStatusONOFF_Click);
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            this.mnuMouseShape.CheckedChanged += new System.EventHandler(this.mnuMouseShape_CheckedChanged);
            this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
            this.toolStripLabel2.Click += new System.EventHandler(this.toolStripLabel2_Click);
            this.mnuShapePATHfile.Click += new System.EventHandler(this.mnuShapePATHfile_Click);
            this.toolStrip1.LayoutCompleted += new System.EventHandler(this.toolStrip1_LayoutCompleted);
            this.printLCMPrintLatLonatlonOnScreenToolStripMenuItem.Click += new System.EventHandler(this.printLCMPrintLatLonatlonOnScreenToolStripMenuItem_Click);
            this.printLCMPrintLatLonatlonOnScreenToolStripMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.printLCMPrintLatLonatlonOnScreenToolStripMenuItem_MouseDown);
            this.CMCreateApoint.Click += new System.EventHandler(this.CMCreateApoint_Click);
            this.CMCreateBpoint.Click += new System.EventHandler(this.CMCreateBpoint_Click);
            this.CMCreateCpoint.Click += new System.EventHandler(this.CMCreateCpoint_Click);
            this.CMInfo.Click += new System.EventHandler(this.CMInfo_Click);
            this.CMInfo.MouseEnter += new System.EventHandler(this.CMInfo_MouseEnter);
            this.mnucreateShapefileManually.Click += new System.EventHandler(this.mnucreateShapefileManually_Click);
            this.btnStartShape.Click += new System.EventHandler(this.btnStartShape_Click);
            this.btnStopShape.Click += new System.EventHandler(this.btnStopShape_Click);
            this.btnShapeInterrupt.Click += new System.EventHandler(this.btnShapeInterrupt_Click);
            this.radOutside.CheckedChanged += new System.EventHandler(this.radOutside_CheckedChanged);
            this.radInside.CheckedChanged += new System.EventHandler(this.radInside_CheckedChanged);
            this.mnucreateShapefilePOINTS.Click += new System.EventHandler(this.mnucreateShapefilePOINTS_Click);
            this.btnShapeWizardSave.Click += new System.EventHandler(this.btnShapeWizardSave_Click);
            this.btnShapePointSave.Click += new System.EventHandler(this.btnCreatePoint_Click);
            this.btntouchspace.Click += new System.EventHandler(this.btntouchspace_Click);
            this.btntouchShiftF5.Click += new System.EventHandler(this.btntouchShiftF5_Click);
            this.btntouchC.Click += new System.EventHandler(this.btntouchC_Click);
            this.CMtxtWeight.Click += new System.EventHandler(this.CMtxtWeight_Click);
            this.CMtxtWeight.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CMtxtWeight_KeyUp);
            this.pnBooms.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnBooms_MouseClick);
            this.mnuyieldMapTXTFile.Click += new System.EventHandler(this.mnuyieldMapTXTFile_Click);
            this.mnuDeleteFile.Click += new System.EventHandler(this.mnuDeleteFile_Click);
            this.CMAddnotes.Click += new System.EventHandler(this.CMAddnotes_Click);
            this.CMEditNotes.Click += new System.EventHandler(this.CMEditNotes_Click);
            this.CMDelNotes.Click += new System.EventHandler(this.CMDelNotes_Click);
            this.mnuhandwanding.Click += new System.EventHandler(this.mnuhandwanding_Click);
            this.chkHandwandDrawmode.CheckedChanged += new System.EventHandler(this.chkHandwandDrawmode_CheckedChanged);
            this.pnColor1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnColor1_MouseClick);
            this.pnColor2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnColor2_MouseClick);
            this.pnColor3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnColor3_MouseClick);
            this.pnColor4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnColor4_MouseClick);
            this.pnColor5.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnColor5_MouseClick);
            this.pnSize1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnSize1_MouseClick);
            this.pnSize2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnSize2_MouseClick);
            this.pnSize3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnSize3_MouseClick);
            this.pnSize4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnSize4_MouseClick);
            this.pnSize5.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnSize5_MouseClick);
            this.btnHandSave.Click += new System.EventHandler(this.btnHandSave_Click);
            this.mnuFileSplit.Click += new System.EventHandler(this.mnuFileSplit_Click);
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            this.btnNextStop.Click += new System.EventHandler(this.btnNextStop_Click);
            this.dateTimeStart.Enter += new System.EventHandler(this.dateTimeStart_Enter);
            this.dateTimeStart.Leave += new System.EventHandler(this.dateTimeStart_Leave);
            this.dateTimeStop.Enter += new System.EventHandler(this.dateTimeStop_Enter);
            this.btnPrevStop.Click += new System.EventHandler(this.btnPrevStop_Click);
            this.btnPrevStart.Click += new System.EventHandler(this.btnPrevStart_Click);
            this.btnread.Click += new System.EventHandler(this.btnread_Click);
            this.btnDraw.Click += new System.EventHandler(this.btnDraw_Click);
            this.mnuConnect1.Click += new System.EventHandler(this.menuGPSConnect_Click);
            this.timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
            this.backgroundWorker4.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker4_DoWork);
            this.backgroundWorker4.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker4_RunWorkerCompleted);
            this.btntouch2D3D.Click += new System.EventHandler(this.btntouch2D3D_Click);
            this.mnuImportRoute.Click += new System.EventHandler(this.mnuImportRoute_Click);
            this.mnuImportObstacle.Click += new System.EventHandler(this.mnuImportObstacle_Click);
            this.mnu5m.Click += new System.EventHandler(this.mnu5m_Click);
            this.mnu1m.Click += new System.EventHandler(this.mnu1m_Click);
            this.grpHandWanding.Enter += new System.EventHandler(this.grpHandWanding_Enter);
            this.tbMeasure.Click += new System.EventHandler(this.tbMeasure_Click);
            this.pnlHeadingbar.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlHeadingbar_Paint);
            this.lblRate.Click += new System.EventHandler(this.lblRate_Click);
            this.btntouchX.Click += new System.EventHandler(this.btntouchX_Click);
            this.btntouchNextAB.Click += new System.EventHandler(this.btntouchNextAB_Click);
            this.timerLostPort.Tick += new System.EventHandler(this.timerLostPort_Tick);
            this.tbStatusNetwork.Click += new System.EventHandler(this.tbStatusNetwork_Click);
            this.btntouchK.Click += new System.EventHandler(this.btntouchK_Click);
            this.btntouchAutosteer.Click += new System.EventHandler(this.btntouchAutosteer_Click);
            this.btntouchNudgeR.Click += new System.EventHandler(this.btntouchNudgeR_Click);
            this.btntouchNudgeL.Click += new System.EventHandler(this.btntouchNudgeL_Click);
            this.mnuSpotSpraying.Click += new System.EventHandler(this.mnuSpotSpraying_Click);
            this.toolStripStatusAutoSteer.Click += new System.EventHandler(this.tbStatusAutosteer_Click);
            this.mnuYield.Click += new System.EventHandler(this.mnuYield_Click);
            this.timersim.Tick += new System.EventHandler(this.timersim_Tick);
            this.timerRaven.Tick += new System.EventHandler(this.timerRaven_Tick);
            this.timerWeather.Tick += new System.EventHandler(this.timerWeather_Tick);
            this.timerNetwork.Tick += new System.EventHandler(this.timerNetwork_Tick);
            this.timerAUTOBOOM.Tick += new System.EventHandler(this.timerAUTOBOOM_Tick);
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            this.tbStart1.Click += new System.EventHandler(this.tbStart1_Click);
            this.tbStop1.Click += new System.EventHandler(this.tbStop1_Click);
            this.tbClear1.Click += new System.EventHandler(this.tbClear1_Click);
            this.tbZoomIn1.Click += new System.EventHandler(this.tbZoomIn1_Click);
            this.tbZoomOut.Click += new System.EventHandler(this.tbZoomOut_Click);
            this.mnuBackup.Click += new System.EventHandler(this.mnuBackup_Click);
            this.mnuImportShapes.Click += new System.EventHandler(this.mnuImportShapes_Click);
            this.mnuImportGoogle.Click += new System.EventHandler(this.mnuImportGoogle_Click);
            this.mnuWaypoints.Click += new System.EventHandler(this.mnuWaypoints_Click);
            this.mnuExportShapePolygon.Click += new System.EventHandler(this.mnuExportShapePolygon_Click);
            this.mnuExcelFieldreport.Click += new System.EventHandler(this.mnuExcelFieldreport_Click);
            this.mnuExportCalc.Click += new System.EventHandler(this.mnuExportCalc_Click);
            this.mnuDisconnect1.Click += new System.EventHandler(this.mnuDisconnect1_Click);
            this.startSimulationToolStripMenuItem.Click += new System.EventHandler(this.startSimulationToolStripMenuItem_Click);
            this.logRawGPSdataToFileToolStripMenuItem.Click += new System.EventHandler(this.logRawGPSdataToFileToolStripMenuItem_Click);
            this.mnuGPSInfo1.Click += new System.EventHandler(this.mnuGPSInfo1_Click);
            this.mnuGPSlog.Click += new System.EventHandler(this.mnuGPSlog_Click);
            this.mnuAddmetadata.Click += new System.EventHandler(this.mnuAddmetadata_Click);
            this.CMApplicationData.Click += new System.EventHandler(this.mnuAddmetadata_Click);
            this.mnuCounter.Click += new System.EventHandler(this.mnuCounter_Click);
            this.mnuNavigateTo.Click += new System.EventHandler(this.mnuNavigateTo_Click);
            this.mnucheckPositionAccuracyToolStripMenuItem.Click += new System.EventHandler(this.mnucheckPositionAccuracyToolStripMenuItem_Click);
            this.mnuOptionsShapePolygonLayers.Click += new System.EventHandler(this.mnuOptionsShapePolygonLayers_Click);
            this.mnufieldRecords.Click += new System.EventHandler(this.mnufieldRecords_Click);
            this.mnu10m.Click += new System.EventHandler(this.mnu10m_Click);
            this.mnu50m.Click += new System.EventHandler(this.mnu50m_Click);
            this.mnu100m.Click += new System.EventHandler(this.mnu100m_Click);
            this.mnu200m.Click += new System.EventHandler(this.mnu200m_Click);
            this.mnu500m.Click += new System.EventHandler(this.mnu500m_Click);
            this.mnuManual.Click += new System.EventHandler(this.mnuManual_Click);
            this.mnuapplicationLicense.Click += new System.EventHandler(this.mnuapplicationLicense_Click);
            this.mnuAbout1.Click += new System.EventHandler(this.mnuAbout1_Click);
            this.btntouchStart.Click += new System.EventHandler(this.btntouchStart_Click);
            this.btntouchStop.Click += new System.EventHandler(this.btntouchStop_Click);
            this.btntouchF2.Click += new System.EventHandler(this.btntouchF2_Click);
            this.btntouchF4.Click += new System.EventHandler(this.btntouchF4_Click);
            this.btntouchF5.Click += new System.EventHandler(this.btntouchF5_Click);
            this.btntouchF6.Click += new System.EventHandler(this.btntouchF6_Click);
            this.btntouchF7.Click += new System.EventHandler(this.btntouchF7_Click);
            this.btntouchF8.Click += new System.EventHandler(this.btntouchF8_Click);
            this.btntouchF9.Click += new System.EventHandler(this.btntouchF9_Click);
            this.btntouchE.Click += new System.EventHandler(this.btntouchE_Click);
            this.btntouchN.Click += new System.EventHandler(this.btntouchN_Click);
            this.btntouchQ.Click += new System.EventHandler(this.btntouchQ_Click);
            this.btntouchT.Click += new System.EventHandler(this.btntouchT_Click);
            this.btntouchW.Click += new System.EventHandler(this.btntouchW_Click);
            this.btntouchAB45.Click += new System.EventHandler(this.btntouchAB45_Click);
            this.btntouchAB135.Click += new System.EventHandler(this.btntouchAB135_Click);
            this.btntouchMaxScreen.Click += new System.EventHandler(this.btntouchMaxScreen_Click);
            this.btntouchNextABLine.Click += new System.EventHandler(this.btntouchNextABLine_Click);
            this.btntouchPrevABLine.Click += new System.EventHandler(this.btntouchPrevABLine_Click);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmmain_Closing);
            this.Load += new System.EventHandler(this.frmmain_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GPS_KeyDown);
            // 
            // frmmain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.pnlStatus);
            this.Controls.Add(this.lblGPS1);
            this.Controls.Add(this.lblGPS2);
            this.Controls.Add(this.lblGPS3);
            this.Controls.Add(this.lblGPS4);
            this.Controls.Add(this.lblGPS5);
            this.Controls.Add(this.lblGPS6);
            this.Controls.Add(this.lblGPS7);
            this.Controls.Add(this.lblGPS8);
            this.Controls.Add(this.lblGPS9);
            this.Controls.Add(this.lblGPS10);
            this.Controls.Add(this.lblGPS11);
            this.Controls.Add(this.lblGPS12);
            this.Controls.Add(this.lblGPS13);
            this.Controls.Add(this.lblCTS);
            this.Controls.Add(this.lblDCD);
            this.Controls.Add(this.lblDSR);
            this.Controls.Add(this.lblRI);
            this.Controls.Add(this.txtSatdata);
            this.Controls.Add(this.btnAutoLeft);
            this.Controls.Add(this.btnAutoStop);
            this.Controls.Add(this.btnAutoRight);
            this.Controls.Add(this.txtVelocity);
            this.Controls.Add(this.txtSteps);
            this.Controls.Add(this.btntouchStart);
            this.Controls.Add(this.btntouchStop);
            this.Controls.Add(this.btntouchF2);
            this.Controls.Add(this.btntouchF3);
            this.Controls.Add(this.btntouchF4);
            this.Controls.Add(this.btntouchF5);
            this.Controls.Add(this.btntouchF6);
            this.Controls.Add(this.btntouchF7);
            this.Controls.Add(this.btntouchF8);
            this.Controls.Add(this.btntouchF9);
            this.Controls.Add(this.btntouchF10);
            this.Controls.Add(this.btntouchF11);
            this.Controls.Add(this.btntouchA);
            this.Controls.Add(this.btntouchB);
            this.Controls.Add(this.btntouchC);
            this.Controls.Add(this.btntouchE);
            this.Controls.Add(this.btntouchK);
            this.Controls.Add(this.btntouchN);
            this.Controls.Add(this.btntouchQ);
            this.Controls.Add(this.btntouchR);
            this.Controls.Add(this.btntouchT);
            this.Controls.Add(this.btntouchW);
            this.Controls.Add(this.btntouchX);
            this.Controls.Add(this.btntouchspace);
            this.Controls.Add(this.btntouchShiftF5);
            this.Controls.Add(this.btntouch2D3D);
            this.Controls.Add(this.btntouchIn);
            this.Controls.Add(this.btntouchOut);
            this.Controls.Add(this.btntouchAB45);
            this.Controls.Add(this.btntouchAB135);
            this.Controls.Add(this.btntouchAutosteer);
            this.Controls.Add(this.btntouchNudgeL);
            this.Controls.Add(this.btntouchNudgeR);
            this.Controls.Add(this.btntouchNextAB);
            this.Controls.Add(this.btntouchNextABLine);
            this.Controls.Add(this.btntouchPrevABLine);
            this.Controls.Add(this.btntouchMaxScreen);
            this.Controls.Add(this.btndeletemarkedpoint);
            this.Controls.Add(this.chkDelete);
            this.Controls.Add(this.grpShapeWizard);
            this.Controls.Add(this.grpShapePoint);
            this.Controls.Add(this.grpHandWanding);
            this.Controls.Add(this.grpFileSplit);
            this.Controls.Add(this.grpMouseShape);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmmain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFileSplit)).EndInit();
            this.grpFileSplit.ResumeLayout(false);
            this.grpFileSplit.PerformLayout();
            this.pnSize.ResumeLayout(false);
            this.grpHandWanding.ResumeLayout(false);
            this.grpHandWanding.PerformLayout();
            this.grpShapePoint.ResumeLayout(false);
            this.grpShapePoint.PerformLayout();
            this.grpShapeWizard.ResumeLayout(false);
            this.grpShapeWizard.PerformLayout();
            this.pnlStatus.ResumeLayout(false);
            this.pnlStatus.PerformLayout();
            this.pnPlayback.ResumeLayout(false);
            this.pnPlayback.PerformLayout();
            this.pnlHeadingbar.ResumeLayout(false);
            this.pnlHeadingbar.PerformLayout();
            this.pnlNavbar.ResumeLayout(false);
            this.pnlNavbar.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.contextMenuPictureBox.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Ticks every 800 ms into timerRaven_Tick; nothing in this method enables it or any other
        /// Windows Forms timer, so none of them ticks until it is started.
        /// </summary>
        private System.Windows.Forms.Timer timerRaven;
        /// <summary>
        /// Holds 45 blank 16x16 32-bit bitmaps, so indexes 0 to 44 are valid; an index of 45 or
        /// more throws ArgumentOutOfRangeException.
        /// </summary>
        private System.Windows.Forms.ImageList imageListIcon;
        /// <summary>
        /// Row of value labels at (2,18) inside panel1; being added before xnactl keeps it in front
        /// of the map.
        /// </summary>
        private System.Windows.Forms.Panel pnlNavbar;
        /// <summary>
        /// Hidden 400x220 connection box placed at (312,200), which centres it horizontally on the
        /// 1024-wide client area: (1024 - 400) / 2 = 312.
        /// </summary>
        private System.Windows.Forms.Panel pnlStatus;
        private System.Windows.Forms.TextBox txtConnect;
        private System.Windows.Forms.Panel pnlHeadingbar;
        private System.Windows.Forms.ToolStripLabel lblWeather;
        /// <summary>
        /// A plain ComboBox placed in toolStrip1 through a ToolStripControlHost that is built
        /// inline, so no field points at the host; DropDownList allows only listed entries.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbEquipment1;
        private System.Windows.Forms.Label lblDistance;
        private System.Windows.Forms.Panel pnlHeight;
        /// <summary>
        /// Ticks every 4000 ms into timerWatchdog_Tick.
        /// </summary>
        private System.Windows.Forms.Timer timerWatchdog;
        private System.Windows.Forms.Label lblGPS1;
        /// <summary>
        /// Starts hidden while tbStart1 is shown.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tbStop1;
        /// <summary>
        /// A System.Timers.Timer, unlike the others; SynchronizingObject = this marshals Elapsed
        /// onto the UI thread, so timer1_Elapsed may touch controls. It starts disabled with a 3000
        /// ms interval and is not held in components.
        /// </summary>
        private System.Timers.Timer timer1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ToolStripButton tbStart1;
        private System.Windows.Forms.Label lblSpeed1;
        private System.Windows.Forms.ToolStripMenuItem mnuGPSInfo1;
        private System.Windows.Forms.Timer timerNetwork;
        /// <summary>
        /// Shares the location (860,62) with grpShapeWizard and grpShapePoint, so if more than one
        /// of them is visible they cover each other.
        /// </summary>
        private System.Windows.Forms.GroupBox grpFileSplit;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.GroupBox grpShapePoint;
        private System.Windows.Forms.GroupBox grpShapeWizard;
        /// <summary>
        /// Hidden playback bar at (0,0) in panel1, the same spot as pnBooms.
        /// </summary>
        private System.Windows.Forms.Panel pnPlayback;
        private System.Windows.Forms.ToolStripButton tbRotate;
        private System.Windows.Forms.Button btnPlay;
        /// <summary>
        /// All touch buttons start hidden and stack down x = 940 from y = 52 in 10 px steps, each
        /// 80x40.
        /// </summary>
        private System.Windows.Forms.Button btntouchStart;
        private System.Windows.Forms.Label lblHeading;
        private System.Windows.Forms.Label lblLineNo;
        private System.Windows.Forms.ToolStripMenuItem mnucreateShapefilePOINTS;
        /// <summary>
        /// Holds the six size bars and pnSizeSel, a 2 px strip at (0,0) inside it.
        /// </summary>
        private System.Windows.Forms.Panel pnSize;
        private System.Windows.Forms.ToolStripButton tbClear1;
        private System.Windows.Forms.TextBox txtSatdata;
        private System.Windows.Forms.Label lblCTS;
        private System.Windows.Forms.Label lblDCD;
        private System.Windows.Forms.Label lblDSR;
        private System.Windows.Forms.Label lblRate;
        private System.Windows.Forms.ToolStripMenuItem mnu1m;
        private System.Windows.Forms.ToolStripMenuItem mnu5m;
        private System.Windows.Forms.ToolStripMenuItem mnucreateShapefileManually;
        private System.Windows.Forms.Panel pnSizeF;
        /// <summary>
        /// Fixed at 110x17, as is toolStripStatusLon.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLat;
        private System.Windows.Forms.Label lblGPS11;
        private System.Windows.Forms.ToolStripMenuItem mnu100m;
        private System.Windows.Forms.ToolStripMenuItem mnu10m;
        private System.Windows.Forms.ToolStripMenuItem mnu2000m;
        private System.Windows.Forms.ToolStripMenuItem mnu200m;
        private System.Windows.Forms.ToolStripMenuItem mnu500m;
        private System.Windows.Forms.ToolStripMenuItem mnu50m;
        private System.Windows.Forms.ToolStripMenuItem mnuFileSplit;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusColor;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusNAV;
        private System.Windows.Forms.Button btnHandUndo;
        /// <summary>
        /// Shows the date and a 24-hour time as dd.MM.yyyy HH:mm:ss; it has Enter and Leave
        /// handlers, while dateTimeStop has only Enter.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dateTimeStart;
        /// <summary>
        /// Holds 11 blank 16x16 bitmaps, so indexes 0 to 10 are valid.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label lblGPS2;
        private System.Windows.Forms.ToolStripButton tbStatusNetwork;
        private System.Windows.Forms.ToolStripButton tbZoomIn1;
        private System.Windows.Forms.ToolStripButton tbZoomOut;
        /// <summary>
        /// Ticks every 280 ms, about 3.6 times a second, into timerGPSlog_Tick.
        /// </summary>
        private System.Windows.Forms.Timer timerGPSlog;
        private System.Windows.Forms.ToolStripLabel toolStriplblEquip;
        private System.Windows.Forms.Button btndeletemarkedpoint;
        private System.Windows.Forms.Button btntouchF7;
        private System.Windows.Forms.CheckBox chkDelete;
        private System.Windows.Forms.Label lblHeading2;
        /// <summary>
        /// Ticks every 60000 ms, once a minute, into timerWeather_Tick.
        /// </summary>
        private System.Windows.Forms.Timer timerWeather;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        /// <summary>
        /// AutoSize is off so the 30 px height set here is kept; trackBPos is set the same way.
        /// </summary>
        private System.Windows.Forms.TrackBar trackBSpeed;
        private System.Windows.Forms.Button btntouchF2;
        private System.Windows.Forms.DateTimePicker dateTimeStop;
        private System.Windows.Forms.Label lblShapeInfo;
        private System.Windows.Forms.ToolStripMenuItem mnuSpotSpraying;
        private System.Windows.Forms.ToolStripMenuItem mnuTilemode;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        /// <summary>
        /// Starts with the text OFF; clicking it calls toolStripStatusONOFF_Click.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusONOFF;
        private System.Windows.Forms.TrackBar trackBPos;
        private System.Windows.Forms.Button btnHandSave;
        private System.Windows.Forms.Button btnPause;
        private System.Windows.Forms.Button btnread;
        private System.Windows.Forms.Button btntouchB;
        private System.Windows.Forms.Button btntouchIn;
        private System.Windows.Forms.Button btntouchOut;
        private System.Windows.Forms.Label lblAcre1;
        private System.Windows.Forms.Label lblDTime;
        private System.Windows.Forms.Label lblGPS12;
        private System.Windows.Forms.Label lblGPS3;
        private System.Windows.Forms.ToolStripMenuItem mnuOptionsShapePolygonLayers;
        private System.Windows.Forms.ToolStripMenuItem mnuRead;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveAlldata;
        private System.Windows.Forms.ToolStripMenuItem mnucheckPositionAccuracyToolStripMenuItem;
        /// <summary>
        /// Starts at 30: the int array passed to decimal is low, mid and high words plus a flags
        /// word, and flags 0 means scale 0, so the value is exactly 30 within the default range of
        /// 0 to 100.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numFileSplit;
        /// <summary>
        /// Ticks every 900 ms into timerLostPort_Tick.
        /// </summary>
        private System.Windows.Forms.Timer timerLostPort;
        /// <summary>
        /// Its Click runs tbStatusAutosteer_Click.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusAutoSteer;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private System.Windows.Forms.Button btnShapeInterrupt;
        private System.Windows.Forms.Button btnStopShape;
        private System.Windows.Forms.Button btnsimu;
        private System.Windows.Forms.Button btntouchF11;
        private System.Windows.Forms.Button btntouchN;
        private System.Windows.Forms.Button btntouchShiftF5;
        /// <summary>
        /// Hidden box at (790,52) with no child controls added here.
        /// </summary>
        private System.Windows.Forms.GroupBox grpMouseShape;
        private System.Windows.Forms.Label lblArraypos;
        private System.Windows.Forms.Label lblGPS4;
        private System.Windows.Forms.Label lblPSpeed;
        private System.Windows.Forms.Label lblRI;
        private System.Windows.Forms.Label lblYield;
        /// <summary>
        /// Its Click runs menuGPSConnect_Click.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuConnect1;
        private System.Windows.Forms.OpenFileDialog openFileDialog2;
        private System.Windows.Forms.ToolStripMenuItem startSimulationToolStripMenuItem;
        /// <summary>
        /// Ticks every 600 ms into timerAUTOBOOM_Tick.
        /// </summary>
        private System.Windows.Forms.Timer timerAUTOBOOM;
        private System.Windows.Forms.Timer timersim;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        /// <summary>
        /// Its Click runs toolStripStatusLon_Click.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLon;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusRATE;
        private System.Windows.Forms.TextBox txtSteps;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnExtra;
        private System.Windows.Forms.Button btnLast;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Button btnShapeWizardSave;
        private System.Windows.Forms.Button btnStartShape;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnnext;
        private System.Windows.Forms.Button btntouch2D3D;
        private System.Windows.Forms.Button btntouchA;
        private System.Windows.Forms.Button btntouchAB135;
        private System.Windows.Forms.Button btntouchAB45;
        private System.Windows.Forms.Button btntouchC;
        private System.Windows.Forms.Button btntouchE;
        private System.Windows.Forms.Button btntouchF10;
        private System.Windows.Forms.Button btntouchF3;
        private System.Windows.Forms.Button btntouchF4;
        private System.Windows.Forms.Button btntouchF5;
        private System.Windows.Forms.Button btntouchF6;
        private System.Windows.Forms.Button btntouchF8;
        private System.Windows.Forms.Button btntouchF9;
        private System.Windows.Forms.Button btntouchK;
        private System.Windows.Forms.Button btntouchMaxScreen;
        private System.Windows.Forms.Button btntouchNextAB;
        private System.Windows.Forms.Button btntouchNextABLine;
        private System.Windows.Forms.Button btntouchNudgeL;
        private System.Windows.Forms.Button btntouchNudgeR;
        private System.Windows.Forms.Button btntouchPrevABLine;
        private System.Windows.Forms.Button btntouchQ;
        private System.Windows.Forms.Button btntouchR;
        private System.Windows.Forms.Button btntouchT;
        private System.Windows.Forms.Button btntouchW;
        private System.Windows.Forms.Button btntouchX;
        private System.Windows.Forms.Button btntouchspace;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblGPS13;
        private System.Windows.Forms.ToolStripMenuItem logRawGPSdataToFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuAbout1;
        private System.Windows.Forms.ToolStripMenuItem mnuDisconnect1;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuExportImage;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuGPS;
        private System.Windows.Forms.ToolStripMenuItem mnuImport;
        private System.Windows.Forms.ToolStripMenuItem mnuImportGoogle;
        private System.Windows.Forms.ToolStripMenuItem mnuImportShapes;
        private System.Windows.Forms.ToolStripMenuItem mnuManual;
        private System.Windows.Forms.ToolStripMenuItem mnuOptions;
        private System.Windows.Forms.ToolStripMenuItem mnuPrint;
        /// <summary>
        /// Its Click runs mnuResetTotalAcre_Click.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuResetAcre;
        private System.Windows.Forms.ToolStripMenuItem mnuSetup1;
        private System.Windows.Forms.ToolStripMenuItem mnuapplicationLicense;
        private System.Windows.Forms.ToolStripMenuItem mnufieldRecords;
        /// <summary>
        /// radBT1 to radBT3 are hidden, text-less radio buttons in pnlStatus; sharing that
        /// container makes them mutually exclusive.
        /// </summary>
        private System.Windows.Forms.RadioButton radBT1;
        private System.Windows.Forms.RadioButton radBT2;
        private System.Windows.Forms.RadioButton radBT3;
        private System.Windows.Forms.ToolStripMenuItem resolutionToolStripMenuItem;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Timer timer3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel7;
        private System.Windows.Forms.TextBox txtConnect2;
        private System.Windows.Forms.TextBox txtPos;
        private System.Windows.Forms.TextBox txtTime;
        private System.Windows.Forms.Button btnAutoLeft;
        private System.Windows.Forms.Button btnAutoRight;
        private System.Windows.Forms.Button btnAutoStop;
        private System.Windows.Forms.Button btnSaveAs;
        private System.Windows.Forms.Button btntouchAutosteer;
        private System.Windows.Forms.Button btntouchStop;
        private System.Windows.Forms.CheckBox chkLoop;
        private System.Windows.Forms.Label lblAvgPerformance;
        /// <summary>
        /// Set as MainMenuStrip, so the form routes menu keyboard activation to it.
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuAddmetadata;
        private System.Windows.Forms.ToolStripMenuItem mnuNavigateTo;
        /// <summary>
        /// Widest size bar at 95 px; the bars pnSize1 to pnSize5 are 5, 15, 35, 50 and 75 px wide,
        /// but only those five have MouseClick handlers.
        /// </summary>
        private System.Windows.Forms.Panel pnSize6;
        /// <summary>
        /// Has both Click and MouseDown handlers and an empty-string Tag.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem printLCMPrintLatLonatlonOnScreenToolStripMenuItem;
        /// <summary>
        /// radInside and radOutside share grpShapeWizard, so selecting one unchecks the other and
        /// both CheckedChanged handlers run, one per state change.
        /// </summary>
        private System.Windows.Forms.RadioButton radInside;
        private System.Windows.Forms.RadioButton radOutside;
        private System.Windows.Forms.Timer timer4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.TextBox txtShapePoint;
        private System.Windows.Forms.TextBox txtVelocity;
        private System.Windows.Forms.ToolStripMenuItem CMAddnotes;
        /// <summary>
        /// Shares mnuAddmetadata_Click with mnuAddmetadata, so the context menu and the Options
        /// menu run the same code and differ only in sender.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem CMApplicationData;
        private System.Windows.Forms.ToolStripMenuItem CMDelNotes;
        private System.Windows.Forms.ToolStripMenuItem CMEditNotes;
        /// <summary>
        /// Only DoWork is wired and progress reporting is off; DoWork runs on a pool thread, so it
        /// must not touch controls directly.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private System.Windows.Forms.Button btnShapeCancel;
        /// <summary>
        /// Its Click runs btnCreatePoint_Click.
        /// </summary>
        private System.Windows.Forms.Button btnShapePointSave;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblGPS10;
        private System.Windows.Forms.Label lblGPS5;
        private System.Windows.Forms.Label lblGPS6;
        private System.Windows.Forms.Label lblGPS7;
        private System.Windows.Forms.Label lblGPS8;
        private System.Windows.Forms.Label lblGPS9;
        private System.Windows.Forms.Label lblStartArray;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.Label lblStopArray;
        private System.Windows.Forms.Label lblStopDate;
        private System.Windows.Forms.ToolStripMenuItem mnuBackup;
        private System.Windows.Forms.ToolStripMenuItem mnuExcelFieldreport;
        private System.Windows.Forms.ToolStripMenuItem mnuExport;
        private System.Windows.Forms.ToolStripMenuItem mnuExportCalc;
        private System.Windows.Forms.ToolStripMenuItem mnuExportShapePolygon;
        private System.Windows.Forms.ToolStripMenuItem mnuImportObstacle;
        private System.Windows.Forms.ToolStripMenuItem mnuImportRoute;
        /// <summary>
        /// CheckOnClick makes each click flip Checked, which raises CheckedChanged into
        /// mnuMouseShape_CheckedChanged.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuMouseShape;
        private System.Windows.Forms.ToolStripMenuItem mnuNavMode;
        private System.Windows.Forms.ToolStripMenuItem mnuPathKML;
        private System.Windows.Forms.ToolStripMenuItem mnuWaypoints;
        private System.Windows.Forms.ToolStripMenuItem mnuYield;
        private System.Windows.Forms.ToolStripMenuItem mnukMLFile;
        private System.Windows.Forms.ToolStripMenuItem mnumarkedPoints;
        private System.Windows.Forms.Timer timerEquip;
        private System.Windows.Forms.Timer timerSatview;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel6;
        private System.Windows.Forms.ToolStripMenuItem mnuPrint1;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveImage;
        private System.Windows.Forms.ToolStripMenuItem mnuExportKML;
        private System.Windows.Forms.ToolStripMenuItem mnuCreateShapeFile;
        private System.Windows.Forms.ToolStripMenuItem mnuExportNoteslist;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuShapePATHfile;
        private System.Windows.Forms.ToolStripMenuItem mnuyieldMapTXTFile;
        private System.Windows.Forms.ToolStripMenuItem mnuCreateFieldreport;
        private System.Windows.Forms.ToolStripMenuItem CMCreateApoint;
        private System.Windows.Forms.ToolStripMenuItem CMCreateBpoint;
        private System.Windows.Forms.ToolStripMenuItem CMCreateCpoint;
        /// <summary>
        /// Opens seven fixed entries followed by CMKeyVal1 to CMKeyVal7, which start hidden with
        /// empty text; it handles both Click and MouseEnter.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem CMInfo;
        private System.Windows.Forms.ToolStripMenuItem mnuGPSlog;
        private System.Windows.Forms.ToolStripMenuItem mnuCounter;
        private System.Windows.Forms.Button btnE2;
        private System.Windows.Forms.Button btnE3;
        private System.Windows.Forms.Button btnGPSlog;
        private System.Windows.Forms.Button btnGPSNext;
        private System.Windows.Forms.Button btnDraw;
        private System.Windows.Forms.Button btnNextStop;
        private System.Windows.Forms.Button btnPrevStop;
        private System.Windows.Forms.Button btnPrevStart;
        private System.Windows.Forms.ToolStripButton tbMeasure;
        /// <summary>
        /// DoWork runs on a pool thread, and RunWorkerCompleted is raised back on the
        /// synchronization context of the thread that called RunWorkerAsync, which is the UI thread
        /// when that call comes from a form handler.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker4;
    }
}
