// Part of the stand-in for the Jet OLE DB provider (Windows only, not available here): turns the Jet SQL dialect
// DataAccess sends into SQLite SQL, and Jet's DATEDIFF('s', a, b) as a SQLite function.
// Dates are stored as text 'yyyy-MM-dd HH:mm:ss', the form Mono.Data.Sqlite reads back as DateTime.
using System.Data;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal static class JetSql
    {
        private const string SqliteDateFormat = "yyyy-MM-dd HH:mm:ss";

        // DataAccess writes #...# literals with this custom format (separators from the current culture).
        private const string JetLiteralFormat = "MM/dd/yyyy HH:mm:ss";

        /// <summary>
        /// Rewrites Jet SQL for SQLite: #date# literals and quoted DateTime.ToString() values become ISO text,
        /// @@IDENTITY, Date() - N and LCASE get their SQLite forms, and / always divides as floating point.
        /// Text in quotes and [bracketed] names is left as it is otherwise.
        /// </summary>
        public static string Translate(string jet)
        {
            StringBuilder sql = new StringBuilder();
            StringBuilder code = new StringBuilder();
            int i = 0;
            while (i < jet.Length)
            {
                char c = jet[i];
                if (c == '\'' || c == '#' || c == '[')
                {
                    sql.Append(TranslateCode(code.ToString()));
                    code.Length = 0;
                    int end = FindEnd(jet, i);
                    string token = jet.Substring(i, end - i + 1);
                    if (c == '#')
                    {
                        sql.Append("'" + ParseJetDate(token.Substring(1, token.Length - 2)).ToString(SqliteDateFormat, CultureInfo.InvariantCulture) + "'");
                    }
                    else if (c == '\'')
                    {
                        sql.Append(TranslateString(token));
                    }
                    else
                    {
                        sql.Append(token);
                    }
                    i = end + 1;
                }
                else
                {
                    code.Append(c);
                    i++;
                }
            }
            sql.Append(TranslateCode(code.ToString()));
            return sql.ToString();
        }

        private static int FindEnd(string jet, int start)
        {
            char close = jet[start] == '[' ? ']' : jet[start];
            int i = start + 1;
            while (i < jet.Length)
            {
                if (jet[i] == close)
                {
                    if (close == '\'' && i + 1 < jet.Length && jet[i + 1] == '\'')
                    {
                        i += 2;
                        continue;
                    }
                    return i;
                }
                i++;
            }
            throw new InvalidOperationException("Unterminated " + jet[start] + " in SQL: " + jet);
        }

        private static string TranslateCode(string code)
        {
            // Jet has no CASE expression (its form is IIF), so a query with one fails here as it does there.
            if (Regex.IsMatch(code, @"\bCASE\b", RegexOptions.IgnoreCase))
                throw new InvalidOperationException("Jet SQL has no CASE expression: " + code);
            code = Regex.Replace(code, @"@@IDENTITY", "last_insert_rowid()", RegexOptions.IgnoreCase);
            code = Regex.Replace(code, @"\bDate\(\)\s*-\s*(\d+)", "datetime('now','localtime','start of day','-$1 days')", RegexOptions.IgnoreCase);
            code = Regex.Replace(code, @"\bDate\(\)", "datetime('now','localtime','start of day')", RegexOptions.IgnoreCase);
            code = Regex.Replace(code, @"\bLCASE\s*\(", "lower(", RegexOptions.IgnoreCase);
            // Jet's / is always a floating-point division; SQLite's truncates when both sides are integers.
            return code.Replace("/", "* 1.0 /");
        }

        // A quoted value that is exactly a DateTime.ToString() text (current culture or invariant) is a date.
        private static string TranslateString(string literal)
        {
            string text = literal.Substring(1, literal.Length - 2).Replace("''", "'");
            DateTime value;
            if (TryParseGeneral(text, CultureInfo.CurrentCulture, out value) || TryParseGeneral(text, CultureInfo.InvariantCulture, out value))
            {
                return "'" + value.ToString(SqliteDateFormat, CultureInfo.InvariantCulture) + "'";
            }
            return literal;
        }

        private static bool TryParseGeneral(string text, CultureInfo culture, out DateTime value)
        {
            return DateTime.TryParseExact(text, culture.DateTimeFormat.GetAllDateTimePatterns('G'), culture, DateTimeStyles.None, out value);
        }

        private static DateTime ParseJetDate(string text)
        {
            DateTime value;
            if (DateTime.TryParseExact(text, JetLiteralFormat, CultureInfo.CurrentCulture, DateTimeStyles.None, out value)
                || DateTime.TryParseExact(text, JetLiteralFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out value)
                || DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out value))
            {
                return value;
            }
            throw new FormatException("Not a Jet date literal: #" + text + "#");
        }

        /// <summary>Jet gives Int32 where SQLite gives a 64-bit integer that fits.</summary>
        public static object ToJetValue(object value)
        {
            if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
            {
                return (int)(long)value;
            }
            return value;
        }

        public static bool FitsInt32(DataTable table, int column)
        {
            foreach (DataRow row in table.Rows)
            {
                object value = row[column];
                if (value != DBNull.Value && !(ToJetValue(value) is int))
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>Jet's DATEDIFF(interval, date1, date2) for the seconds interval 's': whole seconds from date1 to date2.</summary>
    [SqliteFunction(Name = "DATEDIFF", Arguments = 3, FuncType = FunctionType.Scalar)]
    internal sealed class JetDateDiff : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (!string.Equals(Convert.ToString(args[0]), "s", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("DATEDIFF interval '" + args[0] + "'");
            }
            if (args[1] == null || args[1] == DBNull.Value || args[2] == null || args[2] == DBNull.Value)
            {
                return DBNull.Value;
            }
            DateTime start = DateTime.Parse(Convert.ToString(args[1], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            DateTime end = DateTime.Parse(Convert.ToString(args[2], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            return (long)Math.Round((end - start).TotalSeconds);
        }
    }
}
