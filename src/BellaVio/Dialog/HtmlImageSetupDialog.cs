using System;
using System.Drawing;
using System.Windows.Forms;

// ReSharper disable LocalizableElement

namespace BellaVio.Dialog
{
  /// <summary>
  /// HTML image setup dialog window form: the document thumbnail and the image from disk
  /// </summary>
  public partial class HtmlImageSetupDialog : Form
  {
    private Color m_ThumbnailBorderColor;

    /// <summary>
    /// The thumbnail page as the export reads it: 1 is the first page, a negative number counts
    /// from the last page (-1 is the last page), and 0 is read as page 1.
    /// </summary>
    internal int ThumbnailPage
    {
      get { return chkPageFromEnd.Checked ? -(int)numPage.Value : (int)numPage.Value; }
      set
      {
        chkPageFromEnd.Checked = 0 > value;
        numPage.Value = Math.Max(1, Math.Abs(value));
      }
    }

    /// <summary>
    /// The largest size of the thumbnail in pixels, border included
    /// </summary>
    internal Size ThumbnailSize
    {
      get { return new Size((int)numWidth.Value, (int)numHeight.Value); }
      set
      {
        numWidth.Value = value.Width;
        numHeight.Value = value.Height;
      }
    }

    /// <summary>
    /// The width of the thumbnail border in pixels
    /// </summary>
    internal int ThumbnailBorder
    {
      get { return (int)numBorder.Value; }
      set { numBorder.Value = value; }
    }

    /// <summary>
    /// The colour of the thumbnail border, shown in the sample panel
    /// </summary>
    internal Color ThumbnailBorderColor
    {
      get { return m_ThumbnailBorderColor; }
      set
      {
        m_ThumbnailBorderColor = value;
        panelBorderColor.BackColor = value;
      }
    }

    /// <summary>
    /// The image file that replaces [Image From Disk]
    /// </summary>
    internal string ImageFileName
    {
      get { return txtImageFileName.Text; }
      set { txtImageFileName.Text = value; }
    }

    /// <summary>
    /// Each part is enabled only when the HTML message holds its tag: thumbnail for
    /// [Document Thumbnail], imageFromDisk for [Image From Disk].
    /// </summary>
    internal HtmlImageSetupDialog(bool thumbnail, bool imageFromDisk)
    {
      InitializeComponent();
      BackColor = GALRANIA.Common.Utilities.BackgroundColor;

      grpThumbnail.Enabled = thumbnail;
      grpImage.Enabled = imageFromDisk;
    }

    private void btnBorderColor_Click(object sender, EventArgs e)
    {
      colorDialog.Color = ThumbnailBorderColor;
      if (DialogResult.OK == colorDialog.ShowDialog(this))
      {
        ThumbnailBorderColor = colorDialog.Color;
      }
    }

    private void btnImageFileName_Click(object sender, EventArgs e)
    {
      openFileDialog.FileName = ImageFileName;
      if (DialogResult.OK == openFileDialog.ShowDialog(this))
      {
        ImageFileName = openFileDialog.FileName;
      }
    }
  }
}
