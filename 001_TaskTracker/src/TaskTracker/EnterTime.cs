/*
 * Defines the fields, construction and disposal of the EnterTime Windows Forms window. Field
 * initializers run before the constructor body. So the task, reminder-task, time-entry and
 * activity-type collections, the list-box synchronizer and currentDate all exist before
 * InitializeComponent is called. The constructor then calls InitializeComponent, creates the
 * time-entry view list, and calls SetControlTags last. Dispose releases the components container
 * only on an explicit dispose, and it always hands off to the base Form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace TaskTracker
{
    public partial class EnterTime : Form
    {
        /// <summary>
        /// Container whose contents are disposed in Dispose. It stays null unless assigned, which
        /// is why Dispose checks it before use.
        /// </summary>
        private IContainer components;
        private ToolTip toolTip;
        private ContextMenuStrip calendarContextMenu;
        private ToolStripMenuItem newEntryMenuItem;
        private ToolStripMenuItem deleteEntryMenuItem;
        private ToolStripMenuItem splitEntryMenuItem;
        private JobTrackingControls.Calendar.DayView calendarDayView;
        private DateTimePicker datePicker;
        private TreeView taskTree;
        private SplitContainer mainSplitContainer;
        private SplitContainer leftSplitContainer;
        private Panel taskTreePanel;
        private SplitContainer rightSplitContainer;
        private SplitContainer contentSplitter;
        private JobTrackingControls.GradientLabel headerLabel;
        private JobTrackingControls.GradientLabel subHeaderLabel;
        private JobTrackingControls.GradientLabel toDoHeader;
        private Panel piePanel;
        private ToolStripMenuItem editEntryMenuItem;
        private ContextMenuStrip treeContextMenu;
        private ToolStripMenuItem treeMenuNewTask;
        private ToolStripMenuItem treeMenuEdit;
        private ToolStripMenuItem treeMenuTimeEntryReport;
        private SplitContainer listSplitContainer;
        private ListBox activityList;
        private ComboBox filterCombo;
        private ContextMenuStrip listContextMenu;
        private ToolStripMenuItem listMenuAdd;
        private ToolStripMenuItem listMenuEdit;
        private ToolStripMenuItem listMenuDelete;
        private ToolStripSeparator treeMenuSeparator;
        private Label nameLabel;
        private Label taskNameLabel;
        private Label dateLabel;
        private Label clockLabel;
        private Label totalLabel;
        private Button stopButton;
        private Label notesLabel;
        private Label elapsedLabel;
        private ToolStripMenuItem treeMenuStart;
        private ToolStripSeparator fileMenuSeparatorOne;
        private ToolStripSeparator fileMenuSeparatorTwo;
        private ToolStripMenuItem listMenuStart;
        /// <summary>
        /// With only System.Windows.Forms imported among the namespaces that define a Timer, this
        /// resolves to the Windows Forms timer. Its Tick event is raised on the UI thread, so
        /// handlers can touch controls directly.
        /// </summary>
        private Timer refreshTimer;
        private ListBox availableList;
        private ListBox currentTasksListBox;
        private ContextMenuStrip recentContextMenu;
        private ToolStripMenuItem recentMenuStart;
        private ToolStripMenuItem recentMenuEdit;
        private ContextMenuStrip toDoContextMenu;
        private ToolStripMenuItem toDoMenuStart;
        private ToolStripMenuItem toDoMenuEdit;
        private ToolStripSeparator toDoMenuSeparator;
        private ToolStripMenuItem toDoMenuRemove;
        private ToolStripMenuItem toDoMenuMoveUp;
        private ToolStripMenuItem toDoMenuMoveDown;
        private Panel toolbarPanel;
        /// <summary>
        /// A BackgroundWorker runs DoWork on a thread-pool thread, where controls must not be
        /// touched directly. Its ProgressChanged and RunWorkerCompleted events return to the UI
        /// thread when the worker was started from that thread.
        /// </summary>
        private BackgroundWorker reminderWorker;
        private ToolStripSeparator helpMenuSeparator;
        private ToolStripMenuItem toDoMenuTimeEntryReport;
        private ToolStripMenuItem recentMenuTimeEntryReport;
        private ToolStripMenuItem listMenuTimeEntryReport;
        private ToolStripSeparator toolsMenuSeparatorOne;
        private ToolStripSeparator toolsMenuSeparatorTwo;
        private ToolStripMenuItem toDoMenuClear;
        private MenuStrip mainMenuStrip;
        private Button startButton;
        private Button editBasicTaskButton;
        private Button newBasicTaskButton;
        private Button deleteBasicTaskButton;
        private Panel headerPanel;
        private Panel footerPanel;
        private Button newTaskButton;
        private Button cancelTaskButton;
        private Button editTaskButton;
        private ToolStripMenuItem listMenuActivityReport;
        private ToolStripMenuItem treeMenuActivityReport;
        private ToolStripMenuItem toDoMenuActivityReport;
        private ToolStripMenuItem treeMenuNewSubTask;
        private ToolStripSeparator toolsMenuSeparatorThree;
        private ToolStripMenuItem treeMenuCollapseAll;
        private ToolStripMenuItem treeMenuExpandAll;
        private ToolStripMenuItem recentMenuActivityReport;
        private ToolStripMenuItem startEntryTaskMenuItem;
        private ToolStripMenuItem treeMenuStatus;
        private ToolStripMenuItem treeMenuCancel;
        private ToolStripMenuItem treeMenuFinish;
        private ToolStripMenuItem treeMenuReopen;
        private ImageList iconList;
        private Panel gridPanel;
        private DataGridView legendGrid;
        private DataGridViewTextBoxColumn colorColumn;
        private DataGridViewTextBoxColumn percentColumn;
        private DataGridViewTextBoxColumn activityTypeColumn;
        private Button todayButton;
        private ToolStripSeparator fileMenuSeparatorThree;
        private ToolStripMenuItem addFutureEntryMenuItem;
        private ToolStripMenuItem editMenu;
        private ToolStripMenuItem editTaskMenuItem;
        private ToolStripMenuItem editBasicTaskMenuItem;
        private ToolStripMenuItem editActivityTypeMenuItem;
        private ToolStripSeparator editMenuSeparator;
        private ToolStripMenuItem deleteMenu;
        private ToolStripMenuItem deleteBasicTaskMenuItem;
        private ToolStripMenuItem deleteActivityTypeMenuItem;
        private ToolStripMenuItem cancelMenu;
        private ToolStripMenuItem cancelTaskMenuItem;
        private ToolStripSeparator editMenuSeparatorTwo;
        private ToolStripMenuItem searchMenuItem;
        private JobTrackingControls.GradientLabel summaryLabel;
        private JobTrackingControls.GradientLabel dateHeader;
        private JobTrackingControls.GradientLabel weekLabel;
        private Panel summaryPanel;
        private Panel detailPanel;
        private TextBox descriptionBox;
        private Button saveButton;
        private ComboBox activityTypeBox;
        private JobTrackingControls.GradientProgressBar progressBar;
        private ToolStripMenuItem deletedTasksMenuItem;
        private TabControl mainTabControl;
        private TabPage summaryTabPage;
        private TabPage detailTabPage;
        private JobTrackingControls.GradientLabel detailHeaderLabel;
        private Panel detailContentPanel;
        private Label detailNotesLabel;
        private Panel dayViewPanel;
        private Button reopenTaskButton;
        private Button finishTaskButton;
        private Button addToToDoListButton;
        private Button addBasicToToDoListButton;
        private Label infoLabel;
        private Button startTaskButton;
        private Button startBasicTaskButton;
        private ToolStripMenuItem newMenu;
        private ToolStripMenuItem newTaskMenuItem;
        private ToolStripMenuItem newBasicTaskMenuItem;
        private ToolStripMenuItem newActivityTypeMenuItem;
        private ToolStripSeparator fileMenuSeparatorFive;
        private ToolStripMenuItem copyEntryMenuItem;
        private ToolStripMenuItem pasteEntryMenuItem;
        /// <summary>
        /// Reference-type state like this starts null and stays null until code assigns it. Any
        /// reader must allow for null before the first assignment.
        /// </summary>
        private DatabaseObjects.Task selectedTask;
        /// <summary>
        /// This list is created in the constructor only after InitializeComponent returns. Code
        /// that runs during InitializeComponent therefore sees null here.
        /// </summary>
        private List<JobTrackingControls.Calendar.TimeEntryView> timeEntryViews;
        private EventCurrentTaskChangedEventHandler currentTaskChangedHandler;
        private CalendarColor calendarColor;
        private TreeNode currentNode;
        private JobTrackingControls.Calendar.TimeEntryView contextEntryView;
        private JobTrackingControls.Calendar.TimeEntryView clipboardTimeEntryView;
        /// <summary>
        /// Unlike the surrounding private fields, this one is internal. Other types in the same
        /// assembly can read or replace it, so its value may change outside this class.
        /// </summary>
        internal DatabaseObjects.TimeEntry activeTimeEntry;
        private DatabaseObjects.Task pendingTask;
        private Control activeControl;
        private DataAccess.TaskStatusFilter currentStatusFilter;
        private JobTrackingControls.Calendar.TimeEntryView editingEntryView;
        /// <summary>
        /// Both flags start false because they have no initializer and the constructor never sets
        /// them.
        /// </summary>
        private bool isLoading;
        private bool isSaving;

        /// <summary>
        /// These initializers run before the constructor body. The collections are therefore
        /// non-null when InitializeComponent runs and whenever it raises events.
        /// </summary>
        private DatabaseObjects.Tasks tasks = new DatabaseObjects.Tasks();
        /// <summary>
        /// This is a separate instance from tasks. Changes made to one collection are not seen
        /// through the other.
        /// </summary>
        private DatabaseObjects.Tasks reminderTasks = new DatabaseObjects.Tasks();

        private App.TimeEntryCollection timeEntries = new App.TimeEntryCollection();
        private DatabaseObjects.ActivityTypes activityTypes = new DatabaseObjects.ActivityTypes();
        /// <summary>
        /// This is created with the form, like the collections above, so it exists before any
        /// control is built.
        /// </summary>
        private App.ListBoxSynchronizer listBoxSynchronizer = new App.ListBoxSynchronizer();

        /// <summary>
        /// The order here matters. InitializeComponent creates the controls first, then the view
        /// list is allocated, and SetControlTags runs last when the controls already exist. If
        /// SetControlTags ran before InitializeComponent, the control fields it could use would
        /// still be null.
        /// </summary>
        public EnterTime()
        {
            InitializeComponent();
            timeEntryViews = new List<JobTrackingControls.Calendar.TimeEntryView>();
            SetControlTags();
        }

        /// <summary>
        /// Although this field is declared after the constructor, its initializer still runs before
        /// the constructor body. DateTime.Now holds local time, including the time of day, not
        /// midnight. For example, a form built at 14:30 starts with that date and the time 14:30.
        /// </summary>
        private DateTime currentDate = DateTime.Now;
        
        /// <summary>
        /// When disposing is true, the call comes from an explicit Dispose. Only then is the
        /// components container released, because managed objects must not be touched on the
        /// finalizer path. In both cases, base.Dispose runs so that Form can free its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
