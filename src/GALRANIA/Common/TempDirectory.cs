using System;

namespace GALRANIA.Common
{
  // SKELETON: replaced by the real implementation
  internal static class TempDirectory
  {
    internal static void Open(string exporterId, int count) { throw new NotImplementedException(); }
    internal static string NewFileName(string extension) { throw new NotImplementedException(); }
    internal static string NewShortFileName(string extension) { throw new NotImplementedException(); }
    internal static string ShortPath { get { throw new NotImplementedException(); } }
  }
}
