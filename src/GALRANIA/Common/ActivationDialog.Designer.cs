using System.Drawing;
using System.Windows.Forms;

namespace GALRANIA.Common
{
  internal partial class ActivationDialog
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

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
      components = new System.ComponentModel.Container();
      lblCode = new Label();
      txtCode = new TextBox();
      lblResult = new Label();
      btnActivate = new Button();
      btnClose = new Button();
      SuspendLayout();
      //
      // lblCode
      //
      lblCode.AutoSize = true;
      lblCode.Location = new Point(12, 15);
      lblCode.Name = "lblCode";
      lblCode.Size = new Size(86, 13);
      lblCode.TabIndex = 0;
      lblCode.Text = "Activation code:";
      //
      // txtCode
      //
      txtCode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      txtCode.Location = new Point(104, 12);
      txtCode.Name = "txtCode";
      txtCode.Size = new Size(268, 20);
      txtCode.TabIndex = 1;
      //
      // lblResult
      //
      lblResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      lblResult.Location = new Point(12, 44);
      lblResult.Name = "lblResult";
      lblResult.Size = new Size(360, 52);
      lblResult.TabIndex = 2;
      //
      // btnActivate
      //
      btnActivate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnActivate.Location = new Point(216, 106);
      btnActivate.Name = "btnActivate";
      btnActivate.Size = new Size(75, 23);
      btnActivate.TabIndex = 3;
      btnActivate.Text = "&Activate";
      btnActivate.UseVisualStyleBackColor = true;
      btnActivate.Click += btnActivate_Click;
      //
      // btnClose
      //
      btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnClose.DialogResult = DialogResult.Cancel;
      btnClose.Location = new Point(297, 106);
      btnClose.Name = "btnClose";
      btnClose.Size = new Size(75, 23);
      btnClose.TabIndex = 4;
      btnClose.Text = "Close";
      btnClose.UseVisualStyleBackColor = true;
      //
      // ActivationDialog
      //
      AcceptButton = btnActivate;
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = btnClose;
      ClientSize = new Size(384, 141);
      Controls.Add(lblCode);
      Controls.Add(txtCode);
      Controls.Add(lblResult);
      Controls.Add(btnActivate);
      Controls.Add(btnClose);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "ActivationDialog";
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      Text = "License activation";
      ResumeLayout(false);
      PerformLayout();
    }

    #endregion

    private Label lblCode;
    private TextBox txtCode;
    private Label lblResult;
    private Button btnActivate;
    private Button btnClose;
  }
}
