// Stands in for the Jet OLE DB provider's parameters (System.Data.OleDb.OleDbParameter and
// OleDbParameterCollection): a value bound by the order it was added, its name is not used.
using System.Collections.Generic;

namespace System.Data.OleDb
{
    public class OleDbParameter
    {
        internal readonly object Value;

        public OleDbParameter(string name, object value)
        {
            Value = value;
        }
    }

    public class OleDbParameterCollection
    {
        internal readonly List<OleDbParameter> Items = new List<OleDbParameter>();

        public void Add(OleDbParameter value)
        {
            Items.Add(value);
        }

        public void AddRange(OleDbParameter[] values)
        {
            Items.AddRange(values);
        }

        public void Clear()
        {
            Items.Clear();
        }
    }
}
