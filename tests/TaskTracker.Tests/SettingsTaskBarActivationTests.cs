using System;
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
    /// Settings and the task bar as the main window opens them, and the activation screen the start
    /// shows. Application.UserAppDataPath lies under XDG_CONFIG_HOME on Mono, so each test gets a
    /// fresh settings file and database.
    /// </summary>
    [Collection("Database")]
    public class SettingsTaskBarActivationTests : IDisposable
    {
        private readonly FreshConfigHome configHome;
        private static readonly Assembly App = typeof(ParentForm).Assembly;

        public SettingsTaskBarActivationTests()
        {
            configHome = new FreshConfigHome("tt-settings-");
        }

        public void Dispose()
        {
            configHome.Dispose();
        }

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Click(object form, string button)
        {
            Field<Button>(form, button).PerformClick();
        }

        // Runs the action once on the first visible form of type T (other than except), from a timer,
        // so it runs inside the modal loop of whatever opens the form.
        private static void WhenOpen<T>(Action<T> action, Form except = null) where T : Form
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f != except);
                if (form == null) return;
                timer.Dispose();
                action(form);
            };
            timer.Start();
        }

        // Answers each message box with the current value of answer[0] and counts them in asked[0].
        private static Timer AnswerBoxes(DialogResult[] answer, int[] asked)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    asked[0]++;
                    box.DialogResult = answer[0];
                }
            };
            timer.Start();
            return timer;
        }

        private static void SelectValue(ComboBox combo, int value)
        {
            combo.SelectedIndex = combo.Items.Cast<NamedInteger>().ToList().FindIndex(item => item.Value == value);
        }

        private static int IndexOfID(ComboBox combo, int id)
        {
            return combo.Items.Cast<object>().ToList().FindIndex(item =>
                item is Task ? ((Task)item).ID == id : ((ActivityType)item).ID == id);
        }

        [Fact]
        public void SettingsAreSavedReadBackAndAppliedByTheMainWindow()
        {
            DialogResult result = DialogResult.None;
            using (ParentForm main = new ParentForm())
            {
                main.Show();
                Application.DoEvents();
                EnterTime enterTime = (EnterTime)main.ActiveMdiChild;
                WhenOpen<SettingsForm>(settings =>
                {
                    settings.FormClosed += delegate { result = settings.DialogResult; };
                    Field<CheckBox>(settings, "m_chkShowWeekends").Checked = false;
                    SelectValue(Field<ComboBox>(settings, "m_stdArrivalTime"), 450);
                    SelectValue(Field<ComboBox>(settings, "m_stdDepartureTime"), 990);
                    Field<RadioButton>(settings, "m_rdoColorCalByTask").Checked = true;
                    Field<RadioButton>(settings, "m_rdoOpenWithAllSubTasks").Checked = true;
                    SelectValue(Field<ComboBox>(settings, "m_cmbFontSize"), 12);
                    Click(settings, "m_btnOk");
                });
                Field<ToolStripMenuItem>(main, "settingsMenuItem").PerformClick();

                // OK reports OK, and the window applies days, working hours and colour mode at once.
                Assert.Equal(DialogResult.OK, result);
                DayView calendar = Field<DayView>(enterTime, "calendarDayView");
                Assert.Equal(5, calendar.DaysToShow);
                Assert.Equal(new[] { 7, 30, 16, 30 }, new[] { calendar.WorkingHourStart, calendar.WorkingMinuteStart, calendar.WorkingHourEnd, calendar.WorkingMinuteEnd });
                Assert.Equal(CalendarColor.TaskType, Field<CalendarColor>(enterTime, "calendarColor"));
                main.Close();
            }

            // The next start reads the file back; font size and default task filter apply as it loads.
            using (ParentForm main = new ParentForm())
            {
                main.Show();
                Application.DoEvents();
                EnterTime enterTime = (EnterTime)main.ActiveMdiChild;
                Assert.Equal(5, Field<DayView>(enterTime, "calendarDayView").DaysToShow);
                Assert.Equal(12f, Field<TreeView>(enterTime, "taskTree").Font.Size);
                Assert.Equal(DataAccess.TaskStatusFilter.OpenWithFinishedAndCancelledSubTasks,
                    Field<DataAccess.TaskStatusFilter>(enterTime, "currentStatusFilter"));
                main.Close();
            }
        }

        [Fact]
        public void SettingsCancelWithChangesAsksAndNoKeepsTheDialogOpen()
        {
            DialogResult[] answer = { DialogResult.No };
            int[] asked = { 0 };
            bool closed = false;
            bool closedAfterNo = true;
            Timer boxes = AnswerBoxes(answer, asked);
            using (SettingsForm settings = new SettingsForm())
            {
                settings.FormClosed += delegate { closed = true; };
                WhenOpen<SettingsForm>(form =>
                {
                    CheckBox weekends = Field<CheckBox>(form, "m_chkShowWeekends");
                    weekends.Checked = !weekends.Checked;
                    Click(form, "m_btnCancel");
                    closedAfterNo = closed;
                    answer[0] = DialogResult.Yes;
                    Click(form, "m_btnCancel");
                });
                settings.ShowDialog();
            }
            boxes.Dispose();

            Assert.False(closedAfterNo);
            Assert.Equal(2, asked[0]);
            Assert.True(closed);
            Assert.False(File.Exists(Application.UserAppDataPath + @"\settings.xml"));
        }

        [Fact]
        public void TaskBarStartsATaskSwitchesItsActivityTypeAndStopsIt()
        {
            using (ParentForm main = new ParentForm())
            {
                ActivityType writing = new ActivityType();
                writing.ActivityTypeName = "Writing";
                writing.Save();
                ActivityType meeting = new ActivityType();
                meeting.ActivityTypeName = "Meeting";
                meeting.Save();
                Task phone = new Task();
                phone.Name = "Phone";
                phone.Basic = true;
                phone.TaskType = writing.ID;
                phone.Save();
                main.Show();
                Application.DoEvents();
                EnterTime enterTime = (EnterTime)main.ActiveMdiChild;

                Field<ToolStripMenuItem>(main, "taskBarMenuItem").PerformClick();
                TaskBar bar = Application.OpenForms.OfType<TaskBar>().Single();
                Assert.Equal(Screen.FromControl(bar).WorkingArea.Top, bar.Top);
                Assert.Equal(Screen.FromControl(bar).WorkingArea.Width, bar.Width);

                ComboBox basic = Field<ComboBox>(bar, "basicTasksComboBox");
                basic.SelectedIndex = IndexOfID(basic, phone.ID);
                TimeEntry running = Field<TimeEntry>(enterTime, "activeTimeEntry");
                Assert.Equal(new[] { phone.ID, writing.ID }, new[] { running.TaskID, running.TaskType });
                Assert.Equal("Phone", Field<Label>(bar, "taskLabel").Text);

                // The user picks another type from the list and closes it.
                ComboBox types = Field<ComboBox>(bar, "activityTypeComboBox");
                types.SelectedIndex = IndexOfID(types, meeting.ID);
                Call(bar, "activityTypeComboBox_DropDownClosed", types, EventArgs.Empty);
                running = Field<TimeEntry>(enterTime, "activeTimeEntry");
                Assert.Equal(new[] { phone.ID, meeting.ID }, new[] { running.TaskID, running.TaskType });
                Assert.Equal("Meeting", types.GetItemText(types.SelectedItem));

                Click(bar, "endButton");
                Assert.Null(Field<TimeEntry>(enterTime, "activeTimeEntry"));
                Assert.False(types.Enabled);

                Click(bar, "minimizeButton");
                Assert.DoesNotContain(bar, Application.OpenForms.Cast<Form>());
                main.Close();
            }
        }

        private static Form NewActivationForm(out object session)
        {
            Type validator = App.GetType("App.LicenseValidator");
            session = Activator.CreateInstance(validator, new object[] {
                Enum.Parse(App.GetType("App.DisplayMode"), "Compact"), Application.UserAppDataPath + "/LicenseKeyFile.txt", "YOUR-VALIDATION-KEY" });
            Form form = (Form)Activator.CreateInstance(App.GetType("App.ActivationForm"), new object[] { session });
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void ActivationRefusesAGivenKeyWithItsMessageAndKeepsTheSession()
        {
            object session;
            using (Form form = NewActivationForm(out session))
            {
                Field<TextBox>(form, "keyTextBox").Text = "ABCD-EFGH-1234";
                Click(form, "activateButton");

                string refused = (string)App.GetType("App.StringTable").GetMethod("GetString").Invoke(null, new object[] { 98689 });
                Assert.True(Field<Label>(form, "errorLabel").Visible);
                Assert.Equal(refused, Field<Label>(form, "errorLabel").Text);
                Assert.Same(session, Field<object>(form, "Session"));
                Assert.False(Field<Panel>(form, "registeredPanel").Visible);
            }
        }

        [Fact]
        public void ActivationLoadsAKeyFromAFile()
        {
            string keyFile = Path.Combine(configHome.Folder, "key.txt");
            Directory.CreateDirectory(configHome.Folder);
            File.WriteAllText(keyFile, "FILE-KEY-9999");
            object session;
            using (Form form = NewActivationForm(out session))
            {
                // The open-file dialog: its file-name box is the upper of its two plain combo boxes.
                WhenOpen<Form>(dialog =>
                {
                    ComboBox name = dialog.Controls.Cast<Control>().Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).Cast<ComboBox>().First();
                    name.Text = keyFile;
                    dialog.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                }, form);
                Click(form, "loadFileButton");

                Assert.Equal("FILE-KEY-9999", Field<TextBox>(form, "keyTextBox").Text);
            }
        }
    }
}
