/*
 * Shows how tightly a set of recorded GPS fixes clusters around their mean position. The
 * constructor stores a prior average position and a weight; average() sums every point held in
 * Draw2D.DrawGPSpoint, folds in the prior position weight times, divides to get the mean, then
 * sorts each point into one of five distance bands around that mean and shows the band shares as
 * percentages with the largest distance. Load centers the window and sets unit-dependent captions
 * through UpdateUI, which average() later copies into log entries written at fixed point counts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZALRERIX.GPS
{
	/// <summary>
	/// This is the accuracy display.
	/// </summary>
	public class frmaverage : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnclose;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtLat;
		private System.Windows.Forms.TextBox txtLon;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtcount;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txt05m;
		private System.Windows.Forms.TextBox txt1m;
		private System.Windows.Forms.TextBox txt2m;
		private System.Windows.Forms.TextBox txt3m;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtmaxdist;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtmore3m;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(frmaverage));
			this.btnclose=new System.Windows.Forms.Button();
			this.label1=new System.Windows.Forms.Label();
			this.label2=new System.Windows.Forms.Label();
			this.txtLat=new System.Windows.Forms.TextBox();
			this.txtLon=new System.Windows.Forms.TextBox();
			this.label3=new System.Windows.Forms.Label();
			this.txtcount=new System.Windows.Forms.TextBox();
			this.label4=new System.Windows.Forms.Label();
			this.label5=new System.Windows.Forms.Label();
			this.label6=new System.Windows.Forms.Label();
			this.label7=new System.Windows.Forms.Label();
			this.txt05m=new System.Windows.Forms.TextBox();
			this.txt1m=new System.Windows.Forms.TextBox();
			this.txt2m=new System.Windows.Forms.TextBox();
			this.txt3m=new System.Windows.Forms.TextBox();
			this.label8=new System.Windows.Forms.Label();
			this.txtmaxdist=new System.Windows.Forms.TextBox();
			this.label9=new System.Windows.Forms.Label();
			this.txtmore3m=new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// btnclose
			// 
			this.btnclose.Location=new System.Drawing.Point(379,181);
			this.btnclose.Name="btnclose";
			this.btnclose.Size=new System.Drawing.Size(116,32);
			this.btnclose.TabIndex=1;
			this.btnclose.Text="Close";
			this.btnclose.UseVisualStyleBackColor=true;
			this.btnclose.Click+=new System.EventHandler(this.btnclose_Click);
			// 
			// label1
			// 
			this.label1.AutoSize=true;
			this.label1.Location=new System.Drawing.Point(12,18);
			this.label1.Name="label1";
			this.label1.Size=new System.Drawing.Size(73,13);
			this.label1.TabIndex=2;
			this.label1.Text="Avg. Latitude:";
			// 
			// label2
			// 
			this.label2.AutoSize=true;
			this.label2.Location=new System.Drawing.Point(252,18);
			this.label2.Name="label2";
			this.label2.Size=new System.Drawing.Size(82,13);
			this.label2.TabIndex=3;
			this.label2.Text="Avg. Longitude:";
			// 
			// txtLat
			// 
			this.txtLat.Location=new System.Drawing.Point(91,15);
			this.txtLat.Name="txtLat";
			this.txtLat.ReadOnly=true;
			this.txtLat.Size=new System.Drawing.Size(155,20);
			this.txtLat.TabIndex=4;
			// 
			// txtLon
			// 
			this.txtLon.Location=new System.Drawing.Point(340,15);
			this.txtLon.Name="txtLon";
			this.txtLon.ReadOnly=true;
			this.txtLon.Size=new System.Drawing.Size(155,20);
			this.txtLon.TabIndex=5;
			// 
			// label3
			// 
			this.label3.AutoSize=true;
			this.label3.Location=new System.Drawing.Point(12,50);
			this.label3.Name="label3";
			this.label3.Size=new System.Drawing.Size(103,13);
			this.label3.TabIndex=6;
			this.label3.Text="Total position count:";
			// 
			// txtcount
			// 
			this.txtcount.Location=new System.Drawing.Point(121,47);
			this.txtcount.Name="txtcount";
			this.txtcount.ReadOnly=true;
			this.txtcount.Size=new System.Drawing.Size(78,20);
			this.txtcount.TabIndex=7;
			// 
			// label4
			// 
			this.label4.AutoSize=true;
			this.label4.Location=new System.Drawing.Point(12,76);
			this.label4.Name="label4";
			this.label4.Size=new System.Drawing.Size(84,13);
			this.label4.TabIndex=8;
			this.label4.Text="Positions < 0.5m";
			// 
			// label5
			// 
			this.label5.AutoSize=true;
			this.label5.Location=new System.Drawing.Point(12,100);
			this.label5.Name="label5";
			this.label5.Size=new System.Drawing.Size(78,13);
			this.label5.TabIndex=9;
			this.label5.Text="Positions < 1 m";
			// 
			// label6
			// 
			this.label6.AutoSize=true;
			this.label6.Location=new System.Drawing.Point(12,126);
			this.label6.Name="label6";
			this.label6.Size=new System.Drawing.Size(78,13);
			this.label6.TabIndex=10;
			this.label6.Text="Positions < 2 m";
			// 
			// label7
			// 
			this.label7.AutoSize=true;
			this.label7.Location=new System.Drawing.Point(12,154);
			this.label7.Name="label7";
			this.label7.Size=new System.Drawing.Size(78,13);
			this.label7.TabIndex=11;
			this.label7.Text="Positions < 3 m";
			this.label7.Click+=new System.EventHandler(this.label7_Click);
			// 
			// txt05m
			// 
			this.txt05m.Location=new System.Drawing.Point(121,73);
			this.txt05m.Name="txt05m";
			this.txt05m.ReadOnly=true;
			this.txt05m.Size=new System.Drawing.Size(78,20);
			this.txt05m.TabIndex=12;
			// 
			// txt1m
			// 
			this.txt1m.Location=new System.Drawing.Point(121,97);
			this.txt1m.Name="txt1m";
			this.txt1m.ReadOnly=true;
			this.txt1m.Size=new System.Drawing.Size(78,20);
			this.txt1m.TabIndex=13;
			// 
			// txt2m
			// 
			this.txt2m.Location=new System.Drawing.Point(121,123);
			this.txt2m.Name="txt2m";
			this.txt2m.ReadOnly=true;
			this.txt2m.Size=new System.Drawing.Size(78,20);
			this.txt2m.TabIndex=14;
			// 
			// txt3m
			// 
			this.txt3m.Location=new System.Drawing.Point(121,151);
			this.txt3m.Name="txt3m";
			this.txt3m.ReadOnly=true;
			this.txt3m.Size=new System.Drawing.Size(78,20);
			this.txt3m.TabIndex=15;
			// 
			// label8
			// 
			this.label8.AutoSize=true;
			this.label8.Location=new System.Drawing.Point(222,50);
			this.label8.Name="label8";
			this.label8.Size=new System.Drawing.Size(143,13);
			this.label8.TabIndex=16;
			this.label8.Text="Max. distance from avg. pos:";
			// 
			// txtmaxdist
			// 
			this.txtmaxdist.Location=new System.Drawing.Point(396,47);
			this.txtmaxdist.Name="txtmaxdist";
			this.txtmaxdist.ReadOnly=true;
			this.txtmaxdist.Size=new System.Drawing.Size(99,20);
			this.txtmaxdist.TabIndex=17;
			// 
			// label9
			// 
			this.label9.AutoSize=true;
			this.label9.Location=new System.Drawing.Point(12,181);
			this.label9.Name="label9";
			this.label9.Size=new System.Drawing.Size(78,13);
			this.label9.TabIndex=18;
			this.label9.Text="Positions > 3 m";
			// 
			// txtmore3m
			// 
			this.txtmore3m.Location=new System.Drawing.Point(121,178);
			this.txtmore3m.Name="txtmore3m";
			this.txtmore3m.ReadOnly=true;
			this.txtmore3m.Size=new System.Drawing.Size(78,20);
			this.txtmore3m.TabIndex=19;
			// 
			// frmaverage
			// 
			this.AutoScaleDimensions=new System.Drawing.SizeF(6F,13F);
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize=new System.Drawing.Size(503,225);
			this.Controls.Add(this.txtmore3m);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.txtmaxdist);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.txt3m);
			this.Controls.Add(this.txt2m);
			this.Controls.Add(this.txt1m);
			this.Controls.Add(this.txt05m);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtcount);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtLon);
			this.Controls.Add(this.txtLat);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnclose);
			this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon=((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox=false;
			this.MinimizeBox=false;
			this.Name="frmaverage";
			this.ShowIcon=false;
			this.Text="Position accuracy test";
			this.Load+=new System.EventHandler(this.frmaverage_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		///  Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Prior average latitude and longitude supplied by the caller, counted as avweight extra
		/// points when averaging; replaced by the current mean once the count reaches 30000.
		/// </summary>
		private double avplat=0;
		private double avplon=0;
		/// <summary>
		/// Number of times the prior position is added into the sum; 1 or less leaves it out
		/// entirely, so with the default only recorded points count.
		/// </summary>
		private int avweight=1;

		/// <summary>
		/// Stores the prior before the designer setup runs; nothing is computed here, so the caller
		/// must call average() to fill the boxes.
		/// </summary>
		public frmaverage(double lat,double lon,int weight)
		{
			avplat=lat;
			avplon=lon;
			avweight=weight;
			InitializeComponent();
		}
		private void frmaverage_Load(object sender, System.EventArgs e)
		{
			// Centers the form on the primary screen's working area, e.g. a 1024 wide area and a
			// 500 wide form give Left = 512 - 250 = 262.
			this.Left=Screen.PrimaryScreen.WorkingArea.Width/2-this.Width/2;
			this.Top=Screen.PrimaryScreen.WorkingArea.Height/2-this.Height/2;

			UpdateUI();
		}

		/// <summary>
		/// Recomputes everything from the full point list on each call, so results depend on
		/// earlier calls only through the prior replaced at 30000 points.
		/// </summary>
		public void average()
		{
			try
			{

				gpspoint tDrawGPS=new gpspoint(0,0);
				double avgdistance=0;
				double tlat=0;
				double tlon=0;
				double maxdist=0;

				int i=0;
				for(i=0;i<Draw2D.DrawGPSpoint.Count;i++)
				{
					// Each element is cast to gpspoint; an element of another type throws and
					// sends the run to the catch below before any box is written.
					tDrawGPS=(gpspoint)Draw2D.DrawGPSpoint[i];
					tlat=tlat+tDrawGPS.latitude;
					tlon=tlon+tDrawGPS.longitude;
				}

				// Weighting example: 10 points and a weight of 5 add the prior 5 times, so i
				// becomes 15 and the mean is (sum of the 10 points + 5 × prior) / 15.
				if(avweight>1)
				{
					int cnt=0;
					for(cnt=0;cnt<avweight;cnt++)
					{
						tlat=tlat+avplat;
						tlon=tlon+avplon;
					}
					i=i+cnt;
				}

				
				// average position
				tlat=tlat/i;
				// With no points and no weighting i is 0; the division is done in double, so it
				// gives NaN rather than throwing.
				tlon=tlon/i;

				int count3m=0;
				int count2m=0;
				int count1m=0;
				int count05m=0;
				int countmore3m=0;

				// Metric band limits in meters: 0.25, 0.5, 1 and 2 m, matching the captions
				// UpdateUI writes for km/h.
				double dist05m=0.25;	// 0.25 m
				double dist1m=0.5;		// 0.5 m
				double dist2m=1;		// 1 m
				double dist3m=2;		// 2 m

				// english
				if(Setup.speed!=Setup.Getrmstring("kmh","km/h"))		// in mph
				{
					// Any speed unit other than the localized km/h string switches to limits of 1,
					// 2, 4 and 8 ft, still expressed in meters because distances are compared in
					// meters.
					dist05m=0.3048;		// 1 ft
					dist1m=0.6096;		// 2ft
					dist2m=1.2192;		// 4 ft
					dist3m=2.4384;		// 8 ft
				}

				// jetzt sind wir da wo wir eigentlich hinwollen.Wie weit sind wir weg von der Avergepos ?
				i=0;
				for(i=0;i<Draw2D.DrawGPSpoint.Count;i++)
				{
					tDrawGPS=(gpspoint)Draw2D.DrawGPSpoint[i];

					// Distance from this fix to the mean, treated as meters here and when
					// converting the maximum to feet below.
					double calcdist=JHGPS.distance(tDrawGPS.latitude,tDrawGPS.longitude,tlat,tlon);

					// distance in m from averagepos
					if(calcdist>maxdist)
						maxdist=calcdist;

					// The else-if chain puts each point in exactly one band, the first limit it
					// falls under, so the five shares add up to 100 %; a point exactly on a limit
					// goes to the next band out.
					if(calcdist<dist05m)
						count05m++;
					else if(calcdist<dist1m)
						count1m++;
					else if(calcdist<dist2m)
						count2m++;
					else if(calcdist<dist3m)
						count3m++;
					else
						countmore3m++;
				}

				// prozentwerte
				double kk=(double)(100.0/Draw2D.DrawGPSpoint.Count);		// 1%

				// kk is the percentage one point is worth, based on recorded points only, not the
				// weighted count; e.g. 400 points give 0.25 % each, so 120 points in a band show
				// 30.00 %.
				double p05m=kk*count05m;
				double p1m=kk*count1m;
				double p2m=kk*count2m;
				double p3m=kk*count3m;
				double pmore3m=kk*countmore3m;

				txtcount.Text=Draw2D.DrawGPSpoint.Count.ToString();		// count
				txt05m.Text=p05m.ToString("N")+" %";
				txt1m.Text=p1m.ToString("N")+" %";
				txt2m.Text=p2m.ToString("N")+" %";
				txt3m.Text=p3m.ToString("N")+" %";
				txtmore3m.Text=pmore3m.ToString("N")+" %";


				if(Setup.speed!=Setup.Getrmstring("kmh","km/h"))		// in mph
				{
					// Example: a maximum of 0.61 m becomes 0.61 / 0.3048 ≈ 2.0 feet.
					double tdist=maxdist/0.3048;	// was in meter, in feet for english
					txtmaxdist.Text=tdist.ToString("###.#")+"'";
				}
				else
				{
					txtmaxdist.Text=maxdist.ToString("###.##")+" m";		// max dist is in meter
				}
				

				// Invariant culture keeps the decimal point whatever the regional settings are.
				txtLat.Text=tlat.ToString(System.Globalization.CultureInfo.InvariantCulture);
				txtLon.Text=tlon.ToString(System.Globalization.CultureInfo.InvariantCulture);

				// ===============================================================
				// test results
				if(Draw2D.DrawGPSpoint.Count==1000)
				{
					// Milestone logs fire only when average() runs while the count is exactly one
					// of these values, so a count that passes a milestone between calls is never
					// logged; the text reuses the label captions, so UpdateUI must have run first
					// for captions that match the units.
					error.avlog("=== "+Setup.device+" ===");

					error.avlog("After 1000 positions the accuracy was:\r\n"+label4.Text+p05m.ToString("N")+" %\r\n"+label5.Text+p1m.ToString("N")+" %\r\n"+label6.Text+p2m.ToString("N")+" %\r\n"+label7.Text+p3m.ToString("N")+" %\r\n"+label9.Text+pmore3m.ToString("N")+" %"+"\r\nmax dist="+txtmaxdist.Text);
				}
				if(Draw2D.DrawGPSpoint.Count==2000)
					error.avlog("After 2000 positions the accuracy was:\r\n"+label4.Text+p05m.ToString("N")+" %\r\n"+label5.Text+p1m.ToString("N")+" %\r\n"+label6.Text+p2m.ToString("N")+" %\r\n"+label7.Text+p3m.ToString("N")+" %\r\n"+label9.Text+pmore3m.ToString("N")+" %"+"\r\nmax dist="+txtmaxdist.Text);

				if(Draw2D.DrawGPSpoint.Count==3000)
				{
					error.avlog("After 3000 positions the accuracy was:\r\n"+label4.Text+p05m.ToString("N")+" %\r\n"+label5.Text+p1m.ToString("N")+" %\r\n"+label6.Text+p2m.ToString("N")+" %\r\n"+label7.Text+p3m.ToString("N")+" %\r\n"+label9.Text+pmore3m.ToString("N")+" %"+"\r\nmax dist="+txtmaxdist.Text);

					// At 3000 points the prior passed in and the computed mean are logged side by
					// side.
					error.avlog("Average Lat passed: "+avplat.ToString(System.Globalization.CultureInfo.InvariantCulture));
					error.avlog("Average Lon passed: "+avplon.ToString(System.Globalization.CultureInfo.InvariantCulture));
					error.avlog("Average Lat: "+tlat.ToString(System.Globalization.CultureInfo.InvariantCulture));
					error.avlog("Average Lon: "+tlon.ToString(System.Globalization.CultureInfo.InvariantCulture));

				}
				if(Draw2D.DrawGPSpoint.Count==5000)
					error.avlog("After 5000 positions the accuracy was:\r\n"+label4.Text+p05m.ToString("N")+" %\r\n"+label5.Text+p1m.ToString("N")+" %\r\n"+label6.Text+p2m.ToString("N")+" %\r\n"+label7.Text+p3m.ToString("N")+" %\r\n"+label9.Text+pmore3m.ToString("N")+" %"+"\r\nmax dist="+txtmaxdist.Text);

				if(Draw2D.DrawGPSpoint.Count==10000)
					error.avlog("After 10000 positions the accuracy was:\r\n"+label4.Text+p05m.ToString("N")+" %\r\n"+label5.Text+p1m.ToString("N")+" %\r\n"+label6.Text+p2m.ToString("N")+" %\r\n"+label7.Text+p3m.ToString("N")+" %\r\n"+label9.Text+pmore3m.ToString("N")+" %"+"\r\nmax dist="+txtmaxdist.Text);

				if(Draw2D.DrawGPSpoint.Count==15000)
					error.avlog("After 15000 positions the accuracy was:\r\n"+label4.Text+p05m.ToString("N")+" %\r\n"+label5.Text+p1m.ToString("N")+" %\r\n"+label6.Text+p2m.ToString("N")+" %\r\n"+label7.Text+p3m.ToString("N")+" %\r\n"+label9.Text+pmore3m.ToString("N")+" %"+"\r\nmax dist="+txtmaxdist.Text);

				if(Draw2D.DrawGPSpoint.Count==20000)
					error.avlog("After 20000 positions the accuracy was:\r\n"+label4.Text+p05m.ToString("N")+" %\r\n"+label5.Text+p1m.ToString("N")+" %\r\n"+label6.Text+p2m.ToString("N")+" %\r\n"+label7.Text+p3m.ToString("N")+" %\r\n"+label9.Text+pmore3m.ToString("N")+" %"+"\r\nmax dist="+txtmaxdist.Text);

				if(Draw2D.DrawGPSpoint.Count==30000)
				{
					// From here on the 30000-point mean becomes the prior with weight 30000, so
					// later calls add it 30000 times on top of the current points.
					avplat=tlat;
					avplon=tlon;
					avweight=30000;

					error.avlog("After 30000 positions the accuracy was:\r\n"+label4.Text+p05m.ToString("N")+" %\r\n"+label5.Text+p1m.ToString("N")+" %\r\n"+label6.Text+p2m.ToString("N")+" %\r\n"+label7.Text+p3m.ToString("N")+" %\r\n"+label9.Text+pmore3m.ToString("N")+" %"+"\r\nmax dist="+txtmaxdist.Text);
				}

				if(Draw2D.DrawGPSpoint.Count==50000)
				{
					error.avlog("After 50000 positions the accuracy was:\r\n"+label4.Text+p05m.ToString("N")+" %\r\n"+label5.Text+p1m.ToString("N")+" %\r\n"+label6.Text+p2m.ToString("N")+" %\r\n"+label7.Text+p3m.ToString("N")+" %\r\n"+label9.Text+pmore3m.ToString("N")+" %"+"\r\nmax dist="+txtmaxdist.Text);
				}
					

				if(Draw2D.DrawGPSpoint.Count==100000)
					error.avlog("After 100000 positions the accuracy was:\r\n"+label4.Text+p05m.ToString("N")+" %\r\n"+label5.Text+p1m.ToString("N")+" %\r\n"+label6.Text+p2m.ToString("N")+" %\r\n"+label7.Text+p3m.ToString("N")+" %\r\n"+label9.Text+pmore3m.ToString("N")+" %"+"\r\nmax dist="+txtmaxdist.Text);

				if(Draw2D.DrawGPSpoint.Count==200000)
					error.avlog("After 200000 positions the accuracy was:\r\n"+label4.Text+p05m.ToString("N")+" %\r\n"+label5.Text+p1m.ToString("N")+" %\r\n"+label6.Text+p2m.ToString("N")+" %\r\n"+label7.Text+p3m.ToString("N")+" %\r\n"+label9.Text+pmore3m.ToString("N")+" %"+"\r\nmax dist="+txtmaxdist.Text);
	
			}
			catch(Exception e)
			{
				// Failures are only logged; the boxes keep whatever was written before the
				// failure.
				error.log(e.Message+"\n"+e.StackTrace);
			}

		}		// averagepos and dist


		private void btnclose_Click(object sender, System.EventArgs e)
		{
			// Hides instead of closing, so the instance with its stored prior and weight stays
			// available to be shown again.
			this.Hide();
		}

		private void label7_Click(object sender, System.EventArgs e)
		{
		
		}

		private void UpdateUI()
		{
			// Captions come from Setup.Getrmstring keyed lookups, with the designer text or an
			// English phrase as second argument.
			Text=Setup.Getrmstring("accumnu","Check Position accuracy");

			// Same unit test as in average(), so captions and band limits switch together; the
			// imperial captions show 1', 2', 4' and 8'.
			if(Setup.speed!=Setup.Getrmstring("kmh","km/h"))
			{
				label4.Text=Setup.Getrmstring("Positions","Positions")+" < 1':";
				label5.Text=Setup.Getrmstring("Positions","Positions")+" < 2':";
				label6.Text=Setup.Getrmstring("Positions","Positions")+" < 4':";
				label7.Text=Setup.Getrmstring("Positions","Positions")+" < 8':";
				label9.Text=Setup.Getrmstring("Positions","Positions")+" > 8':";
			}
			else
			{
				label4.Text=Setup.Getrmstring("Positions","Positions")+" <0.25 m";
				label5.Text=Setup.Getrmstring("Positions","Positions")+" <0.5 m:";
				label6.Text=Setup.Getrmstring("Positions","Positions")+" <1 m";
				label7.Text=Setup.Getrmstring("Positions","Positions")+" <2 m";
				label9.Text=Setup.Getrmstring("Positions","Positions")+" >2 m:";
			}


			label1.Text=Setup.Getrmstring("AvgLat",label1.Text);
			label2.Text=Setup.Getrmstring("AvgLon",label2.Text);
			label3.Text=Setup.Getrmstring("TotCount",label3.Text);
			label8.Text=Setup.Getrmstring("MaxDist",label8.Text);

			btnclose.Text=Setup.Getrmstring("Close","Close");
		}
	}
}
