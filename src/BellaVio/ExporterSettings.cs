/*
 * Holds the settings for an email export connector and moves them between the Kofax batch class's
 * custom properties, a setup dialog and the release run. Each constructor passes the Kofax setup
 * or release data to the base class and then calls Deserialize. Deserialize resets the optional
 * fields, reads the stored version number and loads the keys that version wrote, and falls back to
 * a full set of defaults on any exception. Setup copies the fields into the dialog and back again
 * on OK, then Save runs Serialize, which always writes the version 9 layout and rebuilds the index
 * links before the settings are applied. ActionEvent sends Kofax admin events to Setup, Save or
 * Validate, and uses a static flag to decide when the setup dialog opens on its own.
 */
using System.Drawing;
using System.Linq;
using Kofax.ReleaseLib;
using System.Collections.Generic;
using System.Windows.Forms;
using GALRANIA.Common;
using GALRANIA.Common.Kofax;
using System;
using Rebex.Net;

namespace BellaVio
{
    /// <summary>
    /// Builds on KfxReleaseSettings, which supplies CustomProperties, Settings,
    /// DocumentIndexFields, SaveCaller and SortedDocumentIndexValues used below. The fields are
    /// plain and are assigned directly by Deserialize and Setup, with no range checks made here.
    /// </summary>
    internal class ExporterSettings : KfxReleaseSettings
    {
        /// <summary>
        /// Read only from version 6 records onward; the nonzero codes are listed in
        /// ServerTypeValue. Older records do not touch it, so it keeps its current value, which is
        /// 0 right after construction.
        /// </summary>
        internal int ServerType;

        internal string ServerAddress;
        /// <summary>
        /// Versions 0 to 2 stored this as a boolean that is mapped to 2 for true and 0 for false.
        /// From version 3 on, the integer is read and written as is, so other values can only come
        /// from those records.
        /// </summary>
        internal int Ssl;
        /// <summary>
        /// A flag set from the Rebex TlsVersion enum, saved as its integer value. Records before
        /// version 5 do not carry it, so they keep this three-flag default, which Deserialize
        /// reapplies before reading.
        /// </summary>
        internal TlsVersion SslAllowedVersions = TlsVersion.TLS10 | TlsVersion.TLS11 | TlsVersion.TLS12;
        internal int Port;
        internal string UserName;
        internal string Password;
        /// <summary>
        /// DeleteOutgoing is read only from version 7 records and Log only from version 8 records.
        /// Neither is reset at the start of Deserialize, so an older record leaves them at their
        /// current values, which are false after construction.
        /// </summary>
        internal bool DeleteOutgoing;
        internal int Timeout;
        internal bool Log;
        internal string From;
        internal string FromName;
        internal string TestTo;
        internal string To;
        internal bool AllowNoTo;
        /// <summary>
        /// Keyed by address, with the display name as the value. Because it is a SortedList,
        /// Serialize numbers the entries in address order, not in the order they were added, and a
        /// repeated address makes Add throw.
        /// </summary>
        internal SortedList<string, string> Cc;
        internal string Subject;
        /// <summary>
        /// Only version 4 and later records store this. Deserialize sets it to 0 before reading, so
        /// older records come out as 0.
        /// </summary>
        internal int SendDelay;
        internal bool ReadReceipt;
        internal string MessageText;
        internal string MessageHtml;
        internal string IndexFieldPrefix;
        internal string IndexFieldPostfix;
        /// <summary>
        /// The thumbnail options arrive with version 3. Earlier records get page 1, 600 by 800,
        /// border 0 and black from the reset at the top of Deserialize.
        /// </summary>
        internal int ThumbnailPage;
        internal Size ThumbnailSize;
        internal int ThumbnailBorder;
        internal Color ThumbnailBorderColor;
        internal string ImageFileName;
        internal bool AttachImageFile;
        internal string FileName;
        /// <summary>
        /// Stored as the enum's integer from version 9 on. The cast on reading does not check the
        /// range, so any stored integer is accepted.
        /// </summary>
        internal ImageFileType FileType;
        /// <summary>
        /// Read only from version 9 records; -1 is the value used both at reset and in the
        /// fallback.
        /// </summary>
        internal int TifFormat = -1;

        /// <summary>
        /// The members are numbered implicitly, Pdf as 0 and Tif as 1. Those integers are what
        /// Serialize stores, so reordering the members would change how saved records load.
        /// </summary>
        internal enum ImageFileType { Pdf, Tif }

        // The ServerType codes other than 0 (plain SMTP), as the setup dialog stores them.
        internal static class ServerTypeValue
        {
            internal const int Gmail = 1;
            internal const int Office365 = 2;
        }

        //These are in the order the user has them arranged (or in Serialize or Deserialize order for the Export Process event)
        internal KfxIndexValue[] DocumentIndexValues { get => SortedDocumentIndexValues(this.IndexFieldOrder); }
        /// <summary>
        /// Field names in stored order, read from version 1 records onward as a count followed by
        /// one name per index. It is empty for version 0 records and after a failed read. Serialize
        /// writes the names of DocumentIndexFields rather than this array.
        /// </summary>
        internal string[] IndexFieldOrder;

        /// <summary>
        /// True before any load and after a load that threw. Deserialize clears it first, so it
        /// stays false only when a stored record was read to the end of its version case.
        /// </summary>
        internal bool UsingDefaults = true;

        /// <summary>
        /// Shared by every instance. Its Id is passed to every Serializer and Deserializer created
        /// here, and its Label prefixes the error and log messages below.
        /// </summary>
        internal static ExporterInfo Exporter = new ExporterInfo("EmailKC", "Email for Kofax Capture");

        /// <summary>
        /// Used at setup time. Like the other three constructors, it loads the stored values right
        /// after the base constructor has run, so the base must have made CustomProperties usable
        /// by then.
        /// </summary>
        internal ExporterSettings(ReleaseSetupData settings) : base(settings)
        {
            this.Deserialize();
        }

        /// <summary>
        /// Release-time form that hands an explicit ExporterInfo to the base instead of the static
        /// Exporter.
        /// </summary>
        internal ExporterSettings(ReleaseData settings, ExporterInfo exporter) : base(settings, exporter)
        {
            this.Deserialize();
        }

        /// <summary>
        /// Same as the next constructor with cleanUp set to false.
        /// </summary>
        internal ExporterSettings(ReleaseData settings) : base(settings, false)
        {
            this.Deserialize();
        }

        /// <summary>
        /// Passes cleanUp through to the base class, which decides its effect.
        /// </summary>
        internal ExporterSettings(ReleaseData settings, bool cleanUp) : base(settings, cleanUp)
        {
            this.Deserialize();
        }

        //This is called by the constructor.
        internal void Deserialize()
        {
            // Cleared first and set back to true only in the catch block, so callers can tell a
            // loaded record from a fallback.
            this.UsingDefaults = false;

            // Fields that not every version stores are reset here, before any reading. An older
            // record then leaves them at these values instead of whatever an earlier load or the
            // dialog had put there.
            this.SslAllowedVersions = TlsVersion.TLS10 | TlsVersion.TLS11 | TlsVersion.TLS12;

            this.Cc = new SortedList<string, string>();
            this.SendDelay = 0;
            this.ReadReceipt = false;
            this.MessageText = string.Empty;
            this.MessageHtml = string.Empty;
            this.IndexFieldPrefix = "[";
            this.IndexFieldPostfix = "]";
            this.ThumbnailPage = 1;
            this.ThumbnailSize = new Size(600, 800);
            this.ThumbnailBorder = 0;
            this.ThumbnailBorderColor = Color.Black;
            this.ImageFileName = string.Empty;
            this.AttachImageFile = true;
            this.FileName = string.Empty;
            this.FileType = ImageFileType.Pdf;
            this.TifFormat = -1;
            this.IndexFieldOrder = new string[0];

            // The using block disposes the deserializer whether reading ends by break or by an
            // exception caught inside it.
            using (Deserializer d = new Deserializer(Exporter.Id, this.CustomProperties))
            {
                try
                {
                    // Every record starts with its version number. The switch reads exactly the
                    // keys that version wrote, and each version adds keys to the one before. For
                    // example, a version 4 record supplies SendDelay and ReadReceipt, while
                    // FileType and TifFormat stay at Pdf and -1 from the reset above.
                    int version = d.ReadInt32("Version");

                    switch (version)
                    {
                        // Oldest layout: SSL as a boolean, and no index field order, thumbnail or
                        // attachment keys.
                        case 0:
                            this.ServerAddress = d.ReadString("ServerAddress");
                            // A stored true becomes 2 and false becomes 0, the same integers that
                            // later versions store directly.
                            this.Ssl = d.ReadBoolean("SSL") ? 2 : 0;
                            this.Port = d.ReadInt32("Port");
                            this.UserName = d.ReadString("UserName");
                            this.Password = d.ReadPassword("Password");
                            this.Timeout = d.ReadInt32("Timeout");
                            this.From = d.ReadString("From");
                            this.FromName = d.ReadString("FromName");
                            this.TestTo = d.ReadString("TestTo");
                            this.To = d.ReadString("To");
                            this.AllowNoTo = d.ReadBoolean("AllowNoTo");
                            // The count is read first, then the pairs Cc.Address.i and Cc.Name.i
                            // for i from 0 to count minus 1. A repeated address makes
                            // SortedList.Add throw, which sends the whole load to the catch block
                            // and its defaults.
                            int iCc0Count = d.ReadInt32("Cc.Count");
                            for (int i = 0; i < iCc0Count; i++)
                            {
                                this.Cc.Add(d.ReadString("Cc.Address." + i.ToString()), d.ReadString("Cc.Name." + i.ToString()));
                            }
                            this.Subject = d.ReadString("Subject");
                            this.MessageText = d.ReadString("MessageText");
                            this.MessageHtml = d.ReadString("MessageHtml");
                            this.IndexFieldPrefix = d.ReadString("IndexFieldPrefix");
                            this.IndexFieldPostfix = d.ReadString("IndexFieldPostfix");
                            this.FileName = d.ReadString("FileName");
                            break;

                        // Version 1 adds IndexFieldOrder after FileName.
                        case 1:
                            this.ServerAddress = d.ReadString("ServerAddress");
                            this.Ssl = d.ReadBoolean("SSL") ? 2 : 0;
                            this.Port = d.ReadInt32("Port");
                            this.UserName = d.ReadString("UserName");
                            this.Password = d.ReadPassword("Password");
                            this.Timeout = d.ReadInt32("Timeout");
                            this.From = d.ReadString("From");
                            this.FromName = d.ReadString("FromName");
                            this.TestTo = d.ReadString("TestTo");
                            this.To = d.ReadString("To");
                            this.AllowNoTo = d.ReadBoolean("AllowNoTo");
                            int iCc1Count = d.ReadInt32("Cc.Count");
                            for (int i = 0; i < iCc1Count; i++)
                            {
                                this.Cc.Add(d.ReadString("Cc.Address." + i.ToString()), d.ReadString("Cc.Name." + i.ToString()));
                            }
                            this.Subject = d.ReadString("Subject");
                            this.MessageText = d.ReadString("MessageText");
                            this.MessageHtml = d.ReadString("MessageHtml");
                            this.IndexFieldPrefix = d.ReadString("IndexFieldPrefix");
                            this.IndexFieldPostfix = d.ReadString("IndexFieldPostfix");
                            this.FileName = d.ReadString("FileName");
                            // The array is sized from the stored count before the names are read.
                            // A negative count throws when the array is allocated, so that record
                            // also falls back to defaults.
                            this.IndexFieldOrder = new string[d.ReadInt32("IndexFieldOrder.Count")];
                            for (int i = 0; i < this.IndexFieldOrder.Length; i++)
                            {
                                this.IndexFieldOrder[i] = d.ReadString("IndexFieldOrder.Name." + i.ToString());
                            }
                            break;

                        // Version 2 adds AttachImageFile before FileName.
                        case 2:
                            this.ServerAddress = d.ReadString("ServerAddress");
                            this.Ssl = d.ReadBoolean("SSL") ? 2 : 0;
                            this.Port = d.ReadInt32("Port");
                            this.UserName = d.ReadString("UserName");
                            this.Password = d.ReadPassword("Password");
                            this.Timeout = d.ReadInt32("Timeout");
                            this.From = d.ReadString("From");
                            this.FromName = d.ReadString("FromName");
                            this.TestTo = d.ReadString("TestTo");
                            this.To = d.ReadString("To");
                            this.AllowNoTo = d.ReadBoolean("AllowNoTo");
                            int iCc2Count = d.ReadInt32("Cc.Count");
                            for (int i = 0; i < iCc2Count; i++)
                            {
                                this.Cc.Add(d.ReadString("Cc.Address." + i.ToString()), d.ReadString("Cc.Name." + i.ToString()));
                            }
                            this.Subject = d.ReadString("Subject");
                            this.MessageText = d.ReadString("MessageText");
                            this.MessageHtml = d.ReadString("MessageHtml");
                            this.IndexFieldPrefix = d.ReadString("IndexFieldPrefix");
                            this.IndexFieldPostfix = d.ReadString("IndexFieldPostfix");
                            this.AttachImageFile = d.ReadBoolean("AttachImageFile");
                            this.FileName = d.ReadString("FileName");
                            this.IndexFieldOrder = new string[d.ReadInt32("IndexFieldOrder.Count")];
                            for (int i = 0; i < this.IndexFieldOrder.Length; i++)
                            {
                                this.IndexFieldOrder[i] = d.ReadString("IndexFieldOrder.Name." + i.ToString());
                            }
                            break;

                        // Version 3 reads SSL as an integer and adds the thumbnail settings and
                        // ImageFileName.
                        case 3:
                            this.ServerAddress = d.ReadString("ServerAddress");
                            this.Ssl = d.ReadInt32("SSL");
                            this.Port = d.ReadInt32("Port");
                            this.UserName = d.ReadString("UserName");
                            this.Password = d.ReadPassword("Password");
                            this.Timeout = d.ReadInt32("Timeout");
                            this.From = d.ReadString("From");
                            this.FromName = d.ReadString("FromName");
                            this.TestTo = d.ReadString("TestTo");
                            this.To = d.ReadString("To");
                            this.AllowNoTo = d.ReadBoolean("AllowNoTo");
                            int iCc3Count = d.ReadInt32("Cc.Count");
                            for (int i = 0; i < iCc3Count; i++)
                            {
                                this.Cc.Add(d.ReadString("Cc.Address." + i.ToString()), d.ReadString("Cc.Name." + i.ToString()));
                            }
                            this.Subject = d.ReadString("Subject");
                            this.MessageText = d.ReadString("MessageText");
                            this.MessageHtml = d.ReadString("MessageHtml");
                            this.IndexFieldPrefix = d.ReadString("IndexFieldPrefix");
                            this.IndexFieldPostfix = d.ReadString("IndexFieldPostfix");
                            this.ThumbnailPage = d.ReadInt32("ThumbnailPage");
                            this.ThumbnailSize = d.ReadSize("ThumbnailSize");
                            this.ThumbnailBorder = d.ReadInt32("ThumbnailBorder");
                            this.ThumbnailBorderColor = d.ReadColor("ThumbnailBorderColor");
                            this.ImageFileName = d.ReadPath("ImageFileName");
                            this.AttachImageFile = d.ReadBoolean("AttachImageFile");
                            this.FileName = d.ReadString("FileName");
                            this.IndexFieldOrder = new string[d.ReadInt32("IndexFieldOrder.Count")];
                            for (int i = 0; i < this.IndexFieldOrder.Length; i++)
                            {
                                this.IndexFieldOrder[i] = d.ReadString("IndexFieldOrder.Name." + i.ToString());
                            }
                            break;

                        // Version 4 adds SendDelay and ReadReceipt after Subject.
                        case 4:
                            this.ServerAddress = d.ReadString("ServerAddress");
                            this.Ssl = d.ReadInt32("SSL");
                            this.Port = d.ReadInt32("Port");
                            this.UserName = d.ReadString("UserName");
                            this.Password = d.ReadPassword("Password");
                            this.Timeout = d.ReadInt32("Timeout");
                            this.From = d.ReadString("From");
                            this.FromName = d.ReadString("FromName");
                            this.TestTo = d.ReadString("TestTo");
                            this.To = d.ReadString("To");
                            this.AllowNoTo = d.ReadBoolean("AllowNoTo");
                            int iCc4Count = d.ReadInt32("Cc.Count");
                            for (int i = 0; i < iCc4Count; i++)
                            {
                                this.Cc.Add(d.ReadString("Cc.Address." + i.ToString()), d.ReadString("Cc.Name." + i.ToString()));
                            }
                            this.Subject = d.ReadString("Subject");
                            this.SendDelay = d.ReadInt32("SendDelay");
                            this.ReadReceipt = d.ReadBoolean("ReadReceipt");
                            this.MessageText = d.ReadString("MessageText");
                            this.MessageHtml = d.ReadString("MessageHtml");
                            this.IndexFieldPrefix = d.ReadString("IndexFieldPrefix");
                            this.IndexFieldPostfix = d.ReadString("IndexFieldPostfix");
                            this.ThumbnailPage = d.ReadInt32("ThumbnailPage");
                            this.ThumbnailSize = d.ReadSize("ThumbnailSize");
                            this.ThumbnailBorder = d.ReadInt32("ThumbnailBorder");
                            this.ThumbnailBorderColor = d.ReadColor("ThumbnailBorderColor");
                            this.ImageFileName = d.ReadPath("ImageFileName");
                            this.AttachImageFile = d.ReadBoolean("AttachImageFile");
                            this.FileName = d.ReadString("FileName");
                            this.IndexFieldOrder = new string[d.ReadInt32("IndexFieldOrder.Count")];
                            for (int i = 0; i < this.IndexFieldOrder.Length; i++)
                            {
                                this.IndexFieldOrder[i] = d.ReadString("IndexFieldOrder.Name." + i.ToString());
                            }
                            break;

                        // Version 5 adds SSLAllowedVersions right after SSL.
                        case 5:
                            this.ServerAddress = d.ReadString("ServerAddress");
                            this.Ssl = d.ReadInt32("SSL");
                            // The stored integer is cast back to the flag enum without being
                            // checked against the known flags.
                            this.SslAllowedVersions = (TlsVersion)d.ReadInt32("SSLAllowedVersions");
                            this.Port = d.ReadInt32("Port");
                            this.UserName = d.ReadString("UserName");
                            this.Password = d.ReadPassword("Password");
                            this.Timeout = d.ReadInt32("Timeout");
                            this.From = d.ReadString("From");
                            this.FromName = d.ReadString("FromName");
                            this.TestTo = d.ReadString("TestTo");
                            this.To = d.ReadString("To");
                            this.AllowNoTo = d.ReadBoolean("AllowNoTo");
                            int iCc5Count = d.ReadInt32("Cc.Count");
                            for (int i = 0; i < iCc5Count; i++)
                            {
                                this.Cc.Add(d.ReadString("Cc.Address." + i.ToString()), d.ReadString("Cc.Name." + i.ToString()));
                            }
                            this.Subject = d.ReadString("Subject");
                            this.SendDelay = d.ReadInt32("SendDelay");
                            this.ReadReceipt = d.ReadBoolean("ReadReceipt");
                            this.MessageText = d.ReadString("MessageText");
                            this.MessageHtml = d.ReadString("MessageHtml");
                            this.IndexFieldPrefix = d.ReadString("IndexFieldPrefix");
                            this.IndexFieldPostfix = d.ReadString("IndexFieldPostfix");
                            this.ThumbnailPage = d.ReadInt32("ThumbnailPage");
                            this.ThumbnailSize = d.ReadSize("ThumbnailSize");
                            this.ThumbnailBorder = d.ReadInt32("ThumbnailBorder");
                            this.ThumbnailBorderColor = d.ReadColor("ThumbnailBorderColor");
                            this.ImageFileName = d.ReadPath("ImageFileName");
                            this.AttachImageFile = d.ReadBoolean("AttachImageFile");
                            this.FileName = d.ReadString("FileName");
                            this.IndexFieldOrder = new string[d.ReadInt32("IndexFieldOrder.Count")];
                            for (int i = 0; i < this.IndexFieldOrder.Length; i++)
                            {
                                this.IndexFieldOrder[i] = d.ReadString("IndexFieldOrder.Name." + i.ToString());
                            }
                            break;

                        // Version 6 adds ServerType, read before every other key.
                        case 6:
                            this.ServerType = d.ReadInt32("ServerType");

                            this.ServerAddress = d.ReadString("ServerAddress");
                            this.Ssl = d.ReadInt32("SSL");
                            this.SslAllowedVersions = (TlsVersion)d.ReadInt32("SSLAllowedVersions");
                            this.Port = d.ReadInt32("Port");
                            this.UserName = d.ReadString("UserName");
                            this.Password = d.ReadPassword("Password");
                            this.Timeout = d.ReadInt32("Timeout");
                            this.From = d.ReadString("From");
                            this.FromName = d.ReadString("FromName");
                            this.TestTo = d.ReadString("TestTo");
                            this.To = d.ReadString("To");
                            this.AllowNoTo = d.ReadBoolean("AllowNoTo");
                            int iCc6Count = d.ReadInt32("Cc.Count");
                            for (int i = 0; i < iCc6Count; i++)
                            {
                                this.Cc.Add(d.ReadString("Cc.Address." + i.ToString()), d.ReadString("Cc.Name." + i.ToString()));
                            }
                            this.Subject = d.ReadString("Subject");
                            this.SendDelay = d.ReadInt32("SendDelay");
                            this.ReadReceipt = d.ReadBoolean("ReadReceipt");
                            this.MessageText = d.ReadString("MessageText");
                            this.MessageHtml = d.ReadString("MessageHtml");
                            this.IndexFieldPrefix = d.ReadString("IndexFieldPrefix");
                            this.IndexFieldPostfix = d.ReadString("IndexFieldPostfix");
                            this.ThumbnailPage = d.ReadInt32("ThumbnailPage");
                            this.ThumbnailSize = d.ReadSize("ThumbnailSize");
                            this.ThumbnailBorder = d.ReadInt32("ThumbnailBorder");
                            this.ThumbnailBorderColor = d.ReadColor("ThumbnailBorderColor");
                            this.ImageFileName = d.ReadPath("ImageFileName");
                            this.AttachImageFile = d.ReadBoolean("AttachImageFile");
                            this.FileName = d.ReadString("FileName");
                            this.IndexFieldOrder = new string[d.ReadInt32("IndexFieldOrder.Count")];
                            for (int i = 0; i < this.IndexFieldOrder.Length; i++)
                            {
                                this.IndexFieldOrder[i] = d.ReadString("IndexFieldOrder.Name." + i.ToString());
                            }
                            break;

                        // Version 7 adds DeleteOutgoing after Password.
                        case 7:
                            this.ServerType = d.ReadInt32("ServerType");

                            this.ServerAddress = d.ReadString("ServerAddress");
                            this.Ssl = d.ReadInt32("SSL");
                            this.SslAllowedVersions = (TlsVersion)d.ReadInt32("SSLAllowedVersions");
                            this.Port = d.ReadInt32("Port");
                            this.UserName = d.ReadString("UserName");
                            this.Password = d.ReadPassword("Password");
                            this.DeleteOutgoing = d.ReadBoolean("DeleteOutgoing");
                            this.Timeout = d.ReadInt32("Timeout");
                            this.From = d.ReadString("From");
                            this.FromName = d.ReadString("FromName");
                            this.TestTo = d.ReadString("TestTo");
                            this.To = d.ReadString("To");
                            this.AllowNoTo = d.ReadBoolean("AllowNoTo");
                            int iCc7Count = d.ReadInt32("Cc.Count");
                            for (int i = 0; i < iCc7Count; i++)
                            {
                                this.Cc.Add(d.ReadString("Cc.Address." + i.ToString()), d.ReadString("Cc.Name." + i.ToString()));
                            }
                            this.Subject = d.ReadString("Subject");
                            this.SendDelay = d.ReadInt32("SendDelay");
                            this.ReadReceipt = d.ReadBoolean("ReadReceipt");
                            this.MessageText = d.ReadString("MessageText");
                            this.MessageHtml = d.ReadString("MessageHtml");
                            this.IndexFieldPrefix = d.ReadString("IndexFieldPrefix");
                            this.IndexFieldPostfix = d.ReadString("IndexFieldPostfix");
                            this.ThumbnailPage = d.ReadInt32("ThumbnailPage");
                            this.ThumbnailSize = d.ReadSize("ThumbnailSize");
                            this.ThumbnailBorder = d.ReadInt32("ThumbnailBorder");
                            this.ThumbnailBorderColor = d.ReadColor("ThumbnailBorderColor");
                            this.ImageFileName = d.ReadPath("ImageFileName");
                            this.AttachImageFile = d.ReadBoolean("AttachImageFile");
                            this.FileName = d.ReadString("FileName");
                            this.IndexFieldOrder = new string[d.ReadInt32("IndexFieldOrder.Count")];
                            for (int i = 0; i < this.IndexFieldOrder.Length; i++)
                            {
                                this.IndexFieldOrder[i] = d.ReadString("IndexFieldOrder.Name." + i.ToString());
                            }
                            break;

                        // Version 8 adds Log after Timeout.
                        case 8:
                            this.ServerType = d.ReadInt32("ServerType");

                            this.ServerAddress = d.ReadString("ServerAddress");
                            this.Ssl = d.ReadInt32("SSL");
                            this.SslAllowedVersions = (TlsVersion)d.ReadInt32("SSLAllowedVersions");
                            this.Port = d.ReadInt32("Port");
                            this.UserName = d.ReadString("UserName");
                            this.Password = d.ReadPassword("Password");
                            this.DeleteOutgoing = d.ReadBoolean("DeleteOutgoing");
                            this.Timeout = d.ReadInt32("Timeout");
                            this.Log = d.ReadBoolean("Log");
                            this.From = d.ReadString("From");
                            this.FromName = d.ReadString("FromName");
                            this.TestTo = d.ReadString("TestTo");
                            this.To = d.ReadString("To");
                            this.AllowNoTo = d.ReadBoolean("AllowNoTo");
                            int iCc8Count = d.ReadInt32("Cc.Count");
                            for (int i = 0; i < iCc8Count; i++)
                            {
                                this.Cc.Add(d.ReadString("Cc.Address." + i.ToString()), d.ReadString("Cc.Name." + i.ToString()));
                            }
                            this.Subject = d.ReadString("Subject");
                            this.SendDelay = d.ReadInt32("SendDelay");
                            this.ReadReceipt = d.ReadBoolean("ReadReceipt");
                            this.MessageText = d.ReadString("MessageText");
                            this.MessageHtml = d.ReadString("MessageHtml");
                            this.IndexFieldPrefix = d.ReadString("IndexFieldPrefix");
                            this.IndexFieldPostfix = d.ReadString("IndexFieldPostfix");
                            this.ThumbnailPage = d.ReadInt32("ThumbnailPage");
                            this.ThumbnailSize = d.ReadSize("ThumbnailSize");
                            this.ThumbnailBorder = d.ReadInt32("ThumbnailBorder");
                            this.ThumbnailBorderColor = d.ReadColor("ThumbnailBorderColor");
                            this.ImageFileName = d.ReadPath("ImageFileName");
                            this.AttachImageFile = d.ReadBoolean("AttachImageFile");
                            this.FileName = d.ReadString("FileName");
                            this.IndexFieldOrder = new string[d.ReadInt32("IndexFieldOrder.Count")];
                            for (int i = 0; i < this.IndexFieldOrder.Length; i++)
                            {
                                this.IndexFieldOrder[i] = d.ReadString("IndexFieldOrder.Name." + i.ToString());
                            }
                            break;

                        // Version 9 is the layout Serialize writes; it adds FileType and
                        // TifFormat. A new layout needs a case here, a new number in Serialize and
                        // the matching writes there.
                        case 9:
                            this.ServerType = d.ReadInt32("ServerType");

                            this.ServerAddress = d.ReadString("ServerAddress");
                            this.Ssl = d.ReadInt32("SSL");
                            this.SslAllowedVersions = (TlsVersion)d.ReadInt32("SSLAllowedVersions");
                            this.Port = d.ReadInt32("Port");
                            this.UserName = d.ReadString("UserName");
                            this.Password = d.ReadPassword("Password");
                            this.DeleteOutgoing = d.ReadBoolean("DeleteOutgoing");
                            this.Timeout = d.ReadInt32("Timeout");
                            this.Log = d.ReadBoolean("Log");
                            this.From = d.ReadString("From");
                            this.FromName = d.ReadString("FromName");
                            this.TestTo = d.ReadString("TestTo");
                            this.To = d.ReadString("To");
                            this.AllowNoTo = d.ReadBoolean("AllowNoTo");
                            int iCc9Count = d.ReadInt32("Cc.Count");
                            for (int i = 0; i < iCc9Count; i++)
                            {
                                this.Cc.Add(d.ReadString("Cc.Address." + i.ToString()), d.ReadString("Cc.Name." + i.ToString()));
                            }
                            this.Subject = d.ReadString("Subject");
                            this.SendDelay = d.ReadInt32("SendDelay");
                            this.ReadReceipt = d.ReadBoolean("ReadReceipt");
                            this.MessageText = d.ReadString("MessageText");
                            this.MessageHtml = d.ReadString("MessageHtml");
                            this.IndexFieldPrefix = d.ReadString("IndexFieldPrefix");
                            this.IndexFieldPostfix = d.ReadString("IndexFieldPostfix");
                            this.ThumbnailPage = d.ReadInt32("ThumbnailPage");
                            this.ThumbnailSize = d.ReadSize("ThumbnailSize");
                            this.ThumbnailBorder = d.ReadInt32("ThumbnailBorder");
                            this.ThumbnailBorderColor = d.ReadColor("ThumbnailBorderColor");
                            this.ImageFileName = d.ReadPath("ImageFileName");
                            this.AttachImageFile = d.ReadBoolean("AttachImageFile");
                            this.FileName = d.ReadString("FileName");
                            this.FileType = (ImageFileType)d.ReadInt32("FileType");
                            this.TifFormat = d.ReadInt32("TifFormat");
                            this.IndexFieldOrder = new string[d.ReadInt32("IndexFieldOrder.Count")];
                            for (int i = 0; i < this.IndexFieldOrder.Length; i++)
                            {
                                this.IndexFieldOrder[i] = d.ReadString("IndexFieldOrder.Name." + i.ToString());
                            }
                            break;

                        // Any version above 9, or a negative one, is thrown as an error and then
                        // handled by the catch block like any other read failure.
                        default:
                            throw new Exception(Exporter.Label + ": Deserialization: Unexpected version.");
                    }
                }
                catch (Exception)
                {
                    // Any exception from the reads, including the unexpected-version one, discards
                    // everything read so far and installs a full set of defaults. The exception is
                    // neither logged nor rethrown. Unlike the reset at the top, this also covers
                    // the connection, sender and recipient fields.
                    this.UsingDefaults = true;

                    this.ServerType = 0;

                    this.ServerAddress = string.Empty;
                    this.Ssl = 0;
                    this.SslAllowedVersions = TlsVersion.TLS10 | TlsVersion.TLS11 | TlsVersion.TLS12;
                    // 25 is the standard SMTP port, matching ServerType 0 and Ssl 0 set above.
                    this.Port = 25;
                    this.UserName = string.Empty;
                    this.Password = string.Empty;
                    this.DeleteOutgoing = false;
                    this.Timeout = 100;
                    this.Log = false;
                    this.From = string.Empty;
                    this.FromName = string.Empty;
                    this.TestTo = string.Empty;
                    this.To = string.Empty;
                    this.AllowNoTo = false;
                    // A fresh list replaces any entries added before the failure, so a partial Cc
                    // list never survives.
                    this.Cc = new SortedList<string, string>();
                    this.Subject = string.Empty;
                    this.SendDelay = 0;
                    this.ReadReceipt = false;
                    this.MessageText = string.Empty;
                    this.MessageHtml = string.Empty;
                    this.IndexFieldPrefix = "[";
                    this.IndexFieldPostfix = "]";
                    this.ThumbnailPage = 1;
                    this.ThumbnailSize = new Size(600, 800);
                    this.ThumbnailBorder = 0;
                    this.ThumbnailBorderColor = Color.Black;
                    // Only this fallback supplies a non-empty image path. The reset before reading
                    // sets it empty, so a version 0 to 2 record, which has no ImageFileName key,
                    // ends with an empty path.
                    this.ImageFileName = Deserializer.ExpandPathTag(@"%CommonApplicationData%\CaptureBites\Express\ExportConnectors\Email\Data\dorrenia_140x45.png");
                    this.AttachImageFile = true;
                    this.FileName = string.Empty;
                    this.FileType = ImageFileType.Pdf;
                    this.TifFormat = -1;

                    // Empty order, the same as for a version 0 record.
                    this.IndexFieldOrder = new string[0];
                }
            }
        }

        //This is called by Save() which is called by the Setup Dialog and some ActionEvents.
        internal void Serialize()
        {
            // Writes go to the base settings' CustomProperties. The using block keeps the
            // serializer open while the links and paths below are also set, and disposes it
            // afterwards.
            using (Serializer s = new Serializer(Exporter.Id, this.CustomProperties))
            {
                // Always version 9, whatever version was loaded, so one save upgrades the stored
                // record. Every key written here must match a read in case 9 of Deserialize.
                s.Write("Version", 9);

                s.Write("ServerType", this.ServerType);

                s.Write("ServerAddress", this.ServerAddress);
                s.Write("SSL", this.Ssl);
                s.Write("SSLAllowedVersions", (int)this.SslAllowedVersions);
                s.Write("Port", this.Port);
                s.Write("UserName", this.UserName);
                s.WritePassword("Password", this.Password);
                s.Write("DeleteOutgoing", this.DeleteOutgoing);
                s.Write("Timeout", this.Timeout);
                s.Write("Log", this.Log);
                s.Write("From", this.From);
                s.Write("FromName", this.FromName);
                s.Write("TestTo", this.TestTo);
                s.Write("To", this.To);
                s.Write("AllowNoTo", this.AllowNoTo);
                s.Write("Cc.Count", this.Cc.Count);
                // i numbers the Cc pairs from 0 in the list's sorted order. For example, entries
                // b@x and a@x are written as Cc.Address.0 = a@x and Cc.Address.1 = b@x, each with
                // its own name at the same index.
                int i = 0;
                foreach (KeyValuePair<string, string> cc in this.Cc)
                {
                    s.Write("Cc.Address." + i.ToString(), cc.Key);
                    s.Write("Cc.Name." + i.ToString(), cc.Value);
                    i++;
                }
                s.Write("Subject", this.Subject);
                s.Write("SendDelay", this.SendDelay);
                s.Write("ReadReceipt", this.ReadReceipt);
                s.Write("MessageText", this.MessageText);
                s.Write("MessageHtml", this.MessageHtml);
                s.Write("IndexFieldPrefix", this.IndexFieldPrefix);
                s.Write("IndexFieldPostfix", this.IndexFieldPostfix);
                s.Write("ThumbnailPage", this.ThumbnailPage);
                s.Write("ThumbnailSize", this.ThumbnailSize);
                s.Write("ThumbnailBorder", this.ThumbnailBorder);
                s.Write("ThumbnailBorderColor", this.ThumbnailBorderColor);
                s.WritePath("ImageFileName", this.ImageFileName);
                s.Write("AttachImageFile", this.AttachImageFile);
                s.Write("FileName", this.FileName);
                s.Write("FileType", (int)this.FileType);
                s.Write("TifFormat", this.TifFormat);
                // The stored order comes from the base class's DocumentIndexFields, not from the
                // IndexFieldOrder array. The next Deserialize therefore reads back the order that
                // list had at save time.
                s.Write("IndexFieldOrder.Count", this.DocumentIndexFields.Length);
                // Reset so the field names are numbered from 0, separately from the Cc numbering
                // above.
                i = 0;
                foreach (KfxIndexField kfxField in this.DocumentIndexFields)
                {
                    s.Write("IndexFieldOrder.Name." + i.ToString(), kfxField.Name);
                    i++;
                }

                //Add the next line after s.Write to make sure the values are saved before the controls are locked.
                this.SaveCaller();

                //K10 - use Settings (not Document).
                this.Settings.Links.RemoveAll();
                // Each field gets one link, with the field name as both the link name and the
                // index source. Links left over from fields that no longer exist are removed by
                // RemoveAll above. Validate checks this same match at export time.
                foreach (KfxIndexField kfxField in this.DocumentIndexFields)
                {
                    this.Settings.Links.Add(kfxField.Name, KfxLinkSourceType.Index, kfxField.Name);
                }

                // The file paths and first-page skip are cleared. KofaxPDFReleaseScriptEnabled
                // follows AttachImageFile, so turning off the attachment also turns that setting
                // off.
                this.Settings.ImageFilePath = string.Empty;
                this.Settings.TextFilePath = string.Empty;
                this.Settings.SkipFirstPage = 0;
                this.Settings.KofaxPDFPath = string.Empty;
                this.Settings.KofaxPDFReleaseScriptEnabled = this.AttachImageFile;
            }
        }

        /// <summary>
        /// Returns true only when the user confirms with OK, after the values are copied back and
        /// saved. On any other result the fields stay as they were and nothing is saved. The dialog
        /// is disposed on both paths.
        /// </summary>
        internal bool Setup()
        {
            BellaVio.Dialog.SetupDialog dlg = new BellaVio.Dialog.SetupDialog(this);
            dlg.ServerType = this.ServerType;
            dlg.ServerAddress = this.ServerAddress;
            dlg.Ssl = this.Ssl;
            dlg.SslAllowedVersions = this.SslAllowedVersions;
            dlg.Port = this.Port;
            dlg.UserName = this.UserName;
            dlg.Password = this.Password;
            dlg.DeleteOutgoing = this.DeleteOutgoing;
            dlg.Timeout = this.Timeout;
            dlg.Log = this.Log;
            dlg.From = this.From;
            dlg.FromName = this.FromName;
            dlg.TestTo = this.TestTo;
            dlg.To = this.To;
            dlg.AllowNoTo = this.AllowNoTo;

            dlg.Cc = this.Cc;

            dlg.Subject = this.Subject;
            dlg.ReadReceipt = this.ReadReceipt;

            dlg.MessageText = this.MessageText;
            dlg.MessageHtml = this.MessageHtml;

            dlg.IndexFieldPrefix = this.IndexFieldPrefix;
            dlg.IndexFieldPostfix = this.IndexFieldPostfix;

            dlg.ThumbnailPage = this.ThumbnailPage;
            dlg.ThumbnailSize = this.ThumbnailSize;
            dlg.ThumbnailBorder = this.ThumbnailBorder;
            dlg.ThumbnailBorderColor = this.ThumbnailBorderColor;

            dlg.ImageFileName = this.ImageFileName;

            dlg.AttachImageFile = this.AttachImageFile;

            dlg.FileName = this.FileName;
            dlg.FileType = this.FileType;
            dlg.TifFormat = this.TifFormat;

            // Fields are overwritten only on OK; any other dialog result skips this whole block.
            if (DialogResult.OK == dlg.ShowDialog())
            {
                this.ServerType = dlg.ServerType;
                this.ServerAddress = dlg.ServerAddress;
                this.Ssl = dlg.Ssl;
                this.SslAllowedVersions = dlg.SslAllowedVersions;
                this.Port = dlg.Port;
                this.UserName = dlg.UserName;
                this.Password = dlg.Password;
                this.DeleteOutgoing = dlg.DeleteOutgoing;
                this.Timeout = dlg.Timeout;
                this.Log = dlg.Log;
                this.From = dlg.From;
                this.FromName = dlg.FromName;
                this.TestTo = dlg.TestTo;
                this.To = dlg.To;
                this.AllowNoTo = dlg.AllowNoTo;

                this.Cc = dlg.Cc;

                this.Subject = dlg.Subject;
                this.ReadReceipt = dlg.ReadReceipt;

                this.MessageText = dlg.MessageText;
                this.MessageHtml = dlg.MessageHtml;

                this.IndexFieldPrefix = dlg.IndexFieldPrefix;
                this.IndexFieldPostfix = dlg.IndexFieldPostfix;

                this.ThumbnailPage = dlg.ThumbnailPage;
                this.ThumbnailSize = dlg.ThumbnailSize;
                this.ThumbnailBorder = dlg.ThumbnailBorder;
                this.ThumbnailBorderColor = dlg.ThumbnailBorderColor;

                this.ImageFileName = dlg.ImageFileName;

                this.AttachImageFile = dlg.AttachImageFile;

                this.FileName = dlg.FileName;
                this.FileType = dlg.FileType;
                this.TifFormat = dlg.TifFormat;
                // Disposed once the values have been copied out; the cancel path disposes it
                // separately below.
                dlg.Dispose();

                // Save both serializes and applies, so a confirmed dialog is persisted at once.
                this.Save();

                return true;
            }

            dlg.Dispose();
            return false;
        }

        /// <summary>
        /// Handled events and the listed no-action events give kSuccess, and unknown events give
        /// kUnsupported. Any exception from Setup, Save or Validate is logged through Utilities.Log
        /// and turned into kError.
        /// </summary>
        internal KfxReturnValue ActionEvent(KfxActionValue actionId, string str1, string str2)
        {
            try
            {
                switch (actionId)
                {
                    //For Events See https://docs.hyland.com/CPT/en-US/ActionFunctions/managedrelease/actionevent.htm.

                    case KfxActionValue.kBeginAddDoc://12 - Selecting file(s) to add or scan button
                        m_OpenSetup = false;//Don't open setup when only directly adding pages (not the whole document).
                        // Jumps into the import case with the flag already cleared, so that case
                        // skips Setup and only clears the flag again.
                        goto case KfxActionValue.kBeginImportFromHarddisk;

                    case KfxActionValue.kBeginImportFromHarddisk://13 - No active document or More button
                        // The flag is set by kActionAfterNewDoc and used here. For example,
                        // AfterNewDoc followed by BeginImportFromHarddisk opens Setup once, while
                        // AfterNewDoc followed by BeginAddDoc opens nothing.
                        if (m_OpenSetup)
                        {
                            this.Setup();
                        }

                        // Cleared whether or not Setup ran, so one AfterNewDoc opens the dialog at
                        // most once.
                        m_OpenSetup = false;
                        goto case KfxActionValue.kActionNull;

                    case KfxActionValue.kActionAfterCreateFolder://2 - After a Scan button is used (only one scan button is shown at a time)
                        // Persists the current values without showing a dialog.
                        this.Save();
                        goto case KfxActionValue.kActionNull;

                    case KfxActionValue.kActionAfterNewDoc://3 - After a Scan button is used or when no batch is open or when Create Batch is used
                        // Only sets the flag; the dialog opens on the next import event, not here.
                        m_OpenSetup = true;
                        goto case KfxActionValue.kActionNull;

                    case KfxActionValue.kActionAfterProcessDoc://4 - After the Export button is clicked (before actual export happens)
                        this.Save();
                        goto case KfxActionValue.kActionNull;

                    case KfxActionValue.kActionButtonClick://9 - Setup button
                        // Setup's return value is ignored, so a cancelled dialog still reports
                        // kSuccess.
                        this.Setup();
                        goto case KfxActionValue.kActionNull;

                    case KfxActionValue.kActionDsgProcessDoc://11 - After Export button, but while export thread initialization processes
                        // Validate throws on a mismatched link. The catch below logs that and
                        // returns kError for this event.
                        this.Validate();
                        goto case KfxActionValue.kActionNull;

                    // Shared exit for every handled case and for the events that need no action.
                    case KfxActionValue.kActionNull://0
                    case KfxActionValue.Local_kActionUseQueuesInFunctionalGroupAssignmentChanged://1
                    case KfxActionValue.kActionButtonTextChanged://5
                    case KfxActionValue.kActionBeforeProcessDoc://6
                    case KfxActionValue.kActionAfterRejectDoc://7
                    case KfxActionValue.kActionReservedQualityReview://8
                        return KfxReturnValue.kSuccess;

                    default:
                        return KfxReturnValue.kUnsupported;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with the exporter label and the action id instead of
                // being passed to the caller.
                Utilities.Log(this.Settings, string.Format("Export Connector: {0}", ExporterSettings.Exporter.Label), string.Format("ActionEvent: {0}", actionId), ex);
                return KfxReturnValue.kError;
            }
        }

        /// <summary>
        /// Serialize must run before Apply so that Apply sees the new custom properties and links.
        /// </summary>
        void Save()
        {
            this.Serialize();
            this.Settings.Apply();
        }

        /// <summary>
        /// Fails if any link whose source type is Index names a field that is no longer among the
        /// document index fields; other link types are not checked. For example, links to Invoice
        /// and Date with only Invoice defined make this throw, and saving through Setup rebuilds
        /// the links so the check passes.
        /// </summary>
        void Validate()
        {
            //K10 - no "before" event, so either the batch class was updated and Setup was not opened, or this is an older batch that still has empty links.
            KfxIndexField[] sortedDocumentFields = this.DocumentIndexFields;
            // Any is true when at least one index link matches none of the fields by name. All
            // over an empty field array is true, so with no fields, any index link fails.
            if (this.Settings.Links.Cast<Link>().Where(link => link.SourceType == KfxLinkSourceType.Index).Any(link => sortedDocumentFields.All(field => field.Name != link.Source)))
            {
                throw new Exception("Invalid field mapping. Please open the Export Connector Setup dialog and click OK.");
            }
        }

        /// <summary>
        /// Static, so every instance in the process shares it. An AfterNewDoc on one instance sets
        /// it for the next import event handled by any instance.
        /// </summary>
        private static bool m_OpenSetup = false;
    }
}
