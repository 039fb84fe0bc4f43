using System.Drawing;
using System.Windows.Forms;

// ReSharper disable RedundantNameQualifier
// ReSharper disable LocalizableElement

namespace BellaVio.Dialog
{
  public partial class HtmlImageSetupDialog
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
      grpThumbnail = new GroupBox();
      lblPage = new Label();
      numPage = new NumericUpDown();
      chkPageFromEnd = new CheckBox();
      lblSize = new Label();
      numWidth = new NumericUpDown();
      lblSizeBy = new Label();
      numHeight = new NumericUpDown();
      lblSizePixels = new Label();
      lblBorder = new Label();
      numBorder = new NumericUpDown();
      lblBorderPixels = new Label();
      lblBorderColor = new Label();
      panelBorderColor = new Panel();
      btnBorderColor = new Button();
      grpImage = new GroupBox();
      lblImageFileName = new Label();
      txtImageFileName = new TextBox();
      btnImageFileName = new Button();
      btnOK = new Button();
      btnCancel = new Button();
      colorDialog = new ColorDialog();
      openFileDialog = new OpenFileDialog();
      grpThumbnail.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)numPage).BeginInit();
      ((System.ComponentModel.ISupportInitialize)numWidth).BeginInit();
      ((System.ComponentModel.ISupportInitialize)numHeight).BeginInit();
      ((System.ComponentModel.ISupportInitialize)numBorder).BeginInit();
      grpImage.SuspendLayout();
      SuspendLayout();
      // 
      // grpThumbnail
      // 
      grpThumbnail.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      grpThumbnail.Controls.Add(lblPage);
      grpThumbnail.Controls.Add(numPage);
      grpThumbnail.Controls.Add(chkPageFromEnd);
      grpThumbnail.Controls.Add(lblSize);
      grpThumbnail.Controls.Add(numWidth);
      grpThumbnail.Controls.Add(lblSizeBy);
      grpThumbnail.Controls.Add(numHeight);
      grpThumbnail.Controls.Add(lblSizePixels);
      grpThumbnail.Controls.Add(lblBorder);
      grpThumbnail.Controls.Add(numBorder);
      grpThumbnail.Controls.Add(lblBorderPixels);
      grpThumbnail.Controls.Add(lblBorderColor);
      grpThumbnail.Controls.Add(panelBorderColor);
      grpThumbnail.Controls.Add(btnBorderColor);
      grpThumbnail.Location = new System.Drawing.Point(12, 12);
      grpThumbnail.Name = "grpThumbnail";
      grpThumbnail.Size = new System.Drawing.Size(400, 132);
      grpThumbnail.TabIndex = 0;
      grpThumbnail.TabStop = false;
      grpThumbnail.Text = "Document thumbnail";
      // 
      // lblPage
      // 
      lblPage.AutoSize = true;
      lblPage.Location = new System.Drawing.Point(7, 22);
      lblPage.Name = "lblPage";
      lblPage.Size = new System.Drawing.Size(35, 13);
      lblPage.TabIndex = 0;
      lblPage.Text = "&Page:";
      // 
      // numPage
      // 
      numPage.Location = new System.Drawing.Point(100, 20);
      numPage.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
      numPage.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      numPage.Name = "numPage";
      numPage.Size = new System.Drawing.Size(60, 20);
      numPage.TabIndex = 1;
      numPage.Value = new decimal(new int[] { 1, 0, 0, 0 });
      // 
      // chkPageFromEnd
      // 
      chkPageFromEnd.AutoSize = true;
      chkPageFromEnd.Location = new System.Drawing.Point(172, 21);
      chkPageFromEnd.Name = "chkPageFromEnd";
      chkPageFromEnd.Size = new System.Drawing.Size(150, 17);
      chkPageFromEnd.TabIndex = 2;
      chkPageFromEnd.Text = "Count from the &last page";
      chkPageFromEnd.UseVisualStyleBackColor = true;
      // 
      // lblSize
      // 
      lblSize.AutoSize = true;
      lblSize.Location = new System.Drawing.Point(7, 50);
      lblSize.Name = "lblSize";
      lblSize.Size = new System.Drawing.Size(59, 13);
      lblSize.TabIndex = 3;
      lblSize.Text = "Ma&x. size:";
      // 
      // numWidth
      // 
      numWidth.Location = new System.Drawing.Point(100, 48);
      numWidth.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
      numWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      numWidth.Name = "numWidth";
      numWidth.Size = new System.Drawing.Size(60, 20);
      numWidth.TabIndex = 4;
      numWidth.Value = new decimal(new int[] { 600, 0, 0, 0 });
      // 
      // lblSizeBy
      // 
      lblSizeBy.AutoSize = true;
      lblSizeBy.Location = new System.Drawing.Point(166, 50);
      lblSizeBy.Name = "lblSizeBy";
      lblSizeBy.Size = new System.Drawing.Size(12, 13);
      lblSizeBy.TabIndex = 5;
      lblSizeBy.Text = "x";
      // 
      // numHeight
      // 
      numHeight.Location = new System.Drawing.Point(184, 48);
      numHeight.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
      numHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      numHeight.Name = "numHeight";
      numHeight.Size = new System.Drawing.Size(60, 20);
      numHeight.TabIndex = 6;
      numHeight.Value = new decimal(new int[] { 800, 0, 0, 0 });
      // 
      // lblSizePixels
      // 
      lblSizePixels.AutoSize = true;
      lblSizePixels.Location = new System.Drawing.Point(250, 50);
      lblSizePixels.Name = "lblSizePixels";
      lblSizePixels.Size = new System.Drawing.Size(33, 13);
      lblSizePixels.TabIndex = 7;
      lblSizePixels.Text = "pixels";
      // 
      // lblBorder
      // 
      lblBorder.AutoSize = true;
      lblBorder.Location = new System.Drawing.Point(7, 78);
      lblBorder.Name = "lblBorder";
      lblBorder.Size = new System.Drawing.Size(41, 13);
      lblBorder.TabIndex = 8;
      lblBorder.Text = "&Border:";
      // 
      // numBorder
      // 
      numBorder.Location = new System.Drawing.Point(100, 76);
      numBorder.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
      numBorder.Name = "numBorder";
      numBorder.Size = new System.Drawing.Size(60, 20);
      numBorder.TabIndex = 9;
      // 
      // lblBorderPixels
      // 
      lblBorderPixels.AutoSize = true;
      lblBorderPixels.Location = new System.Drawing.Point(166, 78);
      lblBorderPixels.Name = "lblBorderPixels";
      lblBorderPixels.Size = new System.Drawing.Size(33, 13);
      lblBorderPixels.TabIndex = 10;
      lblBorderPixels.Text = "pixels";
      // 
      // lblBorderColor
      // 
      lblBorderColor.AutoSize = true;
      lblBorderColor.Location = new System.Drawing.Point(7, 106);
      lblBorderColor.Name = "lblBorderColor";
      lblBorderColor.Size = new System.Drawing.Size(67, 13);
      lblBorderColor.TabIndex = 11;
      lblBorderColor.Text = "Border &color:";
      // 
      // panelBorderColor
      // 
      panelBorderColor.BorderStyle = BorderStyle.FixedSingle;
      panelBorderColor.Location = new System.Drawing.Point(100, 103);
      panelBorderColor.Name = "panelBorderColor";
      panelBorderColor.Size = new System.Drawing.Size(60, 20);
      panelBorderColor.TabIndex = 12;
      // 
      // btnBorderColor
      // 
      btnBorderColor.Location = new System.Drawing.Point(166, 101);
      btnBorderColor.Name = "btnBorderColor";
      btnBorderColor.Size = new System.Drawing.Size(75, 23);
      btnBorderColor.TabIndex = 13;
      btnBorderColor.Text = "C&hoose...";
      btnBorderColor.UseVisualStyleBackColor = true;
      btnBorderColor.Click += btnBorderColor_Click;
      // 
      // grpImage
      // 
      grpImage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      grpImage.Controls.Add(lblImageFileName);
      grpImage.Controls.Add(txtImageFileName);
      grpImage.Controls.Add(btnImageFileName);
      grpImage.Location = new System.Drawing.Point(12, 150);
      grpImage.Name = "grpImage";
      grpImage.Size = new System.Drawing.Size(400, 55);
      grpImage.TabIndex = 1;
      grpImage.TabStop = false;
      grpImage.Text = "Image from disk";
      // 
      // lblImageFileName
      // 
      lblImageFileName.AutoSize = true;
      lblImageFileName.Location = new System.Drawing.Point(7, 25);
      lblImageFileName.Name = "lblImageFileName";
      lblImageFileName.Size = new System.Drawing.Size(26, 13);
      lblImageFileName.TabIndex = 0;
      lblImageFileName.Text = "&File:";
      // 
      // txtImageFileName
      // 
      txtImageFileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      txtImageFileName.Location = new System.Drawing.Point(100, 22);
      txtImageFileName.Name = "txtImageFileName";
      txtImageFileName.Size = new System.Drawing.Size(213, 20);
      txtImageFileName.TabIndex = 1;
      // 
      // btnImageFileName
      // 
      btnImageFileName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      btnImageFileName.Location = new System.Drawing.Point(319, 20);
      btnImageFileName.Name = "btnImageFileName";
      btnImageFileName.Size = new System.Drawing.Size(75, 23);
      btnImageFileName.TabIndex = 2;
      btnImageFileName.Text = "B&rowse...";
      btnImageFileName.UseVisualStyleBackColor = true;
      btnImageFileName.Click += btnImageFileName_Click;
      // 
      // btnOK
      // 
      btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnOK.DialogResult = DialogResult.OK;
      btnOK.Location = new System.Drawing.Point(256, 216);
      btnOK.Name = "btnOK";
      btnOK.Size = new System.Drawing.Size(75, 23);
      btnOK.TabIndex = 2;
      btnOK.Text = "OK";
      btnOK.UseVisualStyleBackColor = true;
      // 
      // btnCancel
      // 
      btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnCancel.DialogResult = DialogResult.Cancel;
      btnCancel.Location = new System.Drawing.Point(337, 216);
      btnCancel.Name = "btnCancel";
      btnCancel.Size = new System.Drawing.Size(75, 23);
      btnCancel.TabIndex = 3;
      btnCancel.Text = "Cancel";
      btnCancel.UseVisualStyleBackColor = true;
      // 
      // colorDialog
      // 
      colorDialog.FullOpen = true;
      // 
      // openFileDialog
      // 
      openFileDialog.Filter = "Image files (*.jpg;*.jpeg;*.png;*.gif;*.bmp;*.tif;*.tiff)|*.jpg;*.jpeg;*.png;*.gif;*.bmp;*.tif;*.tiff|All files (*.*)|*.*";
      openFileDialog.Title = "Image From Disk";
      // 
      // HtmlImageSetupDialog
      // 
      AcceptButton = btnOK;
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = btnCancel;
      ClientSize = new System.Drawing.Size(424, 251);
      Controls.Add(grpThumbnail);
      Controls.Add(grpImage);
      Controls.Add(btnOK);
      Controls.Add(btnCancel);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "HtmlImageSetupDialog";
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      Text = "Image Setup";
      grpThumbnail.ResumeLayout(false);
      grpThumbnail.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)numPage).EndInit();
      ((System.ComponentModel.ISupportInitialize)numWidth).EndInit();
      ((System.ComponentModel.ISupportInitialize)numHeight).EndInit();
      ((System.ComponentModel.ISupportInitialize)numBorder).EndInit();
      grpImage.ResumeLayout(false);
      grpImage.PerformLayout();
      ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.GroupBox grpThumbnail;
    private System.Windows.Forms.Label lblPage;
    private System.Windows.Forms.NumericUpDown numPage;
    private System.Windows.Forms.CheckBox chkPageFromEnd;
    private System.Windows.Forms.Label lblSize;
    private System.Windows.Forms.NumericUpDown numWidth;
    private System.Windows.Forms.Label lblSizeBy;
    private System.Windows.Forms.NumericUpDown numHeight;
    private System.Windows.Forms.Label lblSizePixels;
    private System.Windows.Forms.Label lblBorder;
    private System.Windows.Forms.NumericUpDown numBorder;
    private System.Windows.Forms.Label lblBorderPixels;
    private System.Windows.Forms.Label lblBorderColor;
    private System.Windows.Forms.Panel panelBorderColor;
    private System.Windows.Forms.Button btnBorderColor;
    private System.Windows.Forms.GroupBox grpImage;
    private System.Windows.Forms.Label lblImageFileName;
    private System.Windows.Forms.TextBox txtImageFileName;
    private System.Windows.Forms.Button btnImageFileName;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.ColorDialog colorDialog;
    private System.Windows.Forms.OpenFileDialog openFileDialog;
  }
}
