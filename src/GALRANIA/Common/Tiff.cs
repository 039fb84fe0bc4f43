using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace GALRANIA.Common
{
  // SKELETON: replaced by the real implementation
  internal class Tiff
  {
    internal Tiff(string fileName) { throw new NotImplementedException(); }
    internal Image Image { get { throw new NotImplementedException(); } }
    internal static ImageCodecInfo GetImageCodecInfo(string mimeType) { throw new NotImplementedException(); }
  }
}
