/*
 * Checks for an application update by reading an XML file at a configured URL, then downloading
 * release notes from a link inside it. Results go into the shared static VersionInfo, which
 * callers read after CheckVersion returns. Any exception is logged, and VersionInfo keeps whatever
 * fields were set before the failure.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using SyraZo.Class;
using FennoRio.Properties;
using System.Management;

namespace FennoRio.Update
{
  static class Info
  {
    public struct DownloadedVersionInfo
    {
      public bool Error;
      public Version LatestVersion;
      public Version CurVer;
      public string InstallerUrl;
      public string InfoText;
      public string File;
    }
    public static DownloadedVersionInfo VersionInfo;
    public static string AppName = Assembly.GetExecutingAssembly().GetName().Name;
    public static string XmlFileUrl = Settings.Default.XmlFileUrl;
    public static void CheckVersion()
    {
      // Starting with Error set and the strings empty means a failure while reading the XML leaves
      // Error true and the strings blank.
      VersionInfo.Error = true;
      VersionInfo.InstallerUrl = String.Empty;
      VersionInfo.InfoText = String.Empty;
      VersionInfo.File = String.Empty;

      try
      {
        using (XmlTextReader reader = new XmlTextReader(XmlFileUrl))
        {
          // A document containing a DTD throws here, which the outer catch logs.
          reader.DtdProcessing = DtdProcessing.Prohibit;
          reader.MoveToContent();
          string elementName = String.Empty;
          Version latestVersion = null;
          string infoUrl = string.Empty;
          string installerUrl = string.Empty;
          string file = String.Empty;

          // Elements are read only when the root element's name matches the assembly name.
          if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == AppName))
          {
            while (reader.Read())
            {
              if (reader.NodeType == XmlNodeType.Element)
              {
                // Text is matched to the most recent opening tag, so with repeated elements the
                // last value wins.
                elementName = reader.Name;
              }
              else
              {
                if ((reader.NodeType == XmlNodeType.Text) && (reader.HasValue))
                {
                  switch (elementName)
                  {
                    case "version":
                      // Version needs at least major.minor, so "1.2.0" parses but "1" throws and
                      // leaves Error true.
                      latestVersion = new Version(reader.Value);
                      break;
                    case "url":
                      infoUrl = reader.Value;
                      break;
                    case "installer":
                      installerUrl = reader.Value;
                      break;
                    case "file":
                      file = reader.Value;
                      break;
                  }
                }
              }
            }
          }

          // Error is cleared before the notes download, so a failure there leaves Error false, the
          // version fields filled and InfoText empty.
          VersionInfo.Error = false;
          VersionInfo.LatestVersion = latestVersion;
          VersionInfo.InstallerUrl = installerUrl;
          VersionInfo.File = file;

          using (WebClient client = new WebClient())
          {
            // infoUrl comes from the url element and is empty if that element was missing.
            Stream stream = client.OpenRead(infoUrl);
            using (StreamReader readerV = new StreamReader(stream))
            {
              VersionInfo.InfoText = readerV.ReadToEnd();
              readerV.Close();
            }
          }
        }
      }
      catch (Exception ex)
      {
        ErrorLog.LogErrorToText(ex);
      }
    }
  }
}
