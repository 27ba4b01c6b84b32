using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JobTrackingControls;
using Microsoft.Reporting.WinForms;
using TaskTracker.DatabaseObjects;
using TaskTracker.Forms;
using Xunit;
using static TaskTracker.Tests.TestSupport;
using Task = TaskTracker.DatabaseObjects.Task;

namespace TaskTracker.Tests
{
    /// <summary>
    /// The report kinds of ReportForm and TaskReportForm, run through the forms' own handlers over a fresh database;
    /// each checks the table the viewer is bound to. An entry ending on a full minute is saved a second short.
    /// </summary>
    [Collection("Database")]
    public class ReportTests : IDisposable
    {
        private static readonly DateTime Day = new DateTime(2024, 3, 4);
        private readonly FreshDatabase db;
        private readonly ActivityType coding, meetings;
        private readonly Task website;

        // Website (estimate 1 h) with Layout (coding) and Review (meetings), and the basic task Email (meetings).
        // On Day: Layout 2 h coding, Review 30 min meetings, Email 15 min meetings; 30 days earlier: Layout 3 h coding.
        public ReportTests()
        {
            db = new FreshDatabase("tt-reports-");
            coding = SaveActivityType("Coding");
            meetings = SaveActivityType("Meetings");
            website = SaveTask("Website", int.MinValue, coding, false, 60);
            Task layout = SaveTask("Layout", website.ID, coding, false, 0);
            Task review = SaveTask("Review", website.ID, meetings, false, 0);
            Task email = SaveTask("Email", int.MinValue, meetings, true, 0);
            SaveEntry(layout, coding, Day.AddHours(9), 2);
            SaveEntry(review, meetings, Day.AddHours(11), 0.5);
            SaveEntry(email, meetings, Day.AddHours(15), 0.25);
            SaveEntry(layout, coding, Day.AddDays(-30).AddHours(9), 3);
        }

        public void Dispose()
        {
            db.Dispose();
        }

        private static ActivityType SaveActivityType(string name)
        {
            ActivityType type = new ActivityType();
            type.ActivityTypeName = name;
            type.Save();
            return type;
        }

        private static Task SaveTask(string name, int parentId, ActivityType type, bool basic, int estimateMinutes)
        {
            Task task = new Task();
            task.Name = name;
            task.ParentID = parentId;
            task.TaskType = type.ID;
            task.Basic = basic;
            task.Status = TaskStatus.Open;
            task.TimeEstimateMinutes = estimateMinutes;
            task.Save();
            return task;
        }

        private static void SaveEntry(Task task, ActivityType type, DateTime start, double hours)
        {
            TimeEntry entry = new TimeEntry();
            entry.TaskID = task.ID;
            entry.TaskType = type.ID;
            entry.StartTime = start;
            entry.EndTime = start.AddHours(hours);
            entry.Save();
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        // The bound table as key → value column in the given unit (3600 for seconds to hours), rounded.
        private static Dictionary<string, double> Bound(Form form, Func<DataRow, object> key, string value, double unit = 1)
        {
            DataTable table = (DataTable)Field<ReportViewer>(form, "reportViewer").LocalReport.DataSources[0].Value;
            return table.Rows.Cast<DataRow>().ToDictionary(r => Convert.ToString(key(r)), r => Math.Round(Convert.ToDouble(r[value]) / unit, 2));
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
        }

        // ReportForm over Day only: the kind picked in its combo, then "Show Report".
        private static ReportForm ShowReport(ReportType kind)
        {
            ReportForm form = new ReportForm();
            form.Show();
            TimeRangeControl range = Field<TimeRangeControl>(form, "TRC");
            Field<RadioButton>(range, "radSelectedRange").Checked = true;
            Field<DateTimePicker>(range, "dtpStartDate").Value = Day;
            Field<DateTimePicker>(range, "dtpEndDate").Value = Day;
            ComboBox kinds = Field<ComboBox>(form, "ReportName");
            kinds.SelectedItem = kinds.Items.Cast<NamedInteger>().Single(i => i.Value == (int)kind);
            Call(form, "ReportButton_Click", form, EventArgs.Empty);
            return form;
        }

        // TaskReportForm for Website over the "All" range.
        private Dictionary<string, double> ShowTaskReport(TaskReportType kind, Func<DataRow, object> key)
        {
            using (TaskReportForm form = new TaskReportForm(website))
            {
                form.ReportType = kind;
                form.Show();
                Field<ComboBox>(Field<TimeRangeControl>(form, "timeRange"), "cbxDateRange").SelectedIndex = (int)TimeRangeControl.DefinedEntries.All;
                Call(form, "reportViewer_Load", form, EventArgs.Empty);
                return Bound(form, key, "TimeSpent", 3600);
            }
        }

        [Fact]
        public void TimeSpentByTaskChargesSubtasksToTheirParent()
        {
            using (ReportForm form = ShowReport(ReportType.Time_Spent_by_Task))
            {
                Assert.Equal(new Dictionary<string, double> { { "Website", 2.5 }, { "Email", 0.25 } }, Bound(form, r => r["ParentTaskName"], "TimeSpent"));
                // Without the details box the basic tasks are left out.
                Field<CheckBox>(form, "ShowDetailsCheckBox").Checked = false;
                Call(form, "ReportButton_Click", form, EventArgs.Empty);
                Assert.Equal(new[] { "Website" }, Bound(form, r => r["ParentTaskName"], "TimeSpent").Keys);
            }
        }

        [Fact]
        public void TimeSpentByActivityTotalsEachActivity()
        {
            using (ReportForm form = ShowReport(ReportType.Time_Spent_by_Activity))
                Assert.Equal(new Dictionary<string, double> { { coding.ID.ToString(), 2 }, { meetings.ID.ToString(), 0.75 } }, Bound(form, r => r["ActivityID"], "TimeSpent"));
        }

        [Fact]
        public void TimeEntryReportTotalsEachTask()
        {
            using (ReportForm form = ShowReport(ReportType.Time_Entry))
                Assert.Equal(new Dictionary<string, double> { { "Layout", 2 }, { "Review", 0.5 }, { "Email", 0.25 } }, Bound(form, r => r["Task"], "TimeSpent"));
        }

        [Fact]
        public void EstimateAccuracySetsTheEstimateBesideTheHoursSpent()
        {
            using (ReportForm form = ShowReport(ReportType.Estimate_Accuracy))
            {
                Assert.Equal(1, Bound(form, r => r["Desc"], "EST")["Website"]);
                Assert.Equal(2.5, Bound(form, r => r["Desc"], "ACT")["Website"]);
            }
        }

        [Fact]
        public void TaskReportByActivityCoversTheSubtasksOverAllDates()
        {
            Assert.Equal(new Dictionary<string, double> { { coding.ID.ToString(), 5 }, { meetings.ID.ToString(), 0.5 } },
                ShowTaskReport(TaskReportType.Activity, r => r["ActivityID"]));
        }

        [Fact]
        public void TaskReportByTimeEntryListsEachEntry()
        {
            Assert.Equal(new Dictionary<string, double> { { "2024-02-03 Layout", 3 }, { "2024-03-04 Layout", 2 }, { "2024-03-04 Review", 0.5 } },
                ShowTaskReport(TaskReportType.Time_Entry, r => ((DateTime)r["TimeStart"]).ToString("yyyy-MM-dd") + " " + r["Desc"]));
        }

        [Fact]
        public void ExportWritesTheReportToTheChosenFile()
        {
            using (ReportForm form = ShowReport(ReportType.Time_Spent_by_Task))
            {
                string file = Path.Combine(Application.UserAppDataPath, "Report Output", "Report Output", Field<string>(form, "mReportOutFileName") + ".pdf");
                File.Delete(file);
                Timer timer = new Timer();
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Save As").ToList())
                        AllControls(dialog).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Save")?.PerformClick();
                };
                timer.Start();
                // Opening the written file fails where no program is set to open it.
                try { form.ExportAsPdf(); }
                catch (Win32Exception) { }
                finally { timer.Dispose(); }
                string text = File.ReadAllText(file);
                File.Delete(file);
                Assert.Contains("Website", text);
                Assert.Contains("Email", text);
            }
        }
    }
}
