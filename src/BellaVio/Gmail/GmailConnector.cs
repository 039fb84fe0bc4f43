/*
 * Logs a Gmail user into IMAP and SMTP over implicit TLS with OAuth 2.0, using access data fetched
 * by a separate helper executable. The request goes to the helper through a temporary ini file
 * naming the method, version, user and an info file. The helper writes the token, address and
 * initial response to that info file, or a serialized exception to an .err file beside the ini.
 * The helper's folder is found through a registry key named after this assembly's Guid attribute.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

using GALRANIA.Common;
using Microsoft.Win32;
using Rebex.Net;

namespace BellaVio.Gmail
{
  /// <summary>
  /// Handles login using Gmail
  /// </summary>
  class GmailConnector
  {
    /// <summary>
    /// Get the access token and email address by calling the external BellaVio_Ext.exe
    /// </summary>
    internal static string Login(string userName, Imap imap, Smtp smtp)
    {
      string accessToken, emailAddress, initialResponse;
      GetGmailAccessInfo(userName, out accessToken, out emailAddress, out initialResponse);
      // A nonzero exit code or a missing info file leaves the token as the empty string set at the
      // start of GetGmailAccessInfo, and that case ends here.
      if (string.IsNullOrEmpty(accessToken))
      {
        throw new Exception("Missing access token");
      }

      imap.Connect("imap.gmail.com", SslMode.Implicit);
      // Both logins pass the helper's prepared initial response, not the raw access token.
      imap.Login(initialResponse, ImapAuthentication.OAuth20);

      smtp.Connect("smtp.gmail.com", SslMode.Implicit);
      smtp.Login(initialResponse, SmtpAuthentication.OAuth20);

      return emailAddress;
    }

    /// <summary>
    /// Get gmail OAuth2 information by calling an external EXE
    /// </summary>
    private static void GetGmailAccessInfo(string userName, out string accessToken, out string emailAddress, out string initialResponse)
    {
      accessToken = emailAddress = initialResponse = string.Empty;
      string tempFile = TempDirectory.NewFileName(".ini");
      // The error file has the ini file's path with only the extension changed; the helper
      // receives only the ini path, so both sides rely on this naming.
      string errorFile = Path.ChangeExtension(tempFile, ".err");
      string infoFile = TempDirectory.NewFileName(".txt");
      try
      {
        File.WriteAllLines(tempFile, new[]
          {
            string.Format("Method={0}", "GetGmailAccessInfo"),
            string.Format("Version={0}", 1),
            string.Format("UserName={0}", userName),
            string.Format("InfoFileName={0}", infoFile),
          });

        string guid = ((GuidAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(GuidAttribute), false)).Value;
        // The install folder comes from the registry entry under this assembly's own Guid
        // attribute; a missing entry is reported here.
        string keyName = string.Format("SOFTWARE\\DorreNia\\{0}", guid);
        string installLocation = RegistryValue(keyName, "InstallLocation");
        if (string.IsNullOrEmpty(installLocation))
        {
          throw new Exception("Missing install location in the registry: HKLM\\" + keyName);
        }
        // InstallLocation's parent directory holds the bin folder: for example, the value C:\App\
        // gives C:\App, so the helper path becomes C:\App\bin\BellaVio_Ext.exe.
        string installDirectory = Path.GetDirectoryName(installLocation);

        Process process = new Process();
        process.StartInfo.FileName = Path.Combine(Path.Combine(installDirectory, "bin"), "BellaVio_Ext.exe");
        process.StartInfo.Arguments = tempFile;
        process.Start();
        // Waits with no timeout, because the files the helper writes are read right after it
        // exits.
        process.WaitForExit();
        int exitCode = process.ExitCode;
        process.Dispose();

        // A serialized exception from the helper takes precedence over the exit code and is
        // rethrown unchanged.
        Exception exc = ExternalExeException.Deserialize(errorFile);
        if (exc != null)
        {
          throw exc;
        }

        if ((0 == exitCode) && File.Exists(infoFile))
        {
          string[] accessInfo = File.ReadAllLines(infoFile);
          // The info file must hold at least three lines, in the order token, address, initial
          // response; fewer lines throw IndexOutOfRangeException.
          accessToken = accessInfo[0];
          emailAddress = accessInfo[1];
          initialResponse = accessInfo[2];
        }
      }
      finally
      {
        // All three temp files are deleted whether the helper succeeded or an exception was
        // thrown.
        Utilities.DeleteFile(tempFile);
        Utilities.DeleteFile(errorFile);
        Utilities.DeleteFile(infoFile);
      }
    }

    /// <summary>
    /// Get a registry value from the local machine hive
    /// </summary>
    internal static string RegistryValue(string keyName, string valueName)
    {
      try
      {
        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName))
        {
          // A missing key makes key null; that exception, like any other registry error, is
          // caught, so the caller gets an empty string. A value that is not a string gives null.
          return key.GetValue(valueName) as string;
        }
      }
      catch (Exception)
      { }

      return string.Empty;
    }
  }
}
