/*
 * Shows a wait window while either an OLM folder is read into a caller's DataGridView or a
 * caller-supplied preview routine runs, and closes itself when that work ends. The folder path
 * enumerates messages on a thread-pool task and hands each one to the UI thread through
 * grid.Invoke. There it becomes a row whose columns depend on whether the folder looks like notes,
 * journal, contacts, tasks, calendar or mail, and the progress label is updated. The preview path
 * runs the given delegate on a thread-pool task with the form's cancellation token. Both paths set
 * the shared FormCloseManager.IsAutoClosing flag before closing, which lets the closing handlers
 * tell their own close from a user close. A user close asks for confirmation and cancels _cts,
 * which the loading loop, the row builder and the progress update all check.
 */
using System.Text.RegularExpressions;

namespace JalvoVik
{
    public class Form_Loading : Form
    {
        private Aspose.Email.Storage.Pst.FolderInfo currentFolder;
        private Aspose.Email.Storage.Olm.OlmStorage loadedOlm;
        /// <summary>
        /// Optional logger; every use goes through ?. so a null logger only silences logging.
        /// </summary>
        private CommonAPI.LogGenerator m_objLog;
        /// <summary>
        /// Single cancellation source shared by the loading loop, AddOlmRow, UpdateProgress, the
        /// preview task, both closing handlers and the Skip button; once cancelled it stays
        /// cancelled for the life of the form.
        /// </summary>
        private readonly CancellationTokenSource _cts = new();
        bool hasAttachment;
        /// <summary>
        /// Loading constructor: starts LoadOlmMessages before returning, so enumeration begins
        /// while the form is being shown. Rows are added through grid.Invoke, which needs the
        /// grid's window handle to exist already, and the form closes itself once loading ends.
        /// </summary>
        public Form_Loading(DataGridView grid, Aspose.Email.Storage.Olm.OlmFolder folder, Aspose.Email.Storage.Olm.OlmStorage olm, CommonAPI.LogGenerator log, Action<Aspose.Email.Mapi.MapiMessage> onFirstMessageFound = null)
        {

            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = CToolDetails.ToolTitle;
            currentOlmFolder = folder;
            loadedOlm = olm;
            m_objLog = log;
            m_onFirstMessageFound = onFirstMessageFound;

            // With a null folder no loading task starts, so nothing closes this form automatically
            // and it stays open until the user closes it.
            if (folder != null)
            {
                LoadOlmMessages(folder, grid);
            }
            else
            {
                m_objLog?.WriteLog("Form_Loading: No messages found to load or folder is null.");
            }
        }
        readonly Aspose.Email.Mapi.MapiMessage _msgInfo;

        private readonly Aspose.Email.Storage.Olm.OlmFolder currentOlmFolder;
        /// <summary>
        /// Called once, on the UI thread, with the first non-null message, before that message's
        /// row is added.
        /// </summary>
        private Action<Aspose.Email.Mapi.MapiMessage> m_onFirstMessageFound;

        /// <summary>
        /// The delegate is invoked on a thread-pool thread, so any UI work it does has to marshal
        /// itself, and it receives the form's token so it can stop when the user closes the window.
        /// </summary>
        public delegate void ShowEmailDelegate(Aspose.Email.Mapi.MapiMessage msgInfo, CancellationToken token);


        private readonly ShowEmailDelegate _showEmailStatus;
        /// <summary>
        /// Preview constructor: clears the progress text and starts PreviewMessage, which runs up
        /// to its first await before this constructor returns; the Skip button stays hidden in this
        /// mode because only LoadOlmMessages reveals it.
        /// </summary>
        public Form_Loading(ShowEmailDelegate ShowEmailPreviewFn, Aspose.Email.Mapi.MapiMessage msgInfo)
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = CToolDetails.ToolTitle;
            lblProgress.Text = "";
            
            PreviewMessage(ShowEmailPreviewFn, msgInfo, _cts.Token);
        }
        /// <summary>
        /// Runs the preview delegate off the UI thread and closes the form afterwards unless the
        /// token was cancelled. Cancellation and errors inside the task are caught and logged
        /// there, so the outer catch only sees failures such as a token already cancelled when
        /// Task.Run is called.
        /// </summary>
        private async Task PreviewMessage(ShowEmailDelegate ShowEmail ,Aspose.Email.Mapi.MapiMessage msgInfo, CancellationToken token)
        {
            try
            {
                // fast cancel check
                token.ThrowIfCancellationRequested();

                await Task.Run(() =>
                {
                    try
                    {
                        token.ThrowIfCancellationRequested(); // mid cancel check

                        ShowEmail(msgInfo, token);

                        token.ThrowIfCancellationRequested(); // last safety
                    }
                    catch (OperationCanceledException)
                    {
                        Console.WriteLine("Preview cancelled.");
                        m_objLog?.WriteLog("Preview cancelled.");
                    }
                    catch (Exception ex)
                    {
                        m_objLog?.WriteLog("Error ShowEmailPreview:- " + ex.Message);
                    }
                }, token);
            }
            catch (Exception ex)
            {
                m_objLog?.WriteLog("Error While ShowEmailPreview:- " + ex.Message);
            }
            finally
            {
                // Close only if not cancelled
                if (!token.IsCancellationRequested && !this.IsDisposed)
                {
                    // Setting the flag first makes FormClosing skip the confirmation prompt for
                    // this programmatic close.
                    FormCloseManager.IsAutoClosing = true; // allow auto close
                    CloseThisForm();
                }
            }
        }
      
        /// <summary>
        /// Closes the form from any thread: a call from a worker thread is marshalled with a
        /// blocking Invoke, and a call from the UI thread closes directly. Any exception, for
        /// example from a form whose handle is already gone, is discarded.
        /// </summary>
        void CloseThisForm()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        this.Close();
                    }));
                }
                else
                {
                    this.Close();
                }
            }
            catch (System.Exception)
            {
            }
        }
        private void Form_Loading_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Returns true at the first attachment that IsRealAttachment accepts; a message with no
        /// attachments yields false.
        /// </summary>
        private bool HasRealAttachment(Aspose.Email.Mapi.MapiMessage msg)
        {
            for (int i = 0; i < msg.Attachments.Count; i++)
            {
                var att = msg.Attachments[i];

                if (IsRealAttachment(att))
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Filters attachments that would not look like real files to the user. For example,
        /// "image001.png" is rejected by the signature-image rule, while "report.png" and
        /// "Image.png" (no digits) pass.
        /// </summary>
        private bool IsRealAttachment(Aspose.Email.Mapi.MapiAttachment attachment)
        {
            if (attachment == null)
                return false;

            // Skip hidden/inline attachments
            if (attachment.IsInline)
                return false;

            // FileName wins over DisplayName, and an empty string stands in when both are null so
            // the checks below never see null.
            string fileName =
                attachment.FileName ??
                attachment.DisplayName ??
                "";

            // Skip fake Untitled inline images
            if (fileName.ToLower() == "untitled" &&
                attachment.Extension == null)
            {
                return false;
            }

            // Skip empty names
            if (string.IsNullOrWhiteSpace(fileName))
                return false;

            // Skip Word hidden signature images
            var namePart =
                System.IO.Path.GetFileNameWithoutExtension(fileName);

            // Only .png files whose base name is "image" followed by one or more digits, compared
            // case-insensitively, are rejected here.
            if (System.IO.Path.GetExtension(fileName)
                .Equals(".png", StringComparison.OrdinalIgnoreCase) &&
                Regex.IsMatch(
                    namePart,
                    @"^image\d+$",
                    RegexOptions.IgnoreCase)
              )
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Loads every message of the folder into the grid. Enumeration runs on a thread-pool task,
        /// while each row is built on the UI thread through a synchronous grid.Invoke, so the
        /// worker waits for each row before reading the next message. The finally block closes the
        /// form whether loading finished, failed or was cancelled.
        /// </summary>
        private async Task LoadOlmMessages(Aspose.Email.Storage.Olm.OlmFolder folder, DataGridView grid)
        {
            try
            {
                int loaded = 0;
                // Only read and written inside grid.Invoke, that is on the UI thread, so the
                // first-message callback fires at most once.
                bool isFirstMessageFound = false;
                await Task.Run(() =>
                {
                    foreach (var msg in folder.EnumerateMapiMessages())
                    {
                        // Checked before each message, so a Skip click or a confirmed close stops
                        // the loop after the current row; rows already added stay in the grid.
                        if (_cts.IsCancellationRequested)
                        {
                            FormCloseManager.IsAutoClosing = false; // manual cancel
                            break;
                        }

                        try
                        {
                            if (msg == null)
                                continue;
                            // Null messages are skipped before counting, so the displayed count
                            // can end below folder.MessageCount.
                            var currentLoaded = ++loaded;
                            // Invoke blocks until the UI thread has added the row, which keeps
                            // rows in enumeration order.
                            grid.Invoke(new Action(() =>
                            {
                                if (!isFirstMessageFound)
                                {
                                    m_onFirstMessageFound?.Invoke(msg);
                                    isFirstMessageFound = true;
                                }

                                AddOlmRow(msg, folder, grid);
                                // Skip becomes visible from the 5000th counted message on.
                                if (currentLoaded >= 5000&& btnSkip.Visible == false)
                                {
                                    btnSkip.Visible = true;
                                }
                                UpdateProgress(currentLoaded, folder.MessageCount);
                            }));
                        }
                        catch (Exception ex)
                        {
                            // A failing message is logged and the loop moves on to the next one.
                            m_objLog?.WriteLog("LoadOlmMessages Item Error : " + ex.ToString());
                        }
                    }
                });
                // After a cancel the grid is left as it is, with no selection change.
                if (!_cts.IsCancellationRequested)
                {
                    grid.Invoke(new Action(() =>
                    {
                        // Selects the first row and makes it current so the grid starts with a
                        // focused item; an empty grid is left alone.
                        if (grid.Rows.Count > 0)
                        {
                            grid.ClearSelection();
                            grid.CurrentCell = grid.Rows[0].Cells[0];
                            grid.Rows[0].Selected = true;
                        }
                    }));
                }
            }
            catch (Exception ex)
            {
                m_objLog?.WriteLog("LoadOlmMessages Error : " + ex.ToString());
            }
            finally
            {
                // This also runs after a Skip, so skipping closes the form without the
                // confirmation prompt.
                FormCloseManager.IsAutoClosing = true; // allow auto close
                CloseThisForm();
            }
        }
        private string FormatFileSize(long bytes)
        {
            double kb = bytes / 1024.0;
            double mb = kb / 1024.0;
            double gb = mb / 1024.0;

            if (gb >= 1)
                return gb.ToString("0.00") + " GB";

            if (mb >= 1)
                return mb.ToString("0.00") + " MB";

            return kb.ToString("0.00") + " KB";
        }
        /// <summary>
        /// Shows the count as "Loaded: 1,234 / 5,000" in an en-US culture, using N0 grouping. When
        /// called from LoadOlmMessages it already runs on the UI thread, and Refresh repaints at
        /// once because that thread is busy handling the Invoke calls.
        /// </summary>
        private void UpdateProgress(int loaded, int total)
        {
            if (_cts.IsCancellationRequested)
                return;

            if (lblProgress.InvokeRequired)
            {
                lblProgress.Invoke(new Action(() =>
                {
                    lblProgress.Text = $"Loaded: {loaded:N0} / {total:N0}";
                    lblProgress.Refresh();
                }));
            }
            else
            {
                lblProgress.Text = $"Loaded: {loaded:N0} / {total:N0}";
                lblProgress.Refresh();
            }
        }
        /// <summary>
        /// Builds one grid row for the message. The first matching branch wins, in the order notes,
        /// journal, contact, task, appointment, and anything else is treated as mail. Each branch
        /// writes to named columns that the grid must already have; a missing column throws inside
        /// the row action, the error is logged by the catch below, and the row added before the
        /// failure stays in the grid.
        /// </summary>
        private void AddOlmRow(Aspose.Email.Mapi.MapiMessage msg, Aspose.Email.Storage.Olm.OlmFolder folder, DataGridView grid)
        {
            try
            {
                // Stops quietly once loading was cancelled, so no more rows appear after Skip or a
                // confirmed close.
                if (_cts.IsCancellationRequested)
                    return;

                // Determine folder type based on container class and folder name
                string folderName = folder?.Name?.ToLowerInvariant() ?? "";

                // folderName is lowercased, so the folder-name checks below ignore case, while the
                // Journal and Contact container checks use ordinal, case-sensitive Contains.
                string containerClass = FolderContainerClassHelper.GetContainerClass(msg, folderName);

                string from = "";
                string subject = msg.Subject ?? "";
                string date = "";
                // The link prefix on the first text column marks rows whose message has at least
                // one attachment accepted by IsRealAttachment.
                bool hasAttachment = HasRealAttachment(msg);

                // Notes Folder
                if (containerClass.Equals("IPF.Notes", StringComparison.OrdinalIgnoreCase)
                    || folderName.Contains("notes"))
                {
                    // Notes show DeliveryTime as their created date without converting to local
                    // time.
                    var created = msg.DeliveryTime;

                    string categories = "None";
                    if (msg.Categories != null && msg.Categories.Length > 0)
                        categories = string.Join(", ", msg.Categories);

                    Action safeUpdate = () =>
                    {
                        int rowIndex = grid.Rows.Add();
                        var row = grid.Rows[rowIndex];

                        row.Cells["Subject"].Value = (hasAttachment ? "🔗 " : "") + subject;
                        // A missing value (DateTime.MinValue) or any year before 1980 shows
                        // "None".
                        row.Cells["Created"].Value = (created == DateTime.MinValue || created.Year < 1980)
                            ? "None"
                            : created.ToString("dd/MM/yyyy");
                        row.Cells["Categories"].Value = categories;
                        row.Tag = msg;
                    };

                    if (grid.InvokeRequired)
                        grid.Invoke(safeUpdate);
                    else
                        safeUpdate();

                    return;
                }
                // Journal Folder
                if (containerClass.Contains("IPF.Journal") || folderName.Contains("journal"))
                {
                    DateTime start = DateTime.MinValue;
                    string duration = "00:00:00";

                    // If the message does not convert to a MapiJournal, the row keeps "None" for
                    // Start and "00:00:00" for Duration.
                    var journal = msg.ToMapiMessageItem() as Aspose.Email.Mapi.MapiJournal;
                    if (journal != null)
                    {
                        start = journal.StartTime;
                        TimeSpan ts = journal.Duration;
                        // Hours come from TotalHours so long entries do not wrap: 26 h 5 min 3 s
                        // shows as "26:05:03".
                        duration = string.Format("{0:00}:{1:00}:{2:00}", (int)ts.TotalHours, ts.Minutes, ts.Seconds);
                    }

                    Action safeUpdate = () =>
                    {
                        int rowIndex = grid.Rows.Add();
                        var row = grid.Rows[rowIndex];

                        row.Cells["Subject"].Value = (hasAttachment ? "🔗 " : "") + subject;
                        row.Cells["Start"].Value = start == DateTime.MinValue || start.Year < 1980
                            ? "None"
                            : start.ToString("dd/MM/yyyy");
                        row.Cells["Duration"].Value = duration;
                        row.Tag = msg;
                    };

                    if (grid.InvokeRequired)
                        grid.Invoke(safeUpdate);
                    else
                        safeUpdate();

                    return;
                }
                // Contact Folder
                if (containerClass.Contains("IPF.Contact") || folderName.Contains("contact"))
                {
                    string job = "";
                    string company = "";

                    // contact stays null when the item is not a MapiContact, leaving job and
                    // company empty.
                    var contact = msg.ToMapiMessageItem() as Aspose.Email.Mapi.MapiContact;
                    if (contact != null)
                    {
                        job = contact.ProfessionalInfo?.Title ?? "";
                        company = contact.ProfessionalInfo?.CompanyName ?? "";
                    }

                    Action safeUpdate = () =>
                    {
                        int rowIndex = grid.Rows.Add();
                        var row = grid.Rows[rowIndex];

                        // A blank subject falls back to the contact's name; when both are missing
                        // only the attachment prefix, if any, is shown.
                        row.Cells["Subject"].Value = (hasAttachment ? "🔗 " : "") + (!string.IsNullOrWhiteSpace(subject) ? subject : contact?.NameInfo?.ToString());
                        row.Cells["JobTitle"].Value = job;
                        row.Cells["Company"].Value = company;
                        row.Tag = msg;
                    };

                    if (grid.InvokeRequired)
                        grid.Invoke(safeUpdate);
                    else
                        safeUpdate();

                    return;
                }
                // Task Folder
                if (containerClass.Equals("IPF.Task", StringComparison.OrdinalIgnoreCase)
                    || containerClass.Contains("task", StringComparison.OrdinalIgnoreCase)
                    || folderName.Contains("task"))
                {
                    DateTime start = DateTime.MinValue;
                    DateTime due = DateTime.MinValue;

                    var task = msg.ToMapiMessageItem() as Aspose.Email.Mapi.MapiTask;
                    if (task != null)
                    {
                        start = task.StartDate;
                        due = task.DueDate;
                    }

                    // Both dates are formatted before the row action, with "None" for a missing
                    // value or a year before 1980.
                    string formattedStart = start == DateTime.MinValue || start.Year < 1980 ? "None" : start.ToString("dd/MM/yyyy");
                    string formattedDue = due == DateTime.MinValue || due.Year < 1980 ? "None" : due.ToString("dd/MM/yyyy");
                    Action safeUpdate = () =>
                    {
                        int rowIndex = grid.Rows.Add();
                        var row = grid.Rows[rowIndex];

                        row.Cells["Subject"].Value = (hasAttachment ? "🔗 " : "") + subject;
                        row.Cells["Start"].Value = formattedStart;
                        row.Cells["End"].Value = formattedDue;
                        row.Tag = msg;
                    };

                    if (grid.InvokeRequired)
                        grid.Invoke(safeUpdate);
                    else
                        safeUpdate();

                    return;
                }
                // Appointment / Calendar Folder
                if (containerClass.Equals("IPF.Appointment", StringComparison.OrdinalIgnoreCase)
                    || containerClass.Contains("appointment", StringComparison.OrdinalIgnoreCase)
                    || containerClass.Contains("calendar", StringComparison.OrdinalIgnoreCase))
                {
                    DateTime start = DateTime.MinValue;
                    DateTime end = DateTime.MinValue;

                    var appt = msg.ToMapiMessageItem() as Aspose.Email.Mapi.MapiCalendar;
                    if (appt != null)
                    {
                        start = appt.StartDate;
                        end = appt.EndDate;
                    }
                    else
                    {
                        // When the item is not a MapiCalendar, the raw start and end properties
                        // are read instead, and each is converted to local time.
                        if (msg.Properties.ContainsKey(Aspose.Email.Mapi.MapiPropertyTag.PR_START_DATE))
                            start = msg.Properties[Aspose.Email.Mapi.MapiPropertyTag.PR_START_DATE].GetDateTime().ToLocalTime();

                        if (msg.Properties.ContainsKey(Aspose.Email.Mapi.MapiPropertyTag.PR_END_DATE))
                            end = msg.Properties[Aspose.Email.Mapi.MapiPropertyTag.PR_END_DATE].GetDateTime().ToLocalTime();
                    }

                    Action safeUpdate = () =>
                    {
                        int rowIndex = grid.Rows.Add();
                        var row = grid.Rows[rowIndex];

                        row.Cells["Subject"].Value = (hasAttachment ? "🔗 " : "") + subject;
                        // Uses a 12-hour clock with AM/PM, so 14:30 shows as "02:30 PM" after the
                        // date.
                        row.Cells["Start"].Value = start == DateTime.MinValue || start.Year < 1980
                            ? "None"
                            : start.ToString("dd/MM/yyyy hh:mm tt");
                        row.Cells["End"].Value = end == DateTime.MinValue || end.Year < 1980
                            ? "None"
                            : end.ToString("dd/MM/yyyy hh:mm tt");
                        row.Tag = msg;
                    };

                    if (grid.InvokeRequired)
                        grid.Invoke(safeUpdate);
                    else
                        safeUpdate();

                    return;
                }

                // Sender falls back in order: display name, sender email address, SMTP address,
                // then the sent-representing name and address.
                from = msg.SenderName;
                if (string.IsNullOrWhiteSpace(from))
                    from = msg.SenderEmailAddress;
                if (string.IsNullOrWhiteSpace(from))
                    from = msg.SenderSmtpAddress;

                // Fall back to SentRepresenting properties (for shared/delegate scenarios)
                if (string.IsNullOrWhiteSpace(from))
                {
                    bool hasSentRepName = !string.IsNullOrWhiteSpace(msg.SentRepresentingName);
                    bool hasSentRepEmail = !string.IsNullOrWhiteSpace(msg.SentRepresentingEmailAddress);

                    // With both present the result reads "Name <address>"; with only one, that one
                    // is used alone.
                    if (hasSentRepName && hasSentRepEmail)
                        from = msg.SentRepresentingName + " <" + msg.SentRepresentingEmailAddress + ">";
                    else if (hasSentRepName)
                        from = msg.SentRepresentingName;
                    else if (hasSentRepEmail)
                        from = msg.SentRepresentingEmailAddress;
                    else
                        from = string.Empty; // Fallback to empty string for sent items
                }


                // For Sent Items or Drafts, if Display-To is available use it
                if (folderName.Contains("sent") || folderName.Contains("draft"))
                {
                    if (!string.IsNullOrWhiteSpace(msg.DisplayTo))
                    {
                        from = msg.DisplayTo; // Show the actual recipients
                    }
                }

                // Embedded NUL characters are removed before trimming so they do not end up in the
                // cells.
                from = (from ?? "").Replace("\0", "").Trim();
                subject = (subject ?? "").Replace("\0", "").Trim();

                var deliveredTime = msg.DeliveryTime;

                // Only a DeliveryTime whose year is strictly after 1980 is shown, converted to
                // local time; otherwise "None".
                if (deliveredTime != DateTime.MinValue && deliveredTime.Year > 1980)
                {
                    date = deliveredTime.ToLocalTime().ToString("dd/MM/yyyy");
                }
                else
                {
                    date = "None";
                }
                // The size is the length of the message re-saved as MSG into memory, so each mail
                // message is serialized in full here and the cost grows with its size. On failure
                // the size stays 0 and shows "0 B".
                long sizeInBytes = 0;
                try
                {
                    var conv = new Aspose.Email.Mapi.MailConversionOptions();
                    var mailmsg = msg.ToMailMessage(conv);
                    using (var stream = new System.IO.MemoryStream())
                    {
                        mailmsg.Save(stream, Aspose.Email.SaveOptions.DefaultMsg);
                        sizeInBytes = stream.Length; // <- This is the exact size of the saved MSG
                    }
                }
                catch (Exception exSize)
                {
                    m_objLog?.WriteLog("Size calculation failed: " + exSize.Message);
                }
                string sizeText = GetPerfectFileSize(sizeInBytes);


                Action safeUpdateMail = () =>
                {

                    int rowIndex = grid.Rows.Add();
                    var row = grid.Rows[rowIndex];

                    // The column layout follows the same sent/draft test used for the sender
                    // above: To for those folders, From for the rest.
                    if (folderName.Contains("sent") || folderName.Contains("draft"))
                    {
                        row.Cells["To"].Value = (hasAttachment ? "🔗 " : "") + from;
                        row.Cells["Subject"].Value = subject;
                        row.Cells["Date"].Value = date;
                        row.Cells["Size"].Value = sizeText;
                    }
                    else
                    {
                        row.Cells["From"].Value = (hasAttachment ? "🔗 " : "") + from;
                        row.Cells["Subject"].Value = subject;
                        row.Cells["Date"].Value = date;
                        row.Cells["Size"].Value = sizeText;
                    }

                    row.Tag = msg;
                };

                if (grid.InvokeRequired)
                    grid.Invoke(safeUpdateMail);
                else
                    safeUpdateMail();

            }
            catch (Exception ex)
            {
                m_objLog?.WriteLog(ex.ToString());
            }
        }
        /// <summary>
        /// Divides by 1024 until the value drops below 1024 or TB is reached, then rounds to a
        /// whole number. For example, 1,536,000 bytes gives 1500 KB, then 1.46 MB, which shows as
        /// "1 MB"; 1023 bytes stays "1023 B". Math.Round rounds halves to the even number, so 2.5
        /// KB shows "2 KB".
        /// </summary>
        public static string GetPerfectFileSize(long bytes)
        {
            string[] sizes = { "B", "KB", "MB", "GB", "TB" };
            int order = 0;
            double len = bytes;
            while (len >= 1024 && order < sizes.Length - 1)
            {
                order++;
                len /= 1024;
            }
            return $"{Math.Round(len):0} {sizes[order]}";
        }
        /// <summary>
        /// Runs after FormClosing, which clears the auto-close flag in its finally block. After an
        /// automatic close this branch is therefore normally skipped, and the token is cancelled
        /// below once the work it guarded has finished.
        /// </summary>
        private void Form_Loading_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (FormCloseManager.IsAutoClosing)
                {
                    FormCloseManager.IsAutoClosing = false; // reset
                    return;
                }

                // Manual close → cancel operation
                if (_cts != null && !_cts.IsCancellationRequested)
                {
                    FormCloseManager.IsAutoClosing = false; // manual cancel
                    _cts.Cancel();
                }
            }
            catch (Exception ex)
            {
                m_objLog?.WriteLog(ex.ToString());
            }
        }
        /// <summary>
        /// A programmatic close (flag set) passes straight through. A user close asks for
        /// confirmation: No keeps the form open, and Yes cancels _cts so the worker stops. The
        /// finally clears the flag in all cases, and an exception lets the close go ahead.
        /// </summary>
        private void Form_Loading_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (FormCloseManager.IsAutoClosing)
                {
                    FormCloseManager.IsAutoClosing = false; // reset
                    return;
                }

                // If user closes manually
                var result = MessageBox.Show(
                    "Are you sure you want to cancel the operation?",
                    "Confirm",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                if (result == DialogResult.No)
                {
                    FormCloseManager.IsAutoClosing = false;
                    e.Cancel = true;
                    return;
                }

                if (_cts != null && !_cts.IsCancellationRequested)
                {
                    FormCloseManager.IsAutoClosing = false; // manual cancel
                    _cts.Cancel();
                }
            }
            catch (System.Exception)
            {
                return;
            }
            finally
            {
                FormCloseManager.IsAutoClosing = false;
            }
        }
        /// <summary>
        /// Cancels loading without a prompt; the loop stops, rows already added stay, and
        /// LoadOlmMessages then closes the form through its finally block.
        /// </summary>
        private void btnSkip_Click(object sender, EventArgs e)
        {
            try
            {
                _cts.Cancel();
            }
            catch (Exception)
            {
                
            }
        }

        private System.ComponentModel.IContainer components = null;
        private ProgressBar progressBar1;
        private Label label1;
        private Label lblProgress;
        private Button btnSkip;

        /// <summary>
        /// Disposes the designer's component container when there is one, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the marquee progress bar, the two labels and the hidden Skip button, and wires
        /// the Load, FormClosing, FormClosed and Skip click handlers. The marquee style never shows
        /// real progress, so counts appear only in lblProgress, and the title set here is replaced
        /// by CToolDetails.ToolTitle in both constructors.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Loading));
            this.progressBar1 = new ProgressBar();
            this.label1 = new Label();
            this.lblProgress = new Label();
            this.btnSkip = new Button();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(41, 59);
            this.progressBar1.Margin = new Padding(4, 3, 4, 3);
            this.progressBar1.MarqueeAnimationSpeed = 50;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(336, 27);
            this.progressBar1.Style = ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(41, 21);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(70, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "Loading...\r\n";
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblProgress.Location = new Point(41, 104);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new Size(83, 17);
            this.lblProgress.TabIndex = 2;
            this.lblProgress.Text = "Please Wait...";
            // 
            // btnSkip
            // 
            this.btnSkip.BackColor = Color.LightGray;
            this.btnSkip.Font = new Font("Segoe UI Semibold", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnSkip.ForeColor = Color.FromArgb(0, 0, 192);
            this.btnSkip.Location = new Point(366, 92);
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Size = new Size(61, 33);
            this.btnSkip.TabIndex = 3;
            this.btnSkip.Text = "Skip";
            this.btnSkip.UseVisualStyleBackColor = false;
            this.btnSkip.Visible = false;
            this.btnSkip.Click += new EventHandler(this.btnSkip_Click);
            // 
            // Form_Loading
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Gainsboro;
            this.ClientSize = new Size(439, 136);
            this.Controls.Add(this.btnSkip);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Loading";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Solrevo OLM to PST Converter";
            this.FormClosing += new FormClosingEventHandler(this.Form_Loading_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.Form_Loading_FormClosed);
            this.Load += new EventHandler(this.Form_Loading_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
