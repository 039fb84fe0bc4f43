using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using BitMiracle.LibTiff.Classic;
using Kofax.ReleaseLib;

namespace GALRANIA.Common.Kofax
{
  /// <summary>
  /// The host's side of a release script's settings: at setup the batch class's setup data, at
  /// export the released document. The connector's settings class derives from it.
  /// </summary>
  internal class KfxReleaseSettings : IDisposable
  {
    /// <summary>
    /// The most files kept in the connector's temp folder
    /// </summary>
    internal const int TempFileCount = 1000;

    /// <summary>
    /// The name under the connector's id that SaveCaller keeps the caller in
    /// </summary>
    private const string CallerName = "Caller";

    // The multipage TIFF formats that TifFileName writes, by the host's number (Group 4 is the
    // host's default). Tiff writes them with LibTiff.NET: the image encoder of System.Drawing can't
    // add pages under Mono (libgdiplus) and ignores any compression there.
    private const int TiffUncompressed = 2;
    private const int TiffGroup3 = 3;
    internal const int TiffGroup4 = 5;

    private readonly ReleaseSetupData m_SetupData;
    private readonly ReleaseData m_Data;
    private readonly ExporterInfo m_Exporter;
    private readonly bool m_CleanUp;

    /// <summary>
    /// At setup: the batch class's setup data
    /// </summary>
    internal KfxReleaseSettings(ReleaseSetupData settings)
    {
      m_SetupData = settings;
    }

    /// <summary>
    /// At export, for the first document of the session: opens the temp folder for the session
    /// </summary>
    internal KfxReleaseSettings(ReleaseData settings, ExporterInfo exporter)
    {
      m_Data = settings;
      m_Exporter = exporter;
      TempDirectory.Open(exporter.Id, TempFileCount);
    }

    /// <summary>
    /// At export, for the next documents; with cleanUp, Dispose removes the session's temp files
    /// </summary>
    internal KfxReleaseSettings(ReleaseData settings, bool cleanUp)
    {
      m_Data = settings;
      m_CleanUp = cleanUp;
    }

    /// <summary>
    /// The setup data; null at export, where there is none
    /// </summary>
    internal ReleaseSetupData Settings
    {
      get { return m_SetupData; }
    }

    /// <summary>
    /// Where the settings are kept: the setup data's at setup, the document's at export
    /// </summary>
    internal CustomProperties CustomProperties
    {
      get { return null != m_SetupData ? m_SetupData.CustomProperties : m_Data.CustomProperties; }
    }

    /// <summary>
    /// The index fields: the batch class's at setup, the document's at export, in their order
    /// </summary>
    internal KfxIndexField[] DocumentIndexFields
    {
      get { return IndexValues().Select(value => new KfxIndexField(value.Name)).ToArray(); }
    }

    /// <summary>
    /// The document's index values in the order of the field names given, then those that the
    /// order does not name, in the document's order. At setup the values are empty.
    /// </summary>
    internal KfxIndexValue[] SortedDocumentIndexValues(string[] order)
    {
      KfxIndexValue[] values = IndexValues();
      return order.SelectMany(name => values.Where(value => value.Name == name)).Concat(values).Distinct().ToArray();
    }

    /// <summary>
    /// The batch of the document; empty at setup
    /// </summary>
    internal string BatchName
    {
      get { return null != m_Data ? m_Data.BatchName : string.Empty; }
    }

    /// <summary>
    /// The host running the connector: Kofax Capture at setup; at export the host that SaveCaller
    /// saved with the settings (Kofax Capture when none was saved)
    /// </summary>
    internal KfxApplication Caller
    {
      get
      {
        if (null != m_SetupData)
        {
          return KfxApplication.Capture;
        }
        using (Deserializer d = new Deserializer(Exporter().Id, m_Data.CustomProperties))
        {
          try
          {
            return (KfxApplication)d.ReadInt32(CallerName);
          }
          catch (KeyNotFoundException)
          {
            return KfxApplication.Capture;
          }
        }
      }
    }

    /// <summary>
    /// Saves the caller with the settings, under the connector's id, for the export to read
    /// </summary>
    internal void SaveCaller()
    {
      using (Serializer s = new Serializer(Exporter().Id, CustomProperties))
      {
        s.Write(CallerName, (int)Caller);
      }
    }

    /// <summary>
    /// The multipage TIFF formats that TifFileName writes
    /// </summary>
    internal KfxImageFileFormat[] ImageMultiPageFileFormats
    {
      get
      {
        return new[]
        {
          new KfxImageFileFormat(TiffUncompressed, "Multipage TIFF - Uncompressed"),
          new KfxImageFileFormat(TiffGroup3, "Multipage TIFF - CCITT Group 3"),
          new KfxImageFileFormat(TiffGroup4, "Multipage TIFF - CCITT Group 4"),
        };
      }
    }

    /// <summary>
    /// Whether the connector's licence allows the export: a production licence or a trial that runs
    /// </summary>
    internal bool IsExportActivated
    {
      get
      {
        Activation activation = new Activation(Exporter());
        switch (activation.GetStatus(Utilities.GetLicenseLevel(activation.LicenseLevel, Caller)))
        {
          case Activation.Status.Production:
          case Activation.Status.Expiring:
            return true;
          default:
            return false;
        }
      }
    }

    /// <summary>
    /// The PDF that the host made for the document
    /// </summary>
    internal string PdfFileName()
    {
      if (string.IsNullOrEmpty(m_Data.PdfFileName))
      {
        throw new Exception("The document has no PDF file: the batch class must make PDF files for the export.");
      }
      return m_Data.PdfFileName;
    }

    /// <summary>
    /// Writes the document's pages as one multipage TIFF of that format (the host's number) into
    /// the temp folder, and gives its path
    /// </summary>
    internal string TifFileName(int format)
    {
      Compression compression;
      switch (format)
      {
        case TiffUncompressed:
          compression = Compression.NONE;
          break;
        case TiffGroup3:
          compression = Compression.CCITTFAX3;
          break;
        case TiffGroup4:
          compression = Compression.CCITTFAX4;
          break;
        default:
          throw new Exception(string.Format("Unknown TIFF format: {0}.", format));
      }

      // The host copies the pages into "(folder)/(document id as X8)/(page from 1).TIF".
      int pageType = KfxApplication.Express == Caller ? (int)KfxPageType.KFX_PAGE_IMAGE_FILE : (int)KfxPageType.KFX_PAGE_CURRENT;
      m_Data.ImageFiles.Copy(TempDirectory.ShortPath, pageType);
      string pageFolder = Path.Combine(TempDirectory.ShortPath, m_Data.UniqueDocumentID.ToString("X8"));
      List<Image> pages = new List<Image>();
      try
      {
        for (int page = 1; page <= m_Data.ImageFiles.Count; page++)
        {
          pages.Add(new Tiff(Path.Combine(pageFolder, page + ".TIF")).Image);
        }
        string fileName = TempDirectory.NewFileName(".tif");
        Tiff.Save(fileName, pages, compression);
        return fileName;
      }
      finally
      {
        foreach (Image page in pages)
        {
          page.Dispose();
        }
      }
    }

    /// <summary>
    /// With cleanUp, removes the session's temp files: all that the connector's temp folder holds
    /// </summary>
    public void Dispose()
    {
      if (m_CleanUp)
      {
        DirectoryInfo folder = new DirectoryInfo(Utilities.GetSpecialName(Utilities.SpecialName.ExportTempDirectory, Exporter().Id));
        foreach (FileInfo file in folder.GetFiles())
        {
          file.Delete();
        }
        foreach (DirectoryInfo subfolder in folder.GetDirectories())
        {
          subfolder.Delete(true);
        }
      }
    }

    /// <summary>
    /// The connector: the one given for the first document, else the connector of this assembly
    /// </summary>
    private ExporterInfo Exporter()
    {
      return m_Exporter ?? ExporterInfo.Current;
    }

    /// <summary>
    /// The index values: the batch class's fields with empty values at setup, the document's values
    /// of index fields at export, each named after its field
    /// </summary>
    private KfxIndexValue[] IndexValues()
    {
      if (null != m_SetupData)
      {
        return m_SetupData.IndexFields.Select(field => new KfxIndexValue(field.Name, string.Empty)).ToArray();
      }
      return m_Data.Values.Cast<Value>()
        .Where(value => KfxLinkSourceType.Index == value.SourceType)
        .Select(value => new KfxIndexValue(value.SourceName, value.Text)).ToArray();
    }
  }
}
