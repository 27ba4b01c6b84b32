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
        public void ToDoListsAreStoredPerDateAndAFinishedTaskLeavesTodayAndLater()
        {
            DateTime today = DateTime.Now.Date;
            foreach (DateTime date in new[] { today.AddDays(-1), today, today.AddDays(1) })
            {
                DA.Insert("ToDo", new[] { "ForDate", "TaskID" }, new[] { "'" + date + "'", "7" });
                DA.Insert("ToDo", new[] { "ForDate", "TaskID" }, new[] { "'" + date + "'", "8" });
            }
            Assert.Equal(new[] { 7, 8 }, Rows(DA.SelectAllWhere("ToDo", "ForDate", today.ToString())).Cast<DataRow>().Select(r => (int)r["TaskID"]));

            DA.DeleteTaskFromFutureToDoLists(today, 7);
            Assert.Equal(new[] { 7, 8, 8, 8 }, Rows(DA.SelectAll("ToDo")).Cast<DataRow>().Select(r => (int)r["TaskID"]));

            Assert.Equal(2, DA.Delete("ToDo", "ForDate", today.AddDays(-1)));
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

        // A parent with two children on two activities and a basic task, on one day:
        // child 1 = 1 h coding, child 2 = 30 min meetings, basic = 15 min coding.
        private int[] SaveReportData()
        {
            int coding = SaveActivity("Coding");
            int meetings = SaveActivity("Meetings");
            int parent = SaveTask("Parent", int.MinValue, 1, false, coding, 60, DateTime.MaxValue);
            int child1 = SaveTask("Child 1", parent, 1, false, coding, 0, DateTime.MaxValue);
            int child2 = SaveTask("Child 2", parent, 1, false, meetings, 0, DateTime.MaxValue);
            int basic = SaveTask("Basic", int.MinValue, 1, true, coding, 0, DateTime.MaxValue);
            SaveEntry(child1, coding, Day.AddHours(9), Day.AddHours(10));
            SaveEntry(child2, meetings, Day.AddHours(10), Day.AddHours(10.5));
            SaveEntry(basic, coding, Day.AddHours(11), Day.AddHours(11.25));
            SaveEntry(child1, coding, Day.AddDays(1).AddHours(9), Day.AddDays(1).AddHours(10));
            return new[] { coding, meetings, child1, child2 };
        }

        [Fact]
        public void ReportFormReportsTotalTheHoursInTheRange()
        {
            int[] ids = SaveReportData();
            string[] activities = { ids[0].ToString(), ids[1].ToString() };
            DateTime end = Day.AddDays(1).AddSeconds(-1);

            Dictionary<string, double> summary = Rows(DA.GetSummaryTimeSpent(Day, end, true, activities)).Cast<DataRow>()
                .ToDictionary(r => (string)r["ParentTaskName"], r => (double)r["TimeSpent"]);
            Assert.Equal(new Dictionary<string, double> { { "Parent", 1.5 }, { "Basic", 0.25 } }, summary);
            Assert.Single(Rows(DA.GetSummaryTimeSpent(Day, end, false, activities)));

            DataRow accuracy = Rows(DA.GetEstimateAccuracyByTask(Day, end, false, activities))[0];
            Assert.Equal(new object[] { "Parent", 1.0, 1.5 }, accuracy.ItemArray);

            Dictionary<int, double> byActivity = Rows(DA.GetTimeSpentByActivity(Day, end, activities)).Cast<DataRow>()
                .ToDictionary(r => (int)r["ActivityID"], r => (double)r["TimeSpent"]);
            Assert.Equal(new Dictionary<int, double> { { ids[0], 1.25 }, { ids[1], 0.5 } }, byActivity);

            Dictionary<string, string> byEntry = Rows(DA.GetTimeEntries(Day, end, true, activities)).Cast<DataRow>()
                .ToDictionary(r => (string)r["Task"], r => r["Activity"] + "/" + r["ParentTaskName"] + "/" + r["TimeSpent"]);
            Assert.Equal(new Dictionary<string, string> { { "Child 1", "Coding/Parent/1" }, { "Child 2", "Meetings/Parent/0.5" }, { "Basic", "Coding/Basic/0.25" } }, byEntry);
        }

        [Fact]
        public void TaskReportSumsSecondsPerActivity()
        {
            int[] ids = SaveReportData();
            int[] tasks = { ids[2], ids[3] };
            DateTime end = Day.AddDays(1).AddSeconds(-1);
            Dictionary<int, int> expected = new Dictionary<int, int> { { ids[0], 3600 }, { ids[1], 1800 } };

            Assert.Equal(expected, Rows(DA.GetTaskTimeSpentGroupedByActivity(tasks, Day, end)).Cast<DataRow>()
                .ToDictionary(r => (int)r["ActivityID"], r => (int)r["TimeSpent"]));
            Assert.Equal(expected, Rows(DA.GetReportTimeEntriesByTaskID(tasks, Day, end)).Cast<DataRow>()
                .ToDictionary(r => (int)r["ActivityID"], r => (int)r["TimeSpent"]));
        }

        [Fact]
        public void MaintenanceCopiesTheDatabaseIntoTheFirstBackupFolder()
        {
            int id = SaveTask("Kept");

            Assert.True(DA.PerformDBMaintenance());

            string copy = Path.Combine(db.Folder, "DBBackup1", "TaskTracker.db");
            Assert.True(File.Exists(copy));
            Assert.True(Directory.Exists(Path.Combine(db.Folder, "DBBackup2")));
            Assert.Equal(new FileInfo(db.FilePath).Length, new FileInfo(copy).Length);
            Assert.Equal(id, (int)Rows(DA.SelectAllWhere("Tasks", "TaskID", id))[0]["TaskID"]);
        }
    }
}
