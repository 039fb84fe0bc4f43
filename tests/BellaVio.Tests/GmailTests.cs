/*
 * Checks two parts of a Gmail export. One test runs a single document export on an STA thread and
 * reads its console output. The other writes serialized objects to an error file and expects
 * Deserialize to accept only exceptions.
 */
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
    public void ExportGetsTheTokenFromTheHelperAndReachesGmail()
    {
      Support.Install.Register();
      // The callback puts the Gmail server type and a user name into the saved settings that the
      // document is built from.
      Kofax.ReleaseLib.ReleaseSetupData saved = Support.Host.Saved(25, s =>
      {
        s.ServerType = ExporterSettings.ServerTypeValue.Gmail;
        s.UserName = "someone@example.test";
      });
      ExporterExport export = new ExporterExport();
      string console = Support.Host.Sta(() =>
      {
        export.OpenScript();
        ExportTests.BehindLicence(export);
        export.DocumentData = Support.Host.Document(saved, 1, new System.Collections.Generic.Dictionary<string, string> { { "Email", "a@example.test" } });
        // A connector error is the expected result, and the console checks below show where the
        // export stopped.
        Assert.Equal(Kofax.ReleaseLib.KfxReturnValue.KFX_ERR_CONNECTOR, export.ReleaseDoc());
      });
      // Past the helper's token, the connection to Gmail fails for want of network.
      Assert.DoesNotContain("Missing access token", console);
      Assert.Contains("imap.gmail.com", console);
    }

    [Fact]
    public void BinderRefusesATypeThatIsNotAnException()
    {
      string fileName = Path.Combine(Support.Host.Folder(), "request.err");
      using (Stream stream = File.Create(fileName))
      {
        new BinaryFormatter().Serialize(stream, new System.Collections.Generic.List<string> { "not an exception" });
      }
      // A list of strings is not an exception, so Deserialize must throw. The same file rewritten
      // with an exception must come back with its message intact.
      Assert.Throws<SerializationException>(() => ExternalExeException.Deserialize(fileName));

      using (Stream stream = File.Create(fileName))
      {
        new BinaryFormatter().Serialize(stream, new InvalidOperationException("from the helper"));
      }
      Assert.Equal("from the helper", ExternalExeException.Deserialize(fileName).Message);
    }
  }
}
