using System;

namespace BellaVio.Office
{
  /// <summary>
  /// When running standalone (not using the Kofax Interfaces), this is the data
  /// </summary>
  public class OfficeConnection
  {
    /// <summary>
    /// Log object
    /// </summary>
    internal Log Log;

    /// <summary>
    /// The mail send timeout in seconds 
    /// </summary>
    internal int TimeoutSeconds;

    /// <summary>
    /// The timeout between several retries in comm failures
    /// </summary>
    internal int RetryDelaySeconds;

    /// <summary>
    /// User information
    /// </summary>
    public OfficeUser User { get; private set; }

    /// <summary>
    /// Is this connected for sending mail?
    /// </summary>
    public bool Connected { get { return User.Connected; } }

    /// <summary>
    /// Connect to the server with the provided log directory
    /// </summary>
    /// <param name="logDirectory">Where to log - no directory if null or empty</param>
    /// <param name="timeoutSeconds">The mail send timeout in seconds</param>
    /// <param name="retryDelaySeconds">The timeout between several retries in comm failures</param>
    public void Connect(string logDirectory, bool exportQueue, int timeoutSeconds, int retryDelaySeconds, OfficeUser user)
    {
      Log = new Log(logDirectory);
      TimeoutSeconds = timeoutSeconds;
      RetryDelaySeconds = retryDelaySeconds;

      User = user;

      // In export-queue mode there is no UI, so a missing or stale login fails at once instead of
      // opening a dialog.
      if (exportQueue)
      {
        if (!User.HasConnectInfo)
        {
          throw new Exception("Your Office 365 account requires a login. You can do this in the Setup dialog box.");
        }
        else
        {
          // A login older than 89 days is treated as stale even when a refresh token is present.
          if ((DateTime.Now - User.AccessTime).TotalDays > 89)
          {
            throw new Exception("Your Office 365 account requires a new login. You can do this in the Setup dialog box.");
          }
        }
      }
      else
      {
        // Without the queue, the login dialog is shown only when there is no current valid access
        // token.
        if (!Connected)
          using (LoginDialog dlg = new LoginDialog(this))
          {
            dlg.ShowDialog();
          }
      }
    }
  }
}
