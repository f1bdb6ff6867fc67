// Stand-in for Azuria.Controls.ColorPicker: a ComboBox listing known colours by name, each drawn with a colour swatch; SelectedText holds the chosen colour name.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Azuria.Controls.ColorPicker
{
    public enum KnownColorFilter
    {
        FilterGeneral,
        PredefinedColorsOnly
    }

    /// <summary>Known colour names: all but the system colours (FilterGeneral also leaves out Transparent).</summary>
    public class KnownColorCollection : List<string>
    {
        public KnownColorCollection(KnownColorFilter filter)
        {
            foreach (KnownColor known in Enum.GetValues(typeof(KnownColor)))
            {
                Color color = Color.FromKnownColor(known);
                if (color.IsSystemColor || (filter == KnownColorFilter.FilterGeneral && known == KnownColor.Transparent))
                {
                    continue;
                }
                Add(color.Name);
            }
        }
    }

    public class ColorPicker : ComboBox
    {
        private KnownColorCollection colors;

        /// <summary>The colours listed; null empties the list.</summary>
        public new KnownColorCollection Items
        {
            get { return colors; }
            set
            {
                colors = value;
                base.Items.Clear();
                if (value != null)
                {
                    base.Items.AddRange(value.ToArray());
                }
            }
        }

        /// <summary>The name of the selected colour ("" when none); setting it selects that colour.</summary>
        public new string SelectedText
        {
            get { return SelectedIndex < 0 ? "" : (string)base.Items[SelectedIndex]; }
            set { SelectedIndex = base.Items.IndexOf(value); }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                string name = (string)base.Items[e.Index];
                Rectangle swatch = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 20, e.Bounds.Height - 4);
                using (SolidBrush brush = new SolidBrush(Color.FromName(name)))
                {
                    e.Graphics.FillRectangle(brush, swatch);
                }
                e.Graphics.DrawRectangle(Pens.Black, swatch);
                TextRenderer.DrawText(e.Graphics, name, e.Font, new Point(swatch.Right + 4, e.Bounds.Top), e.ForeColor);
            }
            e.DrawFocusRectangle();
        }
    }
}
