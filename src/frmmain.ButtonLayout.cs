/*
 * Places and styles one touch-menu button and returns the top for the next one, so callers chain
 * calls and share the row counter.
 */
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using Ionic.Zip;

namespace ZALRERIX.GPS
{
    public partial class frmmain : Form
    {

        private int setcontrol(Button mybutton, int mtop, int mleft, int mwidth, int mheight, ref int row)
        {
            int top = mheight + mtop;
            mybutton.Top = mtop;
            mybutton.Left = mleft;
            // With two columns, mtop 0, height 50 and row 1, the button goes left, 0 is returned
            // and row becomes 2; the next call shifts it right by mwidth, returns 50 and resets
            // row to 1.
            if ((Setup.touch2columns == 1))
            {
                if ((row == 2))
                {
                    mybutton.Left = (mleft + mwidth);
                    row = 1;
                }
                else
                {
                    top = mtop;
                    row = 2;
                }
            }
            mybutton.Width = mwidth;
            mybutton.Height = mheight;
            mybutton.Visible = true;
            // Night mode only changes the background to black.
            if ((Setup.Nightmode == 1))
            {
                mybutton.ForeColor = SystemColors.ControlText;
                mybutton.BackColor = Color.Black;
            }
            else
            {
                mybutton.ForeColor = SystemColors.ControlText;
                mybutton.BackColor = SystemColors.Control;
            }
            mybutton.FlatAppearance.BorderSize = 0;
            mybutton.FlatStyle = FlatStyle.Flat;
            mybutton.Text = "";

            return top;

        }



    }
}
