/*
 * Builds the main window and wires two actions onto it: each theme button passes its theme name
 * together with the content and background panels to LoadThemes.LoadTheme, and the update button
 * runs a version check that can end in an installer download. CheckForUpdates first calls
 * Info.CheckVersion, which fills the static Info.VersionInfo that the rest of the method reads.
 * The static Webdata.BytesDownloaded event feeds ShowProgress only while the download runs.
 */
using FennoRio.Class;
using FennoRio.Update;
using SyraZo.Class;
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace FennoRio
{
    /// <summary>
    /// The main window: panel1 shows the theme's background image and panel2 the content; each
    /// theme button loads the theme its Tag names.
    /// </summary>
    public class MainForm : Form
    {
        internal readonly Panel panel1 = new Panel { Dock = DockStyle.Fill };
        /// <summary>
        /// panel2 is added to panel1, not to the form, so this location is measured from panel1's
        /// corner.
        /// </summary>
        internal readonly Panel panel2 = new Panel { Location = new Point(20, 60), Size = new Size(440, 200) };
        internal readonly ProgressBar progressBar = new ProgressBar { Location = new Point(150, 280), Size = new Size(310, 23) };

        public MainForm()
        {
            Text = "FennoRio";
            ClientSize = new Size(480, 320);
            Controls.Add(panel1);
            panel1.Controls.Add(panel2);
            GroupBox groupBox = new GroupBox { Text = "Options", Location = new Point(10, 40), Size = new Size(200, 60) };
            groupBox.Controls.Add(new CheckBox { Text = "Option", Location = new Point(10, 20) });
            panel2.Controls.AddRange(new Control[] { new Label { Text = "FennoRio", Location = new Point(10, 10) }, groupBox, new LinkLabel { Text = "Link", Location = new Point(10, 110) } });

            string[] themes = { "black", "red", "yellow", "green", "blue", "back1", "back2", "back3", "back4", "back5" };
            for (int i = 0; i < themes.Length; i++)
            {
                // Buttons are 44 wide and step by 44, so the tenth (i = 9) spans x = 416 to 460,
                // inside the 480-wide client area.
                Button theme = new Button { Text = themes[i], Tag = themes[i], Location = new Point(20 + 44 * i, 20), Size = new Size(44, 23) };
                // The theme name is read from the sender's Tag, so each handler gets its own name;
                // a lambda using i would see the loop's final value.
                theme.Click += (sender, e) => LoadThemes.LoadTheme((string)((Control)sender).Tag, panel2, panel1);
                panel1.Controls.Add(theme);
            }

            Button update = new Button { Text = "Check for updates", Location = new Point(20, 280), Size = new Size(120, 23) };
            update.Click += CheckForUpdates;
            panel1.Controls.AddRange(new Control[] { update, progressBar });
        }

        private void CheckForUpdates(object sender, EventArgs e)
        {
            Info.CheckVersion();
            Info.VersionInfo.CurVer = Assembly.GetExecutingAssembly().GetName().Version;
            if (Info.VersionInfo.Error)
            {
                LJMessageBox.Show("The update information could not be read.", "Update", EnumMessageButton.Ok, EnumMessageIcon.Error);
            }
            else if (!(Info.VersionInfo.CurVer < Info.VersionInfo.LatestVersion))
            {
                // Also reached when LatestVersion is null, because a Version compared with null
                // counts as greater, so CurVer < null is false.
                LJMessageBox.Show("FennoRio is up to date.", "Update", EnumMessageButton.Ok, EnumMessageIcon.Information);
            }
            else if (LJMessageBox.Show(Info.VersionInfo.InfoText, "Download version " + Info.VersionInfo.LatestVersion + "?", EnumMessageButton.YesNo, EnumMessageIcon.Question) == DialogResult.Yes)
            {
                Webdata.BytesDownloaded += ShowProgress;
                // The installer is saved as the file name in the application folder, and the log
                // entry is written only when the download reports success.
                if (Webdata.DownloadFromWeb(Info.VersionInfo.InstallerUrl, Info.VersionInfo.File, AppDomain.CurrentDomain.BaseDirectory))
                {
                    LogFile.WriteToLog(string.Format("Downloaded {0} version {1}", Info.VersionInfo.File, Info.VersionInfo.LatestVersion));
                }

                // The event is static, so without removing the handler each later download would
                // call ShowProgress once more for every earlier click.
                Webdata.BytesDownloaded -= ShowProgress;
            }
        }

        private void ShowProgress(ByteArgs e)
        {
            // Maximum is set before Value, since a Value above the current Maximum (100 by
            // default) throws; for a 3000-byte file both end at 3000.
            progressBar.Maximum = e.Total;
            progressBar.Value = e.Downloaded;
        }
    }
}
