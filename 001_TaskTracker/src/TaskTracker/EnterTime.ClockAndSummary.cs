/*
 * Handles the time-entry form's keyboard and button commands, its clock tick and its daily
 * activity summary. OnClockTick drives most of the shared state: it finishes deferred task
 * loading, stretches the running activeTimeEntry to the current moment, saves it once a minute,
 * splits it at midnight through SplitRunningEntry, and at second zero queues due reminders on
 * reminderWorker, whose DoWork hands them back to the UI thread. Calendar and running-entry edits
 * go through TimeEntryDialog, and the calendar is reloaded only when the dialog returns OK.
 * RefreshSummary rebuilds or patches the legend grid from the strings BuildPieSlices returns, then
 * redraws the pie only when a row changed, with LayoutPieChart fitting the pie panel under the
 * legend.
 */
namespace TaskTracker
{
    using DataAccess;
    using JobTrackingControls;
    using JobTrackingControls.Calendar;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using TaskTracker.DatabaseObjects;
    using TaskTracker.Forms;

    public partial class EnterTime : Form
    {
        /// <summary>
        /// Maps Esc, Delete and Enter on the calendar to deselect, delete and create; any other key
        /// is ignored.
        /// </summary>
        private void CalendarKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Esc key deselects the current time entry
                calendarDayView.SelectedTimeEntry = null;
                // The selection is cleared in data only, so the view is invalidated to repaint
                // without the highlight.
                calendarDayView.Invalidate();
                return;
            }

            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedTimeEntry();
                return;
            }

            if (e.KeyCode == Keys.Return)
            {
                //  Enter key creates a new time entry at that time
                if (currentDate.CompareTo(DateTime.Now) > 0)
                {
                    // A currentDate later than now goes straight to AddTaskAtTime, skipping the
                    // empty-list check and default task choice below.
                    AddTaskAtTime(currentDate);
                    return;
                }

                // With no tasks or no activity types the new entry would have nothing to point at,
                // so an error built from three resource fragments is shown instead of the dialog.
                if (tasks.Count == 0 || activityTypes.Count == 0)
                {
                    string errmsg = string.Empty;
                    errmsg += Properties.Resources.AllCaps_TASK_TRACKER_IS_UNABLE_TO_FIND_ANY;
                    errmsg += Properties.Resources.AllCaps_TASKS_TO_ASSIGN_TIME_TOWARDS_DID_TASK_TRACKER_DETECT_;
                    errmsg += Properties.Resources.AllCaps_THE_DATABASE_CONNECTION_CHECK_YOUR_CONNECTION_SETTINGS_;
                    DialogResult msgresult = MessageBox.Show(errmsg, Properties.Resources.AllCaps_INVALID_ACTIVITY, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                TimeEntry temp = new TimeEntry();
                temp.StartTime = currentDate;
                // An entry created at 14:00 therefore spans 14:00 to 14:30 until the user changes
                // it in the dialog.
                temp.EndTime = currentDate.AddMinutes(30); //  Default time

                // Takes the first task whose Basic flag is set and stops there.
                foreach (Task t in tasks)
                {
                    //  Ignore catagory headers
                    if (t.Basic == false)
                    {
                        continue;
                    }
                    temp.TaskID = t.ID;
                    temp.TaskType = t.TaskType;
                    break;
                }
                // The check treats a TaskID still equal to int.MinValue as unset, meaning no Basic
                // task was found, so the first task of any kind is used instead.
                if (temp.TaskID == int.MinValue)
                {
                    foreach (Task t in tasks)
                    {
                        temp.TaskID = t.ID;
                        temp.TaskType = t.TaskType;
                        break;
                    }
                }

                //  Command user for time amounts and notes on the new time entry
                TimeEntryDialog NewTimeEntryDialog = new TimeEntryDialog();
                NewTimeEntryDialog.DialogTimeEntry = temp;
                // The calendar is reloaded only when the dialog closes with OK; a cancelled dialog
                // leaves the view untouched.
                DialogResult r = NewTimeEntryDialog.ShowDialog();
                if (DialogResult.OK == NewTimeEntryDialog.DialogResult)
                {
                    LoadTimeEntriesForView();
                }
                // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
                // disposed here by hand.
                NewTimeEntryDialog.Dispose();
            }
        }

        private void ShowWarning()
        {
            MessageBox.Show(Properties.Resources.AllCaps_THIS_FEATURE_WILL_BE_MERGED_WITH_EDIT_WHICH_LETS_USERS_SAVE_DELETE_CHANGES_, Properties.Resources.AllCaps_FEATURE_UNDER_CONSTRUCTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void ShowCurrentTime()
        {
            // The picker is only moved when the view shows another day, so a view already on today
            // keeps its state before ShowTime runs.
            if (calendarDayView.StartDate != DateTime.Now.Date)
            {
                datePicker.Value = DateTime.Now.Date;
            }
            calendarDayView.ShowTime(DateTime.Now);
        }

        private void NewEntryClicked(object sender, EventArgs e)
        {
            AddTaskAtTime(currentDate);
        }

        private void KeepSelectedEntry(object sender, EventArgs e)
        {
            // Only a reference to the context-menu entry is kept here; nothing is copied at this
            // point.
            clipboardTimeEntryView = contextEntryView;
        }

        private void ResetToToday(object sender, EventArgs e)
        {
            datePicker.Value = DateTime.Now.Date;
            // Pumps pending window messages so the date change is handled before the view is
            // scrolled to the current time.
            Application.DoEvents();
            calendarDayView.ScrollToTime(DateTime.Now);
        }

        private void OnClockTick(object sender, EventArgs e)
        {
            // isLoading is cleared right after the reload, so the task lists are loaded on the
            // first tick only; pendingTask is started once they exist and then cleared so it
            // cannot start twice.
            if (isLoading)
            {
                //  Finish loading the task lists, then start any task that was waiting for them
                ReloadTasks();
                RebuildTaskTree();
                isLoading = false;
                if (pendingTask != null)
                {
                    StartTimer(pendingTask);
                    pendingTask = null;
                }
            }

            DateTime now;
            if (activeTimeEntry != null)
            {
                //  There's a time entry being entered...
                //  Update its end time to now
                activeTimeEntry.EndTime = DateTime.Now;
                TimeSpan datediff = DateTime.Now.Subtract(activeTimeEntry.StartTime);
                // Shows the Hours, Minutes and Seconds parts of the span; an entry started at
                // 09:15:00 and read at 10:47:30 gives 1, 32 and 30.
                elapsedLabel.Text = string.Format(Properties.Resources.P0D_P0D_P0D, datediff.Hours, datediff.Minutes, datediff.Seconds);

                //  Alert user which task is active
                Task t = tasks.GetTask(activeTimeEntry.TaskID);
                // The label is assigned only when the name differs, so it isn't reset on every
                // tick.
                if (taskNameLabel.Text != t.Name)
                {
                    taskNameLabel.Text = t.Name;
                }

                now = DateTime.Now;
                // True only for ticks during 23:59:59; the running entry is closed at that moment
                // and a new one opened one second later, which lands at midnight of the next day.
                if (now.Hour == 23 && now.Minute == 59 && now.Second >= 59)
                {
                    //  Time to roll to a new time entry before the day changes.  This time entry finishes at the prior moment
                    if (SplitRunningEntry(now))
                    {
                        //  Make the new day the current calendar view
                        calendarDayView.CurrentTimeEntryID = activeTimeEntry.ID;
                        // After a successful split the calendar's current entry is the new one,
                        // and the picker moves to its start date, the new day.
                        UpdateTimerDisplay();
                        LoadTimeEntriesForView();
                        datePicker.Value = activeTimeEntry.StartTime.Date;
                    }
                    else
                    {
                        // A failed split is only logged; the tick carries on to the reminder check
                        // below.
                        LogWriter.LogWriter.WriteErrorLogEntry(new Exception(Properties.Resources.ERROR_UNABLE_TO_DAY_ROLL_OCCUR_DURING_TIME_ENTRY));
                    }
                }
                //  Update current time entry in database
                else
                {
                    //  Save the running time entry once a minute
                    if (now.Second == 59)
                    {
                        // Runs on ticks that fall in second 59, then reloads and repaints the
                        // calendar so the saved end time appears.
                        activeTimeEntry.Save();
                        LoadTimeEntriesForView();
                        calendarDayView.Refresh();
                    }
                }
            }
            else
            {
                //  There's no current time entry, so just show the clock
                clockLabel.Text = DateTime.Now.ToLongTimeString();
            }

            // Reminders are only checked on ticks that fall in second zero, roughly once a minute.
            if (DateTime.Now.Second != 0)
            {
                return;
            }
            // RunWorkerAsync throws if the worker is still running, so a minute whose previous
            // reminders are still on screen is skipped.
            if (reminderWorker.IsBusy == true)
            {
                //  Busy processing a previous notification the last minute
                return;
            }
            //  Check for reminders once per minute
            ArrayList ReminderTasks = new ArrayList();
            // The reminderTasks field is the source; the local ReminderTasks list gathers the due
            // ones. An open task with Reminder 10:00 checked at 10:01 gives -1 minutes and is
            // included.
            foreach (Task t in reminderTasks)
            {
                //  Don't remind when on the reminder task you're running (what would be the purpose of that?)
                if ((null != activeTimeEntry) && (t.ID == activeTimeEntry.TaskID))
                {
                    continue;
                }
                if (t.Status == TaskTracker.DatabaseObjects.TaskStatus.Open)
                {
                    //  Check each open task for a reminder that is due
                    if (t.Reminder.Subtract(DateTime.Now).TotalMinutes <= 0)
                    {
                        ReminderTasks.Add(t);
                    }
                }
            }
            if (ReminderTasks.Count > 0)
            {
                // DoWork hands ShowReminders to the UI thread and waits for the dialog to close.
                reminderWorker.RunWorkerAsync(ReminderTasks);
            }
        }

        /// <summary>
        /// Closes the running entry at EndTime, saves it, and replaces activeTimeEntry with a fresh
        /// entry for the same task. A Save result below 1 counts as failure and returns false; if
        /// the second save fails, activeTimeEntry already holds the new, unsaved entry.
        /// </summary>
        private bool SplitRunningEntry(DateTime EndTime)
        {
            activeTimeEntry.EndTime = EndTime;
            int result = activeTimeEntry.Save();

            if (result < 1)
            {
                return false;
            }

            //  Save off isolated properties
            int tempTaskType = activeTimeEntry.TaskType;
            // These values are copied before activeTimeEntry is replaced, since the new entry must
            // carry the same task, type, description and files.
            int tempTaskID = activeTimeEntry.TaskID;
            string tempDescription = activeTimeEntry.Description;
            string tempAffectedFiles = activeTimeEntry.RelatedFiles;
            // Reloads the view once the closed entry is saved, before the new entry exists.
            LoadTimeEntriesForView();
            activeTimeEntry = null;

            activeTimeEntry = new TimeEntry();
            activeTimeEntry.StartTime = EndTime.AddSeconds(1);
            activeTimeEntry.TaskID = tempTaskID;
            activeTimeEntry.TaskType = tempTaskType;
            activeTimeEntry.Description = tempDescription;
            activeTimeEntry.RelatedFiles = tempAffectedFiles;
            // The five-second end is a placeholder; each following tick of OnClockTick moves
            // EndTime to the current time.
            activeTimeEntry.EndTime = activeTimeEntry.StartTime.Add(new TimeSpan(0, 0, 5));

            if (activeTimeEntry.Save() < 1)
            {
                return false;
            }

            return true;
        }

        private void OnReminderWork(object sender, DoWorkEventArgs e)
        {
            // Invoke blocks the worker until ShowReminders returns, so IsBusy stays true while
            // reminders are shown and OnClockTick queues no more.
            Invoke((MethodInvoker)delegate { ShowReminders((ArrayList)e.Argument); });
        }

        private void StartSelectedTask(object sender, EventArgs e)
        {
            // When no subtask is selected, the item counts of the list and tree separate "nothing
            // selected" from "no tasks to pick from".
            selectedTask = GetSelectedSubTask();
            if (selectedTask != null)
            {
                // The calendar is moved to today and the current time before the timer starts.
                ShowCurrentTime();
                StartTimer(selectedTask);
                return;
            }

            if (activityList.Items.Count > 0 || taskTree.Nodes.Count > 0)
            {
                MessageBox.Show(Properties.Resources.NoTaskSelectedMessage, Properties.Resources.StartTaskCaption);
                return;
            }

            DialogResult Result = MessageBox.Show(Properties.Resources.NoTasksAvailableMessage, Properties.Resources.StartTaskCaption);
        }

        private void OnStopClick(object sender, EventArgs e)
        {
            StopTimer();
        }

        private void EditRunningEntry(object sender, EventArgs e)
        {
            // The dialog is created even with no running entry and is disposed on both paths.
            TimeEntryDialog RunningEntryDialog = new TimeEntryDialog();
            if (activeTimeEntry != null)
            {
                RunningEntryDialog.DialogTimeEntry = activeTimeEntry;
                // Puts the dialog into its mode for editing the entry that is still running.
                RunningEntryDialog.ModeCurrentRunningTimeEntry = true;
                DialogResult r = RunningEntryDialog.ShowDialog();
                if (RunningEntryDialog.DialogResult == DialogResult.OK)
                {
                    RefreshCalendarEntries();
                    descriptionBox.Text = activeTimeEntry.Description;
                }
            }
            RunningEntryDialog.Dispose();
        }

        private void UpdateSaveButton(object sender, EventArgs e)
        {
            if (activeTimeEntry == null)
            {
                return;
            }
            // Save is enabled only while the box text differs from the running entry's
            // description.
            saveButton.Enabled = descriptionBox.Text != activeTimeEntry.Description;
        }

        private void SaveDescription(object sender, EventArgs e)
        {
            // Only the in-memory entry changes here; the description reaches the database with the
            // next Save of the running entry, such as the once-a-minute save in OnClockTick.
            activeTimeEntry.Description = descriptionBox.Text;
            saveButton.Enabled = false;
        }

        private void ActivityTypeChanged(object sender, EventArgs e)
        {
            // While isSaving is set, selection changes are ignored so they don't start a new time
            // entry.
            if (isSaving == true)
            {
                return;
            }
            // The cast assumes every item in the box is an ActivityType.
            int activityTypeID = ((ActivityType)activityTypeBox.SelectedItem).ID;
            StartTimeEntry(activityTypeID);
        }

        /// <summary>
        /// Basic tasks are looked up in the flat activityList, the others in taskTree through
        /// RecursivelySelectNode. The list loop doesn't stop at a match, so with duplicate IDs the
        /// last one ends up selected.
        /// </summary>
        private void SelectTask(int taskID, bool ShowAlertOnFailure)
        {
            bool found = false;
            Task t = tasks.GetTask(taskID);
            if (t.Basic)
            {
                for (int i = 0; i <= activityList.Items.Count - 1; i++)
                {
                    if (((Task)activityList.Items[i]).ID == taskID)
                    {
                        activityList.Focus();
                        activityList.SelectedIndex = i;
                        found = true;
                    }
                }
            }
            else
            {
                found = RecursivelySelectNode(taskTree, taskID);
            }
            if (!found)
            {
                if (ShowAlertOnFailure)
                {
                    DialogResult dr = MessageBox.Show(Properties.Resources.AllCaps_COULD_NOT_FIND_THAT_TASK_IN_THE_VIEW_, Properties.Resources.AllCaps_TASK_TRACKER, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        private void StatusFilterChanged(object sender, EventArgs e)
        {
            TaskStatusFilter tempStatusFilter;
            // The combo items are NamedInteger values whose Value is cast to the filter enum.
            tempStatusFilter = (TaskStatusFilter)((NamedInteger)filterCombo.SelectedItem).Value;
            if (tempStatusFilter == TaskStatusFilter.All)
            {
                // Choosing All first asks for confirmation; any answer but Yes returns before
                // currentStatusFilter or the task lists change.
                DialogResult MsgResult = MessageBox.Show(Properties.Resources.AllCaps_LARGE_DATABASES_MAY_CAUSE_TASK_TRACKER_TO_EXERT_HIGH_CPU_UTILIZATION_FOR_SEVERAL_MINUTES_DO_YOU_WISH_TO_CONTINUE_, Properties.Resources.AllCaps_TASK_TRACKER, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (DialogResult.Yes != MsgResult)
                {
                    return;
                }
            }
            currentStatusFilter = tempStatusFilter;
            // Reloads tasks for the new filter and refills both the flat list and the tree.
            tasks.LoadTasksFromDB(currentStatusFilter);
            FillOpenTasksList();
            RebuildTaskTree();
        }

        public void SetCalendarColorSetting(CalendarColor ColorSetting)
        {
            calendarColor = ColorSetting;
            // Redraws the calendar entries so the new colour setting takes effect.
            RefreshCalendarEntries();
        }

        private void RefreshSummary()
        {
            bool AnythingChanged = false;
            // The array starts with one UNVERIFIED item and is passed by ref so BuildPieSlices can
            // replace it.
            string[] AcceptableActivityList = new string[] { Properties.Resources.UNVERIFIED };

            // BuildPieSlices replaces the array. Each item has the form "color|percent%  name", where
            // color is an ARGB integer.
            Slice[] slices = BuildPieSlices(ref AcceptableActivityList);
            dateHeader.Text = Properties.Resources.TIME_ENTRIES_FOR + calendarDayView.SelectedDate.Date.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
            if (slices == null)
            {
                // Zero loaded activities
                legendGrid.Rows.Clear();
                legendGrid.Height = legendGrid.ColumnHeadersHeight;
                piePanel.BackgroundImage = null;
                return;
            }
            // Array length is upper bound plus one; a legend whose row count differs is rebuilt,
            // otherwise only changed cells are updated.
            if (legendGrid.Rows.Count != AcceptableActivityList.GetUpperBound(0) + 1)
            {
                //  The number of rows has changed, so blindly rebuild the color table
                legendGrid.Rows.Clear();
                legendGrid.Height = legendGrid.ColumnHeadersHeight;
                legendGrid.ScrollBars = ScrollBars.None;

                for (int pc = 0; pc <= AcceptableActivityList.GetUpperBound(0); pc++)
                {
                    // An item like "N|40%  Review" splits into the colour integer N, "40" and "
                    // Review", and the name is trimmed to "Review".
                    string[] acParts = AcceptableActivityList[pc].Split('|', '%');
                    int rowindex = legendGrid.Rows.Add(string.Empty, acParts[1], acParts[2].Trim());
                    // This path uses Int32.Parse while the update path below uses TryParse and
                    // skips rows whose colour doesn't parse.
                    legendGrid.Rows[pc].Cells[0].Style.BackColor = Color.FromArgb(Int32.Parse(acParts[0]));
                    legendGrid.Rows[pc].Cells[0].Style.SelectionBackColor = Color.FromArgb(Int32.Parse(acParts[0]));
                }
                // The grid grows by one row height for each of the first five rows, then switches
                // to a vertical scrollbar; seven rows give five row heights plus a scrollbar.
                for (int pc = 0; pc < legendGrid.Rows.Count; pc++)
                {
                    if (pc <= 4)
                    {
                        this.legendGrid.Height += this.legendGrid.Rows[legendGrid.Rows.Count - 1].Height;
                    }
                    else
                    {
                        legendGrid.ScrollBars = ScrollBars.Vertical;
                        break;
                    }
                }
                // The legend height has just changed, so the pie panel is placed again beneath it.
                LayoutPieChart();
                AnythingChanged = true;
            }
            else
            {
                //  Update only what's changed in the colors
                for (int pc = 0; pc <= AcceptableActivityList.GetUpperBound(0); pc++)
                {
                    string[] acParts = AcceptableActivityList[pc].Split('|', '%');
                    if (legendGrid.Rows[pc].Cells[1].Value.ToString() != acParts[1])
                    {
                        legendGrid.Rows[pc].Cells[1].Value = acParts[1];
                        AnythingChanged = true;
                    }
                    if (legendGrid.Rows[pc].Cells[2].Value.ToString() != acParts[2].Trim())
                    {
                        legendGrid.Rows[pc].Cells[2].Value = acParts[2].Trim();
                        AnythingChanged = true;
                    }
                    int RGB = 0;
                    if (int.TryParse(acParts[0], out RGB))
                    {
                        Color newrowcolor = Color.FromArgb(RGB);
                        if (legendGrid.Rows[pc].Cells[0].Style.BackColor != newrowcolor)
                        {
                            legendGrid.Rows[pc].Cells[0].Style.BackColor = newrowcolor;
                            legendGrid.Rows[pc].Cells[0].Style.SelectionBackColor = newrowcolor;
                            AnythingChanged = true;
                        }
                    }
                }
            }
            if (AnythingChanged == true)
            {
                PieBitmap pieBitmap = new PieBitmap();
                // The pie is drawn at 500 by 500 on the panel's own back colour, so the bitmap
                // blends with the panel.
                Bitmap b = pieBitmap.Draw(piePanel.BackColor, 500, 500, slices);
                // The pie it replaces was drawn here too, so it is let go.
                Image oldPie = piePanel.BackgroundImage;
                piePanel.BackgroundImage = b;
                if (oldPie != null)
                    oldPie.Dispose();
            }
        }

        /// <summary>
        /// Hides the pie unless Panel2 is at least 50 pixels taller than the legend; otherwise
        /// fills the space under the header and legend, squares it to the smaller side and centres
        /// it. With Panel2 at 600 wide and 300 high, header 20 and legend 100, the panel gets
        /// height 180, width 180 and left 210.
        /// </summary>
        private void LayoutPieChart()
        {
            //  Don't set the panel if there's not enough room for it
            if (contentSplitter.Panel2.Height < legendGrid.Height + 50)
            {
                piePanel.Visible = false;
                return;
            }
            //  Otherwise, place it correctly
            piePanel.Visible = true;
            piePanel.Top = legendGrid.Height + dateHeader.Height;
            piePanel.Height = contentSplitter.Panel2.Height - dateHeader.Height - legendGrid.Height;
            piePanel.Width = contentSplitter.Panel2.Width;
            if (piePanel.Height > piePanel.Width)
            {
                piePanel.Height = piePanel.Width;
            }
            if (piePanel.Width > piePanel.Height)
            {
                piePanel.Width = piePanel.Height;
            }
            piePanel.Left = (contentSplitter.Panel2.Width - piePanel.Width) / 2;
        }
    }
}
