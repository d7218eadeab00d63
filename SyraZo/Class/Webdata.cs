/*
 * Downloads url joined to file into memory in 1024-byte reads, raising the static BytesDownloaded
 * event with running progress, then writes the bytes to targetFolder joined to file. It returns
 * true on success; on any exception it shows a message box and returns false. The paths are joined
 * by plain concatenation, so url and targetFolder must already end with their separators.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace SyraZo.Class
{
    /// <summary>
    /// Within one download, handlers receive the same ByteArgs instance each time, updated in place
    /// between calls.
    /// </summary>
    public delegate void BytesDownloadedEventHandler(ByteArgs e);

    class Webdata
    {
        /// <summary>
        /// Static, so every subscriber hears about every download, and handlers run synchronously
        /// on the downloading thread.
        /// </summary>
        public static event BytesDownloadedEventHandler BytesDownloaded;

        public static bool DownloadFromWeb(string url, string file, string targetFolder) {
            try {
                //Get File From Web
                WebRequest wr = WebRequest.Create(url + file);
                using WebResponse resp = wr.GetResponse();
                using Stream strm = resp.GetResponseStream();
                //Read
                byte[] buffer = new byte[1024];
                int total = (int)resp.ContentLength;
                ByteArgs args = new ByteArgs { Downloaded = 0, Total = total };

                // Reports 0 of total before any bytes are read.
                if (BytesDownloaded != null) BytesDownloaded(args);
                MemoryStream memorystream = new MemoryStream();
                while (true) {
                    if (strm != null) {
                        int size = strm.Read(buffer, 0, buffer.Length);
                        // Read returns 0 only at end of stream; the final report sets Downloaded
                        // to total.
                        if (size == 0) {
                            args.Downloaded = total;
                            args.Total = total;
                            if (BytesDownloaded != null) BytesDownloaded(args);
                            break;
                        }
                        memorystream.Write(buffer, 0, size);
                        // For example, reads of 1024, 1024 and 500 bytes give Downloaded values of
                        // 1024, 2048 and 2548.
                        args.Downloaded += size;
                        args.Total = total;
                        if (BytesDownloaded != null) BytesDownloaded(args);
                    }
                }

                byte[] data = memorystream.ToArray();
                strm.Close();
                memorystream.Close();
                using FileStream stream = new FileStream(targetFolder + file, FileMode.Create);

                // FileMode.Create overwrites any existing file with the same name.
                stream.Write(data, 0, data.Length);
                stream.Close();
                return true;
            }
            catch (Exception ex) {
                // Request, read and write failures are all shown to the user and returned as false
                // rather than thrown.
                MessageBox.Show(string.Format("{0} Exception caught.", ex));
                return false;
            }
        }
    }
}
