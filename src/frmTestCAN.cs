/*
 * A test window for the selected equipment that shows live harvest readings (yield, moisture,
 * weight, status and position) and refreshes them every 250 ms from static state kept in Yield,
 * JHGPS and Setup. On load, mequip.device picks the layout: 16 and 13 use values delivered over a
 * Bluetooth connection, which each tick re-queues when it is down, and 4 polls a PEAK CAN adapter
 * through Yield.checkCANBus and re-initialises it after errors. The remaining handlers write a
 * fixed sequence of five extended CAN frames with PCANBasic.Write. A second timer steps the bytes
 * of the shared Yield.TestATU1 array every 3 s and resends that sequence each time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Peak.Can.Basic;

namespace ZALRERIX.GPS
{
    public class frmTestCAN : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblYield;
        private System.Windows.Forms.TextBox txtYield;
        private System.Windows.Forms.Label lblMoisture;
        private System.Windows.Forms.TextBox txtMoisture;
        private System.Windows.Forms.TextBox txtWeight;
        private System.Windows.Forms.Label Weight;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblConcave;
        private System.Windows.Forms.Label lblFan;
        private System.Windows.Forms.TextBox txtConcavespeed;
        private System.Windows.Forms.TextBox txtSerialno;
        private System.Windows.Forms.TextBox txtWorkpos;
        private System.Windows.Forms.Label lblWorkpos;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TextBox txtReelSpeed;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox grpYieldMoisture;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.TextBox txtWorkPos2;
        private System.Windows.Forms.TextBox txtAStatus;
        private System.Windows.Forms.Label lblAStatus;
        private System.Windows.Forms.Label lblCropname;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtWorkPos3;
        private System.Windows.Forms.Label lblYieldUnit;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtfuelflow;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtyieldcal;
        private System.Windows.Forms.Label lblError;
        /// <summary>
        /// Equipment passed to the constructor; its device code selects the layout in Load and the
        /// polling branch in timer1_Tick.
        /// </summary>
        private equipmentstruc mequip;
        /// <summary>
        /// Main form, used to queue Bluetooth reconnections when the equipment or autosteer link is
        /// down.
        /// </summary>
        private frmmain pmainform;
        /// <summary>
        /// Step counter for the timer2 sweep; it is reset to 1 when the sweep starts and raised by
        /// one on each tick.
        /// </summary>
        private int TestNo;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns timer1 and timer2, so disposing it releases both
            // timers.
            if (disposing && components != null)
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
            this.components = new System.ComponentModel.Container();
            this.lblYield = new System.Windows.Forms.Label();
            this.txtYield = new System.Windows.Forms.TextBox();
            this.lblMoisture = new System.Windows.Forms.Label();
            this.txtMoisture = new System.Windows.Forms.TextBox();
            this.txtWeight = new System.Windows.Forms.TextBox();
            this.Weight = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblConcave = new System.Windows.Forms.Label();
            this.lblFan = new System.Windows.Forms.Label();
            this.txtConcavespeed = new System.Windows.Forms.TextBox();
            this.txtSerialno = new System.Windows.Forms.TextBox();
            this.txtWorkpos = new System.Windows.Forms.TextBox();
            this.lblWorkpos = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.txtReelSpeed = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.grpYieldMoisture = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtfuelflow = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtyieldcal = new System.Windows.Forms.TextBox();
            this.lblYieldUnit = new System.Windows.Forms.Label();
            this.txtWorkPos3 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lblCropname = new System.Windows.Forms.Label();
            this.txtAStatus = new System.Windows.Forms.TextBox();
            this.lblAStatus = new System.Windows.Forms.Label();
            this.txtWorkPos2 = new System.Windows.Forms.TextBox();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.lblError = new System.Windows.Forms.Label();
            this.grpYieldMoisture.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblYield
            // 
            this.lblYield.AutoSize = true;
            this.lblYield.Location = new System.Drawing.Point(26, 24);
            this.lblYield.Name = "lblYield";
            this.lblYield.Size = new System.Drawing.Size(30, 13);
            this.lblYield.TabIndex = 0;
            this.lblYield.Text = "Yield";
            // 
            // txtYield
            // 
            this.txtYield.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtYield.Location = new System.Drawing.Point(117, 19);
            this.txtYield.Name = "txtYield";
            this.txtYield.ReadOnly = true;
            this.txtYield.Size = new System.Drawing.Size(98, 22);
            this.txtYield.TabIndex = 1;
            // 
            // lblMoisture
            // 
            this.lblMoisture.AutoSize = true;
            this.lblMoisture.Location = new System.Drawing.Point(26, 49);
            this.lblMoisture.Name = "lblMoisture";
            this.lblMoisture.Size = new System.Drawing.Size(47, 13);
            this.lblMoisture.TabIndex = 2;
            this.lblMoisture.Text = "Moisture";
            // 
            // txtMoisture
            // 
            this.txtMoisture.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMoisture.Location = new System.Drawing.Point(117, 44);
            this.txtMoisture.Name = "txtMoisture";
            this.txtMoisture.ReadOnly = true;
            this.txtMoisture.Size = new System.Drawing.Size(98, 22);
            this.txtMoisture.TabIndex = 3;
            // 
            // txtWeight
            // 
            this.txtWeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWeight.Location = new System.Drawing.Point(117, 70);
            this.txtWeight.Name = "txtWeight";
            this.txtWeight.ReadOnly = true;
            this.txtWeight.Size = new System.Drawing.Size(98, 22);
            this.txtWeight.TabIndex = 4;
            // 
            // Weight
            // 
            this.Weight.AutoSize = true;
            this.Weight.Location = new System.Drawing.Point(26, 75);
            this.Weight.Name = "Weight";
            this.Weight.Size = new System.Drawing.Size(41, 13);
            this.Weight.TabIndex = 5;
            this.Weight.Text = "Weight";
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new System.Drawing.Point(250, 272);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(103, 35);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "Ok";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblConcave
            // 
            this.lblConcave.AutoSize = true;
            this.lblConcave.Location = new System.Drawing.Point(252, 16);
            this.lblConcave.Name = "lblConcave";
            this.lblConcave.Size = new System.Drawing.Size(82, 13);
            this.lblConcave.TabIndex = 7;
            this.lblConcave.Text = "Concave speed";
            this.lblConcave.Visible = false;
            // 
            // lblFan
            // 
            this.lblFan.AutoSize = true;
            this.lblFan.Location = new System.Drawing.Point(26, 179);
            this.lblFan.Name = "lblFan";
            this.lblFan.Size = new System.Drawing.Size(45, 13);
            this.lblFan.TabIndex = 8;
            this.lblFan.Text = "Serialno";
            this.lblFan.Visible = false;
            // 
            // txtConcavespeed
            // 
            this.txtConcavespeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtConcavespeed.Location = new System.Drawing.Point(272, 32);
            this.txtConcavespeed.Name = "txtConcavespeed";
            this.txtConcavespeed.ReadOnly = true;
            this.txtConcavespeed.Size = new System.Drawing.Size(63, 22);
            this.txtConcavespeed.TabIndex = 9;
            this.txtConcavespeed.Visible = false;
            // 
            // txtSerialno
            // 
            this.txtSerialno.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSerialno.Location = new System.Drawing.Point(117, 174);
            this.txtSerialno.Name = "txtSerialno";
            this.txtSerialno.ReadOnly = true;
            this.txtSerialno.Size = new System.Drawing.Size(98, 22);
            this.txtSerialno.TabIndex = 10;
            this.txtSerialno.Visible = false;
            // 
            // txtWorkpos
            // 
            this.txtWorkpos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWorkpos.Location = new System.Drawing.Point(117, 122);
            this.txtWorkpos.Name = "txtWorkpos";
            this.txtWorkpos.ReadOnly = true;
            this.txtWorkpos.Size = new System.Drawing.Size(59, 22);
            this.txtWorkpos.TabIndex = 11;
            // 
            // lblWorkpos
            // 
            this.lblWorkpos.AutoSize = true;
            this.lblWorkpos.Location = new System.Drawing.Point(26, 127);
            this.lblWorkpos.Name = "lblWorkpos";
            this.lblWorkpos.Size = new System.Drawing.Size(70, 13);
            this.lblWorkpos.TabIndex = 12;
            this.lblWorkpos.Text = "Working pos.";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // txtReelSpeed
            // 
            this.txtReelSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtReelSpeed.Location = new System.Drawing.Point(117, 148);
            this.txtReelSpeed.Name = "txtReelSpeed";
            this.txtReelSpeed.ReadOnly = true;
            this.txtReelSpeed.Size = new System.Drawing.Size(206, 22);
            this.txtReelSpeed.TabIndex = 13;
            this.txtReelSpeed.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 153);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Reel speed";
            this.label1.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(221, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "g/l";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(221, 49);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(15, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "%";
            // 
            // grpYieldMoisture
            // 
            this.grpYieldMoisture.Controls.Add(this.label5);
            this.grpYieldMoisture.Controls.Add(this.txtfuelflow);
            this.grpYieldMoisture.Controls.Add(this.label2);
            this.grpYieldMoisture.Controls.Add(this.txtyieldcal);
            this.grpYieldMoisture.Controls.Add(this.lblYieldUnit);
            this.grpYieldMoisture.Controls.Add(this.txtWorkPos3);
            this.grpYieldMoisture.Controls.Add(this.label7);
            this.grpYieldMoisture.Controls.Add(this.lblCropname);
            this.grpYieldMoisture.Controls.Add(this.txtAStatus);
            this.grpYieldMoisture.Controls.Add(this.lblAStatus);
            this.grpYieldMoisture.Controls.Add(this.txtWorkPos2);
            this.grpYieldMoisture.Controls.Add(this.lblYield);
            this.grpYieldMoisture.Controls.Add(this.label3);
            this.grpYieldMoisture.Controls.Add(this.label4);
            this.grpYieldMoisture.Controls.Add(this.lblMoisture);
            this.grpYieldMoisture.Controls.Add(this.Weight);
            this.grpYieldMoisture.Controls.Add(this.lblConcave);
            this.grpYieldMoisture.Controls.Add(this.txtSerialno);
            this.grpYieldMoisture.Controls.Add(this.txtReelSpeed);
            this.grpYieldMoisture.Controls.Add(this.label1);
            this.grpYieldMoisture.Controls.Add(this.txtWorkpos);
            this.grpYieldMoisture.Controls.Add(this.lblWorkpos);
            this.grpYieldMoisture.Controls.Add(this.lblFan);
            this.grpYieldMoisture.Controls.Add(this.txtConcavespeed);
            this.grpYieldMoisture.Controls.Add(this.txtYield);
            this.grpYieldMoisture.Controls.Add(this.txtMoisture);
            this.grpYieldMoisture.Controls.Add(this.txtWeight);
            this.grpYieldMoisture.Location = new System.Drawing.Point(12, 12);
            this.grpYieldMoisture.Name = "grpYieldMoisture";
            this.grpYieldMoisture.Size = new System.Drawing.Size(340, 254);
            this.grpYieldMoisture.TabIndex = 18;
            this.grpYieldMoisture.TabStop = false;
            this.grpYieldMoisture.Text = "grpYieldMoisture";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(29, 235);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 13);
            this.label5.TabIndex = 28;
            this.label5.Text = "Fuelflow";
            // 
            // txtfuelflow
            // 
            this.txtfuelflow.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtfuelflow.Location = new System.Drawing.Point(117, 230);
            this.txtfuelflow.Name = "txtfuelflow";
            this.txtfuelflow.ReadOnly = true;
            this.txtfuelflow.Size = new System.Drawing.Size(98, 22);
            this.txtfuelflow.TabIndex = 27;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 207);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 13);
            this.label2.TabIndex = 26;
            this.label2.Text = "Yieldcal";
            // 
            // txtyieldcal
            // 
            this.txtyieldcal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtyieldcal.Location = new System.Drawing.Point(117, 202);
            this.txtyieldcal.Name = "txtyieldcal";
            this.txtyieldcal.ReadOnly = true;
            this.txtyieldcal.Size = new System.Drawing.Size(98, 22);
            this.txtyieldcal.TabIndex = 25;
            // 
            // lblYieldUnit
            // 
            this.lblYieldUnit.AutoSize = true;
            this.lblYieldUnit.Location = new System.Drawing.Point(221, 24);
            this.lblYieldUnit.Name = "lblYieldUnit";
            this.lblYieldUnit.Size = new System.Drawing.Size(30, 13);
            this.lblYieldUnit.TabIndex = 24;
            this.lblYieldUnit.Text = "kg/h";
            // 
            // txtWorkPos3
            // 
            this.txtWorkPos3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWorkPos3.ForeColor = System.Drawing.Color.Blue;
            this.txtWorkPos3.Location = new System.Drawing.Point(264, 122);
            this.txtWorkPos3.Name = "txtWorkPos3";
            this.txtWorkPos3.ReadOnly = true;
            this.txtWorkPos3.Size = new System.Drawing.Size(59, 22);
            this.txtWorkPos3.TabIndex = 23;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(247, 127);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(15, 13);
            this.label7.TabIndex = 22;
            this.label7.Text = "m";
            this.label7.Visible = false;
            // 
            // lblCropname
            // 
            this.lblCropname.AutoSize = true;
            this.lblCropname.Location = new System.Drawing.Point(269, 179);
            this.lblCropname.Name = "lblCropname";
            this.lblCropname.Size = new System.Drawing.Size(54, 13);
            this.lblCropname.TabIndex = 21;
            this.lblCropname.Text = "cropname";
            this.lblCropname.Visible = false;
            // 
            // txtAStatus
            // 
            this.txtAStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAStatus.Location = new System.Drawing.Point(117, 96);
            this.txtAStatus.Name = "txtAStatus";
            this.txtAStatus.ReadOnly = true;
            this.txtAStatus.Size = new System.Drawing.Size(98, 22);
            this.txtAStatus.TabIndex = 20;
            this.txtAStatus.TextChanged += new System.EventHandler(this.txtAStatus_TextChanged);
            // 
            // lblAStatus
            // 
            this.lblAStatus.AutoSize = true;
            this.lblAStatus.Location = new System.Drawing.Point(26, 101);
            this.lblAStatus.Name = "lblAStatus";
            this.lblAStatus.Size = new System.Drawing.Size(47, 13);
            this.lblAStatus.TabIndex = 19;
            this.lblAStatus.Text = "A-Status";
            // 
            // txtWorkPos2
            // 
            this.txtWorkPos2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWorkPos2.ForeColor = System.Drawing.Color.Blue;
            this.txtWorkPos2.Location = new System.Drawing.Point(182, 122);
            this.txtWorkPos2.Name = "txtWorkPos2";
            this.txtWorkPos2.ReadOnly = true;
            this.txtWorkPos2.Size = new System.Drawing.Size(59, 22);
            this.txtWorkPos2.TabIndex = 18;
            // 
            // timer2
            // 
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.Location = new System.Drawing.Point(12, 283);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(0, 13);
            this.lblError.TabIndex = 29;
            // 
            // frmTestCAN
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(365, 319);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.grpYieldMoisture);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTestCAN";
            this.ShowIcon = false;
            this.Text = "frmTestCAN";
            this.Load += new System.EventHandler(this.frmTestCAN_Load);
            this.grpYieldMoisture.ResumeLayout(false);
            this.grpYieldMoisture.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Container the designer code passes to both timers, so that Dispose can release them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmTestCAN(frmmain mainform,equipmentstruc equip)
        {
            pmainform=mainform;
            // Allocates the shared 8-byte frame buffer before anything else runs, so the timer2
            // sweep and testATU always index a full-length array.
            Yield.TestATU1= new byte[8];

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The equipment is stored after InitializeComponent but before the form is shown, so
            // it is set before frmTestCAN_Load reads its device code.
            mequip=equip;
        }



        private void frmTestCAN_Load(object sender, System.EventArgs e)
        {
        // Devices 16 and 13 relabel the spare rows: the working-position row shows the recording
        // state and the serial-number row shows speed.
        if (mequip.device==16 || mequip.device==13)
            { 
                grpYieldMoisture.Visible=true;
                grpYieldMoisture.Text=equipment.tempequip.name;
            // The serial number is appended to the group caption only when it is non-empty;
            // otherwise the caption is the bare equipment name.
            if (Yield.serialno.Length>0)
                { grpYieldMoisture.Text=equipment.tempequip.name + " " + Yield.serialno;}
                grpYieldMoisture.Left=10;
                grpYieldMoisture.Top=10;
                lblWorkpos.Text="Recording";
                lblFan.Text="Speed";
                lblFan.Visible=true;
                txtSerialno.Visible=true;
                txtReelSpeed.Visible=false;
                label1.Visible=false;
                // When JDGPS is 1, the reel-speed box is reused and widened to show latitude and
                // longitude, which timer1_Tick then fills.
                if (JHGPS.JDGPS==1)
                { txtReelSpeed.Visible=true;
                    txtReelSpeed.Width=200;
                 label1.Visible=true;
                 label1.Text="JD-lat,lon";}
            }
            // Device 4 shows its CAN values in these rows: fan speed in txtSerialno, reel speed in
            // txtReelSpeed and the boom value in txtWorkPos2.
            if (mequip.device==4)
            {
                txtReelSpeed.Width=98;
                grpYieldMoisture.Visible=true;
                grpYieldMoisture.Text=equipment.tempequip.name;
                grpYieldMoisture.Left=10;
                grpYieldMoisture.Top=10;
                lblWorkpos.Text="Workpos";
                lblFan.Text="Fan speed";
                lblFan.Visible=true;
                txtSerialno.Visible=true;
                label1.Visible=true;
                txtReelSpeed.Visible=true;

                txtWorkPos2.Visible=true;
               
            }
            this.Text=equipment.tempequip.name;
            // Centres the form on the primary screen's working area using integer division; a
            // 1024-pixel area and a 381-pixel form give 512 - 190 = 322.
            this.Left=Screen.PrimaryScreen.WorkingArea.Width/2 - this.Width/2;
            this.Top=Screen.PrimaryScreen.WorkingArea.Height/2 - this.Height/2;
            // 250 ms gives four refreshes per second; the timer starts only after the layout above
            // is set.
            timer1.Interval=250;
            timer1.Enabled=true;
        }




	    private void timer1_Tick(object sender, System.EventArgs e)
	    {     
	        int mypos;

            
            // Devices 16 and 13 read values that are already stored in Yield and do not poll the
            // CAN bus here.
            if (mequip.device==16 || mequip.device==13)
            {
   
                // When the equipment does not share the autosteer Bluetooth address, or autosteer
                // is switched off, the equipment link is checked; otherwise the autosteer
                // connection carries the data, so that link is checked and re-queued instead.
                if (equipment.selequip.BTAddress!=autosteer.BTAddress || Setup.AutosteerONOFF==0 )
                 { if (!BTS.EquipmentIsConnected()) 
		    {  mypos = this.Left - pmainform.Left + this.Width;
			    pmainform.QueueConnection(btType.Equipment, 5000);

				
		    }
		}
		else 
		{
		    if (!BTS.AutoSteerIsConnected()) 
		    {  mypos = this.Left - pmainform.Left + this.Width;

			    pmainform.QueueConnection(btType.AutoSteer, 5000);
		    }
		}
		
                // The caption shows the time of the last data update, so a frozen time shows that
                // data has stopped arriving.
                this.Text=equipment.tempequip.name + " "+ Yield.LastUpdate.ToLongTimeString();
                // Version info replaces the group caption once any has been received.
                if (Yield.versioninfo.Length>0)
               { grpYieldMoisture.Text=Yield.versioninfo;}
                            
                txtConcavespeed.Text=Yield.concavespeed.ToString();
                txtAStatus.Text=Yield.autosteerstatus.ToString();
                txtMoisture.Text=Yield.moisture.ToString("0.0");
                txtfuelflow.Text=Yield.fuelflow.ToString("0.0");
                
                lblError.Text=Yield.ErrorMsg;
                
                txtyieldcal.Text=Yield.yieldcal.ToString("0.00");
                txtWeight.Text=Yield.weight.ToString("0.0");
                // Converts the g/l weight to lb/bu and shows both units on the unit label.
                label3.Text="g/l  = " + Yield.convertgltolbbu(Yield.weight).ToString("0.0")  + " lb/bu";
                txtYield.Text=Yield.yield.ToString();
		
		// Converting kg/h to bu/h also needs the weight, because the bushel rate depends on the
		// weight value passed in.
		lblYieldUnit.Text="kg/h  = " + Yield.convertkghtobuh(Yield.yield,Yield.weight).ToString("0") + " bu/h";
                // The reel-speed row shows JD latitude and longitude when JDGPS is 1 and the crop
                // number otherwise, and the crop-name label is moved to sit beside whichever row
                // has room.
                if (JHGPS.JDGPS==1)
		    {label1.Text="JD-lat,lon";
                    txtReelSpeed.Text=JHGPS.pvt_latitude + "," + JHGPS.pvt_longitude;
                    txtReelSpeed.Width=206;
                    // The wide coordinate box covers the crop-name position on its own row, so the
                    // label moves down to the serial-number row.
                    lblCropname.Top=txtSerialno.Top + 5;
                    } else
		    {
			    label1.Text="Crop:";
                      txtReelSpeed.Text=Yield.cropnumber.ToString();
                txtReelSpeed.Width=98;
                lblCropname.Top=txtReelSpeed.Top + 5;
		    }


                // These are forced visible on every tick whatever Load chose, because this row is
                // always filled above.
                label1.Visible=true;
                txtReelSpeed.Visible=true;
                // The crop name is shown only for a crop number above zero; nothing here hides it
                // again if the number later drops to zero.
                if (Yield.cropnumber>0)
                { lblCropname.Visible=true;
                   lblCropname.Text=Yield.cropname;
                }

                // Header width is shown with one decimal and header height as a plain number, in
                // the two bold boxes beside the recording state.
                txtWorkPos2.Text=Yield.headerwidth.ToString("0.0");
                txtWorkPos3.Text=Yield.headerheight.ToString();

                  // txtSerialno carries the speed here; Load relabelled that row "Speed".
                  txtSerialno.Text=Yield.gspeed.ToString();

                // Only a value of exactly 1 counts as recording; any other value shows OFF, and
                // both texts come from Setup.Getrmstring.
                if (Yield.recording==1)
				{ txtWorkpos.Text=Setup.Getrmstring("ON","ON");}
				else
				{ txtWorkpos.Text=Setup.Getrmstring("OFF","OFF"); }

          
            }
            else
            {
	        // The bus is read only while no CAN error is recorded; after an error each tick takes
	        // the re-initialise path below.
	        if (Yield.CANerror==0)
	        {   mypos=Yield.checkCANBus();
		       // A positive return from checkCANBus is the condition for updating the boxes; zero
		       // or a negative value leaves them unchanged.
		       if (mypos>0)	
			       {
				       // Only device 4 has fields mapped here; any other device on this branch
				       // polls the bus but shows nothing.
				       if (mequip.device==4)
				       { this.Text=equipment.tempequip.name + " "+ Yield.LastUpdate.ToLongTimeString();
			           
					       txtConcavespeed.Text=Yield.concavespeed.ToString();
							txtMoisture.Text=Yield.moisture.ToString();
				           		txtWeight.Text=Yield.weight.ToString();
					       txtYield.Text=Yield.yield.ToString();

					       txtSerialno.Text=Yield.fanspeed.ToString();
					       txtReelSpeed.Text=Yield.haspelspeed.ToString();

					        // The box shows the boom1 value of the selected equipment rather than
					        // a CAN reading, and the working-position box shows header height.
					        txtWorkPos2.Text=equipment.selequip.boom1.ToString();
					       txtWorkpos.Text=Yield.headerheight.ToString();
				       }
		   

			       }
				
	        }
	        else
	        {
	            // After more than 50 errors the timer is disabled, but re-initialisation is still
	            // tried once more on this tick.
	            if (Yield.errorcounter>50) timer1.Enabled=false;
        				
                   // The adapter is re-initialised on every failed tick for the device of
                   // tempequip.
                   Yield.initPEAK_CAN(equipment.tempequip.device); 

		       // The caption shows the numeric CAN error code in place of the update time.
		       this.Text=equipment.tempequip.name + " "+Setup.Getrmstring("Error","Error in") + " CAN-bus: " + Yield.CANerror;
	        }
            }



	        
      }

        /// <summary>
        /// Handles the OK button.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // The timer is stopped and disposed before Close, so no tick runs against the closing
            // form.
            timer1.Enabled=false;
            timer1.Dispose();
            this.Close();
        }

        /// <summary>
        /// Sends five extended CAN frames in a fixed order. A failed write is logged to
        /// CANError.log and the sequence goes on. The method sleeps 100 ms after each write, plus
        /// 100 ms after the first, which blocks the UI thread for about 600 ms.
        /// </summary>
        private void btnRight_Click(object sender, System.EventArgs e)
        {
            // One message object and its 8-byte DATA array are reused for all five frames, and
            // every byte is rewritten before each write so no data carries over.
            TPCANMsg msg= new TPCANMsg();//send simple test frame
            msg.DATA = new Byte[8];

            msg.ID=(UInt32)0x10D9132A;// 282661674
            msg.LEN=(Byte)8;
            // Both identifiers used here are above the 11-bit range, so each frame must be sent
            // with the extended 29-bit identifier type.
            msg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;


            msg.DATA[0]=0x01;
            msg.DATA[1]=0x15;
            msg.DATA[2]=0x05;
            msg.DATA[3]=0x00;
            msg.DATA[4]=0x00;
            msg.DATA[5]=0x81;
            msg.DATA[6]=Byte.MaxValue;
            msg.DATA[7]=Byte.MaxValue;
    
            TPCANStatus result = PCANBasic.Write(Yield.m_PcanHandle, ref msg);
             System.Threading.Thread.Sleep(100);

            if (result != TPCANStatus.PCAN_ERROR_OK)
            {
                 // The identifier is logged in decimal, so 0x10D9132A appears as 282661674.
                 error.glog("Right " + msg.ID + " CANbus error =" + result,"CANError.log");                
            }
             System.Threading.Thread.Sleep(100);
            msg.ID=(UInt32)0x18D82A13;
            msg.LEN=8;
            msg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            msg.DATA[0]=0x01;
            msg.DATA[1]=0x11;
            msg.DATA[2]=Byte.MaxValue;
            msg.DATA[3]=Byte.MaxValue;
            msg.DATA[4]=Byte.MaxValue;
            msg.DATA[5]=Byte.MaxValue;
            msg.DATA[6]=Byte.MaxValue;
            msg.DATA[7]=Byte.MaxValue;
   
            result = PCANBasic.Write(Yield.m_PcanHandle, ref msg);
             System.Threading.Thread.Sleep(100);
            if (result != TPCANStatus.PCAN_ERROR_OK)
            {
                 error.glog("Right " + msg.ID + " CANbus error =" + result,"CANError.log");                
            }
            // In this third frame, byte 2 is 0x01; the left handler sends 0x02 in the same
            // position.
            msg.ID=(UInt32)0x10D7132A;
            msg.LEN=8;
            msg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            msg.DATA[0]=0x04;
            msg.DATA[1]=0x20;
            msg.DATA[2]=0x01;
            msg.DATA[3]=0x00;
            msg.DATA[4]=Byte.MaxValue;
            msg.DATA[5]=Byte.MaxValue;
            msg.DATA[6]=Byte.MaxValue;
            msg.DATA[7]=Byte.MaxValue;

	    
            result = PCANBasic.Write(Yield.m_PcanHandle, ref msg);
            System.Threading.Thread.Sleep(100);

            if (result != TPCANStatus.PCAN_ERROR_OK)
            {
                 error.glog("Right " + msg.ID + " CANbus error =" + result,"CANError.log");                
            }

            msg.ID=(UInt32)0x18D82A13;
            msg.LEN=8;
            msg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            msg.DATA[0]=0x00;
            // Byte 1 here is 0x19; the left handler sends 0x09 in the same position.
            msg.DATA[1]=0x19;
            msg.DATA[2]=Byte.MaxValue;
            msg.DATA[3]=Byte.MaxValue;
            msg.DATA[4]=Byte.MaxValue;
            msg.DATA[5]=Byte.MaxValue;
            msg.DATA[6]=0x00;
            msg.DATA[7]=00;
        
	        result = PCANBasic.Write(Yield.m_PcanHandle, ref msg);
            System.Threading.Thread.Sleep(100);
            if (result != TPCANStatus.PCAN_ERROR_OK)
            {
                 error.glog("Right " + msg.ID + " CANbus error =" + result,"CANError.log");                
            }

            msg.ID=(UInt32)0x10D9132A;// 282661674
            msg.LEN=(Byte)8;
            msg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;


            msg.DATA[0]=0x01;
            msg.DATA[1]=0x19;
            msg.DATA[2]=0x05;
            msg.DATA[3]=0x00;
            msg.DATA[4]=0x00;
            msg.DATA[5]=0x81;
            msg.DATA[6]=Byte.MaxValue;
            msg.DATA[7]=Byte.MaxValue;

	        result = PCANBasic.Write(Yield.m_PcanHandle, ref msg);
            System.Threading.Thread.Sleep(100);
            if (result != TPCANStatus.PCAN_ERROR_OK)
            {
                 error.glog("Right " + msg.ID + " CANbus error =" + result,"CANError.log");                
            }

 
        }

        /// <summary>
        /// Sends the same five-frame sequence as btnRight_Click, with the same delays and logging.
        /// It differs only in byte 2 of the third frame (0x02) and byte 1 of the fourth frame
        /// (0x09).
        /// </summary>
        private void btnLeft_Click(object sender, System.EventArgs e)
        {
            TPCANMsg msg= new TPCANMsg();//send simple test frame
            msg.DATA = new Byte[8];

            msg.ID=(UInt32)0x10D9132A;// 282661674
            msg.LEN=(Byte)8;
            msg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;


            msg.DATA[0]=0x01;
            msg.DATA[1]=0x15;
            msg.DATA[2]=0x05;
            msg.DATA[3]=0x00;
            msg.DATA[4]=0x00;
            msg.DATA[5]=0x81;
            msg.DATA[6]=Byte.MaxValue;
            msg.DATA[7]=Byte.MaxValue;
    
            TPCANStatus result = PCANBasic.Write(Yield.m_PcanHandle, ref msg);
            System.Threading.Thread.Sleep(100);

            if (result != TPCANStatus.PCAN_ERROR_OK)
            {
                 error.glog("Right " + msg.ID + " CANbus error =" + result,"CANError.log");                
            }
            System.Threading.Thread.Sleep(100);
            msg.ID=(UInt32)0x18D82A13;
            msg.LEN=8;
            msg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            msg.DATA[0]=0x01;
            msg.DATA[1]=0x11;
            msg.DATA[2]=Byte.MaxValue;
            msg.DATA[3]=Byte.MaxValue;
            msg.DATA[4]=Byte.MaxValue;
            msg.DATA[5]=Byte.MaxValue;
            msg.DATA[6]=Byte.MaxValue;
            msg.DATA[7]=Byte.MaxValue;

            result = PCANBasic.Write(Yield.m_PcanHandle, ref msg);
            System.Threading.Thread.Sleep(100);
            if (result != TPCANStatus.PCAN_ERROR_OK)
            {
                 error.glog("Right " + msg.ID + " CANbus error =" + result,"CANError.log");                
            }
            msg.ID=(UInt32)0x10D7132A;
            msg.LEN=8;
            msg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            msg.DATA[0]=0x04;
            msg.DATA[1]=0x20;
            msg.DATA[2]=0x02;
            msg.DATA[3]=0x00;
            msg.DATA[4]=Byte.MaxValue;
            msg.DATA[5]=Byte.MaxValue;
            msg.DATA[6]=Byte.MaxValue;
            msg.DATA[7]=Byte.MaxValue;
             result = PCANBasic.Write(Yield.m_PcanHandle, ref msg);
             System.Threading.Thread.Sleep(100);
	        if (result != TPCANStatus.PCAN_ERROR_OK)
            {
                 error.glog("Right " + msg.ID + " CANbus error =" + result,"CANError.log");                
            }
           
            msg.ID=(UInt32)0x18D82A13;
            msg.LEN=8;
            msg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            msg.DATA[0]=0x00;
            msg.DATA[1]=0x09;
            msg.DATA[2]=Byte.MaxValue;
            msg.DATA[3]=Byte.MaxValue;
            msg.DATA[4]=Byte.MaxValue;
            msg.DATA[5]=Byte.MaxValue;
            msg.DATA[6]=0x00;
            msg.DATA[7]=0x00;
            result = PCANBasic.Write(Yield.m_PcanHandle, ref msg);
             System.Threading.Thread.Sleep(100);
            if (result != TPCANStatus.PCAN_ERROR_OK)
            {
                 error.glog("Right " + msg.ID + " CANbus error =" + result,"CANError.log");                
            }

            msg.ID=(UInt32)0x10D9132A;// 282661674
            msg.LEN=(Byte)8;
            msg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;


            msg.DATA[0]=0x01;
            msg.DATA[1]=0x19;
            msg.DATA[2]=0x05;
            msg.DATA[3]=0x00;
            msg.DATA[4]=0x00;
            msg.DATA[5]=0x81;
            msg.DATA[6]=Byte.MaxValue;
            msg.DATA[7]=Byte.MaxValue;
    
 	        result = PCANBasic.Write(Yield.m_PcanHandle, ref msg);
             System.Threading.Thread.Sleep(100);
            if (result != TPCANStatus.PCAN_ERROR_OK)
            {
                 error.glog("Right " + msg.ID + " CANbus error =" + result,"CANError.log");                
            }
        }

        /// <summary>
        /// Toggles the timer2 sweep. Starting the sweep resets TestNo to 1 and seeds TestATU1 with
        /// the same bytes the left handler sends in its third frame.
        /// </summary>
        private void btnTestATU_Click(object sender, System.EventArgs e)
        {
            timer2.Interval=3000;
            if (timer2.Enabled) timer2.Enabled=false;
	    else
            {        TestNo=1;
            Yield.TestATU1[0]=0x04;
            Yield.TestATU1[1]=0x20;
            Yield.TestATU1[2]=0x02;
            Yield.TestATU1[3]=0x00;
            Yield.TestATU1[4]=Byte.MaxValue;
            Yield.TestATU1[5]=Byte.MaxValue;
            Yield.TestATU1[6]=Byte.MaxValue;
            Yield.TestATU1[7]=Byte.MaxValue;
            // The first frame goes out on the first tick, 3 s later, when TestNo is already 2.
            timer2.Enabled = true;
            }
        }

        /// <summary>
        /// Sweeps the bytes of TestATU1 one step per tick and sends the result. Each range sweeps
        /// one byte and sets the bytes before it back to their seed values; for example, TestNo 300
        /// gives byte 0 = 0x04 and byte 1 = 300 - 256 = 44.
        /// </summary>
        private void timer2_Tick(object sender, System.EventArgs e)
        {
            TestNo+=1;
            // TestNo 2 to 255 goes straight into byte 0.
            if (TestNo<256)
                Yield.TestATU1[0]= (byte)TestNo; else
                {  Yield.TestATU1[0] = 0x04;
                    // From 256 to 511, byte 0 is held at 0x04 and byte 1 runs from 0 to 255.
                    if (TestNo<512)
                    {Yield.TestATU1[1]=(byte)(TestNo-256);
                    }
                    else
                    {Yield.TestATU1[1]=0x20;
                        // From 512 to 767, byte 1 is held at 0x20 and byte 3 runs from 0 to 255;
                        // byte 2 is never changed and stays 0x02.
                        if (TestNo<768)
                        {  Yield.TestATU1[3] =(byte)(TestNo-512);}
                        else
                        { Yield.TestATU1[3]= 0x00;
                            // From 768 to 1023, byte 3 is back at 0 and byte 4 runs from 0 to 255.
                            if (TestNo<1024)
                            {  Yield.TestATU1[4]= (byte)(TestNo-768);}
                            else
                            { Yield.TestATU1[4]= Byte.MaxValue;
                                // From 1024, byte 4 is held at 0xFF and byte 5 steps until 1279.
                                // After that, every tick resends the same frame until the sweep is
                                // toggled off.
                                if (TestNo<1279)
                                {  Yield.TestATU1[5]= (byte)(TestNo-1012);}
                                else
                                {  Yield.TestATU1[5]= Byte.MaxValue;
                                }
                            }
                        }
                    }
                }

            // The send blocks the UI thread for about 600 ms on every 3-second tick.
            testATU();
        }

        /// <summary>
        /// Sends the same five-frame sequence as btnRight_Click. The third frame carries the eight
        /// bytes currently in Yield.TestATU1, which timer2_Tick updates before each call.
        /// </summary>
        private void testATU()
        {
            

            TPCANMsg msg= new TPCANMsg();//send simple test frame
            msg.DATA = new Byte[8];
           
            msg.ID=(UInt32)0x10D9132A;// 282661674
            msg.LEN=(Byte)8;
            msg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;


            msg.DATA[0]=0x01;
            msg.DATA[1]=0x15;
            msg.DATA[2]=0x05;
            msg.DATA[3]=0x00;
            msg.DATA[4]=0x00;
            msg.DATA[5]=0x81;
            msg.DATA[6]=Byte.MaxValue;
            msg.DATA[7]=Byte.MaxValue;
    
            TPCANStatus result = PCANBasic.Write(Yield.m_PcanHandle, ref msg);
             System.Threading.Thread.Sleep(100);

            if (result != TPCANStatus.PCAN_ERROR_OK)
            {
                 error.glog("Right " + msg.ID + " CANbus error =" + result,"CANError.log");                
            }
             System.Threading.Thread.Sleep(100);
            msg.ID=(UInt32)0x18D82A13;
            msg.LEN=8;
            msg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            msg.DATA[0]=0x01;
            msg.DATA[1]=0x11;
            msg.DATA[2]=Byte.MaxValue;
            msg.DATA[3]=Byte.MaxValue;
            msg.DATA[4]=Byte.MaxValue;
            msg.DATA[5]=Byte.MaxValue;
            msg.DATA[6]=Byte.MaxValue;
            msg.DATA[7]=Byte.MaxValue;
   
            result = PCANBasic.Write(Yield.m_PcanHandle, ref msg);
             System.Threading.Thread.Sleep(100);
            if (result != TPCANStatus.PCAN_ERROR_OK)
            {
                 error.glog("Right " + msg.ID + " CANbus error =" + result,"CANError.log");                
            }
            msg.ID=(UInt32)0x10D7132A;// 282530602
            msg.LEN=8;
            msg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            // The bytes are copied one by one into this message's own DATA array, so later changes
            // to TestATU1 do not affect a frame already written.
            msg.DATA[0]=Yield.TestATU1[0];
            msg.DATA[1]=Yield.TestATU1[1];
            msg.DATA[2]=Yield.TestATU1[2];
            msg.DATA[3]=Yield.TestATU1[3];
            msg.DATA[4]=Yield.TestATU1[4];
            msg.DATA[5]=Yield.TestATU1[5];
            msg.DATA[6]=Yield.TestATU1[6];
            msg.DATA[7]=Yield.TestATU1[7];

	    
            result = PCANBasic.Write(Yield.m_PcanHandle, ref msg);
            System.Threading.Thread.Sleep(100);

            if (result != TPCANStatus.PCAN_ERROR_OK)
            {
                 error.glog("Right " + msg.ID + " CANbus error =" + result,"CANError.log");                
            }

            msg.ID=(UInt32)0x18D82A13;
            msg.LEN=8;
            msg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            msg.DATA[0]=0x00;
            msg.DATA[1]=0x19;
            msg.DATA[2]=Byte.MaxValue;
            msg.DATA[3]=Byte.MaxValue;
            msg.DATA[4]=Byte.MaxValue;
            msg.DATA[5]=Byte.MaxValue;
            msg.DATA[6]=0x00;
            msg.DATA[7]=00;
        
	        result = PCANBasic.Write(Yield.m_PcanHandle, ref msg);
            System.Threading.Thread.Sleep(100);
            if (result != TPCANStatus.PCAN_ERROR_OK)
            {
                 error.glog("Right " + msg.ID + " CANbus error =" + result,"CANError.log");                
            }

            msg.ID=(UInt32)0x10D9132A;// 282661674
            msg.LEN=(Byte)8;
            msg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;


            msg.DATA[0]=0x01;
            msg.DATA[1]=0x19;
            msg.DATA[2]=0x05;
            msg.DATA[3]=0x00;
            msg.DATA[4]=0x00;
            msg.DATA[5]=0x81;
            msg.DATA[6]=Byte.MaxValue;
            msg.DATA[7]=Byte.MaxValue;

	        result = PCANBasic.Write(Yield.m_PcanHandle, ref msg);
            System.Threading.Thread.Sleep(100);
            if (result != TPCANStatus.PCAN_ERROR_OK)
            {
                 error.glog("Right " + msg.ID + " CANbus error =" + result,"CANError.log");                
            }
        }

        /// <summary>
        /// Wired to the A-Status box, which timer1_Tick rewrites on every tick; the handler does
        /// nothing.
        /// </summary>
        private void txtAStatus_TextChanged(object sender, System.EventArgs e)
        {
        
        }



    }
}
