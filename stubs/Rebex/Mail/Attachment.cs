// Replacement for the Rebex classes Attachment and LinkedResource (Rebex.Mail), handing on to
// MimeKit: each becomes a MimePart of the message, an attachment or a related part with a Content-ID.
using System;
using System.IO;

using MimeKit;

namespace Rebex.Mail
{
  /// <summary>
  /// A file attached to a message. The file is read when the attachment is created.
  /// </summary>
  public class Attachment
  {
    private readonly byte[] m_Content;

    /// <param name="fileName">Path of the file to attach.</param>
    /// <param name="displayName">File name shown to the recipient, for example "Invoice42.pdf".</param>
    /// <param name="mediaType">Media type, for example "application/pdf".</param>
    public Attachment(string fileName, string displayName, string mediaType)
    {
      if (fileName == null)
      {
        throw new ArgumentNullException("fileName");
      }

      m_Content = File.ReadAllBytes(fileName);
      FileName = string.IsNullOrEmpty(displayName) ? Path.GetFileName(fileName) : displayName;
      MediaType = string.IsNullOrEmpty(mediaType) ? "application/octet-stream" : mediaType;
    }

    /// <summary>The file name shown to the recipient.</summary>
    public string FileName { get; set; }

    public string MediaType { get; private set; }

    internal MimePart ToMimePart()
    {
      var part = new MimePart(ContentType.Parse(MediaType))
      {
        Content = new MimeContent(new MemoryStream(m_Content, false)),
        ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
        ContentTransferEncoding = ContentEncoding.Base64,
        FileName = FileName
      };
      return part;
    }
  }

  /// <summary>
  /// A file that the HTML body refers to as "cid:" + ContentId, for example an inline image.
  /// The file is read when the resource is created.
  /// </summary>
  public class LinkedResource
  {
    private readonly byte[] m_Content;
    private readonly string m_FileName;

    public LinkedResource(string fileName, string mediaType)
    {
      if (fileName == null)
      {
        throw new ArgumentNullException("fileName");
      }

      m_Content = File.ReadAllBytes(fileName);
      m_FileName = Path.GetFileName(fileName);
      MediaType = string.IsNullOrEmpty(mediaType) ? "application/octet-stream" : mediaType;
      ContentId = MimeKit.Utils.MimeUtils.GenerateMessageId();
    }

    /// <summary>The Content-ID, without angle brackets, that "cid:" references use.</summary>
    public string ContentId { get; set; }

    public string MediaType { get; private set; }

    internal MimePart ToMimePart()
    {
      var part = new MimePart(ContentType.Parse(MediaType))
      {
        Content = new MimeContent(new MemoryStream(m_Content, false)),
        ContentDisposition = new ContentDisposition(ContentDisposition.Inline),
        ContentTransferEncoding = ContentEncoding.Base64,
        ContentId = Rebex.Mime.Headers.MessageId.Normalize(ContentId),
        FileName = m_FileName
      };
      return part;
    }
  }
}
