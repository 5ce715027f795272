/*
 * Keeps the phone book as a tree of contact nodes, each with child nodes keyed by number type, and
 * uses that tree both for display and for looking up names, numbers and number types.
 * GetPhoneBookData rebuilds the view and the m_totalNodes master list from MDBController.
 * SearchContact filters that list into the view, and the add, update and delete flows raised by
 * the embedded PhoneBookPanel edit the list and then redisplay it. CSV and Outlook imports run on
 * a BackgroundWorker and marshal database and UI work back through Invoke. An import can be
 * stopped through isCancelImport, which copies back the table saved before the import. The lookup
 * methods scan m_totalNodes rather than the view, so they see every loaded contact whatever search
 * is active.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BranoRo;
using BranoRo.Properties;
using System.IO;
using System.Text.RegularExpressions;
using System.Data;

namespace VelvoNix
{
    public class PhoneBook : UserControl
    {
        #region Events

        /// <summary>
        /// Raised by AddContact with (contact name, number) for each number of the new contact.
        /// Both UpdateContact overloads raise it for each new number, and also with an empty name
        /// for each old number that changed position by position.
        /// </summary>
        public event UpdatePhoneBookEntry OnUpdatePhoneBookEntry;

        /// <summary>
        /// Update phone book. Refresh model tree.
        /// Key is the diaplay name.
        /// Value is the phone number.
        /// </summary>
        /// <param name="caller"></param>
        /// <param name="number"></param>
        public delegate void UpdatePhoneBookEntry(string caller, string number);

        /// <summary>
        /// Raised on double-click of a number node, with the number's text first and the owning
        /// contact's text second.
        /// </summary>
        public event GetPhoneNumberEventHandler GetPhoneNumber;

        public delegate void GetPhoneNumberEventHandler(string phoneNumber, string contactName);

        /// <summary>
        /// Raised by HideBookPanel, AddContact and the one-argument UpdateContact. GetPhoneBookData
        /// and SearchContact also raise it when the whole book turns out to be empty.
        /// </summary>
        public event BookPanelHideEventHandler PanelHided;

        /// <summary>
        /// 可能需要刷新model tree和最近通话列表
        /// </summary>
        public delegate void BookPanelHideEventHandler();

        /// <summary>
        /// Raised by ShowImportPanel, ShowAddContact(string) and ShowUpdatePanel whenever the side
        /// panel opens.
        /// </summary>
        public event BookPanelShowEventHandler PanelShowed;

        public delegate void BookPanelShowEventHandler();

        //a livingly method for external program to invoke to update the infomation about contact change.
        public OnContactChangedMethod OnContactChanged;
        /// <summary>
        /// to notice the favoriate contact manager to update if exists. 
        /// usually a controler
        /// </summary>
        /// <param name="old_name">old name of contact</param>
        /// <param name="old_mobile">old mobile number of contact. If empty array, then there is no mobile</param>
        /// <param name="old_office">old office number of contact. if empty, then there is no office</param>
        /// <param name="old_home">old home number of contact. if empty, then there is no home</param>
        /// <param name="old_other">old other number of contact. if empty, then there is no other</param>
        /// <param name="name">new name of contact</param>
        /// <param name="mobile">new mobile number of contact. if empty, then there is no mobile</param>
        /// <param name="office">new office number of contact. if empty, then there is no office</param>
        /// <param name="home">new home number of contact. if empty, then there is no home</param>
        /// <param name="other">new other number of contact. if empty, then there is no other</param>
        public delegate void OnContactChangedMethod(string old_name, string old_mobile, string old_office, string old_home, string old_other,string name, string mobile, string office, string home, string other);   
        #endregion

        #region Fields and Constructor

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Shares its node objects with m_totalNodes. The view holds either all of them or the
        /// subset picked by SearchContact, so removing a node from only one of the two lets it
        /// reappear or linger.
        /// </summary>
        private PhoneBookView treeView_PhoneBook;
        /// <summary>
        /// Supports cancellation. Its DoWork handler serves both the CSV and the Outlook import,
        /// choosing between them by whether the panel has a CSV path set.
        /// </summary>
        private System.ComponentModel.BackgroundWorker m_ImportBackgroundWorker;
        /// <summary>
        /// Its PanelState decides what the shared Yes, No and OK button handlers below do, so the
        /// same click means different things in different states.
        /// </summary>
        private PhoneBookPanel m_PhoneBookPanel;

        private bool isCoverConflictNode;
        private bool isAskedUser;
        /// <summary>
        /// Set by the OK button while the importing message is shown. The import loops check it
        /// before each item, and both import paths set it back to false once the loop and the final
        /// UI update have run.
        /// </summary>
        private bool isCancelImport;
        /// <summary>
        /// Master list of every loaded contact node, in insertion order. AddContact and
        /// UpdateContact insert into it at GetInsertIndex, delete removes from it, and every view
        /// rebuild and lookup reads it.
        /// </summary>
        private List<TreeNode> m_totalNodes;
        private string[] m_spliter;

        /// <summary>
        /// Used only by the Outlook branch of the import worker to fetch the contact items.
        /// </summary>
        private OutlookController m_OutlookController = new OutlookController();
        private TreeNode m_HideNode = new TreeNode();
        /// <summary>
        /// Trimmed text of the current search. HideBookPanel and SearchContact use it to choose
        /// between the empty-book message and the no-match message, and ShowAddContact(string)
        /// clears it when given a number.
        /// </summary>
        private string m_searchKeyWord = string.Empty;

        /// <summary>
        /// Creates the child controls first, because every event hookup below attaches to a control
        /// built by InitializeComponent.
        /// </summary>
        public PhoneBook()
        {
            InitializeComponent();

            m_spliter = new string[] { " " };
            // Starting from an empty key means a first SearchContact(string.Empty) returns at
            // once. The keyword equals the last key, so nothing is rebuilt.
            m_lastSearchingKey = string.Empty;
            m_totalNodes = new List<TreeNode>();

            treeView_PhoneBook.ClickEditButton += new PhoneBookView.ClickEditButtonEventHandler(ShowUpdatePanel);
            m_PhoneBookPanel.AddContact += new PhoneBookPanel.AddContactEventHandler(AddContact);
            m_PhoneBookPanel.UpdateContact += new PhoneBookPanel.UpdateContactEventHandler(UpdateContact);
            m_PhoneBookPanel.CancelContact += new PhoneBookPanel.CancelContactEventHandler(m_PhoneBookPanel_CancelContact);
            m_PhoneBookPanel.ButtonNoClick += new PhoneBookPanel.ButtonNoEventHandler(m_PhoneBookPanel_ButtonNoClick);
            m_PhoneBookPanel.ButtonOkClick += new PhoneBookPanel.ButtonOkEventHandler(m_PhoneBookPanel_ButtonOkClick);
            m_PhoneBookPanel.ButtonYesClick += new PhoneBookPanel.ButtonYesEventHandler(m_PhoneBookPanel_ButtonYesClick);
            m_PhoneBookPanel.OnContactChanged += new PhoneBookPanel.OnContactChangedMethod(m_PhoneBookPanel_OnContactChanged);
        }

        /// <summary>
        /// Disposes the component container only when called from Dispose(), then lets the base
        /// class release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tree view and the edit panel, both docked to fill the same area. The panel is
        /// added first, so it sits in front of the tree when it is made visible. The sample Node0
        /// to Node7 entries are removed by the Nodes.Clear in GetPhoneBookData before real contacts
        /// load. The view has Sorted set, so it orders root nodes itself, whatever order they are
        /// added in.
        /// </summary>
        private void InitializeComponent()
        {
            TreeNode treeNode1 = new TreeNode("Node2");
            TreeNode treeNode2 = new TreeNode("Node3");
            TreeNode treeNode3 = new TreeNode("Node4");
            TreeNode treeNode4 = new TreeNode("Node0", new TreeNode[] { treeNode1, treeNode2, treeNode3 });
            TreeNode treeNode5 = new TreeNode("Node5");
            TreeNode treeNode6 = new TreeNode("Node6");
            TreeNode treeNode7 = new TreeNode("Node7");
            TreeNode treeNode8 = new TreeNode("Node1", new TreeNode[] { treeNode5, treeNode6, treeNode7 });
            this.m_ImportBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.m_PhoneBookPanel = new PhoneBookPanel();
            this.treeView_PhoneBook = new PhoneBookView();
            this.SuspendLayout();
            // 
            // m_ImportBackgroundWorker
            // 
            this.m_ImportBackgroundWorker.WorkerSupportsCancellation = true;
            this.m_ImportBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.m_ImportBackgroundWorker_DoWork);
            // 
            // m_PhoneBookPanel
            // 
            this.m_PhoneBookPanel.BackColor = System.Drawing.Color.White;
            this.m_PhoneBookPanel.Dock = DockStyle.Fill;
            this.m_PhoneBookPanel.Location = new System.Drawing.Point(0, 0);
            this.m_PhoneBookPanel.Margin = new Padding(0);
            this.m_PhoneBookPanel.Name = "m_PhoneBookPanel";
            this.m_PhoneBookPanel.PanelState = PanelState.Hide;
            this.m_PhoneBookPanel.Size = new System.Drawing.Size(315, 510);
            this.m_PhoneBookPanel.TabIndex = 1;
            this.m_PhoneBookPanel.Visible = false;
            // 
            // treeView_PhoneBook
            // 
            this.treeView_PhoneBook.Dock = DockStyle.Fill;
            this.treeView_PhoneBook.DrawMode = TreeViewDrawMode.OwnerDrawText;
            this.treeView_PhoneBook.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.treeView_PhoneBook.FullRowSelect = true;
            this.treeView_PhoneBook.HotTracking = true;
            this.treeView_PhoneBook.ItemHeight = 30;
            this.treeView_PhoneBook.Location = new System.Drawing.Point(0, 0);
            this.treeView_PhoneBook.Name = "treeView_PhoneBook";
            treeNode1.Name = "Node2";
            treeNode1.Text = "Node2";
            treeNode2.Name = "Node3";
            treeNode2.Text = "Node3";
            treeNode3.Name = "Node4";
            treeNode3.Text = "Node4";
            treeNode4.Name = "Node0";
            treeNode4.Text = "Node0";
            treeNode5.Name = "Node5";
            treeNode5.Text = "Node5";
            treeNode6.Name = "Node6";
            treeNode6.Text = "Node6";
            treeNode7.Name = "Node7";
            treeNode7.Text = "Node7";
            treeNode8.Name = "Node1";
            treeNode8.Text = "Node1";
            this.treeView_PhoneBook.Nodes.AddRange(new TreeNode[] { treeNode4, treeNode8 });
            this.treeView_PhoneBook.ShowLines = false;
            this.treeView_PhoneBook.ShowRootLines = false;
            this.treeView_PhoneBook.Size = new System.Drawing.Size(315, 510);
            this.treeView_PhoneBook.Sorted = true;
            this.treeView_PhoneBook.TabIndex = 0;
            this.treeView_PhoneBook.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.treeView_PhoneBook_NodeMouseDoubleClick);
            this.treeView_PhoneBook.BeforeCollapse += new TreeViewCancelEventHandler(this.treeView_PhoneBook_BeforeCollapse);
            this.treeView_PhoneBook.KeyUp += new KeyEventHandler(this.treeView_PhoneBook_KeyUp);
            this.treeView_PhoneBook.KeyDown += new KeyEventHandler(this.treeView_PhoneBook_KeyDown);
            // 
            // PhoneBook
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.m_PhoneBookPanel);
            this.Controls.Add(this.treeView_PhoneBook);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Name = "PhoneBook";
            this.Size = new System.Drawing.Size(315, 510);
            this.ResumeLayout(false);
        }
        #endregion

        #region Some handel event method

        /// <summary>
        /// Passes the panel's contact-change notification on unchanged to the host's
        /// OnContactChanged delegate, if one is set.
        /// </summary>
        void m_PhoneBookPanel_OnContactChanged(string old_name, string old_mobile, string old_office, string old_home, string old_other,string name, string mobile, string office, string home, string other)
        {
            if (OnContactChanged != null)
            {
                OnContactChanged(old_name, old_mobile, old_office, old_home, old_other,name, mobile, office, home, other);
            }
        }

        /// <summary>
        /// Yes has three meanings, chosen by the panel state at click time: start the import,
        /// confirm a delete, or accept overwriting conflicting contacts.
        /// </summary>
        void m_PhoneBookPanel_ButtonYesClick()
        {
            switch (m_PhoneBookPanel.PanelState)
            {
                //1. GetContact from outlook
                case PanelState.AskIfImportFromOutlook:
                    // RunWorkerAsync throws if the worker is already running, so a second Yes
                    // during an import is ignored.
                    if (!m_ImportBackgroundWorker.IsBusy)
                    {
                        m_ImportBackgroundWorker.RunWorkerAsync();
                    }
                    break;
                //2. Delete contact ?
                case PanelState.AskIfDeleteContact:
                    // The contact to delete is whatever is selected in the view. Its Tag holds the
                    // database id: the row's first column after GetPhoneBookData, or
                    // GetMaxContactId after AddContact.
                    TreeNode deleteNode = treeView_PhoneBook.SelectedNode;
                    bool deleteFinish = MDBController.DeleteBookData(deleteNode.Tag.ToString());//true or false. finish delete contact.

                    // A deletion is reported with all five "old" arguments empty and the deleted
                    // contact's name and numbers in the "new" positions. Listeners have to read it
                    // in that form.
                    if (deleteFinish && OnContactChanged != null)
                    {
                        //below is to find if the contact being deleted contain a mobile number, office number, home number, or other number
                        string mobilenumber = string.Empty;
                        // Number children are found by the Resources keys that GetPhoneBookData
                        // used when adding them. A type the contact lacks is passed on as an empty
                        // string.
                        if (deleteNode.Nodes.ContainsKey(Resources.PhoneNodeMobile))
                        {
                            mobilenumber = deleteNode.Nodes[Resources.PhoneNodeMobile].Text;
                        }

                        string officenumber = string.Empty;
                        if (deleteNode.Nodes.ContainsKey(Resources.PhoneNodeOffice))
                        {
                            officenumber = deleteNode.Nodes[Resources.PhoneNodeOffice].Text;
                        }

                        string homenumber = string.Empty;
                        if (deleteNode.Nodes.ContainsKey(Resources.PhoneNodeHome))
                        {
                            homenumber = deleteNode.Nodes[Resources.PhoneNodeHome].Text;
                        }

                        string othernumber = string.Empty;
                        if (deleteNode.Nodes.ContainsKey(Resources.PhoneNodeOther))
                        {
                            othernumber = deleteNode.Nodes[Resources.PhoneNodeOther].Text;
                        }

                        OnContactChanged(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, deleteNode.Text, mobilenumber, officenumber, homenumber, othernumber);
                    }

                    if (deleteFinish)
                    {
                        // The node is removed from both the view and the master list. Otherwise a
                        // later search or rebuild from m_totalNodes would bring it back.
                        treeView_PhoneBook.Nodes.Remove(deleteNode);
                        m_totalNodes.Remove(deleteNode);
                        // The dictionary is refreshed only after the node is gone, so it reflects
                        // the book without this contact.
                        m_PhoneBookPanel.UpdatePhoneBookDictionary();
                        m_PhoneBookPanel.ShowMessagePanel(PanelState.MessagePanelOKButton, Resources.MsgDeleteFinish);
                    }
                    break;
                //3. When import contact, check conflict contact. Cover old model ?
                case PanelState.AskIfCoverConflictNode:
                    // Records that the user answered and chose to overwrite conflicting contacts.
                    isAskedUser = true;
                    isCoverConflictNode = true;
                    break;
                default:
                    break;
            }
        }
        
        void m_PhoneBookPanel_ButtonNoClick()
        {
            switch (m_PhoneBookPanel.PanelState)
            {        
                case PanelState.AskIfDeleteContact:
                    // Declining a delete goes back to the update panel for the same selected
                    // contact rather than closing the panel.
                    m_PhoneBookPanel.ShowUpdatePanel(treeView_PhoneBook.SelectedNode);
                    break;
                case PanelState.AskIfCoverConflictNode:
                    // Asks the worker to stop and records that the user answered and chose not to
                    // overwrite conflicting contacts.
                    m_ImportBackgroundWorker.CancelAsync();
                    isAskedUser = true;
                    isCoverConflictNode = false;
                    break;
                default:
                    // In any other state, No simply closes the panel via HideBookPanel.
                    HideBookPanel();
                    break;
            }
        }

        void m_PhoneBookPanel_CancelContact()
        {
            HideBookPanel();
        }

        /// <summary>
        /// While the importing message is shown, OK only sets the cancel flag, which the import
        /// loop reads before its next item. In every other state OK closes the panel.
        /// </summary>
        void m_PhoneBookPanel_ButtonOkClick()
        {            
            if (m_PhoneBookPanel.PanelState == PanelState.ShowImportingOutlook)
            {
                isCancelImport = true;
            }
            else
            {
                HideBookPanel();
            }
        }
        #endregion

        #region Public Method

        /// <summary>
        /// When the view has no nodes, the panel stays up showing a message instead of hiding,
        /// because there would be nothing behind it. PanelHided is raised in both cases.
        /// </summary>
        public void HideBookPanel()
        {
            if (treeView_PhoneBook.Nodes.Count == 0)
            {
                if (string.IsNullOrEmpty(m_searchKeyWord))
                {
                    // Resource strings store line breaks as a literal backslash-n, and this
                    // Replace turns them into real newlines.
                    m_PhoneBookPanel.ShowMessagePanel(PanelState.MessagePanelNoneButton, Resources.MsgPhoneBookEmpty.Replace("\\n", "\n"));
                }
                else
                {
                    // The current keyword is formatted into the no-match text, for example "zed"
                    // when a search for it matched nothing.
                    m_PhoneBookPanel.ShowMessagePanel(PanelState.MessagePanelNoneButton, string.Format(Resources.MsgSearchEmpty, m_searchKeyWord));
                }
            }
            else
            {
                m_PhoneBookPanel.HidePanel();
            }
            
            if (PanelHided != null)
            {
                PanelHided();
            }
        }

        /// <summary>
        /// Runs on the worker thread. Every database reset and UI change inside it goes through
        /// this.Invoke, which runs it on the UI thread. A non-empty CSV path on the panel selects
        /// the CSV branch, and otherwise contacts come from Outlook.
        /// </summary>
        void m_ImportBackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            //for csv import
            if (!string.IsNullOrEmpty(m_PhoneBookPanel.Import_CSV_Path))
            {
                try
                {
                    bool bTemplateFile = true;

                    List<CSV_ITEM> CsvItemList = new List<CSV_ITEM>();
                    // All rows are parsed into CsvItemList before anything touches the database. A
                    // bad file is therefore rejected without deleting any existing data.
                    using (StreamReader reader = new StreamReader(m_PhoneBookPanel.Import_CSV_Path))
                    {
                        string[] itemSeperate = { "," };
                        
                        #region Parse CSV file

                        // The first line is read and discarded as the header, and parsing starts
                        // at the second line. A file with only a header yields an empty list and
                        // the "no contact in CSV" message.
                        string strLine = reader.ReadLine();
                        strLine = reader.ReadLine(); //遍历第二行

                        while (strLine != null)
                        {
                            // Splitting on every comma with empty entries kept keeps column
                            // positions fixed. "Ann,,555" gives three items, with LastName empty
                            // and BusinessTelephoneNumber "555".
                            string[] strArrayLine = strLine.Split(itemSeperate, StringSplitOptions.None);
                            // Blank lines are skipped and do not count as template errors.
                            if (!string.IsNullOrEmpty(strLine))
                            {
                                //if a line having less than 3 items, template file err
                                if (strArrayLine.Length < 3)
                                { 
                                    // A single non-blank row with fewer than three fields marks
                                    // the whole file as a wrong template and stops parsing, so
                                    // nothing is imported.
                                    bTemplateFile =false;
                                    break;
                                }

                                // Rows where both name columns are empty are dropped silently.
                                // They still count as valid template rows.
                                if (!string.IsNullOrEmpty(strArrayLine[0])|| !string.IsNullOrEmpty(strArrayLine[1]))
                                {
                                    CSV_ITEM thisItem = new CSV_ITEM();

                                    thisItem.FirstName = strArrayLine[0];
                                    thisItem.LastName = strArrayLine[1];
                                    thisItem.BusinessTelephoneNumber = strArrayLine[2];
                                    // Columns beyond the third are optional. "Ann,Lee,555" gives
                                    // home, mobile and other numbers all empty.
                                    thisItem.HomeTelephoneNumber = (strArrayLine.Length > 3 ? strArrayLine[3] : string.Empty);
                                    thisItem.MobileTelephoneNumber = (strArrayLine.Length > 4 ? strArrayLine[4] : string.Empty);
                                    thisItem.OtherTelephoneNumber = (strArrayLine.Length > 5 ? strArrayLine[5] : string.Empty);

                                    CsvItemList.Add(thisItem);
                                }
                            }

                            strLine = reader.ReadLine();
                        }
                        #endregion
                    }

                    if (bTemplateFile)
                    {
                        //先保存此次要删除的所有联系人
                        this.Invoke(new MethodInvoker(() =>
                        {
                            // The current book is copied to the temp table before any deletion. A
                            // cancelled import can then copy it back with
                            // CopyPhoneBookFromTempTableToContactTable.
                            MDBController.CopyPhoneBookFromContactTableToTempTable();
                            // Runs after the temp copy, so the copy still contains the rows this
                            // call deletes.
                            MDBController.DeleteAllCSVData();
                        }));

                        int cItemCount = CsvItemList.Count;
                        // With no usable rows, the view is reloaded from the database after the
                        // deletion above and a message is shown.
                        if (cItemCount == 0)
                        {
                            this.Invoke(new MethodInvoker(() =>
                            {
                                GetPhoneBookData();
                                m_PhoneBookPanel.ShowMessagePanel(PanelState.MessagePanelOKButton, Resources.Msg_No_Contact_In_CSV);
                            }));
                        }
                        else
                        {
                            //recored have added contact sum.
                            int importedSum = 0;
                            // Items are stored one at a time through AddPhoneBook. It shows
                            // progress and counts only the contacts actually stored into
                            // importedSum.
                            foreach (CSV_ITEM thisItem in CsvItemList)
                            {
                                if (isCancelImport)
                                {
                                    // On cancel, the saved copy is written back before leaving the
                                    // loop, so the book returns to its state before the import.
                                    MDBController.CopyPhoneBookFromTempTableToContactTable();
                                    break;
                                }

                                //add to phonebook table
                                AddPhoneBook(thisItem, cItemCount, ref importedSum);
                            }

                            // The dictionary is rebuilt only for a finished import. A cancelled
                            // one restored the old data, so there is nothing new to add.
                            if (!isCancelImport)
                            {
                                m_PhoneBookPanel.UpdatePhoneBookDictionary();
                            }

                            this.Invoke(new MethodInvoker(() =>
                            {
                                // The view is reloaded from the database in both cases, showing
                                // either the imported or the restored data.
                                GetPhoneBookData();

                                if (!isCancelImport)
                                {
                                    // The finish message reports importedSum, the number stored,
                                    // not the number of rows read.
                                    m_PhoneBookPanel.ShowMessagePanel(PanelState.MessagePanelOKButton, string.Format(Resources.Msg_Import_CSV_Finish , importedSum));
                                }
                                else
                                {
                                    HideBookPanel();
                                }
                            }));

                            // Reset so the next import does not stop at its first item.
                            isCancelImport = false;
                        }
                    }
                    //csv模版文件错误
                    else
                    {                        
                        // Wrong-template path: no temp copy or deletion has happened on this path,
                        // so the database is untouched.
                        CsvItemList.Clear();

                        this.Invoke(new MethodInvoker(() =>
                        {
                            m_PhoneBookPanel.ShowMessagePanel(PanelState.MessagePanelOKButton,
                                       Resources.PhoneBook_CSV_Template_File_Error);

                        }));

                       
                    }
                }
                catch
                {
                    // Any exception in the CSV branch lands here and shows the template-error
                    // message, whether it comes from opening or reading the file or from the
                    // database calls.
                    this.Invoke(new MethodInvoker(() =>     
                        {
                        m_PhoneBookPanel.ShowMessagePanel(PanelState.MessagePanelOKButton,
                                        Resources.PhoneBook_CSV_Template_File_Error);
                        
                    }));

                   
                }
            }
            //for import contact from outlook
            else
            {
                #region import from outlook

                // Passed by reference to GetContacts, which reports success through it.
                bool isGetContactSuccessful = true;
                //before get data from outlook. ask if cover conflict model or not.

                isAskedUser = false;

                Microsoft.Office.Interop.Outlook.Items importedList = m_OutlookController.GetContacts(ref isGetContactSuccessful);
                // GetContacts clears isGetContactSuccessful on failure, and the method returns
                // before any database change.
                if (!isGetContactSuccessful)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        m_PhoneBookPanel.ShowMessagePanel(PanelState.MessagePanelOKButton, Resources.MsgImportError);
                    }));
                    return;
                }

                //先保存此次要删除的所有联系人
                this.Invoke(new MethodInvoker(() =>
                {
                    // Same save-then-delete order as the CSV path, so a cancel can restore the
                    // book.
                    MDBController.CopyPhoneBookFromContactTableToTempTable();
                    MDBController.DeleteAllOutlookData();
                }));

                // An Outlook folder with no contacts reloads the view and shows its own message.
                if (importedList.Count == 0)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        GetPhoneBookData();
                        m_PhoneBookPanel.ShowMessagePanel(PanelState.MessagePanelOKButton, Resources.MsgOutlookNoContact);
                    }));
                }
                else
                {
                    int importedSum = 0;
                    // Each contact is stored via the Outlook overload of AddPhoneBook. The total
                    // passed for progress is the full item count, including contacts later
                    // skipped.
                    foreach (Microsoft.Office.Interop.Outlook.ContactItem oItem in importedList)
                    {
                        //停止导入联系人
                        if (isCancelImport)
                        {
                            // On cancel, the saved copy is written back and the loop stops.
                            MDBController.CopyPhoneBookFromTempTableToContactTable();
                            break;
                        }

                        AddPhoneBook(oItem, importedList.Count, ref importedSum);
                    }

                    if (!isCancelImport)
                    {
                        // Dictionary rebuilt only when the import ran to the end.
                        m_PhoneBookPanel.UpdatePhoneBookDictionary();
                    }
                    //导入联系人完成
                    this.Invoke(new MethodInvoker(() =>
                    {
                        // Reloads the view from the database, then shows the finish message or
                        // closes the panel after a cancel.
                        GetPhoneBookData();

                        if (!isCancelImport)
                        {
                            m_PhoneBookPanel.ShowMessagePanel(PanelState.MessagePanelOKButton, string.Format(Resources.MsgImportFinish, importedSum));
                        }
                        else
                        {
                            HideBookPanel();
                        }
                    }));
                }

                // Reset after both the empty and non-empty cases so the next import starts
                // uncancelled.
                isCancelImport = false;
                #endregion
            }
        }

        /// <summary>
        /// 添加电话簿记录
        /// </summary>
        /// <param name="Ct">CSV 联系人</param>
        /// <param name="contactCount">CSV 联系人总数</param>
        /// <param name="importedSum">已经导入的联系人序号（用于提示进度）</param>
        private void AddPhoneBook(CSV_ITEM Ct, int contactCount, ref int importedSum)
        {
            // Normalises all four numbers first, builds a display name, and writes the contact
            // only when both the name and at least one number are non-empty. Rows that fail this
            // are skipped and not counted.
            string mobile = GetLegalPhoneNumber(Ct.MobileTelephoneNumber);
            string office = GetLegalPhoneNumber(Ct.BusinessTelephoneNumber);
            string home = GetLegalPhoneNumber(Ct.HomeTelephoneNumber);
            string other = GetLegalPhoneNumber(Ct.OtherTelephoneNumber);

            string name = string.Empty;
            // The space is always present, so the name is trimmed after truncation. Empty first
            // and last names give " ", which trims to an empty string, so the row is skipped. A
            // 40-character name keeps its first 32 characters.
            string tempName = Ct.FirstName + " " + Ct.LastName;

            if (!string.IsNullOrEmpty(tempName))
            {
                if (tempName.Length > 32)
                {
                    name = tempName.Substring(0, 32).Trim();
                }
                else
                {
                    name = tempName.Trim();
                }
            }

            // Concatenating the four numbers is a quick test that at least one of them is
            // non-empty.
            string strNumber = home + mobile + other + office;
            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(strNumber))
            {
                //将联系人保存到联系人表 (source : Import)
                MDBController.AddBookData(name, home, office, mobile, other, "3");

                // Progress shows importedSum before the increment, so the first stored contact
                // reads as 0 of contactCount. contactCount is the size of the whole parsed list,
                // including skipped rows.
                string msg = string.Format(Resources.Msg_Importing_CSV.Replace("\\n", "\n"), importedSum, contactCount);

                // Invoke is needed because this runs on the worker thread and touches the panel.
                this.Invoke(new MethodInvoker(() =>
                {
                    m_PhoneBookPanel.ShowMessagePanel(PanelState.ShowImportingOutlook, msg);
                }));

                // Counts only contacts written to the database. This count feeds both the progress
                // text and the final message.
                importedSum++;
            }

            //把控制权交还系统
            Application.DoEvents();
        } 

        /// <summary>
        /// 添加电话簿记录
        /// </summary>
        /// <param name="Ct">outlook 联系人</param>
        /// <param name="contactCount">outlook 联系人总数</param>
        /// <param name="importedSum">已经导入的联系人序号（用于提示进度）</param>
        private void AddPhoneBook(Microsoft.Office.Interop.Outlook.ContactItem Ct, int contactCount, ref int importedSum)
        {
            // Same steps as the CSV overload, but read from an Outlook ContactItem, stored with
            // "2" instead of "3" as AddBookData's last argument, and shown with the Outlook
            // progress text.
            string mobile = GetLegalPhoneNumber(
                Ct.MobileTelephoneNumber);
            string office = GetLegalPhoneNumber(
                Ct.BusinessTelephoneNumber);
            string home = GetLegalPhoneNumber(
                Ct.HomeTelephoneNumber);
            string other = GetLegalPhoneNumber(
                Ct.OtherTelephoneNumber);

            string name = string.Empty;
            // A null FirstName or LastName joins as empty, so a contact with neither gives " ",
            // which trims to an empty name and is skipped.
            string tempName = Ct.FirstName + " " + Ct.LastName;

            if (!string.IsNullOrEmpty(tempName))
            {
                if (tempName.Length > 32)
                {
                    name = tempName.Substring(0, 32).Trim();
                }
                else
                {
                    name = tempName.Trim();
                }            
            }

            // A contact with a name but no number after normalisation is not stored.
            string strNumber = home + mobile + other + office;
            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(strNumber))
            {
                //将联系人保存到联系人表
                MDBController.AddBookData(name, home, office, mobile, other, "2");
              
                string msg = string.Format(
                    Resources.MsgImportingOutlook.Replace("\\n", "\n")
                    , importedSum, contactCount);

                // Progress is marshalled to the UI thread, as in the CSV overload.
                this.Invoke(new MethodInvoker(() =>
                {
                    m_PhoneBookPanel.ShowMessagePanel(PanelState.ShowImportingOutlook, msg);
                }));

                importedSum++;
            }

            //把控制权交还系统
            Application.DoEvents();
        } 
        #endregion

        #region Add Update Delete
        /// <summary>
        /// 根据传入的node添加联系人
        /// </summary>
        /// <param name="ContactNode"></param>
        public void AddContact(TreeNode ContactNode)
        {
            // A null node skips the insert entirely, but PanelHided is still raised at the end.
            if (ContactNode != null)
            {
                // Counts the view, not the master list. With an empty view the contact is not
                // inserted by hand; the whole book is reloaded from the database instead and the
                // panel is hidden.
                int iCount = this.treeView_PhoneBook.Nodes.Count;
                //1.新增的联系人在字典表中该联系人位置 添加到字典 (从第一个联系人开始循环，判断字符串的长度，如果大于要添加的联系人字符串长度，就插入)
                if (iCount > 0)
                {
                    // The Tag is set from GetMaxContactId so that deleting this node later can
                    // pass its Tag to DeleteBookData.
                    ContactNode.Tag = MDBController.GetMaxContactId();
                    // The node goes where a same-named contact sits, or before the first name that
                    // sorts after it, or at the end.
                    int insertIndex = GetInsertIndex(ContactNode);
                    m_totalNodes.Insert(insertIndex, ContactNode);

                    // The view is hidden during the rebuild so it does not redraw as each node is
                    // added. The rebuild lists the whole master list, so any active search filter
                    // is dropped.
                    treeView_PhoneBook.Visible = false;
                    treeView_PhoneBook.Nodes.Clear();
                    foreach (var item in m_totalNodes)
                    {
                        item.ExpandAll();
                        treeView_PhoneBook.Nodes.Add(item);
                    }
                    treeView_PhoneBook.Visible = true;

                    //选中新添加的节点
                    treeView_PhoneBook.SelectedNode = ContactNode;
                    treeView_PhoneBook.Focus(); //获得焦点

                    // Each number of the new contact is announced with its name so listeners can
                    // update their own entries.
                    if (OnUpdatePhoneBookEntry != null)
                    {
                        foreach (TreeNode phoneNode in ContactNode.Nodes)
                        {
                            OnUpdatePhoneBookEntry(ContactNode.Text, phoneNode.Text);
                        }
                    }
                }
                else
                {
                    GetPhoneBookData();
                    m_PhoneBookPanel.HidePanel();
                }

            }

            if (PanelHided != null)
            {
                PanelHided();
            }
        }

        /// <summary>
        /// Edits the node currently selected in the view, which has to be the contact the update
        /// panel was opened for.
        /// </summary>
        public void UpdateContact(TreeNode ContactNode)
        {
            TreeNode oldNode = treeView_PhoneBook.SelectedNode;

            //take care of change for mobile,office,other, or phonenumber only
            int count = oldNode.Nodes.Count <= ContactNode.Nodes.Count? oldNode.Nodes.Count: ContactNode.Nodes.Count;
            // Old and new numbers are compared by position up to the shorter count. With old [555,
            // 777] and new [555, 888], only index 1 differs, so (empty, 777) is raised.
            for (int i = 0; i < count; i++)
            {
                //判断电话号码是否有变化
                if (!oldNode.Nodes[i].Text.Equals(ContactNode.Nodes[i].Text, StringComparison.InvariantCultureIgnoreCase))
                {
                    OnUpdatePhoneBookEntry(string.Empty, oldNode.Nodes[i].Text);                    
                }
            }

            //更新联系人信息
            oldNode.Text = ContactNode.Text;
            // The old children are dropped and replaced with the new node's children. The node
            // object itself stays, so references to it in m_totalNodes and the view remain valid.
            oldNode.Nodes.Clear();

            List<TreeNode> NodeList = new List<TreeNode>();
            foreach (TreeNode node in ContactNode.Nodes)
            {
                NodeList.Add(node);
                // Every new number is announced with the new name, including numbers that did not
                // change.
                OnUpdatePhoneBookEntry(ContactNode.Text, node.Text);
            }
            oldNode.Nodes.AddRange(NodeList.ToArray());
            NodeList.Clear();
            // The node is taken out and put back so its position follows the possibly renamed
            // text.
            m_totalNodes.Remove(oldNode);

            //重新插入到字典中合适的位置
            int insertIndex = GetInsertIndex(oldNode);
            // GetInsertIndex runs after the removal, so the node does not match itself as a
            // same-named contact.
            m_totalNodes.Insert(insertIndex, oldNode);

            // The view is rebuilt from the master list, which also clears any search filter.
            this.treeView_PhoneBook.Nodes.Clear();
            foreach (var item in m_totalNodes)
            {
                item.ExpandAll();
                this.treeView_PhoneBook.Nodes.Add(item);
            }


            // Keeps the edited contact selected after the rebuild.
            this.treeView_PhoneBook.SelectedNode = oldNode;

            if (PanelHided != null)
            {
                PanelHided();
            }
        }

        /// <summary>
        /// Same flow as the one-argument overload, but it edits originalNode rather than the
        /// selected node. Afterwards the node that was selected before the edit is selected again.
        /// </summary>
        public void UpdateContact(TreeNode NewContactNode, TreeNode originalNode)
        {
            TreeNode oldNode = treeView_PhoneBook.SelectedNode;
            TreeNode updatedNode = originalNode;//被修改的节点

            //take care of change for mobile,office,other, or phonenumber only
            int count = updatedNode.Nodes.Count <= NewContactNode.Nodes.Count ? updatedNode.Nodes.Count : NewContactNode.Nodes.Count;
            for (int i = 0; i < count; i++)
            {
                //判断电话号码是否有变化
                if (!updatedNode.Nodes[i].Text.Equals(NewContactNode.Nodes[i].Text, StringComparison.InvariantCultureIgnoreCase))
                {
                    OnUpdatePhoneBookEntry(string.Empty, updatedNode.Nodes[i].Text);                    
                }
            }

            //更新联系人信息
            updatedNode.Text = NewContactNode.Text;
            updatedNode.Nodes.Clear();

            List<TreeNode> NodeList = new List<TreeNode>();
            foreach (TreeNode node in NewContactNode.Nodes)
            {
                NodeList.Add(node);
                OnUpdatePhoneBookEntry(NewContactNode.Text, node.Text);
            }
            updatedNode.Nodes.AddRange(NodeList.ToArray());
            NodeList.Clear();
            m_totalNodes.Remove(updatedNode);

            //重新插入到字典中合适的位置
            int insertIndex = GetInsertIndex(updatedNode);
            m_totalNodes.Insert(insertIndex, updatedNode);

            treeView_PhoneBook.Visible = false;
            this.treeView_PhoneBook.Nodes.Clear();
            foreach (var item in m_totalNodes)
            {
                item.ExpandAll();
                this.treeView_PhoneBook.Nodes.Add(item);
            }
            treeView_PhoneBook.Visible = true;


            // Restores the earlier selection, which may be a different contact from the one just
            // edited.
            this.treeView_PhoneBook.SelectedNode = oldNode;

            treeView_PhoneBook.Focus(); //获得焦点
        }
        #endregion

        #region Search Contact

        /// <summary>
        /// Compared case-insensitively, so typing "ann" after "Ann" does not trigger a new search.
        /// </summary>
        private string m_lastSearchingKey; //last time searching key word.
        /// <summary>
        /// keyword must not be null, because it is trimmed right away. Whitespace-only input counts
        /// as an empty search.
        /// </summary>
        public void SearchContact(string keyword)
        {
            m_searchKeyWord = keyword.Trim();

            //when keyword is the same as last searching key, the function should not search again,
            //so the panel the user is working with is not reset while typing.
            if (m_searchKeyWord.Equals(m_lastSearchingKey, StringComparison.InvariantCultureIgnoreCase))
            {
                return;
            }
            m_lastSearchingKey = m_searchKeyWord;

            // An empty keyword puts every contact from the master list back into the view.
            if (string.IsNullOrEmpty(m_searchKeyWord))
            {
                treeView_PhoneBook.SuspendLayout();

                treeView_PhoneBook.Visible = false;
                treeView_PhoneBook.Nodes.Clear();

                foreach (TreeNode Node in m_totalNodes)
                {
                    Node.ExpandAll();
                    treeView_PhoneBook.Nodes.Add(Node);
                }

                treeView_PhoneBook.ResumeLayout();
                treeView_PhoneBook.Visible = true;

            }
            else
            {
                List<TreeNode> showNode = new List<TreeNode>();
                // isNodeContainKey matches a name that contains the keyword anywhere, or a number
                // that starts with it. "55" matches "5551234" but not "1255".
                foreach (TreeNode node in m_totalNodes)
                {
                    if (isNodeContainKey(node, m_searchKeyWord))
                    {
                        showNode.Add(node);
                    }
                }

                treeView_PhoneBook.SuspendLayout();

                treeView_PhoneBook.Visible = false;
                treeView_PhoneBook.Nodes.Clear();

                foreach (var item in showNode)
                {
                    item.ExpandAll();
                    treeView_PhoneBook.Nodes.Add(item);
                }

                treeView_PhoneBook.ResumeLayout();
                treeView_PhoneBook.Visible = true;

                showNode.Clear(); //释放记录搜索结果的链表
            }

            // With no nodes shown, the panel shows a message. PanelHided is raised only when the
            // book itself is empty, not when a search simply found nothing.
            if (treeView_PhoneBook.Nodes.Count == 0)
            {
                if (string.IsNullOrEmpty(m_searchKeyWord))
                {
                    m_PhoneBookPanel.ShowMessagePanel(PanelState.MessagePanelNoneButton, Resources.MsgPhoneBookEmpty.Replace("\\n", "\n"));
                    if (PanelHided != null)
                    {
                        PanelHided();
                    }
                }
                else
                {
                    m_PhoneBookPanel.ShowMessagePanel(PanelState.MessagePanelNoneButton, string.Format(Resources.MsgSearchEmpty, m_searchKeyWord));
                }
            }
            else
            {
                //选中第一个联系人节点显示详细信息
                if (m_PhoneBookPanel.PanelState != PanelState.ShowAddPanel)
                {
                    // An open add form is left alone. Otherwise the panel is hidden, or it shows a
                    // message if the view is empty.
                    HideBookPanel();
                }
                // The first visible contact is selected so its details are the ones shown.
                treeView_PhoneBook.SelectedNode = treeView_PhoneBook.Nodes[0];
            }
        }

        /// <summary>
        /// 根据显示名称 和 联系方式的不同 获取电话号码
        /// </summary>
        /// <param name="contactName"></param>
        /// <param name="numberType"></param>
        /// <returns></returns>
        public string GetSpecifiedNumber(string contactName, string numberType)
        {
            // Finds the first contact whose name matches case-insensitively, then the child whose
            // Name, which is its type key, matches numberType. Only that first same-named contact
            // is searched. The result is empty when nothing matches.
            string result = string.Empty;

            foreach (TreeNode node in m_totalNodes)
            {
                if (node.Text.Equals(contactName, StringComparison.InvariantCultureIgnoreCase))
                {
                    foreach (TreeNode numberNode in node.Nodes)
                    {
                        if (numberNode.Name.Equals(numberType, StringComparison.InvariantCultureIgnoreCase))
                        {
                            result = numberNode.Text;
                            break;
                        }
                    }
                    break;
                }
            }

            return result;
        } 
        #endregion

        #region Public Method

        public void ShowImportPanel()
        {
            // Opens the import choice, which later leads to the Yes handler starting the worker.
            m_PhoneBookPanel.ShowPanel(PanelType.ImportPanel);

            if (PanelShowed != null)
            {
                PanelShowed();
            }
        }

        /// <summary>
        /// The database path must be set before loading. The dictionary file is built only when it
        /// does not exist yet.
        /// </summary>
        public void GetPhoneBookData(string mdbPath)
        {
            MDBController.MdbPath = mdbPath;
            GetPhoneBookData();

            if (!File.Exists(ConstVariable.GetPhoneBookDictionary()))
            {
                m_PhoneBookPanel.UpdatePhoneBookDictionary();
            }
        } 

        /// <summary>
        /// 每当企图显示电话簿的时候都要重新获取数据
        /// </summary>
        internal void GetPhoneBookData()
        {
            // Both the master list and the view are cleared and refilled, so every earlier node
            // object is discarded. Nodes held elsewhere, such as an old selection, no longer
            // belong to the book.
            m_totalNodes.Clear();
            treeView_PhoneBook.Nodes.Clear();

            //取出所有博存在的数据
            DataTable totalBooks = MDBController.GetBookData();
            // An empty table shows the empty-book message in the panel and raises PanelHided.
            if (totalBooks.Rows.Count != 0)
            {
                TreeNode node;
                foreach (DataRow dr in totalBooks.Rows)
                {
                    node = new TreeNode();
                    // Column 0 becomes the Tag used for deletion and column 1 the display text.
                    // Number columns map as 4 mobile, 3 office, 2 home and 5 other.
                    node.Tag = dr[0].ToString();
                    node.Text = dr[1].ToString();
                    ConstVariable.ConstructStringForVR(node.Text);

                    if (!string.IsNullOrEmpty(dr[4].ToString()))
                    {
                        // Children are keyed by the Resources type names. The delete handler,
                        // GetSpecifiedNumber and the type lookups all depend on these keys.
                        node.Nodes.Add(Resources.PhoneNodeMobile, dr[4].ToString());
                    }

                    if (!string.IsNullOrEmpty(dr[3].ToString()))
                    {
                        node.Nodes.Add(Resources.PhoneNodeOffice, dr[3].ToString());
                    }

                    if (!string.IsNullOrEmpty(dr[2].ToString()))
                    {
                        node.Nodes.Add(Resources.PhoneNodeHome, dr[2].ToString());
                    }

                    if (!string.IsNullOrEmpty(dr[5].ToString()))
                    {
                        node.Nodes.Add(Resources.PhoneNodeOther, dr[5].ToString());
                    }

                    //展开节点
                    node.ExpandAll();
                    treeView_PhoneBook.Nodes.Add(node);
                    m_totalNodes.Add(node);

                }
                //默认选中第一个联系人
                treeView_PhoneBook.SelectedNode = treeView_PhoneBook.Nodes[0];
            }
            else
            {
                m_PhoneBookPanel.ShowMessagePanel(PanelState.MessagePanelNoneButton, Resources.MsgPhoneBookEmpty.Replace("\\n", "\n"));
                if (PanelHided != null)
                {
                    PanelHided();
                }
            }
        }

        /// <summary>
        /// Show the phone book panel for adding contact. 
        /// The form work is done outside somewhere in hosting program
        /// </summary>
        /// <param name="defaultNumber"></param>
        public void ShowAddContact(string defaultNumber)
        {            
            // Opens the add form, prefilled with the given number.
            m_PhoneBookPanel.ShowAddPanel(defaultNumber);

            //当输入的字符串为电话号码时默认搜索关键字为空
            if (!string.IsNullOrEmpty(defaultNumber))
            {
                // A prefilled number clears the keyword so the following
                // SearchContact(string.Empty) restores the full list. That call still returns at
                // once if the last key was already empty.
                m_searchKeyWord = string.Empty;
            }

            if (PanelShowed != null)
            {
                PanelShowed();
            }

            // With no contacts shown there is nothing to restore, so the search step is skipped.
            if (treeView_PhoneBook.Nodes.Count == 0)
            {
                return;
            }

            SearchContact(string.Empty);
        }
        
        /// <summary>
        /// Show the panel for adding contact in the phone book
        /// </summary>
        public void ShowAddContact()
        {
            // Calling this again while the add form is already open does nothing, so a half-filled
            // form is not reset.
            if (m_PhoneBookPanel.PanelState == PanelState.ShowAddPanel)
            {
                return;
            }
            m_PhoneBookPanel.ShowAddPanel();

            if (treeView_PhoneBook.Nodes.Count == 0)
            {
                return;
            }

            if (m_HideNode.Nodes.Count == 0)
            {
                return;
            }
            SearchContact(string.Empty);
        } 

        /// <summary>
        /// Opens the update form for the selected contact. Both the view's edit button and the
        /// Delete key use it.
        /// </summary>
        void ShowUpdatePanel()
        { 
            m_PhoneBookPanel.ShowUpdatePanel(treeView_PhoneBook.SelectedNode);
            if (PanelShowed != null)
            {
                PanelShowed();
            }
        }

        /// <summary>
        /// Double Click to make a call
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView_PhoneBook_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Level 0 is a contact, so only its number children trigger a call. The parent is the
            // contact that owns the number.
            if (e.Node.Level != 0)
            {
                if (GetPhoneNumber != null)
                {
                    GetPhoneNumber(e.Node.Text, e.Node.Parent.Text);
                }
            }
        }

        /// <summary>
        /// Get one caller display name from a phone number
        /// </summary>
        /// <param name="phoneNumber"></param>
        /// <returns></returns>
        public string GetContactName(string phoneNumber)
        {
            // Falls back to returning the number itself when no contact matches.
            string contactName = phoneNumber;

            // Numbers shorter than 7 digits need an exact match.
            bool exactMatchIsNeeded = phoneNumber.Length < 7;

            // Otherwise the contact with the shortest number whose last 7 digits
            // match the end of the phone number is returned.
            if (!string.IsNullOrEmpty(phoneNumber))
            {
                // 9999 starts above any stored length, so the first suffix match is taken and
                // later ones replace it only when shorter. For "14155551234", a contact with
                // "4155551234" matches, and one with "5551234" matches too and wins as the shorter
                // number.
                int shortestLength = 9999;
                string matchStr = string.Empty;
                foreach (TreeNode contactNode in m_totalNodes)
                {
                    foreach (TreeNode numberNode in contactNode.Nodes)
                    {
                        if (exactMatchIsNeeded)
                        {
                            // In exact mode the first equal number returns at once, in master-list
                            // order.
                            if (numberNode.Text.Equals(phoneNumber, StringComparison.InvariantCultureIgnoreCase))
                            {
                                contactName = contactNode.Text;
                                return contactName;
                            }
                        }
                        else
                        {
                            // To ignore long digit string for local match to improve performance.
                            matchStr = numberNode.Text.Length > 7 ? numberNode.Text.Substring(numberNode.Text.Length - 7, 7) : numberNode.Text;
                            // A stored number of 7 characters or fewer is compared whole. A stored
                            // "123" therefore matches any incoming number of seven or more
                            // characters that ends in 123.
                            if (phoneNumber.EndsWith(matchStr, StringComparison.InvariantCultureIgnoreCase)
                                && numberNode.Text.Length < shortestLength)
                            {
                                shortestLength = numberNode.Text.Length;
                                contactName = contactNode.Text;
                            }
                        }
                    }
                }
            }

            return contactName;
        }

        /// <summary>
        /// Same matching as the one-argument overload, but it also reports through realNumber the
        /// stored number that matched. By default that is the input itself.
        /// </summary>
        public string GetContactName(string phoneNumber,out string realNumber)      
        {
            // default value
            string contactName = phoneNumber;
            realNumber = phoneNumber;

            // Numbers shorter than 7 digits need an exact match.
            bool exactMatchIsNeeded = phoneNumber.Length < 7;

            // Otherwise the contact with the shortest number whose last 7 digits
            // match the end of the phone number is returned.
            if (!string.IsNullOrEmpty(phoneNumber))
            {
                int shortestLength = 9999;
                string matchStr = string.Empty;
                foreach (TreeNode contactNode in m_totalNodes)
                {
                    foreach (TreeNode numberNode in contactNode.Nodes)
                    {
                        if (exactMatchIsNeeded)
                        {
                            if (numberNode.Text.Equals(phoneNumber, StringComparison.InvariantCultureIgnoreCase))
                            {
                                contactName = contactNode.Text;
                                realNumber = numberNode.Text;
                                return contactName;
                            }
                        }
                        else
                        {
                            // To ignore long digit string for local match to improve performance.
                            matchStr = numberNode.Text.Length > 7 ? numberNode.Text.Substring(numberNode.Text.Length - 7, 7) : numberNode.Text;
                            if (phoneNumber.EndsWith(matchStr, StringComparison.InvariantCultureIgnoreCase)
                                && numberNode.Text.Length < shortestLength)
                            {
                                shortestLength = numberNode.Text.Length;
                                contactName = contactNode.Text;
                                realNumber = numberNode.Text;
                            }
                        }
                    }
                }
            }

            return contactName;
        }

        /// <summary>
        /// Unlike GetSpecifiedNumber, it moves on to later contacts with the same name when the
        /// first one lacks the requested type. It returns empty when none has it.
        /// </summary>
        public string GetPhoneContactNumber(string contactName,string contactType)
        {
            foreach (TreeNode contactNode in m_totalNodes)
            {
                if (contactNode.Text.Equals(contactName, StringComparison.InvariantCultureIgnoreCase))
                {
                    foreach (TreeNode numberNode in contactNode.Nodes)
                    {
                        if (numberNode.Name.Equals(contactType, StringComparison.InvariantCultureIgnoreCase))
                        {
                            return numberNode.Text;
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the type keys of the non-empty numbers of the first contact whose name matches.
        /// The list is empty for an unknown name.
        /// </summary>
        public List<string> GetTypeListFromContactName(string contactName)
        {
            List<string> returnList = new List<string>();

            foreach (TreeNode contactNode in m_totalNodes)
            {
                if (contactNode.Text.Equals(contactName, StringComparison.InvariantCultureIgnoreCase))
                {
                    foreach (TreeNode numberNode in contactNode.Nodes)
                    {
                        if (!string.IsNullOrEmpty(numberNode.Text))
                        {
                            returnList.Add(numberNode.Name);
                        }
                    }
                    break;
                }
            }

            return returnList;
        }

        /// <summary>
        /// Get the phone number type(such as Office,mobile)
        /// </summary>
        /// <param name="phoneNumber"></param>
        /// <param name="contactName"></param>
        /// <returns></returns>
        public string GetContactTypeName(string phoneNumber, string contactName)
        {
            // Without a name, every contact is searched through the single-argument overload.
            if (string.IsNullOrEmpty(contactName))
            {
                return GetContactTypeName(phoneNumber);
            }

            //当contactname有内容的时候，先根据contact name 查找node  
            string result = phoneNumber;
            if (!string.IsNullOrEmpty(phoneNumber))
            {
                int shortestLength = 9999;
                foreach (TreeNode contactNode in m_totalNodes)
                {   
                    if (contactNode.Text.Equals(contactName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        foreach (TreeNode numberNode in contactNode.Nodes)
                        {
                            // A number matches when it is equal to the query, or when either ends
                            // with the other, the stored number has at least 7 characters and the
                            // query at least 3. Stored "4155551234" with query "5551234" matches;
                            // query "34" does not. The shortest matching number's type key wins.
                            if (numberNode.Text.Equals(phoneNumber, StringComparison.InvariantCultureIgnoreCase) ||
                                ((numberNode.Text.EndsWith(phoneNumber, StringComparison.InvariantCultureIgnoreCase) || phoneNumber.EndsWith(numberNode.Text, StringComparison.InvariantCultureIgnoreCase)) && numberNode.Text.Length >= 7 && phoneNumber.Length >= 3))
                            {
                                if (numberNode.Text.Length < shortestLength)
                                {
                                    shortestLength = numberNode.Text.Length;
                                    result = numberNode.Name;
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same rule as above across all contacts. When nothing matches, the result is the phone
        /// number itself rather than a type.
        /// </summary>
        public string GetContactTypeName(string phoneNumber)
        {
            string result = phoneNumber;
            if(!string.IsNullOrEmpty(phoneNumber))
            {
                int shortestLength = 9999;
                foreach (TreeNode contactNode in m_totalNodes)
                {
                    foreach (TreeNode numberNode in contactNode.Nodes)
                    {
                        if (numberNode.Text.Equals(phoneNumber, StringComparison.InvariantCultureIgnoreCase) ||
                        ((numberNode.Text.EndsWith(phoneNumber, StringComparison.InvariantCultureIgnoreCase) || phoneNumber.EndsWith(numberNode.Text, StringComparison.InvariantCultureIgnoreCase)) && numberNode.Text.Length >= 7 && phoneNumber.Length >= 3))
                        {
                            if (numberNode.Text.Length < shortestLength)
                            {
                                shortestLength = numberNode.Text.Length;
                                result = numberNode.Name;
                            }
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Get contact tree node by contact name and phonenumber
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="phoneNumber"></param>
        /// <returns></returns>
        public TreeNode GetContactTreeNode(string userName,string phoneNumber)
        {
            // Among contacts named userName, it prefers the one owning the shortest matching
            // number, using the same rule as GetContactTypeName. Otherwise it returns the last
            // contact with that name, or null. With an empty phoneNumber, as passed from
            // GetInsertIndex, a non-empty stored number does not match, so the last same-named
            // contact is returned.
            TreeNode node = null;

            TreeNode lastEqualContact = null;
            int shortestLength = 9999;
            foreach (TreeNode contactNode in m_totalNodes)
            {
                if (contactNode.Text.Equals(userName, StringComparison.InvariantCultureIgnoreCase))
                {
                    lastEqualContact = contactNode; 
                    foreach (TreeNode numberNode in contactNode.Nodes)
                    {
                        if (numberNode.Text.Equals(phoneNumber, StringComparison.InvariantCultureIgnoreCase) ||
                        ((numberNode.Text.EndsWith(phoneNumber, StringComparison.InvariantCultureIgnoreCase) || phoneNumber.EndsWith(numberNode.Text, StringComparison.InvariantCultureIgnoreCase)) && numberNode.Text.Length >= 7 && phoneNumber.Length >= 3))
                        {
                            if (numberNode.Text.Length < shortestLength)
                            {
                                shortestLength = numberNode.Text.Length;
                                node = contactNode;
                            }
                        }
                    }
                }
            }

            if (node == null)
            {
                node = lastEqualContact;
            }

            return node;
        } 
        #endregion

        #region Private Method

        /// <summary>
        /// Get a legal phone number from outlook number.
        /// </summary>
        /// <param name="numberString"></param>
        /// <returns></returns>
        private string GetLegalPhoneNumber(string numberString)
        {
            // Returns empty for null or empty input. A "+1" prefix loses only the plus, any other
            // "+" becomes "011". Input starting "0111" loses its first three characters. "+44 20"
            // becomes "01144 20" before filtering.
            string LegalPhoneNumber = string.Empty;
            
            if (!string.IsNullOrEmpty(numberString))
            {
                if (numberString.StartsWith("+"))
                {
                    //国内电话
                    if (numberString.StartsWith("+1"))
                    {
                        //删除Terex中不兼容的+,怕出现的域名和回车符号
                        numberString = numberString.Substring(1);
                    }
                    else
                    {
                        //外国电话转成通用格式
                        numberString = "011" + numberString.Substring(1);
                    }
                }
                //美国区号以011开头 中国区域以0开头
                else if (numberString.StartsWith("0111"))
                {
                    numberString = numberString.Substring(3);
                }

                // Removes every character outside PhoneBookPanel.AllowedCharacter, which is
                // inserted into a regex character class. The result is then cut to 32 characters.
                LegalPhoneNumber = Regex.Replace(numberString, "[^" + PhoneBookPanel.AllowedCharacter + "]", "");
            
                if (LegalPhoneNumber.Length > 32)
                {
                    LegalPhoneNumber = LegalPhoneNumber.Substring(0, 32);
                }
            }
            return LegalPhoneNumber;
        }

        /// <summary>
        /// Names match on a case-insensitive substring, numbers only on a prefix. A search for the
        /// middle digits of a number therefore finds nothing.
        /// </summary>
        private bool isNodeContainKey(TreeNode node, string keyword)
        {
            //根据contact的name来搜索
            if (node.Text.IndexOf(keyword, StringComparison.InvariantCultureIgnoreCase) > -1)
            {
                return true;
            }

            // 根据contact的number来搜索
            foreach (TreeNode subNode in node.Nodes)
            {
                if (subNode.Text.StartsWith(keyword, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获取目标索引
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private int GetInsertIndex(TreeNode node)
        {
            // A contact with the same name takes that contact's index, so the node is inserted
            // just before it. Otherwise the first name that sorts after it gives the index: with
            // [Ann, Bob, Dan], "Cy" gets 2. A name that sorts last goes at Count.
            TreeNode sameNameNode = GetContactTreeNode(node.Text,string.Empty);
            if (sameNameNode != null)
            {
               return m_totalNodes.IndexOf(sameNameNode);
            }

            foreach (TreeNode item in m_totalNodes)
            {
                 if (string.Compare(node.Text, item.Text, StringComparison.InvariantCultureIgnoreCase) < 0)
                {
                   return m_totalNodes.IndexOf(item);
                } 
            }
            return m_totalNodes.Count;
        }
        #endregion
        private void treeView_PhoneBook_KeyUp(object sender, KeyEventArgs e)
        {
            // The Delete key reuses the update form: it is opened for the selected contact first,
            // then the panel's DeleteAction is called on it.
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    
                    ShowUpdatePanel();
                    m_PhoneBookPanel.DeleteAction();

                    break;
                default:
                    break;
            }       
        }
        /// <summary>
        /// 防止BeforeCollapse
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView_PhoneBook_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // Collapse is always cancelled, so number rows stay visible under every contact,
            // matching the ExpandAll calls made on every rebuild.
            e.Cancel = true;
        }

        private void treeView_PhoneBook_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        #region WELRELIX reqirement Feature

        #region Up and Down Key
        /// <summary>
        /// Down moves to the next root contact and selects both its first number and the contact.
        /// Up only auto-selects the previous contact's first number. Both read Nodes[0] of the
        /// target contact, so that contact needs at least one number node. SelectedNode.Index is
        /// the position within the selected node's own parent collection.
        /// </summary>
        private void treeView_PhoneBook_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Down:
                    if (treeView_PhoneBook.Nodes.Count > 0)
                    {
                        int curIndex = treeView_PhoneBook.SelectedNode.Index;
                        if (curIndex < (treeView_PhoneBook.Nodes.Count - 1))
                        {
                            treeView_PhoneBook.AutoSelectNode(treeView_PhoneBook.Nodes[curIndex + 1].Nodes[0]);
                            treeView_PhoneBook.SelectedNode = treeView_PhoneBook.Nodes[curIndex + 1];
                        }
                    }
                    break;
                case Keys.Right:
                    break;
                case Keys.Up:
                    if (treeView_PhoneBook.Nodes.Count > 0)
                    {
                        int index = treeView_PhoneBook.SelectedNode.Index;
                        if (index > 0)
                        {
                            treeView_PhoneBook.AutoSelectNode(treeView_PhoneBook.Nodes[index - 1].Nodes[0]);                                
                        }                        
                    }
                    break;
                default:
                    break;
            }
        }
       
        #endregion

        #endregion
    }
}
