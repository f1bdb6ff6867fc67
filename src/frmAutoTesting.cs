/*
 * Runs a small autosteer tuning window. It edits and sends steering parameters, test-steers left
 * and right, and shows live steering output, tracking-quality figures and gyro statistics. A 50 ms
 * timer drives all live parts: it adds to the RMS quality sums, runs gyro baseline learning and
 * turn detection when the Gyro box is on, records the Stats log while started, and draws the
 * steering output on two progress bars. setformvalues and updateFormValues fill the parameter
 * boxes from the shared autosteer object, and btn1_Click reads them back. What each box means
 * depends on whether Setup.AutosteerDevice contains Bridge, ATU or FreePilot. Commands go out over
 * Bluetooth through BTS or over the main form's serial ports.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO.Ports;
using System.IO;
using DotNetPerls;

using System.Collections.Generic;

namespace ZALRERIX.GPS
{
	public partial class frmAutoTesting : Form
    {
        /// <summary>
        /// Recent GPS angle-of-intercept values, newest at index 0; the gyro tick reads the first
        /// seven to form gpsDelta for the log box.
        /// </summary>
        private List<double> _gpsAngles = new List<double>();
        /// <summary>
        /// Main form passed to the constructor; it supplies the gyro strings, the heading history,
        /// the serial ports and key handling.
        /// </summary>
        private frmmain pmainform;
        /// <summary>
        /// Absolute cross-track offsets collected by TrackErrors and averaged over every sample
        /// since the last Stats reset.
        /// </summary>
        private List<double> _offsets = new List<double>();
        /// <summary>
        /// Heading values collected alongside _offsets and averaged the same way;
        /// ST_btn_Reset_Click clears both together.
        /// </summary>
        private List<double> _headings = new List<double>();
        /// <summary>
        /// Output value of the last Stats log line; a new line is written only when the output
        /// differs from it, unless Record All is checked.
        /// </summary>
        private int _lastout= 0;
        /// <summary>
        /// GPS timestamp of the last Stats log line, so at most one line is written per GPS fix.
        /// </summary>
        private DateTime lasttime = new DateTime();
        /// <summary>
        /// Heading shown and averaged by the Stats panel; this file only reads it.
        /// </summary>
        public static double heading = 0.0;

        /// <summary>
        /// True while the Stats panel is recording; ST_btn_Start_Click toggles it and every timer
        /// tick checks it.
        /// </summary>
        private bool _started = false;
		public frmAutoTesting(frmmain mainform)
		{

			this.InitializeComponent();
			this.pmainform = mainform;
            // Centres the form on the primary screen's working area; frmAutoTesting_Load later
            // moves it to a fixed spot.
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width / 2) - (this.Width / 2);
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height / 2) - (this.Height / 2);
		}

        private void frmAutoTesting_Load(object sender, EventArgs e)
		{
            // Load replaces the centred position with a fixed spot and a narrow 310-pixel width.
            // This hides the Stats and Gyro groups placed at x=315 until chkGyro or chkStats
            // widens the form.
            this.Left = 10;
            this.Top = 10;
            this.Width = 310;
			// Every live update runs on these 50 ms ticks; the 12-tick output timeout in
			// timer1_Tick and the 20-sample minimum in logRMS are counted in them.
			this.timer1.Interval = 50;
			this.timer1.Enabled = true;
			// Fills the controls before UpdateUI. UpdateUI runs second, so its texts replace those
			// setformvalues put on the same controls, such as the quality button caption.
			this.setformvalues();
            this.UpdateUI();
            this.btn1.Focus();
		}

        private void timer1_Tick(object sender, EventArgs e)
        {
            if(_started)TrackErrors();
            // While quality collection is on, each tick adds one sample: the squared _dDistErr for
            // the RMS, the speed for the average, and one to the count. The maximum keeps the sign
            // of dclosestReceiverPOS but is compared by size, so after -0.8 and then 0.5 it stays
            // -0.8.
            if (autosteer.CollectQualityData > 0)
            {
                autosteer.SumReceiverOffsets += autosteer._dDistErr * autosteer._dDistErr;
                autosteer.SumReceiverSpeeds += JHGPS.pvt_speed;
                autosteer.SumReceiverOffsetsCount++;
                if (Math.Abs(JHGPS.dclosestReceiverPOS) > Math.Abs(autosteer.MaxReceiverError)) autosteer.MaxReceiverError = JHGPS.dclosestReceiverPOS;
            }
            //Gyro Updates

            
            if (chkGyro.Checked) 
            {
               
                
                // The gyro axes arrive from the main form as ready-made strings and are shown
                // unchanged.
                GY_lbl_X.Text = pmainform._gyroX;
                GY_lbl_Y.Text = pmainform._gyroY;
                GY_lbl_Z.Text = pmainform._gyroZ;
              
                // Requires more headings than the two windows use together, so every index read
                // below exists; with the defaults Avg 4 and Recent 3 that means at least 8
                // headings.
                if ((pmainform._headings.Count) > (GY_num_Avg.Value + GY_num_Recent.Value))
                {
                    double gpsAvg = 0.0; double gpsprev = 0.0; double gpsDelta = 0.0;
                    // Added once per tick, only while this block runs, newest first.
                    _gpsAngles.Insert(0,JHGPS.angleofintercept);

                    // gpsprev is the mean of the newest three angles and gpsAvg the mean of the
                    // next four, so gpsDelta is older minus newer. It stays 0 until seven angles
                    // exist and is used only in the log box.
                    if (!(_gpsAngles.Count < 7))
                    {
                        for (int i = 0; i < 3; i++) gpsprev += _gpsAngles[i];
                        gpsprev /= 3.0;

                        for (int i = 3; i < 7; i++) gpsAvg += _gpsAngles[i];
                        gpsAvg /= 4.0;

                        gpsDelta = gpsAvg - gpsprev;
                    }

                    double Avg = 0; double RecentAvg = 0; double delta = 0;
                    // The average window skips the newest Recent entries: with Recent 3 and Avg 4
                    // it sums indices 3 to 6, while the recent window sums 0 to 2. A spinner set
                    // to 0 leaves its sum at 0, and the 0/0 division gives NaN.
                    for (int i = (int)GY_num_Recent.Value; i < (GY_num_Avg.Value + GY_num_Recent.Value); i++) Avg += pmainform._headings[i];
                    Avg /= (double)GY_num_Avg.Value;
                    for (int i = 0; i < GY_num_Recent.Value;i++ )RecentAvg += pmainform._headings[i];
                    RecentAvg /=(double)GY_num_Recent.Value;
                    // delta is the average window minus the recent window and still includes
                    // whatever offset the readings show at standstill; regDelta below removes that
                    // learned baseline.
                    delta = Avg - RecentAvg;
                    GY_lbl_average.Text = Avg.ToString("F2");
                    GY_lbl_recent.Text = RecentAvg.ToString("F2");
                    GY_lbl_delta.Text = delta.ToString("F2");
                    double deltaAvg = 0; double regDelta;
                    // The baseline deltaAvg is the mean of the first GY_num_DeltaAverage learned
                    // values (30 by default). Until that many exist it stays 0, no regulated value
                    // is produced, and the standstill band below is centred on 0.
                    if (_deltaAverage.Count >= GY_num_DeltaAverage.Value)
                    {
                        for (int i = 0; i < GY_num_DeltaAverage.Value; i++) deltaAvg += _deltaAverage[i];
                        deltaAvg /= (double)GY_num_DeltaAverage.Value;
                       // testingval2 keeps the previous tick's baseline and testingval the current
                       // one.
                       testingval2 = testingval;
                        testingval = deltaAvg;


                        GY_lbl_deltaAverage.Text = deltaAvg.ToString("F2");

                       
                        // regDelta is the measured delta with the standstill baseline removed: a
                        // delta of 1.1 with a baseline of 0.5 gives 0.6, shown as "+0.6".
                        regDelta = delta - deltaAvg;
                        if (Math.Abs(regDelta) > 0.0)
                        {
                            if (regDelta > 0.0)
                                GY_lbl_RegulatedValue.Text = "+" + regDelta.ToString("F1");
                            else GY_lbl_RegulatedValue.Text = regDelta.ToString("F1");
                            // With Log ticked, each nonzero regulated value adds "gpsDelta :
                            // regDelta" at the top of the list, one decimal each.
                            if (GY_cb_LogEnabled.Checked) GY_lb_LogBox.Items.Insert(0, (gpsDelta.ToString("F1") + " : " + regDelta.ToString("F1")));
                            
                        }
                        else 
                        {
                            GY_lbl_RegulatedValue.Text = ("0.0");
                            
                        }


                        // Starting a turn needs a size above 0.4, while ending one (below) needs a
                        // size under 0.3, so values between 0.3 and 0.4 keep the current state. A
                        // positive regDelta is labelled RIGHT with LeftRight -1, a negative one
                        // LEFT with +1.
                        if (Math.Abs(regDelta) > 0.4 && !turning)
                        {
                            if (regDelta > 0.0)
                            {
                                LeftRight = -1;
                                GY_lbl_turning.Text = "RIGHT";
                            }
                            else
                            {
                                LeftRight = +1;
                                GY_lbl_turning.Text = "LEFT";
                            }
                            turning = true;
                        }


                        // Reverses an ongoing turn when regDelta passes 0.4 with the opposite
                        // sign: after RIGHT, a value of -0.5 switches to LEFT.
                        if ((turning && LeftRight == -1 && regDelta < -0.4) || (LeftRight == 1 && regDelta > 0.4))
                        {
                            if (regDelta > 0.0)
                            {
                                LeftRight = -1;
                                GY_lbl_turning.Text = "RIGHT";
                            }
                            else
                            {
                                LeftRight = +1;
                                GY_lbl_turning.Text = "LEFT";
                            }
                            turning = true;
                        }



                        // Example: RIGHT at 0.5, then 0.35 keeps RIGHT, then 0.2 resets to NONE
                        // and sets LeftRight to 0.
                        if (turning && Math.Abs(regDelta) < 0.3)
                        {
                            turning = false;
                            LeftRight = 0;
                            GY_lbl_turning.Text = "NONE";
                        }
                        // min and max start at 0.0, so min never shows above 0 and max never below
                        // 0.
                        if (regDelta > max) max = regDelta;
                        if (regDelta < min) min = regDelta;
                        // The regulated value is handed to the shared autosteer object, and only
                        // on ticks where the baseline exists.
                        autosteer._regulatedValue = regDelta;
                        
                        GY_lbl_Min.Text = min.ToString("F2");
                        GY_lbl_Max.Text = max.ToString("F2");

                    }

                    // Baseline learning runs only while autosteer._speed is under 0.1, so the
                    // learned values come from readings taken at standstill.
                    if (autosteer._speed < 0.1)
                    {
                        // A delta within the threshold (0.2 by default) of the current baseline
                        // extends the baseline history, newest first; with a baseline of 0.5 the
                        // band is 0.3 to 0.7. Such readings are not stored while turning is set.
                        if (delta < (deltaAvg + (double)GY_num_deltaThreshhold.Value) && delta > (deltaAvg - (double)GY_num_deltaThreshhold.Value))
                        {
                            if (!turning) _deltaAverage.Insert(0, delta);
                            // Inserting at 0 and removing index 99 once the count passes 100 keeps
                            // the history at 100 entries.
                            if (_deltaAverage.Count > 100) _deltaAverage.RemoveAt(99);
                        }
                        else
                        {
                            // Out-of-band readings collect separately. Once 30 exist, their mean
                            // driftDelta decides whether the baseline itself has shifted.
                            _driftCorrect.Insert(0, delta);
                            if (!(_driftCorrect.Count < 30))
                            {
                                double driftDelta = 0.0;
                                for (int i = 0; i < 30; i++) driftDelta += _driftCorrect[i];
                                driftDelta /= 30.0;
                                // The shift is accepted only if driftDelta's size is within 1.0 of
                                // the baseline's size and below 2.0 overall. Otherwise
                                // _driftCorrect keeps growing, and the newest 30 are tested again
                                // on the next out-of-band reading.
                                if (Math.Abs(Math.Abs(deltaAvg) - Math.Abs(driftDelta)) < 1.0 && Math.Abs(driftDelta) < 2.0)
                                {
                                    bool sameDelta = true;
                                    double delthi = driftDelta + (double)GY_num_deltaThreshhold.Value;
                                    double deltlo = driftDelta - (double)GY_num_deltaThreshhold.Value;

                                    int outlier = 0;
                                    // Every one of the 30 readings must lie within the threshold
                                    // of driftDelta; the loop stops at the first one that does
                                    // not.
                                    for (int i = 0; i < 30; i++)
                                    {
                                        if (_driftCorrect[i] > delthi || _driftCorrect[i] < deltlo) outlier++;
                                        if (outlier > 0)
                                        {
                                            sameDelta = false;
                                            break;
                                        }
                                    }
                                    // Example: threshold 0.2, baseline 0.5, and 30 readings near
                                    // 0.9. A reading of 0.9 is outside 0.3–0.7, the mean of 0.9
                                    // differs in size by 0.4 and is under 2.0, and all readings
                                    // lie in 0.7–1.1. So the history is replaced by
                                    // GY_num_DeltaAverage copies of 0.9, and the baseline becomes
                                    // 0.9 at once.
                                    if (sameDelta )
                                    {
                                        _deltaAverage.Clear();
                                        for (int i = 0; i < GY_num_DeltaAverage.Value; i++) _deltaAverage.Add(driftDelta);
                                    }
                                    // Cleared after every full test that passed the size check,
                                    // whether or not the baseline was replaced, so the next test
                                    // uses 30 fresh readings.
                                    _driftCorrect.Clear();
                                }
                            }
                        }
                    }
                   
                }
            }
            
          // Steer Updates
            autosteer.Timer1counter++;
            // The counter incremented just above counts ticks since it was last zeroed. The box
            // shows the current steering output and the label shows the time held in
            // LastCommunication.
            txtAutoSteerVal.Text = autosteer.OutputValue.ToString();
            lblTime.Text = autosteer.LastCommunication.ToLongTimeString();

            // The two bars split the output around 127: 200 fills the left bar to 73, 50 fills the
            // right bar to 77, and 127 empties both. 128 takes the else branch and shows 1 on the
            // right bar. For outputs from 0 to 255 the values stay within the bars' Maximum of
            // 128.
            if (autosteer.OutputValue > 128)
            {
                progRight.Value = 0;
                progLeft.Value = autosteer.OutputValue - 127;
            }
            else
            {
                int tval = autosteer.OutputValue - 127;
                tval = Math.Abs(tval);
                progRight.Value = tval;
                progLeft.Value = 0;
            }
            

            // After 13 ticks without the counter being zeroed (about 650 ms at 50 ms per tick),
            // the output falls back to 127 and the counter restarts.
            if (autosteer.Timer1counter > 12)
            {
                autosteer.OutputValue = 127;
                autosteer.Timer1counter = 0;
            }
            if (autosteer.CollectQualityData > 0)
            {
                

                // RMS of the collected errors: errors of 0.1 and 0.3 give sqrt((0.01+0.09)/2) ≈
                // 0.22. A 0/0 result is NaN and leaves the box empty.
                double RMS = Math.Sqrt(autosteer.SumReceiverOffsets / autosteer.SumReceiverOffsetsCount);
                if (Double.IsNaN(RMS)) txtQuality.Text=""; else txtQuality.Text=RMS.ToString("0.00");
            }

            // Clearing a checked chkLog raises chkLog_CheckedChanged, which writes 0 to
            // LogAutosteer and may send $BTSTEER,0; a box that is already clear raises nothing.
            if (Setup.LogAutosteer < 1) 
            {
                this.chkLog.Checked = false;
            }
                           
        }
        
        /// <summary>
        /// Key presses on the Set and Left buttons and on the averaging box are passed to the main
        /// form's GPS_KeyDown.
        /// </summary>
        private void pKeyDown(object sender, KeyEventArgs e)
        {
            this.pmainform.GPS_KeyDown(sender, e);
        }

        private void txtki_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtkd_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtTcenter2_TextChanged(object sender, EventArgs e)
        {
            btn1.Focus();
        }

        private void txtkp_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtAuto1_TextChanged(object sender, EventArgs e)
        {
            btn1.Focus();
        }

        private void txtAuto1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through digits, control keys such as Backspace, and both '.' and ',' so either
            // decimal separator can be typed; every other key is dropped, including '-'. It is
            // attached to txtAuto2–5 and the kp, ki and kd boxes.
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != ',')
            {
                e.Handled = true;
            }
        }

        private void txtAntiWindUp_TextChanged(object sender, EventArgs e)
        {
            // Empty text is skipped. Text that does not parse is skipped as well.
            double antiWindUp;
            if (txtAntiWindUp.Text.Length > 0 && double.TryParse(txtAntiWindUp.Text, out antiWindUp)) autosteer.AntiWindUpLimit = antiWindUp;
        }

        private void txtTimeD_TextChanged(object sender, EventArgs e)
        {
            double timeD;
            // The parsed value is truncated to an int, so "2.7" sets TimeDerivative to 2; empty or
            // unparsable text leaves it unchanged.
            if (txtTimeD.Text.Length > 0 && double.TryParse(txtTimeD.Text, out timeD)) autosteer.TimeDerivative = (int)timeD;
        }


        private void btn1_Click(object sender, EventArgs e)
        {
            try
            {
                // If quality collection is running, the results so far are written to the RMS file
                // before the sums are reset below; collection itself keeps running under the new
                // parameters.
                if (btnStartQuality.Text.IndexOf("Stop") > -1) logRMS();
                btnView.Enabled = true;
                autosteer.SumReceiverOffsets = 0.0;
                autosteer.SumReceiverSpeeds = 0.0;
                autosteer.SumReceiverOffsetsCount = 0;
                autosteer.MaxReceiverError = 0.0;

                // In this branch every field but the ATU Starfire pair is parsed with
                // Convert.ToInt32, so a decimal like "2.5" throws. Any parse failure jumps to the
                // catch, which logs and shows it. Nothing after it is saved or sent, though the
                // sums above are already reset.
                if (Setup.AutosteerDevice.IndexOf("Bridge") > -1 || Setup.AutosteerDevice.IndexOf("ATU") > -1) 
                {
                    autosteer.AcquireSen = Convert.ToInt32(txtAcquire.Text);
                    autosteer.CurveSen = Convert.ToInt32(txtAuto4.Text);
                    autosteer.LineHeadingSen = Convert.ToInt32(txtAuto3.Text);
                    autosteer.LineTrackingSen = Convert.ToInt32(txtAuto2.Text);
             

                    // Bridge (not ATU) reads txtAuto5, txtAveraging and txtATimeBase as integers.
                    // ATU reads txtAuto5 and txtAveraging as the Starfire floats.
                    if (Setup.AutosteerDevice.IndexOf("ATU") == -1) 
                    {
                        autosteer.HeadingLeadSen = Convert.ToInt32(txtAuto5.Text);
                        autosteer.SteeringResponse = Convert.ToInt32(txtAveraging.Text);
                        autosteer.SteerSen = Convert.ToInt32(txtATimeBase.Text);
                    }
                    else
                    {
                        autosteer.StarfireHeight = (float)Convert.ToDouble(txtAuto5.Text);
                        autosteer.StarfireFA = (float)Convert.ToDouble(txtAveraging.Text);
                    }
                    
                
                }
                else
                {
                    autosteer.mphaseadv[0] = Convert.ToDouble(txtAuto2.Text);
                    autosteer.m_Tcenter[0] = Convert.ToDouble(txtAuto3.Text);
                    // SetDigitalFilter receives the mphaseadv[0] and m_Tcenter[0] values stored
                    // just above.
                    autosteer.SetDigitalFilter(1, autosteer.mphaseadv[0], autosteer.m_Tcenter[0], 0);
                    // FilterGain is truncated, so "20.9" becomes 20. Averaging goes through
                    // Convert.ToInt16 and must be a whole number. TimeDerivative and the lookahead
                    // time are skipped when their boxes are empty.
                    autosteer.FilterGain = (int)Convert.ToDouble(txtAuto4.Text);
                    autosteer.scale = Convert.ToDouble(txtAuto5.Text);
                    autosteer.Kp = Convert.ToDouble(txtkp.Text);
                    autosteer.Kd = Convert.ToDouble(txtkd.Text);
                    autosteer.Ki = Convert.ToDouble(txtki.Text);
                    autosteer.AntiWindUpLimit = Convert.ToDouble(txtAntiWindUp.Text);
                    if (txtTimeD.Text.Length > 0)
                        autosteer.TimeDerivative = (int)Convert.ToDouble(txtTimeD.Text);
                    autosteer.Averaging = Convert.ToInt16(txtAveraging.Text);
                    if (txtATimeBase.Text.Length > 0)
                    {
                        autosteer.lookaheadtime = (float)Convert.ToDouble(txtATimeBase.Text);
                    }
                
                
                }
                 
                // Settings are saved to autosteer.xml in the logs folder after every successful
                // read, whether or not a device is connected.
                autosteer.SaveApplicationSettings(false, Setup.logspath + "\\autosteer.xml");
                // Values go to the device only when an autosteer Bluetooth link exists and is
                // connected; this button has no serial path.
                if (BTS.AutosteerBT != null)
                {
                    if (BTS.AutoSteerIsConnected())
                    {

                        // Each value is sent as "$Name,value", followed by $SaveSteerPara and
                        // $SAVE.
                        if (Setup.AutosteerDevice.IndexOf("Bridge") > -1 || Setup.AutosteerDevice.IndexOf("ATU") > -1) 
                        {
                            BTS.AutosteerBT.SendMessage("$LineT," + autosteer.LineTrackingSen.ToString());
                            BTS.AutosteerBT.SendMessage("$LineH," + autosteer.LineHeadingSen.ToString());
                            BTS.AutosteerBT.SendMessage("$Curve," + autosteer.CurveSen.ToString());
                            BTS.AutosteerBT.SendMessage("$Acquire," + autosteer.AcquireSen.ToString());

                            if(Setup.AutosteerDevice.IndexOf("ATU")==-1)
                            {
                                BTS.AutosteerBT.SendMessage("$HeadingL," + autosteer.HeadingLeadSen.ToString());
                                BTS.AutosteerBT.SendMessage("$SteeringR," + autosteer.SteeringResponse.ToString());
                                BTS.AutosteerBT.SendMessage("$SteerSen," + autosteer.SteerSen.ToString());
                            }
                            else 
                            {
                                BTS.AutosteerBT.SendMessage("$StarfireH," + autosteer.StarfireHeight.ToString());
                                BTS.AutosteerBT.SendMessage("$StarfireFA," + autosteer.StarfireFA.ToString());
                            
                            }
                            BTS.AutosteerBT.SendMessage("$SaveSteerPara");
                            BTS.AutosteerBT.SendMessage("$SAVE");
                        }
                        if (Setup.AutosteerDevice.IndexOf("FreePilot") > -1) 
                        {
                            
                            // These values use the invariant culture, with one decimal for the
                            // real values and none for the counts: a phase advance of 47 is sent
                            // as "$PA,47.0" and an Averaging of 6 as "$MULTI,6".
                            BTS.AutosteerBT.SendMessage("$PA," + autosteer.mphaseadv[0].ToString("0.0", System.Globalization.CultureInfo.InvariantCulture));
                            BTS.AutosteerBT.SendMessage("$TC," + autosteer.m_Tcenter[0].ToString("0.0", System.Globalization.CultureInfo.InvariantCulture));
                            BTS.AutosteerBT.SendMessage("$SC," + autosteer.scale.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture));
                            BTS.AutosteerBT.SendMessage("$LAT," + autosteer.lookaheadtime.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture));
                            
                            BTS.AutosteerBT.SendMessage("$MULTI," + autosteer.Averaging.ToString("0", System.Globalization.CultureInfo.InvariantCulture));
                            
                            BTS.AutosteerBT.SendMessage("$FG," + autosteer.FilterGain.ToString("0", System.Globalization.CultureInfo.InvariantCulture));
                            
                            
                            
                            BTS.AutosteerBT.SendMessage("$SAVE");
                                
                            
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message and stack trace go to the error log; the dialog shows only the
                // message.
                error.log(ex.Message + ex.StackTrace);
                BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("Error", "Error"), ex.Message, "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Error);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            autosteer.Kp = Convert.ToDouble(txtkp.Text);
            autosteer.Kd = Convert.ToDouble(txtkd.Text);
            autosteer.Ki = Convert.ToDouble(txtki.Text);
            this.Hide();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Loads AB lines from auto-ab.log. If any were read, it copies the first entry's A and
            // B coordinates into Draw2D before calling updateABLine.
            equipment.ReadABLines(Setup.logspath + "\\auto-ab.log");
            if (Draw2D.ABpoints.Count > 0)
            {
                Draw2D.ABLATLON tmplatlonpt = (Draw2D.ABLATLON)Draw2D.ABpoints[0];
                Draw2D.AB_pointALat = tmplatlonpt.AX;
                Draw2D.AB_pointALon = tmplatlonpt.AY;
                Draw2D.AB_pointBLat = tmplatlonpt.BX;
                Draw2D.AB_pointBLon = tmplatlonpt.BY;
                
                pmainform.updateABLine();
            }
        }
        

        private void button3_Click(object sender, EventArgs e)
        {
            try
            {
                // The defaults apply when a box fails to parse. The two parses run in order, so if
                // only the time box is bad the speed keeps its parsed value. Convert.ToInt16 also
                // throws above 32767, which lands in the same empty catch.
                int mSteerSpeed = 200;
                int mSteerTime = 500;
                try
                {
                    mSteerSpeed = Convert.ToInt16(txtSteerL.Text);
                    mSteerTime = Convert.ToInt16(txtSteerT.Text);
                }
                catch
                {
                }
                // For FreePilot, a positive COM port number opens the autosteer serial port on
                // first use, and -10 means Bluetooth. A setup result of -2 adds a configuration
                // hint to the error dialog. Other devices use the equipment Bluetooth link when
                // its port is -10 and connected, and otherwise the controller serial port.
                if (Setup.AutosteerDevice.IndexOf("FreePilot") > -1) 
                {
                    if (Setup.Autosteercomport > 0)
                    {
                        if(pmainform.serialPortAutosteer==null)
                        {
                            int i2 = pmainform.setupportAutosteer("",Setup.Autosteercomport, Setup.Autosteerbaudrate, "", true);
                            if (i2 != 0)
                            {
                                string err = "";
                                if (i2 == -2)
                                {
                                    err = "Please check COM-port configuration!";
                                }
                                BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), "Port Error!", "COM" + Setup.Autosteercomport + "\r\n" + err, "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Hand);
                            }
                        }
                        if (pmainform.serialPortAutosteer != null)
                        {
                            pmainform.serialPortAutosteer.Write(autosteer.Steer(mSteerTime, mSteerSpeed));
                        }
                    }
                    if (Setup.Autosteercomport == -10)
                    {
                        if (BTS.AutoSteerIsConnected()) BTS.AutosteerBT.SendMessage(autosteer.Steer(mSteerTime, mSteerSpeed));
                    }
                }
                else
                {
                    if (equipment.selequip.comport == -10 && BTS.EquipmentIsConnected())
                    {
                        BTS.EquipmentBT.SendMessage(autosteer.Steer(mSteerTime, mSteerSpeed));
                    }
                    else
                    {
                        if (pmainform.serialPortCONTROLLER == null)
                        {
                            string err = "Please check equipment configuration! Integration com-port should point to autosteer port!";
                            BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), "Port Error!", "COM" + equipment.selequip.comport + "\r\n" + err, "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Hand);
                        }
                        if (pmainform.serialPortCONTROLLER != null)
                        {
                            pmainform.serialPortCONTROLLER.Write(autosteer.Steer(mSteerTime, mSteerSpeed));
                        }
                    }

                }
                this.btn1.Focus();
            }
            catch (Exception ex)
            {
                error.log("frmAutoTesting button2(Left) Setup.AutosteerDevice=" + Setup.AutosteerDevice + " " + ex.Message + ex.StackTrace);
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            // Same routing as the Left button, with these differences: the speed comes from
            // txtSteerR with a default of 50, and parsing uses the invariant culture. For
            // FreePilot, Bluetooth is tried first and the serial port is used whenever that does
            // not apply. Writes go only to open ports.
            int mSteerSpeed = 50;
            int mSteerTime = 500;
            try
            {
                mSteerSpeed = Convert.ToInt16(txtSteerR.Text, System.Globalization.CultureInfo.InvariantCulture);
                mSteerTime = Convert.ToInt16(txtSteerT.Text, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
            }
            if (Setup.AutosteerDevice.IndexOf("FreePilot") > -1) 
            {
                if (Setup.Autosteercomport == -10 && BTS.AutoSteerIsConnected())
                {
                    BTS.AutosteerBT.SendMessage(autosteer.Steer(mSteerTime, mSteerSpeed));
                }
                else
                {
                    if (pmainform.serialPortAutosteer == null)
                    {
                        int i2 = pmainform.setupportAutosteer("",Setup.Autosteercomport, Setup.Autosteerbaudrate, "", true);
                        if (i2 != 0)
                        {
                            string err = "";
                            if (i2 == -2)
                            {
                                err = "Please check COM-port configuration!";
                            }
                            BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), "Port Error!", "COM" + Setup.Autosteercomport + "\r\n" + err, "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Hand);
                        }
                    }
                    if (pmainform.serialPortAutosteer != null && pmainform.serialPortAutosteer.IsOpen)
                    {
                        pmainform.serialPortAutosteer.Write(autosteer.Steer(mSteerTime, mSteerSpeed));
                    }
                }
            }
            else
            {
                if (equipment.selequip.comport == -10 && BTS.EquipmentIsConnected())
                {
                    BTS.EquipmentBT.SendMessage(autosteer.Steer(mSteerTime, mSteerSpeed));
                }
                else
                {
                    if (pmainform.serialPortCONTROLLER == null)
                    {
                        string err = "Please check equipment configuration! Integration com-port should point to autosteer port!";
                        BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), "Port Error!", "COM" + equipment.selequip.comport + "\r\n" + err, "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Hand);
                    }
                    if (pmainform.serialPortCONTROLLER != null && pmainform.serialPortCONTROLLER.IsOpen)
                    {
                        pmainform.serialPortCONTROLLER.Write(autosteer.Steer(mSteerTime, mSteerSpeed));
                    }
                }
            }
        }

        

        private void progLeft_Click(object sender, EventArgs e)
        {

        }

        private void btnView_Click(object sender, EventArgs e)
        {
            // Opens in Notepad the file that logRMS appends to.
            Process.Start("notepad.exe", Setup.logspath + "\\Autosteer-RMS.txt");
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            openFileDialog1.DefaultExt = "xml";
            openFileDialog1.Filter = "Autosteer files (*.xml) |*.xml";
            openFileDialog1.Multiselect = false;
            openFileDialog1.InitialDirectory = Setup.logspath;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // autosteer.init reads the chosen file; setformvalues then refreshes the controls
                // and re-sends the device requests.
                autosteer.init(openFileDialog1.FileName);

                this.setformvalues();
            }
        }

        private void btnSaveAs_Click(object sender, EventArgs e)
        {

            saveFileDialog1.DefaultExt = "xml";
            saveFileDialog1.Filter = "Autosteer files (*.xml)|*.xml;";
            saveFileDialog1.InitialDirectory = Setup.logspath;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Saves only when the chosen name contains ".xml" (case-sensitive) after its first
                // character; other names close the dialog without saving.
                int fileend = saveFileDialog1.FileName.IndexOf(".xml");
                if (fileend > 0)
                {
                    string fileName = saveFileDialog1.FileName;
                    autosteer.SaveApplicationSettings(false, fileName);
                }
            }
        

        }


        private void button1_Click_1(object sender, EventArgs e)
        {
            // Switches PID mode 1 (PID-P) on from 0 or 2 and shows every field of the PID group;
            // any other mode, including 1 and 3, switches to 0.
            if (autosteer.PID == 0 || autosteer.PID == 2)
            {
                autosteer.PID = 1;
                button1.BackColor = System.Drawing.Color.Green;
                groupBox2.Visible = true;
                btnPIDV.BackColor = System.Drawing.Color.LightGray;
                this.txtAntiWindUp.Visible = true;
                this.txtTimeD.Visible = true;
                this.txtPU.Visible = true;
                this.btnSetPID.Visible = true;
                this.label7.Visible = true;
                this.label16.Visible = true;
                this.label17.Visible = true;
                this.label8.Visible = true;
            }
            else
            {
                autosteer.PID = 0;
                button1.BackColor = System.Drawing.Color.LightGray;
                groupBox2.Visible = false;
            }

        }
        
        private void button2_Click_1(object sender, EventArgs e)
        {
            // Test outputs for the bars: 150 fills the left bar to 23 and 250 to 123, until the
            // timer's 12-tick timeout restores 127.
            autosteer.OutputValue = 150;
        }

        private void button5_Click(object sender, EventArgs e)
        {
            autosteer.OutputValue = 250;
        }

        private void btnStartQuality_Click(object sender, EventArgs e)
        {
            // Starting clears the sums so the RMS covers only this run, and sends $BTSTEER,1 to a
            // connected unit. Stopping writes the results first, then clears the flag and sends
            // $BTSTEER,0.
            if (autosteer.CollectQualityData == 0)
            {
                autosteer.CollectQualityData = 1;
                btnStartQuality.Text = Setup.Getrmstring("Stop", "Stop");
                autosteer.SumReceiverOffsets = 0.0;
                autosteer.SumReceiverSpeeds = 0.0;
                autosteer.SumReceiverOffsetsCount = 0;
                autosteer.MaxReceiverError = 0.0;
                if (BTS.AutoSteerIsConnected()) BTS.AutosteerBT.SendMessage("$BTSTEER,1");
                

            }
            else
            {
                logRMS();
                btnView.Enabled = true;
                autosteer.CollectQualityData = 0;
                btnStartQuality.Text = "Start Quality";
                if (BTS.AutoSteerIsConnected()) BTS.AutosteerBT.SendMessage("$BTSTEER,0");
            }
        }



        private void btnSetPID_Click(object sender, EventArgs e)
        {
            try
            {
                // Applies the classic Ziegler–Nichols rule, taking the kp box as the ultimate gain
                // and Pu as the oscillation period: kp 2.0 with Pu 2.0 gives Kp 1.2, Ki 1.2 and Kd
                // 0.3. Each press starts from the kp box, so pressing again scales the already
                // reduced value by 0.6 once more.
                autosteer.Kp = Convert.ToDouble(txtkp.Text);
                // A kp of zero or less changes only Kp. Parse errors are swallowed; if kp parses
                // but Pu does not, Kp keeps the unscaled value. A Pu of 0 gives an infinite Ki
                // without an exception.
                if (autosteer.Kp > 0.0)
                {
                    double pu = Convert.ToDouble(txtPU.Text);
                    autosteer.Kp = autosteer.Kp * 0.6;
                    autosteer.Ki = 2.0 * autosteer.Kp / pu;
                    autosteer.Kd = autosteer.Kp * pu / 8;
                    txtkp.Text=autosteer.Kp.ToString("0.0");
                    txtki.Text=autosteer.Ki.ToString("0.0");
                    txtkd.Text=autosteer.Kd.ToString("0.0");
                }
            }
            catch
            {
            }

        }

        private void btnPIDV_Click(object sender, EventArgs e)
        {
            // PID mode 2 (PID-V) shows only the three gains; pressing again while in mode 2
            // returns to 0.
            if (autosteer.PID != 2)
            {
                autosteer.PID = 2;
                btnPIDV.BackColor = System.Drawing.Color.Green;
                groupBox2.Visible = true;
                button1.BackColor = System.Drawing.Color.LightGray;
                this.txtAntiWindUp.Visible = false;
                this.txtTimeD.Visible = false;
                this.txtPU.Visible = false;
                this.btnSetPID.Visible = false;

                this.label7.Visible = false;
                this.label16.Visible = false;
                this.label17.Visible = false;
                this.label8.Visible = false;
            }
            else
            {
                autosteer.PID = 0;
                btnPIDV.BackColor = System.Drawing.Color.LightGray;
                groupBox2.Visible = false;
            }
        }

        private void chkLog_CheckedChanged(object sender, EventArgs e)
        {
            if (chkLog.Checked)
            {
                // Writing 60000 marks logging as on, and the timer clears this box once the value
                // drops below 1. A separator with the current date and time is appended to the
                // autosteer log file. Bridge or FreePilot units are sent $BTSTEER,1 here and
                // $BTSTEER,0 when the box is cleared.
                Setup.LogAutosteer = 60000;
                error.glog("\r\n************************************\r\n" + System.DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString() + "\r\n", autosteer.alogfile);
                if (Setup.AutosteerDevice.IndexOf("Bridge") > -1 || Setup.AutosteerDevice.IndexOf("FreePilot") > -1) 
                {
                    if (BTS.AutoSteerIsConnected())
                    {
                        BTS.AutosteerBT.SendMessage("$BTSTEER,1");
                    }
                }


            }
            else
            {
                Setup.LogAutosteer = 0;
                if (Setup.AutosteerDevice.IndexOf("Bridge") > -1 || Setup.AutosteerDevice.IndexOf("FreePilot") > -1) 
                {
                    if (BTS.AutoSteerIsConnected()) BTS.AutosteerBT.SendMessage("$BTSTEER,0");
                }
            }
        }

        private void chkPID_CheckedChanged(object sender, EventArgs e)
        {
            // Checking sets mode 3 and titles the group PID-V; clearing sets mode 0. Both cases
            // relayout the window through resizePID.
            if (chkPID.Checked)
            {
                autosteer.PID = 3;
                groupBox2.Text = "PID-V";
                resizePID(true);

            }
            else
            {
                autosteer.PID = 0;
                resizePID(false);
            }
            
        }

        private void chkEnableFreePilot_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEnableFreePilot.Checked) Setup.AutosteerONOFF = 1; else Setup.AutosteerONOFF = 0;
        }

        private void logRMS()
        {
            // Writes only after more than 20 samples, about one second of 50 ms ticks; with fewer
            // samples the file is left untouched.
            if (autosteer.SumReceiverOffsetsCount > 20)
            {
                try
                {
                    using (StreamWriter stm = new StreamWriter(Setup.logspath + "\\Autosteer-RMS.txt", true))
                    {
                        stm.WriteLine("==== " + DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString() + " ====");
                        stm.WriteLine("Phase: " + autosteer.mphaseadv[0] + " , TCenter=" + autosteer.m_Tcenter[0] + " Avg=" + autosteer.Averaging + " Lookahead t=" + autosteer.lookaheadtime + " s Filtergain=" + autosteer.FilterGain + " Scale=" + autosteer.scale);
                        // Modes 1 and 2 get a PID-P or PID-V prefix; mode 3 writes the gains
                        // without one.
                        if (autosteer.PID > 0)
                        {
                            if (autosteer.PID == 1) stm.Write("PID-P  ");
                            if (autosteer.PID == 2) stm.Write("PID-V  ");
                            stm.WriteLine("kp=" + autosteer.Kp + " ki=" + autosteer.Ki + " kd=" + autosteer.Kd);
                        }
                        double RMS = Math.Sqrt(autosteer.SumReceiverOffsets / autosteer.SumReceiverOffsetsCount);
                        string stmp = "";
                        if (Double.IsNaN(RMS))
                            stmp = "";
                        else
                            stmp = RMS.ToString("0.00");

                        // lets calculate speed
                        double speed = autosteer.SumReceiverSpeeds / autosteer.SumReceiverOffsetsCount;
                        // Average speed is the sum of the pvt_speed samples divided by the sample
                        // count; "km/h" and "m" are only labels in the text. A line reads like
                        // "RMS = 0.22 m   (40)  Avg-speed=6.5 km/h  Max dist=-0.8 m".
                        stm.WriteLine("RMS = " + stmp + " m   (" + autosteer.SumReceiverOffsetsCount + ")  Avg-speed=" + speed.ToString("0.0") + " km/h  Max dist=" + autosteer.MaxReceiverError.ToString("0.0") + " m   \r\n");
                    }
                }
                catch (Exception ex)
                {
                    error.log("logRMS() " + ex.Message + ex.StackTrace);
                }
            }
        }

        private void UpdateUI()
        {
            // Localized captions; here the quality button is always set to "Start Quality".
            btnSaveAs.Text = Setup.Getrmstring("SaveAs", "Save as");
            chkEnableFreePilot.Text = Setup.Getrmstring("AutoONOFF2", "Enable FreePilot");
            btnStartQuality.Text = "Start Quality";
        }
        private void setformvalues()
        {
            // Every device-specific control is hidden first, then the branches below show the ones
            // the configured device uses.
            this.chkEnableFreePilot.Visible = false;
            this.chkPID.Visible = false;
            this.button3.Visible = false;
            this.button4.Visible = false;
            
            this.label31.Visible = false;
            this.txtSteerL.Visible = false;
            this.txtSteerR.Visible = false;
            this.txtSteerT.Visible = false;
            this.label19.Visible = false;
            this.txtAveraging.Visible = false;
            this.btnEngage.Visible = false;
            this.chkStats.Visible = false;

            if (Setup.AutosteerDevice.IndexOf("FreePilot") > -1) 
            {
                chkEnableFreePilot.Text = Setup.Getrmstring("AutoONOFF2", "Enable FreePilot");
                chkEnableFreePilot.Visible = true;
                button3.Visible = true;
                button4.Visible = true;
                label31.Visible = true;
                txtSteerL.Visible = true;
                txtSteerR.Visible = true;
                txtSteerT.Visible = true;
                this.chkGyro.Visible = false;
                this.txtAcquire.Visible = false;
                this.label32.Visible = false;

                // Sends requests for the unit's current settings without waiting for answers, so
                // the boxes show the values autosteer holds at this moment.
                if (BTS.AutoSteerIsConnected())
                {
                    BTS.AutosteerBT.SendMessage("$GETPA");
                    BTS.AutosteerBT.SendMessage("$GETTC");
                    BTS.AutosteerBT.SendMessage("$GETFG");
                    BTS.AutosteerBT.SendMessage("$GETSC");
                    BTS.AutosteerBT.SendMessage("$GETLAT");
                    BTS.AutosteerBT.SendMessage("$GETSTEERAXLE");
                    BTS.AutosteerBT.SendMessage("$GETMAXANGLE");
                    BTS.AutosteerBT.SendMessage("$GETZERO");
                    BTS.AutosteerBT.SendMessage("$GETSTEERVALUES");
                    
                }
            }
            
            // Setting Checked raises chkEnableFreePilot_CheckedChanged when the value changes,
            // which writes the same value back to AutosteerONOFF.
            if (Setup.AutosteerONOFF == 0)
            {
                this.chkEnableFreePilot.Checked = false;
                this.Text = Setup.Getrmstring("AutoONOFF1", "DISABLED in Setup");
            }
            else this.chkEnableFreePilot.Checked = true;
            if (autosteer.CollectQualityData == 0)
            {
                btnStartQuality.Text = "Start Quality";
            }
            else
            {
                btnStartQuality.Text = Setup.Getrmstring("Stop", "Stop");
            }
            if (Setup.AutosteerDevice.IndexOf("Bridge") > -1 || Setup.AutosteerDevice.IndexOf("ATU") > -1)
            {
                if (!BTS.AutoSteerIsConnected())
                {
                    // With autosteer enabled but no Bluetooth link, the title shows a warning and
                    // the UI thread pauses for 500 ms before setup continues.
                    if (Setup.AutosteerONOFF == 1)
                    {
                        this.Text = Setup.Getrmstring("WaitBT", "Waiting for bluetooth connection!");
                        System.Threading.Thread.Sleep(500);
                    }
                    else
                    {
                        
                    }
                }
                this.btnEngage.Visible = true;
                this.btnEngage.Enabled = true;
                this.chkGyro.Visible = false;
                txtAveraging.Visible = true;
                label19.Visible = true;
                label19.Text = "M-multi";

                if (BTS.AutoSteerIsConnected())
                {
                    BTS.AutosteerBT.SendMessage("$GETMULTI");
                    BTS.AutosteerBT.SendMessage("$GETZERO");
                    BTS.AutosteerBT.SendMessage("$GETKICKOUT");
                    BTS.AutosteerBT.SendMessage("$GETINACTIVE");
                    BTS.AutosteerBT.SendMessage("$GETSTEERAXLE");
                    BTS.AutosteerBT.SendMessage("$GETMAXANGLE");
                    BTS.AutosteerBT.SendMessage("$GETZERO");
                    BTS.AutosteerBT.SendMessage("$GETSTEERVALUES");
                    BTS.AutosteerBT.SendMessage("$GETATUMTYPE");
                
                }

                // In Bridge and ATU mode the same boxes carry other parameters: txtAuto2 line
                // tracking, txtAuto3 line heading, txtAuto4 curve, txtAuto5 heading lead,
                // txtAveraging steering response and txtATimeBase steer sensitivity. This matches
                // the order btn1_Click reads them back.
                this.label2.Text = "Line Tracking";
                this.label3.Text = "LineHeading";
                this.label4.Text = "Curve";
                this.label5.Text = "HeadingLead";

                this.label19.Text = "SteeringResponse";
                this.label6.Text = "Steer Sens.";

                // ATU reuses txtAuto5 and txtAveraging for StarfireHeight and StarfireFA, and
                // hides the steer sensitivity box and the Engage button.
                if (Setup.AutosteerDevice.IndexOf("ATU") > -1)
                {
                    this.btnEngage.Visible = false;
                    this.label5.Text = "Starfire Height(in)";
                    txtAuto5.Visible = true;
                    this.label19.Text = "Starfire F/A (in)";
                    this.txtAveraging.Visible = true;
                    this.label6.Text = "";
                    this.txtATimeBase.Visible = false;
                                
                }
                this.updateFormValues();
                
            }
            else 
            {
                // Other devices show the filter and PID values, the same as the else branch of
                // updateFormValues.
                txtAuto4.Text = autosteer.FilterGain.ToString();
                txtAuto5.Text = autosteer.scale.ToString();
                txtAuto3.Text = autosteer.m_Tcenter[0].ToString();
                txtAuto2.Text = autosteer.mphaseadv[0].ToString();
                txtkp.Text = autosteer.Kp.ToString();
                txtkd.Text = autosteer.Kd.ToString();
                txtki.Text = autosteer.Ki.ToString();
                txtAntiWindUp.Text = autosteer.AntiWindUpLimit.ToString("0.0");
                txtTimeD.Text = autosteer.TimeDerivative.ToString("0");

                txtAveraging.Text = autosteer.Averaging.ToString();
                txtATimeBase.Text = autosteer.lookaheadtime.ToString();
            }
            
            // For com port -11, sends $EULER,1 while the window is open;
            // frmAutoTesting_FormClosing sends $EULER,0.
            if (Setup.comport == -11)
            {
                if (BTS.AutoSteerIsConnected()) BTS.AutosteerBT.SendMessage("$EULER,1");
            }

            // Changing chkLog here raises its handler; for a newly checked box it rewrites
            // LogAutosteer to 60000 and appends a separator to the log.
            if (Setup.LogAutosteer > 0) this.chkLog.Checked = true; else chkLog.Checked = false;
            // Setting chkPID.Checked to a new value raises chkPID_CheckedChanged, which writes
            // autosteer.PID (3 when checked, 0 when cleared) before the title test below reads it.
            if (autosteer.PID > 0)
            {
                chkPID.Checked = true;
                groupBox2.Text = "PID-V";
                resizePID(true);
                if (autosteer.PID == 1) groupBox2.Text = "PID-P";
            }
            else
            {
                chkPID.Checked = false;
                resizePID(false);
            }
        }

        private void updateFormValues()
        {
            if (Setup.AutosteerDevice.IndexOf("Bridge") > -1 || Setup.AutosteerDevice.IndexOf("ATU") > -1)
            {
                // Mirrors the read-back in btn1_Click box for box, so the same fields move in both
                // directions.
                txtAuto2.Text = autosteer.LineTrackingSen.ToString();
                txtAuto3.Text = autosteer.LineHeadingSen.ToString();
                txtAuto4.Text = autosteer.CurveSen.ToString();
        
                
                
                txtAuto5.Text = autosteer.HeadingLeadSen.ToString();
                
                txtAcquire.Text = autosteer.AcquireSen.ToString();

                txtAveraging.Text = autosteer.SteeringResponse.ToString();
                txtATimeBase.Text = autosteer.SteerSen.ToString();
                // For ATU, StarfireHeight and StarfireFA replace heading lead and steering
                // response in the same boxes, shown with one decimal.
                if (Setup.AutosteerDevice.IndexOf("ATU") > -1)
                {
                    this.txtAuto5.Text = autosteer.StarfireHeight.ToString("0.0");
                    this.txtAveraging.Text = autosteer.StarfireFA.ToString("0.0");
                
                }
                
            }
            else
            {
                txtAuto4.Text = autosteer.FilterGain.ToString();
                txtAuto5.Text = autosteer.scale.ToString();
                txtAuto3.Text = autosteer.m_Tcenter[0].ToString();
                txtAuto2.Text = autosteer.mphaseadv[0].ToString();
                txtkp.Text = autosteer.Kp.ToString();
                txtkd.Text = autosteer.Kd.ToString();
                txtki.Text = autosteer.Ki.ToString();
                txtAntiWindUp.Text = autosteer.AntiWindUpLimit.ToString("0.0");
                txtTimeD.Text = autosteer.TimeDerivative.ToString("0");

                txtAveraging.Text = autosteer.Averaging.ToString();
                txtATimeBase.Text = autosteer.lookaheadtime.ToString();

 
 
            }

        }

        private void resizePID(bool ON)
        {
            if (ON)
            {
                groupBox2.Visible = true;
                // Stacks the controls under chkPID. With the designer sizes and the group shown,
                // the group starts at 293, the time label at 456, the bars at 482 and the file
                // buttons at 502, and the form height becomes 576. With the group hidden, the
                // label moves to 298, the bars to 324 and the buttons to 344, and the height
                // becomes 418.
                groupBox2.Top = chkPID.Top + 25;
                lblTime.Top = groupBox2.Top + groupBox2.Height + 10;
                txtAutoSteerVal.Top = lblTime.Top;
                progLeft.Top = lblTime.Top + lblTime.Height + 10;
            }
            else
            {
                groupBox2.Visible = false;
                lblTime.Top = chkPID.Top + chkPID.Height + 10;
                txtAutoSteerVal.Top = lblTime.Top;
                progLeft.Top = lblTime.Top + lblTime.Height + 10;
            }
            progRight.Top = progLeft.Top;
            btnLoad.Top = progLeft.Top + 20;
            btnSaveAs.Top = btnLoad.Top;
            Height = btnSaveAs.Top + btnSaveAs.Height + 40;
        }

        private void ST_btn_Reset_Click(object sender, EventArgs e)
        {
            // Clears the visible log and both histories, so the averages restart from the next
            // sample.
            listBoxLogging.Items.Clear();
            _offsets.Clear();
            _headings.Clear();
           
        }

        private void TrackErrors()
        {
            // Stores the offset as an absolute value, so the average shows the mean distance
            // whatever the side, while the current label shows the signed value.
            _offsets.Add(Math.Abs(JHGPS.dclosestReceiverPOS));
            _headings.Add(heading);
            double avgOff = 0; double avgHead = 0;
            // Both averages are recomputed over every stored sample on each tick.
            foreach (double d in _offsets)
            {
               double tmp = (double)d;
               avgOff += tmp;
            }
            avgOff /= (double)_offsets.Count;
            foreach (double d in _headings)
            {
                double tmp = (double)d;
                avgHead += tmp;
            }
            avgHead /= (double)_headings.Count;
            ST_lbl_offCurrent.Text = JHGPS.dclosestReceiverPOS.ToString("F2");
            ST_lbl_offAVG.Text = avgOff.ToString("F2");

            ST_lbl_headCurrent.Text = heading.ToString("F2");
            ST_lbl_headAvg.Text = avgHead.ToString("F2");

            // A line is written when the output changed since the last line or Record All is
            // ticked, and only once per GPS timestamp. Each line holds
            // minutes:seconds:milliseconds, the output and the offset, separated by tabs, with the
            // newest at the top.
            if (_lastout != autosteer.OutputValue || ST_cb_RecAll.Checked)
            {
                if (lasttime != JHGPS.pvt_datetime)
                {
                    lasttime = JHGPS.pvt_datetime;
                    _lastout = autosteer.OutputValue;
                    string str = JHGPS.pvt_datetime.ToString("mm:ss:fff") + "\t" + autosteer.OutputValue.ToString() + "\t" + JHGPS.dclosestReceiverPOS.ToString("F3");
                    
                    listBoxLogging.Items.Insert(0, str);
                }
            }
        }

        private void ST_btnSave_Click(object sender, EventArgs e)
        {
            // Writes the list from top to bottom, so the file starts with the newest line. It
            // shares saveFileDialog1 with btnSaveAs_Click, whose xml filter and extension stay set
            // once that has run.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                StreamWriter sw = new StreamWriter(saveFileDialog1.FileName);
                if (listBoxLogging.Items.Count > 0)
                {
                    
                    foreach (String str in listBoxLogging.Items)
                    {
                        sw.WriteLine(str);
                    }
                }
                sw.Close();
            }
        }

        private void ST_btn_Start_Click(object sender,EventArgs e)
        {
            if(_started)
            {
                _started = false;
                ST_btn_Start.Text = "Start";
            }
            else
            {
                _started = true;
                ST_btn_Start.Text = "Stop";
            }
        }

        private 
            void ST_cb_RecAll_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void chkGyro_CheckedChanged(object sender, EventArgs e)
        {
            if (chkGyro.Checked)
            {
                // The wider form uncovers the gyro group at x=315; the flag is also passed to
                // autosteer._gyroEnabled.
                this.Width = 680;
                grpGyro.Visible = true;
            }
            else
            {
                this.Width = 310;
                grpGyro.Visible = false;
            }
            autosteer._gyroEnabled = chkGyro.Checked;
        }

        private void chkStats_CheckedChanged(object sender, EventArgs e)
        {
            // Stats uses the same screen area as the gyro group, so the gyro group is hidden while
            // Stats is shown and made visible again when Stats is cleared.
            if (chkStats.Checked)
            {
                grpGyro.Visible = false;
                this.Width = 600;
                grpStats.Visible = true;
            }
            else
            {
                this.Width = 310;
                grpStats.Visible = false;
                grpGyro.Visible = true;
            }
        }

        private void GY_btn_ZeroOut_Click(object sender, EventArgs e)
        {
          pmainform.quatConjugate();
        }

        private void GY_btn_ClearLog_Click(object sender, EventArgs e)
        {
            GY_lb_LogBox.Items.Clear();
        }

        private void GY_btn_ClearDeltaAvg_Click(object sender, EventArgs e)
        {
            // Clears the main form's heading history and the learned baseline. Gyro values
            // reappear once more than Avg plus Recent headings arrive, and the regulated value
            // returns once the baseline refills to GY_num_DeltaAverage entries at standstill.
            pmainform._headings.Clear();
            _deltaAverage.Clear();
        }

  

        private void GY_lbl_deltaAverage_Click(object sender, EventArgs e)
        {

        }

        private void frmAutoTesting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Matches the $EULER,1 that setformvalues sends for com port -11.
            if (Setup.comport == -11)
            {
                if (BTS.AutoSteerIsConnected()) BTS.AutosteerBT.SendMessage("$EULER,0");
            }
        }

        private void btnEngage_Click(object sender, EventArgs e)
        {
            // The caption flips even without a connection. Engaging calls keyAutoSteer(4) when
            // BTFGPS is 3 and sets SteeringMode 2, both only when connected. Disengaging calls
            // keyAutoSteer(3) only when BTFGPS is 4 and does not check the connection.
            if (btnEngage.Text == "Engage")
            {
                btnEngage.Text = "Disengage";
                if (BTS.AutoSteerIsConnected())
                {
                    if (autosteer.BTFGPS == 3) pmainform.keyAutoSteer(4);
                    autosteer.SteeringMode = 2;
                }
            }
            else
            {
                btnEngage.Text = "Engage";
                if(autosteer.BTFGPS==4)pmainform.keyAutoSteer(3);
            }
        }

        private void btnGet_Click(object sender, EventArgs e)
        {
            // Refills the boxes, then reruns setformvalues, which re-sends the device requests
            // when connected, then refills again.
            this.updateFormValues();
            this.setformvalues();
            this.updateFormValues();
        }

        private void txtAcquire_TextChanged(object sender, EventArgs e)
        {

        }

	}
}
