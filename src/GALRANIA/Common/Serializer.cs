using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Kofax.ReleaseLib;

namespace GALRANIA.Common
{
  /// <summary>
  /// Writes settings into the host's custom properties, each as "(exporter id).(name)", in an
  /// invariant text form that Deserializer reads back
  /// </summary>
  internal class Serializer : IDisposable
  {
    private readonly string m_ExporterId;
    private readonly CustomProperties m_CustomProperties;

    internal Serializer(string exporterId, CustomProperties customProperties)
    {
      m_ExporterId = exporterId;
      m_CustomProperties = customProperties;
    }

    internal void Write(string name, int value)
    {
      WriteText(name, value.ToString(CultureInfo.InvariantCulture));
    }

    internal void Write(string name, string value)
    {
      WriteText(name, value);
    }

    internal void Write(string name, bool value)
    {
      WriteText(name, value ? bool.TrueString : bool.FalseString);
    }

    /// <summary>
    /// Kept as "width,height"
    /// </summary>
    internal void Write(string name, Size value)
    {
      WriteText(name, string.Format(CultureInfo.InvariantCulture, "{0},{1}", value.Width, value.Height));
    }

    /// <summary>
    /// Kept by name for a named colour, otherwise as "#AARRGGBB"
    /// </summary>
    internal void Write(string name, Color value)
    {
      WriteText(name, value.IsNamedColor ? value.Name : "#" + value.ToArgb().ToString("X8", CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Kept unreadable: protected with the machine's data protection (any account of this machine
    /// reads it back, as the export may run under another account than the setup), in base 64
    /// </summary>
    internal void WritePassword(string name, string value)
    {
      byte[] protectedBytes = ProtectedData.Protect(
        Encoding.UTF8.GetBytes(value ?? string.Empty), PasswordEntropy(m_ExporterId), DataProtectionScope.LocalMachine);
      WriteText(name, Convert.ToBase64String(protectedBytes));
    }

    /// <summary>
    /// Kept with a known folder at its start replaced by its tag, such as "%CommonApplicationData%",
    /// so that the path holds on another machine or account
    /// </summary>
    internal void WritePath(string name, string value)
    {
      WriteText(name, TagPath(value ?? string.Empty));
    }

    public void Dispose()
    {
    }

    /// <summary>
    /// The extra secret of the password protection: the connector's id, so that one connector's
    /// password is not another's
    /// </summary>
    internal static byte[] PasswordEntropy(string exporterId)
    {
      return Encoding.UTF8.GetBytes(exporterId);
    }

    /// <summary>
    /// The known folders that WritePath tags; the tag is the folder's name, such as
    /// "%CommonApplicationData%"
    /// </summary>
    private static readonly Environment.SpecialFolder[] PathFolders =
    {
      Environment.SpecialFolder.CommonApplicationData,
      Environment.SpecialFolder.ApplicationData,
      Environment.SpecialFolder.LocalApplicationData,
      Environment.SpecialFolder.CommonDocuments,
      Environment.SpecialFolder.MyDocuments,
      Environment.SpecialFolder.ProgramFiles,
    };

    private void WriteText(string name, string value)
    {
      m_CustomProperties[m_ExporterId + "." + name] = value;
    }

    private static string TagPath(string path)
    {
      // The longest folder first, as one known folder may hold another (the home folder holds the
      // application data folders on Linux).
      IEnumerable<KeyValuePair<Environment.SpecialFolder, string>> folders = PathFolders
        .Select(folder => new KeyValuePair<Environment.SpecialFolder, string>(folder, Environment.GetFolderPath(folder).TrimEnd(Path.DirectorySeparatorChar)))
        .Where(folder => folder.Value.Length > 0)
        .OrderByDescending(folder => folder.Value.Length);
      foreach (KeyValuePair<Environment.SpecialFolder, string> folder in folders)
      {
        if (path.StartsWith(folder.Value, StringComparison.OrdinalIgnoreCase)
            && (path.Length == folder.Value.Length || path[folder.Value.Length] == Path.DirectorySeparatorChar))
        {
          return "%" + folder.Key + "%" + path.Substring(folder.Value.Length);
        }
      }
      return path;
    }
  }
}
