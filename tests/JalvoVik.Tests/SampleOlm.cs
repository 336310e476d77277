/*
 * Writes a temporary .olm ZIP archive for the tests and returns its path; the caller deletes the
 * file. Mail XML lives under com.microsoft.__Messages in the account folder, while contacts,
 * calendar and tasks sit directly under the account. The archive holds inboxMails Inbox mails, one
 * mail each in Inbox/Projects, Sent Items and Deleted Items, two contacts, one appointment and one
 * task. The default of two Inbox mails gives the nine items the tests count.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace JalvoVik.Tests
{
    /// <summary>
    /// Writes small .olm archives by stubs/Aspose.Email/README.md for the tests.
    /// </summary>
    internal static class SampleOlm
    {
        private const string Account = "Accounts/ann@example.org/";
        private const string Mail = Account + "com.microsoft.__Messages/";

        public static string Create(int inboxMails = 2)
        {
            // The GUID keeps each call's file separate from those of earlier runs and other tests.
            var path = Path.Combine(Path.GetTempPath(), "olm-test-" + Guid.NewGuid().ToString("N") + ".olm");
            using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                // The day cycles from 01 to 28, so every mail gets a valid March date: i = 30
                // gives (29 % 28) + 1 = 2, i.e. 2024-03-02. Only mail 1 carries the attachment.
                for (int i = 1; i <= inboxMails; i++)
                    Add(zip, $"{Mail}Inbox/message_{i:00000}.xml", Email($"Report {i}", $"2024-03-{(i - 1) % 28 + 1:00}T09:30:00Z", i == 1));
                // The attachment's bytes are the entry that mail 1's OPFAttachmentURL points at.
                Add(zip, Mail + "Inbox/attachments/report.pdf", "%PDF-1.4 report");
                Add(zip, Mail + "Inbox/Projects/message_00001.xml", Email("Kickoff", "2024-04-01T08:00:00Z"));
                Add(zip, Mail + "Sent Items/message_00001.xml", Email("Re: Report 1", "2024-03-05T11:00:00Z"));
                Add(zip, Mail + "Deleted Items/message_00001.xml", Email("Old news", "2024-03-02T10:00:00Z"));
                // The first contact fills every field the preview test looks for. The second has
                // only a name and a home phone, which leaves fields empty.
                Add(zip, Account + "Contacts/Contacts.xml", "<contacts><contact>"
                    + "<OPFContactCopyDisplayName>Bob Stone</OPFContactCopyDisplayName><OPFContactCopyJobTitle>Engineer</OPFContactCopyJobTitle>"
                    + "<OPFContactCopyBusinessCompany>Acme Ltd</OPFContactCopyBusinessCompany><OPFContactCopyEmailAddressList>"
                    + Address("bob@example.com", "Bob Stone") + "</OPFContactCopyEmailAddressList>"
                    + "<OPFContactCopyBusinessPhone>+1 555 0100</OPFContactCopyBusinessPhone><OPFContactCopyCellPhone>+1 555 0101</OPFContactCopyCellPhone>"
                    + "<OPFContactCopyBusinessFax>+1 555 0103</OPFContactCopyBusinessFax><OPFContactCopyBusinessStreetAddress>1 Main St</OPFContactCopyBusinessStreetAddress>"
                    + "<OPFContactCopyBusinessCity>Springfield</OPFContactCopyBusinessCity><OPFContactCopyNotesPlain>Met at the fair.</OPFContactCopyNotesPlain>"
                    + "</contact><contact><OPFContactCopyFirstName>Carla</OPFContactCopyFirstName><OPFContactCopyLastName>Diaz</OPFContactCopyLastName>"
                    + "<OPFContactCopyHomePhone>+34 600 000 000</OPFContactCopyHomePhone></contact></contacts>");
                Add(zip, Account + "Calendar/Calendar.xml", "<appointment><OPFCalendarEventCopySummary>Team meeting</OPFCalendarEventCopySummary>"
                    + "<OPFCalendarEventCopyStartTime>2024-03-07T14:00:00Z</OPFCalendarEventCopyStartTime>"
                    + "<OPFCalendarEventCopyEndTime>2024-03-07T15:30:00Z</OPFCalendarEventCopyEndTime></appointment>");
                Add(zip, Account + "Tasks/Tasks.xml", "<task><OPFTaskCopyName>Write summary</OPFTaskCopyName>"
                    + "<OPFTaskCopyStartDate>2024-03-08T00:00:00Z</OPFTaskCopyStartDate></task>");
            }
            return path;
        }

        private static string Email(string subject, string received, bool withAttachment = false)
        {
            // The body is always "Body of " plus the subject, which the export and preview tests
            // search for.
            return "<email><OPFMessageCopySubject>" + subject + "</OPFMessageCopySubject>"
                + "<OPFMessageCopyBody>Body of " + subject + "</OPFMessageCopyBody>"
                + "<OPFMessageCopyReceivedTime>" + received + "</OPFMessageCopyReceivedTime>"
                + "<OPFMessageCopySenderAddress>" + Address("bob@example.com", "Bob Stone") + "</OPFMessageCopySenderAddress>"
                + "<OPFMessageCopyToAddresses>" + Address("ann@example.org", "Ann Lee") + "</OPFMessageCopyToAddresses>"
                + (withAttachment ? "<OPFMessageCopyAttachmentList><messageAttachment OPFAttachmentName=\"report.pdf\" "
                    + "OPFAttachmentContentType=\"application/pdf\" OPFAttachmentURL=\"" + Mail + "Inbox/attachments/report.pdf\"/></OPFMessageCopyAttachmentList>" : "")
                + "</email>";
        }

        private static string Address(string address, string name)
        {
            return $"<emailAddress OPFContactEmailAddressAddress=\"{address}\" OPFContactEmailAddressName=\"{name}\"/>";
        }

        private static void Add(ZipArchive zip, string name, string text)
        {
            // Encoding.UTF8.GetBytes adds no byte-order mark, so each entry holds only the text's
            // bytes.
            using (var stream = zip.CreateEntry(name).Open())
            {
                var bytes = Encoding.UTF8.GetBytes(text);
                stream.Write(bytes, 0, bytes.Length);
            }
        }
    }
}
