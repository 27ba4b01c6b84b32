/*
 * Shows a report for one task and every task below it in a ReportViewer, in one of two layouts
 * chosen in a combo box and limited by a start and end date. On load the combo is filled from the
 * report-type enum, and the viewer's own Load event selects the matching entry and draws the first
 * report; the Refresh button redraws it. Both report paths gather the task ID plus its descendants
 * and fetch a DataSet for the date range. They then take the user name from a settings file or the
 * Windows login, and pass the data and three header parameters to ReportHelper.ConfigureReport.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

using App;
using JobTrackingControls;
using TaskTracker;
using TaskTracker.DatabaseObjects;
using TaskTracker.Reports;

namespace TaskTracker.Forms
{
	public class TaskReportForm : Form
	{
		#region Private Fields
		/// <summary>
		/// Decides which path RefreshReport runs; a value other than Time_Entry or Activity draws
		/// nothing.
		/// </summary>
		private TaskReportType reportType;
		/// <summary>
		/// Root task of the report; when it is null the title is left as set in the designer and
		/// the activity report does nothing.
		/// </summary>
		private TaskTracker.DatabaseObjects.Task dialogTask;
		private System.ComponentModel.IContainer components;
		private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
		private System.Windows.Forms.Panel pnlReportOptions;
		private System.Windows.Forms.ComboBox cbReportingOptions;
		private System.Windows.Forms.Label lblReportType;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Panel pnlTimeRange;
		private JobTrackingControls.TimeRangeControl timeRange;
		private System.Windows.Forms.SplitContainer splitContainer;
		#endregion Private Fields

		#region Public Constructor
		/// <summary>
		/// Set ReportType before the form is shown, since the Load handlers read it to fill and
		/// select the combo.
		/// </summary>
		public TaskReportForm(TaskTracker.DatabaseObjects.Task DialogTask)
		{
			dialogTask = DialogTask;

			InitializeComponent();
		}
		#endregion Public Constructor

		#region Properties
		public TaskReportType ReportType
		{
			get { return reportType; }
			set { reportType = value; }
		}
		public TaskTracker.DatabaseObjects.Task DialogTask
		{
			get { return dialogTask; }
		}
		#endregion Properties

		#region Event Handlers
		private void TaskReportForm_Load(object sender, EventArgs e)
		{
			if ( dialogTask != null )
			{
				this.Text = "Task - " + dialogTask.Name;
			}

			UiHelpers.FillComboFromEnum(cbReportingOptions, typeof(TaskReportType), (int)(reportType));
		}
		private void cbReportingOptions_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only records the choice; the report is redrawn when Refresh is clicked.
			reportType = (TaskReportType)(((NamedInteger)cbReportingOptions.SelectedItem).Value);
		}
		private void reportViewer_Load(object sender, EventArgs e)
		{
			// The combo is sorted, so the matching item is found by its value rather than by enum
			// position.
			SetReportSelectionIndex();

			RefreshReport();
		}
		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			// The license check runs only on days whose day of year is a multiple of 5, e.g. day
			// 40 but not day 41; on other days the report refreshes at once.
			if ( DateTime.Now.DayOfYear % 5 == 0 )
			{
				bool validate = true;
				LicenseValidator validator = new LicenseValidator(DisplayMode.Compact,
																  UiHelpers.LicenseKeyFile(),
																  UiHelpers.ValidationKey());

				// Passes only when ValidateLicense returns true and LicenseStatus has no flags
				// set.
				if ( validator.ValidateLicense() )
				{
					if ( validator.LicenseStatus != PropertyFlags.None )
					{
						validate = false;
					}
				}
				else
				{
					validate = false;
				}

				// When the check fails or the license status reports a problem, only the reminder
				// is shown and the report is left as it was.
				if ( !validate )
				{
					DialogResult dr = MessageBox.Show("You will need to renew your license soon. Please send your serial number file to 'Morgan' and request a new license key.", "Renew License Reminder");
					return;
				}
			}

			RefreshReport();
		}
		#endregion Event Handlers

		#region Non-Public Methods
		/// <summary>
		/// Linear search for the item whose value equals reportType; if none matches, the current
		/// selection is kept.
		/// </summary>
		private void SetReportSelectionIndex()
		{
			for ( int comboIndex = 0; comboIndex < cbReportingOptions.Items.Count; comboIndex++ )
			{
				if ( (TaskReportType)(((NamedInteger)cbReportingOptions.Items[comboIndex]).Value) == reportType )
				{
					cbReportingOptions.SelectedIndex = comboIndex;
					break;
				}
			}
		}
		protected override void Dispose(bool disposing)
		{
			if ( disposing && (components != null) )
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
		private void RefreshReport()
		{
			if ( reportType == TaskReportType.Time_Entry )
			{
				UpdateReportData();
			}
			else if ( reportType == TaskReportType.Activity )
			{
				UpdateActivityReport();
			}
		}
		private void UpdateActivityReport()
		{
			if ( dialogTask != null )
			{
				DateTime startDate = timeRange.Start;
				DateTime endDate = timeRange.End;

				// Collect the task ID and all child task IDs below it in a list
				ArrayList taskIDs = new ArrayList();
				taskIDs.Add(dialogTask.ID);
				// The list starts with the root ID and is extended by reference; it is later
				// converted with ToArray(typeof(int)), so every entry must be an int or the
				// conversion throws.
				DataAccess.DataAccess.GetTaskChildren(ref taskIDs, dialogTask.ID);

				DataSet dataSet = DataAccess.DataAccess.GetTaskTimeSpentGroupedByActivity((int[])(taskIDs.ToArray(typeof(int))), startDate, endDate);

				// A null DataSet leaves the viewer showing whatever it showed before.
				if ( dataSet != null )
				{
					string userName = string.Empty;
					Settings settings = new Settings();
					// Settings are reread from settings.xml in the user's app-data folder on each
					// refresh; an empty UserName falls back to the Windows account name.
					settings = (Settings)(DataAccess.DataAccess.GetObjectFromFile(settings, settings.GetType(), Application.UserAppDataPath + "/settings.xml"));

					if ( string.IsNullOrEmpty(settings.UserName) )
					{
						userName = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
					}
					else
					{
						userName = settings.UserName;
					}

					string dateRange = "All";

					// The label stays All only when both dates equal the control's minimum and
					// maximum; moving either one, e.g. only the end date, gives "start to end" in
					// the short date format.
					if ( (startDate.Date != DateTime.Parse(timeRange.MinDateString))
						 || (endDate.Date != DateTime.Parse(timeRange.MaxDateString)) )
					{
						dateRange = startDate.ToString("d") + " to " + endDate.ToString("d");
					}

					List<ReportUpdateDefinition> parameters = new List<ReportUpdateDefinition>();
					parameters.Add(new ReportUpdateDefinition(ReportHelper.DefaultReportDataSetName, "FormHeader", dialogTask.Name));
					parameters.Add(new ReportUpdateDefinition(ReportHelper.DefaultReportDataSetName, "DateRange", dateRange));
					parameters.Add(new ReportUpdateDefinition(ReportHelper.DefaultReportDataSetName, "User", userName));

					// Passes the embedded report name, the data, a data-source name and the
					// FormHeader, DateRange and User parameters before the viewer is redrawn.
					ReportHelper.ConfigureReport(reportViewer, "TaskTracker.Reports.ActivityTasksByTaskID.rdlc", dataSet, "ProjectDataSet_GetActivityTasksByTaskID", parameters);

					reportViewer.RefreshReport();
				}
			}
		}
		/// <summary>
		/// Time-entry counterpart of UpdateActivityReport, with the same ID gathering, date label
		/// and user lookup but a different query and layout; it requires dialogTask to be non-null.
		/// </summary>
		private void UpdateReportData()
		{
			DateTime startDate = timeRange.Start;
			DateTime endDate = timeRange.End;

			ArrayList taskIDs = new ArrayList();
			taskIDs.Add(dialogTask.ID);
			DataAccess.DataAccess.GetTaskChildren(ref taskIDs, dialogTask.ID);

			DataSet dataSet = DataAccess.DataAccess.GetTimeEntriesByTaskIDReportFormat((int[])(taskIDs.ToArray(typeof(int))), startDate, endDate);

			if ( dataSet != null )
			{
				string dateRange = "All";

				if ( (startDate.Date != DateTime.Parse(timeRange.MinDateString))
					 || (endDate.Date != DateTime.Parse(timeRange.MaxDateString)) )
				{
					dateRange = startDate.ToString("d") + " to " + endDate.ToString("d");
				}

				string userName = string.Empty;
				Settings settings = new Settings();
				settings = (Settings)(DataAccess.DataAccess.GetObjectFromFile(settings, settings.GetType(), Application.UserAppDataPath + "/settings.xml"));

				if ( string.IsNullOrEmpty(settings.UserName) )
				{
					userName = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
				}
				else
				{
					userName = settings.UserName;
				}

				List<ReportUpdateDefinition> parameters = new List<ReportUpdateDefinition>();
				parameters.Add(new ReportUpdateDefinition(ReportHelper.DefaultReportDataSetName, "FormHeader", dialogTask.Name));
				parameters.Add(new ReportUpdateDefinition(ReportHelper.DefaultReportDataSetName, "DateRange", dateRange));
				parameters.Add(new ReportUpdateDefinition(ReportHelper.DefaultReportDataSetName, "User", userName));

				ReportHelper.ConfigureReport(reportViewer, "TaskTracker.Reports.TaskDetails.rdlc", dataSet, "ProjectDataSet_GetReportTimeEntriesByTaskID", parameters);

				reportViewer.RefreshReport();
			}
		}
		#endregion Non-Public Methods

		#region Windows Form Designer generated code
		/// <summary>
		/// Places the option and time-range panels in the left pane of a split container and the
		/// report viewer in the right, and wires the form, combo, button and viewer events.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskReportForm));
			this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
			this.pnlReportOptions = new System.Windows.Forms.Panel();
			this.cbReportingOptions = new System.Windows.Forms.ComboBox();
			this.lblReportType = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.pnlTimeRange = new System.Windows.Forms.Panel();
			this.timeRange = new JobTrackingControls.TimeRangeControl();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.pnlReportOptions.SuspendLayout();
			this.pnlTimeRange.SuspendLayout();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// reportViewer
			// 
			this.reportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportViewer.Location = new System.Drawing.Point(7, 7);
			this.reportViewer.Name = "reportViewer";
			this.reportViewer.ShowDocumentMapButton = false;
			this.reportViewer.Size = new System.Drawing.Size(586, 493);
			this.reportViewer.TabIndex = 13;
			this.reportViewer.Load += new System.EventHandler(this.reportViewer_Load);
			// 
			// pnlReportOptions
			// 
			this.pnlReportOptions.BackColor = System.Drawing.SystemColors.Control;
			this.pnlReportOptions.Controls.Add(this.cbReportingOptions);
			this.pnlReportOptions.Controls.Add(this.lblReportType);
			this.pnlReportOptions.Controls.Add(this.btnClose);
			this.pnlReportOptions.Controls.Add(this.btnRefresh);
			this.pnlReportOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlReportOptions.Location = new System.Drawing.Point(0, 0);
			this.pnlReportOptions.Name = "pnlReportOptions";
			this.pnlReportOptions.Size = new System.Drawing.Size(196, 93);
			this.pnlReportOptions.TabIndex = 14;
			// 
			// cbReportingOptions
			// 
			this.cbReportingOptions.FormattingEnabled = true;
			this.cbReportingOptions.Location = new System.Drawing.Point(8, 29);
			this.cbReportingOptions.Name = "cbReportingOptions";
			this.cbReportingOptions.Size = new System.Drawing.Size(175, 21);
			this.cbReportingOptions.Sorted = true;
			this.cbReportingOptions.TabIndex = 1;
			this.cbReportingOptions.SelectedIndexChanged += new System.EventHandler(this.cbReportingOptions_SelectedIndexChanged);
			// 
			// lblReportType
			// 
			this.lblReportType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblReportType.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblReportType.Location = new System.Drawing.Point(8, 5);
			this.lblReportType.Name = "lblReportType";
			this.lblReportType.Size = new System.Drawing.Size(100, 21);
			this.lblReportType.TabIndex = 0;
			this.lblReportType.Text = "Report Type:";
			this.lblReportType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(96, 56);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Location = new System.Drawing.Point(15, 56);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(75, 23);
			this.btnRefresh.TabIndex = 0;
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// pnlTimeRange
			// 
			this.pnlTimeRange.Controls.Add(this.timeRange);
			this.pnlTimeRange.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTimeRange.Location = new System.Drawing.Point(0, 93);
			this.pnlTimeRange.Name = "pnlTimeRange";
			this.pnlTimeRange.Padding = new System.Windows.Forms.Padding(7);
			this.pnlTimeRange.Size = new System.Drawing.Size(196, 198);
			this.pnlTimeRange.TabIndex = 15;
			// 
			// timeRange
			// 
			this.timeRange.Dock = System.Windows.Forms.DockStyle.Fill;
			this.timeRange.LayoutOrientation = JobTrackingControls.TimeRangeControl.LayoutDirection.Vertical;
			this.timeRange.Location = new System.Drawing.Point(7, 7);
			this.timeRange.Name = "timeRange";
			this.timeRange.Size = new System.Drawing.Size(182, 184);
			this.timeRange.TabIndex = 0;
			// 
			// splitContainer
			// 
			this.splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.Location = new System.Drawing.Point(0, 0);
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Panel1.Controls.Add(this.pnlTimeRange);
			this.splitContainer.Panel1.Controls.Add(this.pnlReportOptions);
			this.splitContainer.Panel2.Controls.Add(this.reportViewer);
			this.splitContainer.Panel2.Padding = new System.Windows.Forms.Padding(7);
			this.splitContainer.Size = new System.Drawing.Size(808, 511);
			this.splitContainer.SplitterDistance = 200;
			this.splitContainer.TabIndex = 16;
			this.splitContainer.TabStop = false;
			// 
			// TaskReportForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(808, 511);
			this.Controls.Add(this.splitContainer);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "TaskReportForm";
			this.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ShowInTaskbar = false;
			this.Text = "Task Report";
			this.Load += new System.EventHandler(this.TaskReportForm_Load);
			this.pnlReportOptions.ResumeLayout(false);
			this.pnlTimeRange.ResumeLayout(false);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion Windows Form Designer generated code
	}
}
