// Replacement for the Rebex classes Imap, ImapSearchParameter, ImapMessageInfo and
// ImapMessageCollection (Rebex.Net), handing on to MailKit's ImapClient.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using MailKit;
using MailKit.Net.Imap;
using MailKit.Search;

using Rebex.Mime.Headers;

namespace Rebex.Net
{
  /// <summary>
  /// A search criterion for Imap.Search.
  /// </summary>
  public class ImapSearchParameter
  {
    private ImapSearchParameter(SearchQuery query)
    {
      Query = query;
    }

    internal SearchQuery Query { get; private set; }

    /// <summary>Messages that arrived on the date of the given time (the time of day is ignored).</summary>
    public static ImapSearchParameter Arrived(DateTime date)
    {
      return new ImapSearchParameter(SearchQuery.DeliveredOn(date.Date));
    }
  }

  /// <summary>
  /// One message found by Imap.Search.
  /// </summary>
  public class ImapMessageInfo
  {
    internal ImapMessageInfo(string uniqueId, string messageId)
    {
      UniqueId = uniqueId;
      MessageId = new MessageId(messageId);
    }

    /// <summary>The message's UID in the selected folder.</summary>
    public string UniqueId { get; private set; }

    public MessageId MessageId { get; private set; }
  }

  public class ImapMessageCollection : ReadOnlyCollection<ImapMessageInfo>
  {
    internal ImapMessageCollection(IList<ImapMessageInfo> list)
      : base(list)
    {
    }
  }

  /// <summary>
  /// An IMAP client session: Connect, Login, SelectFolder, then Search and DeleteMessage.
  /// </summary>
  public class Imap : IDisposable
  {
    private readonly ImapClient m_Client = new ImapClient();
    private IMailFolder m_Folder;

    /// <summary>
    /// Connects to the default port of the SSL mode: 993 for Implicit, otherwise 143.
    /// </summary>
    public void Connect(string host, SslMode mode)
    {
      int port = mode == SslMode.Implicit ? 993 : 143;
      m_Client.Connect(host, port, NetMapping.ToSocketOptions(mode));
    }

    /// <summary>Logs in with a ready SASL XOAUTH2 initial response, already base64.</summary>
    public void Login(string initialResponse, ImapAuthentication method)
    {
      m_Client.Authenticate(new InitialResponseMechanism(initialResponse));
    }

    /// <summary>Opens a folder, for example "[Gmail]/Sent Mail", for reading and writing.</summary>
    public void SelectFolder(string folderName)
    {
      var folder = m_Client.GetFolder(folderName);
      folder.Open(FolderAccess.ReadWrite);
      m_Folder = folder;
    }

    /// <summary>Searches the selected folder.</summary>
    public ImapMessageCollection Search(ImapSearchParameter parameter)
    {
      if (parameter == null)
      {
        throw new ArgumentNullException("parameter");
      }

      var folder = SelectedFolder();
      var list = new List<ImapMessageInfo>();
      var uids = folder.Search(parameter.Query);
      if (uids.Count > 0)
      {
        var request = new FetchRequest(MessageSummaryItems.UniqueId | MessageSummaryItems.Envelope);
        foreach (var summary in folder.Fetch(uids, request))
        {
          var messageId = summary.Envelope != null ? summary.Envelope.MessageId : null;
          list.Add(new ImapMessageInfo(summary.UniqueId.ToString(), messageId));
        }
      }

      return new ImapMessageCollection(list);
    }

    /// <summary>Deletes a message of the selected folder: flags it \Deleted and expunges it.</summary>
    public void DeleteMessage(string uniqueId)
    {
      var folder = SelectedFolder();
      MailKit.UniqueId uid;
      if (!MailKit.UniqueId.TryParse(uniqueId ?? string.Empty, out uid))
      {
        throw new ArgumentException(string.Format("Invalid unique id: '{0}'.", uniqueId), "uniqueId");
      }

      folder.AddFlags(uid, MessageFlags.Deleted, true);
      if ((m_Client.Capabilities & ImapCapabilities.UidPlus) != 0)
      {
        folder.Expunge(new[] { uid });
      }
      else
      {
        folder.Expunge();
      }
    }

    public void Dispose()
    {
      NetMapping.Close(m_Client);
    }

    private IMailFolder SelectedFolder()
    {
      if (m_Folder == null || !m_Folder.IsOpen)
      {
        throw new InvalidOperationException("No folder is selected.");
      }

      return m_Folder;
    }
  }
}
