/*
 * Runs the export path end to end and checks what lands on disk. Each test builds a sample
 * archive, opens it in Form_Main on the UI thread, hands the loaded archive and folder map to
 * Form_progressBar and asserts on the item count its Export returns. It then inspects the files
 * under a temp folder that Dispose deletes. The sample's nine items (Inbox 2, Projects 1, Sent
 * Items 1, Deleted Items 1, Contacts 2, Calendar 1, Tasks 1) explain most expected counts.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading;
using JalvoVik.License;
using JalvoVik.Utilities;
using Xunit;

namespace JalvoVik.Tests
{
    /// <summary>
    /// The export job: the main window's folder map handed to Form_progressBar, as FilterAndExport hands it on.
    /// </summary>
    public class ExportTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a fresh instance for each test, so every test writes into its own folder
        /// and cannot see another test's output.
        /// </summary>
        private readonly string m_dest = Path.Combine(Path.GetTempPath(), "export-test-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(m_dest))
                Directory.Delete(m_dest, true);
        }

        /// <summary>
        /// LoadOlmFile has to run before Form_progressBar is built, because that constructor takes
        /// m_loadedOlm and m_folderMap from the main window. Both forms live and die inside one
        /// UiThread.Run call. The sample file is deleted afterwards, and the count that Export
        /// returned is passed back.
        /// </summary>
        private int Export(CExportOptions options, ToolVersion version = ToolVersion.FullWindowsOST_and_OLMToPST1, int inboxMails = 2)
        {
            var olmPath = SampleOlm.Create(inboxMails);
            int saved = 0;
            UiThread.Run(() =>
            {
                using var main = new Form_Main(version);
                main.LoadOlmFile(olmPath);
                using var progress = new Form_progressBar(main.m_loadedOlm, main.m_folderMap);
                progress.SetValues(olmPath, options, version);
                saved = progress.Export(CancellationToken.None);
            });
            File.Delete(olmPath);
            return saved;
        }

        private CExportOptions Options(EnumExportFormat format, string name = "out")
        {
            // For PST the destination is a single file, name + ".pst". Every other format gets a
            // folder.
            return new CExportOptions { TargetEnumExportFormat = format, DestinationPath = Path.Combine(m_dest, format == EnumExportFormat.PST ? name + ".pst" : name) };
        }

        private static string[] PstEntries(string path)
        {
            using var zip = ZipFile.OpenRead(path);
            return zip.Entries.Select(e => e.FullName).ToArray();
        }

        [Fact]
        public void ExportToPstKeepsTheFolderHierarchy()
        {
            Assert.Equal(9, Export(Options(EnumExportFormat.PST)));
            var entries = PstEntries(Path.Combine(m_dest, "out.pst"));
            Assert.Equal(2, entries.Count(e => e.StartsWith("Inbox/") && e.Count(c => c == '/') == 1 && e.EndsWith(".msg")));
            Assert.Contains("Inbox/Projects/1.msg", entries);
            // 2.msg here shows that the second contact got its own number within Contacts.
            Assert.Contains("Contacts/2.msg", entries);
        }

        [Fact]
        public void EachFormatWritesWhatItsReaderOpens()
        {
            // Each non-PST format is exported into a folder named after the format, and every one
            // must report all nine items.
            foreach (EnumExportFormat format in Enum.GetValues(typeof(EnumExportFormat)))
            {
                if (format != EnumExportFormat.PST)
                    Assert.Equal(9, Export(Options(format, format.ToString())));
            }

            string Inbox(EnumExportFormat format, string file) => Path.Combine(m_dest, format.ToString(), "Inbox", file);
            Assert.Contains("Subject: Report 1", File.ReadAllText(Inbox(EnumExportFormat.EML, "Report 1.eml")));
            // D0 CF 11 E0 is the start of the compound-file signature that .msg files use.
            Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, File.ReadAllBytes(Inbox(EnumExportFormat.MSG, "Report 1.msg")).Take(4));
            Assert.Contains("Report 1", File.ReadAllText(Inbox(EnumExportFormat.HTML, "Report 1.html")));
            Assert.Contains("Body of Report 1", File.ReadAllText(Inbox(EnumExportFormat.TXT, "Report 1.txt")));
            Assert.StartsWith("%PDF", File.ReadAllText(Inbox(EnumExportFormat.PDF, "Report 1.pdf")));

            // An .emlx file starts with a line holding the message's byte length. The raw message
            // follows, then an XML plist. If the first line is "512", the 512 bytes from offset 4
            // are decoded and must hold the subject header.
            var emlx = File.ReadAllBytes(Inbox(EnumExportFormat.EMLX, "Report 1.emlx"));
            var firstLine = Encoding.ASCII.GetString(emlx, 0, Array.IndexOf(emlx, (byte)'\n'));
            Assert.Contains("Subject: Report 1", Encoding.UTF8.GetString(emlx, firstLine.Length + 1, int.Parse(firstLine)));
            Assert.EndsWith("</plist>\n", Encoding.UTF8.GetString(emlx));

            using (var docx = ZipFile.OpenRead(Inbox(EnumExportFormat.DOCX, "Report 1.docx")))
            using (var reader = new StreamReader(docx.GetEntry("word/document.xml").Open()))
                Assert.Contains("Body of Report 1", reader.ReadToEnd());

            using (var json = JsonDocument.Parse(File.ReadAllText(Inbox(EnumExportFormat.JSON, "Report 1.json"))))
            {
                Assert.Equal("Report 1", json.RootElement.GetProperty("subject").GetString());
                // Report 1 is the only sample mail with an attachment, so its JSON lists
                // report.pdf.
                Assert.Equal("report.pdf", json.RootElement.GetProperty("attachments")[0].GetString());
            }

            // MBOX writes one file per folder, and a subfolder's file goes into a directory named
            // after its parent. Each message starts with a "From " line: two in Inbox, one in
            // Projects.
            var mbox = File.ReadAllLines(Path.Combine(m_dest, "MBOX", "Inbox.mbox"));
            Assert.Equal(2, mbox.Count(l => l.StartsWith("From ")));
            Assert.Single(File.ReadAllLines(Path.Combine(m_dest, "MBOX", "Inbox", "Projects.mbox")), l => l.StartsWith("From "));
        }

        [Fact]
        public void FiltersChooseTheItemsAndFolders()
        {
            var byDate = Options(EnumExportFormat.EML, "date");
            byDate.IsDateFilterApplied = true;
            byDate.FilterStartDate = new DateTime(2024, 3, 2, 15, 0, 0);
            byDate.FilterEndDate = new DateTime(2024, 3, 5, 8, 0, 0);
            // The test expects three items in this window. Among them is the Sent Items reply, and
            // Report 1 (1 March) is not.
            Assert.Equal(3, Export(byDate));
            // The colon of "Re: Report 1" comes out as an underscore in the file name.
            Assert.True(File.Exists(Path.Combine(byDate.DestinationPath, "Sent Items", "Re_ Report 1.eml")));
            Assert.False(File.Exists(Path.Combine(byDate.DestinationPath, "Inbox", "Report 1.eml")));

            var contacts = Options(EnumExportFormat.EML, "contacts");
            contacts.OtherFilterApplied = true;
            contacts.TargetEnumItemCategory = EnumItemCategory.CONTACT;
            contacts.SkipEmptyFolders = true;
            Assert.Equal(2, Export(contacts));
            // SkipEmptyFolders leaves only the folder that still has items after the contact
            // filter.
            Assert.Equal(new[] { "Contacts" }, Directory.GetDirectories(contacts.DestinationPath).Select(Path.GetFileName));

            var mail = Options(EnumExportFormat.EML, "mail");
            mail.OtherFilterApplied = true;
            mail.TargetEnumItemCategory = EnumItemCategory.MAIL;
            mail.SkipDeletedItems = true;
            // Four items are counted: Inbox 2, Projects 1 and Sent Items 1, with Deleted Items
            // skipped. Calendar's folder is still created but stays empty, because
            // SkipEmptyFolders is off.
            Assert.Equal(4, Export(mail));
            Assert.False(Directory.Exists(Path.Combine(mail.DestinationPath, "Deleted Items")));
            Assert.Empty(Directory.GetFiles(Path.Combine(mail.DestinationPath, "Calendar")));
        }

        [Fact]
        public void TheDemoSavesAtMostTheDemoLimitPerFolder()
        {
            // The demo cap applies per folder. With 30 Inbox mails, Inbox stops at DemoLimit,
            // while the other seven items all still export.
            Assert.Equal(CToolDetails.DemoLimit + 7, Export(Options(EnumExportFormat.EML, "trial"), ToolVersion.TrialWindowsOST_and_OLMToPST1, 30));
            Assert.Equal(CToolDetails.DemoLimit, Directory.GetFiles(Path.Combine(m_dest, "trial", "Inbox")).Length);
            Assert.Equal(30 + 7, Export(Options(EnumExportFormat.EML, "full"), inboxMails: 30));
        }

        [Fact]
        public void SplitGoesOnInNumberedFilesPastTheLimit()
        {
            var split = Options(EnumExportFormat.PST, "split");
            split.IsSplitLargeMailboxEnabled = true;
            split.MaxSplitFileSizeLimit = 1;
            Assert.Equal(9, Export(split));
            var parts = Directory.GetFiles(m_dest, "split*.pst").Select(Path.GetFileName).OrderBy(n => n).ToArray();
            // With a size limit of 1, every message starts a new file. The first keeps the plain
            // name and Range(2, 8) yields split_2 to split_9, nine files in all.
            Assert.Equal(new[] { "split.pst" }.Concat(Enumerable.Range(2, 8).Select(n => $"split_{n}.pst")), parts);
            // Across all parts, each of the nine messages is stored exactly once.
            Assert.Equal(9, parts.Sum(p => PstEntries(Path.Combine(m_dest, p)).Count(e => e.EndsWith(".msg"))));
        }
    }
}
