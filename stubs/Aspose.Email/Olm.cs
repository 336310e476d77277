// Stand-in for the paid Aspose.Email library, written for this project: reads .olm archives as README.md beside this file describes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Aspose.Email.Mapi;

namespace Aspose.Email.Storage.Olm
{
    public class OlmStorage : IDisposable
    {
        private const string MailFolders = "com.microsoft.__Messages";
        private static readonly string[] ItemElements = { "email", "contact", "appointment", "task", "note", "journal" };
        private readonly ZipArchive _zip;
        private readonly object _sync = new object();

        public OlmStorage(string path)
        {
            var file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            try
            {
                _zip = new ZipArchive(file, ZipArchiveMode.Read);
            }
            catch
            {
                file.Dispose();
                throw;
            }
            var folders = new Dictionary<string, OlmFolder>();
            foreach (var entry in _zip.Entries)
            {
                var parts = entry.FullName.Split('/');
                if (parts.Length < 4 || parts[0] != "Accounts" || !entry.FullName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                    continue;
                var skip = parts[2] == MailFolders ? 3 : 2;
                if (parts.Length - 1 > skip)
                    GetFolder(folders, parts.Skip(skip).Take(parts.Length - 1 - skip).ToArray()).ItemEntries.Add(entry);
            }
        }

        public List<OlmFolder> FolderHierarchy { get; set; } = new List<OlmFolder>();

        public void Dispose() => _zip.Dispose();

        private OlmFolder GetFolder(Dictionary<string, OlmFolder> folders, string[] names)
        {
            var key = string.Join("/", names);
            if (folders.TryGetValue(key, out var folder))
                return folder;
            folder = new OlmFolder(this) { Name = names[names.Length - 1] };
            (names.Length == 1 ? FolderHierarchy : GetFolder(folders, names.Take(names.Length - 1).ToArray()).SubFolders).Add(folder);
            return folders[key] = folder;
        }

        internal IEnumerable<XElement> ReadItems(ZipArchiveEntry entry)
        {
            XElement root;
            lock (_sync)
            {
                using (var stream = entry.Open())
                    root = XDocument.Load(stream).Root;
            }
            return ItemElements.Contains(root.Name.LocalName) ? new[] { root } : root.Elements().Where(e => ItemElements.Contains(e.Name.LocalName));
        }

        internal MapiMessage ToMessage(XElement item)
        {
            string Text(string name) => string.IsNullOrEmpty((string)item.Element(name)) ? null : (string)item.Element(name);
            DateTime Date(string name) => DateTime.TryParse(Text(name), CultureInfo.InvariantCulture,
                DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var d) ? d : DateTime.MinValue;
            IEnumerable<MailAddress> Addresses(string name) => item.Elements(name).Elements("emailAddress").Select(a =>
                new MailAddress((string)a.Attribute("OPFContactEmailAddressAddress"), (string)a.Attribute("OPFContactEmailAddressName")));

            var m = new MapiMessage();
            void Set(long tag, object value)
            {
                if (value != null && !(value is DateTime d && d == DateTime.MinValue))
                    m.Properties[tag] = new MapiProperty(value);
            }

            switch (item.Name.LocalName)
            {
                case "email":
                    m.MessageClass = "IPM.Note";
                    m.Subject = Text("OPFMessageCopySubject");
                    m.Body = Text("OPFMessageCopyBody");
                    m.BodyHtml = Text("OPFMessageCopyHTMLBody");
                    m.DeliveryTime = Date("OPFMessageCopyReceivedTime");
                    if (m.DeliveryTime == DateTime.MinValue)
                        m.DeliveryTime = Date("OPFMessageCopySentTime");
                    var sender = Addresses("OPFMessageCopySenderAddress").FirstOrDefault();
                    m.SenderName = m.SentRepresentingName = sender?.DisplayName;
                    m.SenderEmailAddress = m.SenderSmtpAddress = m.SentRepresentingEmailAddress = sender?.Address;
                    m.To.AddRange(Addresses("OPFMessageCopyToAddresses"));
                    m.Cc.AddRange(Addresses("OPFMessageCopyCCAddresses"));
                    m.DisplayTo = string.Join("; ", m.To.Select(a => string.IsNullOrEmpty(a.DisplayName) ? a.Address : a.DisplayName));
                    foreach (var a in item.Descendants("messageAttachment"))
                    {
                        var contentId = (string)a.Attribute("OPFAttachmentContentID");
                        var url = (string)a.Attribute("OPFAttachmentURL");
                        var name = (string)a.Attribute("OPFAttachmentName");
                        m.Attachments.Add(new MapiAttachment
                        {
                            FileName = name,
                            DisplayName = name,
                            MimeType = (string)a.Attribute("OPFAttachmentContentType"),
                            IsInline = !string.IsNullOrEmpty(contentId),
                            BinaryData = ReadBytes(url)
                        });
                    }
                    break;
                case "contact":
                    m.MessageClass = "IPM.Contact";
                    var display = Text("OPFContactCopyDisplayName");
                    var first = Text("OPFContactCopyFirstName");
                    var last = Text("OPFContactCopyLastName");
                    m.Subject = display ?? (first + " " + last).Trim();
                    m.Body = Text("OPFContactCopyNotesPlain");
                    m.DeliveryTime = Date("OPFContactCopyModDate");
                    m.ContactEmails.AddRange(Addresses("OPFContactCopyEmailAddressList"));
                    Set(MapiPropertyTag.PR_EMAIL_ADDRESS, m.ContactEmails.FirstOrDefault()?.Address);
                    Set(MapiPropertyTag.PR_DISPLAY_NAME, display);
                    Set(MapiPropertyTag.PR_GIVEN_NAME, first);
                    Set(MapiPropertyTag.PR_SURNAME, last);
                    var fields = new[]
                    {
                        (MapiPropertyTag.PR_TITLE, "OPFContactCopyJobTitle"),
                        (MapiPropertyTag.PR_COMPANY_NAME, "OPFContactCopyBusinessCompany"),
                        (MapiPropertyTag.PR_BUSINESS_TELEPHONE_NUMBER, "OPFContactCopyBusinessPhone"),
                        (MapiPropertyTag.PR_MOBILE_TELEPHONE_NUMBER, "OPFContactCopyCellPhone"),
                        (MapiPropertyTag.PR_HOME_TELEPHONE_NUMBER, "OPFContactCopyHomePhone"),
                        (MapiPropertyTag.PR_BUSINESS_FAX_NUMBER, "OPFContactCopyBusinessFax"),
                        (MapiPropertyTag.PR_HOME_FAX_NUMBER, "OPFContactCopyHomeFax"),
                        (MapiPropertyTag.PR_BUSINESS_ADDRESS_STREET, "OPFContactCopyBusinessStreetAddress"),
                        (MapiPropertyTag.PR_BUSINESS_ADDRESS_CITY, "OPFContactCopyBusinessCity"),
                        (MapiPropertyTag.PR_BUSINESS_ADDRESS_POSTAL_CODE, "OPFContactCopyBusinessZip"),
                        (MapiPropertyTag.PR_BUSINESS_ADDRESS_COUNTRY, "OPFContactCopyBusinessCountry"),
                        (MapiPropertyTag.PR_HOME_ADDRESS_STREET, "OPFContactCopyHomeStreetAddress"),
                        (MapiPropertyTag.PR_HOME_ADDRESS_CITY, "OPFContactCopyHomeCity"),
                        (MapiPropertyTag.PR_HOME_ADDRESS_POSTAL_CODE, "OPFContactCopyHomeZip"),
                        (MapiPropertyTag.PR_HOME_ADDRESS_COUNTRY, "OPFContactCopyHomeCountry")
                    };
                    foreach (var (tag, name) in fields)
                        Set(tag, Text(name));
                    break;
                case "appointment":
                    ReadTimed(m, "IPM.Appointment", Text("OPFCalendarEventCopySummary"), Text("OPFCalendarEventCopyDescriptionPlain"),
                        Date("OPFCalendarEventCopyStartTime"), Date("OPFCalendarEventCopyEndTime"), Set);
                    break;
                case "task":
                    ReadTimed(m, "IPM.Task", Text("OPFTaskCopyName"), Text("OPFTaskCopyNotePlain"),
                        Date("OPFTaskCopyStartDate"), Date("OPFTaskCopyDueDate"), Set);
                    break;
                case "journal":
                    ReadTimed(m, "IPM.Activity", Text("OPFJournalCopySubject"), Text("OPFJournalCopyNotePlain"),
                        Date("OPFJournalCopyStartTime"), Date("OPFJournalCopyEndTime"), Set);
                    break;
                case "note":
                    m.MessageClass = "IPM.StickyNote";
                    m.Subject = Text("OPFNoteCopyTitle");
                    m.Body = Text("OPFNoteCopyContentPlain");
                    m.DeliveryTime = Date("OPFNoteCopyCreationDate");
                    break;
            }
            m.Categories = item.Descendants("category").Select(c => (string)c.Attribute("OPFCategoryCopyName"))
                .Where(c => !string.IsNullOrEmpty(c)).ToArray();
            Set(MapiPropertyTag.PR_BODY, m.Body);
            return m;
        }

        private static void ReadTimed(MapiMessage m, string messageClass, string subject, string body, DateTime start, DateTime end, Action<long, object> set)
        {
            m.MessageClass = messageClass;
            m.Subject = subject;
            m.Body = body;
            m.DeliveryTime = start;
            set(MapiPropertyTag.PR_START_DATE, start);
            set(MapiPropertyTag.PR_END_DATE, end);
        }

        private byte[] ReadBytes(string entryPath)
        {
            lock (_sync)
            {
                var entry = entryPath == null ? null : _zip.GetEntry(entryPath);
                if (entry == null)
                    return new byte[0];
                using (var stream = entry.Open())
                using (var copy = new MemoryStream())
                {
                    stream.CopyTo(copy);
                    return copy.ToArray();
                }
            }
        }
    }

    public class OlmFolder
    {
        private readonly OlmStorage _storage;
        private int _messageCount = -1;

        internal OlmFolder(OlmStorage storage)
        {
            _storage = storage;
        }

        public string Name { get; set; }
        public List<OlmFolder> SubFolders { get; set; } = new List<OlmFolder>();
        internal List<ZipArchiveEntry> ItemEntries { get; } = new List<ZipArchiveEntry>();

        public int MessageCount
        {
            get
            {
                if (_messageCount < 0)
                    _messageCount = ItemEntries.Sum(e => _storage.ReadItems(e).Count());
                return _messageCount;
            }
        }

        public IEnumerable<MapiMessage> EnumerateMapiMessages()
        {
            foreach (var entry in ItemEntries)
                foreach (var item in _storage.ReadItems(entry))
                    yield return _storage.ToMessage(item);
        }
    }
}
