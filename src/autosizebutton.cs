/*
 * A button that stretches any image assigned through it to the button's current size, and treats
 * the four arrow keys as input keys so they go to the button rather than being handled as dialog
 * navigation keys.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ZALRERIX.GPS
{
    public class JHButton : Button
    {
        /// <summary>
        /// Hides Button.Image, so only calls made through a JHButton reference scale the
        /// picture.
        /// </summary>
        public Image Image
        {
            get
            {
                // With no image set, a blank bitmap the size of the button is returned, newly made
                // on every read.
                Image im = new Bitmap(this.Width,this.Height);
                if (base.Image == null)  {return im;}
                return base.Image;
            }
            set
            {
                if (value == null) { base.Image = null; return; }
                // At zero width or height a non-null value is dropped and the previous image
                // stays.
                if (this.Width > 0 && this.Height > 0)
                {
                    Image im = new Bitmap(this.Width, this.Height);
                    using (Graphics gra = Graphics.FromImage(im))
                    {
                        gra.DrawImage(value, 0, 0, this.Width, this.Height);
                    }
                    base.Image = im;
                }
            }
        }
        protected override bool IsInputKey(Keys keyData)
        {
            bool isInput = true;
            switch (keyData)
            {
                case Keys.Left: break;
                case Keys.Right: break;
                case Keys.Up: break;
                case Keys.Down: break;
                default: isInput = base.IsInputKey(keyData); break;
            }
            return isInput;
        }
    }
}
