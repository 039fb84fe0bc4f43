using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Kofax.ReleaseLib;

namespace BellaVio.Tests.Support
{
  /// <summary>
  /// Does the host's part for the tests: the setup data of a batch class and the released documents
  /// </summary>
  internal static class Host
  {
    internal static readonly string[] Fields = { "Email", "Customer", "CcList" };

    internal static ReleaseSetupData Setup(params string[] fields)
    {
      return new ReleaseSetupData(fields.Length == 0 ? Fields : fields, new CustomProperties(), new Links());
    }

    /// <summary>
    /// Settings for plain SMTP to the sink, saved through ActionEvent 4 as the host would
    /// </summary>
    internal static ReleaseSetupData Saved(int port, Action<ExporterSettings> change = null)
    {
      ReleaseSetupData setup = Setup();
      ExporterSettings settings = new ExporterSettings(setup);
      settings.ServerAddress = "127.0.0.1";
      settings.Port = port;
      settings.From = "sender@example.test";
      settings.FromName = "Sender";
      settings.To = "Email";
      settings.Subject = "Invoice {@Customer} {DocumentNumber}";
      settings.FileName = "Doc_{@Customer}";
      settings.MessageText = "Dear [Customer]";
      settings.MessageHtml = "<p>[Customer]</p>";
      settings.AttachImageFile = false;
      if (change != null)
      {
        change(settings);
      }
      settings.ActionEvent(KfxActionValue.kActionAfterProcessDoc, "", "");
      return setup;
    }

    internal static ReleaseData Document(ReleaseSetupData saved, int id, IDictionary<string, string> values, string[] pages = null, string pdf = null)
    {
      return new ReleaseData(id, "Batch7", values, pages, pdf, saved.AppliedCustomProperties, saved.AppliedLinks);
    }

    internal static string Folder()
    {
      string folder = Path.Combine(Path.GetTempPath(), "BellaVio.Tests", Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(folder);
      return folder;
    }

    /// <summary>
    /// A page image of the size given, saved as a TIFF
    /// </summary>
    internal static string Page(string folder, string name, int width, int height)
    {
      string fileName = Path.Combine(folder, name);
      using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height))
      {
        using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
        {
          g.Clear(System.Drawing.Color.White);
          g.FillRectangle(System.Drawing.Brushes.Black, 10, 10, width / 2, height / 2);
        }
        bitmap.Save(fileName, System.Drawing.Imaging.ImageFormat.Tiff);
      }
      return fileName;
    }

    /// <summary>
    /// Runs the action on an STA thread, as the host runs a release script, and what the console
    /// got meanwhile
    /// </summary>
    internal static string Sta(Action action)
    {
      Exception failure = null;
      StringWriter console = new StringWriter();
      TextWriter old = Console.Out;
      Console.SetOut(console);
      try
      {
        Thread thread = new Thread(() =>
        {
          try
          {
            action();
          }
          catch (Exception exc)
          {
            failure = exc;
          }
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        thread.Join();
      }
      finally
      {
        Console.SetOut(old);
      }
      if (failure != null)
      {
        throw new Exception(failure.Message + Environment.NewLine + console, failure);
      }
      return console.ToString();
    }
  }
}

namespace BellaVio.Tests.Support
{
  internal static class ExporterSetupExtensions
  {
    /// <summary>
    /// ActionEvent as the host calls it, by the event's number
    /// </summary>
    internal static KfxReturnValue ActionEvent(this ExporterSetup setup, int number)
    {
      KfxActionValue action = (KfxActionValue)number;
      string data1 = string.Empty, data2 = string.Empty;
      return setup.ActionEvent(ref action, ref data1, ref data2);
    }
  }
}
