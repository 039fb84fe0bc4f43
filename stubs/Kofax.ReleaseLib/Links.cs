// Stand-in for the host's release library: Kofax Capture is the host and is not rebuilt here.
// A link names a value that the host hands to the release script for each document; here the
// links can be loaded from and saved to a plain file, "destination<TAB>source type<TAB>source".
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Kofax.ReleaseLib
{
  public class Link
  {
    public Link(string destination, KfxLinkSourceType sourceType, string source)
    {
      Destination = destination;
      SourceType = sourceType;
      Source = source;
    }

    public string Destination { get; private set; }

    public KfxLinkSourceType SourceType { get; private set; }

    public string Source { get; private set; }
  }

  public class Links : IEnumerable
  {
    private readonly List<Link> m_Links = new List<Link>();

    public int Count { get { return m_Links.Count; } }

    public void Add(string destination, KfxLinkSourceType sourceType, string source)
    {
      m_Links.Add(new Link(destination, sourceType, source));
    }

    public void RemoveAll()
    {
      m_Links.Clear();
    }

    public IEnumerator GetEnumerator()
    {
      return m_Links.GetEnumerator();
    }

    internal Links Clone()
    {
      Links copy = new Links();
      copy.m_Links.AddRange(m_Links);
      return copy;
    }

    public static Links Load(string fileName)
    {
      Links links = new Links();
      if (File.Exists(fileName))
      {
        foreach (string line in File.ReadAllLines(fileName, Encoding.UTF8))
        {
          string[] parts = line.Split('\t');
          if (parts.Length == 3)
          {
            links.Add(parts[0], (KfxLinkSourceType)Enum.Parse(typeof(KfxLinkSourceType), parts[1]), parts[2]);
          }
        }
      }
      return links;
    }

    public void Save(string fileName)
    {
      List<string> lines = new List<string>();
      foreach (Link link in m_Links)
      {
        lines.Add(string.Join("\t", new[] { link.Destination, link.SourceType.ToString(), link.Source }));
      }
      File.WriteAllLines(fileName, lines.ToArray());
    }
  }
}
