// Replacement for the Rebex enums SslMode, TlsVersion, SmtpAuthentication and ImapAuthentication
// (Rebex.Net), handing on to MailKit: they are mapped to MailKit's socket options and SSL protocols,
// and MailKit's sessions are closed here.
using System;
using System.Security.Authentication;

using MailKit;
using MailKit.Security;

namespace Rebex.Net
{
  /// <summary>
  /// How a connection is secured. The numeric values are stored in settings and used as combo
  /// box indexes, so they must not change.
  /// </summary>
  public enum SslMode
  {
    /// <summary>Plain connection.</summary>
    No = 0,

    /// <summary>SSL/TLS from the start of the connection.</summary>
    Implicit = 1,

    /// <summary>Plain connection upgraded with STARTTLS.</summary>
    Explicit = 2,
  }

  /// <summary>
  /// SSL/TLS versions that may be used. The value is stored as an int in the settings.
  /// </summary>
  [Flags]
  public enum TlsVersion
  {
    SSL30 = 1,
    TLS10 = 2,
    TLS11 = 4,
    TLS12 = 8,
  }

  public enum SmtpAuthentication
  {
    /// <summary>SASL XOAUTH2 with a prepared initial response.</summary>
    OAuth20,

    /// <summary>SASL XOAUTH2 with a prepared initial response.</summary>
    XOAuth2,
  }

  public enum ImapAuthentication
  {
    /// <summary>SASL XOAUTH2 with a prepared initial response.</summary>
    OAuth20,
  }

  internal static class NetMapping
  {
    /// <summary>
    /// Ends a session: QUIT or LOGOUT when still connected (a failure there does not matter, the
    /// session is closed anyway), then frees the client
    /// </summary>
    internal static void Close(MailService client)
    {
      try
      {
        if (client.IsConnected)
        {
          client.Disconnect(true);
        }
      }
      catch (Exception)
      {
      }

      client.Dispose();
    }

    internal static SecureSocketOptions ToSocketOptions(SslMode mode)
    {
      switch (mode)
      {
        case SslMode.No:
          return SecureSocketOptions.None;
        case SslMode.Implicit:
          return SecureSocketOptions.SslOnConnect;
        case SslMode.Explicit:
          return SecureSocketOptions.StartTls;
        default:
          throw new ArgumentOutOfRangeException("mode", mode, "Unknown SSL mode.");
      }
    }

    internal static SslProtocols ToSslProtocols(TlsVersion versions)
    {
      SslProtocols protocols = SslProtocols.None;
#pragma warning disable CS0618 // SSL 3.0 is obsolete, but may still be chosen in the settings.
      if ((versions & TlsVersion.SSL30) != 0)
      {
        protocols |= SslProtocols.Ssl3;
      }
#pragma warning restore CS0618
      if ((versions & TlsVersion.TLS10) != 0)
      {
        protocols |= SslProtocols.Tls;
      }

      if ((versions & TlsVersion.TLS11) != 0)
      {
        protocols |= SslProtocols.Tls11;
      }

      if ((versions & TlsVersion.TLS12) != 0)
      {
        protocols |= SslProtocols.Tls12;
      }

      return protocols;
    }
  }
}
