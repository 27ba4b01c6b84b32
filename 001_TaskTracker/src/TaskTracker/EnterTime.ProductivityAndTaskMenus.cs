/*
 * Builds the selected day's pie slices and productivity percent from the form's time entries, and
 * handles the task menus and buttons, drag-and-drop onto the task area, the activity-type and
 * deleted-task dialogs, and pasting a copied time entry. Many handlers resolve a task from the
 * tree or lists, store it in selectedTask, and only then call an action such as CancelTask or
 * FinishTask. After a dialog reports a change, the handlers reload tasks or entries and refresh
 * the dependent views.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using App;
using DataAccess;
using JobTrackingControls;
using JobTrackingControls.Calendar;
using TaskTracker.Forms;
using TaskTracker.DatabaseObjects;
using LogWriter;

namespace TaskTracker
{
	/// <summary>
	/// Summary description for EnterTime.
	/// </summary>
	public partial class EnterTime : System.Windows.Forms.Form
	{
		#region Private Methods
		/// <summary>
		/// Returns one slice per activity type with time on the selected day, or null when that
		/// day's total is zero; Titles is only assigned when slices are returned.
		/// </summary>
		private Slice[] BuildPieSlices(ref string[] Titles)
		{
			Dictionary<int, decimal> ColorSecondsList = new Dictionary<int, decimal>();
			List<int> TypeIDs = new List<int>();
			decimal TotalSeconds = 0;
			
			List<string> Titlesx = new List<string>();
			// An entry counts only on the date of its EndTime, so an entry running past midnight
			// counts wholly toward the later day.
			foreach(TimeEntry en in this.timeEntries)
			{
				if(en.EndTime.Date == this.calendarDayView.SelectedDate.Date)
				{
					TotalSeconds += (decimal)en.EndTime.Subtract(en.StartTime).TotalSeconds;
					if(ColorSecondsList.ContainsKey(en.TaskType))
					{
						ColorSecondsList[en.TaskType] += (decimal)en.EndTime.Subtract(en.StartTime).TotalSeconds;
					}
					else
					{
						ColorSecondsList.Add(en.TaskType, (decimal)en.EndTime.Subtract(en.StartTime).TotalSeconds);
						// TypeIDs keeps first-seen order, so slice i belongs to TypeIDs[i].
						TypeIDs.Add(en.TaskType);
					}
				}
			}

			if(TotalSeconds > 0)
			{
				Slice[] s = new Slice[TypeIDs.Count];

				for(int i = 0; i < TypeIDs.Count; i++)
				{
					s[i].SliceValue = ColorSecondsList[TypeIDs[i]];
					s[i].SliceColor = Color.FromArgb(this.activityTypes.GetTaskType(TypeIDs[i]).ActivityTypeColor);
					
					// Example: 5400 of 7200 seconds gives 0.75, shown as "75.0%".
					decimal slicePercent = ColorSecondsList[TypeIDs[i]] / TotalSeconds;
					// Each title is "colour|percent%  name", with the colour written as its signed
					// ARGB integer.
					Titlesx.Add(this.activityTypes.GetTaskType(TypeIDs[i]).ActivityTypeColor.ToString() + "|" + (slicePercent * 100).ToString("0.0") + "%" + "  " + this.activityTypes.GetTaskType(TypeIDs[i]).ActivityTypeName);
				}

				// Sorting is by string, so the titles end up in descending text order of the
				// colour prefix, not numeric order and not slice order.
				Titlesx.Sort();
				Titlesx.Reverse();
				for(int i = 0; i < Titlesx.Count; i++)
				{
					// Leading zeros are trimmed; a colour value of 0 would leave a bare "|", so a
					// single "0" is put back.
					Titlesx[i] = Titlesx[i].TrimStart('0');
					if(Titlesx[i].StartsWith("|"))
					{
						Titlesx[i] = "0" + Titlesx[i];
					}
				}
				Titles = Titlesx.ToArray();
				return s;
			}

			return null;
		}
		private void UpdateProgress()
		{
			int pPer = CalculateProgressPercent();
			// The bar and tooltip are only touched when the percent actually changes.
			if(this.progressBar.ProgressValue != pPer)
			{
				this.progressBar.ProgressValue = pPer;
				this.toolTip.SetToolTip(this.progressBar, "Productivity Percent is: " + pPer + "%");
			}
		}
		/// <summary>
		/// Returns the share of the selected day's time spent on tasks in the synchronizer's ID
		/// list, as a whole number from 0 to 100.
		/// </summary>
		private int CalculateProgressPercent()
		{
			int[] taskids = this.listBoxSynchronizer.GetTaskIDList();
			if(taskids.Length == 0)
			{
				return 0;
			}
			decimal totalSeconds = 0;
			decimal optimalSeconds = 0;
			foreach(TimeEntry en in this.timeEntries)
			{
				if(en.EndTime.Date == this.calendarDayView.SelectedDate.Date)
				{
					totalSeconds += (decimal)en.EndTime.Subtract(en.StartTime).TotalSeconds;
					for(int i = 0; i < taskids.Length; i++)
					{
						if(taskids[i] == en.TaskID)
						{
							optimalSeconds += (decimal)en.EndTime.Subtract(en.StartTime).TotalSeconds;
							break;
						}
					}
				}
			}

			// optimalSeconds is part of totalSeconds, so a positive optimal value means the
			// division is never by zero.
			if(optimalSeconds > 0)
			{
				// The cast truncates, so 3 hours of 4 gives 75 and 2 of 3 gives 66.
				return (int)(((float)optimalSeconds) / ((float)totalSeconds) * 100);
			}
			return 0;
		}
		private void OnNewTaskMenuClick(Object sender,System.EventArgs e)
		{
			if(this.taskTree.SelectedNode == null)
			{
				this.AddNewTask();
				return;
			}
			this.AddSubTask((Task)this.taskTree.SelectedNode.Tag);
		}
		private void OnEditTaskMenuClick(Object sender,System.EventArgs e)
		{
			if(this.taskTree.Nodes.Count == 0)
			{
				MessageBox.Show("No Current Tasks Exist","No Current Task");
				return;
			}

			Task ct = GetSelectedTask();
			if(ct == null)
			{
				MessageBox.Show("No Current Tasks Selected","No Current Task");
				return;
			}
			this.selectedTask = ct;

			TaskForm tf = new TaskForm(((TaskTracker.Forms.ParentForm)this.ParentForm).ProgramSettings.SubTaskColorLocked,true);
			tf.CurrentTask = this.selectedTask;
			DialogResult dr = tf.ShowDialog();
			// Cancel can carry a follow-up request: starting the timer takes precedence over
			// showing time entries.
			if(dr.Equals(DialogResult.Cancel))
			{
				if(tf.DialogResultStart == true)
				{
					StartTimer(this.selectedTask);
				}
				else if(tf.ShowTimeEntries == true)
				{
					ShowTaskReport(TaskReportType.Time_Entry);
				}
			}
			else
			{
				// Any result other than Cancel is treated as a saved edit, and every view built
				// from tasks is rebuilt.
				ReloadTasks();
				RefreshRecentTasks();
				RefreshToDoList();
				RebuildTaskTree();
			}
		}
		private Task GetSelectedSubTask()
		{
			Task t = null;
			// A selection in the activity list wins; otherwise this falls back to the general task
			// lookup.
			if(this.activityList.SelectedIndex != -1)
			{
				t = (Task)this.activityList.SelectedItem;
			}
			else
			{
				t = GetSelectedTask();
			}

			return t;
		}
		private Task GetSelectedTask()
		{
			Task t = null;
			// Lookup order is the current tree node, then the available list, then the current
			// tasks list; null is returned when none has a selection.
			if(this.currentNode != null)
			{
				t = (Task)this.currentNode.Tag;
			}
			else if(this.availableList.SelectedIndex != -1)
			{
				t = (Task)this.availableList.SelectedItem;
			}
			else if(this.currentTasksListBox.SelectedIndex != -1)
			{
				t = (Task)this.currentTasksListBox.SelectedItem;
			}
			return t;
		}
		private void OnCancelTaskMenuClick(Object sender,System.EventArgs e)
		{
			Task t = GetSelectedTask();
			if(t == null)
			{
				MessageBox.Show("No Task Selected","No Current Task");
				return;
			}

			this.selectedTask = t;
			
			CancelTask();
		}
		private void OnNewTaskButtonClick(Object sender,System.EventArgs e)
		{
			if(this.taskTree.SelectedNode == null)
			{
				this.AddNewTask();
				return;
			}
			this.AddSubTask((Task)this.taskTree.SelectedNode.Tag);
		}
		private void OnEditTaskButtonClick(object sender, System.EventArgs e)
		{
			RefreshAll();
		}
		private void OnCancelTaskButtonClick(object sender, System.EventArgs e)
		{
			if(this.taskTree.SelectedNode != null)
			{
				this.selectedTask = (Task)this.taskTree.SelectedNode.Tag;
				CancelTask();
			}
		}
		private void OnReopenTaskButtonClick(object sender, System.EventArgs e)
		{
			if(this.taskTree.SelectedNode != null)
			{
				this.selectedTask = (Task)this.taskTree.SelectedNode.Tag;
				ReopenTask();
			}
		}
		private void OnFinishTaskButtonClick(object sender, System.EventArgs e)
		{
			if(this.taskTree.SelectedNode != null)
			{
				this.selectedTask = (Task)this.taskTree.SelectedNode.Tag;
				FinishTask();
			}
		}
		private void OnAddToToDoListClick(object sender, System.EventArgs e)
		{
			AddCurrentTaskToList();
		}
		
		private void OnTaskDragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only file drops and text are accepted, and both are offered as a copy.
			if(!e.Data.GetDataPresent(DataFormats.FileDrop) && !e.Data.GetDataPresent(DataFormats.StringFormat))
			{
				e.Effect = System.Windows.Forms.DragDropEffects.None;
			}
			else
			{
				e.Effect = System.Windows.Forms.DragDropEffects.Copy;
			}
		}

		private void OnTaskDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(!e.Data.GetDataPresent(DataFormats.FileDrop) && !e.Data.GetDataPresent(DataFormats.StringFormat))
			{
				return;
			}

			if(e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
				List<string> attachedFiles = new List<string>();
				foreach(string s in files)
				{
					// Directories pass the existence check but are never added, because only files
					// are attached.
					bool isdirectory = Directory.Exists(s);
					bool isfile = File.Exists(s);
					if(isdirectory || isfile)
					{
						try
						{
							// Files are kept only when the drag effect is Copy.
							if(e.Effect.Equals(DragDropEffects.Copy) && isfile)
							{
								attachedFiles.Add(s);
							}
						}
						catch(System.IO.IOException ex)
						{
							LogWriter.LogWriter.WriteErrorLogEntry(ex);
							DialogResult dlgResult = MessageBox.Show("Cannot use this file\r\nsince a copy of it may already be open." ,
																	"Cannot Attach File",
																	MessageBoxButtons.OK,
																	MessageBoxIcon.Error);
						}
					}
				}
				// With no tree selection the drop creates a top-level task; otherwise it creates a
				// subtask of the selected node.
				if(this.taskTree.SelectedNode == null)
				{
					AddNewTask(attachedFiles);
					return;
				}
				AddSubTask((Task)this.taskTree.SelectedNode.Tag,attachedFiles);
			}
			else if(e.Data.GetDataPresent(DataFormats.StringFormat))
			{
				string title = string.Empty;
				{
					string s = (string)e.Data.GetData(DataFormats.StringFormat);
					// For dropped text, the title is derived from the string by the UI helper
					// rather than using the raw text.
					title = UiHelpers.GetSubjectFromString(s);
					if(this.taskTree.SelectedNode == null)
					{
						AddNewTask(title);
						return;
					}
					AddSubTask((Task)this.taskTree.SelectedNode.Tag,title);
				}
			}
		}

		private void OnNewActivityTypeClick(object sender, System.EventArgs e)
		{
			AddActivityType();
		}
		private void OnActivityTypesClick(object sender, System.EventArgs e)
		{
			ShowActivityTypesDialog();
		}

		private void OnActivityTypesMenuClick(object sender, System.EventArgs e)
		{
			ShowActivityTypesDialog();
		}

		private void ShowActivityTypesDialog()
		{
			AllActivityTypesForm frm = new AllActivityTypesForm();
			DialogResult dr = frm.ShowDialog();

			// Reloading only happens when the dialog reports that an activity type changed; the
			// form is disposed either way.
			if(frm.ActivityTypeChanged == true)
			{
				ReloadActivityTypes();
				LoadTimeEntriesForView();
				RefreshSummary();
			}
			frm.Dispose();
		}

		private void OnDeletedTasksClick(object sender, System.EventArgs e)
		{
			ShowDeletedSimpleTasks();
		}

		private void ShowDeletedSimpleTasks()
		{
			DeletedSimpleTasks frm = new DeletedSimpleTasks();
			DialogResult dr = frm.ShowDialog();

			// Tasks and the open list are reloaded only when the dialog closes with OK.
			if(frm.DialogResult == DialogResult.OK)
			{
				ReloadTasks();
				FillOpenTasksList();
			}

			frm.Dispose();
		}

		private void OnAddBasicToToDoListClick(object sender, System.EventArgs e)
		{
			AddCurrentTaskToList();
		}

		private void OnPieAreaResize(object sender, System.EventArgs e)
		{
			LayoutPieChart();
		}

		private void OnPasteTimeEntryClick(Object sender,System.EventArgs e)
		{
			if(this.clipboardTimeEntryView != null)
			{
				// These defaults are replaced by the out values from GetNewTimeEntryDates.
				DateTime dtStart = currentDate;
				DateTime dtEnd = currentDate.AddMinutes(15);
				this.calendarDayView.GetNewTimeEntryDates(currentDate,out dtStart,out dtEnd);
				TimeEntry eLast = (TimeEntry)this.clipboardTimeEntryView.Tag;
				// The copy keeps the source entry's other fields; only the times and the cleared
				// description differ.
				TimeEntry eNew = eLast.Copy();
				eNew.StartTime = dtStart;
				eNew.EndTime = dtEnd;
				eNew.Description = string.Empty;
				int iSaveRes = eNew.Save();
				// A save result below 1 is treated as failure, and the view is not reloaded.
				if(iSaveRes < 1)
				{
					DialogResult dr = MessageBox.Show("Could not save Time Entry.","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
					return;
				}
				LoadTimeEntriesForView();
			}
		}

	#endregion
	}
}
