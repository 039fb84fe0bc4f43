using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Kofax.ReleaseLib;

namespace GALRANIA.Common
{
  /// <summary>
  /// Reads the settings that Serializer wrote into the host's custom properties. A missing key or a
  /// value that is not of the kind read throws.
  /// </summary>
  internal class Deserializer : IDisposable
  {
    private readonly string m_ExporterId;
    private readonly CustomProperties m_CustomProperties;

    internal Deserializer(string exporterId, CustomProperties customProperties)
    {
      m_ExporterId = exporterId;
      m_CustomProperties = customProperties;
    }

    internal int ReadInt32(string name)
    {
      return int.Parse(ReadText(name), NumberStyles.Integer, CultureInfo.InvariantCulture);
    }

    internal string ReadString(string name)
    {
      return ReadText(name);
    }

    internal bool ReadBoolean(string name)
    {
      return bool.Parse(ReadText(name));
    }

    internal Size ReadSize(string name)
    {
      string[] parts = ReadText(name).Split(',');
      if (parts.Length != 2)
      {
        throw new FormatException(string.Format("{0}: not a size.", name));
      }
      return new Size(
        int.Parse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture),
        int.Parse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture));
    }

    internal Color ReadColor(string name)
    {
      string text = ReadText(name);
      if (text.StartsWith("#"))
      {
        return Color.FromArgb(int.Parse(text.Substring(1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture));
      }
      Color color = Color.FromName(text);
      if (!color.IsKnownColor)
      {
        throw new FormatException(string.Format("{0}: not a colour.", name));
      }
      return color;
    }

    internal string ReadPassword(string name)
    {
      byte[] bytes = ProtectedData.Unprotect(
        Convert.FromBase64String(ReadText(name)), Serializer.PasswordEntropy(m_ExporterId), DataProtectionScope.LocalMachine);
      return Encoding.UTF8.GetString(bytes);
    }

    internal string ReadPath(string name)
    {
      return ExpandPathTag(ReadText(name));
    }

    /// <summary>
    /// Expands the known folder tag that a path may start with, such as "%CommonApplicationData%",
    /// to the folder of this machine, the rest of the path with this system's separators
    /// </summary>
    internal static string ExpandPathTag(string path)
    {
      if (!path.StartsWith("%"))
      {
        return path;
      }
      int end = path.IndexOf('%', 1);
      if (end < 0)
      {
        return path;
      }
      Environment.SpecialFolder folder = (Environment.SpecialFolder)Enum.Parse(typeof(Environment.SpecialFolder), path.Substring(1, end - 1));
      string rest = path.Substring(end + 1).Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
      return Environment.GetFolderPath(folder) + rest;
    }

    public void Dispose()
    {
    }

    private string ReadText(string name)
    {
      return m_CustomProperties[m_ExporterId + "." + name];
    }
  }
}
