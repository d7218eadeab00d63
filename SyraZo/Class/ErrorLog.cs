/*
 * Formats an exception, together with its whole chain of inner exceptions, into a text entry and
 * appends it to ErrorLog.txt. The file path is relative, so it resolves against the process's
 * current working directory. When the file does not exist yet, CreateNewFile first writes a header
 * describing the application version, operating system, system directory, processors and runtime.
 * The entry is appended after that header. Every call adds exactly one entry and reopens the file,
 * so nothing stays open between calls.
 */
using System;
using System.IO;
using System.Management;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace SyraZo.Class
{
    /// <summary>
    /// Creates an error log. Every crash will create an errorlog
    /// and document the issue before close the application.
    /// </summary>
    public static class ErrorLog
    {
        /// <summary>
        /// Expects a non-null exception. The entry opens with two blank lines and a banner stamped
        /// with local time, then the type name, message and source.
        /// </summary>
        public static void LogErrorToText(Exception ex)
        {
            StringBuilder errorMessage = new StringBuilder();
            errorMessage.Append(System.Environment.NewLine);
            errorMessage.Append(System.Environment.NewLine);
            errorMessage.AppendFormat("__________________________ Error Log - {0}__________________________", DateTime.Now);
            errorMessage.Append(System.Environment.NewLine);
            errorMessage.Append(System.Environment.NewLine);
            errorMessage.Append("Exception Type : " + ex.GetType().Name);
            errorMessage.Append(System.Environment.NewLine);
            errorMessage.Append("Error Message : " + ex.Message);
            errorMessage.Append(System.Environment.NewLine);
            errorMessage.Append("Error Source : " + ex.Source);
            errorMessage.Append(System.Environment.NewLine);
            // StackTrace is null for an exception that was created but never thrown; the trace
            // line is then left out rather than printed empty.
            if (ex.StackTrace != null)
            {
                errorMessage.Append("Error Trace : " + ex.StackTrace);
            }

            // Walks outward to the innermost exception. For example, A wrapping B wrapping C
            // writes blocks for A, B and C in that order, each inner block preceded by two line
            // breaks.
            Exception inner = ex.InnerException;

            while (inner != null)
            {
                errorMessage.Append(System.Environment.NewLine);
                errorMessage.Append(System.Environment.NewLine);
                errorMessage.Append("Exception Type : " + inner.GetType().Name);
                errorMessage.Append(System.Environment.NewLine);
                errorMessage.Append("Error Message : " + inner.Message);
                errorMessage.Append(System.Environment.NewLine);
                errorMessage.Append("Error Source : " + inner.Source);
                errorMessage.Append(System.Environment.NewLine);
                if (inner.StackTrace != null)
                {
                    errorMessage.Append("Error Trace : " + inner.StackTrace);
                }

                inner = inner.InnerException;
            }

            // The header has to exist before appending, because CreateNewFile writes through new
            // StreamWriter(path), which would truncate an existing log.
            if (File.Exists("ErrorLog.txt") == false)
            {
                CreateNewFile();
            }

            // save the message to the file:
            StreamWriter sw = File.AppendText("ErrorLog.txt");
            // WriteLine ends the entry with a line break; together with the leading line breaks,
            // this keeps consecutive entries separated by blank lines.
            sw.WriteLine(errorMessage.ToString());
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// Writes the machine-description header as the file's first content; it is called only
        /// when the file is absent.
        /// </summary>
        private static void CreateNewFile()
        {
            // GET CPU Name
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_Processor");

            StringBuilder newErrorLog = new StringBuilder(string.Empty);
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            string v = string.Format("V. {0}", version);

            newErrorLog.AppendFormat("------------------------- {0} {1} -------------------------", Application.ProductName, v);
            newErrorLog.Append(System.Environment.NewLine);
            newErrorLog.Append(System.Environment.NewLine);

            newErrorLog.AppendFormat("Application Path:  {0}", Application.StartupPath);
            newErrorLog.Append(System.Environment.NewLine);
            newErrorLog.AppendFormat("Operation System:  {0} ", System.Environment.OSVersion);
            // The bitness text follows the OS version on the same line; it has no placeholders, so
            // AppendFormat just appends it.
            newErrorLog.AppendFormat(Environment.Is64BitOperatingSystem == true ? "64 Bit Operating System" : "32 Bit Operating System");
            newErrorLog.Append(System.Environment.NewLine);
            newErrorLog.AppendFormat("SystemDirectory:  {0}", Environment.SystemDirectory);
            newErrorLog.Append(System.Environment.NewLine);

            // One entry per Win32_Processor instance; several processors end up on the same line
            // with no separator. Where the management service can't answer, the header has no
            // processor name and the entry is still written.
            try
            {
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    newErrorLog.AppendFormat("Processor Name: {0}", queryObj["Name"]);
                }
            }
            catch (Exception)
            {
            }

            // Closes the processor line even when the query yielded no entries.
            newErrorLog.Append(System.Environment.NewLine);
            newErrorLog.AppendFormat("ProcessorCount:  {0}", Environment.ProcessorCount);
            newErrorLog.Append(System.Environment.NewLine);
            newErrorLog.AppendFormat("SystemPageSize:  {0}", Environment.SystemPageSize);
            newErrorLog.Append(System.Environment.NewLine);
            newErrorLog.AppendFormat("Version:  {0}", Environment.Version);
            // Create and write a new File
            StreamWriter sw = new StreamWriter("ErrorLog.txt");
            sw.WriteLine(newErrorLog.ToString());
            sw.Flush();
            sw.Close();
        }
    }
}
