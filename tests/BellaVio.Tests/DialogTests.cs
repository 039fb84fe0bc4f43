/*
 * Drives the setup UI through a fixed series of dialogs and checks what each one hands back.
 * ExporterSetup.RunUI runs with setup data built from applied settings, and each Ui.On handler
 * acts on the next dialog of its type, in the order listed. The main dialog opens the CC list,
 * where an entry is renamed and an index field added. Back in the main dialog, an HTML body with a
 * thumbnail placeholder is set and image setup opened. The last handler reads the image values
 * from the main dialog and closes it.
 */
using System.Drawing;
using System.Windows.Forms;
using BellaVio.Dialog;
using BellaVio.Tests.Support;
using Kofax.ReleaseLib;
using Xunit;

namespace BellaVio.Tests
{
  public class DialogTests
  {
    [Fact]
    public void CcAndImageSetupHandBackWhatWasSet()
    {
      ReleaseSetupData saved = Host.Saved(25, s => s.Cc.Add("old@example.test", "Old"));
      // Uses what Apply committed in the saved setup; if those were still null, the constructor
      // would fall back to empty properties and links and the old CC entry would be missing.
      ReleaseSetupData setup = new ReleaseSetupData(Host.Fields, saved.AppliedCustomProperties, saved.AppliedLinks);
      string cc = null;
      bool imageEnabled = true;
      int page = 0;
      Size size = Size.Empty;
      int border = 0;
      string imageFileName = null;

      Ui.Run(() => new ExporterSetup { SetupData = setup }.RunUI(),
        Ui.On<SetupDialog>(dialog => Ui.Click(dialog, "btnCc")),
        Ui.On<CcListSetupDialog>(dialog =>
        {
          DataGridView grid = Ui.Control<DataGridView>(dialog, "gridCc");
          grid.Rows[0].Cells[1].Value = "Renamed";
          // Index 2 picks the third index field, which the expected text later shows as
          // "{@CcList}".
          Ui.Control<ComboBox>(dialog, "lstIndexField").SelectedIndex = 2;
          Ui.Click(dialog, "btnAddIndexField");
          Ui.Click(dialog, "btnOK");
        }),
        Ui.On<SetupDialog>(dialog =>
        {
          cc = Ui.Control<TextBox>(dialog, "txtCc").Text;
          Ui.Control<TextBox>(dialog, "txtMessageHtml").Text = "<img src=\"[Document Thumbnail]\">";
          Ui.Click(dialog, "btnImageSetup");
        }),
        Ui.On<HtmlImageSetupDialog>(dialog =>
        {
          imageEnabled = Ui.Control<GroupBox>(dialog, "grpImage").Enabled;
          Ui.Control<NumericUpDown>(dialog, "numPage").Value = 2;
          Ui.Control<CheckBox>(dialog, "chkPageFromEnd").Checked = true;
          Ui.Control<NumericUpDown>(dialog, "numWidth").Value = 150;
          Ui.Control<NumericUpDown>(dialog, "numBorder").Value = 4;
          Ui.Control<TextBox>(dialog, "txtImageFileName").Text = "/tmp/logo.png";
          Ui.Click(dialog, "btnOK");
        }),
        Ui.On<SetupDialog>(dialog =>
        {
          page = dialog.ThumbnailPage;
          size = dialog.ThumbnailSize;
          border = dialog.ThumbnailBorder;
          imageFileName = dialog.ImageFileName;
          dialog.Close();
        }));

      // The CC text is the added field placeholder on its own line, then the saved address with
      // its new display name.
      Assert.Equal("{@CcList}\r\nold@example.test, Renamed", cc);
      Assert.False(imageEnabled);
      // Page 2 counted from the end is stored as -2.
      Assert.Equal(-2, page);
      // Only the width was changed, and the assertion expects the height to stay at 800.
      Assert.Equal(new Size(150, 800), size);
      Assert.Equal(4, border);
      Assert.Equal("/tmp/logo.png", imageFileName);
    }
  }
}
