/*
 * Runs ExporterExport end to end against a local SMTP sink and parses what arrives with MimeKit.
 * Host supplies saved setup data, documents and page images, and Host.Sta runs each script session
 * and returns its console output. Most tests call OpenScript, then BehindLicence, then set
 * DocumentData and call ReleaseDoc once per document. The export temp folder and the private
 * initialization flag are state the tests set up or inspect directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using BellaVio.Tests.Support;
using Kofax.ReleaseLib;
using MimeKit;
using Xunit;

namespace BellaVio.Tests
{
  public class ExportTests
  {
    [Fact]
    public void EachDocumentGoesOutAsItsOwnMail()
    {
      using (SmtpSink sink = new SmtpSink())
      {
        string folder = Host.Folder();
        ReleaseSetupData saved = Host.Saved(sink.Port, s =>
        {
          s.Cc.Add("boss@example.test", "Boss");
          s.Cc.Add("{@CcList}", "");
          s.ReadReceipt = true;
          s.AttachImageFile = true;
          s.FileType = ExporterSettings.ImageFileType.Tif;
          s.TifFormat = 2;
          s.MessageHtml = "<p>[Customer]</p><img src=\"[Document Thumbnail]\" width=\"[Document Thumbnail Width]\">";
          s.ThumbnailSize = new Size(100, 100);
        });
        string page = Host.Page(folder, "page.tif", 400, 200);

        ExporterExport export = new ExporterExport();
        string console = Host.Sta(() =>
        {
          Assert.Equal(KfxReturnValue.KFX_SUCCESS, export.OpenScript());
          BehindLicence(export);
          // The trailing commas in the Email value still give exactly one To mailbox.
          export.DocumentData = Host.Document(saved, 1, Values("a@example.test,,", "Acme", "c1@example.test;c2@example.test,Two,"), new[] { page });
          Assert.Equal(KfxReturnValue.KFX_SUCCESS, export.ReleaseDoc());
          export.DocumentData = Host.Document(saved, 2, Values("b@example.test", "Beta", ""), new[] { page });
          Assert.Equal(KfxReturnValue.KFX_SUCCESS, export.ReleaseDoc());
        });
        // A successful release writes nothing to the console.
        Assert.Equal("", console);

        // The sink hands back raw message text in arrival order, so mails[0] belongs to document
        // 1.
        List<MimeMessage> mails = sink.Wait(2).Select(Parse).ToList();
        Assert.Equal(2, mails.Count);
        MimeMessage first = mails[0];
        Assert.Equal("a@example.test", first.To.Mailboxes.Single().Address);
        Assert.Equal(new[] { "boss@example.test", "c1@example.test", "c2@example.test" }, first.Cc.Mailboxes.Select(m => m.Address).OrderBy(a => a));
        Assert.Equal("Two", first.Cc.Mailboxes.Single(m => m.Address == "c2@example.test").Name);
        Assert.Equal("Invoice Acme 1", first.Subject);
        // ReadReceipt asks for a read receipt to the sender's address.
        Assert.Equal("sender@example.test", first.Headers["Disposition-Notification-To"]);
        Assert.Equal("Dear Acme", first.TextBody.Trim());
        MimePart attachment = first.Attachments.OfType<MimePart>().Single();
        // The attachment is named "Doc_" plus the Customer value; its extension is checked on its
        // own below.
        Assert.Equal("Doc_Acme" + Path.GetExtension(attachment.FileName), attachment.FileName);
        Assert.Equal(".tif", Path.GetExtension(attachment.FileName).ToLowerInvariant());
        Assert.Equal("image/tiff", attachment.ContentType.MimeType);
        MimePart thumbnail = first.BodyParts.OfType<MimePart>().Single(p => p.ContentType.MimeType == "image/jpeg");
        // The thumbnail placeholder becomes a cid: reference to the JPEG part, and the width
        // placeholder becomes 100, the configured thumbnail width.
        Assert.Contains("src=\"cid:" + thumbnail.ContentId + "\" width=\"100\"", first.HtmlBody);
        Assert.StartsWith("<p>Acme</p>", first.HtmlBody);

        MimeMessage second = mails[1];
        Assert.Equal("b@example.test", second.To.Mailboxes.Single().Address);
        Assert.Equal("Invoice Beta 2", second.Subject);
        Assert.Equal("Doc_Beta", Path.GetFileNameWithoutExtension(second.Attachments.OfType<MimePart>().Single().FileName));
        Assert.Equal(new[] { "boss@example.test" }, second.Cc.Mailboxes.Select(m => m.Address));
      }
    }

    [Fact]
    public void FirstDocumentIsRefusedWithoutLicence()
    {
      // BehindLicence is not called, so the licence check runs and fails.
      ReleaseSetupData saved = Host.Saved(25);
      ExporterExport export = new ExporterExport();
      string console = Host.Sta(() =>
      {
        export.OpenScript();
        export.DocumentData = Host.Document(saved, 1, Values("a@example.test", "Acme", ""));
        Assert.Equal(KfxReturnValue.KFX_ERR_CONNECTOR, export.ReleaseDoc());
        export.DocumentData = Host.Document(saved, 2, Values("b@example.test", "Beta", ""));
        Assert.Equal(KfxReturnValue.KFX_ERR_CONNECTOR, export.ReleaseDoc());
      });
      // Both documents are refused, yet the console holds the licence message only once.
      Assert.Equal("SendMessage: No or invalid license activation code.", console.Trim());
    }

    [Fact]
    public void AFailureStopsTheLaterDocuments()
    {
      using (SmtpSink sink = new SmtpSink())
      {
        // A subject with an unknown placeholder makes the first document fail.
        ReleaseSetupData saved = Host.Saved(sink.Port, s => s.Subject = "Invoice {Unknown}");
        ExporterExport export = new ExporterExport();
        string console = Host.Sta(() =>
        {
          export.OpenScript();
          BehindLicence(export);
          export.DocumentData = Host.Document(saved, 1, Values("a@example.test", "Acme", ""));
          Assert.Equal(KfxReturnValue.KFX_ERR_CONNECTOR, export.ReleaseDoc());
          // The second document has valid settings and is still refused, because the earlier
          // failure stops the session.
          export.DocumentData = Host.Document(Host.Saved(sink.Port), 2, Values("b@example.test", "Beta", ""));
          Assert.Equal(KfxReturnValue.KFX_ERR_CONNECTOR, export.ReleaseDoc());
          // CloseScript reports nothing more after a failure.
          Assert.Equal(KfxReturnValue.KFX_SUCCESS, export.CloseScript());
        });
        Assert.Equal("SendMessage: Invalid subject.", console.Trim());
        // No mail reaches the sink, since the failed document stopped the whole session.
        Assert.Empty(sink.Messages);
      }
    }

    [Fact]
    public void EmptyFileNameIsRefused()
    {
      ReleaseSetupData saved = Host.Saved(25, s =>
      {
        s.AttachImageFile = true;
        s.FileName = "";
      });
      string pdf = Path.Combine(Host.Folder(), "document.pdf");
      File.WriteAllText(pdf, "%PDF-1.4");
      // The PDF is passed as the document's file, and attaching it with an empty file name is
      // refused.
      string console = Export(saved, Host.Document(saved, 1, Values("a@example.test", "Acme", ""), null, pdf), KfxReturnValue.KFX_ERR_CONNECTOR);
      Assert.Equal("SendMessage: Invalid file name.", console.Trim());
    }

    [Fact]
    public void EmptyToIsReleasedWithoutMailWhenAllowed()
    {
      using (SmtpSink sink = new SmtpSink())
      {
        ReleaseSetupData saved = Host.Saved(sink.Port, s => s.AllowNoTo = true);
        Assert.Equal("", Export(saved, Host.Document(saved, 1, Values("", "Acme", "")), KfxReturnValue.KFX_SUCCESS));
        // With AllowNoTo, an empty Email value is released without error and without any mail.
        Assert.Empty(sink.Wait(0));
      }
    }

    [Fact]
    public void ThumbnailKeepsTheAspectInsideItsBorder()
    {
      using (SmtpSink sink = new SmtpSink())
      {
        string folder = Host.Folder();
        ReleaseSetupData saved = Host.Saved(sink.Port, s =>
        {
          s.MessageHtml = "<img src=\"[Document Thumbnail]\" width=\"[Document Thumbnail Width]\" height=\"[Document Thumbnail Height]\">";
          s.ThumbnailSize = new Size(200, 300);
          s.ThumbnailBorder = 5;
          s.ThumbnailBorderColor = Color.Red;
          // -1 selects the last page, here the 1240 by 1754 page.
          s.ThumbnailPage = -1;
        });
        string[] pages = { Host.Page(folder, "1.tif", 50, 50), Host.Page(folder, "2.tif", 1240, 1754) };
        Export(saved, Host.Document(saved, 1, Values("a@example.test", "Acme", ""), pages), KfxReturnValue.KFX_SUCCESS);

        MimeMessage mail = Parse(sink.Wait(1).Single());
        // The image inside the 5 px border is 190 wide; 190 × 1754 / 1240 ≈ 268.8, rounded to 269,
        // plus 2 × 5 gives 279.
        Assert.Contains("width=\"200\" height=\"279\"", mail.HtmlBody);
        MimePart thumbnail = mail.BodyParts.OfType<MimePart>().Single(p => p.ContentType.MimeType == "image/jpeg");
        using (MemoryStream stream = new MemoryStream())
        {
          thumbnail.Content.DecodeTo(stream);
          using (Bitmap image = new Bitmap(stream))
          {
            Assert.Equal(new Size(200, 279), image.Size);
            // Pixel (1,1) lies inside the 5 px border, so it should be red.
            Color corner = image.GetPixel(1, 1);
            Assert.True(corner.R > 200 && corner.G < 60 && corner.B < 60, corner.ToString());
          }
        }
      }
    }

    [Fact]
    public void CloseScriptRemovesTheSessionsTempFiles()
    {
      using (SmtpSink sink = new SmtpSink())
      {
        string folder = Host.Folder();
        ReleaseSetupData saved = Host.Saved(sink.Port, s => s.MessageHtml = "<img src=\"[Document Thumbnail]\">");
        ExporterExport export = new ExporterExport();
        // The temp folder is derived from the exporter id and is shared by the whole process.
        string temp = GALRANIA.Common.Utilities.GetSpecialName(GALRANIA.Common.Utilities.SpecialName.ExportTempDirectory, ExporterSettings.Exporter.Id);
        Host.Sta(() =>
        {
          export.OpenScript();
          BehindLicence(export);
          export.DocumentData = Host.Document(saved, 77, Values("a@example.test", "Acme", ""), new[] { Host.Page(folder, "1.tif", 100, 100) });
          Assert.Equal(KfxReturnValue.KFX_SUCCESS, export.ReleaseDoc());
          Assert.NotEmpty(Directory.GetFiles(temp, "*", SearchOption.AllDirectories));
          Assert.Equal(KfxReturnValue.KFX_SUCCESS, export.CloseScript());
        });
        // CloseScript must leave the folder missing or without files.
        Assert.True(!Directory.Exists(temp) || Directory.GetFiles(temp, "*", SearchOption.AllDirectories).Length == 0);
      }
    }

    /// <summary>
    /// Runs one document through its own session past the licence check, checks the return value
    /// and returns the console output.
    /// </summary>
    private static string Export(ReleaseSetupData saved, ReleaseData document, KfxReturnValue expected)
    {
      ExporterExport export = new ExporterExport();
      return Host.Sta(() =>
      {
        export.OpenScript();
        BehindLicence(export);
        export.DocumentData = document;
        Assert.Equal(expected, export.ReleaseDoc());
      });
    }

    /// <summary>
    /// The tests start behind the first document's licence check, with the temp folder that the
    /// first document's settings open
    /// </summary>
    internal static void BehindLicence(ExporterExport export)
    {
      // Opens the temp folder that the first document's settings would otherwise open.
      GALRANIA.Common.TempDirectory.Open(ExporterSettings.Exporter.Id, 1000);
      // Reflection on the private field: if it is renamed, GetField returns null and this call
      // throws.
      typeof(ExporterExport).GetField("m_Initialized", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(export, true);
    }

    /// <summary>
    /// Builds the three index field values by name for one document.
    /// </summary>
    private static Dictionary<string, string> Values(string email, string customer, string ccList)
    {
      return new Dictionary<string, string> { { "Email", email }, { "Customer", customer }, { "CcList", ccList } };
    }

    /// <summary>
    /// Loads the sink's raw text as a UTF-8 stream into a MimeMessage.
    /// </summary>
    private static MimeMessage Parse(string text)
    {
      return MimeMessage.Load(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(text)));
    }
  }
}
