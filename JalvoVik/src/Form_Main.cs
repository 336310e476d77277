/*
 * Opening a file builds an OlmStorage, a tree whose nodes carry FolderNodeInfo tags, and a folder
 * map keyed by path. Choosing a node lists its items through Form_Loading, which calls SetColumns
 * back before filling rows. Moving to a row runs ShowEmailPreview through a second Form_Loading
 * off the UI thread. m_isListing suppresses previews while rows are being added. The current
 * storage, map and file path are handed to FilterAndExport, and the form disposes the storage when
 * it is disposed or replaced.
 */
using System.Collections.Generic;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Olm;
using JalvoVik.License;
using JalvoVik.Utilities;

namespace JalvoVik
{
    /// <summary>
    /// The main window: opens an OLM archive, shows its folders, lists a folder's items through
    /// Form_Loading, previews the selected item and opens FilterAndExport.
    /// </summary>
    public class Form_Main : Form
    {
        private readonly ToolVersion m_toolVersion;
        private readonly CommonAPI.LogGenerator m_objLog = new(CToolDetails.ToolTitle);
        /// <summary>
        /// Owned by this form: disposed when another archive replaces it and in Dispose.
        /// </summary>
        internal OlmStorage m_loadedOlm;
        private string m_olmFilePath = string.Empty;
        /// <summary>
        /// Keys are folder names joined by "/" from the top level down, for example
        /// "Inbox/Projects".
        /// </summary>
        internal Dictionary<string, FolderNodeInfo> m_folderMap = new();
        /// <summary>
        /// True only while ShowFolder fills the grid, so SelectionChanged does not start one
        /// preview per added row.
        /// </summary>
        private bool m_isListing;

        public Form_Main(ToolVersion toolVersion)
        {
            InitializeComponent();
            m_toolVersion = toolVersion;
            this.Text = CToolDetails.ToolTitle;
            lblWelcome.Text = CToolDetails.WelcomeText + CToolDetails.WelcomeToolName;
            btnOpen.Text = CToolDetails.OpenFileText;
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            using var dialog = new OpenFileDialog { Filter = CToolDetails.FileSupport };
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;
            try
            {
                LoadOlmFile(dialog.FileName);
            }
            catch (Exception ex)
            {
                m_objLog.WriteLog("Open OLM Error : " + ex);
                MessageBox.Show("The selected file could not be opened as an OLM archive.\n\n" + ex.Message, CToolDetails.ToolTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the archive, shows its folder hierarchy and builds the folder map; throws, leaving the
        /// window as it was, when the file is not an OLM archive.
        /// </summary>
        internal void LoadOlmFile(string path)
        {
            // The archive is opened before any field changes. The old storage, map and path are
            // replaced only after the new tree has been built.
            var olm = new OlmStorage(path);
            var folderMap = new Dictionary<string, FolderNodeInfo>();
            treeFolders.BeginUpdate();
            treeFolders.Nodes.Clear();
            var root = treeFolders.Nodes.Add(Path.GetFileName(path));
            AddFolderNodes(root.Nodes, olm.FolderHierarchy, "", folderMap);
            root.Expand();
            treeFolders.EndUpdate();

            // The previous storage is disposed only once the new one has loaded. CurrentFileName
            // feeds the output names that FilterAndExport builds.
            m_loadedOlm?.Dispose();
            m_loadedOlm = olm;
            m_folderMap = folderMap;
            m_olmFilePath = path;
            CurrentFileInfo.CurrentFileName = Path.GetFileNameWithoutExtension(path);
            gridItems.Rows.Clear();
            gridItems.Columns.Clear();
            ClearPreview();
            btnExport.Enabled = true;
        }

        /// <summary>
        /// Depth-first: each child's path is the parent path plus "/" plus its name. Two sibling
        /// folders with the same name map to one key, and the later one wins, though each tree node
        /// keeps its own info in Tag.
        /// </summary>
        private static void AddFolderNodes(TreeNodeCollection nodes, List<OlmFolder> folders, string parentPath, Dictionary<string, FolderNodeInfo> folderMap)
        {
            foreach (var folder in folders)
            {
                var info = new FolderNodeInfo { Folder = folder, FolderPath = parentPath + folder.Name };
                folderMap[info.FolderPath] = info;
                var node = nodes.Add(folder.Name);
                node.Tag = info;
                AddFolderNodes(node.Nodes, folder.SubFolders, info.FolderPath + "/", folderMap);
            }
        }

        private void treeFolders_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node?.Tag is FolderNodeInfo info)
                ShowFolder(info.Folder);
        }

        /// <summary>
        /// Lists the folder's items into the grid behind Form_Loading, then previews the first row.
        /// </summary>
        internal void ShowFolder(OlmFolder folder)
        {
            // The grid and preview are cleared before the empty-folder return, so no rows from the
            // previous folder remain.
            gridItems.Rows.Clear();
            gridItems.Columns.Clear();
            ClearPreview();
            if (folder.MessageCount == 0)
                return;

            // The finally block resets the flag even when listing throws; afterwards the current
            // row is previewed once.
            m_isListing = true;
            try
            {
                using var loading = new Form_Loading(gridItems, folder, m_loadedOlm, m_objLog, msg => SetColumns(msg, folder));
                loading.ShowDialog(this);
            }
            catch (Exception ex)
            {
                m_objLog.WriteLog("ShowFolder Error : " + ex);
            }
            finally
            {
                m_isListing = false;
            }
            PreviewSelectedRow();
        }

        /// <summary>
        /// The columns that Form_Loading.AddOlmRow fills for the folder's kind.
        /// </summary>
        private void SetColumns(MapiMessage msg, OlmFolder folder)
        {
            // Checked in order notes, journal, contact, task or calendar, then mail. For example,
            // "Sent Items" holding IPM.Note gives IPF.Note, and its lowered name contains "sent",
            // so the columns are To, Subject, Date, Size.
            string folderName = folder?.Name?.ToLowerInvariant() ?? "";
            string containerClass = FolderContainerClassHelper.GetContainerClass(msg, folderName);
            string[] columns;
            if (containerClass.Equals("IPF.Notes", StringComparison.OrdinalIgnoreCase) || folderName.Contains("notes"))
                columns = new[] { "Subject", "Created", "Categories" };
            else if (containerClass.Contains("IPF.Journal") || folderName.Contains("journal"))
                columns = new[] { "Subject", "Start", "Duration" };
            else if (containerClass.Contains("IPF.Contact") || folderName.Contains("contact"))
                columns = new[] { "Subject", "JobTitle", "Company" };
            else if (containerClass.Contains("task", StringComparison.OrdinalIgnoreCase) || folderName.Contains("task")
                || containerClass.Contains("appointment", StringComparison.OrdinalIgnoreCase)
                || containerClass.Contains("calendar", StringComparison.OrdinalIgnoreCase))
                columns = new[] { "Subject", "Start", "End" };
            else if (folderName.Contains("sent") || folderName.Contains("draft"))
                columns = new[] { "To", "Subject", "Date", "Size" };
            else
                columns = new[] { "From", "Subject", "Date", "Size" };

            foreach (var column in columns)
                gridItems.Columns.Add(column, column);
        }

        private void gridItems_SelectionChanged(object sender, EventArgs e)
        {
            if (!m_isListing)
                PreviewSelectedRow();
        }

        private void PreviewSelectedRow()
        {
            // Nothing happens when there is no current row or its Tag is not a MapiMessage.
            if (gridItems.CurrentRow?.Tag is not MapiMessage msg)
                return;
            try
            {
                using var loading = new Form_Loading(ShowEmailPreview, msg);
                loading.ShowDialog(this);
            }
            catch (Exception ex)
            {
                m_objLog.WriteLog("Preview Error : " + ex);
            }
        }

        /// <summary>
        /// Runs on Form_Loading's worker thread; the window is updated through Invoke.
        /// </summary>
        internal void ShowEmailPreview(MapiMessage msg, CancellationToken token)
        {
            // Contacts are shown in ContactDetails; every other item becomes plain text. Without a
            // sender name only the address is shown, and a DeliveryTime of MinValue shows an empty
            // date.
            if (msg.MessageClass?.StartsWith("IPM.Contact", StringComparison.OrdinalIgnoreCase) == true)
            {
                this.Invoke(new Action(() =>
                {
                    txtPreview.Visible = false;
                    contactDetails.Visible = true;
                    contactDetails.LoadContact(msg);
                }));
                return;
            }

            string from = string.IsNullOrWhiteSpace(msg.SenderName) ? msg.SenderEmailAddress : $"{msg.SenderName} <{msg.SenderEmailAddress}>";
            string date = msg.DeliveryTime == DateTime.MinValue ? "" : msg.DeliveryTime.ToLocalTime().ToString("dd/MM/yyyy HH:mm");
            // Converting CRLF to LF and then LF to CRLF gives the TextBox uniform Windows line
            // breaks: "a\nb\r\nc" becomes "a\r\nb\r\nc".
            string text = $"From: {from}\r\nTo: {msg.DisplayTo}\r\nSubject: {msg.Subject}\r\nDate: {date}\r\n\r\n"
                + (msg.Body ?? "").Replace("\r\n", "\n").Replace("\n", "\r\n");
            // Checked after the text is built and before the UI update, so a cancelled preview
            // throws OperationCanceledException instead of overwriting the box.
            token.ThrowIfCancellationRequested();
            this.Invoke(new Action(() =>
            {
                contactDetails.Visible = false;
                txtPreview.Visible = true;
                txtPreview.Text = text;
            }));
        }

        /// <summary>
        /// Hides the contact view and empties the text box, the state before any item is chosen.
        /// </summary>
        private void ClearPreview()
        {
            contactDetails.Visible = false;
            txtPreview.Visible = true;
            txtPreview.Text = string.Empty;
        }

        /// <summary>
        /// btnExport starts disabled and LoadOlmFile enables it, so m_loadedOlm is set by the time
        /// this runs.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                using var export = new FilterAndExport(m_loadedOlm, m_folderMap, m_olmFilePath, m_toolVersion);
                export.ShowDialog(this);
            }
            catch (Exception ex)
            {
                m_objLog.WriteLog("Export Error : " + ex);
                MessageBox.Show(ex.Message, CToolDetails.ToolTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private System.ComponentModel.IContainer components = null;
        private Panel panelTop;
        private Label lblWelcome;
        private Button btnOpen;
        internal Button btnExport;
        private SplitContainer splitMain;
        private SplitContainer splitRight;
        internal TreeView treeFolders;
        internal DataGridView gridItems;
        internal TextBox txtPreview;
        internal ContactDetails contactDetails;

        /// <summary>
        /// Releases the open archive with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                m_loadedOlm?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// splitMain is added before panelTop, so the top panel docks first and splitMain fills the
        /// rest of the window. contactDetails starts hidden until a contact is previewed.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTop = new Panel();
            this.lblWelcome = new Label();
            this.btnOpen = new Button();
            this.btnExport = new Button();
            this.splitMain = new SplitContainer();
            this.splitRight = new SplitContainer();
            this.treeFolders = new TreeView();
            this.gridItems = new DataGridView();
            this.txtPreview = new TextBox();
            this.contactDetails = new ContactDetails();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = Color.White;
            this.panelTop.Controls.Add(this.btnOpen);
            this.panelTop.Controls.Add(this.btnExport);
            this.panelTop.Controls.Add(this.lblWelcome);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Height = 56;
            this.panelTop.Padding = new Padding(10);
            // 
            // lblWelcome
            // 
            this.lblWelcome.AutoSize = true;
            this.lblWelcome.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblWelcome.Location = new Point(12, 14);
            this.lblWelcome.Name = "lblWelcome";
            // 
            // btnOpen
            // 
            this.btnOpen.Dock = DockStyle.Right;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Width = 130;
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
            // 
            // btnExport
            // 
            this.btnExport.Dock = DockStyle.Right;
            this.btnExport.Enabled = false;
            this.btnExport.Name = "btnExport";
            this.btnExport.Width = 110;
            this.btnExport.Text = "Export";
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            // 
            // splitMain
            // 
            this.splitMain.Dock = DockStyle.Fill;
            this.splitMain.FixedPanel = FixedPanel.Panel1;
            this.splitMain.Size = new Size(884, 544);
            this.splitMain.Panel1.Controls.Add(this.treeFolders);
            this.splitMain.Panel2.Controls.Add(this.splitRight);
            this.splitMain.SplitterDistance = 230;
            // 
            // splitRight
            // 
            this.splitRight.Dock = DockStyle.Fill;
            this.splitRight.Orientation = Orientation.Horizontal;
            this.splitRight.Size = new Size(650, 544);
            this.splitRight.Panel1.Controls.Add(this.gridItems);
            this.splitRight.Panel2.AutoScroll = true;
            this.splitRight.Panel2.Controls.Add(this.contactDetails);
            this.splitRight.Panel2.Controls.Add(this.txtPreview);
            this.splitRight.SplitterDistance = 260;
            // 
            // treeFolders
            // 
            this.treeFolders.Dock = DockStyle.Fill;
            this.treeFolders.HideSelection = false;
            this.treeFolders.Name = "treeFolders";
            this.treeFolders.AfterSelect += new TreeViewEventHandler(this.treeFolders_AfterSelect);
            // 
            // gridItems
            // 
            this.gridItems.AllowUserToAddRows = false;
            this.gridItems.AllowUserToDeleteRows = false;
            this.gridItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridItems.BackgroundColor = Color.White;
            this.gridItems.Dock = DockStyle.Fill;
            this.gridItems.MultiSelect = false;
            this.gridItems.Name = "gridItems";
            this.gridItems.ReadOnly = true;
            this.gridItems.RowHeadersVisible = false;
            this.gridItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridItems.SelectionChanged += new EventHandler(this.gridItems_SelectionChanged);
            // 
            // txtPreview
            // 
            this.txtPreview.BackColor = Color.White;
            this.txtPreview.Dock = DockStyle.Fill;
            this.txtPreview.Multiline = true;
            this.txtPreview.Name = "txtPreview";
            this.txtPreview.ReadOnly = true;
            this.txtPreview.ScrollBars = ScrollBars.Vertical;
            // 
            // contactDetails
            // 
            this.contactDetails.Dock = DockStyle.Top;
            this.contactDetails.Name = "contactDetails";
            this.contactDetails.Visible = false;
            // 
            // Form_Main
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(884, 600);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.panelTop);
            this.Name = "Form_Main";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
