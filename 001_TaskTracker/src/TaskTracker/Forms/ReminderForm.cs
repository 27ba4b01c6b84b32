/*
 * Shows the tasks a caller puts in DialogTasks and lets the user act on each one. The user can
 * push a task's reminder forward by the chosen snooze span, clear the reminder, or mark the task
 * finished, and each change is saved through Task.Save. On load it fills the snooze choices from
 * the SnoozeTimes enum, loads open tasks into the Tasks collection and copies DialogTasks into the
 * list box. Selection changes turn the action buttons on or off. Each action removes the handled
 * tasks from the list, and the form closes once the list is empty; StartTask then tells the caller
 * which task the user chose to do.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataAccess;
using TaskTracker.DatabaseObjects;
using Task = TaskTracker.DatabaseObjects.Task;

namespace TaskTracker.Forms
{
    public class ReminderForm : Form
    {
        private IContainer components;
        private ListBox lbTasks;
        private ComboBox ddlSnoozeTimes;
        private Button btnIWillDoIt;
        private Button btnClearReminder;
        private Button btnSnooze;
        private Button btnSnoozeAll;
        private Label lblSnoozeStatus;
        private Button btnImFinished;
        private Task startTask;
        /// <summary>
        /// Holds the tasks to show; every element must be a Task, since the handlers cast list
        /// items to Task.
        /// </summary>
        private ArrayList dialogTasks = new ArrayList();
        /// <summary>
        /// Filled with open tasks on load and used only to ask CheckForOpenChildren whether
        /// finishing is allowed.
        /// </summary>
        private Tasks tasks = new Tasks();

        public ReminderForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof (ReminderForm));
            lbTasks = new ListBox();
            ddlSnoozeTimes = new ComboBox();
            btnIWillDoIt = new Button();
            btnClearReminder = new Button();
            btnSnooze = new Button();
            btnSnoozeAll = new Button();
            lblSnoozeStatus = new Label();
            btnImFinished = new Button();
            SuspendLayout();

            lbTasks.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            lbTasks.DisplayMember = "Name";
            lbTasks.FormattingEnabled = true;
            lbTasks.Location = new Point(7, 9);
            lbTasks.Name = "lbTasks";
            lbTasks.SelectionMode = SelectionMode.MultiExtended;
            lbTasks.Size = new Size(493, 134);
            lbTasks.TabIndex = 0;
            lbTasks.ValueMember = "ID";
            lbTasks.SelectedIndexChanged += new EventHandler(lbTasks_SelectedIndexChanged);
            lbTasks.KeyDown += new KeyEventHandler(lbTasks_KeyDown);

            ddlSnoozeTimes.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            ddlSnoozeTimes.DisplayMember = "Name";
            ddlSnoozeTimes.FormattingEnabled = true;
            ddlSnoozeTimes.Location = new Point(7, 201);
            ddlSnoozeTimes.Name = "ddlSnoozeTimes";
            ddlSnoozeTimes.Size = new Size(331, 21);
            ddlSnoozeTimes.TabIndex = 2;
            ddlSnoozeTimes.ValueMember = "Value";

            btnIWillDoIt.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            btnIWillDoIt.Enabled = false;
            btnIWillDoIt.Location = new Point(344, 199);
            btnIWillDoIt.Name = "btnIWillDoIt";
            btnIWillDoIt.Size = new Size(75, 23);
            btnIWillDoIt.TabIndex = 3;
            btnIWillDoIt.Text = "I will do it";
            btnIWillDoIt.UseVisualStyleBackColor = true;
            btnIWillDoIt.Click += new EventHandler(btnIWillDoIt_Click);

            btnClearReminder.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            btnClearReminder.Enabled = false;
            btnClearReminder.Location = new Point(383, 149);
            btnClearReminder.Name = "btnClearReminder";
            btnClearReminder.Size = new Size(117, 23);
            btnClearReminder.TabIndex = 4;
            btnClearReminder.Text = "Clear this reminder";
            btnClearReminder.UseVisualStyleBackColor = true;
            btnClearReminder.Click += new EventHandler(btnClearReminder_Click);

            btnSnooze.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            btnSnooze.Enabled = false;
            btnSnooze.Location = new Point(7, 149);
            btnSnooze.Name = "btnSnooze";
            btnSnooze.Size = new Size(117, 23);
            btnSnooze.TabIndex = 6;
            btnSnooze.Text = "Snooze this reminder";
            btnSnooze.UseVisualStyleBackColor = true;
            btnSnooze.Click += new EventHandler(btnSnooze_Click);

            btnSnoozeAll.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            btnSnoozeAll.Location = new Point(425, 199);
            btnSnoozeAll.Name = "btnSnoozeAll";
            btnSnoozeAll.Size = new Size(75, 23);
            btnSnoozeAll.TabIndex = 7;
            btnSnoozeAll.Text = "Snooze all";
            btnSnoozeAll.UseVisualStyleBackColor = true;
            btnSnoozeAll.Click += new EventHandler(btnSnoozeAll_Click);

            lblSnoozeStatus.Location = new Point(131, 149);
            lblSnoozeStatus.Name = "lblSnoozeStatus";
            lblSnoozeStatus.Size = new Size(246, 23);
            lblSnoozeStatus.TabIndex = 8;

            btnImFinished.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            btnImFinished.Enabled = false;
            btnImFinished.Location = new Point(303, 174);
            btnImFinished.Name = "btnImFinished";
            btnImFinished.Size = new Size(197, 23);
            btnImFinished.TabIndex = 9;
            btnImFinished.Text = "I'm finished with this task";
            btnImFinished.UseVisualStyleBackColor = true;
            btnImFinished.Click += new EventHandler(btnImFinished_Click);

            AutoScaleDimensions = new SizeF(6, 13);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(506, 229);
            ControlBox = false;
            Controls.Add(btnImFinished);
            Controls.Add(lblSnoozeStatus);
            Controls.Add(btnSnoozeAll);
            Controls.Add(btnSnooze);
            Controls.Add(btnClearReminder);
            Controls.Add(btnIWillDoIt);
            Controls.Add(ddlSnoozeTimes);
            Controls.Add(lbTasks);
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            MinimumSize = new Size(429, 245);
            Name = "ReminderForm";
            Text = "NORRELIX TaskTracker Reminders";
            Load += new EventHandler(ReminderForm_Load);
            ResumeLayout(false);
        }


        /// <summary>
        /// The list box copies this collection once, during Load, so it must be set before the form
        /// is shown.
        /// </summary>
        public ArrayList DialogTasks
        {
            get { return dialogTasks; }
            set { dialogTasks = value; }
        }

        /// <summary>
        /// The task last taken on with "I will do it" (the first selected), or null if none was.
        /// </summary>
        public Task StartTask
        {
            get { return startTask; }
        }

        #region EventHandlers

        private void ReminderForm_Load(object sender, EventArgs e)
        {
            LoadReminderTimesDLB();
            tasks.LoadTasksFromDB(TaskStatusFilter.Open);
            LoadListBox();
        }

        private void LoadReminderTimesDLB()
        {
            ddlSnoozeTimes.Items.Clear();
            // GetNames and GetValues return the members in the same order, so index iLoop pairs
            // each name with its value. The int[] cast needs SnoozeTimes to have int as its
            // underlying type.
            string[] Names = Enum.GetNames(typeof (SnoozeTimes));
            int[] Values = (int[])Enum.GetValues(typeof (SnoozeTimes));

            for(int iLoop = 0; iLoop < Names.Length; iLoop++)
            {
                NamedInteger myTempSnooze =
                    new NamedInteger((Names[iLoop].Replace("_", " ")), Values[iLoop]);
                ddlSnoozeTimes.Items.Add(myTempSnooze);
            }

            // Makes the sixth snooze entry the default; this throws if SnoozeTimes has fewer than
            // six members.
            ddlSnoozeTimes.SelectedIndex = 5;
        }

        private void LoadListBox()
        {
            for(int iItemCount = 0; iItemCount < dialogTasks.Count; iItemCount++)
            {
                lbTasks.Items.Add(dialogTasks[iItemCount]);
            }
        }

        private void btnIWillDoIt_Click(object sender, EventArgs e)
        {
            // The button is enabled only when at least one task is selected, so index 0 exists
            // here.
            startTask = (Task)lbTasks.SelectedItems[0];
            // Removing an item also deselects it, so the loop keeps taking index 0 until no
            // selection remains.
            while(lbTasks.SelectedItems.Count > 0)
            {
                DatabaseObjects.Task myTempReminder = (DatabaseObjects.Task)lbTasks.SelectedItems[0];
                // The snooze value counts minutes, so a value of 60 sets the reminder one hour
                // from the moment of the click.
                myTempReminder.Reminder = DateTime.Now.AddMinutes(((NamedInteger)ddlSnoozeTimes.SelectedItem).Value);
                int recordsAffected = myTempReminder.Save();
                lbTasks.Items.Remove(lbTasks.SelectedItems[0]);
            }
            lbTasks.Refresh();
            if(lbTasks.Items.Count == 0)
                Close();
        }

        private void btnSnoozeAll_Click(object sender, EventArgs e)
        {
            // Snoozes every listed task, selected or not, and then closes the form.
            for(int iLoop = 0; iLoop < lbTasks.Items.Count; iLoop++)
            {
                DatabaseObjects.Task myTempReminder = (DatabaseObjects.Task)lbTasks.Items[iLoop];
                myTempReminder.Reminder = DateTime.Now.AddMinutes(((NamedInteger)ddlSnoozeTimes.SelectedItem).Value);
                int recordsAffected = myTempReminder.Save();
            }
            Close();
        }

        private void SelectAll()
        {
            for(int iCount = 0; iCount < lbTasks.Items.Count; iCount++)
            {
                lbTasks.SetSelected(iCount, true);
            }
        }

        private void lbTasks_KeyDown(object sender, KeyEventArgs e)
        {
            // Needs an exact key match, so Ctrl+Shift+A does not select all.
            if(e.KeyData == (Keys.Control | Keys.A))
                SelectAll();
        }

        private void lbTasks_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Single snooze is offered only for exactly one selected task.
            if(lbTasks.SelectedItems.Count == 1)
            {
                btnSnooze.Enabled = true;
            }
            else
            {
                btnSnooze.Enabled = false;
            }

            if(lbTasks.SelectedItems.Count >= 1)
            {
                // Finishing is offered when no selected task has open subtasks.
                if(!lbTasks.SelectedItems.Cast<Task>().Any(taskTemp => tasks.CheckForOpenChildren(taskTemp)))
                {
                    btnImFinished.Enabled = true;
                }
                else
                {
                    btnImFinished.Enabled = false;
                }

                btnIWillDoIt.Enabled = true;
                btnClearReminder.Enabled = true;
            }
            else
            {
                btnIWillDoIt.Enabled = false;
                btnClearReminder.Enabled = false;
                btnImFinished.Enabled = false;
            }
        }

        private void btnSnooze_Click(object sender, EventArgs e)
        {
            // Snooze is enabled only when exactly one task is selected, so this is that task.
            Task snoozed = (Task)lbTasks.SelectedItems[0];
            snoozed.Reminder = DateTime.Now.AddMinutes(((NamedInteger)ddlSnoozeTimes.SelectedItem).Value);
            int recordsAffected = snoozed.Save();
            lbTasks.Items.Remove(lbTasks.SelectedItems[0]);
            if(lbTasks.Items.Count == 0)
            {
                Close();
            }
            else
            {
                // MessageBox.Show is modal, so the status label changes only after the user
                // dismisses the message.
                MessageBox.Show("Snoozing task:" + Environment.NewLine + snoozed.Name,
                                "Snooze Performed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                lblSnoozeStatus.Text = "Snooze Performed";
            }
        }

        private void btnClearReminder_Click(object sender, EventArgs e)
        {
            while(lbTasks.SelectedItems.Count > 0)
            {
                DatabaseObjects.Task myTempReminder = (DatabaseObjects.Task)lbTasks.SelectedItems[0];
                // Clearing sets the reminder to DateTime.MaxValue rather than removing it, which
                // is the same value that finishing writes.
                myTempReminder.Reminder = DateTime.MaxValue;
                int recordsAffected = myTempReminder.Save();
                lbTasks.Items.Remove(lbTasks.SelectedItems[0]);
            }
            lbTasks.Refresh();
            if(lbTasks.Items.Count == 0)
            {
                Close();
            }
        }

        private void btnImFinished_Click(object sender, EventArgs e)
        {
            // This runs only while no selected task had open children, as checked at the last
            // selection change.
            while(lbTasks.SelectedItems.Count > 0)
            {
                DatabaseObjects.Task myTempReminder = (DatabaseObjects.Task)lbTasks.SelectedItems[0];
                myTempReminder.Reminder = DateTime.MaxValue;
                // Finishing also clears the reminder, marks the task Finished and stamps the
                // completion time before the single Save.
                myTempReminder.Status = TaskStatus.Finished;
                myTempReminder.DateCompleted = DateTime.Now;
                int recordsAffected = myTempReminder.Save();
                lbTasks.Items.Remove(lbTasks.SelectedItems[0]);
            }
            lbTasks.Refresh();
            if(lbTasks.Items.Count == 0)
            {
                Close();
            }
        }

        #endregion
    }
}
