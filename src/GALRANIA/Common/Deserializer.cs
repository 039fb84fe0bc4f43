using System;
using System.Drawing;
using Kofax.ReleaseLib;

namespace GALRANIA.Common
{
  // SKELETON: replaced by the real implementation
  internal class Deserializer : IDisposable
  {
    internal Deserializer(string exporterId, CustomProperties customProperties) { throw new NotImplementedException(); }
    internal int ReadInt32(string name) { throw new NotImplementedException(); }
    internal string ReadString(string name) { throw new NotImplementedException(); }
    internal bool ReadBoolean(string name) { throw new NotImplementedException(); }
    internal Size ReadSize(string name) { throw new NotImplementedException(); }
    internal Color ReadColor(string name) { throw new NotImplementedException(); }
    internal string ReadPassword(string name) { throw new NotImplementedException(); }
    internal string ReadPath(string name) { throw new NotImplementedException(); }
    internal static string ExpandPathTag(string path) { throw new NotImplementedException(); }
    public void Dispose() { }
  }
}
