using System;
using System.Windows.Forms;

using TaskTracker.DatabaseObjects;

namespace TaskTracker
{
    public partial class EnterTime : Form
    {
        #region Task tree helpers

        /// <summary>
        /// Edits the task of the current tree node.
        /// </summary>
        private void EditCurrentNodeTask()
        {
            if (currentNode == null)
                return;
            selectedTask = (Task)currentNode.Tag;
            EditCurrentTask();
        }

        /// <summary>
        /// Sets which items of the tree's context menu apply to the node under the pointer. Adding
        /// a task and collapsing or expanding work without a node.
        /// </summary>
        private void ShowTaskMenu(TreeNode node)
        {
            bool onTask = (node != null);
            treeMenuStart.Enabled = onTask;
            treeMenuNewSubTask.Enabled = onTask;
            treeMenuEdit.Enabled = onTask;
            treeMenuStatus.Enabled = onTask;
            treeMenuTimeEntryReport.Enabled = onTask;
            treeMenuActivityReport.Enabled = onTask;
            if (onTask)
            {
                // Open tasks can be cancelled or finished; a closed one can be reopened only under
                // an open parent, as the footer buttons allow.
                Task task = (Task)node.Tag;
                treeMenuCancel.Enabled = task.IsOpen;
                treeMenuFinish.Enabled = task.IsOpen;
                treeMenuReopen.Enabled = !task.IsOpen && tasks.IsParentOpen(task.ID);
            }
        }

        /// <summary>
        /// Selects the tree node of the task with the given ID and tells whether it was found.
        /// </summary>
        private bool RecursivelySelectNode(TreeView tree, int taskId)
        {
            Task task = tasks.GetTask(taskId);
            if (task != null)
                SelectTaskNode(task);
            return tree.SelectedNode != null && ((Task)tree.SelectedNode.Tag).ID == taskId;
        }

        /// <summary>
        /// The tree's edit button. Saving the task reloads the tasks, the lists and the tree.
        /// </summary>
        private void RefreshAll()
        {
            EditCurrentNodeTask();
        }

        #endregion

        #region Basic task list

        private void OnActivityListDoubleClick(object sender, EventArgs e)
        {
            if (activityList.SelectedItem != null)
                SelectCurrentTask();
        }

        /// <summary>
        /// Selects the task under the pointer, also on a right click so the context menu acts on
        /// it, and sets the buttons for it. A single left click starts dragging the task to the
        /// to-do list or the calendar.
        /// </summary>
        private void OnListMouseDown(object sender, MouseEventArgs e)
        {
            ListBox list = (ListBox)sender;
            Task task = GetTaskAtPoint(e.Location, list);
            if (task != null)
                list.SelectedItem = task;
            UpdateButtonStates(list, task);
            if (task != null && e.Clicks == 1 && e.Button == MouseButtons.Left)
                list.DoDragDrop(task, DragDropEffects.Copy);
        }

        private void OnActivityListKeyDown(object sender, KeyEventArgs e)
        {
            if (activityList.SelectedItem == null)
                return;
            if (e.KeyCode == Keys.Return)
                SelectCurrentTask();
            else if (e.KeyCode == Keys.Delete)
                DeleteBasicTask();
        }

        private void OnActivityStartClick(object sender, EventArgs e)
        {
            StartSelectedTask(sender, e);
        }

        private void OnActivityAddClick(object sender, EventArgs e)
        {
            AddTask();
        }

        private void OnActivityEditClick(object sender, EventArgs e)
        {
            if (activityList.SelectedItem != null)
                SelectCurrentTask();
        }

        private void OnListMenuDeleteClick(object sender, EventArgs e)
        {
            DeleteBasicTask();
        }

        private void OnActivityTimeEntryReportClick(object sender, EventArgs e)
        {
            selectedTask = (Task)activityList.SelectedItem;
            ShowTaskReport(TaskReportType.Time_Entry);
        }

        private void OnActivityListReportClick(object sender, EventArgs e)
        {
            selectedTask = (Task)activityList.SelectedItem;
            ShowTaskReport(TaskReportType.Activity);
        }

        /// <summary>
        /// The header buttons share the panel's width equally, in their designer order.
        /// </summary>
        private void OnHeaderPanelResize(object sender, EventArgs e)
        {
            Button[] buttons = { startBasicTaskButton, newBasicTaskButton, editBasicTaskButton, deleteBasicTaskButton, addBasicToToDoListButton };
            int width = (headerPanel.ClientSize.Width - 2) / buttons.Length;
            for (int i = 0; i < buttons.Length; i++)
                buttons[i].SetBounds(2 + i * width, 0, width, buttons[i].Height);
        }

        private void OnNewBasicTaskClick(object sender, EventArgs e)
        {
            AddTask();
        }

        private void OnDeleteBasicTaskClick(object sender, EventArgs e)
        {
            DeleteBasicTask();
        }

        private void OnEditBasicTaskClick(object sender, EventArgs e)
        {
            if (activityList.SelectedItem != null)
                SelectCurrentTask();
        }

        private void OnNewBasicTaskMenuClick(object sender, EventArgs e)
        {
            AddTask();
        }

        private void OnEditBasicTaskMenuClick(object sender, EventArgs e)
        {
            if (activityList.SelectedItem != null)
                SelectCurrentTask();
        }

        private void OnDeleteBasicTaskMenuClick(object sender, EventArgs e)
        {
            DeleteBasicTask();
        }

        /// <summary>
        /// Deletes the selected basic task: it is cancelled, which is how the deleted basic tasks
        /// dialog finds it to restore it, and leaves the list.
        /// </summary>
        private void DeleteBasicTask()
        {
            if (activityList.SelectedItem == null)
                return;
            selectedTask = (Task)activityList.SelectedItem;
            CancelTask();
            FillOpenTasksList();
        }

        #endregion

        #region Recent and to-do lists

        /// <summary>
        /// Starts timing the task double-clicked in the recent or the to-do list.
        /// </summary>
        private void OnTaskListDoubleClick(object sender, EventArgs e)
        {
            selectedTask = (Task)((ListBox)sender).SelectedItem;
            if (selectedTask == null)
                return;
            ShowCurrentTime();
            StartTimer(selectedTask);
        }

        private void OnAvailableStartClick(object sender, EventArgs e)
        {
            selectedTask = (Task)availableList.SelectedItem;
            if (selectedTask == null)
                return;
            ShowCurrentTime();
            StartTimer(selectedTask);
        }

        private void OnAvailableEditClick(object sender, EventArgs e)
        {
            selectedTask = (Task)availableList.SelectedItem;
            if (selectedTask != null)
                EditCurrentTask();
        }

        private void OnAvailableTimeEntryReportClick(object sender, EventArgs e)
        {
            selectedTask = (Task)availableList.SelectedItem;
            ShowTaskReport(TaskReportType.Time_Entry);
        }

        private void OnAvailableActivityReportClick(object sender, EventArgs e)
        {
            selectedTask = (Task)availableList.SelectedItem;
            ShowTaskReport(TaskReportType.Activity);
        }

        /// <summary>
        /// A task dragged out of this list moves within it; one from another list or the tree is
        /// copied in. HandleTaskListDragDrop tells the two apart by the effect.
        /// </summary>
        private void OnTaskListDragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(Task)))
                e.Effect = e.AllowedEffect;
            else
                e.Effect = DragDropEffects.None;
        }

        private void OnTaskListMouseDown(object sender, MouseEventArgs e)
        {
            Task task = GetTaskAtPoint(e.Location, currentTasksListBox);
            if (task != null)
                currentTasksListBox.SelectedItem = task;
            UpdateButtonStates(currentTasksListBox, task);
            if (task != null && e.Clicks == 1 && e.Button == MouseButtons.Left)
                currentTasksListBox.DoDragDrop(task, DragDropEffects.Move);
        }

        #endregion
    }
}
