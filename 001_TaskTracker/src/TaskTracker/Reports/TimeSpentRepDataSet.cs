using System;
using System.Data;

namespace TaskTracker.Reports
{
    /// <summary>
    /// The time-spent report's data at design time: one table "Table" with the columns the report binds.
    /// </summary>
    public class TimeSpentRepDataSet : DataSet
    {
        public TimeSpentRepDataSet()
        {
            DataTable table = Tables.Add("Table");
            table.Columns.Add("ParentTaskName", typeof(string));
            table.Columns.Add("TimeSpent", typeof(double));
        }
    }
}
