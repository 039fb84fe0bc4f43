/*
 * Obtains and renews OAuth 2.0 tokens for an Office 365 user and stores them in the connection's
 * OfficeUser. LoginUrl builds the authorization address for the interactive login. The public
 * NewTokens exchanges the code from the redirect query, and RefreshTokens uses the refresh token
 * once the stored expiration has passed. Both lock the OfficeUser, post through the private
 * NewTokens, which retries transient failures, and pass the JSON reply to ExtractTokens.
 * ExtractTokens sets the user's name from the id token's email claim and stores the tokens.
 * PrepareInitialResponse builds the XOAUTH2 string used for mail login.
 */
using System;
using System.Text;
using System.Linq;
using System.Threading;
using System.Web;
using System.Collections.Generic;

using GALRANIA.Common;

using Newtonsoft.Json.Linq;

namespace BellaVio.Office
{
  public class OfficeConnector
  {
    private const string ClientId = "YOUR_CLIENT_ID";
    private const string ClientSecret = "YOUR_CLIENT_SECRET";
    internal const string RedirectUrl = "https://www.login-redirect.example/Azure-login/";
    /// <summary>
    /// prompt=login makes the user enter credentials again instead of reusing a signed-in session;
    /// state carries ConnectState, which the authorization server sends back along with the code.
    /// </summary>
    internal static string LoginUrl(bool forceLogin)
    {
      return string.Format(
        "{0}?response_type=code&client_id={1}&redirect_uri={2}"
        + "&scope=https://outlook.office365.com/SMTP.Send profile email openid offline_access user.read"
        + (forceLogin ? "&prompt=login" : "")
        + "&state={3}"
        , "https://login.microsoftonline.com/organizations/oauth2/v2.0/authorize", ClientId, RedirectUrl, ConnectState
        );
    }
    /// <summary>
    /// Base64 with the trailing '=' padding trimmed, so the value can go into the URL query without
    /// escaping.
    /// </summary>
    internal static readonly string ConnectState = Convert.ToBase64String(Encoding.UTF8.GetBytes("SomethingUnexpected")).Trim('=');

    #region Refresh/New Tokens

    public static bool RefreshTokens(OfficeConnection connection)
    {
      lock (connection.User)
      {
        OfficeUser user = connection.User;
        // AccessExpiration is already set 600 seconds before the server's expiry (see
        // ExtractTokens), so the refresh happens early; false means no refresh was needed.
        DateTime now = DateTime.Now;
        // only refresh the access token if it's expired
        if (now > user.AccessExpiration)
        {
          try
          {
            connection.Log.Write("RefreshTokens", new[]
            {
              (user.AccessExpiration - user.AccessTime).TotalSeconds.ToString(), 
              user.AccessExpiration.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"), 
              now.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"), 
            });

            // A reply that cannot be parsed or lacks tokens makes ExtractTokens return false,
            // which becomes the exception below.
            if (ExtractTokens(connection, NewTokens(connection, new Dictionary<string, string>
            {
              { "grant_type", "refresh_token" },
              { "refresh_token", user.RefreshToken },
              { "client_id", ClientId },
              { "client_secret", ClientSecret }
            }), true))
            {
              return true;
            }
            else
            {
              throw new Exception("Unable to refresh connection to Office 365.");
            }
          }
          catch (Exception exc)
          {
            connection.Log.Write("Exception", exc);

            // HttpWebRequest puts the status as "(400)" in its message for HTTP 400 Bad Request;
            // that case is replaced by a message asking the user to log in again, and every other
            // error is rethrown unchanged.
            if (exc.Message.Contains("(400)"))
            {
              throw new Exception("Unable to refresh connection to Office 365. Please login to Office in the setup dialog.");
            }

            throw; // Exception
          }
        }

        return false;
      }
    }

    public static bool NewTokens(OfficeConnection connection, string query)
    {
      lock (connection.User)
      {
        // query is the redirect's query string; for example, "code=abc&state=x" gives authCode
        // "abc". Without a code, false is returned and the server is not contacted.
        string authCode = HttpUtility.ParseQueryString(query)["code"];
        if (string.IsNullOrEmpty(authCode))
        {
          return false;
        }

        // In OAuth 2.0, redirect_uri must equal the value sent by LoginUrl for the server to
        // accept the code exchange.
        return ExtractTokens(connection, NewTokens(connection, new Dictionary<string, string>
        {
          { "grant_type", "authorization_code" },
          { "code", authCode },
          { "client_id", ClientId },
          { "client_secret", ClientSecret },
          { "redirect_uri", RedirectUrl }
        }), false);
      }
    }

    private static string NewTokens(OfficeConnection connection, IDictionary<string, string> parameters)
    {
      Log log = connection.Log;
      log.Write("NewTokens_Request", new[]
      {
        "Now=" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
        "Expiration=" + connection.User.AccessExpiration.ToString("yyyy-MM-dd HH:mm:ss.fff"),
        "User=" + connection.User.Name
      });

      string jsonReply;
      int retryCount = 0;
      for (; ; )
      {
        try
        {
          jsonReply = HttpWrapper.NewTokens("https://login.microsoftonline.com/organizations/oauth2/v2.0/token", parameters);
          connection.Log.Write("NewTokens_Reply", RedactTokens(jsonReply));
          break; // retry loop
        }
        catch (Exception exc)
        {
          ++retryCount;
          connection.Log.Write(string.Format("NewTokensException_{0}", retryCount), exc);

          // Retryable failures are recognised by text in the exception message: a closed
          // connection, or HTTP status 409, 429, 500, 502, 503 or 504.
          if (exc.Message.Contains("The underlying connection was closed:")
            || exc.Message.Contains("(409)") // Conflict
            || exc.Message.Contains("(429)") // Too Many Requests
            || exc.Message.Contains("(500)") // Internal Server Error
            || exc.Message.Contains("(502)") // Bad Gateway
            || exc.Message.Contains("(503)") // Service Unavailable
            || exc.Message.Contains("(504)") // Gateway Timeout
            )
          {
            // Waits at least one second even when RetryDelaySeconds is zero or negative. The sleep
            // comes before the count check, so the sixth failure still waits before it is
            // rethrown; that allows six attempts in all.
            Thread.Sleep(Math.Max(1000, connection.RetryDelaySeconds * 1000));

            if (retryCount > 5)
            {
              throw;
            }

            // retry
            connection.Log.Write("NewTokens_Retry", "");
          }
          else
          {
            throw; // not a retryable exception
          }
        }
      }

      return jsonReply;
    }

    private static bool ExtractTokens(OfficeConnection connection, string jsonReply, bool refresh)
    {
      OfficeUser user = connection.User;
      try
      {
        JToken jsonObject = JObject.Parse(jsonReply);
        string accessToken = Convert.ToString(jsonObject["access_token"]);
        string refreshToken = Convert.ToString(jsonObject["refresh_token"]);
        // expires_in is in seconds; a missing value converts to 0.
        int accessDurationSeconds = Convert.ToInt32(jsonObject["expires_in"]);
        string idToken = Convert.ToString(jsonObject["id_token"]);
        // The id token is a JWT whose second dot-separated part is the base64url payload. A
        // missing id_token gives an empty string with no part 1, and the catch then returns false.
        string payload = idToken.Split('.')[1];

        JToken id = JObject.Parse(FromBase64Url(payload));
        // Name is set before the token check, so it changes even if the reply is then rejected.
        user.Name = Convert.ToString(id["email"]);

        if (string.IsNullOrEmpty(accessToken) || string.IsNullOrEmpty(refreshToken))
        {
          throw new Exception();
        }

        DateTime now = DateTime.Now;
        // Expiration is moved 600 seconds early: with expires_in 3600 at 10:00:00,
        // AccessExpiration is 10:50:00, so RefreshTokens renews the token ten minutes before the
        // server's limit.
        user.NewTokens(accessToken, now, now.AddSeconds(accessDurationSeconds).AddSeconds(-600), refreshToken);

        connection.Log.Write("NewTokens", new[]
        {
          (user.AccessExpiration - user.AccessTime).TotalSeconds.ToString(),
          user.AccessExpiration.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"),
          user.AccessTime.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"),
        });
      }
      catch (Exception)
      {
        // The reply is logged in redacted form, so a partly valid reply does not put token values
        // in the log.
        connection.Log.Write("ExtractTokens_Reply", new[] { "Json=" + RedactTokens(jsonReply) });

        return false;
      }

      return true;
    }

    /// <summary>
    /// Hide the token values of a JSON reply before it is logged
    /// </summary>
    /// <param name="jsonReply">The JSON reply</param>
    /// <returns>The reply without token values</returns>
    private static string RedactTokens(string jsonReply)
    {
      try
      {
        JObject jsonObject = JObject.Parse(jsonReply);
        foreach (string name in new[] { "access_token", "refresh_token", "id_token" })
        {
          if (jsonObject[name] != null)
          {
            jsonObject[name] = "***";
          }
        }

        // Every token field that is present becomes "***"; a reply that is not a JSON object goes
        // to the catch and is returned unchanged.
        return jsonObject.ToString();
      }
      catch (Exception)
      {
        return jsonReply;
      }
    }

    /// <summary>
    /// Convert a base64 URL string to a standard string
    /// Uses UTF8 encoding
    /// </summary>
    /// <param name="base64Url">The string to convert</param>
    /// <returns>The converted string</returns>
    private static string FromBase64Url(string base64Url)
    {
      string base64 = base64Url.Replace("-", "+").Replace("_", "/");
      // (length + 3) & -4 rounds up to a multiple of four: a length of 10 is padded to 12 with two
      // '='.
      return Encoding.UTF8.GetString(Convert.FromBase64String(base64.PadRight((base64.Length + 3) & (-4), '=')));
    }

    public static string PrepareInitialResponse(string email, string accessToken)
    {
      return Convert.ToBase64String(Encoding.ASCII.GetBytes(string.Format("user={0}{1}auth=Bearer {2}{3}{4}"
        , email
        , '\u0001'
        , accessToken
        , '\u0001'
        , '\u0001'
        )));
    }
    #endregion Refresh/New Tokens
  }
}
