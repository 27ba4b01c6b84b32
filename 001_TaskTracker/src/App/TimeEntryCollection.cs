using System;
using System.Collections;
using System.Collections.Generic;
using TaskTracker.DatabaseObjects;
using System.Data;
using DataAccess;

namespace App
{
    ///<summary>
    /// Represents a collection of TimeEntry objects that are available for write access from the
    /// DatabaseAccess governor in the local database.
    ///</summary>
    class TimeEntryCollection : IEnumerable<TimeEntry> {
    
        private Dictionary<int, TimeEntry> timeEntries = new Dictionary<int, TimeEntry>();

        ///<summary>
        /// Gets the number of TimeEntries in this collection.
        ///</summary>
        public int Count
        {
            get
            {
                return this.timeEntries.Count;
            }
        }

        ///<summary>
        /// Gets an enumerator for the TimeEntries in this collection.
        ///</summary>
        ///<returns> Returns an enumerator for the TimeEntries in this collection. </returns>
        public IEnumerator<TimeEntry> GetEnumerator() {
            foreach (TimeEntry entry in this.timeEntries.Values) {
                yield return entry;
            }
        }

        ///<summary>
        /// Gets an enumerator for the TimeEntries in this collection.
        ///</summary>
        ///<returns>Returns an enumerator for the TimeEntries in this collection. </returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return this.GetEnumerator();
        }

        ///<summary>
        /// Adds a TimeEntry to this collection.
        ///</summary>
        ///<param name="NewTimeEntry"> Specifies a TimeEntry to add to the collection. </param>
        public void Add(TimeEntry NewTimeEntry) {
            if (!this.timeEntries.ContainsKey(NewTimeEntry.ID)) {
                this.timeEntries.Add(NewTimeEntry.ID, NewTimeEntry);
            }
        }

        ///<summary>
        /// Deletes the TimeEntry with the specified ID from this collection.
        ///</summary>
        ///<param name="TimeEntryID"> Specifies the ID of a TimeEntry to remove from the collection. </param>
        public void Delete(int TimeEntryID) {
            if (this.timeEntries.ContainsKey(TimeEntryID)) {
                this.timeEntries.Remove(TimeEntryID);
            }
        }

        ///<summary>
        /// Gets the TimeEntry with the specified ID.
        ///</summary>
        ///<param name="TimeEntryID"> Specifies the ID of a TimeEntry to look up and return. </param>
        ///<returns> Returns the TimeEntry with the specified ID or null if no TimeEntry was found. </returns>
        public TimeEntry GetTimeEntry(int TimeEntryID) {
            if (this.timeEntries.ContainsKey(TimeEntryID))
            {
                return this.timeEntries[TimeEntryID];
            }
            return this.SelectTimeEntry(TimeEntryID);
        }

        ///<summary>
        /// Replaces the current set of TimeEntries in the local collection with those described by a 
        /// DataSet from the local database.
        ///</summary>
        ///<param name="Start"> Specifies the start of the time period to load TimeEntries from. </param>
        ///<param name="End"> Specifies the end of the time period to load TimeEntries from. </param>
        public void LoadTimeEntriesFromDB(DateTime Start, DateTime End) {
            this.timeEntries.Clear();
            DataSet TimeEntryDataSet = this.SelectTimeEntries( Start, End );
            this.FillFromDataSet( TimeEntryDataSet );
        }

        ///<summary>
        /// Replaces the current set of TimeEntries in the local collection with those described by a
        /// DataSet from the local database.
        ///</summary>
        ///<param name="Start"> Specifies the start of the time period to load TimeEntries from. </param>
        ///<param name="End"> Specifies the end of the time period to load TimeEntries from. </param>
        ///<param name="Order"> Specifies how the TimeEntries should be ordered in the returned DataSet. </param>
        public void LoadTimeEntriesFromDB(DateTime Start, DateTime End, DataAccess.DataAccessSortOrder Order) {
            this.timeEntries.Clear();
            DataSet TimeEntryDataSet = this.SelectTimeEntries( Start, End, Order );
            this.FillFromDataSet( TimeEntryDataSet );
        }

        ///<summary>
        /// Gets the time entries for the specified task in the local database.
        ///</summary>
        ///<param name="TaskID"> Specifies the ID of the task the info is for. </param>
        ///<param name="Start"> Specifies the beginning of the time period to include information for. </param>
        ///<param name="End"> Specifies the end of the time period to include information for. </param>
        ///<param name="IncludeChildren"> Specifies whether to include time for child tasks or not. </param>
        public DataSet GetReportTimeEntriesByTaskID(int TaskID, DateTime Start, DateTime End, bool IncludeChildren) {
            DataSet TimeEntries = null;
            if (IncludeChildren) {
                ArrayList ParentIDs = new ArrayList();
                DataAccess.DataAccess.GetTaskChildren(ref ParentIDs, TaskID);
                ParentIDs.Add(TaskID);
                TimeEntries = DataAccess.DataAccess.GetTimeEntriesByTaskIDReportFormat((int[])ParentIDs.ToArray(typeof(int)), Start, End);
            }
            else {
                TimeEntries = DataAccess.DataAccess.GetTimeEntriesByTaskIDReportFormat(new int[] { TaskID }, Start, End);
            }
            return TimeEntries;
        }

        ///<summary>
        /// Gets a time entry dataset for the specified task and all subtasks in the local database.
        ///</summary>
        ///<param name="TaskID"> Specifies the ID of the task the info is for. </param>
        ///<param name="TaskParent"> Specifies the ID of the parent of the task the info is for. </param>
        ///<param name="TaskName"> Specifies the Name of the task the info is for. </param>
        ///<param name="Start"> Specifies the beginning of the time period to include information for. </param>
        ///<param name="End"> Specifies the end of the time period to include information for. </param>
        ///<returns> Returns a newly constructed DataSet of aggregated time entry information. </returns>
        public DataSet GetTaskTimeEntriesIncludingSubtasks(int TaskID, int TaskParent, string TaskName, DateTime Start, DateTime End) {
            DataSet TaskTimeEntries = this.GetTaskTimeEntries(TaskID, Start, End);
            if (TaskTimeEntries.Tables[0].Rows.Count == 0) {
                TaskTimeEntries.Tables[0].Rows.Add(new object[] { TaskID.ToString(), TaskParent.ToString(), TaskName, null, null, null, null, null });
            }
            DataSet TasksByParentID = DataAccess.DataAccess.GetTasksByParentID(TaskID);
            foreach (DataRow ChildRow in TasksByParentID.Tables[0].Rows) {
                DataSet ChildTaskTimeEntries = this.GetTaskTimeEntriesIncludingSubtasks(int.Parse(ChildRow["ID"].ToString()), int.Parse(ChildRow["TaskParent"].ToString()), ChildRow["Name"].ToString(), Start, End);
                TaskTimeEntries.Tables[0].Merge(ChildTaskTimeEntries.Tables[0]);
            }
            return TaskTimeEntries;
        }

        ///<summary>
        /// Gets the time entries for the specified task in the local database.
        ///</summary>
        ///<param name="TaskID"> Specifies the ID of the task the info is for. </param>
        ///<param name="Start"> Specifies the beginning of the time period to include information for. </param>
        ///<param name="End"> Specifies the end of the time period to include information for. </param>
        public DataSet GetTaskTimeEntries(int TaskID, DateTime Start, DateTime End) {
            return (DataAccess.DataAccess.GetTaskTimeEntries(TaskID, Start, End));
        }

        // Main private loading method.
        private DataSet SelectTimeEntries(DateTime Start, DateTime End) {
            DataSet TimeEntryDataSet = null;
            string table = "TimeEntries";
            string StartCol = "StartTime";
            string start = Start.ToString();
            string EndCol = "EndTime";
            string end = End.ToString();
            string[] RetCols = new string[] { "StartTime" };
            DataAccess.DataAccessSortOrder[] SortOptions = new DataAccess.DataAccessSortOrder[1];
            TimeEntryDataSet = DataAccess.DataAccess.SelectBetween(table, StartCol, start, EndCol, end, RetCols, SortOptions);
            return TimeEntryDataSet;
        }

        // Version that allows specifying sort order.
        private DataSet SelectTimeEntries(DateTime Start, DateTime End, DataAccess.DataAccessSortOrder Order) {
            DataSet TimeEntryDataSet = null;
            string table = "TimeEntries";
            string StartCol = "StartTime";
            string start = Start.ToString();
            string EndCol = "EndTime";
            string end = End.ToString();
            string[] RetCols = new string[] { "StartTime" };
            DataAccess.DataAccessSortOrder[] SortOptions = new DataAccess.DataAccessSortOrder[] { Order };
            TimeEntryDataSet = DataAccess.DataAccess.SelectBetween(table, StartCol, start, EndCol, end, RetCols, SortOptions);
            return TimeEntryDataSet;
        }

        /// Method to select and return an individual TimeEntry from the database
        private TimeEntry SelectTimeEntry(int TimeEntryID) {
            TimeEntry TimeEntryFound = null;
            DataSet TimeEntryDataSet = null;
            string table = "TimeEntries";
            string[] cols = new string[1] { "ID" };
            string[] vals = new string[1] { TimeEntryID.ToString() };
            TimeEntryDataSet = DataAccess.DataAccess.SelectAllWhere(table, cols, vals);
            if (TimeEntryDataSet.Tables.Count > 0) {
                if (TimeEntryDataSet.Tables[0].Rows.Count > 0) {
                    TimeEntryFound = TimeEntryFromDataRow(TimeEntryDataSet.Tables[0].Rows[0]);
                }
            }
            return TimeEntryFound;
        }

        // Fills the collection from the rows of a DataSet returned by the DataAccess governor
        private void FillFromDataSet(DataSet TimeEntryDataSet) {
            this.timeEntries.Clear();
            if (TimeEntryDataSet != null) {
                if (TimeEntryDataSet.Tables.Count > 0) {
                    foreach (DataRow TimeEntryRow in TimeEntryDataSet.Tables[0].Rows) {
                        TimeEntry TimeEntryObject = TimeEntryFromDataRow(TimeEntryRow);
                        if (TimeEntryObject != null && !this.timeEntries.ContainsKey(TimeEntryObject.ID)) {
                            this.timeEntries.Add(TimeEntryObject.ID, TimeEntryObject);
                        }
                    }
                }
            }
        }

        // Method to convert a DataRow with a schema corresponding to the TimeEntries Database Table to a TimeEntry Object
        private static TimeEntry TimeEntryFromDataRow(DataRow TimeEntryRow) {
            try {
                TimeEntry TimeEntryInstance = new TimeEntry();
                TimeEntryInstance.Description = TimeEntryRow["Description"].ToString();
                TimeEntryInstance.ID = (int)TimeEntryRow["ID"];
                TimeEntryInstance.EndTime = (DateTime)TimeEntryRow["EndTime"];
                TimeEntryInstance.PerformedBy = (int)TimeEntryRow["PerformedBy"];
                TimeEntryInstance.RelatedFiles = TimeEntryRow["RelatedFiles"].ToString();
                TimeEntryInstance.StartTime = (DateTime)TimeEntryRow["StartTime"];
                TimeEntryInstance.TaskID = (int)TimeEntryRow["TaskID"];
                TimeEntryInstance.TaskType = (int)TimeEntryRow["TaskType"];
                TimeEntryInstance.UDF1 = TimeEntryRow["UDF1"].ToString();
                TimeEntryInstance.UDF2 = TimeEntryRow["UDF2"].ToString();
                TimeEntryInstance.UDF3 = TimeEntryRow["UDF3"].ToString();
                return TimeEntryInstance;
            }
            catch (Exception ex) {
                LogWriter.LogWriter.WriteErrorLogEntry(ex);
                return null;
            }
        }
    }
}
