// Replacement for the Rebex classes MailMessage, AttachmentCollection and LinkedResourceCollection
// (Rebex.Mail), handing on to MimeKit: the message is turned into a MimeKit MimeMessage to be sent.
using System.Collections.ObjectModel;

using MimeKit;
using MimeKit.Utils;

using Rebex.Mime.Headers;

namespace Rebex.Mail
{
  public class AttachmentCollection : Collection<Attachment>
  {
  }

  public class LinkedResourceCollection : Collection<LinkedResource>
  {
  }

  /// <summary>
  /// An e-mail message. Its Message-ID is made when the message is created and is the one sent.
  /// </summary>
  public class MailMessage
  {
    private MailAddressCollection m_From = new MailAddressCollection();
    private MailAddressCollection m_To = new MailAddressCollection();

    public MailMessage()
    {
      CC = new MailAddressCollection();
      Headers = new MimeHeaderCollection();
      Attachments = new AttachmentCollection();
      Resources = new LinkedResourceCollection();
      MessageId = new MessageId(MimeUtils.GenerateMessageId());
    }

    public MailAddressCollection From
    {
      get { return m_From; }
      set { m_From = value ?? new MailAddressCollection(); }
    }

    public MailAddressCollection To
    {
      get { return m_To; }
      set { m_To = value ?? new MailAddressCollection(); }
    }

    public MailAddressCollection CC { get; private set; }

    /// <summary>Extra header fields, for example Disposition-Notification-To.</summary>
    public MimeHeaderCollection Headers { get; private set; }

    public string Subject { get; set; }

    public string BodyText { get; set; }

    public string BodyHtml { get; set; }

    public AttachmentCollection Attachments { get; private set; }

    /// <summary>Files the HTML body refers to by Content-ID.</summary>
    public LinkedResourceCollection Resources { get; private set; }

    public MessageId MessageId { get; set; }

    /// <summary>
    /// Builds the MIME message: multipart/mixed (attachments) around multipart/alternative
    /// (text and HTML) around multipart/related (HTML and its linked resources), each level
    /// only when needed.
    /// </summary>
    internal MimeMessage ToMimeMessage()
    {
      var message = new MimeMessage();
      From.CopyTo(message.From);
      To.CopyTo(message.To);
      CC.CopyTo(message.Cc);
      message.Subject = Subject ?? string.Empty;
      if (MessageId != null && !string.IsNullOrEmpty(MessageId.Id))
      {
        message.MessageId = MessageId.Id;
      }

      foreach (var header in Headers)
      {
        message.Headers.Add(header.Key, header.Value);
      }

      MimeEntity text = BodyText != null ? new TextPart("plain") { Text = BodyText } : null;
      MimeEntity html = BodyHtml != null ? new TextPart("html") { Text = BodyHtml } : null;

      if (Resources.Count > 0)
      {
        // Without an HTML body the resources are kept related to the text body.
        var root = html ?? text ?? new TextPart("plain") { Text = string.Empty };
        var related = new MultipartRelated { Root = root };
        foreach (LinkedResource resource in Resources)
        {
          related.Add(resource.ToMimePart());
        }

        if (html != null)
        {
          html = related;
        }
        else
        {
          text = related;
        }
      }

      MimeEntity body;
      if (text != null && html != null)
      {
        body = new MultipartAlternative { text, html };
      }
      else
      {
        body = html ?? text ?? new TextPart("plain") { Text = string.Empty };
      }

      if (Attachments.Count > 0)
      {
        var mixed = new Multipart("mixed") { body };
        foreach (Attachment attachment in Attachments)
        {
          mixed.Add(attachment.ToMimePart());
        }

        body = mixed;
      }

      message.Body = body;
      return message;
    }
  }
}
