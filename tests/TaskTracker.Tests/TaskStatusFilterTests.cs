using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataAccess;
using TaskTracker.DatabaseObjects;
using Xunit;
using Task = TaskTracker.DatabaseObjects.Task;

namespace TaskTracker.Tests
{
    /// <summary>
    /// The task filters, as Tasks loads a fresh database and fills the task tree: each filter the callers name
    /// chooses its own set of tasks and subtasks.
    /// </summary>
    [Collection("Database")]
    public class TaskStatusFilterTests : IDisposable
    {
        private readonly FreshDatabase db;

        public TaskStatusFilterTests()
        {
            db = new FreshDatabase("tt-filter-");

            int project = Save("Project", int.MinValue, TaskStatus.Open);
            Save("Finished step", project, TaskStatus.Finished);
            Save("Cancelled step", project, TaskStatus.Cancelled);
            Save("Open step", project, TaskStatus.Open);
            Save("Partial step", project, TaskStatus.OpenPartiallyCompleted);
            Save("Done project", int.MinValue, TaskStatus.Finished);
            Save("Dropped project", int.MinValue, TaskStatus.Cancelled);
        }

        public void Dispose()
        {
            db.Dispose();
        }

        private static int Save(string name, int parentId, TaskStatus status)
        {
            Task task = new Task();
            task.Name = name;
            task.ParentID = parentId;
            task.Status = status;
            task.TaskType = 1;
            return task.Save();
        }

        // The tree as "root: child, child" lines, in name order.
        private static string[] Tree(TaskStatusFilter filter)
        {
            Tasks tasks = new Tasks();
            tasks.LoadTasksFromDB(filter);
            TreeView tree = new TreeView();
            tasks.FillProjectTaskTreeView(tree, filter, false);
            return tree.Nodes.Cast<TreeNode>()
                .Select(n => n.Text + ":" + string.Join(",", n.Nodes.Cast<TreeNode>().Select(c => c.Text).OrderBy(t => t)))
                .OrderBy(t => t).ToArray();
        }

        [Theory]
        [InlineData(TaskStatusFilter.Open, "Project:Open step")]
        [InlineData(TaskStatusFilter.OpenWithFinishedSubTasks, "Project:Finished step,Open step,Partial step")]
        [InlineData(TaskStatusFilter.OpenWithFinishedAndCancelledSubTasks, "Project:Cancelled step,Finished step,Open step,Partial step")]
        [InlineData(TaskStatusFilter.FinishedTopLevel, "Done project:")]
        [InlineData(TaskStatusFilter.CancelledTopLevel, "Dropped project:")]
        public void EachFilterChoosesItsTasks(TaskStatusFilter filter, string expected)
        {
            Assert.Equal(new[] { expected }, Tree(filter));
        }

        [Fact]
        public void ATaskRowThatCannotBeReadGivesNoTaskAndARefreshKeepsTheCachedOne()
        {
            int id = Save("Undated", int.MinValue, TaskStatus.Open);
            Tasks tasks = new Tasks();
            Task cached = tasks.GetTask(id);
            DataAccess.DataAccess.Update("tbl_task", "tsk_ID", id.ToString(), new[] { "tsk_DateCompleted" }, new[] { "NULL" });

            Assert.Same(cached, tasks.GetTask(id, true));
            Assert.Null(new Tasks().GetTask(id));
        }
    }
}
