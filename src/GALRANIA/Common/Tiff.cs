using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using BitMiracle.LibTiff.Classic;
using LibTiff = BitMiracle.LibTiff.Classic.Tiff;

namespace GALRANIA.Common
{
  /// <summary>
  /// A TIFF page image, and the writing of pages as one multipage TIFF (by LibTiff.NET)
  /// </summary>
  internal class Tiff
  {
    private readonly Image m_Image;

    /// <summary>
    /// Reads the image from a copy in memory, so that the file is not kept open and the temp folder
    /// can be cleaned while the image lives
    /// </summary>
    internal Tiff(string fileName)
    {
      m_Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(fileName)));
    }

    /// <summary>
    /// The image of the page
    /// </summary>
    internal Image Image
    {
      get { return m_Image; }
    }

    /// <summary>
    /// The encoder of that MIME type, such as "image/jpeg"
    /// </summary>
    internal static ImageCodecInfo GetImageCodecInfo(string mimeType)
    {
      return ImageCodecInfo.GetImageEncoders().First(codec => codec.MimeType == mimeType);
    }

    /// <summary>
    /// Writes the pages as one multipage TIFF of that compression. Uncompressed, black and white
    /// pages (1 bit a pixel) stay black and white and the others are 24-bit RGB; CCITT compressions
    /// take black and white only, so every page is made black and white.
    /// </summary>
    internal static void Save(string fileName, IList<Image> pages, Compression compression)
    {
      using (LibTiff tiff = LibTiff.Open(fileName, "w"))
      {
        for (int i = 0; i < pages.Count; i++)
        {
          Image page = pages[i];
          bool bilevel = Compression.NONE != compression || PixelFormat.Format1bppIndexed == page.PixelFormat;
          Photometric photometric = Photometric.MINISWHITE;
          byte[] pixels;
          if (!bilevel)
          {
            photometric = Photometric.RGB;
            pixels = RgbPixels(page);
          }
          else if (Compression.NONE == compression)
          {
            bool whiteIsZero;
            pixels = BilevelPixels((Bitmap)page, out whiteIsZero);
            photometric = whiteIsZero ? Photometric.MINISWHITE : Photometric.MINISBLACK;
          }
          else
          {
            pixels = DarkPixels(page);
          }

          tiff.SetField(TiffTag.SUBFILETYPE, FileType.PAGE);
          tiff.SetField(TiffTag.IMAGEWIDTH, page.Width);
          tiff.SetField(TiffTag.IMAGELENGTH, page.Height);
          tiff.SetField(TiffTag.BITSPERSAMPLE, bilevel ? 1 : 8);
          tiff.SetField(TiffTag.SAMPLESPERPIXEL, bilevel ? 1 : 3);
          tiff.SetField(TiffTag.COMPRESSION, compression);
          tiff.SetField(TiffTag.PHOTOMETRIC, photometric);
          tiff.SetField(TiffTag.ROWSPERSTRIP, page.Height);
          tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
          // The page's resolution, when it has one: libgdiplus writes TIFFs without, and reads 0.
          if (0 < page.HorizontalResolution)
          {
            tiff.SetField(TiffTag.XRESOLUTION, page.HorizontalResolution);
            tiff.SetField(TiffTag.YRESOLUTION, page.VerticalResolution);
            tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
          }
          tiff.SetField(TiffTag.PAGENUMBER, i, pages.Count);
          tiff.WriteEncodedStrip(0, pixels, pixels.Length);
          tiff.WriteDirectory();
        }
      }
    }

    /// <summary>
    /// The page's rows as RGB, 3 bytes a pixel, drawn on white
    /// </summary>
    private static byte[] RgbPixels(Image page)
    {
      using (Bitmap rgb = new Bitmap(page.Width, page.Height, PixelFormat.Format24bppRgb))
      {
        using (Graphics graphics = Graphics.FromImage(rgb))
        {
          graphics.Clear(Color.White);
          graphics.DrawImage(page, new Rectangle(0, 0, rgb.Width, rgb.Height));
        }
        byte[] pixels = Rows(rgb, PixelFormat.Format24bppRgb, rgb.Width * 3);
        // The bitmap holds blue, green, red: TIFF wants red, green, blue.
        for (int i = 0; i < pixels.Length; i += 3)
        {
          byte blue = pixels[i];
          pixels[i] = pixels[i + 2];
          pixels[i + 2] = blue;
        }
        return pixels;
      }
    }

    /// <summary>
    /// The page's rows as bits, 1 bit a pixel; whiteIsZero tells whether a 0 bit is white
    /// </summary>
    private static byte[] BilevelPixels(Bitmap page, out bool whiteIsZero)
    {
      Color zero = page.Palette.Entries[0];
      whiteIsZero = zero.GetBrightness() > 0.5f;
      return Rows(page, PixelFormat.Format1bppIndexed, (page.Width + 7) / 8);
    }

    /// <summary>
    /// The bitmap's rows in that pixel format, each rowLength bytes, without the stride's padding
    /// </summary>
    private static byte[] Rows(Bitmap bitmap, PixelFormat format, int rowLength)
    {
      byte[] pixels = new byte[rowLength * bitmap.Height];
      BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, format);
      try
      {
        for (int y = 0; y < bitmap.Height; y++)
        {
          Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), pixels, y * rowLength, rowLength);
        }
      }
      finally
      {
        bitmap.UnlockBits(data);
      }
      return pixels;
    }

    /// <summary>
    /// The page's rows as bits, 1 bit a pixel, a 1 for each dark pixel (luminance under half)
    /// </summary>
    private static byte[] DarkPixels(Image page)
    {
      byte[] rgb = RgbPixels(page);
      int rowLength = (page.Width + 7) / 8;
      byte[] pixels = new byte[rowLength * page.Height];
      for (int y = 0; y < page.Height; y++)
      {
        for (int x = 0; x < page.Width; x++)
        {
          int i = (y * page.Width + x) * 3;
          if (299 * rgb[i] + 587 * rgb[i + 1] + 114 * rgb[i + 2] < 128000)
          {
            pixels[y * rowLength + x / 8] |= (byte)(0x80 >> (x % 8));
          }
        }
      }
      return pixels;
    }
  }
}
