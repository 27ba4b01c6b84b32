using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TaskTracker.DatabaseObjects;
using TaskTracker.Forms;
using Xunit;
using Task = TaskTracker.DatabaseObjects.Task;

namespace TaskTracker.Tests
{
    /// <summary>
    /// The main window behind the licence check. On Mono, Application.UserAppDataPath lies under
    /// XDG_CONFIG_HOME, so a fresh folder there gives the window a fresh settings file and database.
    /// </summary>
    [Collection("Database")]
    public class ParentFormTests : IDisposable
    {
        private readonly FreshConfigHome configHome;

        public ParentFormTests()
        {
            configHome = new FreshConfigHome("tt-parent-");
        }

        public void Dispose()
        {
            configHome.Dispose();
        }

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void MainWindowOpensAFreshDatabaseAndShowsEnterTimeWithActivityTypesAndTasks()
        {
            using (ParentForm main = new ParentForm())
            {
                // The constructor has created and opened the database; it gets a type and two tasks.
                ActivityType type = new ActivityType();
                type.ActivityTypeName = "Writing";
                type.Save();
                Task project = new Task();
                project.Name = "Quarterly report";
                project.TaskType = type.ID;
                project.Save();
                Task phone = new Task();
                phone.Name = "Phone";
                phone.Basic = true;
                phone.TaskType = type.ID;
                phone.Save();

                main.Show();
                Application.DoEvents();

                EnterTime enterTime = Assert.IsType<EnterTime>(main.ActiveMdiChild);
                Assert.True(enterTime.Visible);
                Assert.Equal(FormWindowState.Maximized, enterTime.WindowState);
                ActivityType listed = (ActivityType)Assert.Single(Field<ComboBox>(enterTime, "activityTypeBox").Items);
                Assert.Equal(type.ID, listed.ID);
                TreeNode node = (TreeNode)Assert.Single(Field<TreeView>(enterTime, "taskTree").Nodes);
                Assert.Equal(project.ID, ((Task)node.Tag).ID);
                Task basic = (Task)Assert.Single(Field<ListBox>(enterTime, "activityList").Items);
                Assert.Equal(phone.ID, basic.ID);
                main.Close();
            }
        }

        [Fact]
        public void ANewTimeEntryWithNoTaskOrActivityTypeYetClosesWithoutQuestions()
        {
            using (ParentForm main = new ParentForm())
            {
                main.Show();
                Application.DoEvents();
                EnterTime enterTime = (EnterTime)main.ActiveMdiChild;
                Exception error = null;
                List<string> shown = TestSupport.Run(() => TestSupport.Call(enterTime, "OnNewTimeEntryClick", enterTime, EventArgs.Empty), f =>
                {
                    try { f.Close(); }
                    catch (Exception e) { error = e; }
                    // A close that failed lets the dialog go without its question.
                    if (f.Visible)
                    {
                        f.GetType().GetField("saved", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, true);
                        f.Close();
                    }
                });
                Assert.Null(error);
                Assert.StartsWith("TimeEntryDialog: ", Assert.Single(shown));
                main.Close();
            }
        }

        [Fact]
        public void AWindowLayoutFileThatCannotBeReadIsDroppedAndTheMainWindowOpens()
        {
            string layout = Path.Combine(Application.UserAppDataPath, "PanelSettings.xml");
            File.WriteAllText(layout, "<?xml version=\"1.0\"?><FORMPANELSETTINGS><PANELS>");
            using (ParentForm main = new ParentForm())
            {
                main.Show();
                Application.DoEvents();
                Assert.IsType<EnterTime>(main.ActiveMdiChild);
                Assert.False(File.Exists(layout));
                main.Close();
            }
        }
    }
}
