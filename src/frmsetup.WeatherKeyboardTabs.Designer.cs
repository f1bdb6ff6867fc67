#pragma warning disable 1591

namespace ZALRERIX.GPS
{
    public partial class frmsetup : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmsetup));
            // 
            // txtGoogleUpdate
            // 
            this.txtGoogleUpdate.Name = "txtGoogleUpdate";
            this.txtGoogleUpdate.Size = new System.Drawing.Size(46, 20);
            this.txtGoogleUpdate.TabIndex = 29;
            this.txtGoogleUpdate.Text = "30";
            this.txtGoogleUpdate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtGoogleUpdate.Visible = false;
            this.txtGoogleUpdate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEquipsize_KeyPress);
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label68.Location = new System.Drawing.Point(6, 96);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(140, 13);
            this.label68.TabIndex = 28;
            this.label68.Text = "Google KML file update";
            this.label68.Visible = false;
            // 
            // txtNetworkfolder
            // 
            this.txtNetworkfolder.Location = new System.Drawing.Point(183, 39);
            this.txtNetworkfolder.Name = "txtNetworkfolder";
            this.txtNetworkfolder.Size = new System.Drawing.Size(256, 20);
            this.txtNetworkfolder.TabIndex = 27;
            this.txtNetworkfolder.Text = "c:\\shared";
            this.txtNetworkfolder.TextChanged += new System.EventHandler(this.txtNetworkfolder_TextChanged);
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label66.Location = new System.Drawing.Point(6, 42);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(107, 13);
            this.label66.TabIndex = 26;
            this.label66.Text = "Network directory";
            // 
            // chkCreateNetfiles
            // 
            this.chkCreateNetfiles.AutoSize = true;
            this.chkCreateNetfiles.Location = new System.Drawing.Point(293, 67);
            this.chkCreateNetfiles.Name = "chkCreateNetfiles";
            this.chkCreateNetfiles.Size = new System.Drawing.Size(119, 17);
            this.chkCreateNetfiles.TabIndex = 25;
            this.chkCreateNetfiles.Text = "Create network files";
            this.chkCreateNetfiles.UseVisualStyleBackColor = true;
            this.chkCreateNetfiles.CheckedChanged += new System.EventHandler(this.chkCreateNetfiles_CheckedChanged);
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label62.Location = new System.Drawing.Point(236, 68);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(12, 13);
            this.label62.TabIndex = 24;
            this.label62.Text = "s";
            // 
            // txtNetInterval
            // 
            this.txtNetInterval.Location = new System.Drawing.Point(183, 65);
            this.txtNetInterval.Name = "txtNetInterval";
            this.txtNetInterval.Size = new System.Drawing.Size(46, 20);
            this.txtNetInterval.TabIndex = 23;
            this.txtNetInterval.Text = "30";
            this.txtNetInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNetInterval.TextChanged += new System.EventHandler(this.txtNetInterval_TextChanged);
            this.txtNetInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEquipsize_KeyPress);
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label60.Location = new System.Drawing.Point(6, 68);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(129, 13);
            this.label60.TabIndex = 22;
            this.label60.Text = "Network read interval";
            // 
            // lblNetworkID
            // 
            this.lblNetworkID.AutoSize = true;
            this.lblNetworkID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNetworkID.Location = new System.Drawing.Point(6, 16);
            this.lblNetworkID.Name = "lblNetworkID";
            this.lblNetworkID.Size = new System.Drawing.Size(71, 13);
            this.lblNetworkID.TabIndex = 21;
            this.lblNetworkID.Text = "Network ID";
            // 
            // txtNetworkID
            // 
            this.txtNetworkID.Location = new System.Drawing.Point(184, 13);
            this.txtNetworkID.Name = "txtNetworkID";
            this.txtNetworkID.ReadOnly = true;
            this.txtNetworkID.Size = new System.Drawing.Size(120, 20);
            this.txtNetworkID.TabIndex = 21;
            this.txtNetworkID.Text = "PC1";
            this.txtNetworkID.TextChanged += new System.EventHandler(this.txtNetworkID_TextChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(255, 160);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(12, 13);
            this.label19.TabIndex = 19;
            this.label19.Text = "s";
            // 
            // txtSystemlag
            // 
            this.txtSystemlag.Location = new System.Drawing.Point(202, 157);
            this.txtSystemlag.Name = "txtSystemlag";
            this.txtSystemlag.Size = new System.Drawing.Size(46, 20);
            this.txtSystemlag.TabIndex = 18;
            this.txtSystemlag.Text = "0";
            this.txtSystemlag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSystemlag.TextChanged += new System.EventHandler(this.txtSystemlag_TextChanged);
            this.txtSystemlag.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEquipsize_KeyPress);
            // 
            // lblSystemlag
            // 
            this.lblSystemlag.AutoSize = true;
            this.lblSystemlag.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSystemlag.Location = new System.Drawing.Point(15, 160);
            this.lblSystemlag.Name = "lblSystemlag";
            this.lblSystemlag.Size = new System.Drawing.Size(68, 13);
            this.lblSystemlag.TabIndex = 17;
            this.lblSystemlag.Text = "System lag";
            // 
            // chkBackup
            // 
            this.chkBackup.AutoSize = true;
            this.chkBackup.Location = new System.Drawing.Point(202, 111);
            this.chkBackup.Name = "chkBackup";
            this.chkBackup.Size = new System.Drawing.Size(187, 17);
            this.chkBackup.TabIndex = 16;
            this.chkBackup.Text = "Prompt for backup at program end";
            this.chkBackup.UseVisualStyleBackColor = true;
            this.chkBackup.CheckedChanged += new System.EventHandler(this.chkBackup_CheckedChanged);
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label49.Location = new System.Drawing.Point(15, 112);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(50, 13);
            this.label49.TabIndex = 15;
            this.label49.Text = "Backup";
            // 
            // txtArrowPixel
            // 
            this.txtArrowPixel.Location = new System.Drawing.Point(202, 83);
            this.txtArrowPixel.Name = "txtArrowPixel";
            this.txtArrowPixel.Size = new System.Drawing.Size(46, 20);
            this.txtArrowPixel.TabIndex = 12;
            this.txtArrowPixel.Text = "50";
            this.txtArrowPixel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtArrowPixel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEquipsize_KeyPress);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.Location = new System.Drawing.Point(15, 86);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(95, 13);
            this.label44.TabIndex = 10;
            this.label44.Text = "Arrow pixel size";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.Location = new System.Drawing.Point(255, 60);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(12, 13);
            this.label43.TabIndex = 9;
            this.label43.Text = "s";
            // 
            // txtlookahead
            // 
            this.txtlookahead.Location = new System.Drawing.Point(202, 57);
            this.txtlookahead.Name = "txtlookahead";
            this.txtlookahead.Size = new System.Drawing.Size(46, 20);
            this.txtlookahead.TabIndex = 8;
            this.txtlookahead.Text = "2.0";
            this.txtlookahead.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtlookahead.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEquipsize_KeyPress);
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label42.Location = new System.Drawing.Point(15, 60);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(124, 13);
            this.label42.TabIndex = 7;
            this.label42.Text = "Forward looking time";
            // 
            // lblunit
            // 
            this.lblunit.AutoSize = true;
            this.lblunit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblunit.Location = new System.Drawing.Point(254, 34);
            this.lblunit.Name = "lblunit";
            this.lblunit.Size = new System.Drawing.Size(21, 13);
            this.lblunit.TabIndex = 6;
            this.lblunit.Text = "cm";
            // 
            // txtnavbarsteps
            // 
            this.txtnavbarsteps.Location = new System.Drawing.Point(202, 31);
            this.txtnavbarsteps.Name = "txtnavbarsteps";
            this.txtnavbarsteps.Size = new System.Drawing.Size(46, 20);
            this.txtnavbarsteps.TabIndex = 5;
            this.txtnavbarsteps.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtnavbarsteps.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEquipsize_KeyPress);
            // 
            // lblNav
            // 
            this.lblNav.AutoSize = true;
            this.lblNav.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNav.Location = new System.Drawing.Point(15, 34);
            this.lblNav.Name = "lblNav";
            this.lblNav.Size = new System.Drawing.Size(140, 13);
            this.lblNav.TabIndex = 4;
            this.lblNav.Text = "Navigation bar stepsize";
            // 
            // chkEquipdropdown
            // 
            this.chkEquipdropdown.AutoSize = true;
            this.chkEquipdropdown.Location = new System.Drawing.Point(202, 11);
            this.chkEquipdropdown.Name = "chkEquipdropdown";
            this.chkEquipdropdown.Size = new System.Drawing.Size(193, 17);
            this.chkEquipdropdown.TabIndex = 3;
            this.chkEquipdropdown.Text = "Keep equipment selection available";
            this.chkEquipdropdown.UseVisualStyleBackColor = true;
            this.chkEquipdropdown.CheckedChanged += new System.EventHandler(this.chkEquipdropdown_CheckedChanged);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label36.Location = new System.Drawing.Point(15, 12);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(129, 13);
            this.label36.TabIndex = 2;
            this.label36.Text = "Equipment drop-down";
            // 
            // chkSwitchequipment
            // 
            this.chkSwitchequipment.AutoSize = true;
            this.chkSwitchequipment.Location = new System.Drawing.Point(520, 123);
            this.chkSwitchequipment.Name = "chkSwitchequipment";
            this.chkSwitchequipment.Size = new System.Drawing.Size(262, 17);
            this.chkSwitchequipment.TabIndex = 1;
            this.chkSwitchequipment.Text = "Check USB-interface to switch equipment 1 and 2";
            this.chkSwitchequipment.UseVisualStyleBackColor = true;
            this.chkSwitchequipment.Visible = false;
            this.chkSwitchequipment.CheckedChanged += new System.EventHandler(this.chkSwitchequipment_CheckedChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(517, 93);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(108, 13);
            this.label21.TabIndex = 0;
            this.label21.Text = "Switch Equipment";
            this.label21.Visible = false;
            // 
            // tabWeather
            // 
            this.tabWeather.Controls.Add(this.linkLabel1);
            this.tabWeather.Controls.Add(this.chkLogWeatherdata);
            this.tabWeather.Controls.Add(this.chkDisplayTemperature);
            this.tabWeather.Controls.Add(this.chkDisplayWind);
            this.tabWeather.Controls.Add(this.grpWeatherrecording);
            this.tabWeather.Controls.Add(this.grpWeather);
            this.tabWeather.Location = new System.Drawing.Point(4, 22);
            this.tabWeather.Name = "tabWeather";
            this.tabWeather.Size = new System.Drawing.Size(852, 393);
            this.tabWeather.TabIndex = 9;
            this.tabWeather.Text = "Weather";
            this.tabWeather.UseVisualStyleBackColor = true;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(461, 307);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(107, 13);
            this.linkLabel1.TabIndex = 76;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "www.weatherfarm.ca";
            this.linkLabel1.Visible = false;
            // 
            // chkLogWeatherdata
            // 
            this.chkLogWeatherdata.AutoSize = true;
            this.chkLogWeatherdata.Location = new System.Drawing.Point(18, 262);
            this.chkLogWeatherdata.Name = "chkLogWeatherdata";
            this.chkLogWeatherdata.Size = new System.Drawing.Size(68, 17);
            this.chkLogWeatherdata.TabIndex = 74;
            this.chkLogWeatherdata.Text = "Log data";
            this.chkLogWeatherdata.UseVisualStyleBackColor = true;
            this.chkLogWeatherdata.CheckedChanged += new System.EventHandler(this.chkLogWeatherdata_CheckedChanged);
            // 
            // chkDisplayTemperature
            // 
            this.chkDisplayTemperature.Location = new System.Drawing.Point(166, 231);
            this.chkDisplayTemperature.Name = "chkDisplayTemperature";
            this.chkDisplayTemperature.Size = new System.Drawing.Size(150, 25);
            this.chkDisplayTemperature.TabIndex = 73;
            this.chkDisplayTemperature.Text = "Display temperature";
            this.chkDisplayTemperature.CheckedChanged += new System.EventHandler(this.chkDisplayTemperature_CheckedChanged);
            // 
            // chkDisplayWind
            // 
            this.chkDisplayWind.Location = new System.Drawing.Point(18, 231);
            this.chkDisplayWind.Name = "chkDisplayWind";
            this.chkDisplayWind.Size = new System.Drawing.Size(150, 25);
            this.chkDisplayWind.TabIndex = 72;
            this.chkDisplayWind.Text = "Display wind";
            this.chkDisplayWind.CheckedChanged += new System.EventHandler(this.chkDisplayWind_CheckedChanged);
            // 
            // grpWeatherrecording
            // 
            this.grpWeatherrecording.Controls.Add(this.radRecManual);
            this.grpWeatherrecording.Controls.Add(this.radRecAuto);
            this.grpWeatherrecording.Controls.Add(this.lblWeatherInterval);
            this.grpWeatherrecording.Controls.Add(this.label48);
            this.grpWeatherrecording.Controls.Add(this.numWeatherrecordInterval);
            this.grpWeatherrecording.Location = new System.Drawing.Point(6, 163);
            this.grpWeatherrecording.Name = "grpWeatherrecording";
            this.grpWeatherrecording.Size = new System.Drawing.Size(564, 58);
            this.grpWeatherrecording.TabIndex = 16;
            this.grpWeatherrecording.TabStop = false;
            this.grpWeatherrecording.Text = "Recording";
            // 
            // radRecManual
            // 
            this.radRecManual.AutoSize = true;
            this.radRecManual.Location = new System.Drawing.Point(163, 24);
            this.radRecManual.Name = "radRecManual";
            this.radRecManual.Size = new System.Drawing.Size(59, 17);
            this.radRecManual.TabIndex = 28;
            this.radRecManual.Text = "manual";
            this.radRecManual.UseVisualStyleBackColor = true;
            this.radRecManual.CheckedChanged += new System.EventHandler(this.radRecManual_CheckedChanged);
            // 
            // radRecAuto
            // 
            this.radRecAuto.AutoSize = true;
            this.radRecAuto.Checked = true;
            this.radRecAuto.Location = new System.Drawing.Point(26, 24);
            this.radRecAuto.Name = "radRecAuto";
            this.radRecAuto.Size = new System.Drawing.Size(71, 17);
            this.radRecAuto.TabIndex = 27;
            this.radRecAuto.TabStop = true;
            this.radRecAuto.Text = "automatic";
            this.radRecAuto.UseVisualStyleBackColor = true;
            this.radRecAuto.CheckedChanged += new System.EventHandler(this.radRecAuto_CheckedChanged);
            // 
            // lblWeatherInterval
            // 
            this.lblWeatherInterval.AutoSize = true;
            this.lblWeatherInterval.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWeatherInterval.Location = new System.Drawing.Point(309, 26);
            this.lblWeatherInterval.Name = "lblWeatherInterval";
            this.lblWeatherInterval.Size = new System.Drawing.Size(94, 13);
            this.lblWeatherInterval.TabIndex = 14;
            this.lblWeatherInterval.Text = "Record interval";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label48.Location = new System.Drawing.Point(468, 26);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(23, 13);
            this.label48.TabIndex = 16;
            this.label48.Text = "min";
            // 
            // numWeatherrecordInterval
            // 
            this.numWeatherrecordInterval.Location = new System.Drawing.Point(418, 24);
            this.numWeatherrecordInterval.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numWeatherrecordInterval.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numWeatherrecordInterval.Name = "numWeatherrecordInterval";
            this.numWeatherrecordInterval.Size = new System.Drawing.Size(44, 20);
            this.numWeatherrecordInterval.TabIndex = 26;
            this.numWeatherrecordInterval.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numWeatherrecordInterval.ValueChanged += new System.EventHandler(this.numWeatherrecordInterval_ValueChanged);
            // 
            // grpWeather
            // 
            this.grpWeather.Controls.Add(this.lblWBTAddress);
            this.grpWeather.Controls.Add(this.btnWBluetooth);
            this.grpWeather.Controls.Add(this.chkReadWeatherAuto);
            this.grpWeather.Controls.Add(this.label53);
            this.grpWeather.Controls.Add(this.numWeatherInterval);
            this.grpWeather.Controls.Add(this.label52);
            this.grpWeather.Controls.Add(this.cmbWeatherMount);
            this.grpWeather.Controls.Add(this.lblWeathermount);
            this.grpWeather.Controls.Add(this.label45);
            this.grpWeather.Controls.Add(this.radWimperial);
            this.grpWeather.Controls.Add(this.radWmetric);
            this.grpWeather.Controls.Add(this.lblWeathermodel);
            this.grpWeather.Controls.Add(this.cmbWeatherstation);
            this.grpWeather.Controls.Add(this.chkWeather);
            this.grpWeather.Controls.Add(this.cmbCOMWeather);
            this.grpWeather.Controls.Add(this.lblSerial);
            this.grpWeather.Location = new System.Drawing.Point(6, 12);
            this.grpWeather.Name = "grpWeather";
            this.grpWeather.Size = new System.Drawing.Size(564, 145);
            this.grpWeather.TabIndex = 15;
            this.grpWeather.TabStop = false;
            this.grpWeather.Text = "Weatherstation";
            // 
            // lblWBTAddress
            // 
            this.lblWBTAddress.AutoSize = true;
            this.lblWBTAddress.Location = new System.Drawing.Point(406, 71);
            this.lblWBTAddress.Name = "lblWBTAddress";
            this.lblWBTAddress.Size = new System.Drawing.Size(52, 13);
            this.lblWBTAddress.TabIndex = 76;
            this.lblWBTAddress.Text = "Bluetooth";
            // 
            // btnWBluetooth
            // 
            this.btnWBluetooth.Location = new System.Drawing.Point(407, 88);
            this.btnWBluetooth.Name = "btnWBluetooth";
            this.btnWBluetooth.Size = new System.Drawing.Size(74, 28);
            this.btnWBluetooth.TabIndex = 75;
            this.btnWBluetooth.Text = "Bluetooth";
            this.btnWBluetooth.UseVisualStyleBackColor = true;
            this.btnWBluetooth.Click += new System.EventHandler(this.btnWBluetooth_Click);
            // 
            // chkReadWeatherAuto
            // 
            this.chkReadWeatherAuto.Location = new System.Drawing.Point(303, 66);
            this.chkReadWeatherAuto.Name = "chkReadWeatherAuto";
            this.chkReadWeatherAuto.Size = new System.Drawing.Size(150, 25);
            this.chkReadWeatherAuto.TabIndex = 74;
            this.chkReadWeatherAuto.Text = "automatic";
            this.chkReadWeatherAuto.CheckedChanged += new System.EventHandler(this.chkReadWeatherAuto_CheckedChanged);
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label53.Location = new System.Drawing.Point(228, 71);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(24, 13);
            this.label53.TabIndex = 27;
            this.label53.Text = "sec";
            // 
            // numWeatherInterval
            // 
            this.numWeatherInterval.Location = new System.Drawing.Point(160, 69);
            this.numWeatherInterval.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numWeatherInterval.Name = "numWeatherInterval";
            this.numWeatherInterval.Size = new System.Drawing.Size(62, 20);
            this.numWeatherInterval.TabIndex = 15;
            this.numWeatherInterval.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numWeatherInterval.ValueChanged += new System.EventHandler(this.numWeatherInterval_ValueChanged_1);
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label52.Location = new System.Drawing.Point(9, 71);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(83, 13);
            this.label52.TabIndex = 25;
            this.label52.Text = "Read interval";
            // 
            // cmbWeatherMount
            // 
            this.cmbWeatherMount.FormattingEnabled = true;
            this.cmbWeatherMount.Location = new System.Drawing.Point(160, 118);
            this.cmbWeatherMount.Name = "cmbWeatherMount";
            this.cmbWeatherMount.Size = new System.Drawing.Size(129, 21);
            this.cmbWeatherMount.TabIndex = 24;
            this.cmbWeatherMount.Visible = false;
            this.cmbWeatherMount.SelectedIndexChanged += new System.EventHandler(this.cmbWeatherMount_SelectedIndexChanged_1);
            // 
            // lblWeathermount
            // 
            this.lblWeathermount.AutoSize = true;
            this.lblWeathermount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWeathermount.Location = new System.Drawing.Point(9, 121);
            this.lblWeathermount.Name = "lblWeathermount";
            this.lblWeathermount.Size = new System.Drawing.Size(95, 13);
            this.lblWeathermount.TabIndex = 23;
            this.lblWeathermount.Text = "Mount direction";
            this.lblWeathermount.Visible = false;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.Location = new System.Drawing.Point(9, 96);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(36, 13);
            this.label45.TabIndex = 22;
            this.label45.Text = "Units";
            // 
            // radWimperial
            // 
            this.radWimperial.AutoSize = true;
            this.radWimperial.Location = new System.Drawing.Point(303, 94);
            this.radWimperial.Name = "radWimperial";
            this.radWimperial.Size = new System.Drawing.Size(60, 17);
            this.radWimperial.TabIndex = 21;
            this.radWimperial.Text = "imperial";
            this.radWimperial.UseVisualStyleBackColor = true;
            this.radWimperial.CheckedChanged += new System.EventHandler(this.radWimperial_CheckedChanged);
            // 
            // radWmetric
            // 
            this.radWmetric.AutoSize = true;
            this.radWmetric.Checked = true;
            this.radWmetric.Location = new System.Drawing.Point(160, 94);
            this.radWmetric.Name = "radWmetric";
            this.radWmetric.Size = new System.Drawing.Size(53, 17);
            this.radWmetric.TabIndex = 20;
            this.radWmetric.TabStop = true;
            this.radWmetric.Text = "metric";
            this.radWmetric.UseVisualStyleBackColor = true;
            this.radWmetric.CheckedChanged += new System.EventHandler(this.radWmetric_CheckedChanged);
            // 
            // lblWeathermodel
            // 
            this.lblWeathermodel.AutoSize = true;
            this.lblWeathermodel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWeathermodel.Location = new System.Drawing.Point(9, 44);
            this.lblWeathermodel.Name = "lblWeathermodel";
            this.lblWeathermodel.Size = new System.Drawing.Size(88, 13);
            this.lblWeathermodel.TabIndex = 19;
            this.lblWeathermodel.Text = "Station model:";
            // 
            // cmbWeatherstation
            // 
            this.cmbWeatherstation.FormattingEnabled = true;
            this.cmbWeatherstation.Items.AddRange(new object[] {
            "AIRMAR Weatherstation",
            "Spectrum WatchDog"});
            this.cmbWeatherstation.Location = new System.Drawing.Point(160, 41);
            this.cmbWeatherstation.Name = "cmbWeatherstation";
            this.cmbWeatherstation.Size = new System.Drawing.Size(299, 21);
            this.cmbWeatherstation.TabIndex = 18;
            this.cmbWeatherstation.SelectedIndexChanged += new System.EventHandler(this.cmbWeatherstation_SelectedIndexChanged_1);
            // 
            // chkWeather
            // 
            this.chkWeather.AutoSize = true;
            this.chkWeather.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWeather.Location = new System.Drawing.Point(12, 18);
            this.chkWeather.Name = "chkWeather";
            this.chkWeather.Size = new System.Drawing.Size(200, 17);
            this.chkWeather.TabIndex = 17;
            this.chkWeather.Text = "Enable weather data recording";
            this.chkWeather.UseVisualStyleBackColor = true;
            this.chkWeather.CheckedChanged += new System.EventHandler(this.chkWeather_CheckedChanged_1);
            // 
            // cmbCOMWeather
            // 
            this.cmbCOMWeather.FormattingEnabled = true;
            this.cmbCOMWeather.Location = new System.Drawing.Point(409, 118);
            this.cmbCOMWeather.Name = "cmbCOMWeather";
            this.cmbCOMWeather.Size = new System.Drawing.Size(72, 21);
            this.cmbCOMWeather.TabIndex = 13;
            this.cmbCOMWeather.Visible = false;
            this.cmbCOMWeather.SelectedIndexChanged += new System.EventHandler(this.cmbCOMWeather_SelectedIndexChanged_1);
            // 
            // lblSerial
            // 
            this.lblSerial.AutoSize = true;
            this.lblSerial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSerial.Location = new System.Drawing.Point(334, 121);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new System.Drawing.Size(69, 13);
            this.lblSerial.TabIndex = 12;
            this.lblSerial.Text = "Serial port:";
            this.lblSerial.Visible = false;
            // 
            // tabKeyboard
            // 
            this.tabKeyboard.Controls.Add(this.chkLogEK45);
            this.tabKeyboard.Controls.Add(this.btnFind);
            this.tabKeyboard.Controls.Add(this.chkRavenKeyboardIndependant);
            this.tabKeyboard.Controls.Add(this.lblKey10);
            this.tabKeyboard.Controls.Add(this.lblKey9);
            this.tabKeyboard.Controls.Add(this.lblKey8);
            this.tabKeyboard.Controls.Add(this.lblKey7);
            this.tabKeyboard.Controls.Add(this.lblKey6);
            this.tabKeyboard.Controls.Add(this.lblKey5);
            this.tabKeyboard.Controls.Add(this.lblKey4);
            this.tabKeyboard.Controls.Add(this.lblKey3);
            this.tabKeyboard.Controls.Add(this.lblKey2);
            this.tabKeyboard.Controls.Add(this.cmbKey10);
            this.tabKeyboard.Controls.Add(this.cmbKey9);
            this.tabKeyboard.Controls.Add(this.cmbKey8);
            this.tabKeyboard.Controls.Add(this.cmbKey7);
            this.tabKeyboard.Controls.Add(this.cmbKey6);
            this.tabKeyboard.Controls.Add(this.cmbKey5);
            this.tabKeyboard.Controls.Add(this.cmbKey4);
            this.tabKeyboard.Controls.Add(this.cmbKey3);
            this.tabKeyboard.Controls.Add(this.cmbKey2);
            this.tabKeyboard.Controls.Add(this.cmbKey1);
            this.tabKeyboard.Controls.Add(this.chkEnableKeyboard);
            this.tabKeyboard.Controls.Add(this.lblKey1);
            this.tabKeyboard.Controls.Add(this.cmbCOMKeyboard);
            this.tabKeyboard.Controls.Add(this.label50);
            this.tabKeyboard.Location = new System.Drawing.Point(4, 22);
            this.tabKeyboard.Name = "tabKeyboard";
            this.tabKeyboard.Size = new System.Drawing.Size(852, 393);
            this.tabKeyboard.TabIndex = 8;
            this.tabKeyboard.Text = "Keyboard";
            this.tabKeyboard.UseVisualStyleBackColor = true;
            // 
            // chkLogEK45
            // 
            this.chkLogEK45.Location = new System.Drawing.Point(24, 60);
            this.chkLogEK45.Name = "chkLogEK45";
            this.chkLogEK45.Size = new System.Drawing.Size(307, 25);
            this.chkLogEK45.TabIndex = 67;
            this.chkLogEK45.Text = "Log data to EK45.log";
            this.chkLogEK45.CheckedChanged += new System.EventHandler(this.chkLogEK45_CheckedChanged);
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(433, 50);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(102, 22);
            this.btnFind.TabIndex = 66;
            this.btnFind.Text = "Find";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Visible = false;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // chkRavenKeyboardIndependant
            // 
            this.chkRavenKeyboardIndependant.Location = new System.Drawing.Point(24, 39);
            this.chkRavenKeyboardIndependant.Name = "chkRavenKeyboardIndependant";
            this.chkRavenKeyboardIndependant.Size = new System.Drawing.Size(315, 25);
            this.chkRavenKeyboardIndependant.TabIndex = 65;
            this.chkRavenKeyboardIndependant.Text = "Equipment read on different port";
            this.chkRavenKeyboardIndependant.Visible = false;
            this.chkRavenKeyboardIndependant.CheckedChanged += new System.EventHandler(this.chkRavenKeyboardIndependant_CheckedChanged);
            // 
            // lblKey10
            // 
            this.lblKey10.Location = new System.Drawing.Point(450, 286);
            this.lblKey10.Name = "lblKey10";
            this.lblKey10.Size = new System.Drawing.Size(96, 16);
            this.lblKey10.TabIndex = 64;
            this.lblKey10.Text = "Key 10";
            this.lblKey10.Visible = false;
            // 
            // lblKey9
            // 
            this.lblKey9.Location = new System.Drawing.Point(450, 259);
            this.lblKey9.Name = "lblKey9";
            this.lblKey9.Size = new System.Drawing.Size(96, 16);
            this.lblKey9.TabIndex = 63;
            this.lblKey9.Text = "Key 9";
            this.lblKey9.Visible = false;
            // 
            // lblKey8
            // 
            this.lblKey8.Location = new System.Drawing.Point(450, 232);
            this.lblKey8.Name = "lblKey8";
            this.lblKey8.Size = new System.Drawing.Size(96, 16);
            this.lblKey8.TabIndex = 62;
            this.lblKey8.Text = "Key 8";
            this.lblKey8.Visible = false;
            // 
            // lblKey7
            // 
            this.lblKey7.Location = new System.Drawing.Point(450, 205);
            this.lblKey7.Name = "lblKey7";
            this.lblKey7.Size = new System.Drawing.Size(96, 16);
            this.lblKey7.TabIndex = 61;
            this.lblKey7.Text = "Key 7";
            this.lblKey7.Visible = false;
            // 
            // lblKey6
            // 
            this.lblKey6.Location = new System.Drawing.Point(21, 229);
            this.lblKey6.Name = "lblKey6";
            this.lblKey6.Size = new System.Drawing.Size(96, 16);
            this.lblKey6.TabIndex = 60;
            this.lblKey6.Text = "Key 6";
            // 
            // lblKey5
            // 
            this.lblKey5.Location = new System.Drawing.Point(21, 202);
            this.lblKey5.Name = "lblKey5";
            this.lblKey5.Size = new System.Drawing.Size(96, 16);
            this.lblKey5.TabIndex = 59;
            this.lblKey5.Text = "Key 5";
            // 
            // lblKey4
            // 
            this.lblKey4.Location = new System.Drawing.Point(21, 175);
            this.lblKey4.Name = "lblKey4";
            this.lblKey4.Size = new System.Drawing.Size(96, 16);
            this.lblKey4.TabIndex = 58;
            this.lblKey4.Text = "Key 4";
            // 
            // lblKey3
            // 
            this.lblKey3.Location = new System.Drawing.Point(21, 148);
            this.lblKey3.Name = "lblKey3";
            this.lblKey3.Size = new System.Drawing.Size(96, 16);
            this.lblKey3.TabIndex = 57;
            this.lblKey3.Text = "Key 3";
            // 
            // lblKey2
            // 
            this.lblKey2.Location = new System.Drawing.Point(21, 121);
            this.lblKey2.Name = "lblKey2";
            this.lblKey2.Size = new System.Drawing.Size(96, 16);
            this.lblKey2.TabIndex = 56;
            this.lblKey2.Text = "Key 2";
            // 
            // cmbKey10
            // 
            this.cmbKey10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKey10.Location = new System.Drawing.Point(592, 283);
            this.cmbKey10.Name = "cmbKey10";
            this.cmbKey10.Size = new System.Drawing.Size(176, 21);
            this.cmbKey10.TabIndex = 55;
            this.cmbKey10.Visible = false;
            this.cmbKey10.SelectedIndexChanged += new System.EventHandler(this.cmbKey10_SelectedIndexChanged);
            // 
            // cmbKey9
            // 
            this.cmbKey9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKey9.Location = new System.Drawing.Point(592, 256);
            this.cmbKey9.Name = "cmbKey9";
            this.cmbKey9.Size = new System.Drawing.Size(176, 21);
            this.cmbKey9.TabIndex = 54;
            this.cmbKey9.Visible = false;
            this.cmbKey9.SelectedIndexChanged += new System.EventHandler(this.cmbKey9_SelectedIndexChanged);
            // 
            // cmbKey8
            // 
            this.cmbKey8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKey8.Location = new System.Drawing.Point(592, 229);
            this.cmbKey8.Name = "cmbKey8";
            this.cmbKey8.Size = new System.Drawing.Size(176, 21);
            this.cmbKey8.TabIndex = 53;
            this.cmbKey8.Visible = false;
            this.cmbKey8.SelectedIndexChanged += new System.EventHandler(this.cmbKey8_SelectedIndexChanged);
            // 
            // cmbKey7
            // 
            this.cmbKey7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKey7.Location = new System.Drawing.Point(592, 202);
            this.cmbKey7.Name = "cmbKey7";
            this.cmbKey7.Size = new System.Drawing.Size(176, 21);
            this.cmbKey7.TabIndex = 52;
            this.cmbKey7.Visible = false;
            this.cmbKey7.SelectedIndexChanged += new System.EventHandler(this.cmbKey7_SelectedIndexChanged);
            // 
            // cmbKey6
            // 
            this.cmbKey6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKey6.Location = new System.Drawing.Point(163, 226);
            this.cmbKey6.Name = "cmbKey6";
            this.cmbKey6.Size = new System.Drawing.Size(176, 21);
            this.cmbKey6.TabIndex = 51;
            this.cmbKey6.SelectedIndexChanged += new System.EventHandler(this.cmbKey6_SelectedIndexChanged);
            // 
            // cmbKey5
            // 
            this.cmbKey5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKey5.Location = new System.Drawing.Point(163, 199);
            this.cmbKey5.Name = "cmbKey5";
            this.cmbKey5.Size = new System.Drawing.Size(176, 21);
            this.cmbKey5.TabIndex = 50;
            this.cmbKey5.SelectedIndexChanged += new System.EventHandler(this.cmbKey5_SelectedIndexChanged);
            // 
            // cmbKey4
            // 
            this.cmbKey4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKey4.Location = new System.Drawing.Point(163, 172);
            this.cmbKey4.Name = "cmbKey4";
            this.cmbKey4.Size = new System.Drawing.Size(176, 21);
            this.cmbKey4.TabIndex = 49;
            this.cmbKey4.SelectedIndexChanged += new System.EventHandler(this.cmbKey4_SelectedIndexChanged);
            // 
            // cmbKey3
            // 
            this.cmbKey3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKey3.Location = new System.Drawing.Point(163, 145);
            this.cmbKey3.Name = "cmbKey3";
            this.cmbKey3.Size = new System.Drawing.Size(176, 21);
            this.cmbKey3.TabIndex = 48;
            this.cmbKey3.SelectedIndexChanged += new System.EventHandler(this.cmbKey3_SelectedIndexChanged);
            // 
            // cmbKey2
            // 
            this.cmbKey2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKey2.Location = new System.Drawing.Point(163, 118);
            this.cmbKey2.Name = "cmbKey2";
            this.cmbKey2.Size = new System.Drawing.Size(176, 21);
            this.cmbKey2.TabIndex = 47;
            this.cmbKey2.SelectedIndexChanged += new System.EventHandler(this.cmbKey2_SelectedIndexChanged);
            // 
            // cmbKey1
            // 
            this.cmbKey1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKey1.Location = new System.Drawing.Point(163, 91);
            this.cmbKey1.Name = "cmbKey1";
            this.cmbKey1.Size = new System.Drawing.Size(176, 21);
            this.cmbKey1.TabIndex = 46;
            this.cmbKey1.SelectedIndexChanged += new System.EventHandler(this.cmbKey1_SelectedIndexChanged);
            // 
            // chkEnableKeyboard
            // 
            this.chkEnableKeyboard.Location = new System.Drawing.Point(24, 17);
            this.chkEnableKeyboard.Name = "chkEnableKeyboard";
            this.chkEnableKeyboard.Size = new System.Drawing.Size(307, 25);
            this.chkEnableKeyboard.TabIndex = 45;
            this.chkEnableKeyboard.Text = "Enable secondary keyboard";
            this.chkEnableKeyboard.Visible = false;
            this.chkEnableKeyboard.CheckedChanged += new System.EventHandler(this.chkEnableKeyboard_CheckedChanged);
            // 
            // lblKey1
            // 
            this.lblKey1.Location = new System.Drawing.Point(21, 94);
            this.lblKey1.Name = "lblKey1";
            this.lblKey1.Size = new System.Drawing.Size(149, 16);
            this.lblKey1.TabIndex = 8;
            this.lblKey1.Text = "Key 1";
            // 
            // cmbCOMKeyboard
            // 
            this.cmbCOMKeyboard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCOMKeyboard.Location = new System.Drawing.Point(432, 19);
            this.cmbCOMKeyboard.Name = "cmbCOMKeyboard";
            this.cmbCOMKeyboard.Size = new System.Drawing.Size(104, 21);
            this.cmbCOMKeyboard.TabIndex = 7;
            this.cmbCOMKeyboard.Visible = false;
            this.cmbCOMKeyboard.SelectedIndexChanged += new System.EventHandler(this.cmbCOMKeyboard_SelectedIndexChanged);
            // 
            // label50
            // 
            this.label50.Location = new System.Drawing.Point(345, 22);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(97, 16);
            this.label50.TabIndex = 6;
            this.label50.Text = "Com port";
            this.label50.Visible = false;
            // 
            // tabAutosteer
            // 
            this.tabAutosteer.Controls.Add(this.txtZeroOffset);
            this.tabAutosteer.Controls.Add(this.lblZero);
            this.tabAutosteer.Controls.Add(this.btnSetAngle);
            this.tabAutosteer.Controls.Add(this.label79);
            this.tabAutosteer.Controls.Add(this.txtMaxAngle);
            this.tabAutosteer.Controls.Add(this.lblMaxApproach);
            this.tabAutosteer.Controls.Add(this.lblAutoSteerVersion);
            this.tabAutosteer.Controls.Add(this.lblReceiverDistance);
            this.tabAutosteer.Controls.Add(this.txtSteerAxle);
            this.tabAutosteer.Controls.Add(this.lblPos1);
            this.tabAutosteer.Controls.Add(this.btnCalibrate);
            this.tabAutosteer.Controls.Add(this.lblPosition);
            this.tabAutosteer.Controls.Add(this.btnPosB);
            this.tabAutosteer.Controls.Add(this.btnPosF);
            this.tabAutosteer.Controls.Add(this.picBoxPosition);
            this.tabAutosteer.Controls.Add(this.lblBTAutosteeraddress);
            this.tabAutosteer.Controls.Add(this.btnBTAutosteer);
            this.tabAutosteer.Controls.Add(this.lblADevice);
            this.tabAutosteer.Controls.Add(this.cmbAutosteerDevice);
            this.tabAutosteer.Controls.Add(this.lblBytesReceived);
            this.tabAutosteer.Controls.Add(this.chkAutosteerONOFF);
            this.tabAutosteer.Controls.Add(this.chkAutosteerLog);
            this.tabAutosteer.Controls.Add(this.grpAutoOutput);
            this.tabAutosteer.Controls.Add(this.lblAutoTest);
            this.tabAutosteer.Controls.Add(this.btnAutoTest);
            this.tabAutosteer.Controls.Add(this.label54);
            this.tabAutosteer.Controls.Add(this.cmbAutosteercomport);
            this.tabAutosteer.Location = new System.Drawing.Point(4, 22);
            this.tabAutosteer.Name = "tabAutosteer";
            this.tabAutosteer.Size = new System.Drawing.Size(852, 393);
            this.tabAutosteer.TabIndex = 10;
            this.tabAutosteer.Text = "Out1";
            this.tabAutosteer.UseVisualStyleBackColor = true;
            this.tabAutosteer.Click += new System.EventHandler(this.tabAutosteer_Click);
            // 
            // txtZeroOffset
            // 
            this.txtZeroOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtZeroOffset.Location = new System.Drawing.Point(271, 319);
            this.txtZeroOffset.Name = "txtZeroOffset";
            this.txtZeroOffset.Size = new System.Drawing.Size(58, 22);
            this.txtZeroOffset.TabIndex = 36;
            this.txtZeroOffset.Text = "0";
            this.txtZeroOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtZeroOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSteerAxle_KeyPress);
            // 
            // lblZero
            // 
            this.lblZero.AutoSize = true;
            this.lblZero.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZero.Location = new System.Drawing.Point(31, 322);
            this.lblZero.Name = "lblZero";
            this.lblZero.Size = new System.Drawing.Size(71, 16);
            this.lblZero.TabIndex = 35;
            this.lblZero.Text = "Zero offset";
            // 
            // btnSetAngle
            // 
            this.btnSetAngle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetAngle.Location = new System.Drawing.Point(418, 282);
            this.btnSetAngle.Name = "btnSetAngle";
            this.btnSetAngle.Size = new System.Drawing.Size(103, 31);
            this.btnSetAngle.TabIndex = 34;
            this.btnSetAngle.Text = "Set";
            this.btnSetAngle.UseVisualStyleBackColor = true;
            this.btnSetAngle.Click += new System.EventHandler(this.btnSetAngle_Click);
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label79.Location = new System.Drawing.Point(329, 265);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(19, 16);
            this.label79.TabIndex = 33;
            this.label79.Text = "m";
            // 
            // txtMaxAngle
            // 
            this.txtMaxAngle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMaxAngle.Location = new System.Drawing.Point(271, 291);
            this.txtMaxAngle.Name = "txtMaxAngle";
            this.txtMaxAngle.Size = new System.Drawing.Size(58, 22);
            this.txtMaxAngle.TabIndex = 32;
            this.txtMaxAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMaxAngle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSteerAxle_KeyPress);
            // 
            // lblMaxApproach
            // 
            this.lblMaxApproach.AutoSize = true;
            this.lblMaxApproach.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxApproach.Location = new System.Drawing.Point(31, 294);
            this.lblMaxApproach.Name = "lblMaxApproach";
            this.lblMaxApproach.Size = new System.Drawing.Size(131, 16);
            this.lblMaxApproach.TabIndex = 31;
            this.lblMaxApproach.Text = "Max approach angle";
            // 
            // lblAutoSteerVersion
            // 
            this.lblAutoSteerVersion.AutoSize = true;
            this.lblAutoSteerVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAutoSteerVersion.Location = new System.Drawing.Point(31, 140);
            this.lblAutoSteerVersion.Name = "lblAutoSteerVersion";
            this.lblAutoSteerVersion.Size = new System.Drawing.Size(42, 13);
            this.lblAutoSteerVersion.TabIndex = 22;
            this.lblAutoSteerVersion.Text = "Version";
            // 
            // lblReceiverDistance
            // 
            this.lblReceiverDistance.AutoSize = true;
            this.lblReceiverDistance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReceiverDistance.Location = new System.Drawing.Point(31, 265);
            this.lblReceiverDistance.Name = "lblReceiverDistance";
            this.lblReceiverDistance.Size = new System.Drawing.Size(219, 16);
            this.lblReceiverDistance.TabIndex = 30;
            this.lblReceiverDistance.Text = "Distance from receiver to Steer axle";
            // 
            // txtSteerAxle
            // 
            this.txtSteerAxle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSteerAxle.Location = new System.Drawing.Point(271, 262);
            this.txtSteerAxle.Name = "txtSteerAxle";
            this.txtSteerAxle.Size = new System.Drawing.Size(58, 22);
            this.txtSteerAxle.TabIndex = 29;
            this.txtSteerAxle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSteerAxle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSteerAxle_KeyPress);
            // 
            // lblPos1
            // 
            this.lblPos1.AutoSize = true;
            this.lblPos1.Location = new System.Drawing.Point(314, 248);
            this.lblPos1.Name = "lblPos1";
            this.lblPos1.Size = new System.Drawing.Size(118, 13);
            this.lblPos1.TabIndex = 28;
            this.lblPos1.Text = "1= TOP, 2=FORWARD";
            this.lblPos1.Visible = false;
            // 
            // btnCalibrate
            // 
            this.btnCalibrate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalibrate.Location = new System.Drawing.Point(418, 319);
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.Size = new System.Drawing.Size(103, 31);
            this.btnCalibrate.TabIndex = 27;
            this.btnCalibrate.Text = "Calibrate";
            this.btnCalibrate.UseVisualStyleBackColor = true;
            this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
            // 
            // lblPosition
            // 
            this.lblPosition.AutoSize = true;
            this.lblPosition.Location = new System.Drawing.Point(589, 328);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(44, 13);
            this.lblPosition.TabIndex = 26;
            this.lblPosition.Text = "Position";
            this.lblPosition.Visible = false;
            this.lblPosition.Click += new System.EventHandler(this.lblPosition_Click);
            // 
            // btnPosB
            // 
            this.btnPosB.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPosB.Location = new System.Drawing.Point(639, 317);
            this.btnPosB.Name = "btnPosB";
            this.btnPosB.Size = new System.Drawing.Size(44, 31);
            this.btnPosB.TabIndex = 25;
            this.btnPosB.Text = "<";
            this.btnPosB.UseVisualStyleBackColor = true;
            this.btnPosB.Visible = false;
            this.btnPosB.Click += new System.EventHandler(this.btnPosB_Click);
            // 
            // btnPosF
            // 
            this.btnPosF.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPosF.Location = new System.Drawing.Point(689, 317);
            this.btnPosF.Name = "btnPosF";
            this.btnPosF.Size = new System.Drawing.Size(44, 31);
            this.btnPosF.TabIndex = 24;
            this.btnPosF.Text = ">";
            this.btnPosF.UseVisualStyleBackColor = true;
            this.btnPosF.Visible = false;
            this.btnPosF.Click += new System.EventHandler(this.btnPosF_Click);
            // 
            // picBoxPosition
            // 
            this.picBoxPosition.Location = new System.Drawing.Point(592, 155);
            this.picBoxPosition.Name = "picBoxPosition";
            this.picBoxPosition.Size = new System.Drawing.Size(180, 140);
            this.picBoxPosition.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBoxPosition.TabIndex = 23;
            this.picBoxPosition.TabStop = false;
            this.picBoxPosition.Visible = false;
            // 
            // lblBTAutosteeraddress
            // 
            this.lblBTAutosteeraddress.AutoSize = true;
            this.lblBTAutosteeraddress.Location = new System.Drawing.Point(359, 65);
            this.lblBTAutosteeraddress.Name = "lblBTAutosteeraddress";
            this.lblBTAutosteeraddress.Size = new System.Drawing.Size(61, 13);
            this.lblBTAutosteeraddress.TabIndex = 21;
            this.lblBTAutosteeraddress.Text = "BT-address";
            this.lblBTAutosteeraddress.Visible = false;
            // 
            // btnBTAutosteer
            // 
            this.btnBTAutosteer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBTAutosteer.Location = new System.Drawing.Point(362, 19);
            this.btnBTAutosteer.Name = "btnBTAutosteer";
            this.btnBTAutosteer.Size = new System.Drawing.Size(159, 31);
            this.btnBTAutosteer.TabIndex = 20;
            this.btnBTAutosteer.Text = "Use Bluetooth";
            this.btnBTAutosteer.UseVisualStyleBackColor = true;
            this.btnBTAutosteer.Click += new System.EventHandler(this.btnBTAutosteer_Click);
            // 
            // lblADevice
            // 
            this.lblADevice.AutoSize = true;
            this.lblADevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblADevice.Location = new System.Drawing.Point(31, 24);
            this.lblADevice.Name = "lblADevice";
            this.lblADevice.Size = new System.Drawing.Size(67, 16);
            this.lblADevice.TabIndex = 19;
            this.lblADevice.Text = "Hardware";
            // 
            // cmbAutosteerDevice
            // 
            this.cmbAutosteerDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAutosteerDevice.Items.AddRange(new object[] {
            "FreePilot",
            "FreePilot BT V1",
            "FreePilot BT V2",
            "CAN Bridge",
            "JD ATU Bridge"});
            this.cmbAutosteerDevice.Location = new System.Drawing.Point(139, 19);
            this.cmbAutosteerDevice.Name = "cmbAutosteerDevice";
            this.cmbAutosteerDevice.Size = new System.Drawing.Size(136, 21);
            this.cmbAutosteerDevice.TabIndex = 18;
            this.cmbAutosteerDevice.SelectedIndexChanged += new System.EventHandler(this.cmbAutosteerDevice_SelectedIndexChanged);
            // 
            // lblBytesReceived
            // 
            this.lblBytesReceived.AutoSize = true;
            this.lblBytesReceived.Location = new System.Drawing.Point(329, 140);
            this.lblBytesReceived.Name = "lblBytesReceived";
            this.lblBytesReceived.Size = new System.Drawing.Size(0, 13);
            this.lblBytesReceived.TabIndex = 17;
            // 
            // chkAutosteerONOFF
            // 
            this.chkAutosteerONOFF.AutoSize = true;
            this.chkAutosteerONOFF.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAutosteerONOFF.Location = new System.Drawing.Point(34, 96);
            this.chkAutosteerONOFF.Name = "chkAutosteerONOFF";
            this.chkAutosteerONOFF.Size = new System.Drawing.Size(130, 20);
            this.chkAutosteerONOFF.TabIndex = 4;
            this.chkAutosteerONOFF.Text = "Enable Autosteer";
            this.chkAutosteerONOFF.UseVisualStyleBackColor = true;
            this.chkAutosteerONOFF.CheckedChanged += new System.EventHandler(this.chkAutosteerONOFF_CheckedChanged);
            // 
            // chkAutosteerLog
            // 
            this.chkAutosteerLog.AutoSize = true;
            this.chkAutosteerLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAutosteerLog.Location = new System.Drawing.Point(226, 96);
            this.chkAutosteerLog.Name = "chkAutosteerLog";
            this.chkAutosteerLog.Size = new System.Drawing.Size(80, 20);
            this.chkAutosteerLog.TabIndex = 16;
            this.chkAutosteerLog.Text = "Log data";
            this.chkAutosteerLog.UseVisualStyleBackColor = true;
            this.chkAutosteerLog.CheckedChanged += new System.EventHandler(this.chkAutosteerLog_CheckedChanged);
            // 
            // grpAutoOutput
            // 
            this.grpAutoOutput.Controls.Add(this.chkAOutputTargetLL);
            this.grpAutoOutput.Controls.Add(this.chkAOutputNMEARMC);
            this.grpAutoOutput.Controls.Add(this.chkAOutputLeftRight);
            this.grpAutoOutput.Controls.Add(this.chkAOutputDistSpeed);
            this.grpAutoOutput.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpAutoOutput.Location = new System.Drawing.Point(45, 131);
            this.grpAutoOutput.Name = "grpAutoOutput";
            this.grpAutoOutput.Size = new System.Drawing.Size(455, 125);
            this.grpAutoOutput.TabIndex = 15;
            this.grpAutoOutput.TabStop = false;
            this.grpAutoOutput.Text = "Output";
            // 
            // chkAOutputTargetLL
            // 
            this.chkAOutputTargetLL.AutoSize = true;
            this.chkAOutputTargetLL.Location = new System.Drawing.Point(22, 94);
            this.chkAOutputTargetLL.Name = "chkAOutputTargetLL";
            this.chkAOutputTargetLL.Size = new System.Drawing.Size(109, 20);
            this.chkAOutputTargetLL.TabIndex = 3;
            this.chkAOutputTargetLL.Text = "Target Lat,lon";
            this.chkAOutputTargetLL.UseVisualStyleBackColor = true;
            this.chkAOutputTargetLL.CheckedChanged += new System.EventHandler(this.chkAOutputTargetLL_CheckedChanged);
            // 
            // chkAOutputNMEARMC
            // 
            this.chkAOutputNMEARMC.AutoSize = true;
            this.chkAOutputNMEARMC.Location = new System.Drawing.Point(22, 71);
            this.chkAOutputNMEARMC.Name = "chkAOutputNMEARMC";
            this.chkAOutputNMEARMC.Size = new System.Drawing.Size(99, 20);
            this.chkAOutputNMEARMC.TabIndex = 2;
            this.chkAOutputNMEARMC.Text = "NMEA RMC";
            this.chkAOutputNMEARMC.UseVisualStyleBackColor = true;
            this.chkAOutputNMEARMC.CheckedChanged += new System.EventHandler(this.chkAOutputNMEARMC_CheckedChanged);
            // 
            // chkAOutputLeftRight
            // 
            this.chkAOutputLeftRight.AutoSize = true;
            this.chkAOutputLeftRight.Location = new System.Drawing.Point(22, 48);
            this.chkAOutputLeftRight.Name = "chkAOutputLeftRight";
            this.chkAOutputLeftRight.Size = new System.Drawing.Size(203, 20);
            this.chkAOutputLeftRight.TabIndex = 1;
            this.chkAOutputLeftRight.Text = "Left/Right 0-255 (127 = neutral)";
            this.chkAOutputLeftRight.UseVisualStyleBackColor = true;
            this.chkAOutputLeftRight.CheckedChanged += new System.EventHandler(this.chkAOutputLeftRight_CheckedChanged);
            // 
            // chkAOutputDistSpeed
            // 
            this.chkAOutputDistSpeed.AutoSize = true;
            this.chkAOutputDistSpeed.Location = new System.Drawing.Point(22, 25);
            this.chkAOutputDistSpeed.Name = "chkAOutputDistSpeed";
            this.chkAOutputDistSpeed.Size = new System.Drawing.Size(273, 20);
            this.chkAOutputDistSpeed.TabIndex = 0;
            this.chkAOutputDistSpeed.Text = "Distance, Speed, D-Heading, T-Heading ";
            this.chkAOutputDistSpeed.UseVisualStyleBackColor = true;
            this.chkAOutputDistSpeed.CheckedChanged += new System.EventHandler(this.chkAOutputDistSpeed_CheckedChanged);
            // 
            // lblAutoTest
            // 
            this.lblAutoTest.AutoSize = true;
            this.lblAutoTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAutoTest.Location = new System.Drawing.Point(450, 96);
            this.lblAutoTest.Name = "lblAutoTest";
            this.lblAutoTest.Size = new System.Drawing.Size(82, 16);
            this.lblAutoTest.TabIndex = 9;
            this.lblAutoTest.Text = "Steering test";
            // 
            // btnAutoTest
            // 
            this.btnAutoTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAutoTest.Location = new System.Drawing.Point(362, 94);
            this.btnAutoTest.Name = "btnAutoTest";
            this.btnAutoTest.Size = new System.Drawing.Size(72, 31);
            this.btnAutoTest.TabIndex = 8;
            this.btnAutoTest.Text = "Test";
            this.btnAutoTest.UseVisualStyleBackColor = true;
            this.btnAutoTest.Click += new System.EventHandler(this.btnAutoTest_Click);
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label54.Location = new System.Drawing.Point(31, 49);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(65, 16);
            this.label54.TabIndex = 7;
            this.label54.Text = "COM-port";
            // 
            // cmbAutosteercomport
            // 
            this.cmbAutosteercomport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAutosteercomport.Location = new System.Drawing.Point(139, 46);
            this.cmbAutosteercomport.Name = "cmbAutosteercomport";
            this.cmbAutosteercomport.Size = new System.Drawing.Size(136, 21);
            this.cmbAutosteercomport.TabIndex = 6;
            this.cmbAutosteercomport.SelectedIndexChanged += new System.EventHandler(this.cmbAutosteercomport_SelectedIndexChanged);
            // 
            // tabVolumes
            // 
            this.tabVolumes.Controls.Add(this.grpVolCal);
            this.tabVolumes.Location = new System.Drawing.Point(4, 22);
            this.tabVolumes.Name = "tabVolumes";
            this.tabVolumes.Size = new System.Drawing.Size(852, 393);
            this.tabVolumes.TabIndex = 11;
            this.tabVolumes.Text = "Volumes";
            this.tabVolumes.UseVisualStyleBackColor = true;
            // 
            // grpVolCal
            // 
            this.grpVolCal.Controls.Add(this.chkDrawSpraytank);
            this.grpVolCal.Controls.Add(this.lblVolunit);
            this.grpVolCal.Controls.Add(this.lblUsage1);
            this.grpVolCal.Controls.Add(this.txtVolume);
            this.grpVolCal.Controls.Add(this.radVolDist);
            this.grpVolCal.Controls.Add(this.radVolTime);
            this.grpVolCal.Location = new System.Drawing.Point(24, 23);
            this.grpVolCal.Name = "grpVolCal";
            this.grpVolCal.Size = new System.Drawing.Size(420, 126);
            this.grpVolCal.TabIndex = 0;
            this.grpVolCal.TabStop = false;
            this.grpVolCal.Text = "Volume calculations";
            this.grpVolCal.Enter += new System.EventHandler(this.grpVolCal_Enter);
            // 
            // chkDrawSpraytank
            // 
            this.chkDrawSpraytank.AutoSize = true;
            this.chkDrawSpraytank.Location = new System.Drawing.Point(27, 19);
            this.chkDrawSpraytank.Name = "chkDrawSpraytank";
            this.chkDrawSpraytank.Size = new System.Drawing.Size(98, 17);
            this.chkDrawSpraytank.TabIndex = 5;
            this.chkDrawSpraytank.Text = "Display Volume";
            this.chkDrawSpraytank.UseVisualStyleBackColor = true;
            this.chkDrawSpraytank.CheckedChanged += new System.EventHandler(this.chkDrawSpraytank_CheckedChanged);
            // 
            // lblVolunit
            // 
            this.lblVolunit.AutoSize = true;
            this.lblVolunit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVolunit.Location = new System.Drawing.Point(199, 83);
            this.lblVolunit.Name = "lblVolunit";
            this.lblVolunit.Size = new System.Drawing.Size(29, 16);
            this.lblVolunit.TabIndex = 4;
            this.lblVolunit.Text = "min";
            // 
            // lblUsage1
            // 
            this.lblUsage1.AutoSize = true;
            this.lblUsage1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUsage1.Location = new System.Drawing.Point(24, 83);
            this.lblUsage1.Name = "lblUsage1";
            this.lblUsage1.Size = new System.Drawing.Size(59, 16);
            this.lblUsage1.TabIndex = 3;
            this.lblUsage1.Text = "Usage 1";
            // 
            // txtVolume
            // 
            this.txtVolume.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVolume.Location = new System.Drawing.Point(109, 80);
            this.txtVolume.Name = "txtVolume";
            this.txtVolume.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtVolume.Size = new System.Drawing.Size(71, 21);
            this.txtVolume.TabIndex = 2;
            this.txtVolume.Text = "5.0";
            this.txtVolume.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtVolume.TextChanged += new System.EventHandler(this.txtVolume_TextChanged);
            this.txtVolume.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBoom1_KeyPress);
            // 
            // radVolDist
            // 
            this.radVolDist.AutoSize = true;
            this.radVolDist.Location = new System.Drawing.Point(287, 48);
            this.radVolDist.Name = "radVolDist";
            this.radVolDist.Size = new System.Drawing.Size(79, 17);
            this.radVolDist.TabIndex = 1;
            this.radVolDist.Text = "Area based";
            this.radVolDist.UseVisualStyleBackColor = true;
            this.radVolDist.CheckedChanged += new System.EventHandler(this.radVolDist_CheckedChanged);
            // 
            // radVolTime
            // 
            this.radVolTime.AutoSize = true;
            this.radVolTime.Checked = true;
            this.radVolTime.Location = new System.Drawing.Point(27, 48);
            this.radVolTime.Name = "radVolTime";
            this.radVolTime.Size = new System.Drawing.Size(80, 17);
            this.radVolTime.TabIndex = 0;
            this.radVolTime.TabStop = true;
            this.radVolTime.Text = "Time based";
            this.radVolTime.UseVisualStyleBackColor = true;
            this.radVolTime.CheckedChanged += new System.EventHandler(this.radVolTime_CheckedChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "connect3.PNG");
            this.imageList1.Images.SetKeyName(1, "connect3-N.PNG");
            // 
            // timerAutoTest
            // 
            this.timerAutoTest.Tick += new System.EventHandler(this.timerAutoTest_Tick);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "box-direction1c.jpg");
            this.imageList2.Images.SetKeyName(1, "box-direction2c.jpg");
        }

    }
}
