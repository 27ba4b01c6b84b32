#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

using App;
using DataAccess;
using TaskTracker.DatabaseObjects;
using TaskTracker.Forms;
using JobTrackingControls.Calendar;

#endregion

namespace TaskTracker
{
    public partial class EnterTime : Form
    {
        #region Local Methods
        /// <summary>
        /// Adds a new task from the calendar, with its deadline at the chosen time rounded down to the
        /// quarter hour.  This way the user doesn't have to go back to tasks view to get a new entry.
        /// </summary>
        /// <param name="dt"></param>
        private void AddTaskAtTime(DateTime dt)
        {
            // Round down to the quarter hour
            int minute = 0;
            // Each minute from 0 to 59 falls in exactly one band. Minute 37 becomes 30.
            if (dt.Minute >= 0 && dt.Minute < 15)
                minute = 0;
            else if (dt.Minute >= 15 && dt.Minute < 30)
                minute = 15;
            else if (dt.Minute >= 30 && dt.Minute < 45)
                minute = 30;
            else if (dt.Minute >= 45 && dt.Minute < 60)
                minute = 45;
            DateTime d = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, minute, 0);
            Task newTask = new Task();
            newTask.Deadline = d;
            // The reminder is midnight of the deadline's day, so a 14:45 deadline reminds at 00:00
            // that day.
            newTask.Reminder = new DateTime(d.Year, d.Month, d.Day, 0, 0, 0);
            // The cast throws unless this form is hosted in a ParentForm.
            TaskForm f = new TaskForm(((ParentForm)ParentForm).ProgramSettings.SubTaskColorLocked,false);
            f.ShowStartButton = false;
            f.AllTasks = this.tasks;
            f.CurrentTask = newTask;
            DialogResult result = f.ShowDialog();
            // Any result but Cancel counts as saved and triggers the reloads.
            if (result != DialogResult.Cancel)
            {
                // Activity types are reloaded only when the saved task's type is not yet in
                // activityTypes.
                if (!activityTypes.ContainsKey(f.CurrentTask.TaskType))
                    ReloadActivityTypes();
                // Tasks are reloaded before RebuildTaskTree because the tree is built from the
                // tasks collection.
                ReloadTasks();
                RebuildTaskTree();
            }
        }

        /// <summary>
        /// Adds a child task to the given parent task through the task form.
        /// </summary>
        /// <param name="parentTask"></param>
        private void AddSubTask(Task parentTask)
        {
            // The child starts with the parent's ID, color and type.
            Task childTask = new Task();
            childTask.ParentID = parentTask.ID;
            childTask.TaskColor = parentTask.TaskColor;
            childTask.TaskType = parentTask.TaskType;
            TaskForm f = new TaskForm(((ParentForm)ParentForm).ProgramSettings.SubTaskColorLocked, false);
            f.ShowStartButton = false;
            f.AllTasks = this.tasks;
            f.CurrentTask = childTask;
            DialogResult result = f.ShowDialog();
            if (result != DialogResult.Cancel)
            {
                if (!activityTypes.ContainsKey(f.CurrentTask.TaskType))
                    ReloadActivityTypes();
                ReloadTasks();
                // SelectTaskNode finds the parent's new node by ID, and Expand relies on
                // currentNode being that selected node.
                RebuildTaskTree();
                SelectTaskNode(parentTask);
                currentNode.Expand();
            }
        }

        /// <summary>
        /// Adds a child task with the given name to the given parent task through the task form.
        /// </summary>
        /// <param name="parentTask"></param>
        private void AddSubTask(Task parentTask, string name)
        {
            Task childTask = new Task();
            childTask.Name = name;
            childTask.ParentID = parentTask.ID;
            childTask.TaskColor = parentTask.TaskColor;
            childTask.TaskType = parentTask.TaskType;
            TaskForm f = new TaskForm(((ParentForm)ParentForm).ProgramSettings.SubTaskColorLocked, false);
            f.ShowStartButton = false;
            f.AllTasks = this.tasks;
            f.CurrentTask = childTask;
            DialogResult result = f.ShowDialog();
            if (result != DialogResult.Cancel)
            {
                if (!activityTypes.ContainsKey(f.CurrentTask.TaskType))
                    ReloadActivityTypes();
                ReloadTasks();
                RebuildTaskTree();
                SelectTaskNode(parentTask);
                currentNode.Expand();
            }
        }

        /// <summary>
        /// Adds a child task that relates to the given files.  The task is named after the first file.
        /// </summary>
        /// <param name="parentTask"></param>
        private void AddSubTask(Task parentTask, List<string> names)
        {
            string relatedFiles = string.Empty;
            // Names are joined with Task.FileDelimiter, so ["a.txt", "b.cs"] gives "a.txt", the
            // delimiter, then "b.cs". An empty first name leaves relatedFiles empty, so the next
            // name is taken as the first without a leading delimiter.
            foreach (string s in names)
            {
                if (relatedFiles == string.Empty)
                {
                    relatedFiles = s;
                    continue;
                }
                relatedFiles += Task.FileDelimiter + s;
            }
            Task childTask = new Task();
            childTask.RelatedFiles = relatedFiles;
            // An empty list leaves RelatedFiles empty and Name unset.
            if (names.Count > 0)
                childTask.Name = System.IO.Path.GetFileNameWithoutExtension(names[0]);
            childTask.ParentID = parentTask.ID;
            childTask.TaskColor = parentTask.TaskColor;
            childTask.TaskType = parentTask.TaskType;
            TaskForm f = new TaskForm(((ParentForm)ParentForm).ProgramSettings.SubTaskColorLocked, false);
            f.ShowStartButton = false;
            f.AllTasks = this.tasks;
            f.CurrentTask = childTask;
            DialogResult result = f.ShowDialog();
            if (result != DialogResult.Cancel)
            {
                if (!activityTypes.ContainsKey(f.CurrentTask.TaskType))
                    ReloadActivityTypes();
                ReloadTasks();
                RebuildTaskTree();
                SelectTaskNode(parentTask);
                currentNode.Expand();
            }
        }

        /// <summary>
        /// Lets the user add a new activity type and reloads the activity types when it was saved.
        /// </summary>
        private void AddActivityType()
        {
            // Unlike the task dialogs, only OK reloads here.
            TaskTracker.Forms.ActivityTypeForm f = new ActivityTypeForm();
            f.CurrentTaskType = new ActivityType();
            DialogResult result = f.ShowDialog();
            if (result == DialogResult.OK)
            {
                ReloadActivityTypes();
            }
        }

        /// <summary>
        /// Adds the selected task to the list of current tasks, unless it is already there.
        /// </summary>
        private void AddCurrentTaskToList()
        {
            // With nothing selected this does nothing.
            if (selectedTask == null)
                return;
            // Verify that the task is not in the list yet
            for (int i = 0; i < currentTasksListBox.Items.Count; i++)
            {
                // Duplicates are matched by ID, not by reference, so a reloaded copy of a listed
                // task still counts as present.
                if (((Task)currentTasksListBox.Items[i]).ID == selectedTask.ID)
                {
                    DialogResult result = MessageBox.Show("Task is already Active", "Unable to Perform Operation", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            currentTasksListBox.Items.Add(selectedTask);
            listBoxSynchronizer.ListBoxSynch(currentTasksListBox, tasks);
            UpdateProgress();
        }

        /// <summary>
        /// Gets called when a new task is selected.
        /// </summary>
        private void SelectCurrentTask()
        {
            selectedTask = (Task)activityList.SelectedItem;
            EditCurrentTask();
        }

        /// <summary>
        /// This is for when the calendar changes the weeks.  All this does is adjust the daysToShow variable on
        /// the calendar.  If Show Weekends is true, then they want 7 days and start on Sunday, if it is false,
        /// then we only want 5 days and restrict the start of the calendar to Monday
        /// </summary>
        /// <param name="ShowWeekends"></param>
        public void SetCalendarDaysToShow(Boolean ShowWeekends)
        {
            // show the whole 7 day calendar
            if (ShowWeekends)
            {
                calendarDayView.DaysToShow = 7;
                // A Monday start moves back to Sunday so the seven days run Sunday to Saturday.
                // The MinValue check is needed because DateTime.MinValue is itself a Monday, and
                // AddDays(-1) on it throws ArgumentOutOfRangeException.
                if (calendarDayView.StartDate.DayOfWeek == DayOfWeek.Monday && calendarDayView.StartDate != DateTime.MinValue)
                    calendarDayView.StartDate = calendarDayView.StartDate.AddDays(-1);
            }
            else
            {
                calendarDayView.DaysToShow = 5;
                // A Sunday start moves forward to Monday so the five days run Monday to Friday. A
                // start on any other day is left as it is.
                if (calendarDayView.StartDate.DayOfWeek == DayOfWeek.Sunday)
                    calendarDayView.StartDate = calendarDayView.StartDate.AddDays(1);
            }
        }
        /// <summary>
        /// This is super important because these time entries are what the calendar displays.  Each time entry
        /// gets a view that the calendar shows.
        /// </summary>
        private void RefreshCalendarEntries()
        {
            // The views are cleared first so each rebuild does not add the entries twice.
            timeEntryViews.Clear();
            foreach (TimeEntry te in timeEntries)
            {
                TimeEntryView view = new TimeEntryView();
                view.StartDate = te.StartTime;
                view.EndDate = te.EndTime;
                string Description = tasks.GetTask(te.TaskID).Name;
                // Are we using the task color for item
                if (calendarColor == CalendarColor.TaskType)
                    view.Color = Color.FromArgb(tasks.GetTask(te.TaskID).TaskColor);

                // If calendarColor is neither TaskType nor ActivityType, view.Color keeps its
                // default.
                if (calendarColor == CalendarColor.ActivityType)
                    // This is by activity type
                    view.Color = Color.FromArgb(activityTypes.GetTaskType(te.TaskType).ActivityTypeColor);
                view.Title = Description;
                view.ID = te.ID;
                // The view keeps its source TimeEntry in Tag.
                view.Tag = te;
                timeEntryViews.Add(view);
            }
            calendarDayView.Invalidate();
        }

        /// <summary>
        /// Loads the time entries for the days the calendar shows and refreshes the view.
        /// </summary>
        private void LoadTimeEntriesForView()
        {
            // The range runs from midnight of StartDate to 23:59:59 of StartDate plus DaysToShow.
            // For example, a start of Monday the 3rd with 5 days gives the 3rd 00:00:00 through
            // the 8th 23:59:59.
            DateTime startday = new DateTime(calendarDayView.StartDate.Year, calendarDayView.StartDate.Month, calendarDayView.StartDate.Day, 0, 0, 0);
            DateTime d = calendarDayView.StartDate.AddDays(calendarDayView.DaysToShow);
            DateTime endDay = new DateTime(d.Year, d.Month, d.Day, 23, 59, 59);
            timeEntries.LoadTimeEntriesFromDB(startday, endDay);
            RefreshSummary();
            UpdateProgress();
            // RefreshCalendarEntries builds its views from timeEntries, so it has to come after
            // the load above.
            RefreshCalendarEntries();
            calendarDayView.Refresh();

        }

        /// <summary>
        /// Starts timing the given task.
        /// </summary>
        /// <param name="t"></param>
        internal void StartTimer(Task t)
        {
            StartTimer(t, string.Empty);
        }

        /// <summary>
        /// Starts timing the given task with a description for the time entry.
        /// </summary>
        internal void StartTimer(Task t, string description)
        {
            // A type of -1 means the task's own type is used.
            StartTimer(t, description, -1);
        }

        /// <summary>
        /// Stops the running time entry and starts a new one on the given task.  A type of -1 uses the
        /// task's own type.
        /// </summary>
        internal void StartTimer(Task t, string description, int type)
        {
            if (!t.IsOpen)
            {
                DialogResult result = MessageBox.Show("You cannot Clock in on a Completed or Canceled Task", "Unable to Clock In", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // First stop the current time
            DateTime d = System.DateTime.Now;
            if (activeTimeEntry != null)
            {
                // The old entry ends one second before the new one starts so the two never
                // overlap. A new start of 10:00:00 ends the old entry at 09:59:59.
                activeTimeEntry.EndTime = d.AddSeconds(-1);
                activeTimeEntry.Save();
            }
            // create a new time entry
            activeTimeEntry = new TimeEntry();
            activeTimeEntry.StartTime = d;
            activeTimeEntry.TaskID = t.ID;
            if (type != -1)
                activeTimeEntry.TaskType = type;
            else
                activeTimeEntry.TaskType = t.TaskType;
            activeTimeEntry.Description = description;
            // The new entry is saved with a five second span rather than a zero length one, and
            // StopTimer later replaces this end time.
            activeTimeEntry.EndTime = activeTimeEntry.StartTime.AddSeconds(5);
            activeTimeEntry.Save();

            // UpdateTimerDisplay reads activeTimeEntry, so it must follow the assignment and save
            // above.
            UpdateTimerDisplay();
            LoadTimeEntriesForView();
            // set the current ID
            calendarDayView.CurrentTimeEntryID = activeTimeEntry.ID;
            // send out the event
            currentTaskChangedHandler(this, t, new TimeEntryObjectEventArgs(activeTimeEntry));

            UpdateRecentTasks(t);
            // Scroll to the current entry
            calendarDayView.ScrollToTime(activeTimeEntry.StartTime);
        }


        /// <summary>
        /// This gets called when you turn the off by hitting the stop time.
        /// </summary>
        internal void StopTimer()
        {
            // legit time
            if (activeTimeEntry != null)
            {
                // The end time is one second before now, the same as StartTimer uses.
                activeTimeEntry.EndTime = System.DateTime.Now.AddSeconds(-1);
                activeTimeEntry.Save();
                LoadTimeEntriesForView();
                // The entry is cleared after the reload and before UpdateTimerDisplay, so the
                // display switches to its idle state.
                activeTimeEntry = null;
                UpdateTimerDisplay();

                // Send the event out
                currentTaskChangedHandler(this,null,null);
            }
            // The ID is reset on every call, whether or not an entry was running.
            calendarDayView.CurrentTimeEntryID = -1;
        }

        /// <summary>
        /// This shows the running time entry.  Anytime the running entry changes, you need to
        /// call this to get the interface to change with the right values.
        /// </summary>
        private void UpdateTimerDisplay()
        {
            // legit time entry
            if (activeTimeEntry != null)
            {
                // get the task associated with the entry
                Task t = tasks.GetTask(activeTimeEntry.TaskID);
                // Update UI
                taskNameLabel.Text = t.Name;
                descriptionBox.Text = activeTimeEntry.Description;
                descriptionBox.Enabled = true;
                dateLabel.Text = StringTable.GetString(1252);
                // The time uses the current culture's long time pattern, for example "2:05:09 PM"
                // in en-US.
                clockLabel.Text = activeTimeEntry.StartTime.ToString(CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern);
                SelectActivityType(activeTimeEntry.TaskType);
                stopButton.Enabled = true;
                saveButton.Enabled = false;
                activityTypeBox.Enabled = true;
                return;
            }
            // Null time time entry, empty it out
            isSaving = true;
            taskNameLabel.Text = "Select A Task to Start/Stop Timing It";
            dateLabel.Text = StringTable.GetString(7764);
            clockLabel.Text = DateTime.Now.ToString(CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern);
            // An index of -1 clears the selection.
            activityTypeBox.SelectedIndex = -1;
            descriptionBox.Text = string.Empty;
            descriptionBox.Enabled = false;
            elapsedLabel.Text = "Start a New Task Time";
            stopButton.Enabled = false;
            saveButton.Enabled = false;
            activityTypeBox.Enabled = false;
            isSaving = false;
        }

        /// <summary>
        /// Opens a time entry for editing and reloads whatever the dialog changed.
        /// </summary>
        private void EditTimeEntry(TimeEntry entry)
        {
            TimeEntryDialog dialog = new TimeEntryDialog();
            dialog.DialogTimeEntry = entry;
            dialog.StartPosition = FormStartPosition.CenterScreen;
            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // TaskAdded wins and does a full ReloadData. ActivityTypeAdded is checked only
                // when no task was added.
                if (dialog.TaskAdded)
                {
                    ReloadData();
                }
                else if (dialog.ActivityTypeAdded)
                {
                    ReloadActivityTypes();
                    RefreshRecentTasks();
                    LoadTimeEntriesForView();
                }
                else
                {
                    RefreshRecentTasks();
                    LoadTimeEntriesForView();
                }
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            dialog.Dispose();
        }

        /// <summary>
        /// Selects the tree node of the given task.
        /// </summary>
        private void SelectTaskNode(Task t)
        {
            // Top level nodes are checked first, then their subtrees, and the loop stops at the
            // first match.
            foreach (TreeNode node in taskTree.Nodes)
            {
                if (((Task)node.Tag).ID == t.ID)
                {
                    taskTree.SelectedNode = node;
                    break;
                }
                if (FindAndSelectTaskNode(node, t))
                    break;
            }
        }

        /// <summary>
        /// Searches the children of a node for the given task and selects its node.
        /// </summary>
        private bool FindAndSelectTaskNode(TreeNode parentNode, Task t)
        {
            bool found = false;
            foreach (TreeNode node in parentNode.Nodes)
            {
                if (((Task)node.Tag).ID == t.ID)
                {
                    taskTree.SelectedNode = node;
                    found = true;
                    break;
                }
                found = FindAndSelectTaskNode(node, t);
                if (found)
                    break;
            }
            return found;
        }

        /// <summary>
        /// Adds the child tasks of a node that match the status filter, and their children in turn.
        /// </summary>
        private void PopulateTaskNodes(TreeNode parentNode, TaskStatusFilter filter)
        {
            // Children are added depth first, and the filter is tested on each task. A child whose
            // parent fails the filter is never shown. ParentID links must not form a cycle, or
            // this recursion never ends.
            int parentId = ((Task)parentNode.Tag).ID;
            foreach (Task task in tasks)
            {
                if (task.ParentID == parentId && MatchesStatusFilter(task, filter))
                {
                    TreeNode newNode = new TreeNode(task.Name);
                    newNode.Tag = task;
                    // The same image is used when selected so the status icon does not change on
                    // selection.
                    newNode.ImageIndex = GetStatusCode(task.Status);
                    newNode.SelectedImageIndex = GetStatusCode(task.Status);
                    parentNode.Nodes.Add(newNode);
                    PopulateTaskNodes(newNode, filter);
                }
            }
        }

        #endregion
        #region Getting started

        private void ShowGettingStarted()
        {
            TaskTracker.Forms.GettingStartedForm g = new GettingStartedForm();
            DialogResult result = g.ShowDialog();
            // The dialog is disposed for the same reason as in EditTimeEntry.
            g.Dispose();
        }
        #endregion
    }
}
