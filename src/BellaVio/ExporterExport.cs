/*
 * Sends each released document as an email through a release host that calls OpenScript once,
 * ReleaseDoc once per document and CloseScript at the end. The first ReleaseDoc loads settings
 * with the exporter descriptor, checks activation and validates them, and later calls reload
 * settings from the current DocumentData. Each document fills the text and HTML templates from its
 * index values, evaluates the subject and the file name, and can add the exported image file, a
 * JPEG thumbnail of one page and an image from disk. It then logs in according to the server type
 * and sends. One failure sets a latch that makes every later document in the session return an
 * error without sending.
 */
namespace BellaVio
{
    using Kofax.ReleaseLib;
    using Rebex.Mail;

    using GALRANIA.Common;
    using GALRANIA.Common.Kofax;
    using BellaVio.Gmail;
    using BellaVio.Office;

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Exposed to COM under the ProgId so the release host can create it; ClassInterfaceType.None
    /// exposes only the implemented interfaces, not an automatic class interface.
    /// </summary>
    [ComVisible(true), ProgId("BellaVio.Export"),
    Guid("473C0E9A-ABC0-48df-92B5-9CD0B8979DDC"),
    ClassInterface(ClassInterfaceType.None)]
    public class ExporterExport : IKfxReleaseScript, IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Failure latch: cleared by the first exception in ReleaseDoc and reset only by
        /// OpenScript. While false, later documents are skipped and return KFX_ERR_CONNECTOR, and
        /// CloseScript does not report its own error a second time.
        /// </summary>
        private bool m_ExportSucceeded;

        /// <summary>
        /// Chooses the settings constructor in ReleaseDoc. It is set before the activation check
        /// and validation, so if those throw, later documents are still blocked by
        /// m_ExportSucceeded rather than by this flag.
        /// </summary>
        private bool m_Initialized;

        /// <summary>
        /// Passed to the subject and file-name evaluators in both date arguments, so every document
        /// in one run shares the same timestamp.
        /// </summary>
        private DateTime m_ExportStart;

        /// <summary>
        /// Incremented before use, so the first document is evaluated with number 1.
        /// </summary>
        private int m_DocumentNumber;

        #endregion Private Fields

        #region Public Methods and Operators

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///     Optional clean up
        /// </summary>
        /// <param name="disposing">Is the object being disposed?</param>
        protected void Dispose(bool disposing)
        {
            // Index values are released before the release data they come from, and the property
            // is then nulled, so a second Dispose does nothing.
            if (this.DocumentData != null)
            {
                Marshal.FinalReleaseComObject(this.DocumentData.Values);
                Marshal.FinalReleaseComObject(this.DocumentData);
                this.DocumentData = null;
            }
        }

        #endregion Public Methods and Operators

        #region Public Properties

        /// <summary>
        ///     KTM session data
        /// </summary>
        public ReleaseData DocumentData { get; set; }

        /// <summary>
        ///     KTM required method
        /// </summary>
        /// <returns>Return code for KTM</returns>
        public KfxReturnValue OpenScript()
        {
            // Resets the session. With m_Initialized false, the next ReleaseDoc does the full
            // settings load, activation check and validation.
            this.m_ExportSucceeded = true;
            this.m_Initialized = false;
            this.m_ExportStart = DateTime.Now;
            this.m_DocumentNumber = 0;

            return KfxReturnValue.KFX_SUCCESS;
        }

        /// <summary>
        ///     KTM required method
        /// </summary>
        /// <returns>Return code for KTM</returns>
        public KfxReturnValue ReleaseDoc()
        {
            // After one failed document, this skips all work, and the method falls through to the
            // error return below.
            if (this.m_ExportSucceeded)
            {
                try
                {
                    ExporterSettings settings;
                    if (this.m_Initialized)
                    {
                        settings = new ExporterSettings(this.DocumentData);
                        if (settings.UsingDefaults)
                        {
                            throw new Exception("Failed to retrieve export settings.");
                        }
                    }
                    else
                    {

                        // On the first document only, settings are read with the exporter
                        // descriptor; UsingDefaults means the stored settings could not be read.
                        settings = new ExporterSettings(this.DocumentData, ExporterSettings.Exporter);
                        if (settings.UsingDefaults)
                        {
                            throw new Exception("Failed to retrieve export settings.");
                        }
                        this.m_Initialized = true;
                        if (!settings.IsExportActivated)
                        {
                            throw new Exception("No or invalid license activation code.");
                        }
                        // Throws on the first invalid value; its message reaches the user through
                        // the catch below.
                        ValidateExportSettings(settings);
                        // The run clock and counter restart here, so the timestamp reflects the
                        // first real document rather than the moment OpenScript ran.
                        this.m_ExportStart = DateTime.Now;
                        this.m_DocumentNumber = 0;

                    }
                    this.m_DocumentNumber++;

                    string messageTo = string.Empty;
                    string messageSubject = string.Empty;
                    string strFileName = string.Empty;
                    string messageText = settings.MessageText;
                    string messageHtml = settings.MessageHtml;
                    // Placeholders are the prefix, a name and the postfix, e.g. with prefix "["
                    // and postfix "]" this gives "[Document Thumbnail]"; the width and height
                    // placeholders are built the same way.
                    string thumbnailIndexField = string.Format("{0}{1}{2}", settings.IndexFieldPrefix, "Document Thumbnail", settings.IndexFieldPostfix);
                    string thumbnailWidthIndexField = string.Format("{0}{1}{2}", settings.IndexFieldPrefix, "Document Thumbnail Width", settings.IndexFieldPostfix);
                    string thumbnailHeightIndexField = string.Format("{0}{1}{2}", settings.IndexFieldPrefix, "Document Thumbnail Height", settings.IndexFieldPostfix);
                    string thumbnailContentId = string.Empty;
                    // A thumbnail is made only when the HTML body contains its placeholder. The
                    // new GUID without dashes (32 hex characters) becomes the Content-ID that
                    // links the img "cid:" reference to the inline resource. Otherwise the field
                    // is emptied, which later selects the branch that blanks the width and height
                    // placeholders.
                    if (messageHtml.Contains(thumbnailIndexField))
                    {
                        thumbnailContentId = Guid.NewGuid().ToString().Replace("-", "");
                    }
                    else
                    {
                        thumbnailIndexField = string.Empty;
                    }
                    // For each index value, the field named by settings.To supplies the
                    // recipients, with trailing commas trimmed; if several fields match, the last
                    // one wins. Every placeholder for that field is replaced in both bodies.
                    foreach (KfxIndexValue value in settings.DocumentIndexValues)
                    {
                        if (settings.To == value.Name)
                        {
                            messageTo = value.Value.TrimEnd(',');
                        }
                        messageText = messageText.Replace(
                            string.Format(
                                "{0}{1}{2}", settings.IndexFieldPrefix, value.Name, settings.IndexFieldPostfix), 
                            value.Value);
                        messageHtml = messageHtml.Replace(
                            string.Format(
                                "{0}{1}{2}", settings.IndexFieldPrefix, value.Name, settings.IndexFieldPostfix), 
                            value.Value);
                    }

                    // subject 
                    try
                    {
                        // Any failure in evaluating the subject template is reported only as
                        // "Invalid subject.".
                        messageSubject = EvaluateSubject.Instance.Evaluate(
                            settings.Subject, 
                            settings.BatchName, 
                            this.m_ExportStart, 
                            this.m_DocumentNumber, 
                            123, 
                            this.m_ExportStart, 
                            settings.DocumentIndexValues);
                    }
                    catch (Exception)
                    {
                        throw new Exception("Invalid subject.");
                    }

                    // filename 
                    var tempFileName = string.Empty;
                    // Only when attaching: the settings produce the exported PDF or TIFF file at
                    // tempFileName, and its name inside the mail is evaluated from the file-name
                    // template.
                    if (settings.AttachImageFile)
                    {
                        switch (settings.FileType)
                        {
                            case ExporterSettings.ImageFileType.Pdf:
                                tempFileName = settings.PdfFileName();
                                break;
                            case ExporterSettings.ImageFileType.Tif:
                                tempFileName = settings.TifFileName(settings.TifFormat);
                                break;
                            default:
                                throw new Exception("Unknown destination image file type.");
                        }
                        try
                        {
                            strFileName = EvaluateFileName.Instance.Evaluate(
                                settings.FileName, 
                                settings.BatchName, 
                                this.m_ExportStart, 
                                this.m_DocumentNumber, 
                                123, 
                                this.m_ExportStart, 
                                settings.DocumentIndexValues);
                            if (strFileName.Length == 0)
                            {
                                // An empty evaluated name is treated as invalid. This bare
                                // exception is caught just below and replaced by "Invalid file
                                // name.", so a non-empty strFileName always means an attachment.
                                throw new Exception();
                            }
                        }
                        catch (Exception)
                        {
                            throw new Exception("Invalid file name.");
                        }
                    }
                    MailMessage message = new MailMessage();

                    message.From = new Rebex.Mime.Headers.MailAddressCollection();
                    message.From.Add(
                        new Rebex.Mime.Headers.MailAddress(settings.From, settings.FromName));

                    message.To = new Rebex.Mime.Headers.MailAddressCollection();

                    // Asks the receiving client to send a read receipt to the sender address.
                    if (settings.ReadReceipt)
                    {
                        message.Headers.Add("Disposition-Notification-To", settings.From);
                    }
                    SetAddress(message.To, messageTo);

                    // When the To field yields no address and AllowNoTo is set, nothing is sent
                    // and the document still counts as exported. When AllowNoTo is not set, the
                    // send is still attempted with an empty To list.
                    if (messageTo.Length > 0 || !settings.AllowNoTo)
                    {
                        message.Subject = messageSubject;
                        message.BodyText = messageText;
                        // A Cc key starting with "{@" refers to an index field, e.g. "{@Email}"
                        // matches the field "Email", whose value is parsed like the To list; if no
                        // field matches, nothing is added. Any other key is an address, and its
                        // value is the display name.
                        foreach (KeyValuePair<string, string> address in settings.Cc)
                        {
                            if (address.Key.StartsWith("{@"))
                            {
                                foreach (KfxIndexValue value in settings.DocumentIndexValues)
                                {
                                    if (address.Key == string.Format("{{@{0}}}", value.Name))
                                    {
                                        SetAddress(message.CC, value.Value.TrimEnd(','));
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                message.CC.Add(new Rebex.Mime.Headers.MailAddress(address.Key, address.Value));
                            }
                        }
                        if (!string.IsNullOrEmpty(strFileName))
                        {
                            // The attachment is named from the evaluated name plus the extension
                            // of the exported file, e.g. "Invoice 7" + ".pdf", and its MIME type
                            // follows that extension.
                            Attachment attachment = new Attachment(tempFileName, strFileName + Path.GetExtension(tempFileName), Mime.Type(Path.GetExtension(tempFileName)));
                            message.Attachments.Add(attachment);
                        }

                        // if document thumbnail, add the attachment and change the field value
                        if (!string.IsNullOrEmpty(thumbnailIndexField))
                        {
                            string thumbnailFileName = TempDirectory.NewShortFileName(".jpg");
                            // The page type passed to the copy depends on which application called
                            // the release.
                            int pageType =
                                KfxApplication.Express == settings.Caller ? (int)KfxPageType.KFX_PAGE_IMAGE_FILE : (int)KfxPageType.KFX_PAGE_CURRENT;
                            // Negative values count from the end: with 5 pages, -1 gives 5 + -1 +
                            // 1 = 5 (the last page) and -2 gives 4. Zero means page 1, and
                            // positive values are used as given.
                            int page = settings.ThumbnailPage < 0
                                           ? this.DocumentData.ImageFiles.Count + settings.ThumbnailPage + 1
                                           : (settings.ThumbnailPage == 0 ? 1 : settings.ThumbnailPage);
                            // The pages are copied into the temp directory and read back from a
                            // subfolder named by the unique document ID as 8 hex digits, e.g. ID
                            // 255 gives "000000FF\3.TIF" for page 3.
                            this.DocumentData.ImageFiles.Copy(TempDirectory.ShortPath, pageType);
                            Tiff tiff = new Tiff(
                                Path.Combine(Path.Combine(TempDirectory.ShortPath, this.DocumentData.UniqueDocumentID.ToString("X8")), page + ".TIF"));
                            // Each rate is the image size divided by the inner box, which is the
                            // thumbnail size minus a border on both sides; the floor of 1 means
                            // images are never enlarged. Example: a 2480x3508 page with a 200x300
                            // thumbnail and border 5 has an inner box of 190x290, rateX 13.05 and
                            // rateY 12.10, so the rate is 13.05.
                            double rateX = Math.Max(1, (double)tiff.Image.Width / (settings.ThumbnailSize.Width - (settings.ThumbnailBorder * 2)));
                            double rateY = Math.Max(1, (double)tiff.Image.Height / (settings.ThumbnailSize.Height - (settings.ThumbnailBorder * 2)));
                            double rate = rateX > rateY ? rateX : rateY;
                            // Continuing the example: the width is 2480/13.05 + 0.5 rounded down,
                            // 190, plus 10 gives 200; the height is 268.75 + 0.5, giving 269, plus
                            // 10 gives 279.
                            System.Drawing.Bitmap img = new System.Drawing.Bitmap(
                                (int)(tiff.Image.Width / rate + 0.5) + (settings.ThumbnailBorder * 2),
                                (int)(tiff.Image.Height / rate + 0.5) + (settings.ThumbnailBorder * 2),
                                System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                            using (
                                System.Drawing.Graphics g = 
                                    System.Drawing.Graphics.FromImage(img))
                            {
                                using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(settings.ThumbnailBorderColor))
                                {
                                    // The whole bitmap is filled with the border colour first; the
                                    // page is then scaled into the inner rectangle, so the colour
                                    // shows only as the border.
                                    g.FillRectangle(brush, new System.Drawing.Rectangle(0, 0, img.Width, img.Height));
                                }
                                g.DrawImage(
                                    tiff.Image,
                                    new System.Drawing.Rectangle(
                                        settings.ThumbnailBorder,
                                        settings.ThumbnailBorder,
                                        img.Width - (settings.ThumbnailBorder * 2),
                                        img.Height - (settings.ThumbnailBorder * 2)),
                                    0,
                                    0,
                                    tiff.Image.Width,
                                    tiff.Image.Height,
                                    System.Drawing.GraphicsUnit.Pixel);
                            }
                            System.Drawing.Imaging.ImageCodecInfo jpegEncoder = Tiff.GetImageCodecInfo("image/jpeg");
                            System.Drawing.Imaging.EncoderParameters ep = new System.Drawing.Imaging.EncoderParameters();
                            // JPEG quality 82 on the encoder's 0 to 100 scale.
                            ep.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 82L);
                            img.Save(thumbnailFileName, jpegEncoder, ep);
                            // The width and height written into the HTML are the final pixel
                            // sizes, border included.
                            messageHtml = messageHtml
                                .Replace(thumbnailIndexField, "cid:" + thumbnailContentId)
                                .Replace(thumbnailWidthIndexField, img.Width.ToString())
                                .Replace(thumbnailHeightIndexField, img.Height.ToString());
                            // The bitmap and the TIFF image are disposed after saving; the JPEG
                            // stays in the temp directory for the linked resource.
                            img.Dispose();
                            tiff.Image.Dispose();
                            LinkedResource thumbnail = new LinkedResource(thumbnailFileName, "image/jpeg");
                            thumbnail.ContentId = thumbnailContentId;
                            message.Resources.Add(thumbnail);
                        }
                        else
                        {
                            // Without a thumbnail, the width and height placeholders are removed
                            // so they do not appear literally in the HTML.
                            messageHtml = messageHtml
                                .Replace(thumbnailWidthIndexField, "")
                                .Replace(thumbnailHeightIndexField, "");
                        }

                        // if image from disk, add the attachment and change the field value
                        string imageFromDiskIndexField = string.Format(
                            "{0}{1}{2}",
                            settings.IndexFieldPrefix,
                            "Image From Disk",
                            settings.IndexFieldPostfix);
                        // Unlike the thumbnail check, this check runs after index substitution, so
                        // an index value containing this placeholder also triggers the inline
                        // image.
                        if (messageHtml.Contains(imageFromDiskIndexField))
                        {
                            string imageContentId = Guid.NewGuid().ToString().Replace("-", "");
                            messageHtml = messageHtml.Replace(imageFromDiskIndexField, "cid:" + imageContentId);
                            LinkedResource image = new LinkedResource(
                                settings.ImageFileName, 
                                Mime.Type(Path.GetExtension(settings.ImageFileName)));
                            image.ContentId = imageContentId;
                            message.Resources.Add(image);
                        }

                        // The HTML body is assigned only after all "cid:" replacements are done.
                        message.BodyHtml = messageHtml;

                        using (var imap = new Rebex.Net.Imap())
                        {
                            using (var smtp = new Rebex.Net.Smtp())
                            {
                                // Login connects SMTP according to the server type and may replace
                                // the From address with the account's own address, keeping the
                                // display name. For Gmail it also logs in the IMAP client used
                                // below.
                                Login(settings, message, imap, smtp);

                                // Seconds to milliseconds; validation guarantees at least 10 s, so
                                // at least 10000 ms. It is set after login, so it governs the
                                // send.
                                smtp.Timeout = settings.Timeout * 1000;
                                smtp.Send(message);
                            }

                            // For Gmail with DeleteOutgoing, the sent copy is found among messages
                            // that arrived on the current date by matching the Message-ID, then
                            // deleted. If it is not found, the document fails even though the mail
                            // was already sent.
                            if (ExporterSettings.ServerTypeValue.Gmail == settings.ServerType && settings.DeleteOutgoing)
                            {
                                imap.SelectFolder("[Gmail]/Sent Mail");
                                var deleted = imap.Search(
                                    Rebex.Net.ImapSearchParameter.Arrived(DateTime.Now))
                                    .FirstOrDefault(msg => msg.MessageId.Id == message.MessageId.Id);

                                if (deleted == null)
                                {
                                    throw new Exception("Cannot find outgoing mail in sent box, id: " + message.MessageId.Id);
                                }

                                imap.DeleteMessage(deleted.UniqueId);
                            }
                        }
                    }
                }
                catch (Exception x)
                {
                    // Any exception in the document fails the rest of the session. Its message is
                    // shown to the user when release data is available, and it is always logged
                    // with the connector label.
                    this.m_ExportSucceeded = false;

                    if (this.DocumentData != null)
                    {
                        this.DocumentData.SendMessage(
                            x.Message, 
                            (int)KfxUserConfirmationMessageConstant.KFX_MSG_CONF_OK, 
                            KfxInfoReturnValue.KFX_ERR_INFO);
                    }
                    Utilities.Log(this.DocumentData, string.Format("Export Connector: {0}", ExporterSettings.Exporter.Label), "Export.ReleaseDoc", x);
                }
            }

            if (!this.m_ExportSucceeded)
            {
                return KfxReturnValue.KFX_ERR_CONNECTOR;
            }

            return KfxReturnValue.KFX_SUCCESS;
        }

        /// <summary>
        /// Connects SMTP for the configured server type and returns the Office 365 account name;
        /// the other branches return an empty string.
        /// </summary>
        private string Login(ExporterSettings settings, MailMessage message, Rebex.Net.Imap imap, Rebex.Net.Smtp smtp)
        {
            switch (settings.ServerType)
            {
                case ExporterSettings.ServerTypeValue.Gmail:
                    // GmailConnector logs in both clients under this user name and returns the
                    // account address, which becomes the sender.
                    var googleAccountName = GmailConnector.Login(settings.UserName, imap, smtp);
                    var googleFrom = new Rebex.Mime.Headers.MailAddressCollection();
                    googleFrom.Add(
                        new Rebex.Mime.Headers.MailAddress(googleAccountName, message.From[0].DisplayName));
                    message.From = googleFrom;
                    return string.Empty;

                case ExporterSettings.ServerTypeValue.Office365:
                    // For Office 365, UserName is the key to the stored user information that
                    // holds the tokens, so it is required.
                    if (string.IsNullOrEmpty(settings.UserName))
                    {
                        throw new Exception("Missing user access token");
                    }

                    var logDirectory = string.Empty;
                    if (settings.Log)
                    {
                        // The connection logs only when logging is enabled; otherwise the
                        // directory stays empty.
                        logDirectory = Utilities.GetSpecialName(Utilities.SpecialName.ExportLogDirectory, ExporterSettings.Exporter.Id);
                    }

                    var officeConnection = new OfficeConnection();
                    officeConnection.Connect(
                        logDirectory,
                        true,
                        settings.Timeout,
                        30,
                        OfficeUser.UserInfo(settings.UserName));
                    // Tokens are saved back only when the refresh reports a change, so the next
                    // session starts from the newest tokens.
                    if (OfficeConnector.RefreshTokens(officeConnection))
                    {
                        OfficeUser.SaveUserInfo(officeConnection.User);
                    }

                    var accessToken = officeConnection.User.AccessToken;

                    if (string.IsNullOrEmpty(accessToken))
                    {
                        throw new Exception("Missing access token");
                    }

                    var officeAccountName = officeConnection.User.Name;
                    // The account name and access token form the OAuth 2.0 initial response, sent
                    // after connecting with implicit TLS.
                    var initialResponse = OfficeConnector.PrepareInitialResponse(officeAccountName, accessToken);
                    smtp.Connect("outlook.office365.com", Rebex.Net.SslMode.Implicit);
                    smtp.Login(initialResponse, Rebex.Net.SmtpAuthentication.OAuth20);
                    var officeFrom = new Rebex.Mime.Headers.MailAddressCollection();
                    officeFrom.Add(
                        new Rebex.Mime.Headers.MailAddress(officeAccountName, message.From[0].DisplayName));
                    message.From = officeFrom;
                    return officeAccountName;

                default:
                    // Generic SMTP: the allowed TLS versions must be set before Connect. The
                    // stored Ssl value is cast directly to the library's SslMode, and login
                    // happens only when a user name is configured.
                    smtp.Settings.SslAllowedVersions = settings.SslAllowedVersions;
                    smtp.Connect(settings.ServerAddress, settings.Port, (Rebex.Net.SslMode)settings.Ssl);
                    if (!string.IsNullOrEmpty(settings.UserName))
                    {
                        smtp.Login(settings.UserName, settings.Password);
                    }

                    return string.Empty;
            }
        }

        private void SetAddress(Rebex.Mime.Headers.MailAddressCollection messageAddresses, string strAddress)
        {
            foreach (string address in strAddress.Split(';'))
            {
                if (!string.IsNullOrEmpty(address))
                {
                    int index = address.IndexOf(',');
                    if (0 > index)
                    {
                        messageAddresses.Add(new Rebex.Mime.Headers.MailAddress(address));
                    }
                    else
                    {
                        messageAddresses.Add(
                            new Rebex.Mime.Headers.MailAddress(
                                address.Substring(0, index), address.Substring(index + 1)));
                    }
                }
            }
        }

        /// <summary>
        ///     KTM required method
        /// </summary>
        /// <returns>Return code for KTM</returns>
        public KfxReturnValue CloseScript()
        {
            try
            {
                // The settings object is created and disposed at once, and that is the whole
                // closing step. Its errors are reported only when the run had not already failed,
                // so a failed run gives the user no second message.
                using (new ExporterSettings(this.DocumentData, true))
                {
                }
            }
            catch (Exception x)
            {
                if (this.m_ExportSucceeded)
                {
                    if (this.DocumentData != null)
                    {
                        this.DocumentData.SendMessage(
                            x.Message, 
                            (int)KfxUserConfirmationMessageConstant.KFX_MSG_CONF_OK, 
                            KfxInfoReturnValue.KFX_ERR_INFO);
                    }
                    Utilities.Log(this.DocumentData, string.Format("Export Connector: {0}", ExporterSettings.Exporter.Label), "Export.CloseScript", x);
                    return KfxReturnValue.KFX_ERR_SCRIPT;
                }
            }

            return KfxReturnValue.KFX_SUCCESS;
        }

        #endregion Public Methods and Operators

        #region Methods

        /// <summary>
        /// Throws an exception whose message names the first invalid setting; the caller shows that
        /// message to the user.
        /// </summary>
        private static void ValidateExportSettings(ExporterSettings settings)
        {
            // The setup dialog's checks that need no user, for settings saved without its OK.
            if (settings.ServerType == 0)
            {
                // A server address and a sender are required only when ServerType is 0.
                if (string.IsNullOrEmpty(settings.ServerAddress))
                {
                    throw new Exception("Please provide a server address.");
                }

                if (string.IsNullOrEmpty(settings.From))
                {
                    throw new Exception("Please provide the sender address.");
                }
            }

            // The minimum of 10 seconds keeps the SMTP timeout at or above 10000 ms.
            if (10 > settings.Timeout)
            {
                throw new Exception("The Timeout should be at least 10 seconds.");
            }

            // A TifFormat of -1 means no TIFF format was chosen, which matters only when TIFF is
            // the file type.
            if (ExporterSettings.ImageFileType.Tif == settings.FileType && -1 == settings.TifFormat)
            {
                throw new Exception("The tiff format is not defined.");
            }

            // To must name the index field whose value supplies the recipients in ReleaseDoc.
            if (string.IsNullOrEmpty(settings.To))
            {
                throw new Exception("Please select the index field providing the recipient.");
            }
        }

        #endregion Methods
    }
}
