using System.Drawing;
using System.Windows.Forms;

// ReSharper disable RedundantNameQualifier
// ReSharper disable CommentTypo
// ReSharper disable LocalizableElement

namespace BellaVio.Dialog
{
    public partial class SetupDialog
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupDialog));
            tab = new TabControl();
            tabSend = new TabPage();
            grpEmail = new GroupBox();
            chkReadReceipt = new CheckBox();
            tipAllowNoTo = new PictureBox();
            tipTo = new PictureBox();
            txtCc = new TextBox();
            txtSampleSubject = new TextBox();
            btnSubject = new Button();
            txtSubject = new TextBox();
            lblSubject = new Label();
            btnCc = new Button();
            lblCc = new Label();
            chkAllowNoTo = new CheckBox();
            lstTo = new ComboBox();
            lblTo = new Label();
            btnTest = new Button();
            txtTestTo = new TextBox();
            lblTestTo = new Label();
            txtDisplayName = new TextBox();
            lblDisplayName = new Label();
            txtFrom = new TextBox();
            lblFrom = new Label();
            grpServer = new GroupBox();
            chkLog = new CheckBox();
            lstServerType = new ComboBox();
            lblServerType = new Label();
            lblSeconds = new Label();
            txtTimeOut = new TextBox();
            lblTimeOut = new Label();
            panelSmtp = new Panel();
            lblServerAddress = new Label();
            txtServerAddress = new TextBox();
            lstTlsVersions = new CheckedListBox();
            lblPort = new Label();
            lblTlsVersions = new Label();
            lstSsl = new ComboBox();
            lblUserName = new Label();
            lblSsl = new Label();
            txtUserName = new TextBox();
            lblPassword = new Label();
            txtPassword = new TextBox();
            txtPort = new TextBox();
            panelOffice = new Panel();
            btnOfficeConnect = new Button();
            txtOfficeUserName = new Label();
            panelGmail = new Panel();
            chkKeepOutgoing = new CheckBox();
            btnGmailConnect = new PictureBox();
            txtGmailUserName = new Label();
            tabMessage = new TabPage();
            splitTextHtml = new SplitContainer();
            grpText = new GroupBox();
            tipMessageText = new PictureBox();
            txtMessageText = new TextBox();
            popupMenuMessageText = new ContextMenuStrip(components);
            undoToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            cutToolStripMenuItem = new ToolStripMenuItem();
            copyToolStripMenuItem = new ToolStripMenuItem();
            pasteToolStripMenuItem = new ToolStripMenuItem();
            deleteToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            selectAllToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            lblMessageText = new Label();
            grpHtml = new GroupBox();
            splitMessagePreview = new SplitContainer();
            btnImageSetup = new Button();
            lblMessageHtml = new Label();
            txtMessageHtml = new TextBox();
            popupMenuMessageHtml = new ContextMenuStrip(components);
            undoToolStripMenuItem1 = new ToolStripMenuItem();
            toolStripSeparator4 = new ToolStripSeparator();
            cutToolStripMenuItem1 = new ToolStripMenuItem();
            copyToolStripMenuItem1 = new ToolStripMenuItem();
            pasteToolStripMenuItem1 = new ToolStripMenuItem();
            deleteToolStripMenuItem1 = new ToolStripMenuItem();
            toolStripSeparator5 = new ToolStripSeparator();
            selectAllToolStripMenuItem1 = new ToolStripMenuItem();
            toolStripSeparator6 = new ToolStripSeparator();
            tipMessageHtml = new PictureBox();
            browserHtmlMessage = new WebBrowser();
            lblHtmlMessage = new Label();
            lblBorder = new TextBox();
            tabAttachment = new TabPage();
            chkImageFile = new CheckBox();
            panelImageFileName = new Panel();
            btnFileName = new Button();
            lblFileName = new Label();
            txtSampleFileName = new TextBox();
            txtFileName = new TextBox();
            btnCancel = new Button();
            btnOK = new Button();
            btnActivate = new Button();
            timerInit = new System.Windows.Forms.Timer(components);
            popupMenuSubject = new ContextMenuStrip(components);
            popupMenuFileName = new ContextMenuStrip(components);
            toolTip = new ToolTip(components);
            btnHelp = new Button();
            lstFileType = new ComboBox();
            lblFileType = new Label();
            lstTifFormat = new ComboBox();
            tab.SuspendLayout();
            tabSend.SuspendLayout();
            grpEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tipAllowNoTo).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tipTo).BeginInit();
            grpServer.SuspendLayout();
            panelSmtp.SuspendLayout();
            panelOffice.SuspendLayout();
            panelGmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)btnGmailConnect).BeginInit();
            tabMessage.SuspendLayout();
            splitTextHtml.Panel1.SuspendLayout();
            splitTextHtml.Panel2.SuspendLayout();
            splitTextHtml.SuspendLayout();
            grpText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tipMessageText).BeginInit();
            popupMenuMessageText.SuspendLayout();
            grpHtml.SuspendLayout();
            splitMessagePreview.Panel1.SuspendLayout();
            splitMessagePreview.Panel2.SuspendLayout();
            splitMessagePreview.SuspendLayout();
            popupMenuMessageHtml.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tipMessageHtml).BeginInit();
            tabAttachment.SuspendLayout();
            panelImageFileName.SuspendLayout();
            SuspendLayout();
            // 
            // tab
            // 
            tab.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tab.Controls.Add(tabSend);
            tab.Controls.Add(tabMessage);
            tab.Controls.Add(tabAttachment);
            tab.Location = new System.Drawing.Point(6, 6);
            tab.Name = "tab";
            tab.SelectedIndex = 0;
            tab.Size = new Size(674, 495);
            tab.TabIndex = 0;
            // 
            // tabSend
            // 
            tabSend.Controls.Add(grpEmail);
            tabSend.Controls.Add(grpServer);
            tabSend.Location = new System.Drawing.Point(4, 22);
            tabSend.Name = "tabSend";
            tabSend.Padding = new Padding(3);
            tabSend.Size = new Size(666, 488);
            tabSend.TabIndex = 0;
            tabSend.Text = "Send Information";
            tabSend.UseVisualStyleBackColor = true;
            // 
            // grpEmail
            // 
            grpEmail.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grpEmail.Controls.Add(chkReadReceipt);
            grpEmail.Controls.Add(tipAllowNoTo);
            grpEmail.Controls.Add(tipTo);
            grpEmail.Controls.Add(txtCc);
            grpEmail.Controls.Add(txtSampleSubject);
            grpEmail.Controls.Add(btnSubject);
            grpEmail.Controls.Add(txtSubject);
            grpEmail.Controls.Add(lblSubject);
            grpEmail.Controls.Add(btnCc);
            grpEmail.Controls.Add(lblCc);
            grpEmail.Controls.Add(chkAllowNoTo);
            grpEmail.Controls.Add(lstTo);
            grpEmail.Controls.Add(lblTo);
            grpEmail.Controls.Add(btnTest);
            grpEmail.Controls.Add(txtTestTo);
            grpEmail.Controls.Add(lblTestTo);
            grpEmail.Controls.Add(txtDisplayName);
            grpEmail.Controls.Add(lblDisplayName);
            grpEmail.Controls.Add(txtFrom);
            grpEmail.Controls.Add(lblFrom);
            grpEmail.Location = new System.Drawing.Point(3, 163);
            grpEmail.Name = "grpEmail";
            grpEmail.Size = new Size(658, 322);
            grpEmail.TabIndex = 1;
            grpEmail.TabStop = false;
            grpEmail.Text = "Email Header";
            // 
            // chkReadReceipt
            // 
            chkReadReceipt.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            chkReadReceipt.AutoSize = true;
            chkReadReceipt.Location = new System.Drawing.Point(120, 297);
            chkReadReceipt.Name = "chkReadReceipt";
            chkReadReceipt.Size = new System.Drawing.Size(134, 17);
            chkReadReceipt.TabIndex = 17;
            chkReadReceipt.Text = "Request a read receipt";
            chkReadReceipt.UseVisualStyleBackColor = true;
            // 
            // tipAllowNoTo
            // 
            tipAllowNoTo.BackgroundImage = Properties.Resources.Info;
            tipAllowNoTo.BackgroundImageLayout = ImageLayout.Center;
            tipAllowNoTo.Location = new System.Drawing.Point(94, 106);
            tipAllowNoTo.Name = "tipAllowNoTo";
            tipAllowNoTo.Size = new System.Drawing.Size(20, 20);
            tipAllowNoTo.TabIndex = 17;
            tipAllowNoTo.TabStop = false;
            toolTip.SetToolTip(tipAllowNoTo, resources.GetString("tipAllowNoTo.ToolTip"));
            // 
            // tipTo
            // 
            tipTo.BackgroundImage = Properties.Resources.Info;
            tipTo.BackgroundImageLayout = ImageLayout.Center;
            tipTo.Location = new System.Drawing.Point(94, 83);
            tipTo.Name = "tipTo";
            tipTo.Size = new System.Drawing.Size(20, 20);
            tipTo.TabIndex = 4;
            tipTo.TabStop = false;
            toolTip.SetToolTip(tipTo, resources.GetString("tipTo.ToolTip"));
            // 
            // txtCc
            // 
            txtCc.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtCc.Location = new System.Drawing.Point(120, 129);
            txtCc.Multiline = true;
            txtCc.Name = "txtCc";
            txtCc.Size = new System.Drawing.Size(419, 124);
            txtCc.TabIndex = 11;
            // 
            // txtSampleSubject
            // 
            txtSampleSubject.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtSampleSubject.BorderStyle = BorderStyle.None;
            txtSampleSubject.Location = new System.Drawing.Point(120, 280);
            txtSampleSubject.Name = "txtSampleSubject";
            txtSampleSubject.Size = new System.Drawing.Size(532, 13);
            txtSampleSubject.TabIndex = 16;
            // 
            // btnSubject
            // 
            btnSubject.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSubject.Location = new System.Drawing.Point(545, 254);
            btnSubject.Name = "btnSubject";
            btnSubject.Size = new System.Drawing.Size(107, 23);
            btnSubject.TabIndex = 15;
            btnSubject.Text = "Setup...";
            btnSubject.UseVisualStyleBackColor = true;
            btnSubject.Click += btnSubject_Click;
            // 
            // txtSubject
            // 
            txtSubject.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtSubject.Location = new System.Drawing.Point(120, 256);
            txtSubject.Name = "txtSubject";
            txtSubject.Size = new System.Drawing.Size(419, 20);
            txtSubject.TabIndex = 14;
            txtSubject.TextChanged += txtSubject_TextChanged;
            // 
            // lblSubject
            // 
            lblSubject.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblSubject.AutoSize = true;
            lblSubject.Location = new System.Drawing.Point(7, 259);
            lblSubject.Name = "lblSubject";
            lblSubject.Size = new System.Drawing.Size(46, 13);
            lblSubject.TabIndex = 13;
            lblSubject.Text = "Subje&ct:";
            // 
            // btnCc
            // 
            btnCc.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCc.Location = new System.Drawing.Point(545, 128);
            btnCc.Name = "btnCc";
            btnCc.Size = new System.Drawing.Size(107, 23);
            btnCc.TabIndex = 12;
            btnCc.Text = "&Edit...";
            btnCc.UseVisualStyleBackColor = true;
            btnCc.Click += btnCc_Click;
            // 
            // lblCc
            // 
            lblCc.AutoSize = true;
            lblCc.Location = new System.Drawing.Point(7, 132);
            lblCc.Name = "lblCc";
            lblCc.Size = new System.Drawing.Size(23, 13);
            lblCc.TabIndex = 10;
            lblCc.Text = "&Cc:";
            // 
            // chkAllowNoTo
            // 
            chkAllowNoTo.AutoSize = true;
            chkAllowNoTo.Location = new System.Drawing.Point(120, 108);
            chkAllowNoTo.Name = "chkAllowNoTo";
            chkAllowNoTo.Size = new System.Drawing.Size(340, 17);
            chkAllowNoTo.TabIndex = 9;
            chkAllowNoTo.Text = "Do not email document when the index value used if \"To\" is empty";
            chkAllowNoTo.UseVisualStyleBackColor = true;
            // 
            // lstTo
            // 
            lstTo.DropDownStyle = ComboBoxStyle.DropDownList;
            lstTo.FormattingEnabled = true;
            lstTo.Location = new System.Drawing.Point(120, 83);
            lstTo.Name = "lstTo";
            lstTo.Size = new System.Drawing.Size(419, 21);
            lstTo.TabIndex = 8;
            // 
            // lblTo
            // 
            lblTo.AutoSize = true;
            lblTo.Location = new System.Drawing.Point(7, 86);
            lblTo.Name = "lblTo";
            lblTo.Size = new System.Drawing.Size(23, 13);
            lblTo.TabIndex = 7;
            lblTo.Text = "T&o:";
            // 
            // btnTest
            // 
            btnTest.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnTest.Location = new System.Drawing.Point(545, 58);
            btnTest.Name = "btnTest";
            btnTest.Size = new System.Drawing.Size(107, 23);
            btnTest.TabIndex = 6;
            btnTest.Text = "&Test...";
            btnTest.UseVisualStyleBackColor = true;
            btnTest.Click += btnTest_Click;
            // 
            // txtTestTo
            // 
            txtTestTo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtTestTo.Location = new System.Drawing.Point(120, 60);
            txtTestTo.Name = "txtTestTo";
            txtTestTo.Size = new System.Drawing.Size(419, 20);
            txtTestTo.TabIndex = 5;
            // 
            // lblTestTo
            // 
            lblTestTo.AutoSize = true;
            lblTestTo.Location = new System.Drawing.Point(7, 63);
            lblTestTo.Name = "lblTestTo";
            lblTestTo.Size = new System.Drawing.Size(71, 13);
            lblTestTo.TabIndex = 4;
            lblTestTo.Text = "To (test onl&y):";
            // 
            // txtDisplayName
            // 
            txtDisplayName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtDisplayName.Location = new System.Drawing.Point(120, 37);
            txtDisplayName.Name = "txtDisplayName";
            txtDisplayName.Size = new System.Drawing.Size(419, 20);
            txtDisplayName.TabIndex = 3;
            // 
            // lblDisplayName
            // 
            lblDisplayName.AutoSize = true;
            lblDisplayName.Location = new System.Drawing.Point(7, 40);
            lblDisplayName.Name = "lblDisplayName";
            lblDisplayName.Size = new System.Drawing.Size(73, 13);
            lblDisplayName.TabIndex = 2;
            lblDisplayName.Text = "&Display name:";
            // 
            // txtFrom
            // 
            txtFrom.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtFrom.Location = new System.Drawing.Point(120, 14);
            txtFrom.Name = "txtFrom";
            txtFrom.Size = new System.Drawing.Size(419, 20);
            txtFrom.TabIndex = 1;
            // 
            // lblFrom
            // 
            lblFrom.AutoSize = true;
            lblFrom.Location = new System.Drawing.Point(7, 17);
            lblFrom.Name = "lblFrom";
            lblFrom.Size = new System.Drawing.Size(33, 13);
            lblFrom.TabIndex = 0;
            lblFrom.Text = "&From:";
            // 
            // grpServer
            // 
            grpServer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            grpServer.Controls.Add(chkLog);
            grpServer.Controls.Add(lstServerType);
            grpServer.Controls.Add(lblServerType);
            grpServer.Controls.Add(lblSeconds);
            grpServer.Controls.Add(txtTimeOut);
            grpServer.Controls.Add(lblTimeOut);
            grpServer.Controls.Add(panelSmtp);
            grpServer.Controls.Add(panelOffice);
            grpServer.Controls.Add(panelGmail);
            grpServer.Location = new System.Drawing.Point(3, 3);
            grpServer.Name = "grpServer";
            grpServer.Size = new System.Drawing.Size(658, 158);
            grpServer.TabIndex = 0;
            grpServer.TabStop = false;
            grpServer.Text = "SMTP Server";
            // 
            // chkLog
            // 
            chkLog.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            chkLog.AutoSize = true;
            chkLog.Location = new System.Drawing.Point(374, 132);
            chkLog.Name = "chkLog";
            chkLog.Size = new System.Drawing.Size(118, 17);
            chkLog.TabIndex = 8;
            chkLog.Text = "Log communication";
            chkLog.UseVisualStyleBackColor = true;
            // 
            // lstServerType
            // 
            lstServerType.DropDownStyle = ComboBoxStyle.DropDownList;
            lstServerType.FormattingEnabled = true;
            lstServerType.Items.AddRange(new object[] { "Gmail", "Office 365", "SMTP" });
            lstServerType.Location = new System.Drawing.Point(120, 14);
            lstServerType.Name = "lstServerType";
            lstServerType.Size = new System.Drawing.Size(75, 21);
            lstServerType.TabIndex = 1;
            lstServerType.SelectedIndexChanged += lstServerType_SelectedIndexChanged;
            // 
            // lblServerType
            // 
            lblServerType.AutoSize = true;
            lblServerType.Location = new System.Drawing.Point(7, 17);
            lblServerType.Name = "lblServerType";
            lblServerType.Size = new System.Drawing.Size(64, 13);
            lblServerType.TabIndex = 0;
            lblServerType.Text = "Server type:";
            // 
            // lblSeconds
            // 
            lblSeconds.AutoSize = true;
            lblSeconds.Location = new System.Drawing.Point(176, 133);
            lblSeconds.Name = "lblSeconds";
            lblSeconds.Size = new System.Drawing.Size(47, 13);
            lblSeconds.TabIndex = 7;
            lblSeconds.Text = "seconds";
            // 
            // txtTimeOut
            // 
            txtTimeOut.Location = new System.Drawing.Point(120, 130);
            txtTimeOut.Name = "txtTimeOut";
            txtTimeOut.Size = new System.Drawing.Size(50, 20);
            txtTimeOut.TabIndex = 6;
            // 
            // lblTimeOut
            // 
            lblTimeOut.AutoSize = true;
            lblTimeOut.Location = new System.Drawing.Point(7, 133);
            lblTimeOut.Name = "lblTimeOut";
            lblTimeOut.Size = new System.Drawing.Size(48, 13);
            lblTimeOut.TabIndex = 5;
            lblTimeOut.Text = "T&imeout:";
            // 
            // panelSmtp
            // 
            panelSmtp.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panelSmtp.Controls.Add(lblServerAddress);
            panelSmtp.Controls.Add(txtServerAddress);
            panelSmtp.Controls.Add(lstTlsVersions);
            panelSmtp.Controls.Add(lblPort);
            panelSmtp.Controls.Add(lblTlsVersions);
            panelSmtp.Controls.Add(lstSsl);
            panelSmtp.Controls.Add(lblUserName);
            panelSmtp.Controls.Add(lblSsl);
            panelSmtp.Controls.Add(txtUserName);
            panelSmtp.Controls.Add(lblPassword);
            panelSmtp.Controls.Add(txtPassword);
            panelSmtp.Controls.Add(txtPort);
            panelSmtp.Enabled = false;
            panelSmtp.Location = new System.Drawing.Point(2, 36);
            panelSmtp.Name = "panelSmtp";
            panelSmtp.Size = new System.Drawing.Size(652, 93);
            panelSmtp.TabIndex = 2;
            // 
            // lblServerAddress
            // 
            lblServerAddress.AutoSize = true;
            lblServerAddress.Location = new System.Drawing.Point(5, 5);
            lblServerAddress.Name = "lblServerAddress";
            lblServerAddress.Size = new System.Drawing.Size(48, 13);
            lblServerAddress.TabIndex = 0;
            lblServerAddress.Text = "Add&ress:";
            // 
            // txtServerAddress
            // 
            txtServerAddress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtServerAddress.Location = new System.Drawing.Point(118, 2);
            txtServerAddress.Name = "txtServerAddress";
            txtServerAddress.Size = new System.Drawing.Size(240, 20);
            txtServerAddress.TabIndex = 1;
            // 
            // lstTlsVersions
            // 
            lstTlsVersions.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lstTlsVersions.Enabled = false;
            lstTlsVersions.FormattingEnabled = true;
            lstTlsVersions.IntegralHeight = false;
            lstTlsVersions.Items.AddRange(new object[] { "SSL 3.0", "TLS 1.0", "TLS 1.1", "TLS 1.2" });
            lstTlsVersions.Location = new System.Drawing.Point(473, 25);
            lstTlsVersions.Name = "lstTlsVersions";
            lstTlsVersions.Size = new System.Drawing.Size(177, 66);
            lstTlsVersions.TabIndex = 14;
            // 
            // lblPort
            // 
            lblPort.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblPort.AutoSize = true;
            lblPort.Location = new System.Drawing.Point(563, 5);
            lblPort.Name = "lblPort";
            lblPort.Size = new System.Drawing.Size(29, 13);
            lblPort.TabIndex = 11;
            lblPort.Text = "&Port:";
            // 
            // lblTlsVersions
            // 
            lblTlsVersions.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblTlsVersions.AutoSize = true;
            lblTlsVersions.Enabled = false;
            lblTlsVersions.Location = new System.Drawing.Point(369, 28);
            lblTlsVersions.Name = "lblTlsVersions";
            lblTlsVersions.Size = new System.Drawing.Size(97, 13);
            lblTlsVersions.TabIndex = 13;
            lblTlsVersions.Text = "TLS/SSL versions:";
            // 
            // lstSsl
            // 
            lstSsl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lstSsl.DropDownStyle = ComboBoxStyle.DropDownList;
            lstSsl.FormattingEnabled = true;
            lstSsl.Items.AddRange(new object[] { "No", "Implicit", "Explicit" });
            lstSsl.Location = new System.Drawing.Point(473, 2);
            lstSsl.Name = "lstSsl";
            lstSsl.Size = new System.Drawing.Size(65, 21);
            lstSsl.TabIndex = 10;
            lstSsl.SelectedIndexChanged += lstSsl_SelectedIndexChanged;
            // 
            // lblUserName
            // 
            lblUserName.AutoSize = true;
            lblUserName.Location = new System.Drawing.Point(5, 28);
            lblUserName.Name = "lblUserName";
            lblUserName.Size = new System.Drawing.Size(61, 13);
            lblUserName.TabIndex = 2;
            lblUserName.Text = "&User name:";
            // 
            // lblSsl
            // 
            lblSsl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblSsl.AutoSize = true;
            lblSsl.Location = new System.Drawing.Point(369, 5);
            lblSsl.Name = "lblSsl";
            lblSsl.Size = new System.Drawing.Size(30, 13);
            lblSsl.TabIndex = 9;
            lblSsl.Text = "SS&L:";
            // 
            // txtUserName
            // 
            txtUserName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtUserName.Location = new System.Drawing.Point(118, 25);
            txtUserName.Name = "txtUserName";
            txtUserName.Size = new System.Drawing.Size(240, 20);
            txtUserName.TabIndex = 3;
            // 
            // lblPassword
            // 
            lblPassword.AutoSize = true;
            lblPassword.Location = new System.Drawing.Point(5, 51);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new System.Drawing.Size(56, 13);
            lblPassword.TabIndex = 4;
            lblPassword.Text = "Pass&word:";
            // 
            // txtPassword
            // 
            txtPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtPassword.Location = new System.Drawing.Point(118, 48);
            txtPassword.Name = "txtPassword";
            txtPassword.PasswordChar = '*';
            txtPassword.Size = new System.Drawing.Size(240, 20);
            txtPassword.TabIndex = 5;
            // 
            // txtPort
            // 
            txtPort.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtPort.Location = new System.Drawing.Point(605, 2);
            txtPort.Name = "txtPort";
            txtPort.Size = new System.Drawing.Size(45, 20);
            txtPort.TabIndex = 12;
            // 
            // panelOffice
            // 
            panelOffice.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panelOffice.Controls.Add(btnOfficeConnect);
            panelOffice.Controls.Add(txtOfficeUserName);
            panelOffice.Enabled = false;
            panelOffice.Location = new System.Drawing.Point(2, 36);
            panelOffice.Name = "panelOffice";
            panelOffice.Size = new System.Drawing.Size(652, 93);
            panelOffice.TabIndex = 4;
            // 
            // btnOfficeConnect
            // 
            btnOfficeConnect.Location = new System.Drawing.Point(117, 9);
            btnOfficeConnect.Name = "btnOfficeConnect";
            btnOfficeConnect.Size = new System.Drawing.Size(77, 23);
            btnOfficeConnect.TabIndex = 0;
            btnOfficeConnect.Text = "Sign in";
            btnOfficeConnect.UseVisualStyleBackColor = true;
            btnOfficeConnect.Click += btnOfficeConnect_Click;
            // 
            // txtOfficeUserName
            // 
            txtOfficeUserName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtOfficeUserName.Location = new System.Drawing.Point(210, 9);
            txtOfficeUserName.Name = "txtOfficeUserName";
            txtOfficeUserName.Size = new System.Drawing.Size(440, 23);
            txtOfficeUserName.TabIndex = 1;
            txtOfficeUserName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panelGmail
            // 
            panelGmail.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panelGmail.Controls.Add(chkKeepOutgoing);
            panelGmail.Controls.Add(btnGmailConnect);
            panelGmail.Controls.Add(txtGmailUserName);
            panelGmail.Enabled = false;
            panelGmail.Location = new System.Drawing.Point(2, 36);
            panelGmail.Name = "panelGmail";
            panelGmail.Size = new System.Drawing.Size(652, 93);
            panelGmail.TabIndex = 1;
            // 
            // chkKeepOutgoing
            // 
            chkKeepOutgoing.AutoSize = true;
            chkKeepOutgoing.Location = new System.Drawing.Point(118, 62);
            chkKeepOutgoing.Name = "chkKeepOutgoing";
            chkKeepOutgoing.Size = new System.Drawing.Size(170, 17);
            chkKeepOutgoing.TabIndex = 18;
            chkKeepOutgoing.Text = "Keep outgoing mail in sent box";
            chkKeepOutgoing.UseVisualStyleBackColor = true;
            // 
            // btnGmailConnect
            // 
            btnGmailConnect.Image = Properties.Resources.GmailEnabled;
            btnGmailConnect.Location = new System.Drawing.Point(115, 5);
            btnGmailConnect.Name = "btnGmailConnect";
            btnGmailConnect.Size = new System.Drawing.Size(202, 47);
            btnGmailConnect.TabIndex = 0;
            btnGmailConnect.TabStop = false;
            btnGmailConnect.MouseDown += btnGmailConnect_MouseDown;
            btnGmailConnect.MouseUp += btnGmailConnect_MouseUp;
            // 
            // txtGmailUserName
            // 
            txtGmailUserName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtGmailUserName.Location = new System.Drawing.Point(324, 5);
            txtGmailUserName.Name = "txtGmailUserName";
            txtGmailUserName.Size = new System.Drawing.Size(326, 47);
            txtGmailUserName.TabIndex = 1;
            txtGmailUserName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tabMessage
            // 
            tabMessage.Controls.Add(splitTextHtml);
            tabMessage.Location = new System.Drawing.Point(4, 22);
            tabMessage.Name = "tabMessage";
            tabMessage.Padding = new Padding(3);
            tabMessage.Size = new Size(666, 488);
            tabMessage.TabIndex = 1;
            tabMessage.Text = "Message";
            tabMessage.UseVisualStyleBackColor = true;
            // 
            // splitTextHtml
            // 
            splitTextHtml.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitTextHtml.FixedPanel = FixedPanel.Panel1;
            splitTextHtml.Location = new System.Drawing.Point(0, 0);
            splitTextHtml.Name = "splitTextHtml";
            splitTextHtml.Orientation = Orientation.Horizontal;
            // 
            // splitTextHtml.Panel1
            // 
            splitTextHtml.Panel1.Controls.Add(grpText);
            // 
            // splitTextHtml.Panel2
            // 
            splitTextHtml.Panel2.Controls.Add(grpHtml);
            splitTextHtml.Size = new System.Drawing.Size(667, 488);
            splitTextHtml.SplitterDistance = 150;
            splitTextHtml.TabIndex = 0;
            // 
            // grpText
            // 
            grpText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grpText.Controls.Add(tipMessageText);
            grpText.Controls.Add(txtMessageText);
            grpText.Controls.Add(lblMessageText);
            grpText.Location = new System.Drawing.Point(3, 3);
            grpText.Name = "grpText";
            grpText.Size = new System.Drawing.Size(660, 144);
            grpText.TabIndex = 0;
            grpText.TabStop = false;
            grpText.Text = "Text";
            // 
            // tipMessageText
            // 
            tipMessageText.BackgroundImage = Properties.Resources.Info;
            tipMessageText.BackgroundImageLayout = ImageLayout.Center;
            tipMessageText.Location = new System.Drawing.Point(93, 13);
            tipMessageText.Name = "tipMessageText";
            tipMessageText.Size = new System.Drawing.Size(20, 20);
            tipMessageText.TabIndex = 18;
            tipMessageText.TabStop = false;
            toolTip.SetToolTip(tipMessageText, "You may insert a reference to an index field either by \r\nmanually typing it. Such a reference consists of the \r\nindex field name between square brackets, e.g. [Name].");
            // 
            // txtMessageText
            // 
            txtMessageText.AcceptsReturn = true;
            txtMessageText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtMessageText.ContextMenuStrip = popupMenuMessageText;
            txtMessageText.Location = new System.Drawing.Point(119, 13);
            txtMessageText.Multiline = true;
            txtMessageText.Name = "txtMessageText";
            txtMessageText.Size = new System.Drawing.Size(421, 123);
            txtMessageText.TabIndex = 1;
            // 
            // popupMenuMessageText
            // 
            popupMenuMessageText.Items.AddRange(new ToolStripItem[] { undoToolStripMenuItem, toolStripSeparator1, cutToolStripMenuItem, copyToolStripMenuItem, pasteToolStripMenuItem, deleteToolStripMenuItem, toolStripSeparator2, selectAllToolStripMenuItem, toolStripSeparator3 });
            popupMenuMessageText.Name = "popupMenuMessageText";
            popupMenuMessageText.Size = new System.Drawing.Size(123, 154);
            popupMenuMessageText.Opening += popupMenuMessageText_Opening;
            // 
            // undoToolStripMenuItem
            // 
            undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            undoToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            undoToolStripMenuItem.Text = "&Undo";
            undoToolStripMenuItem.Click += OnTextUndo_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(119, 6);
            // 
            // cutToolStripMenuItem
            // 
            cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            cutToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            cutToolStripMenuItem.Text = "Cu&t";
            cutToolStripMenuItem.Click += OnTextCut_Click;
            // 
            // copyToolStripMenuItem
            // 
            copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            copyToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            copyToolStripMenuItem.Text = "&Copy";
            copyToolStripMenuItem.Click += OnTextCopy_Click;
            // 
            // pasteToolStripMenuItem
            // 
            pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            pasteToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            pasteToolStripMenuItem.Text = "&Paste";
            pasteToolStripMenuItem.Click += OnTextPaste_Click;
            // 
            // deleteToolStripMenuItem
            // 
            deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            deleteToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            deleteToolStripMenuItem.Text = "&Delete";
            deleteToolStripMenuItem.Click += OnTextDelete_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(119, 6);
            // 
            // selectAllToolStripMenuItem
            // 
            selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            selectAllToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            selectAllToolStripMenuItem.Text = "Select &All";
            selectAllToolStripMenuItem.Click += OnTextSelectAll_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(119, 6);
            // 
            // lblMessageText
            // 
            lblMessageText.AutoSize = true;
            lblMessageText.Location = new System.Drawing.Point(7, 16);
            lblMessageText.Name = "lblMessageText";
            lblMessageText.Size = new System.Drawing.Size(53, 13);
            lblMessageText.TabIndex = 0;
            lblMessageText.Text = "M&essage:";
            // 
            // grpHtml
            // 
            grpHtml.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grpHtml.Controls.Add(splitMessagePreview);
            grpHtml.Location = new System.Drawing.Point(3, 0);
            grpHtml.Name = "grpHtml";
            grpHtml.Size = new System.Drawing.Size(660, 333);
            grpHtml.TabIndex = 0;
            grpHtml.TabStop = false;
            grpHtml.Text = "Html";
            // 
            // splitMessagePreview
            // 
            splitMessagePreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitMessagePreview.Location = new System.Drawing.Point(5, 21);
            splitMessagePreview.Name = "splitMessagePreview";
            splitMessagePreview.Orientation = Orientation.Horizontal;
            // 
            // splitMessagePreview.Panel1
            // 
            splitMessagePreview.Panel1.Controls.Add(btnImageSetup);
            splitMessagePreview.Panel1.Controls.Add(lblMessageHtml);
            splitMessagePreview.Panel1.Controls.Add(txtMessageHtml);
            splitMessagePreview.Panel1.Controls.Add(tipMessageHtml);
            // 
            // splitMessagePreview.Panel2
            // 
            splitMessagePreview.Panel2.Controls.Add(browserHtmlMessage);
            splitMessagePreview.Panel2.Controls.Add(lblHtmlMessage);
            splitMessagePreview.Panel2.Controls.Add(lblBorder);
            splitMessagePreview.Size = new System.Drawing.Size(650, 306);
            splitMessagePreview.SplitterDistance = 155;
            splitMessagePreview.TabIndex = 0;
            // 
            // btnImageSetup
            // 
            btnImageSetup.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnImageSetup.Enabled = false;
            btnImageSetup.Location = new System.Drawing.Point(541, 0);
            btnImageSetup.Name = "btnImageSetup";
            btnImageSetup.Size = new System.Drawing.Size(107, 23);
            btnImageSetup.TabIndex = 2;
            btnImageSetup.Text = "&Image setup...";
            btnImageSetup.UseVisualStyleBackColor = true;
            btnImageSetup.Click += btnImageSetup_Click;
            // 
            // lblMessageHtml
            // 
            lblMessageHtml.AutoSize = true;
            lblMessageHtml.Location = new System.Drawing.Point(2, 4);
            lblMessageHtml.Name = "lblMessageHtml";
            lblMessageHtml.Size = new System.Drawing.Size(53, 13);
            lblMessageHtml.TabIndex = 0;
            lblMessageHtml.Text = "M&essage:";
            // 
            // txtMessageHtml
            // 
            txtMessageHtml.AcceptsReturn = true;
            txtMessageHtml.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtMessageHtml.ContextMenuStrip = popupMenuMessageHtml;
            txtMessageHtml.Location = new System.Drawing.Point(114, 1);
            txtMessageHtml.Multiline = true;
            txtMessageHtml.Name = "txtMessageHtml";
            txtMessageHtml.Size = new System.Drawing.Size(421, 151);
            txtMessageHtml.TabIndex = 1;
            txtMessageHtml.TextChanged += txtMessageHtml_TextChanged;
            // 
            // popupMenuMessageHtml
            // 
            popupMenuMessageHtml.Items.AddRange(new ToolStripItem[] { undoToolStripMenuItem1, toolStripSeparator4, cutToolStripMenuItem1, copyToolStripMenuItem1, pasteToolStripMenuItem1, deleteToolStripMenuItem1, toolStripSeparator5, selectAllToolStripMenuItem1, toolStripSeparator6 });
            popupMenuMessageHtml.Name = "popupMenuMessageHtml";
            popupMenuMessageHtml.Size = new System.Drawing.Size(123, 154);
            popupMenuMessageHtml.Opening += popupMenuMessageHtml_Opening;
            // 
            // undoToolStripMenuItem1
            // 
            undoToolStripMenuItem1.Name = "undoToolStripMenuItem1";
            undoToolStripMenuItem1.Size = new System.Drawing.Size(122, 22);
            undoToolStripMenuItem1.Text = "&Undo";
            undoToolStripMenuItem1.Click += OnHtmlUndo_Click;
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(119, 6);
            // 
            // cutToolStripMenuItem1
            // 
            cutToolStripMenuItem1.Name = "cutToolStripMenuItem1";
            cutToolStripMenuItem1.Size = new System.Drawing.Size(122, 22);
            cutToolStripMenuItem1.Text = "Cu&t";
            cutToolStripMenuItem1.Click += OnHtmlCut_Click;
            // 
            // copyToolStripMenuItem1
            // 
            copyToolStripMenuItem1.Name = "copyToolStripMenuItem1";
            copyToolStripMenuItem1.Size = new System.Drawing.Size(122, 22);
            copyToolStripMenuItem1.Text = "&Copy";
            copyToolStripMenuItem1.Click += OnHtmlCopy_Click;
            // 
            // pasteToolStripMenuItem1
            // 
            pasteToolStripMenuItem1.Name = "pasteToolStripMenuItem1";
            pasteToolStripMenuItem1.Size = new System.Drawing.Size(122, 22);
            pasteToolStripMenuItem1.Text = "&Paste";
            pasteToolStripMenuItem1.Click += OnHtmlPaste_Click;
            // 
            // deleteToolStripMenuItem1
            // 
            deleteToolStripMenuItem1.Name = "deleteToolStripMenuItem1";
            deleteToolStripMenuItem1.Size = new System.Drawing.Size(122, 22);
            deleteToolStripMenuItem1.Text = "&Delete";
            deleteToolStripMenuItem1.Click += OnHtmlDelete_Click;
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new System.Drawing.Size(119, 6);
            // 
            // selectAllToolStripMenuItem1
            // 
            selectAllToolStripMenuItem1.Name = "selectAllToolStripMenuItem1";
            selectAllToolStripMenuItem1.Size = new System.Drawing.Size(122, 22);
            selectAllToolStripMenuItem1.Text = "Select &All";
            selectAllToolStripMenuItem1.Click += OnHtmlSelectAll_Click;
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new System.Drawing.Size(119, 6);
            // 
            // tipMessageHtml
            // 
            tipMessageHtml.BackgroundImage = Properties.Resources.Info;
            tipMessageHtml.BackgroundImageLayout = ImageLayout.Center;
            tipMessageHtml.Location = new System.Drawing.Point(88, 1);
            tipMessageHtml.Name = "tipMessageHtml";
            tipMessageHtml.Size = new System.Drawing.Size(20, 20);
            tipMessageHtml.TabIndex = 18;
            tipMessageHtml.TabStop = false;
            toolTip.SetToolTip(tipMessageHtml, resources.GetString("tipMessageHtml.ToolTip"));
            // 
            // browserHtmlMessage
            // 
            browserHtmlMessage.AllowWebBrowserDrop = false;
            browserHtmlMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            browserHtmlMessage.Location = new System.Drawing.Point(172, 40);
            browserHtmlMessage.MinimumSize = new Size(20, 20);
            browserHtmlMessage.Name = "browserHtmlMessage";
            browserHtmlMessage.Size = new System.Drawing.Size(294, 37);
            browserHtmlMessage.TabIndex = 2;
            browserHtmlMessage.TabStop = false;
            // 
            // lblHtmlMessage
            // 
            lblHtmlMessage.AutoSize = true;
            lblHtmlMessage.Location = new System.Drawing.Point(2, 4);
            lblHtmlMessage.Name = "lblHtmlMessage";
            lblHtmlMessage.Size = new System.Drawing.Size(48, 13);
            lblHtmlMessage.TabIndex = 0;
            lblHtmlMessage.Text = "Preview:";
            // 
            // lblBorder
            // 
            lblBorder.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblBorder.Location = new System.Drawing.Point(114, 1);
            lblBorder.Multiline = true;
            lblBorder.Name = "lblBorder";
            lblBorder.Size = new System.Drawing.Size(420, 143);
            lblBorder.TabIndex = 1;
            // 
            // tabAttachment
            // 
            tabAttachment.Controls.Add(chkImageFile);
            tabAttachment.Controls.Add(panelImageFileName);
            tabAttachment.Location = new System.Drawing.Point(4, 22);
            tabAttachment.Name = "tabAttachment";
            tabAttachment.Padding = new Padding(3);
            tabAttachment.Size = new Size(666, 469);
            tabAttachment.TabIndex = 2;
            tabAttachment.Text = "Attachment (document)";
            tabAttachment.UseVisualStyleBackColor = true;
            // 
            // chkImageFile
            // 
            chkImageFile.AutoSize = true;
            chkImageFile.Location = new System.Drawing.Point(11, 10);
            chkImageFile.Name = "chkImageFile";
            chkImageFile.Size = new System.Drawing.Size(104, 17);
            chkImageFile.TabIndex = 0;
            chkImageFile.Text = "Attach image file";
            chkImageFile.UseVisualStyleBackColor = true;
            chkImageFile.CheckedChanged += chkImageFile_CheckedChanged;
            // 
            // panelImageFileName
            // 
            panelImageFileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panelImageFileName.Controls.Add(lstFileType);
            panelImageFileName.Controls.Add(lblFileType);
            panelImageFileName.Controls.Add(lstTifFormat);
            panelImageFileName.Controls.Add(btnFileName);
            panelImageFileName.Controls.Add(lblFileName);
            panelImageFileName.Controls.Add(txtSampleFileName);
            panelImageFileName.Controls.Add(txtFileName);
            panelImageFileName.Enabled = false;
            panelImageFileName.Location = new System.Drawing.Point(33, 32);
            panelImageFileName.Name = "panelImageFileName";
            panelImageFileName.Size = new System.Drawing.Size(630, 83);
            panelImageFileName.TabIndex = 1;
            // 
            // btnFileName
            // 
            btnFileName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnFileName.Location = new System.Drawing.Point(518, 4);
            btnFileName.Name = "btnFileName";
            btnFileName.Size = new System.Drawing.Size(107, 23);
            btnFileName.TabIndex = 2;
            btnFileName.Text = "S&etup...";
            btnFileName.UseVisualStyleBackColor = true;
            btnFileName.Click += btnFileName_Click;
            // 
            // lblFileName
            // 
            lblFileName.AutoSize = true;
            lblFileName.Location = new System.Drawing.Point(8, 9);
            lblFileName.Name = "lblFileName";
            lblFileName.Size = new System.Drawing.Size(38, 13);
            lblFileName.TabIndex = 0;
            lblFileName.Text = "&Name:";
            // 
            // txtSampleFileName
            // 
            txtSampleFileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtSampleFileName.BackColor = Color.White;
            txtSampleFileName.BorderStyle = BorderStyle.None;
            txtSampleFileName.Location = new System.Drawing.Point(80, 30);
            txtSampleFileName.Name = "txtSampleFileName";
            txtSampleFileName.Size = new System.Drawing.Size(545, 13);
            txtSampleFileName.TabIndex = 3;
            // 
            // txtFileName
            // 
            txtFileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtFileName.Location = new System.Drawing.Point(80, 6);
            txtFileName.Name = "txtFileName";
            txtFileName.Size = new System.Drawing.Size(432, 20);
            txtFileName.TabIndex = 1;
            txtFileName.TextChanged += txtFileName_TextChanged;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(597, 507);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new System.Drawing.Point(516, 507);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 3;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // btnActivate
            // 
            btnActivate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnActivate.Location = new System.Drawing.Point(339, 507);
            btnActivate.Name = "btnActivate";
            btnActivate.Size = new System.Drawing.Size(90, 23);
            btnActivate.TabIndex = 1;
            btnActivate.Text = "License...";
            btnActivate.UseVisualStyleBackColor = true;
            btnActivate.Click += btnActivate_Click;
            // 
            // timerInit
            // 
            timerInit.Tick += timerInit_Tick;
            // 
            // popupMenuSubject
            // 
            popupMenuSubject.Name = "popupMenuSubject";
            popupMenuSubject.Size = new System.Drawing.Size(61, 4);
            // 
            // popupMenuFileName
            // 
            popupMenuFileName.Name = "popupMenuSubject";
            popupMenuFileName.Size = new System.Drawing.Size(61, 4);
            // 
            // toolTip
            // 
            toolTip.AutoPopDelay = 15000;
            toolTip.InitialDelay = 500;
            toolTip.ReshowDelay = 100;
            // 
            // btnHelp
            // 
            btnHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnHelp.Location = new System.Drawing.Point(435, 507);
            btnHelp.Name = "btnHelp";
            btnHelp.Size = new System.Drawing.Size(75, 23);
            btnHelp.TabIndex = 2;
            btnHelp.Text = "Help";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += btnHelp_Click;
            // 
            // lstFileType
            // 
            lstFileType.DropDownStyle = ComboBoxStyle.DropDownList;
            lstFileType.FormattingEnabled = true;
            lstFileType.Items.AddRange(new object[] { "PDF", "TIFF" });
            lstFileType.Location = new System.Drawing.Point(80, 56);
            lstFileType.Name = "lstFileType";
            lstFileType.Size = new System.Drawing.Size(67, 21);
            lstFileType.Sorted = true;
            lstFileType.TabIndex = 5;
            lstFileType.SelectedIndexChanged += lstFileType_SelectedIndexChanged;
            // 
            // lblFileType
            // 
            lblFileType.AutoSize = true;
            lblFileType.Location = new System.Drawing.Point(8, 59);
            lblFileType.Name = "lblFileType";
            lblFileType.Size = new System.Drawing.Size(49, 13);
            lblFileType.TabIndex = 4;
            lblFileType.Text = "&File type:";
            // 
            // lstTifFormat
            // 
            lstTifFormat.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lstTifFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            lstTifFormat.FormattingEnabled = true;
            lstTifFormat.Location = new System.Drawing.Point(153, 56);
            lstTifFormat.Name = "lstTifFormat";
            lstTifFormat.Size = new System.Drawing.Size(359, 21);
            lstTifFormat.Sorted = true;
            lstTifFormat.TabIndex = 6;
            // 
            // SetupDialog
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(684, 542);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(tab);
            Controls.Add(btnHelp);
            Controls.Add(btnActivate);
            HelpButton = true;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SetupDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "{0} - {1} - Setup{2}";
            HelpButtonClicked += SetupDialog_HelpButtonClicked;
            FormClosing += SetupDialog_FormClosing;
            Load += SetupDialog_Load;
            tab.ResumeLayout(false);
            tabSend.ResumeLayout(false);
            grpEmail.ResumeLayout(false);
            grpEmail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)tipAllowNoTo).EndInit();
            ((System.ComponentModel.ISupportInitialize)tipTo).EndInit();
            grpServer.ResumeLayout(false);
            grpServer.PerformLayout();
            panelSmtp.ResumeLayout(false);
            panelSmtp.PerformLayout();
            panelOffice.ResumeLayout(false);
            panelGmail.ResumeLayout(false);
            panelGmail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)btnGmailConnect).EndInit();
            tabMessage.ResumeLayout(false);
            splitTextHtml.Panel1.ResumeLayout(false);
            splitTextHtml.Panel2.ResumeLayout(false);
            splitTextHtml.ResumeLayout(false);
            grpText.ResumeLayout(false);
            grpText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)tipMessageText).EndInit();
            popupMenuMessageText.ResumeLayout(false);
            grpHtml.ResumeLayout(false);
            splitMessagePreview.Panel1.ResumeLayout(false);
            splitMessagePreview.Panel1.PerformLayout();
            splitMessagePreview.Panel2.ResumeLayout(false);
            splitMessagePreview.Panel2.PerformLayout();
            splitMessagePreview.ResumeLayout(false);
            popupMenuMessageHtml.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tipMessageHtml).EndInit();
            tabAttachment.ResumeLayout(false);
            tabAttachment.PerformLayout();
            panelImageFileName.ResumeLayout(false);
            panelImageFileName.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tab;
        private System.Windows.Forms.TabPage tabSend;
        private System.Windows.Forms.TabPage tabMessage;
        private System.Windows.Forms.TabPage tabAttachment;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnActivate;
        private System.Windows.Forms.GroupBox grpServer;
        private System.Windows.Forms.TextBox txtServerAddress;
        private System.Windows.Forms.Label lblServerAddress;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Label lblSeconds;
        private System.Windows.Forms.TextBox txtTimeOut;
        private System.Windows.Forms.Label lblTimeOut;
        private System.Windows.Forms.GroupBox grpEmail;
        private System.Windows.Forms.CheckBox chkAllowNoTo;
        private System.Windows.Forms.ComboBox lstTo;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.TextBox txtTestTo;
        private System.Windows.Forms.Label lblTestTo;
        private System.Windows.Forms.TextBox txtDisplayName;
        private System.Windows.Forms.Label lblDisplayName;
        private System.Windows.Forms.TextBox txtFrom;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.TextBox txtSampleSubject;
        private System.Windows.Forms.Button btnSubject;
        private System.Windows.Forms.TextBox txtSubject;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.Button btnCc;
        private System.Windows.Forms.Label lblCc;
        private System.Windows.Forms.TextBox txtCc;
        private System.Windows.Forms.GroupBox grpText;
        private System.Windows.Forms.TextBox txtMessageText;
        private System.Windows.Forms.Label lblMessageText;
        private System.Windows.Forms.GroupBox grpHtml;
        private System.Windows.Forms.TextBox txtMessageHtml;
        private System.Windows.Forms.Label lblMessageHtml;
        private System.Windows.Forms.TextBox lblBorder;
        private System.Windows.Forms.Label lblHtmlMessage;
        private System.Windows.Forms.WebBrowser browserHtmlMessage;
        private System.Windows.Forms.TextBox txtSampleFileName;
        private System.Windows.Forms.Button btnFileName;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.Timer timerInit;
        private System.Windows.Forms.ContextMenuStrip popupMenuSubject;
        private System.Windows.Forms.ContextMenuStrip popupMenuFileName;
        private System.Windows.Forms.PictureBox tipAllowNoTo;
        private System.Windows.Forms.PictureBox tipTo;
        private System.Windows.Forms.PictureBox tipMessageHtml;
        private System.Windows.Forms.PictureBox tipMessageText;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ContextMenuStrip popupMenuMessageText;
        private System.Windows.Forms.ContextMenuStrip popupMenuMessageHtml;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Panel panelImageFileName;
        private System.Windows.Forms.CheckBox chkImageFile;
        private System.Windows.Forms.ComboBox lstSsl;
        private System.Windows.Forms.Label lblSsl;
        private System.Windows.Forms.Button btnImageSetup;
        private System.Windows.Forms.SplitContainer splitTextHtml;
        private System.Windows.Forms.SplitContainer splitMessagePreview;
        private System.Windows.Forms.CheckBox chkReadReceipt;
        private System.Windows.Forms.Label lblTlsVersions;
        private System.Windows.Forms.ComboBox lstServerType;
        private System.Windows.Forms.Label lblServerType;
        private System.Windows.Forms.Panel panelSmtp;
        private System.Windows.Forms.Panel panelGmail;
        private System.Windows.Forms.PictureBox btnGmailConnect;
        private System.Windows.Forms.Label txtGmailUserName;
        private System.Windows.Forms.Panel panelOffice;
        private System.Windows.Forms.Button btnOfficeConnect;
        private System.Windows.Forms.Label txtOfficeUserName;
        private System.Windows.Forms.CheckBox chkKeepOutgoing;
        private System.Windows.Forms.CheckBox chkLog;
        private System.Windows.Forms.ComboBox lstFileType;
        private System.Windows.Forms.Label lblFileType;
        private System.Windows.Forms.ComboBox lstTifFormat;
        private CheckedListBox lstTlsVersions;
    }
}
