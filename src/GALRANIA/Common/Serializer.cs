using System;
using System.Drawing;
using Kofax.ReleaseLib;

namespace GALRANIA.Common
{
  // SKELETON: replaced by the real implementation
  internal class Serializer : IDisposable
  {
    internal Serializer(string exporterId, CustomProperties customProperties) { throw new NotImplementedException(); }
    internal void Write(string name, int value) { throw new NotImplementedException(); }
    internal void Write(string name, string value) { throw new NotImplementedException(); }
    internal void Write(string name, bool value) { throw new NotImplementedException(); }
    internal void Write(string name, Size value) { throw new NotImplementedException(); }
    internal void Write(string name, Color value) { throw new NotImplementedException(); }
    internal void WritePassword(string name, string value) { throw new NotImplementedException(); }
    internal void WritePath(string name, string value) { throw new NotImplementedException(); }
    public void Dispose() { }
  }
}
