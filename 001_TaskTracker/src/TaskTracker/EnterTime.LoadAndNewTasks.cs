using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using System.Collections.Generic;
using App;
using DataAccess;
using JobTrackingControls.Calendar;
using TaskTracker.Forms;
using TaskTracker.DatabaseObjects;
/////////////////////
// This class represents functions related to the enter time page in Chekpoint
/////////////////////
namespace TaskTracker
{
	public partial class EnterTime : System.Windows.Forms.Form
	{
		// Delegate to handle the current task changed event
		public event EventCurrentTaskChangedEventHandler CurrentTaskChanged
		{
			add { currentTaskChangedHandler += value; }
			remove { currentTaskChangedHandler -= value; }
		}

		private void HandleFormLoad(object sender, EventArgs e)
		{
			FillFilterCombo();
			// Images must be loaded before ReloadData builds the tree, which sets image indexes on
			// its nodes.
			LoadStatusImages();
			ApplyFontSize();
			calendarColor = (CalendarColor)((ParentForm)ParentForm).ProgramSettings.CalColorMode;
			SetCalendarDaysToShow((((ParentForm)ParentForm).ProgramSettings.CalendarShowWeekends));
			SetWorkingHours((((ParentForm)ParentForm).ProgramSettings.WorkingHourStartMinute),
				(((ParentForm)ParentForm).ProgramSettings.WorkingHourEndMinute));
			// The filter is chosen before ReloadData, whose task load reads currentStatusFilter.
			switch(((ParentForm)ParentForm).ProgramSettings.DefaultTaskFilter)
			{
				case TaskTracker.DatabaseObjects.Settings.TaskFilter.OpenWithAllSubTasks:
					SelectFilterItem(DataAccess.TaskStatusFilter.OpenWithFinishedAndCancelledSubTasks);
					break;
				case TaskTracker.DatabaseObjects.Settings.TaskFilter.OpenWithFinishedSubTasks:
					SelectFilterItem(DataAccess.TaskStatusFilter.OpenWithFinishedSubTasks);
					break;
				default:
					SelectFilterItem(DataAccess.TaskStatusFilter.Open);
					break;
			}
			ReloadData();
			datePicker.Value = DateTime.Now.Date;
		}

		/// <summary>
		/// Edit a timeentry by id
		/// </summary>
		/// <param name="timeEntryId">TimeEntry.ID to get</param>
		internal void EditTimeEntry(int timeEntryId)
		{
			TimeEntry te = timeEntries.GetTimeEntry(timeEntryId);
			// An id with no matching entry is ignored.
			if(te!=null) EditTimeEntry2(te);
		}

		/// <summary>
		/// Edit a timeentry from a TimeEntry object
		/// </summary>
		/// <param name="timeEntry">timeEntry to edit</param>
		internal void EditTimeEntry2(TimeEntry timeEntry)
		{
			TimeEntryDialog td = new TimeEntryDialog();
			td.DialogTimeEntry = timeEntry;
			td.StartPosition = FormStartPosition.CenterScreen;
			td.ShowDialog();
			if(td.DialogResult == DialogResult.OK)
			{
				// Tasks and activity types are reloaded only when the dialog created new ones.
				if(td.TaskAdded) ReloadData();
				if(td.ActivityTypeAdded) ReloadActivityTypes();
				RefreshRecentTasks();
				if((td.DialogTimeEntry.StartTime>=calendarDayView.StartDate)&&
					(td.DialogTimeEntry.StartTime<calendarDayView.StartDate.AddDays(calendarDayView.DaysToShow+1)))
				{
					LoadTimeEntriesForView();
				}
			}
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			td.Dispose();
		}

		/// <summary>
		/// Edit the selected task
		/// </summary>
		internal void EditCurrentTask()
		{
			TaskForm editTask = new TaskForm(((ParentForm)ParentForm).ProgramSettings.SubTaskColorLocked,true);
			editTask.CurrentTask = selectedTask;
			DialogResult dr = editTask.ShowDialog();
			switch(dr)
			{
				// Cancel also carries the Start and Show Time Entries choices, so nothing is
				// reloaded here. Any other result is handled as a save.
				case DialogResult.Cancel: // Start or show time entries
					if(editTask.DialogResultStart)
					{
						StartTimer(selectedTask);
						SelectTask(selectedTask.ID,true);
					}
					else if(editTask.ShowTimeEntries)
					{
						ShowTaskReport(TaskReportType.Time_Entry);
					}
					break;
				default: // Save
					if(!activityTypes.ContainsKey(editTask.CurrentTask.TaskType)) ReloadActivityTypes();
					ReloadTasks();
					RefreshRecentTasks();
					listBoxSynchronizer.LoadToDoListFromDB(datePicker.Value);RefreshToDoList();
					if(selectedTask.Basic) FillOpenTasksList();
					else RebuildTaskTree();
					// The edit may have moved the task out of the current filter. Then the
					// selection is cleared so no stale task or node stays selected.
					if(MatchesStatusFilter(selectedTask,currentStatusFilter))
					{
						this.SelectTask(selectedTask.ID,true);
					}
					else
					{
						selectedTask = null;
						currentNode = null;
					}
					break;
			}
			editTask.Dispose();
		}

		/// <summary>
		/// Restart the timer on the task of the active time entry with another activity type.
		/// </summary>
		/// <param name="activityTypeId">Activity type for the new timer</param>
		internal void StartTimeEntry(int activityTypeId)
		{
			if(activeTimeEntry!=null)
			{
				// The task is read from the active entry before StopTimer, and the new timer runs
				// on that same task. With no active entry nothing happens.
				Task task = tasks.GetTask(activeTimeEntry.TaskID);
				StopTimer();
				StartTimer(task,"",activityTypeId);
			}
		}

		// Set the font size
		private void ApplyFontSize()
		{
			DatabaseObjects.Settings.FontSizes fs = ((ParentForm) ParentForm).ProgramSettings.FontSize;
			// The FontSizes value is used directly as the point size. One Font instance is shared
			// by all four controls.
			Font newFont = new Font(taskTree.Font.FontFamily, (float)fs);
			taskTree.Font = newFont;
			availableList.Font = newFont;
			activityList.Font = newFont;
			currentTasksListBox.Font = newFont;
		}

		/// <summary>
		/// Load the ActivityTypes and tasks from the Database and update controls accordingly
		/// </summary>
		internal void ReloadData()
		{
			activityTypes.LoadActivityTypesFromDB();
			ReloadTasks();
			activityTypes.FillActivityTypeCombo(activityTypeBox);
			FillOpenTasksList();
			RebuildTaskTree();
			RefreshRecentTasks();
			RefreshToDoList();
			LoadTimeEntriesForView();
		}

		/// <summary>
		/// Fill the task filter combo box
		/// </summary>
		private void FillFilterCombo()
		{
			filterCombo.Items.Clear();
			// The integer values 0 to 5 follow the order in which the items are added.
			NamedInteger filter0 = new NamedInteger(StringTable.Get(6792), 0);
			NamedInteger filter1 = new NamedInteger(StringTable.Get(3858), 1);
			NamedInteger filter2 = new NamedInteger(StringTable.Get(9966), 2);
			NamedInteger filter3 = new NamedInteger(StringTable.Get(10017), 3);
			NamedInteger filter4 = new NamedInteger(StringTable.Get(10058), 4);
			NamedInteger filter5 = new NamedInteger(StringTable.Get(10095), 5);
			filterCombo.Items.Add(filter0);
			filterCombo.Items.Add(filter1);
			filterCombo.Items.Add(filter2);
			filterCombo.Items.Add(filter3);
			filterCombo.Items.Add(filter4);
			filterCombo.Items.Add(filter5);
		}

		/// <summary>
		/// Rebuild the tree of extended tasks
		/// </summary>
		private void RebuildTaskTree()
		{
			taskTree.Nodes.Clear();
			taskTree.SelectedNode = null;
			foreach(Task task in tasks)
			{
				// Only root extended tasks are added here, and PopulateTaskNodes adds children
				// under the same filter. Basic tasks go to the open tasks list instead.
				if(!task.Basic && MatchesStatusFilter(task,currentStatusFilter) && !task.HasParent)
				{
					TreeNode node = new TreeNode(task.Name);
					node.Tag = task;
					// Both indexes are the same, so the status icon does not change when a node is
					// selected.
					node.ImageIndex = GetStatusCode(task.Status);
					node.SelectedImageIndex = GetStatusCode(task.Status);
					taskTree.Nodes.Add(node);
					PopulateTaskNodes(node,currentStatusFilter);
				}
			}
			taskTree.ExpandAll();
		}

		/// <summary>
		/// Reload the list of recently used tasks
		/// </summary>
		private void RefreshRecentTasks()
		{
			availableList.Items.Clear();
			Tasks recentTasks = new Tasks();
			recentTasks.LoadRecentTasksFromDB(DataAccess.TaskStatusFilter.All,30,20);
			foreach(Task task in recentTasks)
			{
				availableList.Items.Add(task);
			}
			availableList.Refresh();
		}

		/// <summary>
		/// Move a task to the top of the recent tasks list
		/// </summary>
		/// <param name="task">Task that was used</param>
		private void UpdateRecentTasks(Task task)
		{
			// Going backwards keeps RemoveAt from shifting items that are not yet checked, so
			// every duplicate of the task is removed.
			for(int i = availableList.Items.Count-1; i>=0; i--)
			{
				if(((Task)availableList.Items[i]).ID == task.ID) availableList.Items.RemoveAt(i);
			}
			// A full list of 20 drops its last item so the insert below keeps it at 20.
			if(availableList.Items.Count == 20) availableList.Items.RemoveAt(19);
			availableList.Items.Insert(0,task);
		}

		/// <summary>
		/// Refresh the to do list for the selected date
		/// </summary>
		private void RefreshToDoList()
		{
			toDoHeader.Text = StringTable.Get(10134) +
				datePicker.Value.Date.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
			// With no tasks loaded the to-do list is not reloaded, but the date label is still
			// updated.
			if(tasks.Count!=0)
			{
				listBoxSynchronizer.LoadToDoListFromDB(datePicker.Value.Date);
				listBoxSynchronizer.FillListBox(currentTasksListBox,tasks);
			}
		}

		/// <summary>
		/// Fill the list of open basic tasks
		/// </summary>
		private void FillOpenTasksList()
		{
			activityList.Items.Clear();
			foreach(Task task in tasks)
			{
				// Finished and cancelled (deleted) basic tasks are left out of the list.
				if(task.Basic && task.IsOpen)
				{
					activityList.Items.Add(task);
				}
			}
		}

		/// <summary>
		/// Load the Image List
		/// </summary>
		private void LoadStatusImages()
		{
			// Load the image index table
			try
			{
				// Clearing first fixes the image indexes to the add order: 0 done, 1 started, 2
				// stopped, 3 selected. GetStatusCode results are used as these indexes.
				iconList.Images.Clear();
				iconList.Images.Add(new Bitmap(UiHelpers.GetEmbeddedFile("TaskTracker","done")));
				iconList.Images.Add(new Bitmap(UiHelpers.GetEmbeddedFile("TaskTracker","started")));
				iconList.Images.Add(new Bitmap(UiHelpers.GetEmbeddedFile("TaskTracker","stopped")));
				iconList.Images.Add(new Bitmap(UiHelpers.GetEmbeddedFile("TaskTracker","selected")));
			}
			catch(Exception err)
			{
				// On failure the message is shown and logged. The image list keeps whatever images
				// were added before the error.
				DialogResult dr = MessageBox.Show(err.Message);
				LogWriter.LogWriter.WriteErrorLogEntry(err);
			}
		}

		/// <summary>
		/// Reload the activity types and refill the activity type combo box.
		/// </summary>
		private void ReloadActivityTypes()
		{
			activityTypes.LoadActivityTypesFromDB();
			activityTypes.FillActivityTypeCombo(activityTypeBox);
		}

		/// <summary>
		/// Reload the tasks table.
		/// </summary>
		private void ReloadTasks()
		{
			tasks.LoadTasksFromDB(currentStatusFilter);
			reminderTasks.LoadOpenTasksWithRemindersFromDB();
		}

		/// <summary>
		/// Instantiate and show a task form
		/// </summary>
		private void AddTask()
		{
			DatabaseObjects.Task t = new DatabaseObjects.Task();
			// This task is basic, so only the open tasks list is refilled, not the tree.
			t.Basic = true;
			TaskForm editTask = new TaskForm(((ParentForm)ParentForm).ProgramSettings.SubTaskColorLocked,false);
			editTask.ShowStartButton = false;
			editTask.AllTasks = tasks;
			editTask.CurrentTask = t;
			DialogResult dr = editTask.ShowDialog();
			if(dr!=DialogResult.Cancel)
			{
				// The dialog may have created a new activity type, so types are reloaded only when
				// the saved type is not known yet.
				if(!activityTypes.ContainsKey(editTask.CurrentTask.TaskType)) {ReloadActivityTypes();}
				tasks.LoadTasksFromDB(currentStatusFilter);
				FillOpenTasksList();
			}
			editTask.Dispose();
		}

		/// <summary>
		/// Instantiate and show a task form
		/// </summary>
		private void AddNewTask()
		{
			DatabaseObjects.Task t = new DatabaseObjects.Task();
			TaskForm editTask = new TaskForm(((ParentForm)ParentForm).ProgramSettings.SubTaskColorLocked,false);
			editTask.ShowStartButton = false;
			editTask.AllTasks = tasks;
			editTask.CurrentTask = t;
			DialogResult dr = editTask.ShowDialog();
			if(dr!=DialogResult.Cancel)
			{
				if(!activityTypes.ContainsKey(editTask.CurrentTask.TaskType)) ReloadActivityTypes();
				ReloadTasks();
				RebuildTaskTree();
				taskTree.ExpandAll();
			}

			editTask.Dispose();
		}

		/// <summary>
		/// Instantiate and show a task form
		/// </summary>
		/// <param name="newTaskName">Name for the new task.</param>
		private void AddNewTask(string newTaskName)
		{
			DatabaseObjects.Task t = new DatabaseObjects.Task();
			t.Name = newTaskName;
			TaskForm editTask = new TaskForm(((ParentForm)ParentForm).ProgramSettings.SubTaskColorLocked,false);
			editTask.ShowStartButton = false;
			editTask.AllTasks = tasks;
			editTask.CurrentTask = t;
			DialogResult dr = editTask.ShowDialog();
			if(dr!=DialogResult.Cancel)
			{
				if(!activityTypes.ContainsKey(editTask.CurrentTask.TaskType)) ReloadActivityTypes();
				ReloadTasks();
				RebuildTaskTree();
				taskTree.ExpandAll();
			}

			editTask.Dispose();
		}

		/// <summary>
		/// Instantiate and show a task form
		/// </summary>
		/// <param name="newTaskName">Name for the new task.</param>
		/// <param name="deadline">Deadline for the new task.</param>
		private void AddNewTask(string newTaskName, DateTime deadline)
		{
			DatabaseObjects.Task t = new DatabaseObjects.Task();
			t.Name = newTaskName;
			t.Deadline = deadline;
			// The reminder is set to midnight at the start of the deadline day, so a 15:30
			// deadline gets a 00:00 reminder on the same day.
			t.Reminder = deadline.Date;
			TaskForm editTask = new TaskForm(((ParentForm)ParentForm).ProgramSettings.SubTaskColorLocked,false);
			editTask.ShowStartButton = false;
			editTask.AllTasks = tasks;
			editTask.CurrentTask = t;
			DialogResult dr = editTask.ShowDialog();
			if(dr!=DialogResult.Cancel)
			{
				if(!activityTypes.ContainsKey(editTask.CurrentTask.TaskType)) ReloadActivityTypes();
				ReloadTasks();
				RebuildTaskTree();
				taskTree.ExpandAll();
			}

			editTask.Dispose();
		}

		/// <summary>
		/// Instantiate and show a task form
		/// </summary>
		/// <param name="files">List of file names to be related to the new tasks</param>
		private void AddNewTask(List<string> files)
		{
			// File names are joined with FileDelimiter, so ["a.txt","b.doc"] becomes "a.txt" +
			// FileDelimiter + "b.doc". An empty list gives an empty string and leaves the name
			// unset.
			string str = string.Empty;
			foreach(string s in files)
			{
				if(str==string.Empty)
				{
					str = s;
				}
				else
				{
					str+=DatabaseObjects.Task.FileDelimiter+s;
				}
			}
			DatabaseObjects.Task t = new DatabaseObjects.Task();
			t.RelatedFiles = str;
			// The name comes from the first file without its extension, so "a.txt" gives "a".
			if(files.Count>0) t.Name = Path.GetFileNameWithoutExtension(files[0]);
			TaskForm editTask = new TaskForm(((ParentForm)ParentForm).ProgramSettings.SubTaskColorLocked,false);
			editTask.ShowStartButton = false;
			editTask.AllTasks = tasks;
			editTask.CurrentTask = t;
			DialogResult dr = editTask.ShowDialog();
			if(dr!=DialogResult.Cancel)
			{
				if(!activityTypes.ContainsKey(editTask.CurrentTask.TaskType)) {ReloadActivityTypes();}
				ReloadTasks();
				RebuildTaskTree();
				taskTree.ExpandAll();
			}
			editTask.Dispose();
		}

		/// <summary>
		/// Instantiate and show a task form
		/// </summary>
		/// <param name="files">List of file names to be related to the new tasks</param>
		/// <param name="deadline">deadline for the new task</param>
		private void AddNewTask(List<string> files, DateTime deadline)
		{
			string str = string.Empty;
			foreach(string s in files)
			{
				if(str==string.Empty)
				{
					str = s;
				}
				else
				{
					str+=DatabaseObjects.Task.FileDelimiter+s;
				}
			}
			DatabaseObjects.Task t = new DatabaseObjects.Task();
			t.RelatedFiles = str;
			if(files.Count>0) t.Name = Path.GetFileNameWithoutExtension(files[0]);
			t.Deadline = deadline;
			t.Reminder = deadline.Date;
			TaskForm editTask = new TaskForm(((ParentForm)ParentForm).ProgramSettings.SubTaskColorLocked,false);
			editTask.ShowStartButton = false;
			editTask.AllTasks = tasks;
			editTask.CurrentTask = t;
			DialogResult dr = editTask.ShowDialog();
			if(dr!=DialogResult.Cancel)
			{
				if(!activityTypes.ContainsKey(editTask.CurrentTask.TaskType)) ReloadActivityTypes();
				ReloadTasks();
				RebuildTaskTree();
				taskTree.ExpandAll();
			}
			editTask.Dispose();
		}

	}
}
