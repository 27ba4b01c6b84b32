// Stand-in for System.Data.OleDb.OleDbConnection with the Jet OLE DB provider (Windows only, not available here).
// It opens the file named by the connection string's Data Source as a SQLite database through Mono.Data.Sqlite;
// a file that does not exist yet is created from the schema file shipped beside DataAccess.dll (TaskTracker.sql).
// Only the members DataAccess calls.
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal sealed class OleDbConnection
    {
        internal const string SchemaFileName = "TaskTracker.sql";

        private readonly string _connectionString;
        private SqliteConnection _sqlite;

        static OleDbConnection()
        {
            SqliteFunction.RegisterFunction(typeof(JetDateDiff));
        }

        public OleDbConnection() : this(string.Empty)
        {
        }

        public OleDbConnection(string connectionString)
        {
            _connectionString = connectionString ?? string.Empty;
        }

        public ConnectionState State
        {
            get { return _sqlite == null ? ConnectionState.Closed : _sqlite.State; }
        }

        internal SqliteConnection Sqlite
        {
            get { return _sqlite; }
        }

        public void Open()
        {
            if (_connectionString.Length == 0)
            {
                throw new InvalidOperationException("The ConnectionString property has not been initialized.");
            }
            DbConnectionStringBuilder jet = new DbConnectionStringBuilder();
            jet.ConnectionString = _connectionString;
            string file = Convert.ToString(jet["Data Source"]).Replace('\\', Path.DirectorySeparatorChar);

            string schema = null;
            if (!File.Exists(file))
            {
                string dir = Path.GetDirectoryName(typeof(OleDbConnection).Assembly.Location);
                schema = File.ReadAllText(Path.Combine(dir, SchemaFileName));
            }

            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = file;
            builder.Version = 3;
            _sqlite = new SqliteConnection(builder.ToString());
            _sqlite.Open();

            if (schema != null)
            {
                using (SqliteCommand create = _sqlite.CreateCommand())
                {
                    create.CommandText = schema;
                    create.ExecuteNonQuery();
                }
            }
        }

        public void Close()
        {
            if (_sqlite != null)
            {
                _sqlite.Close();
                _sqlite = null;
            }
        }
    }
}
