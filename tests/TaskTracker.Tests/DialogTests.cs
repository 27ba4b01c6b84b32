using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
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
    [Collection("Database")]
    public class DialogTests : IDisposable
    {
        private readonly FreshDatabase db;

        public DialogTests()
        {
            db = new FreshDatabase("tt-dialogs-");
        }

        public void Dispose()
        {
            db.Dispose();
        }

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // Answers Yes to every message box the action shows and returns their captions.
        private static List<string> AnswerYes(Action action)
        {
            List<string> captions = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    captions.Add(box.Text);
                    box.DialogResult = DialogResult.Yes;
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return captions;
        }

        private static Task SaveTask(string name, bool basic, TaskStatus status, int activityTypeId)
        {
            Task task = new Task();
            task.Name = name;
            task.Basic = basic;
            task.Status = status;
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

        private static SearchForm Search(string text, string typeRadioButton, DateTime day)
        {
            SearchForm form = new SearchForm();
            form.Show();
            Field<TextBox>(form, "searchTextBox").Text = text;
            Field<RadioButton>(form, typeRadioButton).Checked = true;
            Field<DateTimePicker>(form, "fromDateTimePicker").Value = day;
            Field<DateTimePicker>(form, "toDateTimePicker").Value = day;
            Call(form, "searchButton_Click", form, EventArgs.Empty);
            return form;
        }

        private static int OpenOnlyResult(SearchForm form)
        {
            ListView results = Field<ListView>(form, "resultsListView");
            Assert.Single(results.Items);
            results.Items[0].Selected = true;
            Call(form, "okButton_Click", form, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            return form.SelectedItemID;
        }

        [Fact]
        public void SearchFindsTasksAndEntriesByTextAndHandsBackTheirIds()
        {
            Task report = SaveTask("Quarterly report", false, TaskStatus.Open, SaveActivityType("Writing").ID);
            Task lunch = SaveTask("Team lunch", true, TaskStatus.Open, report.TaskType);
            DateTime day = new DateTime(2024, 3, 5, 9, 0, 0);
            TimeEntry printer = SaveEntry(report, day, "called the printer vendor");
            SaveEntry(lunch, day.AddDays(1), "printer jammed again");
            SaveEntry(report, day.AddHours(2), "proofread tables");

            Assert.Equal(report.ID, OpenOnlyResult(Search("quarterly", "tasksRadioButton", day)));
            Assert.Equal(lunch.ID, OpenOnlyResult(Search("jammed", "activitiesRadioButton", day)));
            SearchForm dates = Search("printer", "datesRadioButton", day.Date);
            Assert.Equal(printer.ID, OpenOnlyResult(dates));
            Assert.Equal(SearchType.Dates, dates.SelectedSearchType);
        }

        [Fact]
        public void ActivityTypeFormSavesTheTypeOnOk()
        {
            ActivityTypeForm form = new ActivityTypeForm();
            form.CurrentTaskType = new ActivityType();
            form.Show();
            Field<TextBox>(form, "nameTextBox").Text = "Meetings";
            Field<TextBox>(form, "descriptionTextBox").Text = "calls and meetings";
            Field<Panel>(form, "colorPanel").BackColor = Color.Orange;
            Call(form, "okButton_Click", form, EventArgs.Empty);

            Assert.Equal(DialogResult.OK, form.DialogResult);
            ActivityTypes types = new ActivityTypes();
            types.LoadActivityTypesFromDB();
            ActivityType saved = types.Single();
            Assert.Equal("Meetings", saved.ActivityTypeName);
            Assert.Equal("calls and meetings", saved.Description);
            Assert.Equal(Color.Orange.ToArgb(), saved.ActivityTypeColor);
        }

        [Fact]
        public void AllActivityTypesFormDeletesOnlyTypesNothingUses()
        {
            ActivityType used = SaveActivityType("Support");
            ActivityType unused = SaveActivityType("Travel");
            SaveTask("Hotline", true, TaskStatus.Open, used.ID);
            AllActivityTypesForm form = new AllActivityTypesForm();
            form.Show();
            ListView list = Field<ListView>(form, "activityTypesListView");

            foreach (ListViewItem item in list.Items.Cast<ListViewItem>().ToList())
            {
                item.Selected = true;
                AnswerYes(() => Call(form, "deleteButton_Click", form, EventArgs.Empty));
            }

            ActivityTypes types = new ActivityTypes();
            types.LoadActivityTypesFromDB();
            Assert.True(types.ContainsKey(used.ID));
            Assert.False(types.ContainsKey(unused.ID));
            Assert.True(form.ActivityTypeChanged);
            form.Dispose();
        }

        [Fact]
        public void DeletedSimpleTasksRestoresThePickedTask()
        {
            Task task = SaveTask("Water plants", true, TaskStatus.Cancelled, SaveActivityType("Home").ID);
            SaveTask("Old project", false, TaskStatus.Cancelled, task.TaskType);
            DeletedSimpleTasks form = new DeletedSimpleTasks();
            form.Show();
            ListBox list = Field<ListBox>(form, "lbTasks");
            Assert.Equal(new[] { "Water plants" }, list.Items.Cast<Task>().Select(t => t.Name));

            list.SelectedIndex = 0;
            Call(form, "restoreButton_Click", form, EventArgs.Empty);

            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(TaskStatus.Open, new Tasks().GetTask(task.ID).Status);
        }
    }
}
