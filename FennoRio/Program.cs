using SyraZo.Class;
using System;
using System.Windows.Forms;

namespace FennoRio
{
    static class Program
    {
        /// <summary>
        /// Logs every unhandled exception to ErrorLog.txt, then runs the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.ThreadException += (sender, e) => ErrorLog.LogErrorToText(e.Exception);
            AppDomain.CurrentDomain.UnhandledException += (sender, e) => ErrorLog.LogErrorToText((Exception)e.ExceptionObject);
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
