using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TaskTracker.DatabaseObjects;
using TaskTracker.Forms;
using Xunit;
using static TaskTracker.Tests.TestSupport;
using Task = TaskTracker.DatabaseObjects.Task;

namespace TaskTracker.Tests
{
    /// <summary>
    /// The search and activity-type dialogs, opened from EnterTime's own menu items as ParentForm hosts it over a
    /// fresh per-user folder.
    /// </summary>
    [Collection("Database")]
    public class DialogTests : IDisposable
    {
        private static readonly DateTime Day = new DateTime(2024, 3, 5, 9, 0, 0);
        private readonly FreshConfigHome configHome;
        private readonly ParentForm main;
        private readonly EnterTime et;
        private readonly ActivityType support, travel;
        private readonly Task report, lunch;
        private readonly TimeEntry printer;

        public DialogTests()
        {
            configHome = new FreshConfigHome("tt-dialogs-");
            main = new ParentForm();
            support = SaveActivityType("Support");
            travel = SaveActivityType("Travel");
            report = SaveTask("Quarterly report", false, support.ID);
            lunch = SaveTask("Team lunch", true, support.ID);
            printer = SaveEntry(report, Day, "called the printer vendor");
            SaveEntry(lunch, Day.AddDays(1), "printer jammed again");
            SaveEntry(report, Day.AddHours(2), "proofread tables");
            main.Show();
            Application.DoEvents();
            et = (EnterTime)main.ActiveMdiChild;
        }

        public void Dispose()
        {
            main.Close();
            main.Dispose();
            configHome.Dispose();
        }

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static Task SaveTask(string name, bool basic, int activityTypeId)
        {
            Task task = new Task();
            task.Name = name;
            task.Basic = basic;
            task.TaskType = activityTypeId;
            task.Save();
            return task;
        }

        private static ActivityType SaveActivityType(string name)
        {
            ActivityType type = new ActivityType();
            type.ActivityTypeName = name;
            type.Save();
            return type;
        }

        private static TimeEntry SaveEntry(Task task, DateTime start, string notes)
        {
            TimeEntry entry = new TimeEntry();
            entry.TaskID = task.ID;
            entry.TaskType = task.TaskType;
            entry.StartTime = start;
            entry.EndTime = start.AddHours(1);
            entry.Description = notes;
            entry.Save();
            return entry;
        }

        private void ClickMenu(string item, Action<Form> dialog)
        {
            Run(() => Field<ToolStripMenuItem>(et, item).PerformClick(), dialog);
        }

        private string[] TypesListed()
        {
            return Field<ComboBox>(et, "activityTypeBox").Items.Cast<ActivityType>().Select(t => t.ActivityTypeName).OrderBy(n => n).ToArray();
        }

        // Searches from EnterTime's search item, opens the only result and returns how many were found and
        // what EnterTime then opened: the task in TaskForm or the entry in TimeEntryDialog.
        private string SearchAndOpen(string text, string typeRadioButton)
        {
            int found = -1;
            string opened = null;
            ClickMenu("searchMenuItem", f =>
            {
                if (f is SearchForm)
                {
                    Field<TextBox>(f, "searchTextBox").Text = text;
                    Field<RadioButton>(f, typeRadioButton).Checked = true;
                    Field<DateTimePicker>(f, "fromDateTimePicker").Value = Day;
                    Field<DateTimePicker>(f, "toDateTimePicker").Value = Day;
                    Call(f, "searchButton_Click", f, EventArgs.Empty);
                    ListView results = Field<ListView>(f, "resultsListView");
                    found = results.Items.Count;
                    results.Items[0].Selected = true;
                    Call(f, "okButton_Click", f, EventArgs.Empty);
                }
                else if (f is TaskForm)
                {
                    opened = "task " + ((TaskForm)f).CurrentTask.ID;
                    Abandon(f);
                }
                else
                {
                    opened = "entry " + ((TimeEntryDialog)f).DialogTimeEntry.ID;
                    Field<Button>(f, "cancelButton").PerformClick();
                }
            });
            Assert.Equal(1, found);
            return opened;
        }

        [Fact]
        public void SearchOpensTheTaskOrEntryFoundByText()
        {
            Assert.Equal("task " + report.ID, SearchAndOpen("quarterly", "tasksRadioButton"));
            Assert.Equal("task " + lunch.ID, SearchAndOpen("jammed", "activitiesRadioButton"));
            Assert.Equal("entry " + printer.ID, SearchAndOpen("printer", "datesRadioButton"));
        }

        [Fact]
        public void ANewActivityTypeIsSavedAndListed()
        {
            ClickMenu("newActivityTypeMenuItem", f =>
            {
                Field<TextBox>(f, "nameTextBox").Text = "Meetings";
                Field<TextBox>(f, "descriptionTextBox").Text = "calls and meetings";
                Field<Panel>(f, "colorPanel").BackColor = Color.Orange;
                Call(f, "okButton_Click", f, EventArgs.Empty);
            });

            ActivityTypes types = new ActivityTypes();
            types.LoadActivityTypesFromDB();
            ActivityType saved = types.Single(t => t.ActivityTypeName == "Meetings");
            Assert.Equal("calls and meetings", saved.Description);
            Assert.Equal(Color.Orange.ToArgb(), saved.ActivityTypeColor);
            Assert.Equal(new[] { "Meetings", "Support", "Travel" }, TypesListed());
        }

        [Fact]
        public void OnlyActivityTypesNothingUsesAreDeleted()
        {
            ClickMenu("editActivityTypeMenuItem", f =>
            {
                ListView list = Field<ListView>(f, "activityTypesListView");
                foreach (ListViewItem item in list.Items.Cast<ListViewItem>().ToList())
                {
                    item.Selected = true;
                    Call(f, "deleteButton_Click", f, EventArgs.Empty);
                }
                f.Close();
            });

            ActivityTypes types = new ActivityTypes();
            types.LoadActivityTypesFromDB();
            Assert.True(types.ContainsKey(support.ID));
            Assert.False(types.ContainsKey(travel.ID));
            Assert.Equal(new[] { "Support" }, TypesListed());
        }
    }
}
