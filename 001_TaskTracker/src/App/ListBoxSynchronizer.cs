using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TaskTracker.DatabaseObjects;

namespace App
{
    /// <summary>
    /// Keeps the to-do list of one date in step with the ToDo table (ForDate, TaskID), in list order.
    /// </summary>
    public class ListBoxSynchronizer
    {
        private const string TableName = "ToDo";
        private DateTime listDate = DateTime.Now.Date;
        private List<int> taskIDs = new List<int>();

        /// <summary>
        /// Takes a task that is no longer open off the to-do lists from today on.
        /// </summary>
        public static void DeleteTaskFromAllFutureLists(int taskId)
        {
            DataAccess.DataAccess.DeleteTaskFromFutureToDoLists(DateTime.Now.Date, taskId);
        }

        public void LoadToDoListFromDB(DateTime date)
        {
            listDate = date.Date;
            taskIDs.Clear();
            DataSet toDoRows = DataAccess.DataAccess.SelectAllWhere(TableName, "ForDate", listDate.ToString());
            if (toDoRows.Tables.Count == 0)
                return;
            foreach (DataRow row in toDoRows.Tables[0].Rows)
            {
                int taskId = (int)row["TaskID"];
                if (!taskIDs.Contains(taskId))
                    taskIDs.Add(taskId);
            }
        }

        public void FillListBox(ListBox list, Tasks tasks)
        {
            FillItems(list, list.Items, tasks);
        }

        public void FillListBox(ComboBox list, Tasks tasks)
        {
            FillItems(list, list.Items, tasks);
        }

        /// <summary>
        /// Lists the loaded date's tasks in order; a task not held in tasks is left out.
        /// </summary>
        private void FillItems(ListControl list, IList items, Tasks tasks)
        {
            items.Clear();
            list.DisplayMember = "Name";
            foreach (int taskId in taskIDs)
            {
                if (tasks.Contains(taskId))
                    items.Add(tasks.GetTask(taskId));
            }
        }

        /// <summary>
        /// Stores the list's tasks, in their order, as the loaded date's to-do list.
        /// </summary>
        public void ListBoxSynch(ListBox list, Tasks tasks)
        {
            taskIDs.Clear();
            foreach (Task task in list.Items)
            {
                if (!taskIDs.Contains(task.ID))
                    taskIDs.Add(task.ID);
            }
            DataAccess.DataAccess.Delete(TableName, "ForDate", listDate);
            foreach (int taskId in taskIDs)
            {
                DataAccess.DataAccess.Insert(TableName, new string[] { "ForDate", "TaskID" },
                    new string[] { "'" + listDate.ToString() + "'", taskId.ToString() });
            }
        }

        /// <summary>
        /// The IDs of the loaded date's to-do tasks.
        /// </summary>
        public int[] GetTaskIDList()
        {
            return taskIDs.ToArray();
        }
    }
}
