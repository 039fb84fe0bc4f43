/*
 * Tests the Office 365 side of the connector. OfficeUser token storage must round-trip through
 * SaveUserInfo and UserInfo. Connect accepts or refuses users by the age of their tokens. A token
 * reply with an error or without a code must not pass as success. Log must place each run in the
 * next numbered folder. Two members, HttpWrapper.NewTokens and the Log constructor, are not
 * public, so they are reached through reflection. A one-shot HttpListener on a free loopback port
 * serves the JSON error reply.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using BellaVio.Office;
using Xunit;

namespace BellaVio.Tests
{
  public class OfficeTests
  {
    [Fact]
    public void SavedUserInfoGivesTheTokensBack()
    {
      // The GUID in the name stops a user saved by an earlier run from being read back instead.
      OfficeUser user = new OfficeUser { Name = "saved." + Guid.NewGuid().ToString("N") + "@example.test" };
      DateTime time = new DateTime(2026, 12, 1, 10, 20, 30);
      user.NewTokens("access-1", time, time.AddHours(1), "refresh-1");
      OfficeUser.SaveUserInfo(user);

      OfficeUser read = OfficeUser.UserInfo(user.Name);
      Assert.Equal(user.Name, read.Name);
      Assert.Equal("access-1", read.AccessToken);
      Assert.Equal("refresh-1", read.RefreshToken);
      Assert.Equal(time, read.AccessTime);
      Assert.Equal(time.AddHours(1), read.AccessExpiration);
      string nobody = "nobody." + Guid.NewGuid().ToString("N");
      // A name that was never saved still yields a user carrying that name, but without connection
      // info.
      OfficeUser first = OfficeUser.UserInfo(nobody);
      Assert.False(first.HasConnectInfo);
      Assert.Equal(nobody, first.Name);
    }

    [Fact]
    public void ExportQueueRefusesMissingAndStaleLogins()
    {
      OfficeConnection connection = new OfficeConnection();
      // A user with no tokens at all is refused with a message different from the one for stale
      // tokens.
      Exception none = Assert.Throws<Exception>(() => connection.Connect("", true, 100, 30, new OfficeUser()));
      Assert.Contains("requires a login", none.Message);

      OfficeUser old = new OfficeUser { Name = "old@example.test" };
      // Tokens issued 90 days ago are refused and tokens issued 88 days ago are accepted, so the
      // age cut-off in Connect lies between those two values.
      old.NewTokens("access", DateTime.Now.AddDays(-90), DateTime.Now.AddDays(-90).AddHours(1), "refresh");
      Exception stale = Assert.Throws<Exception>(() => connection.Connect("", true, 100, 30, old));
      Assert.Contains("requires a new login", stale.Message);

      OfficeUser recent = new OfficeUser { Name = "recent@example.test" };
      recent.NewTokens("access", DateTime.Now.AddDays(-88), DateTime.Now.AddDays(-88).AddHours(1), "refresh");
      connection.Connect("", true, 100, 30, recent);
      Assert.Same(recent, connection.User);
    }

    [Fact]
    public void NewTokensWithoutCodeGivesFalse()
    {
      OfficeConnection connection = new OfficeConnection();
      connection.Connect("", true, 100, 30, Recent());
      // The query carries an error and no code, so NewTokens must answer false rather than
      // succeed.
      Assert.False(OfficeConnector.NewTokens(connection, "?state=x&error=access_denied"));
    }

    [Fact]
    public void JsonErrorReplyBecomesOffice365Error()
    {
      int port = FreePort();
      using (HttpListener listener = new HttpListener())
      {
        listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
        listener.Start();
        // The server thread answers exactly one request, with status 401 and a JSON error body. It
        // is joined only after the call has failed, so GetContext does not block the test forever.
        Thread server = new Thread(() =>
        {
          HttpListenerContext context = listener.GetContext();
          byte[] body = Encoding.UTF8.GetBytes("{\"status\":401,\"code\":\"InvalidGrant\",\"message\":\"Token expired\"}");
          context.Response.StatusCode = 401;
          context.Response.ContentType = "application/json";
          context.Response.OutputStream.Write(body, 0, body.Length);
          context.Response.Close();
        });
        server.Start();

        Type wrapper = typeof(OfficeConnector).Assembly.GetType("BellaVio.Office.HttpWrapper");
        // NewTokens is a non-public static method, so it is invoked by reflection. Any exception
        // it throws therefore arrives wrapped in TargetInvocationException.
        MethodInfo newTokens = wrapper.GetMethod("NewTokens", BindingFlags.NonPublic | BindingFlags.Static);
        TargetInvocationException exc = Assert.Throws<TargetInvocationException>(() => newTokens.Invoke(null, new object[]
        {
          string.Format("http://127.0.0.1:{0}/token", port), new Dictionary<string, string> { { "grant_type", "refresh_token" } }
        }));
        // The expected text is assembled from the body's status, code and message fields: 401,
        // InvalidGrant and Token expired.
        Assert.Equal("Office 365 error: (401) InvalidGrant: Token expired", exc.InnerException.Message);
        server.Join();
      }
    }

    [Fact]
    public void LogWritesEachRunIntoTheNextNumberedFolder()
    {
      string root = Support.Host.Folder();
      Directory.CreateDirectory(Path.Combine(root, "000"));
      // With folder 000 already present, the first write must create 001 and nothing beyond it.
      // The constructor is non-public, so Activator builds the Log with the root folder as its
      // argument.
      Log log = (Log)Activator.CreateInstance(typeof(Log), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { root }, null);
      log.Write("Step", "value");
      Assert.Single(Directory.GetFiles(Path.Combine(root, "001")));
      Assert.False(Directory.Exists(Path.Combine(root, "002")));
    }

    /// <summary>
    /// Tokens issued now and valid for one hour, young enough for Connect to accept the user.
    /// </summary>
    private static OfficeUser Recent()
    {
      OfficeUser user = new OfficeUser { Name = "user@example.test" };
      user.NewTokens("access", DateTime.Now, DateTime.Now.AddHours(1), "refresh");
      return user;
    }

    /// <summary>
    /// Binding to port 0 makes the system pick an unused loopback port. The listener is stopped at
    /// once so that HttpListener can take that port.
    /// </summary>
    private static int FreePort()
    {
      System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
      probe.Start();
      int port = ((IPEndPoint)probe.LocalEndpoint).Port;
      probe.Stop();
      return port;
    }
  }
}
