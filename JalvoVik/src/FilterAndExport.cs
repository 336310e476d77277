/*
 * A modal dialog that collects export settings: the format from radio buttons, an optional split
 * size for PST only, a date filter, item-category and skip options, and a local or network
 * destination. The constructor calls the reset handler first, so every control starts at its
 * default. Start conversion builds a fresh CExportOptions and validates it. It adds a name from
 * the current file and a timestamp to the destination, then runs Form_progressBar with the OLM
 * storage, folder map and file path that Form_Main passed in. The format buttons share one handler
 * that keeps a single button checked and enables splitting only for PST. isOk decides whether
 * closing asks for confirmation.
 */
using Aspose.Email.Storage.Olm;
using JalvoVik.License;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using JalvoVik.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;


using System.IO;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Windows.Forms;

namespace JalvoVik
{
    /// <summary>
    /// Represents a form that allows users to filter and export data according to various formatting and destination
    /// options.
    /// </summary>
    public partial class FilterAndExport : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set by the format handler and by reset, but btnStartConversion reads the radio buttons
        /// again through GetSelectedExportFormat and overwrites this value.
        /// </summary>
        private EnumExportFormat m_enumExportFormat;
        /// <summary>
        /// Null until Start conversion is clicked, so GetSelectedObject returns null before then.
        /// </summary>
        private CExportOptions m_exportOption;
        private Aspose.Email.Storage.Olm.OlmStorage m_loadedOlm = null;
        /// <summary>
        /// Turns true once a conversion has been started; FilterAndExport_FormClosing then closes
        /// without asking.
        /// </summary>
        private bool isOk = false;
        /// <summary>
        /// Keyed by slash-joined folder path as built by Form_Main; passed on unchanged to
        /// Form_progressBar.
        /// </summary>
        Dictionary<string, FolderNodeInfo> m_folderMap;
        string olmFilePath = String.Empty;
        private ToolVersion toolVersion = ToolVersion.TrialWindowsOST_and_OLMToPST1;

        public FilterAndExport(Aspose.Email.Storage.Olm.OlmStorage loadedOlm, Dictionary<string, FolderNodeInfo> folderMap, string olmFilePath, ToolVersion toolVersion)
        {
            this.InitializeComponent();
            // Must run after InitializeComponent because it writes to the controls. Besides
            // setting defaults, it attaches the split-unit handler.
            btnResetAll_Click(null, EventArgs.Empty);
            this.m_exportOption = null;
            this.Text = CToolDetails.ToolTitle;
            // Both path boxes are read-only, so paths come only from the browse handlers, and the
            // network handler checks its path before storing it.
            tbLocalPath.ReadOnly = true;
            tbNetworkPath.ReadOnly = true;

            this.m_loadedOlm = loadedOlm;
            this.m_folderMap = folderMap;
            this.olmFilePath = olmFilePath;
            this.toolVersion = toolVersion;
        }

        private void btnStartConversion_Click(object sender, System.EventArgs e)
        {
            // A new options object on each click, so nothing from an earlier attempt carries over.
            m_exportOption = new CExportOptions();
            m_enumExportFormat = GetSelectedExportFormat();
            m_exportOption.TargetEnumExportFormat = m_enumExportFormat;

            // Tab index 0 is the local destination and any other tab is the network one, matching
            // the choice of DestinationPath further down.
            string selectedPath= tabControlDestinationSelection.SelectedIndex == 0 ? tbLocalPath.Text.Trim() : tbNetworkPath.Text.Trim();

            if (string.IsNullOrWhiteSpace(selectedPath))
            {
                MessageBox.Show("Please select or provide a valid destination folder before starting the conversion.",CToolDetails.ToolTitle,MessageBoxButtons.OK,MessageBoxIcon.Information);
                return;
            }

            // With splitting off, the limit is 0. With it on, the limit is in bytes: 512 with unit
            // MB gives 1024*1024*512 = 536,870,912.
            if(!cbSplit.Checked)
            {
                m_exportOption.IsSplitLargeMailboxEnabled = false;
                m_exportOption.MaxSplitFileSizeLimit = 0;
            }
            else
            {
                m_exportOption.IsSplitLargeMailboxEnabled = true;
                m_exportOption.MaxSplitFileSizeLimit = this.ConvertSizeToByte((int)(numericUpDownSplitSize.Value), comboBoxSplitSizeUnit.Text);
            }

            

            // The filter values are copied even when their checkboxes are off. IsDateFilterApplied
            // and OtherFilterApplied tell the consumer whether to use them.
            m_exportOption.IsDateFilterApplied = this.cbDateFilter.Checked;
            m_exportOption.FilterStartDate = this.dateTimePickerFrom.Value;
            m_exportOption.FilterEndDate = this.dateTimePickerTo.Value;
            m_exportOption.OtherFilterApplied = this.cbOtherFilter.Checked;
            // The index is cast straight to the enum, so the combo items must follow
            // EnumItemCategory's order; an index of -1 (nothing selected) gives a value that is
            // not a defined member.
            m_exportOption.TargetEnumItemCategory = (EnumItemCategory)this.comboBoxItemType.SelectedIndex;
            m_exportOption.SkipEmptyFolders = this.cbSkipEmptyFolders.Checked;
            m_exportOption.SkipDeletedItems = this.cbSkipDeletedItem.Checked;

            if (tabControlDestinationSelection.SelectedIndex == 0)
            {
                m_exportOption.DestinationPath = tbLocalPath.Text;
            }
            else
            {
                m_exportOption.DestinationPath = tbNetworkPath.Text;
            }
            // PST output is a single file, "<name>_dd_MM_yyyy_HH_mm_ss.pst", inside the chosen
            // folder. Every other format gets a folder of the same name without an extension.
            if (m_exportOption.TargetEnumExportFormat == JalvoVik.EnumExportFormat.PST)
            {
                m_exportOption.DestinationPath = System.IO.Path.Combine(m_exportOption.DestinationPath, $"{JalvoVik.CurrentFileInfo.CurrentFileName}_{DateTime.Now:dd_MM_yyyy_HH_mm_ss}.pst");
            }
            else
            {
                m_exportOption.DestinationPath = System.IO.Path.Combine(m_exportOption.DestinationPath, $"{JalvoVik.CurrentFileInfo.CurrentFileName}_{DateTime.Now:dd_MM_yyyy_HH_mm_ss}");
            }



           


            // Checked only when the date filter is on; equal From and To dates pass. Returning
            // keeps the dialog open for correction.
            if (m_exportOption.IsDateFilterApplied && (m_exportOption.FilterStartDate > m_exportOption.FilterEndDate))
            {
                MessageBox.Show("From date cannot gretar than To date.", CToolDetails.ToolTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (m_exportOption.DestinationPath == null || m_exportOption.DestinationPath == String.Empty)
            {
                MessageBox.Show("Please provide a destination", CToolDetails.ToolTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            

            // Set before the progress dialog runs, so the close that follows does not ask for
            // confirmation.
            isOk = true;

            // On a modal form this closes the dialog, but only after this handler returns, which
            // is after the progress dialog below has been dismissed.
            this.DialogResult = DialogResult.OK;

            // The progress dialog gets the storage and folder map from Form_Main and the options
            // just built, and it is disposed when it closes.
            using (JalvoVik.Form_progressBar progressbar = new JalvoVik.Form_progressBar(m_loadedOlm, m_folderMap))
            {
                progressbar.SetValues(olmFilePath, GetSelectedObject(), this.toolVersion);
                progressbar.ShowDialog();
            }
        }

        /// <summary>
        /// Returns the options from the most recent Start conversion click, or null if there was
        /// none.
        /// </summary>
        public CExportOptions GetSelectedObject()
        {
            return m_exportOption;
        }

        /// <summary>
        /// Only enables or disables the pickers; their values still reach the options, with
        /// IsDateFilterApplied as the switch.
        /// </summary>
        private void cbDateFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (cbDateFilter.Checked)
            {
                dateTimePickerFrom.Enabled = true;
                dateTimePickerTo.Enabled = true;
            }
            else
            {
                dateTimePickerFrom.Enabled = false;
                dateTimePickerTo.Enabled = false;
            }
        }

        /// <summary>
        /// Same pattern as the date filter: the controls stay readable while disabled, and
        /// OtherFilterApplied records whether they apply.
        /// </summary>
        private void cbOtherFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (cbOtherFilter.Checked)
            {
                comboBoxItemType.Enabled = true;
                cbSkipDeletedItem.Enabled = true;
                cbSkipEmptyFolders.Enabled = true;
            }
            else
            {
                comboBoxItemType.Enabled = false;
                cbSkipDeletedItem.Enabled = false;
                cbSkipEmptyFolders.Enabled = false;
            }
        }

        /// <summary>
        /// Restores every control to its default. The constructor calls it with a null sender, so
        /// it must not depend on sender or e.
        /// </summary>
        private void btnResetAll_Click(object sender, System.EventArgs e)
        {
            rbPst.Checked = true;
            m_enumExportFormat = EnumExportFormat.PST;
            cbSplit.Checked = false;
            comboBoxSplitSizeUnit.SelectedIndex = 0;
            // Removing before adding keeps repeated resets from attaching the unit handler more
            // than once.
            comboBoxSplitSizeUnit.SelectedIndexChanged -= new System.EventHandler(comboBoxSplitSizeUnit_SelectedIndexChanged);
            comboBoxSplitSizeUnit.SelectedIndexChanged += new System.EventHandler(comboBoxSplitSizeUnit_SelectedIndexChanged);
            // Set after the unit index, so it is checked against whatever range that index leaves
            // in place.
            numericUpDownSplitSize.Value = 512;
            dateTimePickerFrom.Value = System.DateTime.Now;
            dateTimePickerTo.Value = System.DateTime.Now;
            // Selects the category by its text rather than its index.
            comboBoxItemType.Text=EnumItemCategory.ALL.ToString();
            cbSkipDeletedItem.Checked = false;
            cbSkipEmptyFolders.Checked = false;
            cbDateFilter.Checked = false;
            cbOtherFilter.Checked = false;
            tbLocalPath.Text=String.Empty;
            tbNetworkPath.Text=String.Empty;
        }

        /// <summary>
        /// Asks before any close when no conversion was started; answering No cancels the close and
        /// the dialog stays open.
        /// </summary>
        private void FilterAndExport_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (!isOk)
            {
                if (System.Windows.Forms.MessageBox.Show("Are you sure you want to close this window.", CToolDetails.ToolTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Compares the unit without regard to case and multiplies in long, so large values do not
        /// overflow int. For example, 5 GB = 1024L*1024*1024*5 = 5,368,709,120, above int.MaxValue.
        /// An unknown unit returns size unchanged as bytes, and a null unit throws inside the try
        /// and also returns size.
        /// </summary>
        private long ConvertSizeToByte(int size, string unit)
        {
            try
            {
                if (unit.ToLower() == "kb")
                {
                    return 1024L * size;
                }
                else if (unit.ToLower() == "mb")
                {
                    return 1024L * 1024 * size;
                }
                else if (unit.ToLower() == "gb")
                {
                    return 1024L * 1024 * 1024 * size;
                }
                else if (unit.ToLower() == "tb")
                {
                    return 1024L * 1024 * 1024 * 1024 * size;
                }
                return size;
            }
            catch
            {
                return size;
            }
        }

        /// <summary>
        /// Fills only the local path box; the dialog may create a new folder.
        /// </summary>
        private void buttonLocalBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog browserDialog = new FolderBrowserDialog())
            {
                browserDialog.ShowNewFolderButton = true;
                if (browserDialog.ShowDialog() == DialogResult.OK)
                {
                    tbLocalPath.Text = browserDialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// The first checked button in this order wins; with none checked the result is PST, the
        /// same default as reset.
        /// </summary>
        private JalvoVik.EnumExportFormat GetSelectedExportFormat()
        {
            if (rbPst.Checked)
                return EnumExportFormat.PST;
            else if (rbEml.Checked)
                return EnumExportFormat.EML;
            else if (rbMsg.Checked)
                return JalvoVik.EnumExportFormat.MSG;
            else if (rbHtml.Checked)
                return EnumExportFormat.HTML;
            else if (rbTxt.Checked)
                return EnumExportFormat.TXT;
            else if (rbEmlx.Checked)
                return JalvoVik.EnumExportFormat.EMLX;
            else if (rbMbox.Checked)
                return EnumExportFormat.MBOX;
            else if (rbPdf.Checked)
                return EnumExportFormat.PDF;
            else if (rbDocx.Checked)
                return EnumExportFormat.DOCX;
            else if(rbJson.Checked)
                return EnumExportFormat.JSON;

            return EnumExportFormat.PST;
        }

        /// <summary>
        /// Uses a file dialog as a folder picker. With name validation and the file-exists check
        /// off, the user can browse to a share and accept the placeholder name "Select Network",
        /// and the code keeps the directory part of the path.
        /// </summary>
        private void btnNetworkBrowse_Click(object sender,EventArgs e)
        {
            try
            {
                using (OpenFileDialog browserDialog = new OpenFileDialog())
                {
                    browserDialog.ValidateNames = false;
                    browserDialog.CheckFileExists = false;
                    browserDialog.CheckPathExists = true;
                    browserDialog.FileName = "Select Network";


                    if (browserDialog.ShowDialog() != DialogResult.OK)
                        return;

                    // For example, "\\host\share\Select Network" gives "\\host\share". A root path
                    // gives null, which the next check rejects.
                    string networkPath = Path.GetDirectoryName(browserDialog.FileName);

                    if (string.IsNullOrWhiteSpace(networkPath))
                    {
                        MessageBox.Show("Please select a valid folder.",CToolDetails.ToolTitle,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                        return;
                    }

                    // Only UNC paths beginning with two backslashes are accepted; anything else,
                    // such as a mapped drive letter, clears the box.
                    if (!networkPath.StartsWith(@"\\"))
                    {
                        tbNetworkPath.Text = string.Empty;
                        MessageBox.Show("Selection Invalid!\n\n" +"Local folders are not permitted.\n" +"Please choose a remote shared network folder",CToolDetails.ToolTitle,MessageBoxButtons.OK,MessageBoxIcon.Information);
                        return;
                    }

                    // The share must be reachable now; otherwise the box is cleared and the user
                    // is warned.
                    if (!Directory.Exists(networkPath))
                    {
                        tbNetworkPath.Text = string.Empty;
                        MessageBox.Show("The selected network folder does not exist or is currently inaccessible.",CToolDetails.ToolTitle,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                        return;
                    }

                    tbNetworkPath.Text = networkPath;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to browse the selected Network.\n\n" +ex.Message, CToolDetails.ToolTitle,MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Unit MB allows 512 to 1023 with a default of 512. Any other unit allows 1 to 10 with a
        /// default of 5, which is how the size stays in a range that fits the unit.
        /// </summary>
        private void comboBoxSplitSizeUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxSplitSizeUnit.Text == "MB")
            {
                numericUpDownSplitSize.Maximum = 1023;
                numericUpDownSplitSize.Minimum = 512;
                numericUpDownSplitSize.Value = 512;
            }
            else
            {
                numericUpDownSplitSize.Maximum = 10;
                numericUpDownSplitSize.Minimum = 1;
                numericUpDownSplitSize.Value = 5;
            }
        }

        /// <summary>
        /// Only the enabled state changes; the size and unit are read only when cbSplit is checked
        /// at start.
        /// </summary>
        private void cbSplit_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSplit.Checked)
            {
                numericUpDownSplitSize.Enabled = true;
                comboBoxSplitSizeUnit.Enabled = true;
            }
            else
            {
                numericUpDownSplitSize.Enabled = false;
                comboBoxSplitSizeUnit.Enabled = false;
            }

        }

        private void gbFilter_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Splitting applies only to PST. For any other format the group is disabled and cbSplit is
        /// unchecked, so btnStartConversion sets a limit of 0.
        /// </summary>
        private void CheckFormatForSplit()
        {
            bool exportFormatEnabled;

            if (rbPst.Checked)
                exportFormatEnabled = true;
            else
                exportFormatEnabled = false;

            gbSplitOption.Enabled = exportFormatEnabled;
            
            if(!exportFormatEnabled)
            {
                cbSplit.Checked = false;                
                numericUpDownSplitSize.Enabled = false;
                comboBoxSplitSizeUnit.Enabled = false;
            }

        }
        private void numericUpDownSplitSize_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every format button's CheckedChanged goes to the shared handler below.
        /// </summary>
        private void rbPst_CheckedChanged(object sender, EventArgs e)
        {
            HandleExportFormatRadioButtonChanged(sender, e);
        }

        private void rbEml_CheckedChanged(object sender, EventArgs e)
        {
            HandleExportFormatRadioButtonChanged(sender, e);
        }

        private void rbMsg_CheckedChanged(object sender, EventArgs e)
        {
            HandleExportFormatRadioButtonChanged(sender, e);
        }



        private void rbPdf_CheckedChanged(object sender, EventArgs e)
        {
            HandleExportFormatRadioButtonChanged(sender, e);
        }

        private void rbMbox_CheckedChanged(object sender, EventArgs e)
        {
            HandleExportFormatRadioButtonChanged(sender, e);
        }

        private void rbHtml_CheckedChanged(object sender, EventArgs e)
        {
            HandleExportFormatRadioButtonChanged(sender, e);
        }

        private void rbDocx_CheckedChanged(object sender, EventArgs e)
        {
            HandleExportFormatRadioButtonChanged(sender, e);
        }

        private void rbTxt_CheckedChanged(object sender, EventArgs e)
        {
            HandleExportFormatRadioButtonChanged(sender, e);
        }

        private void rbEmlx_CheckedChanged(object sender, EventArgs e)
        {
            HandleExportFormatRadioButtonChanged(sender, e);
        }

        private void rbJson_CheckedChanged(object sender, EventArgs e)
        {
            HandleExportFormatRadioButtonChanged(sender, e);
        }
        private void rbPdf_CheckedChanged(object sender, UICuesEventArgs e)
        {

        }

        private void radioButton8_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Unchecking a button also raises CheckedChanged; the Checked test returns on that event,
        /// so the work runs once per selection, and the unchecking at the loop below does not
        /// re-enter it.
        /// </summary>
        private void HandleExportFormatRadioButtonChanged(object sender,EventArgs e)
        {
            RadioButton selectedRadioButton = sender as RadioButton;

            if (selectedRadioButton == null)
                return;

            if (!selectedRadioButton.Checked)
                return;

            RadioButton[] exportFormatRadioButtons = {rbPst,rbEml,rbMsg,rbPdf,rbMbox,rbHtml,rbDocx,rbTxt,rbEmlx,rbJson
            };

            // Clears every other format button by hand, so only the chosen one stays checked
            // however the buttons are grouped.
            foreach (RadioButton rb in exportFormatRadioButtons)
            {
                if (!ReferenceEquals(rb, selectedRadioButton))
                    rb.Checked = false;
            }

            if (ReferenceEquals(selectedRadioButton, rbPst))
                m_enumExportFormat = EnumExportFormat.PST;

            else if (ReferenceEquals(selectedRadioButton, rbEml))
                m_enumExportFormat = EnumExportFormat.EML;

            else if (ReferenceEquals(selectedRadioButton, rbMsg))
                m_enumExportFormat = EnumExportFormat.MSG;

            else if (ReferenceEquals(selectedRadioButton, rbPdf))
                m_enumExportFormat = EnumExportFormat.PDF;

            else if (ReferenceEquals(selectedRadioButton, rbMbox))
                m_enumExportFormat = EnumExportFormat.MBOX;

            else if (ReferenceEquals(selectedRadioButton, rbHtml))
                m_enumExportFormat = EnumExportFormat.HTML;

            else if (ReferenceEquals(selectedRadioButton, rbDocx))
                m_enumExportFormat = EnumExportFormat.DOCX;

            else if (ReferenceEquals(selectedRadioButton, rbTxt))
                m_enumExportFormat = EnumExportFormat.TXT;

            else if (ReferenceEquals(selectedRadioButton, rbEmlx))
                m_enumExportFormat = EnumExportFormat.EMLX;

            else if (ReferenceEquals(selectedRadioButton, rbJson))
                m_enumExportFormat = EnumExportFormat.JSON;

            // Runs after the format is recorded, so choosing PST re-enables the split group and
            // any other choice disables and unchecks it.
            CheckFormatForSplit();
        }

        private void FilterAndExport_Load(object sender, EventArgs e)
        {

        }
    }
}
