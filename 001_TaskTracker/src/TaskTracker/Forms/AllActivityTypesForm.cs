using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TaskTracker.DatabaseObjects;

namespace TaskTracker.Forms
{
    /// <summary>
    /// Lists every activity type so the user can add, edit and delete them. A type that tasks or
    /// time entries still use is not deleted. ActivityTypeChanged tells the caller to reload.
    /// </summary>
    public class AllActivityTypesForm : Form
    {
        private IContainer components = null;
        private ListView activityTypesListView;
        private ColumnHeader colorColumnHeader;
        private ColumnHeader nameColumnHeader;
        private ColumnHeader descriptionColumnHeader;
        private Button addButton;
        private Button editButton;
        private Button deleteButton;
        private Button closeButton;
        private ActivityTypes activityTypes = new ActivityTypes();
        private bool activityTypeChanged = false;

        public AllActivityTypesForm()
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
            this.activityTypesListView = new System.Windows.Forms.ListView();
            this.colorColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.descriptionColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.addButton = new System.Windows.Forms.Button();
            this.editButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // activityTypesListView
            // 
            this.activityTypesListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.activityTypesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colorColumnHeader,
            this.nameColumnHeader,
            this.descriptionColumnHeader});
            this.activityTypesListView.FullRowSelect = true;
            this.activityTypesListView.HideSelection = false;
            this.activityTypesListView.Location = new System.Drawing.Point(7, 9);
            this.activityTypesListView.MultiSelect = false;
            this.activityTypesListView.Name = "activityTypesListView";
            this.activityTypesListView.Size = new System.Drawing.Size(370, 220);
            this.activityTypesListView.TabIndex = 0;
            this.activityTypesListView.UseCompatibleStateImageBehavior = false;
            this.activityTypesListView.View = System.Windows.Forms.View.Details;
            this.activityTypesListView.SelectedIndexChanged += new System.EventHandler(this.activityTypesListView_SelectedIndexChanged);
            this.activityTypesListView.DoubleClick += new System.EventHandler(this.editButton_Click);
            // 
            // colorColumnHeader
            // 
            this.colorColumnHeader.Text = "Color";
            this.colorColumnHeader.Width = 45;
            // 
            // nameColumnHeader
            // 
            this.nameColumnHeader.Text = "Name";
            this.nameColumnHeader.Width = 120;
            // 
            // descriptionColumnHeader
            // 
            this.descriptionColumnHeader.Text = "Description";
            this.descriptionColumnHeader.Width = 200;
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addButton.Location = new System.Drawing.Point(383, 9);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 23);
            this.addButton.TabIndex = 1;
            this.addButton.Text = "Add...";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // editButton
            // 
            this.editButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.editButton.Enabled = false;
            this.editButton.Location = new System.Drawing.Point(383, 38);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(75, 23);
            this.editButton.TabIndex = 2;
            this.editButton.Text = "Edit...";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteButton.Enabled = false;
            this.deleteButton.Location = new System.Drawing.Point(383, 67);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(75, 23);
            this.deleteButton.TabIndex = 3;
            this.deleteButton.Text = "Delete";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.closeButton.Location = new System.Drawing.Point(383, 206);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 4;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // AllActivityTypesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(465, 237);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.editButton);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.activityTypesListView);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(360, 200);
            this.Name = "AllActivityTypesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Activity Types";
            this.Load += new System.EventHandler(this.AllActivityTypesForm_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// True once a type was added, edited or deleted while the dialog was open.
        /// </summary>
        public bool ActivityTypeChanged
        {
            get { return activityTypeChanged; }
        }

        private void AllActivityTypesForm_Load(object sender, EventArgs e)
        {
            LoadActivityTypeList();
        }

        private void LoadActivityTypeList()
        {
            activityTypes.LoadActivityTypesFromDB();

            activityTypesListView.BeginUpdate();
            activityTypesListView.Items.Clear();
            foreach (ActivityType activityType in activityTypes)
            {
                ListViewItem item = new ListViewItem("");
                // The first cell shows the colour; the others keep the list's own colours.
                item.UseItemStyleForSubItems = false;
                item.BackColor = Color.FromArgb(activityType.ActivityTypeColor);
                item.SubItems.Add(activityType.ActivityTypeName);
                item.SubItems.Add(activityType.Description);
                item.Tag = activityType;
                activityTypesListView.Items.Add(item);
            }
            activityTypesListView.EndUpdate();

            activityTypesListView_SelectedIndexChanged(this, EventArgs.Empty);
        }

        private ActivityType SelectedActivityType
        {
            get
            {
                if (activityTypesListView.SelectedItems.Count == 0)
                    return null;
                return (ActivityType)activityTypesListView.SelectedItems[0].Tag;
            }
        }

        private void activityTypesListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            editButton.Enabled = (SelectedActivityType != null);
            deleteButton.Enabled = (SelectedActivityType != null);
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            EditActivityType(new ActivityType());
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            if (SelectedActivityType != null)
                EditActivityType(SelectedActivityType);
        }

        private void EditActivityType(ActivityType activityType)
        {
            ActivityTypeForm editForm = new ActivityTypeForm();
            editForm.CurrentTaskType = activityType;
            if (editForm.ShowDialog(this) == DialogResult.OK)
            {
                activityTypeChanged = true;
            }
            editForm.Dispose();
            // Reloading also undoes edits the dialog made to a listed object before a Cancel.
            LoadActivityTypeList();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            ActivityType activityType = SelectedActivityType;
            if (activityType == null)
                return;

            int taskCount = DataAccess.DataAccess.GetTaskCountByActivity(activityType.ID);
            int timeEntryCount = DataAccess.DataAccess.GetTimeEntryCountByActivity(activityType.ID);

            // Tasks and time entries keep only the type's ID, so a type still in use stays.
            if (taskCount > 0 || timeEntryCount > 0)
            {
                MessageBox.Show("\"" + activityType.ActivityTypeName + "\" is used by " + taskCount +
                    " task(s) and " + timeEntryCount + " time entry(ies) and cannot be deleted.",
                    "Delete Activity Type", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            DialogResult answer = MessageBox.Show("Delete the activity type \"" + activityType.ActivityTypeName + "\"?",
                "Delete Activity Type", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (answer != DialogResult.Yes)
                return;

            activityType.Delete();
            activityTypeChanged = true;
            LoadActivityTypeList();
        }
    }
}
