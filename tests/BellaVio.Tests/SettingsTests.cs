/*
 * Tests how exporter settings are stored in a setup's custom properties and links, and how they
 * are read back. One test writes every setting through ActionEvent, reads them into a fresh
 * ExporterSettings and compares each private field by reflection. A theory writes each of ten key
 * layouts with the Serializer and checks which values each version supplies and which fall back to
 * a default. Another test breaks a valid layout and expects all defaults. The rest check the order
 * of document index values and the return codes of setup actions.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using BellaVio.Tests.Support;
using GALRANIA.Common;
using GALRANIA.Common.Kofax;
using Kofax.ReleaseLib;
using Rebex.Net;
using Xunit;

namespace BellaVio.Tests
{
  public class SettingsTests
  {
    [Fact]
    public void SavedSettingsComeBackWithLinksForEachField()
    {
      ReleaseSetupData setup = Host.Setup();
      ExporterSettings settings = new ExporterSettings(setup);
      settings.ServerType = 0;
      settings.ServerAddress = "mail.example.test";
      settings.Ssl = 2;
      settings.SslAllowedVersions = TlsVersion.TLS12;
      settings.Port = 587;
      settings.UserName = "user";
      settings.Password = "secret password";
      settings.DeleteOutgoing = true;
      settings.Timeout = 45;
      settings.Log = true;
      settings.From = "from@example.test";
      settings.FromName = "From Name";
      settings.TestTo = "test@example.test";
      settings.To = "Email";
      settings.AllowNoTo = true;
      settings.Cc.Add("cc@example.test", "Cc Name");
      settings.Cc.Add("{@CcList}", "");
      settings.Subject = "Subject {@Customer}";
      settings.ReadReceipt = true;
      settings.MessageText = "Text [Customer]";
      settings.MessageHtml = "<b>[Customer]</b>\r\n<i>x</i>";
      settings.ThumbnailPage = -1;
      settings.ThumbnailSize = new Size(120, 160);
      settings.ThumbnailBorder = 3;
      settings.ThumbnailBorderColor = Color.FromArgb(255, 10, 20, 30);
      settings.ImageFileName = "/tmp/logo.png";
      settings.AttachImageFile = false;
      settings.FileName = "File {DocumentNumber}";
      settings.FileType = ExporterSettings.ImageFileType.Tif;
      settings.TifFormat = 2;

      // This action writes the settings into AppliedCustomProperties and AppliedLinks. The next
      // check requires that the password text appears in none of the stored values.
      Assert.Equal(KfxReturnValue.kSuccess, settings.ActionEvent(KfxActionValue.kActionAfterProcessDoc, "", ""));
      Assert.DoesNotContain(setup.AppliedCustomProperties.Cast<KeyValuePair<string, string>>(), p => p.Value.Contains("secret password"));

      // The applied properties and links are wrapped in a new setup, so the read goes through the
      // same constructor path as a stored configuration.
      ExporterSettings read = new ExporterSettings(new ReleaseSetupData(Host.Fields, setup.AppliedCustomProperties, setup.AppliedLinks));
      Assert.False(read.UsingDefaults);
      // Every private instance field declared on ExporterSettings is compared with Equals, so a
      // newly added field falls under this check by itself. Cc and IndexFieldOrder are collections
      // that this Equals would compare by reference, so they get their own checks below.
      // UsingDefaults is left out because only the read copy is asserted on it.
      foreach (System.Reflection.FieldInfo field in typeof(ExporterSettings).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
      {
        if (field.Name != "Cc" && field.Name != "IndexFieldOrder" && field.Name != "UsingDefaults")
        {
          Assert.True(Equals(field.GetValue(settings), field.GetValue(read)), field.Name);
        }
      }
      Assert.Equal(settings.Cc, read.Cc);
      Assert.Equal(Host.Fields, read.IndexFieldOrder);
      // One link is expected per host field, in field order, and each link's destination equals
      // its source.
      Assert.Equal(Host.Fields, setup.AppliedLinks.Cast<Link>().Select(link => link.Source));
      Assert.All(setup.AppliedLinks.Cast<Link>(), link => Assert.Equal(link.Destination, link.Source));
      Assert.False(setup.KofaxPDFReleaseScriptEnabled);
    }

    /// <summary>
    /// Writes the keys of every layout, then reads them back as the layout given
    /// </summary>
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    [InlineData(8)]
    [InlineData(9)]
    public void EachLayoutReadsItsOwnKeys(int version)
    {
      ReleaseSetupData setup = Host.Setup();
      // The keys are written straight through the Serializer into CustomProperties rather than
      // through ActionEvent, so each layout version can be produced exactly.
      using (Serializer s = new Serializer(ExporterSettings.Exporter.Id, setup.CustomProperties))
      {
        Layout(s, version);
      }

      ExporterSettings read = new ExporterSettings(setup);
      Assert.False(read.UsingDefaults);
      Assert.Equal("server.example.test", read.ServerAddress);
      // Layout writes SSL as true below version 3 and as 2 from version 3 on, and both forms must
      // read back as 2.
      Assert.Equal(2, read.Ssl);
      Assert.Equal("pw", read.Password);
      // Cc comes back as a SortedList keyed by address, with the names as values.
      Assert.Equal(new SortedList<string, string> { { "a@example.test", "A" }, { "b@example.test", "B" } }, read.Cc);
      // The field order keys are written for every version, but version 0 must yield an empty
      // order. From version 1 on, the order is CcList then Email, as written.
      Assert.Equal(version >= 1 ? new[] { "CcList", "Email" } : new string[0], read.IndexFieldOrder);
      Assert.Equal(version >= 2 ? false : true, read.AttachImageFile);
      // Thumbnail keys are also written for every version, yet only versions 3 and up honour them.
      // Earlier layouts must give page 1 and size 600 by 800.
      Assert.Equal(version >= 3 ? 4 : 1, read.ThumbnailPage);
      Assert.Equal(version >= 3 ? new Size(10, 20) : new Size(600, 800), read.ThumbnailSize);
      Assert.Equal(version >= 4, read.ReadReceipt);
      // Below version 5 the stored TLS 1.2 value is ignored, and TLS 1.0, 1.1 and 1.2 together are
      // expected.
      Assert.Equal(version >= 5 ? TlsVersion.TLS12 : TlsVersion.TLS10 | TlsVersion.TLS11 | TlsVersion.TLS12, read.SslAllowedVersions);
      Assert.Equal(version >= 6 ? 2 : 0, read.ServerType);
      Assert.Equal(version >= 7, read.DeleteOutgoing);
      Assert.Equal(version >= 8, read.Log);
      // Before version 9 the written FileType and TifFormat are ignored, leaving Pdf and -1.
      Assert.Equal(version >= 9 ? ExporterSettings.ImageFileType.Tif : ExporterSettings.ImageFileType.Pdf, read.FileType);
      Assert.Equal(version >= 9 ? 2 : -1, read.TifFormat);
    }

    [Theory]
    [InlineData("unknown layout")]
    [InlineData("missing key")]
    [InlineData("duplicate Cc")]
    public void BrokenSettingsFallBackToDefaults(string fault)
    {
      ReleaseSetupData setup = Host.Setup();
      using (Serializer s = new Serializer(ExporterSettings.Exporter.Id, setup.CustomProperties))
      {
        // Each fault starts from a complete version 9 layout that reads correctly in the theory
        // above.
        Layout(s, 9);
        if (fault == "unknown layout")
        {
          // Version 10 is one past the newest layout the theory covers.
          s.Write("Version", 10);
        }
        else if (fault == "duplicate Cc")
        {
          // Overwriting address 1 with the address of entry 0 leaves two Cc entries under the same
          // address, which cannot both be keys of the sorted Cc list.
          s.Write("Cc.Address.1", "a@example.test");
        }
      }
      if (fault == "missing key")
      {
        // The stored key is found by its ending, so any prefix the Serializer puts before the bare
        // name does not matter.
        setup.CustomProperties.Remove(setup.CustomProperties.Cast<KeyValuePair<string, string>>().First(p => p.Key.EndsWith("Subject")).Key);
      }

      ExporterSettings read = new ExporterSettings(setup);
      // Any of the three faults must discard every stored value, not just the faulty one. The
      // server address, port, timeout and Cc therefore all show their defaults.
      Assert.True(read.UsingDefaults);
      Assert.Equal(string.Empty, read.ServerAddress);
      Assert.Equal(25, read.Port);
      Assert.Equal(100, read.Timeout);
      Assert.Empty(read.Cc);
      Assert.EndsWith("dorrenia_140x45.png", read.ImageFileName);
      // The default image path must come back resolved, with no percent sign left in it.
      Assert.DoesNotContain("%", read.ImageFileName);
    }

    [Fact]
    public void DocumentValuesFollowTheSavedFieldOrder()
    {
      ReleaseSetupData setup = Host.Setup("Email", "Customer", "CcList");
      // This run saves the field order Email, Customer, CcList through the after-process-doc
      // action.
      new ExporterSettings(setup).ActionEvent(KfxActionValue.kActionAfterProcessDoc, "", "");
      // The links arrive in another order than the fields were saved in.
      Links links = new Links();
      links.Add("CcList", KfxLinkSourceType.Index, "CcList");
      links.Add("Customer", KfxLinkSourceType.Index, "Customer");
      links.Add("Email", KfxLinkSourceType.Index, "Email");
      ReleaseData document = new ReleaseData(1, "Batch", new Dictionary<string, string> { { "Email", "e" }, { "Customer", "c" }, { "CcList", "l" } },
        null, null, setup.AppliedCustomProperties, links);

      // The links were added in the reverse order, yet names and values must come out in the saved
      // field order, each value still paired with its own field.
      KfxIndexValue[] values = new ExporterSettings(document).DocumentIndexValues;
      Assert.Equal(new[] { "Email", "Customer", "CcList" }, values.Select(v => v.Name));
      Assert.Equal(new[] { "e", "c", "l" }, values.Select(v => v.Value));
    }

    [Fact]
    public void ActionEventsAnswerAsTheHostExpects()
    {
      ReleaseSetupData setup = Host.Setup();
      // Actions 2 and 11 succeed on the setup the settings were saved with.
      Assert.Equal(KfxReturnValue.kSuccess, new ExporterSetup { SetupData = setup }.ActionEvent(2));
      Assert.NotNull(setup.AppliedCustomProperties);
      Assert.Equal(KfxReturnValue.kSuccess, new ExporterSetup { SetupData = setup }.ActionEvent(11));

      ReleaseSetupData changed = new ReleaseSetupData(new[] { "Email", "Customer" }, setup.AppliedCustomProperties, setup.AppliedLinks);
      // With a field list that differs from the saved links, action 11 fails, action 99 is
      // unsupported and action 7 still succeeds.
      Assert.Equal(KfxReturnValue.kError, new ExporterSetup { SetupData = changed }.ActionEvent(11));
      Assert.Equal(KfxReturnValue.kUnsupported, new ExporterSetup { SetupData = changed }.ActionEvent(99));
      Assert.Equal(KfxReturnValue.kSuccess, new ExporterSetup { SetupData = changed }.ActionEvent(7));
    }

    /// <summary>
    /// Writes every key for the given layout version. All keys except SSL are written the same way
    /// for every version, so the differences the theory expects come from how the reader treats
    /// each version number. The Cc.Count and IndexFieldOrder.Count keys give how many indexed
    /// entries follow, counting from 0.
    /// </summary>
    private static void Layout(Serializer s, int version)
    {
      s.Write("Version", version);
      s.Write("ServerType", 2);
      s.Write("ServerAddress", "server.example.test");
      if (version < 3)
      {
        s.Write("SSL", true);
      }
      else
      {
        s.Write("SSL", 2);
      }
      s.Write("SSLAllowedVersions", (int)TlsVersion.TLS12);
      s.Write("Port", 25);
      s.Write("UserName", "user");
      // The password and the image path go through their own writer methods rather than plain
      // Write, and the password must read back as "pw".
      s.WritePassword("Password", "pw");
      s.Write("DeleteOutgoing", true);
      s.Write("Timeout", 30);
      s.Write("Log", true);
      foreach (string name in new[] { "From", "FromName", "TestTo", "To", "Subject", "MessageText", "MessageHtml", "FileName" })
      {
        s.Write(name, name);
      }
      s.Write("AllowNoTo", false);
      s.Write("Cc.Count", 2);
      s.Write("Cc.Address.0", "a@example.test");
      s.Write("Cc.Name.0", "A");
      s.Write("Cc.Address.1", "b@example.test");
      s.Write("Cc.Name.1", "B");
      s.Write("SendDelay", 3);
      s.Write("ReadReceipt", true);
      s.Write("IndexFieldPrefix", "[");
      s.Write("IndexFieldPostfix", "]");
      s.Write("ThumbnailPage", 4);
      s.Write("ThumbnailSize", new Size(10, 20));
      s.Write("ThumbnailBorder", 1);
      s.Write("ThumbnailBorderColor", Color.Red);
      s.WritePath("ImageFileName", "/tmp/image.png");
      s.Write("AttachImageFile", false);
      s.Write("FileType", 1);
      s.Write("TifFormat", 2);
      s.Write("IndexFieldOrder.Count", 2);
      s.Write("IndexFieldOrder.Name.0", "CcList");
      s.Write("IndexFieldOrder.Name.1", "Email");
    }
  }
}
