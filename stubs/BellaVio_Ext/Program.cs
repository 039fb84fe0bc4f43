// Stand-in for BellaVio_Ext.exe, the Gmail sign-in helper that GmailConnector starts: the real
// helper signs in with Google, a sign-in service that is not rebuilt here. This one answers the
// same request with an access token that it makes, the email address and the SASL XOAUTH2
// initial response for them, so that the caller goes on to the connection to Gmail's servers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace BellaVio_Ext
{
  static class Program
  {
    /// <summary>
    /// Serves the request file named by the one argument; a failure goes into the request's
    /// .err file and gives exit code 1.
    /// </summary>
    static int Main(string[] args)
    {
      if (args.Length != 1)
      {
        Console.Error.WriteLine("Usage: BellaVio_Ext <request file>");
        return 2;
      }

      try
      {
        ServeRequest(args[0]);
        return 0;
      }
      catch (Exception x)
      {
        WriteException(Path.ChangeExtension(args[0], ".err"), x);
        return 1;
      }
    }

    /// <summary>
    /// Reads the request's Name=Value lines and writes the info file for GetGmailAccessInfo version 1
    /// </summary>
    private static void ServeRequest(string requestFileName)
    {
      Dictionary<string, string> request = ReadRequest(requestFileName);
      string method = Value(request, "Method");
      if (method != "GetGmailAccessInfo")
      {
        throw new NotSupportedException(string.Format("Unsupported method: {0}", method));
      }
      string version = Value(request, "Version");
      if (version != "1")
      {
        throw new NotSupportedException(string.Format("Unsupported version of {0}: {1}", method, version));
      }
      string infoFileName = Value(request, "InfoFileName");
      if (string.IsNullOrEmpty(infoFileName))
      {
        throw new ArgumentException("Missing InfoFileName in the request.");
      }

      // An empty user name asks for a new sign-in: the account is then this machine's user.
      string emailAddress = Value(request, "UserName");
      if (string.IsNullOrEmpty(emailAddress))
      {
        emailAddress = string.Format("{0}@gmail.com", Environment.UserName.ToLowerInvariant());
      }
      string accessToken = Guid.NewGuid().ToString("N");

      File.WriteAllLines(infoFileName, new[]
        {
          accessToken,
          emailAddress,
          InitialResponse(emailAddress, accessToken),
        });
    }

    /// <summary>
    /// The request's Name=Value lines; a name without a value maps to an empty string
    /// </summary>
    private static Dictionary<string, string> ReadRequest(string fileName)
    {
      Dictionary<string, string> request = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
      foreach (string line in File.ReadAllLines(fileName))
      {
        int index = line.IndexOf('=');
        if (0 < index)
        {
          request[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim();
        }
      }
      return request;
    }

    private static string Value(Dictionary<string, string> request, string name)
    {
      string value;
      return request.TryGetValue(name, out value) ? value : string.Empty;
    }

    /// <summary>
    /// The SASL XOAUTH2 initial response: Base64 of "user=address^Aauth=Bearer token^A^A"
    /// </summary>
    private static string InitialResponse(string emailAddress, string accessToken)
    {
      return Convert.ToBase64String(Encoding.ASCII.GetBytes(string.Format("user={0}{1}auth=Bearer {2}{1}{1}", emailAddress, '\u0001', accessToken)));
    }

    /// <summary>
    /// Writes the exception with a BinaryFormatter, as ExternalExeException.Deserialize reads it
    /// </summary>
    private static void WriteException(string fileName, Exception x)
    {
      using (Stream stream = File.Create(fileName))
      {
        new BinaryFormatter().Serialize(stream, x);
      }
    }
  }
}
