/*
 * Backs a modal settings form for an email export step, with properties that map each stored
 * setting onto a designer control and convert between stored codes and list positions. Loading
 * defers the license check and the HTML preview to a one-shot timer. The license status, kept in
 * m_Production, sets the window caption and decides whether settings can be saved and whether PDF
 * output is allowed. Subject and file name patterns are previewed live from placeholder index
 * values built in the constructor, and the HTML body is rendered into an embedded browser. The
 * Test button and the Gmail and Office 365 sign-in buttons connect through Rebex SMTP and IMAP
 * clients using the values currently shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

// ReSharper disable LocalizableElement

namespace BellaVio.Dialog
{
    /// <summary>
    /// Settings dialog window form
    /// </summary>
    public partial class SetupDialog : Form
    {
        /// <summary>
        /// Holds the designer caption, with its {0} {1} {2} slots, captured the first time Caption
        /// runs so later calls can reformat it.
        /// </summary>
        private string m_CaptionFormat;
        /// <summary>
        /// Supplies the caller passed to the license level lookup in InitExportConnectorSettings.
        /// </summary>
        private readonly GALRANIA.Common.Kofax.KfxApplication m_Caller;
        /// <summary>
        /// True only when the license status is Production or Expiring. Saving and the PDF file
        /// type are refused while it is false.
        /// </summary>
        private bool m_Production;
        private readonly string m_LogDirectory;
        /// <summary>
        /// Holds the Cc recipients keyed by address. txtCc only displays this list and is never
        /// parsed back.
        /// </summary>
        private SortedList<string, string> m_Cc;
        /// <summary>
        /// Stands in for the batch start time when subject and file name samples are evaluated.
        /// </summary>
        private readonly DateTime m_SetupStart;

        #region Properties

        /// <summary>
        /// Starts empty and is replaced in the constructor by the document's index fields. These
        /// fill the To list, the insert menus and the Cc dialog.
        /// </summary>
        private readonly GALRANIA.Common.Kofax.KfxIndexField[] m_IndexFields = new GALRANIA.Common.Kofax.KfxIndexField[0];
        private readonly GALRANIA.Common.Kofax.KfxIndexValue[] m_IndexFieldValues = new GALRANIA.Common.Kofax.KfxIndexValue[0];
        private readonly BellaVio.Office.OfficeConnection m_OfficeConnection = new Office.OfficeConnection();

        /// <summary>
        /// Translates between list position and stored code. Gmail (position 0) is code 1, Office
        /// 365 (position 1) is code 2, and SMTP (position 2) is code 0.
        /// </summary>
        internal int ServerType
        {
            // Throws IndexOutOfRangeException while nothing is selected (SelectedIndex -1).
            get { return (new[] { 1, 2, 0 })[lstServerType.SelectedIndex]; }
            // This is the inverse table: code 0 selects position 2, code 1 selects position 0 and
            // code 2 selects position 1. A code outside 0 to 2 throws.
            set { lstServerType.SelectedIndex = (new[] { 2, 0, 1 })[value]; }
        }

        internal string ServerAddress
        {
            get { return txtServerAddress.Text.Trim(); }
            set { txtServerAddress.Text = value.Trim(); }
        }

        internal int Port
        {
            // Non-numeric text throws FormatException. This surfaces as the message box in
            // btnTest_Click or btnOK_Click.
            get { return Convert.ToInt32(txtPort.Text); }
            set { txtPort.Text = value.ToString(); }
        }

        internal int Ssl
        {
            // The position in the "No", "Implicit", "Explicit" list is the stored value.
            // btnTest_Click casts it straight to Rebex.Net.SslMode.
            get { return lstSsl.SelectedIndex; }
            set { lstSsl.SelectedIndex = value; }
        }

        internal Rebex.Net.TlsVersion SslAllowedVersions
        {
            get
            {
                // ORs together the flag of each checked item, with unchecked items adding 0. For
                // example, checking only the last two items gives TLS11 | TLS12.
                return
                    (lstTlsVersions.GetItemChecked(0) ? Rebex.Net.TlsVersion.SSL30 : (Rebex.Net.TlsVersion)0) |
                    (lstTlsVersions.GetItemChecked(1) ? Rebex.Net.TlsVersion.TLS10 : (Rebex.Net.TlsVersion)0) |
                    (lstTlsVersions.GetItemChecked(2) ? Rebex.Net.TlsVersion.TLS11 : (Rebex.Net.TlsVersion)0) |
                    (lstTlsVersions.GetItemChecked(3) ? Rebex.Net.TlsVersion.TLS12 : (Rebex.Net.TlsVersion)0);
            }
            set
            {
                // Each item is checked when its flag bit is set in value. Item positions follow
                // the designer order SSL 3.0, TLS 1.0, TLS 1.1, TLS 1.2.
                lstTlsVersions.SetItemChecked(0, 0 != ((int)value & (int)Rebex.Net.TlsVersion.SSL30));
                lstTlsVersions.SetItemChecked(1, 0 != ((int)value & (int)Rebex.Net.TlsVersion.TLS10));
                lstTlsVersions.SetItemChecked(2, 0 != ((int)value & (int)Rebex.Net.TlsVersion.TLS11));
                lstTlsVersions.SetItemChecked(3, 0 != ((int)value & (int)Rebex.Net.TlsVersion.TLS12));
            }
        }

        internal string UserName
        {
            get
            {
                // Reads the name from whichever panel matches the server type. For Gmail and
                // Office 365 this is the signed-in account shown in a label, not the SMTP text
                // box.
                if (ExporterSettings.ServerTypeValue.Gmail == ServerType)
                {
                    return txtGmailUserName.Text.Trim();
                }

                if (ExporterSettings.ServerTypeValue.Office365 == ServerType)
                {
                    return txtOfficeUserName.Text.Trim();
                }

                return txtUserName.Text.Trim();
            }
            set
            {
                // Writes the same trimmed name to all three panels so that switching server type
                // keeps it. A null value throws.
                txtUserName.Text = txtGmailUserName.Text = txtOfficeUserName.Text = value.Trim();
            }
        }

        internal string Password
        {
            get { return txtPassword.Text.Trim(); }
            set { txtPassword.Text = value.Trim(); }
        }

        internal bool DeleteOutgoing
        {
            // The checkbox asks to keep sent mail, so the stored flag is its inverse.
            get { return !chkKeepOutgoing.Checked; }
            set { chkKeepOutgoing.Checked = !value; }
        }

        internal int Timeout
        {
            // Non-numeric text throws FormatException. CheckServerSettings then requires the
            // number to be at least 10.
            get { return Convert.ToInt32(txtTimeOut.Text); }
            set { txtTimeOut.Text = value.ToString(); }
        }

        internal bool Log
        {
            get { return chkLog.Checked; }
            set { chkLog.Checked = value; }
        }

        internal string From
        {
            get { return txtFrom.Text.Trim(); }
            set { txtFrom.Text = value.Trim(); }
        }

        internal string FromName
        {
            get { return txtDisplayName.Text.Trim(); }
            set { txtDisplayName.Text = value.Trim(); }
        }

        internal string TestTo
        {
            // Unlike most properties, this is not trimmed. btnTest_Click trims the text box
            // itself.
            get { return txtTestTo.Text; }
            set { txtTestTo.Text = value; }
        }

        internal string To
        {
            // Returns the displayed text of the selected index field, or an empty string when none
            // is selected. ValidateExportSettings rejects the empty case.
            get { return lstTo.Text; }
            set { lstTo.Text = value; }
        }

        internal bool AllowNoTo
        {
            get { return chkAllowNoTo.Checked; }
            set { chkAllowNoTo.Checked = value; }
        }

        internal SortedList<string, string> Cc
        {
            get { return m_Cc; }
            set
            {
                // Stores the list itself and rebuilds the display from it.
                m_Cc = value;
                txtCc.Text = string.Empty;
                // Writes one line per recipient in key order, with the display value after a comma
                // when present. For {"a@x": "Ann", "b@y": ""} this builds "\r\na@x, Ann\r\nb@y".
                foreach (KeyValuePair<string, string> recipient in value)
                {
                    txtCc.Text += "\r\n" + recipient.Key;
                    if (!string.IsNullOrEmpty(recipient.Value))
                    {
                        txtCc.Text += @", " + recipient.Value;
                    }
                }

                // Drops the leading "\r\n" added before the first entry. An empty list leaves the
                // text empty.
                if (2 <= txtCc.Text.Length)
                {
                    txtCc.Text = txtCc.Text.Substring(2);
                }
            }
        }

        internal string Subject
        {
            // Normalize may throw on a malformed pattern. ValidateExportSettings reads this
            // property only to trigger that check.
            get { return EvaluateSubject.Instance.Normalize(txtSubject.Text); }
            set { txtSubject.Text = EvaluateSubject.Instance.Localize(value); }
        }

        internal bool ReadReceipt
        {
            get { return chkReadReceipt.Checked; }
            set { chkReadReceipt.Checked = value; }
        }

        internal string MessageText
        {
            get { return txtMessageText.Text.Trim(); }
            set { txtMessageText.Text = value.Trim(); }
        }

        internal string MessageHtml
        {
            get { return txtMessageHtml.Text.Trim(); }
            set { txtMessageHtml.Text = value.Trim(); }
        }

        /// <summary>
        /// These plain fields carry the thumbnail options in and out of HtmlImageSetupDialog,
        /// unchanged by this form.
        /// </summary>
        internal int ThumbnailPage;
        internal Size ThumbnailSize;
        internal int ThumbnailBorder;
        internal Color ThumbnailBorderColor;

        private string m_IndexFieldPrefix;
        private string m_IndexFieldPostfix;
        internal string IndexFieldPrefix
        {
            get { return m_IndexFieldPrefix; }
            // Both setters trim, so assigning null throws.
            set { m_IndexFieldPrefix = value.Trim(); }
        }

        internal string IndexFieldPostfix
        {
            get { return m_IndexFieldPostfix; }
            set { m_IndexFieldPostfix = value.Trim(); }
        }

        /// <summary>
        /// Replaces the [Image From Disk] token in the HTML preview and is edited through
        /// HtmlImageSetupDialog.
        /// </summary>
        internal string ImageFileName;

        internal bool AttachImageFile
        {
            get { return chkImageFile.Checked; }
            set { chkImageFile.Checked = value; }
        }

        internal string FileName
        {
            get { return EvaluateFileName.Instance.Normalize(txtFileName.Text); }
            set { txtFileName.Text = EvaluateFileName.Instance.Localize(value); }
        }

        internal ExporterSettings.ImageFileType FileType
        {
            get
            {
                // The list is sorted, which keeps "PDF" at position 0 and "TIFF" at position 1.
                // Nothing selected (-1) reads as TIFF.
                if (lstFileType.SelectedIndex == 0)
                {
                    return ExporterSettings.ImageFileType.Pdf;
                }
                else
                {
                    return ExporterSettings.ImageFileType.Tif;
                }
            }
            set
            {
                lstFileType.SelectedIndex = ExporterSettings.ImageFileType.Pdf == value ? 0 : 1;
            }
        }

        internal int TifFormat
        {
            get
            {
                // Items are the image format objects added in the constructor, so the selected
                // item casts back to read its numeric format. With no selection the result is -1.
                if (0 <= lstTifFormat.SelectedIndex)
                {
                    return ((GALRANIA.Common.Kofax.KfxImageFileFormat)lstTifFormat.SelectedItem).ImageFormat;
                }
                return -1;
            }
            set
            {
                // For -1, CCITT Group 4 is selected if listed, otherwise format 0. If neither is in
                // the list the selection is left unchanged.
                if (-1 != value)
                {
                    SelectTifFormat(value);
                    return;
                }
                // Select default format
                if (SelectTifFormat(GALRANIA.Common.Kofax.KfxReleaseSettings.TiffGroup4)) return;
                // Uses format 0 as a fallback when Group 4 is not among the listed formats.
                SelectTifFormat(0);
            }
        }

        /// <summary>
        /// Selects the first listed format whose numeric value matches and reports whether one was
        /// found. When there is no match, the current selection is left as it is.
        /// </summary>
        private bool SelectTifFormat(int format)
        {
            foreach (GALRANIA.Common.Kofax.KfxImageFileFormat fileFormat in lstTifFormat.Items)
            {
                if (fileFormat.ImageFormat == format)
                {
                    lstTifFormat.SelectedItem = fileFormat;
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Init/Clean
        internal SetupDialog(GALRANIA.Common.Kofax.KfxReleaseSettings releaseSettings)
        {
            // Opens the temporary directory before any controls exist, sized by the release
            // settings' temp file count.
            GALRANIA.Common.TempDirectory.Open(ExporterSettings.Exporter.Id, GALRANIA.Common.Kofax.KfxReleaseSettings.TempFileCount);

            InitializeComponent();
            BackColor = GALRANIA.Common.Utilities.BackgroundColor;

            m_Caller = releaseSettings.Caller;

            m_LogDirectory = GALRANIA.Common.Utilities.GetSpecialName(
                GALRANIA.Common.Utilities.SpecialName.ExportLogDirectory, ExporterSettings.Exporter.Id);

            // The TIFF choices come from the release settings, not the designer, so the list is
            // empty until this runs.
            lstTifFormat.Items.AddRange(releaseSettings.ImageMultiPageFileFormats);
            m_IndexFields = releaseSettings.DocumentIndexFields;
            // Builds one name and "@name" pair per index field, so previews show where each field
            // value will go.
            m_IndexFieldValues = m_IndexFields
                .Select(field => new GALRANIA.Common.Kofax.KfxIndexValue(field.Name, @"@" + field.Name)).ToArray();

            // Both pattern menus are filled with the same placeholder values. Clicks go to the
            // handlers that insert text into txtSubject or txtFileName.
            EvaluateSubject.Instance.UpdateMenu(popupMenuSubject, popupMenuSubject_ItemClick, m_IndexFieldValues);
            EvaluateFileName.Instance.UpdateMenu(popupMenuFileName, popupMenuFileName_ItemClick, m_IndexFieldValues);

            // These calls append the insert submenus after the designer items, leaving the
            // designer items at the fixed positions the Opening handlers rely on.
            UpdatePopupMenuMessageText();
            UpdatePopupMenuMessageHtml();

            m_SetupStart = DateTime.Now;

            // Offers the index field objects as the To choices. The property To later reads back
            // only their displayed text.
            lstTo.Items.AddRange(m_IndexFields);
        }

        /// <summary>
        /// Text Message context menu
        /// </summary>
        private void UpdatePopupMenuMessageText()
        {
            // Builds one item per index field, each tagged with the field name that
            // OnTextInsertIndexField_Click wraps in brackets.
            var subMenuInsertIndexField = new ToolStripMenuItem("Insert index field");

            foreach (var indexFieldItem in m_IndexFields
                .Select(field => new ToolStripMenuItem(field.Name, null, OnTextInsertIndexField_Click)
                {
                    Tag = field.Name
                }))
            {
                subMenuInsertIndexField.DropDownItems.Add(indexFieldItem);

            }
            // Lands after the nine designer items, at position 9.
            popupMenuMessageText.Items.Add(subMenuInsertIndexField);
        }

        private void popupMenuMessageText_Opening(object sender, CancelEventArgs e)
        {
            // Positions are the designer order: 0 Undo, 2 Cut, 3 Copy, 4 Paste, 5 Delete. Adding
            // or reordering designer items breaks these indexes.
            popupMenuMessageText.Items[0].Enabled = txtMessageText.CanUndo;
            // Cut, Copy and Delete are enabled only while text is selected, and Paste only when
            // the clipboard holds text.
            popupMenuMessageText.Items[5].Enabled = popupMenuMessageText.Items[6].Enabled = 0 < txtMessageText.SelectedText.Length;
            popupMenuMessageText.Items[2].Enabled = popupMenuMessageText.Items[3].Enabled =
                popupMenuMessageText.Items[5].Enabled;
            popupMenuMessageText.Items[4].Enabled = Clipboard.ContainsText();
        }

        private void OnTextUndo_Click(object sender, EventArgs e)
        {
            txtMessageText.Undo();
        }

        private void OnTextCut_Click(object sender, EventArgs e)
        {
            txtMessageText.Cut();
        }

        private void OnTextCopy_Click(object sender, EventArgs e)
        {
            txtMessageText.Copy();
        }

        private void OnTextPaste_Click(object sender, EventArgs e)
        {
            txtMessageText.Paste();
        }

        private void OnTextDelete_Click(object sender, EventArgs e)
        {
            // Sends a Delete keystroke to whichever control has focus rather than editing
            // txtMessageText directly.
            SendKeys.Send("{DEL}");
        }

        private void OnTextSelectAll_Click(object sender, EventArgs e)
        {
            txtMessageText.SelectAll();
        }

        private void OnTextInsertIndexField_Click(object sender, EventArgs e)
        {
            var itemClick = sender as ToolStripMenuItem;
            if (itemClick != null)
            {
                var name = (string)itemClick.Tag;
                // Replaces the selection, or inserts at the caret, with "[name]". For example, in
                // "Dear X" with "X" selected (start 5, length 1) and the field Name, the result is
                // "Dear [Name]".
                txtMessageText.Text = txtMessageText.Text.Substring(0, txtMessageText.SelectionStart) + "[" + name + "]" + txtMessageText.Text.Substring(txtMessageText.SelectionStart + txtMessageText.SelectionLength);
            }
        }

        /// <summary>
        /// HTML Message context menu
        /// </summary>
        private void UpdatePopupMenuMessageHtml()
        {
            // Builds the Insert submenu with two branches: index values, and image tokens.
            var subMenuInsertIndexField = new ToolStripMenuItem("Index value");
            foreach (var indexFieldItem in m_IndexFields
                .Select(field => new ToolStripMenuItem(field.Name, null, OnHtmlInsertIndexField_Click)
                {
                    Tag = field.Name
                }))
            {
                subMenuInsertIndexField.DropDownItems.Add(indexFieldItem);

            }

            var subMenuInsertImage = new ToolStripMenuItem("Image");

            // These image items reuse the index-field handler, so their tags are inserted as
            // "[Image From Disk]", "[Document Thumbnail]" and so on. RefreshHtml and
            // btnImageSetup_Click look for exactly these tokens.
            subMenuInsertImage.DropDownItems.Add(
                new ToolStripMenuItem("From disk", null, OnHtmlInsertIndexField_Click)
                    { Tag = "Image From Disk" });

            subMenuInsertImage.DropDownItems.Add(
                new ToolStripMenuItem("Document thumbnail", null, OnHtmlInsertIndexField_Click)
                    { Tag = "Document Thumbnail" });

            subMenuInsertImage.DropDownItems.Add(
                new ToolStripMenuItem("Document thumbnail width", null, OnHtmlInsertIndexField_Click)
                    { Tag = "Document Thumbnail Width" });

            subMenuInsertImage.DropDownItems.Add(
                new ToolStripMenuItem("Document thumbnail height", null, OnHtmlInsertIndexField_Click)
                    { Tag = "Document Thumbnail Height" });

            var subInsert = new ToolStripMenuItem("Insert");
            subInsert.DropDownItems.Add(subMenuInsertIndexField);
            subInsert.DropDownItems.Add(subMenuInsertImage);
            popupMenuMessageHtml.Items.Add(subInsert);
        }

        private void popupMenuMessageHtml_Opening(object sender, CancelEventArgs e)
        {
            // Uses the same fixed designer positions as the text menu: 0 Undo, 2 Cut, 3 Copy, 4
            // Paste, 5 Delete.
            popupMenuMessageHtml.Items[0].Enabled = txtMessageHtml.CanUndo;
            popupMenuMessageHtml.Items[5].Enabled = popupMenuMessageHtml.Items[6].Enabled = 0 < txtMessageHtml.SelectedText.Length;
            popupMenuMessageHtml.Items[2].Enabled = popupMenuMessageHtml.Items[3].Enabled =
                popupMenuMessageHtml.Items[5].Enabled;
            popupMenuMessageHtml.Items[4].Enabled = Clipboard.ContainsText();
        }

        private void OnHtmlUndo_Click(object sender, EventArgs e)
        {
            txtMessageHtml.Undo();
        }

        private void OnHtmlCut_Click(object sender, EventArgs e)
        {
            txtMessageHtml.Cut();
        }

        private void OnHtmlCopy_Click(object sender, EventArgs e)
        {
            txtMessageHtml.Copy();
        }

        private void OnHtmlPaste_Click(object sender, EventArgs e)
        {
            txtMessageHtml.Paste();
        }

        private void OnHtmlDelete_Click(object sender, EventArgs e)
        {
            SendKeys.Send("{DEL}");
        }

        private void OnHtmlSelectAll_Click(object sender, EventArgs e)
        {
            txtMessageHtml.SelectAll();
        }

        private void OnHtmlInsertIndexField_Click(object sender, EventArgs e)
        {
            var itemClick = sender as ToolStripMenuItem;
            if (itemClick != null)
            {
                var name = (string)itemClick.Tag;
                // Inserts "[tag]" in place of the selection. Setting Text raises TextChanged,
                // which refreshes the preview.
                txtMessageHtml.Text = txtMessageHtml.Text.Substring(0, txtMessageHtml.SelectionStart) + "[" + name + "]" + txtMessageHtml.Text.Substring(txtMessageHtml.SelectionStart + txtMessageHtml.SelectionLength);
            }
        }

        private void SetupDialog_Load(object sender, EventArgs e)
        {
            // The first call captures the designer caption as the format and fills it with no
            // license suffix until the timer runs.
            Caption(string.Empty);

            // Allows growth up to the primary screen size but no shrinking below the designed
            // size.
            MaximumSize = new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            MinimumSize = new Size(Size.Width, Size.Height);

            // Each activation change reruns the license check. FormClosing removes both handlers.
            GALRANIA.Common.Activation.Activated += OnRefreshActivated;
            GALRANIA.Common.Activation.Deactivated += OnRefreshActivated;

            // Places the browser 1 pixel inside lblBorder on every side, so the multiline text box
            // behind it draws the frame around the preview.
            browserHtmlMessage.Location = new Point(lblBorder.Location.X + 1, lblBorder.Location.Y + 1);
            browserHtmlMessage.Size = new Size(lblBorder.Size.Width - 2, lblBorder.Size.Height - 2);

            // Defers the license check and the first preview until the form has been shown.
            timerInit.Start();
        }

        private void Caption(string activated)
        {
            // Captures the format only once, because Text is overwritten with the formatted
            // caption afterwards.
            if (string.IsNullOrEmpty(m_CaptionFormat))
            {
                m_CaptionFormat = Text;
            }

            Text = string.Format(m_CaptionFormat, ExporterSettings.Exporter.Label,
                GALRANIA.Common.Utilities.GetAssemblyVersion(GetType()), activated);
        }

        private void timerInit_Tick(object sender, EventArgs e)
        {
            // Stops the timer first so this initialization runs only once.
            timerInit.Stop();
            InitExportConnectorSettings();
            RefreshHtml();
        }

        private void SetupDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            GALRANIA.Common.Activation.Deactivated -= OnRefreshActivated;
            GALRANIA.Common.Activation.Activated -= OnRefreshActivated;
        }

        private void OnRefreshActivated(object sender, EventArgs e)
        {
            InitExportConnectorSettings();
        }

        private void InitExportConnectorSettings()
        {
            // Shows the wait cursor during the license check. The finally block restores the
            // previous cursor even if the check throws.
            var cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Resets the flag so that only the Production and Expiring cases below set it back
                // to true.
                m_Production = false;

                var activation = new GALRANIA.Common.Activation(ExporterSettings.Exporter);
                string status;
                // The status depends on the license level derived from the activation and
                // m_Caller. Each case picks the caption suffix.
                switch (activation.GetStatus(GALRANIA.Common.Utilities.GetLicenseLevel(activation.LicenseLevel, m_Caller)))
                {
                    case GALRANIA.Common.Activation.Status.Production:
                        status = string.Empty;
                        m_Production = true;
                        break;
                    case GALRANIA.Common.Activation.Status.Expired:
                        status = " - Trial mode (Expired)";
                        break;
                    case GALRANIA.Common.Activation.Status.Expiring:
                        status = " - Trial mode ("
                                 + activation.ExpirationDate.ToShortDateString() + ")";
                        m_Production = true;
                        break;
                    default:
                        status = " - Demonstration mode";
                        break;
                }

                Caption(status);
            }
            finally
            {
                Cursor.Current = cursor;
            }
        }

        #endregion

        #region Subject
        private void txtSubject_TextChanged(object sender, EventArgs e)
        {
            UpdateSampleSubject();
        }

        private void UpdateSampleSubject()
        {
            try
            {
                // Evaluates the normalized pattern against fixed sample values, the setup start
                // time, the current time and the "@field" placeholders, so the preview shows where
                // each part goes.
                txtSampleSubject.Text = EvaluateSubject.Instance.Evaluate(EvaluateSubject.Instance.Normalize(txtSubject.Text), "Batch001",
                    m_SetupStart, 12345, 456, DateTime.Now, m_IndexFieldValues);
                // A "<" in the result marks the pattern red. Otherwise the text takes the sample
                // box's own color.
                txtSubject.ForeColor = (txtSampleSubject.Text.Contains("<")) ? Color.Red : txtSampleSubject.ForeColor;
            }
            catch (Exception)
            {
                // Any evaluation error clears the sample and marks the pattern red instead of
                // raising.
                txtSampleSubject.Text = string.Empty;
                txtSubject.ForeColor = Color.Red;
            }
        }
        private void btnSubject_Click(object sender, EventArgs e)
        {
            // Converts the button position to form coordinates by adding each container's offset,
            // plus the button height so the menu drops below it. With the designer values this is
            // (545, 254) + (0, 23) + (6, 6) + (4, 22) + (3, 163) = (558, 468).
            var location = btnSubject.Location;
            location.Offset(0, btnSubject.Height);
            location.Offset(tab.Location);
            location.Offset(tabSend.Location);
            location.Offset(grpEmail.Location);

            popupMenuSubject.Show(PointToScreen(location));
        }

        private void popupMenuSubject_ItemClick(object sender, EventArgs e)
        {
            // Lets the shared helper change txtSubject for the clicked item. The TextChanged event
            // then refreshes the sample.
            GALRANIA.Common.EvaluateText.UpdateText(txtSubject, (ToolStripMenuItem)sender);
        }

        #endregion

        #region FileNames
        private void txtFileName_TextChanged(object sender, EventArgs e)
        {
            UpdateSampleFileName();
        }

        private void UpdateSampleFileName()
        {
            try
            {
                // Uses the same fixed sample values as the subject preview, evaluated through the
                // file name rules.
                txtSampleFileName.Text = EvaluateFileName.Instance.Evaluate(EvaluateFileName.Instance.Normalize(txtFileName.Text), "Batch001",
                    m_SetupStart, 12345, 456, DateTime.Now, m_IndexFieldValues);
                // A "<" in the result turns the pattern red, and an exception below clears the
                // sample.
                txtFileName.ForeColor = (txtSampleFileName.Text.Contains("<")) ? Color.Red : txtSampleFileName.ForeColor;
            }
            catch (Exception)
            {
                txtSampleFileName.Text = string.Empty;
                txtFileName.ForeColor = Color.Red;
            }
        }

        private void btnFileName_Click(object sender, EventArgs e)
        {
            // Adds the nested offsets as for the subject menu: (518, 4) + (0, 23) + (6, 6) + (4,
            // 22) + (33, 32) = (561, 87).
            var location = btnFileName.Location;
            location.Offset(0, btnFileName.Height);
            location.Offset(tab.Location);
            location.Offset(tabAttachment.Location);
            location.Offset(panelImageFileName.Location);

            popupMenuFileName.Show(PointToScreen(location));
        }

        private void popupMenuFileName_ItemClick(object sender, EventArgs e)
        {
            GALRANIA.Common.EvaluateText.UpdateText(txtFileName, (ToolStripMenuItem)sender);
        }

        #endregion

        #region Click Common Events
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true consumes F1 so it is not processed further.
            if (keyData == Keys.F1)
            {
                Help();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void SetupDialog_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            Help();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            Help();
        }

        private static void Help()
        {
            // Opens the help page through the shell's default handler.
            System.Diagnostics.Process.Start("http://dorrenia.com/email/email-help");
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            new GALRANIA.Common.ActivationDialog().ShowDialog();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Keeps the dialog open unless validation finishes. Only the final assignment to
                // OK closes it.
                DialogResult = DialogResult.None;

                // The returned name is discarded. Any exception thrown here is shown the same way
                // as a validation failure.
                GALRANIA.Common.Utilities.GetSpecialName(GALRANIA.Common.Utilities.SpecialName.ExportTempDirectory, ExporterSettings.Exporter.Id);
                ValidateExportSettings();

                DialogResult = DialogResult.OK;
            }
            catch (Exception exception)
            {
                // Validation errors arrive here as exceptions with user-facing messages, shown
                // with the dialog caption as title.
                MessageBox.Show(exception.Message, Text);
            }
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            try
            {
                var testTo = txtTestTo.Text.Trim();
                using (new GALRANIA.Common.WaitCursor(this))
                {
                    // Validates the server, timeout and file type settings before requiring a test
                    // recipient.
                    CheckServerSettings();
                    if (string.IsNullOrEmpty(testTo))
                    {
                        txtTestTo.Focus();
                        throw new Exception("Please provide a recipient email address.");
                    }
                    // Starts with the typed sender. The Gmail and Office 365 branches replace it
                    // with the signed-in address while keeping the display name.
                    var message = new Rebex.Mail.MailMessage
                    {
                        From = new Rebex.Mime.Headers.MailAddressCollection
                        {
                            {new Rebex.Mime.Headers.MailAddress(From, FromName)}
                        },
                        To = new Rebex.Mime.Headers.MailAddressCollection { { new Rebex.Mime.Headers.MailAddress(testTo) } },
                        Subject = "Test email",
                        BodyText = @"This email was sent to check the SMTP settings."
                    };
                    // The IMAP client outlives the SMTP client, so the Gmail branch can still use
                    // it to find the sent copy after sending.
                    using (var imap = new Rebex.Net.Imap())
                    {
                        using (var smtp = new Rebex.Net.Smtp())
                        {
                            switch (ServerType)
                            {
                                case 0:
                                    // Old SMTP
                                    smtp.Settings.SslAllowedVersions = SslAllowedVersions;
                                    // Casts the SSL list position by number, so the list order
                                    // must match the SslMode numbering. Login is skipped when no
                                    // user name is given.
                                    smtp.Connect(ServerAddress, Port, (Rebex.Net.SslMode)Ssl);
                                    if (!string.IsNullOrEmpty(UserName))
                                    {
                                        smtp.Login(UserName, Password);
                                    }

                                    break;
                                case ExporterSettings.ServerTypeValue.Gmail:
                                    // Gmail with OAuth
                                    var gmail = Gmail.GmailConnector.Login(UserName, imap, smtp);
                                    txtGmailUserName.Text = gmail;
                                    message.From = new Rebex.Mime.Headers.MailAddressCollection { { new Rebex.Mime.Headers.MailAddress(gmail, message.From[0].DisplayName) } };
                                    break;
                                case ExporterSettings.ServerTypeValue.Office365:
                                    // Office with OAuth
                                    OfficeConnect(smtp, false);
                                    message.From = new Rebex.Mime.Headers.MailAddressCollection { { new Rebex.Mime.Headers.MailAddress(UserName, message.From[0].DisplayName) } };
                                    break;
                            }

                            // Converts seconds to milliseconds and is set after connecting, so it
                            // applies to the send.
                            smtp.Timeout = Timeout * 1000;
                            smtp.Send(message);
                        }

                        // Removes the sent copy only for Gmail with "keep outgoing" unchecked.
                        // Doing so requires the IMAP session opened during login.
                        if (ExporterSettings.ServerTypeValue.Gmail == ServerType && !chkKeepOutgoing.Checked)
                        {
                            imap.SelectFolder("[Gmail]/Sent Mail");
                            // Matches today's arrivals against the message id of the mail just
                            // sent.
                            var sentMail = imap.Search(Rebex.Net.ImapSearchParameter.Arrived(DateTime.Now)).FirstOrDefault(msg => msg.MessageId.Id == message.MessageId.Id);
                            if (sentMail == null)
                            {
                                // A missing copy is reported as an error even though the mail
                                // itself was sent.
                                throw new Exception("Cannot find outgoing mail in sent box, id: " + message.MessageId.Id);
                            }
                            imap.DeleteMessage(sentMail.UniqueId);
                        }
                    }
                }

                MessageBox.Show(string.Format("A message was successfully sent to {0}.", testTo), Text);
            }
            catch (Exception exception)
            {
                var message = exception.Message;
                // Appends the inner message, where connection libraries often put the specific
                // cause.
                if (exception.InnerException != null)
                {
                    message += @", " + exception.InnerException.Message;
                }

                MessageBox.Show(message, Text);
            }
        }

        private void ValidateExportSettings()
        {
            // Checks run in a fixed order: server, recipient, subject, file name, then license.
            // The first failure selects the tab, focuses the field and throws.
            CheckServerSettings();

            if (string.IsNullOrEmpty(To))
            {
                // Selects the page by its TabIndex, which works only because each page's TabIndex
                // equals its position (0, 1, 2).
                tab.SelectedIndex = tabSend.TabIndex;
                lstTo.Focus();
                throw new Exception(@"Please select the index field providing the recipient.");
            }

            try
            {
                // Reading Subject runs Normalize. The value is discarded and only an exception
                // matters.
                var subject = Subject;
            }
            catch (Exception)
            {
                tab.SelectedIndex = tabSend.TabIndex;
                txtSubject.Focus();
                throw new Exception("Invalid Subject");
            }
            try
            {
                // This reads FileName only to check that Normalize accepts the pattern.
                var fileName = FileName;
            }
            catch (Exception)
            {
                tab.SelectedIndex = tabAttachment.TabIndex;
                txtFileName.Focus();
                throw new Exception("Invalid File name");
            }

            // The license check comes last, so field errors are reported even without activation.
            if (!m_Production)
            {
                throw new Exception("The export connector must be activated in order to save settings and export batches.");
            }
        }

        private void CheckServerSettings()
        {
            // Only plain SMTP needs an address and sender. The OAuth types take both from the
            // signed-in account.
            if (ServerType == 0)
            {
                if (string.IsNullOrEmpty(ServerAddress))
                {
                    tab.SelectedIndex = tabSend.TabIndex;
                    txtServerAddress.Focus();
                    throw new Exception(@"Please provide a server address.");
                }

                if (string.IsNullOrEmpty(From))
                {
                    tab.SelectedIndex = tabSend.TabIndex;
                    txtFrom.Focus();
                    throw new Exception(@"Please provide the sender address.");
                }
            }

            // Reading Timeout throws FormatException on non-numeric text before this comparison.
            if (10 > Timeout)
            {
                tab.SelectedIndex = tabSend.TabIndex;
                txtTimeOut.Focus();
                throw new Exception(@"The Timeout should be at least 10 seconds.");
            }

            if (ExporterSettings.ImageFileType.Tif == FileType && -1 == TifFormat)
            {
                // Focuses the list without switching to the attachment tab.
                lstTifFormat.Focus();
                throw new Exception(@"The tiff format is not defined.");
            }

            // Without activation only TIFF output is allowed, and only the format numbered 2.
            if (!m_Production)
            {
                if (ExporterSettings.ImageFileType.Tif != FileType)
                {
                    lstFileType.Focus();
                    throw new Exception("The connector has not been activated.\r\n\r\n"
                                        + "The PDF image file type is not available.");
                }
                if (2 != TifFormat)
                {
                    lstTifFormat.Focus();
                    throw new Exception("The connector has not been activated.\r\n\r\n"
                                        + "The only TIFF image file type available is Multipage TIFF - Uncompressed.");
                }
            }
        }

        private void btnCc_Click(object sender, EventArgs e)
        {
            // Edits a copy of the flow in a child dialog and replaces the list only on OK.
            var cc = new CcListSetupDialog(m_IndexFields) { Cc = Cc };
            if (DialogResult.OK == cc.ShowDialog())
            {
                Cc = cc.Cc;
            }
        }
        #endregion

        #region Message

        private void txtMessageHtml_TextChanged(object sender, EventArgs e)
        {
            RefreshHtml();
        }

        private void RefreshHtml()
        {
            // Image setup matters only when the HTML contains one of the two image tokens.
            btnImageSetup.Enabled = txtMessageHtml.Text.Contains("[Document Thumbnail]") || txtMessageHtml.Text.Contains("[Image From Disk]");
            // Clears the browser before loading the new text. The empty write is skipped while no
            // document exists yet.
            browserHtmlMessage.Navigate("about:blank");
            if (null != browserHtmlMessage.Document)
            {
                browserHtmlMessage.Document.Write(string.Empty);
            }
            // Shows the HTML with the [Image From Disk] token replaced by the chosen file. A null
            // ImageFileName removes the token.
            browserHtmlMessage.DocumentText = txtMessageHtml.Text.Replace("[Image From Disk]", ImageFileName);
        }
        #endregion

        #region Attachment
        private void chkImageFile_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the name and type controls only when an attachment is requested.
            panelImageFileName.Enabled = chkImageFile.Checked;
        }

        private void btnImageSetup_Click(object sender, EventArgs e)
        {
            // Tells the child dialog which image tokens the HTML uses and seeds it with the
            // current thumbnail and file values.
            var imageSetup = new HtmlImageSetupDialog(txtMessageHtml.Text.Contains("[Document Thumbnail]"), txtMessageHtml.Text.Contains("[Image From Disk]"))
            {
                ThumbnailPage = ThumbnailPage,
                ThumbnailSize = ThumbnailSize,
                ThumbnailBorder = ThumbnailBorder,
                ThumbnailBorderColor = ThumbnailBorderColor,
                ImageFileName = ImageFileName
            };
            if (DialogResult.OK == imageSetup.ShowDialog())
            {
                // Copies the values back only on OK, then redraws the preview so a new image file
                // shows.
                ThumbnailPage = imageSetup.ThumbnailPage;
                ThumbnailSize = imageSetup.ThumbnailSize;
                ThumbnailBorder = imageSetup.ThumbnailBorder;
                ThumbnailBorderColor = imageSetup.ThumbnailBorderColor;
                ImageFileName = imageSetup.ImageFileName;

                RefreshHtml();
            }
        }

        #endregion

        #region Server

        private void lstSsl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // TLS version choices apply only when SSL is "Implicit" or "Explicit".
            lblTlsVersions.Enabled = lstTlsVersions.Enabled = (lstSsl.SelectedIndex != 0);
        }

        private void btnGmailConnect_MouseDown(object sender, MouseEventArgs e)
        {
            // Swaps in the pressed image because the button is a picture box.
            btnGmailConnect.Image = Properties.Resources.GmailDown;
        }

        private void btnGmailConnect_MouseUp(object sender, MouseEventArgs e)
        {
            btnGmailConnect.Image = Properties.Resources.GmailEnabled;
            try
            {
                // Forces a new sign-in. GmailConnect reports its own failures, so this catch
                // rarely fires.
                GmailConnect(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text);
            }
        }

        private void GmailConnect(bool forceLogin = false)
        {
            try
            {
                using (new GALRANIA.Common.WaitCursor(this))
                {
                    var mailAddress = UserName;
                    if (forceLogin)
                    {
                        // An empty address is passed instead of the current one when a fresh
                        // sign-in is forced.
                        mailAddress = "";
                    }

                    using (var imap = new Rebex.Net.Imap())
                    {
                        using (var smtp = new Rebex.Net.Smtp())
                        {
                            // Shows the account that signed in. Both clients are disposed after
                            // this sign-in check.
                            var gmail = Gmail.GmailConnector.Login(mailAddress, imap, smtp);
                            txtGmailUserName.Text = gmail;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure is reduced to a fixed message, and the label keeps its previous
                // text.
                MessageBox.Show(this, "Unable to connect to Gmail.", Text);
            }
        }

        private void btnOfficeConnect_Click(object sender, EventArgs e)
        {
            try
            {
                OfficeConnect(new Rebex.Net.Smtp(), true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text);
            }
        }

        private void OfficeConnect(Rebex.Net.Smtp smtp, bool forceLogin = false)
        {
            try
            {
                using (new GALRANIA.Common.WaitCursor(this))
                {
                    string logDir = string.Empty;
                    if (Log)
                    {
                        // Logging needs a Yes answer. No is the default button, and declining
                        // throws, which the catch below reports.
                        if (DialogResult.Yes != MessageBox.Show(string.Format("Logging is enabled." +
                                "\r\n\r\n" +
                                "The communication information will be saved in:\r\n{0}" +
                                "\r\n\r\n" +
                                "This option should only be used temporarily during testing." +
                                "\r\n\r\n" +
                                "Do you want to continue?",
                            m_LogDirectory), Text,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                        {
                            throw new Exception("Connect cancelled by user.");
                        }

                        logDir = m_LogDirectory;
                    }

                    // A forced login starts from a new user, otherwise from the saved info for the
                    // shown account. The numeric arguments pass through unchanged.
                    m_OfficeConnection.Connect(
                        logDir,
                        false,
                        100,
                        30,
                        forceLogin ? new BellaVio.Office.OfficeUser() : BellaVio.Office.OfficeUser.UserInfo(txtOfficeUserName.Text));

                    if (m_OfficeConnection.Connected)
                    {
                        // Saves the signed-in user before using its token, then rejects an empty
                        // token.
                        BellaVio.Office.OfficeUser.SaveUserInfo(m_OfficeConnection.User);

                        var token = m_OfficeConnection.User.AccessToken;
                        if (string.IsNullOrEmpty(token))
                        {
                            throw new Exception("Missing access token");
                        }

                        var user = m_OfficeConnection.User.Name;
                        // Builds the XOAuth2 initial response from the user name and token, then
                        // connects to the Office 365 SMTP host with explicit TLS.
                        var authentication = BellaVio.Office.OfficeConnector.PrepareInitialResponse(user, token);

                        smtp.Connect("outlook.office365.com", Rebex.Net.SslMode.Explicit);
                        smtp.Login(authentication, Rebex.Net.SmtpAuthentication.XOAuth2);
                        txtOfficeUserName.Text = user;
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are shown here and not rethrown, so callers such as btnTest_Click
                // continue after a failed connection.
                MessageBox.Show(this, "Unable to connect to Office: " + e.Message, Text);
            }
        }

        private void lstServerType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows and enables only the panel for the chosen server type. The three panels share
            // one location.
            panelOffice.Visible = panelOffice.Enabled = ExporterSettings.ServerTypeValue.Office365 == ServerType;
            panelGmail.Visible = panelGmail.Enabled = ExporterSettings.ServerTypeValue.Gmail == ServerType;
            panelSmtp.Visible = panelSmtp.Enabled = ServerType == 0;
            // The sender field applies only to plain SMTP. The OAuth types send from the signed-in
            // account.
            foreach (var control in new Control[] { lblFrom, txtFrom })
            {
                control.Visible = ServerType == 0;
            }
        }

        #endregion

        private void lstFileType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The TIFF format list is usable only when TIFF is the chosen file type.
            lstTifFormat.Enabled = ExporterSettings.ImageFileType.Tif == FileType;
        }
    }
}
