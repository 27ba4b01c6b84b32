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
    /// <summary>
    /// The task jobs of the main window, through EnterTime as ParentForm hosts it over a fresh
    /// database (XDG_CONFIG_HOME points Application.UserAppDataPath at a new folder).
    /// </summary>
    [Collection("Database")]
    public class TaskJobTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly FreshConfigHome configHome;
        private readonly ParentForm main;
        private readonly EnterTime et;
        private readonly ActivityType type = new ActivityType();

        public TaskJobTests()
        {
            configHome = new FreshConfigHome("tt-tasks-");
            main = new ParentForm();
            type.ActivityTypeName = "Work";
            type.Save();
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

        private static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, Any).GetValue(o);
        }

        private void Click(string handler)
        {
            Call(et, handler, et, EventArgs.Empty);
        }

        /// <summary>
        /// Types a name into TaskForm, lets the test set more fields, and clicks OK.
        /// </summary>
        private static Action<Form> SaveTaskForm(string name, Action<TaskForm> more = null)
        {
            return delegate(Form f)
            {
                TaskForm tf = (TaskForm)f;
                if (name != null)
                    Get<TextBox>(tf, "textBoxName").Text = name;
                if (more != null)
                    more(tf);
                Call(tf, "buttonOK_Click", tf, EventArgs.Empty);
                if (tf.Visible)
                    Abandon(tf);
            };
        }

        private TreeView Tree { get { return Get<TreeView>(et, "taskTree"); } }

        private TreeNode Node(string name)
        {
            return Flatten(Tree.Nodes).FirstOrDefault(n => n.Text == name);
        }

        private static IEnumerable<TreeNode> Flatten(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                yield return n;
                foreach (TreeNode c in Flatten(n.Nodes))
                    yield return c;
            }
        }

        private static Task Load(int id)
        {
            return new Tasks().GetTask(id, true);
        }

        private void SelectFilter(DataAccess.TaskStatusFilter filter)
        {
            ComboBox combo = Get<ComboBox>(et, "filterCombo");
            Run(() => combo.SelectedItem = combo.Items.Cast<NamedInteger>().First(i => i.Value == (int)filter));
        }

        private Task NewTaskInTree(string name, Action<TaskForm> more = null)
        {
            Run(() => Click("OnNewTaskButtonClick"), SaveTaskForm(name, more));
            return (Task)Node(name).Tag;
        }

        private Task NewSubtask(Task parent, string name)
        {
            Tree.SelectedNode = Node(parent.Name);
            Run(() => Click("OnNewTaskButtonClick"), SaveTaskForm(name));
            return (Task)Node(name).Tag;
        }

        [Fact]
        public void NewTaskAndSubtaskAreSavedAndShownInTheTreeUnderTheFilter()
        {
            Color parentColor = Color.FromArgb(255, 200, 40, 40);
            string typeShown = null;
            Task garden = NewTaskInTree("Garden", tf =>
            {
                typeShown = Get<ComboBox>(tf, "comboBoxType").Text;
                Get<TextBox>(tf, "textBoxDescription").Text = "Spring work";
                Get<Panel>(tf, "panelColorChoose").BackColor = parentColor;
                Get<NumericUpDown>(tf, "numericUpDownHours").Value = 3;
            });
            Color shownForChild = Color.Empty;
            Tree.SelectedNode = Node("Garden");
            Run(() => Click("OnNewTaskButtonClick"), SaveTaskForm("Weed beds", tf => shownForChild = Get<Panel>(tf, "panelColorChoose").BackColor));

            Assert.Equal("Work", typeShown);
            Task savedParent = Load(garden.ID);
            Assert.Equal("Spring work", savedParent.Description);
            Assert.Equal(180, savedParent.TimeEstimateMinutes);
            Assert.Equal(type.ID, savedParent.TaskType);
            Task weeds = (Task)Node("Garden").Nodes.Cast<TreeNode>().Single().Tag;
            Assert.Equal("Weed beds", weeds.Name);
            Assert.Equal(parentColor.ToArgb(), shownForChild.ToArgb());
            Assert.Equal(garden.ID, Load(weeds.ID).ParentID);
            Assert.Equal(parentColor.ToArgb(), Load(weeds.ID).TaskColor);

            // Finish the subtask: it leaves the open filter and shows under "open with finished".
            Tree.SelectedNode = Node("Weed beds");
            Run(() => Click("OnFinishTaskButtonClick"));
            Assert.Equal(TaskStatus.Finished, Load(weeds.ID).Status);
            SelectFilter(DataAccess.TaskStatusFilter.Open);
            Assert.Null(Node("Weed beds"));
            SelectFilter(DataAccess.TaskStatusFilter.OpenWithFinishedSubTasks);
            Assert.NotNull(Node("Weed beds"));
        }

        [Fact]
        public void CancellingAParentCancelsItsSubtasksAndReopeningOpensThemAgain()
        {
            Task garden = NewTaskInTree("Garden");
            Task weeds = NewSubtask(garden, "Weed beds");
            Task hedge = NewSubtask(weeds, "Hedge");

            Tree.SelectedNode = Node("Garden");
            List<string> shown = Run(() => Click("OnCancelTaskButtonClick"));
            Assert.Equal(new[] { "MessageBoxForm: Cancel Tasks" }, shown);
            Assert.Equal(TaskStatus.Cancelled, Load(garden.ID).Status);
            Assert.Equal(TaskStatus.CancelledByInheritance, Load(weeds.ID).Status);
            Assert.Equal(TaskStatus.CancelledByInheritance, Load(hedge.ID).Status);
            Assert.Empty(Tree.Nodes);

            SelectFilter(DataAccess.TaskStatusFilter.All);
            Tree.SelectedNode = Node("Garden");
            Run(() => Click("OnReopenTaskButtonClick"));
            Assert.Equal(TaskStatus.Open, Load(garden.ID).Status);
            Assert.Equal(TaskStatus.Open, Load(weeds.ID).Status);
            Assert.Equal(TaskStatus.Open, Load(hedge.ID).Status);
        }

        [Fact]
        public void DraggingATaskOntoAnotherMakesItASubtaskButNotUnderItsOwnChild()
        {
            Task garden = NewTaskInTree("Garden");
            Task shed = NewTaskInTree("Shed");
            Task roof = NewSubtask(shed, "Roof");

            DropOnNode(shed, "Garden");
            Assert.Equal(garden.ID, Load(shed.ID).ParentID);
            Assert.Equal("Shed", Node("Garden").Nodes[0].Text);

            DropOnNode(garden, "Roof");
            Assert.False(Load(garden.ID).HasParent);
        }

        private void DropOnNode(Task dragged, string target)
        {
            Rectangle b = Node(target).Bounds;
            Point p = Tree.PointToScreen(new Point(b.X + 5, b.Y + b.Height / 2));
            DragEventArgs e = new DragEventArgs(new DataObject(dragged), 0, p.X, p.Y, DragDropEffects.Copy, DragDropEffects.Copy);
            Run(() => Call(et, "OnTaskTreeDragDrop", Tree, e));
        }

        [Fact]
        public void FilesOrTextDroppedOnTheNewTaskButtonBecomeANewTask()
        {
            string file = Path.Combine(configHome.Folder, "Paint fence.txt");
            File.WriteAllText(file, "two coats");
            Tree.SelectedNode = null;
            Run(() => Drop(new DataObject(DataFormats.FileDrop, new[] { file })), SaveTaskForm(null));
            Task fence = (Task)Node("Paint fence").Tag;
            Assert.Contains(file, Load(fence.ID).RelatedFiles.Split(Task.FileDelimiter));

            Tree.SelectedNode = Node("Paint fence");
            Run(() => Drop(new DataObject(DataFormats.StringFormat, "Call Bob")), SaveTaskForm(null));
            Assert.Equal("Call Bob", Node("Paint fence").Nodes[0].Text);
        }

        private ListBox BasicList { get { return Get<ListBox>(et, "activityList"); } }

        private Task Listed(ListBox list, string name)
        {
            return list.Items.Cast<Task>().FirstOrDefault(t => t.Name == name);
        }

        [Fact]
        public void ABasicTaskIsAddedEditedStartedDeletedAndRestored()
        {
            Run(() => Click("OnNewBasicTaskClick"), SaveTaskForm("Phone calls"));
            Task phone = Listed(BasicList, "Phone calls");
            Assert.True(Load(phone.ID).Basic);

            BasicList.SelectedItem = phone;
            Run(() => Click("OnEditBasicTaskClick"), SaveTaskForm("Email"));
            Task email = Listed(BasicList, "Email");
            Assert.Equal(phone.ID, email.ID);

            BasicList.SelectedItem = email;
            Click("OnActivityStartClick");
            Assert.Equal(email.ID, Get<TimeEntry>(et, "activeTimeEntry").TaskID);
            Click("OnStopClick");

            BasicList.SelectedItem = email;
            Run(() => Click("OnDeleteBasicTaskClick"));
            Assert.Equal(TaskStatus.Cancelled, Load(email.ID).Status);
            Assert.Null(Listed(BasicList, "Email"));

            Task old = new Task();
            old.Name = "Old project";
            old.TaskType = type.ID;
            old.Status = TaskStatus.Cancelled;
            old.Save();
            string[] deleted = null;
            Run(() => Click("OnDeletedTasksClick"), f =>
            {
                deleted = Get<ListBox>(f, "lbTasks").Items.Cast<Task>().Select(t => t.Name).ToArray();
                Get<ListBox>(f, "lbTasks").SelectedIndex = 0;
                Call(f, "restoreButton_Click", f, EventArgs.Empty);
            });
            Assert.Equal(new[] { "Email" }, deleted);
            Assert.Equal(TaskStatus.Open, Load(email.ID).Status);
            Assert.NotNull(Listed(BasicList, "Email"));
        }

        private void Drop(DataObject data)
        {
            Call(et, "OnTaskDragDrop", et, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        private ListBox RecentList { get { return Get<ListBox>(et, "availableList"); } }

        [Fact]
        public void ATimedTaskIsListedAmongTheRecentTasksAndCanBeEditedStartedAndReported()
        {
            Task garden = NewTaskInTree("Garden");
            NewTaskInTree("Shed");
            Tree.SelectedNode = Node("Garden");
            Click("StartSelectedTask");
            Click("OnStopClick");
            Call(et, "RefreshRecentTasks");
            Assert.Equal(new[] { "Garden" }, RecentList.Items.Cast<Task>().Select(t => t.Name));

            RecentList.SelectedIndex = 0;
            Run(() => Click("OnAvailableEditClick"), SaveTaskForm("Mow lawn"));
            Assert.Equal("Mow lawn", ((Task)RecentList.Items[0]).Name);

            RecentList.SelectedIndex = 0;
            Click("OnAvailableStartClick");
            Assert.Equal(garden.ID, Get<TimeEntry>(et, "activeTimeEntry").TaskID);

            RecentList.SelectedIndex = 0;
            List<string> shown = Run(() => Click("OnAvailableTimeEntryReportClick"), f => f.Close());
            Assert.Contains(shown, s => s.StartsWith("TaskReportForm"));
        }

        private ListBox ToDoList { get { return Get<ListBox>(et, "currentTasksListBox"); } }

        private static int[] ToDoInDatabase(int daysFromToday = 0)
        {
            App.ListBoxSynchronizer stored = new App.ListBoxSynchronizer();
            stored.LoadToDoListFromDB(DateTime.Now.Date.AddDays(daysFromToday));
            return stored.GetTaskIDList();
        }

        [Fact]
        public void ADatesToDoListIsKeptInTheToDoTable()
        {
            Task garden = NewTaskInTree("Garden");
            Task shed = NewTaskInTree("Shed");
            Run(() => Click("OnNewBasicTaskClick"), SaveTaskForm("Phone calls"));
            Task phone = Listed(BasicList, "Phone calls");

            // Tomorrow's list holds the garden, apart from today's.
            DateTimePicker date = Get<DateTimePicker>(et, "datePicker");
            date.Value = DateTime.Today.AddDays(1);
            Tree.SelectedNode = Node("Garden");
            Click("OnAddToToDoListClick");
            date.Value = DateTime.Today;

            Tree.SelectedNode = Node("Garden");
            Click("OnAddToToDoListClick");
            Call(et, "OnListMouseDown", BasicList, new MouseEventArgs(MouseButtons.Right, 1, 5, BasicList.GetItemRectangle(0).Y + 2, 0));
            Click("OnAddBasicToToDoListClick");
            Assert.Equal(new[] { garden.ID, phone.ID }, ToDoInDatabase());

            ToDoList.SelectedIndex = 1;
            Click("MoveTaskUp");
            Assert.Equal(new[] { phone.ID, garden.ID }, ToDoInDatabase());

            // Drag the shed from the tree onto the first row.
            Rectangle row = ToDoList.GetItemRectangle(0);
            Point p = ToDoList.PointToScreen(new Point(5, row.Y + 2));
            DragEventArgs e = new DragEventArgs(new DataObject(shed), 0, p.X, p.Y, DragDropEffects.Copy, DragDropEffects.None);
            Call(et, "OnTaskListDragOver", ToDoList, e);
            Call(et, "HandleTaskListDragDrop", ToDoList, e);
            Assert.Equal(new[] { shed.ID, phone.ID, garden.ID }, ToDoInDatabase());

            // An hour on a listed task and an hour on another: the productivity bar shows half.
            SaveEntry(garden, 1);
            SaveEntry(NewTaskInTree("Paint fence"), 2);
            Call(et, "LoadTimeEntriesForView");
            object bar = Get<object>(et, "progressBar");
            Assert.Equal(50, (int)bar.GetType().GetProperty("ProgressValue").GetValue(bar));

            ToDoList.SelectedIndex = 1;
            Click("RemoveSelectedTask");
            Assert.Equal(new[] { shed.ID, garden.ID }, ToDoInDatabase());
            // A finished task leaves today's list and later ones.
            Assert.Equal(new[] { garden.ID }, ToDoInDatabase(1));
            Tree.SelectedNode = Node("Garden");
            Run(() => Click("OnFinishTaskButtonClick"));
            Assert.Equal(new[] { shed.ID }, ToDoInDatabase());
            Assert.Empty(ToDoInDatabase(1));
            Run(() => Click("ClearAllTasks"));
            Assert.Empty(ToDoInDatabase());

            // With no task selected on the list, its menu's start and edit do nothing.
            Click("StartToDoListTask");
            Click("CheckTaskStatusBeforeEdit");
            Assert.Null(Get<TimeEntry>(et, "activeTimeEntry"));
        }

        private void SaveEntry(Task task, int hour)
        {
            TimeEntry entry = new TimeEntry();
            entry.TaskID = task.ID;
            entry.TaskType = type.ID;
            entry.StartTime = DateTime.Now.Date.AddHours(hour);
            entry.EndTime = entry.StartTime.AddHours(1);
            entry.Save();
        }

        [Fact]
        public void ADueReminderPopsUpAtTheMinuteCheckAndTheTaskTakenOnStarts()
        {
            Action<TaskForm> remindNow = tf =>
            {
                Get<CheckBox>(tf, "checkBoxReminder").Checked = false;
                Get<DateTimePicker>(tf, "dtpReminder").Value = DateTime.Now.AddMinutes(-1);
            };
            Task garden = NewTaskInTree("Garden", remindNow);
            Task shed = NewTaskInTree("Shed", remindNow);
            Task bill = NewTaskInTree("Pay bill", remindNow);

            bool onUiThread = false;
            bool snoozeOffered = false;
            List<string> listed = null;
            DateTime before = DateTime.Now;
            Run(() =>
            {
                // The check runs on a tick at second 0; a late tick can miss one, and the next minute's check catches it.
                DateTime end = DateTime.Now.AddSeconds(130);
                while (Get<TimeEntry>(et, "activeTimeEntry") == null && DateTime.Now < end)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            }, f =>
            {
                onUiThread = !f.InvokeRequired;
                ListBox tasksDue = Get<ListBox>(f, "lbTasks");
                listed = tasksDue.Items.Cast<Task>().Select(t => t.Name).OrderBy(n => n).ToList();
                Func<Task, Task> item = task => tasksDue.Items.Cast<Task>().First(t => t.ID == task.ID);
                tasksDue.SelectedItem = item(garden);
                Call(f, "btnIWillDoIt_Click", f, EventArgs.Empty);
                tasksDue.SelectedItem = item(shed);
                snoozeOffered = Get<Button>(f, "btnSnooze").Enabled;
                Call(f, "btnSnooze_Click", f, EventArgs.Empty);
                tasksDue.SelectedItem = item(bill);
                Call(f, "btnImFinished_Click", f, EventArgs.Empty);
            });

            Assert.True(onUiThread);
            Assert.Equal(new[] { "Garden", "Pay bill", "Shed" }, listed);
            Assert.True(snoozeOffered);
            Assert.True(Load(garden.ID).Reminder > DateTime.Now);
            Assert.True(Load(shed.ID).Reminder > DateTime.Now);
            Assert.Equal(garden.ID, Get<TimeEntry>(et, "activeTimeEntry").TaskID);
            Assert.Equal(TaskStatus.Finished, Load(bill.ID).Status);
            Assert.InRange(Load(bill.ID).DateCompleted, before.AddSeconds(-1), DateTime.Now);
        }

        [Fact]
        public void AfterAFinishTheNewTaskButtonMakesATopLevelTask()
        {
            Task garden = NewTaskInTree("Garden");
            NewSubtask(garden, "Weed beds");
            Tree.SelectedNode = Node("Weed beds");
            Run(() => Click("OnFinishTaskButtonClick"));
            Task shed = NewTaskInTree("Shed");
            Assert.False(Load(shed.ID).HasParent);
        }

        [Fact]
        public void FindAndSelectTaskNodeReportsANodeFoundBeforeLaterSiblings()
        {
            Task garden = NewTaskInTree("Garden");
            // The tree lists siblings by name, so Shed comes after Borders, the subtask that holds Hedge.
            Task borders = NewSubtask(garden, "Borders");
            Task hedge = NewSubtask(borders, "Hedge");
            NewSubtask(garden, "Shed");
            Assert.True((bool)Call(et, "FindAndSelectTaskNode", Node("Garden"), Load(hedge.ID)));
        }

        [Fact]
        public void TaskFormClearButtonClearsTheFileSelectionWithoutOpeningTheFile()
        {
            Task shed = new Task();
            shed.Name = "Shed";
            shed.TaskType = type.ID;
            shed.RelatedFiles = Path.Combine(configHome.Folder, "missing.txt");
            shed.Save();
            string copied = Path.Combine(configHome.Folder, "copied.txt");
            File.WriteAllText(copied, "");
            int selected = -1;
            Exception pasteError = null;
            string[] pasted = null;
            List<string> shown = Run(() =>
            {
                using (TaskForm tf = new TaskForm(false, false))
                {
                    tf.CurrentTask = Load(shed.ID);
                    tf.ShowDialog();
                }
            }, f =>
            {
                ListView files = Get<ListView>(f, "listViewFiles");
                files.Items[0].Selected = true;
                Get<Button>(f, "buttonClear").PerformClick();
                selected = files.SelectedIndices.Count;
                // Files copied by a program that does not say copy or move are pasted as copied.
                Clipboard.SetDataObject(new DataObject(DataFormats.FileDrop, new[] { copied }));
                try { Call(f, "ManageFilesPaste", f, EventArgs.Empty); }
                catch (Exception e) { pasteError = e; }
                pasted = files.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                Abandon(f);
            });
            Assert.Equal(0, selected);
            Assert.Null(pasteError);
            Assert.Equal(new[] { shed.RelatedFiles, copied }, pasted);
            Assert.DoesNotContain(shown, s => s.StartsWith("MessageBoxForm"));
        }

        [Fact]
        public void TaskFormShowsAnEstimateOfOverAHundredDaysWholeAndKeepsIt()
        {
            // 150 working days of the default 8 hours, 2 hours and 5 minutes.
            Task survey = new Task();
            survey.Name = "Survey";
            survey.TaskType = type.ID;
            survey.TimeEstimateMinutes = 150 * 480 + 125;
            survey.Save();
            decimal[] shownEstimate = null;
            int kept = 0;
            List<string> shown = Run(() =>
            {
                using (TaskForm tf = new TaskForm(false, false))
                {
                    tf.CurrentTask = Load(survey.ID);
                    tf.ShowDialog();
                }
            }, f =>
            {
                shownEstimate = new[] { "numericUpDownDays", "numericUpDownHours", "numericUpDownMinutes" }.Select(n => Get<NumericUpDown>(f, n).Value).ToArray();
                kept = (int)Call(f, "GetEstimatedTimeMinutes");
                Abandon(f);
            });
            Assert.Equal(new[] { 150m, 2m, 5m }, shownEstimate);
            Assert.Equal(survey.TimeEstimateMinutes, kept);
            Assert.DoesNotContain(shown, s => s.StartsWith("MessageBoxForm"));
        }

        [Fact]
        public void ANameWithAnApostropheIsKeptAcrossEdits()
        {
            NewTaskInTree("Dad's shed");
            Tree.SelectedNode = Node("Dad's shed");
            List<string> shown = Run(() => Click("OnEditTaskClick"), SaveTaskForm(null, tf => Get<TextBox>(tf, "textBoxDescription").Text = "Roof"));
            Task shed = (Task)Node("Dad's shed").Tag;
            Assert.Equal("Roof", Load(shed.ID).Description);
            Assert.Equal(new[] { "TaskForm: Existing Task Created on " + shed.DateCreated.ToShortDateString() }, shown);
        }

        [Fact]
        public void TaskFormsSpotLicenceCheckStillRefusesSomeNames()
        {
            List<string> shown = Run(() => Click("OnNewTaskButtonClick"), SaveTaskForm("Review"));
            Assert.Contains("MessageBoxForm: Sorry!", shown);
            Assert.Empty(Tree.Nodes);
        }
    }
}
