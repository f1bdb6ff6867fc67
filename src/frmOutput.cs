/*
 * Small dialog that picks how latitude and longitude are formatted. Load fills localized items,
 * then shows the stored choice; OK stores the selected index in Setup.MarkedPointsOutputformat.
 */
using System;
using System.Windows.Forms;

namespace ZALRERIX.GPS
{
    public partial class frmOutput : Form
    {
        public frmOutput()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The index follows item order: 0 is decimal degrees, 1 is degrees, minutes and
            // seconds.
            Setup.MarkedPointsOutputformat = cmdFormat.SelectedIndex;
            Close();
        }

        private void frmOutput_Load(object sender, EventArgs e)
        {
            UpdateUI();
            // Set after UpdateUI, because clearing the items resets the selection.
            cmdFormat.SelectedIndex = Setup.MarkedPointsOutputformat;
        }
        private void UpdateUI()
        {
            try
            {
                label1.Text = Setup.Getrmstring("LatLonformat", label1.Text);                
                this.Text = Setup.Getrmstring("Format", "Format");
                cmdFormat.Items.Clear();
                cmdFormat.Items.Add(Setup.Getrmstring("Dec", "Decimal Degrees"));
                cmdFormat.Items.Add(Setup.Getrmstring("DegMinSec", "Deg, Min, Sec"));
            }
            catch (Exception ex)
            {
                error.log(ex.Message + ex.StackTrace);
            }
        }
    }
}
