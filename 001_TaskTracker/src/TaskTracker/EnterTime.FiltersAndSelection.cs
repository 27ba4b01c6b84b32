/*
 * Supports the EnterTime form by deciding which tasks pass a status filter, mapping mouse
 * positions in list boxes to items, and keeping the action buttons and the selection in the task
 * tree and lists consistent. UpdateButtonStates records the chosen task and control in
 * selectedTask and activeControl, which ShowTaskReport and the search handler later read. The
 * remaining helpers convert working-day minutes into calendar hours, reject reparenting into an
 * existing ancestor chain, step the date with the arrow keys, and reload time entries when the
 * date or tab changes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using JobTrackingControls;
using TaskTracker.DatabaseObjects;

namespace TaskTracker
{
	public partial class EnterTime : System.Windows.Forms.Form
	{ 
		/// <summary>
		/// Root tasks match only on their own status. Inherited statuses count only for child
		/// tasks. A child task never matches CancelledTopLevel or FinishedTopLevel.
		/// </summary>
		private bool MatchesStatusFilter(TaskTracker.DatabaseObjects.Task task, DataAccess.TaskStatusFilter statusFilter)
		{
			// Example: a child task that is FinishedByInheritance passes OpenWithFinishedSubTasks
			// but not Open. A root task that is Finished passes FinishedTopLevel but none of the
			// three open filters.
			bool returnVal = false;
			if (statusFilter == DataAccess.TaskStatusFilter.All)
				returnVal = true;
			else if (!task.HasParent)
			{
				// In this root branch the open-family filters accept only Open and
				// OpenPartiallyCompleted, so a finished or cancelled root drops out of them.
				if (statusFilter == DataAccess.TaskStatusFilter.CancelledTopLevel && task.Status == TaskTracker.DatabaseObjects.TaskStatus.Cancelled)
				{
					returnVal = true;
				}
				else if (statusFilter == DataAccess.TaskStatusFilter.FinishedTopLevel && task.Status == TaskTracker.DatabaseObjects.TaskStatus.Finished)
				{
					returnVal = true;
				}
				else if ((statusFilter == DataAccess.TaskStatusFilter.Open ||
					statusFilter == DataAccess.TaskStatusFilter.OpenWithFinishedSubTasks ||
					statusFilter == DataAccess.TaskStatusFilter.OpenWithFinishedAndCancelledSubTasks) &&
					(task.Status == TaskTracker.DatabaseObjects.TaskStatus.Open ||
					task.Status == TaskTracker.DatabaseObjects.TaskStatus.OpenPartiallyCompleted))
				{
					returnVal = true;
				}
			}
			else if (statusFilter == DataAccess.TaskStatusFilter.Open &&
				(task.Status == TaskTracker.DatabaseObjects.TaskStatus.Open ||
				task.Status == TaskTracker.DatabaseObjects.TaskStatus.OpenPartiallyCompleted))
			{
				// For child tasks each open-family filter widens the previous one: Open, then
				// adding both finished statuses, then adding both cancelled statuses.
				returnVal = true;
			}
			else if (statusFilter == DataAccess.TaskStatusFilter.OpenWithFinishedSubTasks &&
				(task.Status == TaskTracker.DatabaseObjects.TaskStatus.Open ||
				task.Status == TaskTracker.DatabaseObjects.TaskStatus.OpenPartiallyCompleted ||
				task.Status == TaskTracker.DatabaseObjects.TaskStatus.Finished ||
				task.Status == TaskTracker.DatabaseObjects.TaskStatus.FinishedByInheritance))
			{
				returnVal = true;
			}
			else if (statusFilter == DataAccess.TaskStatusFilter.OpenWithFinishedAndCancelledSubTasks &&
				(task.Status == TaskTracker.DatabaseObjects.TaskStatus.Open ||
				task.Status == TaskTracker.DatabaseObjects.TaskStatus.OpenPartiallyCompleted ||
				task.Status == TaskTracker.DatabaseObjects.TaskStatus.Finished ||
				task.Status == TaskTracker.DatabaseObjects.TaskStatus.FinishedByInheritance ||
				task.Status == TaskTracker.DatabaseObjects.TaskStatus.Cancelled ||
				task.Status == TaskTracker.DatabaseObjects.TaskStatus.CancelledByInheritance))
			{
				returnVal = true;
			}
			return returnVal;
		}

		/// <summary>
		/// Only the Y coordinate is tested, with both edges inclusive and no break, so a point on
		/// the shared edge of two rows resolves to the lower row. Every item is cast to Task, so
		/// the list must hold only Task objects.
		/// </summary>
		private static TaskTracker.DatabaseObjects.Task GetTaskAtPoint(Point clickLocation, ListBox taskListBox)
		{
			TaskTracker.DatabaseObjects.Task clickedItem = null;
			for (int i = 0; i < taskListBox.Items.Count; i++)
			{
				Rectangle itemRect = taskListBox.GetItemRectangle(i);
				if (clickLocation.Y >= itemRect.Top && clickLocation.Y <= itemRect.Bottom)
				{
					clickedItem = (TaskTracker.DatabaseObjects.Task)taskListBox.Items[i];
				}
			}

			// A click below the last row hits nothing, so the list's selection is cleared as well.
			if (clickedItem == null)
				taskListBox.SelectedIndex = -1;
			return clickedItem;
		}

		/// <summary>
		/// Uses the same row test as GetTaskAtPoint but returns -1 on a miss and leaves the
		/// selection untouched.
		/// </summary>
		private static int GetIndexAtPoint(Point clickLocation, ListBox taskListBox)
		{
			int clickedItemIndex = -1;
			for (int i = 0; i < taskListBox.Items.Count; i++)
			{
				Rectangle itemRect = taskListBox.GetItemRectangle(i);
				if (clickLocation.Y >= itemRect.Top && clickLocation.Y <= itemRect.Bottom)
				{
					clickedItemIndex = i;
				}
			}

			return clickedItemIndex;
		}

		/// <summary>
		/// Items are cast to NamedInteger and compared by value; if no item matches, the current
		/// selection is kept.
		/// </summary>
		private void SelectFilterItem(DataAccess.TaskStatusFilter statusFilter)
		{
			for (int i = 0; i < filterCombo.Items.Count;i++)
			{
				if (((NamedInteger)filterCombo.Items[i]).Value == (int)statusFilter)
				{
					filterCombo.SelectedIndex = i;
					break;
				}
			}
		}

		/// <summary>
		/// First sets the buttons from the task and the control it came from, then clears the
		/// selection in every other list and the tree so only one control shows a selection.
		/// </summary>
		private void UpdateButtonStates(System.Windows.Forms.Control control, TaskTracker.DatabaseObjects.Task task)
		{
			this.selectedTask = task;
			this.activeControl = control;

			if (this.selectedTask == null)
			{
				cancelTaskButton.Enabled = false;
				addToToDoListButton.Enabled = false;
				finishTaskButton.Enabled = false;
				reopenTaskButton.Enabled = false;
				editTaskButton.Enabled = false;
				startTaskButton.Enabled = false;
				editBasicTaskButton.Enabled = false;
				startBasicTaskButton.Enabled = false;
				addBasicToToDoListButton.Enabled = false;
				deleteBasicTaskButton.Enabled = false;
				startButton.Enabled = false;
			}
			else
			{
				// With a task from availableList or currentTasksListBox, the final else branch
				// leaves startButton as the only enabled button.
				startButton.Enabled = true;
				if (this.activeControl == this.taskTree)
				{
					if (this.selectedTask.Status == TaskTracker.DatabaseObjects.TaskStatus.Cancelled ||
						this.selectedTask.Status == TaskTracker.DatabaseObjects.TaskStatus.CancelledByInheritance ||
						this.selectedTask.Status == TaskTracker.DatabaseObjects.TaskStatus.Finished ||
						this.selectedTask.Status == TaskTracker.DatabaseObjects.TaskStatus.FinishedByInheritance)
					{
						cancelTaskButton.Enabled = false;
						addToToDoListButton.Enabled = false;
						finishTaskButton.Enabled = false;
						// A closed task in the tree can only be acted on with reopenTaskButton while its
						// parent is still open.
						if (this.tasks.IsParentOpen(this.selectedTask.ID))
						{
							reopenTaskButton.Enabled = true;
						}
						else
						{
							reopenTaskButton.Enabled = false;
						}

					}
					else
					{
						cancelTaskButton.Enabled = true;
						addToToDoListButton.Enabled = true;
						finishTaskButton.Enabled = true;
						reopenTaskButton.Enabled = false;
					}

					editTaskButton.Enabled = true;
					startTaskButton.Enabled = true;
					editBasicTaskButton.Enabled = false;
					startBasicTaskButton.Enabled = false;
					addBasicToToDoListButton.Enabled = false;
					deleteBasicTaskButton.Enabled = false;
				}
				else if (this.activeControl == this.activityList)
				{
					cancelTaskButton.Enabled = false;
					addToToDoListButton.Enabled = false;
					finishTaskButton.Enabled = false;
					reopenTaskButton.Enabled = false;
					editTaskButton.Enabled = false;
					startTaskButton.Enabled = false;
					editBasicTaskButton.Enabled = true;
					startBasicTaskButton.Enabled = true;
					addBasicToToDoListButton.Enabled = true;
					deleteBasicTaskButton.Enabled = true;
				}
				else
				{
					cancelTaskButton.Enabled = false;
					addToToDoListButton.Enabled = false;
					finishTaskButton.Enabled = false;
					reopenTaskButton.Enabled = false;
					editTaskButton.Enabled = false;
					startTaskButton.Enabled = false;
					editBasicTaskButton.Enabled = false;
					startBasicTaskButton.Enabled = false;
					addBasicToToDoListButton.Enabled = false;
					deleteBasicTaskButton.Enabled = false;
				}
			}

			// This clearing depends only on control, not on task, so passing the tree with a null
			// task keeps the tree's selection.
			if (control == null)
			{
				activityList.SelectedIndex = -1;
				availableList.SelectedIndex = -1;
				currentTasksListBox.SelectedIndex = -1;
				taskTree.SelectedNode = null;
				currentNode = null;
			}
			else if (control == taskTree)
			{
				activityList.SelectedIndex = -1;
				availableList.SelectedIndex = -1;
				currentTasksListBox.SelectedIndex = -1;
			}
			else if (control == activityList)
			{
				availableList.SelectedIndex = -1;
				currentTasksListBox.SelectedIndex = -1;
				taskTree.SelectedNode = null;
				currentNode = null;
			}
			else if (control == availableList)
			{
				activityList.SelectedIndex = -1;
				currentTasksListBox.SelectedIndex = -1;
				taskTree.SelectedNode = null;
				currentNode = null;
			}
			else if (control == currentTasksListBox)
			{
				activityList.SelectedIndex = -1;
				availableList.SelectedIndex = -1;
				taskTree.SelectedNode = null;
				currentNode = null;
			}
		}

		private void SelectActivityType(int activityTypeID)
		{
			// isSaving stays true while SelectedIndex changes; it is reset only if the loop
			// completes without an exception.
			isSaving = true;
			for (int i = 0; i < activityTypeBox.Items.Count; i++)
			{
				ActivityType tempActivityType = (ActivityType)activityTypeBox.Items[i];
				if (tempActivityType.ID == activityTypeID)
				{
					activityTypeBox.SelectedIndex = i;
					break;
				}
			}
			isSaving = false;
		}

		/// <summary>
		/// Does nothing when no task is selected; otherwise shows the report modally and disposes
		/// it once the dialog closes.
		/// </summary>
		private void ShowTaskReport(TaskReportType reportType)
		{
			if (this.selectedTask != null)
			{
				TaskTracker.Forms.TaskReportForm taskReportForm = new TaskTracker.Forms.TaskReportForm(selectedTask);
				taskReportForm.ReportType = reportType;
				System.Windows.Forms.DialogResult dialogResult = taskReportForm.ShowDialog();
				taskReportForm.Dispose();
			}
		}

		/// <summary>
		/// Open statuses map to 0, finished to 2, and cancelled or deleted to 3; no status yields
		/// 1, and any status not listed returns the default 0.
		/// </summary>
		private int GetStatusCode(TaskTracker.DatabaseObjects.TaskStatus status)
		{
			int index = 0;
			switch (status)
			{
				case TaskTracker.DatabaseObjects.TaskStatus.Open:
				case TaskTracker.DatabaseObjects.TaskStatus.OpenPartiallyCompleted:
					index = 0;
					break;
				case TaskTracker.DatabaseObjects.TaskStatus.Cancelled:
				case TaskTracker.DatabaseObjects.TaskStatus.CancelledByInheritance:
				case TaskTracker.DatabaseObjects.TaskStatus.Deleted:
					index = 3;
					break;
				case TaskTracker.DatabaseObjects.TaskStatus.Finished:
				case TaskTracker.DatabaseObjects.TaskStatus.FinishedByInheritance:
					index = 2;
					break;
			}
			return index;
		}

		private void SetControlTags()
		{
			// All four splitters get the same marker value from App.PanelSettingsManager.
			listSplitContainer.Tag = App.PanelSettingsManager.TrackPanelSettingsMarker;
			mainSplitContainer.Tag = App.PanelSettingsManager.TrackPanelSettingsMarker;
			rightSplitContainer.Tag = App.PanelSettingsManager.TrackPanelSettingsMarker;
			contentSplitter.Tag = App.PanelSettingsManager.TrackPanelSettingsMarker;
		}

		/// <summary>
		/// Minutes count from midnight; for example, 510 becomes hour 8, minute 30, and 1050
		/// becomes hour 17, minute 30.
		/// </summary>
		internal void SetWorkingHours(int workDayStartMinute, int workDayEndMinute)
		{
			calendarDayView.WorkingHourStart = workDayStartMinute/60;
			calendarDayView.WorkingMinuteStart = workDayStartMinute%60;
			calendarDayView.WorkingHourEnd = workDayEndMinute/60;
			calendarDayView.WorkingMinuteEnd = workDayEndMinute%60;		
		}

		/// <summary>
		/// Returns false when parentTask is already the candidate's parent or any higher ancestor.
		/// Int32.MinValue marks a task with no parent, and GetTask must find every ID on the chain.
		/// Example: with C under B under A, CanBeParentOf(A, C) is false.
		/// </summary>
		private bool CanBeParentOf(TaskTracker.DatabaseObjects.Task parentTask, TaskTracker.DatabaseObjects.Task potentialSiblingTask)
		{
			if (parentTask.ID == potentialSiblingTask.ParentID)
				return false;

			int tempID = potentialSiblingTask.ParentID;
			while (tempID != Int32.MinValue)
			{
				if (tempID == parentTask.ID)
					return false;

				tempID = this.tasks.GetTask(tempID).ParentID;
			}

			return true;
		}

		/// <summary>
		/// The task chosen to start is stored in pendingTask and isLoading is set to true; the
		/// dialog result is not checked.
		/// </summary>
		private void ShowReminders(ArrayList dialogTasks)
		{
			TaskTracker.Forms.ReminderForm reminderForm = new TaskTracker.Forms.ReminderForm();
			reminderForm.DialogTasks = dialogTasks;
			DialogResult dialogResult = reminderForm.ShowDialog();
			this.pendingTask = reminderForm.StartTask;
			this.isLoading = true;
		}

		protected override bool ProcessKeyPreview(ref Message keyMessage)
		{
			// Only WM_KEYDOWN (0x100) steps the date; key-up and character messages carry the same codes.
			switch(keyMessage.Msg == 0x100 ? keyMessage.WParam.ToInt32() : 0)
			{ 
				case ((int)Keys.Left):
					if (this.calendarDayView.Focused)
						datePicker.Value = datePicker.Value.AddDays(-1);
					break;
				case ((int)Keys.Right):
					if (this.calendarDayView.Focused)
						datePicker.Value = datePicker.Value.AddDays(1);
					break;
			}

			// Returning false lets the key continue to the focused control; the date moves only
			// while calendarDayView has focus.
			return false;
		}

		private void OnSearchClick(object sender, System.EventArgs e)
		{
			TaskTracker.Forms.SearchForm searchForm = new TaskTracker.Forms.SearchForm();
			DialogResult dialogResult = searchForm.ShowDialog();
			// The form's DialogResult property is checked; an item ID of -1 means nothing was
			// chosen.
			if (searchForm.DialogResult == DialogResult.OK)
			{
				if (searchForm.SelectedItemID != -1)
				{
					// Activity and task results both open the task editor through selectedTask;
					// date results pass the ID to EditTimeEntry.
					if (searchForm.SelectedSearchType == SearchType.Activities ||
						searchForm.SelectedSearchType == SearchType.Tasks)
					{
						this.selectedTask = this.tasks.GetTask(searchForm.SelectedItemID);
						EditCurrentTask();
					}
					else if (searchForm.SelectedSearchType == SearchType.Dates)
					{
						EditTimeEntry(searchForm.SelectedItemID);
					}
				}
			}
			searchForm.Dispose();
		}

		/// <summary>
		/// Menu items depend only on whether the tree, the activity list or the activity types are
		/// empty, not on any selection.
		/// </summary>
		private void UpdateToolbarState(object sender, System.EventArgs e)
		{
			if (taskTree.Nodes.Count == 0)
			{
				editTaskMenuItem.Enabled = false;
				cancelTaskMenuItem.Enabled = false;
			}
			else
			{
				editTaskMenuItem.Enabled = true;
				cancelTaskMenuItem.Enabled = true;
			}

			if (activityList.Items.Count == 0)
			{
				editBasicTaskMenuItem.Enabled = false;
				deleteBasicTaskMenuItem.Enabled = false;
			}
			else
			{
				editBasicTaskMenuItem.Enabled = true;
				deleteBasicTaskMenuItem.Enabled = true;
			}

			if (activityTypes.Count == 0)
			{
				editActivityTypeMenuItem.Enabled = false;
				deleteActivityTypeMenuItem.Enabled = false;
			}
			else
			{
				editActivityTypeMenuItem.Enabled = true;
				deleteActivityTypeMenuItem.Enabled = true;
			}
		}

		private void OnTabSelected(object sender, System.EventArgs e)
		{
			// Time entries are reloaded only when the detail tab becomes active.
			if (this.mainTabControl.SelectedTab == this.detailTabPage)
			{
				LoadTimeEntriesForView();
				calendarDayView.Refresh();
			}
		}

		private void OnCalendarDateChanged(object sender, System.EventArgs e)
		{
			calendarDayView.SelectedDate = datePicker.Value.Date;
			// DayOfWeek counts from Sunday as 0, so a Wednesday (3) gives a week starting on the
			// Sunday three days earlier.
			if (this.calendarDayView.DaysToShow == 7)
			{
				calendarDayView.StartDate = datePicker.Value.Date.AddDays(-(int)datePicker.Value.DayOfWeek);
			}
			else if (this.calendarDayView.DaysToShow == 5)
			{
				// The five-day view starts on Monday: a Wednesday steps back 2 days, while a
				// Sunday (0) moves forward 1 day to the following Monday. Any other DaysToShow
				// value leaves StartDate unchanged.
				calendarDayView.StartDate = datePicker.Value.Date.AddDays(-((int)datePicker.Value.DayOfWeek - 1));
			}

			RefreshToDoList();
			LoadTimeEntriesForView();

		}
	}
}
