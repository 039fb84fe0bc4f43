// Helper for the replacement of the Rebex OAuth logins (Rebex.Net.Smtp and Rebex.Net.Imap),
// handing on to MailKit: a SASL mechanism that sends a ready-made XOAUTH2 initial response.
using System;
using System.Net;
using System.Threading;

using MailKit.Security;

namespace Rebex.Net
{
  /// <summary>
  /// SASL XOAUTH2 whose initial response (already base64) is given by the caller and sent as it is.
  /// </summary>
  internal class InitialResponseMechanism : SaslMechanism
  {
    private readonly byte[] m_InitialResponse;
    private bool m_Sent;

    public InitialResponseMechanism(string initialResponse)
      : base(new NetworkCredential(string.Empty, string.Empty))
    {
      if (string.IsNullOrEmpty(initialResponse))
      {
        throw new ArgumentException("The initial response is empty.", "initialResponse");
      }

      // MailKit base64-encodes what this mechanism returns, so the given text is decoded first.
      m_InitialResponse = Convert.FromBase64String(initialResponse.Trim());
    }

    public override string MechanismName
    {
      get { return "XOAUTH2"; }
    }

    public override bool SupportsInitialResponse
    {
      get { return true; }
    }

    protected override byte[] Challenge(byte[] token, int startIndex, int length, CancellationToken cancellationToken)
    {
      if (!m_Sent)
      {
        m_Sent = true;
        IsAuthenticated = true;
        return m_InitialResponse;
      }

      // A second challenge carries the server's error details; an empty reply lets it finish
      // with its error response.
      return new byte[0];
    }

    public override void Reset()
    {
      m_Sent = false;
      base.Reset();
    }
  }
}
