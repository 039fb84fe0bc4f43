using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace BellaVio.Tests.Support
{
  /// <summary>
  /// Registers the install location as the product's installer does, so that GmailConnector finds
  /// bin/BellaVio_Ext.exe beside the tests (not beside their shadow copy)
  /// </summary>
  internal static class Install
  {
    internal static void Register()
    {
      string guid = ((GuidAttribute)Attribute.GetCustomAttribute(typeof(ExporterSetup).Assembly, typeof(GuidAttribute), false)).Value;
      using (RegistryKey key = Registry.LocalMachine.CreateSubKey(string.Format("SOFTWARE\\DorreNia\\{0}", guid)))
      {
        key.SetValue("InstallLocation", Path.GetDirectoryName(new Uri(typeof(Install).Assembly.CodeBase).LocalPath) + Path.DirectorySeparatorChar);
      }
    }
  }
}
