using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using App;
using TaskTracker.DatabaseObjects;

namespace TaskTracker.Forms
{
	/// <summary>
	/// The main window. It reads the settings and opens the database in the per-user folder, hosts
	/// EnterTime and the reports as maximised MDI children, and opens the settings and the task bar
	/// from its menu, into which EnterTime merges its own menus.
	/// </summary>
	public class ParentForm : Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MenuStrip mainMenu;
		private System.Windows.Forms.ToolStripMenuItem fileMenu;
		private System.Windows.Forms.ToolStripMenuItem settingsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem taskBarMenuItem;
		private System.Windows.Forms.ToolStripSeparator fileMenuSeparator;
		private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
		private System.Windows.Forms.ToolStripMenuItem reportsMenuItem;

		/// <summary>
		/// The settings file is the one SettingsForm writes; the database lives beside it.
		/// </summary>
		private string settingsFile = Application.UserAppDataPath + @"\settings.xml";
		private string databaseFile = Application.UserAppDataPath + @"\TaskTracker.mdb";
		private Settings programSettings;
		private EnterTime enterTime;
		private ReportForm reportForm;
		/// <summary>
		/// The running time entry as EnterTime last announced it; null while nothing is timed.
		/// </summary>
		private TimeEntry currentTimeEntry;

		#region Constructors and Destructor

		/// <summary>
		/// Points the log at the per-user folder, loads the settings and opens the database, so
		/// both are ready before any child form loads.
		/// </summary>
		public ParentForm()
		{
			InitializeComponent();
			LogWriter.LogWriter.SetLogPath(Application.UserAppDataPath);
			programSettings = (Settings)DataAccess.DataAccess.GetObjectFromFile(new Settings(), typeof(Settings), settingsFile);
			// A missing file keeps the new object's defaults; a file that cannot be read gives null.
			if (programSettings == null) programSettings = new Settings();
			DataAccess.DataAccess.SetConnectionString(databaseFile, string.Empty, string.Empty);
			// Maintenance backs up and compacts the database while it is closed. On the first start
			// there is nothing to maintain, and opening creates the database.
			if (File.Exists(databaseFile)) DataAccess.DataAccess.PerformDBMaintenance();
			DataAccess.DataAccess.OpenConnection();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		/// <summary>
		/// The settings read at start, replaced by what the settings dialog holds when it closes.
		/// </summary>
		public Settings ProgramSettings
		{
			get { return programSettings; }
		}

		/// <summary>
		/// Brings the given child to the front. The report window is created the first time.
		/// </summary>
		public void ShowForm(ChildForm childForm)
		{
			Form form = enterTime;
			if (childForm == ChildForm.Report)
			{
				if (reportForm == null)
				{
					reportForm = new ReportForm();
					reportForm.MdiParent = this;
				}
				form = reportForm;
			}
			form.Show();
			form.Activate();
		}

		private void ParentForm_Load(object sender, EventArgs e)
		{
			enterTime = new EnterTime();
			enterTime.MdiParent = this;
			enterTime.CurrentTaskChanged += new EventCurrentTaskChangedEventHandler(enterTime_CurrentTaskChanged);
			ShowForm(ChildForm.TimeEntry);
			// The window and EnterTime's tagged split containers get their saved layout back.
			if (programSettings.SavePanelSettings) new PanelSettingsManager().RestorePanelSettings(this);
		}

		private void ParentForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (programSettings.SavePanelSettings) new PanelSettingsManager().SavePanelSettings(this);
		}

		private void ParentForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			DataAccess.DataAccess.CloseConnection();
		}

		private void enterTime_CurrentTaskChanged(object sender, Task task, TimeEntryObjectEventArgs e)
		{
			// A stopped timer is announced with no task and no entry.
			currentTimeEntry = (e == null) ? null : e.TimeEntry;
		}

		private void settingsMenuItem_Click(object sender, EventArgs e)
		{
			SettingsForm settingsForm = new SettingsForm();
			// OK has saved the changed settings to the file; they take effect in EnterTime now.
			if (settingsForm.ShowDialog() == DialogResult.OK)
			{
				programSettings = settingsForm.ProgramSettings;
				enterTime.SetCalendarColorSetting((CalendarColor)programSettings.CalColorMode);
				enterTime.SetCalendarDaysToShow(programSettings.CalendarShowWeekends);
				enterTime.SetWorkingHours(programSettings.WorkingHourStartMinute, programSettings.WorkingHourEndMinute);
				enterTime.ReloadData();
			}
			settingsForm.Dispose();
		}

		private void taskBarMenuItem_Click(object sender, EventArgs e)
		{
			// The bar finds EnterTime among its owner's MDI children while it loads, and its
			// minimise button gives this window back the state it has now.
			TaskBar taskBar = new TaskBar();
			taskBar.Owner = this;
			taskBar.CurrentTimeEntry = currentTimeEntry;
			taskBar.ParentsWindowState = WindowState;
			WindowState = FormWindowState.Minimized;
			taskBar.Show();
		}

		private void exitMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void reportsMenuItem_Click(object sender, EventArgs e)
		{
			ShowForm(ChildForm.Report);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParentForm));
			this.mainMenu = new System.Windows.Forms.MenuStrip();
			this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.taskBarMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fileMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.reportsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mainMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileMenu,
			this.reportsMenuItem});
			this.mainMenu.Location = new System.Drawing.Point(0, 0);
			this.mainMenu.Name = "mainMenu";
			this.mainMenu.Size = new System.Drawing.Size(840, 24);
			this.mainMenu.TabIndex = 0;
			// 
			// fileMenu
			// 
			this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.settingsMenuItem,
			this.taskBarMenuItem,
			this.fileMenuSeparator,
			this.exitMenuItem});
			this.fileMenu.Name = "fileMenu";
			this.fileMenu.Size = new System.Drawing.Size(37, 20);
			this.fileMenu.Text = "&File";
			// 
			// settingsMenuItem
			// 
			this.settingsMenuItem.Name = "settingsMenuItem";
			this.settingsMenuItem.Size = new System.Drawing.Size(152, 22);
			this.settingsMenuItem.Text = "&Settings...";
			this.settingsMenuItem.Click += new System.EventHandler(this.settingsMenuItem_Click);
			// 
			// taskBarMenuItem
			// 
			this.taskBarMenuItem.Name = "taskBarMenuItem";
			this.taskBarMenuItem.Size = new System.Drawing.Size(152, 22);
			this.taskBarMenuItem.Text = "&Task Bar";
			this.taskBarMenuItem.Click += new System.EventHandler(this.taskBarMenuItem_Click);
			// 
			// fileMenuSeparator
			// 
			this.fileMenuSeparator.Name = "fileMenuSeparator";
			this.fileMenuSeparator.Size = new System.Drawing.Size(149, 6);
			// 
			// exitMenuItem
			// 
			this.exitMenuItem.Name = "exitMenuItem";
			this.exitMenuItem.Size = new System.Drawing.Size(152, 22);
			this.exitMenuItem.Text = "E&xit";
			this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
			// 
			// reportsMenuItem
			// 
			this.reportsMenuItem.Name = "reportsMenuItem";
			this.reportsMenuItem.Size = new System.Drawing.Size(59, 20);
			this.reportsMenuItem.Text = "&Reports";
			this.reportsMenuItem.Click += new System.EventHandler(this.reportsMenuItem_Click);
			// 
			// ParentForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(840, 620);
			this.Controls.Add(this.mainMenu);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.mainMenu;
			this.Name = "ParentForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Tag = App.PanelSettingsManager.TrackPanelSettingsMarker;
			this.Text = "TaskTracker";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ParentForm_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ParentForm_FormClosed);
			this.Load += new System.EventHandler(this.ParentForm_Load);
			this.mainMenu.ResumeLayout(false);
			this.mainMenu.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
