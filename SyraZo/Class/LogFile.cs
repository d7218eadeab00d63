/*
 * Appends one timestamped line per call to UpdateLog.txt in the application's base directory. The
 * file is created on the first call, and later calls add to it.
 */
using System;
using System.Globalization;
using System.IO;

namespace SyraZo.Class
{
    class LogFile
    {
        public static void WriteToLog(string strMessage)
        {
            string txtPath = AppDomain.CurrentDomain.BaseDirectory + "\\UpdateLog.txt";

            if (!File.Exists(txtPath))
            {
                // Create a file to write to
                using (StreamWriter sw = File.CreateText(txtPath))
                {
                    // The invariant culture keeps the year-month-day and 24-hour timestamp layout
                    // the same whatever the user's locale is.
                    sw.WriteLine(String.Format("{0} - {1}", DateTime.Now.ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture), strMessage));
                }
            }
            else
            {
                // Open the file to write to with the current data.
                using (StreamWriter sw = File.AppendText(txtPath))
                {
                    sw.WriteLine(String.Format("{0} - {1}", DateTime.Now.ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture), strMessage));
                }
            }
        }
    }
}
