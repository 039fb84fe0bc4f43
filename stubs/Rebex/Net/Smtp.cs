// Replacement for the Rebex classes Smtp and SmtpSettings (Rebex.Net), handing on to MailKit's
// SmtpClient.
using System;

using MailKit.Net.Smtp;

using Rebex.Mail;

namespace Rebex.Net
{
  /// <summary>
  /// Connection settings that apply to the next Connect.
  /// </summary>
  public class SmtpSettings
  {
    public SmtpSettings()
    {
      SslAllowedVersions = TlsVersion.TLS10 | TlsVersion.TLS11 | TlsVersion.TLS12;
    }

    /// <summary>The SSL/TLS versions the connection may use.</summary>
    public TlsVersion SslAllowedVersions { get; set; }
  }

  /// <summary>
  /// An SMTP client session: Connect, optionally Login, then Send.
  /// </summary>
  public class Smtp : IDisposable
  {
    private readonly SmtpClient m_Client = new SmtpClient();

    public Smtp()
    {
      Settings = new SmtpSettings();
    }

    public SmtpSettings Settings { get; private set; }

    /// <summary>Timeout of network operations, in milliseconds.</summary>
    public int Timeout
    {
      get { return m_Client.Timeout; }
      set { m_Client.Timeout = value; }
    }

    /// <summary>
    /// Connects to the default port of the SSL mode: 465 for Implicit, otherwise 587.
    /// </summary>
    public void Connect(string host, SslMode mode)
    {
      Connect(host, 0, mode);
    }

    /// <summary>
    /// Connects to the given port; a port of 0 or less means the default port of the SSL mode.
    /// </summary>
    public void Connect(string host, int port, SslMode mode)
    {
      if (port <= 0)
      {
        port = mode == SslMode.Implicit ? 465 : 587;
      }

      m_Client.SslProtocols = NetMapping.ToSslProtocols(Settings.SslAllowedVersions);
      m_Client.Connect(host, port, NetMapping.ToSocketOptions(mode));
    }

    /// <summary>Logs in with a user name and password (PLAIN, LOGIN or another offered mechanism).</summary>
    public void Login(string user, string password)
    {
      m_Client.Authenticate(user, password ?? string.Empty);
    }

    /// <summary>Logs in with a ready SASL XOAUTH2 initial response, already base64.</summary>
    public void Login(string initialResponse, SmtpAuthentication method)
    {
      m_Client.Authenticate(new InitialResponseMechanism(initialResponse));
    }

    public void Send(MailMessage message)
    {
      if (message == null)
      {
        throw new ArgumentNullException("message");
      }

      m_Client.Send(message.ToMimeMessage());
    }

    public void Dispose()
    {
      NetMapping.Close(m_Client);
    }
  }
}
