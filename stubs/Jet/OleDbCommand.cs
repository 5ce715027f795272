// Stands in for the Jet OLE DB provider's command (System.Data.OleDb.OleDbCommand): turns the
// Jet SQL into SQLite's and runs it through Mono.Data.Sqlite.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbCommand : IDisposable
    {
        private static readonly Regex Marker = new Regex(@"'[^']*'|@\w+|\?");
        private static readonly Regex DeleteStar = new Regex(@"\bdelete\s+\*\s+from\b", RegexOptions.IgnoreCase);
        private static readonly Regex SelectTop = new Regex(@"\bselect\s+top\s+(\d+)\s+", RegexOptions.IgnoreCase);
        private static readonly Regex OrderBy = new Regex(@"\border\s+by\s+[\w.]+(\s+(asc|desc))?(\s*,\s*[\w.]+(\s+(asc|desc))?)*", RegexOptions.IgnoreCase);
        private static readonly Regex OrderTerm = new Regex(@"(\bby\s+|,\s*)([\w.]+)", RegexOptions.IgnoreCase);

        private readonly OleDbConnection m_connection;
        private readonly OleDbParameterCollection m_parameters = new OleDbParameterCollection();

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            m_connection = connection;
        }

        public string CommandText { get; set; }

        public OleDbParameterCollection Parameters
        {
            get { return m_parameters; }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = ToSqlite())
            {
                return command.ExecuteNonQuery();
            }
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(ToSqlite());
        }

        public void Dispose()
        {
        }

        private SqliteCommand ToSqlite()
        {
            SqliteCommand command = m_connection.Inner.CreateCommand();

            // Like Jet: each distinct marker name (and each '?') is one parameter, in the order of
            // first appearance, and takes the value added at that position; extra values are unused.
            List<string> names = new List<string>();
            string sql = Marker.Replace(CommandText, delegate(Match m)
            {
                if (m.Value[0] == '\'')
                    return m.Value;
                string name = m.Value == "?" ? "?" + names.Count : m.Value;
                int index = names.IndexOf(name);
                if (index < 0)
                {
                    index = names.Count;
                    names.Add(name);
                }
                return "@j" + index;
            });
            for (int i = 0; i < names.Count && i < m_parameters.Items.Count; i++)
                command.Parameters.Add(new SqliteParameter("@j" + i, m_parameters.Items[i].Value));

            sql = DeleteStar.Replace(sql, "delete from");
            // Jet sorts text without regard to case; SQLite compares bytes unless told a collation.
            sql = OrderBy.Replace(sql, m => OrderTerm.Replace(m.Value, "$1$2 collate JET"));

            // "select top N ..." becomes "select ... limit N", the limit placed at the end of that
            // select: before the bracket closing it when it is a sub-select.
            Match top;
            while ((top = SelectTop.Match(sql)).Success)
            {
                int start = top.Index + top.Length, end = start, depth = 0;
                for (; end < sql.Length; end++)
                {
                    if (sql[end] == '(')
                        depth++;
                    else if (sql[end] == ')' && depth-- == 0)
                        break;
                }
                sql = sql.Substring(0, top.Index) + "select " + sql.Substring(start, end - start) + " limit " + top.Groups[1].Value + sql.Substring(end);
            }

            command.CommandText = sql;
            return command;
        }
    }

    /// <summary>
    /// The text order of Jet: case is ignored and accented letters sort with their base letter.
    /// </summary>
    [SqliteFunction(Name = "JET", FuncType = FunctionType.Collation)]
    internal sealed class JetCollation : SqliteFunction
    {
        public override int Compare(string param1, string param2)
        {
            return string.Compare(param1, param2, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
