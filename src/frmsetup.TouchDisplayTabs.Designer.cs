using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Drawing;
using System.Windows.Forms;


namespace ZALRERIX.GPS {
public partial class frmsetup : Form
{

    /// <summary>
    /// Sets layout and wires handlers only; every referenced control must already exist.
    /// </summary>
    private void InitializeComponentPart3()
    {

        this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
        this.txtkey.Location = new System.Drawing.Point(115, 84);
        this.txtkey.Name = "txtkey";
        this.txtkey.Size = new System.Drawing.Size(323, 20);
        this.txtkey.TabIndex = 3;
        this.label12.Location = new System.Drawing.Point(16, 87);
        this.label12.Name = "label12";
        this.label12.Size = new System.Drawing.Size(80, 24);
        this.label12.TabIndex = 9;
        this.label12.Text = "License key:";
        this.label12.Click += new System.EventHandler(this.label12_Click);
        this.txtFirstname.Location = new System.Drawing.Point(115, 16);
        this.txtFirstname.Name = "txtFirstname";
        this.txtFirstname.Size = new System.Drawing.Size(323, 20);
        this.txtFirstname.TabIndex = 1;
        this.txtLastname.Location = new System.Drawing.Point(115, 47);
        this.txtLastname.Name = "txtLastname";
        this.txtLastname.Size = new System.Drawing.Size(323, 20);
        this.txtLastname.TabIndex = 2;
        this.label11.Location = new System.Drawing.Point(16, 19);
        this.label11.Name = "label11";
        this.label11.Size = new System.Drawing.Size(80, 16);
        this.label11.TabIndex = 7;
        this.label11.Text = "Firstname :";
        this.label11.Click += new System.EventHandler(this.label11_Click);
        this.label10.Location = new System.Drawing.Point(16, 51);
        this.label10.Name = "label10";
        this.label10.Size = new System.Drawing.Size(80, 16);
        this.label10.TabIndex = 8;
        this.label10.Text = "Lastname :";
        this.label10.Click += new System.EventHandler(this.label10_Click);
        this.tabTouchscreen.BackColor = System.Drawing.Color.Transparent;
        this.tabTouchscreen.Controls.Add(this.chkButtonsOnLeft);
        this.tabTouchscreen.Controls.Add(this.groupBox2);
        this.tabTouchscreen.Controls.Add(this.groupBox1);
        this.tabTouchscreen.Controls.Add(this.chkTouchscreen);
        this.tabTouchscreen.Location = new System.Drawing.Point(4, 22);
        this.tabTouchscreen.Name = "tabTouchscreen";
        this.tabTouchscreen.Padding = new System.Windows.Forms.Padding(3);
        this.tabTouchscreen.Size = new System.Drawing.Size(852, 393);
        this.tabTouchscreen.TabIndex = 5;
        this.tabTouchscreen.Text = "Touchscreen";
        this.tabTouchscreen.UseVisualStyleBackColor = true;
        this.tabTouchscreen.Click += new System.EventHandler(this.tabTouchscreen_Click);
        // chkButtonsOnLeft
        this.chkButtonsOnLeft.AutoSize = true;
        this.chkButtonsOnLeft.Location = new System.Drawing.Point(240, 12);
        this.chkButtonsOnLeft.Name = "chkButtonsOnLeft";
        this.chkButtonsOnLeft.Size = new System.Drawing.Size(274, 17);
        this.chkButtonsOnLeft.TabIndex = 4;
        this.chkButtonsOnLeft.Text = "Touchscreen buttons aligned to left (defaults to right)";
        this.chkButtonsOnLeft.UseVisualStyleBackColor = true;
        this.chkButtonsOnLeft.CheckedChanged += new System.EventHandler(this.chkButtonsOnLeft_CheckedChanged);
        // groupBox2
        this.groupBox2.Controls.Add(this.chk2columns);
        this.groupBox2.Controls.Add(this.label28);
        this.groupBox2.Controls.Add(this.txttouchpercent);
        this.groupBox2.Location = new System.Drawing.Point(20, 35);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Size = new System.Drawing.Size(548, 40);
        this.groupBox2.TabIndex = 3;
        this.groupBox2.TabStop = false;
        this.groupBox2.Text = "Layout";
        // chk2columns
        this.chk2columns.AutoSize = true;
        this.chk2columns.Location = new System.Drawing.Point(418, 17);
        this.chk2columns.Name = "chk2columns";
        this.chk2columns.Size = new System.Drawing.Size(74, 17);
        this.chk2columns.TabIndex = 10;
        this.chk2columns.Text = "2 columns";
        this.chk2columns.UseVisualStyleBackColor = true;
        this.chk2columns.CheckedChanged += new System.EventHandler(this.chk2columns_CheckedChanged);
        // label28
        this.label28.AutoSize = true;
        this.label28.Location = new System.Drawing.Point(60, 18);
        this.label28.Name = "label28";
        this.label28.Size = new System.Drawing.Size(265, 13);
        this.label28.TabIndex = 1;
        this.label28.Text = "% of screen width used for button width (12% = default)";
        // txttouchpercent
        this.txttouchpercent.Location = new System.Drawing.Point(24, 15);
        this.txttouchpercent.Name = "txttouchpercent";
        this.txttouchpercent.Size = new System.Drawing.Size(30, 20);
        this.txttouchpercent.TabIndex = 0;
        this.txttouchpercent.Text = "12";
        this.txttouchpercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // groupBox1
        this.groupBox1.Controls.Add(this.chkTouchAB135);
        this.groupBox1.Controls.Add(this.chkTouchAB45);
        this.groupBox1.Controls.Add(this.chktouchPrevABLine);
        this.groupBox1.Controls.Add(this.chktouchMaxScreen);
        this.groupBox1.Controls.Add(this.chktouchNextABLine);
        this.groupBox1.Controls.Add(this.chktouchAName);
        this.groupBox1.Controls.Add(this.chktouchT);
        this.groupBox1.Controls.Add(this.chktouchNudgeL);
        this.groupBox1.Controls.Add(this.chktouchAutosteer);
        this.groupBox1.Controls.Add(this.chkTouchK);
        this.groupBox1.Controls.Add(this.chktouchNextAB);
        this.groupBox1.Controls.Add(this.chktouchX);
        this.groupBox1.Controls.Add(this.chktouch2D3D);
        this.groupBox1.Controls.Add(this.chktouchF4);
        this.groupBox1.Controls.Add(this.chktouchN);
        this.groupBox1.Controls.Add(this.chkDeletePoint);
        this.groupBox1.Controls.Add(this.chktouchShiftF5);
        this.groupBox1.Controls.Add(this.chktouchC);
        this.groupBox1.Controls.Add(this.chktouchspace);
        this.groupBox1.Controls.Add(this.chktouchF3);
        this.groupBox1.Controls.Add(this.chktouchOut);
        this.groupBox1.Controls.Add(this.chktouchIn);
        this.groupBox1.Controls.Add(this.chkTouchR);
        this.groupBox1.Controls.Add(this.chktouchA);
        this.groupBox1.Controls.Add(this.chkTouchW);
        this.groupBox1.Controls.Add(this.chkTouchE);
        this.groupBox1.Controls.Add(this.chkTouchQ);
        this.groupBox1.Controls.Add(this.chktouchStart);
        this.groupBox1.Controls.Add(this.chkTouchF11);
        this.groupBox1.Controls.Add(this.chkTouchF10);
        this.groupBox1.Controls.Add(this.chkTouchF9);
        this.groupBox1.Controls.Add(this.chktouchF6);
        this.groupBox1.Controls.Add(this.chktouchF7);
        this.groupBox1.Controls.Add(this.chkTouchF8);
        this.groupBox1.Controls.Add(this.chktouchF5);
        this.groupBox1.Controls.Add(this.chktouchF2);
        this.groupBox1.Location = new System.Drawing.Point(20, 78);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(548, 286);
        this.groupBox1.TabIndex = 2;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Check accessible controls";
        this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
        // chkTouchAB135
        this.chkTouchAB135.AutoSize = true;
        this.chkTouchAB135.Location = new System.Drawing.Point(471, 167);
        this.chkTouchAB135.Name = "chkTouchAB135";
        this.chkTouchAB135.Size = new System.Drawing.Size(83, 17);
        this.chkTouchAB135.TabIndex = 38;
        this.chkTouchAB135.Text = "AB 135 NW";
        this.chkTouchAB135.UseVisualStyleBackColor = true;
        this.chkTouchAB135.CheckedChanged += new System.EventHandler(this.checkAB135_CheckedChanged);
        // chkTouchAB45
        this.chkTouchAB45.AutoSize = true;
        this.chkTouchAB45.Location = new System.Drawing.Point(471, 148);
        this.chkTouchAB45.Name = "chkTouchAB45";
        this.chkTouchAB45.Size = new System.Drawing.Size(73, 17);
        this.chkTouchAB45.TabIndex = 37;
        this.chkTouchAB45.Text = "AB 45 NE";
        this.chkTouchAB45.UseVisualStyleBackColor = true;
        this.chkTouchAB45.CheckedChanged += new System.EventHandler(this.checkAB45_CheckedChanged);
        // chktouchPrevABLine
        this.chktouchPrevABLine.AutoSize = true;
        this.chktouchPrevABLine.Location = new System.Drawing.Point(229, 210);
        this.chktouchPrevABLine.Name = "chktouchPrevABLine";
        this.chktouchPrevABLine.Size = new System.Drawing.Size(103, 17);
        this.chktouchPrevABLine.TabIndex = 36;
        this.chktouchPrevABLine.Text = "Previous AB-line";
        this.chktouchPrevABLine.UseVisualStyleBackColor = true;
        this.chktouchPrevABLine.Visible = false;
        this.chktouchPrevABLine.CheckedChanged += new System.EventHandler(this.chktouchPrevABLine_CheckedChanged);
        // chktouchMaxScreen
        this.chktouchMaxScreen.AutoSize = true;
        this.chktouchMaxScreen.Location = new System.Drawing.Point(331, 205);
        this.chktouchMaxScreen.Name = "chktouchMaxScreen";
        this.chktouchMaxScreen.Size = new System.Drawing.Size(104, 17);
        this.chktouchMaxScreen.TabIndex = 35;
        this.chktouchMaxScreen.Text = "Maximize screen";
        this.chktouchMaxScreen.UseVisualStyleBackColor = true;
        this.chktouchMaxScreen.Visible = false;
        this.chktouchMaxScreen.CheckedChanged += new System.EventHandler(this.chktouchMaxScreen_CheckedChanged);
        // chktouchNextABLine
        this.chktouchNextABLine.AutoSize = true;
        this.chktouchNextABLine.Location = new System.Drawing.Point(191, 187);
        this.chktouchNextABLine.Name = "chktouchNextABLine";
        this.chktouchNextABLine.Size = new System.Drawing.Size(84, 17);
        this.chktouchNextABLine.TabIndex = 34;
        this.chktouchNextABLine.Text = "Next AB-line";
        this.chktouchNextABLine.UseVisualStyleBackColor = true;
        this.chktouchNextABLine.Visible = false;
        this.chktouchNextABLine.CheckedChanged += new System.EventHandler(this.chktouchNextABLine_CheckedChanged);
        // chktouchAName
        this.chktouchAName.AutoSize = true;
        this.chktouchAName.Location = new System.Drawing.Point(170, 73);
        this.chktouchAName.Name = "chktouchAName";
        this.chktouchAName.Size = new System.Drawing.Size(99, 17);
        this.chktouchAName.TabIndex = 33;
        this.chktouchAName.Text = "AB line + Name";
        this.chktouchAName.UseVisualStyleBackColor = true;
        this.chktouchAName.CheckedChanged += new System.EventHandler(this.chktouchAName_CheckedChanged);
        // chktouchT
        this.chktouchT.AutoSize = true;
        this.chktouchT.Location = new System.Drawing.Point(24, 242);
        this.chktouchT.Name = "chktouchT";
        this.chktouchT.Size = new System.Drawing.Size(103, 17);
        this.chktouchT.TabIndex = 32;
        this.chktouchT.Text = "Autosteer config";
        this.chktouchT.UseVisualStyleBackColor = true;
        this.chktouchT.CheckedChanged += new System.EventHandler(this.chktouchT_CheckedChanged);
        // chktouchNudgeL
        this.chktouchNudgeL.AutoSize = true;
        this.chktouchNudgeL.Location = new System.Drawing.Point(24, 224);
        this.chktouchNudgeL.Name = "chktouchNudgeL";
        this.chktouchNudgeL.Size = new System.Drawing.Size(109, 17);
        this.chktouchNudgeL.TabIndex = 31;
        this.chktouchNudgeL.Text = "Nudge Left/Right";
        this.chktouchNudgeL.UseVisualStyleBackColor = true;
        this.chktouchNudgeL.Visible = false;
        this.chktouchNudgeL.CheckedChanged += new System.EventHandler(this.chktouchNudgeL_CheckedChanged);
        // chktouchAutosteer
        this.chktouchAutosteer.AutoSize = true;
        this.chktouchAutosteer.Location = new System.Drawing.Point(443, 263);
        this.chktouchAutosteer.Name = "chktouchAutosteer";
        this.chktouchAutosteer.Size = new System.Drawing.Size(94, 17);
        this.chktouchAutosteer.TabIndex = 30;
        this.chktouchAutosteer.Text = "Autosteer E/D";
        this.chktouchAutosteer.UseVisualStyleBackColor = true;
        this.chktouchAutosteer.Visible = false;
        this.chktouchAutosteer.CheckedChanged += new System.EventHandler(this.chktouchAutosteer_CheckedChanged);
        // chkTouchK
        this.chkTouchK.AutoSize = true;
        this.chkTouchK.Location = new System.Drawing.Point(24, 205);
        this.chkTouchK.Name = "chkTouchK";
        this.chkTouchK.Size = new System.Drawing.Size(144, 17);
        this.chkTouchK.TabIndex = 29;
        this.chkTouchK.Text = "Navigate to line ON/OFF";
        this.chkTouchK.UseVisualStyleBackColor = true;
        this.chkTouchK.CheckedChanged += new System.EventHandler(this.chkTouchK_CheckedChanged);
        // chktouchNextAB
        this.chktouchNextAB.AutoSize = true;
        this.chktouchNextAB.Location = new System.Drawing.Point(191, 168);
        this.chktouchNextAB.Name = "chktouchNextAB";
        this.chktouchNextAB.Size = new System.Drawing.Size(86, 17);
        this.chktouchNextAB.TabIndex = 28;
        this.chktouchNextAB.Text = "Mark AB-line";
        this.chktouchNextAB.UseVisualStyleBackColor = true;
        this.chktouchNextAB.Visible = false;
        this.chktouchNextAB.CheckedChanged += new System.EventHandler(this.chktouchNextAB_CheckedChanged);
        // chktouchX
        this.chktouchX.AutoSize = true;
        this.chktouchX.Location = new System.Drawing.Point(444, 244);
        this.chktouchX.Name = "chktouchX";
        this.chktouchX.Size = new System.Drawing.Size(62, 17);
        this.chktouchX.TabIndex = 27;
        this.chktouchX.Text = "C or AB";
        this.chktouchX.UseVisualStyleBackColor = true;
        this.chktouchX.Visible = false;
        this.chktouchX.CheckedChanged += new System.EventHandler(this.chktouchX_CheckedChanged);
        // chktouch2D3D
        this.chktouch2D3D.AutoSize = true;
        this.chktouch2D3D.Location = new System.Drawing.Point(330, 244);
        this.chktouch2D3D.Name = "chktouch2D3D";
        this.chktouch2D3D.Size = new System.Drawing.Size(59, 17);
        this.chktouch2D3D.TabIndex = 26;
        this.chktouch2D3D.Text = "2D/3D";
        this.chktouch2D3D.UseVisualStyleBackColor = true;
        this.chktouch2D3D.CheckedChanged += new System.EventHandler(this.chktouch2D3D_CheckedChanged);
        // chktouchF4
        this.chktouchF4.AutoSize = true;
        this.chktouchF4.Location = new System.Drawing.Point(24, 168);
        this.chktouchF4.Name = "chktouchF4";
        this.chktouchF4.Size = new System.Drawing.Size(147, 17);
        this.chktouchF4.TabIndex = 25;
        this.chktouchF4.Text = "F4 = Start Strip till counter";
        this.chktouchF4.UseVisualStyleBackColor = true;
        this.chktouchF4.CheckedChanged += new System.EventHandler(this.chktouchF4_CheckedChanged);
        // chktouchN
        this.chktouchN.AutoSize = true;
        this.chktouchN.Location = new System.Drawing.Point(24, 148);
        this.chktouchN.Name = "chktouchN";
        this.chktouchN.Size = new System.Drawing.Size(80, 17);
        this.chktouchN.TabIndex = 24;
        this.chktouchN.Text = "Night mode";
        this.chktouchN.UseVisualStyleBackColor = true;
        this.chktouchN.CheckedChanged += new System.EventHandler(this.chktouchN_CheckedChanged);
        // chkDeletePoint
        this.chkDeletePoint.AutoSize = true;
        this.chkDeletePoint.Location = new System.Drawing.Point(331, 224);
        this.chkDeletePoint.Name = "chkDeletePoint";
        this.chkDeletePoint.Size = new System.Drawing.Size(88, 17);
        this.chkDeletePoint.TabIndex = 23;
        this.chkDeletePoint.Text = "Delete points";
        this.chkDeletePoint.UseVisualStyleBackColor = true;
        this.chkDeletePoint.CheckedChanged += new System.EventHandler(this.chkDeletePoint_CheckedChanged);
        // chktouchShiftF5
        this.chktouchShiftF5.AutoSize = true;
        this.chktouchShiftF5.Location = new System.Drawing.Point(331, 72);
        this.chktouchShiftF5.Name = "chktouchShiftF5";
        this.chktouchShiftF5.Size = new System.Drawing.Size(87, 17);
        this.chktouchShiftF5.TabIndex = 22;
        this.chktouchShiftF5.Text = "Note 1 + text";
        this.chktouchShiftF5.UseVisualStyleBackColor = true;
        this.chktouchShiftF5.CheckedChanged += new System.EventHandler(this.chktouchShiftF5_CheckedChanged);
        // chktouchC
        this.chktouchC.AutoSize = true;
        this.chktouchC.Location = new System.Drawing.Point(24, 91);
        this.chktouchC.Name = "chktouchC";
        this.chktouchC.Size = new System.Drawing.Size(62, 17);
        this.chktouchC.TabIndex = 21;
        this.chktouchC.Text = "C or AB";
        this.chktouchC.UseVisualStyleBackColor = true;
        this.chktouchC.Visible = false;
        this.chktouchC.CheckedChanged += new System.EventHandler(this.chktouchC_CheckedChanged);
        // chktouchspace
        this.chktouchspace.AutoSize = true;
        this.chktouchspace.Enabled = false;
        this.chktouchspace.Location = new System.Drawing.Point(24, 186);
        this.chktouchspace.Name = "chktouchspace";
        this.chktouchspace.Size = new System.Drawing.Size(88, 17);
        this.chktouchspace.TabIndex = 20;
        this.chktouchspace.Text = "Boom control";
        this.chktouchspace.UseVisualStyleBackColor = true;
        this.chktouchspace.CheckedChanged += new System.EventHandler(this.chktouchspace_CheckedChanged);
        // chktouchF3
        this.chktouchF3.AutoSize = true;
        this.chktouchF3.Location = new System.Drawing.Point(24, 129);
        this.chktouchF3.Name = "chktouchF3";
        this.chktouchF3.Size = new System.Drawing.Size(113, 17);
        this.chktouchF3.TabIndex = 19;
        this.chktouchF3.Text = "F3 = Move AB line";
        this.chktouchF3.UseVisualStyleBackColor = true;
        this.chktouchF3.CheckedChanged += new System.EventHandler(this.chktouchF3_CheckedChanged);
        // chktouchOut
        this.chktouchOut.AutoSize = true;
        this.chktouchOut.Location = new System.Drawing.Point(331, 34);
        this.chktouchOut.Name = "chktouchOut";
        this.chktouchOut.Size = new System.Drawing.Size(73, 17);
        this.chktouchOut.TabIndex = 18;
        this.chktouchOut.Text = "Zoom Out";
        this.chktouchOut.UseVisualStyleBackColor = true;
        this.chktouchOut.CheckedChanged += new System.EventHandler(this.chktouchOut_CheckedChanged);
        // chktouchIn
        this.chktouchIn.AutoSize = true;
        this.chktouchIn.Location = new System.Drawing.Point(331, 15);
        this.chktouchIn.Name = "chktouchIn";
        this.chktouchIn.Size = new System.Drawing.Size(65, 17);
        this.chktouchIn.TabIndex = 17;
        this.chktouchIn.Text = "Zoom In";
        this.chktouchIn.UseVisualStyleBackColor = true;
        this.chktouchIn.CheckedChanged += new System.EventHandler(this.chktouchIn_CheckedChanged);
        // chkTouchR
        this.chkTouchR.AutoSize = true;
        this.chkTouchR.Location = new System.Drawing.Point(170, 53);
        this.chkTouchR.Name = "chkTouchR";
        this.chkTouchR.Size = new System.Drawing.Size(79, 17);
        this.chkTouchR.TabIndex = 16;
        this.chkTouchR.Text = "R = Color 4";
        this.chkTouchR.UseVisualStyleBackColor = true;
        this.chkTouchR.CheckedChanged += new System.EventHandler(this.chkTouchR_CheckedChanged);
        // chktouchA
        this.chktouchA.AutoSize = true;
        this.chktouchA.Location = new System.Drawing.Point(24, 73);
        this.chktouchA.Name = "chktouchA";
        this.chktouchA.Size = new System.Drawing.Size(78, 17);
        this.chktouchA.TabIndex = 14;
        this.chktouchA.Text = "A = AB line";
        this.chktouchA.UseVisualStyleBackColor = true;
        this.chktouchA.Visible = false;
        this.chktouchA.CheckedChanged += new System.EventHandler(this.chktouchA_CheckedChanged);
        // chkTouchW
        this.chkTouchW.AutoSize = true;
        this.chkTouchW.Location = new System.Drawing.Point(24, 53);
        this.chkTouchW.Name = "chkTouchW";
        this.chkTouchW.Size = new System.Drawing.Size(82, 17);
        this.chkTouchW.TabIndex = 13;
        this.chkTouchW.Text = "W = Color 2";
        this.chkTouchW.UseVisualStyleBackColor = true;
        this.chkTouchW.CheckedChanged += new System.EventHandler(this.chkTouchW_CheckedChanged);
        // chkTouchE
        this.chkTouchE.AutoSize = true;
        this.chkTouchE.Location = new System.Drawing.Point(170, 34);
        this.chkTouchE.Name = "chkTouchE";
        this.chkTouchE.Size = new System.Drawing.Size(78, 17);
        this.chkTouchE.TabIndex = 12;
        this.chkTouchE.Text = "E = Color 3";
        this.chkTouchE.UseVisualStyleBackColor = true;
        this.chkTouchE.CheckedChanged += new System.EventHandler(this.chkTouchE_CheckedChanged);
        // chkTouchQ
        this.chkTouchQ.AutoSize = true;
        this.chkTouchQ.Location = new System.Drawing.Point(24, 34);
        this.chkTouchQ.Name = "chkTouchQ";
        this.chkTouchQ.Size = new System.Drawing.Size(79, 17);
        this.chkTouchQ.TabIndex = 11;
        this.chkTouchQ.Text = "Q = Color 1";
        this.chkTouchQ.UseVisualStyleBackColor = true;
        this.chkTouchQ.CheckedChanged += new System.EventHandler(this.chkTouchQ_CheckedChanged);
        // chktouchStart
        this.chktouchStart.AutoSize = true;
        this.chktouchStart.Location = new System.Drawing.Point(24, 15);
        this.chktouchStart.Name = "chktouchStart";
        this.chktouchStart.Size = new System.Drawing.Size(95, 17);
        this.chktouchStart.TabIndex = 9;
        this.chktouchStart.Text = "Start recording";
        this.chktouchStart.UseVisualStyleBackColor = true;
        this.chktouchStart.CheckedChanged += new System.EventHandler(this.chkTouchStart_CheckedChanged);
        // chkTouchF11
        this.chkTouchF11.AutoSize = true;
        this.chkTouchF11.Location = new System.Drawing.Point(331, 186);
        this.chkTouchF11.Name = "chkTouchF11";
        this.chkTouchF11.Size = new System.Drawing.Size(137, 17);
        this.chkTouchF11.TabIndex = 8;
        this.chkTouchF11.Text = "F11 = Toggle resolution";
        this.chkTouchF11.UseVisualStyleBackColor = true;
        this.chkTouchF11.CheckedChanged += new System.EventHandler(this.chkTouchF11_CheckedChanged);
        // chkTouchF10
        this.chkTouchF10.AutoSize = true;
        this.chkTouchF10.Location = new System.Drawing.Point(331, 167);
        this.chkTouchF10.Name = "chkTouchF10";
        this.chkTouchF10.Size = new System.Drawing.Size(125, 17);
        this.chkTouchF10.TabIndex = 7;
        this.chkTouchF10.Text = "F10 = Guidance N/S";
        this.chkTouchF10.UseVisualStyleBackColor = true;
        this.chkTouchF10.CheckedChanged += new System.EventHandler(this.chkTouchF10_CheckedChanged);
        // chkTouchF9
        this.chkTouchF9.AutoSize = true;
        this.chkTouchF9.Location = new System.Drawing.Point(331, 148);
        this.chkTouchF9.Name = "chkTouchF9";
        this.chkTouchF9.Size = new System.Drawing.Size(122, 17);
        this.chkTouchF9.TabIndex = 6;
        this.chkTouchF9.Text = "F9 = Guidance E/W";
        this.chkTouchF9.UseVisualStyleBackColor = true;
        this.chkTouchF9.CheckedChanged += new System.EventHandler(this.chkTouchF9_CheckedChanged);
        // chktouchF6
        this.chktouchF6.AutoSize = true;
        this.chktouchF6.Location = new System.Drawing.Point(331, 91);
        this.chktouchF6.Name = "chktouchF6";
        this.chktouchF6.Size = new System.Drawing.Size(82, 17);
        this.chktouchF6.TabIndex = 5;
        this.chktouchF6.Text = "F6 = Note 2";
        this.chktouchF6.UseVisualStyleBackColor = true;
        this.chktouchF6.CheckedChanged += new System.EventHandler(this.chkTouchF6_CheckedChanged);
        // chktouchF7
        this.chktouchF7.AutoSize = true;
        this.chktouchF7.Location = new System.Drawing.Point(331, 110);
        this.chktouchF7.Name = "chktouchF7";
        this.chktouchF7.Size = new System.Drawing.Size(147, 17);
        this.chktouchF7.TabIndex = 4;
        this.chktouchF7.Text = "F7 = Acre calc. start point";
        this.chktouchF7.UseVisualStyleBackColor = true;
        this.chktouchF7.CheckedChanged += new System.EventHandler(this.chkTouchF7_CheckedChanged);
        // chkTouchF8
        this.chkTouchF8.AutoSize = true;
        this.chkTouchF8.Location = new System.Drawing.Point(331, 129);
        this.chkTouchF8.Name = "chkTouchF8";
        this.chkTouchF8.Size = new System.Drawing.Size(145, 17);
        this.chkTouchF8.TabIndex = 3;
        this.chkTouchF8.Text = "F8 = Acre calc. end point";
        this.chkTouchF8.UseVisualStyleBackColor = true;
        this.chkTouchF8.CheckedChanged += new System.EventHandler(this.chkTouchF8_CheckedChanged);
        // chktouchF5
        this.chktouchF5.AutoSize = true;
        this.chktouchF5.Location = new System.Drawing.Point(331, 53);
        this.chktouchF5.Name = "chktouchF5";
        this.chktouchF5.Size = new System.Drawing.Size(82, 17);
        this.chktouchF5.TabIndex = 2;
        this.chktouchF5.Text = "F5 = Note 1";
        this.chktouchF5.UseVisualStyleBackColor = true;
        this.chktouchF5.CheckedChanged += new System.EventHandler(this.chkTouchF5_CheckedChanged);
        // chktouchF2
        this.chktouchF2.AutoSize = true;
        this.chktouchF2.Location = new System.Drawing.Point(24, 110);
        this.chktouchF2.Name = "chktouchF2";
        this.chktouchF2.Size = new System.Drawing.Size(144, 17);
        this.chktouchF2.TabIndex = 1;
        this.chktouchF2.Text = "F2 = Equipment ON/OFF";
        this.chktouchF2.UseVisualStyleBackColor = true;
        this.chktouchF2.CheckedChanged += new System.EventHandler(this.chkTouchF2_CheckedChanged);
        // chkTouchscreen
        this.chkTouchscreen.AutoSize = true;
        this.chkTouchscreen.Location = new System.Drawing.Point(20, 12);
        this.chkTouchscreen.Name = "chkTouchscreen";
        this.chkTouchscreen.Size = new System.Drawing.Size(176, 17);
        this.chkTouchscreen.TabIndex = 0;
        this.chkTouchscreen.Text = "Enable controls for touchscreen";
        this.chkTouchscreen.UseVisualStyleBackColor = true;
        this.chkTouchscreen.CheckedChanged += new System.EventHandler(this.chkTouchscreen_CheckedChanged);
        // tabDisplay
        this.tabDisplay.BackColor = System.Drawing.Color.Transparent;
        this.tabDisplay.Controls.Add(this.lblTravelDirUnit);
        this.tabDisplay.Controls.Add(this.txtTravelDirDist);
        this.tabDisplay.Controls.Add(this.chkTravelDirection);
        this.tabDisplay.Controls.Add(this.cmbSpeedFont);
        this.tabDisplay.Controls.Add(this.lblSpeedOnMain);
        this.tabDisplay.Controls.Add(this.chkSpeedOnMain);
        this.tabDisplay.Controls.Add(this.chkDisplayGPSQuality);
        this.tabDisplay.Controls.Add(this.radknots);
        this.tabDisplay.Controls.Add(this.chkGuideONOFF);
        this.tabDisplay.Controls.Add(this.txtGuidelinethickness);
        this.tabDisplay.Controls.Add(this.lblGuidethickness);
        this.tabDisplay.Controls.Add(this.chkGuidepath);
        this.tabDisplay.Controls.Add(this.lblGuidepath);
        this.tabDisplay.Controls.Add(this.chkTravelpath);
        this.tabDisplay.Controls.Add(this.lblTravelpath);
        this.tabDisplay.Controls.Add(this.lblTurnguideunit);
        this.tabDisplay.Controls.Add(this.txtTurnguide);
        this.tabDisplay.Controls.Add(this.chkCompletion);
        this.tabDisplay.Controls.Add(this.chkCoverageAvg);
        this.tabDisplay.Controls.Add(this.chkAvgSpeed);
        this.tabDisplay.Controls.Add(this.cmbFont);
        this.tabDisplay.Controls.Add(this.label38);
        this.tabDisplay.Controls.Add(this.panel3);
        this.tabDisplay.Controls.Add(this.chkCGuide);
        this.tabDisplay.Controls.Add(this.lblCGuide);
        this.tabDisplay.Controls.Add(this.chkResetCounters);
        this.tabDisplay.Controls.Add(this.chkCoverageT);
        this.tabDisplay.Controls.Add(this.label29);
        this.tabDisplay.Controls.Add(this.label20);
        this.tabDisplay.Controls.Add(this.radmh);
        this.tabDisplay.Controls.Add(this.radkmh);
        this.tabDisplay.Controls.Add(this.label9);
        this.tabDisplay.Controls.Add(this.label25);
        this.tabDisplay.Controls.Add(this.label14);
        this.tabDisplay.Controls.Add(this.chkAcres);
        this.tabDisplay.Controls.Add(this.panel4);
        this.tabDisplay.Controls.Add(this.panel1);
        this.tabDisplay.Location = new System.Drawing.Point(4, 22);
        this.tabDisplay.Name = "tabDisplay";
        this.tabDisplay.Size = new System.Drawing.Size(852, 393);
        this.tabDisplay.TabIndex = 6;
        this.tabDisplay.Text = "Display";
        this.tabDisplay.UseVisualStyleBackColor = true;
        // lblTravelDirUnit
        this.lblTravelDirUnit.AutoSize = true;
        this.lblTravelDirUnit.Location = new System.Drawing.Point(563, 304);
        this.lblTravelDirUnit.Name = "lblTravelDirUnit";
        this.lblTravelDirUnit.Size = new System.Drawing.Size(15, 13);
        this.lblTravelDirUnit.TabIndex = 87;
        this.lblTravelDirUnit.Text = "m";
        // txtTravelDirDist
        this.txtTravelDirDist.Location = new System.Drawing.Point(522, 301);
        this.txtTravelDirDist.Name = "txtTravelDirDist";
        this.txtTravelDirDist.Size = new System.Drawing.Size(35, 20);
        this.txtTravelDirDist.TabIndex = 86;
        this.txtTravelDirDist.Text = "2";
        this.txtTravelDirDist.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.txtTravelDirDist.TextChanged += new System.EventHandler(this.txtTravelDirDist_TextChanged);
        this.txtTravelDirDist.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEquipsize_KeyPress);
        // chkTravelDirection
        this.chkTravelDirection.AutoSize = true;
        this.chkTravelDirection.Location = new System.Drawing.Point(349, 303);
        this.chkTravelDirection.Name = "chkTravelDirection";
        this.chkTravelDirection.Size = new System.Drawing.Size(129, 17);
        this.chkTravelDirection.TabIndex = 85;
        this.chkTravelDirection.Text = "Show Travel direction";
        this.chkTravelDirection.UseVisualStyleBackColor = true;
        this.chkTravelDirection.CheckedChanged += new System.EventHandler(this.chkTravelDirection_CheckedChanged);
        // cmbSpeedFont
        this.cmbSpeedFont.FormattingEnabled = true;
        this.cmbSpeedFont.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7"});
        this.cmbSpeedFont.Location = new System.Drawing.Point(429, 278);
        this.cmbSpeedFont.Name = "cmbSpeedFont";
        this.cmbSpeedFont.Size = new System.Drawing.Size(72, 21);
        this.cmbSpeedFont.TabIndex = 84;
        this.cmbSpeedFont.SelectedIndexChanged += new System.EventHandler(this.cmbSpeedFont_SelectedIndexChanged);
        // lblSpeedOnMain
        this.lblSpeedOnMain.AutoSize = true;
        this.lblSpeedOnMain.Location = new System.Drawing.Point(333, 281);
        this.lblSpeedOnMain.Name = "lblSpeedOnMain";
        this.lblSpeedOnMain.Size = new System.Drawing.Size(79, 13);
        this.lblSpeedOnMain.TabIndex = 83;
        this.lblSpeedOnMain.Text = "Speed on Main";
        // chkSpeedOnMain
        this.chkSpeedOnMain.AutoSize = true;
        this.chkSpeedOnMain.Location = new System.Drawing.Point(318, 17);
        this.chkSpeedOnMain.Name = "chkSpeedOnMain";
        this.chkSpeedOnMain.Size = new System.Drawing.Size(84, 17);
        this.chkSpeedOnMain.TabIndex = 82;
        this.chkSpeedOnMain.Text = "Main screen";
        this.chkSpeedOnMain.CheckedChanged += new System.EventHandler(this.chkSpeedOnMain_CheckedChanged);
        // chkDisplayGPSQuality
        this.chkDisplayGPSQuality.AutoSize = true;
        this.chkDisplayGPSQuality.Location = new System.Drawing.Point(185, 356);
        this.chkDisplayGPSQuality.Name = "chkDisplayGPSQuality";
        this.chkDisplayGPSQuality.Size = new System.Drawing.Size(113, 17);
        this.chkDisplayGPSQuality.TabIndex = 81;
        this.chkDisplayGPSQuality.Text = "Show GPS-Quality";
        this.chkDisplayGPSQuality.UseVisualStyleBackColor = true;
        this.chkDisplayGPSQuality.Visible = false;
        this.chkDisplayGPSQuality.CheckedChanged += new System.EventHandler(this.chkDisplayGPSQuality_CheckedChanged);
        // radknots
        this.radknots.Location = new System.Drawing.Point(705, 16);
        this.radknots.Name = "radknots";
        this.radknots.Size = new System.Drawing.Size(64, 16);
        this.radknots.TabIndex = 80;
        this.radknots.Text = "knots";
        this.radknots.Visible = false;
        this.radknots.CheckedChanged += new System.EventHandler(this.radknots_CheckedChanged);
        // chkGuideONOFF
        this.chkGuideONOFF.Location = new System.Drawing.Point(475, 134);
        this.chkGuideONOFF.Name = "chkGuideONOFF";
        this.chkGuideONOFF.Size = new System.Drawing.Size(81, 25);
        this.chkGuideONOFF.TabIndex = 79;
        this.chkGuideONOFF.Text = "ON/OFF";
        this.chkGuideONOFF.CheckedChanged += new System.EventHandler(this.chkGuideONOFF_CheckedChanged);
        // txtGuidelinethickness
        this.txtGuidelinethickness.Location = new System.Drawing.Point(185, 325);
        this.txtGuidelinethickness.Name = "txtGuidelinethickness";
        this.txtGuidelinethickness.Size = new System.Drawing.Size(35, 20);
        this.txtGuidelinethickness.TabIndex = 78;
        this.txtGuidelinethickness.Text = "2";
        this.txtGuidelinethickness.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.txtGuidelinethickness.TextChanged += new System.EventHandler(this.txtGuidelinethickness_TextChanged);
        this.txtGuidelinethickness.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTurnguide_KeyPress);
        // lblGuidethickness
        this.lblGuidethickness.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.lblGuidethickness.Location = new System.Drawing.Point(15, 328);
        this.lblGuidethickness.Name = "lblGuidethickness";
        this.lblGuidethickness.Size = new System.Drawing.Size(163, 15);
        this.lblGuidethickness.TabIndex = 77;
        this.lblGuidethickness.Text = "Guide line thickness";
        // chkGuidepath
        this.chkGuidepath.Location = new System.Drawing.Point(189, 162);
        this.chkGuidepath.Name = "chkGuidepath";
        this.chkGuidepath.Size = new System.Drawing.Size(331, 25);
        this.chkGuidepath.TabIndex = 76;
        this.chkGuidepath.Text = "Draw guide path (contour mode only)";
        this.chkGuidepath.CheckedChanged += new System.EventHandler(this.chkGuidepath_CheckedChanged);
        // lblGuidepath
        this.lblGuidepath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.lblGuidepath.Location = new System.Drawing.Point(15, 167);
        this.lblGuidepath.Name = "lblGuidepath";
        this.lblGuidepath.Size = new System.Drawing.Size(163, 15);
        this.lblGuidepath.TabIndex = 75;
        this.lblGuidepath.Text = "Guide path";
        // chkTravelpath
        this.chkTravelpath.Location = new System.Drawing.Point(185, 299);
        this.chkTravelpath.Name = "chkTravelpath";
        this.chkTravelpath.Size = new System.Drawing.Size(331, 25);
        this.chkTravelpath.TabIndex = 74;
        this.chkTravelpath.Text = "Draw travel path";
        this.chkTravelpath.CheckedChanged += new System.EventHandler(this.chkTravelpath_CheckedChanged);
        // lblTravelpath
        this.lblTravelpath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.lblTravelpath.Location = new System.Drawing.Point(15, 304);
        this.lblTravelpath.Name = "lblTravelpath";
        this.lblTravelpath.Size = new System.Drawing.Size(163, 15);
        this.lblTravelpath.TabIndex = 73;
        this.lblTravelpath.Text = "Travel path";
        // lblTurnguideunit
        this.lblTurnguideunit.AutoSize = true;
        this.lblTurnguideunit.Location = new System.Drawing.Point(454, 139);
        this.lblTurnguideunit.Name = "lblTurnguideunit";
        this.lblTurnguideunit.Size = new System.Drawing.Size(15, 13);
        this.lblTurnguideunit.TabIndex = 72;
        this.lblTurnguideunit.Text = "m";
        this.lblTurnguideunit.Click += new System.EventHandler(this.lblTurnguideunit_Click);
        // txtTurnguide
        this.txtTurnguide.Location = new System.Drawing.Point(408, 136);
        this.txtTurnguide.Name = "txtTurnguide";
        this.txtTurnguide.Size = new System.Drawing.Size(40, 20);
        this.txtTurnguide.TabIndex = 71;
        this.txtTurnguide.Text = "50";
        this.txtTurnguide.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.txtTurnguide.TextChanged += new System.EventHandler(this.txtTurnguide_TextChanged);
        this.txtTurnguide.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTurnguide_KeyPress);
        // chkCompletion
        this.chkCompletion.Location = new System.Drawing.Point(463, 108);
        this.chkCompletion.Name = "chkCompletion";
        this.chkCompletion.Size = new System.Drawing.Size(100, 25);
        this.chkCompletion.TabIndex = 67;
        this.chkCompletion.Text = "Completion time";
        this.chkCompletion.CheckedChanged += new System.EventHandler(this.chkCompletion_CheckedChanged);
        // chkCoverageAvg
        this.chkCoverageAvg.Location = new System.Drawing.Point(349, 108);
        this.chkCoverageAvg.Name = "chkCoverageAvg";
        this.chkCoverageAvg.Size = new System.Drawing.Size(119, 25);
        this.chkCoverageAvg.TabIndex = 66;
        this.chkCoverageAvg.Text = "Average";
        this.chkCoverageAvg.CheckedChanged += new System.EventHandler(this.chkCoverageAvg_CheckedChanged);
        // chkAvgSpeed
        this.chkAvgSpeed.Location = new System.Drawing.Point(472, 13);
        this.chkAvgSpeed.Name = "chkAvgSpeed";
        this.chkAvgSpeed.Size = new System.Drawing.Size(145, 25);
        this.chkAvgSpeed.TabIndex = 65;
        this.chkAvgSpeed.Text = "Display average";
        this.chkAvgSpeed.CheckedChanged += new System.EventHandler(this.chkAvgSpeed_CheckedChanged);
        // cmbFont
        this.cmbFont.FormattingEnabled = true;
        this.cmbFont.Items.AddRange(new object[] {
            "+1",
            "+3",
            "+5",
            "+7",
            "+9"});
        this.cmbFont.Location = new System.Drawing.Point(185, 277);
        this.cmbFont.Name = "cmbFont";
        this.cmbFont.Size = new System.Drawing.Size(72, 21);
        this.cmbFont.TabIndex = 60;
        this.cmbFont.SelectedIndexChanged += new System.EventHandler(this.cmbFont_SelectedIndexChanged);
        // label38
        this.label38.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.label38.Location = new System.Drawing.Point(15, 280);
        this.label38.Name = "label38";
        this.label38.Size = new System.Drawing.Size(158, 24);
        this.label38.TabIndex = 59;
        this.label38.Text = "Font size";
        this.label38.Click += new System.EventHandler(this.label38_Click);
        // panel3
        this.panel3.Controls.Add(this.radCT1CT2Man);
        this.panel3.Controls.Add(this.radCT1Man1);
        this.panel3.Controls.Add(this.radCt1Ct2);
        this.panel3.Controls.Add(this.radCt1Ct2Tot);
        this.panel3.Controls.Add(this.radCt1Tot);
        this.panel3.Location = new System.Drawing.Point(185, 206);
        this.panel3.Name = "panel3";
        this.panel3.Size = new System.Drawing.Size(366, 65);
        this.panel3.TabIndex = 55;
        // radCT1CT2Man
        this.radCT1CT2Man.AutoSize = true;
        this.radCT1CT2Man.Location = new System.Drawing.Point(5, 48);
        this.radCT1CT2Man.Name = "radCT1CT2Man";
        this.radCT1CT2Man.Size = new System.Drawing.Size(117, 17);
        this.radCT1CT2Man.TabIndex = 55;
        this.radCT1CT2Man.Text = "Counter1/Manual 1";
        this.radCT1CT2Man.UseVisualStyleBackColor = true;
        this.radCT1CT2Man.CheckedChanged += new System.EventHandler(this.radCT1CT2Man_CheckedChanged);
        // radCT1Man1
        this.radCT1Man1.AutoSize = true;
        this.radCT1Man1.Location = new System.Drawing.Point(196, 26);
        this.radCT1Man1.Name = "radCT1Man1";
        this.radCT1Man1.Size = new System.Drawing.Size(117, 17);
        this.radCT1Man1.TabIndex = 54;
        this.radCT1Man1.Text = "Counter1/Manual 1";
        this.radCT1Man1.UseVisualStyleBackColor = true;
        this.radCT1Man1.CheckedChanged += new System.EventHandler(this.radCT1Man1_CheckedChanged);
        // radCt1Ct2
        this.radCt1Ct2.AutoSize = true;
        this.radCt1Ct2.Location = new System.Drawing.Point(5, 3);
        this.radCt1Ct2.Name = "radCt1Ct2";
        this.radCt1Ct2.Size = new System.Drawing.Size(116, 17);
        this.radCt1Ct2.TabIndex = 53;
        this.radCt1Ct2.Text = "Counter1/Counter2";
        this.radCt1Ct2.UseVisualStyleBackColor = true;
        this.radCt1Ct2.CheckedChanged += new System.EventHandler(this.radCt1Ct2_CheckedChanged);
        // radCt1Ct2Tot
        this.radCt1Ct2Tot.AutoSize = true;
        this.radCt1Ct2Tot.Location = new System.Drawing.Point(5, 26);
        this.radCt1Ct2Tot.Name = "radCt1Ct2Tot";
        this.radCt1Ct2Tot.Size = new System.Drawing.Size(145, 17);
        this.radCt1Ct2Tot.TabIndex = 50;
        this.radCt1Ct2Tot.Text = "Counter1/Counter2/Total";
        this.radCt1Ct2Tot.UseVisualStyleBackColor = true;
        this.radCt1Ct2Tot.CheckedChanged += new System.EventHandler(this.radCt1Ct2Tot_CheckedChanged);
        // radCt1Tot
        this.radCt1Tot.AutoSize = true;
        this.radCt1Tot.Checked = true;
        this.radCt1Tot.Location = new System.Drawing.Point(196, 3);
        this.radCt1Tot.Name = "radCt1Tot";
        this.radCt1Tot.Size = new System.Drawing.Size(97, 17);
        this.radCt1Tot.TabIndex = 49;
        this.radCt1Tot.TabStop = true;
        this.radCt1Tot.Text = "Counter1/Total";
        this.radCt1Tot.UseVisualStyleBackColor = true;
        this.radCt1Tot.CheckedChanged += new System.EventHandler(this.radCt1Tot_CheckedChanged);
        // chkCGuide
        this.chkCGuide.Location = new System.Drawing.Point(189, 134);
        this.chkCGuide.Name = "chkCGuide";
        this.chkCGuide.Size = new System.Drawing.Size(213, 25);
        this.chkCGuide.TabIndex = 54;
        this.chkCGuide.Text = "Auto display turn guide";
        this.chkCGuide.CheckedChanged += new System.EventHandler(this.chkCGuide_CheckedChanged);
        // lblCGuide
        this.lblCGuide.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.lblCGuide.Location = new System.Drawing.Point(15, 139);
        this.lblCGuide.Name = "lblCGuide";
        this.lblCGuide.Size = new System.Drawing.Size(163, 15);
        this.lblCGuide.TabIndex = 53;
        this.lblCGuide.Text = "Contour guide";
        // chkResetCounters
        this.chkResetCounters.Checked = true;
        this.chkResetCounters.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkResetCounters.Location = new System.Drawing.Point(351, 185);
        this.chkResetCounters.Name = "chkResetCounters";
        this.chkResetCounters.Size = new System.Drawing.Size(347, 25);
        this.chkResetCounters.TabIndex = 52;
        this.chkResetCounters.Text = "Reset counters at field start";
        this.chkResetCounters.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
        // chkCoverageT
        this.chkCoverageT.Location = new System.Drawing.Point(189, 108);
        this.chkCoverageT.Name = "chkCoverageT";
        this.chkCoverageT.Size = new System.Drawing.Size(156, 25);
        this.chkCoverageT.TabIndex = 48;
        this.chkCoverageT.Text = "Theoretical coverage/hour";
        this.chkCoverageT.CheckedChanged += new System.EventHandler(this.chkCoverageT_CheckedChanged);
        // label29
        this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.label29.Location = new System.Drawing.Point(15, 113);
        this.label29.Name = "label29";
        this.label29.Size = new System.Drawing.Size(163, 24);
        this.label29.TabIndex = 47;
        this.label29.Text = "Coverage area/h";
        // label20
        this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.label20.Location = new System.Drawing.Point(15, 190);
        this.label20.Name = "label20";
        this.label20.Size = new System.Drawing.Size(162, 15);
        this.label20.TabIndex = 38;
        this.label20.Text = "Calc. acres";
        // label25
        this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.label25.Location = new System.Drawing.Point(15, 41);
        this.label25.Name = "label25";
        this.label25.Size = new System.Drawing.Size(167, 16);
        this.label25.TabIndex = 45;
        this.label25.Text = "Display squares in";
        this.label25.Click += new System.EventHandler(this.label25_Click);
        // label14
        this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.label14.Location = new System.Drawing.Point(15, 69);
        this.label14.Name = "label14";
        this.label14.Size = new System.Drawing.Size(167, 16);
        this.label14.TabIndex = 27;
        this.label14.Text = "Navigation bar:";
        this.label14.Click += new System.EventHandler(this.label14_Click);
        // chkAcres
        this.chkAcres.Location = new System.Drawing.Point(189, 185);
        this.chkAcres.Name = "chkAcres";
        this.chkAcres.Size = new System.Drawing.Size(156, 25);
        this.chkAcres.TabIndex = 39;
        this.chkAcres.Text = "Display acres ";
        this.chkAcres.CheckedChanged += new System.EventHandler(this.chkAcres_CheckedChanged);
        // panel4
        this.panel4.Controls.Add(this.radSqYard);
        this.panel4.Controls.Add(this.radSqmeter);
        this.panel4.Location = new System.Drawing.Point(185, 39);
        this.panel4.Name = "panel4";
        this.panel4.Size = new System.Drawing.Size(316, 20);
        this.panel4.TabIndex = 42;
        // radSqYard
        this.radSqYard.AutoSize = true;
        this.radSqYard.Location = new System.Drawing.Point(74, 1);
        this.radSqYard.Name = "radSqYard";
        this.radSqYard.Size = new System.Drawing.Size(52, 17);
        this.radSqYard.TabIndex = 1;
        this.radSqYard.Text = "yd/sq";
        this.radSqYard.UseVisualStyleBackColor = true;
        this.radSqYard.CheckedChanged += new System.EventHandler(this.radSqYard_CheckedChanged);
        // radSqmeter
        this.radSqmeter.AutoSize = true;
        this.radSqmeter.Checked = true;
        this.radSqmeter.Location = new System.Drawing.Point(4, 0);
        this.radSqmeter.Name = "radSqmeter";
        this.radSqmeter.Size = new System.Drawing.Size(49, 17);
        this.radSqmeter.TabIndex = 0;
        this.radSqmeter.TabStop = true;
        this.radSqmeter.Text = "m/sq";
        this.radSqmeter.UseVisualStyleBackColor = true;
        this.radSqmeter.CheckedChanged += new System.EventHandler(this.radSqmeter_CheckedChanged);
        // panel1
        this.panel1.Controls.Add(this.chkReverseNav);
        this.panel1.Controls.Add(this.chkHeadingBar);
        this.panel1.Controls.Add(this.radNavDisabled);
        this.panel1.Controls.Add(this.rdNavBottom);
        this.panel1.Controls.Add(this.rdnavTop);
        this.panel1.Location = new System.Drawing.Point(185, 62);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(366, 48);
        this.panel1.TabIndex = 28;
        // chkReverseNav
        this.chkReverseNav.Location = new System.Drawing.Point(185, 23);
        this.chkReverseNav.Name = "chkReverseNav";
        this.chkReverseNav.Size = new System.Drawing.Size(181, 25);
        this.chkReverseNav.TabIndex = 56;
        this.chkReverseNav.Text = "Reverse Navigation bar";
        this.chkReverseNav.CheckedChanged += new System.EventHandler(this.chkReverseNav_CheckedChanged);
        // chkHeadingBar
        this.chkHeadingBar.Location = new System.Drawing.Point(4, 23);
        this.chkHeadingBar.Name = "chkHeadingBar";
        this.chkHeadingBar.Size = new System.Drawing.Size(181, 25);
        this.chkHeadingBar.TabIndex = 55;
        this.chkHeadingBar.Text = "Show Bearing/Heading bar";
        this.chkHeadingBar.Visible = false;
        this.chkHeadingBar.CheckedChanged += new System.EventHandler(this.chkHeadingBar_CheckedChanged);
        // radNavDisabled
        this.radNavDisabled.Location = new System.Drawing.Point(281, 3);
        this.radNavDisabled.Name = "radNavDisabled";
        this.radNavDisabled.Size = new System.Drawing.Size(151, 20);
        this.radNavDisabled.TabIndex = 2;
        this.radNavDisabled.Text = "Disabled";
        this.radNavDisabled.CheckedChanged += new System.EventHandler(this.radNavDisabled_CheckedChanged);
        // rdNavBottom
        this.rdNavBottom.Location = new System.Drawing.Point(133, 3);
        this.rdNavBottom.Name = "rdNavBottom";
        this.rdNavBottom.Size = new System.Drawing.Size(142, 20);
        this.rdNavBottom.TabIndex = 1;
        this.rdNavBottom.Text = "Bottom aligned";
        this.rdNavBottom.CheckedChanged += new System.EventHandler(this.rdNavBottom_CheckedChanged);
        // rdnavTop
        this.rdnavTop.Checked = true;
        this.rdnavTop.Location = new System.Drawing.Point(4, 3);
        this.rdnavTop.Name = "rdnavTop";
        this.rdnavTop.Size = new System.Drawing.Size(123, 20);
        this.rdnavTop.TabIndex = 0;
        this.rdnavTop.TabStop = true;
        this.rdnavTop.Text = "Top aligned";
        this.rdnavTop.CheckedChanged += new System.EventHandler(this.rdnavTop_CheckedChanged);
        // tabSpecial
        this.tabSpecial.BackColor = System.Drawing.Color.Transparent;
        this.tabSpecial.Controls.Add(this.grpRangeFinder);
        this.tabSpecial.Controls.Add(this.chkNoteON);
        this.tabSpecial.Controls.Add(this.lblONNote);
        this.tabSpecial.Controls.Add(this.cmbVehiclePos);
        this.tabSpecial.Controls.Add(this.label76);
        this.tabSpecial.Controls.Add(this.lblunit2);
        this.tabSpecial.Controls.Add(this.txtNudge);
        this.tabSpecial.Controls.Add(this.lblNudge);
        this.tabSpecial.Controls.Add(this.grpNetwork);
        this.tabSpecial.Controls.Add(this.label19);
        this.tabSpecial.Controls.Add(this.txtSystemlag);
        this.tabSpecial.Controls.Add(this.lblSystemlag);
        this.tabSpecial.Controls.Add(this.chkBackup);
        this.tabSpecial.Controls.Add(this.label49);
        this.tabSpecial.Controls.Add(this.txtArrowPixel);
        this.tabSpecial.Controls.Add(this.label44);
        this.tabSpecial.Controls.Add(this.label43);
        this.tabSpecial.Controls.Add(this.txtlookahead);
        this.tabSpecial.Controls.Add(this.label42);
        this.tabSpecial.Controls.Add(this.lblunit);
        this.tabSpecial.Controls.Add(this.txtnavbarsteps);
        this.tabSpecial.Controls.Add(this.lblNav);
        this.tabSpecial.Controls.Add(this.chkEquipdropdown);
        this.tabSpecial.Controls.Add(this.label36);
        this.tabSpecial.Controls.Add(this.chkSwitchequipment);
        this.tabSpecial.Controls.Add(this.label21);
        this.tabSpecial.Location = new System.Drawing.Point(4, 22);
        this.tabSpecial.Name = "tabSpecial";
        this.tabSpecial.Padding = new System.Windows.Forms.Padding(3);
        this.tabSpecial.Size = new System.Drawing.Size(852, 393);
        this.tabSpecial.TabIndex = 7;
        this.tabSpecial.Text = "Advanced";
        this.tabSpecial.UseVisualStyleBackColor = true;
        // grpRangeFinder
        this.grpRangeFinder.Controls.Add(this.btnRFCalibrate);
        this.grpRangeFinder.Controls.Add(this.lblUnitRF2);
        this.grpRangeFinder.Controls.Add(this.textBox1);
        this.grpRangeFinder.Controls.Add(this.label83);
        this.grpRangeFinder.Controls.Add(this.lblUnitRF);
        this.grpRangeFinder.Controls.Add(this.txtTarget);
        this.grpRangeFinder.Controls.Add(this.label82);
        this.grpRangeFinder.Controls.Add(this.chkRFEnabled);
        this.grpRangeFinder.Controls.Add(this.cmbRangeFinder);
        this.grpRangeFinder.Controls.Add(this.label81);
        this.grpRangeFinder.Location = new System.Drawing.Point(425, 140);
        this.grpRangeFinder.Name = "grpRangeFinder";
        this.grpRangeFinder.Size = new System.Drawing.Size(357, 97);
        this.grpRangeFinder.TabIndex = 28;
        this.grpRangeFinder.TabStop = false;
        this.grpRangeFinder.Text = "Range Finder";
        // btnRFCalibrate
        this.btnRFCalibrate.Location = new System.Drawing.Point(208, 51);
        this.btnRFCalibrate.Name = "btnRFCalibrate";
        this.btnRFCalibrate.Size = new System.Drawing.Size(82, 29);
        this.btnRFCalibrate.TabIndex = 36;
        this.btnRFCalibrate.Text = "Calibrate";
        this.btnRFCalibrate.UseVisualStyleBackColor = true;
        // lblUnitRF2
        this.lblUnitRF2.AutoSize = true;
        this.lblUnitRF2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.lblUnitRF2.Location = new System.Drawing.Point(157, 73);
        this.lblUnitRF2.Name = "lblUnitRF2";
        this.lblUnitRF2.Size = new System.Drawing.Size(15, 13);
        this.lblUnitRF2.TabIndex = 35;
        this.lblUnitRF2.Text = "m";
        // textBox1
        this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.textBox1.Location = new System.Drawing.Point(105, 68);
        this.textBox1.Name = "textBox1";
        this.textBox1.Size = new System.Drawing.Size(46, 21);
        this.textBox1.TabIndex = 34;
        this.textBox1.Text = "0";
        this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // label83
        this.label83.AutoSize = true;
        this.label83.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.label83.Location = new System.Drawing.Point(10, 68);
        this.label83.Name = "label83";
        this.label83.Size = new System.Drawing.Size(39, 13);
        this.label83.TabIndex = 33;
        this.label83.Text = "Steps";
        // lblUnitRF
        this.lblUnitRF.AutoSize = true;
        this.lblUnitRF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.lblUnitRF.Location = new System.Drawing.Point(157, 50);
        this.lblUnitRF.Name = "lblUnitRF";
        this.lblUnitRF.Size = new System.Drawing.Size(15, 13);
        this.lblUnitRF.TabIndex = 32;
        this.lblUnitRF.Text = "m";
        // txtTarget
        this.txtTarget.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.txtTarget.Location = new System.Drawing.Point(105, 45);
        this.txtTarget.Name = "txtTarget";
        this.txtTarget.Size = new System.Drawing.Size(46, 21);
        this.txtTarget.TabIndex = 31;
        this.txtTarget.Text = "0";
        this.txtTarget.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // label82
        this.label82.AutoSize = true;
        this.label82.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.label82.Location = new System.Drawing.Point(10, 48);
        this.label82.Name = "label82";
        this.label82.Size = new System.Drawing.Size(89, 13);
        this.label82.TabIndex = 30;
        this.label82.Text = "Target Height:";
        // chkRFEnabled
        this.chkRFEnabled.AutoSize = true;
        this.chkRFEnabled.Location = new System.Drawing.Point(190, 19);
        this.chkRFEnabled.Name = "chkRFEnabled";
        this.chkRFEnabled.Size = new System.Drawing.Size(65, 17);
        this.chkRFEnabled.TabIndex = 29;
        this.chkRFEnabled.Text = "Enabled";
        this.chkRFEnabled.UseVisualStyleBackColor = true;
        this.chkRFEnabled.CheckedChanged += new System.EventHandler(this.chkRFEnabled_CheckedChanged);
        // cmbRangeFinder
        this.cmbRangeFinder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbRangeFinder.Location = new System.Drawing.Point(95, 17);
        this.cmbRangeFinder.Name = "cmbRangeFinder";
        this.cmbRangeFinder.Size = new System.Drawing.Size(65, 21);
        this.cmbRangeFinder.TabIndex = 6;
        this.cmbRangeFinder.SelectedIndexChanged += new System.EventHandler(this.cmbRangeFinder_SelectedIndexChanged);
        // label81
        this.label81.Location = new System.Drawing.Point(10, 21);
        this.label81.Name = "label81";
        this.label81.Size = new System.Drawing.Size(79, 16);
        this.label81.TabIndex = 5;
        this.label81.Text = "Com port";
        // chkNoteON
        this.chkNoteON.AutoSize = true;
        this.chkNoteON.Location = new System.Drawing.Point(201, 184);
        this.chkNoteON.Name = "chkNoteON";
        this.chkNoteON.Size = new System.Drawing.Size(160, 17);
        this.chkNoteON.TabIndex = 27;
        this.chkNoteON.Text = "Create note at ON + counter";
        this.chkNoteON.UseVisualStyleBackColor = true;
        this.chkNoteON.CheckedChanged += new System.EventHandler(this.chkNoteON_CheckedChanged);
        // lblONNote
        this.lblONNote.AutoSize = true;
        this.lblONNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.lblONNote.Location = new System.Drawing.Point(15, 185);
        this.lblONNote.Name = "lblONNote";
        this.lblONNote.Size = new System.Drawing.Size(75, 13);
        this.lblONNote.TabIndex = 26;
        this.lblONNote.Text = "Create Note";
        // cmbVehiclePos
        this.cmbVehiclePos.FormattingEnabled = true;
        this.cmbVehiclePos.Items.AddRange(new object[] {
            "Bottom",
            "Near Bottom",
            "Center"});
        this.cmbVehiclePos.Location = new System.Drawing.Point(201, 134);
        this.cmbVehiclePos.Name = "cmbVehiclePos";
        this.cmbVehiclePos.Size = new System.Drawing.Size(121, 21);
        this.cmbVehiclePos.TabIndex = 25;
        this.cmbVehiclePos.SelectedIndexChanged += new System.EventHandler(this.cmbVehiclePos_SelectedIndexChanged);
        // label76
        this.label76.AutoSize = true;
        this.label76.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.label76.Location = new System.Drawing.Point(15, 137);
        this.label76.Name = "label76";
        this.label76.Size = new System.Drawing.Size(77, 13);
        this.label76.TabIndex = 24;
        this.label76.Text = "Vehicle pos.";
        // lblunit2
        this.lblunit2.AutoSize = true;
        this.lblunit2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.lblunit2.Location = new System.Drawing.Point(255, 208);
        this.lblunit2.Name = "lblunit2";
        this.lblunit2.Size = new System.Drawing.Size(21, 13);
        this.lblunit2.TabIndex = 23;
        this.lblunit2.Text = "cm";
        // txtNudge
        this.txtNudge.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.txtNudge.Location = new System.Drawing.Point(202, 205);
        this.txtNudge.Name = "txtNudge";
        this.txtNudge.Size = new System.Drawing.Size(46, 21);
        this.txtNudge.TabIndex = 22;
        this.txtNudge.Text = "0";
        this.txtNudge.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.txtNudge.TextChanged += new System.EventHandler(this.txtNudge_TextChanged);
        this.txtNudge.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEquipsize_KeyPress);
        // lblNudge
        this.lblNudge.AutoSize = true;
        this.lblNudge.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.lblNudge.Location = new System.Drawing.Point(15, 208);
        this.lblNudge.Name = "lblNudge";
        this.lblNudge.Size = new System.Drawing.Size(44, 13);
        this.lblNudge.TabIndex = 21;
        this.lblNudge.Text = "Nudge";
        // grpNetwork
        this.grpNetwork.Controls.Add(this.btnBrowse);
        this.grpNetwork.Controls.Add(this.chkAlwaysNetCheck);
        this.grpNetwork.Controls.Add(this.label69);
        this.grpNetwork.Controls.Add(this.txtGoogleUpdate);
        this.grpNetwork.Controls.Add(this.label68);
        this.grpNetwork.Controls.Add(this.txtNetworkfolder);
        this.grpNetwork.Controls.Add(this.label66);
        this.grpNetwork.Controls.Add(this.chkCreateNetfiles);
        this.grpNetwork.Controls.Add(this.label62);
        this.grpNetwork.Controls.Add(this.txtNetInterval);
        this.grpNetwork.Controls.Add(this.label60);
        this.grpNetwork.Controls.Add(this.lblNetworkID);
        this.grpNetwork.Controls.Add(this.txtNetworkID);
        this.grpNetwork.Location = new System.Drawing.Point(18, 230);
        this.grpNetwork.Name = "grpNetwork";
        this.grpNetwork.Size = new System.Drawing.Size(553, 119);
        this.grpNetwork.TabIndex = 20;
        this.grpNetwork.TabStop = false;
        this.grpNetwork.Text = "Network";
        this.grpNetwork.Visible = false;
        // btnBrowse
        this.btnBrowse.Location = new System.Drawing.Point(445, 33);
        this.btnBrowse.Name = "btnBrowse";
        this.btnBrowse.Size = new System.Drawing.Size(88, 31);
        this.btnBrowse.TabIndex = 32;
        this.btnBrowse.Text = "Browse";
        this.btnBrowse.UseVisualStyleBackColor = true;
        this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
        // chkAlwaysNetCheck
        this.chkAlwaysNetCheck.AutoSize = true;
        this.chkAlwaysNetCheck.Location = new System.Drawing.Point(293, 95);
        this.chkAlwaysNetCheck.Name = "chkAlwaysNetCheck";
        this.chkAlwaysNetCheck.Size = new System.Drawing.Size(169, 17);
        this.chkAlwaysNetCheck.TabIndex = 31;
        this.chkAlwaysNetCheck.Text = "Always check for network files";
        this.chkAlwaysNetCheck.UseVisualStyleBackColor = true;
        this.chkAlwaysNetCheck.CheckedChanged += new System.EventHandler(this.chkAlwaysNetCheck_CheckedChanged);
        // label69
        this.label69.AutoSize = true;
        this.label69.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.label69.Location = new System.Drawing.Point(236, 95);
        this.label69.Name = "label69";
        this.label69.Size = new System.Drawing.Size(12, 13);
        this.label69.TabIndex = 30;
        this.label69.Text = "s";
        this.label69.Visible = false;
        // txtGoogleUpdate
        this.txtGoogleUpdate.Location = new System.Drawing.Point(183, 92);
    }
}
}
