// Stand-in for System.Data.OleDb.OleDbDataAdapter with the Jet OLE DB provider (Windows only, not available here).
// Fill runs the command's translated SQL on SQLite and hands back the rows in a table named "Table", with 64-bit
// integer columns turned into the Int32 columns Jet gives for Long Integer, counts and AutoNumbers.
// Like OleDb, it opens a closed connection for the fill and closes it again. Only the members DataAccess calls.
using System.Data;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal sealed class OleDbDataAdapter
    {
        private readonly OleDbCommand _command;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            _command = selectCommand;
        }

        public int Fill(DataSet dataSet)
        {
            OleDbConnection connection = _command.Connection;
            bool opened = connection.State != ConnectionState.Open;
            if (opened)
            {
                connection.Open();
            }
            try
            {
                DataTable read = new DataTable("Table");
                using (SqliteCommand cmd = _command.CreateSqliteCommand("Fill"))
                using (SqliteDataAdapter adapter = new SqliteDataAdapter(cmd))
                {
                    adapter.Fill(read);
                }

                DataTable table = read.Clone();
                foreach (DataColumn column in table.Columns)
                {
                    if (column.DataType == typeof(long) && JetSql.FitsInt32(read, column.Ordinal))
                    {
                        column.DataType = typeof(int);
                    }
                }
                foreach (DataRow row in read.Rows)
                {
                    table.Rows.Add(row.ItemArray);
                }
                dataSet.Merge(table);
                return table.Rows.Count;
            }
            finally
            {
                if (opened)
                {
                    connection.Close();
                }
            }
        }
    }
}
