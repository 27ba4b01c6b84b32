using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JobTrackingControls.Calendar;
using TaskTracker.DatabaseObjects;
using TaskTracker.Forms;
using Xunit;
using static TaskTracker.Tests.TestSupport;
using Task = TaskTracker.DatabaseObjects.Task;

namespace TaskTracker.Tests
{
    /// <summary>
    /// Timing, the calendar and the daily summary in EnterTime as ParentForm hosts it, on a fresh
    /// database (Application.UserAppDataPath lies under XDG_CONFIG_HOME on Mono).
    /// </summary>
    [Collection("Database")]
    public class TimingTests : IDisposable
    {
        private static readonly DateTime Tuesday = new DateTime(2024, 3, 5);
        private readonly FreshConfigHome configHome;
        private readonly ParentForm main;
        private readonly EnterTime enterTime;
        private readonly DayView calendar;
        private readonly ActivityType writing;
        private readonly ActivityType meeting;
        private readonly Task phone;
        private readonly Task report;
        private readonly List<string> boxes = new List<string>();
        private DialogResult answer = DialogResult.Yes;

        public TimingTests()
        {
            configHome = new FreshConfigHome("tt-timing-");
            main = new ParentForm();
            writing = SaveType("Writing", Color.Red);
            meeting = SaveType("Meeting", Color.Blue);
            phone = SaveTask("Phone", true, writing);
            report = SaveTask("Quarterly report", false, writing);
            main.Show();
            Application.DoEvents();
            enterTime = (EnterTime)main.ActiveMdiChild;
            calendar = Field<DayView>("calendarDayView");
            Field<TabControl>("mainTabControl").SelectedTab = Field<TabPage>("detailTabPage");
            Application.DoEvents();
        }

        public void Dispose()
        {
            main.Close();
            main.Dispose();
            configHome.Dispose();
        }

        private static ActivityType SaveType(string name, Color color)
        {
            ActivityType type = new ActivityType();
            type.ActivityTypeName = name;
            type.ActivityTypeColor = color.ToArgb();
            type.Save();
            return type;
        }

        private static Task SaveTask(string name, bool basic, ActivityType type)
        {
            Task task = new Task();
            task.Name = name;
            task.Basic = basic;
            task.TaskType = type.ID;
            task.Save();
            return task;
        }

        private static TimeEntry SaveEntry(Task task, ActivityType type, DateTime start, int minutes)
        {
            TimeEntry entry = new TimeEntry();
            entry.TaskID = task.ID;
            entry.TaskType = type.ID;
            entry.StartTime = start;
            entry.EndTime = start.AddMinutes(minutes);
            entry.Save();
            return entry;
        }

        private static List<DataRow> Entries()
        {
            return DataAccess.DataAccess.SelectAll("tbl_timeentry").Tables[0].Rows.Cast<DataRow>()
                .OrderBy(r => Convert.ToDateTime(r["tey_StartTime"])).ToList();
        }

        private T Field<T>(string name)
        {
            return (T)typeof(EnterTime).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(enterTime);
        }

        private void Handler(string method)
        {
            Call(enterTime, method, enterTime, EventArgs.Empty);
        }

        private void Show(DateTime day)
        {
            Field<DateTimePicker>("datePicker").Value = day;
            calendar.ScrollToTime(day.AddHours(8));
            Application.DoEvents();
        }

        // A client point of the calendar that lies at the given time (below the visible rows if need be).
        private Point At(DateTime time)
        {
            int x = Enumerable.Range(0, calendar.Width).First(i => calendar.GetTimeAt(i, 100).Date == time.Date) + 20;
            int y = Enumerable.Range(0, 5000).First(i => !calendar.HeaderClicked(x, i) && calendar.GetTimeAt(x, i) >= time) + 2;
            return new Point(x, y);
        }

        private void Mouse(string handler, Point p, MouseButtons button = MouseButtons.Left, int clicks = 1)
        {
            Call(calendar, handler, new MouseEventArgs(button, clicks, p.X, p.Y, 0));
        }

        private void RightClick(DateTime time)
        {
            Mouse("OnMouseDown", At(time), MouseButtons.Right);
            Mouse("OnMouseUp", At(time), MouseButtons.Right);
        }

        // Runs the action while a timer answers its modal windows: message boxes get answer (their captions are
        // kept in boxes), and each other modal window gets the next of the steps.
        private void Answering(Action action, params Action<Form>[] steps)
        {
            Queue<Action<Form>> pending = new Queue<Action<Form>>(steps);
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (top == null)
                    return;
                if (top.GetType().Name == "MessageBoxForm")
                {
                    boxes.Add(top.Text);
                    top.DialogResult = answer;
                }
                else if (pending.Count > 0 && !"busy".Equals(top.Tag))
                {
                    // The step runs from the message loop, not this tick, so its own message boxes get answered.
                    Action<Form> step = pending.Dequeue();
                    top.Tag = "busy";
                    top.BeginInvoke((MethodInvoker)delegate { step(top); top.Tag = ""; });
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            Assert.Empty(pending);
        }

        private static T Control<T>(Form dialog, string name)
        {
            return (T)dialog.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
        }

        private static void Save(Form dialog)
        {
            Control<Button>(dialog, "okButton").PerformClick();
        }

        [Fact]
        public void StartSwitchTypeDescribeAndStopWriteEntriesWithTheTaskTypeAndTimes()
        {
            Field<ListBox>("activityList").SelectedItem = Field<ListBox>("activityList").Items.Cast<Task>().Single(t => t.ID == phone.ID);
            DateTime started = DateTime.Now;
            Answering(() => Handler("StartSelectedTask"));

            DataRow first = Assert.Single(Entries());
            Assert.Equal(phone.ID, (int)first["tey_TaskID"]);
            Assert.Equal(writing.ID, (int)first["tey_TaskType"]);
            Assert.InRange(Convert.ToDateTime(first["tey_StartTime"]), started.AddSeconds(-1), DateTime.Now);

            // The entry has run for half an hour when the activity type changes: it ends and a new one starts.
            Field<TimeEntry>("activeTimeEntry").StartTime = started.AddMinutes(-30);
            ComboBox types = Field<ComboBox>("activityTypeBox");
            types.SelectedItem = types.Items.Cast<ActivityType>().Single(t => t.ID == meeting.ID);
            Field<TimeEntry>("activeTimeEntry").StartTime = started.AddMinutes(-20);
            Field<TextBox>("descriptionBox").Text = "Client's call";
            Handler("SaveDescription");
            Handler("OnStopClick");

            List<DataRow> rows = Entries();
            Assert.Equal(2, rows.Count);
            Assert.Equal(new[] { writing.ID, meeting.ID }, rows.Select(r => (int)r["tey_TaskType"]));
            Assert.All(rows, r => Assert.Equal(phone.ID, (int)r["tey_TaskID"]));
            Assert.Equal("Client's call", rows[1]["tey_Description"]);
            Assert.InRange(Convert.ToDateTime(rows[0]["tey_EndTime"]), started.AddSeconds(-3), DateTime.Now);
            Assert.InRange(Convert.ToDateTime(rows[1]["tey_EndTime"]), started.AddSeconds(-3), DateTime.Now);
            Assert.Null(Field<TimeEntry>("activeTimeEntry"));
        }
    
        [Fact]
        public void TheRunningEntryIsSplitAtMidnightAndTheNewDayShowsIt()
        {
            Field<ListBox>("activityList").SelectedIndex = 0;
            Answering(() => Handler("StartSelectedTask"));
            // The split at the end of a Saturday starts the new entry on the first day the calendar shows.
            DateTime midnight = DateTime.Today.AddDays(7 - (int)DateTime.Today.DayOfWeek);
            Assert.True((bool)Call(enterTime, "SplitRunningEntry", midnight.AddSeconds(-1)));

            List<DataRow> rows = Entries();
            Assert.Equal(2, rows.Count);
            Assert.Equal(midnight.AddSeconds(-1), Convert.ToDateTime(rows[0]["tey_EndTime"]));
            Assert.Equal(midnight, Convert.ToDateTime(rows[1]["tey_StartTime"]));
            Assert.All(rows, r => Assert.Equal(phone.ID, (int)r["tey_TaskID"]));
            Assert.Equal((int)rows[1]["tey_ID"], Field<TimeEntry>("activeTimeEntry").ID);
            Show(midnight);
            Assert.Contains(Field<List<TimeEntryView>>("timeEntryViews"), v => v.ID == (int)rows[1]["tey_ID"]);
        }

        [Fact]
        public void AnEntryCreatedMovedAndDeletedInTheCalendarIsSoInTheDatabase()
        {
            Show(Tuesday);
            DateTime ten = Tuesday.AddHours(10);
            Mouse("OnMouseDown", At(ten));
            Mouse("OnMouseUp", At(ten));
            // Enter makes a half-hour entry on the first basic task; the dialog saves it as it is.
            Answering(() => Call(enterTime, "CalendarKeyDown", calendar, new KeyEventArgs(Keys.Return)), Save);
            DataRow row = Assert.Single(Entries());
            Assert.Equal(phone.ID, (int)row["tey_TaskID"]);
            Assert.Equal(ten, Convert.ToDateTime(row["tey_StartTime"]));
            Assert.Contains(Field<List<TimeEntryView>>("timeEntryViews"), v => v.ID == (int)row["tey_ID"]);

            Mouse("OnMouseDown", At(ten.AddMinutes(10)));
            Call(calendar, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, At(ten.AddMinutes(70)).X, At(ten.AddMinutes(70)).Y, 0));
            Mouse("OnMouseUp", At(ten.AddMinutes(70)));
            row = Assert.Single(Entries());
            Assert.Equal(ten.AddHours(1), Convert.ToDateTime(row["tey_StartTime"]));
            Assert.Equal(ten.AddMinutes(90).AddSeconds(-1), Convert.ToDateTime(row["tey_EndTime"]));

            RightClick(ten.AddMinutes(75));
            Answering(() => Handler("OnDeleteTimeEntryClick"));
            Assert.Single(boxes);
            Assert.Empty(Entries());
        }

        [Fact]
        public void AnEditedEntrySaveIsRefusedByTheLicenceAndTheDialogStaysOpen()
        {
            SaveEntry(report, writing, Tuesday.AddHours(9), 60);
            Show(Tuesday);
            string typeShown = null;
            Answering(() => Mouse("OnMouseDoubleClick", At(Tuesday.AddHours(9).AddMinutes(20)), MouseButtons.Left, 2),
                dialog =>
                {
                    typeShown = Control<ComboBox>(dialog, "taskTypeComboBox").Text;
                    // A harmless mistake first: the end before the start.
                    DateTimePicker end = Control<DateTimePicker>(dialog, "endDateTimePicker");
                    end.Value = Tuesday.AddHours(8);
                    Save(dialog);
                },
                dialog =>
                {
                    Control<DateTimePicker>(dialog, "endDateTimePicker").Value = Tuesday.AddHours(11);
                    Control<TextBox>(dialog, "descriptionTextBox").Text = "Edited";
                    Save(dialog);
                },
                dialog => Control<Button>(dialog, "cancelButton").PerformClick());

            // Under Mono, Cancel after an edit also asks whether to save changes; Yes tries the save, which the
            // licence refuses again, and Cancel still closes without saving.
            Assert.Equal("Writing", typeShown);
            Assert.Equal(new[] { "Entry Error", "Application License" }, boxes.Take(2));
            DataRow row = Assert.Single(Entries());
            Assert.Equal(Tuesday.AddHours(10).AddSeconds(-1), Convert.ToDateTime(row["tey_EndTime"]));
            Assert.Equal("", row["tey_Description"]);
        }

        [Fact]
        public void ClosingAnEditedEntryAsksToSaveYesTriesTheSaveAndNoClosesWithoutSaving()
        {
            SaveEntry(report, writing, Tuesday.AddHours(9), 60);
            Show(Tuesday);
            Answering(() => Mouse("OnMouseDoubleClick", At(Tuesday.AddHours(9).AddMinutes(20)), MouseButtons.Left, 2),
                dialog =>
                {
                    Control<TextBox>(dialog, "descriptionTextBox").Text = "changed by user";
                    dialog.Close();
                },
                dialog =>
                {
                    answer = DialogResult.No;
                    dialog.Close();
                });

            // Yes goes through the Save button's save, which the licence refuses, so the dialog stays open.
            Assert.Equal(new[] { "Save Data", "Application License", "Save Data" }, boxes);
            Assert.Equal("", Assert.Single(Entries())["tey_Description"]);
        }

        [Fact]
        public void SplitCopyAndPasteMakeEntriesButAShortEntryIsNotSplit()
        {
            SaveEntry(report, meeting, Tuesday.AddHours(9), 60);
            SaveEntry(phone, writing, Tuesday.AddHours(14), 3);
            Show(Tuesday);
            RightClick(Tuesday.AddHours(9).AddMinutes(20));
            Answering(() => Handler("OnSplitTimeEntryClick"));
            RightClick(Tuesday.AddHours(14).AddMinutes(1));
            Answering(() => Handler("OnSplitTimeEntryClick"));
            Assert.Single(boxes);

            RightClick(Tuesday.AddHours(9).AddMinutes(40));
            Handler("KeepSelectedEntry");
            RightClick(Tuesday.AddHours(16));
            Handler("OnPasteTimeEntryClick");

            List<DataRow> rows = Entries();
            Assert.Equal(new[] { 9 * 60, 9 * 60 + 30, 14 * 60, 16 * 60 }, rows.Select(r => (int)Convert.ToDateTime(r["tey_StartTime"]).TimeOfDay.TotalMinutes));
            Assert.Equal(Tuesday.AddHours(9).AddMinutes(30).AddSeconds(-1), Convert.ToDateTime(rows[0]["tey_EndTime"]));
            Assert.Equal(Tuesday.AddHours(14).AddMinutes(3).AddSeconds(-1), Convert.ToDateTime(rows[2]["tey_EndTime"]));
            Assert.Equal(report.ID, (int)rows[3]["tey_TaskID"]);
            Assert.Equal(meeting.ID, (int)rows[3]["tey_TaskType"]);
        }

        [Fact]
        public void TheSummarySlicesFollowTheDaysEntries()
        {
            SaveEntry(report, writing, Tuesday.AddHours(9), 30);
            SaveEntry(phone, meeting, Tuesday.AddHours(10), 90);
            SaveEntry(phone, meeting, Tuesday.AddDays(1).AddHours(10), 60);
            Show(Tuesday);

            DataGridView legend = Field<DataGridView>("legendGrid");
            Assert.Equal(new[] { "Meeting 75.0 " + Color.Blue.ToArgb(), "Writing 25.0 " + Color.Red.ToArgb() },
                legend.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value + " " + r.Cells[1].Value + " " + r.Cells[0].Style.BackColor.ToArgb()).OrderBy(x => x));
            Assert.NotNull(Field<Panel>("piePanel").BackgroundImage);

            Show(Tuesday.AddDays(1));
            Assert.Equal("100.0", Assert.Single(legend.Rows.Cast<DataGridViewRow>()).Cells[1].Value);
        }

        [Fact]
        public void AnArrowKeyStepsTheDateOnce()
        {
            Show(Tuesday);
            calendar.Focus();
            Application.DoEvents();
            foreach (int msg in new[] { 0x100, 0x101 })
                Call(enterTime, "ProcessKeyPreview", Message.Create(calendar.Handle, msg, (IntPtr)Keys.Right, IntPtr.Zero));
            Assert.Equal(Tuesday.AddDays(1), Field<DateTimePicker>("datePicker").Value.Date);
        }
    }
}
