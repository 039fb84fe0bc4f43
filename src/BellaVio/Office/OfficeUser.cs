using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Globalization;

using GALRANIA.Common;

namespace BellaVio.Office
{
  /// <summary>
  /// Office user data
  /// </summary>
  public class OfficeUser
  {
    /// <summary>
    /// Do we have connection information?
    /// </summary>
    public bool HasConnectInfo { get { return !string.IsNullOrEmpty(AccessToken) && !string.IsNullOrEmpty(RefreshToken); } }

    /// <summary>
    /// Is this connected for sending mail?
    /// </summary>
    public bool Connected { get { return !string.IsNullOrEmpty(AccessToken) && DateTime.Now < AccessExpiration && !string.IsNullOrEmpty(RefreshToken); } }

    /// <summary>
    /// User name
    /// </summary>
    public string Name = "";

    /// <summary>
    /// The access token
    /// </summary>
    public string AccessToken = "";

    /// <summary>
    /// The access time
    /// </summary>
    internal DateTime AccessTime = DateTime.MinValue;

    /// <summary>
    /// The access expiration
    /// </summary>
    internal DateTime AccessExpiration = DateTime.MinValue;

    /// <summary>
    /// The refresh token
    /// </summary>
    internal string RefreshToken = "";

    /// <summary>
    /// Default constructor
    /// </summary>
    public OfficeUser()
    { }

    /// <summary>
    /// Named constructor
    /// </summary>
    /// <param name="name">User names</param>
    internal OfficeUser(string name)
    {
      Name = name;
    }

    /// <summary>
    /// Set the tokens
    /// </summary>
    /// <param name="accessToken">Access token</param>
    /// <param name="accessTime">Access time</param>
    /// <param name="accessExpiration">Access expiration</param>
    /// <param name="refreshToken">Refresh token</param>
    public void NewTokens(string accessToken, DateTime accessTime, DateTime accessExpiration, string refreshToken)
    {
      AccessToken = accessToken;
      AccessTime = accessTime;
      AccessExpiration = accessExpiration;
      RefreshToken = refreshToken;
    }

    /// <summary>
    /// Get user info for name - or a new object
    /// </summary>
    /// <param name="userName">User name</param>
    /// <returns>User information</returns>
    public static OfficeUser UserInfo(string userName)
    {
      try
      {
        const int versionCurrent = 0;

        string[] data = File.ReadAllLines(TokensFile(userName), Encoding.UTF8);
        // Only the version "0" layout is read; any other version, a missing file, or a short or
        // bad file gives a user of that name without tokens.
        if (data[0] == versionCurrent.ToString())
        {
          OfficeUser user = new OfficeUser(userName);
          // Dates are parsed with the invariant culture to match how SaveUserInfo writes them.
          user.NewTokens(data[1], Convert.ToDateTime(data[2], CultureInfo.InvariantCulture), Convert.ToDateTime(data[3], CultureInfo.InvariantCulture), data[4]);
          return user;
        }
        else
        {
          // can't handle it
          throw new Exception("Deserialization: Unexpected version.");
        }
      }
      catch (Exception)
      {
      }

      return new OfficeUser(userName);
    }

    /// <summary>
    /// Save user info for name
    /// </summary>
    /// <param name="user">Owner object</param>
    public static void SaveUserInfo(OfficeUser user)
    {
      // The line order must match what UserInfo reads: version, access token, time, expiration,
      // refresh token.
      File.WriteAllLines(TokensFile(user.Name), new[]
      {
        "0",
        user.AccessToken,
        user.AccessTime.ToString(CultureInfo.InvariantCulture),
        user.AccessExpiration.ToString(CultureInfo.InvariantCulture),
        user.RefreshToken
      }, Encoding.UTF8);
    }

    private static string TokensFile(string userName)
    {
      string path = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DorreNia\\Express\\ExportConnectors"), "Office"), "Tokens");
      Directory.CreateDirectory(path);
      // Characters not allowed in a path are replaced by HTML-style codes; characters that are
      // invalid only in file names are not replaced.
      return Path.Combine(path, string.Format("User_{0}.CBTokens", Path.GetInvalidPathChars().Aggregate(userName, (current, ch) => current.Replace(ch.ToString(), string.Format("&#x{0:x2};", (int)ch))))); // watch out for HTML character codes
    }
  }
}
