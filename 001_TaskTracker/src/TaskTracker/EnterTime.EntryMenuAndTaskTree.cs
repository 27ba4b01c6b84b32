/*
 * Handles the time-entry context menu and task tree of the EnterTime form: it creates, edits,
 * deletes, splits and restarts calendar time entries, and selects, drags, re-parents, finishes,
 * cancels and reopens tasks. Handlers take the TimeEntry from contextEntryView.Tag or the Task
 * from a tree node's Tag, change and save that object, then refresh the affected views.
 * selectedTask and currentNode are shared form state: tree handlers set selectedTask before
 * calling FinishTask, CancelTask or ReopenTask, which read it. After a status change the task list
 * is reloaded before the tree is rebuilt, so the tree is built from current data.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JobTrackingControls.Calendar;
using TaskTracker.DatabaseObjects;
using TaskTracker.Forms;

namespace TaskTracker
{
	public partial class EnterTime : System.Windows.Forms.Form
	{
		private void OnNewTimeEntryClick(object sender, System.EventArgs e)
		{
			
			TimeEntryDialog teDialog = new TimeEntryDialog();
			teDialog.StartPosition = FormStartPosition.CenterScreen;
			DateTime	startTime, endTime;
			// The calendar picks the start and end for a new entry from currentDate, and the
			// dialog's entry is seeded with them before it is shown.
			calendarDayView.GetNewTimeEntryDates(currentDate, out startTime, out endTime);
			teDialog.DialogTimeEntry.StartTime = startTime;
			teDialog.DialogTimeEntry.EndTime = endTime;
			// Only OK refreshes anything; task and activity lists are reloaded only when the
			// dialog reports adding one, while recent tasks and the visible entries are always
			// refreshed after OK.
			switch(teDialog.ShowDialog())
			{
				case(DialogResult.OK):
                    if (teDialog.TaskAdded)
                        ReloadData();
                    if(teDialog.ActivityTypeAdded)
						ReloadActivityTypes();
					RefreshRecentTasks();
					LoadTimeEntriesForView();
					break;
                default:
                    break;
			}
			// A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
			// released here.
			teDialog.Dispose();
		}

		private void OnEditTimeEntry(object sender, System.EventArgs e)
		{
			TimeEntry te = ((TimeEntry)contextEntryView.Tag);
			EditTimeEntry2(te);
		}

		private void OnDeleteTimeEntryClick(object sender, System.EventArgs e)
		{
			DeleteSelectedTimeEntry();
		}

		private void DeleteSelectedTimeEntry()
		{
			// Nothing happens when the calendar has no selected entry.
			if(calendarDayView.SelectedTimeEntry != null)
			{
				TimeEntry te = (TimeEntry)calendarDayView.SelectedTimeEntry.Tag;
				string taskName = tasks.GetTask(te.TaskID).Name;
				DialogResult res = MessageBox.Show(App.StringTable.GetString(10710) + taskName + "?", 
					App.StringTable.GetString(10770), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if(res == DialogResult.Yes)
				{
					// A positive result from Delete counts as success; only then is the entry
					// removed from the timeEntries cache, so the cache drops entries only after
					// the store has.
					if(te.Delete() > 0)
					{
						timeEntries.Delete(te.ID);
						RefreshCalendarEntries();
						RefreshRecentTasks();
					}
					else
					{
						MessageBox.Show(App.StringTable.GetString(10799), App.StringTable.GetString(10854), 
							MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
			}
		}

		private void OnSplitTimeEntryClick(object sender, System.EventArgs e)
		{
			if(contextEntryView != null)
			{
				TimeEntry te = (TimeEntry)contextEntryView.Tag;
				TimeSpan duration = te.EndTime.Subtract(te.StartTime);
				// Entries of four minutes or less are refused.
				if(duration.TotalMinutes <= 4)
				{
					MessageBox.Show(App.StringTable.GetString(10881), App.StringTable.GetString(10988), 
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}

				// The copy is taken before te is shortened, so secondHalf keeps the original
				// EndTime.
				TimeEntry secondHalf = te.Copy();
				// Example: 10:00 to 11:00 gives 3600 seconds, so te now ends at 10:30:00 and the
				// copy runs from 10:30:01 to 11:00.
				te.EndTime = te.StartTime.AddSeconds(duration.TotalSeconds / 2);
				// A failed first save returns before the copy is saved; if the second save fails,
				// the first entry stays shortened in storage, and neither path reloads the view.
				if(te.Save() < 1)
				{
					MessageBox.Show(App.StringTable.GetString(11019), App.StringTable.GetString(11064), 
						MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				// The one-second offset keeps the two halves from sharing a boundary instant.
				secondHalf.StartTime = te.EndTime.AddSeconds(1);
				if(secondHalf.Save() < 1)
				{
					MessageBox.Show(App.StringTable.GetString(11089), App.StringTable.GetString(11269), 
						MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				LoadTimeEntriesForView();
			}
		}

		private void OnStartEntryTaskClick(object sender, System.EventArgs e)
		{
			// selectedTask is replaced by the entry's task; when GetTask finds none, no timer
			// starts.
			selectedTask = tasks.GetTask(((TimeEntry)contextEntryView.Tag).TaskID);
			if(selectedTask != null)
			{
				ShowCurrentTime();
				StartTimer(selectedTask);
			}
		}

		private void OnTaskTreeMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only single left clicks act here; double clicks reach
			// OnTaskTreeNodeMouseDoubleClick.
			if(e.Clicks == 1 && e.Button == MouseButtons.Left)
			{
				TreeView tv = (TreeView)sender;
				TreeNode newNode = tv.GetNodeAt(e.X, e.Y);
				if(newNode != null)
				{
					// The icon is taken as a square left of the label, as wide as the node is
					// high; with Bounds.X 40 and Height 16, x from 25 to 39 counts as the icon.
					if (e.X < newNode.Bounds.X && e.X > newNode.Bounds.X - newNode.Bounds.Height) //Check if click was on icon
					{
						tv.SelectedNode = newNode;

						selectedTask = (TaskTracker.DatabaseObjects.Task) tv.SelectedNode.Tag;
						// A click on the icon toggles the status. Open or partly completed tasks are
						// finished; finished, inherited-finished, cancelled or inherited-cancelled tasks are
						// reopened. Any other status is left as it is.
						if(selectedTask.Status == TaskTracker.DatabaseObjects.TaskStatus.Open ||
							selectedTask.Status == TaskTracker.DatabaseObjects.TaskStatus.OpenPartiallyCompleted)
							FinishTask();
						else if(selectedTask.Status == TaskTracker.DatabaseObjects.TaskStatus.Finished ||
							selectedTask.Status == TaskTracker.DatabaseObjects.TaskStatus.FinishedByInheritance ||
							selectedTask.Status == TaskTracker.DatabaseObjects.TaskStatus.Cancelled ||
							selectedTask.Status == TaskTracker.DatabaseObjects.TaskStatus.CancelledByInheritance)
								ReopenTask();
					}
					else
					{
						// A click on the label selects the node and starts a drag carrying its
						// Task, which OnTaskTreeDragDrop receives.
						tv.SelectedNode = newNode;
						tv.DoDragDrop(((TaskTracker.DatabaseObjects.Task)newNode.Tag), DragDropEffects.Copy);
					}
				}
				else
				{
					// A click on empty space clears the button states and currentNode.
					UpdateButtonStates(taskTree, null);
					currentNode = null;
				}
			}
		}

		private void OnTaskTreeAfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			UpdateButtonStates(taskTree, (TaskTracker.DatabaseObjects.Task)taskTree.SelectedNode.Tag);
			currentNode = taskTree.SelectedNode;
		}

		private void OnTaskTreeMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Any button release selects the node under the pointer, possibly null; only the right
			// button opens the menu.
			TreeNode nde = taskTree.GetNodeAt(e.X, e.Y);
			taskTree.SelectedNode = nde;
			if(e.Button == MouseButtons.Right)
				ShowTaskMenu(nde);
		}

		private void OnTaskTreeNodeMouseDoubleClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
			TaskTracker.DatabaseObjects.Task task = (TaskTracker.DatabaseObjects.Task)e.Node.Tag;
			UpdateButtonStates(taskTree, task);
			currentNode = e.Node;
			EditCurrentNodeTask();
		}

		private void OnTaskTreeKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
				EditCurrentNodeTask();
		}

		private void OnTaskTreeDragEnter(object sender, System.Windows.Forms.DragEventArgs e) 
		{			
			// Only a Task payload is accepted, and basic tasks get None so the cursor shows they
			// cannot be dropped.
			if(e.Data.GetDataPresent(typeof(TaskTracker.DatabaseObjects.Task))) 
			{
				TaskTracker.DatabaseObjects.Task task = (TaskTracker.DatabaseObjects.Task)e.Data.GetData(typeof(TaskTracker.DatabaseObjects.Task));
				if (task.Basic) 
				{ //we do not let them move configured (basic) tasks
					e.Effect = DragDropEffects.None;
				} 
				else 
				{
					e.Effect = DragDropEffects.Copy;
				}
			} 
			else 
			{
				e.Effect = DragDropEffects.None;
			}		
		}

		private void OnTaskTreeDragDrop(object sender, System.Windows.Forms.DragEventArgs e) 
		{
			if(e.Data.GetDataPresent(typeof(TaskTracker.DatabaseObjects.Task))) 
			{
				TaskTracker.DatabaseObjects.Task task = (TaskTracker.DatabaseObjects.Task)e.Data.GetData(typeof(TaskTracker.DatabaseObjects.Task));
				TaskTracker.DatabaseObjects.Task parentTask = null;

				// The basic check is repeated on drop.
				if (task.Basic) //we do not let them move configured (basic) tasks
					return;

				if(e.Effect == DragDropEffects.Copy) 
				{
					Point loc;
					loc = new System.Drawing.Point(e.X, e.Y);
					// DragEventArgs gives screen coordinates, which must be converted to client
					// coordinates before GetNodeAt.
					loc = taskTree.PointToClient(loc);
					TreeNode node = taskTree.GetNodeAt(loc);
					// A drop on empty space leaves parentTask null, so nothing changes; dragging
					// cannot move a task to the root.
					if (node != null)
						parentTask = (TaskTracker.DatabaseObjects.Task) node.Tag;
					
					// We ignore a drop on ourselves.
					if (parentTask != null && task.ID != parentTask.ID)
					{
                        // When CanBeParentOf refuses the target, the drop is ignored without a
                        // message.
                        if (CanBeParentOf(task, parentTask))
                        {
                            // An open task may not sit under a parent that is not open, the same
                            // rule ReopenTask enforces.
                            if (task.IsOpen && !parentTask.IsOpen)
                            {
                                MessageBox.Show("Can not move open tasks under closed nodes.", "Move");
                                return;
                            }

                            task.ParentID = parentTask.ID;
                            task.Save();
                            // The entry held by tasks is updated too, so the rebuilt tree shows
                            // the new parent.
                            tasks.GetTask(task.ID).ParentID = parentTask.ID;
                            RebuildTaskTree();
                        }
					}
				}
			}
		}

		private void OnStartTaskClick(object sender, System.EventArgs e)
		{
			TreeNode node = taskTree.SelectedNode;
			if(node != null)
			{
				TaskTracker.DatabaseObjects.Task task = (TaskTracker.DatabaseObjects.Task)taskTree.SelectedNode.Tag;
				StartTimer(task);
			}
		}

		private void OnEditTaskClick(object sender, System.EventArgs e)
		{
			EditCurrentNodeTask();
		}

		private void OnTimeEntryReportClick(object sender, System.EventArgs e)
		{
            ShowTaskReport(TaskReportType.Time_Entry);
        }

        private void OnActivityReportClick(object sender, System.EventArgs e)
        {
            ShowTaskReport(TaskReportType.Activity);
		}

		private void OnNewTaskClick(object sender, System.EventArgs e)
		{
			AddNewTask();
		}

		private void OnNewSubTaskClick(object sender, System.EventArgs e)
		{
			if(taskTree.SelectedNode != null)
				AddSubTask((TaskTracker.DatabaseObjects.Task)taskTree.SelectedNode.Tag);
		}

		private void OnCollapseAllClick(object sender, System.EventArgs e)
		{
			// Collapsing each top-level node hides everything beneath it.
			foreach(TreeNode parent in taskTree.Nodes) 
			{
				parent.Collapse();
			}

		}

		private void OnExpandAllClick(object sender, System.EventArgs e)
		{
			taskTree.ExpandAll();
		}

		private void OnFinishTaskClick(object sender, System.EventArgs e)
		{
			TreeNode node = taskTree.SelectedNode;
			if(node != null)
			{
				// selectedTask must be set here because FinishTask reads it, not the tree
				// selection.
				selectedTask = (TaskTracker.DatabaseObjects.Task)taskTree.SelectedNode.Tag;
				FinishTask();
			}
		}

		private void OnReopenTaskClick(object sender, System.EventArgs e)
		{
			TreeNode node = taskTree.SelectedNode;
			if(node != null)
			{
				selectedTask = (TaskTracker.DatabaseObjects.Task)taskTree.SelectedNode.Tag;
				ReopenTask();
			}
		}

		private void OnCancelTaskClick(object sender, System.EventArgs e)
		{
			TreeNode node = taskTree.SelectedNode;
			if(node != null)
			{
				selectedTask = (TaskTracker.DatabaseObjects.Task)taskTree.SelectedNode.Tag;
				CancelTask();
			}
		}


		private void CancelTask()
		{
			bool tasksHasChanged = false;
			if (selectedTask != null)
			{
				// With open children the user must agree to cancel them too; No returns with
				// nothing changed, Yes cancels the children through tasks before the task itself.
				if (tasks.CheckForOpenChildren(selectedTask))
				{
					DialogResult res = MessageBox.Show("Children tasks are currently open.\n" 
						+ "Do you want to cancel them as well?  All children that are open will be cancelled.", 
						"Cancel Tasks", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if(res == DialogResult.No)
						return;

					tasks.CancelChildren(selectedTask);
					selectedTask.Status = TaskTracker.DatabaseObjects.TaskStatus.Cancelled;
					selectedTask.DateCompleted = System.DateTime.Now;
					selectedTask.Save();
					tasksHasChanged = true;
				}
				else	//No children open
				{
					DialogResult res;
					res = MessageBox.Show("Are you sure you want to Cancel: " + selectedTask.Name + "?", 
						"Cancel Task", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					// Any answer other than No goes ahead.
					if(res != DialogResult.No)
					{
						selectedTask.Status = TaskTracker.DatabaseObjects.TaskStatus.Cancelled;
						selectedTask.DateCompleted = System.DateTime.Now;
						selectedTask.Save();
						tasksHasChanged = true;
					}
				}

				// The task list is reloaded before the tree, recent list and to-do list are
				// rebuilt from it, and the task is dropped from reminderTasks so a cancelled task
				// raises no reminders.
				if(tasksHasChanged == true)
				{
					ReloadTasks();
					RebuildTaskTree();
					RefreshRecentTasks();
					RefreshToDoList();
					if(reminderTasks.Contains(selectedTask.ID))
						reminderTasks.Delete(selectedTask.ID);
				}
			}
		}

		private void FinishTask()
		{
			bool tasksHasChanged = false;
			if (selectedTask != null)
			{
				// Same flow as CancelTask, but children go through FinishChildren and the task
				// becomes Finished.
				if (tasks.CheckForOpenChildren(selectedTask))
				{
					DialogResult res = MessageBox.Show("Children tasks are currently open.\n" 
						+ "Do you want to Finish them as well?  All children that are open will be marked completed.", 
						"Complete Tasks", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if(res == DialogResult.No)
						return;

					tasks.FinishChildren(selectedTask);
					selectedTask.Status = TaskTracker.DatabaseObjects.TaskStatus.Finished;
					selectedTask.DateCompleted = System.DateTime.Now;
					selectedTask.Save();

					tasksHasChanged = true;
				}
				else	//No children open
				{
					DialogResult res;
					res = MessageBox.Show("Are you sure you want to Mark completed : " + selectedTask.Name + "?", 
						"Mark Completed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if(res != DialogResult.No)
					{
						selectedTask.Status = TaskTracker.DatabaseObjects.TaskStatus.Finished;
						selectedTask.DateCompleted = System.DateTime.Now;
						selectedTask.Save();
						tasksHasChanged = true;
					}
				}

				if(tasksHasChanged == true)
				{
					ReloadTasks();
					RebuildTaskTree();
					RefreshRecentTasks();
					RefreshToDoList();
					// currentNode is cleared so later handlers do not act on a node from before
					// the rebuild.
					currentNode = null;
					if(reminderTasks.Contains(selectedTask.ID))
						reminderTasks.Delete(selectedTask.ID);
				}
			}
		}
		
		private void ReopenTask()
		{
			if (selectedTask != null)
			{
				// Reopening needs an open parent; for a child of a finished parent this shows the
				// message below instead.
				if (tasks.IsParentOpen(selectedTask.ID))
				{
					DialogResult res = MessageBox.Show("Do you want to open " + selectedTask.Name + "?", 
						"Open Tasks", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if(res == DialogResult.No)
						return;

					//open the clicked node and all children that are closed because of inheritance.
					selectedTask.Status = TaskTracker.DatabaseObjects.TaskStatus.Open;
					// The status is set before the children are opened, and it is saved
					// afterwards.
					tasks.OpenChildren(selectedTask);
					// Views are refreshed only when the save reports success; the to-do list and
					// reminders are not touched here.
					if(selectedTask.Save() > 0)
					{
						ReloadTasks();
						RebuildTaskTree();
						RefreshRecentTasks();
					}
					return;
				}
				MessageBox.Show("The parent task is currently closed, this task can not be opened until the parent is opened.", 
					"Open Tasks", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
    }
}
