// Stand-in for the Outlook interop assembly (Microsoft.Office.Interop.Outlook) and Outlook's
// contact store. The contacts folder is read from the text file named by the environment variable
// TALDERIA_OUTLOOK_CONTACTS (no variable or no file: no contacts). One item per line, fields
// separated by tabs or, in a line without a tab, by semicolons, in this order:
//   FirstName, LastName, BusinessTelephoneNumber, HomeTelephoneNumber, MobileTelephoneNumber,
//   OtherTelephoneNumber, MessageClass (optional, IPM.Contact when left out)
// Empty lines are skipped. Items.Restrict takes filters of the form [Property] = 'value'.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders
    {
        olFolderContacts = 10
    }

    public class Application
    {
        public Application()
        {
            Session = new NameSpace();
        }

        public NameSpace Session { get; private set; }
    }

    public class NameSpace
    {
        internal NameSpace()
        {
        }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType)
        {
            if (folderType != OlDefaultFolders.olFolderContacts)
            {
                throw new ArgumentException("Only the contacts folder is kept.", "folderType");
            }
            return new MAPIFolder(Environment.GetEnvironmentVariable("TALDERIA_OUTLOOK_CONTACTS"));
        }
    }

    public class MAPIFolder
    {
        private readonly string m_path;

        internal MAPIFolder(string path)
        {
            m_path = path;
        }

        public Items Items
        {
            get
            {
                List<ContactItem> items = new List<ContactItem>();
                if (!string.IsNullOrEmpty(m_path) && File.Exists(m_path))
                {
                    foreach (string line in File.ReadAllLines(m_path))
                    {
                        if (line.Trim().Length > 0)
                        {
                            items.Add(new ContactItem(line.Split(line.Contains("\t") ? '\t' : ';')));
                        }
                    }
                }
                return new Items(items);
            }
        }
    }

    public class Items : IEnumerable
    {
        private static readonly Regex s_filter = new Regex(@"^\s*\[(\w+)\]\s*=\s*'([^']*)'\s*$");
        private readonly List<ContactItem> m_items;

        internal Items(List<ContactItem> items)
        {
            m_items = items;
        }

        public int Count
        {
            get { return m_items.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        /// <summary>
        /// The items whose property equals the value, compared without case.
        /// </summary>
        public Items Restrict(string filter)
        {
            Match match = s_filter.Match(filter);
            if (!match.Success)
            {
                throw new ArgumentException("Cannot parse the filter " + filter, "filter");
            }
            PropertyInfo property = typeof(ContactItem).GetProperty(match.Groups[1].Value);
            if (property == null)
            {
                throw new ArgumentException("Unknown property " + match.Groups[1].Value, "filter");
            }
            string value = match.Groups[2].Value;
            return new Items(m_items.Where(i => string.Equals((string)property.GetValue(i), value, StringComparison.OrdinalIgnoreCase)).ToList());
        }
    }

    public class ContactItem
    {
        internal ContactItem(string[] fields)
        {
            FirstName = Field(fields, 0);
            LastName = Field(fields, 1);
            BusinessTelephoneNumber = Field(fields, 2);
            HomeTelephoneNumber = Field(fields, 3);
            MobileTelephoneNumber = Field(fields, 4);
            OtherTelephoneNumber = Field(fields, 5);
            MessageClass = fields.Length > 6 && fields[6].Trim().Length > 0 ? fields[6].Trim() : "IPM.Contact";
        }

        public string FirstName { get; private set; }
        public string LastName { get; private set; }
        public string BusinessTelephoneNumber { get; private set; }
        public string HomeTelephoneNumber { get; private set; }
        public string MobileTelephoneNumber { get; private set; }
        public string OtherTelephoneNumber { get; private set; }
        public string MessageClass { get; private set; }

        private static string Field(string[] fields, int index)
        {
            return index < fields.Length ? fields[index].Trim() : string.Empty;
        }
    }
}
