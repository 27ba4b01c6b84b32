using System;
using System.Diagnostics;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using JobTrackingControls;
using JobTrackingControls.Calendar;
using LogWriter;
using System.Security.Principal;
using App;

namespace TaskTracker
{
	public partial class EnterTime : System.Windows.Forms.Form
	{
		/// <summary>
		/// Builds and wires every control with layout suspended, so layout runs once at the end.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			JobTrackingControls.Calendar.DrawTool drawTool = new JobTrackingControls.Calendar.DrawTool();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnterTime));
			calendarDayView = new JobTrackingControls.Calendar.DayView();
			calendarContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
			newEntryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			deleteEntryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			editEntryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			splitEntryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			startEntryTaskMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			fileMenuSeparatorThree = new System.Windows.Forms.ToolStripSeparator();
			addFutureEntryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			fileMenuSeparatorFive = new System.Windows.Forms.ToolStripSeparator();
			copyEntryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			pasteEntryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			treeContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
			treeMenuStart = new System.Windows.Forms.ToolStripMenuItem();
			treeMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
			treeMenuNewTask = new System.Windows.Forms.ToolStripMenuItem();
			treeMenuNewSubTask = new System.Windows.Forms.ToolStripMenuItem();
			treeMenuEdit = new System.Windows.Forms.ToolStripMenuItem();
			treeMenuStatus = new System.Windows.Forms.ToolStripMenuItem();
			treeMenuCancel = new System.Windows.Forms.ToolStripMenuItem();
			treeMenuFinish = new System.Windows.Forms.ToolStripMenuItem();
			treeMenuReopen = new System.Windows.Forms.ToolStripMenuItem();
			fileMenuSeparatorOne = new System.Windows.Forms.ToolStripSeparator();
			treeMenuTimeEntryReport = new System.Windows.Forms.ToolStripMenuItem();
			treeMenuActivityReport = new System.Windows.Forms.ToolStripMenuItem();
			toolsMenuSeparatorThree = new System.Windows.Forms.ToolStripSeparator();
			treeMenuCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
			treeMenuExpandAll = new System.Windows.Forms.ToolStripMenuItem();
			toolTip = new System.Windows.Forms.ToolTip(components);
			activityList = new System.Windows.Forms.ListBox();
			listContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
			listMenuStart = new System.Windows.Forms.ToolStripMenuItem();
			toolsMenuSeparatorOne = new System.Windows.Forms.ToolStripSeparator();
			listMenuAdd = new System.Windows.Forms.ToolStripMenuItem();
			listMenuEdit = new System.Windows.Forms.ToolStripMenuItem();
			listMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
			fileMenuSeparatorTwo = new System.Windows.Forms.ToolStripSeparator();
			listMenuTimeEntryReport = new System.Windows.Forms.ToolStripMenuItem();
			listMenuActivityReport = new System.Windows.Forms.ToolStripMenuItem();
			todayButton = new System.Windows.Forms.Button();
			progressBar = new JobTrackingControls.GradientProgressBar();
			availableList = new System.Windows.Forms.ListBox();
			recentContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
			recentMenuStart = new System.Windows.Forms.ToolStripMenuItem();
			toolsMenuSeparatorTwo = new System.Windows.Forms.ToolStripSeparator();
			recentMenuEdit = new System.Windows.Forms.ToolStripMenuItem();
			recentMenuTimeEntryReport = new System.Windows.Forms.ToolStripMenuItem();
			recentMenuActivityReport = new System.Windows.Forms.ToolStripMenuItem();
			currentTasksListBox = new System.Windows.Forms.ListBox();
			toDoContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
			toDoMenuStart = new System.Windows.Forms.ToolStripMenuItem();
			toDoMenuEdit = new System.Windows.Forms.ToolStripMenuItem();
			toDoMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
			toDoMenuMoveUp = new System.Windows.Forms.ToolStripMenuItem();
			toDoMenuMoveDown = new System.Windows.Forms.ToolStripMenuItem();
			toDoMenuRemove = new System.Windows.Forms.ToolStripMenuItem();
			toDoMenuClear = new System.Windows.Forms.ToolStripMenuItem();
			helpMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
			toDoMenuTimeEntryReport = new System.Windows.Forms.ToolStripMenuItem();
			toDoMenuActivityReport = new System.Windows.Forms.ToolStripMenuItem();
			datePicker = new System.Windows.Forms.DateTimePicker();
			activityTypeBox = new System.Windows.Forms.ComboBox();
			descriptionBox = new System.Windows.Forms.TextBox();
			listSplitContainer = new System.Windows.Forms.SplitContainer();
			taskTree = new System.Windows.Forms.TreeView();
			iconList = new System.Windows.Forms.ImageList(components);
			footerPanel = new System.Windows.Forms.Panel();
			startTaskButton = new System.Windows.Forms.Button();
			addToToDoListButton = new System.Windows.Forms.Button();
			reopenTaskButton = new System.Windows.Forms.Button();
			finishTaskButton = new System.Windows.Forms.Button();
			newTaskButton = new System.Windows.Forms.Button();
			cancelTaskButton = new System.Windows.Forms.Button();
			editTaskButton = new System.Windows.Forms.Button();
			detailContentPanel = new System.Windows.Forms.Panel();
			filterCombo = new System.Windows.Forms.ComboBox();
			detailNotesLabel = new System.Windows.Forms.Label();
			weekLabel = new JobTrackingControls.GradientLabel();
			headerPanel = new System.Windows.Forms.Panel();
			startBasicTaskButton = new System.Windows.Forms.Button();
			addBasicToToDoListButton = new System.Windows.Forms.Button();
			newBasicTaskButton = new System.Windows.Forms.Button();
			deleteBasicTaskButton = new System.Windows.Forms.Button();
			editBasicTaskButton = new System.Windows.Forms.Button();
			summaryLabel = new JobTrackingControls.GradientLabel();
			mainSplitContainer = new System.Windows.Forms.SplitContainer();
			leftSplitContainer = new System.Windows.Forms.SplitContainer();
			toolbarPanel = new System.Windows.Forms.Panel();
			infoLabel = new System.Windows.Forms.Label();
			saveButton = new System.Windows.Forms.Button();
			summaryPanel = new System.Windows.Forms.Panel();
			elapsedLabel = new System.Windows.Forms.Label();
			notesLabel = new System.Windows.Forms.Label();
			clockLabel = new System.Windows.Forms.Label();
			dateLabel = new System.Windows.Forms.Label();
			detailPanel = new System.Windows.Forms.Panel();
			startButton = new System.Windows.Forms.Button();
			stopButton = new System.Windows.Forms.Button();
			totalLabel = new System.Windows.Forms.Label();
			nameLabel = new System.Windows.Forms.Label();
			taskNameLabel = new System.Windows.Forms.Label();
			headerLabel = new JobTrackingControls.GradientLabel();
			mainTabControl = new System.Windows.Forms.TabControl();
			summaryTabPage = new System.Windows.Forms.TabPage();
			detailTabPage = new System.Windows.Forms.TabPage();
			dayViewPanel = new System.Windows.Forms.Panel();
			taskTreePanel = new System.Windows.Forms.Panel();
			detailHeaderLabel = new JobTrackingControls.GradientLabel();
			rightSplitContainer = new System.Windows.Forms.SplitContainer();
			gridPanel = new System.Windows.Forms.Panel();
			subHeaderLabel = new JobTrackingControls.GradientLabel();
			contentSplitter = new System.Windows.Forms.SplitContainer();
			toDoHeader = new JobTrackingControls.GradientLabel();
			piePanel = new System.Windows.Forms.Panel();
			legendGrid = new System.Windows.Forms.DataGridView();
			colorColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			percentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			activityTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			dateHeader = new JobTrackingControls.GradientLabel();
			refreshTimer = new System.Windows.Forms.Timer(components);
			reminderWorker = new System.ComponentModel.BackgroundWorker();
			mainMenuStrip = new System.Windows.Forms.MenuStrip();
			newMenu = new System.Windows.Forms.ToolStripMenuItem();
			newTaskMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			newBasicTaskMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			newActivityTypeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			editMenu = new System.Windows.Forms.ToolStripMenuItem();
			editTaskMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			editBasicTaskMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			editActivityTypeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			editMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
			deleteMenu = new System.Windows.Forms.ToolStripMenuItem();
			deleteBasicTaskMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			deleteActivityTypeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			cancelMenu = new System.Windows.Forms.ToolStripMenuItem();
			cancelTaskMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			deletedTasksMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			editMenuSeparatorTwo = new System.Windows.Forms.ToolStripSeparator();
			searchMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			calendarContextMenu.SuspendLayout();
			treeContextMenu.SuspendLayout();
			listContextMenu.SuspendLayout();
			recentContextMenu.SuspendLayout();
			toDoContextMenu.SuspendLayout();
			listSplitContainer.Panel1.SuspendLayout();
			listSplitContainer.Panel2.SuspendLayout();
			listSplitContainer.SuspendLayout();
			footerPanel.SuspendLayout();
			detailContentPanel.SuspendLayout();
			headerPanel.SuspendLayout();
			mainSplitContainer.Panel1.SuspendLayout();
			mainSplitContainer.Panel2.SuspendLayout();
			mainSplitContainer.SuspendLayout();
			leftSplitContainer.Panel1.SuspendLayout();
			leftSplitContainer.Panel2.SuspendLayout();
			leftSplitContainer.SuspendLayout();
			toolbarPanel.SuspendLayout();
			summaryPanel.SuspendLayout();
			detailPanel.SuspendLayout();
			mainTabControl.SuspendLayout();
			summaryTabPage.SuspendLayout();
			detailTabPage.SuspendLayout();
			dayViewPanel.SuspendLayout();
			taskTreePanel.SuspendLayout();
			rightSplitContainer.Panel1.SuspendLayout();
			rightSplitContainer.Panel2.SuspendLayout();
			rightSplitContainer.SuspendLayout();
			gridPanel.SuspendLayout();
			contentSplitter.Panel1.SuspendLayout();
			contentSplitter.Panel2.SuspendLayout();
			contentSplitter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)legendGrid).BeginInit();
			mainMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// calendarDayView
			// 
			drawTool.DayView = calendarDayView;
			calendarDayView.ActiveTool = drawTool;
			calendarDayView.AllowDrop = true;
			calendarDayView.AllowInplaceEditing = false;
			calendarDayView.AllowNew = false;
			calendarDayView.ContextMenuStrip = calendarContextMenu;
			calendarDayView.CurrentTimeEntryID = -1;
			calendarDayView.DaysToShow = 5;
			calendarDayView.Dock = System.Windows.Forms.DockStyle.Fill;
			calendarDayView.Font = new System.Drawing.Font(StringTable.Get(2683), 8f);
			calendarDayView.HalfHourHeight = 72;
			calendarDayView.Location = new System.Drawing.Point(0, 0);
			calendarDayView.Name = StringTable.Get(2700);
			calendarDayView.SelectedDate = new System.DateTime(0L);
			calendarDayView.SelectedTimeEntry = null;
			calendarDayView.SelectionEnd = new System.DateTime(0L);
			calendarDayView.SelectionStart = new System.DateTime(0L);
			calendarDayView.Size = new System.Drawing.Size(535, 370);
			calendarDayView.StartDate = new System.DateTime(0L);
			calendarDayView.TabIndex = 0;
			calendarDayView.Text = StringTable.Get(2725);
			calendarDayView.ResolveTimeEntries += new JobTrackingControls.Calendar.ResolveTimeEntriesEventHandler(ResolveTimeEntries);
			calendarDayView.DragOver += new System.Windows.Forms.DragEventHandler(UpdateCalendarDragEffect);
			calendarDayView.TaskViewDoubleClickAdd += new JobTrackingControls.Calendar.DayView.TaskViewDoubleClickAddEventHandler(CreateTimeEntryAt);
			calendarDayView.MouseDown += new System.Windows.Forms.MouseEventHandler(ShowCalendarContextMenu);
			calendarDayView.TimeEntryMove += new System.EventHandler<JobTrackingControls.Calendar.TimeEntryEventArgs>(CaptureTimeEntryView);
			calendarDayView.TaskViewDoubleClick += new JobTrackingControls.Calendar.DayView.TaskViewDoubleClickEventHandler(EditTimeEntryById);
			calendarDayView.DragDrop += new System.Windows.Forms.DragEventHandler(HandleCalendarDragDrop);
			calendarDayView.CurrentTimeEntryClicked += new JobTrackingControls.Calendar.DayView.TaskViewCurrentTaskClickedEvent(ShowWarning);
			calendarDayView.MouseHover += new System.EventHandler(UpdateCalendarToolTip);
			calendarDayView.MouseUp += new System.Windows.Forms.MouseEventHandler(SaveResizedTimeEntry);
			calendarDayView.KeyDown += new System.Windows.Forms.KeyEventHandler(CalendarKeyDown);
			// 
			// calendarContextMenu
			// 
			calendarContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				newEntryMenuItem,
				deleteEntryMenuItem,
				editEntryMenuItem,
				splitEntryMenuItem,
				startEntryTaskMenuItem,
				fileMenuSeparatorThree,
				addFutureEntryMenuItem,
				fileMenuSeparatorFive,
				copyEntryMenuItem,
				pasteEntryMenuItem});
			calendarContextMenu.Name = StringTable.Get(2742);
			calendarContextMenu.Size = new System.Drawing.Size(190, 192);
			// 
			// newEntryMenuItem
			// 
			newEntryMenuItem.Name = StringTable.Get(2773);
			newEntryMenuItem.Size = new System.Drawing.Size(189, 22);
			newEntryMenuItem.Text = StringTable.Get(2804);
			newEntryMenuItem.Click += new System.EventHandler(OnNewTimeEntryClick);
			// 
			// deleteEntryMenuItem
			// 
			deleteEntryMenuItem.Name = StringTable.Get(2833);
			deleteEntryMenuItem.Size = new System.Drawing.Size(189, 22);
			deleteEntryMenuItem.Text = StringTable.Get(2870);
			deleteEntryMenuItem.Click += new System.EventHandler(OnDeleteTimeEntryClick);
			// 
			// editEntryMenuItem
			// 
			editEntryMenuItem.Name = StringTable.Get(2905);
			editEntryMenuItem.Size = new System.Drawing.Size(189, 22);
			editEntryMenuItem.Text = StringTable.Get(2938);
			editEntryMenuItem.Click += new System.EventHandler(OnEditTimeEntry);
			// 
			// splitEntryMenuItem
			// 
			splitEntryMenuItem.Name = StringTable.Get(2969);
			splitEntryMenuItem.Size = new System.Drawing.Size(189, 22);
			splitEntryMenuItem.Text = StringTable.Get(3004);
			splitEntryMenuItem.Click += new System.EventHandler(OnSplitTimeEntryClick);
			// 
			// startEntryTaskMenuItem
			// 
			startEntryTaskMenuItem.Name = StringTable.Get(3037);
			startEntryTaskMenuItem.Size = new System.Drawing.Size(189, 22);
			startEntryTaskMenuItem.Text = StringTable.Get(3076);
			startEntryTaskMenuItem.Click += new System.EventHandler(OnStartEntryTaskClick);
			// 
			// fileMenuSeparatorThree
			// 
			fileMenuSeparatorThree.Name = StringTable.Get(3101);
			fileMenuSeparatorThree.Size = new System.Drawing.Size(186, 6);
			// 
			// addFutureEntryMenuItem
			// 
			addFutureEntryMenuItem.Name = StringTable.Get(3140);
			addFutureEntryMenuItem.Size = new System.Drawing.Size(189, 22);
			addFutureEntryMenuItem.Text = StringTable.Get(3185);
			addFutureEntryMenuItem.Click += new System.EventHandler(NewEntryClicked);
			// 
			// fileMenuSeparatorFive
			// 
			fileMenuSeparatorFive.Name = StringTable.Get(3202);
			fileMenuSeparatorFive.Size = new System.Drawing.Size(186, 6);
			// 
			// copyEntryMenuItem
			// 
			copyEntryMenuItem.Name = StringTable.Get(3243);
			copyEntryMenuItem.Size = new System.Drawing.Size(189, 22);
			copyEntryMenuItem.Text = StringTable.Get(3276);
			copyEntryMenuItem.Click += new System.EventHandler(KeepSelectedEntry);
			// 
			// pasteEntryMenuItem
			// 
			pasteEntryMenuItem.Name = StringTable.Get(3307);
			pasteEntryMenuItem.Size = new System.Drawing.Size(189, 22);
			pasteEntryMenuItem.Text = StringTable.Get(3342);
			pasteEntryMenuItem.Click += new System.EventHandler(OnPasteTimeEntryClick);
			// 
			// treeContextMenu
			// 
			treeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				treeMenuStart,
				treeMenuSeparator,
				treeMenuNewTask,
				treeMenuNewSubTask,
				treeMenuEdit,
				treeMenuStatus,
				fileMenuSeparatorOne,
				treeMenuTimeEntryReport,
				treeMenuActivityReport,
				toolsMenuSeparatorThree,
				treeMenuCollapseAll,
				treeMenuExpandAll});
			treeContextMenu.Name = StringTable.Get(3383);
			treeContextMenu.Size = new System.Drawing.Size(180, 220);
			// 
			// treeMenuStart
			// 
			treeMenuStart.Name = StringTable.Get(3400);
			treeMenuStart.Size = new System.Drawing.Size(179, 22);
			treeMenuStart.Text = StringTable.Get(3433);
			treeMenuStart.Click += new System.EventHandler(OnStartTaskClick);
			// 
			// treeMenuSeparator
			// 
			treeMenuSeparator.Name = StringTable.Get(3444);
			treeMenuSeparator.Size = new System.Drawing.Size(176, 6);
			// 
			// treeMenuNewTask
			// 
			treeMenuNewTask.Name = StringTable.Get(3483);
			treeMenuNewTask.Size = new System.Drawing.Size(179, 22);
			treeMenuNewTask.Text = StringTable.Get(3512);
			treeMenuNewTask.Click += new System.EventHandler(OnNewTaskClick);
			// 
			// treeMenuNewSubTask
			// 
			treeMenuNewSubTask.Name = StringTable.Get(3549);
			treeMenuNewSubTask.Size = new System.Drawing.Size(179, 22);
			treeMenuNewSubTask.Text = StringTable.Get(3592);
			treeMenuNewSubTask.Click += new System.EventHandler(OnNewSubTaskClick);
			// 
			// treeMenuEdit
			// 
			treeMenuEdit.Name = StringTable.Get(3617);
			treeMenuEdit.Size = new System.Drawing.Size(179, 22);
			treeMenuEdit.Text = StringTable.Get(3648);
			treeMenuEdit.Click += new System.EventHandler(OnEditTaskClick);
			// 
			// treeMenuStatus
			// 
			treeMenuStatus.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				treeMenuCancel,
				treeMenuFinish,
				treeMenuReopen});
			treeMenuStatus.Name = StringTable.Get(3657);
			treeMenuStatus.Size = new System.Drawing.Size(179, 22);
			treeMenuStatus.Text = StringTable.Get(3704);
			// 
			// treeMenuCancel
			// 
			treeMenuCancel.Name = StringTable.Get(3731);
			treeMenuCancel.Size = new System.Drawing.Size(110, 22);
			treeMenuCancel.Text = StringTable.Get(3766);
			treeMenuCancel.Click += new System.EventHandler(OnCancelTaskClick);
			// 
			// treeMenuFinish
			// 
			treeMenuFinish.Name = StringTable.Get(3779);
			treeMenuFinish.Size = new System.Drawing.Size(110, 22);
			treeMenuFinish.Text = StringTable.Get(3814);
			treeMenuFinish.Click += new System.EventHandler(OnFinishTaskClick);
			// 
			// treeMenuReopen
			// 
			treeMenuReopen.Name = StringTable.Get(3827);
			treeMenuReopen.Size = new System.Drawing.Size(110, 22);
			treeMenuReopen.Text = StringTable.Get(3858);
			treeMenuReopen.Click += new System.EventHandler(OnReopenTaskClick);
			// 
			// fileMenuSeparatorOne
			// 
			fileMenuSeparatorOne.Name = StringTable.Get(3867);
			fileMenuSeparatorOne.Size = new System.Drawing.Size(176, 6);
			// 
			// treeMenuTimeEntryReport
			// 
			treeMenuTimeEntryReport.Name = StringTable.Get(3906);
			treeMenuTimeEntryReport.Size = new System.Drawing.Size(179, 22);
			treeMenuTimeEntryReport.Text = StringTable.Get(3967);
			treeMenuTimeEntryReport.Click += new System.EventHandler(OnTimeEntryReportClick);
			// 
			// treeMenuActivityReport
			// 
			treeMenuActivityReport.Name = StringTable.Get(4002);
			treeMenuActivityReport.Size = new System.Drawing.Size(179, 22);
			treeMenuActivityReport.Text = StringTable.Get(4061);
			treeMenuActivityReport.Click += new System.EventHandler(OnActivityReportClick);
			// 
			// toolsMenuSeparatorThree
			// 
			toolsMenuSeparatorThree.Name = StringTable.Get(4092);
			toolsMenuSeparatorThree.Size = new System.Drawing.Size(176, 6);
			// 
			// treeMenuCollapseAll
			// 
			treeMenuCollapseAll.Name = StringTable.Get(4131);
			treeMenuCollapseAll.Size = new System.Drawing.Size(179, 22);
			treeMenuCollapseAll.Text = StringTable.Get(4160);
			treeMenuCollapseAll.Click += new System.EventHandler(OnCollapseAllClick);
			// 
			// treeMenuExpandAll
			// 
			treeMenuExpandAll.Name = StringTable.Get(4193);
			treeMenuExpandAll.Size = new System.Drawing.Size(179, 22);
			treeMenuExpandAll.Text = StringTable.Get(4218);
			treeMenuExpandAll.Click += new System.EventHandler(OnExpandAllClick);
			// 
			// toolTip
			// 
			toolTip.AutomaticDelay = 2000;
			toolTip.AutoPopDelay = 5000;
			toolTip.InitialDelay = 1000;
			toolTip.ReshowDelay = 400;
			toolTip.UseAnimation = false;
			toolTip.UseFading = false;
			// 
			// activityList
			// 
			activityList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			activityList.ContextMenuStrip = listContextMenu;
			activityList.DisplayMember = "Name";
			activityList.Dock = System.Windows.Forms.DockStyle.Fill;
			activityList.FormattingEnabled = true;
			activityList.Location = new System.Drawing.Point(0, 20);
			activityList.Name = StringTable.Get(4247);
			activityList.Size = new System.Drawing.Size(535, 106);
			activityList.Sorted = true;
			activityList.TabIndex = 0;
			toolTip.SetToolTip(activityList, StringTable.Get(4276));
			activityList.ValueMember = StringTable.Get(1176);
			activityList.DoubleClick += new System.EventHandler(OnActivityListDoubleClick);
			activityList.MouseDown += new System.Windows.Forms.MouseEventHandler(OnListMouseDown);
			activityList.KeyDown += new System.Windows.Forms.KeyEventHandler(OnActivityListKeyDown);
			// 
			// listContextMenu
			// 
			listContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				listMenuStart,
				toolsMenuSeparatorOne,
				listMenuAdd,
				listMenuEdit,
				listMenuDelete,
				fileMenuSeparatorTwo,
				listMenuTimeEntryReport,
				listMenuActivityReport});
			listContextMenu.Name = StringTable.Get(4444);
			listContextMenu.Size = new System.Drawing.Size(168, 148);
			// 
			// listMenuStart
			// 
			listMenuStart.Name = StringTable.Get(4473);
			listMenuStart.Size = new System.Drawing.Size(167, 22);
			listMenuStart.Text = StringTable.Get(3433);
			listMenuStart.Click += new System.EventHandler(OnActivityStartClick);
			// 
			// toolsMenuSeparatorOne
			// 
			toolsMenuSeparatorOne.Name = StringTable.Get(4510);
			toolsMenuSeparatorOne.Size = new System.Drawing.Size(164, 6);
			// 
			// listMenuAdd
			// 
			listMenuAdd.Name = StringTable.Get(4549);
			listMenuAdd.Size = new System.Drawing.Size(167, 22);
			listMenuAdd.Text = StringTable.Get(1539);
			listMenuAdd.Click += new System.EventHandler(OnActivityAddClick);
			// 
			// listMenuEdit
			// 
			listMenuEdit.Name = StringTable.Get(4582);
			listMenuEdit.Size = new System.Drawing.Size(167, 22);
			listMenuEdit.Text = StringTable.Get(3648);
			listMenuEdit.Click += new System.EventHandler(OnActivityEditClick);
			// 
			// listMenuDelete
			// 
			listMenuDelete.Name = StringTable.Get(4617);
			listMenuDelete.Size = new System.Drawing.Size(167, 22);
			listMenuDelete.Text = StringTable.Get(4656);
			listMenuDelete.Click += new System.EventHandler(OnListMenuDeleteClick);
			// 
			// fileMenuSeparatorTwo
			// 
			fileMenuSeparatorTwo.Name = StringTable.Get(4669);
			fileMenuSeparatorTwo.Size = new System.Drawing.Size(164, 6);
			// 
			// listMenuTimeEntryReport
			// 
			listMenuTimeEntryReport.Name = StringTable.Get(4708);
			listMenuTimeEntryReport.Size = new System.Drawing.Size(167, 22);
			listMenuTimeEntryReport.Text = StringTable.Get(3967);
			listMenuTimeEntryReport.Click += new System.EventHandler(OnActivityTimeEntryReportClick);
			// 
			// listMenuActivityReport
			// 
			listMenuActivityReport.Name = StringTable.Get(4765);
			listMenuActivityReport.Size = new System.Drawing.Size(167, 22);
			listMenuActivityReport.Text = StringTable.Get(4061);
			listMenuActivityReport.Click += new System.EventHandler(OnActivityListReportClick);
			// 
			// todayButton
			// 
			todayButton.BackColor = System.Drawing.SystemColors.ControlLight;
			todayButton.Font = new System.Drawing.Font(StringTable.Get(777), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			todayButton.Location = new System.Drawing.Point(273, 4);
			todayButton.Name = StringTable.Get(4820);
			todayButton.Size = new System.Drawing.Size(115, 20);
			todayButton.TabIndex = 8;
			todayButton.Text = StringTable.Get(4833);
			toolTip.SetToolTip(todayButton, StringTable.Get(4872));
			todayButton.UseVisualStyleBackColor = false;
			todayButton.Click += new System.EventHandler(ResetToToday);
			// 
			// progressBar
			// 
			progressBar.ColorChangePercentages = new int[] { 33, 66 };
			progressBar.ColorSet = new System.Drawing.Color[] {
				System.Drawing.Color.Red,
				System.Drawing.Color.Yellow,
				System.Drawing.Color.Green};
			progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			progressBar.Location = new System.Drawing.Point(0, 193);
			progressBar.Name = StringTable.Get(4879);
			progressBar.ProgressValue = 0;
			progressBar.Size = new System.Drawing.Size(269, 22);
			progressBar.TabIndex = 3;
			toolTip.SetToolTip(progressBar, StringTable.Get(4902));
			// 
			// availableList
			// 
			availableList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			availableList.ContextMenuStrip = recentContextMenu;
			availableList.DisplayMember = "Name";
			availableList.Dock = System.Windows.Forms.DockStyle.Fill;
			availableList.FormattingEnabled = true;
			availableList.Location = new System.Drawing.Point(0, 20);
			availableList.Name = StringTable.Get(4907);
			availableList.Size = new System.Drawing.Size(269, 117);
			availableList.TabIndex = 0;
			toolTip.SetToolTip(availableList, StringTable.Get(4936));
			availableList.ValueMember = StringTable.Get(1176);
			availableList.DoubleClick += new System.EventHandler(OnTaskListDoubleClick);
			availableList.MouseDown += new System.Windows.Forms.MouseEventHandler(OnListMouseDown);
			// 
			// recentContextMenu
			// 
			recentContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				recentMenuStart,
				toolsMenuSeparatorTwo,
				recentMenuEdit,
				recentMenuTimeEntryReport,
				recentMenuActivityReport});
			recentContextMenu.Name = StringTable.Get(4975);
			recentContextMenu.Size = new System.Drawing.Size(168, 98);
			// 
			// recentMenuStart
			// 
			recentMenuStart.Name = StringTable.Get(5004);
			recentMenuStart.Size = new System.Drawing.Size(167, 22);
			recentMenuStart.Text = StringTable.Get(3433);
			recentMenuStart.Click += new System.EventHandler(OnAvailableStartClick);
			// 
			// toolsMenuSeparatorTwo
			// 
			toolsMenuSeparatorTwo.Name = StringTable.Get(5041);
			toolsMenuSeparatorTwo.Size = new System.Drawing.Size(164, 6);
			// 
			// recentMenuEdit
			// 
			recentMenuEdit.Name = StringTable.Get(5080);
			recentMenuEdit.Size = new System.Drawing.Size(167, 22);
			recentMenuEdit.Text = StringTable.Get(3648);
			recentMenuEdit.Click += new System.EventHandler(OnAvailableEditClick);
			// 
			// recentMenuTimeEntryReport
			// 
			recentMenuTimeEntryReport.Name = StringTable.Get(5115);
			recentMenuTimeEntryReport.Size = new System.Drawing.Size(167, 22);
			recentMenuTimeEntryReport.Text = StringTable.Get(3967);
			recentMenuTimeEntryReport.Click += new System.EventHandler(OnAvailableTimeEntryReportClick);
			// 
			// recentMenuActivityReport
			// 
			recentMenuActivityReport.Name = StringTable.Get(5174);
			recentMenuActivityReport.Size = new System.Drawing.Size(167, 22);
			recentMenuActivityReport.Text = StringTable.Get(5231);
			recentMenuActivityReport.Click += new System.EventHandler(OnAvailableActivityReportClick);
			// 
			// currentTasksListBox
			// 
			currentTasksListBox.AllowDrop = true;
			currentTasksListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			currentTasksListBox.ContextMenuStrip = toDoContextMenu;
			currentTasksListBox.DisplayMember = "Name";
			currentTasksListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			currentTasksListBox.FormattingEnabled = true;
			currentTasksListBox.Location = new System.Drawing.Point(0, 20);
			currentTasksListBox.Name = StringTable.Get(5258);
			currentTasksListBox.Size = new System.Drawing.Size(269, 169);
			currentTasksListBox.TabIndex = 0;
			toolTip.SetToolTip(currentTasksListBox, StringTable.Get(4936));
			currentTasksListBox.ValueMember = StringTable.Get(1176);
			currentTasksListBox.DragOver += new System.Windows.Forms.DragEventHandler(OnTaskListDragOver);
			currentTasksListBox.DragDrop += new System.Windows.Forms.DragEventHandler(HandleTaskListDragDrop);
			currentTasksListBox.DoubleClick += new System.EventHandler(OnTaskListDoubleClick);
			currentTasksListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(OnTaskListMouseDown);
			// 
			// toDoContextMenu
			// 
			toDoContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				toDoMenuStart,
				toDoMenuEdit,
				toDoMenuSeparator,
				toDoMenuMoveUp,
				toDoMenuMoveDown,
				toDoMenuRemove,
				toDoMenuClear,
				helpMenuSeparator,
				toDoMenuTimeEntryReport,
				toDoMenuActivityReport});
			toDoContextMenu.Name = StringTable.Get(5293);
			toDoContextMenu.Size = new System.Drawing.Size(168, 192);
			// 
			// toDoMenuStart
			// 
			toDoMenuStart.Name = StringTable.Get(5322);
			toDoMenuStart.Size = new System.Drawing.Size(167, 22);
			toDoMenuStart.Text = StringTable.Get(3433);
			toDoMenuStart.Click += new System.EventHandler(StartToDoListTask);
			// 
			// toDoMenuEdit
			// 
			toDoMenuEdit.Name = StringTable.Get(5367);
			toDoMenuEdit.Size = new System.Drawing.Size(167, 22);
			toDoMenuEdit.Text = StringTable.Get(3648);
			toDoMenuEdit.Click += new System.EventHandler(CheckTaskStatusBeforeEdit);
			// 
			// toDoMenuSeparator
			// 
			toDoMenuSeparator.Name = StringTable.Get(5410);
			toDoMenuSeparator.Size = new System.Drawing.Size(164, 6);
			// 
			// toDoMenuMoveUp
			// 
			toDoMenuMoveUp.Name = StringTable.Get(5449);
			toDoMenuMoveUp.Size = new System.Drawing.Size(167, 22);
			toDoMenuMoveUp.Text = StringTable.Get(5496);
			toDoMenuMoveUp.Click += new System.EventHandler(MoveTaskUp);
			// 
			// toDoMenuMoveDown
			// 
			toDoMenuMoveDown.Name = StringTable.Get(5511);
			toDoMenuMoveDown.Size = new System.Drawing.Size(167, 22);
			toDoMenuMoveDown.Text = StringTable.Get(5562);
			toDoMenuMoveDown.Click += new System.EventHandler(MoveTaskDown);
			// 
			// toDoMenuRemove
			// 
			toDoMenuRemove.Name = StringTable.Get(5581);
			toDoMenuRemove.Size = new System.Drawing.Size(167, 22);
			toDoMenuRemove.Text = StringTable.Get(5628);
			toDoMenuRemove.Click += new System.EventHandler(RemoveSelectedTask);
			// 
			// toDoMenuClear
			// 
			toDoMenuClear.Name = StringTable.Get(5641);
			toDoMenuClear.Size = new System.Drawing.Size(167, 22);
			toDoMenuClear.Text = StringTable.Get(5686);
			toDoMenuClear.Click += new System.EventHandler(ClearAllTasks);
			// 
			// helpMenuSeparator
			// 
			helpMenuSeparator.Name = StringTable.Get(5707);
			helpMenuSeparator.Size = new System.Drawing.Size(164, 6);
			// 
			// toDoMenuTimeEntryReport
			// 
			toDoMenuTimeEntryReport.Name = StringTable.Get(5746);
			toDoMenuTimeEntryReport.Size = new System.Drawing.Size(167, 22);
			toDoMenuTimeEntryReport.Text = StringTable.Get(3967);
			toDoMenuTimeEntryReport.Click += new System.EventHandler(ShowTimeEntryReport);
			// 
			// toDoMenuActivityReport
			// 
			toDoMenuActivityReport.Name = StringTable.Get(5811);
			toDoMenuActivityReport.Size = new System.Drawing.Size(167, 22);
			toDoMenuActivityReport.Text = StringTable.Get(5231);
			toDoMenuActivityReport.Click += new System.EventHandler(ShowActivityReport);
			// 
			// datePicker
			// 
			datePicker.Location = new System.Drawing.Point(84, 4);
			datePicker.Name = StringTable.Get(5874);
			datePicker.Size = new System.Drawing.Size(183, 20);
			datePicker.TabIndex = 0;
			toolTip.SetToolTip(datePicker, StringTable.Get(5903));
			datePicker.ValueChanged += new System.EventHandler(OnCalendarDateChanged);
			// 
			// activityTypeBox
			// 
			activityTypeBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			activityTypeBox.Enabled = false;
			activityTypeBox.FormattingEnabled = true;
			activityTypeBox.Location = new System.Drawing.Point(251, 29);
			activityTypeBox.Name = StringTable.Get(5996);
			activityTypeBox.Size = new System.Drawing.Size(287, 21);
			activityTypeBox.TabIndex = 0;
			toolTip.SetToolTip(activityTypeBox, StringTable.Get(6051));
			activityTypeBox.SelectedIndexChanged += new System.EventHandler(ActivityTypeChanged);
			// 
			// descriptionBox
			// 
			descriptionBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			descriptionBox.Enabled = false;
			descriptionBox.Location = new System.Drawing.Point(251, 54);
			descriptionBox.Multiline = true;
			descriptionBox.Name = StringTable.Get(6116);
			descriptionBox.Size = new System.Drawing.Size(287, 45);
			descriptionBox.TabIndex = 1;
			toolTip.SetToolTip(descriptionBox, StringTable.Get(6169));
			descriptionBox.TextChanged += new System.EventHandler(UpdateSaveButton);
			// 
			// listSplitContainer
			// 
			listSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			listSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			listSplitContainer.Location = new System.Drawing.Point(0, 1);
			listSplitContainer.Name = StringTable.Get(6206);
			listSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			listSplitContainer.Panel1.BackColor = System.Drawing.SystemColors.Window;
			listSplitContainer.Panel1.Controls.Add(taskTree);
			listSplitContainer.Panel1.Controls.Add(footerPanel);
			listSplitContainer.Panel1.Controls.Add(detailContentPanel);
			listSplitContainer.Panel1.Controls.Add(weekLabel);
			listSplitContainer.Panel1MinSize = 150;
			listSplitContainer.Panel2.BackColor = System.Drawing.SystemColors.Window;
			listSplitContainer.Panel2.Controls.Add(activityList);
			listSplitContainer.Panel2.Controls.Add(headerPanel);
			listSplitContainer.Panel2.Controls.Add(summaryLabel);
			listSplitContainer.Panel2MinSize = 100;
			listSplitContainer.Size = new System.Drawing.Size(537, 371);
			listSplitContainer.SplitterDistance = 212;
			listSplitContainer.TabIndex = 2;
			listSplitContainer.Tag = StringTable.Get(6253);
			// 
			// taskTree
			// 
			taskTree.AllowDrop = true;
			taskTree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			taskTree.ContextMenuStrip = treeContextMenu;
			taskTree.Dock = System.Windows.Forms.DockStyle.Fill;
			taskTree.HideSelection = false;
			taskTree.ImageIndex = 0;
			taskTree.ImageList = iconList;
			taskTree.Location = new System.Drawing.Point(0, 48);
			taskTree.Name = StringTable.Get(6290);
			taskTree.SelectedImageIndex = 0;
			taskTree.Size = new System.Drawing.Size(535, 140);
			taskTree.TabIndex = 1;
			taskTree.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(OnTaskTreeNodeMouseDoubleClick);
			taskTree.MouseUp += new System.Windows.Forms.MouseEventHandler(OnTaskTreeMouseUp);
			taskTree.DragDrop += new System.Windows.Forms.DragEventHandler(OnTaskTreeDragDrop);
			taskTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(OnTaskTreeAfterSelect);
			taskTree.MouseDown += new System.Windows.Forms.MouseEventHandler(OnTaskTreeMouseDown);
			taskTree.KeyDown += new System.Windows.Forms.KeyEventHandler(OnTaskTreeKeyDown);
			taskTree.DragOver += new System.Windows.Forms.DragEventHandler(OnTaskTreeDragEnter);
			// 
			// iconList
			// 
			iconList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			iconList.ImageSize = new System.Drawing.Size(16, 16);
			iconList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// footerPanel
			// 
			footerPanel.Controls.Add(startTaskButton);
			footerPanel.Controls.Add(addToToDoListButton);
			footerPanel.Controls.Add(reopenTaskButton);
			footerPanel.Controls.Add(finishTaskButton);
			footerPanel.Controls.Add(newTaskButton);
			footerPanel.Controls.Add(cancelTaskButton);
			footerPanel.Controls.Add(editTaskButton);
			footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			footerPanel.Location = new System.Drawing.Point(0, 188);
			footerPanel.Margin = new System.Windows.Forms.Padding(0);
			footerPanel.Name = StringTable.Get(6321);
			footerPanel.Size = new System.Drawing.Size(535, 22);
			footerPanel.TabIndex = 6;
			// 
			// startTaskButton
			// 
			startTaskButton.Enabled = false;
			startTaskButton.Location = new System.Drawing.Point(2, -1);
			startTaskButton.Name = StringTable.Get(6364);
			startTaskButton.Size = new System.Drawing.Size(64, 23);
			startTaskButton.TabIndex = 6;
			startTaskButton.Text = StringTable.Get(3433);
			startTaskButton.UseVisualStyleBackColor = true;
			startTaskButton.Click += new System.EventHandler(StartSelectedTask);
			// 
			// addToToDoListButton
			// 
			addToToDoListButton.Enabled = false;
			addToToDoListButton.Location = new System.Drawing.Point(381, 0);
			addToToDoListButton.Name = StringTable.Get(6403);
			addToToDoListButton.Size = new System.Drawing.Size(102, 22);
			addToToDoListButton.TabIndex = 5;
			addToToDoListButton.Text = StringTable.Get(6442);
			addToToDoListButton.UseVisualStyleBackColor = true;
			addToToDoListButton.Click += new System.EventHandler(OnAddToToDoListClick);
			// 
			// reopenTaskButton
			// 
			reopenTaskButton.Enabled = false;
			reopenTaskButton.Location = new System.Drawing.Point(317, 0);
			reopenTaskButton.Name = StringTable.Get(6477);
			reopenTaskButton.Size = new System.Drawing.Size(64, 22);
			reopenTaskButton.TabIndex = 4;
			reopenTaskButton.Text = StringTable.Get(6514);
			reopenTaskButton.UseVisualStyleBackColor = true;
			reopenTaskButton.Click += new System.EventHandler(OnReopenTaskButtonClick);
			// 
			// finishTaskButton
			// 
			finishTaskButton.Enabled = false;
			finishTaskButton.Location = new System.Drawing.Point(253, 0);
			finishTaskButton.Name = StringTable.Get(6525);
			finishTaskButton.Size = new System.Drawing.Size(64, 22);
			finishTaskButton.TabIndex = 3;
			finishTaskButton.Text = StringTable.Get(6566);
			finishTaskButton.UseVisualStyleBackColor = true;
			finishTaskButton.Click += new System.EventHandler(OnFinishTaskButtonClick);
			// 
			// newTaskButton
			// 
			newTaskButton.AllowDrop = true;
			newTaskButton.Location = new System.Drawing.Point(66, 0);
			newTaskButton.Name = StringTable.Get(6581);
			newTaskButton.Size = new System.Drawing.Size(64, 22);
			newTaskButton.TabIndex = 0;
			newTaskButton.Text = StringTable.Get(6616);
			newTaskButton.UseVisualStyleBackColor = true;
			newTaskButton.DragOver += new System.Windows.Forms.DragEventHandler(OnTaskDragEnter);
			newTaskButton.Click += new System.EventHandler(OnNewTaskButtonClick);
			newTaskButton.DragDrop += new System.Windows.Forms.DragEventHandler(OnTaskDragDrop);
			// 
			// cancelTaskButton
			// 
			cancelTaskButton.Enabled = false;
			cancelTaskButton.Location = new System.Drawing.Point(189, 0);
			cancelTaskButton.Name = StringTable.Get(6625);
			cancelTaskButton.Size = new System.Drawing.Size(64, 22);
			cancelTaskButton.TabIndex = 2;
			cancelTaskButton.Text = StringTable.Get(1412);
			cancelTaskButton.UseVisualStyleBackColor = true;
			cancelTaskButton.Click += new System.EventHandler(OnCancelTaskButtonClick);
			// 
			// editTaskButton
			// 
			editTaskButton.Enabled = false;
			editTaskButton.Location = new System.Drawing.Point(130, 0);
			editTaskButton.Name = StringTable.Get(6666);
			editTaskButton.Size = new System.Drawing.Size(59, 22);
			editTaskButton.TabIndex = 1;
			editTaskButton.Text = StringTable.Get(6703);
			editTaskButton.UseVisualStyleBackColor = true;
			editTaskButton.Click += new System.EventHandler(OnEditTaskButtonClick);
			// 
			// detailContentPanel
			// 
			detailContentPanel.Controls.Add(filterCombo);
			detailContentPanel.Controls.Add(detailNotesLabel);
			detailContentPanel.Dock = System.Windows.Forms.DockStyle.Top;
			detailContentPanel.Location = new System.Drawing.Point(0, 20);
			detailContentPanel.Name = StringTable.Get(6714);
			detailContentPanel.Padding = new System.Windows.Forms.Padding(3);
			detailContentPanel.Size = new System.Drawing.Size(535, 28);
			detailContentPanel.TabIndex = 7;
			// 
			// filterCombo
			// 
			filterCombo.AutoCompleteCustomSource.AddRange(new string[] {
				StringTable.Get(3858),
				StringTable.Get(6755),
				StringTable.Get(6792)});
			filterCombo.DisplayMember = StringTable.Get(6799);
			filterCombo.Dock = System.Windows.Forms.DockStyle.Fill;
			filterCombo.FormattingEnabled = true;
			filterCombo.Location = new System.Drawing.Point(81, 3);
			filterCombo.Name = StringTable.Get(6814);
			filterCombo.Size = new System.Drawing.Size(451, 21);
			filterCombo.TabIndex = 0;
			filterCombo.ValueMember = StringTable.Get(6841);
			filterCombo.SelectedIndexChanged += new System.EventHandler(StatusFilterChanged);
			// 
			// detailNotesLabel
			// 
			detailNotesLabel.Dock = System.Windows.Forms.DockStyle.Left;
			detailNotesLabel.Location = new System.Drawing.Point(3, 3);
			detailNotesLabel.Name = StringTable.Get(6852);
			detailNotesLabel.Size = new System.Drawing.Size(78, 22);
			detailNotesLabel.TabIndex = 1;
			detailNotesLabel.Text = StringTable.Get(6893);
			detailNotesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// weekLabel
			// 
			weekLabel.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			weekLabel.BackColor2 = System.Drawing.SystemColors.ActiveCaption;
			weekLabel.Dock = System.Windows.Forms.DockStyle.Top;
			weekLabel.Font = new System.Drawing.Font(StringTable.Get(777), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			weekLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			weekLabel.Location = new System.Drawing.Point(0, 0);
			weekLabel.Name = StringTable.Get(6920);
			weekLabel.Size = new System.Drawing.Size(535, 20);
			weekLabel.TabIndex = 0;
			weekLabel.Text = StringTable.Get(6951);
			// 
			// headerPanel
			// 
			headerPanel.Controls.Add(startBasicTaskButton);
			headerPanel.Controls.Add(addBasicToToDoListButton);
			headerPanel.Controls.Add(newBasicTaskButton);
			headerPanel.Controls.Add(deleteBasicTaskButton);
			headerPanel.Controls.Add(editBasicTaskButton);
			headerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			headerPanel.Location = new System.Drawing.Point(0, 131);
			headerPanel.Margin = new System.Windows.Forms.Padding(0);
			headerPanel.Name = StringTable.Get(6978);
			headerPanel.Size = new System.Drawing.Size(535, 22);
			headerPanel.TabIndex = 5;
			headerPanel.Resize += new System.EventHandler(OnHeaderPanelResize);
			// 
			// startBasicTaskButton
			// 
			startBasicTaskButton.Enabled = false;
			startBasicTaskButton.Location = new System.Drawing.Point(2, 0);
			startBasicTaskButton.Name = StringTable.Get(7011);
			startBasicTaskButton.Size = new System.Drawing.Size(64, 23);
			startBasicTaskButton.TabIndex = 7;
			startBasicTaskButton.Text = StringTable.Get(3433);
			startBasicTaskButton.UseVisualStyleBackColor = true;
			startBasicTaskButton.Click += new System.EventHandler(StartSelectedTask);
			// 
			// addBasicToToDoListButton
			// 
			addBasicToToDoListButton.Enabled = false;
			addBasicToToDoListButton.Location = new System.Drawing.Point(258, 0);
			addBasicToToDoListButton.Name = StringTable.Get(7048);
			addBasicToToDoListButton.Size = new System.Drawing.Size(102, 22);
			addBasicToToDoListButton.TabIndex = 6;
			addBasicToToDoListButton.Text = StringTable.Get(6442);
			addBasicToToDoListButton.UseVisualStyleBackColor = true;
			addBasicToToDoListButton.Click += new System.EventHandler(OnAddBasicToToDoListClick);
			// 
			// newBasicTaskButton
			// 
			newBasicTaskButton.Location = new System.Drawing.Point(66, 0);
			newBasicTaskButton.Name = StringTable.Get(7085);
			newBasicTaskButton.Size = new System.Drawing.Size(64, 22);
			newBasicTaskButton.TabIndex = 0;
			newBasicTaskButton.Text = StringTable.Get(6616);
			newBasicTaskButton.UseVisualStyleBackColor = true;
			newBasicTaskButton.Click += new System.EventHandler(OnNewBasicTaskClick);
			// 
			// deleteBasicTaskButton
			// 
			deleteBasicTaskButton.Enabled = false;
			deleteBasicTaskButton.Location = new System.Drawing.Point(194, 0);
			deleteBasicTaskButton.Name = StringTable.Get(7110);
			deleteBasicTaskButton.Size = new System.Drawing.Size(64, 22);
			deleteBasicTaskButton.TabIndex = 2;
			deleteBasicTaskButton.Text = StringTable.Get(7141);
			deleteBasicTaskButton.UseVisualStyleBackColor = true;
			deleteBasicTaskButton.Click += new System.EventHandler(OnDeleteBasicTaskClick);
			// 
			// editBasicTaskButton
			// 
			editBasicTaskButton.Enabled = false;
			editBasicTaskButton.Location = new System.Drawing.Point(130, 0);
			editBasicTaskButton.Name = StringTable.Get(7156);
			editBasicTaskButton.Size = new System.Drawing.Size(64, 22);
			editBasicTaskButton.TabIndex = 1;
			editBasicTaskButton.Text = StringTable.Get(6703);
			editBasicTaskButton.UseVisualStyleBackColor = true;
			editBasicTaskButton.Click += new System.EventHandler(OnEditBasicTaskClick);
			// 
			// summaryLabel
			// 
			summaryLabel.AutoEllipsis = true;
			summaryLabel.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			summaryLabel.BackColor2 = System.Drawing.SystemColors.ActiveCaption;
			summaryLabel.Dock = System.Windows.Forms.DockStyle.Top;
			summaryLabel.Font = new System.Drawing.Font(StringTable.Get(777), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			summaryLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			summaryLabel.Location = new System.Drawing.Point(0, 0);
			summaryLabel.Name = StringTable.Get(7183);
			summaryLabel.Size = new System.Drawing.Size(535, 20);
			summaryLabel.TabIndex = 0;
			summaryLabel.Text = StringTable.Get(7210);
			// 
			// mainSplitContainer
			// 
			mainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			mainSplitContainer.Location = new System.Drawing.Point(0, 0);
			mainSplitContainer.Name = StringTable.Get(7233);
			mainSplitContainer.Panel1.Controls.Add(leftSplitContainer);
			mainSplitContainer.Panel1MinSize = 150;
			mainSplitContainer.Panel2.Controls.Add(rightSplitContainer);
			mainSplitContainer.Panel2MinSize = 100;
			mainSplitContainer.Size = new System.Drawing.Size(822, 566);
			mainSplitContainer.SplitterDistance = 547;
			mainSplitContainer.TabIndex = 0;
			mainSplitContainer.Tag = StringTable.Get(6253);
			// 
			// leftSplitContainer
			// 
			leftSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			leftSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			leftSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			leftSplitContainer.IsSplitterFixed = true;
			leftSplitContainer.Location = new System.Drawing.Point(0, 0);
			leftSplitContainer.Name = StringTable.Get(7274);
			leftSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			leftSplitContainer.Panel1.Controls.Add(toolbarPanel);
			leftSplitContainer.Panel1.Controls.Add(headerLabel);
			leftSplitContainer.Panel2.Controls.Add(mainTabControl);
			leftSplitContainer.Panel2.Controls.Add(taskTreePanel);
			leftSplitContainer.Size = new System.Drawing.Size(547, 566);
			leftSplitContainer.SplitterDistance = 128;
			leftSplitContainer.SplitterWidth = 6;
			leftSplitContainer.TabIndex = 0;
			// 
			// toolbarPanel
			// 
			toolbarPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			toolbarPanel.Controls.Add(infoLabel);
			toolbarPanel.Controls.Add(activityTypeBox);
			toolbarPanel.Controls.Add(saveButton);
			toolbarPanel.Controls.Add(descriptionBox);
			toolbarPanel.Controls.Add(summaryPanel);
			toolbarPanel.Controls.Add(totalLabel);
			toolbarPanel.Controls.Add(nameLabel);
			toolbarPanel.Controls.Add(taskNameLabel);
			toolbarPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			toolbarPanel.Location = new System.Drawing.Point(0, 20);
			toolbarPanel.Name = StringTable.Get(7315);
			toolbarPanel.Size = new System.Drawing.Size(545, 106);
			toolbarPanel.TabIndex = 9;
			// 
			// infoLabel
			// 
			infoLabel.Font = new System.Drawing.Font(StringTable.Get(777), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			infoLabel.Location = new System.Drawing.Point(147, 51);
			infoLabel.Name = StringTable.Get(7328);
			infoLabel.Size = new System.Drawing.Size(101, 18);
			infoLabel.TabIndex = 13;
			infoLabel.Text = StringTable.Get(1352);
			infoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// saveButton
			// 
			saveButton.Enabled = false;
			saveButton.Location = new System.Drawing.Point(163, 75);
			saveButton.Name = StringTable.Get(7371);
			saveButton.Size = new System.Drawing.Size(82, 22);
			saveButton.TabIndex = 12;
			saveButton.Text = StringTable.Get(7418);
			saveButton.UseVisualStyleBackColor = true;
			saveButton.Click += new System.EventHandler(SaveDescription);
			// 
			// summaryPanel
			// 
			summaryPanel.Controls.Add(elapsedLabel);
			summaryPanel.Controls.Add(notesLabel);
			summaryPanel.Controls.Add(clockLabel);
			summaryPanel.Controls.Add(dateLabel);
			summaryPanel.Controls.Add(detailPanel);
			summaryPanel.Dock = System.Windows.Forms.DockStyle.Left;
			summaryPanel.Location = new System.Drawing.Point(0, 0);
			summaryPanel.Name = StringTable.Get(7441);
			summaryPanel.Size = new System.Drawing.Size(140, 104);
			summaryPanel.TabIndex = 10;
			// 
			// elapsedLabel
			// 
			elapsedLabel.BackColor = System.Drawing.Color.Black;
			elapsedLabel.Dock = System.Windows.Forms.DockStyle.Top;
			elapsedLabel.Font = new System.Drawing.Font(StringTable.Get(7458), 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
			elapsedLabel.ForeColor = System.Drawing.Color.DeepSkyBlue;
			elapsedLabel.Location = new System.Drawing.Point(0, 56);
			elapsedLabel.Name = StringTable.Get(7505);
			elapsedLabel.Size = new System.Drawing.Size(140, 20);
			elapsedLabel.TabIndex = 8;
			elapsedLabel.Text = StringTable.Get(7558);
			elapsedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// notesLabel
			// 
			notesLabel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			notesLabel.Dock = System.Windows.Forms.DockStyle.Top;
			notesLabel.Font = new System.Drawing.Font(StringTable.Get(777), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
			notesLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
			notesLabel.Location = new System.Drawing.Point(0, 38);
			notesLabel.Name = StringTable.Get(7575);
			notesLabel.Size = new System.Drawing.Size(140, 18);
			notesLabel.TabIndex = 7;
			notesLabel.Text = StringTable.Get(7620);
			notesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// clockLabel
			// 
			clockLabel.BackColor = System.Drawing.Color.Black;
			clockLabel.Dock = System.Windows.Forms.DockStyle.Top;
			clockLabel.Font = new System.Drawing.Font(StringTable.Get(7458), 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
			clockLabel.ForeColor = System.Drawing.Color.DeepSkyBlue;
			clockLabel.Location = new System.Drawing.Point(0, 18);
			clockLabel.Name = StringTable.Get(7645);
			clockLabel.Size = new System.Drawing.Size(140, 20);
			clockLabel.TabIndex = 3;
			clockLabel.Text = StringTable.Get(7692);
			clockLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dateLabel
			// 
			dateLabel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			dateLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			dateLabel.Dock = System.Windows.Forms.DockStyle.Top;
			dateLabel.Font = new System.Drawing.Font(StringTable.Get(777), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
			dateLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
			dateLabel.Location = new System.Drawing.Point(0, 0);
			dateLabel.Name = StringTable.Get(7717);
			dateLabel.Size = new System.Drawing.Size(140, 18);
			dateLabel.TabIndex = 2;
			dateLabel.Text = StringTable.Get(7764);
			dateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// detailPanel
			// 
			detailPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			detailPanel.Controls.Add(startButton);
			detailPanel.Controls.Add(stopButton);
			detailPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			detailPanel.Location = new System.Drawing.Point(0, 76);
			detailPanel.Name = StringTable.Get(7789);
			detailPanel.Padding = new System.Windows.Forms.Padding(2);
			detailPanel.Size = new System.Drawing.Size(140, 28);
			detailPanel.TabIndex = 0;
			// 
			// startButton
			// 
			startButton.BackColor = System.Drawing.SystemColors.Control;
			startButton.Dock = System.Windows.Forms.DockStyle.Left;
			startButton.Enabled = false;
			startButton.Font = new System.Drawing.Font(StringTable.Get(777), 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
			startButton.Location = new System.Drawing.Point(2, 2);
			startButton.Name = StringTable.Get(7814);
			startButton.Size = new System.Drawing.Size(67, 24);
			startButton.TabIndex = 1;
			startButton.Text = StringTable.Get(3433);
			startButton.UseVisualStyleBackColor = false;
			startButton.Click += new System.EventHandler(StartSelectedTask);
			// 
			// stopButton
			// 
			stopButton.BackColor = System.Drawing.SystemColors.Control;
			stopButton.Dock = System.Windows.Forms.DockStyle.Right;
			stopButton.Enabled = false;
			stopButton.Font = new System.Drawing.Font(StringTable.Get(777), 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
			stopButton.Location = new System.Drawing.Point(71, 2);
			stopButton.Name = StringTable.Get(7863);
			stopButton.Size = new System.Drawing.Size(67, 24);
			stopButton.TabIndex = 6;
			stopButton.Text = StringTable.Get(7910);
			stopButton.UseVisualStyleBackColor = false;
			stopButton.Click += new System.EventHandler(OnStopClick);
			// 
			// totalLabel
			// 
			totalLabel.Font = new System.Drawing.Font(StringTable.Get(777), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			totalLabel.Location = new System.Drawing.Point(147, 28);
			totalLabel.Name = StringTable.Get(7919);
			totalLabel.Size = new System.Drawing.Size(101, 18);
			totalLabel.TabIndex = 4;
			totalLabel.Text = StringTable.Get(7956);
			totalLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// nameLabel
			// 
			nameLabel.Font = new System.Drawing.Font(StringTable.Get(777), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			nameLabel.Location = new System.Drawing.Point(147, 5);
			nameLabel.Name = StringTable.Get(7989);
			nameLabel.Size = new System.Drawing.Size(101, 18);
			nameLabel.TabIndex = 0;
			nameLabel.Text = StringTable.Get(8026);
			nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// taskNameLabel
			// 
			taskNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			taskNameLabel.AutoEllipsis = true;
			taskNameLabel.BackColor = System.Drawing.SystemColors.Control;
			taskNameLabel.Font = new System.Drawing.Font(StringTable.Get(777), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			taskNameLabel.Location = new System.Drawing.Point(250, 6);
			taskNameLabel.Name = StringTable.Get(8051);
			taskNameLabel.Size = new System.Drawing.Size(288, 17);
			taskNameLabel.TabIndex = 1;
			taskNameLabel.Text = StringTable.Get(8096);
			taskNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// headerLabel
			// 
			headerLabel.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			headerLabel.BackColor2 = System.Drawing.SystemColors.ActiveCaption;
			headerLabel.Dock = System.Windows.Forms.DockStyle.Top;
			headerLabel.Font = new System.Drawing.Font(StringTable.Get(777), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			headerLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			headerLabel.Location = new System.Drawing.Point(0, 0);
			headerLabel.Name = StringTable.Get(8105);
			headerLabel.Size = new System.Drawing.Size(545, 20);
			headerLabel.TabIndex = 0;
			headerLabel.Text = StringTable.Get(8132);
			// 
			// mainTabControl
			// 
			mainTabControl.Controls.Add(summaryTabPage);
			mainTabControl.Controls.Add(detailTabPage);
			mainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			mainTabControl.Location = new System.Drawing.Point(0, 30);
			mainTabControl.Margin = new System.Windows.Forms.Padding(0);
			mainTabControl.Name = StringTable.Get(8169);
			mainTabControl.Padding = new System.Drawing.Point(30, 4);
			mainTabControl.SelectedIndex = 0;
			mainTabControl.Size = new System.Drawing.Size(545, 400);
			mainTabControl.TabIndex = 1;
			mainTabControl.SelectedIndexChanged += new System.EventHandler(OnTabSelected);
			// 
			// summaryTabPage
			// 
			summaryTabPage.BackColor = System.Drawing.Color.Gainsboro;
			summaryTabPage.Controls.Add(listSplitContainer);
			summaryTabPage.Location = new System.Drawing.Point(4, 24);
			summaryTabPage.Margin = new System.Windows.Forms.Padding(0);
			summaryTabPage.Name = StringTable.Get(8200);
			summaryTabPage.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			summaryTabPage.Size = new System.Drawing.Size(537, 372);
			summaryTabPage.TabIndex = 0;
			summaryTabPage.Text = StringTable.Get(8217);
			summaryTabPage.UseVisualStyleBackColor = true;
			// 
			// detailTabPage
			// 
			detailTabPage.BackColor = System.Drawing.Color.Gainsboro;
			detailTabPage.Controls.Add(dayViewPanel);
			detailTabPage.Location = new System.Drawing.Point(4, 24);
			detailTabPage.Margin = new System.Windows.Forms.Padding(0);
			detailTabPage.Name = StringTable.Get(8238);
			detailTabPage.Size = new System.Drawing.Size(537, 372);
			detailTabPage.TabIndex = 1;
			detailTabPage.Text = StringTable.Get(8261);
			detailTabPage.UseVisualStyleBackColor = true;
			// 
			// dayViewPanel
			// 
			dayViewPanel.BackColor = System.Drawing.Color.Transparent;
			dayViewPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			dayViewPanel.Controls.Add(calendarDayView);
			dayViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			dayViewPanel.Location = new System.Drawing.Point(0, 0);
			dayViewPanel.Margin = new System.Windows.Forms.Padding(0);
			dayViewPanel.Name = StringTable.Get(8278);
			dayViewPanel.Size = new System.Drawing.Size(537, 372);
			dayViewPanel.TabIndex = 1;
			// 
			// taskTreePanel
			// 
			taskTreePanel.Controls.Add(todayButton);
			taskTreePanel.Controls.Add(datePicker);
			taskTreePanel.Controls.Add(detailHeaderLabel);
			taskTreePanel.Dock = System.Windows.Forms.DockStyle.Top;
			taskTreePanel.Location = new System.Drawing.Point(0, 0);
			taskTreePanel.Margin = new System.Windows.Forms.Padding(0);
			taskTreePanel.Name = StringTable.Get(8291);
			taskTreePanel.Size = new System.Drawing.Size(545, 30);
			taskTreePanel.TabIndex = 0;
			// 
			// detailHeaderLabel
			// 
			detailHeaderLabel.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			detailHeaderLabel.BackColor2 = System.Drawing.SystemColors.ActiveCaption;
			detailHeaderLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			detailHeaderLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			detailHeaderLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			detailHeaderLabel.Location = new System.Drawing.Point(0, 0);
			detailHeaderLabel.Name = StringTable.Get(8334);
			detailHeaderLabel.Size = new System.Drawing.Size(545, 30);
			detailHeaderLabel.TabIndex = 4;
			detailHeaderLabel.Text = StringTable.Get(8357);
			detailHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rightSplitContainer
			// 
			rightSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			rightSplitContainer.Location = new System.Drawing.Point(0, 0);
			rightSplitContainer.Name = StringTable.Get(8384);
			rightSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			rightSplitContainer.Panel1.BackColor = System.Drawing.SystemColors.Window;
			rightSplitContainer.Panel1.Controls.Add(gridPanel);
			rightSplitContainer.Panel1MinSize = 40;
			rightSplitContainer.Panel2.Controls.Add(contentSplitter);
			rightSplitContainer.Panel2MinSize = 80;
			rightSplitContainer.Size = new System.Drawing.Size(271, 566);
			rightSplitContainer.SplitterDistance = 150;
			rightSplitContainer.TabIndex = 0;
			rightSplitContainer.Tag = StringTable.Get(6253);
			// 
			// gridPanel
			// 
			gridPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			gridPanel.Controls.Add(availableList);
			gridPanel.Controls.Add(subHeaderLabel);
			gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			gridPanel.Location = new System.Drawing.Point(0, 0);
			gridPanel.Name = StringTable.Get(8435);
			gridPanel.Size = new System.Drawing.Size(271, 150);
			gridPanel.TabIndex = 2;
			// 
			// subHeaderLabel
			// 
			subHeaderLabel.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			subHeaderLabel.BackColor2 = System.Drawing.SystemColors.ActiveCaption;
			subHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
			subHeaderLabel.Font = new System.Drawing.Font(StringTable.Get(777), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			subHeaderLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			subHeaderLabel.Location = new System.Drawing.Point(0, 0);
			subHeaderLabel.Name = StringTable.Get(8464);
			subHeaderLabel.Size = new System.Drawing.Size(269, 20);
			subHeaderLabel.TabIndex = 0;
			subHeaderLabel.Text = StringTable.Get(8493);
			// 
			// contentSplitter
			// 
			contentSplitter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			contentSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
			contentSplitter.Location = new System.Drawing.Point(0, 0);
			contentSplitter.Name = StringTable.Get(8518);
			contentSplitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
			contentSplitter.Panel1.BackColor = System.Drawing.SystemColors.Window;
			contentSplitter.Panel1.Controls.Add(currentTasksListBox);
			contentSplitter.Panel1.Controls.Add(progressBar);
			contentSplitter.Panel1.Controls.Add(toDoHeader);
			contentSplitter.Panel1MinSize = 40;
			contentSplitter.Panel2.BackColor = System.Drawing.SystemColors.Window;
			contentSplitter.Panel2.Controls.Add(piePanel);
			contentSplitter.Panel2.Controls.Add(legendGrid);
			contentSplitter.Panel2.Controls.Add(dateHeader);
			contentSplitter.Panel2.Resize += new System.EventHandler(OnPieAreaResize);
			contentSplitter.Panel2MinSize = 40;
			contentSplitter.Size = new System.Drawing.Size(271, 412);
			contentSplitter.SplitterDistance = 217;
			contentSplitter.TabIndex = 0;
			contentSplitter.Tag = StringTable.Get(6253);
			// 
			// toDoHeader
			// 
			toDoHeader.AutoEllipsis = true;
			toDoHeader.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			toDoHeader.BackColor2 = System.Drawing.SystemColors.ActiveCaption;
			toDoHeader.Dock = System.Windows.Forms.DockStyle.Top;
			toDoHeader.Font = new System.Drawing.Font(StringTable.Get(777), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			toDoHeader.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			toDoHeader.Location = new System.Drawing.Point(0, 0);
			toDoHeader.Name = StringTable.Get(8557);
			toDoHeader.Size = new System.Drawing.Size(269, 20);
			toDoHeader.TabIndex = 0;
			toDoHeader.Text = StringTable.Get(8580);
			// 
			// piePanel
			// 
			piePanel.BackColor = System.Drawing.SystemColors.Window;
			piePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			piePanel.Location = new System.Drawing.Point(0, 43);
			piePanel.Name = StringTable.Get(8617);
			piePanel.Size = new System.Drawing.Size(124, 161);
			piePanel.TabIndex = 1;
			// 
			// legendGrid
			// 
			legendGrid.AllowUserToAddRows = false;
			legendGrid.AllowUserToDeleteRows = false;
			legendGrid.AllowUserToResizeRows = false;
			legendGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			legendGrid.BackgroundColor = System.Drawing.SystemColors.Window;
			legendGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			legendGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				colorColumn,
				percentColumn,
				activityTypeColumn});
			legendGrid.Dock = System.Windows.Forms.DockStyle.Top;
			legendGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			legendGrid.Location = new System.Drawing.Point(0, 20);
			legendGrid.MultiSelect = false;
			legendGrid.Name = StringTable.Get(8634);
			legendGrid.ReadOnly = true;
			legendGrid.RowHeadersVisible = false;
			legendGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			legendGrid.ScrollBars = System.Windows.Forms.ScrollBars.None;
			legendGrid.ShowEditingIcon = false;
			legendGrid.Size = new System.Drawing.Size(269, 23);
			legendGrid.TabIndex = 3;
			// 
			// colorColumn
			// 
			colorColumn.FillWeight = 10f;
			colorColumn.HeaderText = "";
			colorColumn.Name = StringTable.Get(8657);
			colorColumn.ReadOnly = true;
			colorColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			colorColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// percentColumn
			// 
			percentColumn.FillWeight = 30f;
			percentColumn.HeaderText = StringTable.Get(8674);
			percentColumn.Name = StringTable.Get(8677);
			percentColumn.ReadOnly = true;
			// 
			// activityTypeColumn
			// 
			activityTypeColumn.FillWeight = 65f;
			activityTypeColumn.HeaderText = StringTable.Get(8698);
			activityTypeColumn.Name = StringTable.Get(8715);
			activityTypeColumn.ReadOnly = true;
			// 
			// dateHeader
			// 
			dateHeader.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			dateHeader.BackColor2 = System.Drawing.SystemColors.ActiveCaption;
			dateHeader.Dock = System.Windows.Forms.DockStyle.Top;
			dateHeader.Font = new System.Drawing.Font(StringTable.Get(777), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			dateHeader.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			dateHeader.Location = new System.Drawing.Point(0, 0);
			dateHeader.Name = StringTable.Get(8738);
			dateHeader.Size = new System.Drawing.Size(269, 20);
			dateHeader.TabIndex = 0;
			dateHeader.Text = StringTable.Get(8771);
			// 
			// refreshTimer
			// 
			refreshTimer.Enabled = true;
			refreshTimer.Interval = 1000;
			refreshTimer.Tick += new System.EventHandler(OnClockTick);
			// 
			// reminderWorker
			// 
			reminderWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(OnReminderWork);
			// 
			// mainMenuStrip
			// 
			mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				newMenu,
				editMenu});
			mainMenuStrip.Location = new System.Drawing.Point(0, 0);
			mainMenuStrip.Name = StringTable.Get(8808);
			mainMenuStrip.Size = new System.Drawing.Size(822, 24);
			mainMenuStrip.TabIndex = 6;
			mainMenuStrip.Text = StringTable.Get(8845);
			mainMenuStrip.Visible = false;
			// 
			// newMenu
			// 
			newMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				newTaskMenuItem,
				newBasicTaskMenuItem,
				newActivityTypeMenuItem});
			newMenu.MergeAction = System.Windows.Forms.MergeAction.Insert;
			newMenu.MergeIndex = 1;
			newMenu.Name = StringTable.Get(8866);
			newMenu.Size = new System.Drawing.Size(41, 20);
			newMenu.Text = StringTable.Get(6616);
			// 
			// newTaskMenuItem
			// 
			newTaskMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			newTaskMenuItem.MergeIndex = 0;
			newTaskMenuItem.Name = StringTable.Get(8909);
			newTaskMenuItem.Size = new System.Drawing.Size(148, 22);
			newTaskMenuItem.Text = StringTable.Get(8964);
			newTaskMenuItem.Click += new System.EventHandler(OnNewTaskMenuClick);
			// 
			// newBasicTaskMenuItem
			// 
			newBasicTaskMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			newBasicTaskMenuItem.MergeIndex = 1;
			newBasicTaskMenuItem.Name = StringTable.Get(8991);
			newBasicTaskMenuItem.Size = new System.Drawing.Size(148, 22);
			newBasicTaskMenuItem.Text = StringTable.Get(9044);
			newBasicTaskMenuItem.Click += new System.EventHandler(OnNewBasicTaskMenuClick);
			// 
			// newActivityTypeMenuItem
			// 
			newActivityTypeMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			newActivityTypeMenuItem.MergeIndex = 2;
			newActivityTypeMenuItem.Name = StringTable.Get(9067);
			newActivityTypeMenuItem.Size = new System.Drawing.Size(148, 22);
			newActivityTypeMenuItem.Text = StringTable.Get(9122);
			newActivityTypeMenuItem.Click += new System.EventHandler(OnNewActivityTypeClick);
			// 
			// editMenu
			// 
			editMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				editTaskMenuItem,
				editBasicTaskMenuItem,
				editActivityTypeMenuItem,
				editMenuSeparator,
				deleteMenu,
				cancelMenu,
				deletedTasksMenuItem,
				editMenuSeparatorTwo,
				searchMenuItem});
			editMenu.MergeAction = System.Windows.Forms.MergeAction.Insert;
			editMenu.MergeIndex = 2;
			editMenu.Name = StringTable.Get(9151);
			editMenu.Size = new System.Drawing.Size(39, 20);
			editMenu.Text = StringTable.Get(6703);
			editMenu.DropDownOpened += new System.EventHandler(UpdateToolbarState);
			// 
			// editTaskMenuItem
			// 
			editTaskMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			editTaskMenuItem.MergeIndex = 0;
			editTaskMenuItem.Name = StringTable.Get(9196);
			editTaskMenuItem.Size = new System.Drawing.Size(218, 22);
			editTaskMenuItem.Text = StringTable.Get(8964);
			editTaskMenuItem.Click += new System.EventHandler(OnEditTaskMenuClick);
			// 
			// editBasicTaskMenuItem
			// 
			editBasicTaskMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			editBasicTaskMenuItem.MergeIndex = 1;
			editBasicTaskMenuItem.Name = StringTable.Get(9253);
			editBasicTaskMenuItem.Size = new System.Drawing.Size(218, 22);
			editBasicTaskMenuItem.Text = StringTable.Get(9044);
			editBasicTaskMenuItem.Click += new System.EventHandler(OnEditBasicTaskMenuClick);
			// 
			// editActivityTypeMenuItem
			// 
			editActivityTypeMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			editActivityTypeMenuItem.MergeIndex = 2;
			editActivityTypeMenuItem.Name = StringTable.Get(9308);
			editActivityTypeMenuItem.Size = new System.Drawing.Size(218, 22);
			editActivityTypeMenuItem.Text = StringTable.Get(9122);
			editActivityTypeMenuItem.Click += new System.EventHandler(OnActivityTypesClick);
			// 
			// editMenuSeparator
			// 
			editMenuSeparator.MergeAction = System.Windows.Forms.MergeAction.Insert;
			editMenuSeparator.MergeIndex = 3;
			editMenuSeparator.Name = StringTable.Get(9367);
			editMenuSeparator.Size = new System.Drawing.Size(215, 6);
			// 
			// deleteMenu
			// 
			deleteMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				deleteBasicTaskMenuItem,
				deleteActivityTypeMenuItem});
			deleteMenu.MergeAction = System.Windows.Forms.MergeAction.Insert;
			deleteMenu.MergeIndex = 4;
			deleteMenu.Name = StringTable.Get(9406);
			deleteMenu.Size = new System.Drawing.Size(218, 22);
			deleteMenu.Text = StringTable.Get(7141);
			// 
			// deleteBasicTaskMenuItem
			// 
			deleteBasicTaskMenuItem.Name = StringTable.Get(9455);
			deleteBasicTaskMenuItem.Size = new System.Drawing.Size(143, 22);
			deleteBasicTaskMenuItem.Text = StringTable.Get(9044);
			deleteBasicTaskMenuItem.Click += new System.EventHandler(OnDeleteBasicTaskMenuClick);
			// 
			// deleteActivityTypeMenuItem
			// 
			deleteActivityTypeMenuItem.Name = StringTable.Get(9512);
			deleteActivityTypeMenuItem.Size = new System.Drawing.Size(143, 22);
			deleteActivityTypeMenuItem.Text = StringTable.Get(9122);
			deleteActivityTypeMenuItem.Click += new System.EventHandler(OnActivityTypesMenuClick);
			// 
			// cancelMenu
			// 
			cancelMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				cancelTaskMenuItem});
			cancelMenu.MergeAction = System.Windows.Forms.MergeAction.Insert;
			cancelMenu.MergeIndex = 5;
			cancelMenu.Name = StringTable.Get(9573);
			cancelMenu.Size = new System.Drawing.Size(218, 22);
			cancelMenu.Text = StringTable.Get(1412);
			// 
			// cancelTaskMenuItem
			// 
			cancelTaskMenuItem.Name = StringTable.Get(9622);
			cancelTaskMenuItem.Size = new System.Drawing.Size(148, 22);
			cancelTaskMenuItem.Text = StringTable.Get(8964);
			cancelTaskMenuItem.Click += new System.EventHandler(OnCancelTaskMenuClick);
			// 
			// deletedTasksMenuItem
			// 
			deletedTasksMenuItem.Name = StringTable.Get(9681);
			deletedTasksMenuItem.Size = new System.Drawing.Size(218, 22);
			deletedTasksMenuItem.Text = StringTable.Get(9732);
			deletedTasksMenuItem.Click += new System.EventHandler(OnDeletedTasksClick);
			// 
			// editMenuSeparatorTwo
			// 
			editMenuSeparatorTwo.MergeAction = System.Windows.Forms.MergeAction.Insert;
			editMenuSeparatorTwo.MergeIndex = 6;
			editMenuSeparatorTwo.Name = StringTable.Get(9787);
			editMenuSeparatorTwo.Size = new System.Drawing.Size(215, 6);
			// 
			// searchMenuItem
			// 
			searchMenuItem.Name = StringTable.Get(9828);
			searchMenuItem.Size = new System.Drawing.Size(218, 22);
			searchMenuItem.Text = StringTable.Get(9875);
			searchMenuItem.Click += new System.EventHandler(OnSearchClick);
			// 
			// EnterTime
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(822, 566);
			this.ControlBox = false;
			this.Controls.Add(mainSplitContainer);
			this.Controls.Add(mainMenuStrip);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.KeyPreview = true;
			this.Name = StringTable.Get(9890);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = StringTable.Get(9909);
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(HandleFormLoad);
			calendarContextMenu.ResumeLayout(false);
			treeContextMenu.ResumeLayout(false);
			listContextMenu.ResumeLayout(false);
			recentContextMenu.ResumeLayout(false);
			toDoContextMenu.ResumeLayout(false);
			listSplitContainer.Panel1.ResumeLayout(false);
			listSplitContainer.Panel2.ResumeLayout(false);
			listSplitContainer.ResumeLayout(false);
			footerPanel.ResumeLayout(false);
			detailContentPanel.ResumeLayout(false);
			headerPanel.ResumeLayout(false);
			mainSplitContainer.Panel1.ResumeLayout(false);
			mainSplitContainer.Panel2.ResumeLayout(false);
			mainSplitContainer.ResumeLayout(false);
			leftSplitContainer.Panel1.ResumeLayout(false);
			leftSplitContainer.Panel2.ResumeLayout(false);
			leftSplitContainer.ResumeLayout(false);
			toolbarPanel.ResumeLayout(false);
			toolbarPanel.PerformLayout();
			summaryPanel.ResumeLayout(false);
			detailPanel.ResumeLayout(false);
			mainTabControl.ResumeLayout(false);
			summaryTabPage.ResumeLayout(false);
			detailTabPage.ResumeLayout(false);
			dayViewPanel.ResumeLayout(false);
			taskTreePanel.ResumeLayout(false);
			rightSplitContainer.Panel1.ResumeLayout(false);
			rightSplitContainer.Panel2.ResumeLayout(false);
			rightSplitContainer.ResumeLayout(false);
			gridPanel.ResumeLayout(false);
			contentSplitter.Panel1.ResumeLayout(false);
			contentSplitter.Panel2.ResumeLayout(false);
			contentSplitter.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)legendGrid).EndInit();
			mainMenuStrip.ResumeLayout(false);
			mainMenuStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
