using System;
using System.Windows.Forms;
using BranoRo.Properties;

namespace VelvoNix
{
    /// <summary>
    /// Edit view of one call log entry, placed over the list by PhoneLogView. It shows the entry
    /// and the phone book's add panel filled with the caller, and deletes the entry on request.
    /// </summary>
    public partial class LogEditView : UserControl
    {
        public delegate void Update(TreeNode node);
        public delegate void RemoveLog(object item);

        public Update OnUpdate;
        public RemoveLog RemoveLogEvent;
        public PhoneBookPanel.OnContactChangedMethod OnContactChanged;

        private PhoneLogData m_data;

        public LogEditView(string name, string number, string dateTime, PhoneLogData data)
        {
            InitializeComponent();
            m_data = data;
            m_nameLabel.Text = name;
            m_numberLabel.Text = number;
            m_dateLabel.Text = dateTime + "    " + data.LineIdName;
            m_newFlagLabel.Visible = data.IsNewContact;
            m_bookPanel.AddContact += new PhoneBookPanel.AddContactEventHandler(m_bookPanel_AddContact);
            m_bookPanel.CancelContact += new PhoneBookPanel.CancelContactEventHandler(CloseView);
            m_bookPanel.OnContactChanged += new PhoneBookPanel.OnContactChangedMethod(m_bookPanel_OnContactChanged);
            // An unknown caller's name is left for the user to type.
            m_bookPanel.ShowCallLogAddContact(name.Equals(Resources.UnknownUserName) ? string.Empty : name, number);
        }

        /// <summary>
        /// The panel has saved the contact; the log entries take its name, and the log view that
        /// opened this one, beside it, hands the node on to the phone book.
        /// </summary>
        private void m_bookPanel_AddContact(TreeNode node)
        {
            if (OnUpdate != null) OnUpdate(node);
            foreach (Control c in Parent.Controls)
            {
                if (c is PhoneLogView) ((PhoneLogView)c).AddContactEventHandler(node);
            }
            CloseView();
        }

        /// <summary>
        /// Raised by the panel after the contact is saved (this view is closed by then): handed on so
        /// that every entry of the number takes the name, not only those on screen.
        /// </summary>
        private void m_bookPanel_OnContactChanged(string old_name, string old_mobile, string old_office, string old_home, string old_other, string name, string mobile, string office, string home, string other)
        {
            if (OnContactChanged != null) OnContactChanged(old_name, old_mobile, old_office, old_home, old_other, name, mobile, office, home, other);
        }

        private void m_deleteBtn_Click(object sender, EventArgs e)
        {
            if (RemoveLogEvent != null) RemoveLogEvent(m_data);
            CloseView();
        }

        private void CloseView()
        {
            Parent.Controls.Remove(this);
            Dispose();
        }
    }
}
