// Stands in for the Jet OLE DB provider's connection (System.Data.OleDb.OleDbConnection):
// opens the database file named in the Jet connection string through Mono.Data.Sqlite.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        static OleDbConnection()
        {
            SqliteFunction.RegisterFunction(typeof(JetCollation));
        }

        public OleDbConnection(string connectionString)
        {
            // Only the Data Source (the file) carries over; Provider and other Jet keys are dropped.
            DbConnectionStringBuilder jet = new DbConnectionStringBuilder();
            jet.ConnectionString = connectionString;
            SqliteConnectionStringBuilder sqlite = new SqliteConnectionStringBuilder();
            sqlite.DataSource = (string)jet["Data Source"];
            // Jet does not create a missing database file either.
            sqlite.FailIfMissing = true;
            Inner = new SqliteConnection(sqlite.ToString());
        }

        public void Open()
        {
            Inner.Open();
        }

        public OleDbCommand CreateCommand()
        {
            return new OleDbCommand(null, this);
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }
}
