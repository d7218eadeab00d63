/*
 * Tests LJMessageBox.Show, which blocks until a button is pressed, by arming a timer before the
 * call. The timer's Tick runs while the box is open, clicks a button and records the captions, so
 * Show returns the pressed button's result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FennoRio.Tests
{
    public class MessageBoxTests
    {
        /// <summary>
        /// Presses the button named press on the next message box that opens, and collects the names
        /// of the buttons it shows.
        /// </summary>
        internal static List<string> PressOnNextBox(string press)
        {
            List<string> shown = new List<string>();
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                // Disposing first makes the Tick fire once; a second tick would click whatever
                // form is open then.
                timer.Dispose();
                // The last open form is taken as the box; if no caption equals press, the first
                // button is clicked.
                List<Button> buttons = Application.OpenForms[Application.OpenForms.Count - 1].Controls.OfType<Button>().ToList();
                shown.AddRange(buttons.Select(button => button.Text));
                (buttons.Find(button => button.Text == press) ?? buttons[0]).PerformClick();
            };
            timer.Start();
            // The list is still empty here and fills only when the tick runs, so callers read it
            // after Show returns.
            return shown;
        }

        [Theory]
        [InlineData(EnumMessageButton.YesNo, "Yes No", "No", DialogResult.No)]
        [InlineData(EnumMessageButton.YesNoCancel, "Yes No Cancel", "Cancel", DialogResult.Cancel)]
        [InlineData(EnumMessageButton.Ok, "OK", "OK", DialogResult.OK)]
        public void ShowReturnsThePressedButton(EnumMessageButton button, string buttons, string press, DialogResult expected)
        {
            List<string> shown = PressOnNextBox(press);
            Assert.Equal(expected, LJMessageBox.Show("Text", "Caption", button, EnumMessageIcon.Question));
            // Captions are joined in control order, e.g. "Yes No Cancel".
            Assert.Equal(buttons, string.Join(" ", shown));
        }
    }
}
