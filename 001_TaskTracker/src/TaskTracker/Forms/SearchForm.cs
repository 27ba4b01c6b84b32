using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TaskTracker.DatabaseObjects;

namespace TaskTracker.Forms
{
    /// <summary>
    /// Finds time entries or tasks and hands the picked one back to the main window.
    /// Activities: time entries whose notes contain the text; the result is the entry's task ID.
    /// Tasks: tasks whose name or notes contain the text; the result is the task ID.
    /// Dates: time entries that start between the two dates (and contain the text, if one is
    /// given); the result is the time entry ID.
    /// </summary>
    public class SearchForm : Form
    {
        private IContainer components = null;
        private Label searchTextLabel;
        private TextBox searchTextBox;
        private GroupBox searchTypeGroupBox;
        private RadioButton activitiesRadioButton;
        private RadioButton tasksRadioButton;
        private RadioButton datesRadioButton;
        private Label fromLabel;
        private DateTimePicker fromDateTimePicker;
        private Label toLabel;
        private DateTimePicker toDateTimePicker;
        private Button searchButton;
        private ListView resultsListView;
        private ColumnHeader dateColumnHeader;
        private ColumnHeader taskColumnHeader;
        private ColumnHeader parentColumnHeader;
        private ColumnHeader notesColumnHeader;
        private Button okButton;
        private Button cancelButton;
        private int selectedItemID = -1;
        private SearchType selectedSearchType = SearchType.Activities;
        private SearchType resultsSearchType = SearchType.Activities;

        public SearchForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.searchTextLabel = new System.Windows.Forms.Label();
            this.searchTextBox = new System.Windows.Forms.TextBox();
            this.searchTypeGroupBox = new System.Windows.Forms.GroupBox();
            this.activitiesRadioButton = new System.Windows.Forms.RadioButton();
            this.tasksRadioButton = new System.Windows.Forms.RadioButton();
            this.datesRadioButton = new System.Windows.Forms.RadioButton();
            this.fromLabel = new System.Windows.Forms.Label();
            this.fromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.toLabel = new System.Windows.Forms.Label();
            this.toDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.searchButton = new System.Windows.Forms.Button();
            this.resultsListView = new System.Windows.Forms.ListView();
            this.dateColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.taskColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.parentColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.notesColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.searchTypeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // searchTextLabel
            // 
            this.searchTextLabel.Location = new System.Drawing.Point(6, 12);
            this.searchTextLabel.Name = "searchTextLabel";
            this.searchTextLabel.Size = new System.Drawing.Size(75, 17);
            this.searchTextLabel.TabIndex = 0;
            this.searchTextLabel.Text = "Find:";
            this.searchTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // searchTextBox
            // 
            this.searchTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.searchTextBox.Location = new System.Drawing.Point(89, 11);
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.Size = new System.Drawing.Size(468, 20);
            this.searchTextBox.TabIndex = 1;
            // 
            // searchTypeGroupBox
            // 
            this.searchTypeGroupBox.Controls.Add(this.activitiesRadioButton);
            this.searchTypeGroupBox.Controls.Add(this.tasksRadioButton);
            this.searchTypeGroupBox.Controls.Add(this.datesRadioButton);
            this.searchTypeGroupBox.Location = new System.Drawing.Point(9, 37);
            this.searchTypeGroupBox.Name = "searchTypeGroupBox";
            this.searchTypeGroupBox.Size = new System.Drawing.Size(240, 90);
            this.searchTypeGroupBox.TabIndex = 3;
            this.searchTypeGroupBox.TabStop = false;
            this.searchTypeGroupBox.Text = "Search in";
            // 
            // activitiesRadioButton
            // 
            this.activitiesRadioButton.Checked = true;
            this.activitiesRadioButton.Location = new System.Drawing.Point(10, 18);
            this.activitiesRadioButton.Name = "activitiesRadioButton";
            this.activitiesRadioButton.Size = new System.Drawing.Size(220, 20);
            this.activitiesRadioButton.TabIndex = 0;
            this.activitiesRadioButton.TabStop = true;
            this.activitiesRadioButton.Text = "Activities (time entry notes)";
            this.activitiesRadioButton.UseVisualStyleBackColor = true;
            this.activitiesRadioButton.CheckedChanged += new System.EventHandler(this.SearchTypeRadioButton_CheckedChanged);
            // 
            // tasksRadioButton
            // 
            this.tasksRadioButton.Location = new System.Drawing.Point(10, 40);
            this.tasksRadioButton.Name = "tasksRadioButton";
            this.tasksRadioButton.Size = new System.Drawing.Size(220, 20);
            this.tasksRadioButton.TabIndex = 1;
            this.tasksRadioButton.Text = "Tasks (name and notes)";
            this.tasksRadioButton.UseVisualStyleBackColor = true;
            this.tasksRadioButton.CheckedChanged += new System.EventHandler(this.SearchTypeRadioButton_CheckedChanged);
            // 
            // datesRadioButton
            // 
            this.datesRadioButton.Location = new System.Drawing.Point(10, 62);
            this.datesRadioButton.Name = "datesRadioButton";
            this.datesRadioButton.Size = new System.Drawing.Size(220, 20);
            this.datesRadioButton.TabIndex = 2;
            this.datesRadioButton.Text = "Dates (time entries between)";
            this.datesRadioButton.UseVisualStyleBackColor = true;
            this.datesRadioButton.CheckedChanged += new System.EventHandler(this.SearchTypeRadioButton_CheckedChanged);
            // 
            // fromLabel
            // 
            this.fromLabel.Location = new System.Drawing.Point(255, 56);
            this.fromLabel.Name = "fromLabel";
            this.fromLabel.Size = new System.Drawing.Size(45, 17);
            this.fromLabel.TabIndex = 4;
            this.fromLabel.Text = "From:";
            this.fromLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fromDateTimePicker
            // 
            this.fromDateTimePicker.Enabled = false;
            this.fromDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.fromDateTimePicker.Location = new System.Drawing.Point(306, 55);
            this.fromDateTimePicker.Name = "fromDateTimePicker";
            this.fromDateTimePicker.Size = new System.Drawing.Size(100, 20);
            this.fromDateTimePicker.TabIndex = 5;
            // 
            // toLabel
            // 
            this.toLabel.Location = new System.Drawing.Point(255, 98);
            this.toLabel.Name = "toLabel";
            this.toLabel.Size = new System.Drawing.Size(45, 17);
            this.toLabel.TabIndex = 6;
            this.toLabel.Text = "To:";
            this.toLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toDateTimePicker
            // 
            this.toDateTimePicker.Enabled = false;
            this.toDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.toDateTimePicker.Location = new System.Drawing.Point(306, 97);
            this.toDateTimePicker.Name = "toDateTimePicker";
            this.toDateTimePicker.Size = new System.Drawing.Size(100, 20);
            this.toDateTimePicker.TabIndex = 7;
            // 
            // searchButton
            // 
            this.searchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchButton.Location = new System.Drawing.Point(482, 97);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 8;
            this.searchButton.Text = "Search";
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // resultsListView
            // 
            this.resultsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.resultsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.dateColumnHeader,
            this.taskColumnHeader,
            this.parentColumnHeader,
            this.notesColumnHeader});
            this.resultsListView.FullRowSelect = true;
            this.resultsListView.HideSelection = false;
            this.resultsListView.Location = new System.Drawing.Point(9, 133);
            this.resultsListView.MultiSelect = false;
            this.resultsListView.Name = "resultsListView";
            this.resultsListView.Size = new System.Drawing.Size(548, 200);
            this.resultsListView.TabIndex = 9;
            this.resultsListView.UseCompatibleStateImageBehavior = false;
            this.resultsListView.View = System.Windows.Forms.View.Details;
            this.resultsListView.SelectedIndexChanged += new System.EventHandler(this.resultsListView_SelectedIndexChanged);
            this.resultsListView.DoubleClick += new System.EventHandler(this.okButton_Click);
            // 
            // dateColumnHeader
            // 
            this.dateColumnHeader.Text = "Date";
            this.dateColumnHeader.Width = 110;
            // 
            // taskColumnHeader
            // 
            this.taskColumnHeader.Text = "Task";
            this.taskColumnHeader.Width = 130;
            // 
            // parentColumnHeader
            // 
            this.parentColumnHeader.Text = "Parent";
            this.parentColumnHeader.Width = 110;
            // 
            // notesColumnHeader
            // 
            this.notesColumnHeader.Text = "Notes";
            this.notesColumnHeader.Width = 190;
            // 
            // okButton
            // 
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.okButton.Enabled = false;
            this.okButton.Location = new System.Drawing.Point(205, 341);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 10;
            this.okButton.Text = "Open";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(286, 341);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 11;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // SearchForm
            // 
            this.AcceptButton = this.searchButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(566, 372);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.resultsListView);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.toDateTimePicker);
            this.Controls.Add(this.toLabel);
            this.Controls.Add(this.fromDateTimePicker);
            this.Controls.Add(this.fromLabel);
            this.Controls.Add(this.searchTypeGroupBox);
            this.Controls.Add(this.searchTextBox);
            this.Controls.Add(this.searchTextLabel);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(520, 300);
            this.Name = "SearchForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Search";
            this.searchTypeGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The picked result: a task ID for Activities and Tasks, a time entry ID for Dates; -1 when
        /// nothing was picked.
        /// </summary>
        public int SelectedItemID
        {
            get { return selectedItemID; }
        }

        /// <summary>
        /// The kind of search that produced SelectedItemID.
        /// </summary>
        public SearchType SelectedSearchType
        {
            get { return selectedSearchType; }
        }

        private SearchType ChosenSearchType
        {
            get
            {
                if (tasksRadioButton.Checked)
                    return SearchType.Tasks;
                if (datesRadioButton.Checked)
                    return SearchType.Dates;
                return SearchType.Activities;
            }
        }

        private void SearchTypeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Only the Dates search is limited to a range.
            fromDateTimePicker.Enabled = datesRadioButton.Checked;
            toDateTimePicker.Enabled = datesRadioButton.Checked;
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            resultsSearchType = ChosenSearchType;
            DateTime start = DateTime.MinValue;
            DateTime end = DateTime.MaxValue;
            if (resultsSearchType == SearchType.Dates)
            {
                start = fromDateTimePicker.Value.Date;
                end = toDateTimePicker.Value.Date.AddDays(1);
            }

            resultsListView.BeginUpdate();
            resultsListView.Items.Clear();

            if (resultsSearchType == SearchType.Tasks)
            {
                // LIKE ignores case in the database either way, so no case-sensitive search is offered.
                DataSet ds = DataAccess.DataAccess.GetTasksContainingText(searchTextBox.Text, start, end, false);
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Only a completed task has a date to show.
                        string completed = "";
                        if (row["CompletedDate"] is DateTime && (DateTime)row["CompletedDate"] > DateTime.MinValue)
                            completed = ((DateTime)row["CompletedDate"]).ToShortDateString();
                        AddResult(Convert.ToInt32(row["TaskID"]), completed, row["TaskDescription"], row["ParentDescription"], row["Notes"]);
                    }
                }
            }
            else
            {
                DataSet ds = DataAccess.DataAccess.GetTimeEntriesContainingText(searchTextBox.Text, start, end, false);
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        DateTime timeStart = Convert.ToDateTime(row["TimeStart"]);
                        // The query does not limit by date, so the range is applied here.
                        if (timeStart < start || timeStart >= end)
                            continue;
                        if (resultsSearchType == SearchType.Dates)
                        {
                            AddResult(Convert.ToInt32(row["TimeEntryID"]), timeStart.ToString("g"), row["TaskDescription"], row["ParentDescription"], row["Notes"]);
                        }
                        else
                        {
                            AddResult(Convert.ToInt32(row["TaskID"]), timeStart.ToString("g"), row["TaskDescription"], row["ParentDescription"], row["Notes"]);
                        }
                    }
                }
            }

            resultsListView.EndUpdate();
            resultsListView_SelectedIndexChanged(this, EventArgs.Empty);
        }

        private void AddResult(int id, string date, object task, object parent, object notes)
        {
            ListViewItem item = new ListViewItem(date);
            item.SubItems.Add(task.ToString());
            item.SubItems.Add(parent.ToString());
            item.SubItems.Add(notes.ToString());
            item.Tag = id;
            resultsListView.Items.Add(item);
        }

        private void resultsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            okButton.Enabled = (resultsListView.SelectedItems.Count > 0);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (resultsListView.SelectedItems.Count == 0)
                return;

            selectedItemID = (int)resultsListView.SelectedItems[0].Tag;
            selectedSearchType = resultsSearchType;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
