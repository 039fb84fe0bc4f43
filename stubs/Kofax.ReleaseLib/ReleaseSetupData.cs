// Stand-in for the host's release library: Kofax Capture is the host and is not rebuilt here.
// The setup data of one release script in one batch class: its index fields, its settings and
// links. Changes count only once Apply commits them.
using System.Collections.Generic;

namespace Kofax.ReleaseLib
{
  public class IndexField
  {
    public IndexField(string name)
    {
      Name = name;
    }

    public string Name { get; private set; }
  }

  public class ReleaseSetupData
  {
    public ReleaseSetupData(IEnumerable<string> indexFieldNames, CustomProperties customProperties, Links links)
    {
      IndexFields = new List<IndexField>();
      foreach (string name in indexFieldNames)
      {
        IndexFields.Add(new IndexField(name));
      }
      BatchFields = new List<IndexField>();
      CustomProperties = customProperties ?? new CustomProperties();
      Links = links ?? new Links();
    }

    public List<IndexField> IndexFields { get; private set; }

    public List<IndexField> BatchFields { get; private set; }

    public CustomProperties CustomProperties { get; private set; }

    public Links Links { get; private set; }

    public string ImageFilePath { get; set; }

    public string TextFilePath { get; set; }

    public int SkipFirstPage { get; set; }

    public string KofaxPDFPath { get; set; }

    public bool KofaxPDFReleaseScriptEnabled { get; set; }

    /// <summary>
    /// What the last Apply committed; null until Apply is called
    /// </summary>
    public CustomProperties AppliedCustomProperties { get; private set; }

    public Links AppliedLinks { get; private set; }

    public void Apply()
    {
      AppliedCustomProperties = CustomProperties.Clone();
      AppliedLinks = Links.Clone();
    }
  }
}
