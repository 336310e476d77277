/*
 * Tests Form_Main as the program uses it: opening an archive, listing a folder's items, previewing
 * a row, and choosing a container class. The constructor builds a trial-version window on the UI
 * thread, shows it and loads a fresh sample archive. Dispose frees the window and deletes the
 * file, so every test starts from the same loaded state. All form access goes through
 * UiThread.Run. The assembly attribute turns off parallel runs across test classes, so windows and
 * static state such as CurrentFileInfo are never used by two tests at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using JalvoVik.License;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JalvoVik.Tests
{
    /// <summary>
    /// The main window's jobs, run as the program joins them: open, list a folder, preview.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own sample file with the default two Inbox mails.
        /// </summary>
        private readonly string m_olmPath = SampleOlm.Create();
        private Form_Main m_main;

        public MainWindowTests()
        {
            UiThread.Run(() =>
            {
                m_main = new Form_Main(ToolVersion.TrialWindowsOST_and_OLMToPST1);
                m_main.Show();
                m_main.LoadOlmFile(m_olmPath);
            });
        }

        public void Dispose()
        {
            UiThread.Run(() =>
            {
                m_main.Dispose();
                File.Delete(m_olmPath);
            });
        }

        private List<string> Column(string name)
        {
            // Reads one column by name, top row first. An empty cell becomes null.
            return m_main.gridItems.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[name].Value?.ToString()).ToList();
        }

        private List<string> Headers()
        {
            return m_main.gridItems.Columns.Cast<DataGridViewColumn>().Select(c => c.Name).ToList();
        }

        [Fact]
        public void OpeningAnArchiveShowsItsFoldersAndBuildsTheFolderMap()
        {
            UiThread.Run(() =>
            {
                // Nodes[0] is the archive's root node, and its children list the top folders in
                // sample order.
                var top = m_main.treeFolders.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text);
                Assert.Equal(new[] { "Inbox", "Sent Items", "Deleted Items", "Contacts", "Calendar", "Tasks" }, top);
                Assert.Equal("Projects", m_main.treeFolders.Nodes[0].Nodes[0].Nodes[0].Text);
                // The map is keyed by slash-separated path: six top folders plus Inbox/Projects
                // make seven.
                Assert.Equal(7, m_main.m_folderMap.Count);
                Assert.Equal("Projects", m_main.m_folderMap["Inbox/Projects"].Folder.Name);
                Assert.Equal(Path.GetFileNameWithoutExtension(m_olmPath), CurrentFileInfo.CurrentFileName);
                Assert.True(m_main.btnExport.Enabled);

                m_main.ShowFolder(m_main.m_folderMap["Inbox"].Folder);
                Assert.NotEmpty(m_main.txtPreview.Text);
                // Reloading an archive clears the preview that ShowFolder filled.
                m_main.LoadOlmFile(m_olmPath);
                Assert.Empty(m_main.txtPreview.Text);
            });
        }

        [Fact]
        public void AFileThatIsNotAnArchiveIsRefusedAndTheOpenArchiveStays()
        {
            UiThread.Run(() =>
            {
                // GetTempFileName creates the file, which is then overwritten with text that is
                // not a ZIP.
                var bad = Path.GetTempFileName();
                File.WriteAllText(bad, "not a zip archive");
                try
                {
                    Assert.ThrowsAny<Exception>(() => m_main.LoadOlmFile(bad));
                    // After the failed load, the map, tree and export button must still reflect
                    // the archive that was already open.
                    Assert.Equal(7, m_main.m_folderMap.Count);
                    Assert.Equal(6, m_main.treeFolders.Nodes[0].Nodes.Count);
                    Assert.True(m_main.btnExport.Enabled);
                }
                finally
                {
                    File.Delete(bad);
                }
            });
        }

        [Fact]
        public void ListingFillsTheColumnsOfTheFolderKindAndPreviewsTheFirstRow()
        {
            UiThread.Run(() =>
            {
                m_main.ShowFolder(m_main.m_folderMap["Inbox"].Folder);
                // Mail folders show the sender column, Sent Items swaps it for To, and Calendar
                // has its own Start and End columns.
                Assert.Equal(new[] { "From", "Subject", "Date", "Size" }, Headers());
                Assert.Equal(new[] { "Report 1", "Report 2" }, Column("Subject"));
                // Report 1 is the mail with an attachment, and the test expects its sender to
                // carry the link mark.
                Assert.Equal(new[] { "🔗 Bob Stone", "Bob Stone" }, Column("From"));
                // 2024-03-01 shows as 01/03/2024, day first. The calendar start of 7 March below
                // follows the same order.
                Assert.Equal("01/03/2024", Column("Date")[0]);
                Assert.EndsWith("KB", Column("Size")[0]);
                // After listing, the first row is previewed straight away.
                Assert.Contains("Subject: Report 1", m_main.txtPreview.Text);
                Assert.Contains("Body of Report 1", m_main.txtPreview.Text);

                m_main.ShowFolder(m_main.m_folderMap["Sent Items"].Folder);
                Assert.Equal(new[] { "To", "Subject", "Date", "Size" }, Headers());
                Assert.Equal("Ann Lee", Column("To")[0]);

                m_main.ShowFolder(m_main.m_folderMap["Calendar"].Folder);
                Assert.Equal(new[] { "Subject", "Start", "End" }, Headers());
                Assert.Equal(new[] { "Team meeting" }, Column("Subject"));
                Assert.StartsWith("07/03/2024", Column("Start")[0]);
            });
        }

        [Fact]
        public void ContactPreviewShowsItsFieldsAndADashWhereEmpty()
        {
            UiThread.Run(() =>
            {
                m_main.ShowFolder(m_main.m_folderMap["Contacts"].Folder);
                Assert.Equal(new[] { "Subject", "JobTitle", "Company" }, Headers());
                // The second contact has no job title, so its cell holds an empty string.
                Assert.Equal(new[] { "Engineer", "" }, Column("JobTitle"));
                Assert.True(m_main.contactDetails.Visible);
                var texts = Labels(m_main.contactDetails);
                // The address appears as street and city joined by a comma.
                foreach (var value in new[] { "Bob Stone", "+1 555 0101", "+1 555 0100", "bob@example.com", "1 Main St, Springfield", "+1 555 0103", "Acme Ltd", "Engineer", "Met at the fair." })
                    Assert.Contains(texts, t => t.Contains(value));
                // Keeps the panel that held the first contact's mobile number, so the test can
                // check it was disposed once another row is chosen.
                var firstContactRow = Descendants(m_main.contactDetails).First(c => c.Text == "+1 555 0101").Parent;

                // Moving the current cell to row 1 selects the second contact and rebuilds the
                // detail panel. That contact's empty fields show "-".
                m_main.gridItems.CurrentCell = m_main.gridItems.Rows[1].Cells[0];
                texts = Labels(m_main.contactDetails);
                Assert.Contains("+34 600 000 000", texts);
                Assert.DoesNotContain("+1 555 0101", texts);
                Assert.Contains("-", texts);
                Assert.True(firstContactRow.IsDisposed);
            });
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            // Walks the control tree depth-first, yielding each child before its own descendants.
            return control.Controls.Cast<Control>().SelectMany(c => Descendants(c).Prepend(c));
        }

        /// <summary>
        /// Collects the text of every Label and TextBox at any depth. Other controls are only
        /// searched through.
        /// </summary>
        private static List<string> Labels(Control control)
        {
            var texts = new List<string>();
            foreach (Control child in control.Controls)
            {
                if (child is Label || child is TextBox)
                    texts.Add(child.Text);
                texts.AddRange(Labels(child));
            }
            return texts;
        }

        [Fact]
        public void ContainerClassComesFromTheMessageClassElseTheFolderName()
        {
            var expected = new Dictionary<string, string>
            {
                ["IPM.Note"] = "IPF.Note", ["IPM.Contact"] = "IPF.Contact", ["IPM.Appointment"] = "IPF.Appointment",
                ["IPM.Task"] = "IPF.Task", ["IPM.StickyNote"] = "IPF.Notes", ["IPM.Activity"] = "IPF.Journal"
            };
            foreach (var pair in expected)
                Assert.Equal(pair.Value, FolderContainerClassHelper.GetContainerClass(new MapiMessage { MessageClass = pair.Key }, "calendar"));

            // IPM.Post is not in the table, so the folder name decides, and any name the test does
            // not match gives IPF.Note.
            var unknown = new MapiMessage { MessageClass = "IPM.Post" };
            Assert.Equal("IPF.Contact", FolderContainerClassHelper.GetContainerClass(unknown, "my contacts"));
            Assert.Equal("IPF.Appointment", FolderContainerClassHelper.GetContainerClass(unknown, "calendar"));
            Assert.Equal("IPF.Task", FolderContainerClassHelper.GetContainerClass(unknown, "tasks"));
            Assert.Equal("IPF.Notes", FolderContainerClassHelper.GetContainerClass(unknown, "notes"));
            Assert.Equal("IPF.Journal", FolderContainerClassHelper.GetContainerClass(unknown, "journal"));
            Assert.Equal("IPF.Note", FolderContainerClassHelper.GetContainerClass(unknown, "archive"));
        }
    }
}
