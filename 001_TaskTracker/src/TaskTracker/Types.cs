using TaskTracker.DatabaseObjects;

namespace TaskTracker
{
    /// <summary>
    /// Raised when the running task changes; task and e are null when timing stops.
    /// </summary>
    public delegate void EventCurrentTaskChangedEventHandler(object sender, Task task, TimeEntryObjectEventArgs e);

    /// <summary>
    /// What the calendar colours its entries by; the values match Settings.CalendarColorMode.
    /// </summary>
    public enum CalendarColor
    {
        None = 0,
        TaskType = 1,
        ActivityType = 2
    }

    /// <summary>
    /// The reports on one task; underscores show as spaces.
    /// </summary>
    public enum TaskReportType
    {
        Time_Entry,
        Activity
    }

    /// <summary>
    /// What a search result points at.
    /// </summary>
    public enum SearchType
    {
        Activities,
        Tasks,
        Dates
    }

    /// <summary>
    /// A number with the text a list shows for it, bound by name as "Name" or "Display".
    /// </summary>
    public class NamedInteger
    {
        private string name;
        private int value;

        public NamedInteger(string name, int value)
        {
            this.name = name;
            this.value = value;
        }

        public string Name
        {
            get { return name; }
        }

        public string Display
        {
            get { return name; }
        }

        public int Value
        {
            get { return value; }
        }

        public override string ToString()
        {
            return name;
        }
    }
}
