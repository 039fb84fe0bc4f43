// Stand-in for the host's release library: Kofax Capture is the host and is not rebuilt here.
// The host keeps a release script's settings as name/value pairs in the batch class; here they
// can be loaded from and saved to a plain file, one escaped "name=value" a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Kofax.ReleaseLib
{
  public class CustomProperties : IEnumerable
  {
    private readonly SortedDictionary<string, string> m_Values = new SortedDictionary<string, string>(StringComparer.Ordinal);

    public int Count { get { return m_Values.Count; } }

    public bool Contains(string name)
    {
      return m_Values.ContainsKey(name);
    }

    /// <summary>
    /// A name that was never set throws KeyNotFoundException.
    /// </summary>
    public string this[string name]
    {
      get { return m_Values[name]; }
      set { m_Values[name] = value ?? string.Empty; }
    }

    public void Remove(string name)
    {
      m_Values.Remove(name);
    }

    public IEnumerator GetEnumerator()
    {
      return m_Values.GetEnumerator();
    }

    internal CustomProperties Clone()
    {
      CustomProperties copy = new CustomProperties();
      foreach (KeyValuePair<string, string> pair in m_Values)
      {
        copy.m_Values[pair.Key] = pair.Value;
      }
      return copy;
    }

    public static CustomProperties Load(string fileName)
    {
      CustomProperties properties = new CustomProperties();
      if (File.Exists(fileName))
      {
        foreach (string line in File.ReadAllLines(fileName, Encoding.UTF8))
        {
          int index = line.IndexOf('=');
          if (0 < index)
          {
            properties.m_Values[Unescape(line.Substring(0, index))] = Unescape(line.Substring(index + 1));
          }
        }
      }
      return properties;
    }

    public void Save(string fileName)
    {
      List<string> lines = new List<string>();
      foreach (KeyValuePair<string, string> pair in m_Values)
      {
        lines.Add(Escape(pair.Key) + "=" + Escape(pair.Value));
      }
      File.WriteAllLines(fileName, lines.ToArray());
    }

    private static string Escape(string text)
    {
      return text.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n").Replace("=", "\\e");
    }

    private static string Unescape(string text)
    {
      StringBuilder result = new StringBuilder();
      for (int i = 0; i < text.Length; i++)
      {
        if (text[i] == '\\' && i + 1 < text.Length)
        {
          char next = text[++i];
          result.Append(next == 'r' ? '\r' : next == 'n' ? '\n' : next == 'e' ? '=' : next);
        }
        else
        {
          result.Append(text[i]);
        }
      }
      return result.ToString();
    }
  }
}
