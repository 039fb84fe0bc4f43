// Replacement for the Rebex classes MailAddress and MailAddressCollection (Rebex.Mime.Headers),
// handing on to MimeKit: each address becomes a MimeKit MailboxAddress when the message is built.
using System;
using System.Collections;
using System.Collections.Generic;

using MimeKit;

namespace Rebex.Mime.Headers
{
  /// <summary>
  /// One mailbox: an address and an optional display name.
  /// </summary>
  public class MailAddress
  {
    /// <summary>
    /// Takes a bare address, or a "Name &lt;address&gt;" form, which is split into its parts.
    /// </summary>
    public MailAddress(string address)
    {
      if (address == null)
      {
        throw new ArgumentNullException("address");
      }

      address = address.Trim();
      MailboxAddress mailbox;
      if (address.IndexOf('<') >= 0 && MailboxAddress.TryParse(address, out mailbox))
      {
        Address = mailbox.Address;
        DisplayName = mailbox.Name ?? string.Empty;
      }
      else
      {
        Address = address;
        DisplayName = string.Empty;
      }
    }

    public MailAddress(string address, string displayName)
    {
      if (address == null)
      {
        throw new ArgumentNullException("address");
      }

      Address = address.Trim();
      DisplayName = displayName ?? string.Empty;
    }

    /// <summary>The e-mail address, for example "john@example.com".</summary>
    public string Address { get; private set; }

    /// <summary>The display name; empty when there is none.</summary>
    public string DisplayName { get; set; }

    public override string ToString()
    {
      return ToMailbox().ToString();
    }

    internal MailboxAddress ToMailbox()
    {
      try
      {
        return new MailboxAddress(DisplayName, Address);
      }
      catch (ParseException e)
      {
        throw new FormatException(string.Format("Invalid e-mail address: '{0}'.", Address), e);
      }
    }
  }

  /// <summary>
  /// An ordered list of mail addresses, as used for From, To and CC.
  /// </summary>
  public class MailAddressCollection : IEnumerable<MailAddress>
  {
    private readonly List<MailAddress> m_Addresses = new List<MailAddress>();

    public MailAddress this[int index]
    {
      get { return m_Addresses[index]; }
    }

    public int Count
    {
      get { return m_Addresses.Count; }
    }

    public void Add(MailAddress address)
    {
      if (address == null)
      {
        throw new ArgumentNullException("address");
      }

      m_Addresses.Add(address);
    }

    public void Clear()
    {
      m_Addresses.Clear();
    }

    public IEnumerator<MailAddress> GetEnumerator()
    {
      return m_Addresses.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    public override string ToString()
    {
      return string.Join(", ", m_Addresses);
    }

    internal void CopyTo(InternetAddressList list)
    {
      foreach (MailAddress address in m_Addresses)
      {
        list.Add(address.ToMailbox());
      }
    }
  }
}
