/*
 * Reads and writes a contact phone book stored in an Access .mdb file through the Jet OLE DB
 * provider, with the file path taken from the static MdbPath property. Each method builds its own
 * connection string from MdbPath and opens a fresh connection. It runs its SQL and disposes the
 * connection, so no connection is shared between calls. The row-returning methods copy every
 * column into an all-string DataTable. Exceptions are caught and turned into fallback results: an
 * empty or partly filled table, an empty list, 0, -1 or false. Several write methods go through
 * ExecuteMDBCommand, which also prints the exception message to the console.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;





namespace VelvoNix
{
    /*
     * Database Controller Class
    */
    static class MDBController
    {
        /// <summary>
        /// Path inserted after Data Source= in every connection string. It starts empty, so it has
        /// to be assigned before the other methods can open the database. Until then each call
        /// falls back to its default result.
        /// </summary>
        public static string MdbPath
        {
            get { return MDBController.mdbPath; }
            set { MDBController.mdbPath = value; }
        }

        /// <summary>
        /// get Phonebook data
        /// </summary>
        /// <returns></returns>


        public static DataTable GetBookData()
        {
            // Created outside the try so the catch can return it. If a failure happens partway
            // through reading, the caller gets whatever columns and rows were already copied
            // rather than an empty table.
            DataTable retData = new DataTable();

            try
            {
                string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MDBController.MdbPath;

                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    conn.Open();
                    using (OleDbCommand comm = conn.CreateCommand())
                    {
                        // Rows come back sorted by ContactName ascending, and within the same name
                        // by newest ID first.
                        comm.CommandText = "select * from " + tableName + " order by ContactName asc, ID desc"; 

                        using (OleDbDataReader reader = comm.ExecuteReader())
                        {
                            int columnCnt = reader.FieldCount;
                            for (int i = 0; i < columnCnt; i++)
                            {
                                // The DataColumn is created with only a name, so its type is
                                // string and the database column types are not carried over.
                                DataColumn col = new DataColumn(reader.GetName(i));
                                retData.Columns.Add(col); 
                            }
                            while (reader.Read())
                            {
                                DataRow row = retData.NewRow();
                                for (int i = 0; i < columnCnt; i++)
                                {
                                    // Each value is stored through ToString, so a database NULL
                                    // (DBNull) becomes an empty string and numbers become their
                                    // text form.
                                    row[reader.GetName(i)] = reader[reader.GetName(i)].ToString();
                                }
                                retData.Rows.Add(row);
                            }
                        }
                    }
                }

                return retData;
            }
            catch
            {
                return retData;
            }
        }

        /// <summary>
        /// Search Phonebook by ContactName
        /// </summary>
        /// <param name="names">contact names</param>
        /// <returns></returns>

        public static DataTable GetPhoneContactByNames(string[] names)
        {
            DataTable retData = new DataTable();
            try
            {
                string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MDBController.MdbPath;

                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    conn.Open();

                    using (OleDbCommand comm = conn.CreateCommand())
                    {                      

                        // The always-false 1=2 lets each name be appended the same way as an OR
                        // clause. For names {"A","B"} the text becomes select * from Contact where
                        // 1=2 or ContactName=@p0 or ContactName=@p1. An empty array matches no
                        // rows but still produces the column list.
                        comm.CommandText = "select * from " + tableName + " where 1=2";
                        // A null names array throws on Length, and the catch returns a table with
                        // no columns.
                        for (int i = 0; i < names.Length; i++)
                        {                            
                            string parm = "@p"+i ;
                            comm.CommandText = comm.CommandText + " or ContactName=" + parm;
                        
                            // OLE DB binds parameters by position rather than by name, so each
                            // value is added in the same order as its placeholder was appended.
                            OleDbParameter op = new OleDbParameter("@p"+i, names[i]);
                            comm.Parameters.Add(op);
                        }                       

                        using (OleDbDataReader reader = comm.ExecuteReader())
                        {
                            int columnCnt = reader.FieldCount;
                            for (int i = 0; i < columnCnt; i++)
                            {
                                DataColumn col = new DataColumn(reader.GetName(i));
                                retData.Columns.Add(col);
                            }
                            while (reader.Read())
                            {
                                DataRow row = retData.NewRow();
                                for (int i = 0; i < columnCnt; i++)
                                {
                                    row[reader.GetName(i)] = reader[reader.GetName(i)].ToString();
                                }
                                retData.Rows.Add(row);
                            }
                        }
                    }
                }

                return retData;
            }
            catch
            {
                return retData;
            }
        }



        /// <summary>
        /// Get the contact list of the contact table ordered by id desc 
        /// </summary>
        /// <returns></returns>
        public static List<string> GetContactList() 
        {
            List<string> retData = new List<string>();

            try
            {
                string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MDBController.MdbPath;
                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    conn.Open();


                    using (OleDbCommand comm = conn.CreateCommand())
                    {
                        // Only names are returned, newest ID first, and a NULL name shows up as an
                        // empty string.
                        comm.CommandText = "select ContactName from " + tableName + " order by ID desc";
                        using (OleDbDataReader reader = comm.ExecuteReader())
                        {
                            while ( reader.Read())
                            {
                                retData.Add(reader[0].ToString());
                            }
                        }
                    }
                }

                return retData;
            }
            catch { }

            return retData;
        }


        /// <summary>
        /// Looks up a contact's Rank by joining ContactRank to Contact on the contact name. Only
        /// the first row read is used.
        /// </summary>
        public static int GetCallRank(string contactName)
        { 
            int rankNum = 0;

            try
            {
                string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MDBController.MdbPath;
                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    conn.Open();


                    using (OleDbCommand comm = conn.CreateCommand())
                    {
                        comm.CommandText = "select Rank from ContactRank inner join Contact on ContactRank.ContactId = Contact.Id " +
                            "where Contact.ContactName = @p1 order by ID desc";

                        OleDbParameter op = new OleDbParameter("@p1", contactName);
                        comm.Parameters.Add(op);

                        using (OleDbDataReader reader = comm.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                string rank = reader[0].ToString();
                                // TryParse sets rankNum to 0 when the text is not an integer. A
                                // missing row, a non-numeric rank and any exception therefore all
                                // give 0.
                                int.TryParse(rank, out rankNum);
                            }
                        }
                    }
                }

                return rankNum;
            }
            catch (Exception)
            {
                return rankNum;
            }
        }

        // change PhoneBook data from Row
        public static bool UpdateBookData(string contactName, string telHome, string telWork, string telMobile, string telOther, string contactID)
        {
            bool IsSuccess = false;
            // Every column in the row is overwritten, so callers must pass the current value for
            // any field they do not mean to change.
            string comString = "update " + tableName + " set ContactName=@p1,HomeNumber=@p2,OfficeNumber=@p3,MobileNumber=@p4,OtherNumber=@p5" +
                            " where ID=@p6";
            try
            {
                string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MDBController.MdbPath;

                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    conn.Open();

                    using (OleDbCommand comm = conn.CreateCommand())
                    {
                        comm.CommandText = comString;

                        OleDbParameter opName = new OleDbParameter("@p1", contactName);
                        OleDbParameter opHome = new OleDbParameter("@p2", telHome);
                        OleDbParameter opWork = new OleDbParameter("@p3", telWork);
                        OleDbParameter opMobile = new OleDbParameter("@p4", telMobile);
                        OleDbParameter opOther = new OleDbParameter("@p5", telOther);
                        OleDbParameter opId = new OleDbParameter("@p6", contactID);

                        // OLE DB ignores the parameter names and binds by position, so these Add
                        // calls must stay in the @p1 to @p6 order used in comString.
                        comm.Parameters.Add(opName);
                        comm.Parameters.Add(opHome);
                        comm.Parameters.Add(opWork);
                        comm.Parameters.Add(opMobile);
                        comm.Parameters.Add(opOther);
                        comm.Parameters.Add(opId);

                        comm.ExecuteNonQuery();
                    }
                }
                // Reached only when ExecuteNonQuery did not throw. An ID that matches no row still
                // gives true, because the affected-row count is not checked.
                IsSuccess = true;
            }
            catch { }

            return IsSuccess;
        }

        /// <summary>
        /// Delete Data from PhoneBook by id
        /// </summary>
        /// <param name="contactID"></param>
        /// <returns></returns>
        public static bool DeleteBookData(string contactID)
        {
            string comString = string.Format("Delete from {0} where  ID =@p1", tableName);
            // Returns false only when the delete throws; deleting an ID that does not exist
            // returns true.
            return MDBController.ExecuteMDBCommand(comString, new OleDbParameter("@p1", contactID)); 
        }

        public static void DeleteAllOutlookData()
        {
            // Removes every row whose Other1 column holds '2'. AddBookData writes its creator
            // argument into Other1, so this removes rows added with creator "2". The success flag
            // is discarded.
            string comString = string.Format("Delete * from {0} Where (Other1 = '2')", tableName);
            ExecuteMDBCommand(comString);
        }
        public static void DeleteAllCSVData()
        {
            // Same as above for rows whose Other1 holds '3', the value AddBookData stores when
            // creator is "3".
            string comString = string.Format("Delete * from {0} Where (Other1 = '3')", tableName);
            ExecuteMDBCommand(comString);
        }

        /// <summary>
        /// Copy Data from Contact to COntact_TMP
        /// </summary>
        /// <returns></returns>

        public static bool CopyPhoneBookFromContactTableToTempTable()
        {
            // The temp table is emptied first and the result of that delete is ignored, so the
            // returned flag reflects only the insert.
            string comString = string.Format("Delete from {0}", tmpTableName);
            ExecuteMDBCommand(comString);
            // insert ... select * without a column list relies on both tables having the same
            // columns in the same order.
            comString = string.Format("insert into {0} select * from {1}", tmpTableName, tableName);
            return ExecuteMDBCommand(comString);
        }
        /// <summary>
        /// Copy Data from Contact_TMP to Contact
        /// </summary>
        /// <returns></returns>

        public static bool CopyPhoneBookFromTempTableToContactTable()
        {
            // Contact is emptied before the copy. If the insert then fails, Contact is left empty
            // while Contact_TMP still holds the data.
            string comString = string.Format("Delete from {0}", tableName);
            ExecuteMDBCommand(comString);
            comString = string.Format("insert into {0} select * from {1}", tableName, tmpTableName);
            return ExecuteMDBCommand(comString);
        }

        /// <summary>
        /// Add new data to PhoneBook
        /// </summary>
        /// <param name="contactName"></param>Contact Name
        /// <param name="telHome"></param>Tel_home
        /// <param name="telWork"></param>Tel_work
        /// <param name="telMobile"></param>Tel_mobile
        /// <param name="telOther"></param>Tel_other
        /// <param name="creator"></param>Creator

        /// <returns></returns>
        public static bool AddBookData(string contactName, string telHome, string telWork,
            string telMobile, string telOther, string creator)
        {
            // Other1 receives the creator value, which the two DeleteAll methods later filter on.
            string comString =
                string.Format("INSERT into {0}(ContactName,HomeNumber,OfficeNumber,MobileNumber,OtherNumber,Other1) VALUES (@p1,@p2,@p3,@p4,@p5,@p6) ",
               tableName);

            bool IsSuccess = false;
            try
            {
               string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MDBController.MdbPath;

               using (OleDbConnection conn = new OleDbConnection(connectionString))
               {
                   conn.Open();

                   using (OleDbCommand comm = conn.CreateCommand())
                   {
                       comm.CommandText = comString;

                       // The name is passed unchanged; unlike the fields below, a null name is not
                       // turned into an empty string.
                       OleDbParameter opName = new OleDbParameter("@p1", contactName);

                       //set "null" to ""
                       OleDbParameter opHome = new OleDbParameter("@p2", string.IsNullOrEmpty(telHome) ? string.Empty : telHome);
                       OleDbParameter opWork = new OleDbParameter("@p3", string.IsNullOrEmpty(telWork) ? string.Empty : telWork);
                       OleDbParameter opMobile = new OleDbParameter("@p4", string.IsNullOrEmpty(telMobile) ? string.Empty : telMobile);
                       OleDbParameter opOther = new OleDbParameter("@p5", string.IsNullOrEmpty(telOther) ? string.Empty : telOther);
                       OleDbParameter opCreator = new OleDbParameter("@p6", string.IsNullOrEmpty(creator) ? string.Empty : creator);

                       // Added in placeholder order because OLE DB binds by position.
                       comm.Parameters.Add(opName);
                       comm.Parameters.Add(opHome);
                       comm.Parameters.Add(opWork);
                       comm.Parameters.Add(opMobile);
                       comm.Parameters.Add(opOther);
                       comm.Parameters.Add(opCreator);


                       comm.ExecuteNonQuery();
                   }
               }

                // true only when the insert ran without throwing.
                IsSuccess = true;

           }
               
           catch { }

            return IsSuccess;
        }


        /// <summary>
        /// Returns the largest ID in the Contact table, or -1 when the table is empty or the query
        /// fails.
        /// </summary>
        public static int GetMaxContactId()
        {
            int contactId = -1;
            string comString = string.Format("select top 1 ID from Contact order by ID desc", tableName);

            try
            { 
                string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MDBController.MdbPath;
                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    conn.Open();

                    using (OleDbCommand comm = conn.CreateCommand())
                    {
                        comm.CommandText = comString;

                        using (OleDbDataReader reader = comm.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                // The unboxing cast needs the column to hold a 32-bit integer. Any
                                // other type throws InvalidCastException, which the catch turns
                                // into -1.
                                contactId = (int)reader[0];
                            }
                        }
                    }
                }

            }
            catch { }

            return contactId;
        }

   
        /// <summary>
        /// Runs one non-query statement on its own connection and returns true if nothing threw.
        /// With no parameters, params supplies an empty array, which AddRange accepts.
        /// </summary>
        private static bool ExecuteMDBCommand(string commandText, params OleDbParameter[] parameters)
        {
            bool IsExecuteSuccessed = false;
            try
            {
                string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MDBController.MdbPath;
               using (OleDbConnection conn = new OleDbConnection(connectionString))
               {
                   conn.Open();

                   using (OleDbCommand comm = conn.CreateCommand())
                   {
                       comm.CommandText = commandText;
                       comm.Parameters.AddRange(parameters);
                       comm.ExecuteNonQuery();
                   }
               }

               IsExecuteSuccessed = true;
            }
            catch (Exception ex)
            {
                // Failures are written to the console and otherwise show up only as a false
                // return.
                Console.WriteLine(ex.Message);
            }

            return IsExecuteSuccessed;
        }


        


        private static string mdbPath = string.Empty;
        private static string tableName = "Contact";
        /// <summary>
        /// Target of the two Copy methods; it needs the same column layout as Contact for their
        /// insert ... select * to work.
        /// </summary>
        private static string tmpTableName = "Contact_TMP";
    }
}
