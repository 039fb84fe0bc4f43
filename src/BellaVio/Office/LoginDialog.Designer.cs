using System.Drawing;
using System.Windows.Forms;

// ReSharper disable RedundantNameQualifier
// ReSharper disable LocalizableElement

namespace BellaVio.Office
{
  public partial class LoginDialog
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null) components.Dispose();
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      browser = new WebBrowser();
      SuspendLayout();
      // 
      // browser
      // 
      browser.Dock = DockStyle.Fill;
      browser.Location = new System.Drawing.Point(0, 0);
      browser.MinimumSize = new System.Drawing.Size(20, 20);
      browser.Name = "browser";
      browser.ScriptErrorsSuppressed = true;
      browser.Size = new System.Drawing.Size(484, 561);
      browser.TabIndex = 0;
      browser.Navigating += browser_Navigating;
      browser.Navigated += browser_Navigated;
      // 
      // LoginDialog
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size(484, 561);
      Controls.Add(browser);
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "LoginDialog";
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      Text = "Sign in to Office 365";
      Load += LoginDialog_Load;
      ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.WebBrowser browser;
  }
}
