/*
 * Shows the task being timed in a borderless bar derived from ApplicationDesktopToolbar, and lets
 * the user switch tasks from three drop-downs: basic open tasks, recently used tasks and today's
 * to-do list. On Load it finds the owner's EnterTime MDI child, loads open tasks and activity
 * types from the database and fills the combos. Switching, ending or changing the activity type
 * all go through enterTimeForm, which holds the active time entry. The bar copies that entry into
 * currentTimeEntry and redraws its label, tooltips and activity selection in
 * UpdateCurrentTaskDisplay.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App;
using DataAccess;
using TaskTracker.DatabaseObjects;
using TaskTracker.Forms;
using ShellLib;

namespace TaskTracker.Forms
{
	public class TaskBar : ApplicationDesktopToolbar
	{
		#region Fields
		private System.Windows.Forms.Button minimizeButton;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label taskLabel;
		private System.Windows.Forms.ComboBox toDoComboBox;
		private System.Windows.Forms.ComboBox recentTasksComboBox;
		private System.Windows.Forms.ComboBox basicTasksComboBox;
		private System.Windows.Forms.Label otherTasksLabel;
		private System.Windows.Forms.Label goBackLabel;
		private System.Windows.Forms.Label clickEntryLabel;
		private System.Windows.Forms.ToolTip toolTip;
		/// <summary>
		/// Open tasks, loaded once in Load; used to look up the current entry's task and to fill
		/// the basic and to-do combos, while the recent combo loads its own Tasks.
		/// </summary>
		private Tasks tasks = new Tasks();
		private ListBoxSynchronizer toDoList = new ListBoxSynchronizer();
		private System.Windows.Forms.Button endButton;
		private EnterTime enterTimeForm;
		/// <summary>
		/// Null means nothing is being timed; the display then shows the error text and disables
		/// the activity combo.
		/// </summary>
		private TaskTracker.DatabaseObjects.TimeEntry currentTimeEntry;
		private System.Windows.Forms.ComboBox activityTypeComboBox;
		private ActivityTypes activityTypes = new ActivityTypes();
		/// <summary>
		/// Window state the owner is given back when the bar is closed; the caller must set it
		/// through ParentsWindowState.
		/// </summary>
		private System.Windows.Forms.FormWindowState parentsWindowState;
		private System.Windows.Forms.ImageList imageList;
		#endregion

		#region Constructors and Destructor

		public TaskBar()
		{
			InitializeComponent();
		}
		#endregion

		private void TaskBar_Load(object sender, System.EventArgs e)
		{
			// Owner must be set before Load. SwitchToTask, endButton_Click and the activity type
			// change all call enterTimeForm, so they rely on the EnterTime MDI child being found
			// here.
			for (int i = 0; i <= Owner.MdiChildren.GetUpperBound(0); i++)
			{
				if (Owner.MdiChildren[i] is EnterTime)
				{
					enterTimeForm = (EnterTime) Owner.MdiChildren[i];
				}
			}
			tasks.LoadTasksFromDB( TaskStatusFilter.Open );
			activityTypes.LoadActivityTypesFromDB();
			activityTypes.FillActivityTypeCombo(activityTypeComboBox);
			FillBasicTasksCombo();
			FillRecentTasksCombo();
			FillToDoCombo();
			UpdateCurrentTaskDisplay();
		}

		public TaskTracker.DatabaseObjects.TimeEntry CurrentTimeEntry {
			get { return currentTimeEntry; }
			set { currentTimeEntry = value; }
		}

		public System.Windows.Forms.FormWindowState ParentsWindowState {
			get { return parentsWindowState; }
			set { parentsWindowState = value; }
		}

		private void UpdateCurrentTaskDisplay()
		{
			if  (currentTimeEntry == null)
			{
				taskLabel.Text = "ERROR: no task found";
				toolTip.SetToolTip(taskLabel,"");
				toolTip.SetToolTip(activityTypeComboBox,"");
				activityTypeComboBox.SelectedIndex = -1;
				activityTypeComboBox.Enabled = false;
			} else
			{
				// If the task's type is not a known activity type, neither the label nor the combo
				// changes. The check reads the task's TaskType, but the selection below uses the
				// entry's TaskType.
				if (activityTypes.ContainsKey(tasks.GetTask(currentTimeEntry.TaskID).TaskType))
				{
					taskLabel.Text = tasks.GetTask(currentTimeEntry.TaskID).Name ;
					activityTypeComboBox.Tag = activityTypes.GetTaskType(currentTimeEntry.TaskType);
					// Linear search for the item equal to the entry's activity type; if none
					// matches, SelectedIndex keeps its old value.
					for (int i=0;i<activityTypeComboBox.Items.Count;i++)
					{
						if ((ActivityType)activityTypeComboBox.Items[i] == activityTypes.GetTaskType(currentTimeEntry.TaskType))
						{
							activityTypeComboBox.SelectedIndex = i;
							break;
						}
					}
					activityTypeComboBox.Enabled = true;

					toolTip.SetToolTip(taskLabel,"Task entry start time: " + currentTimeEntry.StartTime.ToLongTimeString());
					toolTip.SetToolTip(activityTypeComboBox, "Task Type");
				}
			}
		}

		private void FillBasicTasksCombo()
		{
			basicTasksComboBox.Items.Clear();
			foreach (Task task in tasks)
			{
				if (tasks.CheckTaskStatus(task, TaskStatusFilter.Open))
				{
					if (task.Basic)
					{
						int index = basicTasksComboBox.Items.Add(task);
					}
				}
			}
		}

		private void FillRecentTasksCombo()
		{
			Tasks recentTasks = new Tasks();
			recentTasksComboBox.Items.Clear();
			// Reloaded from the database on every call, so a task that was just started can appear
			// in the list.
			recentTasks.LoadRecentTasksFromDB( TaskStatusFilter.Open, 30, 20);
			foreach (Task t in recentTasks)
			{
				int index = recentTasksComboBox.Items.Add(t);
			}
			recentTasksComboBox.Refresh();
		}

		private void FillToDoCombo()
		{
			// With no open tasks the to-do combo is not filled or cleared, so it keeps its earlier
			// contents.
			if (tasks.Count != 0)
			{
				toDoList.LoadToDoListFromDB(DateTime.Now.Date);
				toDoList.FillListBox(toDoComboBox, tasks);
			}
		}

		private void SwitchToTask(Task task)
		{
			enterTimeForm.StartTimer(task);
			// StartTimer replaces the form's active entry, so it must be copied back before the
			// display is redrawn.
			currentTimeEntry = enterTimeForm.activeTimeEntry;
			UpdateCurrentTaskDisplay();
			FillRecentTasksCombo();
		}





		private void minimizeButton_Click(object sender, System.EventArgs e)
		{
			if (Owner != null)
			{
				// Restore the owner first; once closed, the bar cannot do it.
				Owner.WindowState = parentsWindowState;
			}
			Close();
		}

		private void recentTasksComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedItem is null when nothing is selected, as after the list is cleared, so no
			// task is started then.
			if (recentTasksComboBox.SelectedItem != null)
			{
				SwitchToTask((Task) recentTasksComboBox.SelectedItem);
			}
		}

		private void basicTasksComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (basicTasksComboBox.SelectedItem != null)
			{
				SwitchToTask((Task) basicTasksComboBox.SelectedItem); 
			}
		}

		private void toDoComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (toDoComboBox.SelectedItem != null)
			{
				SwitchToTask((Task) toDoComboBox.SelectedItem);
			}
		}

		private void endButton_Click(object sender, System.EventArgs e)
		{
			enterTimeForm.StopTimer();
			// Clearing the entry makes UpdateCurrentTaskDisplay show the no-task state.
			currentTimeEntry = null;
			UpdateCurrentTaskDisplay();
		}

		private void OpenActivityTypeList(object sender, System.EventArgs e)
		{
			// Acts only while an entry runs: it selects that entry's type, then drops the list
			// open.
			if (currentTimeEntry != null)
			{
				activityTypeComboBox.Visible = true;
				activityTypes.SelectComboActivityType(activityTypeComboBox, currentTimeEntry.TaskType);
				UiHelpers.ComboBoxOpenList(activityTypeComboBox, true);
			}
		}

		private void activityTypeComboBox_DropDownClosed(object sender, System.EventArgs e)
		{
			if (currentTimeEntry != null)
			{
				if (activityTypeComboBox.SelectedIndex != -1)
				{
					ActivityType activityType = (ActivityType)activityTypeComboBox.SelectedItem;
					// Only a different type starts a new entry. For example, an entry of type 3
					// with type 5 picked calls StartTimeEntry(5), while picking 3 again does
					// nothing.
					if (currentTimeEntry.TaskType != activityType.ID)
					{
						enterTimeForm.StartTimeEntry(activityType.ID);
						currentTimeEntry = enterTimeForm.activeTimeEntry;
						UpdateCurrentTaskDisplay();
					}
				}
			}
		}

		private void TaskBar_Deactivate(object sender, System.EventArgs e)
		{
			// Losing focus pushes the bar behind other windows.
			this.SendToBack();
		}


		/// <summary>
		/// The components container owns imageList and toolTip, so disposing it releases both.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}



		/// <summary>
		/// Lays out a borderless 800x28 bar that is hidden from the taskbar and at least 640 wide.
		/// Most controls are anchored Top|Right and stay at the right edge on resize, while
		/// taskLabel also stretches.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskBar));
			this.minimizeButton = new System.Windows.Forms.Button();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.taskLabel = new System.Windows.Forms.Label();
			this.toDoComboBox = new System.Windows.Forms.ComboBox();
			this.recentTasksComboBox = new System.Windows.Forms.ComboBox();
			this.basicTasksComboBox = new System.Windows.Forms.ComboBox();
			this.otherTasksLabel = new System.Windows.Forms.Label();
			this.goBackLabel = new System.Windows.Forms.Label();
			this.clickEntryLabel = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.endButton = new System.Windows.Forms.Button();
			this.activityTypeComboBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// minimizeButton
			// 
			this.minimizeButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.minimizeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.minimizeButton.ImageIndex = 0;
			this.minimizeButton.ImageList = this.imageList;
			this.minimizeButton.Location = new System.Drawing.Point(770, 2);
			this.minimizeButton.Name = "minimizeButton";
			this.minimizeButton.Size = new System.Drawing.Size(26, 23);
			this.minimizeButton.TabIndex = 0;
			this.toolTip.SetToolTip(this.minimizeButton, "Minimize");
			this.minimizeButton.UseVisualStyleBackColor = true;
			this.minimizeButton.Click += new System.EventHandler(this.minimizeButton_Click);
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "DownArrow.ico");
			// 
			// taskLabel
			// 
			this.taskLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.taskLabel.BackColor = System.Drawing.SystemColors.Window;
			this.taskLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.taskLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.taskLabel.Location = new System.Drawing.Point(6, 4);
			this.taskLabel.Name = "taskLabel";
			this.taskLabel.Size = new System.Drawing.Size(140, 20);
			this.taskLabel.TabIndex = 1;
			this.taskLabel.Text = "ERROR: no task found";
			this.taskLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toDoComboBox
			// 
			this.toDoComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.toDoComboBox.DisplayMember = "Name";
			this.toDoComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.toDoComboBox.FormattingEnabled = true;
			this.toDoComboBox.Location = new System.Drawing.Point(628, 3);
			this.toDoComboBox.Name = "toDoComboBox";
			this.toDoComboBox.Size = new System.Drawing.Size(139, 21);
			this.toDoComboBox.TabIndex = 2;
			this.toolTip.SetToolTip(this.toDoComboBox, "Time Entries entered for today, click to edit");
			this.toDoComboBox.ValueMember = "ID";
			this.toDoComboBox.SelectedIndexChanged += new System.EventHandler(this.toDoComboBox_SelectedIndexChanged);
			// 
			// recentTasksComboBox
			// 
			this.recentTasksComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.recentTasksComboBox.DisplayMember = "Name";
			this.recentTasksComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.recentTasksComboBox.FormattingEnabled = true;
			this.recentTasksComboBox.Location = new System.Drawing.Point(485, 3);
			this.recentTasksComboBox.Name = "recentTasksComboBox";
			this.recentTasksComboBox.Size = new System.Drawing.Size(139, 21);
			this.recentTasksComboBox.TabIndex = 3;
			this.toolTip.SetToolTip(this.recentTasksComboBox, "Time Entries entered for today, click to edit");
			this.recentTasksComboBox.ValueMember = "ID";
			this.recentTasksComboBox.SelectedIndexChanged += new System.EventHandler(this.recentTasksComboBox_SelectedIndexChanged);
			// 
			// basicTasksComboBox
			// 
			this.basicTasksComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.basicTasksComboBox.DisplayMember = "Name";
			this.basicTasksComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.basicTasksComboBox.FormattingEnabled = true;
			this.basicTasksComboBox.Location = new System.Drawing.Point(342, 3);
			this.basicTasksComboBox.Name = "basicTasksComboBox";
			this.basicTasksComboBox.Size = new System.Drawing.Size(139, 21);
			this.basicTasksComboBox.TabIndex = 4;
			this.basicTasksComboBox.Text = "Access Test";
			this.toolTip.SetToolTip(this.basicTasksComboBox, "Time Entries entered for today, click to edit");
			this.basicTasksComboBox.ValueMember = "ID";
			this.basicTasksComboBox.SelectedIndexChanged += new System.EventHandler(this.basicTasksComboBox_SelectedIndexChanged);
			// 
			// otherTasksLabel
			// 
			this.otherTasksLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.otherTasksLabel.BackColor = System.Drawing.SystemColors.Window;
			this.otherTasksLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.otherTasksLabel.Location = new System.Drawing.Point(343, 4);
			this.otherTasksLabel.Name = "otherTasksLabel";
			this.otherTasksLabel.Size = new System.Drawing.Size(117, 20);
			this.otherTasksLabel.TabIndex = 5;
			this.otherTasksLabel.Text = "see other tasks:";
			this.otherTasksLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.otherTasksLabel, "Time Entries entered for today, click to edit");
			// 
			// goBackLabel
			// 
			this.goBackLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.goBackLabel.BackColor = System.Drawing.SystemColors.Window;
			this.goBackLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.goBackLabel.Location = new System.Drawing.Point(487, 4);
			this.goBackLabel.Name = "goBackLabel";
			this.goBackLabel.Size = new System.Drawing.Size(117, 20);
			this.goBackLabel.TabIndex = 6;
			this.goBackLabel.Text = "or go back <-";
			this.goBackLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.goBackLabel, "Time Entries entered for today, click to edit");
			// 
			// clickEntryLabel
			// 
			this.clickEntryLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.clickEntryLabel.BackColor = System.Drawing.SystemColors.Window;
			this.clickEntryLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.clickEntryLabel.Location = new System.Drawing.Point(630, 4);
			this.clickEntryLabel.Name = "clickEntryLabel";
			this.clickEntryLabel.Size = new System.Drawing.Size(117, 20);
			this.clickEntryLabel.TabIndex = 7;
			this.clickEntryLabel.Text = "click an entry:";
			this.clickEntryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.clickEntryLabel, "Time Entries entered for today, click to edit");
			// 
			// toolTip
			// 
			this.toolTip.AutoPopDelay = 5000;
			this.toolTip.InitialDelay = 500;
			this.toolTip.ReshowDelay = 100;
			// 
			// endButton
			// 
			this.endButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.endButton.Location = new System.Drawing.Point(300, 2);
			this.endButton.Name = "endButton";
			this.endButton.Size = new System.Drawing.Size(39, 23);
			this.endButton.TabIndex = 9;
			this.endButton.Text = "End";
			this.toolTip.SetToolTip(this.endButton, "Stops entering of a task again");
			this.endButton.UseVisualStyleBackColor = true;
			this.endButton.Click += new System.EventHandler(this.endButton_Click);
			// 
			// activityTypeComboBox
			// 
			this.activityTypeComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.activityTypeComboBox.FormattingEnabled = true;
			this.activityTypeComboBox.Location = new System.Drawing.Point(152, 3);
			this.activityTypeComboBox.Name = "activityTypeComboBox";
			this.activityTypeComboBox.Size = new System.Drawing.Size(143, 21);
			this.activityTypeComboBox.TabIndex = 11;
			this.activityTypeComboBox.DropDownClosed += new System.EventHandler(this.activityTypeComboBox_DropDownClosed);
			// 
			// TaskBar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.ClientSize = new System.Drawing.Size(800, 28);
			this.ControlBox = false;
			this.Controls.Add(this.activityTypeComboBox);
			this.Controls.Add(this.endButton);
			this.Controls.Add(this.clickEntryLabel);
			this.Controls.Add(this.goBackLabel);
			this.Controls.Add(this.otherTasksLabel);
			this.Controls.Add(this.basicTasksComboBox);
			this.Controls.Add(this.recentTasksComboBox);
			this.Controls.Add(this.toDoComboBox);
			this.Controls.Add(this.taskLabel);
			this.Controls.Add(this.minimizeButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(640, 28);
			this.Name = "TaskBar";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Deactivate += new System.EventHandler(this.TaskBar_Deactivate);
			this.Load += new System.EventHandler(this.TaskBar_Load);
			this.ResumeLayout(false);

		}
	}
}
