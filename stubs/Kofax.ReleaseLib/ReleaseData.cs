// Stand-in for the host's release library: Kofax Capture is the host and is not rebuilt here.
// The data of one released document: the values of its links, the release script's settings,
// its page images and the PDF that the host would have made for it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Kofax.ReleaseLib
{
  public class Value
  {
    public Value(string destination, KfxLinkSourceType sourceType, string sourceName, string value)
    {
      Destination = destination;
      SourceType = sourceType;
      SourceName = sourceName;
      Text = value;
    }

    public string Destination { get; private set; }

    public KfxLinkSourceType SourceType { get; private set; }

    public string SourceName { get; private set; }

    public string Text { get; private set; }
  }

  public class Values : IEnumerable
  {
    private readonly List<Value> m_Values = new List<Value>();

    internal void Add(Value value)
    {
      m_Values.Add(value);
    }

    public int Count { get { return m_Values.Count; } }

    public IEnumerator GetEnumerator()
    {
      return m_Values.GetEnumerator();
    }
  }

  public class ImageFiles
  {
    private readonly ReleaseData m_Document;
    private readonly string[] m_Pages;

    internal ImageFiles(ReleaseData document, string[] pages)
    {
      m_Document = document;
      m_Pages = pages;
    }

    public int Count { get { return m_Pages.Length; } }

    /// <summary>
    /// Copies the pages into "folder/UniqueDocumentID as X8/n.TIF", n counting from 1.
    /// </summary>
    public void Copy(string folder, int pageType)
    {
      string documentFolder = Path.Combine(folder, m_Document.UniqueDocumentID.ToString("X8"));
      Directory.CreateDirectory(documentFolder);
      for (int i = 0; i < m_Pages.Length; i++)
      {
        File.Copy(m_Pages[i], Path.Combine(documentFolder, (i + 1) + ".TIF"), true);
      }
    }
  }

  public class ReleaseData
  {
    /// <param name="indexValues">The document's index field values by field name</param>
    /// <param name="pages">The page image files in page order</param>
    /// <param name="pdfFileName">The PDF the host made for the document, or empty</param>
    public ReleaseData(int uniqueDocumentId, string batchName, IDictionary<string, string> indexValues,
      string[] pages, string pdfFileName, CustomProperties customProperties, Links links)
    {
      UniqueDocumentID = uniqueDocumentId;
      BatchName = batchName;
      ImageFiles = new ImageFiles(this, pages ?? new string[0]);
      PdfFileName = pdfFileName ?? string.Empty;
      CustomProperties = customProperties ?? new CustomProperties();
      Values = new Values();
      // The host hands on one value a link, read from the link's source.
      foreach (Link link in links ?? new Links())
      {
        string value;
        if (!indexValues.TryGetValue(link.Source, out value))
        {
          value = string.Empty;
        }
        Values.Add(new Value(link.Destination, link.SourceType, link.Source, value));
      }
    }

    public int UniqueDocumentID { get; private set; }

    public string BatchName { get; private set; }

    public Values Values { get; private set; }

    public CustomProperties CustomProperties { get; private set; }

    public ImageFiles ImageFiles { get; private set; }

    public string PdfFileName { get; private set; }

    public void SendMessage(string message, int confirmation, KfxInfoReturnValue info)
    {
      Console.WriteLine("SendMessage: {0}", message);
    }
  }
}
