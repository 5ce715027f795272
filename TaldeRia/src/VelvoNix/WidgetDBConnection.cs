/*
 * Builds a Jet OLE DB connection to ConstVariable.GetDatabasePath() and returns it already open,
 * leaving the caller to close or dispose it.
 */
using System.Data.OleDb;

using BranoRo;

namespace VelvoNix
{
    public class WidgetDBConnection
    {
        public static OleDbConnection CreateDBConnection()
        {
            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + ConstVariable.GetDatabasePath();

            OleDbConnection dbConnect = new OleDbConnection(connectionString);
            dbConnect.Open();
            return dbConnect;
        }
    }

}
