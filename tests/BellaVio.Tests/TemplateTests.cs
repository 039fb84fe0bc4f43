/*
 * Checks the subject and file-name template evaluators: what each tag becomes, which templates
 * Normalize refuses, and how a context-menu pick inserts a tag into a text box. The fixed values
 * hold characters that are illegal in file names, and they use two distinct dates, so each
 * expected string shows both the substitution and the file-name replacement.
 */
using System;
using System.Windows.Forms;
using BellaVio.Tests.Support;
using GALRANIA.Common;
using GALRANIA.Common.Kofax;
using Xunit;

namespace BellaVio.Tests
{
  public class TemplateTests
  {
    private static readonly KfxIndexValue[] Values = { new KfxIndexValue("Customer", "Acme/East: \"Ltd\"") };
    /// <summary>
    /// Start feeds {ExportDate} and {ExportTime}, while Time feeds {Date} and {Time}; the years
    /// 2026 and 2027 show which source each tag reads.
    /// </summary>
    private static readonly DateTime Start = new DateTime(2026, 3, 4, 5, 6, 7);
    private static readonly DateTime Time = new DateTime(2027, 8, 9, 10, 11, 12);

    [Fact]
    public void EachTagGivesItsValue()
    {
      const string template = "{BatchName}|{ExportDate}|{ExportTime}|{DocumentNumber}|{Number}|{Date}|{Time}|{@Customer}|{@Missing}";
      // An index field with no value, {@Missing}, comes out as "<@Missing>" and does not throw.
      Assert.Equal("Batch:1|2026-03-04|05:06:07|3|123|2027-08-09|10:11:12|Acme/East: \"Ltd\"|<@Missing>",
        EvaluateSubject.Instance.Evaluate(EvaluateSubject.Instance.Normalize(template), "Batch:1", Start, 3, 123, Time, Values));
      // ':', '/' and '"' each become '_', so "Batch:1" turns into "Batch_1" and 05:06:07 into
      // 05_06_07.
      Assert.Equal("Doc Batch_1 Acme_East_ _Ltd_ 05_06_07",
        EvaluateFileName.Instance.Evaluate("Doc {BatchName} {@Customer} {ExportTime}", "Batch:1", Start, 3, 123, Time, Values));
      Assert.Equal(template, EvaluateSubject.Instance.Localize(EvaluateSubject.Instance.Normalize(template)));
    }

    [Theory]
    [InlineData("{Unknown}")]
    [InlineData("Name {@Customer")]
    [InlineData("{@}")]
    public void TemplatesThatCantBeEvaluatedAreRefused(string template)
    {
      // The three cases are an unknown tag, an unclosed brace and an empty field name; both
      // evaluators must refuse each one.
      Assert.ThrowsAny<Exception>(() => EvaluateSubject.Instance.Normalize(template));
      Assert.ThrowsAny<Exception>(() => EvaluateFileName.Instance.Normalize(template));
    }

    [Fact]
    public void FileNameRefusesTextThatCantBeInAFileName()
    {
      // A colon is allowed in a subject but refused in a file name.
      Assert.Equal("Invoice: {@Customer}", EvaluateSubject.Instance.Normalize("Invoice: {@Customer}"));
      Assert.ThrowsAny<Exception>(() => EvaluateFileName.Instance.Normalize("Invoice: {@Customer}"));
    }

    [Fact]
    public void MenuItemPutsItsTagAtTheCaret()
    {
      Host.Sta(() =>
      {
        using (ContextMenuStrip menu = new ContextMenuStrip())
        using (Form form = new Form())
        using (TextBox text = new TextBox())
        {
          // Shown and never focused (the button takes the focus), as the dialog's boxes: each pick goes
          // in at the caret, after the one before.
          form.Controls.Add(new Button());
          form.Controls.Add(text);
          form.Show();
          EvaluateFileName.Instance.UpdateMenu(menu, (sender, e) => EvaluateText.UpdateText(text, (ToolStripMenuItem)sender), Values);
          // The index fields come after the fixed tags, so the last item is Customer and item 0 is
          // {BatchName}.
          ToolStripMenuItem customer = (ToolStripMenuItem)menu.Items[menu.Items.Count - 1];
          customer.PerformClick();
          menu.Items[0].PerformClick();
          Assert.Equal("{@Customer}{BatchName}", text.Text);
          // "{@Customer}" is eleven characters long, so the next pick replaces it and leaves
          // "{BatchName}{BatchName}".
          text.Select(0, 11);
          menu.Items[0].PerformClick();
          Assert.Equal("{BatchName}{BatchName}", text.Text);
        }
      });
    }
  }
}
