/*
 * Event handlers on the EnterTime form for two areas: the list of assigned tasks
 * (currentTasksListBox) and the calendar day view of time entries. Each handler that changes the
 * list's contents or order then calls listBoxSynchronizer.ListBoxSynch to copy the list into the
 * tasks collection, and most of them also refresh progress. The handlers pass state to each other
 * through form fields. ShowCalendarContextMenu sets currentDate and contextEntryView from a click,
 * CaptureTimeEntryView records the entry being edited so SaveResizedTimeEntry can persist its new
 * times, and the list handlers set selectedTask before calling the report, timer or edit methods.
 * Drops on the calendar either open a time-entry dialog for a dragged task or create new tasks
 * from dropped files or text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using JobTrackingControls.Calendar;
using TaskTracker.DatabaseObjects;
using TaskTracker.Forms;
using App;

using LogWriter;

namespace TaskTracker
{   
    public partial class EnterTime : Form
    {
        /// <summary>
        /// Only Task data is handled. On an empty list the task is simply added. Otherwise the drop
        /// point picks a target item, and the dragged task lands just before that target or at the
        /// end when no item is under the pointer. The early returns below skip the synchronization
        /// and progress update at the end.
        /// </summary>
        private void HandleTaskListDragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(Task)))
            {
                Task task = (Task)e.Data.GetData(typeof(Task));
                // Only the two open statuses may be assigned. Any other status is rejected before
                // the drag effect is checked.
                if (task.Status != TaskStatus.Open && task.Status != TaskStatus.OpenPartiallyCompleted)
                {
                    MessageBox.Show("A task that is not open cannot be assigned", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (e.Effect == DragDropEffects.Copy || e.Effect == DragDropEffects.Move)
                {
                    if (currentTasksListBox.Items.Count == 0)
                    {
                        currentTasksListBox.Items.Add(task);
                    }
                    else
                    {
                        // The drag event gives screen coordinates, so they are converted to
                        // list-box client coordinates before the hit tests.
                        Point CP = currentTasksListBox.PointToClient(new Point(e.X, e.Y));
                        Task targetTask = GetTaskAtPoint(CP, currentTasksListBox);
                        int TaskToDropIndex = GetIndexAtPoint(CP, currentTasksListBox);

                        // Tasks are matched by ID, not by reference, so a different Task instance
                        // with the same ID counts as already in the list. The value stays -1 if
                        // the task is not present.
                        int TaskToDragIndex = -1;
                        for (int i = 0; i < currentTasksListBox.Items.Count; i++)
                        {
                            if (((Task)currentTasksListBox.Items[i]).ID == task.ID)
                            {
                                TaskToDragIndex = i;
                                break;
                            }
                        }

                        // A Copy drop of a task that is already listed is refused. A Move drop of
                        // a listed task is treated as a reorder.
                        if (TaskToDragIndex != -1 && e.Effect == DragDropEffects.Copy)
                        {
                            DialogResult result = MessageBox.Show("This task is already assigned.", "Already Assigned");
                            return;
                        }

                        if (targetTask != null)
                        {
                            if (task.ID == targetTask.ID)
                                return;

                            // Removing the dragged item shifts later indexes, so the drop index is
                            // found again from the target's new position. Example: with [A,B,C],
                            // dragging A onto C removes A to give [B,C]; C is now at 1, and
                            // inserting there gives [B,A,C].
                            if (TaskToDragIndex != -1)
                            {
                                currentTasksListBox.Items.RemoveAt(TaskToDragIndex);
                                for (int i = 0; i < currentTasksListBox.Items.Count; i++)
                                {
                                    if (((Task)currentTasksListBox.Items[i]).ID == targetTask.ID)
                                    {
                                        TaskToDropIndex = i;
                                        break;
                                    }
                                }
                            }
                            currentTasksListBox.Items.Insert(TaskToDropIndex, task);
                        }
                        else
                        {
                            // Dropping below all items when the task is already last would change
                            // nothing, so the handler returns.
                            if (((Task)currentTasksListBox.Items[currentTasksListBox.Items.Count - 1]).ID == task.ID)
                                return;
                            else
                            {
                                if(TaskToDragIndex != -1)
                                    currentTasksListBox.Items.RemoveAt(TaskToDragIndex);
                                currentTasksListBox.Items.Add(task);
                            }
                        }
                    }
                    // Runs after every successful insert or append so the tasks collection follows
                    // the list's new contents and order.
                    listBoxSynchronizer.ListBoxSynch(currentTasksListBox, tasks);
                    UpdateProgress();
                }
            }
        }

        private void ShowTimeEntryReport(object sender, EventArgs e)
        {
            // The selection is stored in the shared selectedTask field before ShowTaskReport is
            // called. With nothing selected, no report is shown.
            object item = currentTasksListBox.SelectedItem;
            if(item != null)
            {
                selectedTask = (Task)currentTasksListBox.SelectedItem;
                ShowTaskReport(TaskReportType.Time_Entry);
            }
        }

        private void ShowActivityReport(object sender, EventArgs e)
        {
            object item = currentTasksListBox.SelectedItem;
            if (item != null)
            {
                selectedTask = (Task)currentTasksListBox.SelectedItem;
                ShowTaskReport(TaskReportType.Activity);
            }
        }

        private void StartToDoListTask(object sender, EventArgs e)
        {
            // A null SelectedItem casts to a null Task, so no timer is started when nothing is
            // selected.
            selectedTask = (Task)currentTasksListBox.SelectedItem;
            if (selectedTask != null)
                StartTimer(selectedTask);
        }

        private void CheckTaskStatusBeforeEdit(object sender, EventArgs e)
        {
            selectedTask = (Task)currentTasksListBox.SelectedItem;
            // With nothing selected on the list there is nothing to edit.
            if (selectedTask == null)
                return;
            // Only tasks that are not open are blocked from editing. Every other status goes on to
            // EditCurrentTask.
            if (!selectedTask.IsOpen)
            {
                DialogResult result = MessageBox.Show("A closed or completed task cannot be assigned", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            
            // EditCurrentTask takes no argument; the selectedTask field was set at the top of this
            // method.
            EditCurrentTask();
        }

        private void MoveTaskUp(object sender, EventArgs e)
        {
            int selectedItemIndex = currentTasksListBox.SelectedIndex;
            // An index above 0 rules out both "no selection" (-1) and the first item, which cannot
            // move up.
            if (selectedItemIndex > 0)
            {
                Task tempTask = (Task)currentTasksListBox.SelectedItem;
                int tempIndex = currentTasksListBox.SelectedIndex;
                currentTasksListBox.Items.RemoveAt(tempIndex);
                // Remove-then-insert at index minus one swaps the item with its upper neighbour,
                // e.g. index 2 moves to 1. Only the order changes, so progress is not refreshed.
                currentTasksListBox.Items.Insert(tempIndex - 1, tempTask);
                listBoxSynchronizer.ListBoxSynch(currentTasksListBox, tasks);
            }
        }

        private void MoveTaskDown(object sender, EventArgs e)
        {
            int selectedItemIndex = currentTasksListBox.SelectedIndex;
            // The bounds exclude "no selection" and the last item, which cannot move down.
            if (selectedItemIndex >= 0 && selectedItemIndex < (currentTasksListBox.Items.Count - 1))
            {
                Task tempTask = (Task)currentTasksListBox.SelectedItem;
                int tempIndex = currentTasksListBox.SelectedIndex;
                currentTasksListBox.Items.RemoveAt(tempIndex);
                currentTasksListBox.Items.Insert(tempIndex + 1, tempTask);
                listBoxSynchronizer.ListBoxSynch(currentTasksListBox, tasks);
            }
        }

        private void RemoveSelectedTask(object sender, EventArgs e)
        {
            if (currentTasksListBox.SelectedIndex != -1)
            {
                currentTasksListBox.Items.RemoveAt(currentTasksListBox.SelectedIndex);
            }
            // Synchronization and the progress update run even when nothing was selected and
            // nothing was removed.
            listBoxSynchronizer.ListBoxSynch(currentTasksListBox, tasks);
            UpdateProgress();
        }

        private void ClearAllTasks(object sender, EventArgs e)
        {
            // The whole list is cleared and synchronized only after the user confirms with Yes.
            DialogResult dialogResult = MessageBox.Show("Clear assigned tasks, are you sure?", "Clear Assigned", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.Yes)
            {
                currentTasksListBox.Items.Clear();
                listBoxSynchronizer.ListBoxSynch(currentTasksListBox, tasks);
                UpdateProgress();
            }
        }

        private void EditTimeEntryById(int timeEntryIndex)
        {
            // Only positive IDs are looked up; zero and negative values are ignored. A null lookup
            // result is also ignored.
            if (timeEntryIndex > 0)
            {
                TimeEntry timeEntry = timeEntries.GetTimeEntry(timeEntryIndex);
                if (timeEntry != null)
                {
                    EditTimeEntry(timeEntry);
                }
            }
        }

        private void CreateTimeEntryAt(DateTime startDate)
        {
            // The test uses the currentDate field, last set by a calendar click, not the startDate
            // argument. A slot later than now goes to AddTaskAtTime instead of opening a time
            // entry.
            if(this.currentDate.CompareTo(DateTime.Now) > 0)
            {
                AddTaskAtTime(this.currentDate);
                return;
            }
            // A time entry needs at least one assigned task and at least one activity type.
            // Otherwise only the explanatory message is shown.
            if(tasks.Count != 0 && activityTypes.Count != 0)
            {
                DateTime endDate = startDate.AddMinutes(15);
                // The calendar supplies the final start and end times through the out parameters.
                // The new entry is not saved here; it is passed to EditTimeEntry.
                calendarDayView.GetNewTimeEntryDates(startDate, out startDate, out endDate);
                TimeEntry timeEntry = new TimeEntry();
                timeEntry.StartTime = startDate;
                timeEntry.EndTime = endDate;
                EditTimeEntry(timeEntry);
            }
            else
            {
                string message = "You must have at least one item in Assigned Task list as well as Activities ";
                message += "list in order to place a time entry.  The Activity can be picked from the list box on the left below ";
                message += "Tasks (Activities) list.  If there are no Activities in the list, please visit E-PM administrative section.";
                DialogResult result = MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void ResolveTimeEntries(object sender, ResolveTimeEntryEventArgs e)
        {
            List<TimeEntryView> daysTimeEntries = new List<TimeEntryView>();
            foreach (TimeEntryView item in timeEntryViews)
            {
                // Both ends of the range are inclusive and only the start date is tested. An entry
                // that starts before e.StartDate is left out even if it runs into the range.
                if (item.StartDate >= e.StartDate && item.StartDate <= e.EndDate)
                {
                    daysTimeEntries.Add(item);
                }
            }

            e.TimeEntries = daysTimeEntries;
            // The summary and progress are refreshed only while no time entry is active.
            if (activeTimeEntry == null)
            {
                RefreshSummary();
                UpdateProgress();
            }
        }

        private void CaptureTimeEntryView(object sender, TimeEntryEventArgs e)
        {
            // Stores the view being edited so that SaveResizedTimeEntry, on mouse-up, can write
            // its new start and end to the model.
            editingEntryView = e.TimeEntryViewInstance;
        }

        private void UpdateCalendarToolTip(object sender, EventArgs e)
        {
            Point point = calendarDayView.PointToClient(Control.MousePosition);
            TimeEntryView timeEntryView = calendarDayView.GetTimeEntryAt(point.X, point.Y);
            if (timeEntryView == null)
            {
                // Passing null clears the tooltip when the mouse is not over an entry.
                toolTip.SetToolTip(calendarDayView, null);
                return;
            }

            // Shows the title on one line and the time range on the next, e.g.
            // "09:00:00-09:14:59".
            toolTip.SetToolTip(calendarDayView, timeEntryView.Title + "\r\n" + timeEntryView.StartDate.TimeOfDay.ToString() + "-" + timeEntryView.EndDate.TimeOfDay.ToString());
        }

        private void ShowCalendarContextMenu(object sender, MouseEventArgs e)
        {
            // Only items whose exact type is ToolStripMenuItem are disabled first. Each click then
            // enables just the items that fit it.
            foreach (ToolStripItem item in calendarContextMenu.Items)
            {
                if (item.GetType() == typeof(ToolStripMenuItem))
                {
                    item.Enabled = false;
                }
            }

            // A header click only moves the date picker to that day and returns, leaving every
            // menu item disabled.
            if (calendarDayView.HeaderClicked(e.X, e.Y))
            {
                datePicker.Value = calendarDayView.GetTimeAt(e.X, e.Y).Date;
                return;
            }

            // Set on every non-header click, left or right. Other handlers such as
            // CreateTimeEntryAt read this field later.
            currentDate = calendarDayView.GetTimeAt(e.X, e.Y);
            if (e.Button == MouseButtons.Right)
            {
                contextEntryView = calendarDayView.GetTimeEntryAt(currentDate);
                // An empty slot allows a new entry, a paste when something has been copied, and a
                // future entry when the slot is later than now.
                if(contextEntryView == null)
                {
                    newEntryMenuItem.Enabled = true;
                    if(clipboardTimeEntryView != null)
                    {
                        pasteEntryMenuItem.Enabled = true;
                    }
                    if (currentDate.CompareTo(DateTime.Now) > 0)
                    {
                        addFutureEntryMenuItem.Enabled = true;
                    }
                }
                else
                {
                    // A slot holding an entry enables only the entry actions: delete, split, edit,
                    // start task and copy.
                    deleteEntryMenuItem.Enabled = true;
                    splitEntryMenuItem.Enabled = true;
                    editEntryMenuItem.Enabled = true;
                    startEntryTaskMenuItem.Enabled = true;
                    copyEntryMenuItem.Enabled = true;
                }
            }
        }

        private void SaveResizedTimeEntry(object sender, MouseEventArgs e)
        {
            // editingEntryView is set by CaptureTimeEntryView. If the times did not change it is
            // not cleared here.
            if (editingEntryView != null)
            {
                // The view's Tag holds the TimeEntry model that Save persists.
                TimeEntry timeEntryModel = (TimeEntry)editingEntryView.Tag;
                if (timeEntryModel.StartTime != editingEntryView.StartDate || timeEntryModel.EndTime != editingEntryView.EndDate)
                {
                    timeEntryModel.StartTime = editingEntryView.StartDate;
                    // An end on an exact second boundary is pulled back one second, e.g. 10:15:00
                    // becomes 10:14:59. The view is changed as well as the model.
                    if(editingEntryView.EndDate.Second == 0)
                        editingEntryView.EndDate = editingEntryView.EndDate.AddSeconds(-1);
                    timeEntryModel.EndTime = editingEntryView.EndDate;
                    // A result of zero or less is treated as a failed save, and the entries are
                    // reloaded so the calendar shows the stored times again.
                    if (timeEntryModel.Save() <= 0)
                    {
                        MessageBox.Show("Error while saving this time entry.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        LoadTimeEntriesForView();
                    }
                    editingEntryView = null;
                }
            }
        }

        private void HandleCalendarDragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(Task)))
            {
                Task task = (Task)e.Data.GetData(typeof(Task));
                // Only a Copy drop opens the dialog. It is prefilled with the task, the time under
                // the drop point, and an end 15 minutes later.
                if (e.Effect == DragDropEffects.Copy)
                {
                    TimeEntryDialog timeEntryDialog = new TimeEntryDialog();
                    timeEntryDialog.DialogTimeEntry.TaskID = task.ID;
                    timeEntryDialog.DialogTimeEntry.TaskType = task.TaskType;
                    Point CP = calendarDayView.PointToClient(new Point(e.X, e.Y));
                    timeEntryDialog.DialogTimeEntry.StartTime = calendarDayView.GetTimeAt(CP.X,CP.Y);
                    timeEntryDialog.DialogTimeEntry.EndTime = timeEntryDialog.DialogTimeEntry.StartTime.AddMinutes(15);
                    timeEntryDialog.StartPosition = FormStartPosition.CenterScreen;
                    DialogResult result = timeEntryDialog.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        // Data is reloaded only when the dialog returns OK. The dialog is disposed
                        // afterwards in either case.
                        ReloadData();
                    }
                    timeEntryDialog.Dispose();
                }
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop) || e.Data.GetDataPresent(DataFormats.StringFormat))
            {
                Point dropPoint = calendarDayView.PointToClient(new Point(e.X, e.Y));
                DateTime startTime = calendarDayView.GetTimeAt(dropPoint.X, dropPoint.Y);
                // Files and text are accepted only on a slot strictly later than now.
                // UpdateCalendarDragEffect applies the same test while dragging.
                if (startTime.Subtract(DateTime.Now).TotalMinutes > 0)
                {
                    if (e.Data.GetDataPresent(DataFormats.FileDrop))
                    {
                        string[] file = (string[])e.Data.GetData(DataFormats.FileDrop);
                        List<string> filesToImport = new List<string>();
                        foreach (string item in file)
                        {
                            // Directories pass this check but are never added to the import list;
                            // only existing files are collected, and only on a Copy drop.
                            bool direxists = System.IO.Directory.Exists(item);
                            bool fileexists = System.IO.File.Exists(item);
                            if (direxists || fileexists)
                            {
                                try
                                {
                                    if (e.Effect == DragDropEffects.Copy)
                                    {
                                        if (fileexists)
                                        {
                                            filesToImport.Add(item);
                                        }
                                    }
                                }
                                catch (System.IO.IOException ex)
                                {
                                    // An IOException is logged and reported. The loop then carries
                                    // on with the remaining dropped paths.
                                    LogWriter.LogWriter.WriteErrorLogEntry(ex);
                                    DialogResult result = MessageBox.Show("Error while accessing dropped file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);                        
                                }
                            }
                        }
                        // Called even when no file qualified, in which case the list is empty.
                        AddNewTask(filesToImport, startTime);
                    }
                    else if (e.Data.GetDataPresent(DataFormats.StringFormat))
                    {
                        string title = string.Empty;
                        string text = (string)e.Data.GetData(DataFormats.StringFormat);
                        // The new task's title comes from UiHelpers.GetSubjectFromString applied
                        // to the dropped text.
                        title = UiHelpers.GetSubjectFromString(text);
                        AddNewTask(title, startTime);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the drag cursor effect to match what HandleCalendarDragDrop will accept, so that
        /// drop handler's Copy checks line up with it.
        /// </summary>
        private void UpdateCalendarDragEffect(object sender, DragEventArgs e)
        {
            if(e.Data.GetDataPresent(typeof(Task)))
            {
                // A dragged Task is accepted at any time slot, past or future.
                e.Effect = DragDropEffects.Copy;
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop) || e.Data.GetDataPresent(DataFormats.StringFormat))
            {
                Point dropPoint = calendarDayView.PointToClient(new Point(e.X, e.Y));
                DateTime startTime = calendarDayView.GetTimeAt(dropPoint.X, dropPoint.Y);
                double minutesDifference = startTime.Subtract(DateTime.Now).TotalMinutes;
                // Files and text get Copy only over a slot strictly later than now; anywhere else
                // the effect is None.
                if (minutesDifference > 0)
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
    }
}
