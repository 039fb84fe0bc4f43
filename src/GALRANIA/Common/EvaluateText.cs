using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using GALRANIA.Common.Kofax;

namespace GALRANIA.Common
{
  /// <summary>
  /// Template with {...} tags replaced by the values of an export: the shared part of the subject and
  /// file-name evaluators
  /// </summary>
  /// <remarks>
  /// The tags are {BatchName}, {ExportDate}, {ExportTime}, {DocumentNumber}, {Number}, {Date}, {Time}
  /// and {@Name} for the index field Name. Every other text is kept as it is.
  /// </remarks>
  internal abstract class EvaluateText
  {
    private const string BatchNameTag = "BatchName";
    private const string ExportDateTag = "ExportDate";
    private const string ExportTimeTag = "ExportTime";
    private const string DocumentNumberTag = "DocumentNumber";
    private const string NumberTag = "Number";
    private const string DateTag = "Date";
    private const string TimeTag = "Time";
    private const string IndexFieldMark = "@";

    private const string DateFormat = "yyyy-MM-dd";
    private const string TimeFormat = "HH:mm:ss";

    // The tags of the menu, in its order, each with its menu text.
    private static readonly string[,] m_Tags =
    {
      { BatchNameTag, "Batch name" },
      { ExportDateTag, "Export start date" },
      { ExportTimeTag, "Export start time" },
      { DocumentNumberTag, "Document number" },
      { NumberTag, "Number" },
      { DateTag, "Date" },
      { TimeTag, "Time" }
    };

    /// <summary>
    /// Puts the tag of the clicked menu item into the text box at the caret, in place of the selection
    /// </summary>
    internal static void UpdateText(TextBox textBox, ToolStripMenuItem item)
    {
      textBox.SelectedText = (string)item.Tag;
      var caret = textBox.SelectionStart;
      textBox.Focus();
      // The first focus of a text box selects all of it: the caret goes back after the tag.
      textBox.Select(caret, 0);
    }

    /// <summary>
    /// The stored template with each tag replaced by its value. A value that can't be had shows as its
    /// tag in angle brackets.
    /// </summary>
    internal string Evaluate(string template, string batchName, DateTime exportStart, int documentNumber, int number, DateTime time, KfxIndexValue[] indexValues)
    {
      var result = new StringBuilder();
      Parse(template,
        text => result.Append(text),
        name => result.Append(TagValue(name, batchName, exportStart, documentNumber, number, time, indexValues)));
      return result.ToString();
    }

    /// <summary>
    /// The stored form of the template the user typed. Throws when the template can't be evaluated.
    /// </summary>
    internal string Normalize(string shown)
    {
      // The shown and the stored forms are the same: the tags are written alike in the text box and
      // in the settings. Normalize only checks the template.
      Parse(shown, CheckText, name => { });
      return shown;
    }

    /// <summary>
    /// The shown form of the stored template (the inverse of Normalize)
    /// </summary>
    internal string Localize(string stored)
    {
      // The shown and the stored forms are the same (see Normalize).
      return stored;
    }

    /// <summary>
    /// Fills the menu with one item a tag, the index fields last, each calling the handler on click
    /// </summary>
    internal void UpdateMenu(ContextMenuStrip menu, EventHandler handler, KfxIndexValue[] indexValues)
    {
      menu.Items.Clear();
      for (var i = 0; i < m_Tags.GetLength(0); i++)
      {
        menu.Items.Add(NewMenuItem(m_Tags[i, 1], m_Tags[i, 0], handler));
      }

      if (0 < indexValues.Length)
      {
        menu.Items.Add(new ToolStripSeparator());
      }

      foreach (var value in indexValues)
      {
        menu.Items.Add(NewMenuItem(value.Name, IndexFieldMark + value.Name, handler));
      }
    }

    /// <summary>
    /// A value as it goes into the result
    /// </summary>
    protected abstract string Value(string value);

    /// <summary>
    /// Checks the text between the tags of a template the user typed, throwing when it can't be used
    /// </summary>
    protected abstract void CheckText(string text);

    private static ToolStripMenuItem NewMenuItem(string text, string name, EventHandler handler)
    {
      var tag = "{" + name + "}";
      return new ToolStripMenuItem(text, null, handler) { Tag = tag, ShortcutKeyDisplayString = tag };
    }

    /// <summary>
    /// Splits the template into texts and tag names. Throws on an unclosed brace or an unknown tag.
    /// </summary>
    private static void Parse(string template, Action<string> text, Action<string> tag)
    {
      var position = 0;
      while (position < template.Length)
      {
        var open = template.IndexOf('{', position);
        if (open < 0)
        {
          text(template.Substring(position));
          break;
        }

        var close = template.IndexOf('}', open + 1);
        if (close < 0)
        {
          throw new FormatException("Unclosed brace at " + open + ".");
        }

        var name = template.Substring(open + 1, close - open - 1);
        if (!IsTag(name))
        {
          throw new FormatException("Unknown tag {" + name + "}.");
        }

        text(template.Substring(position, open - position));
        tag(name);
        position = close + 1;
      }
    }

    private static bool IsTag(string name)
    {
      if (name.StartsWith(IndexFieldMark, StringComparison.Ordinal))
      {
        return IndexFieldMark.Length < name.Length;
      }

      for (var i = 0; i < m_Tags.GetLength(0); i++)
      {
        if (m_Tags[i, 0] == name)
        {
          return true;
        }
      }

      return false;
    }

    private string TagValue(string name, string batchName, DateTime exportStart, int documentNumber, int number, DateTime time, KfxIndexValue[] indexValues)
    {
      switch (name)
      {
        case BatchNameTag:
          return Value(batchName);
        case ExportDateTag:
          return Value(exportStart.ToString(DateFormat, CultureInfo.InvariantCulture));
        case ExportTimeTag:
          return Value(exportStart.ToString(TimeFormat, CultureInfo.InvariantCulture));
        case DocumentNumberTag:
          return Value(documentNumber.ToString(CultureInfo.InvariantCulture));
        case NumberTag:
          return Value(number.ToString(CultureInfo.InvariantCulture));
        case DateTag:
          return Value(time.ToString(DateFormat, CultureInfo.InvariantCulture));
        case TimeTag:
          return Value(time.ToString(TimeFormat, CultureInfo.InvariantCulture));
      }

      // An index field: the first of that name, or the tag in angle brackets when the document has
      // none.
      var fieldName = name.Substring(IndexFieldMark.Length);
      foreach (var value in indexValues)
      {
        if (value.Name == fieldName)
        {
          return Value(value.Value);
        }
      }

      return "<" + name + ">";
    }
  }
}
