namespace JalvoVik
{
    partial class FilterAndExport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterAndExport));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnStartConversion = new System.Windows.Forms.Button();
            this.gbFilter = new System.Windows.Forms.GroupBox();
            this.gbOtherFilter = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cbOtherFilter = new System.Windows.Forms.CheckBox();
            this.comboBoxItemType = new System.Windows.Forms.ComboBox();
            this.cbSkipDeletedItem = new System.Windows.Forms.CheckBox();
            this.cbSkipEmptyFolders = new System.Windows.Forms.CheckBox();
            this.gbDateFilter = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.cbDateFilter = new System.Windows.Forms.CheckBox();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.btnResetAll = new System.Windows.Forms.Button();
            this.gbExportFormat = new System.Windows.Forms.GroupBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.rbJson = new System.Windows.Forms.RadioButton();
            this.panel9 = new System.Windows.Forms.Panel();
            this.rbEmlx = new System.Windows.Forms.RadioButton();
            this.panel10 = new System.Windows.Forms.Panel();
            this.rbTxt = new System.Windows.Forms.RadioButton();
            this.panel11 = new System.Windows.Forms.Panel();
            this.rbDocx = new System.Windows.Forms.RadioButton();
            this.panel12 = new System.Windows.Forms.Panel();
            this.rbHtml = new System.Windows.Forms.RadioButton();
            this.panel7 = new System.Windows.Forms.Panel();
            this.rbMbox = new System.Windows.Forms.RadioButton();
            this.panel6 = new System.Windows.Forms.Panel();
            this.rbPdf = new System.Windows.Forms.RadioButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.rbMsg = new System.Windows.Forms.RadioButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.rbEml = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rbPst = new System.Windows.Forms.RadioButton();
            this.gbSplitOption = new System.Windows.Forms.GroupBox();
            this.cbSplit = new System.Windows.Forms.CheckBox();
            this.numericUpDownSplitSize = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxSplitSizeUnit = new System.Windows.Forms.ComboBox();
            this.gbDestination = new System.Windows.Forms.GroupBox();
            this.tabControlDestinationSelection = new System.Windows.Forms.TabControl();
            this.tabPageLocalSelection = new System.Windows.Forms.TabPage();
            this.buttonLocalBrowse = new System.Windows.Forms.Button();
            this.tbLocalPath = new System.Windows.Forms.TextBox();
            this.tabPageNetworkSelection = new System.Windows.Forms.TabPage();
            this.btnNetworkBrowse = new System.Windows.Forms.Button();
            this.tbNetworkPath = new System.Windows.Forms.TextBox();
            this.imageListUnChecked = new System.Windows.Forms.ImageList(this.components);
            this.imageListChecked = new System.Windows.Forms.ImageList(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.gbFilter.SuspendLayout();
            this.gbOtherFilter.SuspendLayout();
            this.gbDateFilter.SuspendLayout();
            this.gbExportFormat.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.gbSplitOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSplitSize)).BeginInit();
            this.gbDestination.SuspendLayout();
            this.tabControlDestinationSelection.SuspendLayout();
            this.tabPageLocalSelection.SuspendLayout();
            this.tabPageNetworkSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.AutoScrollMinSize = new System.Drawing.Size(10, 10);
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.gbFilter);
            this.panel1.Controls.Add(this.btnResetAll);
            this.panel1.Controls.Add(this.gbExportFormat);
            this.panel1.Controls.Add(this.gbDestination);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(729, 534);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.btnStartConversion);
            this.panel2.Location = new System.Drawing.Point(594, 483);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(111, 37);
            this.panel2.TabIndex = 46;
            // 
            // btnStartConversion
            // 
            this.btnStartConversion.BackColor = System.Drawing.Color.White;
            this.btnStartConversion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStartConversion.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnStartConversion.FlatAppearance.BorderSize = 0;
            this.btnStartConversion.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnStartConversion.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnStartConversion.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnStartConversion.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStartConversion.ForeColor = System.Drawing.Color.Black;
            this.btnStartConversion.Location = new System.Drawing.Point(0, 0);
            this.btnStartConversion.Margin = new System.Windows.Forms.Padding(1);
            this.btnStartConversion.Name = "btnStartConversion";
            this.btnStartConversion.Size = new System.Drawing.Size(109, 35);
            this.btnStartConversion.TabIndex = 44;
            this.btnStartConversion.Text = "Convert";
            this.btnStartConversion.UseVisualStyleBackColor = false;
            this.btnStartConversion.Click += new System.EventHandler(this.btnStartConversion_Click);
            // 
            // gbFilter
            // 
            this.gbFilter.BackColor = System.Drawing.Color.White;
            this.gbFilter.Controls.Add(this.gbOtherFilter);
            this.gbFilter.Controls.Add(this.gbDateFilter);
            this.gbFilter.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbFilter.ForeColor = System.Drawing.Color.Black;
            this.gbFilter.Location = new System.Drawing.Point(10, 231);
            this.gbFilter.Name = "gbFilter";
            this.gbFilter.Size = new System.Drawing.Size(706, 117);
            this.gbFilter.TabIndex = 42;
            this.gbFilter.TabStop = false;
            this.gbFilter.Text = "2. Filter and Export";
            this.gbFilter.Enter += new System.EventHandler(this.gbFilter_Enter);
            // 
            // gbOtherFilter
            // 
            this.gbOtherFilter.Controls.Add(this.label7);
            this.gbOtherFilter.Controls.Add(this.cbOtherFilter);
            this.gbOtherFilter.Controls.Add(this.comboBoxItemType);
            this.gbOtherFilter.Controls.Add(this.cbSkipDeletedItem);
            this.gbOtherFilter.Controls.Add(this.cbSkipEmptyFolders);
            this.gbOtherFilter.Font = new System.Drawing.Font("Arial", 1F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbOtherFilter.Location = new System.Drawing.Point(277, 25);
            this.gbOtherFilter.Name = "gbOtherFilter";
            this.gbOtherFilter.Size = new System.Drawing.Size(423, 85);
            this.gbOtherFilter.TabIndex = 35;
            this.gbOtherFilter.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(65)))), ((int)(((byte)(85)))), ((int)(((byte)(100)))));
            this.label7.Location = new System.Drawing.Point(6, 34);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 15);
            this.label7.TabIndex = 26;
            this.label7.Text = "Item Types";
            // 
            // cbOtherFilter
            // 
            this.cbOtherFilter.AutoSize = true;
            this.cbOtherFilter.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbOtherFilter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(65)))), ((int)(((byte)(85)))));
            this.cbOtherFilter.Location = new System.Drawing.Point(8, 6);
            this.cbOtherFilter.Name = "cbOtherFilter";
            this.cbOtherFilter.Size = new System.Drawing.Size(100, 23);
            this.cbOtherFilter.TabIndex = 25;
            this.cbOtherFilter.Text = "Other Filter";
            this.cbOtherFilter.UseVisualStyleBackColor = true;
            this.cbOtherFilter.CheckedChanged += new System.EventHandler(this.cbOtherFilter_CheckedChanged);
            // 
            // comboBoxItemType
            // 
            this.comboBoxItemType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxItemType.Enabled = false;
            this.comboBoxItemType.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxItemType.FormattingEnabled = true;
            this.comboBoxItemType.Items.AddRange(new object[] {
            "ALL",
            "MAIL",
            "CONTACT",
            "TASK",
            "CALENDAR"});
            this.comboBoxItemType.Location = new System.Drawing.Point(8, 55);
            this.comboBoxItemType.Name = "comboBoxItemType";
            this.comboBoxItemType.Size = new System.Drawing.Size(128, 23);
            this.comboBoxItemType.TabIndex = 27;
            // 
            // cbSkipDeletedItem
            // 
            this.cbSkipDeletedItem.AutoSize = true;
            this.cbSkipDeletedItem.Enabled = false;
            this.cbSkipDeletedItem.Font = new System.Drawing.Font("Segoe UI Semibold", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSkipDeletedItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(85)))), ((int)(((byte)(105)))), ((int)(((byte)(100)))));
            this.cbSkipDeletedItem.Location = new System.Drawing.Point(165, 58);
            this.cbSkipDeletedItem.Name = "cbSkipDeletedItem";
            this.cbSkipDeletedItem.Size = new System.Drawing.Size(122, 17);
            this.cbSkipDeletedItem.TabIndex = 28;
            this.cbSkipDeletedItem.Text = "Skip Deleted Items";
            this.cbSkipDeletedItem.UseVisualStyleBackColor = true;
            // 
            // cbSkipEmptyFolders
            // 
            this.cbSkipEmptyFolders.AutoSize = true;
            this.cbSkipEmptyFolders.Enabled = false;
            this.cbSkipEmptyFolders.Font = new System.Drawing.Font("Segoe UI Semibold", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSkipEmptyFolders.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(85)))), ((int)(((byte)(105)))), ((int)(((byte)(100)))));
            this.cbSkipEmptyFolders.Location = new System.Drawing.Point(295, 58);
            this.cbSkipEmptyFolders.Name = "cbSkipEmptyFolders";
            this.cbSkipEmptyFolders.Size = new System.Drawing.Size(120, 17);
            this.cbSkipEmptyFolders.TabIndex = 31;
            this.cbSkipEmptyFolders.Text = "Skip Empty Folder";
            this.cbSkipEmptyFolders.UseVisualStyleBackColor = true;
            // 
            // gbDateFilter
            // 
            this.gbDateFilter.Controls.Add(this.label3);
            this.gbDateFilter.Controls.Add(this.dateTimePickerFrom);
            this.gbDateFilter.Controls.Add(this.cbDateFilter);
            this.gbDateFilter.Controls.Add(this.dateTimePickerTo);
            this.gbDateFilter.Controls.Add(this.label6);
            this.gbDateFilter.Font = new System.Drawing.Font("Arial", 1F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbDateFilter.Location = new System.Drawing.Point(6, 25);
            this.gbDateFilter.Name = "gbDateFilter";
            this.gbDateFilter.Size = new System.Drawing.Size(265, 85);
            this.gbDateFilter.TabIndex = 34;
            this.gbDateFilter.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(65)))), ((int)(((byte)(85)))), ((int)(((byte)(100)))));
            this.label3.Location = new System.Drawing.Point(8, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 15);
            this.label3.TabIndex = 21;
            this.label3.Text = "From";
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.CustomFormat = "";
            this.dateTimePickerFrom.Enabled = false;
            this.dateTimePickerFrom.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerFrom.Location = new System.Drawing.Point(8, 57);
            this.dateTimePickerFrom.MinDate = new System.DateTime(1753, 1, 4, 0, 0, 0, 0);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(109, 21);
            this.dateTimePickerFrom.TabIndex = 22;
            this.dateTimePickerFrom.Value = new System.DateTime(2026, 6, 3, 0, 0, 0, 0);
            // 
            // cbDateFilter
            // 
            this.cbDateFilter.AutoSize = true;
            this.cbDateFilter.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbDateFilter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(65)))), ((int)(((byte)(85)))));
            this.cbDateFilter.Location = new System.Drawing.Point(8, 6);
            this.cbDateFilter.Name = "cbDateFilter";
            this.cbDateFilter.Size = new System.Drawing.Size(93, 23);
            this.cbDateFilter.TabIndex = 0;
            this.cbDateFilter.Text = "Date Filter";
            this.cbDateFilter.UseVisualStyleBackColor = true;
            this.cbDateFilter.CheckedChanged += new System.EventHandler(this.cbDateFilter_CheckedChanged);
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.CustomFormat = "";
            this.dateTimePickerTo.Enabled = false;
            this.dateTimePickerTo.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerTo.Location = new System.Drawing.Point(149, 57);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(105, 21);
            this.dateTimePickerTo.TabIndex = 24;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(65)))), ((int)(((byte)(85)))), ((int)(((byte)(100)))));
            this.label6.Location = new System.Drawing.Point(149, 34);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(20, 15);
            this.label6.TabIndex = 23;
            this.label6.Text = "To";
            // 
            // btnResetAll
            // 
            this.btnResetAll.Font = new System.Drawing.Font("Segoe UI Semibold", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(65)))), ((int)(((byte)(85)))), ((int)(((byte)(100)))));
            this.btnResetAll.Location = new System.Drawing.Point(25, 488);
            this.btnResetAll.Margin = new System.Windows.Forms.Padding(1);
            this.btnResetAll.Name = "btnResetAll";
            this.btnResetAll.Size = new System.Drawing.Size(79, 32);
            this.btnResetAll.TabIndex = 45;
            this.btnResetAll.Text = "Reset All";
            this.btnResetAll.UseVisualStyleBackColor = true;
            this.btnResetAll.Click += new System.EventHandler(this.btnResetAll_Click);
            // 
            // gbExportFormat
            // 
            this.gbExportFormat.BackColor = System.Drawing.Color.White;
            this.gbExportFormat.Controls.Add(this.panel8);
            this.gbExportFormat.Controls.Add(this.panel9);
            this.gbExportFormat.Controls.Add(this.panel10);
            this.gbExportFormat.Controls.Add(this.panel11);
            this.gbExportFormat.Controls.Add(this.panel12);
            this.gbExportFormat.Controls.Add(this.panel7);
            this.gbExportFormat.Controls.Add(this.panel6);
            this.gbExportFormat.Controls.Add(this.panel5);
            this.gbExportFormat.Controls.Add(this.panel4);
            this.gbExportFormat.Controls.Add(this.panel3);
            this.gbExportFormat.Controls.Add(this.gbSplitOption);
            this.gbExportFormat.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbExportFormat.ForeColor = System.Drawing.Color.Black;
            this.gbExportFormat.Location = new System.Drawing.Point(11, 11);
            this.gbExportFormat.Name = "gbExportFormat";
            this.gbExportFormat.Size = new System.Drawing.Size(704, 207);
            this.gbExportFormat.TabIndex = 41;
            this.gbExportFormat.TabStop = false;
            this.gbExportFormat.Text = "1. Convert To";
            // 
            // panel8
            // 
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel8.Controls.Add(this.rbJson);
            this.panel8.Location = new System.Drawing.Point(565, 92);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(123, 47);
            this.panel8.TabIndex = 40;
            // 
            // rbJson
            // 
            this.rbJson.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            this.rbJson.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbJson.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.rbJson.Image = ((System.Drawing.Image)(resources.GetObject("rbJson.Image")));
            this.rbJson.Location = new System.Drawing.Point(0, 0);
            this.rbJson.Name = "rbJson";
            this.rbJson.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.rbJson.Size = new System.Drawing.Size(121, 45);
            this.rbJson.TabIndex = 38;
            this.rbJson.Text = "  JSON";
            this.rbJson.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbJson.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbJson.UseVisualStyleBackColor = false;
            this.rbJson.CheckedChanged += new System.EventHandler(this.rbJson_CheckedChanged);
            // 
            // panel9
            // 
            this.panel9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel9.Controls.Add(this.rbEmlx);
            this.panel9.Location = new System.Drawing.Point(428, 92);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(123, 47);
            this.panel9.TabIndex = 39;
            // 
            // rbEmlx
            // 
            this.rbEmlx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            this.rbEmlx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbEmlx.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.rbEmlx.Image = ((System.Drawing.Image)(resources.GetObject("rbEmlx.Image")));
            this.rbEmlx.Location = new System.Drawing.Point(0, 0);
            this.rbEmlx.Name = "rbEmlx";
            this.rbEmlx.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.rbEmlx.Size = new System.Drawing.Size(121, 45);
            this.rbEmlx.TabIndex = 37;
            this.rbEmlx.Text = "  EMLX";
            this.rbEmlx.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbEmlx.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbEmlx.UseVisualStyleBackColor = false;
            this.rbEmlx.CheckedChanged += new System.EventHandler(this.rbEmlx_CheckedChanged);
            // 
            // panel10
            // 
            this.panel10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel10.Controls.Add(this.rbTxt);
            this.panel10.Location = new System.Drawing.Point(292, 92);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(123, 47);
            this.panel10.TabIndex = 38;
            // 
            // rbTxt
            // 
            this.rbTxt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            this.rbTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbTxt.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.rbTxt.Image = ((System.Drawing.Image)(resources.GetObject("rbTxt.Image")));
            this.rbTxt.Location = new System.Drawing.Point(0, 0);
            this.rbTxt.Name = "rbTxt";
            this.rbTxt.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.rbTxt.Size = new System.Drawing.Size(121, 45);
            this.rbTxt.TabIndex = 36;
            this.rbTxt.Text = "  TXT";
            this.rbTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbTxt.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbTxt.UseVisualStyleBackColor = false;
            this.rbTxt.CheckedChanged += new System.EventHandler(this.rbTxt_CheckedChanged);
            // 
            // panel11
            // 
            this.panel11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel11.Controls.Add(this.rbDocx);
            this.panel11.Location = new System.Drawing.Point(153, 92);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(123, 47);
            this.panel11.TabIndex = 37;
            // 
            // rbDocx
            // 
            this.rbDocx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            this.rbDocx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbDocx.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.rbDocx.Image = ((System.Drawing.Image)(resources.GetObject("rbDocx.Image")));
            this.rbDocx.Location = new System.Drawing.Point(0, 0);
            this.rbDocx.Name = "rbDocx";
            this.rbDocx.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.rbDocx.Size = new System.Drawing.Size(121, 45);
            this.rbDocx.TabIndex = 35;
            this.rbDocx.Text = "  DOCX";
            this.rbDocx.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbDocx.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbDocx.UseVisualStyleBackColor = false;
            this.rbDocx.CheckedChanged += new System.EventHandler(this.rbDocx_CheckedChanged);
            // 
            // panel12
            // 
            this.panel12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel12.Controls.Add(this.rbHtml);
            this.panel12.Location = new System.Drawing.Point(15, 92);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(123, 47);
            this.panel12.TabIndex = 36;
            // 
            // rbHtml
            // 
            this.rbHtml.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            this.rbHtml.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbHtml.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.rbHtml.Image = ((System.Drawing.Image)(resources.GetObject("rbHtml.Image")));
            this.rbHtml.Location = new System.Drawing.Point(0, 0);
            this.rbHtml.Name = "rbHtml";
            this.rbHtml.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.rbHtml.Size = new System.Drawing.Size(121, 45);
            this.rbHtml.TabIndex = 34;
            this.rbHtml.Text = "  HTML";
            this.rbHtml.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbHtml.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbHtml.UseVisualStyleBackColor = false;
            this.rbHtml.CheckedChanged += new System.EventHandler(this.rbHtml_CheckedChanged);
            // 
            // panel7
            // 
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel7.Controls.Add(this.rbMbox);
            this.panel7.Location = new System.Drawing.Point(566, 31);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(123, 47);
            this.panel7.TabIndex = 35;
            // 
            // rbMbox
            // 
            this.rbMbox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            this.rbMbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbMbox.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.rbMbox.Image = ((System.Drawing.Image)(resources.GetObject("rbMbox.Image")));
            this.rbMbox.Location = new System.Drawing.Point(0, 0);
            this.rbMbox.Name = "rbMbox";
            this.rbMbox.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.rbMbox.Size = new System.Drawing.Size(121, 45);
            this.rbMbox.TabIndex = 33;
            this.rbMbox.TabStop = true;
            this.rbMbox.Text = "  MBOX";
            this.rbMbox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbMbox.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbMbox.UseVisualStyleBackColor = false;
            this.rbMbox.CheckedChanged += new System.EventHandler(this.rbMbox_CheckedChanged);
            // 
            // panel6
            // 
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.rbPdf);
            this.panel6.Location = new System.Drawing.Point(429, 31);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(123, 47);
            this.panel6.TabIndex = 34;
            // 
            // rbPdf
            // 
            this.rbPdf.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            this.rbPdf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbPdf.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.rbPdf.Image = ((System.Drawing.Image)(resources.GetObject("rbPdf.Image")));
            this.rbPdf.Location = new System.Drawing.Point(0, 0);
            this.rbPdf.Name = "rbPdf";
            this.rbPdf.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.rbPdf.Size = new System.Drawing.Size(121, 45);
            this.rbPdf.TabIndex = 32;
            this.rbPdf.TabStop = true;
            this.rbPdf.Text = "  PDF";
            this.rbPdf.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbPdf.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbPdf.UseVisualStyleBackColor = false;
            this.rbPdf.CheckedChanged += new System.EventHandler(this.rbPdf_CheckedChanged);
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.rbMsg);
            this.panel5.Location = new System.Drawing.Point(293, 31);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(123, 47);
            this.panel5.TabIndex = 33;
            // 
            // rbMsg
            // 
            this.rbMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            this.rbMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbMsg.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.rbMsg.Image = ((System.Drawing.Image)(resources.GetObject("rbMsg.Image")));
            this.rbMsg.Location = new System.Drawing.Point(0, 0);
            this.rbMsg.Name = "rbMsg";
            this.rbMsg.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.rbMsg.Size = new System.Drawing.Size(121, 45);
            this.rbMsg.TabIndex = 31;
            this.rbMsg.TabStop = true;
            this.rbMsg.Text = "  MSG";
            this.rbMsg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbMsg.UseVisualStyleBackColor = false;
            this.rbMsg.CheckedChanged += new System.EventHandler(this.rbMsg_CheckedChanged);
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.rbEml);
            this.panel4.Location = new System.Drawing.Point(154, 31);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(123, 47);
            this.panel4.TabIndex = 32;
            // 
            // rbEml
            // 
            this.rbEml.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            this.rbEml.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbEml.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbEml.Image = ((System.Drawing.Image)(resources.GetObject("rbEml.Image")));
            this.rbEml.Location = new System.Drawing.Point(0, 0);
            this.rbEml.Name = "rbEml";
            this.rbEml.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.rbEml.Size = new System.Drawing.Size(121, 45);
            this.rbEml.TabIndex = 30;
            this.rbEml.TabStop = true;
            this.rbEml.Text = "  EML";
            this.rbEml.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbEml.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbEml.UseVisualStyleBackColor = false;
            this.rbEml.CheckedChanged += new System.EventHandler(this.rbEml_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.rbPst);
            this.panel3.Location = new System.Drawing.Point(16, 31);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(123, 47);
            this.panel3.TabIndex = 31;
            // 
            // rbPst
            // 
            this.rbPst.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            this.rbPst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbPst.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbPst.Image = ((System.Drawing.Image)(resources.GetObject("rbPst.Image")));
            this.rbPst.Location = new System.Drawing.Point(0, 0);
            this.rbPst.Name = "rbPst";
            this.rbPst.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.rbPst.Size = new System.Drawing.Size(121, 45);
            this.rbPst.TabIndex = 1;
            this.rbPst.Text = "  PST";
            this.rbPst.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbPst.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbPst.UseVisualStyleBackColor = false;
            this.rbPst.CheckedChanged += new System.EventHandler(this.rbPst_CheckedChanged);
            // 
            // gbSplitOption
            // 
            this.gbSplitOption.Controls.Add(this.cbSplit);
            this.gbSplitOption.Controls.Add(this.numericUpDownSplitSize);
            this.gbSplitOption.Controls.Add(this.label1);
            this.gbSplitOption.Controls.Add(this.comboBoxSplitSizeUnit);
            this.gbSplitOption.Font = new System.Drawing.Font("Arial", 1F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbSplitOption.Location = new System.Drawing.Point(6, 155);
            this.gbSplitOption.Name = "gbSplitOption";
            this.gbSplitOption.Size = new System.Drawing.Size(692, 40);
            this.gbSplitOption.TabIndex = 20;
            this.gbSplitOption.TabStop = false;
            // 
            // cbSplit
            // 
            this.cbSplit.AutoSize = true;
            this.cbSplit.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSplit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(65)))), ((int)(((byte)(85)))));
            this.cbSplit.Location = new System.Drawing.Point(8, 13);
            this.cbSplit.Name = "cbSplit";
            this.cbSplit.Size = new System.Drawing.Size(15, 14);
            this.cbSplit.TabIndex = 32;
            this.cbSplit.UseVisualStyleBackColor = true;
            this.cbSplit.CheckedChanged += new System.EventHandler(this.cbSplit_CheckedChanged);
            // 
            // numericUpDownSplitSize
            // 
            this.numericUpDownSplitSize.Enabled = false;
            this.numericUpDownSplitSize.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownSplitSize.Location = new System.Drawing.Point(182, 11);
            this.numericUpDownSplitSize.Maximum = new decimal(new int[] {
            1023,
            0,
            0,
            0});
            this.numericUpDownSplitSize.Minimum = new decimal(new int[] {
            512,
            0,
            0,
            0});
            this.numericUpDownSplitSize.Name = "numericUpDownSplitSize";
            this.numericUpDownSplitSize.Size = new System.Drawing.Size(54, 21);
            this.numericUpDownSplitSize.TabIndex = 20;
            this.numericUpDownSplitSize.Value = new decimal(new int[] {
            512,
            0,
            0,
            0});
            this.numericUpDownSplitSize.ValueChanged += new System.EventHandler(this.numericUpDownSplitSize_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(65)))), ((int)(((byte)(85)))), ((int)(((byte)(100)))));
            this.label1.Location = new System.Drawing.Point(26, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 19);
            this.label1.TabIndex = 15;
            this.label1.Text = "Split Large Mailbox";
            // 
            // comboBoxSplitSizeUnit
            // 
            this.comboBoxSplitSizeUnit.Enabled = false;
            this.comboBoxSplitSizeUnit.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxSplitSizeUnit.FormattingEnabled = true;
            this.comboBoxSplitSizeUnit.Items.AddRange(new object[] {
            "MB",
            "GB"});
            this.comboBoxSplitSizeUnit.Location = new System.Drawing.Point(242, 11);
            this.comboBoxSplitSizeUnit.Name = "comboBoxSplitSizeUnit";
            this.comboBoxSplitSizeUnit.Size = new System.Drawing.Size(65, 23);
            this.comboBoxSplitSizeUnit.TabIndex = 19;
            this.comboBoxSplitSizeUnit.SelectedIndexChanged += new System.EventHandler(this.comboBoxSplitSizeUnit_SelectedIndexChanged);
            // 
            // gbDestination
            // 
            this.gbDestination.BackColor = System.Drawing.Color.White;
            this.gbDestination.Controls.Add(this.tabControlDestinationSelection);
            this.gbDestination.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbDestination.ForeColor = System.Drawing.Color.Black;
            this.gbDestination.Location = new System.Drawing.Point(11, 361);
            this.gbDestination.Margin = new System.Windows.Forms.Padding(1);
            this.gbDestination.Name = "gbDestination";
            this.gbDestination.Size = new System.Drawing.Size(704, 114);
            this.gbDestination.TabIndex = 43;
            this.gbDestination.TabStop = false;
            this.gbDestination.Text = "3. Choose Destination";
            // 
            // tabControlDestinationSelection
            // 
            this.tabControlDestinationSelection.Controls.Add(this.tabPageLocalSelection);
            this.tabControlDestinationSelection.Controls.Add(this.tabPageNetworkSelection);
            this.tabControlDestinationSelection.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlDestinationSelection.Location = new System.Drawing.Point(6, 28);
            this.tabControlDestinationSelection.Name = "tabControlDestinationSelection";
            this.tabControlDestinationSelection.SelectedIndex = 0;
            this.tabControlDestinationSelection.Size = new System.Drawing.Size(692, 80);
            this.tabControlDestinationSelection.TabIndex = 46;
            // 
            // tabPageLocalSelection
            // 
            this.tabPageLocalSelection.Controls.Add(this.buttonLocalBrowse);
            this.tabPageLocalSelection.Controls.Add(this.tbLocalPath);
            this.tabPageLocalSelection.Location = new System.Drawing.Point(4, 26);
            this.tabPageLocalSelection.Name = "tabPageLocalSelection";
            this.tabPageLocalSelection.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLocalSelection.Size = new System.Drawing.Size(684, 50);
            this.tabPageLocalSelection.TabIndex = 0;
            this.tabPageLocalSelection.Text = "Save to Local Drive";
            this.tabPageLocalSelection.UseVisualStyleBackColor = true;
            // 
            // buttonLocalBrowse
            // 
            this.buttonLocalBrowse.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLocalBrowse.Location = new System.Drawing.Point(598, 11);
            this.buttonLocalBrowse.Margin = new System.Windows.Forms.Padding(1);
            this.buttonLocalBrowse.Name = "buttonLocalBrowse";
            this.buttonLocalBrowse.Size = new System.Drawing.Size(79, 32);
            this.buttonLocalBrowse.TabIndex = 33;
            this.buttonLocalBrowse.Text = "Browse";
            this.buttonLocalBrowse.UseVisualStyleBackColor = true;
            this.buttonLocalBrowse.Click += new System.EventHandler(this.buttonLocalBrowse_Click);
            // 
            // tbLocalPath
            // 
            this.tbLocalPath.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbLocalPath.Location = new System.Drawing.Point(7, 16);
            this.tbLocalPath.Name = "tbLocalPath";
            this.tbLocalPath.ReadOnly = true;
            this.tbLocalPath.Size = new System.Drawing.Size(585, 23);
            this.tbLocalPath.TabIndex = 32;
            // 
            // tabPageNetworkSelection
            // 
            this.tabPageNetworkSelection.Controls.Add(this.btnNetworkBrowse);
            this.tabPageNetworkSelection.Controls.Add(this.tbNetworkPath);
            this.tabPageNetworkSelection.Location = new System.Drawing.Point(4, 26);
            this.tabPageNetworkSelection.Name = "tabPageNetworkSelection";
            this.tabPageNetworkSelection.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageNetworkSelection.Size = new System.Drawing.Size(684, 50);
            this.tabPageNetworkSelection.TabIndex = 1;
            this.tabPageNetworkSelection.Text = "Save to Network Drive";
            this.tabPageNetworkSelection.UseVisualStyleBackColor = true;
            // 
            // btnNetworkBrowse
            // 
            this.btnNetworkBrowse.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNetworkBrowse.Location = new System.Drawing.Point(598, 11);
            this.btnNetworkBrowse.Margin = new System.Windows.Forms.Padding(1);
            this.btnNetworkBrowse.Name = "btnNetworkBrowse";
            this.btnNetworkBrowse.Size = new System.Drawing.Size(79, 32);
            this.btnNetworkBrowse.TabIndex = 36;
            this.btnNetworkBrowse.Text = "Browse";
            this.btnNetworkBrowse.UseVisualStyleBackColor = true;
            this.btnNetworkBrowse.Click += new System.EventHandler(this.btnNetworkBrowse_Click);
            // 
            // tbNetworkPath
            // 
            this.tbNetworkPath.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNetworkPath.Location = new System.Drawing.Point(7, 16);
            this.tbNetworkPath.Name = "tbNetworkPath";
            this.tbNetworkPath.Size = new System.Drawing.Size(585, 23);
            this.tbNetworkPath.TabIndex = 35;
            // 
            // imageListUnChecked
            // 
            this.imageListUnChecked.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListUnChecked.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListUnChecked.ImageStream")));
            this.imageListUnChecked.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListUnChecked.Images.SetKeyName(0, "01_Un_Ch_Pst.png");
            this.imageListUnChecked.Images.SetKeyName(1, "02_Un_Ch_Eml.png");
            this.imageListUnChecked.Images.SetKeyName(2, "03__Un_Ch_Msg.png");
            this.imageListUnChecked.Images.SetKeyName(3, "04_Un_Ch_Pdf.png");
            this.imageListUnChecked.Images.SetKeyName(4, "05_Un_Ch_Mbox.png");
            this.imageListUnChecked.Images.SetKeyName(5, "06_Un_Ch_Html.png");
            this.imageListUnChecked.Images.SetKeyName(6, "07_Un_Ch_Docx.png");
            this.imageListUnChecked.Images.SetKeyName(7, "08_Un_Ch_Txt.png");
            this.imageListUnChecked.Images.SetKeyName(8, "09_Un_Ch_Emlx.png");
            this.imageListUnChecked.Images.SetKeyName(9, "10_Un_Ch_Json.png");
            // 
            // imageListChecked
            // 
            this.imageListChecked.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListChecked.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListChecked.ImageStream")));
            this.imageListChecked.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListChecked.Images.SetKeyName(0, "01_Ch_Pst.png");
            this.imageListChecked.Images.SetKeyName(1, "02_Ch_Eml.png");
            this.imageListChecked.Images.SetKeyName(2, "03_Ch_Msg.png");
            this.imageListChecked.Images.SetKeyName(3, "04_Ch_Pdf.png");
            this.imageListChecked.Images.SetKeyName(4, "05_Ch_Mbox.png");
            this.imageListChecked.Images.SetKeyName(5, "06_Ch_Html.png");
            this.imageListChecked.Images.SetKeyName(6, "07_Ch_Docx.png");
            this.imageListChecked.Images.SetKeyName(7, "08_Ch_Txt.png");
            this.imageListChecked.Images.SetKeyName(8, "09_Ch_Emlx.png");
            this.imageListChecked.Images.SetKeyName(9, "10_Ch_Json.png");
            // 
            // FilterAndExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(729, 534);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FilterAndExport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export Options";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FilterAndExport_FormClosing);
            this.Load += new System.EventHandler(this.FilterAndExport_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.gbFilter.ResumeLayout(false);
            this.gbOtherFilter.ResumeLayout(false);
            this.gbOtherFilter.PerformLayout();
            this.gbDateFilter.ResumeLayout(false);
            this.gbDateFilter.PerformLayout();
            this.gbExportFormat.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.gbSplitOption.ResumeLayout(false);
            this.gbSplitOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSplitSize)).EndInit();
            this.gbDestination.ResumeLayout(false);
            this.tabControlDestinationSelection.ResumeLayout(false);
            this.tabPageLocalSelection.ResumeLayout(false);
            this.tabPageLocalSelection.PerformLayout();
            this.tabPageNetworkSelection.ResumeLayout(false);
            this.tabPageNetworkSelection.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox gbFilter;
        private System.Windows.Forms.CheckBox cbSkipEmptyFolders;
        private System.Windows.Forms.CheckBox cbSkipDeletedItem;
        private System.Windows.Forms.ComboBox comboBoxItemType;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox cbDateFilter;
        private System.Windows.Forms.Button btnStartConversion;
        private System.Windows.Forms.Button btnResetAll;
        private System.Windows.Forms.GroupBox gbExportFormat;
        private System.Windows.Forms.ComboBox comboBoxSplitSizeUnit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbDestination;
        private System.Windows.Forms.Button buttonLocalBrowse;
        private System.Windows.Forms.TextBox tbLocalPath;
        private System.Windows.Forms.GroupBox gbSplitOption;
        private System.Windows.Forms.GroupBox gbDateFilter;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        private System.Windows.Forms.GroupBox gbOtherFilter;
        private System.Windows.Forms.CheckBox cbOtherFilter;
        private System.Windows.Forms.TabControl tabControlDestinationSelection;
        private System.Windows.Forms.TabPage tabPageLocalSelection;
        private System.Windows.Forms.TabPage tabPageNetworkSelection;
        private System.Windows.Forms.ImageList imageListUnChecked;
        private System.Windows.Forms.ImageList imageListChecked;
        private System.Windows.Forms.PictureBox pictureBoxJson;
        private System.Windows.Forms.PictureBox pictureBoxEml;
        private System.Windows.Forms.Button btnNetworkBrowse;
        private System.Windows.Forms.TextBox tbNetworkPath;
        private System.Windows.Forms.NumericUpDown numericUpDownSplitSize;
        private System.Windows.Forms.RadioButton rbJson;
        private System.Windows.Forms.CheckBox cbSplit;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.RadioButton rbEmlx;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.RadioButton rbTxt;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.RadioButton rbDocx;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.RadioButton rbHtml;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.RadioButton rbMbox;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.RadioButton rbPdf;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.RadioButton rbMsg;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.RadioButton rbEml;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton rbPst;
    }
}
