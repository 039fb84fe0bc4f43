using System;
using System.Windows.Forms;

// ReSharper disable LocalizableElement

namespace BellaVio.Office
{
  /// <summary>
  /// Office 365 sign-in form: a browser on the Microsoft sign-in page that hands the
  /// authorization code of the redirect to OfficeConnector.NewTokens
  /// </summary>
  public partial class LoginDialog : Form
  {
    private readonly OfficeConnection m_Connection;

    internal LoginDialog(OfficeConnection connection)
    {
      m_Connection = connection;

      InitializeComponent();
    }

    private void LoginDialog_Load(object sender, EventArgs e)
    {
      // A user without stored tokens (a forced login starts from an empty OfficeUser) is asked
      // to sign in again; otherwise the sign-in page may reuse the account it knows.
      browser.Navigate(OfficeConnector.LoginUrl(!m_Connection.User.HasConnectInfo));
    }

    private void browser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
    {
      // The redirect address is not a real page, so the browser never loads it.
      if (IsRedirect(e.Url))
      {
        e.Cancel = true;
        Redirected(e.Url);
      }
    }

    private void browser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
    {
      // A redirect sent by the server may reach the address without a Navigating event.
      if (IsRedirect(e.Url))
      {
        Redirected(e.Url);
      }
    }

    private static bool IsRedirect(Uri url)
    {
      return null != url && url.AbsoluteUri.StartsWith(OfficeConnector.RedirectUrl, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Passes the query of the redirect address (holding the authorization code) to NewTokens
    /// and closes: OK when the tokens were stored in the connection's user, Cancel otherwise.
    /// </summary>
    private void Redirected(Uri url)
    {
      try
      {
        DialogResult = OfficeConnector.NewTokens(m_Connection, url.Query) ? DialogResult.OK : DialogResult.Cancel;
      }
      catch (Exception exception)
      {
        // OfficeConnection.Connect only shows this form, so a failure is reported here.
        MessageBox.Show(this, exception.Message, Text);
        DialogResult = DialogResult.Cancel;
      }

      Close();
    }
  }
}
