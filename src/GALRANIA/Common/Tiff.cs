using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace GALRANIA.Common
{
  /// <summary>
  /// A TIFF page image, and the writing of pages as one multipage TIFF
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
    /// Writes the pages as one uncompressed multipage TIFF: black and white pages (1 bit a pixel)
    /// as black and white, the others as 24-bit RGB.
    /// </summary>
    /// <remarks>
    /// The TIFF is written here rather than by the image encoder of System.Drawing, which under
    /// Mono (libgdiplus) can't add pages to a file.
    /// </remarks>
    internal static void SaveUncompressed(string fileName, IList<Image> pages)
    {
      using (FileStream stream = File.Create(fileName))
      using (BinaryWriter writer = new BinaryWriter(stream))
      {
        // Header: "II" (little-endian), 42, then where the first page's directory is.
        writer.Write((byte)'I');
        writer.Write((byte)'I');
        writer.Write((ushort)42);
        long nextDirectoryPointer = stream.Position;
        writer.Write(0u);

        for (int i = 0; i < pages.Count; i++)
        {
          Image page = pages[i];
          bool bilevel = PixelFormat.Format1bppIndexed == page.PixelFormat;
          bool whiteIsZero = false;
          byte[] pixels = bilevel ? BilevelPixels((Bitmap)page, out whiteIsZero) : RgbPixels(page);

          uint pixelsOffset = (uint)stream.Position;
          writer.Write(pixels);
          if (stream.Position % 2 != 0)
          {
            writer.Write((byte)0);
          }
          uint bitsPerSampleOffset = (uint)stream.Position;
          writer.Write((ushort)8);
          writer.Write((ushort)8);
          writer.Write((ushort)8);
          uint resolutionOffset = (uint)stream.Position;
          writer.Write((uint)Math.Max(1, Math.Round(page.HorizontalResolution)));
          writer.Write(1u);
          writer.Write((uint)Math.Max(1, Math.Round(page.VerticalResolution)));
          writer.Write(1u);

          uint directoryOffset = (uint)stream.Position;
          stream.Position = nextDirectoryPointer;
          writer.Write(directoryOffset);
          stream.Position = directoryOffset;

          // The page's directory: (tag, type, count, value or offset), in tag order. Types: 3 SHORT,
          // 4 LONG, 5 RATIONAL.
          uint[][] entries =
          {
            new uint[] { 254, 4, 1, 2 }, // NewSubfileType: a page of a multipage file
            new uint[] { 256, 4, 1, (uint)page.Width }, // ImageWidth
            new uint[] { 257, 4, 1, (uint)page.Height }, // ImageLength
            bilevel ? new uint[] { 258, 3, 1, 1 } : new uint[] { 258, 3, 3, bitsPerSampleOffset }, // BitsPerSample
            new uint[] { 259, 3, 1, 1 }, // Compression: none
            new uint[] { 262, 3, 1, bilevel ? (whiteIsZero ? 0u : 1u) : 2u }, // PhotometricInterpretation
            new uint[] { 273, 4, 1, pixelsOffset }, // StripOffsets
            new uint[] { 277, 3, 1, bilevel ? 1u : 3u }, // SamplesPerPixel
            new uint[] { 278, 4, 1, (uint)page.Height }, // RowsPerStrip: one strip
            new uint[] { 279, 4, 1, (uint)pixels.Length }, // StripByteCounts
            new uint[] { 282, 5, 1, resolutionOffset }, // XResolution
            new uint[] { 283, 5, 1, resolutionOffset + 8 }, // YResolution
            new uint[] { 284, 3, 1, 1 }, // PlanarConfiguration: chunky
            new uint[] { 296, 3, 1, 2 }, // ResolutionUnit: inch
            new uint[] { 297, 3, 2, (uint)i | ((uint)pages.Count << 16) }, // PageNumber: page, of pages
          };
          writer.Write((ushort)entries.Length);
          foreach (uint[] entry in entries)
          {
            writer.Write((ushort)entry[0]);
            writer.Write((ushort)entry[1]);
            writer.Write(entry[2]);
            // A SHORT value sits in the first two bytes of the field, which little-endian gives.
            writer.Write(entry[3]);
          }
          nextDirectoryPointer = stream.Position;
          writer.Write(0u);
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
        int rowLength = rgb.Width * 3;
        byte[] pixels = new byte[rowLength * rgb.Height];
        BitmapData data = rgb.LockBits(new Rectangle(0, 0, rgb.Width, rgb.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
        try
        {
          for (int y = 0; y < rgb.Height; y++)
          {
            Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), pixels, y * rowLength, rowLength);
          }
        }
        finally
        {
          rgb.UnlockBits(data);
        }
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
      int rowLength = (page.Width + 7) / 8;
      byte[] pixels = new byte[rowLength * page.Height];
      BitmapData data = page.LockBits(new Rectangle(0, 0, page.Width, page.Height), ImageLockMode.ReadOnly, PixelFormat.Format1bppIndexed);
      try
      {
        for (int y = 0; y < page.Height; y++)
        {
          Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), pixels, y * rowLength, rowLength);
        }
      }
      finally
      {
        page.UnlockBits(data);
      }
      return pixels;
    }
  }
}
