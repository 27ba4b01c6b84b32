/*
 * Wraps a single shared OLE DB connection to a Jet database file behind static methods that build
 * SQL text by concatenation, run it, and return a DataSet, a row count, a scalar or a new identity
 * value. A caller first stores the file name and credentials with SetConnectionString and then
 * calls OpenConnection; every query method works on that one static connection. Most methods log
 * exceptions through LogWriter and return a fallback (an empty or null DataSet, 0, -1, null or
 * false) instead of throwing. The generic Select, Insert, Update and Delete helpers share
 * GetWhereString, GetOrderByString and the ParseValues quote doubling, while the task and
 * time-entry report methods assemble fixed queries and pass them to RunSQLStatement. The same
 * class also reads and writes objects as XML files, and keeps numbered backup copies of the
 * database file, compacting it through a late-bound COM engine when it has grown enough.
 */
using System;

using System.Collections;

using System.Collections.Generic;

using System.Data;

using System.Data.OleDb;

using System.IO;

using System.Text;



namespace DataAccess

{

    /// <summary>
    /// Every member is static, so all callers in the process share one connection, one connection
    /// string and one backup count; calling SetConnectionString changes them for everyone.
    /// </summary>
    public static class DataAccess

    {

        #region Private Declarations =================================================================



        /// <summary>

        /// stores the file name for the database being accessed.

        /// </summary>

        private static string _dbFilename = string.Empty;

        /// <summary>

        /// stores the database path.

        /// </summary>

        private static string _dbPath = string.Empty;



        private static string _dbUsername = string.Empty;



        private static string _dbPassword = string.Empty;



        /// <summary>
        /// Built by SetConnectionString and empty until then; while it is empty OpenConnection
        /// fails and CompactDatabaseFile returns false. CompactDatabaseFile also uses it as the
        /// source argument for compaction.
        /// </summary>
        private static string _dbConnectionString = string.Empty;



        /// <summary>
        /// Zero by default. PerformDBMaintenance uses it only when it is above zero, and otherwise
        /// falls back to _DEFAULT_BACKUP_COUNT backup folders.
        /// </summary>
        private static int _BackupCount;



        /// <summary>
        /// Month-first, 24-hour layout that the queries place between # marks to form Jet date
        /// literals.
        /// </summary>
        private const string _DateTimeFormat = "MM/dd/yyyy HH:mm:ss";



        /// <summary>
        /// Starts as an unconnected object so that ConnectionState reads Closed before the first
        /// OpenConnection. OpenConnection replaces this object instead of reopening it, so no code
        /// should keep a reference to an earlier instance.
        /// </summary>
        private static OleDbConnection _conn = new OleDbConnection();



        /// <summary>
        /// Backup folders are named with this prefix plus a number counting from 1, and are created
        /// in the directory that holds the database file.
        /// </summary>
        private const string _DB_BACKUP_FOLDER = "DBBackup";



        private const int _DEFAULT_BACKUP_COUNT = 2;



        #endregion



        #region Public Properties ===================================================================



        /// <summary>
        /// Reads the state of whichever connection object is current, so after OpenConnection swaps
        /// the object this reports on the new one.
        /// </summary>
        public static ConnectionState ConnectionState

        {

            get { return _conn.State; }

        }



        /// <summary>
        /// Stores any value without checking it; zero or a negative number makes
        /// PerformDBMaintenance use its default count.
        /// </summary>
        public static int BackupCount

        {

            get { return _BackupCount; }

            set { _BackupCount = value; }

        }



        #endregion



        #region General Database Methods =============================================================



        /// <summary>
        /// Throws away any open connection and opens a new one from the stored connection string.
        /// SetConnectionString must run first: otherwise Open fails on the empty string, the error
        /// is only logged, and ConnectionState stays Closed.
        /// </summary>
        public static void OpenConnection()

        {

            try

            {

                // Closing the old object before replacing it releases its hold on the database;
                // without this step it would be left open with nothing referring to it.
                if (_conn.State == ConnectionState.Open)

                {

                    _conn.Close();

                }

                _conn = new OleDbConnection(_dbConnectionString);



                _conn.Open();



            }

            catch (Exception ex)

            {

                // Open failures are not rethrown, so callers learn of them only by reading
                // ConnectionState.
                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }

        }



        /// <summary>
        /// Keeps the connection object so that OpenConnection can replace it later; if the
        /// connection is already closed, nothing is done.
        /// </summary>
        public static void CloseConnection()

        {

            try

            {

                if (_conn.State == ConnectionState.Open)

                {

                    _conn.Close();

                }

            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }

        }



        /// <summary>
        /// Stores the file name and credentials and builds the Jet OLE DB connection string from
        /// them. Nothing is opened here, so OpenConnection has to be called afterwards before the
        /// new settings take effect.
        /// </summary>
        public static void SetConnectionString(string DatabaseName, string Username, string Password)

        {

            try

            {

                _dbFilename = DatabaseName;

                // Path.GetDirectoryName throws on a malformed path. By then the file name above
                // has already been replaced, but the connection string still holds its previous
                // value.
                _dbPath = System.IO.Path.GetDirectoryName(_dbFilename);

                _dbUsername = Username;

                _dbPassword = Password;

                // The maintenance methods read _dbFilename and this string directly, so backups
                // and compaction always act on the file named here.
                _dbConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + _dbFilename + ";User ID=" + _dbUsername + ";Password=" + _dbPassword;

            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }

        }



        /// <summary>

        /// deletes a row.

        /// </summary>

        public static int Delete(string Tablename, string[] WhereFields, string[] WhereValues)

        {

            // Returns the number of rows ExecuteNonQuery removed, or 0 when the command throws, so
            // a failure looks the same as a condition that matched nothing. The connection must
            // already be open, because ExecuteNonQuery does not open it.
            int ret = 0;



            try

            {

                //parse the data values

                ParseValues(ref WhereValues);



                string sSQL = "DELETE FROM " + Tablename;

                // GetWhereString joins the pairs with AND. For example, fields {A,B} with values
                // {1,'x'} give DELETE FROM T WHERE A = 1 AND B = 'x'. Values are inserted
                // unquoted, so text values must arrive already wrapped in single quotes.
                sSQL += GetWhereString(WhereFields, WhereValues);



                OleDbCommand cmd = new OleDbCommand(sSQL, _conn);



                ret = cmd.ExecuteNonQuery();



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ret;

        }



        public static int Delete(string Tablename, string WhereField, string WhereValue)

        {

            int ret = 0;



            try

            {

                ParseValues(ref WhereValue);



                // The escaped value is wrapped in single quotes here, so this overload always
                // compares the field against a text literal.
                string sSQL = "DELETE FROM " + Tablename + " WHERE " + WhereField + " = '" + WhereValue + "'";

                OleDbCommand cmd = new OleDbCommand(sSQL, _conn);



                ret = cmd.ExecuteNonQuery();



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ret;



        }



        public static int Delete(string Tablename, string IDField, Int32 IDValue)

        {

            int ret = 0;



            try

            {

                // The integer is written into the SQL bare, so the comparison is numeric; no
                // escaping is needed because an Int32 cannot contain a quote.
                string sSQL = "DELETE FROM " + Tablename + " WHERE " + IDField + " = " + IDValue;

                OleDbCommand cmd = new OleDbCommand(sSQL, _conn);



                ret = cmd.ExecuteNonQuery();



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ret;



        }



        public static int Delete(string Tablename, string Field, DateTime Value)

        {

            int ret = 0;



            try

            {

                // InvariantCulture keeps the / and : of the format as literal characters, so the #
                // literal is month-first on any machine. The match is exact to the second.
                string sSQL = "DELETE FROM " + Tablename + " WHERE " + Field + " = #" + Value.ToString(_DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture) + "#";

                OleDbCommand cmd = new OleDbCommand(sSQL, _conn);



                ret = cmd.ExecuteNonQuery();



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ret;



        }



        /// <summary>

        /// inserts a row.

        /// </summary>

        /// <param name="Tablename">name of the table to insert the record into</param>

        /// <param name="FieldNames">array containing the field names to be updated</param>

        /// <param name="FieldValues">array containing the new values for the updated fields</param>

        /// <returns>returns an ID for the row just created, or -1 if the operation failed</returns>

        public static int Insert(string Tablename, string[] FieldNames, string[] FieldValues)

        {

            // Stays -1 unless both the insert and the identity query succeed.
            int newID = -1;

            StringBuilder sb = new StringBuilder();



            //parse the data values

            ParseValues(ref FieldValues);



            // The ParseValues call above sits outside this try, so an exception it raises (for
            // example for a null array or a null element) reaches the caller instead of being
            // logged.
            try

            {

                // Create the sql command to save the data into the table

                string sFields = "(" + string.Join(",", FieldNames) + ")";

                // Values are joined exactly as given and in the same order as FieldNames. For
                // example, names {Desc,ParentID} with values {'Write report',5} give
                // (Desc,ParentID) VALUES ('Write report',5), so text values need their own quotes.
                string sValues = "(" + string.Join(",", FieldValues) + ")";



                sb.Append("INSERT INTO " + Tablename + " ");

                sb.Append(sFields);

                sb.Append(" VALUES ");

                sb.Append(sValues);



                OleDbCommand cmd = new OleDbCommand(sb.ToString(), _conn);

                cmd.ExecuteNonQuery();



                // The command is reused so the query runs on the same connection, where @@IDENTITY
                // reports the AutoNumber that the insert just generated. The (int) cast throws if
                // the value is not an Int32, and newID then stays -1.
                cmd.CommandText = "SELECT @@IDENTITY";



                newID = (int)cmd.ExecuteScalar();



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return newID;

        }



        /// <summary>

        /// updates a row.

        /// </summary>

        public static int Update(string Tablename, string[] WhereFields, string[] WhereValues, string[] FieldNames, string[] FieldValues)

        {

            // -1 covers both rejected input and a failed command. Otherwise the result is the
            // number of updated rows, which can be 0.
            int ret = -1;



            //if the number of field names does not equal the number if field values, return an error value

            if (FieldNames.GetUpperBound(0) != FieldValues.GetUpperBound(0))

            {

                return ret;

            }



            //if the number of where names does not equal the number if where values, return an error value

            if (WhereFields.GetUpperBound(0) != WhereValues.GetUpperBound(0))

            {

                return ret;

            }



            try

            {

                //parse the data values

                ParseValues(ref FieldValues);

                ParseValues(ref WhereValues);



                StringBuilder sb = new StringBuilder();



                //create the sql command to update the 

                sb.Append("UPDATE " + Tablename + " SET ");



                // Builds Name = value pairs separated by commas with no trailing comma. For
                // example, {A,B} with {1,'x'} gives SET A = 1,B = 'x'.
                for (int i = 0; i <= FieldNames.GetUpperBound(0); i++)

                {

                    sb.Append(FieldNames[i] + " = " + FieldValues[i]);

                    if (i < FieldNames.GetUpperBound(0))

                    {

                        sb.Append(",");

                    }

                }



                // The WHERE pairs are joined with AND, so a row changes only when every condition
                // holds.
                string sWhere = GetWhereString(WhereFields, WhereValues);

                sb.Append(sWhere);



                OleDbCommand cmd = new OleDbCommand(sb.ToString(), _conn);



                ret = cmd.ExecuteNonQuery();



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ret;

        }



        public static int Update(string Tablename, string WhereField, string WhereValue, string[] FieldNames, string[] FieldValues)

        {

            int ret = -1;

            StringBuilder sb = new StringBuilder();



            //if the number of field names does not equal the number if field values, return an error value

            if (FieldNames.GetUpperBound(0) != FieldValues.GetUpperBound(0))

            {

                return ret;

            }



            try

            {

                //parse the data values

                ParseValues(ref FieldValues);

                ParseValues(ref WhereValue);



                //create the sql command to update the 

                int UB = FieldNames.GetUpperBound(0);

                sb.Append("UPDATE " + Tablename + " SET ");



                for (int i = 0; i <= UB; i++)

                {

                    sb.Append(FieldNames[i] + " = " + FieldValues[i]);

                    if (i < UB)

                    {

                        sb.Append(",");

                    }

                }



                // Unlike the single-value Delete and SelectAllWhere, this overload does not wrap
                // the value in quotes. A text key must be passed quoted (ParseValues keeps the
                // outer pair and doubles the inner quotes), and a number passed bare.
                sb.Append(" WHERE " + WhereField + " = " + WhereValue);

                OleDbCommand cmd = new OleDbCommand(sb.ToString(), _conn);



                ret = cmd.ExecuteNonQuery();



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ret;

        }



        public static DataSet SelectAllWhere(string Tablename, string[] WhereFields, string[] WhereValues)

        {

            // If the query fails, the error is logged and this DataSet is returned with no tables,
            // so callers should check Tables.Count before reading Tables[0].
            DataSet ds = new DataSet();



            try

            {

                //parse the data values

                ParseValues(ref WhereValues);



                StringBuilder sb = new StringBuilder();



                sb.Append("SELECT * FROM " + Tablename);



                string sWhere = GetWhereString(WhereFields, WhereValues);

                sb.Append(sWhere);



                OleDbCommand cmd = new OleDbCommand(sb.ToString(), _conn);

                OleDbDataAdapter adpt = new OleDbDataAdapter(cmd);



                // Fill opens the connection for the call if it is closed and closes it again
                // afterwards, so the select methods do not need OpenConnection to have run first,
                // only a valid connection string.
                adpt.Fill(ds);



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;



        }



        public static DataSet SelectAllWhereSorted(string Tablename, string[] WhereFields, string[] WhereValues, string SortField, DataAccessSortOrder SortOrder)

        {

            DataSet ds = new DataSet();



            try

            {

                //parse the data values

                ParseValues(ref WhereValues);



                StringBuilder sb = new StringBuilder();



                sb.Append("SELECT * FROM " + Tablename);

                string sWhere = GetWhereString(WhereFields, WhereValues);

                sb.Append(sWhere);



                // Any sort order other than SortOrderAsc, including a value outside the enum,
                // produces DESC.
                switch (SortOrder)

                {

                    case DataAccessSortOrder.SortOrderAsc:



                        sb.Append(" ORDER BY " + SortField + " ASC");



                        break;

                    default:



                        sb.Append(" ORDER BY " + SortField + " DESC");



                        break;

                }



                OleDbCommand cmd = new OleDbCommand(sb.ToString(), _conn);

                OleDbDataAdapter adpt = new OleDbDataAdapter(cmd);



                adpt.Fill(ds);



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;



        }



        public static DataSet SelectAllWhere(string Tablename, string WhereField, string WhereValue)

        {

            DataSet ds = new DataSet();



            try

            {

                ParseValues(ref WhereValue);



                // The escaped value is wrapped in single quotes, so the field is compared as text.
                string sSQL = "SELECT * FROM " + Tablename + " WHERE " + WhereField + " = '" + WhereValue + "'";

                OleDbCommand cmd = new OleDbCommand(sSQL, _conn);

                OleDbDataAdapter adpt = new OleDbDataAdapter(cmd);



                adpt.Fill(ds);



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;



        }



        public static DataSet SelectAllWhere(string Tablename, string WhereField, Int32 WhereValue)

        {

            DataSet ds = new DataSet();



            try

            {

                // The integer goes in unquoted, so the comparison is numeric.
                string sSQL = "SELECT * FROM " + Tablename + " WHERE " + WhereField + " = " + WhereValue;

                OleDbCommand cmd = new OleDbCommand(sSQL, _conn);

                OleDbDataAdapter adpt = new OleDbDataAdapter(cmd);



                adpt.Fill(ds);



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;



        }



        public static DataSet SelectAllWhereSorted(string Tablename, string WhereField, Int32 WhereValue, string SortField, DataAccessSortOrder SortOrder)

        {

            DataSet ds = new DataSet();



            try

            {

                // Same numeric filter as the Int32 SelectAllWhere overload, with one ORDER BY
                // column added below.
                string sSQL = "SELECT * FROM " + Tablename + " WHERE " + WhereField + " = " + WhereValue;



                switch (SortOrder)

                {

                    case DataAccessSortOrder.SortOrderAsc:



                        sSQL += " ORDER BY " + SortField + " ASC";



                        break;

                    default:



                        sSQL += " ORDER BY " + SortField + " DESC";



                        break;

                }



                OleDbCommand cmd = new OleDbCommand(sSQL, _conn);

                OleDbDataAdapter adpt = new OleDbDataAdapter(cmd);



                adpt.Fill(ds);



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;



        }



        public static DataSet SelectAllWhere(string Tablename, string WhereField, bool WhereValue)

        {

            DataSet ds = new DataSet();



            try

            {

                // bool converts to the text True or False, which Jet reads as its boolean
                // keywords.
                string sSQL = "SELECT * FROM " + Tablename + " WHERE " + WhereField + " = " + WhereValue;

                OleDbCommand cmd = new OleDbCommand(sSQL, _conn);

                OleDbDataAdapter adpt = new OleDbDataAdapter(cmd);



                adpt.Fill(ds);



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;



        }



        public static DataSet SelectAll(string Tablename)

        {

            DataSet ds = new DataSet();



            try

            {

                // Returns every row and column of the table, unsorted, as Tables[0].
                string sSQL = "SELECT * FROM " + Tablename;

                OleDbCommand cmd = new OleDbCommand(sSQL, _conn);

                OleDbDataAdapter adpt = new OleDbDataAdapter(cmd);



                adpt.Fill(ds);



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;



        }



        public static DataSet SelectAll(string Tablename, string[] OrderBy, DataAccessSortOrder[] SortOrder)

        {

            DataSet ds = new DataSet();



            try

            {

                // The size check runs inside the try, so a mismatch is thrown only to be logged,
                // and the caller receives the empty DataSet.
                if (OrderBy.GetUpperBound(0) != SortOrder.GetUpperBound(0))

                {

                    throw new Exception(@"The orderby and sortorder arrays must be the same size");

                }



                string sSQL = "SELECT * FROM " + Tablename;

                // Each name is followed by ASC or DESC from the matching SortOrder entry, so both
                // arrays need at least one entry for the ORDER BY to be complete.
                sSQL += GetOrderByString(OrderBy, SortOrder);



                OleDbCommand cmd = new OleDbCommand(sSQL, _conn);

                OleDbDataAdapter adpt = new OleDbDataAdapter(cmd);



                adpt.Fill(ds);



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;



        }



        public static DataSet SelectBetween(string Tablename, string StartField, string StartValue, string EndField, string EndValue, string[] OrderBy, DataAccessSortOrder[] SortOrder)

        {

            DataSet ds = new DataSet();



            try

            {

                if (OrderBy.GetUpperBound(0) != SortOrder.GetUpperBound(0))

                {

                    throw new Exception(@"The orderby and sortorder arrays must be the same size");

                }



                string sSQL = "SELECT * FROM " + Tablename;

                // Both bounds are inclusive and compared as quoted text after EscapeQuotes. For
                // example, StartValue A and EndValue M keep rows that sort from A through M. The
                // two bounds may name different columns.
                sSQL += " WHERE " + StartField + " >= '" + EscapeQuotes(StartValue) + "' AND " + EndField + " <= '" + EscapeQuotes(EndValue) + "' ";

                sSQL += GetOrderByString(OrderBy, SortOrder);



                OleDbCommand cmd = new OleDbCommand(sSQL, _conn);

                OleDbDataAdapter adpt = new OleDbDataAdapter(cmd);



                adpt.Fill(ds);



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;



        }



        public static DataSet SelectBetweenWhereOr(string Tablename, string StartField, string StartValue, string EndField, string EndValue, string[] OrderBy, DataAccessSortOrder[] SortOrder, string[] WhereFields, int[] WhereValues)

        {

            DataSet ds = new DataSet();



            try

            {

                if (OrderBy.GetUpperBound(0) != SortOrder.GetUpperBound(0))

                {

                    throw new Exception(@"The orderby and sortorder arrays must be the same size");

                }



                string sSQL = "SELECT * FROM " + Tablename;



                string WhereString = "";

                // The integer conditions are joined with OR; for example, fields {TaskID,TaskID}
                // with values {3,7} give TaskID = 3 OR TaskID = 7. WhereValues is indexed up to
                // the upper bound of WhereFields, so it needs at least as many entries.
                for (int i = 0; i <= WhereFields.GetUpperBound(0); i++)

                {

                    WhereString = WhereString + WhereFields[i] + " = " + WhereValues[i].ToString();

                    if (i < WhereFields.GetUpperBound(0))

                    {

                        WhereString += " OR ";

                    }

                }



                // Unlike SelectBetween, both range bounds here are exclusive (> and <), and no
                // sort is added unless GetOrderByString supplies one.
                sSQL += " WHERE " + StartField + " > '" + EscapeQuotes(StartValue) + "' AND " + EndField + " < '" + EscapeQuotes(EndValue) + "' AND " + WhereString + " ";

                sSQL += GetOrderByString(OrderBy, SortOrder);



                OleDbCommand cmd = new OleDbCommand(sSQL, _conn);

                OleDbDataAdapter adpt = new OleDbDataAdapter(cmd);



                adpt.Fill(ds);



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;



        }



        #endregion



        #region Specific Application Related Methods =================================================



        /// <summary>
        /// Shared runner for the report queries. It fills a new DataSet and, on any error, logs it
        /// and returns that DataSet without tables; it never returns null.
        /// </summary>
        private static DataSet RunSQLStatement(string sSQL)

        {

            DataSet ds = new DataSet();



            try

            {



                OleDbCommand cmd = new OleDbCommand(sSQL, _conn);

                OleDbDataAdapter adpt = new OleDbDataAdapter(cmd);



                adpt.Fill(ds);



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;

        }



        /// <summary>
        /// Returns the first column of the first row cast to int, or 0 when the command or the cast
        /// fails, so a failure looks like a zero count. The connection must be open, because
        /// ExecuteScalar does not open it.
        /// </summary>
        private static int RunSQLStatementReturnScalar(string sSQL)

        {

            int ret = 0;



            try

            {



                OleDbCommand cmd = new OleDbCommand(sSQL, _conn);

                ret = (int)cmd.ExecuteScalar();



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ret;

        }



        public static DataSet GetTaskTimeSpentGroupedByActivity(int[] TaskIDs, DateTime Start, DateTime End)

        {

            string strIDs = string.Empty;



            // ds stays null only if building the ID list throws, for example when TaskIDs is null;
            // RunSQLStatement itself never gives null.
            DataSet ds = null;



            try

            {

                // Builds the IN list with commas only between entries, so {3,7,12} becomes 3,7,12.
                for (int i = 0; i <= TaskIDs.GetUpperBound(0); i++)

                {

                    strIDs += TaskIDs[i].ToString();

                    if (i < TaskIDs.GetUpperBound(0))

                    {

                        strIDs += ",";

                    }

                }



                string sSQL = "";



                sSQL += "SELECT  ActivityID,";

                // DATEDIFF with 's' counts whole seconds from start to end, and the SUM is taken
                // per ActivityID. For example, an entry from 09:00:00 to 09:30:00 adds 1800 to its
                // activity.
                sSQL += " SUM(DATEDIFF('s',[TimeStart],[TimeEnd])) AS TimeSpent ";

                sSQL += " FROM timeentry ";



                sSQL += " WHERE TaskID IN (" + strIDs + ")";

                sSQL += " AND TimeEnd IS NOT NULL AND TimeStart IS NOT NULL";

                // Only entries that lie wholly inside the window are counted. An entry that starts
                // before Start or ends after End is left out, and so is one missing either time.
                sSQL += " AND  (TimeStart >= #" + Start.ToString(_DateTimeFormat) + "# AND TimeEnd <= #" + End.ToString(_DateTimeFormat) + "#)";

                sSQL += " GROUP BY ActivityID";



                ds = RunSQLStatement(sSQL);





            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;



        }



        public static DataSet GetReportTimeEntriesByTaskID(int[] TaskIDs, DateTime Start, DateTime End)

        {

            DataSet ds = null;



            try

            {



                string sSQL = @"SELECT ActivityID, ";

                sSQL += @" SUM(DATEDIFF('s',[TimeStart],[TimeEnd])) AS TimeSpent";

                // The inner SELECT narrows TimeEntry to the chosen tasks and the window before the
                // outer query groups by ActivityID. The result has the same ActivityID and
                // TimeSpent columns as GetTaskTimeSpentGroupedByActivity.
                sSQL += @" FROM (SELECT ActivityID, TimeStart, TimeEnd FROM Timeentry WHERE TaskID IN(";





                for (int i = 0; i <= TaskIDs.GetUpperBound(0); i++)

                {

                    sSQL += TaskIDs[i].ToString();

                    if (i < TaskIDs.GetUpperBound(0))

                    {

                        sSQL += ",";

                    }

                }



                sSQL += @") AND TimeEnd IS NOT NULL AND TimeStart IS NOT NULL";

                sSQL += @" AND (TimeStart >= #{0}# AND TimeEnd <= #{1}#))";

                sSQL += @" GROUP BY ActivityID";



                // string.Format runs over the whole text after the IDs are added. Integers contain
                // no braces, so only the {0} and {1} placeholders change.
                sSQL = string.Format(sSQL, Start.ToString(_DateTimeFormat), End.ToString(_DateTimeFormat));



                ds = RunSQLStatement(sSQL);





            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;



        }



        public static DataSet GetSummaryTimeSpent(DateTime Start, DateTime End, bool IncludeSimpleTasks, string[] ActivityTypes)

        {

            DataSet ds = null;

            // Joined outside the try, so a null ActivityTypes throws to the caller. Each entry
            // goes into the IN list unquoted, so {1,4} becomes IN(1,4).
            string ActivityTypesString = string.Join(",", ActivityTypes);



            try

            {



                string sSQL = @"SELECT";

                sSQL += @" ParentTaskName,";

                // The summed TimeSpent is divided by 3600.0, so a total of 5400 comes out as 1.5.
                sSQL += @" SUM(TimeSpent) / 3600.0 AS TimeSpent";

                sSQL += @" FROM [viewTimeSpentByTask]";

                // {2} receives the activity list and {0} and {1} the window bounds, all filled in
                // by the string.Format call below.
                sSQL += @" WHERE ActivityID IN({2})";



                // When simple tasks are excluded, only view rows whose IsSimpleTask is false are
                // summed.
                if (IncludeSimpleTasks == false)

                {

                    sSQL += @" AND IsSimpleTask = false";

                }



                sSQL += @" AND (TimeStart >= #{0}# AND TimeEnd <= #{1}#)";

                // Rows are grouped by name, so two parent tasks that share a name are added
                // together into one row.
                sSQL += @" GROUP BY ParentTaskName";



                sSQL = string.Format(sSQL, Start.ToString(_DateTimeFormat), End.ToString(_DateTimeFormat), ActivityTypesString);

                ds = RunSQLStatement(sSQL);



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;



        }



        public static DataSet GetEstimateAccuracyByTask(DateTime Start, DateTime End, bool IncludeSimpleTasks, string[] ActivityTypes)

        {

            DataSet ds = null;

            string ActivityTypesString = string.Join(",", ActivityTypes);



            try

            {

                string sSQL = @"SELECT";

                sSQL += @" Task.Desc,";

                // EST and ACT are both divided by 3600.0, which puts the estimate and the recorded
                // total on the same scale for comparison.
                sSQL += @" Task.ElapsedTimeEstimate / 3600.0 AS EST,";

                sSQL += @" SUM(viewTimeSpentByTask.TimeSpent) / 3600.0 AS ACT";

                sSQL += @" FROM [viewTimeSpentByTask] INNER JOIN Task on viewTimeSpentByTask.ParentTaskID = Task.ID";

                sSQL += @" WHERE viewTimeSpentByTask.ActivityID IN({2})";



                if (IncludeSimpleTasks == false)

                {

                    sSQL += @" AND IsSimpleTask = false";

                }



                sSQL += @" AND (TimeStart >= #{0}# AND TimeEnd <= #{1}#)";

                // ElapsedTimeEstimate has to be in the GROUP BY because it is selected without an
                // aggregate. Joining on ParentTaskID makes each row a parent task paired with its
                // own estimate.
                sSQL += @" GROUP BY Task.Desc, Task.ElapsedTimeEstimate";



                sSQL = string.Format(sSQL, Start.ToString(_DateTimeFormat), End.ToString(_DateTimeFormat), ActivityTypesString);

                ds = RunSQLStatement(sSQL);



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;

        }



        public static DataSet GetTimeSpentByActivity(DateTime Start, DateTime End, string[] ActivityTypes)

        {

            DataSet ds = null;

            try

            {

                // Unlike the other report methods, the join happens inside the try here, so a null
                // ActivityTypes is logged and the method returns null.
                string ActivityTypesString = string.Join(",", ActivityTypes);



                // The first half of the UNION covers entries that lie wholly inside the window,
                // grouped by activity.
                string sSQL = @"SELECT ActivityID, Sum(DATEDIFF('s',[TimeStart],[TimeEnd])) / 3600 as TimeSpent FROM TimeEntry";

                sSQL += @" WHERE (TimeStart >= #" + Start.ToString(_DateTimeFormat) + "# AND TimeEnd <= #" + End.ToString(_DateTimeFormat) + "#";

                // HAVING removes activities that are not in the list once grouping is done. UNION
                // then adds the second half and drops rows identical in both ActivityID and
                // TimeSpent, so an activity whose two sums differ appears twice.
                sSQL += @") GROUP BY ActivityID HAVING ActivityID in (" + ActivityTypesString + ") UNION";



                sSQL += @" SELECT ActivityID, Sum(DATEDIFF('s',[TimeStart],[TimeEnd])) / 3600 as TimeSpent FROM TimeEntry";

                // The second half selects entries whose TimeCreated falls inside the window,
                // regardless of their start and end times.
                sSQL += @" WHERE (TimeCreated >= #" + Start.ToString(_DateTimeFormat) + "# AND TimeCreated <= #" + End.ToString(_DateTimeFormat) + "#) GROUP BY ActivityID HAVING ActivityID in (" + ActivityTypesString + ")";



                ds = RunSQLStatement(sSQL);



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;



        }



        public static DataSet GetTimeEntries(DateTime Start, DateTime End, bool IncludeSimpleTasks, string[] ActivityTypes)

        {

            // Joined before the try, so a null ActivityTypes reaches the caller as an exception.
            string ActivityTypesString = string.Join(",", ActivityTypes);

            DataSet ds = null;

            try

            {



                string sSQL = "SELECT";

                sSQL += @" TaskView.Activity,";

                sSQL += @" TaskView.ParentTaskName,";

                sSQL += @" TaskView.Task,";

                sSQL += @" SUM(TimeSpent) / 3600.0 AS TimeSpent";

                sSQL += @" FROM [viewTimeSpentByTask] inner join TaskView";

                // Each view row is paired with the TaskView rows that have the same parent ID and
                // task ID. Those rows supply the Activity, ParentTaskName and Task names used for
                // grouping.
                sSQL += @" ON viewTimeSpentByTask.ParentTaskID = TaskView.[Parent.ID] AND viewTimeSpentByTask.TaskID = TaskView.[Task.ID]";

                sSQL += @" WHERE ActivityID IN({2})";

                sSQL += @" AND (TimeStart >= #{0}# AND TimeEnd <= #{1}#)";



                if (IncludeSimpleTasks == false)

                {

                    sSQL += @" AND IsSimpleTask = false";

                }



                // Gives one row for each combination of activity, parent name and task name, with
                // the summed TimeSpent divided by 3600.0 as in GetSummaryTimeSpent.
                sSQL += @" GROUP BY TaskView.Activity, TaskView.ParentTaskName, TaskView.Task";



                sSQL = string.Format(sSQL, Start.ToString(_DateTimeFormat), End.ToString(_DateTimeFormat), ActivityTypesString);

                ds = RunSQLStatement(sSQL);



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;



        }



        public static void GetTaskChildren(ref ArrayList Children, int TaskID)

        {

            // Collects every descendant of TaskID into Children. For example, task 1 with children
            // 2 and 3, and a grandchild 4 under 2, yields 2, 3, 4. There is no try here, so a
            // failure in Int32.Parse reaches the caller.
            string sSQL = "SELECT ID FROM Task WHERE ParentID = " + TaskID.ToString();



            DataSet ds = RunSQLStatement(sSQL);

            // A query that failed gives an empty DataSet: there are no children to add.

            if (ds.Tables.Count == 0) return;



            foreach (DataRow dr in ds.Tables[0].Rows)

            {

                // An ID already in the list is not added again, so a caller may pass a list that
                // already holds entries without getting duplicates.
                if (Children.Contains(Int32.Parse(dr["ID"].ToString())) == false)

                {

                    Children.Add(Int32.Parse(dr["ID"].ToString()));

                }

            }



            // Recursion is done in a second pass so that all siblings are in the list before any
            // of their children.
            foreach (DataRow dr in ds.Tables[0].Rows)

            {

                GetTaskChildren(ref Children, Int32.Parse(dr["ID"].ToString()));

            }



        }



        public static DataSet GetOpenTopLevelTasksWithChildren(int[] StatusToInclude)

        {

            DataSet ds = new DataSet();



            try

            {

                // Seeds the result with rows whose ParentID is Int32.MinValue and whose Completed
                // value is 1. These rows come first in the returned table, and their IDs start the
                // search for descendants.
                string sSQL = "SELECT * FROM [viewTasksWithChildren] WHERE ParentID = " + Int32.MinValue.ToString() + " AND Completed = 1";

                ds = RunSQLStatement(sSQL);



                // If the seed query fails or finds nothing, ds is returned just as RunSQLStatement
                // produced it, and no descendant search runs.
                if (ds.Tables.Count > 0)

                {

                    if (ds.Tables[0].Rows.Count > 0)

                    {

                        //create a string of parent task ids to narrow the search

                        StringBuilder sb = new StringBuilder();



                        foreach (DataRow dr in ds.Tables[0].Rows)

                        {

                            // Each ID is followed by ", ". For IDs 5 and 9 the text is "5, 9, ",
                            // and the Remove below cuts the last two characters to leave "5, 9".
                            sb.Append(dr["ID"].ToString() + ", ");

                        }



                        //remove the last comma

                        string TaskIDString = sb.ToString().Remove(sb.Length - 2, 2);



                        string sStatusList = string.Empty;

                        // Builds the status IN list with commas only between entries, so {0,2}
                        // becomes 0,2.
                        for (int i = 0; i <= StatusToInclude.GetUpperBound(0); i++)

                        {

                            if (i < StatusToInclude.GetUpperBound(0))

                            {

                                sStatusList += StatusToInclude[i].ToString() + ",";

                            }

                            else

                            {

                                sStatusList += StatusToInclude[i].ToString();

                            }



                        }



                        // Descendants whose Completed value is in the status list are merged into
                        // ds.Tables[0] after the top-level rows, so the caller gets both in one
                        // table.
                        GetTaskChildrenWithStatus(sStatusList, TaskIDString, ref ds);



                    }

                }



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;

        }



        /// <summary>
        /// Writes into the caller's Tables[0], which must already exist;
        /// GetOpenTopLevelTasksWithChildren calls this only after its seed query has returned a
        /// table with rows.
        /// </summary>
        private static void GetTaskChildrenWithStatus(string StatusList, string TaskIDList, ref DataSet Children)

        {

            try

            {

                // Each call handles one level: the rows whose parent is in TaskIDList and whose
                // Completed value is in StatusList.
                string sSQL = "SELECT *,ID FROM [viewTasksWithChildren] WHERE Completed IN (" + StatusList + ")";

                sSQL += " AND ParentID IN (" + TaskIDList + ")";



                DataSet ds = RunSQLStatement(sSQL);



                //create a list of ids each time to pass to each successive function call

                List<string> IDs = new List<string>();



                if (ds.Tables.Count > 0)

                {

                    if (ds.Tables[0].Rows.Count > 0)

                    {

                        //create a string of parent task ids to narrow the search

                        foreach (DataRow dr in ds.Tables[0].Rows)

                        {

                            IDs.Add(dr["ID"].ToString());

                        }



                        // The IDs found at this level, for example 12,15, become the parent list
                        // for the next call.
                        string newTaskIDList = string.Join(",", IDs.ToArray());



                        //add the rows returned from this execution to the datatable

                        Children.Tables[0].Merge(ds.Tables[0]);

                        // Recursion uses only the IDs just found, so a child whose status is
                        // excluded is not returned and its own descendants are never reached. The
                        // descent ends when a level returns no rows.
                        GetTaskChildrenWithStatus(StatusList, newTaskIDList, ref Children);



                    }

                }



            }

            catch (Exception ex)

            {

                // A failure at any level is logged and stops the descent; rows merged at earlier
                // levels stay in Children.
                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }

        }



        public static DataSet GetTasksByParentID(int ParentID)

        {

            DataSet ds = new DataSet();



            try

            {

                // Returns direct children only; grandchildren are not included.
                string sSQL = "SELECT * FROM [viewTasksWithChildren] WHERE ParentID = " + ParentID.ToString();



                ds = RunSQLStatement(sSQL);



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;

        }



        public static int GetTaskCountByActivity(int ActivityID)

        {

            // Gives 0 both when no task uses the activity and when the query fails, as
            // RunSQLStatementReturnScalar does.
            string sSQL = "SELECT count(ID) FROM task WHERE ActivityID = " + ActivityID.ToString();



            return RunSQLStatementReturnScalar(sSQL);

        }



        public static int GetTimeEntryCountByActivity(int ActivityID)

        {

            string sSQL = "SELECT count(ID) FROM timeentry WHERE ActivityID = " + ActivityID.ToString();



            return RunSQLStatementReturnScalar(sSQL);

        }



        public static DataSet GetTaskTimeSpent(int TaskID)

        {

            DataSet ds = null;



            try

            {

                string sSQL = @"SELECT";

                // A stored TimeDiff takes precedence: IIF uses the DATEDIFF seconds only when
                // TimeDiff is null. For example, an entry with a TimeDiff of 600 adds 600 whatever
                // its start and end say.
                sSQL += " SUM(IIF(TimeDiff IS NULL, DATEDIFF('s',[TimeStart],[TimeEnd]), TimeDiff)) AS TimeSpent";

                sSQL += " FROM timeentry";

                // Sums the entries of tasks whose ParentID is TaskID, which means direct children
                // only, not the task's own entries or deeper levels. The aggregate has no GROUP
                // BY, so the result is a single row.
                sSQL += " WHERE TaskID IN (SELECT ID FROM Task WHERE ParentID=" + TaskID.ToString() + ")";



                ds = RunSQLStatement(sSQL);



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;



        }



        public static DataSet GetTaskTimeEntries(int TaskID, DateTime Start, DateTime End)

        {

            DataSet ds = null;



            try

            {



                // Returns one row per entry of a direct child of TaskID inside the window, with
                // TimeSpent worked out as in GetTaskTimeSpent. TaskID is appended before Format,
                // which changes nothing in it because an integer holds no braces.
                string sSQL = "SELECT TimeStart, TimeEnd, IIF(TimeDiff IS NULL, DATEDIFF('s',[TimeStart],[TimeEnd]), TimeDiff) AS TimeSpent FROM timeentry INNER JOIN Task ON timeentry.TaskID = Task.ID WHERE (TimeStart >= #{0}# AND TimeEnd <= #{1}#) AND Task.ParentID = " + TaskID.ToString();

                sSQL = string.Format(sSQL, Start.ToString(_DateTimeFormat), End.ToString(_DateTimeFormat));



                ds = RunSQLStatement(sSQL);



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;



        }



        public static DataSet GetTimeEntriesByTaskIDReportFormat(int[] TaskIDs, DateTime Start, DateTime End)

        {

            DataSet ds = null;



            try

            {



                // TimeSpent here is always the DATEDIFF seconds, with no TimeDiff override, and
                // ColorIndex is returned under the name RGBValue.
                string sSQL = @"SELECT TimeStart, TimeEnd, Task.ID, Task.Desc, Task.ParentID, DATEDIFF('s',[TimeStart],[TimeEnd]) AS TimeSpent, Task.ColorIndex as RGBValue";

                sSQL += " FROM TimeEntry left join Task on TimeEntry.TaskID=Task.ID";

                sSQL += " WHERE Task.ID IN (";



                // Builds the ID list with commas only between entries; the closing parenthesis is
                // added after the loop.
                for (int i = 0; i <= TaskIDs.GetUpperBound(0); i++)

                {

                    sSQL += TaskIDs[i].ToString();

                    if (i < TaskIDs.GetUpperBound(0))

                    {

                        sSQL += ",";

                    }

                }

                sSQL += ")";



                sSQL += " AND TimeEnd IS NOT NULL AND TimeStart IS NOT NULL";

                // Only complete entries that lie wholly inside the window are returned, one row
                // per entry.
                sSQL += " AND (TimeStart >= #{0}# AND TimeEnd <= #{1}#)";



                sSQL = string.Format(sSQL, Start.ToString(_DateTimeFormat), End.ToString(_DateTimeFormat));



                ds = RunSQLStatement(sSQL);



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;



        }



        public static DataSet GetTimeEntriesContainingText(string SearchText, DateTime Start, DateTime End, bool CaseSensitive)

        {

            DataSet ds = null;



            try

            {



                // EscapeQuotes doubles single quotes and turns null into an empty string, which
                // makes the pattern %% and matches every non-null note. Braces are doubled because
                // the finished text goes through string.Format, which turns {{ back into { and
                // would otherwise read a lone brace as a placeholder and throw.
                string SafeText = EscapeQuotes(SearchText).Replace("{", "{{").Replace("}", "}}");



                string sSQL = null;



                if (CaseSensitive == true)

                {

                    sSQL = "SELECT TimeEntry.ID AS TimeEntryID, TimeEntry.TaskID, TimeStart, TimeEnd, TimeDiff, TimeEntry.Notes, Task.ParentID, Task.[Desc] AS TaskDescription, TaskParent.[Desc] AS ParentDescription FROM ((TimeEntry LEFT JOIN Task ON TimeEntry.TaskID = Task.ID) LEFT JOIN Task AS TaskParent ON Task.ParentID = TaskParent.ID) WHERE TimeEntry.Notes LIKE '%" + SafeText + "%'";

                }

                else

                {

                    // This branch lowercases both sides, using LCASE on the column and ToLower on
                    // the search text.
                    sSQL = "SELECT TimeEntry.ID AS TimeEntryID, TimeEntry.TaskID, TimeStart, TimeEnd, TimeDiff, TimeEntry.Notes, Task.ParentID, Task.[Desc] AS TaskDescription, TaskParent.[Desc] AS ParentDescription FROM ((TimeEntry LEFT JOIN Task ON TimeEntry.TaskID = Task.ID) LEFT JOIN Task AS TaskParent ON Task.ParentID = TaskParent.ID) WHERE LCASE(TimeEntry.Notes) LIKE '%" + SafeText.ToLower() + "%'";

                }



                sSQL = string.Format(sSQL, Start.ToString(_DateTimeFormat), End.ToString(_DateTimeFormat));



                ds = RunSQLStatement(sSQL);



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;



        }



        public static DataSet GetTasksContainingText(string SearchText, DateTime Start, DateTime End, bool CaseSensitive)

        {

            DataSet ds = new DataSet();



            try

            {



                string SafeText = EscapeQuotes(SearchText).Replace("{", "{{").Replace("}", "}}");



                string sSQL = null;



                if (CaseSensitive == true)

                {

                    sSQL = "SELECT Task.ID AS TaskID, Task.CompletedDate, Task.ParentID, Task.[Desc] AS TaskDescription, ParentTask.[Desc] AS ParentDescription, Task.Notes";

                    // ParentTask is a second alias of Task that supplies the parent's description.
                    // The LEFT JOIN keeps tasks without a matching parent and leaves their
                    // ParentDescription null.
                    sSQL += " FROM Task LEFT JOIN Task AS ParentTask ON Task.ParentID = ParentTask.ID";

                    // A task matches when the text occurs in either its Notes or its Desc. Desc is
                    // bracketed because DESC is also an SQL keyword.
                    sSQL += " WHERE (Task.Notes LIKE '%" + SafeText + "%' OR Task.[Desc] LIKE '%" + SafeText + "%')";

                }

                else

                {

                    sSQL = "SELECT Task.ID AS TaskID, Task.CompletedDate, Task.ParentID, Task.[Desc] AS TaskDescription, ParentTask.[Desc] AS ParentDescription, Task.Notes";

                    sSQL += " FROM Task LEFT JOIN Task AS ParentTask ON Task.ParentID = ParentTask.ID";

                    sSQL += " WHERE (LCASE(Task.Notes) LIKE '%" + SafeText.ToLower() + "%' OR LCASE(Task.[Desc]) LIKE '%" + SafeText.ToLower() + "%')";

                }

                sSQL = string.Format(sSQL, Start.ToString(_DateTimeFormat), End.ToString(_DateTimeFormat));



                ds = RunSQLStatement(sSQL);



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;



        }



        public static DataSet GetTasksByDeadline(DateTime Start, DateTime End)

        {

            DataSet ds = new DataSet();



            try

            {

                string sSQL = "SELECT * FROM [Task]";

                // BETWEEN includes both ends, so a DueDate equal to Start or End is returned. The
                // comparison uses the full time of day, not just the date.
                sSQL += "  WHERE DueDate BETWEEN #{0}# AND #{1}#";



                sSQL = string.Format(sSQL, Start.ToString(_DateTimeFormat), End.ToString(_DateTimeFormat));



                ds = RunSQLStatement(sSQL);



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;



        }



        public static void UpdateSubtaskColors(int ParentTaskID, int ParentTaskColor)

        {

            try

            {

                ArrayList alChildren = new ArrayList();

                // Gathers every descendant, not only direct children, through the recursive
                // GetTaskChildren. The parent task itself is not in the list and keeps its colour.
                DataAccess.GetTaskChildren(ref alChildren, ParentTaskID);



                // With no descendants, no UPDATE is sent.
                if (alChildren.Count > 0)

                {

                    //create the where clause

                    string[] ChildTaskIDs = new string[alChildren.Count];



                    for (int i = 0; i < alChildren.Count; i++)

                    {

                        ChildTaskIDs[i] = alChildren[i].ToString();

                    }



                    string strIDs = string.Join(",", ChildTaskIDs);



                    //update the colors on all children recursively

                    string sSQL = "UPDATE Task SET ColorIndex = " + ParentTaskColor.ToString();

                    // One statement updates all descendants at once; for example, IDs 2, 3 and 4
                    // give WHERE Task.ID IN (2,3,4). ExecuteNonQuery needs the connection to be
                    // open already.
                    sSQL += " WHERE Task.ID IN (" + strIDs + ")";



                    OleDbCommand cmd = new OleDbCommand(sSQL, _conn);

                    cmd.ExecuteNonQuery();



                }



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }

        }



        public static DataSet GetRecentTasks(int MaxDays)

        {

            DataSet ds = new DataSet();



            try

            {



                string sSQL = "SELECT timeentry.ID, timeentry.TaskID, Task.ParentID, Task.Desc, Task.Completed, Task.CreatedDate, timeentry.TimeStart, timeentry.TimeEnd, Task.Notes ";

                sSQL += " FROM Timeentry LEFT JOIN Task on Task.ID = timeentry.TaskID";

                // Date() is today at midnight, and subtracting a number subtracts days, so MaxDays
                // 7 keeps entries that started at or after midnight seven days ago. Results are
                // newest first with one row per time entry, so a task appears once for each entry.
                sSQL += " WHERE timeentry.TimeStart >=  Date() - " + MaxDays.ToString() + " ORDER BY timeentry.TimeStart DESC";



                ds = RunSQLStatement(sSQL);



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;



        }



        public static DataSet GetTasksWithReminders()

        {

            DataSet ds = new DataSet();



            try

            {



                string sSQL = "SELECT * FROM [viewTasksWithReminders]";



                ds = RunSQLStatement(sSQL);



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ds;



        }



        public static void DeleteTaskFromFutureToDoLists(DateTime date, int TaskId)

        {

            try

            {

                // Only the date part of date is used, through ToShortDateString, so every to-do
                // row for the task on that day or later is removed, including that day.
                string sSQL = "DELETE FROM ToDo WHERE [ForDate] >= #" + date.ToShortDateString() + "# AND TaskID = " + TaskId.ToString();

                OleDbCommand cmd = new OleDbCommand(sSQL, _conn);

                cmd.ExecuteNonQuery();



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }

        }



        public static DateTime GetDateOfFirstTaskEntry()

        {

            DataSet ds = new DataSet();

            string sSQL;



            try

            {

                // Finds the earliest CreatedDate among tasks that no other task names as its
                // parent, using a correlated count of children that must be zero.
                sSQL = "SELECT Min(Parent.CreatedDate) FROM task Parent WHERE (Select count(ID) from task Child where Child.ParentID = Parent.ID) = 0";



                ds = RunSQLStatement(sSQL);



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            // DateTime.MaxValue means nothing was found. It is returned when the query failed (no
            // table), when there is no row, or when the value does not parse; for example, Min
            // over no rows gives a null, which ToString turns into an empty string.
            DateTime result = DateTime.MaxValue;



            if (ds.Tables.Count == 1)

            {

                if (ds.Tables[0].Rows.Count == 1)

                {

                    if (DateTime.TryParse(ds.Tables[0].Rows[0].ItemArray[0].ToString(), out result) == false)

                    {

                        // TryParse sets result to DateTime.MinValue when it fails, so MaxValue has
                        // to be put back.
                        result = DateTime.MaxValue;

                    }



                }

            }

            return result;

        }



        public static int Count(string Tablename, string WhereField, Int32 WhereValue)

        {

            // -1 means the query failed, which keeps a failure apart from a real count of 0,
            // unlike GetTaskCountByActivity. The connection must be open for ExecuteScalar.
            int ret = -1;



            try

            {

                string sSQL = "SELECT COUNT(*) FROM " + Tablename + " WHERE " + WhereField + " = " + WhereValue;

                OleDbCommand cmd = new OleDbCommand(sSQL, _conn);

                ret = (int)cmd.ExecuteScalar();

            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return ret;

        }



        public static bool SaveObjectToFile(object objectToSave, Type objectType, string Filename)

        {

            try

            {

                // The existing file is deleted before serialization, so if anything after this
                // point throws, the old contents are already gone and the method returns false.
                if (System.IO.File.Exists(Filename))

                {

                    System.IO.File.Delete(Filename);

                }



                string MyXmlString = SerializeObject(objectToSave, objectType);



                System.IO.StreamWriter sw = new System.IO.StreamWriter(Filename);

                sw.Write(MyXmlString);

                sw.Close();



                return true;

            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

                return false;

            }



        }



        public static object GetObjectFromFile(object inputObject, Type outputObjectType, string filename)

        {

            try

            {

                // When the file is missing, inputObject comes back unchanged, so a caller can pass
                // a default. When the file exists but cannot be deserialized, DeserializeObject
                // returns null, and that null replaces inputObject.
                if (System.IO.File.Exists(filename))

                {

                    System.IO.StreamReader sr = new System.IO.StreamReader(filename);

                    string XmlString = sr.ReadToEnd();

                    // The result is typed as object, so callers cast it to outputObjectType.
                    inputObject = DataAccess.DeserializeObject(XmlString, outputObjectType);

                    sr.Close();

                }

            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

            }



            return inputObject;

        }



        /// <summary>

        /// Serialize an object to a string. Serializing the object uses an XMLSerializer

        /// and converts it to a string representation of the tags.

        /// </summary>

        public static string SerializeObject(Object objectToSerialize, Type objectToSerializeType)

        {

            try

            {

                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(objectToSerializeType);

                System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();



                System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(memoryStream, System.Text.Encoding.UTF8);

                serializer.Serialize(writer, objectToSerialize);

                // BaseStream is the same MemoryStream that was passed to the writer. ToArray
                // copies every byte written, whatever the stream position.
                memoryStream = (System.IO.MemoryStream)writer.BaseStream;



                String XmlizedString = null;

                XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());



                return XmlizedString;

            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

                // null tells callers that serialization failed; the exception itself is only
                // logged.
                return null;

            }

        }



        /// <summary>

        /// Reverse of Serialize Object

        /// Converts a string to the representative XML file tags then serializes them into an object

        /// </summary>

        public static object DeserializeObject(String pXmlizedString, Type objectType)

        {

            try

            {

                System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(objectType);

                System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(StringToUTF8ByteArray(pXmlizedString));

                System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings();

                // With DTD processing prohibited, a document that contains a DTD throws, which is
                // logged and gives null. The null resolver stops the reader from resolving any
                // external resource.
                readerSettings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;

                readerSettings.XmlResolver = null;

                System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(memoryStream, readerSettings);

                return xs.Deserialize(xmlReader);

            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

                return null;

            }

        }



        #endregion



        #region Database Utility Methods =============================================================



        private static string GetWhereString(string[] WhereFields, string[] WhereValues)

        {

            StringBuilder sb = new StringBuilder();



            // Always starts with " WHERE ", so callers append the result straight after the table
            // name. Pairs are read up to the upper bound of WhereFields and the values are
            // inserted as given.
            sb.Append(" WHERE ");

            for (int j = 0; j <= WhereFields.GetUpperBound(0); j++)

            {

                sb.Append(WhereFields[j] + " = " + WhereValues[j]);

                if (j < WhereFields.GetUpperBound(0))

                {

                    sb.Append(" AND ");

                }

            }



            return sb.ToString();

        }



        private static string GetOrderByString(string[] OrderBy, DataAccessSortOrder[] SortOrder)

        {

            StringBuilder sb = new StringBuilder();



            // For example, {Name,ID} with the first ascending and the second not gives " ORDER BY
            // Name  ASC ,ID  DESC "; the doubled spaces do not affect the SQL. Any order other
            // than SortOrderAsc yields DESC.
            sb.Append(" ORDER BY ");

            for (int i = 0; i <= OrderBy.GetUpperBound(0); i++)

            {

                sb.Append(OrderBy[i] + " ");

                switch (SortOrder[i])

                {

                    case DataAccessSortOrder.SortOrderAsc:

                        sb.Append(" ASC ");

                        break;

                    default:

                        sb.Append(" DESC ");

                        break;

                }

                if (i < OrderBy.GetUpperBound(0))

                {

                    sb.Append(",");

                }

            }



            return sb.ToString();

        }



        /// <summary>
        /// Replaces elements of the caller's array, so the caller's array holds the escaped values
        /// afterwards. Values wrapped in quotes pass through untouched; any other value has each
        /// quote doubled, so O'Brien becomes O''Brien.
        /// </summary>
        private static void ParseValues(ref string[] FieldValues)

        {

            for (int i = 0; i <= FieldValues.GetUpperBound(0); i++)

            {

                if (FieldValues[i].EndsWith("'") && FieldValues[i].StartsWith("'"))

                {

                    //a quoted value is already a literal: the caller has doubled the quotes inside it

                    continue;

                }

                else

                {

                    //must escape any single quotes in the data

                    FieldValues[i] = FieldValues[i].Replace("'", "''");

                }

            }

        }



        /// <summary>
        /// For a quoted value only the quotes inside are doubled and the outer pair is kept, so
        /// 'O'Brien' becomes 'O''Brien'. An unquoted value has every quote doubled.
        /// </summary>
        private static void ParseValues(ref string text)

        {

            if ((text.EndsWith("'")) && (text.StartsWith("'")))

            {

                string s = text.Substring(1, text.Length - 2);

                s = s.Replace("'", "''");

                text = "'" + s + "'";

            }

            else

            {

                text = text.Replace("'", "''");

            }

        }



        /// <summary>

        /// doubles the single quotes in a value that is placed inside quotes in an sql string

        /// </summary>

        private static string EscapeQuotes(string text)

        {

            // Null becomes an empty string, so callers that build LIKE patterns or range literals
            // from it get '' instead of an exception.
            if (text == null)

            {

                return string.Empty;

            }



            return text.Replace("'", "''");

        }



        #endregion



        #region Private Static Methods ===============================================================



        /// <summary>

        /// this is a helper method for xml serialize

        /// </summary>

        private static String UTF8ByteArrayToString(Byte[] characters)

        {

            // Decodes the bytes as UTF-8, matching the encoding of the XmlTextWriter in
            // SerializeObject.
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();

            String constructedString = encoding.GetString(characters);



            return (constructedString);

        }



        /// <summary> 

        /// this is a helper method for xml serialize

        /// </summary>

        private static Byte[] StringToUTF8ByteArray(String pXmlString)

        {

            // Encodes with UTF-8, matching the decoding in UTF8ByteArrayToString, so a string
            // saved by SerializeObject reads back as the same bytes.
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();

            Byte[] byteArray = encoding.GetBytes(pXmlString);



            return byteArray;

        }



        #endregion



        #region DatabaseMaintenance



        public static bool PerformDBMaintenance()

        {

            bool success = true;

            // The number of backup folders is _BackupCount when it is above zero; otherwise it is
            // 2, from _DEFAULT_BACKUP_COUNT.
            int BackupCountThisInstance = _DEFAULT_BACKUP_COUNT;

            if (_BackupCount > 0)

            {

                BackupCountThisInstance = _BackupCount;

            }



            try

            {

                // This is the directory holding the database file; the numbered backup folders and
                // the size record file are placed inside it.
                string DBBackupPath = System.IO.Path.GetDirectoryName(_dbFilename);



                //make sure the filename is not readonly

                FileAttributes DBFileAttributes = File.GetAttributes(_dbFilename);

                // File.Delete in CompactDatabaseFile fails on a read-only file, so the flag is
                // cleared first. Setting Normal also removes any other attributes the file had.
                if ((DBFileAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)

                {

                    File.SetAttributes(_dbFilename, FileAttributes.Normal);

                }



                //create the backup directory if it is not there

                success = CreateBackupDirectories(DBBackupPath, _DB_BACKUP_FOLDER, BackupCountThisInstance);



                //if we were successful making the directory

                if (success)

                {

                    //get the backup that is out of date

                    string BackupFilename = GetOutOfDateFileName(_dbFilename, _DB_BACKUP_FOLDER);



                    //if there is a backup ready to be overwritten

                    if (!string.IsNullOrEmpty(BackupFilename))

                    {

                        //make the copy

                        success = Copy(_dbFilename, BackupFilename);

                    }



                    //if we failed to copy, just return, do not compact the database file

                    if (!success)

                    {

                        return success;

                    }



                    // An empty backup name (a copy was already made today) skips the copy but
                    // still lets compaction go ahead. The record file holds the length the
                    // database had after its last successful compaction.
                    string TempFile = "compressanddcompress.tmp";

                    System.IO.FileInfo fiOrig = new System.IO.FileInfo(_dbFilename);

                    long filesize = 0;



                    //get the file size saved in

                    if (System.IO.File.Exists(DBBackupPath + @"\" + TempFile))

                    {

                        System.IO.StreamReader sr = new System.IO.StreamReader(DBBackupPath + @"\" + TempFile);

                        string line = sr.ReadLine();

                        sr.Close();

                        // TryParse leaves filesize at 0 when the line is missing or not a number;
                        // like a missing record file, this forces a compaction below.
                        long.TryParse(line, out filesize);

                    }



                    // Compacts when there is no record or the file has grown by more than a
                    // quarter since the last compaction. For example, a recorded 800000 bytes sets
                    // the limit at 1000000, so 1000001 bytes triggers compaction and 1000000 does
                    // not.
                    if (filesize == 0 || fiOrig.Length > (filesize * 1.25))

                    {



                        // The size is recorded only after a compaction that worked.

                        success = CompactDatabaseFile();



                        if (success && System.IO.File.Exists(_dbFilename))

                        {

                            // The old record is replaced by the length after compaction, which
                            // becomes the baseline for the next call.
                            System.IO.File.Delete(DBBackupPath + @"\" + TempFile);



                            System.IO.FileInfo fiNew = new System.IO.FileInfo(_dbFilename);

                            System.IO.StreamWriter sw = new System.IO.StreamWriter(DBBackupPath + @"\" + TempFile);

                            sw.WriteLine(fiNew.Length.ToString());

                            sw.Close();

                        }

                        else

                        {

                            // A failed compaction, or a database file that is missing afterwards,
                            // reports failure and leaves the previous record in place.
                            success = false;

                        }

                    }

                }



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

                success = false;

            }



            return success;

        }



        private static bool CreateBackupDirectories(string DatabasePath, string DatabaseBackupFolderName, int NumberOfBackups)

        {

            try

            {

                // The database's own directory must exist; if it does not, no folders are created.
                if (System.IO.Directory.Exists(DatabasePath) == false)

                {

                    LogWriter.LogWriter.WriteErrorLogEntry(new Exception("Database Backup Directory not found at " + DatabasePath + ". Unable to continue with backup"));

                    return false;

                }



                // Creates the prefix folders numbered 1 to NumberOfBackups as needed; with 2, that
                // is DBBackup1 and DBBackup2. Existing folders are kept, higher-numbered ones are
                // left alone, and the first creation failure stops the loop.
                for (int i = 1; i <= NumberOfBackups; i++)

                {

                    string newPath = DatabasePath + @"\" + DatabaseBackupFolderName + i.ToString();

                    if (System.IO.Directory.Exists(newPath) == false)

                    {

                        try

                        {

                            System.IO.Directory.CreateDirectory(newPath);

                        }

                        //catch and write error

                        catch (Exception ex)

                        {

                            LogWriter.LogWriter.WriteErrorLogEntry(ex);

                            return false;

                        }

                    }

                }



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

                return false;

            }



            return true;



        }



        private static string GetOutOfDateFileName(string path, string subfoldername)

        {

            string BackupFilename = string.Empty;



            // Paths come from _dbFilename. Each candidate is the database's file name inside the
            // folder named subfoldername plus a number.
            string BackupFolder = System.IO.Path.GetDirectoryName(_dbFilename);

            string DBFilenameFromLastPathSeparatorToEnd = System.IO.Path.GetFileName(_dbFilename);



            DateTime oldestCreationTime = DateTime.MaxValue;

            DateTime newestCreationTime = DateTime.MinValue;



            string TestFilename;



            int i = 1;



            //for locating a file that is overwritable

            TestFilename = BackupFolder + @"\" + subfoldername + i.ToString() + @"\" + DBFilenameFromLastPathSeparatorToEnd;



            string TestDirName = BackupFolder + @"\" + subfoldername + i.ToString();



            // Walks the numbered folders for as long as the next one exists, so extra numbered
            // folders beyond the configured count are also considered.
            while (System.IO.Directory.Exists(TestDirName))

            {

                //get the file details

                if ((System.IO.File.Exists(TestFilename)) == false)

                {

                    // A folder that holds no copy is taken at once, so empty slots are filled
                    // before any existing copy is overwritten.
                    BackupFilename = TestFilename;

                    break;

                }

                else

                {



                    System.IO.FileInfo MyFileInfo = new System.IO.FileInfo(TestFilename);



                    // Otherwise the copy with the oldest creation time is chosen. For example, of
                    // copies made two and five days ago, the five-day-old one becomes the target.
                    if (MyFileInfo.CreationTime < oldestCreationTime)

                    {

                        oldestCreationTime = MyFileInfo.CreationTime;

                        BackupFilename = TestFilename;

                    }

                    if (MyFileInfo.CreationTime > newestCreationTime)

                    {

                        newestCreationTime = MyFileInfo.CreationTime;

                    }



                }



                i++;

                TestFilename = BackupFolder + @"\" + subfoldername + i.ToString() + @"\" + DBFilenameFromLastPathSeparatorToEnd;

                TestDirName = BackupFolder + @"\" + subfoldername + i.ToString();

            }



            // If the newest copy seen was created today, nothing is returned, and
            // PerformDBMaintenance skips the copy. When an empty folder ends the loop early, only
            // copies seen before it count toward the newest.
            if (newestCreationTime.Date == DateTime.Now.Date)

            {

                BackupFilename = string.Empty;

            }



            return BackupFilename;

        }



        private static bool Copy(string SourceFilename, string TargetFilename)

        {

            bool success = true;



            try

            {

                //if the target file exists, delete it

                if (System.IO.File.Exists(TargetFilename))

                {

                    //delete the target file

                    try

                    {

                        // File.Copy without the overwrite flag throws when the target exists, so
                        // the old copy is deleted first. A failed delete skips the copy and
                        // returns false.
                        System.IO.File.Delete(TargetFilename);

                    }

                    catch (Exception ex)

                    {

                        LogWriter.LogWriter.WriteErrorLogEntry(ex);

                        success = false;

                    }

                }



                if (success)

                {

                    try

                    {

                        System.IO.File.Copy(SourceFilename, TargetFilename);

                    }

                    catch (Exception ex)

                    {

                        LogWriter.LogWriter.WriteErrorLogEntry(ex);

                        success = false;

                    }

                }



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

                success = false;

            }



            return success;



        }



        private static bool CompactDatabaseFile()

        {

            string CompactedFilename = "";



            System.IO.FileInfo fiSource;

            string SourceExtension;



            try

            {



                // SetConnectionString must have run; without a connection string or file name
                // there is nothing to compact.
                if (string.IsNullOrEmpty(_dbConnectionString) || string.IsNullOrEmpty(_dbFilename))

                {

                    return false;

                }



                if (System.IO.File.Exists(_dbFilename) == false)

                {

                    LogWriter.LogWriter.WriteErrorLogEntry(new Exception("The database file at '" + _dbFilename + "' was not found. Operation Cancelled."));

                    return false;

                }



                fiSource = new System.IO.FileInfo(_dbFilename);

                SourceExtension = fiSource.Extension;

                // The compacted copy is written next to the source, under its name with the
                // extension replaced by an underscore, so tasks.mdb gives tasks_.
                CompactedFilename = _dbFilename.Substring(0, _dbFilename.Length - SourceExtension.Length) + "_";



                if (System.IO.File.Exists(CompactedFilename))

                {



                    try

                    {

                        // A leftover file at that name is deleted first; if deletion fails,
                        // nothing is compacted.
                        System.IO.File.Delete(CompactedFilename);

                    }

                    catch (IOException ex)

                    {

                        LogWriter.LogWriter.WriteErrorLogEntry(ex);

                        return false;

                    }



                }



            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

                return false;

            }



            // The Jet engine object is created from its ProgID and called through reflection, so
            // no interop assembly is referenced. If the ProgID is not registered,
            // GetTypeFromProgID returns null, CreateInstance throws, and the method returns false.
            object objJRO = null;

            try

            {



                object[] CompactArgs;



                // Create a prototype of the JRO object

                objJRO = Activator.CreateInstance(Type.GetTypeFromProgID("JRO.JetEngine"));



                // Create an array containing the source and destination connection strings

                CompactArgs = new object[] { _dbConnectionString, @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + CompactedFilename + ";Jet OLEDB:Engine Type=5" };



                // Call the CompactDatabase method using late-binding

                objJRO.GetType().InvokeMember("CompactDatabase", System.Reflection.BindingFlags.InvokeMethod, null, objJRO, CompactArgs);



                // The original is deleted and the compacted file is moved to its name, so the
                // database path keeps pointing at the compacted data.
                System.IO.File.Delete(_dbFilename);

                System.IO.File.Move(CompactedFilename, _dbFilename);



                // Cleanup

                System.Runtime.InteropServices.Marshal.ReleaseComObject(objJRO);



                objJRO = null;



                return true;

            }

            catch (Exception ex)

            {

                LogWriter.LogWriter.WriteErrorLogEntry(ex);

                return false;

            }



        }



        #endregion



    }



}
