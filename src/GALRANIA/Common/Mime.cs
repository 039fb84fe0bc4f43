using System;

namespace GALRANIA.Common
{
  /// <summary>
  /// MIME types of image and PDF files
  /// </summary>
  public static class Mime
  {
    /// <summary>
    /// The MIME type of an image or PDF file's extension, such as ".png"; unknown extensions give
    /// "application/octet-stream"
    /// </summary>
    public static string Type(string extension)
    {
      switch ((extension ?? string.Empty).TrimStart('.').ToLowerInvariant())
      {
        case "jpg":
        case "jpeg":
          return "image/jpeg";
        case "png":
          return "image/png";
        case "gif":
          return "image/gif";
        case "bmp":
          return "image/bmp";
        case "pdf":
          return "application/pdf";
        case "tif":
        case "tiff":
          return "image/tiff";
        default:
          return "application/octet-stream";
      }
    }
  }
}
