/*
 * Dialog for picking a crop and then viewing and editing the six yield ranges and six moisture
 * ranges of its map legend. Each range has a min, a max and a color. On load it fills the crop
 * list from Yield.getCropNameWeight and reselects the remembered crop. Selecting a crop loads that
 * crop's legend file into the shared Yield.YieldLegend and Yield.MoistureLegend lists and copies
 * them into the text boxes, converting to bu/ac and lb/bu when Setup.yieldunit is 1. Adjacent
 * ranges share a boundary: TextChanged and KeyUp handlers keep each range's max equal to the next
 * range's min, and checkRanges and checkMoistRanges push values upward so the rows stay ascending.
 * Save and Close copy the boxes back into the shared lists and the crop's XML file, converting
 * back to metric first; the +/- buttons step whichever box last had focus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;

namespace ZALRERIX.GPS
{
	/// <summary>
	/// Until a save copies them into the static Yield lists, edits live only in this form's text
	/// boxes and color pickers.
	/// </summary>
	public class frmYield : System.Windows.Forms.Form
	{
		private JHButton btnClose;
		private JHButton btnCancel;
		private JHButton btnOK;
		/// <summary>
		/// Main window; it is used only to ask for a map reload after Close has saved new ranges.
		/// </summary>
		private frmmain pmainform;
		private System.Windows.Forms.GroupBox grpYield;
		private System.Windows.Forms.TextBox txtGrainWeight;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.TabControl tabLexion;
		private System.Windows.Forms.TabPage tabYield;
		private System.Windows.Forms.Button btnM1;
		private System.Windows.Forms.Button btnP1;
		private System.Windows.Forms.TextBox txtMin1;
		private System.Windows.Forms.TextBox txtMax2;
		private System.Windows.Forms.TextBox txtMin2;
		private System.Windows.Forms.TextBox txtMax1;
		/// <summary>
		/// Each text box sits inside a slightly larger panel, so painting the panel blue draws a
		/// frame around the box that the +/- buttons will change.
		/// </summary>
		private System.Windows.Forms.Panel pMin1;
		private System.Windows.Forms.Panel pMax2;
		private System.Windows.Forms.Panel pMin2;
		private System.Windows.Forms.Panel pMax1;
		private System.Windows.Forms.Panel pMax6;
		private System.Windows.Forms.TextBox txtMax6;
		private System.Windows.Forms.Panel pMin6;
		private System.Windows.Forms.TextBox txtMin6;
		private System.Windows.Forms.Panel pMax5;
		private System.Windows.Forms.TextBox txtMax5;
		private System.Windows.Forms.Panel pMin5;
		private System.Windows.Forms.TextBox txtMin5;
		private System.Windows.Forms.Panel pMax4;
		private System.Windows.Forms.TextBox txtMax4;
		private System.Windows.Forms.Panel pMin4;
		private System.Windows.Forms.TextBox txtMin4;
		private System.Windows.Forms.Panel pMax3;
		private System.Windows.Forms.TextBox txtMax3;
		private System.Windows.Forms.Panel pMin3;
		private System.Windows.Forms.TextBox txtMin3;
		private System.Windows.Forms.Label lblu4;
		private System.Windows.Forms.Label label10;
		/// <summary>
		/// Color pickers hold each range's color by name; their item lists are filled in
		/// frmYield_Load, not in the designer.
		/// </summary>
		private Azuria.Controls.ColorPicker.ColorPicker cp1;
		private System.Windows.Forms.Label label18;
		private Azuria.Controls.ColorPicker.ColorPicker cp2;
		private System.Windows.Forms.Label lblu2;
		private System.Windows.Forms.Label lblu6;
		private Azuria.Controls.ColorPicker.ColorPicker cp3;
		private System.Windows.Forms.Label label26;
		private Azuria.Controls.ColorPicker.ColorPicker cp4;
		private System.Windows.Forms.Label lblu1;
		private Azuria.Controls.ColorPicker.ColorPicker cp5;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label15;
		private Azuria.Controls.ColorPicker.ColorPicker cp6;
		private System.Windows.Forms.Label lblu3;
		private System.Windows.Forms.Label lblu5;
		private System.Windows.Forms.TabPage tabMoisture;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		private Azuria.Controls.ColorPicker.ColorPicker cpM1;
		private Azuria.Controls.ColorPicker.ColorPicker cpM2;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label32;
		private Azuria.Controls.ColorPicker.ColorPicker cpM3;
		private Azuria.Controls.ColorPicker.ColorPicker cpM4;
		private System.Windows.Forms.Label label34;
		private Azuria.Controls.ColorPicker.ColorPicker cpM5;
		private Azuria.Controls.ColorPicker.ColorPicker cpM6;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.Panel pMMax6;
		private System.Windows.Forms.TextBox txtMMax6;
		private System.Windows.Forms.Panel pMMin6;
		private System.Windows.Forms.TextBox txtMMin6;
		private System.Windows.Forms.Panel pMMax5;
		private System.Windows.Forms.TextBox txtMMax5;
		private System.Windows.Forms.Panel pMMin5;
		private System.Windows.Forms.TextBox txtMMin5;
		private System.Windows.Forms.Panel pMMax4;
		private System.Windows.Forms.TextBox txtMMax4;
		private System.Windows.Forms.Panel pMMin4;
		private System.Windows.Forms.TextBox txtMMin4;
		private System.Windows.Forms.Panel pMMax3;
		private System.Windows.Forms.TextBox txtMMax3;
		private System.Windows.Forms.Panel pMMin3;
		private System.Windows.Forms.TextBox txtMMin3;
		private System.Windows.Forms.Panel pMMax2;
		private System.Windows.Forms.TextBox txtMMax2;
		private System.Windows.Forms.Panel pMMin2;
		private System.Windows.Forms.TextBox txtMMin2;
		private System.Windows.Forms.Panel pMMax1;
		private System.Windows.Forms.TextBox txtMMax1;
		private System.Windows.Forms.Panel pMMin1;
		private System.Windows.Forms.TextBox txtMMin1;
		private System.Windows.Forms.Button btnMM;
		private System.Windows.Forms.Button btnMP;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// Name of the yield box that last got focus, set by the Enter handlers. btnP1 and btnM1
		/// pick the value to step from it; while it is empty, the buttons change nothing.
		/// </summary>
		private string lasttextfocus = "";
		/// <summary>
		/// Same role as lasttextfocus, for the moisture tab and btnMP and btnMM.
		/// </summary>
		private string lasttextMfocus = "";
		/// <summary>
		/// Step used by the +/- buttons and by checkRanges when lifting a max above its min.
		/// frmYield_Load sets it to 0.1 for yield unit 2 and to 1 for unit 1; any other unit keeps
		/// this initial 1.
		/// </summary>
		private float add = 1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox cmbGrain;
		private System.Windows.Forms.Label label27;


		/// <summary>
		/// Only builds the controls and keeps the main form; nothing is loaded until the Load event
		/// runs frmYield_Load.
		/// </summary>
		public frmYield(frmmain mainform)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			pmainform = mainform;
		}

		/// <summary>
		/// Runs whenever a crop becomes selected, including when frmYield_Load sets SelectedIndex.
		/// It records the legend file name that later saves use, then loads and displays that
		/// crop's legend.
		/// </summary>
		private void cmbGrain_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string crop = cmbGrain.SelectedItem.ToString();
			// Example: crop Barley gives YM-Barley.xml under Setup.logspath. The name is stored
			// before the try, so a later save targets this file even when loading it fails.
			Setup.LastYieldLegendFile = "YM-" + crop + ".xml";
			string namewithpath = Setup.logspath + "\\" + Setup.LastYieldLegendFile;
			try
			{
				// An empty item text skips loading and leaves the previous legend on screen,
				// though the file name above has already become YM-.xml.
				if(cmbGrain.SelectedItem.ToString().Length > 0)
				{
					// The load fills the shared lists first, because SetYieldFormValues reads them
					// straight afterwards.
					Yield.SetYieldMoistureLegends(namewithpath,crop);
					SetYieldFormValues();
				}
			}
			catch(Exception exp)
			{
				// Failures are only logged; the boxes keep whatever they showed before.
				error.log(exp.Message + exp.StackTrace);
			}
		}

		/// <summary>
		/// Copies six yield and six moisture ranges from the shared lists into the boxes and color
		/// pickers; both lists need at least six entries or the indexing throws. Only the yield
		/// rows are unit-converted. Each Text assignment raises that box's TextChanged handler at
		/// once, so range checks run while later rows still hold older values.
		/// </summary>
		private void SetYieldFormValues()
		{	
			bool useimperial = false;
			bool usemetric = false;
			Yield.YieldMoistureLegend ym;
			ym = new Yield.YieldMoistureLegend();
			// Every row's conversion uses the weight from entry 0. lastweight is taken before any
			// conversion, so it stays in the stored g/l unit.
			ym = (Yield.YieldMoistureLegend)(Yield.YieldLegend[0]);
			double lastweight = ym.weight;
			if(Setup.yieldunit == 1)
			{	
				// Text shows the weight rounded to a whole number, while Tag keeps the unrounded
				// value.
				this.txtGrainWeight.Text = Yield.convertgltolbbu(ym.weight).ToString("0");
				this.txtGrainWeight.Tag = Yield.convertgltolbbu(ym.weight).ToString();
				this.label47.Text = "lb/bu";
				useimperial = true;
			}
			else
			{
				this.txtGrainWeight.Text = ym.weight.ToString("0");
				this.txtGrainWeight.Tag = ym.weight.ToString();
				this.label47.Text = "g/l";
				usemetric = true;
			}

			// In unit 1 the stored bounds are converted to bu/ac with the entry-0 weight. Display
			// uses format 0, so a converted 151.6 shows as 152, and a later save parses that
			// rounded text back.
			if(useimperial)
			{
				//convert legends
				ym.min = (float)Yield.convertkghtobuarea(ym.min,lastweight);
				ym.max = (float)Yield.convertkghtobuarea(ym.max,lastweight);
				this.lblu1.Text = "bu/ac";
			}

			if(usemetric)
			{
				this.lblu1.Text = "t/ha";
			}

			this.txtMin1.Text = ym.min.ToString("0");
			this.txtMax1.Text = ym.max.ToString("0");
			this.cp1.SelectedText = ym.sColor.Name;

			// Rows 2 to 6 repeat row 1's steps, still converting with row 1's weight.
			ym = (Yield.YieldMoistureLegend)(Yield.YieldLegend[1]);
			if(usemetric)
			{
				this.lblu2.Text = "t/ha";
			}

			if(useimperial)
			{
				//convert legends
				ym.min = (float)Yield.convertkghtobuarea(ym.min,lastweight);
				ym.max = (float)Yield.convertkghtobuarea(ym.max,lastweight);
				this.lblu2.Text = "bu/ac";
			}
			this.txtMin2.Text = ym.min.ToString("0");
			this.txtMax2.Text = ym.max.ToString("0");
			this.cp2.SelectedText = ym.sColor.Name;

			ym = (Yield.YieldMoistureLegend)(Yield.YieldLegend[2]);
			if(usemetric)
			{
				this.lblu3.Text = "t/ha";
			}

			if(useimperial)
			{
				//convert legends
				ym.min = (float)Yield.convertkghtobuarea(ym.min,lastweight);
				ym.max = (float)Yield.convertkghtobuarea(ym.max,lastweight);
				this.lblu3.Text = "bu/ac";
			}
			this.txtMin3.Text = ym.min.ToString("0");
			this.txtMax3.Text = ym.max.ToString("0");
			this.cp3.SelectedText = ym.sColor.Name;

			ym = (Yield.YieldMoistureLegend)(Yield.YieldLegend[3]);
			if(usemetric)
			{
				this.lblu4.Text = "t/ha";
			}

			if(useimperial)
			{
				//convert legends
				ym.min = (float)Yield.convertkghtobuarea(ym.min,lastweight);
				ym.max = (float)Yield.convertkghtobuarea(ym.max,lastweight);
				this.lblu4.Text = "bu/ac";
			}
			this.txtMin4.Text = ym.min.ToString("0");
			this.txtMax4.Text = ym.max.ToString("0");
			this.cp4.SelectedText = ym.sColor.Name;

			ym = (Yield.YieldMoistureLegend)(Yield.YieldLegend[4]);
			if(usemetric)
			{
				this.lblu5.Text = "t/ha";
			}

			if(useimperial)
			{
				//convert legends
				ym.min = (float)Yield.convertkghtobuarea(ym.min,lastweight);
				ym.max = (float)Yield.convertkghtobuarea(ym.max,lastweight);
				this.lblu5.Text = "bu/ac";
			}
			this.txtMin5.Text = ym.min.ToString("0");
			this.txtMax5.Text = ym.max.ToString("0");
			this.cp5.SelectedText = ym.sColor.Name;

			ym = (Yield.YieldMoistureLegend)(Yield.YieldLegend[5]);
			if(usemetric)
			{
				this.lblu6.Text = "t/ha";
			}

			if(useimperial)
			{
				//convert legends
				ym.min = (float)Yield.convertkghtobuarea(ym.min,lastweight);
				ym.max = (float)Yield.convertkghtobuarea(ym.max,lastweight);
				this.lblu6.Text = "bu/ac";
			}
			this.txtMin6.Text = ym.min.ToString("0");
			this.txtMax6.Text = ym.max.ToString("0");
			this.cp6.SelectedText = ym.sColor.Name;

			//moisture
			ym = (Yield.YieldMoistureLegend)(Yield.MoistureLegend[0]);
			// Moisture bounds get no unit conversion and are shown rounded to whole numbers.
			this.txtMMin1.Text = ym.min.ToString("0");
			this.txtMMax1.Text = ym.max.ToString("0");
			this.cpM1.SelectedText = ym.sColor.Name;

			ym = (Yield.YieldMoistureLegend)(Yield.MoistureLegend[1]);
			this.txtMMin2.Text = ym.min.ToString("0");
			this.txtMMax2.Text = ym.max.ToString("0");
			this.cpM2.SelectedText = ym.sColor.Name;

			ym = (Yield.YieldMoistureLegend)(Yield.MoistureLegend[2]);
			this.txtMMin3.Text = ym.min.ToString("0");
			this.txtMMax3.Text = ym.max.ToString("0");
			this.cpM3.SelectedText = ym.sColor.Name;

			ym = (Yield.YieldMoistureLegend)(Yield.MoistureLegend[3]);
			this.txtMMin4.Text = ym.min.ToString("0");
			this.txtMMax4.Text = ym.max.ToString("0");
			this.cpM4.SelectedText = ym.sColor.Name;

			ym = (Yield.YieldMoistureLegend)(Yield.MoistureLegend[4]);
			this.txtMMin5.Text = ym.min.ToString("0");
			this.txtMMax5.Text = ym.max.ToString("0");
			this.cpM5.SelectedText = ym.sColor.Name;

			ym = (Yield.YieldMoistureLegend)(Yield.MoistureLegend[5]);
			this.txtMMin6.Text = ym.min.ToString("0");
			this.txtMMax6.Text = ym.max.ToString("0");
			this.cpM6.SelectedText = ym.sColor.Name;

		}
		/// <summary>
		/// Sets every caption from Setup.Getrmstring, passing each key together with its English
		/// text. Range labels are the text returned for Range, a space and the row number, for
		/// example Range 3. The window title joins the Yield and Moisture texts with " - ".
		/// </summary>
		private void UpdateUI()
		{
			btnCancel.Text = Setup.Getrmstring("Cancel","Cancel");
			btnOK.Text = Setup.Getrmstring("Save","Save");
			btnClose.Text = Setup.Getrmstring("Close","Close");

			grpYield.Text = Setup.Getrmstring("Yield","Yield");
			label27.Text = Setup.Getrmstring("Grain","Grain");
			tabYield.Text = Setup.Getrmstring("Yield","Yield");
			tabMoisture.Text = Setup.Getrmstring("Moisture","Moisture");
			label46.Text = Setup.Getrmstring("Weight","Weight");
			this.Text = Setup.Getrmstring("Yield","Yield") + " - " + Setup.Getrmstring("Moisture","Moisture");
			label9.Text = Setup.Getrmstring("Range","Range") + " "+ 1;
			label10.Text = Setup.Getrmstring("Range","Range") + " "+ 2;
			label11.Text = Setup.Getrmstring("Range","Range") + " "+ 3;
			label12.Text = Setup.Getrmstring("Range","Range") + " "+ 4;
			label13.Text = Setup.Getrmstring("Range","Range") + " "+ 5;
			label14.Text = Setup.Getrmstring("Range","Range") + " "+ 6;

			// The moisture labels do not follow their names' order: label39 is row 1, label29 row
			// 2, label42 row 3, label45 row 4, label44 row 5 and label41 row 6, matching their
			// designer positions.
			label39.Text = Setup.Getrmstring("Range","Range") + " "+ 1;
			label29.Text = Setup.Getrmstring("Range","Range") + " "+ 2;
			label42.Text = Setup.Getrmstring("Range","Range") + " "+ 3;
			label45.Text = Setup.Getrmstring("Range","Range") + " "+ 4;
			label44.Text = Setup.Getrmstring("Range","Range") + " "+ 5;
			label41.Text = Setup.Getrmstring("Range","Range") + " "+ 6;			
		}

		private void testfornumeric(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar!='.' && e.KeyChar !='-'&& e.KeyChar !=',')
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Copies the form into Yield.YieldLegend and Yield.MoistureLegend, then writes the same
		/// values into the first row of the crop's legend file. Nothing happens until picking a
		/// crop has set Setup.LastYieldLegendFile. Both lists must already hold six entries, as
		/// loaded by SetYieldMoistureLegends. Any exception is logged and shown, and false is
		/// returned. If parsing fails partway, the ranges before the failure are already updated in
		/// memory and the file is not written.
		/// </summary>
		private bool saveyieldsettings()
		{
			try
			{
				// frmYield_Load clears this name, so without a crop selection in this session
				// nothing is copied or written, and the method still returns true.
				if(Setup.LastYieldLegendFile.Length > 0)
				{
					// crop holds the full file name, such as YM-Barley.xml, not the crop name.
					string crop = Setup.LastYieldLegendFile;
					string namewithpath = Setup.logspath + "\\" + crop;

					Yield.YieldMoistureLegend ym;
					ym = new Yield.YieldMoistureLegend();
					if (Yield.YieldLegend == null)
						Yield.YieldLegend = new System.Collections.ArrayList();
					// Row 1 reuses the stored entry, so any field not set here keeps its loaded
					// value. Rows 2 to 6 below are new objects carrying only min, max, color and,
					// in unit 1, weight.
					ym = (Yield.YieldMoistureLegend)(Yield.YieldLegend[0]);
					double min1 = Convert.ToDouble(this.txtMin1.Text);
					double max1 = Convert.ToDouble(this.txtMax1.Text);
					double weight = Convert.ToDouble(this.txtGrainWeight.Text);
					ym.sColor = Color.FromName(this.cp1.SelectedText.ToString());
					// Unit 1 input is in lb/bu and bu/ac. The weight is converted to g/l first,
					// and that converted weight then turns each bu/ac bound into the stored unit.
					if(Setup.yieldunit == 1)
					{
						weight = Yield.convertlbbutogl(weight);
						ym.weight = weight;
						ym.min = (float) Yield.convertbuactokgha(min1,weight);
						ym.max = (float) Yield.convertbuactokgha(max1,weight);
					}
					else
					{
						ym.weight = weight;
						ym.min = (float)min1;
						ym.max = (float)max1;
					}
					// This needs a selected crop; with SelectedIndex at -1 the indexer throws, and
					// the catch reports the error.
					ym.grain = cmbGrain.Items[cmbGrain.SelectedIndex].ToString();
					// The stored unit is the caption shown beside the weight, lb/bu or g/l, as
					// SetYieldFormValues set it.
					ym.unit = label47.Text;
					Yield.YieldLegend[0] = ym;

					Yield.YieldMoistureLegend ym2;
					ym2 = new Yield.YieldMoistureLegend();
					ym2.min = (float)Convert.ToDouble(this.txtMin2.Text);
					ym2.max = (float)Convert.ToDouble(this.txtMax2.Text);
					// Outside unit 1 the bounds are stored exactly as typed.
					if(Setup.yieldunit == 1)
					{
						ym2.weight = weight;
						ym2.min = (float) Yield.convertbuactokgha(ym2.min,weight);
						ym2.max = (float) Yield.convertbuactokgha(ym2.max,weight);
					}
					ym2.sColor = Color.FromName(this.cp2.SelectedText.ToString());
					Yield.YieldLegend[1] = ym2;

					Yield.YieldMoistureLegend ym3;
					ym3 = new Yield.YieldMoistureLegend();
					ym3.min = (float)Convert.ToDouble(this.txtMin3.Text);
					ym3.max = (float)Convert.ToDouble(this.txtMax3.Text);
					if(Setup.yieldunit == 1)
					{
						ym3.weight = weight;
						ym3.min = (float) Yield.convertbuactokgha(ym3.min,weight);
						ym3.max = (float) Yield.convertbuactokgha(ym3.max,weight);
					}
					ym3.sColor = Color.FromName(this.cp3.SelectedText.ToString());
					Yield.YieldLegend[2] = ym3;

					Yield.YieldMoistureLegend ym4;
					ym4 = new Yield.YieldMoistureLegend();
					ym4.min = (float)Convert.ToDouble(this.txtMin4.Text);
					ym4.max = (float)Convert.ToDouble(this.txtMax4.Text);
					if(Setup.yieldunit == 1)
					{
						ym4.weight = weight;
						ym4.min = (float) Yield.convertbuactokgha(ym4.min,weight);
						ym4.max = (float) Yield.convertbuactokgha(ym4.max,weight);
					}
					ym4.sColor = Color.FromName(this.cp4.SelectedText.ToString());
					Yield.YieldLegend[3] = ym4;

					Yield.YieldMoistureLegend ym5;
					ym5 = new Yield.YieldMoistureLegend();
					ym5.min = (float)Convert.ToDouble(this.txtMin5.Text);
					ym5.max = (float)Convert.ToDouble(this.txtMax5.Text);
					if(Setup.yieldunit == 1)
					{
						ym5.weight = weight;
						ym5.min = (float) Yield.convertbuactokgha(ym5.min,weight);
						ym5.max = (float) Yield.convertbuactokgha(ym5.max,weight);
					}
					ym5.sColor = Color.FromName(this.cp5.SelectedText.ToString());
					Yield.YieldLegend[4] = ym5;

					Yield.YieldMoistureLegend ym6;
					ym6 = new Yield.YieldMoistureLegend();
					ym6.min = (float)Convert.ToDouble(this.txtMin6.Text);
					ym6.max = (float)Convert.ToDouble(this.txtMax6.Text);
					if(Setup.yieldunit == 1)
					{
						ym6.weight = weight;
						ym6.min = (float) Yield.convertbuactokgha(ym6.min,weight);
						ym6.max = (float) Yield.convertbuactokgha(ym6.max,weight);
					}
					ym6.sColor = Color.FromName(this.cp6.SelectedText.ToString());
					Yield.YieldLegend[5] = ym6;

					//moisture
					Yield.YieldMoistureLegend ym7;
					ym7 = new Yield.YieldMoistureLegend();
					if (Yield.YieldLegend == null)
						Yield.YieldLegend = new System.Collections.ArrayList();
					// Moisture bounds are parsed as doubles and stored with no unit conversion.
					ym7.min = (float)Convert.ToDouble(this.txtMMin1.Text);
					ym7.max = (float)Convert.ToDouble(this.txtMMax1.Text);
					ym7.sColor = Color.FromName(this.cpM1.SelectedText.ToString());
					Yield.MoistureLegend[0] = ym7;

					Yield.YieldMoistureLegend ym8;
					ym8 = new Yield.YieldMoistureLegend();
					ym8.min = (float)Convert.ToDouble(this.txtMMin2.Text);
					ym8.max = (float)Convert.ToDouble(this.txtMMax2.Text);
					ym8.sColor = Color.FromName(this.cpM2.SelectedText.ToString());
					Yield.MoistureLegend[1] = ym8;

					Yield.YieldMoistureLegend ym9;
					ym9 = new Yield.YieldMoistureLegend();
					ym9.min = (float)Convert.ToDouble(this.txtMMin3.Text);
					ym9.max = (float)Convert.ToDouble(this.txtMMax3.Text);
					ym9.sColor = Color.FromName(this.cpM3.SelectedText.ToString());
					Yield.MoistureLegend[2] = ym9;

					Yield.YieldMoistureLegend ym10;
					ym10 = new Yield.YieldMoistureLegend();
					ym10.min = (float)Convert.ToDouble(this.txtMMin4.Text);
					ym10.max = (float)Convert.ToDouble(this.txtMMax4.Text);
					ym10.sColor = Color.FromName(this.cpM4.SelectedText.ToString());
					Yield.MoistureLegend[3] = ym10;

					Yield.YieldMoistureLegend ym11;
					ym11 = new Yield.YieldMoistureLegend();
					ym11.min = (float)Convert.ToDouble(this.txtMMin5.Text);
					ym11.max = (float)Convert.ToDouble(this.txtMMax5.Text);
					ym11.sColor = Color.FromName(this.cpM5.SelectedText.ToString());
					Yield.MoistureLegend[4] = ym11;

					Yield.YieldMoistureLegend ym12;
					ym12 = new Yield.YieldMoistureLegend();
					ym12.min = (float)Convert.ToDouble(this.txtMMin6.Text);
					ym12.max = (float)Convert.ToDouble(this.txtMMax6.Text);
					ym12.sColor = Color.FromName(this.cpM6.SelectedText.ToString());
					Yield.MoistureLegend[5] = ym12;


					//Save inputs to legend file chosen

					DataSet inds = new DataSet();
					// The crop's XML file must already exist, with a first table holding at least
					// one row and the columns named below. Otherwise ReadXml or a column lookup
					// throws, and nothing is written.
					inds.ReadXml(namewithpath);
					// Only the first row is changed; any other rows are written back as read.
					System.Data.DataRow dr = inds.Tables[0].Rows[0];
					// In unit 1 this is the weight already converted to g/l, not the number typed.
					dr["Weight"] = ym.weight.ToString();
					dr["Unit"] = ym.unit;


					Yield.YieldMoistureLegend y;
					y = new Yield.YieldMoistureLegend();
					y = (Yield.YieldMoistureLegend)(Yield.YieldLegend[0]);
					// Bounds are read back from the lists just filled, so the file receives
					// converted values rather than the typed text.
					dr["Min1"] = y.min;
					dr["Max1"] = y.max;
					// Colors are stored by name so that Color.FromName can rebuild them.
					dr["Color1"] = y.sColor.Name;

					y = (Yield.YieldMoistureLegend)(Yield.YieldLegend[1]);
					dr["Min2"] = y.min;
					dr["Max2"] = y.max;
					dr["Color2"] = y.sColor.Name;

					y = (Yield.YieldMoistureLegend)(Yield.YieldLegend[2]);
					dr["Min3"] = y.min;
					dr["Max3"] = y.max;
					dr["Color3"] = y.sColor.Name;

					y = (Yield.YieldMoistureLegend)(Yield.YieldLegend[3]);
					dr["Min4"] = y.min;
					dr["Max4"] = y.max;
					dr["Color4"] = y.sColor.Name;
	
					y = (Yield.YieldMoistureLegend)(Yield.YieldLegend[4]);
					dr["Min5"] = y.min;
					dr["Max5"] = y.max;
					dr["Color5"] = y.sColor.Name;

					y = (Yield.YieldMoistureLegend)(Yield.YieldLegend[5]);
					dr["Min6"] = y.min;
					dr["Max6"] = y.max;
					dr["Color6"] = y.sColor.Name;

					y = (Yield.YieldMoistureLegend)(Yield.MoistureLegend[0]);
					dr["MMin1"] = y.min;
					dr["MMax1"] = y.max;
					dr["MColor1"] = y.sColor.Name;
					y = (Yield.YieldMoistureLegend)(Yield.MoistureLegend[1]);
					dr["MMin2"] = y.min;
					dr["MMax2"] = y.max;
					dr["MColor2"] = y.sColor.Name;
					y = (Yield.YieldMoistureLegend)(Yield.MoistureLegend[2]);
					dr["MMin3"] = y.min;
					dr["MMax3"] = y.max;
					dr["MColor3"] = y.sColor.Name;
					y = (Yield.YieldMoistureLegend)(Yield.MoistureLegend[3]);
					dr["MMin4"] = y.min;
					dr["MMax4"] = y.max;
					dr["MColor4"] = y.sColor.Name;
					y = (Yield.YieldMoistureLegend)(Yield.MoistureLegend[4]);
					dr["MMin5"] = y.min;
					dr["MMax5"] = y.max;
					dr["MColor5"] = y.sColor.Name;
					y = (Yield.YieldMoistureLegend)(Yield.MoistureLegend[5]);
					dr["MMin6"] = y.min;
					dr["MMax6"] = y.max;
					dr["MColor6"] = y.sColor.Name;

					// WriteSchema embeds the schema, so the column types survive the next ReadXml.
					inds.WriteXml(namewithpath, XmlWriteMode.WriteSchema);

				}
			}
			catch(Exception exp)
			{
				error.log(exp.Message + exp.StackTrace);
				// The dialog shows only exp.Message; the stack trace goes to the log.
				DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("Title","GPS"), Setup.Getrmstring("Error", "Error"), exp.Message, "", "", Setup.Getrmstring("OK","OK"), MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Prepares the dialog and starts the first legend load. The step size, cleared highlights
		/// and captions come first. Each picker is then filled and set to Blue, so colors loaded
		/// afterwards overwrite that default. Selecting the remembered crop in the loop below
		/// raises SelectedIndexChanged, which loads and shows its legend.
		/// </summary>
		private void frmYield_Load(object sender, System.EventArgs e)
		{
			if(Setup.yieldunit == 2)
			{
				this.add = 0.1F;
			}
			if(Setup.yieldunit == 1)
			{
				this.add = 1;
			}
			hidepanels();
			hideMoistpanels();

			UpdateUI();

			cp1.Items = new Azuria.Controls.ColorPicker.KnownColorCollection(Azuria.Controls.ColorPicker.KnownColorFilter.PredefinedColorsOnly);
			cp1.SelectedText = "Blue";
			cp2.Items = new Azuria.Controls.ColorPicker.KnownColorCollection(Azuria.Controls.ColorPicker.KnownColorFilter.PredefinedColorsOnly);
			cp2.SelectedText = "Blue";
			cp3.Items = new Azuria.Controls.ColorPicker.KnownColorCollection(Azuria.Controls.ColorPicker.KnownColorFilter.PredefinedColorsOnly);
			cp3.SelectedText = "Blue";
			cp4.Items = new Azuria.Controls.ColorPicker.KnownColorCollection(Azuria.Controls.ColorPicker.KnownColorFilter.PredefinedColorsOnly);
			cp4.SelectedText = "Blue";
			cp5.Items = new Azuria.Controls.ColorPicker.KnownColorCollection(Azuria.Controls.ColorPicker.KnownColorFilter.PredefinedColorsOnly);
			cp5.SelectedText = "Blue";
			cp6.Items = new Azuria.Controls.ColorPicker.KnownColorCollection(Azuria.Controls.ColorPicker.KnownColorFilter.PredefinedColorsOnly);
			cp6.SelectedText = "Blue";
			cpM1.Items = new Azuria.Controls.ColorPicker.KnownColorCollection(Azuria.Controls.ColorPicker.KnownColorFilter.PredefinedColorsOnly);
			cpM1.SelectedText = "Blue";
			cpM2.Items = new Azuria.Controls.ColorPicker.KnownColorCollection(Azuria.Controls.ColorPicker.KnownColorFilter.PredefinedColorsOnly);
			cpM2.SelectedText = "Blue";
			cpM3.Items = new Azuria.Controls.ColorPicker.KnownColorCollection(Azuria.Controls.ColorPicker.KnownColorFilter.PredefinedColorsOnly);
			cpM3.SelectedText = "Blue";
			cpM4.Items = new Azuria.Controls.ColorPicker.KnownColorCollection(Azuria.Controls.ColorPicker.KnownColorFilter.PredefinedColorsOnly);
			cpM4.SelectedText = "Blue";
			cpM5.Items = new Azuria.Controls.ColorPicker.KnownColorCollection(Azuria.Controls.ColorPicker.KnownColorFilter.PredefinedColorsOnly);
			cpM5.SelectedText = "Blue";
			cpM6.Items = new Azuria.Controls.ColorPicker.KnownColorCollection(Azuria.Controls.ColorPicker.KnownColorFilter.PredefinedColorsOnly);
			cpM6.SelectedText = "Blue";
			grpYield.Visible = true;

			cmbGrain.Items.Clear();

			//look in logs folder for any files beginning with YM-
			FileInfo[] fif = Yield.Checkforfiles();
			int numberoffiles = fif.Length;
			// Both shared legend lists are emptied here, so other code sees empty legends until a
			// crop's file loads again; they stay empty if no crop ends up selected.
			if(Yield.YieldLegend != null)
				Yield.YieldLegend.Clear();
			else
				Yield.YieldLegend = new System.Collections.ArrayList();
			if(Yield.MoistureLegend != null)
				Yield.MoistureLegend.Clear();
			else
				Yield.MoistureLegend = new System.Collections.ArrayList();

			string last = "";
			double weight = 0;
			double min_per = 0;
			double max_per = 0;

			string thiscrop = "";

			// A crop number above -1 names the crop directly; otherwise the name comes from the
			// remembered file name.
			if(Yield.cropnumber > -1)
			{
				last = Yield.getCropNameWeight(Yield.cropnumber,ref weight,ref min_per,ref max_per);
			}
			else
			{
				if(Setup.LastYieldLegendFile.Length > 0)
				{					
					// Example: YM-Barley.xml loses its three-character prefix to give Barley.xml,
					// then is cut at .xml to give Barley. The remembered name is cleared, so only
					// the selection below can set it again for saving.
					last = Setup.LastYieldLegendFile.Substring(3);
					Setup.LastYieldLegendFile = "";
					int firstpos = last.IndexOf(".xml");
					if (firstpos > -1)
					{
						last = last.Substring(0,firstpos);
					}
				}
			}


			// Tries crop numbers 1 to 54, skipping 24. Numbers that return an empty name are not
			// listed.
			for(int i = 1;i<55;i++)
			{
				if(i != 24)
				{
					thiscrop = Yield.getCropNameWeight(i,ref weight,ref min_per,ref max_per);
					if(thiscrop.Length>0)
					{
						cmbGrain.Items.Add(thiscrop);
						// Each match sets SelectedIndex and so reloads the legend; if a name
						// repeats, the last match stays selected.
						if(thiscrop == last)
						{
							cmbGrain.SelectedIndex = cmbGrain.Items.Count - 1;
						}
					}
				}
			}

			this.BringToFront();
			// TopMost keeps the dialog above other windows that are not topmost, such as the main
			// window.
			this.TopMost = true;
		}

		#region modify the legends
		/// <summary>
		/// Saves without closing. The result is not checked, because a failure has already been
		/// shown to the user.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			saveyieldsettings();
		}


		/// <summary>
		/// Closes without writing. Anything saved earlier stays in the lists and the file.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}


		private void txtMin1_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Raises the value tied to the last focused yield box by add. For a boundary (a Max box or
		/// the next Min box) both boxes get the new value: txtMax2 at 20 with add 1 gives 21 in
		/// txtMax2 and txtMin3. Unit 1 writes the plain float, other units one decimal, such as
		/// 20.1. checkRanges then lifts later bounds that now sit too low. Parse errors are logged
		/// and the press has no further effect.
		/// </summary>
		private void btnP1_Click(object sender, System.EventArgs e)
		{
			try
			{
				float f;
				if(lasttextfocus == "txtMin1")
				{
					f = (float)Convert.ToDouble(txtMin1.Text);
					f = f + this.add;
					if(Setup.yieldunit == 1)
						this.txtMin1.Text = f.ToString();
					else
						this.txtMin1.Text = f.ToString("0.0");
				}
				// Writing txtMin2 also runs its TextChanged handler, which copies the value to
				// txtMax1 and calls checkRanges before this branch ends.
				if(lasttextfocus == "txtMax1" || lasttextfocus == "txtMin2")
				{
					f = (float)Convert.ToDouble(txtMax1.Text);
					f = f + this.add;
					if(Setup.yieldunit == 1)
					{
						this.txtMax1.Text = f.ToString();
						this.txtMin2.Text = f.ToString();
					}
					else
					{
						this.txtMax1.Text = f.ToString("0.0");
						this.txtMin2.Text = f.ToString("0.0");
					}
				}
				if(lasttextfocus == "txtMax2" || lasttextfocus == "txtMin3")
				{
					f = (float)Convert.ToDouble(txtMax2.Text);
					f = f + this.add;
					if(Setup.yieldunit == 1)
					{
						this.txtMax2.Text = f.ToString();
						this.txtMin3.Text = f.ToString();
					}
					else
					{
						this.txtMax2.Text = f.ToString("0.0");
						this.txtMin3.Text = f.ToString("0.0");
					}
				}
				if(lasttextfocus == "txtMax3" || lasttextfocus == "txtMin4")
				{
					f = (float)Convert.ToDouble(txtMax3.Text);
					f = f + this.add;
					if(Setup.yieldunit == 1)
					{
						this.txtMax3.Text = f.ToString();
						this.txtMin4.Text = f.ToString();
					}
					else
					{
						this.txtMax3.Text = f.ToString("0.0");
						this.txtMin4.Text = f.ToString("0.0");
					}
				}
				if(lasttextfocus == "txtMax4" || lasttextfocus == "txtMin5")
				{
					f = (float)Convert.ToDouble(txtMax4.Text);
					f = f + this.add;
					if(Setup.yieldunit == 1)
					{
						this.txtMax4.Text = f.ToString();
						this.txtMin5.Text = f.ToString();
					}
					else
					{
						this.txtMax4.Text = f.ToString("0.0");
						this.txtMin5.Text = f.ToString("0.0");
					}
				}
				if(lasttextfocus == "txtMax5" || lasttextfocus == "txtMin6")
				{
					f = (float)Convert.ToDouble(txtMax5.Text);
					f = f + this.add;
					if(Setup.yieldunit == 1)
					{
						this.txtMax5.Text = f.ToString();
						this.txtMin6.Text = f.ToString();
					}
					else
					{
						this.txtMax5.Text = f.ToString("0.0");
						this.txtMin6.Text = f.ToString("0.0");
					}
				}
				if(lasttextfocus == "txtMax6")
				{
					f = (float)Convert.ToDouble(txtMax6.Text);
					f = f + this.add;
					if(Setup.yieldunit == 1)
					{
						this.txtMax6.Text = f.ToString();
					}
					else
					{
						this.txtMax6.Text = f.ToString("0.0");
					}
				}
				checkRanges();
			}
			catch(Exception ex)
			{
				error.log(ex.Message + ex.StackTrace);
			}
		}

		/// <summary>
		/// Lowers the value tied to the last focused yield box by add. Boundary pairs read from the
		/// next range's Min box, and both boxes get the result in plain float format in every unit.
		/// Only txtMin1 has a floor: the new value is kept only while above -1, so with add 1 a 0
		/// stays 0. Writes to Min boxes run their TextChanged handlers, which do the range check.
		/// </summary>
		private void btnM1_Click(object sender, System.EventArgs e)
		{
			try
			{
				float f;
				if(lasttextfocus == "txtMin1")
				{
					f = (float)Convert.ToDouble(txtMin1.Text);
					f = f - this.add;
					if(f>-1)
					{
					this.txtMin1.Text = f.ToString();
					}
				}
				if(lasttextfocus == "txtMax1" || lasttextfocus == "txtMin2")
				{
					f = (float)Convert.ToDouble(txtMin2.Text);
					f = f - this.add;
					// txtMin2 is written first, and its handler copies the value into txtMax1 (one
					// decimal outside unit 1). The next line then overwrites txtMax1 with the
					// plain value.
					this.txtMin2.Text = f.ToString();
					this.txtMax1.Text = f.ToString();
				}
				if(lasttextfocus == "txtMax2" || lasttextfocus == "txtMin3")
				{
					f = (float)Convert.ToDouble(txtMin3.Text);
					f = f - this.add;
					this.txtMin3.Text = f.ToString();
					this.txtMax2.Text = f.ToString();
				}
				if(lasttextfocus == "txtMax3" || lasttextfocus == "txtMin4")
				{
					f = (float)Convert.ToDouble(txtMin4.Text);
					f = f - this.add;
					this.txtMin4.Text = f.ToString();
					this.txtMax3.Text = f.ToString();
				}
				if(lasttextfocus == "txtMax4" || lasttextfocus == "txtMin5")
				{
					f = (float)Convert.ToDouble(txtMin5.Text);
					f = f - this.add;
					this.txtMin5.Text = f.ToString();
					this.txtMax4.Text = f.ToString();
				}
				if(lasttextfocus == "txtMax5" || lasttextfocus == "txtMin6")
				{
					f = (float)Convert.ToDouble(txtMin6.Text);
					f = f - this.add;
					this.txtMin6.Text = f.ToString();
					this.txtMax5.Text = f.ToString();
				}
				if(lasttextfocus == "txtMax6")
				{
					f = (float)Convert.ToDouble(txtMax6.Text);
					f = f - this.add;
					this.txtMax6.Text = f.ToString();
				}
			}
			catch(Exception ex)
			{
				error.log(ex.Message + ex.StackTrace);
			}
		}
		#endregion
		/// <summary>
		/// A max box highlights both halves of its boundary: this range's max and the next range's
		/// min.
		/// </summary>
		private void txtMax1_Enter(object sender, System.EventArgs e)
		{
			lasttextfocus = "txtMax1";
			hidepanels();
			pMax1.BackColor = Color.Blue;
			pMin2.BackColor = Color.Blue;
		}

		/// <summary>
		/// Clears every yield highlight frame by painting the panels in the tab's background color.
		/// Each Enter handler calls it before highlighting its own boxes.
		/// </summary>
		private void hidepanels()
		{
			pMin1.BackColor = tabYield.BackColor;
			pMax1.BackColor = tabYield.BackColor;
			pMin2.BackColor = tabYield.BackColor;
			pMax2.BackColor = tabYield.BackColor;
			pMin3.BackColor = tabYield.BackColor;
			pMax3.BackColor = tabYield.BackColor;
			pMin4.BackColor = tabYield.BackColor;
			pMax4.BackColor = tabYield.BackColor;
			pMin5.BackColor = tabYield.BackColor;
			pMax5.BackColor = tabYield.BackColor;
			pMin6.BackColor = tabYield.BackColor;
			pMax6.BackColor = tabYield.BackColor;
		}
		/// <summary>
		/// Clears the moisture highlight frames, using the yield tab's color; in the designer both
		/// tabs use SystemColors.Control.
		/// </summary>
		private void hideMoistpanels()
		{
			pMMin1.BackColor = tabYield.BackColor;
			pMMax1.BackColor = tabYield.BackColor;
			pMMin2.BackColor = tabYield.BackColor;
			pMMax2.BackColor = tabYield.BackColor;
			pMMin3.BackColor = tabYield.BackColor;
			pMMax3.BackColor = tabYield.BackColor;
			pMMin4.BackColor = tabYield.BackColor;
			pMMax4.BackColor = tabYield.BackColor;
			pMMin5.BackColor = tabYield.BackColor;
			pMMax5.BackColor = tabYield.BackColor;
			pMMin6.BackColor = tabYield.BackColor;
			pMMax6.BackColor = tabYield.BackColor;
		}
		private void txtMax1_Leave(object sender, System.EventArgs e)
		{
		}

		private void txtMin2_Enter(object sender, System.EventArgs e)
		{
			lasttextfocus = "txtMin2";
			hidepanels();
			pMax1.BackColor = Color.Blue;
			pMin2.BackColor = Color.Blue;
		}

		private void txtMin2_Leave(object sender, System.EventArgs e)
		{
		}

		private void txtMax1_TextChanged(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Walks the six yield rows top to bottom so they stay ascending and touching. A max not
		/// above its min becomes min + add, and a next min below the previous max is raised to that
		/// max. Example with add 1: min1 10, max1 10, min2 8 gives max1 11 and min2 11. Values only
		/// move up. Writing Text can re-enter this method through the TextChanged handlers, and the
		/// nesting ends once rows are in order.
		/// </summary>
		private void checkRanges()
		{
			float s;
			float e;
			s = (float)Convert.ToDouble(this.txtMin1.Text);
			e = (float)Convert.ToDouble(this.txtMax1.Text);

			if(s >= e)
			{
				e = s+this.add;
				this.txtMax1.Text = e.ToString();
			}
			s = (float)Convert.ToDouble(this.txtMin2.Text);

			if(s < e)
			{
				this.txtMin2.Text = e.ToString();
				s=e;
			}

			e = (float)Convert.ToDouble(this.txtMax2.Text);
			if(s >= e)
			{
				e = s+this.add;
				this.txtMax2.Text = e.ToString();
			}
			s = (float)Convert.ToDouble(this.txtMin3.Text);

			if(s < e)
			{
				this.txtMin3.Text = e.ToString();
				s=e;
			}
			e = (float)Convert.ToDouble(this.txtMax3.Text);
			if(s >= e)
			{
				e = s+this.add;
				this.txtMax3.Text = e.ToString();
			}

			s = (float)Convert.ToDouble(this.txtMin4.Text);

			if(s < e)
			{
				this.txtMin4.Text = e.ToString();
				s=e;
			}

			e = (float)Convert.ToDouble(this.txtMax4.Text);
			if(s >= e)
			{
				e = s+this.add;
				this.txtMax4.Text = e.ToString();
			}

			s = (float)Convert.ToDouble(this.txtMin5.Text);

			if(s < e)
			{
				this.txtMin5.Text = e.ToString();
				s=e;
			}

			e = (float)Convert.ToDouble(this.txtMax5.Text);
			if(s >= e)
			{
				e = s+this.add;
				this.txtMax5.Text = e.ToString();
			}

			s = (float)Convert.ToDouble(this.txtMin6.Text);

			if(s < e)
			{
				this.txtMin6.Text = e.ToString();
				s=e;
			}
			e = (float)Convert.ToDouble(this.txtMax6.Text);
			if(s >= e)
			{
				// The last row steps by a fixed 1 instead of add: min6 50.5 with max6 50 gives
				// max6 51.5.
				e = s+1;
				this.txtMax6.Text = e.ToString();
			}
		}

		/// <summary>
		/// Same walk as checkRanges for the moisture rows, on whole numbers with a fixed step of 1.
		/// Example: MMin3 20 with MMax3 18, and MMax2 at or below 20, gives MMax3 21.
		/// Convert.ToInt16 throws on empty text, on decimals such as 12.5 and on values outside
		/// -32768 to 32767.
		/// </summary>
		private void checkMoistRanges()
		{
			int s;
			int e;
			s = (Int16)Convert.ToInt16(this.txtMMin1.Text);
			e = (Int16)Convert.ToInt16(this.txtMMax1.Text);

			if(s >= e)
			{
				e = s+1;
				this.txtMMax1.Text = e.ToString();
			}
			s = (Int16)Convert.ToInt16(this.txtMMin2.Text);

			if(s < e)
			{
				this.txtMMin2.Text = e.ToString();
				s=e;
			}

			e = (Int16)Convert.ToInt16(this.txtMMax2.Text);
			if(s >= e)
			{
				e = s+1;
				this.txtMMax2.Text = e.ToString();
			}
			s = (Int16)Convert.ToInt16(this.txtMMin3.Text);

			if(s < e)
			{
				this.txtMMin3.Text = e.ToString();
				s=e;
			}
			e = (Int16)Convert.ToInt16(this.txtMMax3.Text);
			if(s >= e)
			{
				e = s+1;
				this.txtMMax3.Text = e.ToString();
			}

			s = (Int16)Convert.ToInt16(this.txtMMin4.Text);

			if(s < e)
			{
				this.txtMMin4.Text = e.ToString();
				s=e;
			}

			e = (Int16)Convert.ToInt16(this.txtMMax4.Text);
			if(s >= e)
			{
				e = s+1;
				this.txtMMax4.Text = e.ToString();
			}

			s = (Int16)Convert.ToInt16(this.txtMMin5.Text);

			if(s < e)
			{
				this.txtMMin5.Text = e.ToString();
				s=e;
			}

			e = (Int16)Convert.ToInt16(this.txtMMax5.Text);
			if(s >= e)
			{
				e = s+1;
				this.txtMMax5.Text = e.ToString();
			}

			s = (Int16)Convert.ToInt16(this.txtMMin6.Text);

			if(s < e)
			{
				this.txtMMin6.Text = e.ToString();
				s=e;
			}
			e = (Int16)Convert.ToInt16(this.txtMMax6.Text);
			if(s >= e)
			{
				e = s+1;
				this.txtMMax6.Text = e.ToString();
			}
		}

		private void tabYield_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The first min has no partner box, so only its own frame is highlighted.
		/// </summary>
		private void txtMin1_Enter(object sender, System.EventArgs e)
		{
			lasttextfocus = "txtMin1";
			hidepanels();
			pMin1.BackColor = Color.Blue;
		}

		private void txtMin2_TextChanged(object sender, System.EventArgs e)
		{
			float tmp = (float)Convert.ToDouble(this.txtMin2.Text);
			if(Setup.yieldunit == 1)
				this.txtMax1.Text = tmp.ToString();
			else
				this.txtMax1.Text = tmp.ToString("0.0");
			checkRanges();
		}

		private void txtMax2_Enter(object sender, System.EventArgs e)
		{
			lasttextfocus = "txtMax2";
			hidepanels();
			pMax2.BackColor = Color.Blue;
			pMin3.BackColor = Color.Blue;
		}

		private void txtMax3_Enter(object sender, System.EventArgs e)
		{
			lasttextfocus = "txtMax3";
			hidepanels();
			pMax3.BackColor = Color.Blue;
			pMin4.BackColor = Color.Blue;
		}

		private void txtMax4_Enter(object sender, System.EventArgs e)
		{
			lasttextfocus = "txtMax4";
			hidepanels();
			pMax4.BackColor = Color.Blue;
			pMin5.BackColor = Color.Blue;
		}

		private void txtMax5_Enter(object sender, System.EventArgs e)
		{
			lasttextfocus = "txtMax5";
			hidepanels();
			pMax5.BackColor = Color.Blue;
			pMin6.BackColor = Color.Blue;
		}

		private void txtMax6_Enter(object sender, System.EventArgs e)
		{
			lasttextfocus = "txtMax6";
			hidepanels();
			pMax6.BackColor = Color.Blue;
		}

		/// <summary>
		/// A min box also highlights the previous range's max, because both hold the same boundary.
		/// </summary>
		private void txtMin6_Enter(object sender, System.EventArgs e)
		{
			lasttextfocus = "txtMin6";
			hidepanels();
			pMax5.BackColor = Color.Blue;
			pMin6.BackColor = Color.Blue;
		}

		private void txtMin5_Enter(object sender, System.EventArgs e)
		{
			lasttextfocus = "txtMin5";
			hidepanels();
			pMax4.BackColor = Color.Blue;
			pMin5.BackColor = Color.Blue;
		}

		private void txtMin4_Enter(object sender, System.EventArgs e)
		{
			lasttextfocus = "txtMin4";
			hidepanels();
			pMax3.BackColor = Color.Blue;
			pMin4.BackColor = Color.Blue;			
		}

		private void txtMin3_Enter(object sender, System.EventArgs e)
		{
			lasttextfocus = "txtMin3";
			hidepanels();
			pMax2.BackColor = Color.Blue;
			pMin3.BackColor = Color.Blue;
		}

		private void txtMax3_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void txtMax4_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void txtMax5_TextChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Among the max boxes only txtMax6 rechecks on every change; the others pass their value
		/// on only when Enter is released in them.
		/// </summary>
		private void txtMax6_TextChanged(object sender, System.EventArgs e)
		{
			checkRanges();
		}

		/// <summary>
		/// Same as txtMin2_TextChanged, for the boundary between rows 5 and 6.
		/// </summary>
		private void txtMin6_TextChanged(object sender, System.EventArgs e)
		{
			float tmp = (float)Convert.ToDouble(this.txtMin6.Text);
			if(Setup.yieldunit == 1)
				this.txtMax5.Text = tmp.ToString();
			else
				this.txtMax5.Text = tmp.ToString("0.0");
			checkRanges();

		}

		private void txtMin5_TextChanged(object sender, System.EventArgs e)
		{
			float tmp = (float)Convert.ToDouble(this.txtMin5.Text);
			if(Setup.yieldunit == 1)
				this.txtMax4.Text = tmp.ToString();
			else
				this.txtMax4.Text = tmp.ToString("0.0");
			checkRanges();
		}

		private void txtMin4_TextChanged(object sender, System.EventArgs e)
		{
			float tmp = (float)Convert.ToDouble(this.txtMin4.Text);
			if(Setup.yieldunit == 1)
				this.txtMax3.Text = tmp.ToString();
			else
				this.txtMax3.Text = tmp.ToString("0.0");
			checkRanges();
		}

		private void txtMin3_TextChanged(object sender, System.EventArgs e)
		{
			float tmp = (float)Convert.ToDouble(this.txtMin3.Text);
			if(Setup.yieldunit == 1)
				this.txtMax2.Text = tmp.ToString();
			else
				this.txtMax2.Text = tmp.ToString("0.0");
			checkRanges();
		}

		private void txtMax2_TextChanged(object sender, System.EventArgs e)
		{

		}

		#region moisture
		/// <summary>
		/// The moisture Enter handlers mirror the yield ones, storing the box name in
		/// lasttextMfocus and using the moisture frames.
		/// </summary>
		private void txtMMin1_Enter(object sender, System.EventArgs e)
		{
			lasttextMfocus = "txtMMin1";
			hideMoistpanels();
			pMMin1.BackColor = Color.Blue;
		}

		private void txtMMax1_Enter(object sender, System.EventArgs e)
		{
			lasttextMfocus = "txtMMax1";
			hideMoistpanels();
			pMMax1.BackColor = Color.Blue;
			pMMin2.BackColor = Color.Blue;
		}

		private void txtMMin2_Enter(object sender, System.EventArgs e)
		{
			lasttextMfocus = "txtMMin2";
			hideMoistpanels();
			pMMax1.BackColor = Color.Blue;
			pMMin2.BackColor = Color.Blue;
		}

		private void txtMMax2_Enter(object sender, System.EventArgs e)
		{
			lasttextMfocus = "txtMMax2";
			hideMoistpanels();
			pMMax2.BackColor = Color.Blue;
			pMMin3.BackColor = Color.Blue;
		}

		private void txtMMin3_Enter(object sender, System.EventArgs e)
		{
			lasttextMfocus = "txtMMin3";
			hideMoistpanels();
			pMMax2.BackColor = Color.Blue;
			pMMin3.BackColor = Color.Blue;
		}

		private void txtMMax3_Enter(object sender, System.EventArgs e)
		{
			lasttextMfocus = "txtMMax3";
			hideMoistpanels();
			pMMax3.BackColor = Color.Blue;
			pMMin4.BackColor = Color.Blue;
		}

		private void txtMMin4_Enter(object sender, System.EventArgs e)
		{
			lasttextMfocus = "txtMMin4";
			hideMoistpanels();
			pMMax3.BackColor = Color.Blue;
			pMMin4.BackColor = Color.Blue;
		}

		private void txtMMax4_Enter(object sender, System.EventArgs e)
		{
			lasttextMfocus = "txtMMax4";
			hideMoistpanels();
			pMMax4.BackColor = Color.Blue;
			pMMin5.BackColor = Color.Blue;
		}

		private void txtMMin5_Enter(object sender, System.EventArgs e)
		{
			lasttextMfocus = "txtMMin5";
			hideMoistpanels();
			pMMax4.BackColor = Color.Blue;
			pMMin5.BackColor = Color.Blue;
		}

		private void txtMMax5_Enter(object sender, System.EventArgs e)
		{
			lasttextMfocus = "txtMMax5";
			hideMoistpanels();
			pMMax5.BackColor = Color.Blue;
			pMMin6.BackColor = Color.Blue;
		}

		private void txtMMin6_Enter(object sender, System.EventArgs e)
		{
			lasttextMfocus = "txtMMin6";
			hideMoistpanels();
			pMMax5.BackColor = Color.Blue;
			pMMin6.BackColor = Color.Blue;
		}

		private void txtMMax6_Enter(object sender, System.EventArgs e)
		{
			lasttextMfocus = "txtMMax6";
			hideMoistpanels();
			pMMax6.BackColor = Color.Blue;
		}

		/// <summary>
		/// The first moisture min has no partner box, so a change only reruns the moisture check.
		/// </summary>
		private void txtMMin1_TextChanged(object sender, System.EventArgs e)
		{
			checkMoistRanges();
		}

		private void txtMMax1_TextChanged(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Copies the new min into txtMMax1 in default float format, then rechecks the moisture
		/// rows.
		/// </summary>
		private void txtMMin2_TextChanged(object sender, System.EventArgs e)
		{
			float tmp = (float)Convert.ToDouble(this.txtMMin2.Text);
			this.txtMMax1.Text = tmp.ToString();
			checkMoistRanges();
		}

		private void txtMMax2_TextChanged(object sender, System.EventArgs e)
		{

		}

		private void txtMMin3_TextChanged(object sender, System.EventArgs e)
		{
			float tmp = (float)Convert.ToDouble(this.txtMMin3.Text);
			this.txtMMax2.Text = tmp.ToString();
			checkMoistRanges();
		}

		private void txtMMax3_TextChanged(object sender, System.EventArgs e)
		{

		}

		private void txtMMin4_TextChanged(object sender, System.EventArgs e)
		{
			float tmp = (float)Convert.ToDouble(this.txtMMin4.Text);
			this.txtMMax3.Text = tmp.ToString();
			checkMoistRanges();
		}

		private void txtMMax4_TextChanged(object sender, System.EventArgs e)
		{

		}

		private void txtMMin5_TextChanged(object sender, System.EventArgs e)
		{
			float tmp = (float)Convert.ToDouble(this.txtMMin5.Text);
			this.txtMMax4.Text = tmp.ToString();
			checkMoistRanges();
		}

		private void txtMMax5_TextChanged(object sender, System.EventArgs e)
		{

		}

		private void txtMMin6_TextChanged(object sender, System.EventArgs e)
		{
			float tmp = (float)Convert.ToDouble(this.txtMMin6.Text);
			this.txtMMax5.Text = tmp.ToString();
			checkMoistRanges();
		}

		private void txtMMax6_TextChanged(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Moisture version of btnP1. It steps by the same add as the yield tab and writes plain
		/// float text. Writing a Min box runs its TextChanged handler and checkMoistRanges inside
		/// the Text setter, so an exception from that chain lands in this catch and is logged.
		/// </summary>
		private void btnMP_Click(object sender, System.EventArgs e)
		{
			try
			{
				float f;
				if(lasttextMfocus == "txtMMin1")
				{
					f = (float)Convert.ToDouble(txtMMin1.Text);
					f = f + this.add;
					this.txtMMin1.Text = f.ToString();
				}
				if(lasttextMfocus == "txtMMax1" || lasttextMfocus == "txtMMin2")
				{
					f = (float)Convert.ToDouble(txtMMax1.Text);
					f = f + this.add;

					this.txtMMax1.Text = f.ToString();
					this.txtMMin2.Text = f.ToString();
				}
				if(lasttextMfocus == "txtMMax2" || lasttextMfocus == "txtMMin3")
				{
					f = (float)Convert.ToDouble(txtMMax2.Text);
					f = f + this.add;
					this.txtMMax2.Text = f.ToString();
					this.txtMMin3.Text = f.ToString();
				}
				if(lasttextMfocus == "txtMMax3" || lasttextMfocus == "txtMMin4")
				{
					f = (float)Convert.ToDouble(txtMMax3.Text);
					f = f + this.add;
					this.txtMMax3.Text = f.ToString();
					this.txtMMin4.Text = f.ToString();
				}
				if(lasttextMfocus == "txtMMax4" || lasttextMfocus == "txtMMin5")
				{
					f = (float)Convert.ToDouble(txtMMax4.Text);
					f = f + this.add;
					this.txtMMax4.Text = f.ToString();
					this.txtMMin5.Text = f.ToString();
				}
				if(lasttextMfocus == "txtMMax5" || lasttextMfocus == "txtMMin6")
				{
					f = (float)Convert.ToDouble(txtMMax5.Text);
					f = f + this.add;
					this.txtMMax5.Text = f.ToString();
					this.txtMMin6.Text = f.ToString();
				}
				if(lasttextMfocus == "txtMMax6")
				{
					f = (float)Convert.ToDouble(txtMMax6.Text);
					f = f + this.add;
					this.txtMMax6.Text = f.ToString();
				}
			}
			catch(Exception ex)
			{
				error.log(ex.Message + ex.StackTrace);
			}
		}

		/// <summary>
		/// Moisture version of btnM1: boundary pairs read from the next Min box, and only txtMMin1
		/// is kept above -1.
		/// </summary>
		private void btnMM_Click(object sender, System.EventArgs e)
		{
			try
			{
				float f;
				if(lasttextMfocus == "txtMMin1")
				{
					f = (float)Convert.ToDouble(txtMMin1.Text);
					f = f - this.add;
					if(f>-1)
					{
						this.txtMMin1.Text = f.ToString();
					}
				}
				if(lasttextMfocus == "txtMMax1" || lasttextMfocus == "txtMMin2")
				{
					f = (float)Convert.ToDouble(txtMMin2.Text);
					f = f - this.add;
					this.txtMMin2.Text = f.ToString();
					this.txtMMax1.Text = f.ToString();
				}
				if(lasttextMfocus == "txtMMax2" || lasttextMfocus == "txtMMin3")
				{
					f = (float)Convert.ToDouble(txtMMin3.Text);
					f = f - this.add;
					this.txtMMin3.Text = f.ToString();
					this.txtMMax2.Text = f.ToString();
				}
				if(lasttextMfocus == "txtMMax3" || lasttextMfocus == "txtMMin4")
				{
					f = (float)Convert.ToDouble(txtMMin4.Text);
					f = f - this.add;
					this.txtMMin4.Text = f.ToString();
					this.txtMMax3.Text = f.ToString();
				}
				if(lasttextMfocus == "txtMMax4" || lasttextMfocus == "txtMMin5")
				{
					f = (float)Convert.ToDouble(txtMMin5.Text);
					f = f - this.add;
					this.txtMMin5.Text = f.ToString();
					this.txtMMax4.Text = f.ToString();
				}
				if(lasttextMfocus == "txtMMax5" || lasttextMfocus == "txtMMin6")
				{
					f = (float)Convert.ToDouble(txtMMin6.Text);
					f = f - this.add;
					this.txtMMin6.Text = f.ToString();
					this.txtMMax5.Text = f.ToString();
				}
				if(lasttextMfocus == "txtMMax6")
				{
					f = (float)Convert.ToDouble(txtMMax6.Text);
					f = f - this.add;
					this.txtMMax6.Text = f.ToString();
				}
			}
			catch(Exception ex)
			{
				error.log(ex.Message + ex.StackTrace);
			}
		}
		#endregion

		/// <summary>
		/// Close always saves first, so closing keeps edits; a failed save keeps the dialog open.
		/// Cancel is the only way out without writing the legend file.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			if (!saveyieldsettings())
				return;
			//if in VCS or PST refresh map
			if(Setup.opmode==2 || Setup.opmode==3)
			{
				// A reload is offered only in operating modes 2 and 3, and only when
				// Draw2D.DrawGPSpoint holds more than 50 points; otherwise the dialog just closes.
				if (Draw2D.DrawGPSpoint.Count > 50)
				{
					DialogResult dr = DotNetPerls.BetterDialog.ShowDialog(
						Setup.Getrmstring("Title","GPS"), 
						Setup.Getrmstring("ReloadYield","Reload log file with new yield settings?"),
						Setup.Getrmstring("ReloadYield2","New range definitions will be applied."),
						"",
						Setup.Getrmstring("Yes","Yes"),
						Setup.Getrmstring("No","No"),
						MessageBoxIcon.Question);
					// Both OK and Yes count as agreement.
					if (dr == DialogResult.OK || dr == DialogResult.Yes)
					{
						// The map reloads before this dialog closes, using the lists the save has
						// just updated.
						pmainform.reloadmap(true);
					}
				}
			}
			this.Close();
		}

		/// <summary>
		/// When Enter (key value 13) is released, the max is copied into the next range's min,
		/// which runs that box's TextChanged handler, and then the rows are rechecked. Other keys
		/// change only this box.
		/// </summary>
		private void txtMax2_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue == 13)
			{
				float tmp = (float)Convert.ToDouble(this.txtMax2.Text);
				this.txtMin3.Text = tmp.ToString();
				checkRanges();
			}
		}

		private void txtMax3_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue == 13)
			{
				float tmp = (float)Convert.ToDouble(this.txtMax3.Text);
				this.txtMin4.Text = tmp.ToString();
				checkRanges();
			}
		}

		/// <summary>
		/// Same as txtMax2_KeyUp, for the boundary between rows 1 and 2.
		/// </summary>
		private void txtMax1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue == 13)
			{
				float tmp = (float)Convert.ToDouble(this.txtMax1.Text);
				this.txtMin2.Text = tmp.ToString();
				checkRanges();
			}
		}

		private void txtMax4_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue == 13)
			{
				float tmp = (float)Convert.ToDouble(this.txtMax4.Text);
				this.txtMin5.Text = tmp.ToString();
				checkRanges();
			}
		}

		private void txtMax5_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue == 13)
			{
				float tmp = (float)Convert.ToDouble(this.txtMax5.Text);
				this.txtMin6.Text = tmp.ToString();
				checkRanges();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container only on an explicit dispose, then lets the base form
			// dispose itself.
			if(disposing && components != null)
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
			this.grpYield = new System.Windows.Forms.GroupBox();
			this.txtGrainWeight = new System.Windows.Forms.TextBox();
			this.label47 = new System.Windows.Forms.Label();
			this.label46 = new System.Windows.Forms.Label();
			this.tabLexion = new System.Windows.Forms.TabControl();
			this.tabYield = new System.Windows.Forms.TabPage();
			this.pMax6 = new System.Windows.Forms.Panel();
			this.txtMax6 = new System.Windows.Forms.TextBox();
			this.pMin6 = new System.Windows.Forms.Panel();
			this.txtMin6 = new System.Windows.Forms.TextBox();
			this.pMax5 = new System.Windows.Forms.Panel();
			this.txtMax5 = new System.Windows.Forms.TextBox();
			this.pMin5 = new System.Windows.Forms.Panel();
			this.txtMin5 = new System.Windows.Forms.TextBox();
			this.pMax4 = new System.Windows.Forms.Panel();
			this.txtMax4 = new System.Windows.Forms.TextBox();
			this.pMin4 = new System.Windows.Forms.Panel();
			this.txtMin4 = new System.Windows.Forms.TextBox();
			this.pMax3 = new System.Windows.Forms.Panel();
			this.txtMax3 = new System.Windows.Forms.TextBox();
			this.pMin3 = new System.Windows.Forms.Panel();
			this.txtMin3 = new System.Windows.Forms.TextBox();
			this.pMax2 = new System.Windows.Forms.Panel();
			this.txtMax2 = new System.Windows.Forms.TextBox();
			this.pMin2 = new System.Windows.Forms.Panel();
			this.txtMin2 = new System.Windows.Forms.TextBox();
			this.pMax1 = new System.Windows.Forms.Panel();
			this.txtMax1 = new System.Windows.Forms.TextBox();
			this.pMin1 = new System.Windows.Forms.Panel();
			this.txtMin1 = new System.Windows.Forms.TextBox();
			this.btnM1 = new System.Windows.Forms.Button();
			this.btnP1 = new System.Windows.Forms.Button();
			this.lblu4 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.cp1 = new Azuria.Controls.ColorPicker.ColorPicker();
			this.label18 = new System.Windows.Forms.Label();
			this.cp2 = new Azuria.Controls.ColorPicker.ColorPicker();
			this.lblu2 = new System.Windows.Forms.Label();
			this.lblu6 = new System.Windows.Forms.Label();
			this.cp3 = new Azuria.Controls.ColorPicker.ColorPicker();
			this.label26 = new System.Windows.Forms.Label();
			this.cp4 = new Azuria.Controls.ColorPicker.ColorPicker();
			this.lblu1 = new System.Windows.Forms.Label();
			this.cp5 = new Azuria.Controls.ColorPicker.ColorPicker();
			this.label20 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.cp6 = new Azuria.Controls.ColorPicker.ColorPicker();
			this.lblu3 = new System.Windows.Forms.Label();
			this.lblu5 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.tabMoisture = new System.Windows.Forms.TabPage();
			this.pMMax6 = new System.Windows.Forms.Panel();
			this.txtMMax6 = new System.Windows.Forms.TextBox();
			this.pMMin6 = new System.Windows.Forms.Panel();
			this.txtMMin6 = new System.Windows.Forms.TextBox();
			this.pMMax5 = new System.Windows.Forms.Panel();
			this.txtMMax5 = new System.Windows.Forms.TextBox();
			this.pMMin5 = new System.Windows.Forms.Panel();
			this.txtMMin5 = new System.Windows.Forms.TextBox();
			this.pMMax4 = new System.Windows.Forms.Panel();
			this.txtMMax4 = new System.Windows.Forms.TextBox();
			this.pMMin4 = new System.Windows.Forms.Panel();
			this.txtMMin4 = new System.Windows.Forms.TextBox();
			this.pMMax3 = new System.Windows.Forms.Panel();
			this.txtMMax3 = new System.Windows.Forms.TextBox();
			this.pMMin3 = new System.Windows.Forms.Panel();
			this.txtMMin3 = new System.Windows.Forms.TextBox();
			this.pMMax2 = new System.Windows.Forms.Panel();
			this.txtMMax2 = new System.Windows.Forms.TextBox();
			this.pMMin2 = new System.Windows.Forms.Panel();
			this.txtMMin2 = new System.Windows.Forms.TextBox();
			this.pMMax1 = new System.Windows.Forms.Panel();
			this.txtMMax1 = new System.Windows.Forms.TextBox();
			this.pMMin1 = new System.Windows.Forms.Panel();
			this.txtMMin1 = new System.Windows.Forms.TextBox();
			this.btnMM = new System.Windows.Forms.Button();
			this.btnMP = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.cpM1 = new Azuria.Controls.ColorPicker.ColorPicker();
			this.cpM2 = new Azuria.Controls.ColorPicker.ColorPicker();
			this.label31 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.cpM3 = new Azuria.Controls.ColorPicker.ColorPicker();
			this.cpM4 = new Azuria.Controls.ColorPicker.ColorPicker();
			this.label34 = new System.Windows.Forms.Label();
			this.cpM5 = new Azuria.Controls.ColorPicker.ColorPicker();
			this.cpM6 = new Azuria.Controls.ColorPicker.ColorPicker();
			this.label37 = new System.Windows.Forms.Label();
			this.label38 = new System.Windows.Forms.Label();
			this.label39 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.label42 = new System.Windows.Forms.Label();
			this.label44 = new System.Windows.Forms.Label();
			this.label45 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.cmbGrain = new System.Windows.Forms.ComboBox();
			this.btnClose = new ZALRERIX.GPS.JHButton();
			this.btnCancel = new ZALRERIX.GPS.JHButton();
			this.btnOK = new ZALRERIX.GPS.JHButton();
			this.grpYield.SuspendLayout();
			this.tabLexion.SuspendLayout();
			this.tabYield.SuspendLayout();
			this.pMax6.SuspendLayout();
			this.pMin6.SuspendLayout();
			this.pMax5.SuspendLayout();
			this.pMin5.SuspendLayout();
			this.pMax4.SuspendLayout();
			this.pMin4.SuspendLayout();
			this.pMax3.SuspendLayout();
			this.pMin3.SuspendLayout();
			this.pMax2.SuspendLayout();
			this.pMin2.SuspendLayout();
			this.pMax1.SuspendLayout();
			this.pMin1.SuspendLayout();
			this.tabMoisture.SuspendLayout();
			this.pMMax6.SuspendLayout();
			this.pMMin6.SuspendLayout();
			this.pMMax5.SuspendLayout();
			this.pMMin5.SuspendLayout();
			this.pMMax4.SuspendLayout();
			this.pMMin4.SuspendLayout();
			this.pMMax3.SuspendLayout();
			this.pMMin3.SuspendLayout();
			this.pMMax2.SuspendLayout();
			this.pMMin2.SuspendLayout();
			this.pMMax1.SuspendLayout();
			this.pMMin1.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpYield
			// 
			this.grpYield.Controls.Add(this.txtGrainWeight);
			this.grpYield.Controls.Add(this.label47);
			this.grpYield.Controls.Add(this.label46);
			this.grpYield.Controls.Add(this.tabLexion);
			this.grpYield.Controls.Add(this.label27);
			this.grpYield.Controls.Add(this.cmbGrain);
			this.grpYield.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpYield.Location = new System.Drawing.Point(16, 16);
			this.grpYield.Margin = new System.Windows.Forms.Padding(4);
			this.grpYield.Name = "grpYield";
			this.grpYield.Padding = new System.Windows.Forms.Padding(4);
			this.grpYield.Size = new System.Drawing.Size(852, 288);
			this.grpYield.TabIndex = 39;
			this.grpYield.TabStop = false;
			this.grpYield.Text = "Yield";
			// 
			// txtGrainWeight
			// 
			this.txtGrainWeight.Location = new System.Drawing.Point(12, 122);
			this.txtGrainWeight.Margin = new System.Windows.Forms.Padding(4);
			this.txtGrainWeight.Name = "txtGrainWeight";
			this.txtGrainWeight.Size = new System.Drawing.Size(68, 22);
			this.txtGrainWeight.TabIndex = 57;
			this.txtGrainWeight.Text = "60";
			this.txtGrainWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtGrainWeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(testfornumeric);
			// 
			// label47
			// 
			this.label47.AutoSize = true;
			this.label47.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label47.Location = new System.Drawing.Point(115, 127);
			this.label47.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(38, 16);
			this.label47.TabIndex = 56;
			this.label47.Text = "lb/bu";
			// 
			// label46
			// 
			this.label46.AutoSize = true;
			this.label46.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label46.Location = new System.Drawing.Point(8, 94);
			this.label46.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(50, 16);
			this.label46.TabIndex = 55;
			this.label46.Text = "Weight";
			// 
			// tabLexion
			// 
			this.tabLexion.Controls.Add(this.tabYield);
			this.tabLexion.Controls.Add(this.tabMoisture);
			this.tabLexion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tabLexion.Location = new System.Drawing.Point(202, 15);
			this.tabLexion.Margin = new System.Windows.Forms.Padding(4);
			this.tabLexion.Name = "tabLexion";
			this.tabLexion.SelectedIndex = 0;
			this.tabLexion.Size = new System.Drawing.Size(642, 265);
			this.tabLexion.TabIndex = 54;
			// 
			// tabYield
			// 
			this.tabYield.BackColor = System.Drawing.SystemColors.Control;
			this.tabYield.Controls.Add(this.pMax6);
			this.tabYield.Controls.Add(this.pMin6);
			this.tabYield.Controls.Add(this.pMax5);
			this.tabYield.Controls.Add(this.pMin5);
			this.tabYield.Controls.Add(this.pMax4);
			this.tabYield.Controls.Add(this.pMin4);
			this.tabYield.Controls.Add(this.pMax3);
			this.tabYield.Controls.Add(this.pMin3);
			this.tabYield.Controls.Add(this.pMax2);
			this.tabYield.Controls.Add(this.pMin2);
			this.tabYield.Controls.Add(this.pMax1);
			this.tabYield.Controls.Add(this.pMin1);
			this.tabYield.Controls.Add(this.btnM1);
			this.tabYield.Controls.Add(this.btnP1);
			this.tabYield.Controls.Add(this.lblu4);
			this.tabYield.Controls.Add(this.label10);
			this.tabYield.Controls.Add(this.cp1);
			this.tabYield.Controls.Add(this.label18);
			this.tabYield.Controls.Add(this.cp2);
			this.tabYield.Controls.Add(this.lblu2);
			this.tabYield.Controls.Add(this.lblu6);
			this.tabYield.Controls.Add(this.cp3);
			this.tabYield.Controls.Add(this.label26);
			this.tabYield.Controls.Add(this.cp4);
			this.tabYield.Controls.Add(this.lblu1);
			this.tabYield.Controls.Add(this.cp5);
			this.tabYield.Controls.Add(this.label20);
			this.tabYield.Controls.Add(this.label15);
			this.tabYield.Controls.Add(this.cp6);
			this.tabYield.Controls.Add(this.lblu3);
			this.tabYield.Controls.Add(this.lblu5);
			this.tabYield.Controls.Add(this.label9);
			this.tabYield.Controls.Add(this.label24);
			this.tabYield.Controls.Add(this.label14);
			this.tabYield.Controls.Add(this.label11);
			this.tabYield.Controls.Add(this.label22);
			this.tabYield.Controls.Add(this.label13);
			this.tabYield.Controls.Add(this.label12);
			this.tabYield.Location = new System.Drawing.Point(4, 24);
			this.tabYield.Margin = new System.Windows.Forms.Padding(4);
			this.tabYield.Name = "tabYield";
			this.tabYield.Padding = new System.Windows.Forms.Padding(4);
			this.tabYield.Size = new System.Drawing.Size(634, 237);
			this.tabYield.TabIndex = 0;
			this.tabYield.Text = "Yield";
			this.tabYield.Click += new System.EventHandler(this.tabYield_Click);
			// 
			// pMax6
			// 
			this.pMax6.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.pMax6.Controls.Add(this.txtMax6);
			this.pMax6.Location = new System.Drawing.Point(184, 168);
			this.pMax6.Name = "pMax6";
			this.pMax6.Size = new System.Drawing.Size(47, 27);
			this.pMax6.TabIndex = 59;
			// 
			// txtMax6
			// 
			this.txtMax6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMax6.Location = new System.Drawing.Point(2, 2);
			this.txtMax6.Name = "txtMax6";
			this.txtMax6.Size = new System.Drawing.Size(43, 23);
			this.txtMax6.TabIndex = 54;
			this.txtMax6.Text = "0";
			this.txtMax6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMax6.Enter += new System.EventHandler(this.txtMax6_Enter);
			this.txtMax6.TextChanged += new System.EventHandler(this.txtMax6_TextChanged);
			this.txtMax6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
			// 
			// pMin6
			// 
			this.pMin6.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.pMin6.Controls.Add(this.txtMin6);
			this.pMin6.Location = new System.Drawing.Point(96, 168);
			this.pMin6.Name = "pMin6";
			this.pMin6.Size = new System.Drawing.Size(47, 27);
			this.pMin6.TabIndex = 59;
			// 
			// txtMin6
			// 
			this.txtMin6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMin6.Location = new System.Drawing.Point(2, 2);
			this.txtMin6.Name = "txtMin6";
			this.txtMin6.Size = new System.Drawing.Size(43, 23);
			this.txtMin6.TabIndex = 54;
			this.txtMin6.Text = "0";
			this.txtMin6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMin6.Enter += new System.EventHandler(this.txtMin6_Enter);
			this.txtMin6.TextChanged += new System.EventHandler(this.txtMin6_TextChanged);
			this.txtMin6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
			// 
			// pMax5
			// 
			this.pMax5.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.pMax5.Controls.Add(this.txtMax5);
			this.pMax5.Location = new System.Drawing.Point(184, 136);
			this.pMax5.Name = "pMax5";
			this.pMax5.Size = new System.Drawing.Size(47, 27);
			this.pMax5.TabIndex = 59;
			// 
			// txtMax5
			// 
			this.txtMax5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMax5.Location = new System.Drawing.Point(2, 2);
			this.txtMax5.Name = "txtMax5";
			this.txtMax5.Size = new System.Drawing.Size(43, 23);
			this.txtMax5.TabIndex = 54;
			this.txtMax5.Text = "0";
			this.txtMax5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMax5.Enter += new System.EventHandler(this.txtMax5_Enter);
			this.txtMax5.TextChanged += new System.EventHandler(this.txtMax5_TextChanged);
			this.txtMax5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
			this.txtMax5.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtMax5_KeyUp);
			// 
			// pMin5
			// 
			this.pMin5.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.pMin5.Controls.Add(this.txtMin5);
			this.pMin5.Location = new System.Drawing.Point(96, 136);
			this.pMin5.Name = "pMin5";
			this.pMin5.Size = new System.Drawing.Size(47, 27);
			this.pMin5.TabIndex = 59;
			// 
			// txtMin5
			// 
			this.txtMin5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMin5.Location = new System.Drawing.Point(2, 2);
			this.txtMin5.Name = "txtMin5";
			this.txtMin5.Size = new System.Drawing.Size(43, 23);
			this.txtMin5.TabIndex = 54;
			this.txtMin5.Text = "0";
			this.txtMin5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMin5.Enter += new System.EventHandler(this.txtMin5_Enter);
			this.txtMin5.TextChanged += new System.EventHandler(this.txtMin5_TextChanged);
			this.txtMin5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
			// 
			// pMax4
			// 
			this.pMax4.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.pMax4.Controls.Add(this.txtMax4);
			this.pMax4.Location = new System.Drawing.Point(184, 104);
			this.pMax4.Name = "pMax4";
			this.pMax4.Size = new System.Drawing.Size(47, 27);
			this.pMax4.TabIndex = 59;
			// 
			// txtMax4
			// 
			this.txtMax4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMax4.Location = new System.Drawing.Point(2, 2);
			this.txtMax4.Name = "txtMax4";
			this.txtMax4.Size = new System.Drawing.Size(43, 23);
			this.txtMax4.TabIndex = 54;
			this.txtMax4.Text = "0";
			this.txtMax4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMax4.Enter += new System.EventHandler(this.txtMax4_Enter);
			this.txtMax4.TextChanged += new System.EventHandler(this.txtMax4_TextChanged);
			this.txtMax4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
			this.txtMax4.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtMax4_KeyUp);
			// 
			// pMin4
			// 
			this.pMin4.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.pMin4.Controls.Add(this.txtMin4);
			this.pMin4.Location = new System.Drawing.Point(96, 104);
			this.pMin4.Name = "pMin4";
			this.pMin4.Size = new System.Drawing.Size(47, 27);
			this.pMin4.TabIndex = 59;
			// 
			// txtMin4
			// 
			this.txtMin4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMin4.Location = new System.Drawing.Point(2, 2);
			this.txtMin4.Name = "txtMin4";
			this.txtMin4.Size = new System.Drawing.Size(43, 23);
			this.txtMin4.TabIndex = 54;
			this.txtMin4.Text = "0";
			this.txtMin4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMin4.Enter += new System.EventHandler(this.txtMin4_Enter);
			this.txtMin4.TextChanged += new System.EventHandler(this.txtMin4_TextChanged);
			this.txtMin4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
			// 
			// pMax3
			// 
			this.pMax3.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.pMax3.Controls.Add(this.txtMax3);
			this.pMax3.Location = new System.Drawing.Point(184, 72);
			this.pMax3.Name = "pMax3";
			this.pMax3.Size = new System.Drawing.Size(47, 27);
			this.pMax3.TabIndex = 59;
			// 
			// txtMax3
			// 
			this.txtMax3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMax3.Location = new System.Drawing.Point(2, 2);
			this.txtMax3.Name = "txtMax3";
			this.txtMax3.Size = new System.Drawing.Size(43, 23);
			this.txtMax3.TabIndex = 54;
			this.txtMax3.Text = "0";
			this.txtMax3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMax3.Enter += new System.EventHandler(this.txtMax3_Enter);
			this.txtMax3.TextChanged += new System.EventHandler(this.txtMax3_TextChanged);
			this.txtMax3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
			this.txtMax3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtMax3_KeyUp);
			// 
			// pMin3
			// 
			this.pMin3.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.pMin3.Controls.Add(this.txtMin3);
			this.pMin3.Location = new System.Drawing.Point(96, 72);
			this.pMin3.Name = "pMin3";
			this.pMin3.Size = new System.Drawing.Size(47, 27);
			this.pMin3.TabIndex = 59;
			// 
			// txtMin3
			// 
			this.txtMin3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMin3.Location = new System.Drawing.Point(2, 2);
			this.txtMin3.Name = "txtMin3";
			this.txtMin3.Size = new System.Drawing.Size(43, 23);
			this.txtMin3.TabIndex = 54;
			this.txtMin3.Text = "0";
			this.txtMin3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMin3.Enter += new System.EventHandler(this.txtMin3_Enter);
			this.txtMin3.TextChanged += new System.EventHandler(this.txtMin3_TextChanged);
			this.txtMin3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
			// 
			// pMax2
			// 
			this.pMax2.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.pMax2.Controls.Add(this.txtMax2);
			this.pMax2.Location = new System.Drawing.Point(184, 40);
			this.pMax2.Name = "pMax2";
			this.pMax2.Size = new System.Drawing.Size(47, 27);
			this.pMax2.TabIndex = 59;
			// 
			// txtMax2
			// 
			this.txtMax2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMax2.Location = new System.Drawing.Point(2, 2);
			this.txtMax2.Name = "txtMax2";
			this.txtMax2.Size = new System.Drawing.Size(43, 23);
			this.txtMax2.TabIndex = 56;
			this.txtMax2.Text = "0";
			this.txtMax2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMax2.Enter += new System.EventHandler(this.txtMax2_Enter);
			this.txtMax2.TextChanged += new System.EventHandler(this.txtMax2_TextChanged);
			this.txtMax2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
			this.txtMax2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtMax2_KeyUp);
			// 
			// pMin2
			// 
			this.pMin2.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.pMin2.Controls.Add(this.txtMin2);
			this.pMin2.Location = new System.Drawing.Point(96, 40);
			this.pMin2.Name = "pMin2";
			this.pMin2.Size = new System.Drawing.Size(47, 27);
			this.pMin2.TabIndex = 59;
			// 
			// txtMin2
			// 
			this.txtMin2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMin2.Location = new System.Drawing.Point(2, 2);
			this.txtMin2.Name = "txtMin2";
			this.txtMin2.Size = new System.Drawing.Size(43, 23);
			this.txtMin2.TabIndex = 55;
			this.txtMin2.Text = "0";
			this.txtMin2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMin2.Enter += new System.EventHandler(this.txtMin2_Enter);
			this.txtMin2.TextChanged += new System.EventHandler(this.txtMin2_TextChanged);
			this.txtMin2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
			this.txtMin2.Leave += new System.EventHandler(this.txtMin2_Leave);
			// 
			// pMax1
			// 
			this.pMax1.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.pMax1.Controls.Add(this.txtMax1);
			this.pMax1.Location = new System.Drawing.Point(184, 8);
			this.pMax1.Name = "pMax1";
			this.pMax1.Size = new System.Drawing.Size(47, 27);
			this.pMax1.TabIndex = 58;
			// 
			// txtMax1
			// 
			this.txtMax1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMax1.Location = new System.Drawing.Point(2, 2);
			this.txtMax1.Name = "txtMax1";
			this.txtMax1.Size = new System.Drawing.Size(43, 23);
			this.txtMax1.TabIndex = 54;
			this.txtMax1.Text = "0";
			this.txtMax1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMax1.Enter += new System.EventHandler(this.txtMax1_Enter);
			this.txtMax1.TextChanged += new System.EventHandler(this.txtMax1_TextChanged);
			this.txtMax1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
			this.txtMax1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtMax1_KeyUp);
			this.txtMax1.Leave += new System.EventHandler(this.txtMax1_Leave);
			// 
			// pMin1
			// 
			this.pMin1.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.pMin1.Controls.Add(this.txtMin1);
			this.pMin1.Location = new System.Drawing.Point(96, 8);
			this.pMin1.Name = "pMin1";
			this.pMin1.Size = new System.Drawing.Size(47, 27);
			this.pMin1.TabIndex = 57;
			// 
			// txtMin1
			// 
			this.txtMin1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMin1.Location = new System.Drawing.Point(2, 2);
			this.txtMin1.Name = "txtMin1";
			this.txtMin1.Size = new System.Drawing.Size(43, 23);
			this.txtMin1.TabIndex = 51;
			this.txtMin1.Text = "0";
			this.txtMin1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMin1.Enter += new System.EventHandler(this.txtMin1_Enter);
			this.txtMin1.TextChanged += new System.EventHandler(this.txtMin1_TextChanged);
			this.txtMin1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
			// 
			// btnM1
			// 
			this.btnM1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnM1.Location = new System.Drawing.Point(184, 200);
			this.btnM1.Name = "btnM1";
			this.btnM1.Size = new System.Drawing.Size(56, 31);
			this.btnM1.TabIndex = 53;
			this.btnM1.Text = "-";
			this.btnM1.UseVisualStyleBackColor = true;
			this.btnM1.Click += new System.EventHandler(this.btnM1_Click);
			// 
			// btnP1
			// 
			this.btnP1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnP1.Location = new System.Drawing.Point(96, 200);
			this.btnP1.Name = "btnP1";
			this.btnP1.Size = new System.Drawing.Size(56, 31);
			this.btnP1.TabIndex = 52;
			this.btnP1.Text = "+";
			this.btnP1.UseVisualStyleBackColor = true;
			this.btnP1.Click += new System.EventHandler(this.btnP1_Click);
			// 
			// lblu4
			// 
			this.lblu4.AutoSize = true;
			this.lblu4.Location = new System.Drawing.Point(248, 112);
			this.lblu4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblu4.Name = "lblu4";
			this.lblu4.Size = new System.Drawing.Size(42, 16);
			this.lblu4.TabIndex = 42;
			this.lblu4.Text = "bu/ac";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(16, 48);
			this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(59, 16);
			this.label10.TabIndex = 22;
			this.label10.Text = "Range 2";
			// 
			// cp1
			// 
			this.cp1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cp1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cp1.FormattingEnabled = true;
			this.cp1.Items = null;
			this.cp1.Location = new System.Drawing.Point(320, 9);
			this.cp1.Margin = new System.Windows.Forms.Padding(4);
			this.cp1.Name = "cp1";
			this.cp1.Size = new System.Drawing.Size(245, 22);
			this.cp1.TabIndex = 15;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(164, 46);
			this.label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(12, 16);
			this.label18.TabIndex = 33;
			this.label18.Text = "-";
			// 
			// cp2
			// 
			this.cp2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cp2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cp2.FormattingEnabled = true;
			this.cp2.Items = null;
			this.cp2.Location = new System.Drawing.Point(320, 42);
			this.cp2.Margin = new System.Windows.Forms.Padding(4);
			this.cp2.Name = "cp2";
			this.cp2.Size = new System.Drawing.Size(245, 22);
			this.cp2.TabIndex = 16;
			// 
			// lblu2
			// 
			this.lblu2.AutoSize = true;
			this.lblu2.Location = new System.Drawing.Point(248, 48);
			this.lblu2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblu2.Name = "lblu2";
			this.lblu2.Size = new System.Drawing.Size(42, 16);
			this.lblu2.TabIndex = 34;
			this.lblu2.Text = "bu/ac";
			// 
			// lblu6
			// 
			this.lblu6.AutoSize = true;
			this.lblu6.Location = new System.Drawing.Point(248, 176);
			this.lblu6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblu6.Name = "lblu6";
			this.lblu6.Size = new System.Drawing.Size(42, 16);
			this.lblu6.TabIndex = 50;
			this.lblu6.Text = "bu/ac";
			// 
			// cp3
			// 
			this.cp3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cp3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cp3.FormattingEnabled = true;
			this.cp3.Items = null;
			this.cp3.Location = new System.Drawing.Point(320, 75);
			this.cp3.Margin = new System.Windows.Forms.Padding(4);
			this.cp3.Name = "cp3";
			this.cp3.Size = new System.Drawing.Size(245, 22);
			this.cp3.TabIndex = 17;
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(164, 175);
			this.label26.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(12, 16);
			this.label26.TabIndex = 49;
			this.label26.Text = "-";
			// 
			// cp4
			// 
			this.cp4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cp4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cp4.FormattingEnabled = true;
			this.cp4.Items = null;
			this.cp4.Location = new System.Drawing.Point(320, 108);
			this.cp4.Margin = new System.Windows.Forms.Padding(4);
			this.cp4.Name = "cp4";
			this.cp4.Size = new System.Drawing.Size(245, 22);
			this.cp4.TabIndex = 18;
			// 
			// lblu1
			// 
			this.lblu1.AutoSize = true;
			this.lblu1.Location = new System.Drawing.Point(248, 16);
			this.lblu1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblu1.Name = "lblu1";
			this.lblu1.Size = new System.Drawing.Size(42, 16);
			this.lblu1.TabIndex = 30;
			this.lblu1.Text = "bu/ac";
			// 
			// cp5
			// 
			this.cp5.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cp5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cp5.FormattingEnabled = true;
			this.cp5.Items = null;
			this.cp5.Location = new System.Drawing.Point(320, 142);
			this.cp5.Margin = new System.Windows.Forms.Padding(4);
			this.cp5.Name = "cp5";
			this.cp5.Size = new System.Drawing.Size(245, 22);
			this.cp5.TabIndex = 19;
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(164, 79);
			this.label20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(12, 16);
			this.label20.TabIndex = 37;
			this.label20.Text = "-";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(164, 12);
			this.label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(12, 16);
			this.label15.TabIndex = 29;
			this.label15.Text = "-";
			// 
			// cp6
			// 
			this.cp6.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cp6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cp6.FormattingEnabled = true;
			this.cp6.Items = null;
			this.cp6.Location = new System.Drawing.Point(320, 175);
			this.cp6.Margin = new System.Windows.Forms.Padding(4);
			this.cp6.Name = "cp6";
			this.cp6.Size = new System.Drawing.Size(245, 22);
			this.cp6.TabIndex = 20;
			// 
			// lblu3
			// 
			this.lblu3.AutoSize = true;
			this.lblu3.Location = new System.Drawing.Point(248, 80);
			this.lblu3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblu3.Name = "lblu3";
			this.lblu3.Size = new System.Drawing.Size(42, 16);
			this.lblu3.TabIndex = 38;
			this.lblu3.Text = "bu/ac";
			// 
			// lblu5
			// 
			this.lblu5.AutoSize = true;
			this.lblu5.Location = new System.Drawing.Point(248, 144);
			this.lblu5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblu5.Name = "lblu5";
			this.lblu5.Size = new System.Drawing.Size(42, 16);
			this.lblu5.TabIndex = 46;
			this.lblu5.Text = "bu/ac";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(16, 16);
			this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(59, 16);
			this.label9.TabIndex = 21;
			this.label9.Text = "Range 1";
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(164, 144);
			this.label24.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(12, 16);
			this.label24.TabIndex = 45;
			this.label24.Text = "-";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(16, 176);
			this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(59, 16);
			this.label14.TabIndex = 26;
			this.label14.Text = "Range 6";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(16, 80);
			this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(59, 16);
			this.label11.TabIndex = 23;
			this.label11.Text = "Range 3";
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(164, 112);
			this.label22.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(12, 16);
			this.label22.TabIndex = 41;
			this.label22.Text = "-";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(16, 144);
			this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(59, 16);
			this.label13.TabIndex = 25;
			this.label13.Text = "Range 5";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(16, 112);
			this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(59, 16);
			this.label12.TabIndex = 24;
			this.label12.Text = "Range 4";
			// 
			// tabMoisture
			// 
			this.tabMoisture.BackColor = System.Drawing.SystemColors.Control;
			this.tabMoisture.Controls.Add(this.pMMax6);
			this.tabMoisture.Controls.Add(this.pMMin6);
			this.tabMoisture.Controls.Add(this.pMMax5);
			this.tabMoisture.Controls.Add(this.pMMin5);
			this.tabMoisture.Controls.Add(this.pMMax4);
			this.tabMoisture.Controls.Add(this.pMMin4);
			this.tabMoisture.Controls.Add(this.pMMax3);
			this.tabMoisture.Controls.Add(this.pMMin3);
			this.tabMoisture.Controls.Add(this.pMMax2);
			this.tabMoisture.Controls.Add(this.pMMin2);
			this.tabMoisture.Controls.Add(this.pMMax1);
			this.tabMoisture.Controls.Add(this.pMMin1);
			this.tabMoisture.Controls.Add(this.btnMM);
			this.tabMoisture.Controls.Add(this.btnMP);
			this.tabMoisture.Controls.Add(this.label1);
			this.tabMoisture.Controls.Add(this.label2);
			this.tabMoisture.Controls.Add(this.label3);
			this.tabMoisture.Controls.Add(this.label4);
			this.tabMoisture.Controls.Add(this.label5);
			this.tabMoisture.Controls.Add(this.label6);
			this.tabMoisture.Controls.Add(this.label28);
			this.tabMoisture.Controls.Add(this.label29);
			this.tabMoisture.Controls.Add(this.cpM1);
			this.tabMoisture.Controls.Add(this.cpM2);
			this.tabMoisture.Controls.Add(this.label31);
			this.tabMoisture.Controls.Add(this.label32);
			this.tabMoisture.Controls.Add(this.cpM3);
			this.tabMoisture.Controls.Add(this.cpM4);
			this.tabMoisture.Controls.Add(this.label34);
			this.tabMoisture.Controls.Add(this.cpM5);
			this.tabMoisture.Controls.Add(this.cpM6);
			this.tabMoisture.Controls.Add(this.label37);
			this.tabMoisture.Controls.Add(this.label38);
			this.tabMoisture.Controls.Add(this.label39);
			this.tabMoisture.Controls.Add(this.label41);
			this.tabMoisture.Controls.Add(this.label42);
			this.tabMoisture.Controls.Add(this.label44);
			this.tabMoisture.Controls.Add(this.label45);
			this.tabMoisture.Location = new System.Drawing.Point(4, 24);
			this.tabMoisture.Margin = new System.Windows.Forms.Padding(4);
			this.tabMoisture.Name = "tabMoisture";
			this.tabMoisture.Padding = new System.Windows.Forms.Padding(4);
			this.tabMoisture.Size = new System.Drawing.Size(634, 237);
			this.tabMoisture.TabIndex = 1;
			this.tabMoisture.Text = "Moisture";
			// 
			// pMMax6
			// 
			this.pMMax6.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.pMMax6.Controls.Add(this.txtMMax6);
			this.pMMax6.Location = new System.Drawing.Point(205, 167);
			this.pMMax6.Name = "pMMax6";
			this.pMMax6.Size = new System.Drawing.Size(47, 27);
			this.pMMax6.TabIndex = 97;
			// 
			// txtMMax6
			// 
			this.txtMMax6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMMax6.Location = new System.Drawing.Point(2, 2);
			this.txtMMax6.Name = "txtMMax6";
			this.txtMMax6.Size = new System.Drawing.Size(43, 23);
			this.txtMMax6.TabIndex = 54;
			this.txtMMax6.Text = "0";
			this.txtMMax6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMMax6.Enter += new System.EventHandler(this.txtMMax6_Enter);
			this.txtMMax6.TextChanged += new System.EventHandler(this.txtMMax6_TextChanged);
			this.txtMMax6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
			// 
			// pMMin6
			// 
			this.pMMin6.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.pMMin6.Controls.Add(this.txtMMin6);
			this.pMMin6.Location = new System.Drawing.Point(117, 167);
			this.pMMin6.Name = "pMMin6";
			this.pMMin6.Size = new System.Drawing.Size(47, 27);
			this.pMMin6.TabIndex = 100;
			// 
			// txtMMin6
			// 
			this.txtMMin6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMMin6.Location = new System.Drawing.Point(2, 2);
			this.txtMMin6.Name = "txtMMin6";
			this.txtMMin6.Size = new System.Drawing.Size(43, 23);
			this.txtMMin6.TabIndex = 54;
			this.txtMMin6.Text = "0";
			this.txtMMin6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMMin6.Enter += new System.EventHandler(this.txtMMin6_Enter);
			this.txtMMin6.TextChanged += new System.EventHandler(this.txtMMin6_TextChanged);
			this.txtMMin6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
			// 
			// pMMax5
			// 
			this.pMMax5.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.pMMax5.Controls.Add(this.txtMMax5);
			this.pMMax5.Location = new System.Drawing.Point(205, 135);
			this.pMMax5.Name = "pMMax5";
			this.pMMax5.Size = new System.Drawing.Size(47, 27);
			this.pMMax5.TabIndex = 101;
			// 
			// txtMMax5
			// 
			this.txtMMax5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMMax5.Location = new System.Drawing.Point(2, 2);
			this.txtMMax5.Name = "txtMMax5";
			this.txtMMax5.Size = new System.Drawing.Size(43, 23);
			this.txtMMax5.TabIndex = 54;
			this.txtMMax5.Text = "0";
			this.txtMMax5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMMax5.Enter += new System.EventHandler(this.txtMMax5_Enter);
			this.txtMMax5.TextChanged += new System.EventHandler(this.txtMMax5_TextChanged);
			this.txtMMax5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
			// 
			// pMMin5
			// 
			this.pMMin5.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.pMMin5.Controls.Add(this.txtMMin5);
			this.pMMin5.Location = new System.Drawing.Point(117, 135);
			this.pMMin5.Name = "pMMin5";
			this.pMMin5.Size = new System.Drawing.Size(47, 27);
			this.pMMin5.TabIndex = 98;
			// 
			// txtMMin5
			// 
			this.txtMMin5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMMin5.Location = new System.Drawing.Point(2, 2);
			this.txtMMin5.Name = "txtMMin5";
			this.txtMMin5.Size = new System.Drawing.Size(43, 23);
			this.txtMMin5.TabIndex = 54;
			this.txtMMin5.Text = "0";
			this.txtMMin5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMMin5.Enter += new System.EventHandler(this.txtMMin5_Enter);
			this.txtMMin5.TextChanged += new System.EventHandler(this.txtMMin5_TextChanged);
			this.txtMMin5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
			// 
			// pMMax4
			// 
			this.pMMax4.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.pMMax4.Controls.Add(this.txtMMax4);
			this.pMMax4.Location = new System.Drawing.Point(205, 103);
			this.pMMax4.Name = "pMMax4";
			this.pMMax4.Size = new System.Drawing.Size(47, 27);
			this.pMMax4.TabIndex = 99;
			// 
			// txtMMax4
			// 
			this.txtMMax4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMMax4.Location = new System.Drawing.Point(2, 2);
			this.txtMMax4.Name = "txtMMax4";
			this.txtMMax4.Size = new System.Drawing.Size(43, 23);
			this.txtMMax4.TabIndex = 54;
			this.txtMMax4.Text = "0";
			this.txtMMax4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMMax4.Enter += new System.EventHandler(this.txtMMax4_Enter);
			this.txtMMax4.TextChanged += new System.EventHandler(this.txtMMax4_TextChanged);
			this.txtMMax4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
			// 
			// pMMin4
			// 
			this.pMMin4.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.pMMin4.Controls.Add(this.txtMMin4);
			this.pMMin4.Location = new System.Drawing.Point(117, 103);
			this.pMMin4.Name = "pMMin4";
			this.pMMin4.Size = new System.Drawing.Size(47, 27);
			this.pMMin4.TabIndex = 102;
			// 
			// txtMMin4
			// 
			this.txtMMin4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMMin4.Location = new System.Drawing.Point(2, 2);
			this.txtMMin4.Name = "txtMMin4";
			this.txtMMin4.Size = new System.Drawing.Size(43, 23);
			this.txtMMin4.TabIndex = 54;
			this.txtMMin4.Text = "0";
			this.txtMMin4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMMin4.Enter += new System.EventHandler(this.txtMMin4_Enter);
			this.txtMMin4.TextChanged += new System.EventHandler(this.txtMMin4_TextChanged);
			this.txtMMin4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
			// 
			// pMMax3
			// 
			this.pMMax3.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.pMMax3.Controls.Add(this.txtMMax3);
			this.pMMax3.Location = new System.Drawing.Point(205, 71);
			this.pMMax3.Name = "pMMax3";
			this.pMMax3.Size = new System.Drawing.Size(47, 27);
			this.pMMax3.TabIndex = 105;
			// 
			// txtMMax3
			// 
			this.txtMMax3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMMax3.Location = new System.Drawing.Point(2, 2);
			this.txtMMax3.Name = "txtMMax3";
			this.txtMMax3.Size = new System.Drawing.Size(43, 23);
			this.txtMMax3.TabIndex = 54;
			this.txtMMax3.Text = "0";
			this.txtMMax3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMMax3.Enter += new System.EventHandler(this.txtMMax3_Enter);
			this.txtMMax3.TextChanged += new System.EventHandler(this.txtMMax3_TextChanged);
			this.txtMMax3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
			// 
			// pMMin3
			// 
			this.pMMin3.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.pMMin3.Controls.Add(this.txtMMin3);
			this.pMMin3.Location = new System.Drawing.Point(117, 71);
			this.pMMin3.Name = "pMMin3";
			this.pMMin3.Size = new System.Drawing.Size(47, 27);
			this.pMMin3.TabIndex = 106;
			// 
			// txtMMin3
			// 
			this.txtMMin3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMMin3.Location = new System.Drawing.Point(2, 2);
			this.txtMMin3.Name = "txtMMin3";
			this.txtMMin3.Size = new System.Drawing.Size(43, 23);
			this.txtMMin3.TabIndex = 54;
			this.txtMMin3.Text = "0";
			this.txtMMin3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMMin3.Enter += new System.EventHandler(this.txtMMin3_Enter);
			this.txtMMin3.TextChanged += new System.EventHandler(this.txtMMin3_TextChanged);
			this.txtMMin3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
			// 
			// pMMax2
			// 
			this.pMMax2.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.pMMax2.Controls.Add(this.txtMMax2);
			this.pMMax2.Location = new System.Drawing.Point(205, 39);
			this.pMMax2.Name = "pMMax2";
			this.pMMax2.Size = new System.Drawing.Size(47, 27);
			this.pMMax2.TabIndex = 103;
			// 
			// txtMMax2
			// 
			this.txtMMax2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMMax2.Location = new System.Drawing.Point(2, 2);
			this.txtMMax2.Name = "txtMMax2";
			this.txtMMax2.Size = new System.Drawing.Size(43, 23);
			this.txtMMax2.TabIndex = 56;
			this.txtMMax2.Text = "0";
			this.txtMMax2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMMax2.Enter += new System.EventHandler(this.txtMMax2_Enter);
			this.txtMMax2.TextChanged += new System.EventHandler(this.txtMMax2_TextChanged);
			this.txtMMax2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
			// 
			// pMMin2
			// 
			this.pMMin2.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.pMMin2.Controls.Add(this.txtMMin2);
			this.pMMin2.Location = new System.Drawing.Point(117, 39);
			this.pMMin2.Name = "pMMin2";
			this.pMMin2.Size = new System.Drawing.Size(47, 27);
			this.pMMin2.TabIndex = 104;
			// 
			// txtMMin2
			// 
			this.txtMMin2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMMin2.Location = new System.Drawing.Point(2, 2);
			this.txtMMin2.Name = "txtMMin2";
			this.txtMMin2.Size = new System.Drawing.Size(43, 23);
			this.txtMMin2.TabIndex = 55;
			this.txtMMin2.Text = "0";
			this.txtMMin2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMMin2.Enter += new System.EventHandler(this.txtMMin2_Enter);
			this.txtMMin2.TextChanged += new System.EventHandler(this.txtMMin2_TextChanged);
			this.txtMMin2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
			// 
			// pMMax1
			// 
			this.pMMax1.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.pMMax1.Controls.Add(this.txtMMax1);
			this.pMMax1.Location = new System.Drawing.Point(205, 7);
			this.pMMax1.Name = "pMMax1";
			this.pMMax1.Size = new System.Drawing.Size(47, 27);
			this.pMMax1.TabIndex = 96;
			// 
			// txtMMax1
			// 
			this.txtMMax1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMMax1.Location = new System.Drawing.Point(2, 2);
			this.txtMMax1.Name = "txtMMax1";
			this.txtMMax1.Size = new System.Drawing.Size(43, 23);
			this.txtMMax1.TabIndex = 54;
			this.txtMMax1.Text = "0";
			this.txtMMax1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMMax1.Enter += new System.EventHandler(this.txtMMax1_Enter);
			this.txtMMax1.TextChanged += new System.EventHandler(this.txtMMax1_TextChanged);
			this.txtMMax1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
			// 
			// pMMin1
			// 
			this.pMMin1.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.pMMin1.Controls.Add(this.txtMMin1);
			this.pMMin1.Location = new System.Drawing.Point(117, 7);
			this.pMMin1.Name = "pMMin1";
			this.pMMin1.Size = new System.Drawing.Size(47, 27);
			this.pMMin1.TabIndex = 95;
			// 
			// txtMMin1
			// 
			this.txtMMin1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMMin1.Location = new System.Drawing.Point(2, 2);
			this.txtMMin1.Name = "txtMMin1";
			this.txtMMin1.Size = new System.Drawing.Size(43, 23);
			this.txtMMin1.TabIndex = 51;
			this.txtMMin1.Text = "0";
			this.txtMMin1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMMin1.Enter += new System.EventHandler(this.txtMMin1_Enter);
			this.txtMMin1.TextChanged += new System.EventHandler(this.txtMMin1_TextChanged);
			this.txtMMin1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testfornumeric);
			// 
			// btnMM
			// 
			this.btnMM.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnMM.Location = new System.Drawing.Point(205, 199);
			this.btnMM.Name = "btnMM";
			this.btnMM.Size = new System.Drawing.Size(56, 31);
			this.btnMM.TabIndex = 94;
			this.btnMM.Text = "-";
			this.btnMM.UseVisualStyleBackColor = true;
			this.btnMM.Click += new System.EventHandler(this.btnMM_Click);
			// 
			// btnMP
			// 
			this.btnMP.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnMP.Location = new System.Drawing.Point(117, 199);
			this.btnMP.Name = "btnMP";
			this.btnMP.Size = new System.Drawing.Size(56, 31);
			this.btnMP.TabIndex = 93;
			this.btnMP.Text = "+";
			this.btnMP.UseVisualStyleBackColor = true;
			this.btnMP.Click += new System.EventHandler(this.btnMP_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(185, 45);
			this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(12, 16);
			this.label1.TabIndex = 88;
			this.label1.Text = "-";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(185, 174);
			this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(12, 16);
			this.label2.TabIndex = 92;
			this.label2.Text = "-";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(185, 78);
			this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(12, 16);
			this.label3.TabIndex = 89;
			this.label3.Text = "-";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(185, 11);
			this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(12, 16);
			this.label4.TabIndex = 87;
			this.label4.Text = "-";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(185, 143);
			this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(12, 16);
			this.label5.TabIndex = 91;
			this.label5.Text = "-";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(185, 111);
			this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(12, 16);
			this.label6.TabIndex = 90;
			this.label6.Text = "-";
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(276, 111);
			this.label28.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(20, 16);
			this.label28.TabIndex = 78;
			this.label28.Text = "%";
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(31, 43);
			this.label29.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(59, 16);
			this.label29.TabIndex = 58;
			this.label29.Text = "Range 2";
			// 
			// cpM1
			// 
			this.cpM1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cpM1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cpM1.FormattingEnabled = true;
			this.cpM1.Items = null;
			this.cpM1.Location = new System.Drawing.Point(331, 7);
			this.cpM1.Margin = new System.Windows.Forms.Padding(4);
			this.cpM1.Name = "cpM1";
			this.cpM1.Size = new System.Drawing.Size(211, 22);
			this.cpM1.TabIndex = 51;
			// 
			// cpM2
			// 
			this.cpM2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cpM2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cpM2.FormattingEnabled = true;
			this.cpM2.Items = null;
			this.cpM2.Location = new System.Drawing.Point(331, 39);
			this.cpM2.Margin = new System.Windows.Forms.Padding(4);
			this.cpM2.Name = "cpM2";
			this.cpM2.Size = new System.Drawing.Size(211, 22);
			this.cpM2.TabIndex = 52;
			// 
			// label31
			// 
			this.label31.AutoSize = true;
			this.label31.Location = new System.Drawing.Point(276, 44);
			this.label31.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(20, 16);
			this.label31.TabIndex = 70;
			this.label31.Text = "%";
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(276, 174);
			this.label32.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(20, 16);
			this.label32.TabIndex = 86;
			this.label32.Text = "%";
			// 
			// cpM3
			// 
			this.cpM3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cpM3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cpM3.FormattingEnabled = true;
			this.cpM3.Items = null;
			this.cpM3.Location = new System.Drawing.Point(331, 73);
			this.cpM3.Margin = new System.Windows.Forms.Padding(4);
			this.cpM3.Name = "cpM3";
			this.cpM3.Size = new System.Drawing.Size(211, 22);
			this.cpM3.TabIndex = 53;
			// 
			// cpM4
			// 
			this.cpM4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cpM4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cpM4.FormattingEnabled = true;
			this.cpM4.Items = null;
			this.cpM4.Location = new System.Drawing.Point(331, 106);
			this.cpM4.Margin = new System.Windows.Forms.Padding(4);
			this.cpM4.Name = "cpM4";
			this.cpM4.Size = new System.Drawing.Size(211, 22);
			this.cpM4.TabIndex = 54;
			// 
			// label34
			// 
			this.label34.AutoSize = true;
			this.label34.Location = new System.Drawing.Point(276, 11);
			this.label34.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(20, 16);
			this.label34.TabIndex = 66;
			this.label34.Text = "%";
			// 
			// cpM5
			// 
			this.cpM5.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cpM5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cpM5.FormattingEnabled = true;
			this.cpM5.Items = null;
			this.cpM5.Location = new System.Drawing.Point(331, 138);
			this.cpM5.Margin = new System.Windows.Forms.Padding(4);
			this.cpM5.Name = "cpM5";
			this.cpM5.Size = new System.Drawing.Size(211, 22);
			this.cpM5.TabIndex = 55;
			// 
			// cpM6
			// 
			this.cpM6.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cpM6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cpM6.FormattingEnabled = true;
			this.cpM6.Items = null;
			this.cpM6.Location = new System.Drawing.Point(331, 169);
			this.cpM6.Margin = new System.Windows.Forms.Padding(4);
			this.cpM6.Name = "cpM6";
			this.cpM6.Size = new System.Drawing.Size(211, 22);
			this.cpM6.TabIndex = 56;
			// 
			// label37
			// 
			this.label37.AutoSize = true;
			this.label37.Location = new System.Drawing.Point(276, 78);
			this.label37.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(20, 16);
			this.label37.TabIndex = 74;
			this.label37.Text = "%";
			// 
			// label38
			// 
			this.label38.AutoSize = true;
			this.label38.Location = new System.Drawing.Point(276, 143);
			this.label38.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(20, 16);
			this.label38.TabIndex = 82;
			this.label38.Text = "%";
			// 
			// label39
			// 
			this.label39.AutoSize = true;
			this.label39.Location = new System.Drawing.Point(31, 11);
			this.label39.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(59, 16);
			this.label39.TabIndex = 57;
			this.label39.Text = "Range 1";
			// 
			// label41
			// 
			this.label41.AutoSize = true;
			this.label41.Location = new System.Drawing.Point(31, 174);
			this.label41.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(59, 16);
			this.label41.TabIndex = 62;
			this.label41.Text = "Range 6";
			// 
			// label42
			// 
			this.label42.AutoSize = true;
			this.label42.Location = new System.Drawing.Point(31, 76);
			this.label42.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(59, 16);
			this.label42.TabIndex = 59;
			this.label42.Text = "Range 3";
			// 
			// label44
			// 
			this.label44.AutoSize = true;
			this.label44.Location = new System.Drawing.Point(31, 143);
			this.label44.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(59, 16);
			this.label44.TabIndex = 61;
			this.label44.Text = "Range 5";
			// 
			// label45
			// 
			this.label45.AutoSize = true;
			this.label45.Location = new System.Drawing.Point(31, 110);
			this.label45.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(59, 16);
			this.label45.TabIndex = 60;
			this.label45.Text = "Range 4";
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label27.Location = new System.Drawing.Point(8, 28);
			this.label27.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(40, 16);
			this.label27.TabIndex = 52;
			this.label27.Text = "Grain";
			// 
			// cmbGrain
			// 
			this.cmbGrain.FormattingEnabled = true;
			this.cmbGrain.Location = new System.Drawing.Point(12, 53);
			this.cmbGrain.Margin = new System.Windows.Forms.Padding(4);
			this.cmbGrain.Name = "cmbGrain";
			this.cmbGrain.Size = new System.Drawing.Size(182, 24);
			this.cmbGrain.TabIndex = 51;
			this.cmbGrain.SelectedIndexChanged += new System.EventHandler(this.cmbGrain_SelectedIndexChanged);
			// 
			// btnClose
			// 
			this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnClose.Location = new System.Drawing.Point(737, 320);
			this.btnClose.Margin = new System.Windows.Forms.Padding(4);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(119, 39);
			this.btnClose.TabIndex = 42;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCancel.Location = new System.Drawing.Point(483, 320);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(119, 39);
			this.btnCancel.TabIndex = 41;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOK.Location = new System.Drawing.Point(610, 320);
			this.btnOK.Margin = new System.Windows.Forms.Padding(4);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(119, 39);
			this.btnOK.TabIndex = 40;
			this.btnOK.Text = "Save";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmYield
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(877, 372);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.grpYield);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmYield";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Yield & Moisture Legend";
			this.Load += new System.EventHandler(this.frmYield_Load);
			this.grpYield.ResumeLayout(false);
			this.grpYield.PerformLayout();
			this.tabLexion.ResumeLayout(false);
			this.tabYield.ResumeLayout(false);
			this.tabYield.PerformLayout();
			this.pMax6.ResumeLayout(false);
			this.pMax6.PerformLayout();
			this.pMin6.ResumeLayout(false);
			this.pMin6.PerformLayout();
			this.pMax5.ResumeLayout(false);
			this.pMax5.PerformLayout();
			this.pMin5.ResumeLayout(false);
			this.pMin5.PerformLayout();
			this.pMax4.ResumeLayout(false);
			this.pMax4.PerformLayout();
			this.pMin4.ResumeLayout(false);
			this.pMin4.PerformLayout();
			this.pMax3.ResumeLayout(false);
			this.pMax3.PerformLayout();
			this.pMin3.ResumeLayout(false);
			this.pMin3.PerformLayout();
			this.pMax2.ResumeLayout(false);
			this.pMax2.PerformLayout();
			this.pMin2.ResumeLayout(false);
			this.pMin2.PerformLayout();
			this.pMax1.ResumeLayout(false);
			this.pMax1.PerformLayout();
			this.pMin1.ResumeLayout(false);
			this.pMin1.PerformLayout();
			this.tabMoisture.ResumeLayout(false);
			this.tabMoisture.PerformLayout();
			this.pMMax6.ResumeLayout(false);
			this.pMMax6.PerformLayout();
			this.pMMin6.ResumeLayout(false);
			this.pMMin6.PerformLayout();
			this.pMMax5.ResumeLayout(false);
			this.pMMax5.PerformLayout();
			this.pMMin5.ResumeLayout(false);
			this.pMMin5.PerformLayout();
			this.pMMax4.ResumeLayout(false);
			this.pMMax4.PerformLayout();
			this.pMMin4.ResumeLayout(false);
			this.pMMin4.PerformLayout();
			this.pMMax3.ResumeLayout(false);
			this.pMMax3.PerformLayout();
			this.pMMin3.ResumeLayout(false);
			this.pMMin3.PerformLayout();
			this.pMMax2.ResumeLayout(false);
			this.pMMax2.PerformLayout();
			this.pMMin2.ResumeLayout(false);
			this.pMMin2.PerformLayout();
			this.pMMax1.ResumeLayout(false);
			this.pMMax1.PerformLayout();
			this.pMMin1.ResumeLayout(false);
			this.pMMin1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
