using System.Windows.Forms;

namespace BellaVio.Office
{
  // SKELETON: replaced by the real implementation
  public partial class LoginDialog : Form
  {
    internal LoginDialog(OfficeConnection connection) { }
  }
}
