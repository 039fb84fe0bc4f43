using System;
using System.Windows.Forms;

namespace GALRANIA.Common
{
  /// <summary>
  /// Takes an activation code and submits it to the licence server, showing its answer
  /// </summary>
  /// <remarks>
  /// The server is the stand-in of stubs/LicenseServer, which refuses every code: the refusal is shown
  /// and nothing is activated.
  /// </remarks>
  internal partial class ActivationDialog : Form
  {
    internal ActivationDialog()
    {
      InitializeComponent();
    }

    private void btnActivate_Click(object sender, EventArgs e)
    {
      lblResult.Text = new LicenseServer.ActivationServer().Activate(txtCode.Text.Trim());
    }
  }
}
