using System.Collections.Generic;
using System.Windows.Forms;
namespace ZALRERIX.GPS
{
    public partial class frmAutoTesting : Form
    {
        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btn1 = new System.Windows.Forms.Button();
            this.txtAuto2 = new System.Windows.Forms.TextBox();
            this.txtAuto3 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAuto4 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtAuto5 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnSetPID = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtPU = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtTimeD = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtAntiWindUp = new System.Windows.Forms.TextBox();
            this.txtkd = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtki = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtkp = new System.Windows.Forms.TextBox();
            this.button4 = new System.Windows.Forms.Button();
            this.btnSaveAs = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.chkLog = new System.Windows.Forms.CheckBox();
            this.progLeft = new System.Windows.Forms.ProgressBar();
            this.progRight = new System.Windows.Forms.ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.txtATimeBase = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnPIDV = new System.Windows.Forms.Button();
            this.txtAveraging = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.chkPID = new System.Windows.Forms.CheckBox();
            this.btnStartQuality = new System.Windows.Forms.Button();
            this.txtQuality = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.chkEnableFreePilot = new System.Windows.Forms.CheckBox();
            this.btnView = new System.Windows.Forms.Button();
            this.txtAutoSteerVal = new System.Windows.Forms.TextBox();
            this.lblTime = new System.Windows.Forms.Label();
            this.chkStats = new System.Windows.Forms.CheckBox();
            this.grpStats = new System.Windows.Forms.GroupBox();
            this.ST_cb_RecAll = new System.Windows.Forms.CheckBox();
            this.ST_btn_Start = new System.Windows.Forms.Button();
            this.ST_btnSave = new System.Windows.Forms.Button();
            this.listBoxLogging = new System.Windows.Forms.ListBox();
            this.ST_lbl_headCurrent = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.ST_lbl_offCurrent = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.ST_lbl_headAvg = new System.Windows.Forms.Label();
            this.ST_lbl_offAVG = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.ST_btn_Reset = new System.Windows.Forms.Button();
            this.chkGyro = new System.Windows.Forms.CheckBox();
            this.grpGyro = new System.Windows.Forms.GroupBox();
            this.GY_cb_LogEnabled = new System.Windows.Forms.CheckBox();
            this.GY_lbl_deltaAverage = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.GY_num_DeltaAverage = new System.Windows.Forms.NumericUpDown();
            this.GY_lbl_Max = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.GY_lbl_Min = new System.Windows.Forms.Label();
            this.GY_lbl_RegulatedValue = new System.Windows.Forms.Label();
            this.GY_lbl_delta = new System.Windows.Forms.Label();
            this.GY_lbl_recent = new System.Windows.Forms.Label();
            this.GY_lbl_average = new System.Windows.Forms.Label();
            this.GY_btn_ClearMinMax = new System.Windows.Forms.Button();
            this.GY_lbl_turning = new System.Windows.Forms.Label();
            this.GY_btn_ClearDeltaAvg = new System.Windows.Forms.Button();
            this.GY_btn_ClearLog = new System.Windows.Forms.Button();
            this.GY_lb_LogBox = new System.Windows.Forms.ListBox();
            this.GY_btn_ZeroOut = new System.Windows.Forms.Button();
            this.GY_num_deltaThreshhold = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.GY_num_Recent = new System.Windows.Forms.NumericUpDown();
            this.GY_num_Avg = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.GY_lbl_Z = new System.Windows.Forms.Label();
            this.GY_lbl_Y = new System.Windows.Forms.Label();
            this.GY_lbl_X = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSteerR = new System.Windows.Forms.TextBox();
            this.txtSteerL = new System.Windows.Forms.TextBox();
            this.txtSteerT = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.btnEngage = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.txtAcquire = new System.Windows.Forms.TextBox();
            this.btnGet = new System.Windows.Forms.Button();
            this.label32 = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            this.grpStats.SuspendLayout();
            this.grpGyro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GY_num_DeltaAverage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GY_num_deltaThreshhold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GY_num_Recent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GY_num_Avg)).BeginInit();
            this.SuspendLayout();
            // 
            // btn1
            // 
            this.btn1.Location = new System.Drawing.Point(177, 10);
            this.btn1.Margin = new System.Windows.Forms.Padding(4);
            this.btn1.Name = "btn1";
            this.btn1.Size = new System.Drawing.Size(105, 48);
            this.btn1.TabIndex = 12;
            this.btn1.Text = "Set";
            this.btn1.UseVisualStyleBackColor = true;
            this.btn1.Click += new System.EventHandler(this.btn1_Click);
            this.btn1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pKeyDown);
            // 
            // txtAuto2
            // 
            this.txtAuto2.Location = new System.Drawing.Point(124, 12);
            this.txtAuto2.Margin = new System.Windows.Forms.Padding(4);
            this.txtAuto2.Name = "txtAuto2";
            this.txtAuto2.Size = new System.Drawing.Size(44, 22);
            this.txtAuto2.TabIndex = 2;
            this.txtAuto2.Text = "47";
            this.txtAuto2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAuto1_KeyPress);
            // 
            // txtAuto3
            // 
            this.txtAuto3.Location = new System.Drawing.Point(124, 37);
            this.txtAuto3.Margin = new System.Windows.Forms.Padding(4);
            this.txtAuto3.Name = "txtAuto3";
            this.txtAuto3.Size = new System.Drawing.Size(44, 22);
            this.txtAuto3.TabIndex = 3;
            this.txtAuto3.Text = "4.2";
            this.txtAuto3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAuto1_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 15);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "phaseadv";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 39);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "_Tcenter";
            // 
            // txtAuto4
            // 
            this.txtAuto4.Location = new System.Drawing.Point(124, 62);
            this.txtAuto4.Margin = new System.Windows.Forms.Padding(4);
            this.txtAuto4.Name = "txtAuto4";
            this.txtAuto4.Size = new System.Drawing.Size(44, 22);
            this.txtAuto4.TabIndex = 4;
            this.txtAuto4.Text = "20";
            this.txtAuto4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAuto1_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 64);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 16);
            this.label4.TabIndex = 8;
            this.label4.Text = "FilterGain";
            // 
            // txtAuto5
            // 
            this.txtAuto5.Location = new System.Drawing.Point(124, 87);
            this.txtAuto5.Margin = new System.Windows.Forms.Padding(4);
            this.txtAuto5.Name = "txtAuto5";
            this.txtAuto5.Size = new System.Drawing.Size(44, 22);
            this.txtAuto5.TabIndex = 5;
            this.txtAuto5.Text = "2.5";
            this.txtAuto5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAuto1_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 89);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(43, 16);
            this.label5.TabIndex = 10;
            this.label5.Text = "Scale";
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(327, 391);
            this.button3.Margin = new System.Windows.Forms.Padding(4);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(53, 32);
            this.button3.TabIndex = 13;
            this.button3.Text = "Left";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            this.button3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pKeyDown);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnSetPID);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.txtPU);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.txtTimeD);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.txtAntiWindUp);
            this.groupBox2.Controls.Add(this.txtkd);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.txtki);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.txtkp);
            this.groupBox2.Location = new System.Drawing.Point(13, 385);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(160, 153);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "PID";
            this.groupBox2.Visible = false;
            // 
            // btnSetPID
            // 
            this.btnSetPID.Location = new System.Drawing.Point(115, 23);
            this.btnSetPID.Margin = new System.Windows.Forms.Padding(4);
            this.btnSetPID.Name = "btnSetPID";
            this.btnSetPID.Size = new System.Drawing.Size(45, 30);
            this.btnSetPID.TabIndex = 25;
            this.btnSetPID.Text = "Set";
            this.btnSetPID.UseVisualStyleBackColor = true;
            this.btnSetPID.Visible = false;
            this.btnSetPID.Click += new System.EventHandler(this.btnSetPID_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(125, 84);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(15, 16);
            this.label8.TabIndex = 24;
            this.label8.Text = "s";
            this.label8.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(25, 84);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(24, 16);
            this.label7.TabIndex = 23;
            this.label7.Text = "Pu";
            this.label7.Visible = false;
            // 
            // txtPU
            // 
            this.txtPU.Location = new System.Drawing.Point(111, 64);
            this.txtPU.Margin = new System.Windows.Forms.Padding(4);
            this.txtPU.Name = "txtPU";
            this.txtPU.Size = new System.Drawing.Size(48, 22);
            this.txtPU.TabIndex = 22;
            this.txtPU.Text = "1.0";
            this.txtPU.Visible = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(4, 126);
            this.label17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(61, 16);
            this.label17.TabIndex = 21;
            this.label17.Text = "TimeDer";
            // 
            // txtTimeD
            // 
            this.txtTimeD.Location = new System.Drawing.Point(92, 122);
            this.txtTimeD.Margin = new System.Windows.Forms.Padding(4);
            this.txtTimeD.Name = "txtTimeD";
            this.txtTimeD.Size = new System.Drawing.Size(48, 22);
            this.txtTimeD.TabIndex = 20;
            this.txtTimeD.Text = "0";
            this.txtTimeD.TextChanged += new System.EventHandler(this.txtTimeD_TextChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(-1, 97);
            this.label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(79, 16);
            this.label16.TabIndex = 19;
            this.label16.Text = "AntiWindUp";
            // 
            // txtAntiWindUp
            // 
            this.txtAntiWindUp.Location = new System.Drawing.Point(92, 94);
            this.txtAntiWindUp.Margin = new System.Windows.Forms.Padding(4);
            this.txtAntiWindUp.Name = "txtAntiWindUp";
            this.txtAntiWindUp.Size = new System.Drawing.Size(48, 22);
            this.txtAntiWindUp.TabIndex = 18;
            this.txtAntiWindUp.Text = "0";
            this.txtAntiWindUp.TextChanged += new System.EventHandler(this.txtAntiWindUp_TextChanged);
            // 
            // txtkd
            // 
            this.txtkd.Location = new System.Drawing.Point(60, 65);
            this.txtkd.Margin = new System.Windows.Forms.Padding(4);
            this.txtkd.Name = "txtkd";
            this.txtkd.Size = new System.Drawing.Size(48, 22);
            this.txtkd.TabIndex = 17;
            this.txtkd.Text = "1.0";
            this.txtkd.TextChanged += new System.EventHandler(this.txtkd_TextChanged);
            this.txtkd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAuto1_KeyPress);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(13, 68);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(23, 16);
            this.label9.TabIndex = 16;
            this.label9.Text = "kd";
            // 
            // txtki
            // 
            this.txtki.Location = new System.Drawing.Point(60, 41);
            this.txtki.Margin = new System.Windows.Forms.Padding(4);
            this.txtki.Name = "txtki";
            this.txtki.Size = new System.Drawing.Size(48, 22);
            this.txtki.TabIndex = 16;
            this.txtki.Text = "1.0";
            this.txtki.TextChanged += new System.EventHandler(this.txtki_TextChanged);
            this.txtki.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAuto1_KeyPress);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(13, 44);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(18, 16);
            this.label10.TabIndex = 16;
            this.label10.Text = "ki";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(13, 20);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(23, 16);
            this.label11.TabIndex = 16;
            this.label11.Text = "kp";
            // 
            // txtkp
            // 
            this.txtkp.Location = new System.Drawing.Point(60, 16);
            this.txtkp.Margin = new System.Windows.Forms.Padding(4);
            this.txtkp.Name = "txtkp";
            this.txtkp.Size = new System.Drawing.Size(48, 22);
            this.txtkp.TabIndex = 14;
            this.txtkp.Text = "1.0";
            this.txtkp.TextChanged += new System.EventHandler(this.txtkp_TextChanged);
            this.txtkp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAuto1_KeyPress);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(388, 391);
            this.button4.Margin = new System.Windows.Forms.Padding(4);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(52, 32);
            this.button4.TabIndex = 14;
            this.button4.Text = "Right";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Location = new System.Drawing.Point(164, 343);
            this.btnSaveAs.Margin = new System.Windows.Forms.Padding(4);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(119, 34);
            this.btnSaveAs.TabIndex = 11;
            this.btnSaveAs.Text = "Save as";
            this.btnSaveAs.UseVisualStyleBackColor = true;
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(12, 343);
            this.btnLoad.Margin = new System.Windows.Forms.Padding(4);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(143, 34);
            this.btnLoad.TabIndex = 10;
            this.btnLoad.Text = "Load from file";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "txt";
            // 
            // chkLog
            // 
            this.chkLog.AutoSize = true;
            this.chkLog.Location = new System.Drawing.Point(9, 207);
            this.chkLog.Margin = new System.Windows.Forms.Padding(4);
            this.chkLog.Name = "chkLog";
            this.chkLog.Size = new System.Drawing.Size(76, 20);
            this.chkLog.TabIndex = 33;
            this.chkLog.Text = "log data";
            this.chkLog.UseVisualStyleBackColor = true;
            this.chkLog.CheckedChanged += new System.EventHandler(this.chkLog_CheckedChanged);
            // 
            // progLeft
            // 
            this.progLeft.Location = new System.Drawing.Point(12, 320);
            this.progLeft.Margin = new System.Windows.Forms.Padding(4);
            this.progLeft.Maximum = 128;
            this.progLeft.Name = "progLeft";
            this.progLeft.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.progLeft.RightToLeftLayout = true;
            this.progLeft.Size = new System.Drawing.Size(133, 16);
            this.progLeft.TabIndex = 34;
            this.progLeft.Click += new System.EventHandler(this.progLeft_Click);
            // 
            // progRight
            // 
            this.progRight.Location = new System.Drawing.Point(149, 320);
            this.progRight.Margin = new System.Windows.Forms.Padding(4);
            this.progRight.Maximum = 128;
            this.progRight.Name = "progRight";
            this.progRight.Size = new System.Drawing.Size(133, 16);
            this.progRight.TabIndex = 35;
            this.progRight.Value = 127;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(195, 394);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(67, 27);
            this.button1.TabIndex = 36;
            this.button1.Text = "PID-P";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(195, 479);
            this.button2.Margin = new System.Windows.Forms.Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(37, 15);
            this.button2.TabIndex = 37;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(196, 497);
            this.button5.Margin = new System.Windows.Forms.Padding(4);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(36, 15);
            this.button5.TabIndex = 38;
            this.button5.Text = "button5";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Visible = false;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // txtATimeBase
            // 
            this.txtATimeBase.Location = new System.Drawing.Point(124, 137);
            this.txtATimeBase.Margin = new System.Windows.Forms.Padding(4);
            this.txtATimeBase.Name = "txtATimeBase";
            this.txtATimeBase.Size = new System.Drawing.Size(43, 22);
            this.txtATimeBase.TabIndex = 7;
            this.txtATimeBase.Text = "30";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 139);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(83, 16);
            this.label6.TabIndex = 40;
            this.label6.Text = "Looka. Time";
            // 
            // btnPIDV
            // 
            this.btnPIDV.Location = new System.Drawing.Point(195, 423);
            this.btnPIDV.Margin = new System.Windows.Forms.Padding(4);
            this.btnPIDV.Name = "btnPIDV";
            this.btnPIDV.Size = new System.Drawing.Size(67, 27);
            this.btnPIDV.TabIndex = 41;
            this.btnPIDV.Text = "PID-V";
            this.btnPIDV.UseVisualStyleBackColor = true;
            this.btnPIDV.Visible = false;
            this.btnPIDV.Click += new System.EventHandler(this.btnPIDV_Click);
            // 
            // txtAveraging
            // 
            this.txtAveraging.Location = new System.Drawing.Point(124, 112);
            this.txtAveraging.Margin = new System.Windows.Forms.Padding(4);
            this.txtAveraging.Name = "txtAveraging";
            this.txtAveraging.Size = new System.Drawing.Size(44, 22);
            this.txtAveraging.TabIndex = 6;
            this.txtAveraging.Text = "6";
            this.txtAveraging.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pKeyDown);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(9, 114);
            this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(58, 16);
            this.label19.TabIndex = 43;
            this.label19.Text = "Avg pos";
            // 
            // chkPID
            // 
            this.chkPID.AutoSize = true;
            this.chkPID.Location = new System.Drawing.Point(9, 268);
            this.chkPID.Margin = new System.Windows.Forms.Padding(4);
            this.chkPID.Name = "chkPID";
            this.chkPID.Size = new System.Drawing.Size(120, 20);
            this.chkPID.TabIndex = 45;
            this.chkPID.Text = "Add PID control";
            this.chkPID.UseVisualStyleBackColor = true;
            this.chkPID.CheckedChanged += new System.EventHandler(this.chkPID_CheckedChanged);
            // 
            // btnStartQuality
            // 
            this.btnStartQuality.Location = new System.Drawing.Point(176, 149);
            this.btnStartQuality.Margin = new System.Windows.Forms.Padding(4);
            this.btnStartQuality.Name = "btnStartQuality";
            this.btnStartQuality.Size = new System.Drawing.Size(105, 46);
            this.btnStartQuality.TabIndex = 46;
            this.btnStartQuality.Text = "Start Quality";
            this.btnStartQuality.UseVisualStyleBackColor = true;
            this.btnStartQuality.Click += new System.EventHandler(this.btnStartQuality_Click);
            // 
            // txtQuality
            // 
            this.txtQuality.Location = new System.Drawing.Point(238, 208);
            this.txtQuality.Margin = new System.Windows.Forms.Padding(4);
            this.txtQuality.Name = "txtQuality";
            this.txtQuality.ReadOnly = true;
            this.txtQuality.Size = new System.Drawing.Size(43, 22);
            this.txtQuality.TabIndex = 47;
            this.txtQuality.Text = "0";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(191, 211);
            this.label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(39, 16);
            this.label15.TabIndex = 48;
            this.label15.Text = "Qual.";
            // 
            // chkEnableFreePilot
            // 
            this.chkEnableFreePilot.AutoSize = true;
            this.chkEnableFreePilot.Location = new System.Drawing.Point(9, 234);
            this.chkEnableFreePilot.Margin = new System.Windows.Forms.Padding(4);
            this.chkEnableFreePilot.Name = "chkEnableFreePilot";
            this.chkEnableFreePilot.Size = new System.Drawing.Size(127, 20);
            this.chkEnableFreePilot.TabIndex = 49;
            this.chkEnableFreePilot.Text = "Enable FreePilot";
            this.chkEnableFreePilot.UseVisualStyleBackColor = true;
            this.chkEnableFreePilot.CheckedChanged += new System.EventHandler(this.chkEnableFreePilot_CheckedChanged);
            // 
            // btnView
            // 
            this.btnView.Enabled = false;
            this.btnView.Location = new System.Drawing.Point(177, 234);
            this.btnView.Margin = new System.Windows.Forms.Padding(4);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(105, 32);
            this.btnView.TabIndex = 50;
            this.btnView.Text = "View log";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // txtAutoSteerVal
            // 
            this.txtAutoSteerVal.Location = new System.Drawing.Point(125, 289);
            this.txtAutoSteerVal.Margin = new System.Windows.Forms.Padding(4);
            this.txtAutoSteerVal.Name = "txtAutoSteerVal";
            this.txtAutoSteerVal.Size = new System.Drawing.Size(43, 22);
            this.txtAutoSteerVal.TabIndex = 51;
            this.txtAutoSteerVal.Text = "200";
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Location = new System.Drawing.Point(7, 292);
            this.lblTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(39, 16);
            this.lblTime.TabIndex = 52;
            this.lblTime.Text = "Time";
            // 
            // chkStats
            // 
            this.chkStats.AutoSize = true;
            this.chkStats.Location = new System.Drawing.Point(9, 189);
            this.chkStats.Name = "chkStats";
            this.chkStats.Size = new System.Drawing.Size(57, 20);
            this.chkStats.TabIndex = 53;
            this.chkStats.Text = "Stats";
            this.chkStats.UseVisualStyleBackColor = true;
            this.chkStats.CheckedChanged += new System.EventHandler(this.chkStats_CheckedChanged);
            // 
            // grpStats
            // 
            this.grpStats.Controls.Add(this.ST_cb_RecAll);
            this.grpStats.Controls.Add(this.ST_btn_Start);
            this.grpStats.Controls.Add(this.ST_btnSave);
            this.grpStats.Controls.Add(this.listBoxLogging);
            this.grpStats.Controls.Add(this.ST_lbl_headCurrent);
            this.grpStats.Controls.Add(this.label30);
            this.grpStats.Controls.Add(this.ST_lbl_offCurrent);
            this.grpStats.Controls.Add(this.label25);
            this.grpStats.Controls.Add(this.ST_lbl_headAvg);
            this.grpStats.Controls.Add(this.ST_lbl_offAVG);
            this.grpStats.Controls.Add(this.label27);
            this.grpStats.Controls.Add(this.label28);
            this.grpStats.Controls.Add(this.label22);
            this.grpStats.Controls.Add(this.label21);
            this.grpStats.Controls.Add(this.ST_btn_Reset);
            this.grpStats.Location = new System.Drawing.Point(315, 10);
            this.grpStats.Name = "grpStats";
            this.grpStats.Size = new System.Drawing.Size(267, 367);
            this.grpStats.TabIndex = 54;
            this.grpStats.TabStop = false;
            this.grpStats.Text = "Stats";
            this.grpStats.Visible = false;
            // 
            // ST_cb_RecAll
            // 
            this.ST_cb_RecAll.AutoSize = true;
            this.ST_cb_RecAll.Location = new System.Drawing.Point(6, 337);
            this.ST_cb_RecAll.Name = "ST_cb_RecAll";
            this.ST_cb_RecAll.Size = new System.Drawing.Size(90, 20);
            this.ST_cb_RecAll.TabIndex = 22;
            this.ST_cb_RecAll.Text = "Record All";
            this.ST_cb_RecAll.UseVisualStyleBackColor = true;
            this.ST_cb_RecAll.CheckedChanged += new System.EventHandler(this.ST_cb_RecAll_CheckedChanged);
            // 
            // ST_btn_Start
            // 
            this.ST_btn_Start.Location = new System.Drawing.Point(6, 19);
            this.ST_btn_Start.Name = "ST_btn_Start";
            this.ST_btn_Start.Size = new System.Drawing.Size(122, 29);
            this.ST_btn_Start.TabIndex = 21;
            this.ST_btn_Start.Text = "Start";
            this.ST_btn_Start.UseVisualStyleBackColor = true;
            this.ST_btn_Start.Click += new System.EventHandler(this.ST_btn_Start_Click);
            // 
            // ST_btnSave
            // 
            this.ST_btnSave.Location = new System.Drawing.Point(139, 332);
            this.ST_btnSave.Name = "ST_btnSave";
            this.ST_btnSave.Size = new System.Drawing.Size(122, 29);
            this.ST_btnSave.TabIndex = 20;
            this.ST_btnSave.Text = "Save";
            this.ST_btnSave.UseVisualStyleBackColor = true;
            this.ST_btnSave.Click += new System.EventHandler(this.ST_btnSave_Click);
            // 
            // listBoxLogging
            // 
            this.listBoxLogging.FormattingEnabled = true;
            this.listBoxLogging.ItemHeight = 16;
            this.listBoxLogging.Location = new System.Drawing.Point(6, 113);
            this.listBoxLogging.Name = "listBoxLogging";
            this.listBoxLogging.Size = new System.Drawing.Size(255, 212);
            this.listBoxLogging.TabIndex = 19;
            // 
            // ST_lbl_headCurrent
            // 
            this.ST_lbl_headCurrent.AutoSize = true;
            this.ST_lbl_headCurrent.Location = new System.Drawing.Point(211, 86);
            this.ST_lbl_headCurrent.Name = "ST_lbl_headCurrent";
            this.ST_lbl_headCurrent.Size = new System.Drawing.Size(25, 16);
            this.ST_lbl_headCurrent.TabIndex = 17;
            this.ST_lbl_headCurrent.Text = "0.0";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(142, 86);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(53, 16);
            this.label30.TabIndex = 16;
            this.label30.Text = "Current:";
            // 
            // ST_lbl_offCurrent
            // 
            this.ST_lbl_offCurrent.AutoSize = true;
            this.ST_lbl_offCurrent.Location = new System.Drawing.Point(82, 86);
            this.ST_lbl_offCurrent.Name = "ST_lbl_offCurrent";
            this.ST_lbl_offCurrent.Size = new System.Drawing.Size(25, 16);
            this.ST_lbl_offCurrent.TabIndex = 15;
            this.ST_lbl_offCurrent.Text = "0.0";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(13, 86);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 16);
            this.label25.TabIndex = 14;
            this.label25.Text = "Current:";
            // 
            // ST_lbl_headAvg
            // 
            this.ST_lbl_headAvg.AutoSize = true;
            this.ST_lbl_headAvg.Location = new System.Drawing.Point(211, 70);
            this.ST_lbl_headAvg.Name = "ST_lbl_headAvg";
            this.ST_lbl_headAvg.Size = new System.Drawing.Size(25, 16);
            this.ST_lbl_headAvg.TabIndex = 12;
            this.ST_lbl_headAvg.Text = "0.0";
            // 
            // ST_lbl_offAVG
            // 
            this.ST_lbl_offAVG.AutoSize = true;
            this.ST_lbl_offAVG.Location = new System.Drawing.Point(82, 70);
            this.ST_lbl_offAVG.Name = "ST_lbl_offAVG";
            this.ST_lbl_offAVG.Size = new System.Drawing.Size(25, 16);
            this.ST_lbl_offAVG.TabIndex = 9;
            this.ST_lbl_offAVG.Text = "0.0";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(142, 70);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(63, 16);
            this.label27.TabIndex = 6;
            this.label27.Text = "Average:";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.Location = new System.Drawing.Point(141, 50);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(69, 20);
            this.label28.TabIndex = 5;
            this.label28.Text = "Heading";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(13, 70);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(63, 16);
            this.label22.TabIndex = 2;
            this.label22.Text = "Average:";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(12, 50);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(53, 20);
            this.label21.TabIndex = 1;
            this.label21.Text = "Offset";
            // 
            // ST_btn_Reset
            // 
            this.ST_btn_Reset.Location = new System.Drawing.Point(139, 19);
            this.ST_btn_Reset.Name = "ST_btn_Reset";
            this.ST_btn_Reset.Size = new System.Drawing.Size(122, 29);
            this.ST_btn_Reset.TabIndex = 0;
            this.ST_btn_Reset.Text = "Reset";
            this.ST_btn_Reset.UseVisualStyleBackColor = true;
            this.ST_btn_Reset.Click += new System.EventHandler(this.ST_btn_Reset_Click);
            // 
            // chkGyro
            // 
            this.chkGyro.AutoSize = true;
            this.chkGyro.Location = new System.Drawing.Point(9, 246);
            this.chkGyro.Margin = new System.Windows.Forms.Padding(4);
            this.chkGyro.Name = "chkGyro";
            this.chkGyro.Size = new System.Drawing.Size(102, 20);
            this.chkGyro.TabIndex = 55;
            this.chkGyro.Text = "Enable Gyro";
            this.chkGyro.UseVisualStyleBackColor = true;
            this.chkGyro.CheckedChanged += new System.EventHandler(this.chkGyro_CheckedChanged);
            // 
            // grpGyro
            // 
            this.grpGyro.Controls.Add(this.GY_cb_LogEnabled);
            this.grpGyro.Controls.Add(this.GY_lbl_deltaAverage);
            this.grpGyro.Controls.Add(this.label26);
            this.grpGyro.Controls.Add(this.GY_num_DeltaAverage);
            this.grpGyro.Controls.Add(this.GY_lbl_Max);
            this.grpGyro.Controls.Add(this.label18);
            this.grpGyro.Controls.Add(this.label14);
            this.grpGyro.Controls.Add(this.GY_lbl_Min);
            this.grpGyro.Controls.Add(this.GY_lbl_RegulatedValue);
            this.grpGyro.Controls.Add(this.GY_lbl_delta);
            this.grpGyro.Controls.Add(this.GY_lbl_recent);
            this.grpGyro.Controls.Add(this.GY_lbl_average);
            this.grpGyro.Controls.Add(this.GY_btn_ClearMinMax);
            this.grpGyro.Controls.Add(this.GY_lbl_turning);
            this.grpGyro.Controls.Add(this.GY_btn_ClearDeltaAvg);
            this.grpGyro.Controls.Add(this.GY_btn_ClearLog);
            this.grpGyro.Controls.Add(this.GY_lb_LogBox);
            this.grpGyro.Controls.Add(this.GY_btn_ZeroOut);
            this.grpGyro.Controls.Add(this.GY_num_deltaThreshhold);
            this.grpGyro.Controls.Add(this.label24);
            this.grpGyro.Controls.Add(this.label29);
            this.grpGyro.Controls.Add(this.GY_num_Recent);
            this.grpGyro.Controls.Add(this.GY_num_Avg);
            this.grpGyro.Controls.Add(this.label23);
            this.grpGyro.Controls.Add(this.GY_lbl_Z);
            this.grpGyro.Controls.Add(this.GY_lbl_Y);
            this.grpGyro.Controls.Add(this.GY_lbl_X);
            this.grpGyro.Controls.Add(this.label13);
            this.grpGyro.Controls.Add(this.label12);
            this.grpGyro.Controls.Add(this.label1);
            this.grpGyro.Location = new System.Drawing.Point(315, 12);
            this.grpGyro.Name = "grpGyro";
            this.grpGyro.Size = new System.Drawing.Size(346, 356);
            this.grpGyro.TabIndex = 56;
            this.grpGyro.TabStop = false;
            this.grpGyro.Text = "Gyro";
            // 
            // GY_cb_LogEnabled
            // 
            this.GY_cb_LogEnabled.AutoSize = true;
            this.GY_cb_LogEnabled.Location = new System.Drawing.Point(273, 199);
            this.GY_cb_LogEnabled.Name = "GY_cb_LogEnabled";
            this.GY_cb_LogEnabled.Size = new System.Drawing.Size(50, 20);
            this.GY_cb_LogEnabled.TabIndex = 43;
            this.GY_cb_LogEnabled.Text = "Log";
            this.GY_cb_LogEnabled.UseVisualStyleBackColor = true;
            // 
            // GY_lbl_deltaAverage
            // 
            this.GY_lbl_deltaAverage.AutoSize = true;
            this.GY_lbl_deltaAverage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GY_lbl_deltaAverage.Location = new System.Drawing.Point(151, 160);
            this.GY_lbl_deltaAverage.Name = "GY_lbl_deltaAverage";
            this.GY_lbl_deltaAverage.Size = new System.Drawing.Size(76, 16);
            this.GY_lbl_deltaAverage.TabIndex = 42;
            this.GY_lbl_deltaAverage.Text = "Delta Avg";
            this.GY_lbl_deltaAverage.Click += new System.EventHandler(this.GY_lbl_deltaAverage_Click);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(13, 160);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(67, 16);
            this.label26.TabIndex = 41;
            this.label26.Text = "Delta Avg";
            // 
            // GY_num_DeltaAverage
            // 
            this.GY_num_DeltaAverage.Location = new System.Drawing.Point(85, 157);
            this.GY_num_DeltaAverage.Name = "GY_num_DeltaAverage";
            this.GY_num_DeltaAverage.Size = new System.Drawing.Size(57, 22);
            this.GY_num_DeltaAverage.TabIndex = 40;
            this.GY_num_DeltaAverage.UseWaitCursor = true;
            this.GY_num_DeltaAverage.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // GY_lbl_Max
            // 
            this.GY_lbl_Max.AutoSize = true;
            this.GY_lbl_Max.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GY_lbl_Max.Location = new System.Drawing.Point(294, 103);
            this.GY_lbl_Max.Name = "GY_lbl_Max";
            this.GY_lbl_Max.Size = new System.Drawing.Size(36, 16);
            this.GY_lbl_Max.TabIndex = 39;
            this.GY_lbl_Max.Text = "Max";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(243, 103);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(33, 16);
            this.label18.TabIndex = 38;
            this.label18.Text = "Max";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(243, 75);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(29, 16);
            this.label14.TabIndex = 37;
            this.label14.Text = "Min";
            // 
            // GY_lbl_Min
            // 
            this.GY_lbl_Min.AutoSize = true;
            this.GY_lbl_Min.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GY_lbl_Min.Location = new System.Drawing.Point(294, 75);
            this.GY_lbl_Min.Name = "GY_lbl_Min";
            this.GY_lbl_Min.Size = new System.Drawing.Size(32, 16);
            this.GY_lbl_Min.TabIndex = 36;
            this.GY_lbl_Min.Text = "Min";
            // 
            // GY_lbl_RegulatedValue
            // 
            this.GY_lbl_RegulatedValue.AutoSize = true;
            this.GY_lbl_RegulatedValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GY_lbl_RegulatedValue.Location = new System.Drawing.Point(259, 160);
            this.GY_lbl_RegulatedValue.Name = "GY_lbl_RegulatedValue";
            this.GY_lbl_RegulatedValue.Size = new System.Drawing.Size(81, 16);
            this.GY_lbl_RegulatedValue.TabIndex = 35;
            this.GY_lbl_RegulatedValue.Text = "Reg Value";
            this.GY_lbl_RegulatedValue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // GY_lbl_delta
            // 
            this.GY_lbl_delta.AutoSize = true;
            this.GY_lbl_delta.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GY_lbl_delta.Location = new System.Drawing.Point(151, 131);
            this.GY_lbl_delta.Name = "GY_lbl_delta";
            this.GY_lbl_delta.Size = new System.Drawing.Size(45, 16);
            this.GY_lbl_delta.TabIndex = 34;
            this.GY_lbl_delta.Text = "Delta";
            // 
            // GY_lbl_recent
            // 
            this.GY_lbl_recent.AutoSize = true;
            this.GY_lbl_recent.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GY_lbl_recent.Location = new System.Drawing.Point(151, 103);
            this.GY_lbl_recent.Name = "GY_lbl_recent";
            this.GY_lbl_recent.Size = new System.Drawing.Size(57, 16);
            this.GY_lbl_recent.TabIndex = 33;
            this.GY_lbl_recent.Text = "Recent";
            // 
            // GY_lbl_average
            // 
            this.GY_lbl_average.AutoSize = true;
            this.GY_lbl_average.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GY_lbl_average.Location = new System.Drawing.Point(151, 75);
            this.GY_lbl_average.Name = "GY_lbl_average";
            this.GY_lbl_average.Size = new System.Drawing.Size(35, 16);
            this.GY_lbl_average.TabIndex = 32;
            this.GY_lbl_average.Text = "Avg";
            // 
            // GY_btn_ClearMinMax
            // 
            this.GY_btn_ClearMinMax.Location = new System.Drawing.Point(246, 128);
            this.GY_btn_ClearMinMax.Name = "GY_btn_ClearMinMax";
            this.GY_btn_ClearMinMax.Size = new System.Drawing.Size(94, 30);
            this.GY_btn_ClearMinMax.TabIndex = 31;
            this.GY_btn_ClearMinMax.Text = "Cl. Mi/Mx";
            this.GY_btn_ClearMinMax.UseVisualStyleBackColor = true;
            // 
            // GY_lbl_turning
            // 
            this.GY_lbl_turning.AutoSize = true;
            this.GY_lbl_turning.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GY_lbl_turning.Location = new System.Drawing.Point(13, 49);
            this.GY_lbl_turning.Name = "GY_lbl_turning";
            this.GY_lbl_turning.Size = new System.Drawing.Size(45, 16);
            this.GY_lbl_turning.TabIndex = 30;
            this.GY_lbl_turning.Text = "None";
            // 
            // GY_btn_ClearDeltaAvg
            // 
            this.GY_btn_ClearDeltaAvg.Location = new System.Drawing.Point(265, 254);
            this.GY_btn_ClearDeltaAvg.Name = "GY_btn_ClearDeltaAvg";
            this.GY_btn_ClearDeltaAvg.Size = new System.Drawing.Size(75, 30);
            this.GY_btn_ClearDeltaAvg.TabIndex = 29;
            this.GY_btn_ClearDeltaAvg.Text = "Clear Avg";
            this.GY_btn_ClearDeltaAvg.UseVisualStyleBackColor = true;
            this.GY_btn_ClearDeltaAvg.Click += new System.EventHandler(this.GY_btn_ClearDeltaAvg_Click);
            // 
            // GY_btn_ClearLog
            // 
            this.GY_btn_ClearLog.Location = new System.Drawing.Point(265, 225);
            this.GY_btn_ClearLog.Name = "GY_btn_ClearLog";
            this.GY_btn_ClearLog.Size = new System.Drawing.Size(75, 30);
            this.GY_btn_ClearLog.TabIndex = 28;
            this.GY_btn_ClearLog.Text = "Clear Log";
            this.GY_btn_ClearLog.UseVisualStyleBackColor = true;
            this.GY_btn_ClearLog.Click += new System.EventHandler(this.GY_btn_ClearLog_Click);
            // 
            // GY_lb_LogBox
            // 
            this.GY_lb_LogBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GY_lb_LogBox.FormattingEnabled = true;
            this.GY_lb_LogBox.ItemHeight = 25;
            this.GY_lb_LogBox.Location = new System.Drawing.Point(16, 199);
            this.GY_lb_LogBox.Name = "GY_lb_LogBox";
            this.GY_lb_LogBox.Size = new System.Drawing.Size(245, 129);
            this.GY_lb_LogBox.TabIndex = 27;
            // 
            // GY_btn_ZeroOut
            // 
            this.GY_btn_ZeroOut.Location = new System.Drawing.Point(265, 287);
            this.GY_btn_ZeroOut.Name = "GY_btn_ZeroOut";
            this.GY_btn_ZeroOut.Size = new System.Drawing.Size(75, 41);
            this.GY_btn_ZeroOut.TabIndex = 26;
            this.GY_btn_ZeroOut.Text = "Zero Out";
            this.GY_btn_ZeroOut.UseVisualStyleBackColor = true;
            this.GY_btn_ZeroOut.Click += new System.EventHandler(this.GY_btn_ZeroOut_Click);
            // 
            // GY_num_deltaThreshhold
            // 
            this.GY_num_deltaThreshhold.DecimalPlaces = 1;
            this.GY_num_deltaThreshhold.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.GY_num_deltaThreshhold.Location = new System.Drawing.Point(85, 129);
            this.GY_num_deltaThreshhold.Name = "GY_num_deltaThreshhold";
            this.GY_num_deltaThreshhold.Size = new System.Drawing.Size(57, 22);
            this.GY_num_deltaThreshhold.TabIndex = 25;
            this.GY_num_deltaThreshhold.UseWaitCursor = true;
            this.GY_num_deltaThreshhold.Value = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(13, 131);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(40, 16);
            this.label24.TabIndex = 16;
            this.label24.Text = "Delta";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(13, 103);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(54, 16);
            this.label29.TabIndex = 14;
            this.label29.Text = "Recent:";
            // 
            // GY_num_Recent
            // 
            this.GY_num_Recent.Location = new System.Drawing.Point(85, 101);
            this.GY_num_Recent.Name = "GY_num_Recent";
            this.GY_num_Recent.Size = new System.Drawing.Size(57, 22);
            this.GY_num_Recent.TabIndex = 13;
            this.GY_num_Recent.UseWaitCursor = true;
            this.GY_num_Recent.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // GY_num_Avg
            // 
            this.GY_num_Avg.Location = new System.Drawing.Point(85, 73);
            this.GY_num_Avg.Name = "GY_num_Avg";
            this.GY_num_Avg.Size = new System.Drawing.Size(57, 22);
            this.GY_num_Avg.TabIndex = 10;
            this.GY_num_Avg.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(13, 75);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(63, 16);
            this.label23.TabIndex = 9;
            this.label23.Text = "Average:";
            // 
            // GY_lbl_Z
            // 
            this.GY_lbl_Z.AutoSize = true;
            this.GY_lbl_Z.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GY_lbl_Z.Location = new System.Drawing.Point(165, 48);
            this.GY_lbl_Z.Name = "GY_lbl_Z";
            this.GY_lbl_Z.Size = new System.Drawing.Size(16, 16);
            this.GY_lbl_Z.TabIndex = 7;
            this.GY_lbl_Z.Text = "0";
            // 
            // GY_lbl_Y
            // 
            this.GY_lbl_Y.AutoSize = true;
            this.GY_lbl_Y.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GY_lbl_Y.Location = new System.Drawing.Point(163, 25);
            this.GY_lbl_Y.Name = "GY_lbl_Y";
            this.GY_lbl_Y.Size = new System.Drawing.Size(16, 16);
            this.GY_lbl_Y.TabIndex = 6;
            this.GY_lbl_Y.Text = "0";
            // 
            // GY_lbl_X
            // 
            this.GY_lbl_X.AutoSize = true;
            this.GY_lbl_X.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GY_lbl_X.Location = new System.Drawing.Point(37, 25);
            this.GY_lbl_X.Name = "GY_lbl_X";
            this.GY_lbl_X.Size = new System.Drawing.Size(16, 16);
            this.GY_lbl_X.TabIndex = 5;
            this.GY_lbl_X.Text = "0";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(143, 48);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(19, 16);
            this.label13.TabIndex = 4;
            this.label13.Text = "Z:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(142, 25);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(20, 16);
            this.label12.TabIndex = 2;
            this.label12.Text = "Y:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(19, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "X:";
            // 
            // txtSteerR
            // 
            this.txtSteerR.Location = new System.Drawing.Point(498, 423);
            this.txtSteerR.Margin = new System.Windows.Forms.Padding(4);
            this.txtSteerR.Name = "txtSteerR";
            this.txtSteerR.Size = new System.Drawing.Size(44, 22);
            this.txtSteerR.TabIndex = 57;
            this.txtSteerR.Text = "50";
            // 
            // txtSteerL
            // 
            this.txtSteerL.Location = new System.Drawing.Point(498, 391);
            this.txtSteerL.Margin = new System.Windows.Forms.Padding(4);
            this.txtSteerL.Name = "txtSteerL";
            this.txtSteerL.Size = new System.Drawing.Size(44, 22);
            this.txtSteerL.TabIndex = 58;
            this.txtSteerL.Text = "200";
            // 
            // txtSteerT
            // 
            this.txtSteerT.Location = new System.Drawing.Point(498, 449);
            this.txtSteerT.Margin = new System.Windows.Forms.Padding(4);
            this.txtSteerT.Name = "txtSteerT";
            this.txtSteerT.Size = new System.Drawing.Size(44, 22);
            this.txtSteerT.TabIndex = 59;
            this.txtSteerT.Text = "500";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(436, 452);
            this.label31.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(39, 16);
            this.label31.TabIndex = 60;
            this.label31.Text = "Time";
            // 
            // btnEngage
            // 
            this.btnEngage.Enabled = false;
            this.btnEngage.Location = new System.Drawing.Point(177, 276);
            this.btnEngage.Margin = new System.Windows.Forms.Padding(4);
            this.btnEngage.Name = "btnEngage";
            this.btnEngage.Size = new System.Drawing.Size(105, 32);
            this.btnEngage.TabIndex = 61;
            this.btnEngage.Text = "Engage";
            this.btnEngage.UseVisualStyleBackColor = true;
            this.btnEngage.Visible = false;
            this.btnEngage.Click += new System.EventHandler(this.btnEngage_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(9, 164);
            this.label20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(11, 16);
            this.label20.TabIndex = 63;
            this.label20.Text = " ";
            // 
            // txtAcquire
            // 
            this.txtAcquire.Location = new System.Drawing.Point(124, 162);
            this.txtAcquire.Margin = new System.Windows.Forms.Padding(4);
            this.txtAcquire.Name = "txtAcquire";
            this.txtAcquire.Size = new System.Drawing.Size(43, 22);
            this.txtAcquire.TabIndex = 62;
            this.txtAcquire.Text = "30";
            this.txtAcquire.TextChanged += new System.EventHandler(this.txtAcquire_TextChanged);
            // 
            // btnGet
            // 
            this.btnGet.Location = new System.Drawing.Point(177, 64);
            this.btnGet.Margin = new System.Windows.Forms.Padding(4);
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = new System.Drawing.Size(105, 48);
            this.btnGet.TabIndex = 64;
            this.btnGet.Text = "Get";
            this.btnGet.UseVisualStyleBackColor = true;
            this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(9, 164);
            this.label32.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(54, 16);
            this.label32.TabIndex = 65;
            this.label32.Text = "Acquire";
            // 
            // frmAutoTesting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(673, 556);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.btnGet);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.txtAcquire);
            this.Controls.Add(this.btnEngage);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.txtSteerT);
            this.Controls.Add(this.txtSteerL);
            this.Controls.Add(this.txtSteerR);
            this.Controls.Add(this.grpGyro);
            this.Controls.Add(this.chkGyro);
            this.Controls.Add(this.grpStats);
            this.Controls.Add(this.chkStats);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.txtAutoSteerVal);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.chkEnableFreePilot);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.txtQuality);
            this.Controls.Add(this.btnStartQuality);
            this.Controls.Add(this.chkPID);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.txtAveraging);
            this.Controls.Add(this.btnPIDV);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtATimeBase);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.progRight);
            this.Controls.Add(this.progLeft);
            this.Controls.Add(this.chkLog);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.btnSaveAs);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtAuto5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtAuto4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtAuto3);
            this.Controls.Add(this.txtAuto2);
            this.Controls.Add(this.btn1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAutoTesting";
            this.Text = " Autosteer ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAutoTesting_FormClosing);
            this.Load += new System.EventHandler(this.frmAutoTesting_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.grpStats.ResumeLayout(false);
            this.grpStats.PerformLayout();
            this.grpGyro.ResumeLayout(false);
            this.grpGyro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GY_num_DeltaAverage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GY_num_deltaThreshhold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GY_num_Recent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GY_num_Avg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private System.ComponentModel.IContainer components = null;
        private Button btn1;
        private TextBox txtAuto2;
        private TextBox txtAuto3;
        private Label label2;
        private Label label3;
        private TextBox txtAuto4;
        private Label label4;
        private TextBox txtAuto5;
        private Label label5;
        private Button button3;
        private GroupBox groupBox2;
        private TextBox txtkd;
        private Label label9;
        private TextBox txtki;
        private Label label10;
        private Label label11;
        private TextBox txtkp;
        private Button button4;
        private Label label16;
        private TextBox txtAntiWindUp;
        private Label label17;
        private TextBox txtTimeD;
        private Button btnSaveAs;
        private Button btnLoad;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private CheckBox chkLog;
        private ProgressBar progLeft;
        private ProgressBar progRight;
        private Timer timer1;
        private Button button1;
        private Button button2;
        private Button button5;
        private TextBox txtATimeBase;
        private Label label6;
        private Button btnSetPID;
        private Label label8;
        private Label label7;
        private TextBox txtPU;
        private Button btnPIDV;
        private TextBox txtAveraging;
        private Label label19;
        private CheckBox chkPID;
        private Button btnStartQuality;
        private TextBox txtQuality;
        private Label label15;
        private CheckBox chkEnableFreePilot;
        private Button btnView;
        private TextBox txtAutoSteerVal;
        private Label lblTime;
        private double testingval = 0.0;
        private double testingval2 = 0.0;
        private CheckBox chkStats;
        private GroupBox grpStats;
        private Label label27;
        private Label label28;
        private Label label22;
        private Label label21;
        private Button ST_btn_Reset;
        private Label ST_lbl_headAvg;
        private Label ST_lbl_offAVG;
        private Label ST_lbl_headCurrent;
        private Label label30;
        private Label ST_lbl_offCurrent;
        private Label label25;
        private ListBox listBoxLogging;
        private Button ST_btnSave;
        private Button ST_btn_Start;
        private CheckBox ST_cb_RecAll;
        private CheckBox chkGyro;
        private GroupBox grpGyro;
        private Button GY_btn_ZeroOut;
        private NumericUpDown GY_num_deltaThreshhold;
        private Label label24;
        private Label label29;
        private NumericUpDown GY_num_Recent;
        private NumericUpDown GY_num_Avg;
        private Label label23;
        private Label GY_lbl_Z;
        private Label GY_lbl_Y;
        private Label GY_lbl_X;
        private Label label13;
        private Label label12;
        private Label label1;
        private Button GY_btn_ClearLog;
        private ListBox GY_lb_LogBox;
        private Button GY_btn_ClearDeltaAvg;
        private Button GY_btn_ClearMinMax;
        private Label GY_lbl_turning;
        private Label GY_lbl_Max;
        private Label label18;
        private Label label14;
        private Label GY_lbl_Min;
        private Label GY_lbl_RegulatedValue;
        private Label GY_lbl_delta;
        private Label GY_lbl_recent;
        private Label GY_lbl_average;
        private Label GY_lbl_deltaAverage;
        private Label label26;
        private NumericUpDown GY_num_DeltaAverage;
        private CheckBox GY_cb_LogEnabled;
        private TextBox txtSteerR;
        private TextBox txtSteerL;
        private TextBox txtSteerT;
        private Label label31;
        private Button btnEngage;
        private Label label20;
        private TextBox txtAcquire;
        private Button btnGet;
        private Label label32;
        
        private int LeftRight = 0;
        private bool turning = false;
        private List<double> _deltaAverage = new List<double>();
        private List<double> _driftCorrect = new List<double>();
        private double min = 0.0;
        private double max = 0.0;
    }
}
