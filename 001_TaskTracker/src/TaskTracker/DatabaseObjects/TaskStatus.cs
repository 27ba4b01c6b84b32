namespace TaskTracker.DatabaseObjects
{
    /// <summary>
    /// A task's status as stored in the database; Open, Finished and Cancelled are 1, 2 and 3 there.
    /// </summary>
    public enum TaskStatus : byte
    {
        Open = 1,
        Finished = 2,
        Cancelled = 3,
        OpenPartiallyCompleted = 4,
        FinishedByInheritance = 5,
        CancelledByInheritance = 6,
        Deleted = 7
    }
}
