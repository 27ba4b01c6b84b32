// Stand-in for System.Data.OleDb.OleDbCommand with the Jet OLE DB provider (Windows only, not available here).
// It translates the Jet SQL it is given (JetSql) and runs it on the SQLite connection, returning Jet's value types
// (Int32 where SQLite gives a 64-bit integer). Only the members DataAccess calls.
using System.Data;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal sealed class OleDbCommand
    {
        private readonly OleDbConnection _connection;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            _connection = connection;
        }

        public string CommandText { get; set; }

        internal OleDbConnection Connection
        {
            get { return _connection; }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = CreateSqliteCommand("ExecuteNonQuery"))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand cmd = CreateSqliteCommand("ExecuteScalar"))
            {
                return JetSql.ToJetValue(cmd.ExecuteScalar());
            }
        }

        internal SqliteCommand CreateSqliteCommand(string method)
        {
            if (_connection == null || _connection.State != ConnectionState.Open)
            {
                throw new InvalidOperationException(method + " requires an open and available Connection.");
            }
            SqliteCommand cmd = _connection.Sqlite.CreateCommand();
            cmd.CommandText = JetSql.Translate(CommandText);
            return cmd;
        }
    }
}
