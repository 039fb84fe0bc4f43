using System;
using System.Drawing;
using System.IO;
using System.Text;
using GALRANIA.Common.Kofax;
using Kofax.ReleaseLib;

namespace GALRANIA.Common
{
  /// <summary>
  /// Helpers shared by the export connectors: folders, the error log, files and versions
  /// </summary>
  internal static class Utilities
  {
    /// <summary>
    /// The folders that a connector keeps under CommonApplicationData
    /// </summary>
    internal enum SpecialName { ExportLogDirectory, ExportTempDirectory }

    /// <summary>
    /// The connector's error log, in its ExportLogDirectory
    /// </summary>
    private const string LogFileName = "Errors.log";

    /// <summary>
    /// Appends an error to the connector's log file: time, source, function, what was being done
    /// (setup or which document) and the exception with its inner exceptions. Never throws.
    /// </summary>
    /// <param name="data">null, the ReleaseSetupData at setup or the ReleaseData of the document</param>
    internal static void Log(object data, string source, string function, Exception exception)
    {
      try
      {
        StringBuilder text = new StringBuilder();
        text.AppendFormat("{0:yyyy-MM-dd HH:mm:ss.fff}  {1}  {2}", DateTime.Now, source, function).AppendLine();

        ReleaseData document = data as ReleaseData;
        if (document != null)
        {
          text.AppendFormat("Batch: {0}, document: {1}", document.BatchName, document.UniqueDocumentID).AppendLine();
        }
        else if (data is ReleaseSetupData)
        {
          text.AppendLine("Setup");
        }

        for (Exception e = exception; e != null; e = e.InnerException)
        {
          text.AppendFormat("{0}: {1}", e.GetType().FullName, e.Message).AppendLine();
          if (e.StackTrace != null)
          {
            text.AppendLine(e.StackTrace);
          }
        }
        text.AppendLine();

        string folder = GetSpecialName(SpecialName.ExportLogDirectory, ExporterInfo.Current.Id);
        File.AppendAllText(Path.Combine(folder, LogFileName), text.ToString(), Encoding.UTF8);
      }
      catch (Exception)
      {
        // The log is the last resort of error handling: a failure to write it is dropped.
      }
    }

    /// <summary>
    /// The connector's folder of that kind, created if missing:
    /// CommonApplicationData/DorreNia/Express/ExportConnectors/(exporter id)/Log or Temp, beside the
    /// Office token folder
    /// </summary>
    internal static string GetSpecialName(SpecialName name, string exporterId)
    {
      string folder = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
        "DorreNia", "Express", "ExportConnectors", exporterId,
        SpecialName.ExportLogDirectory == name ? "Log" : "Temp");
      Directory.CreateDirectory(folder);
      return folder;
    }

    /// <summary>
    /// Deletes a file; a file that is not there is ignored
    /// </summary>
    internal static void DeleteFile(string fileName)
    {
      if (File.Exists(fileName))
      {
        File.Delete(fileName);
      }
    }

    /// <summary>
    /// The background of the connector's dialogs
    /// </summary>
    internal static Color BackgroundColor
    {
      get { return SystemColors.Control; }
    }

    /// <summary>
    /// The version of the type's assembly as "major.minor.build"
    /// </summary>
    internal static string GetAssemblyVersion(Type type)
    {
      return type.Assembly.GetName().Version.ToString(3);
    }

    /// <summary>
    /// The licence level that counts for the host that runs the connector: a level holds for every
    /// host alike, so it is the level as it is
    /// </summary>
    internal static int GetLicenseLevel(int level, KfxApplication caller)
    {
      return level;
    }
  }
}
