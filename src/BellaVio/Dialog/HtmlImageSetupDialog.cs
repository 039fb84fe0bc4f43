using System.Drawing;
using System.Windows.Forms;

namespace BellaVio.Dialog
{
  // SKELETON: replaced by the real implementation
  public partial class HtmlImageSetupDialog : Form
  {
    internal HtmlImageSetupDialog(bool thumbnail, bool imageFromDisk) { }
    internal int ThumbnailPage { get; set; }
    internal Size ThumbnailSize { get; set; }
    internal int ThumbnailBorder { get; set; }
    internal Color ThumbnailBorderColor { get; set; }
    internal string ImageFileName { get; set; }
  }
}
