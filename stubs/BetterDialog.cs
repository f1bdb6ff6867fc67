// Stand-in for the DotNetPerls BetterDialog (a message box with a large heading, a small text, up to three buttons and an icon), as a small WinForms dialog.
using System.Drawing;
using System.Windows.Forms;

namespace DotNetPerls
{
    /// <summary>
    /// Shows title, heading and text with the buttons whose text is not empty. With all three
    /// buttons they answer Yes, No and Cancel; when the left one is empty the middle one answers OK,
    /// and when the middle one is empty too the right one answers OK. Otherwise the right one
    /// answers Cancel, as does closing the window.
    /// </summary>
    public class BetterDialog : Form
    {
        private BetterDialog(string title, string largeHeading, string smallExplanation, string leftButton, string middleButton, string rightButton, MessageBoxIcon icon)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            TableLayoutPanel layout = new TableLayoutPanel();
            layout.AutoSize = true;
            layout.ColumnCount = 2;
            layout.Padding = new Padding(10);
            Controls.Add(layout);

            Image image = IconImage(icon);
            if (image != null)
            {
                PictureBox picture = new PictureBox();
                picture.Image = image;
                picture.SizeMode = PictureBoxSizeMode.AutoSize;
                layout.Controls.Add(picture, 0, 0);
                layout.SetRowSpan(picture, 2);
            }

            Label heading = new Label();
            heading.AutoSize = true;
            heading.MaximumSize = new Size(500, 0);
            heading.Font = new Font(Font.FontFamily, Font.Size * 1.4f, FontStyle.Bold);
            heading.Text = largeHeading;
            layout.Controls.Add(heading, 1, 0);

            Label explanation = new Label();
            explanation.AutoSize = true;
            explanation.MaximumSize = new Size(500, 0);
            explanation.Margin = new Padding(3, 10, 3, 10);
            explanation.Text = smallExplanation;
            layout.Controls.Add(explanation, 1, 1);

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.AutoSize = true;
            buttons.Anchor = AnchorStyles.Right;
            buttons.FlowDirection = FlowDirection.LeftToRight;
            layout.Controls.Add(buttons, 1, 2);

            bool hasLeft = leftButton.Length > 0;
            bool hasMiddle = middleButton.Length > 0;
            AddButton(buttons, leftButton, DialogResult.Yes);
            AddButton(buttons, middleButton, hasLeft ? DialogResult.No : DialogResult.OK);
            AddButton(buttons, rightButton, (hasLeft || hasMiddle) ? DialogResult.Cancel : DialogResult.OK);
        }

        private void AddButton(FlowLayoutPanel buttons, string text, DialogResult result)
        {
            if (text.Length == 0)
            {
                return;
            }
            Button button = new Button();
            button.Text = text;
            button.AutoSize = true;
            button.DialogResult = result;
            buttons.Controls.Add(button);
            if (AcceptButton == null)
            {
                AcceptButton = button;
            }
        }

        private static Image IconImage(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error:
                    return SystemIcons.Error.ToBitmap();
                case MessageBoxIcon.Warning:
                    return SystemIcons.Warning.ToBitmap();
                case MessageBoxIcon.Information:
                    return SystemIcons.Information.ToBitmap();
                case MessageBoxIcon.Question:
                    return SystemIcons.Question.ToBitmap();
                default:
                    return null;
            }
        }

        public static DialogResult ShowDialog(string title, string largeHeading, string smallExplanation, string leftButton, string middleButton, string rightButton, MessageBoxIcon icon)
        {
            using (BetterDialog dialog = new BetterDialog(title, largeHeading, smallExplanation, leftButton, middleButton, rightButton, icon))
            {
                return dialog.ShowDialog();
            }
        }
    }
}
