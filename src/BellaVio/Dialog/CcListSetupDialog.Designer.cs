using System.Drawing;
using System.Windows.Forms;

// ReSharper disable RedundantNameQualifier
// ReSharper disable LocalizableElement

namespace BellaVio.Dialog
{
  public partial class CcListSetupDialog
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
      lblCc = new Label();
      gridCc = new DataGridView();
      colAddress = new DataGridViewTextBoxColumn();
      colName = new DataGridViewTextBoxColumn();
      btnRemove = new Button();
      lblIndexField = new Label();
      lstIndexField = new ComboBox();
      btnAddIndexField = new Button();
      btnOK = new Button();
      btnCancel = new Button();
      ((System.ComponentModel.ISupportInitialize)gridCc).BeginInit();
      SuspendLayout();
      // 
      // lblCc
      // 
      lblCc.AutoSize = true;
      lblCc.Location = new System.Drawing.Point(9, 9);
      lblCc.Name = "lblCc";
      lblCc.Size = new System.Drawing.Size(63, 13);
      lblCc.TabIndex = 0;
      lblCc.Text = "&Recipients:";
      // 
      // gridCc
      // 
      gridCc.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      gridCc.BackgroundColor = SystemColors.Window;
      gridCc.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      gridCc.Columns.AddRange(new DataGridViewColumn[] { colAddress, colName });
      gridCc.Location = new System.Drawing.Point(12, 25);
      gridCc.Name = "gridCc";
      gridCc.RowHeadersWidth = 24;
      gridCc.Size = new System.Drawing.Size(379, 221);
      gridCc.TabIndex = 1;
      // 
      // colAddress
      // 
      colAddress.HeaderText = "Address";
      colAddress.Name = "colAddress";
      colAddress.Width = 180;
      // 
      // colName
      // 
      colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      colName.HeaderText = "Name";
      colName.Name = "colName";
      // 
      // btnRemove
      // 
      btnRemove.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      btnRemove.Location = new System.Drawing.Point(397, 25);
      btnRemove.Name = "btnRemove";
      btnRemove.Size = new System.Drawing.Size(75, 23);
      btnRemove.TabIndex = 2;
      btnRemove.Text = "Re&move";
      btnRemove.UseVisualStyleBackColor = true;
      btnRemove.Click += btnRemove_Click;
      // 
      // lblIndexField
      // 
      lblIndexField.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      lblIndexField.AutoSize = true;
      lblIndexField.Location = new System.Drawing.Point(9, 258);
      lblIndexField.Name = "lblIndexField";
      lblIndexField.Size = new System.Drawing.Size(61, 13);
      lblIndexField.TabIndex = 3;
      lblIndexField.Text = "&Index field:";
      // 
      // lstIndexField
      // 
      lstIndexField.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      lstIndexField.DropDownStyle = ComboBoxStyle.DropDownList;
      lstIndexField.FormattingEnabled = true;
      lstIndexField.Location = new System.Drawing.Point(80, 255);
      lstIndexField.Name = "lstIndexField";
      lstIndexField.Size = new System.Drawing.Size(311, 21);
      lstIndexField.TabIndex = 4;
      // 
      // btnAddIndexField
      // 
      btnAddIndexField.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnAddIndexField.Location = new System.Drawing.Point(397, 254);
      btnAddIndexField.Name = "btnAddIndexField";
      btnAddIndexField.Size = new System.Drawing.Size(75, 23);
      btnAddIndexField.TabIndex = 5;
      btnAddIndexField.Text = "&Add";
      btnAddIndexField.UseVisualStyleBackColor = true;
      btnAddIndexField.Click += btnAddIndexField_Click;
      // 
      // btnOK
      // 
      btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnOK.DialogResult = DialogResult.OK;
      btnOK.Location = new System.Drawing.Point(316, 292);
      btnOK.Name = "btnOK";
      btnOK.Size = new System.Drawing.Size(75, 23);
      btnOK.TabIndex = 6;
      btnOK.Text = "OK";
      btnOK.UseVisualStyleBackColor = true;
      btnOK.Click += btnOK_Click;
      // 
      // btnCancel
      // 
      btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnCancel.DialogResult = DialogResult.Cancel;
      btnCancel.Location = new System.Drawing.Point(397, 292);
      btnCancel.Name = "btnCancel";
      btnCancel.Size = new System.Drawing.Size(75, 23);
      btnCancel.TabIndex = 7;
      btnCancel.Text = "Cancel";
      btnCancel.UseVisualStyleBackColor = true;
      // 
      // CcListSetupDialog
      // 
      AcceptButton = btnOK;
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = btnCancel;
      ClientSize = new System.Drawing.Size(484, 327);
      Controls.Add(lblCc);
      Controls.Add(gridCc);
      Controls.Add(btnRemove);
      Controls.Add(lblIndexField);
      Controls.Add(lstIndexField);
      Controls.Add(btnAddIndexField);
      Controls.Add(btnOK);
      Controls.Add(btnCancel);
      MaximizeBox = false;
      MinimizeBox = false;
      MinimumSize = new System.Drawing.Size(400, 250);
      Name = "CcListSetupDialog";
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      Text = "Cc";
      ((System.ComponentModel.ISupportInitialize)gridCc).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label lblCc;
    private System.Windows.Forms.DataGridView gridCc;
    private System.Windows.Forms.DataGridViewTextBoxColumn colAddress;
    private System.Windows.Forms.DataGridViewTextBoxColumn colName;
    private System.Windows.Forms.Button btnRemove;
    private System.Windows.Forms.Label lblIndexField;
    private System.Windows.Forms.ComboBox lstIndexField;
    private System.Windows.Forms.Button btnAddIndexField;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
  }
}
