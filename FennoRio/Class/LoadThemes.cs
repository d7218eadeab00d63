/*
 * Applies one of ten named colour themes to a pair of panels. The tag picks a back colour for the
 * second panel, a resource image for the first, and a text colour that ResetAllControlsForeColor
 * pushes down the second panel's control tree. Failures during that push are logged, not thrown.
 */
using SyraZo.Class;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FennoRio.Class
{
    public static class LoadThemes
    {
        /// <summary>
        /// panel1 only has its background image replaced; panel2 gets the back colour, and its
        /// descendants get the text colour.
        /// </summary>
        public static void LoadTheme(string tag, Panel panel2, Panel panel1)
        {
            // Matching is exact and case-sensitive, and there is no default branch, so an unknown
            // or null tag leaves both panels unchanged.
            switch (tag)
            {
                case "black":
                    panel2.BackColor = Color.Silver;
                    panel1.BackgroundImage = Properties.Resources.Background;
                    // panel2 is itself a Panel, so the recursion always recolours it first and
                    // then walks into its children.
                    ResetAllControlsForeColor(panel2, Color.Black);
                    break;
                case "red":
                    panel2.BackColor = Color.FromArgb(255, 192, 192);
                    panel1.BackgroundImage = Properties.Resources.Backgroundrouge;
                    ResetAllControlsForeColor(panel2, Color.Black);
                    break;
                case "yellow":
                    panel2.BackColor = Color.FromArgb(255, 255, 192);
                    panel1.BackgroundImage = Properties.Resources.Backgroundjaune;
                    ResetAllControlsForeColor(panel2, Color.Black);
                    break;
                case "green":
                    panel2.BackColor = Color.FromArgb(192, 255, 192);
                    panel1.BackgroundImage = Properties.Resources.Backgroundvert;
                    ResetAllControlsForeColor(panel2, Color.Black);
                    break;
                case "blue":
                    panel2.BackColor = Color.FromArgb(192, 255, 255);
                    panel1.BackgroundImage = Properties.Resources.Backgroundbleu;
                    ResetAllControlsForeColor(panel2, Color.Black);
                    break;
                // back1 and back2 are the only cases that set white text on their darker back
                // colours; every other case sets black.
                case "back1":
                    panel2.BackColor = Color.FromArgb(64, 64, 64);
                    panel1.BackgroundImage = Properties.Resources.Background1;
                    ResetAllControlsForeColor(panel2, Color.White);
                    break;
                case "back2":
                    panel2.BackColor = Color.FromArgb(0, 0, 192);
                    panel1.BackgroundImage = Properties.Resources.Background2;
                    ResetAllControlsForeColor(panel2, Color.White);
                    break;
                case "back3":
                    panel2.BackColor = Color.FromArgb(0, 192, 0);
                    panel1.BackgroundImage = Properties.Resources.Background3;
                    ResetAllControlsForeColor(panel2, Color.Black);
                    break;
                case "back4":
                    panel2.BackColor = Color.FromArgb(192, 192, 0);
                    panel1.BackgroundImage = Properties.Resources.Background4;
                    ResetAllControlsForeColor(panel2, Color.Black);
                    break;
                case "back5":
                    panel2.BackColor = Color.FromArgb(192, 0, 0);
                    panel1.BackgroundImage = Properties.Resources.Background5;
                    ResetAllControlsForeColor(panel2, Color.Black);
                    break;
            }

        }

        /// <summary>
        /// Sets ForeColor on labels, check boxes, panels and group boxes, then
        /// walks their children. Children of any other control type are never visited.
        /// </summary>
        private static void ResetAllControlsForeColor(Control control, Color color)
        {
            // The catch sits inside each recursive call, so a control that throws is logged and
            // abandoned while its siblings in the parent's loop are still processed.
            try
            {
                if (control is Label || control is CheckBox|| control is Panel || control is GroupBox)
                {
                    control.ForeColor = color;
                    if (control.HasChildren)
                    {
                        foreach (Control con in control.Controls)
                        {
                            ResetAllControlsForeColor(con, color);
                        }
                    }
                }

                // LinkLabel derives from Label, so the block above has already set its ForeColor;
                // its link text uses LinkColor, which must be set separately.
                if (control is LinkLabel linkLabel)
                {
                    linkLabel.LinkColor = color;
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so LoadTheme returns normally even when
                // recolouring fails partway through.
                ErrorLog.LogErrorToText(ex);
            }
        }
    }
}
