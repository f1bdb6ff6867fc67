/*
 * Shows the stored area and distance counters in the user's chosen units, and lets the user edit,
 * zero or accept them. The values live in static fields of equipment and Draw2D, as acres and
 * metres. SetCounters converts them out to ac, ha or daa and to m, km, ft or mi. btnOK_Click reads
 * every box back, converts it to acres or metres and writes it, using the unit text in the
 * distance labels to pick the reverse factor. The Load handler calls SetCounters and then
 * UpdateUI, whose layout stacks only the rows SetCounters made visible and sizes the form from
 * them; the 1 Hz timer repeats that pair. Reset buttons write zero straight to the stored value,
 * and Cancel closes without undoing that.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZALRERIX.GPS
{
    // form to edit various counters and related variables
    public class frmCounter : Form
    {
        /// <summary>
        /// Used only in frmCounter_Load, to place this form against the main form's width and top;
        /// counter values are read and written through static fields, not through this reference.
        /// </summary>
        private frmmain pmainform;		//main GUI form

        /// <summary>
        /// Each counter row is a group of four controls: a caption label, a text box, a unit label
        /// and a zero button. SetCounters and UpdateUI show, fill and position the four together,
        /// row by row.
        /// </summary>
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox txtCounter1;
        private TextBox txtCounter2;
        private TextBox txtCounter3;
        private Button btn1;
        private Button btn2;
        private Button btn3;
        private Label lblarea;
        private Label lblArea2;
        private Label lblArea3;
        private Button btnOK;
        private Button btnCancel;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        /// <summary>
        /// The Q, W, E, R, G, V and SQ to SR rows start hidden in the designer. They appear only
        /// when SetCounters finds their stored acre value above zero, or, for SR, when note mode is
        /// on.
        /// </summary>
        private TextBox txtCounterQ;
        private TextBox txtCounterW;
        private TextBox txtCounterE;
        private TextBox txtCounterR;
        private Label lblAreaQ;
        private Label lblAreaW;
        private Label lblAreaE;
        private Label lblAreaR;
        private Button btnQ;
        private Button btnW;
        private Button btnE;
        private Button btnR;
        private Label label8;
        private TextBox txtCounterV;
        private Label lblAreaV;
        private Button btnV;
        private TextBox txtCounterMan1;
        private Label lblAreaMan1;
        private Button btnMan1;
        private Label label10;
        private Button btnD1;
        private Label label9;
        private TextBox txtDistance1;
        private Label label11;
        private Button btnDON;
        private Label label12;
        private TextBox txtDistanceON;
        private Label label13;
        private CheckBox chkUpdate;
        /// <summary>
        /// Owns timer1, so Dispose releases the timer together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Runs at 1000 ms only while chkUpdate is checked; each tick rebuilds both the values and
        /// the layout.
        /// </summary>
        private Timer timer1;
        private TextBox txtCounterSR;
        private TextBox txtCounterSE;
        private TextBox txtCounterSW;
        private TextBox txtCounterSQ;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private Label lblAreaSE;
        private Label lblAreaSR;
        private Label lblAreaSW;
        private Label lblAreaSQ;
        private Button btnSR;
        private Button btnSE;
        private Button btnSW;
        private Button btnSQ;
        private Button btnG;
        private Label lblAreaG;
        private TextBox txtCounterG;
        private Label label19;

        // constructor
        public frmCounter(frmmain mainform)
        {
            // Only builds and wires the controls; values, captions and layout are filled in later
            // by the Load handler.
            InitializeComponent();

            // save main form
            pmainform = mainform;
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // Only a disposing call releases the container that holds timer1; a finalizer call
            // leaves managed objects alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Copies the stored counters into the boxes in display units and decides which optional
        /// rows are visible. Stored areas are acres and distances are metres. btnOK_Click reverses
        /// these conversions, so both methods must keep the same factors and unit strings.
        /// </summary>
        private void SetCounters()
        {
            // show Q,W,E,R counters if they are not zero
            if (equipment.dAcresQ > 0 || equipment.dAcresW > 0 || equipment.dAcresE > 0 || equipment.dAcresR > 0 || equipment.dAcresG > 0 ||
                equipment.dAcresSQ > 0 || equipment.dAcresSW > 0 || equipment.dAcresSE > 0 || equipment.dAcresSR > 0 || Setup.CreateNoteON == 1)
            {
                // A row is switched on here only when its value is above zero. Rows at zero are
                // not switched off in this branch, so they keep whatever visibility they already
                // had.
                if (equipment.dAcresQ > 0) { lblAreaQ.Visible = true; txtCounterQ.Visible = true; btnQ.Visible = true; label4.Visible = true; }
                if (equipment.dAcresW > 0) { lblAreaW.Visible = true; txtCounterW.Visible = true; btnW.Visible = true; label5.Visible = true; }
                if (equipment.dAcresE > 0) { lblAreaE.Visible = true; txtCounterE.Visible = true; btnE.Visible = true; label6.Visible = true; }
                if (equipment.dAcresR > 0) { lblAreaR.Visible = true; txtCounterR.Visible = true; btnR.Visible = true; label7.Visible = true; }
                if (equipment.dAcresG > 0) { lblAreaG.Visible = true; txtCounterG.Visible = true; btnG.Visible = true; label19.Visible = true; }
                if (equipment.dAcresV > 0) { lblAreaV.Visible = true; txtCounterV.Visible = true; btnV.Visible = true; label8.Visible = true; }
                if (equipment.dAcresSQ > 0) { lblAreaSQ.Visible = true; txtCounterSQ.Visible = true; btnSQ.Visible = true; label14.Visible = true; }
                if (equipment.dAcresSW > 0) { lblAreaSW.Visible = true; txtCounterSW.Visible = true; btnSW.Visible = true; label15.Visible = true; }
                if (equipment.dAcresSE > 0) { lblAreaSE.Visible = true; txtCounterSE.Visible = true; btnSE.Visible = true; label16.Visible = true; }
                // In note mode (CreateNoteON == 1) the SR row carries Draw2D.ONCounter instead of
                // an area, so it is shown even when dAcresSR is zero.
                if (equipment.dAcresSR > 0 || Setup.CreateNoteON == 1) { lblAreaSR.Visible = true; txtCounterSR.Visible = true; btnSR.Visible = true; label17.Visible = true; }

                // The first argument of Color.FromArgb is the alpha, so Setup.shadenormal must lie
                // within 0 to 255 or the call throws. Each caption gets a fixed hue at that alpha.
                label4.ForeColor = Color.FromArgb((int)Setup.shadenormal, Color.Blue);
                label5.ForeColor = Color.FromArgb((int)Setup.shadenormal, Color.DarkOrange);
                label6.ForeColor = Color.FromArgb((int)Setup.shadenormal, Color.Green);
                label7.ForeColor = Color.FromArgb((int)Setup.shadenormal, Color.Red);
                label19.ForeColor = Color.FromArgb((int)Setup.shadenormal, Color.DarkGray);
                label8.ForeColor = Color.FromArgb((int)Setup.shadenormal, Color.BlueViolet);
                label14.ForeColor = Color.FromArgb((int)Setup.shadenormal, Color.SkyBlue);
                label15.ForeColor = Color.FromArgb((int)Setup.shadenormal, Color.Yellow);
                label16.ForeColor = Color.FromArgb((int)Setup.shadenormal, Color.MediumSpringGreen);
                // In note mode label17 keeps its existing fore colour, because that row then shows
                // the ON count rather than an SR area.
                if (Setup.CreateNoteON == 0) label17.ForeColor = Color.FromArgb((int)Setup.shadenormal, Color.Fuchsia);
            }
            else
            {
                // hide Q,W,E,R counters
                lblAreaQ.Visible = false;
                // Reached when Q, W, E, R, G and SQ to SR are all zero and note mode is off. The
                // optional rows are hidden, so UpdateUI stacks the distance rows straight under
                // the manual row.
                lblAreaW.Visible = false;
                lblAreaE.Visible = false;
                lblAreaR.Visible = false;
                lblAreaG.Visible = false;
                lblAreaV.Visible = false;

                txtCounterQ.Visible = false;
                txtCounterW.Visible = false;
                txtCounterE.Visible = false;
                txtCounterR.Visible = false;
                txtCounterV.Visible = false;
                txtCounterG.Visible = false;

                btnQ.Visible = false;
                btnW.Visible = false;
                btnE.Visible = false;
                btnR.Visible = false;
                btnV.Visible = false;

                label4.Visible = false;
                label5.Visible = false;
                label6.Visible = false;
                label7.Visible = false;
                label8.Visible = false;
                label19.Visible = false;

                lblAreaSQ.Visible = false;
                lblAreaSW.Visible = false;
                lblAreaSE.Visible = false;
                lblAreaSR.Visible = false;

                txtCounterSQ.Visible = false;
                txtCounterSW.Visible = false;
                txtCounterSE.Visible = false;
                txtCounterSR.Visible = false;

                btnSQ.Visible = false;
                btnSW.Visible = false;
                btnSE.Visible = false;
                btnSR.Visible = false;

                label14.Visible = false;
                label15.Visible = false;
                label16.Visible = false;
                label17.Visible = false;
            }

            // show counter values
            if (Setup.area == "acre" && Setup.strCulture != "nb-NO")
            {
                // Acre display outside nb-NO shows the stored acre values as they are, with two
                // decimals; for example, 12.347 shows as 12.35.
                txtCounter1.Text = equipment.dAcres.ToString("0.00");
                txtCounter2.Text = equipment.dAcres2.ToString("0.00");
                txtCounter3.Text = Draw2D.AcresinArea.ToString("0.00");
                txtCounterQ.Text = equipment.dAcresQ.ToString("0.00");
                txtCounterW.Text = equipment.dAcresW.ToString("0.00");
                txtCounterE.Text = equipment.dAcresE.ToString("0.00");
                txtCounterR.Text = equipment.dAcresR.ToString("0.00");
                txtCounterG.Text = equipment.dAcresG.ToString("0.00");
                txtCounterSQ.Text = equipment.dAcresSQ.ToString("0.00");
                txtCounterSW.Text = equipment.dAcresSW.ToString("0.00");
                txtCounterSE.Text = equipment.dAcresSE.ToString("0.00");
                // In note mode the SR box shows Draw2D.ONCounter with default formatting, as a
                // plain count rather than an area.
                if (Setup.CreateNoteON == 1) { txtCounterSR.Text = Draw2D.ONCounter.ToString(); } else { txtCounterSR.Text = equipment.dAcresSR.ToString("0.00"); }
                txtCounterV.Text = equipment.dAcresV.ToString("0.00");
                txtCounterMan1.Text = equipment.dacreMAN1.ToString("0.00");
            }
            else
            {
                // counters are in ha - so convert ac to ha
                double counter1 = equipment.dAcres / 2.4710538;
                // Each value is divided by 2.4710538 acres per hectare. For example, 10 ac becomes
                // 4.0469 ha and shows as 4.05.
                double counter2 = equipment.dAcres2 / 2.4710538;
                double counterQ = equipment.dAcresQ / 2.4710538;
                double counterW = equipment.dAcresW / 2.4710538;
                double counterE = equipment.dAcresE / 2.4710538;
                double counterR = equipment.dAcresR / 2.4710538;
                double counterG = equipment.dAcresG / 2.4710538;
                double counterSQ = equipment.dAcresSQ / 2.4710538;
                double counterSW = equipment.dAcresSW / 2.4710538;
                double counterSE = equipment.dAcresSE / 2.4710538;
                double counterSR = equipment.dAcresSR / 2.4710538;
                // In note mode counterSR takes the ON count instead of an area. The SR box text is
                // written again further down in either case.
                if (Setup.CreateNoteON == 1) { counterSR = Draw2D.ONCounter; } else { txtCounterSR.Text = counterSR.ToString(); }
                double counterCQ = equipment.dAcresCQ / 2.4710538;
                double counterCW = equipment.dAcresCW / 2.4710538;
                double counterV = equipment.dAcresV / 2.4710538;
                double counterMan1 = equipment.dacreMAN1 / 2.4710538;
                double counter3 = Draw2D.AcresinArea / 2.4710538;

                // for nb-NO culture, counters are in daa
                if (Setup.strCulture == "nb-NO" && Setup.area == "acre")
                {
                    // 1 ha = 10 daa, so 10 ha shows as 100.00. This applies to nb-NO only when
                    // the acre area setting is chosen.
                    counter1 *= 10;
                    // In note mode counterSR holds a count, so it is not scaled. Every area value
                    // is multiplied by ten: 10 ac becomes 4.0469 ha and shows as 40.47 daa.
                    if (Setup.CreateNoteON == 0) counterSR *= 10;
                    counter2 *= 10;
                    counter3 *= 10;
                    counterQ *= 10;
                    counterW *= 10;
                    counterE *= 10;
                    counterR *= 10;
                    counterG *= 10;
                    counterSQ *= 10;
                    counterSW *= 10;
                    counterSE *= 10;
                    counterCQ *= 10;
                    counterCW *= 10;
                    counterV *= 10;
                    counterMan1 *= 10;
                }
                // These two-decimal strings are what btnOK_Click parses back, so pressing OK
                // stores the rounded value. For example, 4.05 ha returns as 10.0078 ac, not 10.
                txtCounter1.Text = counter1.ToString("0.00");
                txtCounter2.Text = counter2.ToString("0.00");
                txtCounter3.Text = counter3.ToString("0.00");
                txtCounterQ.Text = counterQ.ToString("0.00");
                txtCounterW.Text = counterW.ToString("0.00");
                txtCounterE.Text = counterE.ToString("0.00");
                txtCounterR.Text = counterR.ToString("0.00");
                txtCounterG.Text = counterG.ToString("0.00");
                txtCounterV.Text = counterV.ToString("0.00");
                txtCounterSQ.Text = counterSQ.ToString("0.00");
                txtCounterSW.Text = counterSW.ToString("0.00");
                txtCounterSE.Text = counterSE.ToString("0.00");
                // The SR box keeps default formatting in note mode because it then holds a count,
                // not an area.
                txtCounterSR.Text = (Setup.CreateNoteON == 1) ? counterSR.ToString() : counterSR.ToString("0.00");
                txtCounterMan1.Text = counterMan1.ToString("0.00");
            }

            // change distance unit labels depending on units being used
            // distance  - miles or km
            double dis;

            // Setup.speed picks the unit family: mi/h gives miles or feet, and any other value
            // gives kilometres or metres. Both boxes take the unit chosen from
            // distancetravelledON, so the all-distance box follows the ON box's unit.
            if (Setup.speed == "mi/h")
            {
                // convert to miles
                if (equipment.distancetravelledON > 3200)
                {
                    // Above 3200 m miles are used. For example, 5000 m × 0.000621371192 = 3.1069,
                    // shown as 3.107 mi.
                    dis = (equipment.distancetravelledON * 0.000621371192);
                    txtDistanceON.Text = dis.ToString("0.000");
                    // btnOK_Click reads label9 to choose how to turn both boxes back into metres.
                    // These exact strings (mi, ', km, m) must therefore match its checks.
                    label12.Text = "mi";

                    dis = (equipment.distancetravelledALL * 0.000621371192);
                    txtDistance1.Text = dis.ToString("0.000");
                    label9.Text = "mi";
                }
                else
                {
                    // if distance travelled is small use feet
                    dis = (equipment.distancetravelledON * 3.2808399);
                    // At or below 3200 m feet are used, with a single apostrophe as the unit text.
                    // For example, 1000 m shows as 3280.84.
                    txtDistanceON.Text = dis.ToString("0.00");
                    label12.Text = "'";

                    dis = (equipment.distancetravelledALL * 3.2808399);
                    txtDistance1.Text = dis.ToString("0.00");
                    label9.Text = "'";
                }
            }
            else
            {
                // Above 2000 m kilometres are used: 2500 m shows as 2.500 km. At or below 2000 m
                // the raw metres are shown with two decimals, for example 1500.00 m.
                if (equipment.distancetravelledON > 2000)
                {
                    // convert to km
                    dis = (equipment.distancetravelledON / 1000);
                    txtDistanceON.Text = dis.ToString("0.000");
                    label12.Text = "km";

                    dis = (equipment.distancetravelledALL / 1000);
                    txtDistance1.Text = dis.ToString("0.000");
                    label9.Text = "km";
                }
                else
                {
                    // The metre branch writes raw metres, which btnOK_Click stores back without
                    // conversion.
                    txtDistanceON.Text = equipment.distancetravelledON.ToString("0.00");
                    label12.Text = "m";
                    txtDistance1.Text = equipment.distancetravelledALL.ToString("0.00");
                    label9.Text = "m";
                }
            }
        }

        // form load event
        private void frmCounter_Load(object sender, EventArgs e)
        {
            // show counter values
            SetCounters();

            // Must run after SetCounters, because its layout stacks only rows whose caption is
            // visible and sizes the form from the result.
            UpdateUI();

            // set form GUI position - top right
            Left = pmainform.Width - Width - 10;
            // Left is the main form's width minus this form's width minus 10. A 1024 px main form
            // and a 320 px counter form give Left 694. Top copies the main form's Top.
            Top = pmainform.Top;
        }

        // update UI language and fonts
        private void UpdateUI()
        {
            // labels
            label11.Text = Setup.Getrmstring("Distance", "Distance");
            // Each caption comes from Setup.Getrmstring, called with a resource key and a second
            // string. Counter rows append their own key (Q, W, E, R, G, SQ, SW, SE, SR or ON)
            // after a space.
            label13.Text = Setup.Getrmstring("Distance", "Distance") + " " + Setup.Getrmstring("ON", "ON");

            Text = Setup.Getrmstring("Countertitle", Text);
            label1.Text = Setup.Getrmstring("Counter", label1.Text) + " 1";
            label2.Text = Setup.Getrmstring("Counter", label2.Text) + " 2";
            label3.Text = Setup.Getrmstring("TotalCounter", label3.Text);
            label4.Text = Setup.Getrmstring("Counter", label2.Text) + " " + Setup.Getrmstring("Q", "Q");
            label5.Text = Setup.Getrmstring("Counter", label2.Text) + " " + Setup.Getrmstring("W", "W");
            label6.Text = Setup.Getrmstring("Counter", label2.Text) + " " + Setup.Getrmstring("E", "E");
            label7.Text = Setup.Getrmstring("Counter", label2.Text) + " " + Setup.Getrmstring("R", "R");
            label19.Text = Setup.Getrmstring("Counter", label2.Text) + " " + Setup.Getrmstring("G", "G");
            label14.Text = Setup.Getrmstring("Counter", label2.Text) + " " + Setup.Getrmstring("SQ", "SQ");
            label15.Text = Setup.Getrmstring("Counter", label2.Text) + " " + Setup.Getrmstring("SW", "SW");
            label16.Text = Setup.Getrmstring("Counter", label2.Text) + " " + Setup.Getrmstring("SE", "SE");
            // In note mode the SR row's caption uses the ON key, which matches SetCounters putting
            // Draw2D.ONCounter in that row.
            if (Setup.CreateNoteON == 1)
            {
                label17.Text = Setup.Getrmstring("Counter", label2.Text) + " " + Setup.Getrmstring("ON", "ON");
            }
            else
            {
                label17.Text = Setup.Getrmstring("Counter", label2.Text) + " " + Setup.Getrmstring("SR", "SR");
            }
            // The V row caption gets no suffix.
            label8.Text = Setup.Getrmstring("Counter", label2.Text);
            label10.Text = Setup.Getrmstring("Manual", "Manual") + " 1";
            btnCancel.Text = Setup.Getrmstring("Cancel", "Cancel");
            btnOK.Text = Setup.Getrmstring("OK", "OK");
            chkUpdate.Text = Setup.Getrmstring("Update1", "Update at 1 Hz");

            // set fonts of all controls
            label1.Font = Setup.uifont;
            // Fonts are applied before any width or height is read below, so autosized labels and
            // buttons are measured at the font actually shown.
            label2.Font = Setup.uifont;
            label3.Font = Setup.uifont;
            label4.Font = Setup.uifont;
            label5.Font = Setup.uifont;
            label6.Font = Setup.uifont;
            label7.Font = Setup.uifont;
            label14.Font = Setup.uifont;
            label15.Font = Setup.uifont;
            label16.Font = Setup.uifont;
            label17.Font = Setup.uifont;
            label19.Font = Setup.uifont;
            label8.Font = Setup.uifont;
            label10.Font = Setup.uifont;
            label9.Font = Setup.uifont;
            label12.Font = Setup.uifont;
            btn3.Font = Setup.uifont;
            btn1.Font = Setup.uifont;
            btn2.Font = Setup.uifont;
            btnQ.Font = Setup.uifont;
            btnW.Font = Setup.uifont;
            btnE.Font = Setup.uifont;
            btnR.Font = Setup.uifont;
            btnG.Font = Setup.uifont;
            btnSQ.Font = Setup.uifont;
            btnSW.Font = Setup.uifont;
            btnSE.Font = Setup.uifont;
            btnSR.Font = Setup.uifont;
            btnV.Font = Setup.uifont;
            btnMan1.Font = Setup.uifont;
            btnD1.Font = Setup.uifont;
            btnDON.Font = Setup.uifont;
            lblarea.Font = Setup.uifont;
            lblArea2.Font = Setup.uifont;
            lblArea3.Font = Setup.uifont;
            lblAreaQ.Font = Setup.uifont;
            lblAreaW.Font = Setup.uifont;
            lblAreaE.Font = Setup.uifont;
            lblAreaR.Font = Setup.uifont;
            lblAreaG.Font = Setup.uifont;
            lblAreaSQ.Font = Setup.uifont;
            lblAreaSW.Font = Setup.uifont;
            lblAreaSE.Font = Setup.uifont;
            lblAreaSR.Font = Setup.uifont;
            lblAreaV.Font = Setup.uifont;
            lblAreaMan1.Font = Setup.uifont;
            label11.Font = Setup.uifont;
            label13.Font = Setup.uifont;

            // find longest label width
            int m = label1.Width;
            // m ends as the widest of label1 to label7. The other captions do not affect where the
            // box column starts.
            if (label1.Width > m) m = label1.Width;
            if (label2.Width > m) m = label2.Width;
            if (label3.Width > m) m = label3.Width;
            if (label4.Width > m) m = label4.Width;
            if (label5.Width > m) m = label5.Width;
            if (label6.Width > m) m = label6.Width;
            if (label7.Width > m) m = label7.Width;

            // calculate control positions and arrange
            // counters
            txtCounter1.Left = label1.Left + m + 20;
            // The box column starts at label1.Left plus the widest caption plus 20. For example,
            // 12 + 71 + 20 = 103; every box copies that Left.
            txtCounter2.Left = txtCounter1.Left;
            txtCounter3.Left = txtCounter1.Left;
            txtCounterQ.Left = txtCounter1.Left;
            txtCounterW.Left = txtCounter1.Left;
            txtCounterE.Left = txtCounter1.Left;
            txtCounterR.Left = txtCounter1.Left;
            txtCounterG.Left = txtCounter1.Left;
            txtCounterSQ.Left = txtCounter1.Left;
            txtCounterSW.Left = txtCounter1.Left;
            txtCounterSE.Left = txtCounter1.Left;
            txtCounterSR.Left = txtCounter1.Left;
            txtCounterV.Left = txtCounter1.Left;
            txtCounterMan1.Left = txtCounter1.Left;
            txtDistance1.Left = txtCounter1.Left;
            txtDistanceON.Left = txtCounter1.Left;
            txtCounter1.Font = Setup.uifont;
            txtCounter2.Font = Setup.uifont;
            txtCounter3.Font = Setup.uifont;
            txtCounterQ.Font = Setup.uifont;
            txtCounterW.Font = Setup.uifont;
            txtCounterE.Font = Setup.uifont;
            txtCounterR.Font = Setup.uifont;
            txtCounterG.Font = Setup.uifont;
            txtCounterSQ.Font = Setup.uifont;
            txtCounterSW.Font = Setup.uifont;
            txtCounterSE.Font = Setup.uifont;
            txtCounterSR.Font = Setup.uifont;
            txtCounterV.Font = Setup.uifont;
            txtCounterMan1.Font = Setup.uifont;
            txtDistance1.Font = Setup.uifont;
            txtDistanceON.Font = Setup.uifont;

            // units labels
            lblarea.Left = txtCounter1.Left + txtCounter1.Width;
            // The unit labels sit directly to the right of the boxes. With boxes at 103 and 80 px
            // wide, they start at 183.
            lblArea2.Left = lblarea.Left;
            lblArea3.Left = lblarea.Left;
            lblAreaQ.Left = lblarea.Left;
            lblAreaW.Left = lblarea.Left;
            lblAreaE.Left = lblarea.Left;
            lblAreaR.Left = lblarea.Left;
            lblAreaG.Left = lblarea.Left;
            lblAreaSQ.Left = lblarea.Left;
            lblAreaSW.Left = lblarea.Left;
            lblAreaSE.Left = lblarea.Left;
            lblAreaSR.Left = lblarea.Left;
            lblAreaV.Left = lblarea.Left;
            lblAreaMan1.Left = lblarea.Left;
            label9.Left = lblarea.Left;
            label12.Left = lblarea.Left;

            // counter 0 reset buttons
            btn1.Left = lblarea.Left + lblarea.Width + 6;
            // The reset buttons start 6 px past the unit column, using lblarea's width as
            // currently autosized.
            btn2.Left = btn1.Left;
            btn3.Left = btn1.Left;
            btnQ.Left = btn1.Left;
            btnW.Left = btn1.Left;
            btnE.Left = btn1.Left;
            btnR.Left = btn1.Left;
            btnG.Left = btn1.Left;
            btnSQ.Left = btn1.Left;
            btnSW.Left = btn1.Left;
            btnSE.Left = btn1.Left;
            btnSR.Left = btn1.Left;
            btnV.Left = btn1.Left;
            btnMan1.Left = btn1.Left;
            btnD1.Left = btn1.Left;
            btnDON.Left = btn1.Left;

            // pos of 1st label
            label1.Top = 10;
            // Rows are spaced by the label height plus 8. With a 13 px label h is 21, so label1,
            // label2, label3 and label10 land at 10, 31, 52 and 73.
            int h = label1.Height + 8;
            label2.Top = label1.Top + h;
            label3.Top = label2.Top + h;
            label10.Top = label3.Top + h; // manual 1
            // move down rest of area
            int n = label10.Top; // start point
            if (label4.Visible)
            {
                label4.Top = n + h;
                n = label4.Top;
            }
            if (label5.Visible)
            {
                label5.Top = n + h;
                n = label5.Top;
            }
            if (label6.Visible)
            {
                label6.Top = n + h;
                n = label6.Top;
            }
            if (label7.Visible)
            {
                label7.Top = n + h;
                n = label7.Top;
            }
            if (label19.Visible)
            {
                label19.Top = n + h;
                n = label19.Top;
            }
            if (label8.Visible)
            {
                label8.Top = n + h;
                n = label8.Top;
            }
            if (label14.Visible)
            {
                label14.Top = n + h;
                // The S rows copy their columns from the Q row controls, replacing the left
                // positions the designer gave them.
                label14.Left = label4.Left;
                btnSQ.Left = btnQ.Left;
                lblAreaSQ.Left = lblAreaQ.Left;
                txtCounterSQ.Left = txtCounterQ.Left;
                n = label14.Top;
            }
            if (label15.Visible)
            {
                label15.Top = n + h;
                label15.Left = label4.Left;
                btnSW.Left = btnQ.Left;
                lblAreaSW.Left = lblAreaQ.Left;
                txtCounterSW.Left = txtCounterQ.Left;
                n = label15.Top;
            }
            if (label16.Visible)
            {
                label16.Top = n + h;
                label16.Left = label4.Left;
                btnSE.Left = btnQ.Left;
                lblAreaSE.Left = lblAreaQ.Left;
                txtCounterSE.Left = txtCounterQ.Left;
                n = label16.Top;
            }
            if (label17.Visible)
            {
                label17.Top = n + h;
                label17.Left = label4.Left;
                btnSR.Left = btnQ.Left;
                lblAreaSR.Left = lblAreaQ.Left;
                txtCounterSR.Left = txtCounterQ.Left;
                n = label17.Top;
            }

            // line up labels vert 
            lblarea.Top = label1.Top;
            // Unit labels follow their caption's Top even for hidden rows, so a row's controls
            // share one line whenever it is shown.
            lblArea2.Top = label2.Top;
            lblArea3.Top = label3.Top;
            lblAreaQ.Top = label4.Top;
            lblAreaW.Top = label5.Top;
            lblAreaE.Top = label6.Top;
            lblAreaR.Top = label7.Top;
            lblAreaG.Top = label19.Top;
            lblAreaSQ.Top = label14.Top;
            lblAreaSW.Top = label15.Top;
            lblAreaSE.Top = label16.Top;
            lblAreaSR.Top = label17.Top;
            lblAreaV.Top = label8.Top;
            lblAreaMan1.Top = label10.Top;
            label9.Top = label11.Top;
            label12.Top = label13.Top;

            // line up text boxs
            txtCounter1.Top = label1.Top - 3;
            // Text boxes are placed 3 px higher than their caption, and the buttons below copy the
            // box Top.
            txtCounter2.Top = label2.Top - 3;
            txtCounter3.Top = label3.Top - 3;
            txtCounterQ.Top = label4.Top - 3;
            txtCounterW.Top = label5.Top - 3;
            txtCounterE.Top = label6.Top - 3;
            txtCounterR.Top = label7.Top - 3;
            txtCounterG.Top = label19.Top - 3;
            txtCounterSQ.Top = label14.Top - 3;
            txtCounterSW.Top = label15.Top - 3;
            txtCounterSE.Top = label16.Top - 3;
            txtCounterSR.Top = label17.Top - 3;
            txtCounterV.Top = label8.Top - 3;
            txtCounterMan1.Top = label10.Top - 3;

            // line up buttons
            btn1.Top = txtCounter1.Top;
            btn2.Top = txtCounter2.Top;
            btn3.Top = txtCounter3.Top;
            btnQ.Top = txtCounterQ.Top;
            btnW.Top = txtCounterW.Top;
            btnE.Top = txtCounterE.Top;
            btnR.Top = txtCounterR.Top;
            btnG.Top = txtCounterG.Top;
            btnSQ.Top = txtCounterSQ.Top;
            btnSW.Top = txtCounterSW.Top;
            btnSE.Top = txtCounterSE.Top;
            btnSR.Top = txtCounterSR.Top;
            btnV.Top = txtCounterV.Top;
            btnMan1.Top = txtCounterMan1.Top;

            // make all btnsQ,W,E,R, all the same size
            int m1 = btn1.Width;
            // m1 is btn1's autosized width, read before AutoSize is turned off. Every reset button
            // then gets that width and txtCounter1's height, so the buttons match the box rows.
            btn1.AutoSize = false;
            btn1.Height = txtCounter1.Height;
            btn1.Width = m1;
            btn2.AutoSize = false;
            btn2.Height = txtCounter1.Height;
            btn2.Width = m1;
            btn3.AutoSize = false;
            btn3.Height = txtCounter1.Height;
            btn3.Width = m1;
            btnQ.AutoSize = false;
            btnQ.Height = txtCounter1.Height;
            btnQ.Width = m1;
            btnW.AutoSize = false;
            btnW.Width = m1;
            btnW.Height = txtCounter1.Height;
            btnE.AutoSize = false;
            btnE.Width = m1;
            btnE.Height = txtCounter1.Height;
            btnR.AutoSize = false;
            btnR.Width = m1;
            btnG.Height = txtCounter1.Height;
            btnG.AutoSize = false;
            btnG.Width = m1;
            btnR.Height = txtCounter1.Height;
            btnSQ.AutoSize = false;
            btnSQ.Height = txtCounter1.Height;
            btnSQ.Width = m1;
            btnSW.AutoSize = false;
            btnSW.Width = m1;
            btnSW.Height = txtCounter1.Height;
            btnSE.AutoSize = false;
            btnSE.Width = m1;
            btnSE.Height = txtCounter1.Height;
            btnSR.AutoSize = false;
            btnSR.Width = m1;
            btnSR.Height = txtCounter1.Height;
            btnV.AutoSize = false;
            btnV.Width = m1;
            btnV.Height = txtCounter1.Height;
            btnMan1.AutoSize = false;
            btnMan1.Width = m1;
            btnMan1.Height = txtCounter1.Height;
            btnD1.AutoSize = false;
            btnD1.Width = m1;
            btnD1.Height = txtCounter1.Height;
            btnDON.AutoSize = false;
            btnDON.Width = m1;
            btnDON.Height = txtCounter1.Height;

            // cancel and ok buttons
            btnCancel.Font = Setup.uifont;
            btnOK.Font = Setup.uifont;

            // distance travelled buttons
            btnD1.Top = n + txtCounter1.Height + 8;
            // The distance rows start below n, the last placed row, so they move up or down with
            // the number of visible optional rows.
            btnDON.Top = btnD1.Top + btnD1.Height + 8;
            label11.Top = btnD1.Top + 3;
            label13.Top = btnDON.Top + 3;
            label9.Top = label11.Top;
            label12.Top = label13.Top;

            // text boxs distance
            txtDistance1.Top = btnD1.Top;
            txtDistanceON.Top = txtDistance1.Top + txtDistance1.Height + 8;

            // update option and ok and cancel buttons
            chkUpdate.Top = btnDON.Top + btnDON.Height + 3;
            chkUpdate.Left = label13.Left;
            chkUpdate.Font = Setup.uifont;
            btnOK.Top = chkUpdate.Top + chkUpdate.Height + 5;
            btnCancel.Top = btnOK.Top;

            // form size
            Height = btnOK.Top + btnOK.Height + 50;
            // The form's size is recomputed from the laid-out controls on every call, including
            // every timer tick.
            Width = txtCounter1.Left + txtCounter1.Width + lblarea.Width + btn1.Width + 40;
            // Cancel and OK are centred as a pair with a 10 px gap. For a width of 320 and 79 px
            // buttons, Cancel.Left = 160 - 84 = 76 and OK.Left = 165.
            btnCancel.Left = (Width / 2) - (btnCancel.Width + btnOK.Width + 10) / 2;
            btnOK.Left = btnCancel.Left + btnCancel.Width + 10;
            btnOK.Width = btnCancel.Width;

            // units 
            if (Setup.area == "acre")
            {
                // This unit text is copied to each area unit label below. nb-NO with the acre
                // setting shows a fixed daa, matching the tenfold hectare scaling in SetCounters.
                lblarea.Text = Setup.Getrmstring("ac", "ac");
                // change units for nb-NO
                if (Setup.strCulture == "nb-NO") { lblarea.Text = "daa"; }
            }
            else
            {
                lblarea.Text = Setup.Getrmstring("ha", "ha");
            }

            lblArea2.Text = lblarea.Text;
            lblArea3.Text = lblarea.Text;
            lblAreaQ.Text = lblarea.Text;
            lblAreaW.Text = lblarea.Text;
            lblAreaE.Text = lblarea.Text;
            lblAreaR.Text = lblarea.Text;
            lblAreaG.Text = lblarea.Text;
            lblAreaSQ.Text = lblarea.Text;
            lblAreaSW.Text = lblarea.Text;
            lblAreaSE.Text = lblarea.Text;
            // In note mode the SR row shows a count, so its unit label is blank.
            if (Setup.CreateNoteON == 1) { lblAreaSR.Text = ""; } else { lblAreaSR.Text = lblarea.Text; }
            lblAreaV.Text = lblarea.Text;
            lblAreaMan1.Text = lblarea.Text;
        }

        // OK pressed event
        private void btnOK_Click(object sender, EventArgs e)
        {
            //save counter values
            try
            {
                double dC1 = Convert.ToDouble(txtCounter1.Text);
                double dC2 = Convert.ToDouble(txtCounter2.Text);
                double dCm1 = Convert.ToDouble(txtCounter3.Text);
                double dCq = Convert.ToDouble(txtCounterQ.Text);
                double dCw = Convert.ToDouble(txtCounterW.Text);
                double dCe = Convert.ToDouble(txtCounterE.Text);
                double dCr = Convert.ToDouble(txtCounterR.Text);
                double dCg = Convert.ToDouble(txtCounterG.Text);
                double dCv = Convert.ToDouble(txtCounterV.Text);
                double dCman1 = Convert.ToDouble(txtCounterMan1.Text);

                double dCsq = Convert.ToDouble(txtCounterSQ.Text);
                double dCsw = Convert.ToDouble(txtCounterSW.Text);
                double dCse = Convert.ToDouble(txtCounterSE.Text);
                double dCsr = Convert.ToDouble(txtCounterSR.Text);

                double dDLon = Convert.ToDouble(txtDistance1.Text);
                double dDLonOn = Convert.ToDouble(txtDistanceON.Text);

                // convert distance travelled back to m from the displayed unit
                if (label9.Text.Trim() == "m")
                {
                    // label9 decides the unit for both distances, which holds because SetCounters
                    // always gives label9 and label12 the same unit. If none of the four strings
                    // matches, both distances stay unchanged.
                    equipment.distancetravelledALL = dDLon;
                    equipment.distancetravelledON = dDLonOn;
                }
                if (label9.Text.Trim() == "km")
                {
                    // Kilometres back to metres: 2.500 km becomes 2500 m.
                    equipment.distancetravelledALL = dDLon * 1000;
                    equipment.distancetravelledON = dDLonOn * 1000;
                }
                if (label9.Text.Trim() == "'")
                {
                    // convert to m from feet
                    equipment.distancetravelledALL = dDLon / 3.2808399;
                    // Feet to metres: 1000 ft / 3.2808399 = 304.8 m.
                    equipment.distancetravelledON = dDLonOn / 3.2808399;
                }
                if (label9.Text.Trim() == "mi")
                {
                    // convert to m from miles
                    equipment.distancetravelledALL = dDLon / (0.000621371192);
                    // Miles to metres: 3.107 mi / 0.000621371192 gives about 5000.2 m, since the
                    // box held only three decimals.
                    equipment.distancetravelledON = dDLonOn / (0.000621371192);
                }

                // for nb-NO the local counter values are in daa - convert to ac for use
                if (Setup.area == "acre")
                {
                    // these are counts in ac
                    if (Setup.strCulture == "nb-NO")
                    {
                        // Every stored counter is in acres, so with the acre setting only nb-NO
                        // needs converting. daa to ac: 40.47 × 0.24710538 = 10.0004 ac.
                        dC1 *= 0.24710538;
                        dC2 *= 0.24710538;
                        dCm1 *= 0.24710538;
                        dCq *= 0.24710538;
                        dCw *= 0.24710538;
                        dCe *= 0.24710538;
                        dCr *= 0.24710538;
                        dCg *= 0.24710538;
                        dCsq *= 0.24710538;
                        dCsw *= 0.24710538;
                        dCse *= 0.24710538;
                        dCsr *= 0.24710538;
                        dCv *= 0.24710538;
                        dCman1 *= 0.24710538;
                    }
                }
                else
                {
                    // counts are in ha - multiply to get ac
                    dC1 *= 2.4710538;
                    // Hectares to acres: 4.05 ha × 2.4710538 = 10.0078 ac.
                    dC2 *= 2.4710538;
                    dCm1 *= 2.4710538;
                    dCq *= 2.4710538;
                    dCw *= 2.4710538;
                    dCe *= 2.4710538;
                    dCr *= 2.4710538;
                    dCg *= 2.4710538;
                    dCsq *= 2.4710538;
                    dCsw *= 2.4710538;
                    dCse *= 2.4710538;
                    dCsr *= 2.4710538;
                    dCv *= 2.4710538;
                    dCman1 *= 2.4710538;
                }

                // base counter values
                equipment.dAcres = dC1;
                // Every counter is overwritten with its converted box value, even if untouched, so
                // the display rounding becomes the stored value.
                equipment.dAcres2 = dC2;

                // user defined counters
                equipment.dAcresQ = dCq;
                equipment.dAcresW = dCw;
                equipment.dAcresE = dCe;
                equipment.dAcresR = dCr;
                equipment.dAcresG = dCg;
                equipment.dAcresSQ = dCsq;
                equipment.dAcresSW = dCsw;
                equipment.dAcresSE = dCse;
                // In note mode the SR box holds the ON count, so it is not written to dAcresSR.
                // Draw2D.ONCounter is not updated from the box either.
                if (Setup.CreateNoteON == 0) equipment.dAcresSR = dCsr;
                equipment.dAcresV = dCv;
                equipment.dacreMAN1 = dCman1;

                // if manual editing area of field, update entry...
                if (Math.Round(Draw2D.AcresinArea, 1) != Math.Round(dCm1, 1))
                {
                    // changed
                    string val1 = "";
                    // The prompt appears only when the entered area and Draw2D.AcresinArea differ
                    // after rounding both to one decimal in acres. For example, 10.0078 and 10.004
                    // both round to 10.0, so the unit round trip alone never prompts.
                    string val2 = "";
                    double val;

                    // have to change back to display value to store in form
                    if (Setup.area == "acre") // in ac
                    {
                        if (Setup.strCulture == "nb-NO")
                        {
                            // val1 is the entered area and val2 the current one, each turned back
                            // into the display unit with one decimal for the message. ac /
                            // 0.24710538 gives daa, so 10 ac shows as 40.5 daa.
                            val = dCm1 / 0.24710538;
                            val1 = val.ToString("0.0") + " daa";
                            val = Draw2D.AcresinArea / 0.24710538;
                            val2 = val.ToString("0.0") + " daa";
                        }
                        else
                        {
                            val1 = dCm1.ToString("0.0") + " ac";
                            val2 = Draw2D.AcresinArea.ToString("0.0") + " ac";
                        }
                    }
                    else // ha
                    {
                        val = dCm1 / 2.4710538;
                        val1 = val.ToString("0.0") + " ha";
                        val = Draw2D.AcresinArea / 2.4710538;
                        val2 = val.ToString("0.0") + " ha";
                    }

                    // The message lists the selected field's name, its current area and the
                    // proposed area. If equipment.selfield is null, the exception is caught and
                    // logged after the counters above were already written.
                    DialogResult result1 = MessageBox.Show(
                        this,
                        equipment.selfield.name + "\r\n" + val2 + "\r\n" + Setup.Getrmstring("AreaUpdate", "Update area count to: ") + val1 + " ?",
                        Setup.Getrmstring("Title", "GPS"),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);
                    if (result1 == DialogResult.Yes)
                    {
                        // Yes also copies the new area into the selected field and writes that
                        // field back into allfields at its index, when it is one of the list's.
                        Draw2D.AcresinArea = dCm1;
                        // A selfieldindex of -1 leaves allfields unchanged; only selfield gets the
                        // new area.
                        equipment.selfield.area = Draw2D.AcresinArea;
                        if (equipment.selfieldindex != -1)
                            equipment.allfields[equipment.selfieldindex] = equipment.selfield;
                    }
                }

                // Draw2D.AcresinArea takes the entered value whether the answer was Yes or No, or
                // there was no prompt. Only the field record depends on the answer.
                Draw2D.AcresinArea = dCm1;

                // test for clearing counter manual
                if (dCm1 == 0)
                {
                    // A total of zero also resets Startposforareacalc to -1 and Endposforareacalc
                    // to 0.
                    Draw2D.Startposforareacalc = -1;
                    Draw2D.Endposforareacalc = 0;
                }

                // Close runs only when every step above succeeds; any exception skips it and the
                // form stays open.
                Close();
            }
            catch (Exception e1)
            {
                // The exception is only written through error.log; no message is shown here.
                error.log(e1.ToString() + "\n" + e1.StackTrace);
            }
        }

        // cancel pressed close the form
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel drops edits typed into the boxes, but values already zeroed by the reset
            // buttons stay zero.
            Close();
        }

        // reset counter buttons
        private void btn1_Click(object sender, EventArgs e)
        {
            // Each reset button clears its box and its stored value at once, without waiting for
            // OK.
            txtCounter1.Text = "0";
            equipment.dAcres = 0;
        }

        private void btn2_Click(object sender, EventArgs e)
        {
            txtCounter2.Text = "0";
            equipment.dAcres2 = 0;
        }

        private void btn3_Click(object sender, EventArgs e)
        {
            txtCounter3.Text = "0";
            Draw2D.AcresinArea = 0;
        }

        private void btnQ_Click(object sender, EventArgs e)
        {
            txtCounterQ.Text = "0";
            equipment.dAcresQ = 0;
        }

        private void btnW_Click(object sender, EventArgs e)
        {
            txtCounterW.Text = "0";
            equipment.dAcresW = 0;
        }

        private void btnE_Click(object sender, EventArgs e)
        {
            txtCounterE.Text = "0";
            equipment.dAcresE = 0;
        }

        private void btnR_Click(object sender, EventArgs e)
        {
            txtCounterR.Text = "0";
            equipment.dAcresR = 0;
        }

        private void btnV_Click(object sender, EventArgs e)
        {
            txtCounterV.Text = "0";
            equipment.dAcresV = 0;
        }

        private void btnMan1_Click(object sender, EventArgs e)
        {
            txtCounterMan1.Text = "0";
            equipment.dacreMAN1 = 0;
        }

        private void txtCounter1_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            // allow only controlled values
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != ',')
            {
                e.Handled = true;//...ignore keypress
            }
        }

        /// <summary>
        /// This handler is also attached to txtDistance1 and txtDistanceON in the designer, so the
        /// distance boxes use the same filter.
        /// </summary>
        private void txtCounter2_KeyPress(object sender, KeyPressEventArgs e)
        {
            // allow only controlled values
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != ',')
            {
                e.Handled = true;//...ignore keypress
            }
        }

        private void txtCounter3_KeyPress(object sender, KeyPressEventArgs e)
        {
            // allow only controlled values
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != ',')
            {
                e.Handled = true;//...ignore keypress
            }
        }

        private void txtCounterMan1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // allow only controlled values
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != ',')
            {
                e.Handled = true;//...ignore keypress
            }
        }

        private void txtCounterQ_KeyPress(object sender, KeyPressEventArgs e)
        {
            // allow only controlled values
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != ',')
            {
                e.Handled = true;//...ignore keypress
            }
        }

        private void txtCounterW_KeyPress(object sender, KeyPressEventArgs e)
        {
            // allow only controlled values
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != ',')
            {
                e.Handled = true;//...ignore keypress
            }
        }

        private void txtCounterE_KeyPress(object sender, KeyPressEventArgs e)
        {
            // allow only controlled values
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != ',')
            {
                e.Handled = true;//...ignore keypress
            }
        }

        private void txtCounterR_KeyPress(object sender, KeyPressEventArgs e)
        {
            // allow only controlled values
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != ',')
            {
                e.Handled = true;//...ignore keypress
            }
        }

        private void txtCounterV_KeyPress(object sender, KeyPressEventArgs e)
        {
            // allow only controlled values
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != ',')
            {
                e.Handled = true;//...ignore keypress
            }
        }

        private void txtCounter1_TextChanged(object sender, EventArgs e)
        {

        }

        // reset distance travelled counter1
        private void btnD1_Click(object sender, EventArgs e)
        {
            // Besides zeroing the all-distance counter, this also sets Setup.ShowTravelDist to 0.
            txtDistance1.Text = "0";
            equipment.distancetravelledALL = 0;
            Setup.ShowTravelDist = 0;
        }

        // reset distance travelled counter ON
        private void btnDON_Click(object sender, EventArgs e)
        {
            txtDistanceON.Text = "0";
            equipment.distancetravelledON = 0;
        }

        private void txtCounterW_TextChanged(object sender, EventArgs e)
        {

        }

        // check auto update at 1 Hz - or user
        private void chkUpdate_CheckedChanged(object sender, EventArgs e)
        {
            // While checked, each tick rewrites the boxes from the stored values, so the listed
            // boxes are made read-only because typing into them would be overwritten. Unchecking
            // stops the timer and unlocks them.
            if (chkUpdate.Checked)
            {
                // turn on timer 1 hz
                timer1.Interval = 1000;
                timer1.Enabled = true;

                txtCounterMan1.ReadOnly = true;
                txtCounter1.ReadOnly = true;
                txtCounter2.ReadOnly = true;
                txtCounter3.ReadOnly = true;
                txtCounterQ.ReadOnly = true;
                txtCounterW.ReadOnly = true;
                txtCounterE.ReadOnly = true;
                txtCounterR.ReadOnly = true;
                txtCounterG.ReadOnly = true;
                txtCounterV.ReadOnly = true;

                txtDistance1.ReadOnly = true;
                txtDistanceON.ReadOnly = true;
            }
            else
            {
                // turn off timer 1 hz
                timer1.Enabled = false;

                txtCounterMan1.ReadOnly = false;
                txtCounter1.ReadOnly = false;
                txtCounter2.ReadOnly = false;
                txtCounter3.ReadOnly = false;
                txtCounterQ.ReadOnly = false;
                txtCounterW.ReadOnly = false;
                txtCounterE.ReadOnly = false;
                txtCounterR.ReadOnly = false;

                txtCounterG.ReadOnly = false;
                txtCounterV.ReadOnly = false;

                txtDistance1.ReadOnly = false;
                txtDistanceON.ReadOnly = false;
            }
        }

        // timer - 1 Hz
        private void timer1_Tick(object sender, EventArgs e)
        {
            // show counter values
            SetCounters();

            // Each tick repeats the load sequence of values first, then captions, fonts and
            // layout, so rows that turn non-zero appear and the form resizes while it is open.
            UpdateUI();
        }

        private void btnSQ_Click(object sender, EventArgs e)
        {
            txtCounterSQ.Text = "0";
            equipment.dAcresSQ = 0;
        }

        private void btnSW_Click(object sender, EventArgs e)
        {
            txtCounterSW.Text = "0";
            equipment.dAcresSW = 0;
        }

        private void btnSE_Click(object sender, EventArgs e)
        {
            txtCounterSE.Text = "0";
            equipment.dAcresSE = 0;
        }

        private void btnSR_Click(object sender, EventArgs e)
        {
            txtCounterSR.Text = "0";
            // In note mode this reset zeros Draw2D.ONCounter instead of dAcresSR, matching what
            // SetCounters shows in that row.
            if (Setup.CreateNoteON == 1) { Draw2D.ONCounter = 0; } else { equipment.dAcresSR = 0; }
        }

        private void txtCounterQ_TextChanged(object sender, EventArgs e)
        {

        }

        private void btnG_Click(object sender, EventArgs e)
        {
            txtCounterG.Text = "0";
            equipment.dAcresG = 0;
        }

        // designer layout
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.txtCounter1 = new TextBox();
            this.txtCounter2 = new TextBox();
            this.txtCounter3 = new TextBox();
            this.btn1 = new Button();
            this.btn2 = new Button();
            this.btn3 = new Button();
            this.lblarea = new Label();
            this.lblArea2 = new Label();
            this.lblArea3 = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.txtCounterQ = new TextBox();
            this.txtCounterW = new TextBox();
            this.txtCounterE = new TextBox();
            this.txtCounterR = new TextBox();
            this.lblAreaQ = new Label();
            this.lblAreaW = new Label();
            this.lblAreaE = new Label();
            this.lblAreaR = new Label();
            this.btnQ = new Button();
            this.btnW = new Button();
            this.btnE = new Button();
            this.btnR = new Button();
            this.label8 = new Label();
            this.txtCounterV = new TextBox();
            this.lblAreaV = new Label();
            this.btnV = new Button();
            this.txtCounterMan1 = new TextBox();
            this.lblAreaMan1 = new Label();
            this.btnMan1 = new Button();
            this.label10 = new Label();
            this.btnD1 = new Button();
            this.label9 = new Label();
            this.txtDistance1 = new TextBox();
            this.label11 = new Label();
            this.btnDON = new Button();
            this.label12 = new Label();
            this.txtDistanceON = new TextBox();
            this.label13 = new Label();
            this.chkUpdate = new CheckBox();
            this.timer1 = new Timer(this.components);
            this.txtCounterSR = new TextBox();
            this.txtCounterSE = new TextBox();
            this.txtCounterSW = new TextBox();
            this.txtCounterSQ = new TextBox();
            this.label14 = new Label();
            this.label15 = new Label();
            this.label16 = new Label();
            this.label17 = new Label();
            this.lblAreaSE = new Label();
            this.lblAreaSR = new Label();
            this.lblAreaSW = new Label();
            this.lblAreaSQ = new Label();
            this.btnSR = new Button();
            this.btnSE = new Button();
            this.btnSW = new Button();
            this.btnSQ = new Button();
            this.btnG = new Button();
            this.lblAreaG = new Label();
            this.txtCounterG = new TextBox();
            this.label19 = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(71, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = "Area counter ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Size = new Size(71, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Area counter ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Size = new Size(71, 13);
            this.label3.TabIndex = 23;
            this.label3.Text = "Area counter ";
            // 
            // txtCounter1
            // 
            this.txtCounter1.Location = new Point(129, 12);
            this.txtCounter1.Name = "txtCounter1";
            this.txtCounter1.Size = new Size(80, 20);
            this.txtCounter1.TabIndex = 1;
            this.txtCounter1.TextAlign = HorizontalAlignment.Right;
            this.txtCounter1.TextChanged += new EventHandler(this.txtCounter1_TextChanged);
            this.txtCounter1.KeyPress += new KeyPressEventHandler(this.txtCounter1_KeyPress_1);
            // 
            // txtCounter2
            // 
            this.txtCounter2.Location = new Point(129, 38);
            this.txtCounter2.Name = "txtCounter2";
            this.txtCounter2.Size = new Size(80, 20);
            this.txtCounter2.TabIndex = 3;
            this.txtCounter2.TextAlign = HorizontalAlignment.Right;
            this.txtCounter2.KeyPress += new KeyPressEventHandler(this.txtCounter2_KeyPress);
            // 
            // txtCounter3
            // 
            this.txtCounter3.Location = new Point(129, 64);
            this.txtCounter3.Name = "txtCounter3";
            this.txtCounter3.Size = new Size(80, 20);
            this.txtCounter3.TabIndex = 5;
            this.txtCounter3.TextAlign = HorizontalAlignment.Right;
            this.txtCounter3.KeyPress += new KeyPressEventHandler(this.txtCounter3_KeyPress);
            // 
            // btn1
            // 
            this.btn1.AutoSize = true;
            this.btn1.Location = new Point(243, 11);
            this.btn1.Name = "btn1";
            this.btn1.Size = new Size(48, 23);
            this.btn1.TabIndex = 2;
            this.btn1.Text = "0000";
            this.btn1.UseVisualStyleBackColor = true;
            this.btn1.Click += new EventHandler(this.btn1_Click);
            // 
            // btn2
            // 
            this.btn2.AutoSize = true;
            this.btn2.Location = new Point(243, 36);
            this.btn2.Name = "btn2";
            this.btn2.Size = new Size(48, 23);
            this.btn2.TabIndex = 4;
            this.btn2.Text = "0000";
            this.btn2.UseVisualStyleBackColor = true;
            this.btn2.Click += new EventHandler(this.btn2_Click);
            // 
            // btn3
            // 
            this.btn3.AutoSize = true;
            this.btn3.Location = new Point(243, 62);
            this.btn3.Name = "btn3";
            this.btn3.Size = new Size(48, 23);
            this.btn3.TabIndex = 6;
            this.btn3.Text = "0000";
            this.btn3.UseVisualStyleBackColor = true;
            this.btn3.Click += new EventHandler(this.btn3_Click);
            // 
            // lblarea
            // 
            this.lblarea.AutoSize = true;
            this.lblarea.Location = new Point(215, 16);
            this.lblarea.Name = "lblarea";
            this.lblarea.Size = new Size(22, 13);
            this.lblarea.TabIndex = 24;
            this.lblarea.Text = "ac ";
            // 
            // lblArea2
            // 
            this.lblArea2.AutoSize = true;
            this.lblArea2.Location = new Point(215, 41);
            this.lblArea2.Name = "lblArea2";
            this.lblArea2.Size = new Size(22, 13);
            this.lblArea2.TabIndex = 25;
            this.lblArea2.Text = "ac ";
            // 
            // lblArea3
            // 
            this.lblArea3.AutoSize = true;
            this.lblArea3.Location = new Point(215, 67);
            this.lblArea3.Name = "lblArea3";
            this.lblArea3.Size = new Size(22, 13);
            this.lblArea3.TabIndex = 26;
            this.lblArea3.Text = "ac ";
            // 
            // btnOK
            // 
            this.btnOK.AutoSize = true;
            this.btnOK.Location = new Point(204, 311);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(79, 26);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "Ok";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoSize = true;
            this.btnCancel.Location = new Point(119, 311);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(79, 26);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 123);
            this.label4.Name = "label4";
            this.label4.Size = new Size(71, 13);
            this.label4.TabIndex = 27;
            this.label4.Text = "Area counter ";
            this.label4.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 148);
            this.label5.Name = "label5";
            this.label5.Size = new Size(71, 13);
            this.label5.TabIndex = 28;
            this.label5.Text = "Area counter ";
            this.label5.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(12, 174);
            this.label6.Name = "label6";
            this.label6.Size = new Size(71, 13);
            this.label6.TabIndex = 29;
            this.label6.Text = "Area counter ";
            this.label6.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(12, 199);
            this.label7.Name = "label7";
            this.label7.Size = new Size(71, 13);
            this.label7.TabIndex = 30;
            this.label7.Text = "Area counter ";
            this.label7.Visible = false;
            // 
            // txtCounterQ
            // 
            this.txtCounterQ.Location = new Point(129, 120);
            this.txtCounterQ.Name = "txtCounterQ";
            this.txtCounterQ.Size = new Size(80, 20);
            this.txtCounterQ.TabIndex = 31;
            this.txtCounterQ.TextAlign = HorizontalAlignment.Right;
            this.txtCounterQ.Visible = false;
            this.txtCounterQ.TextChanged += new EventHandler(this.txtCounterQ_TextChanged);
            this.txtCounterQ.KeyPress += new KeyPressEventHandler(this.txtCounterQ_KeyPress);
            // 
            // txtCounterW
            // 
            this.txtCounterW.Location = new Point(129, 145);
            this.txtCounterW.Name = "txtCounterW";
            this.txtCounterW.Size = new Size(80, 20);
            this.txtCounterW.TabIndex = 32;
            this.txtCounterW.TextAlign = HorizontalAlignment.Right;
            this.txtCounterW.Visible = false;
            this.txtCounterW.TextChanged += new EventHandler(this.txtCounterW_TextChanged);
            this.txtCounterW.KeyPress += new KeyPressEventHandler(this.txtCounterW_KeyPress);
            // 
            // txtCounterE
            // 
            this.txtCounterE.Location = new Point(129, 171);
            this.txtCounterE.Name = "txtCounterE";
            this.txtCounterE.Size = new Size(80, 20);
            this.txtCounterE.TabIndex = 33;
            this.txtCounterE.TextAlign = HorizontalAlignment.Right;
            this.txtCounterE.Visible = false;
            this.txtCounterE.KeyPress += new KeyPressEventHandler(this.txtCounterE_KeyPress);
            // 
            // txtCounterR
            // 
            this.txtCounterR.Location = new Point(129, 196);
            this.txtCounterR.Name = "txtCounterR";
            this.txtCounterR.Size = new Size(80, 20);
            this.txtCounterR.TabIndex = 34;
            this.txtCounterR.TextAlign = HorizontalAlignment.Right;
            this.txtCounterR.Visible = false;
            this.txtCounterR.KeyPress += new KeyPressEventHandler(this.txtCounterR_KeyPress);
            // 
            // lblAreaQ
            // 
            this.lblAreaQ.AutoSize = true;
            this.lblAreaQ.Location = new Point(215, 123);
            this.lblAreaQ.Name = "lblAreaQ";
            this.lblAreaQ.Size = new Size(22, 13);
            this.lblAreaQ.TabIndex = 35;
            this.lblAreaQ.Text = "ac ";
            this.lblAreaQ.Visible = false;
            // 
            // lblAreaW
            // 
            this.lblAreaW.AutoSize = true;
            this.lblAreaW.Location = new Point(215, 148);
            this.lblAreaW.Name = "lblAreaW";
            this.lblAreaW.Size = new Size(22, 13);
            this.lblAreaW.TabIndex = 36;
            this.lblAreaW.Text = "ac ";
            this.lblAreaW.Visible = false;
            // 
            // lblAreaE
            // 
            this.lblAreaE.AutoSize = true;
            this.lblAreaE.Location = new Point(215, 199);
            this.lblAreaE.Name = "lblAreaE";
            this.lblAreaE.Size = new Size(22, 13);
            this.lblAreaE.TabIndex = 37;
            this.lblAreaE.Text = "ac ";
            this.lblAreaE.Visible = false;
            // 
            // lblAreaR
            // 
            this.lblAreaR.AutoSize = true;
            this.lblAreaR.Location = new Point(215, 174);
            this.lblAreaR.Name = "lblAreaR";
            this.lblAreaR.Size = new Size(22, 13);
            this.lblAreaR.TabIndex = 38;
            this.lblAreaR.Text = "ac ";
            this.lblAreaR.Visible = false;
            // 
            // btnQ
            // 
            this.btnQ.AutoSize = true;
            this.btnQ.Location = new Point(243, 118);
            this.btnQ.Name = "btnQ";
            this.btnQ.Size = new Size(48, 23);
            this.btnQ.TabIndex = 39;
            this.btnQ.Text = "0000";
            this.btnQ.UseVisualStyleBackColor = true;
            this.btnQ.Visible = false;
            this.btnQ.Click += new EventHandler(this.btnQ_Click);
            // 
            // btnW
            // 
            this.btnW.AutoSize = true;
            this.btnW.Location = new Point(243, 143);
            this.btnW.Name = "btnW";
            this.btnW.Size = new Size(48, 23);
            this.btnW.TabIndex = 40;
            this.btnW.Text = "0000";
            this.btnW.UseVisualStyleBackColor = true;
            this.btnW.Visible = false;
            this.btnW.Click += new EventHandler(this.btnW_Click);
            // 
            // btnE
            // 
            this.btnE.AutoSize = true;
            this.btnE.Location = new Point(243, 169);
            this.btnE.Name = "btnE";
            this.btnE.Size = new Size(48, 23);
            this.btnE.TabIndex = 41;
            this.btnE.Text = "0000";
            this.btnE.UseVisualStyleBackColor = true;
            this.btnE.Visible = false;
            this.btnE.Click += new EventHandler(this.btnE_Click);
            // 
            // btnR
            // 
            this.btnR.AutoSize = true;
            this.btnR.Location = new Point(243, 194);
            this.btnR.Name = "btnR";
            this.btnR.Size = new Size(48, 23);
            this.btnR.TabIndex = 42;
            this.btnR.Text = "0000";
            this.btnR.UseVisualStyleBackColor = true;
            this.btnR.Visible = false;
            this.btnR.Click += new EventHandler(this.btnR_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(12, 226);
            this.label8.Name = "label8";
            this.label8.Size = new Size(71, 13);
            this.label8.TabIndex = 43;
            this.label8.Text = "Area counter ";
            this.label8.Visible = false;
            // 
            // txtCounterV
            // 
            this.txtCounterV.Location = new Point(129, 222);
            this.txtCounterV.Name = "txtCounterV";
            this.txtCounterV.Size = new Size(80, 20);
            this.txtCounterV.TabIndex = 44;
            this.txtCounterV.TextAlign = HorizontalAlignment.Right;
            this.txtCounterV.Visible = false;
            this.txtCounterV.KeyPress += new KeyPressEventHandler(this.txtCounterV_KeyPress);
            // 
            // lblAreaV
            // 
            this.lblAreaV.AutoSize = true;
            this.lblAreaV.Location = new Point(215, 225);
            this.lblAreaV.Name = "lblAreaV";
            this.lblAreaV.Size = new Size(22, 13);
            this.lblAreaV.TabIndex = 45;
            this.lblAreaV.Text = "ac ";
            this.lblAreaV.Visible = false;
            // 
            // btnV
            // 
            this.btnV.AutoSize = true;
            this.btnV.Location = new Point(243, 220);
            this.btnV.Name = "btnV";
            this.btnV.Size = new Size(48, 23);
            this.btnV.TabIndex = 46;
            this.btnV.Text = "0000";
            this.btnV.UseVisualStyleBackColor = true;
            this.btnV.Visible = false;
            this.btnV.Click += new EventHandler(this.btnV_Click);
            // 
            // txtCounterMan1
            // 
            this.txtCounterMan1.Location = new Point(129, 90);
            this.txtCounterMan1.Name = "txtCounterMan1";
            this.txtCounterMan1.Size = new Size(80, 20);
            this.txtCounterMan1.TabIndex = 47;
            this.txtCounterMan1.TextAlign = HorizontalAlignment.Right;
            this.txtCounterMan1.KeyPress += new KeyPressEventHandler(this.txtCounterMan1_KeyPress);
            // 
            // lblAreaMan1
            // 
            this.lblAreaMan1.AutoSize = true;
            this.lblAreaMan1.Location = new Point(215, 93);
            this.lblAreaMan1.Name = "lblAreaMan1";
            this.lblAreaMan1.Size = new Size(22, 13);
            this.lblAreaMan1.TabIndex = 48;
            this.lblAreaMan1.Text = "ac ";
            // 
            // btnMan1
            // 
            this.btnMan1.AutoSize = true;
            this.btnMan1.Location = new Point(243, 89);
            this.btnMan1.Name = "btnMan1";
            this.btnMan1.Size = new Size(48, 23);
            this.btnMan1.TabIndex = 49;
            this.btnMan1.Text = "0000";
            this.btnMan1.UseVisualStyleBackColor = true;
            this.btnMan1.Click += new EventHandler(this.btnMan1_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(12, 93);
            this.label10.Name = "label10";
            this.label10.Size = new Size(71, 13);
            this.label10.TabIndex = 50;
            this.label10.Text = "Area counter ";
            // 
            // btnD1
            // 
            this.btnD1.AutoSize = true;
            this.btnD1.Location = new Point(243, 247);
            this.btnD1.Name = "btnD1";
            this.btnD1.Size = new Size(48, 23);
            this.btnD1.TabIndex = 54;
            this.btnD1.Text = "0000";
            this.btnD1.UseVisualStyleBackColor = true;
            this.btnD1.Click += new EventHandler(this.btnD1_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(215, 252);
            this.label9.Name = "label9";
            this.label9.Size = new Size(18, 13);
            this.label9.TabIndex = 53;
            this.label9.Text = "m ";
            // 
            // txtDistance1
            // 
            this.txtDistance1.Location = new Point(129, 249);
            this.txtDistance1.Name = "txtDistance1";
            this.txtDistance1.Size = new Size(80, 20);
            this.txtDistance1.TabIndex = 52;
            this.txtDistance1.TextAlign = HorizontalAlignment.Right;
            this.txtDistance1.KeyPress += new KeyPressEventHandler(this.txtCounter2_KeyPress);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(12, 252);
            this.label11.Name = "label11";
            this.label11.Size = new Size(52, 13);
            this.label11.TabIndex = 51;
            this.label11.Text = "Distance ";
            // 
            // btnDON
            // 
            this.btnDON.AutoSize = true;
            this.btnDON.Location = new Point(243, 273);
            this.btnDON.Name = "btnDON";
            this.btnDON.Size = new Size(48, 23);
            this.btnDON.TabIndex = 58;
            this.btnDON.Text = "0000";
            this.btnDON.UseVisualStyleBackColor = true;
            this.btnDON.Click += new EventHandler(this.btnDON_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(215, 278);
            this.label12.Name = "label12";
            this.label12.Size = new Size(15, 13);
            this.label12.TabIndex = 57;
            this.label12.Text = "m";
            // 
            // txtDistanceON
            // 
            this.txtDistanceON.Location = new Point(129, 275);
            this.txtDistanceON.Name = "txtDistanceON";
            this.txtDistanceON.Size = new Size(80, 20);
            this.txtDistanceON.TabIndex = 56;
            this.txtDistanceON.TextAlign = HorizontalAlignment.Right;
            this.txtDistanceON.KeyPress += new KeyPressEventHandler(this.txtCounter2_KeyPress);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(12, 279);
            this.label13.Name = "label13";
            this.label13.Size = new Size(68, 13);
            this.label13.TabIndex = 55;
            this.label13.Text = "Distance ON";
            // 
            // chkUpdate
            // 
            this.chkUpdate.AutoSize = true;
            this.chkUpdate.Location = new Point(2, 317);
            this.chkUpdate.Name = "chkUpdate";
            this.chkUpdate.Size = new Size(96, 17);
            this.chkUpdate.TabIndex = 59;
            this.chkUpdate.Text = "update at 1 Hz";
            this.chkUpdate.UseVisualStyleBackColor = true;
            this.chkUpdate.CheckedChanged += new EventHandler(this.chkUpdate_CheckedChanged);
            // 
            // timer1
            // 
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // txtCounterSR
            // 
            this.txtCounterSR.Location = new Point(37, 224);
            this.txtCounterSR.Name = "txtCounterSR";
            this.txtCounterSR.Size = new Size(80, 20);
            this.txtCounterSR.TabIndex = 63;
            this.txtCounterSR.TextAlign = HorizontalAlignment.Right;
            this.txtCounterSR.Visible = false;
            // 
            // txtCounterSE
            // 
            this.txtCounterSE.Location = new Point(37, 199);
            this.txtCounterSE.Name = "txtCounterSE";
            this.txtCounterSE.Size = new Size(80, 20);
            this.txtCounterSE.TabIndex = 62;
            this.txtCounterSE.TextAlign = HorizontalAlignment.Right;
            this.txtCounterSE.Visible = false;
            // 
            // txtCounterSW
            // 
            this.txtCounterSW.Location = new Point(37, 173);
            this.txtCounterSW.Name = "txtCounterSW";
            this.txtCounterSW.Size = new Size(80, 20);
            this.txtCounterSW.TabIndex = 61;
            this.txtCounterSW.TextAlign = HorizontalAlignment.Right;
            this.txtCounterSW.Visible = false;
            // 
            // txtCounterSQ
            // 
            this.txtCounterSQ.Location = new Point(37, 148);
            this.txtCounterSQ.Name = "txtCounterSQ";
            this.txtCounterSQ.Size = new Size(80, 20);
            this.txtCounterSQ.TabIndex = 60;
            this.txtCounterSQ.TextAlign = HorizontalAlignment.Right;
            this.txtCounterSQ.Visible = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(12, 153);
            this.label14.Name = "label14";
            this.label14.Size = new Size(71, 13);
            this.label14.TabIndex = 67;
            this.label14.Text = "Area counter ";
            this.label14.Visible = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(9, 176);
            this.label15.Name = "label15";
            this.label15.Size = new Size(71, 13);
            this.label15.TabIndex = 66;
            this.label15.Text = "Area counter ";
            this.label15.Visible = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(12, 202);
            this.label16.Name = "label16";
            this.label16.Size = new Size(71, 13);
            this.label16.TabIndex = 65;
            this.label16.Text = "Area counter ";
            this.label16.Visible = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new Point(18, 247);
            this.label17.Name = "label17";
            this.label17.Size = new Size(71, 13);
            this.label17.TabIndex = 64;
            this.label17.Text = "Area counter ";
            this.label17.Visible = false;
            // 
            // lblAreaSE
            // 
            this.lblAreaSE.AutoSize = true;
            this.lblAreaSE.Location = new Point(101, 203);
            this.lblAreaSE.Name = "lblAreaSE";
            this.lblAreaSE.Size = new Size(22, 13);
            this.lblAreaSE.TabIndex = 71;
            this.lblAreaSE.Text = "ac ";
            this.lblAreaSE.Visible = false;
            // 
            // lblAreaSR
            // 
            this.lblAreaSR.AutoSize = true;
            this.lblAreaSR.Location = new Point(101, 228);
            this.lblAreaSR.Name = "lblAreaSR";
            this.lblAreaSR.Size = new Size(22, 13);
            this.lblAreaSR.TabIndex = 70;
            this.lblAreaSR.Text = "ac ";
            this.lblAreaSR.Visible = false;
            // 
            // lblAreaSW
            // 
            this.lblAreaSW.AutoSize = true;
            this.lblAreaSW.Location = new Point(101, 177);
            this.lblAreaSW.Name = "lblAreaSW";
            this.lblAreaSW.Size = new Size(22, 13);
            this.lblAreaSW.TabIndex = 69;
            this.lblAreaSW.Text = "ac ";
            this.lblAreaSW.Visible = false;
            // 
            // lblAreaSQ
            // 
            this.lblAreaSQ.AutoSize = true;
            this.lblAreaSQ.Location = new Point(101, 152);
            this.lblAreaSQ.Name = "lblAreaSQ";
            this.lblAreaSQ.Size = new Size(22, 13);
            this.lblAreaSQ.TabIndex = 68;
            this.lblAreaSQ.Text = "ac ";
            this.lblAreaSQ.Visible = false;
            // 
            // btnSR
            // 
            this.btnSR.AutoSize = true;
            this.btnSR.Location = new Point(129, 224);
            this.btnSR.Name = "btnSR";
            this.btnSR.Size = new Size(48, 23);
            this.btnSR.TabIndex = 75;
            this.btnSR.Text = "0000";
            this.btnSR.UseVisualStyleBackColor = true;
            this.btnSR.Visible = false;
            this.btnSR.Click += new EventHandler(this.btnSR_Click);
            // 
            // btnSE
            // 
            this.btnSE.AutoSize = true;
            this.btnSE.Location = new Point(129, 199);
            this.btnSE.Name = "btnSE";
            this.btnSE.Size = new Size(48, 23);
            this.btnSE.TabIndex = 74;
            this.btnSE.Text = "0000";
            this.btnSE.UseVisualStyleBackColor = true;
            this.btnSE.Visible = false;
            this.btnSE.Click += new EventHandler(this.btnSE_Click);
            // 
            // btnSW
            // 
            this.btnSW.AutoSize = true;
            this.btnSW.Location = new Point(129, 173);
            this.btnSW.Name = "btnSW";
            this.btnSW.Size = new Size(48, 23);
            this.btnSW.TabIndex = 73;
            this.btnSW.Text = "0000";
            this.btnSW.UseVisualStyleBackColor = true;
            this.btnSW.Visible = false;
            this.btnSW.Click += new EventHandler(this.btnSW_Click);
            // 
            // btnSQ
            // 
            this.btnSQ.AutoSize = true;
            this.btnSQ.Location = new Point(129, 148);
            this.btnSQ.Name = "btnSQ";
            this.btnSQ.Size = new Size(48, 23);
            this.btnSQ.TabIndex = 72;
            this.btnSQ.Text = "0000";
            this.btnSQ.UseVisualStyleBackColor = true;
            this.btnSQ.Visible = false;
            this.btnSQ.Click += new EventHandler(this.btnSQ_Click);
            // 
            // btnG
            // 
            this.btnG.AutoSize = true;
            this.btnG.Location = new Point(244, 163);
            this.btnG.Name = "btnG";
            this.btnG.Size = new Size(48, 23);
            this.btnG.TabIndex = 79;
            this.btnG.Text = "0000";
            this.btnG.UseVisualStyleBackColor = true;
            this.btnG.Visible = false;
            this.btnG.Click += new EventHandler(this.btnG_Click);
            // 
            // lblAreaG
            // 
            this.lblAreaG.AutoSize = true;
            this.lblAreaG.Location = new Point(216, 168);
            this.lblAreaG.Name = "lblAreaG";
            this.lblAreaG.Size = new Size(22, 13);
            this.lblAreaG.TabIndex = 78;
            this.lblAreaG.Text = "ac ";
            this.lblAreaG.Visible = false;
            // 
            // txtCounterG
            // 
            this.txtCounterG.Location = new Point(130, 165);
            this.txtCounterG.Name = "txtCounterG";
            this.txtCounterG.Size = new Size(80, 20);
            this.txtCounterG.TabIndex = 77;
            this.txtCounterG.TextAlign = HorizontalAlignment.Right;
            this.txtCounterG.Visible = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new Point(13, 168);
            this.label19.Name = "label19";
            this.label19.Size = new Size(71, 13);
            this.label19.TabIndex = 76;
            this.label19.Text = "Area counter ";
            this.label19.Visible = false;
            // 
            // frmCounter
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(304, 349);
            this.Controls.Add(this.btnG);
            this.Controls.Add(this.lblAreaG);
            this.Controls.Add(this.txtCounterG);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.btnSR);
            this.Controls.Add(this.btnSE);
            this.Controls.Add(this.btnSW);
            this.Controls.Add(this.btnSQ);
            this.Controls.Add(this.lblAreaSE);
            this.Controls.Add(this.lblAreaSR);
            this.Controls.Add(this.lblAreaSW);
            this.Controls.Add(this.lblAreaSQ);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.txtCounterSR);
            this.Controls.Add(this.txtCounterSE);
            this.Controls.Add(this.txtCounterSW);
            this.Controls.Add(this.txtCounterSQ);
            this.Controls.Add(this.chkUpdate);
            this.Controls.Add(this.btnDON);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtDistanceON);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.btnD1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtDistance1);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.btnMan1);
            this.Controls.Add(this.lblAreaMan1);
            this.Controls.Add(this.txtCounterMan1);
            this.Controls.Add(this.btnV);
            this.Controls.Add(this.lblAreaV);
            this.Controls.Add(this.txtCounterV);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btnR);
            this.Controls.Add(this.btnE);
            this.Controls.Add(this.btnW);
            this.Controls.Add(this.btnQ);
            this.Controls.Add(this.lblAreaR);
            this.Controls.Add(this.lblAreaE);
            this.Controls.Add(this.lblAreaW);
            this.Controls.Add(this.lblAreaQ);
            this.Controls.Add(this.txtCounterR);
            this.Controls.Add(this.txtCounterE);
            this.Controls.Add(this.txtCounterW);
            this.Controls.Add(this.txtCounterQ);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblArea3);
            this.Controls.Add(this.lblArea2);
            this.Controls.Add(this.lblarea);
            this.Controls.Add(this.btn3);
            this.Controls.Add(this.btn2);
            this.Controls.Add(this.btn1);
            this.Controls.Add(this.txtCounter3);
            this.Controls.Add(this.txtCounter2);
            this.Controls.Add(this.txtCounter1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCounter";
            this.ShowIcon = false;
            this.Text = "Counters";
            this.Load += new EventHandler(this.frmCounter_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
