/*
 * Replays a recorded log of text lines into the main form, passing each line to
 * pmainform.port_OnRead as if it had just arrived. Lines are read either one per click or on a
 * timer whose interval comes from txtTimer. Both paths share the single reader srgps_logfile and
 * the lineno counter. The reader is opened from txtPath on the first read and closed on Stop or
 * when the form closes.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ZALRERIX.GPS
{
	/// <summary>
	/// Form that reads and replays an old gpslog file
	/// </summary>
	public class frmGPSlog : System.Windows.Forms.Form
	{
		private frmmain		pmainform;
		private StreamReader	srgps_logfile;

		bool FileIsOpen = false;
		/// <summary>
		/// Counts lines across both read paths and is never reset, so it keeps growing when replay
		/// restarts from the top.
		/// </summary>
		int	 lineno  = 0;

		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.TextBox txtPath;
		private System.Windows.Forms.Button btnReadLine;
		private System.Windows.Forms.Button btnReadTimer;
		private System.Windows.Forms.TextBox txtTimer;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components = null;

		public frmGPSlog(frmmain mainform)
		{
			InitializeComponent();
			pmainform = mainform;
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			if (srgps_logfile != null)
			{
				// The timer stays off while a tick runs and is switched back on only at the end;
				// any early return leaves it stopped.
				timer1.Enabled = false;
				string data = "";
				// A reader that is already at its end is reopened from txtPath, so replay starts
				// again at the first line.
				if (srgps_logfile.EndOfStream)
				{
					srgps_logfile.Close();
					srgps_logfile = new StreamReader(txtPath.Text);
				}

				data = srgps_logfile.ReadLine();
				if (data == null)
					return;
				lineno++;
				setlabel(data);
				// An empty line is replaced by the next line, which is forwarded but neither
				// counted nor shown on the labels.
				if (data.Length == 0)
					data = srgps_logfile.ReadLine();
				// A line is forwarded only while more lines remain, so the file's last line is
				// shown but not passed on, and the timer stays off.
				if (!srgps_logfile.EndOfStream)
				{
					if (data.Length>0)
					{
						pmainform.port_OnRead(data);
					}
					// A one-character entry, and text that is not a number from 1 to 32767, is
					// ignored and the previous interval kept.
					short interval;
					if (txtTimer.Text.Length>1 && short.TryParse(txtTimer.Text, out interval) && interval > 0)
					{
						timer1.Interval = interval;
					}
					timer1.Enabled = true;
				}
			}
			else
				timer1.Enabled = false;
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			openFileDialog1.Filter = "GPS files (gps.log;*.log)|gps.log;*log";
			if (openFileDialog1.InitialDirectory.Length==0) 
				openFileDialog1.InitialDirectory = Setup.logspath;
			openFileDialog1.Multiselect = false;
			if (openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				txtPath.Text = openFileDialog1.FileName;
			}

		}
		private System.Windows.Forms.OpenFileDialog openFileDialog1;

		private void frmGPSlog_Load(object sender, System.EventArgs e)
		{
			// The form is centred horizontally, and its bottom edge sits at the vertical middle of
			// the working area.
			this.Left    = Screen.PrimaryScreen.WorkingArea.Width /2 - this.Width /2;
			this.Top     = Screen.PrimaryScreen.WorkingArea.Height /2 - this.Height;
			txtPath.Text = Setup.logspath + "\\gps.log";
		}
		private System.Windows.Forms.Button btnClose;

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			if (FileIsOpen){
			}
			Close();		
		}

		private void btnReadLine_Click(object sender, System.EventArgs e)
		{
			// Later clicks continue from wherever the shared reader stands, including after a
			// timer replay.
			if (srgps_logfile == null)
			{
				srgps_logfile = new StreamReader(txtPath.Text);
			}
			string data;

			data = srgps_logfile.ReadLine();
			if (data == null)
				return;
			lineno++;

			pmainform.port_OnRead(data);
			setlabel(data);
		}

		private System.Windows.Forms.Label lblGPS;
		private System.Windows.Forms.Label lblTime;
		private System.Windows.Forms.Label lblLine;

		private void setlabel(string data)
		{
			lblGPS.Text = data;
			lblLine.Text = lineno.ToString();
			// IndexOf > 0 needs the tag after the first character: "$GPGGA,..." matches at index
			// 3, but a line starting with "GGA" does not.
			if (data.IndexOf("GGA")>0)
			{
				NMEASentenceGGA nmea;
				nmea = new NMEASentenceGGA(data);
				lblTime.Text = "UTC=" + nmea.DateTime.ToLongTimeString();
			}
			if (data.IndexOf("RMC")>0)
			{
				NMEASentenceRMC nmea;
				nmea = new NMEASentenceRMC(data);
				lblTime.Text = "RMC=" + nmea.DateTime.ToShortDateString() + "  " + nmea.DateTime.ToLongTimeString();
			}
		}

		private void btnReadTimer_Click(object sender, System.EventArgs e)
		{
			// The button caption doubles as the running flag, with "Stop" meaning timer replay is
			// active.
			if (btnReadTimer.Text=="Stop")
			{
				timer1.Enabled = false;
				btnReadTimer.Text = "Read w. Timer";
				srgps_logfile.Close();
				srgps_logfile = null;
				return;
			}
			if (srgps_logfile == null)
			{
				srgps_logfile = new StreamReader(txtPath.Text);
			}
			string data;

			// This first line is forwarded at once, without being counted or shown, and the ticks
			// carry on from the second line.
			data = srgps_logfile.ReadLine();

			pmainform.port_OnRead(data);
			short interval;
			// Unlike the tick handler, this accepts a one-character entry, so "5" gives 5 ms.
			if (short.TryParse(txtTimer.Text, out interval) && interval > 0)
				timer1.Interval = interval;
			timer1.Enabled = true;
			btnReadTimer.Text = "Stop";
		}

		private void frmGPSlog_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			timer1.Enabled = false;
			// The reader can still be open here, because single-line reads never close it.
			if (srgps_logfile != null)
				srgps_logfile.Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.txtPath = new System.Windows.Forms.TextBox();
			this.btnReadLine = new System.Windows.Forms.Button();
			this.btnReadTimer = new System.Windows.Forms.Button();
			this.txtTimer = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.btnClose = new System.Windows.Forms.Button();
			this.lblGPS = new System.Windows.Forms.Label();
			this.lblTime = new System.Windows.Forms.Label();
			this.lblLine = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(456, 21);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(84, 26);
			this.btnBrowse.TabIndex = 0;
			this.btnBrowse.Text = "Browse";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// txtPath
			// 
			this.txtPath.Location = new System.Drawing.Point(24, 25);
			this.txtPath.Name = "txtPath";
			this.txtPath.Size = new System.Drawing.Size(413, 20);
			this.txtPath.TabIndex = 1;
			// 
			// btnReadLine
			// 
			this.btnReadLine.Location = new System.Drawing.Point(24, 67);
			this.btnReadLine.Name = "btnReadLine";
			this.btnReadLine.Size = new System.Drawing.Size(84, 26);
			this.btnReadLine.TabIndex = 2;
			this.btnReadLine.Text = "Read line";
			this.btnReadLine.UseVisualStyleBackColor = true;
			this.btnReadLine.Click += new System.EventHandler(this.btnReadLine_Click);
			// 
			// btnReadTimer
			// 
			this.btnReadTimer.Location = new System.Drawing.Point(114, 67);
			this.btnReadTimer.Name = "btnReadTimer";
			this.btnReadTimer.Size = new System.Drawing.Size(135, 26);
			this.btnReadTimer.TabIndex = 3;
			this.btnReadTimer.Text = "Read w. Timer";
			this.btnReadTimer.UseVisualStyleBackColor = true;
			this.btnReadTimer.Click += new System.EventHandler(this.btnReadTimer_Click);
			// 
			// txtTimer
			// 
			this.txtTimer.Location = new System.Drawing.Point(255, 71);
			this.txtTimer.Name = "txtTimer";
			this.txtTimer.Size = new System.Drawing.Size(48, 20);
			this.txtTimer.TabIndex = 4;
			this.txtTimer.Text = "200";
			this.txtTimer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(309, 74);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(20, 13);
			this.label1.TabIndex = 5;
			this.label1.Text = "ms";
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(456, 128);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(84, 26);
			this.btnClose.TabIndex = 6;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// lblGPS
			// 
			this.lblGPS.AutoSize = true;
			this.lblGPS.Location = new System.Drawing.Point(21, 106);
			this.lblGPS.Name = "lblGPS";
			this.lblGPS.Size = new System.Drawing.Size(38, 13);
			this.lblGPS.TabIndex = 7;
			this.lblGPS.Text = "NMEA";
			// 
			// lblTime
			// 
			this.lblTime.AutoSize = true;
			this.lblTime.Location = new System.Drawing.Point(21, 135);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(58, 13);
			this.lblTime.TabIndex = 8;
			this.lblTime.Text = "Date/Time";
			// 
			// lblLine
			// 
			this.lblLine.AutoSize = true;
			this.lblLine.Location = new System.Drawing.Point(218, 135);
			this.lblLine.Name = "lblLine";
			this.lblLine.Size = new System.Drawing.Size(65, 13);
			this.lblLine.TabIndex = 9;
			this.lblLine.Text = "Line-number";
			// 
			// frmGPSlog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(559, 166);
			this.Controls.Add(this.lblLine);
			this.Controls.Add(this.lblTime);
			this.Controls.Add(this.lblGPS);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtTimer);
			this.Controls.Add(this.btnReadTimer);
			this.Controls.Add(this.btnReadLine);
			this.Controls.Add(this.txtPath);
			this.Controls.Add(this.btnBrowse);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmGPSlog";
			this.Text = "frmGPSlog";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmGPSlog_FormClosing);
			this.Load += new System.EventHandler(this.frmGPSlog_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
