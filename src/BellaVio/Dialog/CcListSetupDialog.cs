using System.Collections.Generic;
using System.Windows.Forms;

namespace BellaVio.Dialog
{
  // SKELETON: replaced by the real implementation
  public partial class CcListSetupDialog : Form
  {
    internal CcListSetupDialog(GALRANIA.Common.Kofax.KfxIndexField[] fields) { }
    internal SortedList<string, string> Cc { get; set; }
  }
}
