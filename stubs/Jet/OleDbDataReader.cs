// Stands in for the Jet OLE DB provider's data reader (System.Data.OleDb.OleDbDataReader): reads
// the Mono.Data.Sqlite result and hands values back as Jet types.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbDataReader : IDisposable
    {
        private readonly SqliteCommand m_command;
        private readonly SqliteDataReader m_reader;

        internal OleDbDataReader(SqliteCommand command)
        {
            m_command = command;
            m_reader = command.ExecuteReader();
        }

        public int FieldCount
        {
            get { return m_reader.FieldCount; }
        }

        public object this[int i]
        {
            get
            {
                // Jet has no 64-bit integer: counters, Long columns and Count() are Int32.
                object value = m_reader.GetValue(i);
                return value is long ? (int)(long)value : value;
            }
        }

        public object this[string name]
        {
            get { return this[m_reader.GetOrdinal(name)]; }
        }

        public string GetName(int i)
        {
            return m_reader.GetName(i);
        }

        public bool Read()
        {
            return m_reader.Read();
        }

        public void Dispose()
        {
            m_reader.Dispose();
            m_command.Dispose();
        }
    }
}
