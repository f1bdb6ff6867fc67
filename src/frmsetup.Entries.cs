/*
 * Fills the setup form's text boxes and unit labels from the stored Setup values, converting
 * lengths into the unit set chosen in Setup; the close button just closes the form.
 */
using System;
using System.Windows.Forms;

namespace ZALRERIX.GPS
{
	/// <summary>
	/// Description of frmsetup.
	/// </summary>
	public partial class frmsetup : Form
	{
		void setentries()
		{
			txtlookahead.Text = Setup.lookaheadtime.ToString("0.0");
			if(Setup.unitpref == 1)		// Metric
			{
				// Nudge and navbar steps are multiplied by 100 here and divided by 0.0254 below,
				// so they are taken as metres; 0.05 shows as 5.0 cm or 1.97 inch.
				double tval = Setup.navbarsteps * 100.0;
				txtnavbarsteps.Text = tval.ToString("0.0");
				lblunit.Text = Setup.Getrmstring("cm","cm");
				
				tval = Setup.Nudgedistance * 100.0;
				txtNudge.Text = tval.ToString("0.0");
				lblunit2.Text = Setup.Getrmstring("cm","cm");
				
				// Tilt height is multiplied by 2.54 here but shown unchanged for inches, so it is
				// taken as inches.
				tval = Setup.TiltHeight * 2.54;
				txtTiltHeight.Text = tval.ToString("0.0");		
				lblTiltunit.Text = Setup.Getrmstring("cm","cm");
			}
			else
			{
				double tval = Setup.navbarsteps / 0.0254;
				txtnavbarsteps.Text = tval.ToString("0.00");
				lblunit.Text = Setup.Getrmstring("inch","inch");
				
				tval = Setup.Nudgedistance / 0.0254;
				txtNudge.Text = tval.ToString("0.0");
				lblunit2.Text = Setup.Getrmstring("inch","inch");
				
				txtTiltHeight.Text = Setup.TiltHeight.ToString();				
				lblTiltunit.Text = Setup.Getrmstring("inch","inch");
			}
			if(Setup.speed == "mi/h")
			{
				// Divided by 0.3048, so metres are shown as whole feet; 30 shows as 98.
				txtTurnguide.Text = (Setup.turnoffguide / 0.3048).ToString("0");
			}
			else
			{
				txtTurnguide.Text = Setup.turnoffguide.ToString();
			}
			txtSystemlag.Text = Setup.Systemlag.ToString("0.00");
		}
		void btnclose_Click(object sender, EventArgs e)
		{
			Close();
		}		
	}
}
