using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

namespace BellaVio.Tests
{
  public class GmailTests
  {
    [Fact]
    public void LoginGetsTheTokenFromTheHelperAndReachesGmail()
    {
      Support.Install.Register();
      // As the setup dialog and the export settings do before any sign-in.
      GALRANIA.Common.TempDirectory.Open(ExporterSettings.Exporter.Id, 1000);
      using (Rebex.Net.Imap imap = new Rebex.Net.Imap())
      using (Rebex.Net.Smtp smtp = new Rebex.Net.Smtp())
      {
        Exception exc = Assert.ThrowsAny<Exception>(() => BellaVio.Gmail.GmailConnector.Login("someone@example.test", imap, smtp));
        Assert.NotEqual("Missing access token", exc.Message);
        Assert.Contains("imap.gmail.com", exc.ToString());
      }
    }

    [Fact]
    public void BinderRefusesATypeThatIsNotAnException()
    {
      string fileName = Path.Combine(Support.Host.Folder(), "request.err");
      using (Stream stream = File.Create(fileName))
      {
        new BinaryFormatter().Serialize(stream, new System.Collections.Generic.List<string> { "not an exception" });
      }
      Assert.Throws<SerializationException>(() => ExternalExeException.Deserialize(fileName));

      using (Stream stream = File.Create(fileName))
      {
        new BinaryFormatter().Serialize(stream, new InvalidOperationException("from the helper"));
      }
      Assert.Equal("from the helper", ExternalExeException.Deserialize(fileName).Message);
    }
  }
}
