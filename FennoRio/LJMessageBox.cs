/*
 * Builds and shows a custom modal message box. The button enum picks a row of DialogResult values
 * that become buttons, and the icon enum picks a system icon. The form is clipped to a rounded
 * rectangle before ShowDialog returns the clicked button's result.
 */
using FennoRio.Class;
using FennoRio.Properties;
using System.Drawing;
using System.Windows.Forms;

namespace FennoRio
{
    public enum EnumMessageButton
    {
        Ok,
        YesNo,
        YesNoCancel,
        OkCancel
    }

    public enum EnumMessageIcon
    {
        Error,
        Warning,
        Information,
        Question
    }

    /// <summary>
    /// A modal, borderless message box with rounded corners; Show returns the button pressed.
    /// </summary>
    public static class LJMessageBox
    {
        // Indexed by EnumMessageButton and EnumMessageIcon.
        private static readonly DialogResult[][] Buttons =
        {
            new[] { DialogResult.OK },
            new[] { DialogResult.Yes, DialogResult.No },
            new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel },
            new[] { DialogResult.OK, DialogResult.Cancel }
        };
        private static readonly Icon[] Icons = { SystemIcons.Error, SystemIcons.Warning, SystemIcons.Information, SystemIcons.Question };

        public static DialogResult Show(string text, string caption, EnumMessageButton button, EnumMessageIcon icon)
        {
            // The using block disposes the form after ShowDialog returns, because a modal form is
            // not disposed when it closes.
            using (Form box = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.CenterScreen, ClientSize = new Size(400, 180), ShowInTaskbar = false })
            {
                // With no border, Width and Height equal the 400 by 180 client size, so all four
                // corners are rounded by a 20-pixel ellipse.
                box.Region = Region.FromHrgn(NativeMethod.CreateRoundRectRgn(0, 0, box.Width, box.Height, 20, 20));
                box.Controls.Add(new Label { Text = caption, Font = new Font(box.Font, FontStyle.Bold), Location = new Point(15, 12), AutoSize = true });
                box.Controls.Add(new PictureBox { Image = Icons[(int)icon].ToBitmap(), Location = new Point(15, 45), Size = new Size(32, 32) });
                box.Controls.Add(new Label { Text = text, Location = new Point(60, 45), Size = new Size(325, 85) });
                DialogResult[] results = Buttons[(int)button];
                for (int i = 0; i < results.Length; i++)
                {
                    // Buttons are right-aligned: the last sits at x 310 and each earlier one 85
                    // pixels to its left, so YesNoCancel puts Yes at 140, No at 225 and Cancel at
                    // 310.
                    box.Controls.Add(new Button { Text = results[i].ToString(), DialogResult = results[i], Location = new Point(310 - 85 * (results.Length - 1 - i), 140) });
                }

                // A click copies the button's DialogResult to the form, which ends ShowDialog and
                // returns that value.
                return box.ShowDialog();
            }
        }
    }
}
