/*
 * Hosts the phone book control in a borderless window that can be dragged from its background or
 * title, and passes its lookups and edits straight through to that control. It also relays the
 * control's events to outside listeners through public delegate fields. Each control's Tag carries
 * state: "1" on the add and import buttons means they are enabled, and on the search box "1" means
 * placeholder and "0" means typed text. A 350 ms timer debounces searches, and closing by the user
 * only hides the window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VelvoNix;

namespace BranoRo
{
    public partial class PhoneBookForm : Form
    {
        private const int WM_ACTIVEWINDOW = 0x00000FA0;
        private const int VOLUMESTEP = 12;
        public delegate void NotificationMethod(object sender);
        public delegate void OnContactSelectedMethod(string name, string number);
        public delegate void OnContactChangedMethod(string old_name, string old_mobile, string old_office, string old_home, string old_other, string name, string mobile, string office, string home, string other);

        /// <summary>
        /// These stay null until an owner assigns them, so each relay checks for null before
        /// invoking.
        /// </summary>
        public NotificationMethod OnWindowHide;
        public OnContactSelectedMethod OnContactSelected;
        public OnContactChangedMethod OnContactChanged;

        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;
        public const int WM_LBUTTONDOWN = 0x0201;

        /// <summary>
        /// The stored contacts are loaded from the database path first, and only then are the
        /// control's events wired to the relays below.
        /// </summary>
        public PhoneBookForm()
        {
            InitializeComponent();
            #region database import
            m_phoneBook.GetPhoneBookData(ConstVariable.GetDatabasePath());
            #endregion

            m_phoneBook.PanelHided += new PhoneBook.BookPanelHideEventHandler(m_phoneBook_PanelHided);
            m_phoneBook.PanelShowed += new PhoneBook.BookPanelShowEventHandler(m_phoneBook_PanelShowed);
            m_phoneBook.GetPhoneNumber += new PhoneBook.GetPhoneNumberEventHandler(m_phoneBook_GetPhoneNumber);
            m_phoneBook.OnUpdatePhoneBookEntry += new PhoneBook.UpdatePhoneBookEntry(m_phoneBook_OnUpdatePhoneBookEntry);
            m_phoneBook.OnContactChanged += new PhoneBook.OnContactChangedMethod(m_phoneBook_OnContactChanged);
        }
        #region APIs

        /// <summary>
        /// Every API method forwards its arguments to the hosted control and returns its result
        /// unchanged.
        /// </summary>
        public string GetPhoneContactNumber(string contactName, string contactType)
        {
            return m_phoneBook.GetPhoneContactNumber(contactName, contactType);
        }

        public List<string> GetTypeListFromContactName(string contactName)
        {
            return m_phoneBook.GetTypeListFromContactName(contactName);
        }
        
        public string GetContactName(string phoneNumber)
        {
            return m_phoneBook.GetContactName(phoneNumber);
        }
        
        public string GetContactName(string phoneNumber, out string realNumber)
        {
            return m_phoneBook.GetContactName(phoneNumber, out realNumber);
        }
        
        public string GetContactTypeName(string phoneNumber, string contactName)
        {
            return m_phoneBook.GetContactTypeName(phoneNumber, contactName);
        }
        
        public TreeNode GetContactTreeNode(string userName, string phoneNumber)
        {
            return m_phoneBook.GetContactTreeNode(userName, phoneNumber);
        }
        public void UpdateContact(TreeNode NewContactNode, TreeNode originalNode)
        {
            m_phoneBook.UpdateContact(NewContactNode, originalNode);
        }

        public void AddContact(TreeNode ContactNode)
        {
            m_phoneBook.AddContact(ContactNode);
        }


        #endregion APIs

        #region events
        #region form events
        private void PhoneBookForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling keeps the form and its loaded contacts alive, so a close by the user only
            // hides it; an application exit or a shutdown closes it. Listeners learn of it through
            // OnWindowHide.
            e.Cancel = e.CloseReason == CloseReason.UserClosing;
            this.Hide();
            if (OnWindowHide != null)
            {
                OnWindowHide.Invoke(this);
            }
        }
        #endregion form events

        #region button events
        private void m_closeBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void m_minizeBtn_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Releasing mouse capture and then sending WM_NCLBUTTONDOWN with HT_CAPTION makes the
        /// window treat the press as a press on a title bar, so the borderless form can be dragged.
        /// The form, the background panel and the title label all use this handler.
        /// </summary>
        private void PhoneBookForm_MouseDown(object sender, MouseEventArgs e)
        {
            (sender as Control).Capture = false;
            Message m = Message.Create(this.Handle, WM_NCLBUTTONDOWN, (IntPtr)HT_CAPTION, IntPtr.Zero);
            this.WndProc(ref m);
        }

        private void m_BtnAdd_Click(object sender, EventArgs e)
        {
            // The tag is emptied while a phone book panel is shown, so clicks do nothing then.
            if (!m_BtnAdd.Tag.ToString().Equals("1")) return;
            #region clear text
            // A null tag or "1" means the box holds no typed text. Otherwise the typed text
            // becomes the starting name of the new contact.
            if (m_SearchTB.Tag == null || m_SearchTB.Tag.ToString().Equals("1"))
            {
                //just add a new contact
            }
            else
            {
                //have text. add the text name and clear it
                string text = m_SearchTB.Text;
                // Clearing first sets the box back to tag 1 and empty text. Its TextChanged then
                // takes the placeholder branch and resets the list with an empty search before the
                // add panel opens.
                m_clearSearchBtn_Click(null, EventArgs.Empty);
                m_phoneBook.ShowAddContact(text);
                return;
            }
            #endregion clear text
            m_phoneBook.ShowAddContact(string.Empty);
        }

        private void m_BtnImport_Click(object sender, EventArgs e)
        {
            if (m_BtnImport.Tag.ToString().Equals("1"))
            {
                m_phoneBook.ShowImportPanel();
            }
        }
        #endregion
        #region onLoad event
        private void PhoneBookForm_Load(object sender, EventArgs e)
        {
            m_phoneBook.Invalidate();
        }
        #endregion onLoad event

        #region phone book events

        void m_phoneBook_OnContactChanged(string old_name, string old_mobile, string old_office, string old_home, string old_other, string name, string mobile, string office, string home, string other)
        {
            if (OnContactChanged != null)
            {
                OnContactChanged.Invoke(old_name, old_mobile, old_office, old_home, old_other, name, mobile, office, home, other);
            }
        }

        void m_phoneBook_OnUpdatePhoneBookEntry(string caller, string number)
        {
        }

        /// <summary>
        /// The control reports the number first and the name second, while OnContactSelected takes
        /// the name first, so the order is swapped here.
        /// </summary>
        void m_phoneBook_GetPhoneNumber(string phoneNumber, string contactName)
        {
            if (OnContactSelected != null)
            {
                OnContactSelected.Invoke(contactName, phoneNumber);
            }
        }

        /// <summary>
        /// Emptying both tags disables the add and import buttons and stops timer searches until
        /// PanelHided sets them back to "1".
        /// </summary>
        private void m_phoneBook_PanelShowed()
        {
            m_BtnImport.Tag = string.Empty;
            m_BtnAdd.Tag = string.Empty;
            m_SearchTB.Visible = false;
            m_clearSearchBtn.Visible = false;
        }

        private void m_phoneBook_PanelHided()
        {
            m_BtnImport.Tag = "1";
            m_BtnAdd.Tag = "1";
            m_SearchTB.Visible = true;
            // The clear button shows only when there is typed text to clear (tag "0"), not for
            // the placeholder.
            m_clearSearchBtn.Visible = m_SearchTB.Tag.ToString().Equals("0") && m_SearchTB.Text.Length > 0;
        }

        #endregion

        #region search

        /// <summary>
        /// The first focus clears the placeholder. The int 0 stored in Tag gives "0" from ToString,
        /// so it matches the string checks elsewhere.
        /// </summary>
        private void m_SearchTB_Enter(object sender, EventArgs e)
        {
            Control t = sender as Control;
            if (t.Tag.ToString().Equals("1"))
            {
                t.Text = string.Empty;
                t.ForeColor = Color.Black;
                t.Tag = 0;
            }
        }

        /// <summary>
        /// Turning the timer off and on restarts its interval, so the search runs 350 ms after the
        /// last keystroke rather than once per key.
        /// </summary>
        private void m_SearchTB_TextChanged(object sender, EventArgs e)
        {
            if (m_SearchTB.Tag.ToString().Equals("0"))
            {
                m_clearSearchBtn.Visible = m_SearchTB.Text.Length > 0;
                m_searchTimer.Enabled = false;
                m_searchTimer.Enabled = true;
            }
            else
            {
                // With the placeholder in place the full list is restored at once, but only while
                // no panel is shown.
                if (m_BtnAdd.Tag.ToString().Equals("1"))
                    m_phoneBook.SearchContact(string.Empty);
            }
        }

        /// <summary>
        /// The timer is one-shot: disabling it first keeps a single search per burst of typing.
        /// </summary>
        private void m_searchTimer_Tick(object sender, EventArgs e)
        {
            m_searchTimer.Enabled = false;
            if(m_BtnAdd.Tag.ToString().Equals("1"))m_phoneBook.SearchContact(m_SearchTB.Text);
        }

        private void m_clearSearchBtn_Click(object sender, EventArgs e)
        {
            // The tag is set before the text is cleared so that the TextChanged this causes takes
            // the placeholder branch instead of restarting the timer.
            m_SearchTB.Tag = 1;
            m_SearchTB.Text = string.Empty;
            m_clearSearchBtn.Visible = false;
        }
        #endregion


        #endregion events

        /// <summary>
        /// Focus goes to the phone book control each time the window is activated.
        /// </summary>
        private void PhoneBookForm_Activated(object sender, EventArgs e)
        {
            m_phoneBook.Focus();
        }
    }
}
