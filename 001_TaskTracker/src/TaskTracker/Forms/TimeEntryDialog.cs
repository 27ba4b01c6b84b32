using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using App;
using DataAccess;
using TaskTracker.DatabaseObjects;


namespace TaskTracker.Forms
{
   /// <summary>
   /// This is the dialog used to create/change Time Entries.
   /// </summary>
   public class TimeEntryDialog : System.Windows.Forms.Form
   {
      #region Constructor

      public TimeEntryDialog()
      {
         InitializeComponent();

         // Any close that does not go through the Save button reports Cancel to the caller,
         // because Cancel is the default result.
         DialogResult = DialogResult.Cancel;

      }// TimeEntryDialog_Constructor

      #endregion

      #region Overridden Methods

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }

         base.Dispose(disposing);

      }// Dispose

      #endregion

      #region Private Methods

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeEntryDialog));
         this.taskLabel = new System.Windows.Forms.Label();
         this.taskTypeComboBox = new System.Windows.Forms.ComboBox();
         this.descriptionTextBox = new System.Windows.Forms.TextBox();
         this.startDateTimePicker = new System.Windows.Forms.DateTimePicker();
         this.startTimeLabel = new System.Windows.Forms.Label();
         this.taskTypeLabel = new System.Windows.Forms.Label();
         this.descriptionLabel = new System.Windows.Forms.Label();
         this.okButton = new System.Windows.Forms.Button();
         this.cancelButton = new System.Windows.Forms.Button();
         this.endTimeLabel = new System.Windows.Forms.Label();
         this.endDateTimePicker = new System.Windows.Forms.DateTimePicker();
         this.taskComboBox = new System.Windows.Forms.ComboBox();
         this.startTimeTimer = new System.Windows.Forms.Timer(this.components);
         this.difTaskButton = new System.Windows.Forms.Button();
         this.difTaskTypeButton = new System.Windows.Forms.Button();
         this.useActiveStartTimeButton = new System.Windows.Forms.Button();
         this.UseFinishedEndTime = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // taskLabel
         // 
         this.taskLabel.Location = new System.Drawing.Point(6, 9);
         this.taskLabel.Name = "taskLabel";
         this.taskLabel.Size = new System.Drawing.Size(75, 17);
         this.taskLabel.TabIndex = 0;
         this.taskLabel.Text = "Task:";
         this.taskLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // taskTypeComboBox
         // 
         this.taskTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.taskTypeComboBox.DisplayMember = "ActivityTypeName";
         this.taskTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.taskTypeComboBox.FormattingEnabled = true;
         this.taskTypeComboBox.Location = new System.Drawing.Point(89, 96);
         this.taskTypeComboBox.Name = "taskTypeComboBox";
         this.taskTypeComboBox.Size = new System.Drawing.Size(345, 21);
         this.taskTypeComboBox.TabIndex = 1;
         this.taskTypeComboBox.ValueMember = "ID";
         // 
         // descriptionTextBox
         // 
         this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.descriptionTextBox.Location = new System.Drawing.Point(89, 129);
         this.descriptionTextBox.MaxLength = 64000;
         this.descriptionTextBox.Multiline = true;
         this.descriptionTextBox.Name = "descriptionTextBox";
         this.descriptionTextBox.Size = new System.Drawing.Size(345, 147);
         this.descriptionTextBox.TabIndex = 2;
         // 
         // startDateTimePicker
         // 
         this.startDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.startDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
         this.startDateTimePicker.Location = new System.Drawing.Point(92, 41);
         this.startDateTimePicker.Name = "startDateTimePicker";
         this.startDateTimePicker.ShowUpDown = true;
         this.startDateTimePicker.Size = new System.Drawing.Size(280, 20);
         this.startDateTimePicker.TabIndex = 4;
         // 
         // startTimeLabel
         // 
         this.startTimeLabel.Location = new System.Drawing.Point(6, 42);
         this.startTimeLabel.Name = "startTimeLabel";
         this.startTimeLabel.Size = new System.Drawing.Size(75, 17);
         this.startTimeLabel.TabIndex = 5;
         this.startTimeLabel.Text = "Start Time:";
         this.startTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // taskTypeLabel
         // 
         this.taskTypeLabel.Location = new System.Drawing.Point(6, 97);
         this.taskTypeLabel.Name = "taskTypeLabel";
         this.taskTypeLabel.Size = new System.Drawing.Size(75, 17);
         this.taskTypeLabel.TabIndex = 6;
         this.taskTypeLabel.Text = "Activity Type:";
         this.taskTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // descriptionLabel
         // 
         this.descriptionLabel.Location = new System.Drawing.Point(6, 129);
         this.descriptionLabel.Name = "descriptionLabel";
         this.descriptionLabel.Size = new System.Drawing.Size(75, 17);
         this.descriptionLabel.TabIndex = 7;
         this.descriptionLabel.Text = "Description:";
         this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // okButton
         // 
         this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
         this.okButton.Location = new System.Drawing.Point(144, 286);
         this.okButton.Name = "okButton";
         this.okButton.Size = new System.Drawing.Size(75, 23);
         this.okButton.TabIndex = 8;
         this.okButton.Text = "Save";
         this.okButton.UseVisualStyleBackColor = true;
         this.okButton.Click += new System.EventHandler(this.OK_Click);
         // 
         // cancelButton
         // 
         this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
         this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.cancelButton.Location = new System.Drawing.Point(225, 286);
         this.cancelButton.Name = "cancelButton";
         this.cancelButton.Size = new System.Drawing.Size(75, 23);
         this.cancelButton.TabIndex = 9;
         this.cancelButton.Text = "Cancel";
         this.cancelButton.UseVisualStyleBackColor = true;
         this.cancelButton.Click += new System.EventHandler(this.Cancel_Click);
         // 
         // endTimeLabel
         // 
         this.endTimeLabel.Location = new System.Drawing.Point(6, 71);
         this.endTimeLabel.Name = "endTimeLabel";
         this.endTimeLabel.Size = new System.Drawing.Size(75, 17);
         this.endTimeLabel.TabIndex = 11;
         this.endTimeLabel.Text = "End Time:";
         this.endTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // endDateTimePicker
         // 
         this.endDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.endDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
         this.endDateTimePicker.Location = new System.Drawing.Point(92, 70);
         this.endDateTimePicker.Name = "endDateTimePicker";
         this.endDateTimePicker.ShowUpDown = true;
         this.endDateTimePicker.Size = new System.Drawing.Size(280, 20);
         this.endDateTimePicker.TabIndex = 10;
         // 
         // taskComboBox
         // 
         this.taskComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.taskComboBox.DisplayMember = "Name";
         this.taskComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.taskComboBox.FormattingEnabled = true;
         this.taskComboBox.Location = new System.Drawing.Point(92, 7);
         this.taskComboBox.Name = "taskComboBox";
         this.taskComboBox.Size = new System.Drawing.Size(342, 21);
         this.taskComboBox.TabIndex = 14;
         this.taskComboBox.ValueMember = "ID";
         this.taskComboBox.SelectedIndexChanged += new System.EventHandler(this.TaskComboBox_SelectedIndexChanged);
         // 
         // startTimeTimer
         // 
         this.startTimeTimer.Tick += new System.EventHandler(this.StartTimeTimer_Tick);
         // 
         // difTaskButton
         // 
         this.difTaskButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.difTaskButton.Location = new System.Drawing.Point(378, 6);
         this.difTaskButton.Name = "difTaskButton";
         this.difTaskButton.Size = new System.Drawing.Size(56, 23);
         this.difTaskButton.TabIndex = 15;
         this.difTaskButton.Text = "Dif Task";
         this.difTaskButton.UseVisualStyleBackColor = true;
         this.difTaskButton.Visible = false;
         this.difTaskButton.Click += new System.EventHandler(this.CreateTaskButton_Click);
         // 
         // difTaskTypeButton
         // 
         this.difTaskTypeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.difTaskTypeButton.Location = new System.Drawing.Point(378, 94);
         this.difTaskTypeButton.Name = "difTaskTypeButton";
         this.difTaskTypeButton.Size = new System.Drawing.Size(56, 23);
         this.difTaskTypeButton.TabIndex = 16;
         this.difTaskTypeButton.Text = "Dif Task";
         this.difTaskTypeButton.UseVisualStyleBackColor = true;
         this.difTaskTypeButton.Visible = false;
         this.difTaskTypeButton.Click += new System.EventHandler(this.DifTaskTypeButton_Click);
         // 
         // useActiveStartTimeButton
         // 
         this.useActiveStartTimeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.useActiveStartTimeButton.Location = new System.Drawing.Point(378, 39);
         this.useActiveStartTimeButton.Name = "useActiveStartTimeButton";
         this.useActiveStartTimeButton.Size = new System.Drawing.Size(56, 23);
         this.useActiveStartTimeButton.TabIndex = 18;
         this.useActiveStartTimeButton.Text = "Active...";
         this.useActiveStartTimeButton.UseVisualStyleBackColor = true;
         this.useActiveStartTimeButton.Click += new System.EventHandler(this.UseActiveStartTimeButton_Click);
         // 
         // UseFinishedEndTime
         // 
         this.UseFinishedEndTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.UseFinishedEndTime.Location = new System.Drawing.Point(378, 68);
         this.UseFinishedEndTime.Name = "UseFinishedEndTime";
         this.UseFinishedEndTime.Size = new System.Drawing.Size(57, 23);
         this.UseFinishedEndTime.TabIndex = 19;
         this.UseFinishedEndTime.Text = "Active...";
         this.UseFinishedEndTime.UseVisualStyleBackColor = true;
         this.UseFinishedEndTime.Click += new System.EventHandler(this.UseFinishedEndTime_Click);
         // 
         // TimeEntryDialog
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.cancelButton;
         this.ClientSize = new System.Drawing.Size(442, 317);
         this.Controls.Add(this.UseFinishedEndTime);
         this.Controls.Add(this.useActiveStartTimeButton);
         this.Controls.Add(this.difTaskTypeButton);
         this.Controls.Add(this.difTaskButton);
         this.Controls.Add(this.taskComboBox);
         this.Controls.Add(this.endTimeLabel);
         this.Controls.Add(this.endDateTimePicker);
         this.Controls.Add(this.cancelButton);
         this.Controls.Add(this.okButton);
         this.Controls.Add(this.descriptionLabel);
         this.Controls.Add(this.taskTypeLabel);
         this.Controls.Add(this.startTimeLabel);
         this.Controls.Add(this.startDateTimePicker);
         this.Controls.Add(this.descriptionTextBox);
         this.Controls.Add(this.taskTypeComboBox);
         this.Controls.Add(this.taskLabel);
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MinimizeBox = false;
         this.MinimumSize = new System.Drawing.Size(448, 343);
         this.Name = "TimeEntryDialog";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "Time Entry Dialog";
         this.Load += new System.EventHandler(this.TimeEntryDialog_Load);
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TimeEntryDialog_FormClosing);
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      /// <summary>
      /// Fires when dialog is loaded to load controls and set initial state.
      /// </summary>
      private void TimeEntryDialog_Load(object sender, EventArgs e)
      {
         // The title shows the entry's start date, which is also the only day the start picker can
         // move within.
         this.Text = "Time Entry Dialog - " + dialogTimeEntry.StartTime.Date.ToLongDateString();

         activityTypes.LoadActivityTypesFromDB();
         // Only active tasks are loaded. An entry whose task is not active has no matching item in
         // the combo box.
         tasks.LoadTasksFromDB(TaskStatusFilter.Open);

         // Both combo boxes must be filled before SetFormByCurrentTimeEntryValues picks items in
         // them by ID.
         LoadTaskComboBox();
         LoadActivityTypeComboBox();

         // This has to run before SetTimerStartState, because it enables the "Active..." buttons
         // by date and running mode must be able to disable them afterwards.
         SetFormByCurrentTimeEntryValues();

         SetTimerStartState();

      }// TimeEntryDialog_Load

      /// <summary>
      /// Disables the time controls when running the current time entry and starts the focus timer.
      /// </summary>
      private void SetTimerStartState()
      {
         // While the current entry is running, only the task, activity type and description can be
         // changed. The times stay as the caller set them.
         if (currentRunningModeTimeEntry)
         {
            endDateTimePicker.Enabled = false;
            startDateTimePicker.Enabled = false;
            difTaskButton.Enabled = false;
            difTaskTypeButton.Enabled = false;
            UseFinishedEndTime.Enabled = false;
            useActiveStartTimeButton.Enabled = false;
         }

         // The timer acts only once; its first tick moves focus to the description after the form
         // is shown.
         startTimeTimer.Enabled = true;

      }// SetTimerStartState

      /// <summary>
      /// Loads the Activity Type combo box.
      /// </summary>
      private void LoadActivityTypeComboBox()
      {
         taskTypeComboBox.Items.Clear();

         foreach (ActivityType t in activityTypes)
            taskTypeComboBox.Items.Add(t);

         if (taskTypeComboBox.Items.Count > 0)
            taskTypeComboBox.SelectedIndex = 0;

      }// LoadActivityTypeComboBox

      /// <summary>
      /// Loads the Task combo box.
      /// </summary>
      private void LoadTaskComboBox()
      {
         taskComboBox.Items.Clear();
         Task currentTask = tasks.GetTask(dialogTimeEntry.TaskID);

         foreach (Task t in tasks)
            taskComboBox.Items.Add(t);

         if (taskComboBox.Items.Count > 0)
            taskComboBox.SelectedIndex = 0;

      }// LoadTaskComboBox

      /// <summary>
      /// Sets the form by values pulled from dialogTimEntry.
      /// </summary>
      private void SetFormByCurrentTimeEntryValues()
      {
         // MinDate and MaxDate are set before Value because a Value outside the range throws. For
         // a start of 14:30 on a given day, the range is 00:00:00 to 23:59:59 of that same day.
         startDateTimePicker.MinDate = new DateTime(dialogTimeEntry.StartTime.Year, dialogTimeEntry.StartTime.Month, dialogTimeEntry.StartTime.Day, 0, 0, 0);
         startDateTimePicker.MaxDate = new DateTime(dialogTimeEntry.StartTime.Year, dialogTimeEntry.StartTime.Month, dialogTimeEntry.StartTime.Day, 23, 59, 59);
         startDateTimePicker.Value = dialogTimeEntry.StartTime;

         // The end picker is bounded by the day of EndTime, not StartTime, so each picker keeps to
         // its own date.
         endDateTimePicker.MinDate = new DateTime(dialogTimeEntry.EndTime.Year, dialogTimeEntry.EndTime.Month, dialogTimeEntry.EndTime.Day, 0, 0, 0);
         endDateTimePicker.MaxDate = new DateTime(dialogTimeEntry.EndTime.Year, dialogTimeEntry.EndTime.Month, dialogTimeEntry.EndTime.Day, 23, 59, 59);
         endDateTimePicker.Value = dialogTimeEntry.EndTime;

         descriptionTextBox.Text = dialogTimeEntry.Description;

         // The task is set before the activity type because selecting a task also changes the
         // activity type to that task's type. Setting the entry's own type afterwards makes it
         // take effect.
         SetTaskComboBoxByTimeEntryValues(dialogTimeEntry.TaskID);
         SetActivityTypeComboBoxByTimeEntryValues(dialogTimeEntry.TaskType);

         // Setting a time to now only makes sense when today is the picker's day; otherwise the
         // button is disabled.
         if (DateTime.Now > startDateTimePicker.MaxDate || DateTime.Now < startDateTimePicker.MinDate)
            useActiveStartTimeButton.Enabled = false;
         else
            useActiveStartTimeButton.Enabled = true;

         if (DateTime.Now > endDateTimePicker.MaxDate || DateTime.Now < endDateTimePicker.MinDate)
            UseFinishedEndTime.Enabled = false;
         else
            UseFinishedEndTime.Enabled = true;

      }// SetFormByCurrentTimeEntryValues

      /// <summary>
      /// Set's Task Combo Box index based on the value passed in.
      /// </summary>
      /// <param name="taskID"></param>
      private void SetTaskComboBoxByTimeEntryValues(int taskID)
      {
         // check for 0 values...
         if (taskID > 0)
         {
            for (int i = 0; i < taskComboBox.Items.Count; i++)
            {
               if (((Task)taskComboBox.Items[i]).ID == taskID)
               {
                  taskComboBox.SelectedIndex = i;
                  break;
               }
            }

            if (taskComboBox.SelectedIndex == -1)
            {
               DialogResult result = MessageBox.Show("WARNING: \r\n\r\nCould not find the Task ID of this time entry.  The dialog will be closed.",
                  "Error", MessageBoxButtons.YesNo,
                  System.Windows.Forms.MessageBoxIcon.Error);

               // Yes keeps the first task; any other answer closes the dialog with Cancel.
               if (result == DialogResult.Yes)
               {
                  if (taskComboBox.Items.Count > 0)
                     taskComboBox.SelectedIndex = 0;
               }
               else
               {
                  DialogResult = DialogResult.Cancel;
                  this.Close();

               }// result

            }
         }
         else
         {
            if (taskComboBox.Items.Count > 0)
               taskComboBox.SelectedIndex = 0;
         }

      }// SetTaskComboBoxByTimeEntryValues

      /// <summary>
      /// Set's Activity Type Combo Box index based on the value passed in.
      /// </summary>
      /// <param name="taskTypeID"></param>
      private void SetActivityTypeComboBoxByTimeEntryValues(int taskTypeID)
      {
         // look for the matching entry, for 0 values just
         // default to the first entry...
         if (taskTypeID > 0)
         {
            // If no item has this ID, the current selection is left as it is.
            for (int i = 0; i < taskTypeComboBox.Items.Count; i++)
            {
               if (((ActivityType)taskTypeComboBox.Items[i]).ID == taskTypeID)
               {
                  taskTypeComboBox.SelectedIndex = i;
                  return;
               }
            }
         }
         else
         {
            if (taskTypeComboBox.Items.Count > 0)
               taskTypeComboBox.SelectedIndex = 0;
         }

      }// SetActivityTypeComboBoxByTimeEntryValues

      /// <summary>
      /// Checks to see if anything changed in the dialog as compared
      /// to the current time entry.
      /// </summary>
      /// <returns></returns>
      private bool TimeEntryHasChanged()
      {
         bool changed = false;

         // A combo box with no selection (no task or activity type to choose) counts as unchanged.
         // Times are compared as full DateTime values, including seconds.
         if ((dialogTimeEntry.StartTime != startDateTimePicker.Value)
             || (dialogTimeEntry.EndTime != endDateTimePicker.Value)
             || (dialogTimeEntry.Description != descriptionTextBox.Text)
             || (taskComboBox.SelectedItem != null && dialogTimeEntry.TaskID != ((Task)taskComboBox.SelectedItem).ID)
             || (taskTypeComboBox.SelectedItem != null && dialogTimeEntry.TaskType != ((ActivityType)taskTypeComboBox.SelectedItem).ID))
         {
            changed = true;
         }

         return changed;

      }// TimeEntryHasChanged

      /// <summary>
      /// Sets dialog TimeEntry values from the form.
      /// </summary>
      private void SetTimeEntryValuesFromForm()
      {
         dialogTimeEntry.StartTime = startDateTimePicker.Value;
         dialogTimeEntry.EndTime = endDateTimePicker.Value;
         dialogTimeEntry.Description = descriptionTextBox.Text;
         dialogTimeEntry.TaskID = ((Task)taskComboBox.SelectedItem).ID;
         dialogTimeEntry.TaskType = ((ActivityType)taskTypeComboBox.SelectedItem).ID;

      }// SetTimeEntryValuesFromForm

      /// <summary>
      /// Open up the TaskForm to create a New task.
      /// </summary>
      private void AddTask(bool createBasicTask)
      {
         Task basicTask = new Task();
         var popUpMenu = new SelectFromTwoOptions();

         popUpMenu.DialogTitle = "Select Level";
         popUpMenu.Prompt = "Select the level of this new task.";
         popUpMenu.Choice1Text = "Basic Task";
         popUpMenu.Choice2Text = "Complex Task with SubTasks";


         var popUpResult = popUpMenu.ShowDialog();

         if (popUpMenu.DialogResult != DialogResult.Cancel)
         {
            if (popUpMenu.Choice1.Checked)
               basicTask.Basic = true;
            else
               basicTask.Basic = false;

            TaskForm t = new TaskForm(((ParentForm)this.ParentForm).ProgramSettings.SubTaskColorLocked, false);
            t.ShowStartButton = false;
            t.CurrentTask = basicTask;

            var result = t.ShowDialog();

            if (t.DialogResult == DialogResult.OK)
            {
               // The list is reloaded so that the new task shows up, and then it is selected by
               // its new ID.
               tasks.LoadTasksFromDB(TaskStatusFilter.Open);
               // This lets the caller know that the task list changed while the dialog was open.
               addedTask = true;

               LoadTaskComboBox();
               SetTaskComboBoxByTimeEntryValues(t.CurrentTask.ID);
            }

         }// DialogResult

      }// AddTask

      /// <summary>
      /// Creates a new activity type...
      /// </summary>
      private void AddActivityType()
      {
         ActivityTypeForm actTypeForm = new ActivityTypeForm();
         actTypeForm.CurrentTaskType = new ActivityType();

         DialogResult result = actTypeForm.ShowDialog();

         if (result == DialogResult.OK)
         {
            activityTypes.LoadActivityTypesFromDB();
            LoadActivityTypeComboBox();
            // This lets the caller know that the activity types changed while the dialog was open.
            addedActivityType = true;
         }

      }// AddActivityType

      /// <summary>
      /// Save the exisitng time entry.
      /// </summary>
      private void SaveEntry()
      {
         // These checks come before TimeEntryHasChanged, which requires both combo boxes to have a
         // selection.
         if (taskComboBox.Items.Count == 0 || taskComboBox.SelectedIndex == -1)
         {
            DialogResult result = MessageBox.Show("ERROR: \r\n\r\nYou must create a task or course\r\n" +
                  "before you can save a time entry.", "Entry Error", MessageBoxButtons.OK,
                  System.Windows.Forms.MessageBoxIcon.Error);

            saved = false;
            return;
         }

         if (taskTypeComboBox.Items.Count == 0 || taskTypeComboBox.SelectedIndex == -1)
         {
            DialogResult result = MessageBox.Show("ERROR: \r\n\r\nYou must create an activity type\r\n" +
                  "before you can save a time entry.", "Entry Error", MessageBoxButtons.OK,
                  System.Windows.Forms.MessageBoxIcon.Error);

            saved = false;
            return;
         }

         // The end must be strictly after the start, so an entry of zero length is rejected as
         // well.
         if (endDateTimePicker.Value <= startDateTimePicker.Value)
         {
            DialogResult result = MessageBox.Show("ERROR: \r\n\r\nTime entry is corrupted.", "Entry Error", MessageBoxButtons.OK,
                  System.Windows.Forms.MessageBoxIcon.Error);

            saved = false;
            return;
         }

         bool changed = TimeEntryHasChanged();

         // The license is checked only when something was edited. An unchanged existing entry can
         // still be closed without a valid license.
         if (changed)
         {
            bool savePermission = true;
            LicenseValidator validator = new LicenseValidator(DisplayMode.Compact, UiHelpers.LicenseKeyFile(), UiHelpers.ValidationKey());

            // Saving is blocked if validation fails or if any flag is reported, even when
            // validation succeeds.
            if (!validator.ValidateLicense())
               savePermission = false;
            else if (validator.LicenseStatus != PropertyFlags.None)
               savePermission = false;

            if (!savePermission)
            {
               DialogResult result = MessageBox.Show("ERROR: \r\n\r\nPurchase or renew application license before editing Time Entries.",
                  "Application License", MessageBoxButtons.OK, MessageBoxIcon.Error);

               // saved stays false, so closing the form afterwards still asks about the unsaved
               // changes.
               return;
            }
         }

         // A new entry (ID of zero or less) is saved even if nothing was edited, so that it
         // reaches the database.
         if (changed || dialogTimeEntry.ID <= 0)
         {
            SetTimeEntryValuesFromForm();
            int rowsEffected = dialogTimeEntry.Save();

            // Save returns the number of rows affected. A result of zero or less counts as a
            // failure, and the dialog stays open.
            if (rowsEffected <= 0)
            {
               DialogResult result = MessageBox.Show("ERROR: \r\n\r\nPurchase or renew application license before editing Time Entries.",
                  "Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

               return;
            }

            // saved is set before the dialog closes with OK so that FormClosing does not ask about
            // changes that have just been stored.
            saved = true;
            DialogResult = DialogResult.OK;
         }
         else
         {
            // Nothing was stored, so the caller gets Cancel and has nothing to reload.
            DialogResult = DialogResult.Cancel;
            saved = true;
            this.Close();
         }

      }// SaveEntry

      #endregion

      #region Events Handling

      /// <summary>
      /// Handle OK click.
      /// </summary>
      private void OK_Click(object sender, System.EventArgs e)
      {
         SaveEntry();

      }// OK_Click

      /// <summary>
      /// Handle Cancel Click.
      /// </summary>
      private void Cancel_Click(object sender, System.EventArgs e)
      {
         // Marking the form as saved skips the prompt in FormClosing, so Cancel discards edits
         // without asking. Escape reaches this handler through the form's CancelButton.
         saved = true;
         this.Close();

      }// Cancel_Click

      /// <summary>
      /// Handle task type create button click.
      /// </summary>
      private void CreateTaskButton_Click(object sender, System.EventArgs e)
      {
         AddTask(false);

      }// CreateTaskButton_Click

      /// <summary>
      /// Handle activity type add button click.
      /// </summary>
      private void DifTaskTypeButton_Click(object sender, EventArgs e)
      {
         AddActivityType();

      }// DifTaskTypeButton_Click

      /// <summary>
      /// Optionally allows user to reset start time to DateTime.Now
      /// </summary>
      private void UseActiveStartTimeButton_Click(object sender, EventArgs e)
      {
         // The range check is repeated because the day can change while the dialog is open, and a
         // Value outside MinDate/MaxDate throws.
         if (DateTime.Now >= startDateTimePicker.MinDate && DateTime.Now <= startDateTimePicker.MaxDate)
            startDateTimePicker.Value = DateTime.Now;

      }// UseActiveStartTimeButton_Click

      /// <summary>
      /// Optionally allows user to reset end time to DateTime.Now
      /// </summary>
      private void UseFinishedEndTime_Click(object sender, EventArgs e)
      {
         // The same guard as for the start time: now must still fall on the end picker's day.
         if (DateTime.Now >= endDateTimePicker.MinDate && DateTime.Now <= endDateTimePicker.MaxDate)
            endDateTimePicker.Value = DateTime.Now;

      }// UseFinishedEndTime_Click

      /// <summary>
      /// Handle change to task combo box.
      /// </summary>
      private void TaskComboBox_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (taskComboBox.Items.Count > 0 && taskComboBox.SelectedIndex != -1)
         {
            // Picking a task changes the activity type to that task's own type. A type of 0 falls
            // back to the first item.
            int taskTypeID = ((Task)taskComboBox.SelectedItem).TaskType;

            SetActivityTypeComboBoxByTimeEntryValues(taskTypeID);
         }

      }// TaskComboBox_SelectedIndexChanged

      /// <summary>
      /// Handle timer tick...
      /// </summary>
      private void StartTimeTimer_Tick(object sender, EventArgs e)
      {
         descriptionTextBox.Focus();
         // Turning the timer off after the first tick makes it fire only once.
         startTimeTimer.Enabled = false;

      }// StartTimeTimer_Tick

      /// <summary>
      /// Last chance to allow them to save data.
      /// </summary>
      private void TimeEntryDialog_FormClosing(object sender, FormClosingEventArgs e)
      {
         // Only closes that bypass Save and Cancel reach this prompt, such as the title bar close
         // box. Yes saves as the OK button does and keeps the dialog open if that save did not
         // happen; No closes without saving.
         if (!saved)
         {
            if (TimeEntryHasChanged())
            {
               DialogResult result = MessageBox.Show("The Time Entry has been modified.  Do you want to save changes?",
                  "Save Data", MessageBoxButtons.YesNo);

               if (result == DialogResult.Yes)
               {
                  SaveEntry();
                  e.Cancel = !saved;
               }
            }
         }

      }// TimeEntryDialog_FormClosing

      #endregion

      #region Properties

      /// <summary>
      /// Gets/Sets boolean that determines if running current timer.
      /// </summary>
      public bool ModeCurrentRunningTimeEntry
      {
         // This must be set before the dialog is shown, because Load reads it to lock the time
         // controls.
         get { return currentRunningModeTimeEntry; }
         set { currentRunningModeTimeEntry = value; }

      }// ModeCurrentRunningTimeEntry

      /// <summary>
      /// Gets/Sets a TimeEntry that is being displayed by the dialgo.
      /// </summary>
      public TimeEntry DialogTimeEntry
      {
         // This must be set before the dialog is shown, because Load uses it for the title, the
         // picker ranges and the initial selections.
         get { return dialogTimeEntry; }
         set { dialogTimeEntry = value; }

      }// DialogTimeEntry

      /// <summary>
      /// Boolean specifying if the user created a new ActivityType while working with the time entry.
      /// </summary>
      public bool ActivityTypeAdded
      {
         get { return addedActivityType; }

      }// ActivityTypeAdded

      /// <summary>
      /// Boolean specifying if the user created a new Task while working with the time entry.
      /// </summary>
      public bool TaskAdded
      {
         get { return addedTask; }

      }// TaskAdded

      #endregion

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      // members...

      /// <summary>
      /// Boolean determines if caller is running the current time entry clock or
      /// not.  This changes which values can be updated on the time entry.
      /// </summary>
      private bool currentRunningModeTimeEntry = false;

      /// <summary>
      /// Boolean to indicate if user added a new type while working in the dialog...
      /// </summary>
      private bool addedActivityType = false;

      /// <summary>
      /// Boolean to indicate if user added a new task while working in the dialog...
      /// </summary>
      private bool addedTask = false;

      /// <summary>
      /// Boolean that indicates if this form has been saved or not...
      /// </summary>
      private bool saved = false;

      /// <summary>
      /// TimeEntry object used for the dialog
      /// </summary>
      private TimeEntry dialogTimeEntry = new TimeEntry();

      /// <summary>
      /// Used to hold/fill task act type combo box
      /// </summary>
      private ActivityTypes activityTypes = new ActivityTypes();

      /// <summary>
      /// Used to hold/fill the task combo box
      /// </summary>
      private Tasks tasks = new Tasks();

      /// <summary>
      /// Dialog label that specifies the task
      /// </summary>
      private Label taskLabel;

      /// <summary>
      /// Drop down for Task types
      /// </summary>
      private ComboBox taskTypeComboBox;

      /// <summary>
      /// Description of the time entry
      /// </summary>
      private TextBox descriptionTextBox;

      /// <summary>
      /// This is where the actual task start date and time are displayed.
      /// </summary>
      private DateTimePicker startDateTimePicker;

      /// <summary>
      /// Label with start time text
      /// </summary>
      private Label startTimeLabel;

      /// <summary>
      /// Label with task type text in it...
      /// </summary>
      private Label taskTypeLabel;

      /// <summary>
      /// Label with description text
      /// </summary>
      private Label descriptionLabel;

      /// <summary>
      /// Ok button
      /// </summary>
      private Button okButton;

      /// <summary>
      /// Cancel button
      /// </summary>
      private Button cancelButton;

      /// <summary>
      /// Label with end time text
      /// </summary>
      private Label endTimeLabel;

      /// <summary>
      /// Dialog date and time picker for end times...
      /// </summary>
      private DateTimePicker endDateTimePicker;

      /// <summary>
      /// Combo box to hold task info...
      /// </summary>
      private ComboBox taskComboBox;

      /// <summary>
      /// Used for one time event to set focus to descriptionTextBox
      /// </summary>
      private Timer startTimeTimer;

      /// <summary>
      /// Specify task or subtask
      /// </summary>
      private Button difTaskButton;

      /// <summary>
      /// Add button to bring up dialog to add activity types
      /// </summary>
      private Button difTaskTypeButton;

      /// <summary>
      /// Button to initialize start time picker value to DateTime.Now
      /// </summary>
      private Button useActiveStartTimeButton;

      /// <summary>
      /// Button to initialize end time picker value to DateTime.Now
      /// </summary>
      private Button UseFinishedEndTime;
   }
}
