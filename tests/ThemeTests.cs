/*
 * Drives MainForm's theme buttons and checks what LoadThemes changes in panel2: the back colour,
 * the fore colour of the plain label, group box and check box, the link label's LinkColor, and a
 * background image set on panel1.
 */
using FennoRio.Class;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FennoRio.Tests
{
    public class ThemeTests
    {
        private static void Click(MainForm form, string tag)
        {
            form.panel1.Controls.OfType<Button>().First(button => (string)button.Tag == tag).PerformClick();
        }

        private static void AssertTheme(MainForm form, Color back, Color text)
        {
            // Colours are compared with ToArgb because Color equality also compares names, so
            // Color.Silver and Color.FromArgb(192, 192, 192) are unequal.
            Assert.Equal(back.ToArgb(), form.panel2.BackColor.ToArgb());
            GroupBox groupBox = form.panel2.Controls.OfType<GroupBox>().Single();
            // LinkLabel derives from Label, so the first Label is filtered to exclude it.
            Control[] coloured = { form.panel2.Controls.OfType<Label>().First(label => !(label is LinkLabel)), groupBox, groupBox.Controls.OfType<CheckBox>().Single() };
            Assert.All(coloured, control => Assert.Equal(text.ToArgb(), control.ForeColor.ToArgb()));
            Assert.Equal(text.ToArgb(), form.panel2.Controls.OfType<LinkLabel>().Single().LinkColor.ToArgb());
            Assert.NotNull(form.panel1.BackgroundImage);
        }

        [Fact]
        public void ThemeButtonsRecolourThePanels()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                Click(form, "back1");
                AssertTheme(form, Color.FromArgb(64, 64, 64), Color.White);
                Click(form, "black");
                AssertTheme(form, Color.Silver, Color.Black);
                Image background = form.panel1.BackgroundImage;

                // An unknown theme name changes nothing: the black colours stay and panel1 keeps
                // the same image object.
                LoadThemes.LoadTheme("purple", form.panel2, form.panel1);
                AssertTheme(form, Color.Silver, Color.Black);
                Assert.Same(background, form.panel1.BackgroundImage);
            }
        }
    }
}
