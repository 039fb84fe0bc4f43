// The start of this example: it does Kofax Capture's part and no more. Kofax Capture is the host
// that loads a release script through COM and calls it; it is not rebuilt here, so this program
// plays it through the stand-in library stubs/Kofax.ReleaseLib, on a folder that the user makes:
//   fields.txt              the batch class's index field names, one a line
//   settings.txt, links.txt what the last Apply saved (custom properties and links)
//   <document>/             for export, one subfolder a document, in name order:
//     index.txt             Name=Value lines
//     *.tif *.tiff *.png *.jpg  its pages, in name order
//     document.pdf          the PDF the host made, if any
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

using GALRANIA.Common.Kofax;
using Kofax.ReleaseLib;
using Microsoft.Win32;

namespace Host
{
  /// <summary>
  /// Runs the commands setup, event and export on a folder
  /// </summary>
  static class Program
  {
    private const string FieldsFileName = "fields.txt";
    private const string SettingsFileName = "settings.txt";
    private const string LinksFileName = "links.txt";
    private const string IndexFileName = "index.txt";
    private const string PdfFileName = "document.pdf";

    private static readonly string[] m_PageExtensions = { ".tif", ".tiff", ".png", ".jpg" };

    [STAThread]
    static int Main(string[] args)
    {
      if ((args.Length == 2) && (args[0] == "setup"))
      {
        Setup(args[1], null);
      }
      else if ((args.Length == 3) && (args[0] == "event"))
      {
        Setup(args[1], (KfxActionValue)int.Parse(args[2]));
      }
      else if ((args.Length == 2) && (args[0] == "export"))
      {
        Export(args[1]);
      }
      else
      {
        Console.Error.WriteLine("Usage: Host setup <folder>");
        Console.Error.WriteLine("       Host event <folder> <KfxActionValue number>");
        Console.Error.WriteLine("       Host export <folder>");
        return 2;
      }
      return 0;
    }

    /// <summary>
    /// The folder of Host.exe, where BellaVio.dll is and bin/BellaVio_Ext.exe below it
    /// </summary>
    private static string ExeFolder
    {
      get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); }
    }

    /// <summary>
    /// Opens the setup dialog (action null) or sends the setup script one action event, then
    /// saves what Apply committed
    /// </summary>
    private static void Setup(string folder, KfxActionValue? action)
    {
      List<string> fields = new List<string>();
      foreach (string line in File.ReadAllLines(Path.Combine(folder, FieldsFileName)))
      {
        if (line.Trim().Length > 0)
        {
          fields.Add(line.Trim());
        }
      }
      ReleaseSetupData setupData = new ReleaseSetupData(fields,
        CustomProperties.Load(Path.Combine(folder, SettingsFileName)),
        Links.Load(Path.Combine(folder, LinksFileName)));

      IKfxReleaseSetupScript script = (IKfxReleaseSetupScript)CreateByProgId("BellaVio.Setup");
      script.SetupData = setupData;
      Call("OpenScript", script.OpenScript);
      if (action == null)
      {
        Call("RunUI", script.RunUI);
      }
      else
      {
        KfxActionValue actionId = action.Value;
        string data1 = string.Empty;
        string data2 = string.Empty;
        Call(string.Format("ActionEvent({0})", (int)actionId), () => script.ActionEvent(ref actionId, ref data1, ref data2));
      }
      // Mono has no COM: the release of the host's objects in CloseScript throws here.
      Call("CloseScript", script.CloseScript);

      if (setupData.AppliedCustomProperties != null)
      {
        setupData.AppliedCustomProperties.Save(Path.Combine(folder, SettingsFileName));
        setupData.AppliedLinks.Save(Path.Combine(folder, LinksFileName));
        Console.WriteLine("Saved {0} and {1}", SettingsFileName, LinksFileName);
      }
    }

    /// <summary>
    /// Releases the folder's subfolders as one batch, one document each
    /// </summary>
    private static void Export(string folder)
    {
      string batchName = Path.GetFileName(Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
      string[] documentFolders = Directory.GetDirectories(folder);
      Array.Sort(documentFolders, StringComparer.Ordinal);
      List<ReleaseData> documents = new List<ReleaseData>();
      for (int i = 0; i < documentFolders.Length; i++)
      {
        documents.Add(ReadDocument(folder, documentFolders[i], i + 1, batchName));
      }

      IKfxReleaseScript script = (IKfxReleaseScript)CreateByProgId("BellaVio.Export");
      script.DocumentData = (documents.Count > 0) ? documents[0] : null;
      Call("OpenScript", script.OpenScript);
      for (int i = 0; i < documents.Count; i++)
      {
        script.DocumentData = documents[i];
        Call(string.Format("ReleaseDoc({0})", Path.GetFileName(documentFolders[i])), script.ReleaseDoc);
      }
      Call("CloseScript", script.CloseScript);
    }

    /// <summary>
    /// One document's release data: index values, pages, PDF and the folder's saved settings and
    /// links
    /// </summary>
    private static ReleaseData ReadDocument(string folder, string documentFolder, int uniqueDocumentId, string batchName)
    {
      Dictionary<string, string> indexValues = new Dictionary<string, string>(StringComparer.Ordinal);
      string indexFileName = Path.Combine(documentFolder, IndexFileName);
      if (File.Exists(indexFileName))
      {
        foreach (string line in File.ReadAllLines(indexFileName))
        {
          int index = line.IndexOf('=');
          if (0 < index)
          {
            indexValues[line.Substring(0, index)] = line.Substring(index + 1);
          }
        }
      }

      List<string> pages = new List<string>();
      foreach (string fileName in Directory.GetFiles(documentFolder))
      {
        if (Array.IndexOf(m_PageExtensions, Path.GetExtension(fileName).ToLowerInvariant()) >= 0)
        {
          pages.Add(fileName);
        }
      }
      pages.Sort(StringComparer.Ordinal);

      string pdfFileName = Path.Combine(documentFolder, PdfFileName);
      return new ReleaseData(uniqueDocumentId, batchName, indexValues, pages.ToArray(),
        File.Exists(pdfFileName) ? pdfFileName : string.Empty,
        CustomProperties.Load(Path.Combine(folder, SettingsFileName)),
        Links.Load(Path.Combine(folder, LinksFileName)));
    }

    /// <summary>
    /// Loads BellaVio.dll from the exe's folder, registers its install location and creates the
    /// class with the given ProgId, as the host finds it through COM registration
    /// </summary>
    private static object CreateByProgId(string progId)
    {
      Assembly assembly = Assembly.LoadFrom(Path.Combine(ExeFolder, "BellaVio.dll"));
      Register(assembly);
      foreach (Type type in assembly.GetTypes())
      {
        ProgIdAttribute attribute = (ProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute), false);
        if ((attribute != null) && (attribute.Value == progId))
        {
          return Activator.CreateInstance(type);
        }
      }
      throw new InvalidOperationException(string.Format("No class with ProgId {0} in {1}", progId, assembly.Location));
    }

    /// <summary>
    /// Writes HKLM\SOFTWARE\DorreNia\{assembly Guid}\InstallLocation = the exe's folder, as the
    /// product's installer does (Mono keeps the registry in files)
    /// </summary>
    private static void Register(Assembly assembly)
    {
      string guid = ((GuidAttribute)Attribute.GetCustomAttribute(assembly, typeof(GuidAttribute), false)).Value;
      using (RegistryKey key = Registry.LocalMachine.CreateSubKey(string.Format("SOFTWARE\\DorreNia\\{0}", guid)))
      {
        key.SetValue("InstallLocation", ExeFolder + Path.DirectorySeparatorChar);
      }
    }

    /// <summary>
    /// Prints the return value of one call, or the exception that came back instead
    /// </summary>
    private static void Call(string name, Func<KfxReturnValue> call)
    {
      try
      {
        Console.WriteLine("{0}: {1}", name, call());
      }
      catch (Exception x)
      {
        Console.WriteLine("{0}: {1}: {2}", name, x.GetType().FullName, x.Message);
      }
    }
  }
}
