namespace TaskTracker.Forms
{
    /// <summary>
    /// The children the main window shows.
    /// </summary>
    public enum ChildForm
    {
        TimeEntry,
        Report
    }

    /// <summary>
    /// The global reports; underscores show as spaces.
    /// </summary>
    public enum ReportType
    {
        Time_Spent_by_Task,
        Time_Spent_by_Activity,
        Time_Entry,
        Estimate_Accuracy
    }

    /// <summary>
    /// How long a reminder is put off, in minutes; underscores show as spaces.
    /// </summary>
    public enum SnoozeTimes
    {
        Five_Minutes = 5,
        Ten_Minutes = 10,
        Fifteen_Minutes = 15,
        Twenty_Minutes = 20,
        Thirty_Minutes = 30,
        One_Hour = 60,
        Two_Hours = 120,
        One_Day = 1440
    }
}
