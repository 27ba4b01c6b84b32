/*
 * Lets the user edit the program's Settings object in a dialog and saves it as settings.xml under
 * the per-user application data folder. On Load the form reads that file into m_settings, falling
 * back to a fresh Settings, and fills the time combos. It then copies each setting into its
 * control and shows the data folder and license status. OK copies the controls back into the same
 * object with UpdateSettingsObject and writes it to the file. Cancel, and Escape through
 * CancelButton, compares controls with the object in SettingsModified and asks before closing; a
 * setting added to FillControlsFromSettings needs matching code in UpdateSettingsObject and
 * SettingsModified.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Principal;
using System.Windows.Forms;
using App;
using DataAccess;
using LogWriter;
using TaskTracker.DatabaseObjects;

namespace TaskTracker.Forms
{
    /// <summary>
    /// Callers read the result through ProgramSettings, which hands back the very object the form
    /// loaded and changed rather than a copy.
    /// </summary>
    public class SettingsForm : Form
    {
        private IContainer components = null;
        private TabControl m_tabs;
        private TabPage m_tabTasks;
        private TabPage m_tabCalendar;
        private Button m_btnOk;
        private Button m_btnCancel;
        private TabPage m_tabGeneral;
        private GroupBox m_grpDefaultFilter;
        private RadioButton m_rdoOpenOnly;
        private RadioButton m_rdoOpenWithAllSubTasks;
        private RadioButton m_rdoOpenWithFinishedSubTasks;
        private GroupBox m_grpSubTaskColor;
        private RadioButton m_preferIndividualColor;
        private RadioButton m_preferParentColor;
        private CheckBox m_chkShowWeekends;
        private GroupBox m_grpCalendarColor;
        private RadioButton m_rdoColorCalByActivity;
        private RadioButton m_rdoColorCalByTask;
        private GroupBox m_grpWorkHours;
        /// <summary>
        /// Holds 96 NamedInteger entries whose Value is minutes after midnight, built by
        /// SetupComboBoxOptions; the departure combo holds the same list.
        /// </summary>
        private ComboBox m_stdArrivalTime;
        private Label m_lblArrival;
        private Label m_lblDeparture;
        private ComboBox m_stdDepartureTime;
        private GroupBox m_grpTaskPanel;
        private Button m_btnClearTasks;
        private CheckBox m_chkSaveTaskPanelSettings;
        private GroupBox m_grpWindow;
        private RadioButton m_rdoNoCalColoring;
        private CheckBox m_cbShowInTaskbar;
        private CheckBox m_cbShowTrayIcon;
        private CheckBox m_cbShowTaskBarOnMinimize;
        /// <summary>
        /// Accepts 0 to 240 minutes: the designer sets Maximum to 240 and leaves Minimum and Value
        /// at the NumericUpDown default of zero.
        /// </summary>
        private NumericUpDown m_lunchTime;
        private Label m_lblLunch;
        private TabPage m_tabUser;
        private TextBox m_appDataFolder;
        private Button m_btnOpenLocation;
        private Label m_lblAppData;
        private Label m_lblDefaultUser;
        private TextBox m_txtDefaultUser;
        private Label m_lblLicenseCaption;
        /// <summary>
        /// A read-only TextBox despite its label prefix, so the license text shown in it can be
        /// selected.
        /// </summary>
        private TextBox m_lblLicense;
        private Label m_lblFontSize;
        /// <summary>
        /// The lookup loops cast every item to NamedInteger, so by FillControlsFromSettings this
        /// combo must contain only such items.
        /// </summary>
        private ComboBox m_cmbFontSize;

        /// <summary>
        /// Starts as a default object so the field is not null before Load; Load replaces it when
        /// the file can be read.
        /// </summary>
        private Settings m_settings = new Settings();
        /// <summary>
        /// Application.UserAppDataPath includes the company, product and version folders, so each
        /// product version reads and writes its own settings file.
        /// </summary>
        private string m_settingsFile = Application.UserAppDataPath + @"\settings.xml";

        #region FormEvents

        /// <summary>
        /// Constructor
        /// </summary>
        public SettingsForm()
        {
            // The override only holds because it runs after InitializeComponent, which assigns
            // DialogResult.Cancel to the same button; placed earlier, the designer value would
            // win.
            InitializeComponent();
            // Cancel asks before it closes, so the button itself must not close the dialog.
            m_btnCancel.DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Click event for the Cancel button.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // If we have modified the settings, exit with a prompt. Otherwise exit straight out
            if (SettingsModified())
            {
                // SettingsModified compares the controls with m_settings as Load filled it, so
                // this prompt appears only after a real edit. When the form was shown with
                // ShowDialog, the Close below makes it return Cancel.
                DialogResult result = MessageBox.Show("Quit without saving changes?", "Unsaved Changes",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // If they said no, return without closing
                if (result == DialogResult.No) return;
            }

            // If we're here, we're exiting.
            Close();
        }

        /// <summary>
        /// Click event for the Ok button.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Update our settings object to match the fields
            UpdateSettingsObject();

            // Try to save the settings object
            DataAccess.DataAccess.SaveObjectToFile(m_settings, m_settings.GetType(), m_settingsFile);

            // Exit the form
            DialogResult = DialogResult.OK;
            // The caller sees OK and can then read the saved values through ProgramSettings.
            Close();
        }

        /// <summary>
        /// Click event for the Clear Settings Cache button.
        /// </summary>
        private void btnClearTasks_Click(object sender, EventArgs e)
        {
            // Only tasks.xml in the same folder is removed; settings.xml at m_settingsFile is left
            // untouched.
            string cacheFile = Application.UserAppDataPath + @"\tasks.xml";

            // File.Exists covers the missing-file case, so a repeated click just shows the
            // confirmation again; errors such as denied access land in the catch.
            try
            {
                // If the cache exists, delete it
                if (File.Exists(cacheFile)) File.Delete(cacheFile);

                // Show confirmation
                DialogResult result = MessageBox.Show("The settings cache has been cleared.\r\n" +
                    "You should now close the task tracker and restart it.", "Settings Cache Cleared");
            }
            catch (Exception ex)
            {
                // The exception detail goes only to the log; the user sees a generic message
                // pointing there.
                LogWriter.LogWriter.WriteErrorLogEntry(ex);
                MessageBox.Show("There was an error clearing the cache. Please see the log file for details.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Click event for the Open Application Data Location button
        /// </summary>
        private void btnOpenLocation_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs explorer through the shell with the folder path as its argument, opening
                // that folder. The path comes from the read-only box that Load filled with
                // Application.UserAppDataPath.
                Process process = new Process();
                process.StartInfo.UseShellExecute = true;
                process.StartInfo.FileName = "explorer";
                process.StartInfo.Arguments = m_appDataFolder.Text;
                process.Start();
            }
            catch (Exception ex)
            {
                // A failure to start explorer is reported and logged instead of escaping the click
                // handler.
                DialogResult result = MessageBox.Show("Unable to open the application data folder.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                LogWriter.LogWriter.WriteErrorLogEntry(ex);
            }
        }

        /// <summary>
        /// Load event
        /// </summary>
        private void SettingsForm_Load(object sender, EventArgs e)
        {
            // Try to load the settings file.
            try
            {
                // The current m_settings and its runtime type are passed in and whatever comes
                // back replaces it. If the call throws, the assignment never happens and
                // m_settings keeps its prior value: the field's default object or anything a
                // caller set through ProgramSettings.
                m_settings = (Settings)DataAccess.DataAccess.GetObjectFromFile(m_settings, m_settings.GetType(), m_settingsFile);
            }
            catch (Exception)
            {
                // Intended to catch FileNotFoundException or possible corrupt file
            }

            // If we weren't able to load it, there was an error. Create a new settings object
            // so we have some values
            if (m_settings == null) m_settings = new Settings();

            // Populate our controls with some settings data
            SetupComboBoxOptions(m_stdArrivalTime);
            // Both time combos must be filled before FillControlsFromSettings, which sets
            // SelectedIndex to 0 and searches their items; on an empty combo that assignment would
            // throw.
            SetupComboBoxOptions(m_stdDepartureTime);

            // Enumerate the FontSize enumeration into the corresponding ComboBox
            UiHelpers.FillComboFromEnum(m_cmbFontSize, typeof(Settings.FontSizes), (int)Settings.FontSizes.Small);

            // Fill in the rest of the form from settings
            FillControlsFromSettings();

            // Also fill in the task cache file info
            m_appDataFolder.Text = Application.UserAppDataPath;
            // The validation key and key file path from UiHelpers go straight to the validator;
            // ThirtyDayLicense supplies the evaluation key the result is compared with.
            string rInfo = UiHelpers.ValidationKey(), sFile = UiHelpers.LicenseKeyFile();
            string key = UiHelpers.ThirtyDayLicense();
            LicenseValidator l = new LicenseValidator(DisplayMode.Compact, sFile, rInfo);

            // If there's a problem reading it, let them know
            if (!l.ValidateLicense())
            {
                // Validation failed, so no key is shown at all.
                m_lblLicense.Text = "--Problem Reading License--";
            }

            // If it's the evaluation key, let them know
            else if (l.LicenseKey == key)
            {
                // A valid key equal to the evaluation key is labelled instead of shown.
                m_lblLicense.Text = "--Evaluation--";
            }
            else
            {
                // Any other valid key is shown as is.
                m_lblLicense.Text = l.LicenseKey;
            }
        }

        /// <summary>
        /// Public accessor for our settings object.
        /// </summary>
        public Settings ProgramSettings
        {
            // After OK this holds the saved values. After Cancel it holds the loaded values, plus
            // a UserName taken from the Windows identity when none was stored.
            get { return m_settings; }
            // A value set before Load survives only if reading the file throws; a successful read,
            // or a null result, replaces it.
            set { m_settings = value; }
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Fills in a ComboBox with 15 minute increment values from 12:00am to 11:45pm
        /// (For working hours and lunch time.)
        /// </summary>
        /// <param name="c">ComboBox to fill</param>
        private void SetupComboBoxOptions(ComboBox c)
        {
            // Clear the default items
            c.Items.Clear();

            // Assign our display fields
            c.DisplayMember = "Name";
            c.ValueMember = "Value";

            // Generate the combo box values
            for (int i = 0; i <= (23 * 4 + 3); i++)
            {
                DateTime t = DateTime.Now;
                // Only the time of day matters, so the date is midnight on January 1. The bound
                // 23*4+3 is 95, giving 96 entries from 0 to 1425 minutes; for example i = 34 gives
                // Value 510, displayed as 8:30 AM under a US culture.
                t = new DateTime(t.Year, 1, 1, 0, 0, 0).AddMinutes(i * 15) ;

                // Create a new named integer object and add it to our ComboBox
                NamedInteger ni = new NamedInteger(t.ToShortTimeString(), i * 15);
                // Value is minutes after midnight, the unit that WorkingHourStartMinute and
                // WorkingHourEndMinute are compared in.
                int iTemp = c.Items.Add(ni);
            }
        }

        /// <summary>
        /// Updates all the controls on the form to match the settings from the settings object
        /// </summary>
        private void FillControlsFromSettings()
        {
            // These are the same... make it easier on ourselves
            if (m_settings.CalColorMode == Settings.CalendarColorMode.ColorByActivity)
            {
                m_rdoColorCalByActivity.Checked = true;
            }

            else if (m_settings.CalColorMode == Settings.CalendarColorMode.ColorByTask)
            {
                m_rdoColorCalByTask.Checked = true;
            }

            else
            {
                // Reached for None and for any mode value other than the two above.
                m_rdoNoCalColoring.Checked = true;
            }

            // Same here, since they're the same values
            if (m_settings.DefaultTaskFilter == Settings.TaskFilter.OpenWithAllSubTasks)
            {
                m_rdoOpenWithAllSubTasks.Checked = true;
            }

            else if (m_settings.DefaultTaskFilter == Settings.TaskFilter.OpenWithFinishedSubTasks)
            {
                m_rdoOpenWithFinishedSubTasks.Checked = true;
            }

            else
            {
                // Open and any other filter value select the plain Open radio.
                m_rdoOpenOnly.Checked = true;
            }

            m_chkSaveTaskPanelSettings.Checked = m_settings.SavePanelSettings;

            /*** Setting up some combo boxes ***/

            // Select the first thing since they all come from the same list
            m_stdArrivalTime.SelectedIndex = 0;

            // Look through the combo box for our start work time and highlight it if it exists
            for (int i = 0; i < m_stdArrivalTime.Items.Count; i++)
            {
                // Only exact multiples of 15 can match. A stored 500 matches nothing, so the
                // selection stays at index 0 (midnight, Value 0); SettingsModified then reports a
                // change and OK would save 0.
                if (m_settings.WorkingHourStartMinute == ((NamedInteger)m_stdArrivalTime.Items[i]).Value)
                {
                    m_stdArrivalTime.SelectedIndex = i;
                    break;
                }
            }

            // Select the first thing since they all come from the same list
            m_stdDepartureTime.SelectedIndex = 0;

            // Look through the combo box for our end work time and highlight it if it exists
            for (int i = 0; i < m_stdDepartureTime.Items.Count; i++)
            {
                // Same lookup and same midnight fallback for the end time.
                if (m_settings.WorkingHourEndMinute == ((NamedInteger)m_stdDepartureTime.Items[i]).Value)
                {
                    m_stdDepartureTime.SelectedIndex = i;
                    break;
                }
            }

            // Check our numeric up down to see if it's in range
            if ((decimal)m_settings.LunchMinutes >= m_lunchTime.Minimum &&
                (decimal)m_settings.LunchMinutes <= m_lunchTime.Maximum)
            {
                // An out-of-range value such as 300 leaves the control at zero, so
                // SettingsModified will then see a difference.
                m_lunchTime.Value = (decimal)m_settings.LunchMinutes;
            }

            // Fill in our additional settings
            m_cbShowTaskBarOnMinimize.Checked = m_settings.ShowTaskBarOnMinimize;
            m_cbShowInTaskbar.Checked = m_settings.ShowInTaskbar;
            m_cbShowTrayIcon.Checked = m_settings.ShowTrayIcon;
            m_chkShowWeekends.Checked = m_settings.CalendarShowWeekends;

            // True selects the parent-color radio; both radios share one group box, so checking
            // one clears the other.
            if (m_settings.SubTaskColorLocked) this.m_preferParentColor.Checked = true;
            else this.m_preferIndividualColor.Checked = true;

            if (String.IsNullOrEmpty(m_settings.UserName))
            {
                m_txtDefaultUser.Text = WindowsIdentity.GetCurrent().Name;
                m_settings.UserName = m_txtDefaultUser.Text;
            }
            // Fill in our user info
            else
            {
                m_txtDefaultUser.Text = m_settings.UserName;
            }

            // Pick the default font size
            m_cmbFontSize.SelectedIndex = 0;
            // Index 0 is the fallback when the stored FontSize matches no item's Value.
            for (int i = 0; i < m_cmbFontSize.Items.Count; i++)
            {
                if (((NamedInteger)m_cmbFontSize.Items[i]).Value == (int)m_settings.FontSize)
                {
                    m_cmbFontSize.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Updates our settings object with our current settings.
        /// </summary>
        private void UpdateSettingsObject()
        {
            // Each radio group maps back to its enum, mirroring FillControlsFromSettings; the
            // final else covers the None radio.
            if (m_rdoColorCalByActivity.Checked)
            {
                m_settings.CalColorMode = Settings.CalendarColorMode.ColorByActivity;
            }
            else if (m_rdoColorCalByTask.Checked)
            {
                m_settings.CalColorMode = Settings.CalendarColorMode.ColorByTask;
            }
            else
            {
                m_settings.CalColorMode = Settings.CalendarColorMode.None;
            }

            if (m_rdoOpenWithAllSubTasks.Checked)
            {
                m_settings.DefaultTaskFilter = Settings.TaskFilter.OpenWithAllSubTasks;
            }
            else if (m_rdoOpenWithFinishedSubTasks.Checked)
            {
                m_settings.DefaultTaskFilter = Settings.TaskFilter.OpenWithFinishedSubTasks;
            }
            else
            {
                // Used when neither sub-task option is checked, which matches the Open radio.
                m_settings.DefaultTaskFilter = Settings.TaskFilter.Open;
            }

            m_settings.SavePanelSettings = m_chkSaveTaskPanelSettings.Checked;

            // Update our work times from the combo boxes
            m_settings.WorkingHourStartMinute =
                ((NamedInteger)m_stdArrivalTime.SelectedItem).Value;

            // SelectedItem is cast without a null check on both time combos, relying on
            // FillControlsFromSettings having selected an item in each.
            m_settings.WorkingHourEndMinute =
                ((NamedInteger)m_stdDepartureTime.SelectedItem).Value;

            // Update our integer up downs
            m_settings.LunchMinutes = (int)m_lunchTime.Value;

            // Add in our additional settings
            m_settings.ShowTaskBarOnMinimize = m_cbShowTaskBarOnMinimize.Checked;
            m_settings.ShowTrayIcon = m_cbShowTrayIcon.Checked;
            m_settings.ShowInTaskbar = m_cbShowInTaskbar.Checked;

            // Are the sub task colors overridden?
            m_settings.SubTaskColorLocked = m_preferParentColor.Checked;

            // Calendar weekends?
            m_settings.CalendarShowWeekends = m_chkShowWeekends.Checked;

            // I am who I am. Change my name here.
            m_settings.UserName = m_txtDefaultUser.Text;

            // The item's Value is cast straight to the enum, so item values must be the enum's
            // underlying integers.
            m_settings.FontSize = (Settings.FontSizes)((NamedInteger)m_cmbFontSize.SelectedItem).Value;
        }

        /// <summary>
        /// Checks current settings and the contents of our settings object to see if
        /// any changes have been made that need to be saved.
        /// </summary>
        /// <returns></returns>
        private bool SettingsModified()
        {
            // See if we should show in the taskbar when we're minimized
            if (m_settings.ShowTaskBarOnMinimize != m_cbShowTaskBarOnMinimize.Checked) return true;

            // See if we show in the taskbar
            if (m_settings.ShowInTaskbar != m_cbShowInTaskbar.Checked) return true;

            // See if we show in the system tray
            if (m_settings.ShowTrayIcon != m_cbShowTrayIcon.Checked) return true;

            // See if we preserve panel settings between tasks
            if (m_settings.SavePanelSettings != m_chkSaveTaskPanelSettings.Checked) return true;

            // See if the calendar shows weekends
            if (m_settings.CalendarShowWeekends != m_chkShowWeekends.Checked) return true;

            // See if our calendar color mode has been changed
            if (m_settings.CalColorMode == Settings.CalendarColorMode.None &&
                !m_rdoNoCalColoring.Checked) return true;

            // These mode checks fire only when the stored value is one of the three named modes;
            // each returns true when its matching radio is no longer checked.
            if (m_settings.CalColorMode == Settings.CalendarColorMode.ColorByActivity &&
                !m_rdoColorCalByActivity.Checked) return true;

            if (m_settings.CalColorMode == Settings.CalendarColorMode.ColorByTask &&
                !m_rdoColorCalByTask.Checked) return true;

            // See if our default task filter mode has been changed
            if (m_settings.DefaultTaskFilter == Settings.TaskFilter.Open &&
                !m_rdoOpenOnly.Checked) return true;

            // Same pattern for the task filter: a stored filter whose radio is unchecked counts as
            // a change.
            if (m_settings.DefaultTaskFilter == Settings.TaskFilter.OpenWithAllSubTasks &&
                !m_rdoOpenWithAllSubTasks.Checked) return true;

            if (m_settings.DefaultTaskFilter == Settings.TaskFilter.OpenWithFinishedSubTasks &&
                !m_rdoOpenWithFinishedSubTasks.Checked) return true;

            // Work hours
            if (m_settings.WorkingHourEndMinute !=
                ((NamedInteger)m_stdDepartureTime.SelectedItem).Value) return true;

            // Also true when a stored time was off the 15-minute grid, because the combo then
            // shows the midnight fallback.
            if (m_settings.WorkingHourStartMinute !=
                ((NamedInteger)m_stdArrivalTime.SelectedItem).Value) return true;
            
            // lunch
            if (m_settings.LunchMinutes != (int)m_lunchTime.Value) return true;

            // sub task override color lock
            if (m_settings.SubTaskColorLocked != m_preferParentColor.Checked) return true;

            // UserName
            if (m_settings.UserName != m_txtDefaultUser.Text) return true;

            // FontSize
            if (m_settings.FontSize != (Settings.FontSizes)((NamedInteger)m_cmbFontSize.SelectedItem).Value) return true;

            // Every compared control matches m_settings, so Cancel closes without asking.
            return false;
        }
        #endregion

        /// <summary>
        /// Disposes of objects
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing is true on an explicit Dispose call, when owned components are released;
            // base.Dispose then disposes the child controls.
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this.m_tabs = new System.Windows.Forms.TabControl();
            this.m_tabTasks = new System.Windows.Forms.TabPage();
            this.m_grpSubTaskColor = new System.Windows.Forms.GroupBox();
            this.m_preferIndividualColor = new System.Windows.Forms.RadioButton();
            this.m_preferParentColor = new System.Windows.Forms.RadioButton();
            this.m_grpDefaultFilter = new System.Windows.Forms.GroupBox();
            this.m_rdoOpenWithAllSubTasks = new System.Windows.Forms.RadioButton();
            this.m_rdoOpenWithFinishedSubTasks = new System.Windows.Forms.RadioButton();
            this.m_rdoOpenOnly = new System.Windows.Forms.RadioButton();
            this.m_tabCalendar = new System.Windows.Forms.TabPage();
            this.m_grpWorkHours = new System.Windows.Forms.GroupBox();
            this.m_lunchTime = new System.Windows.Forms.NumericUpDown();
            this.m_lblLunch = new System.Windows.Forms.Label();
            this.m_lblDeparture = new System.Windows.Forms.Label();
            this.m_stdDepartureTime = new System.Windows.Forms.ComboBox();
            this.m_lblArrival = new System.Windows.Forms.Label();
            this.m_stdArrivalTime = new System.Windows.Forms.ComboBox();
            this.m_grpCalendarColor = new System.Windows.Forms.GroupBox();
            this.m_rdoNoCalColoring = new System.Windows.Forms.RadioButton();
            this.m_rdoColorCalByActivity = new System.Windows.Forms.RadioButton();
            this.m_rdoColorCalByTask = new System.Windows.Forms.RadioButton();
            this.m_chkShowWeekends = new System.Windows.Forms.CheckBox();
            this.m_tabGeneral = new System.Windows.Forms.TabPage();
            this.m_grpWindow = new System.Windows.Forms.GroupBox();
            this.m_cbShowInTaskbar = new System.Windows.Forms.CheckBox();
            this.m_cbShowTrayIcon = new System.Windows.Forms.CheckBox();
            this.m_cbShowTaskBarOnMinimize = new System.Windows.Forms.CheckBox();
            this.m_grpTaskPanel = new System.Windows.Forms.GroupBox();
            this.m_btnClearTasks = new System.Windows.Forms.Button();
            this.m_chkSaveTaskPanelSettings = new System.Windows.Forms.CheckBox();
            this.m_tabUser = new System.Windows.Forms.TabPage();
            this.m_lblLicenseCaption = new System.Windows.Forms.Label();
            this.m_lblLicense = new System.Windows.Forms.TextBox();
            this.m_lblDefaultUser = new System.Windows.Forms.Label();
            this.m_txtDefaultUser = new System.Windows.Forms.TextBox();
            this.m_btnOpenLocation = new System.Windows.Forms.Button();
            this.m_lblAppData = new System.Windows.Forms.Label();
            this.m_appDataFolder = new System.Windows.Forms.TextBox();
            this.m_btnOk = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_cmbFontSize = new System.Windows.Forms.ComboBox();
            this.m_lblFontSize = new System.Windows.Forms.Label();
            this.m_tabs.SuspendLayout();
            this.m_tabTasks.SuspendLayout();
            this.m_grpSubTaskColor.SuspendLayout();
            this.m_grpDefaultFilter.SuspendLayout();
            this.m_tabCalendar.SuspendLayout();
            this.m_grpWorkHours.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lunchTime)).BeginInit();
            this.m_grpCalendarColor.SuspendLayout();
            this.m_tabGeneral.SuspendLayout();
            this.m_grpWindow.SuspendLayout();
            this.m_grpTaskPanel.SuspendLayout();
            this.m_tabUser.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tabs
            // 
            this.m_tabs.Controls.Add(this.m_tabTasks);
            this.m_tabs.Controls.Add(this.m_tabCalendar);
            this.m_tabs.Controls.Add(this.m_tabGeneral);
            this.m_tabs.Controls.Add(this.m_tabUser);
            this.m_tabs.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tabs.Location = new System.Drawing.Point(0, 0);
            this.m_tabs.Name = "m_tabs";
            this.m_tabs.SelectedIndex = 0;
            this.m_tabs.Size = new System.Drawing.Size(330, 338);
            this.m_tabs.TabIndex = 0;
            // 
            // m_tabTasks
            // 
            this.m_tabTasks.Controls.Add(this.m_grpSubTaskColor);
            this.m_tabTasks.Controls.Add(this.m_grpDefaultFilter);
            this.m_tabTasks.Location = new System.Drawing.Point(4, 22);
            this.m_tabTasks.Name = "m_tabTasks";
            this.m_tabTasks.Padding = new System.Windows.Forms.Padding(3);
            this.m_tabTasks.Size = new System.Drawing.Size(322, 312);
            this.m_tabTasks.TabIndex = 0;
            this.m_tabTasks.Text = "Tasks";
            this.m_tabTasks.UseVisualStyleBackColor = true;
            // 
            // m_grpSubTaskColor
            // 
            this.m_grpSubTaskColor.Controls.Add(this.m_preferIndividualColor);
            this.m_grpSubTaskColor.Controls.Add(this.m_preferParentColor);
            this.m_grpSubTaskColor.Location = new System.Drawing.Point(6, 156);
            this.m_grpSubTaskColor.Name = "m_grpSubTaskColor";
            this.m_grpSubTaskColor.Size = new System.Drawing.Size(308, 100);
            this.m_grpSubTaskColor.TabIndex = 1;
            this.m_grpSubTaskColor.TabStop = false;
            this.m_grpSubTaskColor.Text = "Sub Task Colors";
            // 
            // m_preferIndividualColor
            // 
            this.m_preferIndividualColor.AutoSize = true;
            this.m_preferIndividualColor.Location = new System.Drawing.Point(14, 61);
            this.m_preferIndividualColor.Name = "m_preferIndividualColor";
            this.m_preferIndividualColor.Size = new System.Drawing.Size(193, 17);
            this.m_preferIndividualColor.TabIndex = 1;
            this.m_preferIndividualColor.TabStop = true;
            this.m_preferIndividualColor.Text = "Sub tasks use their own colors";
            this.m_preferIndividualColor.UseVisualStyleBackColor = true;
            // 
            // m_preferParentColor
            // 
            this.m_preferParentColor.AutoSize = true;
            this.m_preferParentColor.Checked = true;
            this.m_preferParentColor.Location = new System.Drawing.Point(14, 30);
            this.m_preferParentColor.Name = "m_preferParentColor";
            this.m_preferParentColor.Size = new System.Drawing.Size(230, 17);
            this.m_preferParentColor.TabIndex = 0;
            this.m_preferParentColor.TabStop = true;
            this.m_preferParentColor.Text = "Sub tasks use the parent task's color";
            this.m_preferParentColor.UseVisualStyleBackColor = true;
            // 
            // m_grpDefaultFilter
            // 
            this.m_grpDefaultFilter.Controls.Add(this.m_rdoOpenWithAllSubTasks);
            this.m_grpDefaultFilter.Controls.Add(this.m_rdoOpenWithFinishedSubTasks);
            this.m_grpDefaultFilter.Controls.Add(this.m_rdoOpenOnly);
            this.m_grpDefaultFilter.Location = new System.Drawing.Point(6, 25);
            this.m_grpDefaultFilter.Name = "m_grpDefaultFilter";
            this.m_grpDefaultFilter.Size = new System.Drawing.Size(308, 116);
            this.m_grpDefaultFilter.TabIndex = 0;
            this.m_grpDefaultFilter.TabStop = false;
            this.m_grpDefaultFilter.Text = "Default Task Filter";
            // 
            // m_rdoOpenWithAllSubTasks
            // 
            this.m_rdoOpenWithAllSubTasks.AutoSize = true;
            this.m_rdoOpenWithAllSubTasks.Location = new System.Drawing.Point(14, 80);
            this.m_rdoOpenWithAllSubTasks.Name = "m_rdoOpenWithAllSubTasks";
            this.m_rdoOpenWithAllSubTasks.Size = new System.Drawing.Size(134, 17);
            this.m_rdoOpenWithAllSubTasks.TabIndex = 2;
            this.m_rdoOpenWithAllSubTasks.Text = "Open with all sub tasks";
            this.m_rdoOpenWithAllSubTasks.UseVisualStyleBackColor = true;
            // 
            // m_rdoOpenWithFinishedSubTasks
            // 
            this.m_rdoOpenWithFinishedSubTasks.AutoSize = true;
            this.m_rdoOpenWithFinishedSubTasks.Location = new System.Drawing.Point(14, 52);
            this.m_rdoOpenWithFinishedSubTasks.Name = "m_rdoOpenWithFinishedSubTasks";
            this.m_rdoOpenWithFinishedSubTasks.Size = new System.Drawing.Size(162, 17);
            this.m_rdoOpenWithFinishedSubTasks.TabIndex = 1;
            this.m_rdoOpenWithFinishedSubTasks.Text = "Open with finished sub tasks";
            this.m_rdoOpenWithFinishedSubTasks.UseVisualStyleBackColor = true;
            // 
            // m_rdoOpenOnly
            // 
            this.m_rdoOpenOnly.AutoSize = true;
            this.m_rdoOpenOnly.Checked = true;
            this.m_rdoOpenOnly.Location = new System.Drawing.Point(14, 24);
            this.m_rdoOpenOnly.Name = "m_rdoOpenOnly";
            this.m_rdoOpenOnly.Size = new System.Drawing.Size(51, 17);
            this.m_rdoOpenOnly.TabIndex = 0;
            this.m_rdoOpenOnly.TabStop = true;
            this.m_rdoOpenOnly.Text = "Open";
            this.m_rdoOpenOnly.UseVisualStyleBackColor = true;
            // 
            // m_tabCalendar
            // 
            this.m_tabCalendar.Controls.Add(this.m_grpWorkHours);
            this.m_tabCalendar.Controls.Add(this.m_grpCalendarColor);
            this.m_tabCalendar.Controls.Add(this.m_chkShowWeekends);
            this.m_tabCalendar.Location = new System.Drawing.Point(4, 22);
            this.m_tabCalendar.Name = "m_tabCalendar";
            this.m_tabCalendar.Padding = new System.Windows.Forms.Padding(3);
            this.m_tabCalendar.Size = new System.Drawing.Size(322, 312);
            this.m_tabCalendar.TabIndex = 1;
            this.m_tabCalendar.Text = "Calendar";
            this.m_tabCalendar.UseVisualStyleBackColor = true;
            // 
            // m_grpWorkHours
            // 
            this.m_grpWorkHours.Controls.Add(this.m_lunchTime);
            this.m_grpWorkHours.Controls.Add(this.m_lblLunch);
            this.m_grpWorkHours.Controls.Add(this.m_lblDeparture);
            this.m_grpWorkHours.Controls.Add(this.m_stdDepartureTime);
            this.m_grpWorkHours.Controls.Add(this.m_lblArrival);
            this.m_grpWorkHours.Controls.Add(this.m_stdArrivalTime);
            this.m_grpWorkHours.Location = new System.Drawing.Point(8, 163);
            this.m_grpWorkHours.Name = "m_grpWorkHours";
            this.m_grpWorkHours.Size = new System.Drawing.Size(306, 143);
            this.m_grpWorkHours.TabIndex = 2;
            this.m_grpWorkHours.TabStop = false;
            this.m_grpWorkHours.Text = "Working Hours";
            // 
            // m_lunchTime
            // 
            this.m_lunchTime.Location = new System.Drawing.Point(120, 104);
            this.m_lunchTime.Maximum = new decimal(new int[] {
            240,
            0,
            0,
            0});
            this.m_lunchTime.Name = "m_lunchTime";
            this.m_lunchTime.Size = new System.Drawing.Size(132, 20);
            this.m_lunchTime.TabIndex = 6;
            // 
            // m_lblLunch
            // 
            this.m_lblLunch.AutoSize = true;
            this.m_lblLunch.Location = new System.Drawing.Point(37, 106);
            this.m_lblLunch.Name = "m_lblLunch";
            this.m_lblLunch.Size = new System.Drawing.Size(77, 13);
            this.m_lblLunch.TabIndex = 5;
            this.m_lblLunch.Text = "Lunch (mins):";
            this.m_lblLunch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblDeparture
            // 
            this.m_lblDeparture.AutoSize = true;
            this.m_lblDeparture.Location = new System.Drawing.Point(62, 68);
            this.m_lblDeparture.Name = "m_lblDeparture";
            this.m_lblDeparture.Size = new System.Drawing.Size(52, 13);
            this.m_lblDeparture.TabIndex = 3;
            this.m_lblDeparture.Text = "Departure:";
            this.m_lblDeparture.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_stdDepartureTime
            // 
            this.m_stdDepartureTime.FormattingEnabled = true;
            this.m_stdDepartureTime.Location = new System.Drawing.Point(120, 65);
            this.m_stdDepartureTime.Name = "m_stdDepartureTime";
            this.m_stdDepartureTime.Size = new System.Drawing.Size(132, 21);
            this.m_stdDepartureTime.TabIndex = 2;
            // 
            // m_lblArrival
            // 
            this.m_lblArrival.AutoSize = true;
            this.m_lblArrival.Location = new System.Drawing.Point(59, 32);
            this.m_lblArrival.Name = "m_lblArrival";
            this.m_lblArrival.Size = new System.Drawing.Size(55, 13);
            this.m_lblArrival.TabIndex = 1;
            this.m_lblArrival.Text = "Arrival:";
            this.m_lblArrival.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_stdArrivalTime
            // 
            this.m_stdArrivalTime.FormattingEnabled = true;
            this.m_stdArrivalTime.Location = new System.Drawing.Point(120, 29);
            this.m_stdArrivalTime.Name = "m_stdArrivalTime";
            this.m_stdArrivalTime.Size = new System.Drawing.Size(132, 21);
            this.m_stdArrivalTime.TabIndex = 0;
            // 
            // m_grpCalendarColor
            // 
            this.m_grpCalendarColor.Controls.Add(this.m_rdoNoCalColoring);
            this.m_grpCalendarColor.Controls.Add(this.m_rdoColorCalByActivity);
            this.m_grpCalendarColor.Controls.Add(this.m_rdoColorCalByTask);
            this.m_grpCalendarColor.Location = new System.Drawing.Point(8, 13);
            this.m_grpCalendarColor.Name = "m_grpCalendarColor";
            this.m_grpCalendarColor.Size = new System.Drawing.Size(306, 118);
            this.m_grpCalendarColor.TabIndex = 1;
            this.m_grpCalendarColor.TabStop = false;
            this.m_grpCalendarColor.Text = "Calendar Coloring";
            // 
            // m_rdoNoCalColoring
            // 
            this.m_rdoNoCalColoring.AutoSize = true;
            this.m_rdoNoCalColoring.Location = new System.Drawing.Point(15, 25);
            this.m_rdoNoCalColoring.Name = "m_rdoNoCalColoring";
            this.m_rdoNoCalColoring.Size = new System.Drawing.Size(51, 17);
            this.m_rdoNoCalColoring.TabIndex = 2;
            this.m_rdoNoCalColoring.TabStop = true;
            this.m_rdoNoCalColoring.Text = "None";
            this.m_rdoNoCalColoring.UseVisualStyleBackColor = true;
            // 
            // m_rdoColorCalByActivity
            // 
            this.m_rdoColorCalByActivity.AutoSize = true;
            this.m_rdoColorCalByActivity.Checked = true;
            this.m_rdoColorCalByActivity.Location = new System.Drawing.Point(15, 79);
            this.m_rdoColorCalByActivity.Name = "m_rdoColorCalByActivity";
            this.m_rdoColorCalByActivity.Size = new System.Drawing.Size(100, 17);
            this.m_rdoColorCalByActivity.TabIndex = 1;
            this.m_rdoColorCalByActivity.TabStop = true;
            this.m_rdoColorCalByActivity.Text = "Color by activity";
            this.m_rdoColorCalByActivity.UseVisualStyleBackColor = true;
            // 
            // m_rdoColorCalByTask
            // 
            this.m_rdoColorCalByTask.AutoSize = true;
            this.m_rdoColorCalByTask.Location = new System.Drawing.Point(15, 52);
            this.m_rdoColorCalByTask.Name = "m_rdoColorCalByTask";
            this.m_rdoColorCalByTask.Size = new System.Drawing.Size(90, 17);
            this.m_rdoColorCalByTask.TabIndex = 0;
            this.m_rdoColorCalByTask.Text = "Color by task";
            this.m_rdoColorCalByTask.UseVisualStyleBackColor = true;
            // 
            // m_chkShowWeekends
            // 
            this.m_chkShowWeekends.AutoSize = true;
            this.m_chkShowWeekends.Location = new System.Drawing.Point(23, 138);
            this.m_chkShowWeekends.Name = "m_chkShowWeekends";
            this.m_chkShowWeekends.Size = new System.Drawing.Size(108, 17);
            this.m_chkShowWeekends.TabIndex = 0;
            this.m_chkShowWeekends.Text = "Show weekends";
            this.m_chkShowWeekends.UseVisualStyleBackColor = true;
            // 
            // m_tabGeneral
            // 
            this.m_tabGeneral.Controls.Add(this.m_lblFontSize);
            this.m_tabGeneral.Controls.Add(this.m_cmbFontSize);
            this.m_tabGeneral.Controls.Add(this.m_grpWindow);
            this.m_tabGeneral.Controls.Add(this.m_grpTaskPanel);
            this.m_tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.m_tabGeneral.Name = "m_tabGeneral";
            this.m_tabGeneral.Size = new System.Drawing.Size(322, 312);
            this.m_tabGeneral.TabIndex = 2;
            this.m_tabGeneral.Text = "General";
            this.m_tabGeneral.UseVisualStyleBackColor = true;
            // 
            // m_grpWindow
            // 
            this.m_grpWindow.Controls.Add(this.m_cbShowInTaskbar);
            this.m_grpWindow.Controls.Add(this.m_cbShowTrayIcon);
            this.m_grpWindow.Controls.Add(this.m_cbShowTaskBarOnMinimize);
            this.m_grpWindow.Location = new System.Drawing.Point(11, 120);
            this.m_grpWindow.Name = "m_grpWindow";
            this.m_grpWindow.Size = new System.Drawing.Size(303, 143);
            this.m_grpWindow.TabIndex = 1;
            this.m_grpWindow.TabStop = false;
            this.m_grpWindow.Text = "Window Behavior";
            // 
            // m_cbShowInTaskbar
            // 
            this.m_cbShowInTaskbar.AutoSize = true;
            this.m_cbShowInTaskbar.Location = new System.Drawing.Point(16, 97);
            this.m_cbShowInTaskbar.Name = "m_cbShowInTaskbar";
            this.m_cbShowInTaskbar.Size = new System.Drawing.Size(153, 17);
            this.m_cbShowInTaskbar.TabIndex = 2;
            this.m_cbShowInTaskbar.Text = "Show in taskbar";
            this.m_cbShowInTaskbar.UseVisualStyleBackColor = true;
            // 
            // m_cbShowTrayIcon
            // 
            this.m_cbShowTrayIcon.AutoSize = true;
            this.m_cbShowTrayIcon.Location = new System.Drawing.Point(16, 63);
            this.m_cbShowTrayIcon.Name = "m_cbShowTrayIcon";
            this.m_cbShowTrayIcon.Size = new System.Drawing.Size(101, 17);
            this.m_cbShowTrayIcon.TabIndex = 1;
            this.m_cbShowTrayIcon.Text = "Show tray icon";
            this.m_cbShowTrayIcon.UseVisualStyleBackColor = true;
            // 
            // m_cbShowTaskBarOnMinimize
            // 
            this.m_cbShowTaskBarOnMinimize.AutoSize = true;
            this.m_cbShowTaskBarOnMinimize.Location = new System.Drawing.Point(16, 31);
            this.m_cbShowTaskBarOnMinimize.Name = "m_cbShowTaskBarOnMinimize";
            this.m_cbShowTaskBarOnMinimize.Size = new System.Drawing.Size(185, 17);
            this.m_cbShowTaskBarOnMinimize.TabIndex = 0;
            this.m_cbShowTaskBarOnMinimize.Text = "Show in taskbar when minimized";
            this.m_cbShowTaskBarOnMinimize.UseVisualStyleBackColor = true;
            // 
            // m_grpTaskPanel
            // 
            this.m_grpTaskPanel.Controls.Add(this.m_btnClearTasks);
            this.m_grpTaskPanel.Controls.Add(this.m_chkSaveTaskPanelSettings);
            this.m_grpTaskPanel.Location = new System.Drawing.Point(8, 14);
            this.m_grpTaskPanel.Name = "m_grpTaskPanel";
            this.m_grpTaskPanel.Size = new System.Drawing.Size(306, 100);
            this.m_grpTaskPanel.TabIndex = 0;
            this.m_grpTaskPanel.TabStop = false;
            this.m_grpTaskPanel.Text = "Task Panel";
            // 
            // m_btnClearTasks
            // 
            this.m_btnClearTasks.Location = new System.Drawing.Point(17, 60);
            this.m_btnClearTasks.Name = "m_btnClearTasks";
            this.m_btnClearTasks.Size = new System.Drawing.Size(186, 23);
            this.m_btnClearTasks.TabIndex = 1;
            this.m_btnClearTasks.Text = "Clear Settings Cache";
            this.m_btnClearTasks.UseVisualStyleBackColor = true;
            this.m_btnClearTasks.Click += new System.EventHandler(this.btnClearTasks_Click);
            // 
            // m_chkSaveTaskPanelSettings
            // 
            this.m_chkSaveTaskPanelSettings.AutoSize = true;
            this.m_chkSaveTaskPanelSettings.Checked = true;
            this.m_chkSaveTaskPanelSettings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkSaveTaskPanelSettings.Location = new System.Drawing.Point(19, 28);
            this.m_chkSaveTaskPanelSettings.Name = "m_chkSaveTaskPanelSettings";
            this.m_chkSaveTaskPanelSettings.Size = new System.Drawing.Size(126, 17);
            this.m_chkSaveTaskPanelSettings.TabIndex = 0;
            this.m_chkSaveTaskPanelSettings.Text = "Save panel settings";
            this.m_chkSaveTaskPanelSettings.UseVisualStyleBackColor = true;
            // 
            // m_tabUser
            // 
            this.m_tabUser.Controls.Add(this.m_lblLicenseCaption);
            this.m_tabUser.Controls.Add(this.m_lblLicense);
            this.m_tabUser.Controls.Add(this.m_lblDefaultUser);
            this.m_tabUser.Controls.Add(this.m_txtDefaultUser);
            this.m_tabUser.Controls.Add(this.m_btnOpenLocation);
            this.m_tabUser.Controls.Add(this.m_lblAppData);
            this.m_tabUser.Controls.Add(this.m_appDataFolder);
            this.m_tabUser.Location = new System.Drawing.Point(4, 22);
            this.m_tabUser.Name = "m_tabUser";
            this.m_tabUser.Padding = new System.Windows.Forms.Padding(3);
            this.m_tabUser.Size = new System.Drawing.Size(322, 312);
            this.m_tabUser.TabIndex = 3;
            this.m_tabUser.Text = "User";
            this.m_tabUser.UseVisualStyleBackColor = true;
            // 
            // m_lblLicenseCaption
            // 
            this.m_lblLicenseCaption.AutoSize = true;
            this.m_lblLicenseCaption.Location = new System.Drawing.Point(22, 185);
            this.m_lblLicenseCaption.Name = "m_lblLicenseCaption";
            this.m_lblLicenseCaption.Size = new System.Drawing.Size(44, 13);
            this.m_lblLicenseCaption.TabIndex = 6;
            this.m_lblLicenseCaption.Text = "License:";
            // 
            // m_lblLicense
            // 
            this.m_lblLicense.Location = new System.Drawing.Point(23, 210);
            this.m_lblLicense.Name = "m_lblLicense";
            this.m_lblLicense.ReadOnly = true;
            this.m_lblLicense.Size = new System.Drawing.Size(276, 20);
            this.m_lblLicense.TabIndex = 5;
            // 
            // m_lblDefaultUser
            // 
            this.m_lblDefaultUser.AutoSize = true;
            this.m_lblDefaultUser.Location = new System.Drawing.Point(22, 127);
            this.m_lblDefaultUser.Name = "m_lblDefaultUser";
            this.m_lblDefaultUser.Size = new System.Drawing.Size(110, 13);
            this.m_lblDefaultUser.TabIndex = 4;
            this.m_lblDefaultUser.Text = "Default user name:";
            // 
            // m_txtDefaultUser
            // 
            this.m_txtDefaultUser.Location = new System.Drawing.Point(23, 152);
            this.m_txtDefaultUser.Name = "m_txtDefaultUser";
            this.m_txtDefaultUser.Size = new System.Drawing.Size(276, 20);
            this.m_txtDefaultUser.TabIndex = 3;
            // 
            // m_btnOpenLocation
            // 
            this.m_btnOpenLocation.Location = new System.Drawing.Point(81, 79);
            this.m_btnOpenLocation.Name = "m_btnOpenLocation";
            this.m_btnOpenLocation.Size = new System.Drawing.Size(160, 23);
            this.m_btnOpenLocation.TabIndex = 2;
            this.m_btnOpenLocation.Text = "Open Data Location";
            this.m_btnOpenLocation.UseVisualStyleBackColor = true;
            this.m_btnOpenLocation.Click += new System.EventHandler(this.btnOpenLocation_Click);
            // 
            // m_lblAppData
            // 
            this.m_lblAppData.AutoSize = true;
            this.m_lblAppData.Location = new System.Drawing.Point(22, 31);
            this.m_lblAppData.Name = "m_lblAppData";
            this.m_lblAppData.Size = new System.Drawing.Size(72, 13);
            this.m_lblAppData.TabIndex = 1;
            this.m_lblAppData.Text = "Data folder:";
            // 
            // m_appDataFolder
            // 
            this.m_appDataFolder.Location = new System.Drawing.Point(23, 50);
            this.m_appDataFolder.Name = "m_appDataFolder";
            this.m_appDataFolder.ReadOnly = true;
            this.m_appDataFolder.Size = new System.Drawing.Size(276, 20);
            this.m_appDataFolder.TabIndex = 0;
            // 
            // m_btnOk
            // 
            this.m_btnOk.Location = new System.Drawing.Point(79, 344);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size(75, 23);
            this.m_btnOk.TabIndex = 1;
            this.m_btnOk.Text = "OK";
            this.m_btnOk.UseVisualStyleBackColor = true;
            this.m_btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(176, 344);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 3;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // m_cmbFontSize
            // 
            this.m_cmbFontSize.FormattingEnabled = true;
            this.m_cmbFontSize.Items.AddRange(new object[] {
            "Small",
            "Medium",
            "Large"});
            this.m_cmbFontSize.Location = new System.Drawing.Point(100, 274);
            this.m_cmbFontSize.Name = "m_cmbFontSize";
            this.m_cmbFontSize.Size = new System.Drawing.Size(188, 21);
            this.m_cmbFontSize.TabIndex = 2;
            // 
            // m_lblFontSize
            // 
            this.m_lblFontSize.AutoSize = true;
            this.m_lblFontSize.Location = new System.Drawing.Point(32, 277);
            this.m_lblFontSize.Name = "m_lblFontSize";
            this.m_lblFontSize.Size = new System.Drawing.Size(51, 13);
            this.m_lblFontSize.TabIndex = 3;
            this.m_lblFontSize.Text = "Font size:";
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(330, 381);
            this.ControlBox = false;
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOk);
            this.Controls.Add(this.m_tabs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.SettingsForm_Load);
            this.m_tabs.ResumeLayout(false);
            this.m_tabTasks.ResumeLayout(false);
            this.m_grpSubTaskColor.ResumeLayout(false);
            this.m_grpSubTaskColor.PerformLayout();
            this.m_grpDefaultFilter.ResumeLayout(false);
            this.m_grpDefaultFilter.PerformLayout();
            this.m_tabCalendar.ResumeLayout(false);
            this.m_tabCalendar.PerformLayout();
            this.m_grpWorkHours.ResumeLayout(false);
            this.m_grpWorkHours.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lunchTime)).EndInit();
            this.m_grpCalendarColor.ResumeLayout(false);
            this.m_grpCalendarColor.PerformLayout();
            this.m_tabGeneral.ResumeLayout(false);
            this.m_tabGeneral.PerformLayout();
            this.m_grpWindow.ResumeLayout(false);
            this.m_grpWindow.PerformLayout();
            this.m_grpTaskPanel.ResumeLayout(false);
            this.m_grpTaskPanel.PerformLayout();
            this.m_tabUser.ResumeLayout(false);
            this.m_tabUser.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
