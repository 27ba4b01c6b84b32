/*
 * Lets the user pick a report kind, a date range and a set of activity types, then loads the
 * matching data and shows it in a ReportViewer through an embedded RDLC definition. Picking a
 * report, or calling SetReportTypeAndRunReport, sets _ReportType. SetParameterPanelMode then shows
 * the filter panels that report uses, and ShowReport sends the work to one Display method. Each
 * Display method queries a DataSet, resolves the user name, configures the viewer and records
 * mReportOutFileName, which the PDF and Excel exports later use as their proposed file name. The
 * activity checklist must be filled before any report can run.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;
using DataAccess;
using LogWriter;
using Microsoft.Reporting.WinForms;
using TaskTracker.DatabaseObjects;
using TaskTracker.Reports;

using Printing = System.Drawing.Printing;
using Diagnostics = System.Diagnostics;
using Data = System.Data;
using Win = System.Windows.Forms;

#endregion

namespace TaskTracker.Forms
{
    /// <summary>
    /// Report child window: the left side of the split container holds the selection and filter
    /// controls, and the right side holds the viewer.
    /// </summary>
    public class ReportForm : Form
    {
        private IContainer components;
        private ReportViewer reportViewer;
        private BindingSource reportDataSetBindingSource;
        private Reports.TimeSpentRepDataSet TimeSpentRepDS;
        private Win.Panel OptionsPanel;
        private Win.Button ReportButton;
        private Win.Button BackButton;
        private Win.CheckBox ShowDetailsCheckBox;
        private Win.CheckedListBox ActivityCheckBox;
        private Win.Panel ListPanel;
        private Win.Label Prompt;
        private Win.ComboBox ReportName;
        private Win.Panel ParamsPanel;
        private Win.Label ActivityTypesLabel;
        private Win.Panel ViewOptionsPanel;
        private JobTrackingControls.TimeRangeControl TRC;
        private Win.SplitContainer splitContainer1;
        private Win.CheckBox UserLimit;
        private Win.MenuStrip reportMenu;
        private Win.ToolStripMenuItem fileMenu;
        private Win.ToolStripMenuItem printMenuItem;
        private Win.ToolStripMenuItem printPreviewMenuItem;
        private Win.ToolStripMenuItem pageSetupMenuItem;
        private Win.ToolStripMenuItem exportPdfMenuItem;
        private Win.ToolStripMenuItem exportExcelMenuItem;
        private Win.ToolStripSeparator fileMenuSeparator;
        /// <summary>
        /// Current report kind. It decides which panels are visible and which Display method
        /// ShowReport calls. It is set through the property, by SetReportTypeAndRunReport, or by
        /// the user's combo selection.
        /// </summary>
        private ReportType _ReportType;
        /// <summary>
        /// True only while SetReportTypeAndRunReport changes ReportName.SelectedIndex, so
        /// ReportName_SelectedIndexChanged returns early instead of doing the panel update that
        /// this method performs itself.
        /// </summary>
        private bool mReportSelectionIsProgramatic = false;
        /// <summary>
        /// Base name for export files, such as "TimeSpentByTask_All Dates". It stays empty until a
        /// Display method gets data, so an export before that proposes just ".pdf" or ".xls".
        /// </summary>
        private string mReportOutFileName = string.Empty;

        #region Constructor

        public ReportForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Clean Up Any Resources Being Used

        /// <summary>
        /// Disposes the designer container, which owns the binding source created in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The viewer starts bound to table "Table" of TimeSpentRepDS under the data source name
        /// "TimeSpentReportDS", with TimeSpentByTask.rdlc; the Display methods replace this setup.
        /// The hidden reportMenu's File item uses MatchOnly, so only its children, inserted at
        /// merge indexes 0 to 5, are added to a File menu it matches.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportForm));
            this.reportDataSetBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.TimeSpentRepDS = new TaskTracker.Reports.TimeSpentRepDataSet();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.OptionsPanel = new System.Windows.Forms.Panel();
            this.UserLimit = new System.Windows.Forms.CheckBox();
            this.ActivityTypesLabel = new System.Windows.Forms.Label();
            this.ActivityCheckBox = new System.Windows.Forms.CheckedListBox();
            this.ShowDetailsCheckBox = new System.Windows.Forms.CheckBox();
            this.BackButton = new System.Windows.Forms.Button();
            this.ReportButton = new System.Windows.Forms.Button();
            this.ParamsPanel = new System.Windows.Forms.Panel();
            this.ReportName = new System.Windows.Forms.ComboBox();
            this.Prompt = new System.Windows.Forms.Label();
            this.ListPanel = new System.Windows.Forms.Panel();
            this.TRC = new JobTrackingControls.TimeRangeControl();
            this.ViewOptionsPanel = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.reportMenu = new System.Windows.Forms.MenuStrip();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.printMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreviewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pageSetupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportPdfMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportExcelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            ((System.ComponentModel.ISupportInitialize)(this.reportDataSetBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeSpentRepDS)).BeginInit();
            this.OptionsPanel.SuspendLayout();
            this.ParamsPanel.SuspendLayout();
            this.ListPanel.SuspendLayout();
            this.ViewOptionsPanel.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // reportDataSetBindingSource
            // 
            this.reportDataSetBindingSource.DataMember = "Table";
            this.reportDataSetBindingSource.DataSource = this.TimeSpentRepDS;
            // 
            // TimeSpentRepDS
            // 
            this.TimeSpentRepDS.DataSetName = "TimeSpentRepDataSet";
            this.TimeSpentRepDS.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer
            // 
            this.reportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "TimeSpentReportDS";
            reportDataSource1.Value = this.reportDataSetBindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "TaskTracker.Reports.TimeSpentByTask.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(7, 7);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.Size = new System.Drawing.Size(581, 512);
            this.reportViewer.TabIndex = 0;
            // 
            // OptionsPanel
            // 
            this.OptionsPanel.Controls.Add(this.UserLimit);
            this.OptionsPanel.Controls.Add(this.ActivityTypesLabel);
            this.OptionsPanel.Controls.Add(this.ActivityCheckBox);
            this.OptionsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.OptionsPanel.Location = new System.Drawing.Point(0, 297);
            this.OptionsPanel.Name = "OptionsPanel";
            this.OptionsPanel.Size = new System.Drawing.Size(199, 135);
            this.OptionsPanel.TabIndex = 1;
            // 
            // UserLimit
            // 
            this.UserLimit.AutoSize = true;
            this.UserLimit.Location = new System.Drawing.Point(15, 23);
            this.UserLimit.Name = "UserLimit";
            this.UserLimit.Size = new System.Drawing.Size(99, 17);
            this.UserLimit.TabIndex = 6;
            this.UserLimit.Text = "User Specific";
            this.UserLimit.UseVisualStyleBackColor = true;
            this.UserLimit.CheckedChanged += new System.EventHandler(this.UserLimit_CheckedChanged);
            // 
            // ActivityTypesLabel
            // 
            this.ActivityTypesLabel.AutoSize = true;
            this.ActivityTypesLabel.Location = new System.Drawing.Point(14, 5);
            this.ActivityTypesLabel.Name = "ActivityTypesLabel";
            this.ActivityTypesLabel.Size = new System.Drawing.Size(156, 13);
            this.ActivityTypesLabel.TabIndex = 5;
            this.ActivityTypesLabel.Text = "Limit to these Activity Types:";
            // 
            // ActivityCheckBox
            // 
            this.ActivityCheckBox.FormattingEnabled = true;
            this.ActivityCheckBox.Location = new System.Drawing.Point(12, 45);
            this.ActivityCheckBox.Name = "ActivityCheckBox";
            this.ActivityCheckBox.Size = new System.Drawing.Size(176, 79);
            this.ActivityCheckBox.TabIndex = 1;
            // 
            // ShowDetailsCheckBox
            // 
            this.ShowDetailsCheckBox.AutoSize = true;
            this.ShowDetailsCheckBox.Checked = true;
            this.ShowDetailsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ShowDetailsCheckBox.Location = new System.Drawing.Point(16, 4);
            this.ShowDetailsCheckBox.Name = "ShowDetailsCheckBox";
            this.ShowDetailsCheckBox.Size = new System.Drawing.Size(133, 17);
            this.ShowDetailsCheckBox.TabIndex = 4;
            this.ShowDetailsCheckBox.Text = "Show Task Details?";
            this.ShowDetailsCheckBox.UseVisualStyleBackColor = true;
            // 
            // BackButton
            // 
            this.BackButton.Location = new System.Drawing.Point(12, 87);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(176, 23);
            this.BackButton.TabIndex = 1;
            this.BackButton.Tag = "";
            this.BackButton.Text = "Return to Tracker";
            this.BackButton.UseVisualStyleBackColor = true;
            this.BackButton.Click += new System.EventHandler(this.BackButton_Click);
            // 
            // ReportButton
            // 
            this.ReportButton.Location = new System.Drawing.Point(12, 60);
            this.ReportButton.Name = "ReportButton";
            this.ReportButton.Size = new System.Drawing.Size(176, 23);
            this.ReportButton.TabIndex = 0;
            this.ReportButton.Text = "Show Report";
            this.ReportButton.UseVisualStyleBackColor = true;
            this.ReportButton.Click += new System.EventHandler(this.ReportButton_Click);
            // 
            // ParamsPanel
            // 
            this.ParamsPanel.BackColor = System.Drawing.SystemColors.Control;
            this.ParamsPanel.Controls.Add(this.ReportName);
            this.ParamsPanel.Controls.Add(this.Prompt);
            this.ParamsPanel.Controls.Add(this.BackButton);
            this.ParamsPanel.Controls.Add(this.ReportButton);
            this.ParamsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ParamsPanel.Location = new System.Drawing.Point(0, 0);
            this.ParamsPanel.Name = "ParamsPanel";
            this.ParamsPanel.Size = new System.Drawing.Size(199, 116);
            this.ParamsPanel.TabIndex = 2;
            // 
            // ReportName
            // 
            this.ReportName.FormattingEnabled = true;
            this.ReportName.Location = new System.Drawing.Point(12, 33);
            this.ReportName.Name = "ReportName";
            this.ReportName.Size = new System.Drawing.Size(176, 21);
            this.ReportName.Sorted = true;
            this.ReportName.TabIndex = 1;
            this.ReportName.SelectedIndexChanged += new System.EventHandler(this.ReportName_SelectedIndexChanged);
            // 
            // Prompt
            // 
            this.Prompt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Prompt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Prompt.Location = new System.Drawing.Point(8, 9);
            this.Prompt.Name = "Prompt";
            this.Prompt.Size = new System.Drawing.Size(99, 16);
            this.Prompt.TabIndex = 0;
            this.Prompt.Text = "Report Selection";
            this.Prompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ListPanel
            // 
            this.ListPanel.Controls.Add(this.TRC);
            this.ListPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ListPanel.Location = new System.Drawing.Point(0, 116);
            this.ListPanel.Name = "ListPanel";
            this.ListPanel.Size = new System.Drawing.Size(199, 159);
            this.ListPanel.TabIndex = 4;
            // 
            // TRC
            // 
            this.TRC.Dock = System.Windows.Forms.DockStyle.Top;
            this.TRC.LayoutOrientation = JobTrackingControls.TimeRangeControl.LayoutDirection.Vertical;
            this.TRC.Location = new System.Drawing.Point(0, 0);
            this.TRC.Name = "TRC";
            this.TRC.Size = new System.Drawing.Size(199, 156);
            this.TRC.TabIndex = 0;
            // 
            // ViewOptionsPanel
            // 
            this.ViewOptionsPanel.Controls.Add(this.ShowDetailsCheckBox);
            this.ViewOptionsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ViewOptionsPanel.Location = new System.Drawing.Point(0, 275);
            this.ViewOptionsPanel.Name = "ViewOptionsPanel";
            this.ViewOptionsPanel.Size = new System.Drawing.Size(199, 22);
            this.ViewOptionsPanel.TabIndex = 5;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.OptionsPanel);
            this.splitContainer1.Panel1.Controls.Add(this.ViewOptionsPanel);
            this.splitContainer1.Panel1.Controls.Add(this.ListPanel);
            this.splitContainer1.Panel1.Controls.Add(this.ParamsPanel);
            this.splitContainer1.Panel1MinSize = 203;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.reportViewer);
            this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(7);
            this.splitContainer1.Size = new System.Drawing.Size(806, 530);
            this.splitContainer1.SplitterDistance = 203;
            this.splitContainer1.TabIndex = 6;
            // 
            // reportMenu (merged into the main window's File menu while the report is the active child)
            // 
            this.reportMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu});
            this.reportMenu.Name = "reportMenu";
            this.reportMenu.Visible = false;
            // 
            // fileMenu
            // 
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printMenuItem,
            this.printPreviewMenuItem,
            this.pageSetupMenuItem,
            this.exportPdfMenuItem,
            this.exportExcelMenuItem,
            this.fileMenuSeparator});
            this.fileMenu.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.fileMenu.Name = "fileMenu";
            this.fileMenu.Text = "&File";
            // 
            // printMenuItem
            // 
            this.printMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.printMenuItem.MergeIndex = 0;
            this.printMenuItem.Name = "printMenuItem";
            this.printMenuItem.Text = "&Print...";
            this.printMenuItem.Click += new System.EventHandler(this.printMenuItem_Click);
            // 
            // printPreviewMenuItem
            // 
            this.printPreviewMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.printPreviewMenuItem.MergeIndex = 1;
            this.printPreviewMenuItem.Name = "printPreviewMenuItem";
            this.printPreviewMenuItem.Text = "Print Pre&view...";
            this.printPreviewMenuItem.Click += new System.EventHandler(this.printPreviewMenuItem_Click);
            // 
            // pageSetupMenuItem
            // 
            this.pageSetupMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.pageSetupMenuItem.MergeIndex = 2;
            this.pageSetupMenuItem.Name = "pageSetupMenuItem";
            this.pageSetupMenuItem.Text = "Page Set&up...";
            this.pageSetupMenuItem.Click += new System.EventHandler(this.pageSetupMenuItem_Click);
            // 
            // exportPdfMenuItem
            // 
            this.exportPdfMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.exportPdfMenuItem.MergeIndex = 3;
            this.exportPdfMenuItem.Name = "exportPdfMenuItem";
            this.exportPdfMenuItem.Text = "Export as P&DF...";
            this.exportPdfMenuItem.Click += new System.EventHandler(this.exportPdfMenuItem_Click);
            // 
            // exportExcelMenuItem
            // 
            this.exportExcelMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.exportExcelMenuItem.MergeIndex = 4;
            this.exportExcelMenuItem.Name = "exportExcelMenuItem";
            this.exportExcelMenuItem.Text = "Export as &Excel...";
            this.exportExcelMenuItem.Click += new System.EventHandler(this.exportExcelMenuItem_Click);
            // 
            // fileMenuSeparator
            // 
            this.fileMenuSeparator.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.fileMenuSeparator.MergeIndex = 5;
            this.fileMenuSeparator.Name = "fileMenuSeparator";
            // 
            // ReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(806, 530);
            this.ControlBox = false;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.reportMenu);
            this.MainMenuStrip = this.reportMenu;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "ReportForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "ReportForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.ReportForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.reportDataSetBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeSpentRepDS)).EndInit();
            this.OptionsPanel.ResumeLayout(false);
            this.OptionsPanel.PerformLayout();
            this.ParamsPanel.ResumeLayout(false);
            this.ListPanel.ResumeLayout(false);
            this.ViewOptionsPanel.ResumeLayout(false);
            this.ViewOptionsPanel.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Methods

        #region Public Methods

        #region ReportType Property

        /// <summary>
        /// Setting this only stores the value: neither the combo nor the panels change.
        /// ReportForm_Load reads _ReportType to preselect the combo, so set it before the form
        /// loads to choose the report shown first.
        /// </summary>
        public ReportType FormReportType
        {
            get { return _ReportType; }
            set
            {
                _ReportType = value;
            }
        }

        #endregion

        #region SetReportTypeAndRunReport

        /// <summary>
        /// Can be called before the form loads: it fills the activity list on demand. It then
        /// selects the matching combo entry, sets up the panels and runs the report. If no combo
        /// item matches, for example because Load has not filled the combo yet, the selection stays
        /// as it was, but the report still runs for the given type.
        /// </summary>
        public void SetReportTypeAndRunReport(ReportType reportType)
        {
            if(this.ActivityCheckBox.Items.Count == 0) this.LoadAllowedActivityTypes();
            this.mReportSelectionIsProgramatic = true;
            this._ReportType = reportType;
            for (int i = 0; i < this.ReportName.Items.Count; i++)
            {
                // Combo items are NamedInteger objects whose Value holds the ReportType as an
                // integer.
                if (this._ReportType == (ReportType)((NamedInteger)this.ReportName.Items[i]).Value)
                {
                    this.ReportName.SelectedIndex = i;
                    break;
                }
            }
            // Panel mode runs before ShowReport. For Time_Spent_by_Task and Estimate_Accuracy it
            // rechecks every activity type, so those reports cover all types whatever the user had
            // unchecked.
            this.SetParameterPanelMode();
            this.ShowReport();
            this.mReportSelectionIsProgramatic = false;
        }

        #endregion

        #region ShowPrintDialog

        /// <summary>
        /// Delegates to the viewer's own print dialog for the report currently rendered.
        /// </summary>
        public void ShowPrintDialog()
        {
            this.reportViewer.PrintDialog();
        }

        #endregion

        #region ShowPageSetupDialog

        public void ShowPageSetupDialog()
        {
            this.reportViewer.PageSetupDialog();
        }

        #endregion

        #region ShowPrintPreviewDialog

        /// <summary>
        /// Walks the viewer's child controls for a control named "menuStrip" and clicks any
        /// top-level item named "Print Preview". If nothing matches, nothing happens.
        /// </summary>
        public void ShowPrintPreviewDialog()
        {
            this.ClickMenuStripItemByName(this.reportViewer, "Print Preview", 0);
        }

        #endregion

        #region ExportAsPdf

        /// <summary>
        /// Asks for a target path, renders the current LocalReport to PDF bytes, writes them to
        /// that file, then starts a process on the saved file name.
        /// </summary>
        public void ExportAsPdf()
        {
            Microsoft.Reporting.WinForms.LocalReport lr = this.reportViewer.LocalReport;
            string outputFile = this.mReportOutFileName + ".pdf";
            // GetFileName also prefixes "\Report Output\", so the dialog starts in
            // UserAppDataPath\Report Output\Report Output.
            string rootDir = "Report Output";
            string filter = "PDF Files (*.pdf)|*.pdf";
            bool canSave = false;
            // canSave is false when the dialog is cancelled or GetFileName fails, and nothing is
            // rendered in those cases.
            string fileName = this.GetFileName(outputFile, filter, rootDir, ref canSave);
            if (!canSave)
                return;
            Microsoft.Reporting.WinForms.Warning[] warnings;
            string[] streams;
            string mimetype = "";
            string encoding = "";
            string extension = "";
            string deviceInfo = "";
            // An empty deviceInfo leaves the PDF renderer at its defaults. The warnings and stream
            // names it returns are not inspected.
            byte[] bytes = lr.Render("PDF", deviceInfo, out mimetype, out encoding, out extension, out streams, out warnings);
            // FileMode.Create truncates an existing file; by default SaveFileDialog asks before an
            // existing file is chosen.
            FileStream fs = new FileStream(fileName, System.IO.FileMode.Create);
            fs.Write(bytes, 0, bytes.Length);
            fs.Close();

            Diagnostics.Process proc = new Diagnostics.Process();
            proc.StartInfo.FileName = fileName;
            bool gotStarted = proc.Start();
        }

        #endregion

        #region ExportAsExcel

        /// <summary>
        /// Same flow as ExportAsPdf, but it renders the "Excel" format with a null deviceInfo and
        /// proposes an .xls name.
        /// </summary>
        public void ExportAsExcel()
        {
            Microsoft.Reporting.WinForms.LocalReport lr = this.reportViewer.LocalReport;
            string outputFile = this.mReportOutFileName + ".xls";
            string rootDir = "Report Output";
            string filter = "Excel Files|*.xls";
            bool canSave = false;
            string fileName = this.GetFileName(outputFile, filter, rootDir, ref canSave);
            if (!canSave)
                return;
            Microsoft.Reporting.WinForms.Warning[] warnings;
            string[] streams;
            string mimetype;
            string encoding;
            string extension = "";
            byte[] bytes = lr.Render("Excel", null, out mimetype, out encoding, out extension, out streams, out warnings);
            FileStream fs = new FileStream(fileName, System.IO.FileMode.Create);
            fs.Write(bytes, 0, bytes.Length);
            fs.Close();

            Diagnostics.Process proc = new Diagnostics.Process();
            proc.StartInfo.FileName = fileName;
             bool gotStarted = proc.Start();
        }


        #endregion

        #endregion

        #region Private Methods

        #region LoadAllowedActivityTypes

        /// <summary>
        /// Refills the checklist with every ActivityType loaded from the database and checks each
        /// one, so every call resets the user's choices to all checked. Items are the ActivityType
        /// objects themselves, and ActivityTypeList reads their ID directly.
        /// </summary>
        private void LoadAllowedActivityTypes()
        {

            this.ActivityCheckBox.Items.Clear();
            this.ActivityCheckBox.DisplayMember = "ActivityTypeName";
            this.ActivityCheckBox.ValueMember = "ID";
            ActivityTypes allActivityTypes = new ActivityTypes();
            allActivityTypes.LoadActivityTypesFromDB();
            foreach (ActivityType item in allActivityTypes)
            {
                this.ActivityCheckBox.Items.Add(item);
                this.ActivityCheckBox.SetItemChecked(this.ActivityCheckBox.Items.Count - 1, true);
            }
        }

        #endregion

        #region ActivityTypeList

        /// <summary>
        /// Returns the IDs, as strings and in list order, of items whose state is exactly Checked.
        /// For example, with three items and the second unchecked, it returns two IDs. It returns
        /// an empty array when nothing is checked, which ShowReport refuses.
        /// </summary>
        private string[] ActivityTypeList()
        {
            List<string> tempArray = new List<string>();
            for (int i = 0; i < this.ActivityCheckBox.Items.Count; i++)
            {
                if(this.ActivityCheckBox.GetItemCheckState(i) == CheckState.Checked)
                    tempArray.Add(((ActivityType)this.ActivityCheckBox.Items[i]).ID.ToString());
            }
            return tempArray.ToArray();
        }

        #endregion

        #region CheckAllActivityTypes

        /// <summary>
        /// Gives every item the same state. The panel modes pass Checked; UserLimit passes its own
        /// state, so unchecking it clears the whole list.
        /// </summary>
        private void CheckAllActivityTypes(CheckState ValueToSet)
        {
            for (int i = 0; i < this.ActivityCheckBox.Items.Count; i++)
                this.ActivityCheckBox.SetItemCheckState(i, ValueToSet);
        }

        #endregion

        #region GetFileName
        /// <summary>
        /// This method generates the file name for the Save As dialog.
        /// </summary>
        /// <param name="defaultFileName">File name the dialog proposes.</param>
        /// <param name="filter">Filter of the dialog; a name typed without an extension gets the filter's.</param>
        /// <param name="outputFolder">Folder below the report output folder that the dialog starts in.</param>
        /// <param name="canSave">Set to true when the user did not cancel the dialog.</param>
        /// <returns>The file name chosen in the dialog.</returns>
        private string GetFileName(string defaultFileName, string filter, string outputFolder,
            ref Boolean canSave)
        {

            try
            {
                // The folder path is built by plain string concatenation. A missing folder,
                // including any missing parent folders, is created so the dialog can open there.
                if (!Directory.Exists(System.Windows.Forms.Application.UserAppDataPath + @"\Report Output\" + outputFolder))
                {
                    DirectoryInfo di = Directory.CreateDirectory(System.Windows.Forms.Application.UserAppDataPath + @"\Report Output\" + outputFolder);
                }

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = filter;
                saveFileDialog.InitialDirectory = System.Windows.Forms.Application.UserAppDataPath + @"\Report Output\" + outputFolder;
                saveFileDialog.FileName = defaultFileName;
                DialogResult saveResult = saveFileDialog.ShowDialog();
                // Only Cancel counts as a refusal; any other dialog result allows the save.
                if (saveResult == DialogResult.Cancel)
                {
                    canSave = false;
                }
                else
                {
                    canSave = true;
                }
                // FileName is read even after Cancel, so callers must test canSave rather than the
                // returned string.
                string selectedFileName = saveFileDialog.FileName;
                saveFileDialog.Dispose();
                return selectedFileName;
            }
            catch (Exception ex)
            {
                // Any exception, from creating the folder or from the dialog, is logged and shown;
                // the method then returns an empty name with canSave false.
                LogWriter.LogWriter.WriteErrorLogEntry(ex);
                System.Windows.Forms.MessageBox.Show(ex.Message, "get file name error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                canSave = false;
                return string.Empty;
            }
        }

        #endregion

        #region ClickMenuStripItemByName

        /// <summary>
        /// Starts the search with layer -1.
        /// </summary>
        private void ClickMenuStripItemByName(Control mainCtl, string controlName)
        {
            ClickMenuStripItemByName(mainCtl, controlName, -1);
        }

        /// <summary>
        /// Depth-first walk over the whole control tree. Each control named "menuStrip" is treated
        /// as a ToolStrip, and all its top-level items whose Name equals controlName are clicked;
        /// the walk then recurses into every child, the strip included. layer only grows by 3 per
        /// level. Any exception is logged and ends the walk at that level.
        /// </summary>
        private void ClickMenuStripItemByName(Control mainCtl, string controlName, int layer)
        {
            string temp = string.Empty;
            if (layer >= 0)
                temp = new string(' ', layer);
            try
            {
                foreach(Control ctl in mainCtl.Controls)
                {
                    if (ctl.Name.Equals("menuStrip"))
                    {
                        ToolStrip strip = (ToolStrip)ctl;
                        for (int j = 0; j < strip.Items.Count; j++)
                            if (strip.Items[j].Name == controlName) strip.Items[j].PerformClick();
                    }
                    ClickMenuStripItemByName(ctl, controlName, layer + 3);
                }
            }
            catch (Exception ex)
            {
                LogWriter.LogWriter.WriteErrorLogEntry(ex);
            }
        }

        #endregion
              
        #region SetParameterPanelMode

        /// <summary>
        /// ListPanel, which holds the time range, is always shown. ViewOptionsPanel (the details
        /// checkbox) appears for Time_Entry and for unlisted types. OptionsPanel (the activity
        /// filter) is hidden for Time_Spent_by_Task and Estimate_Accuracy. When the filter is
        /// hidden, all types are checked so a filter the user cannot see does not narrow the data.
        /// A hidden details checkbox still keeps its last value, and the Display methods still pass
        /// it.
        /// </summary>
        private void SetParameterPanelMode()
        {
            switch (this._ReportType)
            {
                case ReportType.Time_Spent_by_Task:
                    this.ListPanel.Visible = true;
                    this.ViewOptionsPanel.Visible = false;
                    this.CheckAllActivityTypes(CheckState.Checked);
                    this.OptionsPanel.Visible = false;
                    break;

                case ReportType.Time_Spent_by_Activity:
                    this.ListPanel.Visible = true;
                    this.ViewOptionsPanel.Visible = false;
                    this.OptionsPanel.Visible = true;
                    break;

                case ReportType.Time_Entry:
                    this.ListPanel.Visible = true;
                    this.ViewOptionsPanel.Visible = true;
                    this.OptionsPanel.Visible = true;
                    break;

                case ReportType.Estimate_Accuracy:
                    this.ListPanel.Visible = true;
                    this.ViewOptionsPanel.Visible = false;
                    this.CheckAllActivityTypes(CheckState.Checked);
                    this.OptionsPanel.Visible = false;
                    break;

                default:
                    this.ListPanel.Visible = true;
                    this.ViewOptionsPanel.Visible = true;
                    this.OptionsPanel.Visible = true;
                    break;

            }
            // Repaints at once so the panel layout changes show before any report runs.
            this.Refresh();
        }

        #endregion

        #region ShowReport

        /// <summary>
        /// Returns silently when no activity types are loaded and warns when none is checked. A
        /// ReportType value not listed in the switch does nothing.
        /// </summary>
        private void ShowReport()
        {
            if (this.ActivityCheckBox.Items.Count == 0)
                return;
            string[] activityTypes = this.ActivityTypeList();
            if (activityTypes.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("You have no effort type(s) selected.  Unable to generate report.", "Warning!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return;
            }
            switch(this._ReportType)
            {
                case ReportType.Time_Spent_by_Task:
                    {
                        this.DisplayTimeSpentByTask();
                        break;
                    }

                case ReportType.Time_Spent_by_Activity:
                    {
                        this.DisplayTimeSpentByActivity();
                        break;
                    }
                    
                case ReportType.Time_Entry:
                    {
                        this.DisplayByTimeEntry();
                        break;
                    }
                case ReportType.Estimate_Accuracy:
                    {
                        this.DisplayEstimateAccuracyByTask();
                        break;
                    }
            }
        }

 
        #endregion

        #region DisplayTimeSpentByTask

        /// <summary>
        /// The four Display methods share one pipeline: read the range from TRC, collect the
        /// checked activity IDs, query a DataSet, resolve the user name, build the date label,
        /// configure the viewer and refresh it. If the query returns null, the viewer and
        /// mReportOutFileName keep the previous report.
        /// </summary>
        private void DisplayTimeSpentByTask()
        {
            DateTime startDate = this.TRC.Start;
            DateTime endDate = this.TRC.End;
            string[] activityTypes = this.ActivityTypeList();
            DataSet reportData = DataAccess.DataAccess.GetSummaryTimeSpent(startDate, endDate, this.ShowDetailsCheckBox.Checked, activityTypes);
            string timeUser = string.Empty;
            Settings settings = new Settings();
            // settings.xml in UserAppDataPath can override the user name. When its UserName is
            // null or empty, the Windows account name of the running process is used instead.
            settings = (Settings)DataAccess.DataAccess.GetObjectFromFile(settings, settings.GetType(), System.Windows.Forms.Application.UserAppDataPath + "\\settings.xml");
            if (string.IsNullOrEmpty(settings.UserName))
                timeUser = WindowsIdentity.GetCurrent().Name;
            else
                timeUser = settings.UserName;
            if (reportData != null)
            {
                string dateRange = "All Dates";
                // The label is "All Dates" only when both dates equal TRC's min and max bounds. If
                // only one end differs, the label becomes "start - end", with both dates formatted
                // as DefDate.
                if (startDate.Date != DateTime.Parse(this.TRC.MinDateString) || endDate.Date != DateTime.Parse(this.TRC.MaxDateString))
                    dateRange = startDate.ToString(App.UiHelpers.DefDate) + " - " + endDate.ToString(App.UiHelpers.DefDate);
                List<ReportUpdateDefinition> updates = new List<ReportUpdateDefinition>();
                // Both updates target the same report item, "ReportRange", setting its DateRange
                // and TimeUser values. They are passed to ConfigureReport together with the
                // dataset name the report definition is bound to.
                updates.Add(new ReportUpdateDefinition("ReportRange", "DateRange", dateRange));
                updates.Add(new ReportUpdateDefinition("ReportRange", "TimeUser", timeUser));
                App.ReportHelper.ConfigureReport(this.reportViewer, "TaskTracker.Reports.TimeSpentByTask.rdlc", reportData, "TimeSpentReportDS", updates);
                this.reportViewer.RefreshReport();
                // Replaces "/", ":" and "-" with "_" but leaves spaces. For example, "a/b/c -
                // d/e/f" becomes "a_b_c _ d_e_f", and "All Dates" stays as it is.
                this.mReportOutFileName = "TimeSpentByTask_" + dateRange.Replace("/", "_").Replace(":", "_").Replace("-", "_");
            }
        }

        #endregion

        #region DisplayTimeSpentByActivity

        /// <summary>
        /// Same pipeline as DisplayTimeSpentByTask, but the query takes no details flag and the
        /// viewer gets TimeSpentByActivity.rdlc.
        /// </summary>
        private void DisplayTimeSpentByActivity()
        {
            DateTime startDate = this.TRC.Start;
            DateTime endDate = this.TRC.End;
            string[] activityTypes = this.ActivityTypeList();
            DataSet reportData = DataAccess.DataAccess.GetTimeSpentByActivity(startDate, endDate, activityTypes);
            string timeUser = string.Empty;
            Settings settings = new Settings();
            settings = (Settings)DataAccess.DataAccess.GetObjectFromFile(settings, settings.GetType(), System.Windows.Forms.Application.UserAppDataPath + "\\settings.xml");
            if (string.IsNullOrEmpty(settings.UserName))
                timeUser = WindowsIdentity.GetCurrent().Name;
            else
                timeUser = settings.UserName;
            if (reportData != null)
            {
                string dateRange = "All Dates";
                if (startDate.Date != DateTime.Parse(this.TRC.MinDateString) || endDate.Date != DateTime.Parse(this.TRC.MaxDateString))
                    dateRange = startDate.ToString(App.UiHelpers.DefDate) + " - " + endDate.ToString(App.UiHelpers.DefDate);
                List<ReportUpdateDefinition> updates = new List<ReportUpdateDefinition>();
                updates.Add(new ReportUpdateDefinition("ReportRange", "DateRange", dateRange));
                updates.Add(new ReportUpdateDefinition("ReportRange", "TimeUser", timeUser));
                App.ReportHelper.ConfigureReport(this.reportViewer, "TaskTracker.Reports.TimeSpentByActivity.rdlc", reportData, "TimeSpentReportDS", updates);
                this.reportViewer.RefreshReport();
                this.mReportOutFileName = "TimeSpentByActivity_" + dateRange.Replace("/", "_").Replace(":", "_").Replace("-", "_");
            }
        }

        #endregion

        #region DisplayByTimeEntry

        /// <summary>
        /// Same pipeline, except the date label and the user name are resolved before the query
        /// runs. It uses ByTimeEntry.rdlc and passes the details flag.
        /// </summary>
        private void DisplayByTimeEntry()
        {
            DateTime startDate = this.TRC.Start;
            DateTime endDate = this.TRC.End;
            string dateRange = "All Dates";
            if (startDate.Date != DateTime.Parse(this.TRC.MinDateString) || endDate.Date != DateTime.Parse(this.TRC.MaxDateString))
                dateRange = startDate.ToString(App.UiHelpers.DefDate) + " - " + endDate.ToString(App.UiHelpers.DefDate);
            string[] activityTypes = this.ActivityTypeList();
            string timeUser = string.Empty;
            Settings settings = new Settings();
            settings = (Settings)DataAccess.DataAccess.GetObjectFromFile(settings, settings.GetType(), System.Windows.Forms.Application.UserAppDataPath + "\\settings.xml");
            if (string.IsNullOrEmpty(settings.UserName))
                timeUser = WindowsIdentity.GetCurrent().Name;
            else
                timeUser = settings.UserName;
            DataSet reportData = DataAccess.DataAccess.GetTimeEntries(startDate, endDate, this.ShowDetailsCheckBox.Checked, activityTypes);
            if (reportData != null)
            {
                List<ReportUpdateDefinition> updates = new List<ReportUpdateDefinition>();
                updates.Add(new ReportUpdateDefinition("ReportRange", "DateRange", dateRange));
                updates.Add(new ReportUpdateDefinition("ReportRange", "TimeUser", timeUser));
                App.ReportHelper.ConfigureReport(this.reportViewer, "TaskTracker.Reports.ByTimeEntry.rdlc", reportData, "TimeSpentReportDS", updates);
                this.reportViewer.RefreshReport();
                this.mReportOutFileName = "ByTimeEntry_" + dateRange.Replace("/", "_").Replace(":", "_").Replace("-", "_");
            }
        }

        #endregion

        #region DisplayEstimateAccuracyByTask

        /// <summary>
        /// Same pipeline as DisplayByTimeEntry, but it binds the data under "ReportDataSet" rather
        /// than "TimeSpentReportDS", as EstimateAccuracyByTask.rdlc expects.
        /// </summary>
        private void DisplayEstimateAccuracyByTask()
        {
            DateTime startDate = this.TRC.Start;
            DateTime endDate = this.TRC.End;
            string dateRange = "All Dates";
            if (startDate.Date != DateTime.Parse(this.TRC.MinDateString) || endDate.Date != DateTime.Parse(this.TRC.MaxDateString))
                dateRange = startDate.ToString(App.UiHelpers.DefDate) + " - " + endDate.ToString(App.UiHelpers.DefDate);
            string[] activityTypes = this.ActivityTypeList();
            string timeUser = string.Empty;
            Settings settings = new Settings();
            settings = (Settings)DataAccess.DataAccess.GetObjectFromFile(settings, settings.GetType(), System.Windows.Forms.Application.UserAppDataPath + "\\settings.xml");
            if (string.IsNullOrEmpty(settings.UserName))
                timeUser = WindowsIdentity.GetCurrent().Name;
            else
                timeUser = settings.UserName;
            DataSet reportData = DataAccess.DataAccess.GetEstimateAccuracyByTask(startDate, endDate, this.ShowDetailsCheckBox.Checked, activityTypes);
            if (reportData != null)
            {
                List<ReportUpdateDefinition> updates = new List<ReportUpdateDefinition>();
                updates.Add(new ReportUpdateDefinition("ReportRange", "DateRange", dateRange));
                updates.Add(new ReportUpdateDefinition("ReportRange", "TimeUser", timeUser));
                App.ReportHelper.ConfigureReport(this.reportViewer, "TaskTracker.Reports.EstimateAccuracyByTask.rdlc", reportData, "ReportDataSet", updates);
                this.reportViewer.RefreshReport();
                this.mReportOutFileName = "EstimateAccuracyByTask_" + dateRange.Replace("/", "_").Replace(":", "_").Replace("-", "_");
            }
        }

        #endregion

        #endregion

        #region Events
        /// <summary>
        /// Reloads the activity list, which rechecks every type even if SetReportTypeAndRunReport
        /// loaded it earlier. It then fills the combo from ReportType with _ReportType preselected.
        /// Show Report is disabled when the database has no activity types, matching ShowReport's
        /// early return.
        /// </summary>
        private void ReportForm_Load(object sender, EventArgs e)
        {
            this.LoadAllowedActivityTypes();
            App.UiHelpers.FillComboFromEnum(this.ReportName, typeof(ReportType), (int)this._ReportType);
            if (this.ActivityCheckBox.Items.Count == 0) ReportButton.Enabled = false;
            else ReportButton.Enabled = true;
        }

        /// <summary>
        /// Asks the MDI parent to show the time entry child; this form is not closed here.
        /// </summary>
        private void BackButton_Click(object sender, EventArgs e)
        {
            ((ParentForm)this.MdiParent).ShowForm(ChildForm.TimeEntry);
        }

        /// <summary>
        /// A user selection updates only the type and the panels. The report is not run again until
        /// Show Report is pressed.
        /// </summary>
        private void ReportName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.mReportSelectionIsProgramatic)
                return;
            this._ReportType = (ReportType)((NamedInteger)this.ReportName.SelectedItem).Value;
            this.SetParameterPanelMode();
        }

        private void printMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowPrintDialog();
        }

        private void printPreviewMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowPrintPreviewDialog();
        }

        private void pageSetupMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowPageSetupDialog();
        }

        private void exportPdfMenuItem_Click(object sender, EventArgs e)
        {
            this.ExportAsPdf();
        }

        private void exportExcelMenuItem_Click(object sender, EventArgs e)
        {
            this.ExportAsExcel();
        }

        /// <summary>
        /// Runs whichever report _ReportType names, using the current range and filters.
        /// </summary>
        private void ReportButton_Click(object sender, EventArgs e)
        {
            this.ShowReport();
        }

        /// <summary>
        /// Checking User Specific checks every activity type, and unchecking it clears them all,
        /// which makes ShowReport warn until some type is checked again.
        /// </summary>
        private void UserLimit_CheckedChanged(object sender, EventArgs e)
        {
            this.CheckAllActivityTypes(this.UserLimit.CheckState);
        }

        #endregion

        #endregion
    }
}
