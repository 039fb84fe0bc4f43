// Replacement for the Rebex classes MessageId and MimeHeaderCollection (Rebex.Mime.Headers),
// handing on to MimeKit: the id is MimeKit's Message-ID and the headers go into the MimeKit message.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Rebex.Mime.Headers
{
  /// <summary>
  /// A Message-ID, without the angle brackets (for example "ABC123@host").
  /// </summary>
  public class MessageId
  {
    public MessageId(string id)
    {
      Id = Normalize(id);
    }

    /// <summary>The id, without angle brackets; empty when the message has none.</summary>
    public string Id { get; private set; }

    public override string ToString()
    {
      return string.IsNullOrEmpty(Id) ? string.Empty : "<" + Id + ">";
    }

    internal static string Normalize(string id)
    {
      id = (id ?? string.Empty).Trim();
      if (id.StartsWith("<") && id.EndsWith(">"))
      {
        id = id.Substring(1, id.Length - 2).Trim();
      }

      return id;
    }
  }

  /// <summary>
  /// Extra header fields of a message, written in the order they were added.
  /// </summary>
  public class MimeHeaderCollection : IEnumerable<KeyValuePair<string, string>>
  {
    private readonly List<KeyValuePair<string, string>> m_Headers = new List<KeyValuePair<string, string>>();

    public int Count
    {
      get { return m_Headers.Count; }
    }

    public void Add(string name, string value)
    {
      if (string.IsNullOrEmpty(name))
      {
        throw new ArgumentNullException("name");
      }

      m_Headers.Add(new KeyValuePair<string, string>(name, value ?? string.Empty));
    }

    public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
    {
      return m_Headers.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
  }
}
