using System;
using System.Collections;
using System.Collections.Generic;
using TaskTracker.DatabaseObjects;
using System.Windows.Forms;
using System.Data;
using LogWriter;

namespace TaskTracker.DatabaseObjects
{
#region Task

    public class Tasks : IEnumerable<Task>
    {
        /// <summary>
        /// Keyed by task ID, so each ID appears once. Every load path skips an ID already present,
        /// so the first row loaded for an ID wins.
        /// </summary>
        System.Collections.Generic.Dictionary<int, Task> TaskDictionary = new System.Collections.Generic.Dictionary<int, Task>();

        public Tasks()
        {
        }

        public int Count
        {
            get { return TaskDictionary.Count; }
        }

        #region IEnumerable<Task> Members

        /// <summary>
        /// Order follows the dictionary, which does not promise to keep the sort order the database
        /// queries ask for.
        /// </summary>
        public IEnumerator<Task> GetEnumerator()
        {
            foreach (Task CurrentTask in TaskDictionary.Values)
                yield return CurrentTask;
        }
#endregion

#region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

#endregion

        public void Add(Task NewTask)
        {
            // Dictionary.Add throws ArgumentException if a task with the same ID is already held.
            TaskDictionary.Add(NewTask.ID, NewTask);
        }

        public void Delete(int TaskID)
        {
            // Removing an ID that is not held does nothing.
            TaskDictionary.Remove(TaskID);
        }

        public bool Contains(int TaskID)
        {
            return TaskDictionary.ContainsKey(TaskID);
        }

        public Task GetTask(int TaskID)
        {
            return GetTask(TaskID, false);
        }

        public Task GetTask(int TaskID, bool RefreshFromDB)
        {
            // A refresh goes to the database even when the task is cached.
            if ((!TaskDictionary.ContainsKey(TaskID)) || (RefreshFromDB))
            {
                DataSet TaskDataSet=new DataSet();
                // A failed query is logged and leaves the empty DataSet in place, so the method
                // returns null.
                try
                {
                    TaskDataSet = DataAccess.DataAccess.SelectAllWhere("Tasks", "TaskID", TaskID);
                }
                catch (Exception ex)
                {
                    LogWriter.LogWriter.WriteErrorLogEntry(ex);
                }

                if ((TaskDataSet != null) && (TaskDataSet.Tables.Count > 0) && (TaskDataSet.Tables[0].Rows.Count > 0))
                {
                    // The cached copy must go first, because AddTaskFromDataRow skips IDs already
                    // held and would keep the stale object.
                    Task CachedTask;
                    if (TaskDictionary.TryGetValue(TaskID, out CachedTask))
                        TaskDictionary.Remove(TaskID);
                    AddTasksToDictionary(TaskDataSet);
                    // A row that cannot be read is skipped; the cached copy then stays.
                    if (!TaskDictionary.ContainsKey(TaskID) && CachedTask != null)
                        TaskDictionary.Add(TaskID, CachedTask);
                    if (TaskDictionary.ContainsKey(TaskID))
                        return TaskDictionary[TaskID];
                }
            }
            else
                return TaskDictionary[TaskID];
            // Reached whenever the query returns no row that can be read, including on a refresh
            // of an ID that is already cached.
            return null;
        }

        public bool IsParentOpen(int TaskID)
        {
            // Both the task and its parent must resolve, from the cache or the database. GetTask
            // returns null when neither has them.
            Task ChildTask = GetTask(TaskID);

            if (ChildTask.HasParent == false)
                return true;

            Task ParentTask = GetTask(ChildTask.ParentID);

            if ((ParentTask.Status == TaskStatus.Open) || (ParentTask.Status == TaskStatus.OpenPartiallyCompleted))
                return true;

            return false;
        }

        /// <summary>
        /// Scans the whole set at each level. The parent links must form no cycle, or the recursion
        /// never ends.
        /// </summary>
        public int GetChildCount(Task ParentTask, bool Recursive)
        {
            int ChildCount = 0;

            foreach (Task CurrentTask in TaskDictionary.Values)
            {
                if (CurrentTask.ParentID == ParentTask.ID)
                {
                    ChildCount++;
                    if (Recursive)
                        RecGetCount(CurrentTask, ref ChildCount);
                }
            }

            return ChildCount;
        }

        /// <summary>
        /// Appends to the caller's list without clearing it, depth first, each child followed by
        /// its own subtree.
        /// </summary>
        public void GetChildren(Task ParentTask, ref System.Collections.Generic.List<Task> Children, bool Recursive)
        {
            foreach (Task CurrentTask in TaskDictionary.Values)
            {
                if (CurrentTask.ParentID == ParentTask.ID)
                {
                    Children.Add(CurrentTask);
                    if (Recursive)
                        GetChildren(CurrentTask, ref Children, Recursive);
                }
            }
        }

        public bool CheckForOpenChildren(Task ParentTask)
        {
            bool HasOpenChildren = false;
            System.Collections.Generic.List<Task> Children = new System.Collections.Generic.List<Task>();

            GetChildren(ParentTask, ref Children, true);

            foreach (Task CurrentTask in Children)
            {
                if ((CurrentTask.Status == TaskStatus.OpenPartiallyCompleted) || (CurrentTask.Status == TaskStatus.Open))
                {
                    HasOpenChildren = true;
                    break;
                }
            }

            return HasOpenChildren;
        }

        /// <summary>
        /// Only direct children move, onto the grandparent's ParentID. Their own children keep
        /// pointing at them.
        /// </summary>
        public void PromoteChildren(Task ParentTask)
        {
            foreach (Task ChildTask in TaskDictionary.Values)
            {
                if (ChildTask.ParentID == ParentTask.ID)
                {
                    ChildTask.ParentID = ParentTask.ParentID;
                    int RowsAffected = ChildTask.Save();
                }
            }
        }

        /// <summary>
        /// Only open or partly completed children change. Recursion follows only those, so an
        /// already closed child keeps its whole subtree as it is. Each child is saved before its
        /// subtree is visited.
        /// </summary>
        public void FinishChildren(Task ParentTask)
        {
            foreach (Task ChildTask in TaskDictionary.Values)
            {
                if (ChildTask.ParentID == ParentTask.ID)
                {
                    if ((ChildTask.Status == TaskStatus.Open) || (ChildTask.Status == TaskStatus.OpenPartiallyCompleted))
                    {
                        ChildTask.Status = TaskStatus.FinishedByInheritance;
                        ChildTask.DateCompleted = DateTime.Now;
                        int RowsAffected = ChildTask.Save();
                        // recursion
                        FinishChildren(ChildTask);
                    }
                }
            }
        }

        /// <summary>
        /// Same cascade as FinishChildren, with the cancelled-by-inheritance status.
        /// </summary>
        public void CancelChildren(Task ParentTask)
        {
            foreach (Task ChildTask in TaskDictionary.Values)
            {
                if (ChildTask.ParentID == ParentTask.ID)
                {
                    if ((ChildTask.Status == TaskStatus.Open) || (ChildTask.Status == TaskStatus.OpenPartiallyCompleted))
                    {
                        ChildTask.Status = TaskStatus.CancelledByInheritance;
                        ChildTask.DateCompleted = DateTime.Now;
                        ChildTask.Save();
                        CancelChildren(ChildTask);
                    }
                }
            }
        }

        /// <summary>
        /// Undoes only the inherited statuses, so a subtask finished or cancelled on its own stays
        /// closed. DateCompleted is left as it was.
        /// </summary>
        public void OpenChildren(Task ParentTask)
        {
            foreach (Task ChildTask in TaskDictionary.Values)
            {
                if (ChildTask.ParentID == ParentTask.ID)
                {
                    if ((ChildTask.Status == TaskStatus.FinishedByInheritance) || (ChildTask.Status == TaskStatus.CancelledByInheritance))
                    {
                        ChildTask.Status = TaskStatus.Open;
                        int RowsAffected = ChildTask.Save();
                        OpenChildren(ChildTask);
                    }
                }
            }
        }

        public void LoadTasksFromDB(DataAccess.TaskStatusFilter Filter)
        {
            // Loads the filtered set first, then the Basic rows. A task found in both keeps the
            // filtered row.
            TaskDictionary.Clear();

            DataSet TasksDataSet = GetTaskDataSet(Filter);

            AddTasksToDictionary(TasksDataSet);

            DataSet LookupTable = GetLookupTable();
            AddTasksToDictionary(LookupTable);
        }

        public void LoadOpenTasksWithRemindersFromDB()
        {
            TaskDictionary.Clear();

            DataSet TasksDataSet = DataAccess.DataAccess.GetTasksWithReminders();

            AddTasksToDictionary(TasksDataSet);
        }

        /// <summary>
        /// Keeps only tasks that are in the recent set and also in either the filtered set or the
        /// Basic set, in the recent set's order. The set is left empty if the recent set is empty
        /// or both of the others are.
        /// </summary>
        public void LoadRecentTasksFromDB(DataAccess.TaskStatusFilter Filter, int MaxDays, int MaxCount)
        {
            TaskDictionary.Clear();

            DataSet RecentTasksDataSet = DataAccess.DataAccess.GetRecentTasks(MaxDays);

            DataSet TasksDataSet = GetTaskDataSet(Filter);

            DataSet LookupTable = GetLookupTable();

            int TasksCount = 0;
            int LookupCount = 0;
            if (TasksDataSet.Tables.Count > 0)
                TasksCount = TasksDataSet.Tables[0].Rows.Count;
            if (LookupTable.Tables.Count > 0)
                LookupCount = LookupTable.Tables[0].Rows.Count;

            if ((RecentTasksDataSet.Tables.Count != 0) && (RecentTasksDataSet.Tables[0].Rows.Count != 0)
                && ((TasksCount != 0) || (LookupCount != 0)))
            {
                foreach (DataRow TaskRow in RecentTasksDataSet.Tables[0].Rows)
                {
                    int TaskID = (int)TaskRow["TaskID"];
                    // get data from more important table first
                    if (!TaskDictionary.ContainsKey(TaskID))
                    {
                        if (LookupCount > 0)
                        {
                            DataRow[] LookupRows = LookupTable.Tables[0].Select("TaskID=" + TaskID.ToString());
                            if (LookupRows.Length > 0)
                            {
                                AddTaskFromDataRow(LookupRows[0]);
                            }
                        }
                    }

                    // then fall back to data from less important table
                    if (!TaskDictionary.ContainsKey(TaskID) && TasksCount > 0)
                    {
                        DataRow[] TaskRows = TasksDataSet.Tables[0].Select("TaskID=" + TaskID.ToString());
                        if (TaskRows.Length > 0)
                        {
                            AddTaskFromDataRow(TaskRows[0]);
                        }
                    }

                    // Checked after every recent row. A MaxCount of zero or less stops nothing
                    // once a task has been added.
                    if (TaskDictionary.Count == MaxCount)
                        break;
                }
            }
        }

        /// <summary>
        /// Does not clear the set, so these rows join whatever is loaded, and IDs already held are
        /// kept. The status is Cancelled, as in the Cancelled query in GetTaskDataSet.
        /// </summary>
        public void LoadDeletedSimpleTasksFromDB()
        {
            DataSet TasksDataSet = null;
            string[] Columns = { "Basic", "Status" };
            string[] Values = {"1", ((int)TaskStatus.Cancelled).ToString()};

            TasksDataSet = DataAccess.DataAccess.SelectAllWhere("Tasks", Columns, Values);

            AddTasksToDictionary(TasksDataSet);
        }

        /// <summary>
        /// IncludeSimpleTasks applies only to top-level nodes. RecFillProjectTaskTree adds Basic
        /// children without checking. A child that fails the filter hides its whole subtree.
        /// </summary>
        public void FillProjectTaskTreeView(System.Windows.Forms.TreeView TaskTreeView, DataAccess.TaskStatusFilter TaskFilter, bool IncludeSimpleTasks)
        {
            TaskTreeView.Nodes.Clear();

            foreach (Task CurrentTask in this)
            {
                if ((!CurrentTask.Basic) || (IncludeSimpleTasks))
                {
                    if ((CheckTaskStatus(CurrentTask, TaskFilter)) &&
                    (!CurrentTask.HasParent))
                    {
                        System.Windows.Forms.TreeNode NewNode = new System.Windows.Forms.TreeNode(CurrentTask.Name);
                        NewNode.Tag = CurrentTask;
                        int NodeNumber = TaskTreeView.Nodes.Add(NewNode);
                        RecFillProjectTaskTree(NewNode, TaskFilter);
                    }
                }
            }

            TaskTreeView.ExpandAll();
        }
   

        public void FillListBox(System.Windows.Forms.ListBox TaskListBox, DataAccess.TaskStatusFilter TaskFilter, bool IncludeSimpleTasks)
        {
            TaskListBox.Items.Clear();
            TaskListBox.ValueMember = "TaskID";
            TaskListBox.DisplayMember = "Name";

            foreach (Task CurrentTask in this)
            {
                if (CheckTaskStatus(CurrentTask, TaskFilter))
                {
                    if ((!CurrentTask.Basic) || (IncludeSimpleTasks))
                    {
                        int ItemNum = TaskListBox.Items.Add(CurrentTask);
                    }
                }
            }
        }

        /// <summary>
        /// Tasks without a parent and child tasks follow different rules. The Cancelled and
        /// Finished filters never accept a child, so under them the tree shows roots only. Under
        /// OpenWithFinishedSubTasks a child also passes when finished, directly or by inheritance. Under
        /// OpenWithFinishedAndCancelledSubTasks it also passes when cancelled directly, but not when cancelled
        /// by inheritance.
        /// </summary>
        public bool CheckTaskStatus(Task SelectedTask, DataAccess.TaskStatusFilter StatusFilter)
        {
            bool AddTask = false;

            if (StatusFilter == DataAccess.TaskStatusFilter.All)
            {
                // add all, don't check further
                AddTask = true;
            }
            else if (!SelectedTask.HasParent)
            {
                if (StatusFilter == DataAccess.TaskStatusFilter.CancelledTopLevel && SelectedTask.Status == TaskStatus.Cancelled)
                    AddTask = true;
                else
                    if (StatusFilter == DataAccess.TaskStatusFilter.FinishedTopLevel && SelectedTask.Status == TaskStatus.Finished)
                        AddTask = true;
                    else
                        if (StatusFilter == DataAccess.TaskStatusFilter.Open || StatusFilter == DataAccess.TaskStatusFilter.OpenWithFinishedAndCancelledSubTasks ||
                            StatusFilter == DataAccess.TaskStatusFilter.OpenWithFinishedSubTasks)
                        {
                            if (SelectedTask.Status == TaskStatus.Open || SelectedTask.Status == TaskStatus.OpenPartiallyCompleted)
                                AddTask = true;
                        }
            }
            else
            {
                if (StatusFilter == DataAccess.TaskStatusFilter.Open && (
                    SelectedTask.Status == TaskStatus.Open ||
                    SelectedTask.Status == TaskStatus.OpenPartiallyCompleted))
                {
                    AddTask = true;
                }
                else
                    if (StatusFilter == DataAccess.TaskStatusFilter.OpenWithFinishedSubTasks && (
                        SelectedTask.Status == TaskStatus.Open ||
                        SelectedTask.Status == TaskStatus.OpenPartiallyCompleted ||
                        SelectedTask.Status == TaskStatus.Finished ||
                        SelectedTask.Status == TaskStatus.FinishedByInheritance))
                    {
                        AddTask = true;
                    }
                    else
                        if (StatusFilter == DataAccess.TaskStatusFilter.OpenWithFinishedAndCancelledSubTasks)
                        {
                            if (SelectedTask.Status == TaskStatus.Open || SelectedTask.Status == TaskStatus.OpenPartiallyCompleted ||
                                SelectedTask.Status == TaskStatus.Finished || SelectedTask.Status == TaskStatus.FinishedByInheritance ||
                                SelectedTask.Status == TaskStatus.Cancelled)
                            {
                                AddTask = true;
                            }
                        }
            }
            return AddTask;
        }

        #region Private members
        //---------------------------------------------
        // Private members
        //---------------------------------------------

        private void RecGetCount(Task ParentTask, ref int ChildCount)
        {
            foreach (Task CurrentTask in TaskDictionary.Values)
            {
                if (CurrentTask.ParentID == ParentTask.ID)
                {
                    ChildCount++;
                    RecGetCount(CurrentTask, ref ChildCount);
                }
            }
        }

        /// <summary>
        /// A filter with no case below returns null, which AddTasksToDictionary ignores.
        /// </summary>
        private DataSet GetTaskDataSet(DataAccess.TaskStatusFilter Filter)
        {
            DataSet TasksDataSet = null;

            switch (Filter)
            {
                case DataAccess.TaskStatusFilter.All:
                    {
                        string[] OrderBy = { "Name" };
                        // The single sort entry is left at the enum's default value.
                        DataAccess.DataAccessSortOrder[] SortOrder = new DataAccess.DataAccessSortOrder[1];
                        TasksDataSet = DataAccess.DataAccess.SelectAll("Tasks", OrderBy, SortOrder);
                        break;
                    }
                case DataAccess.TaskStatusFilter.Open:
                    {
                        TasksDataSet = DataAccess.DataAccess.SelectAllWhereSorted("Tasks", "Status", (int)TaskStatus.Open, "Name", DataAccess.DataAccessSortOrder.SortOrderAsc);
                        break;
                    }

                case DataAccess.TaskStatusFilter.CancelledTopLevel:
                    {
                        // Only rows whose ParentID is Int32.MinValue. This matches
                        // CheckTaskStatus, which accepts this filter only for tasks without a
                        // parent.
                        string[] Columns = { "Status", "ParentID" };
                        string[] Filters = { ((int)TaskStatus.Cancelled).ToString(), System.Int32.MinValue.ToString() };
                        TasksDataSet = DataAccess.DataAccess.SelectAllWhereSorted("Tasks", Columns, Filters, "Name", DataAccess.DataAccessSortOrder.SortOrderAsc);
                        break;
                    }

                case DataAccess.TaskStatusFilter.FinishedTopLevel:
                    {
                        string[] Columns = { "Status", "ParentID" };
                        string[] Filters = { ((int)TaskStatus.Finished).ToString(), System.Int32.MinValue.ToString() };
                        TasksDataSet = DataAccess.DataAccess.SelectAllWhereSorted("Tasks", Columns, Filters, "Name", DataAccess.DataAccessSortOrder.SortOrderAsc);
                        break;
                    }

                // The status list here includes both cancelled statuses. OpenWithFinishedSubTasks's list below has
                // only the open and finished ones.
                case DataAccess.TaskStatusFilter.OpenWithFinishedAndCancelledSubTasks:
                    {
                        TasksDataSet = DataAccess.DataAccess.GetOpenTopLevelTasksWithChildren(new int[]{(int)TaskStatus.Open, (int)TaskStatus.OpenPartiallyCompleted, (int)TaskStatus.Cancelled,
                            (int)TaskStatus.Finished, (int)TaskStatus.FinishedByInheritance, (int)TaskStatus.CancelledByInheritance});
                        break;
                    }

                case DataAccess.TaskStatusFilter.OpenWithFinishedSubTasks:
                    {
                        TasksDataSet = DataAccess.DataAccess.GetOpenTopLevelTasksWithChildren(new int[]{(int)TaskStatus.Open, (int)TaskStatus.OpenPartiallyCompleted, (int)TaskStatus.Finished,
                            (int)TaskStatus.FinishedByInheritance});
                        break;
                    }
            }

            return TasksDataSet;
        }

        private DataSet GetLookupTable()
        {
            DataSet LookupTable = null;

            LookupTable = DataAccess.DataAccess.SelectAllWhere("Tasks", "Basic", true);

            return LookupTable;
        }

        private void AddTasksToDictionary(DataSet TasksDataSet)
        {
            // Only the first table is read. A null or table-less result adds nothing.
            if ((TasksDataSet == null) || (TasksDataSet.Tables.Count == 0))
                return;

            foreach (DataRow NextRow in TasksDataSet.Tables[0].Rows)
            {
                AddTaskFromDataRow(NextRow);
            }
        }

        /// <summary>
        /// A row that fails a cast, such as a DBNull column, is logged and skipped, so that task is
        /// missing from the set.
        /// </summary>
        private void AddTaskFromDataRow(DataRow NextRow)
        {
            try
            {
                if (!TaskDictionary.ContainsKey((int)NextRow["TaskID"]))
                {
                    Task NewTask = new Task();

                    NewTask.ID = (int)NextRow["TaskID"];
                    NewTask.AssignedTo = (int)NextRow["AssignedTo"];
                    NewTask.CustomerID = (int)NextRow["CustomerID"];
                    NewTask.DateCompleted = (DateTime)NextRow["DateCompleted"];
                    NewTask.DateCreated = (DateTime)NextRow["DateCreated"];
                    NewTask.Deadline = (DateTime)NextRow["Deadline"];
                    NewTask.Description = NextRow["Description"].ToString();
                    NewTask.Basic = (bool)NextRow["Basic"];
                    NewTask.LastStatusChange = (DateTime)NextRow["LastStatusChange"];
                    NewTask.Name = NextRow["Name"].ToString();
                    NewTask.ParentID = (int)NextRow["ParentID"];
                    NewTask.RelatedFiles = NextRow["RelatedFiles"].ToString();
                    NewTask.Reminder = (DateTime)NextRow["Reminder"];
                    NewTask.Status = (TaskStatus)NextRow["Status"];
                    NewTask.TaskColor = (int)NextRow["TaskColor"];
                    NewTask.TaskType = (int)NextRow["TaskType"];
                    NewTask.TimeEstimateMinutes = (int)NextRow["TimeEstimateMinutes"];
                    NewTask.UDF1 = NextRow["UDF1"].ToString();
                    NewTask.UDF2 = NextRow["UDF2"].ToString();
                    NewTask.UDF3 = NextRow["UDF3"].ToString();
                    TaskDictionary.Add(NewTask.ID, NewTask);
                }
            }
            catch (Exception ex)
            {
                LogWriter.LogWriter.WriteErrorLogEntry(ex);
            }
        }

        private void RecFillProjectTaskTree(TreeNode ParentNode, DataAccess.TaskStatusFilter TaskFilter)
        {
            try
            {
                // An exception is logged and ends the scan at this level, so later siblings are
                // not added.
                int ParentID = ((Task)ParentNode.Tag).ID;

                foreach (Task CurrentTask in this)
                {
                    if (CurrentTask.ParentID == ParentID)
                    {
                        if (CheckTaskStatus(CurrentTask, TaskFilter))
                        {
                            System.Windows.Forms.TreeNode NewNode = new System.Windows.Forms.TreeNode(CurrentTask.Name);
                            NewNode.Tag = CurrentTask;
                            int NodeNumber = ParentNode.Nodes.Add(NewNode);
                            RecFillProjectTaskTree(NewNode, TaskFilter);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.LogWriter.WriteErrorLogEntry(ex);
            }
        }
        #endregion
    }

#endregion
}
