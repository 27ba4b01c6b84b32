using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App;
using TaskTracker.DatabaseObjects;
using Xunit;
using Task = TaskTracker.DatabaseObjects.Task;

namespace TaskTracker.Tests
{
    /// <summary>
    /// The per-date to-do lists in the ToDo table, on a fresh database.
    /// </summary>
    [Collection("Database")]
    public class ListBoxSynchronizerTests : IDisposable
    {
        private readonly FreshDatabase db;
        private readonly Tasks tasks = new Tasks();
        private readonly Task first;
        private readonly Task second;

        public ListBoxSynchronizerTests()
        {
            db = new FreshDatabase("tt-todo-");
            Save("First");
            Save("Second");
            tasks.LoadTasksFromDB(DataAccess.TaskStatusFilter.All);
            first = tasks.First(t => t.Name == "First");
            second = tasks.First(t => t.Name == "Second");
        }

        public void Dispose()
        {
            db.Dispose();
        }

        private static void Save(string name)
        {
            Task task = new Task();
            task.Name = name;
            task.TaskType = 1;
            task.Save();
        }

        private void Store(DateTime date, params Task[] list)
        {
            ListBox box = new ListBox();
            ListBoxSynchronizer synchronizer = new ListBoxSynchronizer();
            synchronizer.LoadToDoListFromDB(date);
            box.Items.AddRange(list);
            synchronizer.ListBoxSynch(box, tasks);
        }

        private string[] Load(DateTime date)
        {
            ListBox box = new ListBox();
            ListBoxSynchronizer synchronizer = new ListBoxSynchronizer();
            synchronizer.LoadToDoListFromDB(date);
            synchronizer.FillListBox(box, tasks);
            Assert.Equal(box.Items.Cast<Task>().Select(t => t.ID), synchronizer.GetTaskIDList());
            return box.Items.Cast<Task>().Select(t => t.Name).ToArray();
        }

        [Fact]
        public void ADatesListIsKeptInOrderApartFromOtherDates()
        {
            DateTime today = DateTime.Now.Date;
            Store(today, second, first);
            Store(today.AddDays(1), first);
            Assert.Equal(new[] { "Second", "First" }, Load(today));

            Store(today, first);
            Assert.Equal(new[] { "First" }, Load(today));
            Assert.Equal(new[] { "First" }, Load(today.AddDays(1)));
        }

        [Fact]
        public void AFinishedTaskLeavesTodaysAndLaterLists()
        {
            DateTime today = DateTime.Now.Date;
            foreach (DateTime date in new[] { today.AddDays(-1), today, today.AddDays(1) })
                Store(date, first, second);

            first.Status = TaskStatus.Finished;
            first.Save();

            Assert.Equal(new[] { "First", "Second" }, Load(today.AddDays(-1)));
            Assert.Equal(new[] { "Second" }, Load(today));
            Assert.Equal(new[] { "Second" }, Load(today.AddDays(1)));
        }
    }
}
