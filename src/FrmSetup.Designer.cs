using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Odbc;
using System.IO.Ports;
using System.Collections.Generic;
using System.Resources;
using Timer = System.Windows.Forms.Timer;

namespace ZALRERIX.GPS
{
	public partial class frmsetup : Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnclose = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.cmbComport = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbBaudrate = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbProtocol = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.radkmh = new System.Windows.Forms.RadioButton();
            this.radmh = new System.Windows.Forms.RadioButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.cmbvehicle = new System.Windows.Forms.ComboBox();
            this.lblvehicle = new System.Windows.Forms.Label();
            this.lblxtrafielddata = new System.Windows.Forms.Label();
            this.chkMetadata = new System.Windows.Forms.CheckBox();
            this.lblRecordsDir = new System.Windows.Forms.Label();
            this.txtRecordsDir = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.chkSound = new System.Windows.Forms.CheckBox();
            this.chkautostart = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblShapefiledir = new System.Windows.Forms.Label();
            this.txtShapefiledir = new System.Windows.Forms.TextBox();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.chkRecordslog = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rdHectare = new System.Windows.Forms.RadioButton();
            this.rdAcre = new System.Windows.Forms.RadioButton();
            this.label16 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLogs = new System.Windows.Forms.TextBox();
            this.tabEquipment = new System.Windows.Forms.TabPage();
            this.label72 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.txtEDelayOFF = new System.Windows.Forms.TextBox();
            this.label56 = new System.Windows.Forms.Label();
            this.txtEDelayON = new System.Windows.Forms.TextBox();
            this.lblDelay = new System.Windows.Forms.Label();
            this.txtGEquipSize = new System.Windows.Forms.TextBox();
            this.grpBoomsizes = new System.Windows.Forms.GroupBox();
            this.lblBColor = new System.Windows.Forms.Label();
            this.nColorB10 = new System.Windows.Forms.NumericUpDown();
            this.nColorB9 = new System.Windows.Forms.NumericUpDown();
            this.nColorB8 = new System.Windows.Forms.NumericUpDown();
            this.nColorB7 = new System.Windows.Forms.NumericUpDown();
            this.nColorB6 = new System.Windows.Forms.NumericUpDown();
            this.nColorB5 = new System.Windows.Forms.NumericUpDown();
            this.nColorB4 = new System.Windows.Forms.NumericUpDown();
            this.nColorB3 = new System.Windows.Forms.NumericUpDown();
            this.nColorB2 = new System.Windows.Forms.NumericUpDown();
            this.nColorB1 = new System.Windows.Forms.NumericUpDown();
            this.pic910 = new System.Windows.Forms.PictureBox();
            this.pic89 = new System.Windows.Forms.PictureBox();
            this.pic78 = new System.Windows.Forms.PictureBox();
            this.pic67 = new System.Windows.Forms.PictureBox();
            this.pic56 = new System.Windows.Forms.PictureBox();
            this.pic45 = new System.Windows.Forms.PictureBox();
            this.pic34 = new System.Windows.Forms.PictureBox();
            this.pic23 = new System.Windows.Forms.PictureBox();
            this.pic12 = new System.Windows.Forms.PictureBox();
            this.label51 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.lblBSize = new System.Windows.Forms.Label();
            this.txtOffSideB10 = new System.Windows.Forms.TextBox();
            this.txtOffSideB9 = new System.Windows.Forms.TextBox();
            this.txtOffSideB8 = new System.Windows.Forms.TextBox();
            this.txtOffSideB7 = new System.Windows.Forms.TextBox();
            this.txtOffSideB6 = new System.Windows.Forms.TextBox();
            this.txtOffSideB5 = new System.Windows.Forms.TextBox();
            this.txtOffSideB4 = new System.Windows.Forms.TextBox();
            this.txtOffSideB3 = new System.Windows.Forms.TextBox();
            this.txtOffSideB2 = new System.Windows.Forms.TextBox();
            this.txtOffSideB1 = new System.Windows.Forms.TextBox();
            this.lblBoomsum = new System.Windows.Forms.Label();
            this.txtOffB10 = new System.Windows.Forms.TextBox();
            this.txtSizeB10 = new System.Windows.Forms.TextBox();
            this.label67 = new System.Windows.Forms.Label();
            this.txtOffB9 = new System.Windows.Forms.TextBox();
            this.txtSizeB9 = new System.Windows.Forms.TextBox();
            this.label65 = new System.Windows.Forms.Label();
            this.txtOffB8 = new System.Windows.Forms.TextBox();
            this.txtSizeB8 = new System.Windows.Forms.TextBox();
            this.label63 = new System.Windows.Forms.Label();
            this.txtOffB7 = new System.Windows.Forms.TextBox();
            this.txtSizeB7 = new System.Windows.Forms.TextBox();
            this.label61 = new System.Windows.Forms.Label();
            this.txtOffB6 = new System.Windows.Forms.TextBox();
            this.txtSizeB6 = new System.Windows.Forms.TextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.txtOffB5 = new System.Windows.Forms.TextBox();
            this.txtSizeB5 = new System.Windows.Forms.TextBox();
            this.label57 = new System.Windows.Forms.Label();
            this.txtOffB4 = new System.Windows.Forms.TextBox();
            this.txtSizeB4 = new System.Windows.Forms.TextBox();
            this.label55 = new System.Windows.Forms.Label();
            this.txtOffB3 = new System.Windows.Forms.TextBox();
            this.txtSizeB3 = new System.Windows.Forms.TextBox();
            this.lblb3 = new System.Windows.Forms.Label();
            this.txtOffB2 = new System.Windows.Forms.TextBox();
            this.txtSizeB2 = new System.Windows.Forms.TextBox();
            this.lblB2 = new System.Windows.Forms.Label();
            this.txtOffB1 = new System.Windows.Forms.TextBox();
            this.txtSizeB1 = new System.Windows.Forms.TextBox();
            this.lblB1 = new System.Windows.Forms.Label();
            this.lblEquipcost = new System.Windows.Forms.Label();
            this.txtCost = new System.Windows.Forms.TextBox();
            this.txtOffsetSite = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtOperation = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtEquipoffset = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.radmeter = new System.Windows.Forms.RadioButton();
            this.radfeet = new System.Windows.Forms.RadioButton();
            this.txtEquipsize = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtEquipname = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnERemove = new System.Windows.Forms.Button();
            this.txtequipEdit = new System.Windows.Forms.TextBox();
            this.btnENew = new System.Windows.Forms.Button();
            this.lstEquipment = new System.Windows.Forms.ListBox();
            this.tabGPS = new System.Windows.Forms.TabPage();
            this.chkImplement = new System.Windows.Forms.CheckBox();
            this.label78 = new System.Windows.Forms.Label();
            this.cmbDeviceEquip = new System.Windows.Forms.ComboBox();
            this.cmbBaudrateEquip = new System.Windows.Forms.ComboBox();
            this.cmbComportEquip = new System.Windows.Forms.ComboBox();
            this.label75 = new System.Windows.Forms.Label();
            this.lbltcpip = new System.Windows.Forms.Label();
            this.txtTcpipPort = new System.Windows.Forms.TextBox();
            this.txtTcpip = new System.Windows.Forms.TextBox();
            this.lblFreePilotConfig = new System.Windows.Forms.Label();
            this.lblBluetooth = new System.Windows.Forms.Label();
            this.btnUseBluetooth = new System.Windows.Forms.Button();
            this.grpGPSOut = new System.Windows.Forms.GroupBox();
            this.label74 = new System.Windows.Forms.Label();
            this.numGPSOutFreq = new System.Windows.Forms.NumericUpDown();
            this.label73 = new System.Windows.Forms.Label();
            this.cmbBaudGPSOut = new System.Windows.Forms.ComboBox();
            this.cmbCOMGPSOut = new System.Windows.Forms.ComboBox();
            this.label71 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.chkGPSOut = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtNovatel = new System.Windows.Forms.TextBox();
            this.btnFindUSB = new System.Windows.Forms.Button();
            this.grpSmartV1 = new System.Windows.Forms.GroupBox();
            this.lblTiltDiff = new System.Windows.Forms.Label();
            this.lblTiltCorrected = new System.Windows.Forms.Label();
            this.lblTiltUncorrected = new System.Windows.Forms.Label();
            this.btnGPSLevel = new System.Windows.Forms.Button();
            this.lblUpdate = new System.Windows.Forms.Label();
            this.cmbUpdate = new System.Windows.Forms.ComboBox();
            this.lblTiltunit = new System.Windows.Forms.Label();
            this.txtTiltHeight = new System.Windows.Forms.TextBox();
            this.lblHeight = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.cmbV1DGPSmode = new System.Windows.Forms.ComboBox();
            this.chkAutoConnect = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbDevice = new System.Windows.Forms.ComboBox();
            this.tabFields = new System.Windows.Forms.TabPage();
            this.cmbFieldOwnership = new System.Windows.Forms.ComboBox();
            this.label80 = new System.Windows.Forms.Label();
            this.btnExportCSV = new System.Windows.Forms.Button();
            this.lbllegal = new System.Windows.Forms.Label();
            this.txtFieldlegal = new System.Windows.Forms.TextBox();
            this.lblFieldarea = new System.Windows.Forms.Label();
            this.lblArea = new System.Windows.Forms.Label();
            this.txtFieldAcres = new System.Windows.Forms.TextBox();
            this.txtFieldname = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.btnFSave = new System.Windows.Forms.Button();
            this.btnSort = new System.Windows.Forms.Button();
            this.btnfRemove = new System.Windows.Forms.Button();
            this.btnfadd = new System.Windows.Forms.Button();
            this.lstFields = new System.Windows.Forms.ListBox();
            this.tabLicense = new System.Windows.Forms.TabPage();
            this.btnTransfer = new System.Windows.Forms.Button();
            this.chkWeatherLicense = new System.Windows.Forms.CheckBox();
            this.chkNetwork = new System.Windows.Forms.CheckBox();
            this.chkYield = new System.Windows.Forms.CheckBox();
            this.chkAutoSteer = new System.Windows.Forms.CheckBox();
            this.chkBoomcontrol = new System.Windows.Forms.CheckBox();
            this.btnDeleteKey = new System.Windows.Forms.Button();
            this.label26 = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.btnCopytoclipboard = new System.Windows.Forms.Button();
            this.lblhwid = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Button();
            this.txtkey = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtFirstname = new System.Windows.Forms.TextBox();
            this.txtLastname = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tabTouchscreen = new System.Windows.Forms.TabPage();
            this.chkButtonsOnLeft = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chk2columns = new System.Windows.Forms.CheckBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txttouchpercent = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkTouchAB135 = new System.Windows.Forms.CheckBox();
            this.chkTouchAB45 = new System.Windows.Forms.CheckBox();
            this.chktouchPrevABLine = new System.Windows.Forms.CheckBox();
            this.chktouchMaxScreen = new System.Windows.Forms.CheckBox();
            this.chktouchNextABLine = new System.Windows.Forms.CheckBox();
            this.chktouchAName = new System.Windows.Forms.CheckBox();
            this.chktouchT = new System.Windows.Forms.CheckBox();
            this.chktouchNudgeL = new System.Windows.Forms.CheckBox();
            this.chktouchAutosteer = new System.Windows.Forms.CheckBox();
            this.chkTouchK = new System.Windows.Forms.CheckBox();
            this.chktouchNextAB = new System.Windows.Forms.CheckBox();
            this.chktouchX = new System.Windows.Forms.CheckBox();
            this.chktouch2D3D = new System.Windows.Forms.CheckBox();
            this.chktouchF4 = new System.Windows.Forms.CheckBox();
            this.chktouchN = new System.Windows.Forms.CheckBox();
            this.chkDeletePoint = new System.Windows.Forms.CheckBox();
            this.chktouchShiftF5 = new System.Windows.Forms.CheckBox();
            this.chktouchC = new System.Windows.Forms.CheckBox();
            this.chktouchspace = new System.Windows.Forms.CheckBox();
            this.chktouchF3 = new System.Windows.Forms.CheckBox();
            this.chktouchOut = new System.Windows.Forms.CheckBox();
            this.chktouchIn = new System.Windows.Forms.CheckBox();
            this.chkTouchR = new System.Windows.Forms.CheckBox();
            this.chktouchA = new System.Windows.Forms.CheckBox();
            this.chkTouchW = new System.Windows.Forms.CheckBox();
            this.chkTouchE = new System.Windows.Forms.CheckBox();
            this.chkTouchQ = new System.Windows.Forms.CheckBox();
            this.chktouchStart = new System.Windows.Forms.CheckBox();
            this.chkTouchF11 = new System.Windows.Forms.CheckBox();
            this.chkTouchF10 = new System.Windows.Forms.CheckBox();
            this.chkTouchF9 = new System.Windows.Forms.CheckBox();
            this.chktouchF6 = new System.Windows.Forms.CheckBox();
            this.chktouchF7 = new System.Windows.Forms.CheckBox();
            this.chkTouchF8 = new System.Windows.Forms.CheckBox();
            this.chktouchF5 = new System.Windows.Forms.CheckBox();
            this.chktouchF2 = new System.Windows.Forms.CheckBox();
            this.chkTouchscreen = new System.Windows.Forms.CheckBox();
            this.tabDisplay = new System.Windows.Forms.TabPage();
            this.lblTravelDirUnit = new System.Windows.Forms.Label();
            this.txtTravelDirDist = new System.Windows.Forms.TextBox();
            this.chkTravelDirection = new System.Windows.Forms.CheckBox();
            this.cmbSpeedFont = new System.Windows.Forms.ComboBox();
            this.lblSpeedOnMain = new System.Windows.Forms.Label();
            this.chkSpeedOnMain = new System.Windows.Forms.CheckBox();
            this.chkDisplayGPSQuality = new System.Windows.Forms.CheckBox();
            this.radknots = new System.Windows.Forms.RadioButton();
            this.chkGuideONOFF = new System.Windows.Forms.CheckBox();
            this.txtGuidelinethickness = new System.Windows.Forms.TextBox();
            this.lblGuidethickness = new System.Windows.Forms.Label();
            this.chkGuidepath = new System.Windows.Forms.CheckBox();
            this.lblGuidepath = new System.Windows.Forms.Label();
            this.chkTravelpath = new System.Windows.Forms.CheckBox();
            this.lblTravelpath = new System.Windows.Forms.Label();
            this.lblTurnguideunit = new System.Windows.Forms.Label();
            this.txtTurnguide = new System.Windows.Forms.TextBox();
            this.chkCompletion = new System.Windows.Forms.CheckBox();
            this.chkCoverageAvg = new System.Windows.Forms.CheckBox();
            this.chkAvgSpeed = new System.Windows.Forms.CheckBox();
            this.cmbFont = new System.Windows.Forms.ComboBox();
            this.label38 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.radCT1CT2Man = new System.Windows.Forms.RadioButton();
            this.radCT1Man1 = new System.Windows.Forms.RadioButton();
            this.radCt1Ct2 = new System.Windows.Forms.RadioButton();
            this.radCt1Ct2Tot = new System.Windows.Forms.RadioButton();
            this.radCt1Tot = new System.Windows.Forms.RadioButton();
            this.chkCGuide = new System.Windows.Forms.CheckBox();
            this.lblCGuide = new System.Windows.Forms.Label();
            this.chkResetCounters = new System.Windows.Forms.CheckBox();
            this.chkCoverageT = new System.Windows.Forms.CheckBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.chkAcres = new System.Windows.Forms.CheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.radSqYard = new System.Windows.Forms.RadioButton();
            this.radSqmeter = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkReverseNav = new System.Windows.Forms.CheckBox();
            this.chkHeadingBar = new System.Windows.Forms.CheckBox();
            this.radNavDisabled = new System.Windows.Forms.RadioButton();
            this.rdNavBottom = new System.Windows.Forms.RadioButton();
            this.rdnavTop = new System.Windows.Forms.RadioButton();
            this.tabSpecial = new System.Windows.Forms.TabPage();
            this.grpRangeFinder = new System.Windows.Forms.GroupBox();
            this.btnRFCalibrate = new System.Windows.Forms.Button();
            this.lblUnitRF2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label83 = new System.Windows.Forms.Label();
            this.lblUnitRF = new System.Windows.Forms.Label();
            this.txtTarget = new System.Windows.Forms.TextBox();
            this.label82 = new System.Windows.Forms.Label();
            this.chkRFEnabled = new System.Windows.Forms.CheckBox();
            this.cmbRangeFinder = new System.Windows.Forms.ComboBox();
            this.label81 = new System.Windows.Forms.Label();
            this.chkNoteON = new System.Windows.Forms.CheckBox();
            this.lblONNote = new System.Windows.Forms.Label();
            this.cmbVehiclePos = new System.Windows.Forms.ComboBox();
            this.label76 = new System.Windows.Forms.Label();
            this.lblunit2 = new System.Windows.Forms.Label();
            this.txtNudge = new System.Windows.Forms.TextBox();
            this.lblNudge = new System.Windows.Forms.Label();
            this.grpNetwork = new System.Windows.Forms.GroupBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.chkAlwaysNetCheck = new System.Windows.Forms.CheckBox();
            this.label69 = new System.Windows.Forms.Label();
            this.txtGoogleUpdate = new System.Windows.Forms.TextBox();
            this.label68 = new System.Windows.Forms.Label();
            this.txtNetworkfolder = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.chkCreateNetfiles = new System.Windows.Forms.CheckBox();
            this.label62 = new System.Windows.Forms.Label();
            this.txtNetInterval = new System.Windows.Forms.TextBox();
            this.label60 = new System.Windows.Forms.Label();
            this.lblNetworkID = new System.Windows.Forms.Label();
            this.txtNetworkID = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtSystemlag = new System.Windows.Forms.TextBox();
            this.lblSystemlag = new System.Windows.Forms.Label();
            this.chkBackup = new System.Windows.Forms.CheckBox();
            this.label49 = new System.Windows.Forms.Label();
            this.txtArrowPixel = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.txtlookahead = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.lblunit = new System.Windows.Forms.Label();
            this.txtnavbarsteps = new System.Windows.Forms.TextBox();
            this.lblNav = new System.Windows.Forms.Label();
            this.chkEquipdropdown = new System.Windows.Forms.CheckBox();
            this.label36 = new System.Windows.Forms.Label();
            this.chkSwitchequipment = new System.Windows.Forms.CheckBox();
            this.label21 = new System.Windows.Forms.Label();
            this.tabWeather = new System.Windows.Forms.TabPage();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.chkLogWeatherdata = new System.Windows.Forms.CheckBox();
            this.chkDisplayTemperature = new System.Windows.Forms.CheckBox();
            this.chkDisplayWind = new System.Windows.Forms.CheckBox();
            this.grpWeatherrecording = new System.Windows.Forms.GroupBox();
            this.radRecManual = new System.Windows.Forms.RadioButton();
            this.radRecAuto = new System.Windows.Forms.RadioButton();
            this.lblWeatherInterval = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.numWeatherrecordInterval = new System.Windows.Forms.NumericUpDown();
            this.grpWeather = new System.Windows.Forms.GroupBox();
            this.lblWBTAddress = new System.Windows.Forms.Label();
            this.btnWBluetooth = new System.Windows.Forms.Button();
            this.chkReadWeatherAuto = new System.Windows.Forms.CheckBox();
            this.label53 = new System.Windows.Forms.Label();
            this.numWeatherInterval = new System.Windows.Forms.NumericUpDown();
            this.label52 = new System.Windows.Forms.Label();
            this.cmbWeatherMount = new System.Windows.Forms.ComboBox();
            this.lblWeathermount = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.radWimperial = new System.Windows.Forms.RadioButton();
            this.radWmetric = new System.Windows.Forms.RadioButton();
            this.lblWeathermodel = new System.Windows.Forms.Label();
            this.cmbWeatherstation = new System.Windows.Forms.ComboBox();
            this.chkWeather = new System.Windows.Forms.CheckBox();
            this.cmbCOMWeather = new System.Windows.Forms.ComboBox();
            this.lblSerial = new System.Windows.Forms.Label();
            this.tabKeyboard = new System.Windows.Forms.TabPage();
            this.chkLogEK45 = new System.Windows.Forms.CheckBox();
            this.btnFind = new System.Windows.Forms.Button();
            this.chkRavenKeyboardIndependant = new System.Windows.Forms.CheckBox();
            this.lblKey10 = new System.Windows.Forms.Label();
            this.lblKey9 = new System.Windows.Forms.Label();
            this.lblKey8 = new System.Windows.Forms.Label();
            this.lblKey7 = new System.Windows.Forms.Label();
            this.lblKey6 = new System.Windows.Forms.Label();
            this.lblKey5 = new System.Windows.Forms.Label();
            this.lblKey4 = new System.Windows.Forms.Label();
            this.lblKey3 = new System.Windows.Forms.Label();
            this.lblKey2 = new System.Windows.Forms.Label();
            this.cmbKey10 = new System.Windows.Forms.ComboBox();
            this.cmbKey9 = new System.Windows.Forms.ComboBox();
            this.cmbKey8 = new System.Windows.Forms.ComboBox();
            this.cmbKey7 = new System.Windows.Forms.ComboBox();
            this.cmbKey6 = new System.Windows.Forms.ComboBox();
            this.cmbKey5 = new System.Windows.Forms.ComboBox();
            this.cmbKey4 = new System.Windows.Forms.ComboBox();
            this.cmbKey3 = new System.Windows.Forms.ComboBox();
            this.cmbKey2 = new System.Windows.Forms.ComboBox();
            this.cmbKey1 = new System.Windows.Forms.ComboBox();
            this.chkEnableKeyboard = new System.Windows.Forms.CheckBox();
            this.lblKey1 = new System.Windows.Forms.Label();
            this.cmbCOMKeyboard = new System.Windows.Forms.ComboBox();
            this.label50 = new System.Windows.Forms.Label();
            this.tabAutosteer = new System.Windows.Forms.TabPage();
            this.txtZeroOffset = new System.Windows.Forms.TextBox();
            this.lblZero = new System.Windows.Forms.Label();
            this.btnSetAngle = new System.Windows.Forms.Button();
            this.label79 = new System.Windows.Forms.Label();
            this.txtMaxAngle = new System.Windows.Forms.TextBox();
            this.lblMaxApproach = new System.Windows.Forms.Label();
            this.lblAutoSteerVersion = new System.Windows.Forms.Label();
            this.lblReceiverDistance = new System.Windows.Forms.Label();
            this.txtSteerAxle = new System.Windows.Forms.TextBox();
            this.lblPos1 = new System.Windows.Forms.Label();
            this.btnCalibrate = new System.Windows.Forms.Button();
            this.lblPosition = new System.Windows.Forms.Label();
            this.btnPosB = new System.Windows.Forms.Button();
            this.btnPosF = new System.Windows.Forms.Button();
            this.picBoxPosition = new System.Windows.Forms.PictureBox();
            this.lblBTAutosteeraddress = new System.Windows.Forms.Label();
            this.btnBTAutosteer = new System.Windows.Forms.Button();
            this.lblADevice = new System.Windows.Forms.Label();
            this.cmbAutosteerDevice = new System.Windows.Forms.ComboBox();
            this.lblBytesReceived = new System.Windows.Forms.Label();
            this.chkAutosteerONOFF = new System.Windows.Forms.CheckBox();
            this.chkAutosteerLog = new System.Windows.Forms.CheckBox();
            this.grpAutoOutput = new System.Windows.Forms.GroupBox();
            this.chkAOutputTargetLL = new System.Windows.Forms.CheckBox();
            this.chkAOutputNMEARMC = new System.Windows.Forms.CheckBox();
            this.chkAOutputLeftRight = new System.Windows.Forms.CheckBox();
            this.chkAOutputDistSpeed = new System.Windows.Forms.CheckBox();
            this.lblAutoTest = new System.Windows.Forms.Label();
            this.btnAutoTest = new System.Windows.Forms.Button();
            this.label54 = new System.Windows.Forms.Label();
            this.cmbAutosteercomport = new System.Windows.Forms.ComboBox();
            this.tabVolumes = new System.Windows.Forms.TabPage();
            this.grpVolCal = new System.Windows.Forms.GroupBox();
            this.chkDrawSpraytank = new System.Windows.Forms.CheckBox();
            this.lblVolunit = new System.Windows.Forms.Label();
            this.lblUsage1 = new System.Windows.Forms.Label();
            this.txtVolume = new System.Windows.Forms.TextBox();
            this.radVolDist = new System.Windows.Forms.RadioButton();
            this.radVolTime = new System.Windows.Forms.RadioButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.timerAutoTest = new System.Windows.Forms.Timer(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.timerTiltTest = new System.Windows.Forms.Timer(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.tabWrite1 = new System.Windows.Forms.TabPage();
            this.cmbInterfaceWrite = new System.Windows.Forms.ComboBox();
            this.grpVRA = new System.Windows.Forms.GroupBox();
            this.label40 = new System.Windows.Forms.Label();
            this.VRAport = new System.Windows.Forms.ComboBox();
            this.VRABaudrate = new System.Windows.Forms.ComboBox();
            this.label39 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.label46 = new System.Windows.Forms.Label();
            this.chkAutoboom = new System.Windows.Forms.CheckBox();
            this.numON = new System.Windows.Forms.NumericUpDown();
            this.numOFF = new System.Windows.Forms.NumericUpDown();
            this.lblLook = new System.Windows.Forms.Label();
            this.lblON = new System.Windows.Forms.Label();
            this.lblOFF = new System.Windows.Forms.Label();
            this.chkIO = new System.Windows.Forms.CheckBox();
            this.btnKitTest = new System.Windows.Forms.Button();
            this.txtLatency = new System.Windows.Forms.TextBox();
            this.label64 = new System.Windows.Forms.Label();
            this.radAutoCallSerial = new System.Windows.Forms.RadioButton();
            this.radAutoCalEK45 = new System.Windows.Forms.RadioButton();
            this.btnBTWrite = new System.Windows.Forms.Button();
            this.lblBTWrite = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.tabRead1 = new System.Windows.Forms.TabPage();
            this.grpBox = new System.Windows.Forms.GroupBox();
            this.chkBoom12V = new System.Windows.Forms.CheckBox();
            this.lblWarning = new System.Windows.Forms.Label();
            this.chkmain12V = new System.Windows.Forms.CheckBox();
            this.numBooms = new System.Windows.Forms.NumericUpDown();
            this.lblNoBooms = new System.Windows.Forms.Label();
            this.chkWiredMain = new System.Windows.Forms.CheckBox();
            this.chkBoomONOFF = new System.Windows.Forms.CheckBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.chkIntCom = new System.Windows.Forms.CheckBox();
            this.cmbIntPort = new System.Windows.Forms.ComboBox();
            this.btnBoomsizes = new System.Windows.Forms.Button();
            this.chkBoomsInSequence = new System.Windows.Forms.CheckBox();
            this.lblEK45Port = new System.Windows.Forms.Label();
            this.lblBTAddress = new System.Windows.Forms.Label();
            this.btnBTSelect = new System.Windows.Forms.Button();
            this.grpRaven = new System.Windows.Forms.GroupBox();
            this.label34 = new System.Windows.Forms.Label();
            this.cmbComPort2 = new System.Windows.Forms.ComboBox();
            this.btnConnect2 = new System.Windows.Forms.Button();
            this.chkBoomONOFFRaven = new System.Windows.Forms.CheckBox();
            this.chkCreateRavenlog = new System.Windows.Forms.CheckBox();
            this.btnTestRaven = new System.Windows.Forms.Button();
            this.chkChangeColor = new System.Windows.Forms.CheckBox();
            this.numChange = new System.Windows.Forms.NumericUpDown();
            this.label41 = new System.Windows.Forms.Label();
            this.grpCAN = new System.Windows.Forms.GroupBox();
            this.txtyielddelay = new System.Windows.Forms.TextBox();
            this.lblYielddelay = new System.Windows.Forms.Label();
            this.lblYieldUnits = new System.Windows.Forms.Label();
            this.radbuh = new System.Windows.Forms.RadioButton();
            this.radtonneh = new System.Windows.Forms.RadioButton();
            this.btnTestCAN = new System.Windows.Forms.Button();
            this.chkCANlog = new System.Windows.Forms.CheckBox();
            this.chkDisplayYield = new System.Windows.Forms.CheckBox();
            this.numYield = new System.Windows.Forms.NumericUpDown();
            this.btnBSize = new System.Windows.Forms.Button();
            this.cmbInterface = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.lblNOTEnabled = new System.Windows.Forms.Label();
            this.tabEquipInterface = new System.Windows.Forms.TabControl();
            this.tabControl1.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabEquipment.SuspendLayout();
            this.grpBoomsizes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nColorB10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nColorB9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nColorB8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nColorB7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nColorB6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nColorB5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nColorB4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nColorB3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nColorB2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nColorB1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic910)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic89)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic78)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic67)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic56)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic45)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic12)).BeginInit();
            this.tabGPS.SuspendLayout();
            this.grpGPSOut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGPSOutFreq)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.grpSmartV1.SuspendLayout();
            this.tabFields.SuspendLayout();
            this.tabLicense.SuspendLayout();
            this.tabTouchscreen.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabDisplay.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabSpecial.SuspendLayout();
            this.grpRangeFinder.SuspendLayout();
            this.grpNetwork.SuspendLayout();
            this.tabWeather.SuspendLayout();
            this.grpWeatherrecording.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWeatherrecordInterval)).BeginInit();
            this.grpWeather.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWeatherInterval)).BeginInit();
            this.tabKeyboard.SuspendLayout();
            this.tabAutosteer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPosition)).BeginInit();
            this.grpAutoOutput.SuspendLayout();
            this.tabVolumes.SuspendLayout();
            this.grpVolCal.SuspendLayout();
            this.tabWrite1.SuspendLayout();
            this.grpVRA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numON)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOFF)).BeginInit();
            this.tabRead1.SuspendLayout();
            this.grpBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBooms)).BeginInit();
            this.grpRaven.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numChange)).BeginInit();
            this.grpCAN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numYield)).BeginInit();
            this.tabEquipInterface.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnclose
            // 
            this.btnclose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                                                         ((byte)(0)));
            this.btnclose.Location = new System.Drawing.Point(444, 426);
            this.btnclose.Name = "btnclose";
            this.btnclose.Size = new System.Drawing.Size(103, 34);
            this.btnclose.TabIndex = 6;
            this.btnclose.Text = "OK";
            this.btnclose.Click += new System.EventHandler(this.btnclose_Click);
            // 
            // cmbComport
            // 
            this.cmbComport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbComport.Location = new System.Drawing.Point(161, 24);
            this.cmbComport.Name = "cmbComport";
            this.cmbComport.Size = new System.Drawing.Size(130, 21);
            this.cmbComport.TabIndex = 5;
            this.cmbComport.SelectedIndexChanged += new System.EventHandler(this.cmbComport_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(7, 29);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(148, 16);
            this.label8.TabIndex = 4;
            this.label8.Text = "Com port";
            // 
            // cmbBaudrate
            // 
            this.cmbBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaudrate.Location = new System.Drawing.Point(161, 52);
            this.cmbBaudrate.Name = "cmbBaudrate";
            this.cmbBaudrate.Size = new System.Drawing.Size(131, 21);
            this.cmbBaudrate.TabIndex = 3;
            this.cmbBaudrate.SelectedIndexChanged += new System.EventHandler(this.cmbBaudrate_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(7, 55);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(148, 18);
            this.label7.TabIndex = 2;
            this.label7.Text = "Baud rate";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(530, 146);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(149, 16);
            this.label6.TabIndex = 1;
            this.label6.Text = "Mode";
            this.label6.Visible = false;
            // 
            // cmbProtocol
            // 
            this.cmbProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProtocol.Location = new System.Drawing.Point(533, 169);
            this.cmbProtocol.Name = "cmbProtocol";
            this.cmbProtocol.Size = new System.Drawing.Size(136, 21);
            this.cmbProtocol.TabIndex = 0;
            this.cmbProtocol.Visible = false;
            this.cmbProtocol.SelectedIndexChanged += new System.EventHandler(this.cmbProtocol_SelectedIndexChanged_1);
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                       ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(15, 16);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(167, 16);
            this.label9.TabIndex = 15;
            this.label9.Text = "Speed";
            // 
            // radkmh
            // 
            this.radkmh.Checked = true;
            this.radkmh.Location = new System.Drawing.Point(189, 16);
            this.radkmh.Name = "radkmh";
            this.radkmh.Size = new System.Drawing.Size(64, 16);
            this.radkmh.TabIndex = 16;
            this.radkmh.TabStop = true;
            this.radkmh.Text = "km/h";
            this.radkmh.CheckedChanged += new System.EventHandler(this.radkmh_CheckedChanged);
            // 
            // radmh
            // 
            this.radmh.Location = new System.Drawing.Point(259, 16);
            this.radmh.Name = "radmh";
            this.radmh.Size = new System.Drawing.Size(64, 16);
            this.radmh.TabIndex = 17;
            this.radmh.Text = "mi/h";
            this.radmh.CheckedChanged += new System.EventHandler(this.radmh_CheckedChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabGeneral);
            this.tabControl1.Controls.Add(this.tabEquipment);
            this.tabControl1.Controls.Add(this.tabGPS);
            this.tabControl1.Controls.Add(this.tabFields);
            this.tabControl1.Controls.Add(this.tabLicense);
            this.tabControl1.Controls.Add(this.tabTouchscreen);
            this.tabControl1.Controls.Add(this.tabDisplay);
            this.tabControl1.Controls.Add(this.tabSpecial);
            this.tabControl1.Controls.Add(this.tabWeather);
            this.tabControl1.Controls.Add(this.tabKeyboard);
            this.tabControl1.Controls.Add(this.tabAutosteer);
            this.tabControl1.Controls.Add(this.tabVolumes);
            this.tabControl1.Location = new System.Drawing.Point(2, 5);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(860, 419);
            this.tabControl1.TabIndex = 18;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabGeneral
            // 
            this.tabGeneral.BackColor = System.Drawing.Color.Transparent;
            this.tabGeneral.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabGeneral.Controls.Add(this.cmbvehicle);
            this.tabGeneral.Controls.Add(this.lblvehicle);
            this.tabGeneral.Controls.Add(this.lblxtrafielddata);
            this.tabGeneral.Controls.Add(this.chkMetadata);
            this.tabGeneral.Controls.Add(this.lblRecordsDir);
            this.tabGeneral.Controls.Add(this.txtRecordsDir);
            this.tabGeneral.Controls.Add(this.label23);
            this.tabGeneral.Controls.Add(this.chkSound);
            this.tabGeneral.Controls.Add(this.chkautostart);
            this.tabGeneral.Controls.Add(this.label4);
            this.tabGeneral.Controls.Add(this.lblShapefiledir);
            this.tabGeneral.Controls.Add(this.txtShapefiledir);
            this.tabGeneral.Controls.Add(this.cmbLanguage);
            this.tabGeneral.Controls.Add(this.label30);
            this.tabGeneral.Controls.Add(this.chkRecordslog);
            this.tabGeneral.Controls.Add(this.label3);
            this.tabGeneral.Controls.Add(this.panel2);
            this.tabGeneral.Controls.Add(this.label16);
            this.tabGeneral.Controls.Add(this.label1);
            this.tabGeneral.Controls.Add(this.txtLogs);
            this.tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Size = new System.Drawing.Size(852, 393);
            this.tabGeneral.TabIndex = 3;
            this.tabGeneral.Text = "General";
            this.tabGeneral.UseVisualStyleBackColor = true;
            this.tabGeneral.Click += new System.EventHandler(this.tabGeneral_Click);
            // 
            // cmbvehicle
            // 
            this.cmbvehicle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbvehicle.FormattingEnabled = true;
            this.cmbvehicle.Items.AddRange(new object[] {
                                                            "Red arrow"});
            this.cmbvehicle.Location = new System.Drawing.Point(204, 274);
            this.cmbvehicle.Name = "cmbvehicle";
            this.cmbvehicle.Size = new System.Drawing.Size(189, 21);
            this.cmbvehicle.TabIndex = 70;
            this.cmbvehicle.Visible = false;
            this.cmbvehicle.SelectedIndexChanged += new System.EventHandler(this.cmbvehicle_SelectedIndexChanged);
            // 
            // lblvehicle
            // 
            this.lblvehicle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                           ((byte)(0)));
            this.lblvehicle.Location = new System.Drawing.Point(16, 277);
            this.lblvehicle.Name = "lblvehicle";
            this.lblvehicle.Size = new System.Drawing.Size(163, 20);
            this.lblvehicle.TabIndex = 69;
            this.lblvehicle.Text = "Vehicle model";
            this.lblvehicle.Visible = false;
            // 
            // lblxtrafielddata
            // 
            this.lblxtrafielddata.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                                 ((byte)(0)));
            this.lblxtrafielddata.Location = new System.Drawing.Point(16, 247);
            this.lblxtrafielddata.Name = "lblxtrafielddata";
            this.lblxtrafielddata.Size = new System.Drawing.Size(163, 20);
            this.lblxtrafielddata.TabIndex = 68;
            this.lblxtrafielddata.Text = "Extra field data";
            // 
            // chkMetadata
            // 
            this.chkMetadata.Location = new System.Drawing.Point(204, 243);
            this.chkMetadata.Name = "chkMetadata";
            this.chkMetadata.Size = new System.Drawing.Size(409, 25);
            this.chkMetadata.TabIndex = 67;
            this.chkMetadata.Text = "Prompt for operator, product etc. info at Start";
            this.chkMetadata.CheckedChanged += new System.EventHandler(this.chkMetadata_CheckedChanged);
            // 
            // lblRecordsDir
            // 
            this.lblRecordsDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                              ((byte)(0)));
            this.lblRecordsDir.Location = new System.Drawing.Point(16, 77);
            this.lblRecordsDir.Name = "lblRecordsDir";
            this.lblRecordsDir.Size = new System.Drawing.Size(167, 17);
            this.lblRecordsDir.TabIndex = 66;
            this.lblRecordsDir.Text = "Records directory:";
            // 
            // txtRecordsDir
            // 
            this.txtRecordsDir.Location = new System.Drawing.Point(204, 74);
            this.txtRecordsDir.Name = "txtRecordsDir";
            this.txtRecordsDir.Size = new System.Drawing.Size(313, 20);
            this.txtRecordsDir.TabIndex = 65;
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                        ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(16, 216);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(163, 20);
            this.label23.TabIndex = 64;
            this.label23.Text = "Sound";
            // 
            // chkSound
            // 
            this.chkSound.Location = new System.Drawing.Point(204, 211);
            this.chkSound.Name = "chkSound";
            this.chkSound.Size = new System.Drawing.Size(352, 25);
            this.chkSound.TabIndex = 55;
            this.chkSound.Text = "Play sound on left/right direction ";
            this.chkSound.CheckedChanged += new System.EventHandler(this.chkSound_CheckedChanged);
            // 
            // chkautostart
            // 
            this.chkautostart.BackColor = System.Drawing.Color.Transparent;
            this.chkautostart.Location = new System.Drawing.Point(204, 180);
            this.chkautostart.Name = "chkautostart";
            this.chkautostart.Size = new System.Drawing.Size(362, 25);
            this.chkautostart.TabIndex = 54;
            this.chkautostart.Text = "Start data logging on \"Equipment ON\"";
            this.chkautostart.UseVisualStyleBackColor = false;
            this.chkautostart.CheckedChanged += new System.EventHandler(this.chkautostart_CheckedChanged);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                       ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(16, 185);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(162, 20);
            this.label4.TabIndex = 53;
            this.label4.Text = "Auto start";
            // 
            // lblShapefiledir
            // 
            this.lblShapefiledir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                                ((byte)(0)));
            this.lblShapefiledir.Location = new System.Drawing.Point(16, 51);
            this.lblShapefiledir.Name = "lblShapefiledir";
            this.lblShapefiledir.Size = new System.Drawing.Size(167, 17);
            this.lblShapefiledir.TabIndex = 52;
            this.lblShapefiledir.Text = "Shapefile directory:";
            // 
            // txtShapefiledir
            // 
            this.txtShapefiledir.Location = new System.Drawing.Point(204, 48);
            this.txtShapefiledir.Name = "txtShapefiledir";
            this.txtShapefiledir.Size = new System.Drawing.Size(313, 20);
            this.txtShapefiledir.TabIndex = 51;
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguage.FormattingEnabled = true;
            this.cmbLanguage.Location = new System.Drawing.Point(204, 149);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Size = new System.Drawing.Size(189, 21);
            this.cmbLanguage.TabIndex = 50;
            this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.cmbLanguage_SelectedIndexChanged);
            // 
            // label30
            // 
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                        ((byte)(0)));
            this.label30.Location = new System.Drawing.Point(16, 152);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(162, 24);
            this.label30.TabIndex = 49;
            this.label30.Text = "Language";
            // 
            // chkRecordslog
            // 
            this.chkRecordslog.Location = new System.Drawing.Point(204, 306);
            this.chkRecordslog.Name = "chkRecordslog";
            this.chkRecordslog.Size = new System.Drawing.Size(352, 25);
            this.chkRecordslog.TabIndex = 44;
            this.chkRecordslog.Text = "Create \"records.txt\"";
            this.chkRecordslog.CheckedChanged += new System.EventHandler(this.chkRecordslog_CheckedChanged);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                       ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(15, 311);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(163, 24);
            this.label3.TabIndex = 43;
            this.label3.Text = "Keep records";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rdHectare);
            this.panel2.Controls.Add(this.rdAcre);
            this.panel2.Location = new System.Drawing.Point(204, 100);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(317, 30);
            this.panel2.TabIndex = 41;
            // 
            // rdHectare
            // 
            this.rdHectare.AutoSize = true;
            this.rdHectare.Location = new System.Drawing.Point(134, 7);
            this.rdHectare.Name = "rdHectare";
            this.rdHectare.Size = new System.Drawing.Size(63, 17);
            this.rdHectare.TabIndex = 1;
            this.rdHectare.Text = "Hectare";
            this.rdHectare.UseVisualStyleBackColor = true;
            this.rdHectare.CheckedChanged += new System.EventHandler(this.rdHectare_CheckedChanged);
            // 
            // rdAcre
            // 
            this.rdAcre.AutoSize = true;
            this.rdAcre.Checked = true;
            this.rdAcre.Location = new System.Drawing.Point(4, 7);
            this.rdAcre.Name = "rdAcre";
            this.rdAcre.Size = new System.Drawing.Size(47, 17);
            this.rdAcre.TabIndex = 0;
            this.rdAcre.TabStop = true;
            this.rdAcre.Text = "Acre";
            this.rdAcre.UseVisualStyleBackColor = true;
            this.rdAcre.CheckedChanged += new System.EventHandler(this.rdAcre_CheckedChanged);
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                        ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(16, 113);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(167, 16);
            this.label16.TabIndex = 40;
            this.label16.Text = "Area";
            this.label16.Click += new System.EventHandler(this.label16_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                       ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(167, 33);
            this.label1.TabIndex = 19;
            this.label1.Text = "Data directory:";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // txtLogs
            // 
            this.txtLogs.Location = new System.Drawing.Point(204, 22);
            this.txtLogs.Name = "txtLogs";
            this.txtLogs.Size = new System.Drawing.Size(313, 20);
            this.txtLogs.TabIndex = 18;
            // 
            // tabEquipment
            // 
            this.tabEquipment.BackColor = System.Drawing.Color.Transparent;
            this.tabEquipment.Controls.Add(this.label72);
            this.tabEquipment.Controls.Add(this.label58);
            this.tabEquipment.Controls.Add(this.txtEDelayOFF);
            this.tabEquipment.Controls.Add(this.label56);
            this.tabEquipment.Controls.Add(this.txtEDelayON);
            this.tabEquipment.Controls.Add(this.lblDelay);
            this.tabEquipment.Controls.Add(this.txtGEquipSize);
            this.tabEquipment.Controls.Add(this.grpBoomsizes);
            this.tabEquipment.Controls.Add(this.lblEquipcost);
            this.tabEquipment.Controls.Add(this.txtCost);
            this.tabEquipment.Controls.Add(this.tabEquipInterface);
            this.tabEquipment.Controls.Add(this.txtOffsetSite);
            this.tabEquipment.Controls.Add(this.label32);
            this.tabEquipment.Controls.Add(this.btnSave);
            this.tabEquipment.Controls.Add(this.txtOperation);
            this.tabEquipment.Controls.Add(this.label24);
            this.tabEquipment.Controls.Add(this.txtEquipoffset);
            this.tabEquipment.Controls.Add(this.label22);
            this.tabEquipment.Controls.Add(this.label17);
            this.tabEquipment.Controls.Add(this.radmeter);
            this.tabEquipment.Controls.Add(this.radfeet);
            this.tabEquipment.Controls.Add(this.txtEquipsize);
            this.tabEquipment.Controls.Add(this.label15);
            this.tabEquipment.Controls.Add(this.txtEquipname);
            this.tabEquipment.Controls.Add(this.label2);
            this.tabEquipment.Controls.Add(this.btnERemove);
            this.tabEquipment.Controls.Add(this.txtequipEdit);
            this.tabEquipment.Controls.Add(this.btnENew);
            this.tabEquipment.Controls.Add(this.lstEquipment);
            this.tabEquipment.Location = new System.Drawing.Point(4, 22);
            this.tabEquipment.Name = "tabEquipment";
            this.tabEquipment.Size = new System.Drawing.Size(852, 393);
            this.tabEquipment.TabIndex = 1;
            this.tabEquipment.Text = "Equipment";
            this.tabEquipment.UseVisualStyleBackColor = true;
            this.tabEquipment.Click += new System.EventHandler(this.tabEquipment_Click);
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(214, 110);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(59, 13);
            this.label72.TabIndex = 56;
            this.label72.Text = "Track size:";
            // 
            // label58
            // 
            this.label58.Location = new System.Drawing.Point(520, 110);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(36, 13);
            this.label58.TabIndex = 55;
            this.label58.Text = "OFF";
            // 
            // txtEDelayOFF
            // 
            this.txtEDelayOFF.Location = new System.Drawing.Point(558, 107);
            this.txtEDelayOFF.Name = "txtEDelayOFF";
            this.txtEDelayOFF.Size = new System.Drawing.Size(35, 20);
            this.txtEDelayOFF.TabIndex = 54;
            this.txtEDelayOFF.Text = "0";
            this.txtEDelayOFF.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtEDelayOFF.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEquipoffset_KeyPress);
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(597, 110);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(12, 13);
            this.label56.TabIndex = 53;
            this.label56.Text = "s";
            // 
            // txtEDelayON
            // 
            this.txtEDelayON.Location = new System.Drawing.Point(472, 107);
            this.txtEDelayON.Name = "txtEDelayON";
            this.txtEDelayON.Size = new System.Drawing.Size(35, 20);
            this.txtEDelayON.TabIndex = 52;
            this.txtEDelayON.Text = "0";
            this.txtEDelayON.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtEDelayON.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEquipsize_KeyPress);
            // 
            // lblDelay
            // 
            this.lblDelay.Location = new System.Drawing.Point(349, 110);
            this.lblDelay.Name = "lblDelay";
            this.lblDelay.Size = new System.Drawing.Size(117, 13);
            this.lblDelay.TabIndex = 51;
            this.lblDelay.Text = "Delay ON";
            // 
            // txtGEquipSize
            // 
            this.txtGEquipSize.Location = new System.Drawing.Point(282, 107);
            this.txtGEquipSize.Name = "txtGEquipSize";
            this.txtGEquipSize.Size = new System.Drawing.Size(42, 20);
            this.txtGEquipSize.TabIndex = 50;
            this.txtGEquipSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtGEquipSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEquipsize_KeyPress);
            // 
            // grpBoomsizes
            // 
            this.grpBoomsizes.Controls.Add(this.lblBColor);
            this.grpBoomsizes.Controls.Add(this.nColorB10);
            this.grpBoomsizes.Controls.Add(this.nColorB9);
            this.grpBoomsizes.Controls.Add(this.nColorB8);
            this.grpBoomsizes.Controls.Add(this.nColorB7);
            this.grpBoomsizes.Controls.Add(this.nColorB6);
            this.grpBoomsizes.Controls.Add(this.nColorB5);
            this.grpBoomsizes.Controls.Add(this.nColorB4);
            this.grpBoomsizes.Controls.Add(this.nColorB3);
            this.grpBoomsizes.Controls.Add(this.nColorB2);
            this.grpBoomsizes.Controls.Add(this.nColorB1);
            this.grpBoomsizes.Controls.Add(this.pic910);
            this.grpBoomsizes.Controls.Add(this.pic89);
            this.grpBoomsizes.Controls.Add(this.pic78);
            this.grpBoomsizes.Controls.Add(this.pic67);
            this.grpBoomsizes.Controls.Add(this.pic56);
            this.grpBoomsizes.Controls.Add(this.pic45);
            this.grpBoomsizes.Controls.Add(this.pic34);
            this.grpBoomsizes.Controls.Add(this.pic23);
            this.grpBoomsizes.Controls.Add(this.pic12);
            this.grpBoomsizes.Controls.Add(this.label51);
            this.grpBoomsizes.Controls.Add(this.label47);
            this.grpBoomsizes.Controls.Add(this.lblBSize);
            this.grpBoomsizes.Controls.Add(this.txtOffSideB10);
            this.grpBoomsizes.Controls.Add(this.txtOffSideB9);
            this.grpBoomsizes.Controls.Add(this.txtOffSideB8);
            this.grpBoomsizes.Controls.Add(this.txtOffSideB7);
            this.grpBoomsizes.Controls.Add(this.txtOffSideB6);
            this.grpBoomsizes.Controls.Add(this.txtOffSideB5);
            this.grpBoomsizes.Controls.Add(this.txtOffSideB4);
            this.grpBoomsizes.Controls.Add(this.txtOffSideB3);
            this.grpBoomsizes.Controls.Add(this.txtOffSideB2);
            this.grpBoomsizes.Controls.Add(this.txtOffSideB1);
            this.grpBoomsizes.Controls.Add(this.lblBoomsum);
            this.grpBoomsizes.Controls.Add(this.txtOffB10);
            this.grpBoomsizes.Controls.Add(this.txtSizeB10);
            this.grpBoomsizes.Controls.Add(this.label67);
            this.grpBoomsizes.Controls.Add(this.txtOffB9);
            this.grpBoomsizes.Controls.Add(this.txtSizeB9);
            this.grpBoomsizes.Controls.Add(this.label65);
            this.grpBoomsizes.Controls.Add(this.txtOffB8);
            this.grpBoomsizes.Controls.Add(this.txtSizeB8);
            this.grpBoomsizes.Controls.Add(this.label63);
            this.grpBoomsizes.Controls.Add(this.txtOffB7);
            this.grpBoomsizes.Controls.Add(this.txtSizeB7);
            this.grpBoomsizes.Controls.Add(this.label61);
            this.grpBoomsizes.Controls.Add(this.txtOffB6);
            this.grpBoomsizes.Controls.Add(this.txtSizeB6);
            this.grpBoomsizes.Controls.Add(this.label59);
            this.grpBoomsizes.Controls.Add(this.txtOffB5);
            this.grpBoomsizes.Controls.Add(this.txtSizeB5);
            this.grpBoomsizes.Controls.Add(this.label57);
            this.grpBoomsizes.Controls.Add(this.txtOffB4);
            this.grpBoomsizes.Controls.Add(this.txtSizeB4);
            this.grpBoomsizes.Controls.Add(this.label55);
            this.grpBoomsizes.Controls.Add(this.txtOffB3);
            this.grpBoomsizes.Controls.Add(this.txtSizeB3);
            this.grpBoomsizes.Controls.Add(this.lblb3);
            this.grpBoomsizes.Controls.Add(this.txtOffB2);
            this.grpBoomsizes.Controls.Add(this.txtSizeB2);
            this.grpBoomsizes.Controls.Add(this.lblB2);
            this.grpBoomsizes.Controls.Add(this.txtOffB1);
            this.grpBoomsizes.Controls.Add(this.txtSizeB1);
            this.grpBoomsizes.Controls.Add(this.lblB1);
            this.grpBoomsizes.Location = new System.Drawing.Point(615, 3);
            this.grpBoomsizes.Name = "grpBoomsizes";
            this.grpBoomsizes.Size = new System.Drawing.Size(192, 347);
            this.grpBoomsizes.TabIndex = 49;
            this.grpBoomsizes.TabStop = false;
            this.grpBoomsizes.Text = "Boom sizes in inches";
            this.grpBoomsizes.Visible = false;
            this.grpBoomsizes.Enter += new System.EventHandler(this.grpBoomsizes_Enter);
            // 
            // lblBColor
            // 
            this.lblBColor.AutoSize = true;
            this.lblBColor.Location = new System.Drawing.Point(60, 13);
            this.lblBColor.Name = "lblBColor";
            this.lblBColor.Size = new System.Drawing.Size(31, 13);
            this.lblBColor.TabIndex = 89;
            this.lblBColor.Text = "Color";
            // 
            // nColorB10
            // 
            this.nColorB10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                          ((byte)(0)));
            this.nColorB10.Location = new System.Drawing.Point(60, 238);
            this.nColorB10.Maximum = new decimal(new[] {
                                                           5,
                                                           0,
                                                           0,
                                                           0});
            this.nColorB10.Name = "nColorB10";
            this.nColorB10.Size = new System.Drawing.Size(27, 20);
            this.nColorB10.TabIndex = 88;
            this.nColorB10.ValueChanged += new System.EventHandler(this.nColorB10_ValueChanged);
            // 
            // nColorB9
            // 
            this.nColorB9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                         ((byte)(0)));
            this.nColorB9.Location = new System.Drawing.Point(60, 215);
            this.nColorB9.Maximum = new decimal(new[] {
                                                          5,
                                                          0,
                                                          0,
                                                          0});
            this.nColorB9.Name = "nColorB9";
            this.nColorB9.Size = new System.Drawing.Size(27, 20);
            this.nColorB9.TabIndex = 87;
            this.nColorB9.ValueChanged += new System.EventHandler(this.nColorB9_ValueChanged);
            // 
            // nColorB8
            // 
            this.nColorB8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                         ((byte)(0)));
            this.nColorB8.Location = new System.Drawing.Point(60, 192);
            this.nColorB8.Maximum = new decimal(new[] {
                                                          5,
                                                          0,
                                                          0,
                                                          0});
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
    }
}
