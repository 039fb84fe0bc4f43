/*
 * Drives the setup dialog through the Ui helper. Each test passes Ui.Run an action that opens the
 * dialog, followed by steps for the forms and message boxes expected in turn, and then checks the
 * messages that Ui collected. The tests cover several behaviours. RunUI shows the saved values,
 * and cancelling applies nothing. OK validates fields in a fixed order and will not save without
 * activation. Test sends a mail to a local SMTP sink. Server type and TLS versions map both ways.
 * Only some action codes open the dialog, and activation reports a refusal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BellaVio.Dialog;
using BellaVio.Tests.Support;
using Kofax.ReleaseLib;
using MimeKit;
using Rebex.Net;
using Xunit;

namespace BellaVio.Tests
{
  public class SetupDialogTests
  {
    [Fact]
    public void RunUIShowsTheSavedSettingsAndCancelKeepsThem()
    {
      ReleaseSetupData saved = Host.Saved(2525, s => s.Cc.Add("cc@example.test", "Cc"));
      ReleaseSetupData setup = new ReleaseSetupData(Host.Fields, saved.AppliedCustomProperties, saved.AppliedLinks);
      string caption = null, address = null, subject = null, cc = null, to = null;
      object[] fields = null;
      KfxReturnValue result = KfxReturnValue.kError;

      // The predicate step waits until a SetupDialog exists whose caption contains "mode", and
      // only then are the controls read.
      Ui ui = Ui.Run(() => result = new ExporterSetup { SetupData = setup }.RunUI(),
        u => Ui.Form<SetupDialog>() != null && Ui.Form<SetupDialog>().Text.Contains("mode"),
        Ui.On<SetupDialog>(dialog =>
        {
          caption = dialog.Text;
          address = Ui.Control<TextBox>(dialog, "txtServerAddress").Text;
          subject = Ui.Control<TextBox>(dialog, "txtSubject").Text;
          cc = Ui.Control<TextBox>(dialog, "txtCc").Text;
          to = Ui.Control<ComboBox>(dialog, "lstTo").Text;
          fields = Ui.Control<ComboBox>(dialog, "lstTo").Items.Cast<object>().ToArray();
          // Blanking the server address makes OK show a message, which is closed. Cancel then ends
          // the dialog, so RunUI returns success while AppliedCustomProperties stays null.
          Ui.Control<TextBox>(dialog, "txtServerAddress").Text = "";
          Ui.Click(dialog, "btnOK");
        }),
        Ui.CloseMessage,
        Ui.On<SetupDialog>(dialog => Ui.Click(dialog, "btnCancel")));

      Assert.Equal(KfxReturnValue.KFX_REL_SUCCESS, result);
      Assert.Equal("Email for Kofax Capture - 1.0.0 - Setup - Demonstration mode", caption);
      Assert.Equal("127.0.0.1", address);
      Assert.Equal("Invoice {@Customer} {DocumentNumber}", subject);
      // The Cc box shows each entry as its address, a comma and its name.
      Assert.Equal("cc@example.test, Cc", cc);
      Assert.Equal("Email", to);
      // The recipient list offers every host field, in host field order.
      Assert.Equal(Host.Fields, fields.Select(f => f.ToString()));
      Assert.Equal(new[] { "Please provide a server address." }, ui.Messages);
      Assert.Null(setup.AppliedCustomProperties);
    }

    [Fact]
    public void OkChecksInOrderAndRefusesWithoutLicence()
    {
      ReleaseSetupData setup = Host.Setup();
      // Each row mends the fault that the previous OK reported: control, text, then the message
      // that OK shows next.
      string[,] rows =
      {
        { "txtServerAddress", "", "Please provide a server address." },
        { "txtServerAddress", "127.0.0.1", "Please provide the sender address." },
        { "txtFrom", "me@example.test", "The Timeout should be at least 10 seconds." },
        { "txtTimeOut", "30", "The connector has not been activated.\r\n\r\nThe PDF image file type is not available." },
        { "lstFileType", "TIFF", "The connector has not been activated.\r\n\r\nThe only TIFF image file type available is Multipage TIFF - Uncompressed." },
        { "lstTifFormat", "Multipage TIFF - Uncompressed", "Please select the index field providing the recipient." },
        { "lstTo", "Email", "Invalid Subject" },
        { "txtSubject", "Subject", "Invalid File name" },
        { "txtFileName", "Name {DocumentNumber}", "The export connector must be activated in order to save settings and export batches." },
      };
      // The first step breaks the sender, the timeout, the subject and the file name all at once,
      // and the first row then also clears the server address. Each OK therefore reports only the
      // first fault still left. For example, timeout 9 is refused as below 10 seconds, and 30 is
      // accepted.
      List<Func<Ui, bool>> steps = new List<Func<Ui, bool>>();
      steps.Add(Ui.On<SetupDialog>(dialog =>
      {
        Ui.Control<TextBox>(dialog, "txtFrom").Text = "";
        Ui.Control<TextBox>(dialog, "txtTimeOut").Text = "9";
        Ui.Control<TextBox>(dialog, "txtSubject").Text = "{Bad";
        Ui.Control<TextBox>(dialog, "txtFileName").Text = "{Bad";
      }));
      for (int i = 0; i < rows.GetLength(0); i++)
      {
        // The row values are copied into locals declared inside the loop body, so each lambda
        // captures its own row rather than the shared loop counter, which would read past the last
        // row by the time the steps run.
        string name = rows[i, 0], text = rows[i, 1];
        steps.Add(Ui.On<SetupDialog>(dialog =>
        {
          Control control = Ui.Control<Control>(dialog, name);
          // FindStringExact returns -1 when no item matches, which clears the selection instead of
          // picking an item.
          if (control is ComboBox combo)
          {
            combo.SelectedIndex = combo.FindStringExact(text);
          }
          else
          {
            control.Text = text;
          }
          Ui.Click(dialog, "btnOK");
        }));
        steps.Add(Ui.CloseMessage);
      }
      // The last OK was refused for lack of activation, so the dialog is closed with nothing
      // applied.
      steps.Add(Ui.On<SetupDialog>(dialog => dialog.Close()));

      Ui ui = Ui.Run(() => new ExporterSetup { SetupData = setup }.RunUI(), steps.ToArray());
      Assert.Equal(Enumerable.Range(0, rows.GetLength(0)).Select(i => rows[i, 2]), ui.Messages);
      Assert.Null(setup.AppliedCustomProperties);
    }

    [Fact]
    public void TestSendsTheTestMailOverSmtp()
    {
      using (SmtpSink sink = new SmtpSink())
      {
        ReleaseSetupData saved = Host.Saved(sink.Port, s =>
        {
          s.FileType = ExporterSettings.ImageFileType.Tif;
          s.TifFormat = 2;
          s.TestTo = "tester@example.test";
        });
        // The dialog is opened on the saved properties and links, with TIFF format 2 chosen so
        // that the file type checks do not block the test mail.
        Ui ui = Ui.Run(() => new ExporterSetup { SetupData = new ReleaseSetupData(Host.Fields, saved.AppliedCustomProperties, saved.AppliedLinks) }.RunUI(),
          Ui.On<SetupDialog>(dialog => Ui.Click(dialog, "btnTest")),
          Ui.CloseMessage,
          Ui.On<SetupDialog>(dialog => dialog.Close()));

        Assert.Equal(new[] { "A message was successfully sent to tester@example.test." }, ui.Messages);
        // The sink must have received exactly one message, which MimeKit parses to check the
        // subject, the recipient and the sender.
        MimeMessage mail = MimeMessage.Load(new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(sink.Wait(1).Single())));
        Assert.Equal("Test email", mail.Subject);
        Assert.Equal("tester@example.test", mail.To.Mailboxes.Single().Address);
        Assert.Equal("sender@example.test", mail.From.Mailboxes.Single().Address);
      }
    }

    [Fact]
    public void ServerTypeAndTlsVersionsMapBetweenDialogAndSettings()
    {
      Host.Sta(() =>
      {
        using (SetupDialog dialog = new SetupDialog(new ExporterSettings(Host.Setup())))
        {
          ComboBox types = Ui.Control<ComboBox>(dialog, "lstServerType");
          // Indices 0, 1 and 2 must map to SMTP, Gmail and Office 365 in both directions.
          foreach (var pair in new[] { (0, "SMTP"), (1, "Gmail"), (2, "Office 365") })
          {
            dialog.ServerType = pair.Item1;
            Assert.Equal(pair.Item2, types.Text);
            Assert.Equal(pair.Item1, dialog.ServerType);
          }
          CheckedListBox versions = Ui.Control<CheckedListBox>(dialog, "lstTlsVersions");
          dialog.SslAllowedVersions = TlsVersion.TLS11 | TlsVersion.TLS12;
          Assert.Equal(new[] { "TLS 1.1", "TLS 1.2" }, versions.CheckedItems.Cast<string>());
          // Checking item 0 as well adds SSL30 to TLS 1.1 and TLS 1.2, so the first list item
          // stands for SSL 3.0.
          versions.SetItemChecked(0, true);
          Assert.Equal(TlsVersion.SSL30 | TlsVersion.TLS11 | TlsVersion.TLS12, dialog.SslAllowedVersions);
        }
      });
    }

    [Fact]
    public void SetupOpensOnNineAndOnThirteenAfterThreeOnly()
    {
      ReleaseSetupData setup = Host.Setup();
      List<KfxReturnValue> results = new List<KfxReturnValue>();
      int opened = 0;
      Ui.Run(() =>
        {
          // Only two of these eight calls may open the dialog, yet every call must return success.
          foreach (int action in new[] { 9, 3, 12, 13, 13, 3, 13, 13 })
          {
            results.Add(new ExporterSetup { SetupData = setup }.ActionEvent(action));
          }
        },
        Ui.On<SetupDialog>(dialog => { opened++; dialog.Close(); }),
        Ui.On<SetupDialog>(dialog => { opened++; dialog.Close(); }));

      Assert.Equal(2, opened);
      Assert.All(results, result => Assert.Equal(KfxReturnValue.kSuccess, result));
    }

    [Fact]
    public void LicenseDialogShowsTheRefusal()
    {
      string result = null, caption = null;
      Ui.Run(() => new ExporterSetup { SetupData = Host.Setup() }.RunUI(),
        Ui.On<SetupDialog>(dialog => Ui.Click(dialog, "btnActivate")),
        Ui.On<GALRANIA.Common.ActivationDialog>(dialog =>
        {
          Ui.Control<TextBox>(dialog, "txtCode").Text = "ABCD-1234";
          Ui.Click(dialog, "btnActivate");
          result = Ui.Control<Label>(dialog, "lblResult").Text;
          dialog.Close();
        }),
        u => Ui.Form<SetupDialog>() != null && Ui.Form<SetupDialog>().Text.Contains("mode"),
        Ui.On<SetupDialog>(dialog =>
        {
          caption = dialog.Text;
          dialog.Close();
        }));

      Assert.Contains("refused", result);
      Assert.EndsWith(" - Demonstration mode", caption);
    }
  }
}
