using System.Drawing;

namespace BellaVio.Properties
{
  // SKELETON: replaced by the real implementation
  internal class Resources
  {
    internal static Bitmap Info { get { return new Bitmap(20, 20); } }
    internal static Bitmap GmailEnabled { get { return new Bitmap(20, 20); } }
    internal static Bitmap GmailDown { get { return new Bitmap(20, 20); } }
  }
}
