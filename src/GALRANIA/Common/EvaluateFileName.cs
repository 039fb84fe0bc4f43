using System;

namespace GALRANIA.Common
{
  /// <summary>
  /// Evaluates the file-name template into a name that can be a file name
  /// </summary>
  internal class EvaluateFileName : EvaluateText
  {
    internal static readonly EvaluateFileName Instance = new EvaluateFileName();

    // The characters that Windows refuses in a file name. Path.GetInvalidFileNameChars is not used
    // because it gives only those of the system it runs on.
    private static readonly char[] m_InvalidChars = "\"<>|:*?\\/".ToCharArray();

    /// <summary>
    /// The value with each character that can't be in a file name replaced by "_"
    /// </summary>
    protected override string Value(string value)
    {
      var chars = value.ToCharArray();
      for (var i = 0; i < chars.Length; i++)
      {
        if (IsInvalid(chars[i]))
        {
          chars[i] = '_';
        }
      }

      return new string(chars);
    }

    /// <summary>
    /// Throws when the typed text holds a character that can't be in a file name
    /// </summary>
    protected override void CheckText(string text)
    {
      foreach (var c in text)
      {
        if (IsInvalid(c))
        {
          throw new FormatException("A file name can't hold the character '" + c + "'.");
        }
      }
    }

    private static bool IsInvalid(char c)
    {
      return c < ' ' || 0 <= Array.IndexOf(m_InvalidChars, c);
    }
  }
}
