using System;
using System.IO;
using System.Linq;

namespace GALRANIA.Common
{
  /// <summary>
  /// The connector's folder for temporary files, opened once for the process
  /// </summary>
  internal static class TempDirectory
  {
    private static string m_Path;

    /// <summary>
    /// Opens the connector's temp folder and keeps at most count files in it: the oldest files
    /// beyond that are deleted
    /// </summary>
    internal static void Open(string exporterId, int count)
    {
      m_Path = Utilities.GetSpecialName(Utilities.SpecialName.ExportTempDirectory, exporterId);
      foreach (FileInfo file in new DirectoryInfo(m_Path).GetFiles().OrderByDescending(file => file.LastWriteTimeUtc).Skip(count))
      {
        try
        {
          file.Delete();
        }
        catch (IOException)
        {
          // A file still in use by another process stays until the next time.
        }
      }
    }

    /// <summary>
    /// A unique new file name in the temp folder, with that extension (such as ".txt")
    /// </summary>
    internal static string NewFileName(string extension)
    {
      return Path.Combine(m_Path, Guid.NewGuid().ToString("N") + extension);
    }

    /// <summary>
    /// A unique new file name in the temp folder for programs that need short names; there are no
    /// short names here, so it is a NewFileName
    /// </summary>
    internal static string NewShortFileName(string extension)
    {
      return NewFileName(extension);
    }

    /// <summary>
    /// The temp folder, for programs that need short names; there are no short names here, so it is
    /// the folder itself
    /// </summary>
    internal static string ShortPath
    {
      get { return m_Path; }
    }
  }
}
