/*
 * Declares two enums in the DataAccess namespace: a sort direction and a set of task status
 * filters.
 */
namespace DataAccess
{
    public enum DataAccessSortOrder
    {
        /// <summary>
        /// As the first member, SortOrderAsc is the default value of an unset DataAccessSortOrder.
        /// </summary>
        SortOrderAsc,
        SortOrderDesc
    }

    public enum TaskStatusFilter
    {
        /// <summary>
        /// As the first member, All is the default value of an unset TaskStatusFilter.
        /// </summary>
        All,
        Open,
        OpenWithFinishedSubTasks,
        OpenWithFinishedAndCancelledSubTasks,
        FinishedTopLevel,
        CancelledTopLevel
    }
}
