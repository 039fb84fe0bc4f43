/*
 * Writes diagnostic text files into a new numbered subfolder of a root folder, or does nothing
 * when the root is null or empty. Each Write call appends to a file named from the current time
 * and a function name, so calls with the same name in the same millisecond share one file. An
 * exception is first flattened into lines covering it and every inner exception, then written as a
 * list.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;

namespace BellaVio.Office
{
  /// <summary>
  /// Logging for the standalone Office class
  /// </summary>
  public class Log
  {
    internal readonly bool Enabled;

    readonly string m_LogDir = string.Empty;
    internal Log(string root)
    {
      Enabled = !string.IsNullOrEmpty(root);
      if (Enabled)
      {
        Directory.CreateDirectory(root);
        int j = 0;
        // Probes 000, 001, 002 and so on, and takes the first folder that does not exist yet, so
        // each Log instance gets its own folder; beyond 999 the D3 format simply widens to four
        // digits.
        for (; ; ++j)
        {
          m_LogDir = Path.Combine(root, string.Format("{0:D3}", j));
          if (!Directory.Exists(m_LogDir))
          {
            Directory.CreateDirectory(m_LogDir);
            break;
          }
        }
      }
    }

    string FileName(string functionName)
    {
      return Path.Combine(m_LogDir, string.Format("{0:yyyy-MM-dd HH.mm.ss.fff} {1}.txt", DateTime.Now, functionName));
    }

    // in, normal
    internal void Write(string functionName, string value)
    {
      if (Enabled)
      {
        StreamWriter ostr = File.AppendText(FileName(functionName));
        // A null value is written as an empty line.
        ostr.WriteLine(value ?? "");
        ostr.Close();
      }
    }

    // in, vector
    internal void Write(string functionName, IEnumerable<string> values)
    {
      if (Enabled)
      {
        StreamWriter ostr = File.AppendText(FileName(functionName));
        foreach (string value in values)
        {
          ostr.WriteLine(value);
        }

        ostr.Close();
      }
    }

    // in, exception
    internal void Write(string functionName, Exception exc)
    {
      if (Enabled)
      {
        List<string> values = new List<string>();
        ParseException(exc, 0, values);
        Write(functionName, values);
      }
    }

    /// <summary>
    /// Parse the exception, iterate over the inner exceptions
    /// </summary>
    /// <param name="exc">The exception object to analyze</param>
    /// <param name="innerLevel">Exception level - 0 is the main exception</param>
    /// <param name="values">[out] List to append the parse info to</param>
    void ParseException(Exception exc, int innerLevel, List<string> values)
    {
      if (exc != null)
      {
        values.Add(string.Format("========== Exception Information, level({0}) ==========", innerLevel));
        values.Add("Message:   \t" + exc.Message);
        values.Add(string.Format("Type:      \t{0}", exc.GetType()));
        values.Add("Source:    \t" + exc.Source);
        values.Add(string.Format("TargetSite:\t{0}", exc.TargetSite));
        values.Add("StackTrace:\t" + exc.StackTrace);

        // Recurses down InnerException until it is null; the level is 0 for the outermost
        // exception and goes up by one for each inner exception.
        ParseException(exc.InnerException, ++innerLevel, values);
      }
    }
  }
}
