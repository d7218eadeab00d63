/*
 * Tests the update path against a folder in the temp directory used as the update site.
 * WriteUpdateSite writes release notes, a 3000-byte installer and an XML version file whose links
 * use the folder's file URI, then points Info.XmlFileUrl at it. Each test rewrites the site first,
 * since the tests share static state in Info and Webdata and files in the application folder.
 */
using FennoRio.Update;
using SyraZo.Class;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace FennoRio.Tests
{
    public class UpdateTests
    {
        /// <summary>
        /// CreateDirectory returns the folder even if it exists; the appended "/" lets file names
        /// be added directly.
        /// </summary>
        private static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "FennoRioTests")).FullName + "/";
        private static readonly string FolderUrl = new Uri(Folder).AbsoluteUri;

        private static void WriteUpdateSite(string root, string version)
        {
            File.WriteAllText(Folder + "notes.txt", "Notes of the release");
            // Byte values wrap every 256, giving 3000 varied bytes whose length the later asserts
            // check.
            File.WriteAllBytes(Folder + "Setup.exe", Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray());
            // The root element is a parameter so a test can write a file with another root, as
            // CheckVersionReadsTheVersionFileAndNotes does.
            File.WriteAllText(Folder + "FennoRio.xml", string.Format("<{0}><version>{1}</version><url>{2}notes.txt</url><installer>{2}</installer><file>Setup.exe</file></{0}>", root, version, FolderUrl));
            Info.XmlFileUrl = Folder + "FennoRio.xml";
        }

        [Fact]
        public void UpdateButtonDownloadsTheNewerVersion()
        {
            WriteUpdateSite("FennoRio", "9.0");
            // Removing an earlier copy makes the byte comparison prove that this click downloaded
            // the file.
            File.Delete(AppDomain.CurrentDomain.BaseDirectory + "Setup.exe");
            using (MainForm form = new MainForm())
            {
                form.Show();
                // The timer is armed before the click because the click blocks inside the Yes/No
                // box.
                MessageBoxTests.PressOnNextBox("Yes");
                form.panel1.Controls.OfType<Button>().First(button => button.Text == "Check for updates").PerformClick();

                Assert.Equal(File.ReadAllBytes(Folder + "Setup.exe"), File.ReadAllBytes(AppDomain.CurrentDomain.BaseDirectory + "Setup.exe"));
                Assert.Equal(3000, form.progressBar.Maximum);
                Assert.Equal(3000, form.progressBar.Value);
                // LogFile prefixes each message with a time stamp and " - ", so only the line's
                // end is checked.
                Assert.EndsWith(" - Downloaded Setup.exe version 9.0", File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "\\UpdateLog.txt").Last());
            }
        }

        [Fact]
        public void CheckVersionReadsTheVersionFileAndNotes()
        {
            WriteUpdateSite("FennoRio", "1.2.3.4");
            Info.CheckVersion();
            Assert.False(Info.VersionInfo.Error);
            Assert.Equal(new Version(1, 2, 3, 4), Info.VersionInfo.LatestVersion);
            Assert.Equal(FolderUrl, Info.VersionInfo.InstallerUrl);
            Assert.Equal("Setup.exe", Info.VersionInfo.File);
            Assert.Equal("Notes of the release", Info.VersionInfo.InfoText);

            WriteUpdateSite("Other", "1.2.3.4");
            Info.CheckVersion();
            // With a root other than FennoRio no version is read, so LatestVersion stays null.
            Assert.Null(Info.VersionInfo.LatestVersion);

            WriteUpdateSite("FennoRio", "1.two");
            Info.CheckVersion();
            // "1.two" cannot be parsed as a Version, so the check sets Error.
            Assert.True(Info.VersionInfo.Error);
        }

        [Fact]
        public void DownloadFromWebReportsTheRunningCount()
        {
            WriteUpdateSite("FennoRio", "9.0");
            List<int> downloaded = new List<int>();
            BytesDownloadedEventHandler record = args => downloaded.Add(args.Downloaded);
            Webdata.BytesDownloaded += record;
            // The third argument is joined in front of the file name, so the copy lands at
            // Copy-Setup.exe.
            Assert.True(Webdata.DownloadFromWeb(FolderUrl, "Setup.exe", Folder + "Copy-"));
            Webdata.BytesDownloaded -= record;

            Assert.Equal(3000, new FileInfo(Folder + "Copy-Setup.exe").Length);
            // More than three events show the 3000 bytes were reported in several steps, not once
            // at the end.
            Assert.True(downloaded.Count > 3);
            // The counts are running totals, so sorting them must leave the list unchanged.
            Assert.Equal(downloaded.OrderBy(count => count), downloaded);
            Assert.Equal(3000, downloaded.Last());
        }

        [Fact]
        public void WriteToLogAppendsStampedLines()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory + "\\UpdateLog.txt";
            File.Delete(path);
            LogFile.WriteToLog("first");
            LogFile.WriteToLog("second");
            string[] lines = File.ReadAllLines(path);
            Assert.Equal(2, lines.Length);
            // The stamp is eight date digits, a space and hh:mm:ss, e.g. "20240101 12:00:00 -
            // first".
            Assert.Matches(@"^\d{8} \d{2}:\d{2}:\d{2} - first$", lines[0]);
            Assert.Matches(@"^\d{8} \d{2}:\d{2}:\d{2} - second$", lines[1]);
        }
    }
}
