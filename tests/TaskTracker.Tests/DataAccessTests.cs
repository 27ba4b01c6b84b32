using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;
using DataAccess;
using DA = DataAccess.DataAccess;

namespace TaskTracker.Tests
{
    /// <summary>
    /// DataAccess on a fresh database made from the shipped schema, opened as the program opens it. Values are
    /// formatted the way Task.Save, TimeEntry.Save and ActivityType.Save format them.
    /// </summary>
    [Collection("Database")]
    public class DataAccessTests : IDisposable
    {
        private static readonly DateTime Day = new DateTime(2024, 3, 4);
        private readonly FreshDatabase db = new FreshDatabase("tt-db-");

        public void Dispose()
        {
            db.Dispose();
        }

        private static int SaveTask(string name, int parentId, int status, bool basic, int activityId, int estimateMinutes, DateTime reminder)
        {
            string[] fields = { "tsk_AssignedTo", "tsk_Color", "tsk_CustomerID", "tsk_DateCompleted", "tsk_DateCreated", "tsk_DeadLine",
                "tsk_Description", "tsk_Repeat", "tsk_LastStatusChange", "tsk_Name", "tsk_ParentID", "tsk_RelatedFiles", "tsk_Reminder",
                "tsk_Status", "tsk_TaskType", "tsk_TimeEstimateMinutes", "tsk_UDF1", "tsk_UDF2", "tsk_UDF3" };
            string[] values = { "'" + int.MinValue + "'", "-1", int.MinValue.ToString(), "'" + DateTime.MinValue + "'", "'" + DateTime.Now + "'",
                "'" + DateTime.MaxValue + "'", "''", basic.ToString(), "'" + DateTime.MinValue + "'", "'" + name.Replace("'", "''") + "'",
                parentId.ToString(), "''", "'" + reminder + "'", status.ToString(), activityId.ToString(), estimateMinutes.ToString(), "''", "''", "''" };
            return DA.Insert("tbl_task", fields, values);
        }

        private static int SaveTask(string name, int parentId = int.MinValue, int status = 1) =>
            SaveTask(name, parentId, status, false, 1, 0, DateTime.MaxValue);

        private static int SaveActivity(string name) =>
            DA.Insert("tbl_tasktype", new[] { "ttp_Color", "ttp_Description", "ttp_Name" }, new[] { "-1", "''", "'" + name + "'" });

        private static int SaveEntry(int taskId, int activityId, DateTime start, DateTime end) =>
            DA.Insert("tbl_timeentry",
                new[] { "tey_Description", "tey_EndTime", "tey_PerformedBy", "tey_RelatedFiles", "tey_StartTime", "tey_TaskType", "tey_TaskID", "tey_UDF1", "tey_UDF2", "tey_UDF3" },
                new[] { "''", "'" + end + "'", int.MinValue.ToString(), "''", "'" + start + "'", activityId.ToString(), taskId.ToString(), "''", "''", "''" });

        private static DataRowCollection Rows(DataSet ds) => ds.Tables[0].Rows;

        [Fact]
        public void TaskIsInsertedUpdatedAndReadBackThroughTasks()
        {
            int id = SaveTask("Bob's task", int.MinValue, 1, true, 7, 90, DateTime.MaxValue);
            Assert.True(id > 0);

            DataRow row = Rows(DA.SelectAllWhere("Tasks", "TaskID", id))[0];
            Assert.Equal(id, (int)row["TaskID"]);
            Assert.Equal("Bob's task", row["Name"]);
            Assert.Equal(int.MinValue, (int)row["ParentID"]);
            Assert.Equal((byte)1, (byte)row["Status"]);
            Assert.True((bool)row["Basic"]);
            Assert.Equal(90, (int)row["TimeEstimateMinutes"]);
            Assert.Equal(DateTime.MinValue, (DateTime)row["DateCompleted"]);
            Assert.Equal(DateTime.MaxValue.Date, ((DateTime)row["Deadline"]).Date);
            Assert.Single(Rows(DA.SelectAllWhere("Tasks", "Basic", true)));

            Assert.Equal(1, DA.Update("tbl_task", "tsk_ID", id.ToString(), new[] { "tsk_Name", "tsk_Status" }, new[] { "'Bob''s task, done'", "2" }));
            row = Rows(DA.SelectAllWhereSorted("Tasks", "Status", 2, "Name", DataAccessSortOrder.SortOrderAsc))[0];
            Assert.Equal("Bob's task, done", row["Name"]);
        }

        [Fact]
        public void ActivityTypesAreListedByNameAndDeleted()
        {
            int meetings = SaveActivity("Meetings");
            int coding = SaveActivity("Coding");

            DataSet ds = DA.SelectAll("tbl_tasktype", new[] { "ttp_Name" }, new[] { DataAccessSortOrder.SortOrderAsc });
            Assert.Equal(new[] { "Coding", "Meetings" }, Rows(ds).Cast<DataRow>().Select(r => (string)r["ttp_Name"]));
            Assert.Equal(coding, (int)Rows(ds)[0]["ttp_ID"]);
            Assert.Equal(-1, (int)Rows(ds)[0]["ttp_Color"]);

            Assert.Equal(1, DA.Delete("tbl_tasktype", "ttp_ID", coding));
            Assert.Equal(meetings, (int)Rows(DA.SelectAll("tbl_tasktype"))[0]["ttp_ID"]);
            Assert.Equal(1, DA.Count("tbl_tasktype", "ttp_ID", meetings));
        }

        [Fact]
        public void TimeEntriesAreFoundInTheirRangeUpdatedAndDeleted()
        {
            int inside = SaveEntry(3, 1, Day.AddHours(9), Day.AddHours(10).AddSeconds(-1));
            SaveEntry(3, 1, Day.AddDays(-1).AddHours(9), Day.AddDays(-1).AddHours(10));

            DataSet ds = DA.SelectBetween("TimeEntries", "StartTime", Day.ToString(), "EndTime", Day.AddDays(1).AddSeconds(-1).ToString(),
                new[] { "StartTime" }, new DataAccessSortOrder[1]);
            DataRow row = Assert.Single(Rows(ds).Cast<DataRow>());
            Assert.Equal(inside, (int)row["ID"]);
            Assert.Equal(3, (int)row["TaskID"]);
            Assert.Equal(Day.AddHours(10).AddSeconds(-1), (DateTime)row["EndTime"]);

            Assert.Equal(1, DA.Update("tbl_timeentry", "tey_ID", inside.ToString(), new[] { "tey_StartTime" }, new[] { "'" + Day.AddHours(8) + "'" }));
            row = Rows(DA.SelectAllWhere("TimeEntries", new[] { "ID" }, new[] { inside.ToString() }))[0];
            Assert.Equal(Day.AddHours(8), (DateTime)row["StartTime"]);

            Assert.Equal(1, DA.Delete("tbl_timeentry", "tey_ID", inside));
            Assert.Empty(Rows(DA.SelectAllWhere("TimeEntries", "ID", inside)));
        }

        [Fact]
        public void TaskTreeRemindersAndSubtaskColours()
        {
            int parent = SaveTask("Parent");
            int child = SaveTask("Child", parent);
            int finishedGrandchild = SaveTask("Grandchild", child, 2);
            int cancelledChild = SaveTask("Cancelled child", parent, 3);
            SaveTask("Cancelled top", int.MinValue, 3);
            int reminded = SaveTask("Reminded", int.MinValue, 1, false, 1, 0, DateTime.Now.AddHours(-1));

            DataSet tree = DA.GetOpenTopLevelTasksWithChildren(new[] { 1, 2 });
            Assert.Equal(new[] { parent, child, finishedGrandchild, reminded }.OrderBy(i => i),
                Rows(tree).Cast<DataRow>().Select(r => (int)r["TaskID"]).OrderBy(i => i));

            DataRow reminder = Assert.Single(Rows(DA.GetTasksWithReminders()).Cast<DataRow>());
            Assert.Equal(reminded, (int)reminder["TaskID"]);

            ArrayList children = new ArrayList();
            DA.GetTaskChildren(ref children, parent);
            Assert.Equal(new[] { child, cancelledChild, finishedGrandchild }.OrderBy(i => i), children.Cast<int>().OrderBy(i => i));

            DA.UpdateSubtaskColors(parent, 255);
            Dictionary<int, int> colours = Rows(DA.SelectAll("Tasks")).Cast<DataRow>().ToDictionary(r => (int)r["TaskID"], r => (int)r["TaskColor"]);
            Assert.Equal(new[] { -1, 255, 255, 255 }, new[] { parent, child, finishedGrandchild, cancelledChild }.Select(i => colours[i]));
        }

        [Fact]
        public void RecentTasksAreTheNewestInTheWindowWithTheirTaskID()
        {
            int older = SaveTask("Older");
            int newer = SaveTask("Newer");
            int outside = SaveTask("Outside");
            DateTime today = DateTime.Today;
            SaveEntry(older, 1, today.AddDays(-2).AddHours(9), today.AddDays(-2).AddHours(10));
            SaveEntry(newer, 1, today.AddDays(-1).AddHours(9), today.AddDays(-1).AddHours(10));
            SaveEntry(outside, 1, today.AddDays(-40).AddHours(9), today.AddDays(-40).AddHours(10));

            Assert.Equal(new[] { newer, older }, Rows(DA.GetRecentTasks(30)).Cast<DataRow>().Select(r => (int)r["TaskID"]));
        }

        [Fact]
        public void TimeSpentAndTimeEntriesOfATaskAreThoseOfItsSubtasks()
        {
            int parent = SaveTask("Parent");
            int child = SaveTask("Child", parent);
            SaveEntry(child, 1, Day.AddHours(9), Day.AddHours(10));
            SaveEntry(parent, 1, Day.AddHours(11), Day.AddHours(12));

            Assert.Equal(3600, Convert.ToInt32(Rows(DA.GetTaskTimeSpent(parent))[0]["TimeSpent"]));
            DataRow entry = Assert.Single(Rows(DA.GetTaskTimeEntries(parent, Day, Day.AddDays(1))).Cast<DataRow>());
            Assert.Equal(Day.AddHours(9), (DateTime)entry["TimeStart"]);
            Assert.Equal(3600, Convert.ToInt32(entry["TimeSpent"]));
        }

        [Fact]
        public void ARowIsDeletedByItsTimeToTheSecond()
        {
            DateTime time = Day.AddHours(9).AddMinutes(30);
            DA.Insert("ToDo", new[] { "ForDate", "TaskID" }, new[] { "'" + time + "'", "1" });
            DA.Insert("ToDo", new[] { "ForDate", "TaskID" }, new[] { "'" + time.AddSeconds(15) + "'", "2" });

            Assert.Equal(1, DA.Delete("ToDo", "ForDate", time.AddSeconds(15)));
            Assert.Equal(1, (int)Assert.Single(Rows(DA.SelectAll("ToDo")).Cast<DataRow>())["TaskID"]);
        }

        [Fact]
        public void MaintenanceCopiesTheDatabaseIntoTheFirstBackupFolder()
        {
            int id = SaveTask("Kept");

            // The copy is made, but compaction (Jet's JRO engine) cannot run here, so maintenance reports
            // failure and keeps no size record of a compaction that did not happen.
            Assert.False(DA.PerformDBMaintenance());
            Assert.False(File.Exists(Path.Combine(db.Folder, "compressanddcompress.tmp")));

            string copy = Path.Combine(db.Folder, "DBBackup1", "TaskTracker.db");
            Assert.True(File.Exists(copy));
            Assert.True(Directory.Exists(Path.Combine(db.Folder, "DBBackup2")));
            Assert.Equal(new FileInfo(db.FilePath).Length, new FileInfo(copy).Length);
            Assert.Equal(id, (int)Rows(DA.SelectAllWhere("Tasks", "TaskID", id))[0]["TaskID"]);
        }
    }
}
