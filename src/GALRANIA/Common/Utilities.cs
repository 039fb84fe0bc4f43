using System;
using System.Drawing;
using GALRANIA.Common.Kofax;

namespace GALRANIA.Common
{
  // SKELETON: replaced by the real implementation
  internal static class Utilities
  {
    internal enum SpecialName { ExportLogDirectory, ExportTempDirectory }
    internal static void Log(object data, string source, string function, Exception exception) { throw new NotImplementedException(); }
    internal static string GetSpecialName(SpecialName name, string exporterId) { throw new NotImplementedException(); }
    internal static void DeleteFile(string fileName) { throw new NotImplementedException(); }
    internal static Color BackgroundColor { get { throw new NotImplementedException(); } }
    internal static string GetAssemblyVersion(Type type) { throw new NotImplementedException(); }
    internal static int GetLicenseLevel(int level, KfxApplication caller) { throw new NotImplementedException(); }
  }
}
