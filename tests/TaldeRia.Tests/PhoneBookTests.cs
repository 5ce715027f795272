/*
 * Drives the phone-book window and its panel against a contact database that NewBook seeds in a
 * fresh work folder. Open shows a form and reads its private book, panel and tree through
 * reflection, and the tests then call private handlers directly instead of sending real input.
 * Results are read back three ways: the stored Contact rows through Rows, the tree's top-level
 * names through Names, and the panel's message label or tooltip text. The phone-book text and the
 * voice dictionary are rebuilt after changes, so AssertVoiceListInStep waits until both files
 * agree before it checks the two static name lists on ConstVariable.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BranoRo;
using BranoRo.Properties;
using Mono.Data.Sqlite;
using VelvoNix;
using VelvoNix.VRControl;
using Xunit;

using static TaldeRia.Tests.TestEnv;

namespace TaldeRia.Tests
{
    public class PhoneBookTests : IDisposable
    {
        /// <summary>
        /// This runs once, before the first instance is created, so every form made by these tests
        /// sees the port value.
        /// </summary>
        static PhoneBookTests()
        {
            // No phone base answers the main window.
            Environment.SetEnvironmentVariable("TALDERIA_BASE_PORT", "1");
        }

        /// <summary>
        /// The two forms are kept so Dispose can close them; the other three are private parts of
        /// the open form, read once by Open.
        /// </summary>
        MainForm m_main;
        PhoneBookForm m_form;
        PhoneBook m_book;
        PhoneBookPanel m_panel;
        TreeView m_tree;

        /// <summary>
        /// xUnit calls this after each test, on that test's own instance. The phone-book form is
        /// disposed first. m_main is set only in the test that opens the main window, and there
        /// m_form is the main window's own phone-book form.
        /// </summary>
        public void Dispose()
        {
            if (m_form != null)
                m_form.Dispose();
            if (m_main != null)
                m_main.Dispose();
        }

        /// <summary>A fresh work folder with the grammar builder deployed, and contacts (name, home, office, mobile, other, creator).</summary>
        static void NewBook(params string[][] contacts)
        {
            // MdbPath is set before the loop so every AddBookData call writes into this folder's
            // database. Each contact array must hold six entries, read as indexes 0 to 5.
            TestEnv.NewWorkFolder();
            File.WriteAllBytes(ConstVariable.GetVR_BuildList_ExeFilePath(), Resources.BuildList_vc9);
            MDBController.MdbPath = ConstVariable.GetDatabasePath();
            foreach (string[] c in contacts)
                MDBController.AddBookData(c[0], c[1], c[2], c[3], c[4], c[5]);
            // Both name lists are static, so they still hold the previous test's names until they
            // are cleared here.
            ConstVariable.VRNameList.Clear();
            ConstVariable.PhoneBookList.Clear();
        }

        void Open(PhoneBookForm form = null)
        {
            // A form passed in is used as it is, such as the one held by the main window;
            // otherwise a standalone form is created.
            m_form = form ?? new PhoneBookForm();
            m_form.Show();
            // These fields are read after Show, so the test drives the same objects the form uses.
            m_book = Field<PhoneBook>(m_form, "m_phoneBook");
            m_panel = Field<PhoneBookPanel>(m_book, "m_PhoneBookPanel");
            m_tree = Field<TreeView>(m_book, "treeView_PhoneBook");
            // The first load builds the missing dictionary; a second rebuild at the same time would
            // collide with it on the phone-book text.
            Until(() => File.Exists(ConstVariable.GetPhoneBookDictionary()));
        }

        /// <summary>
        /// Sets the text of one of the panel's private text boxes, found by field name.
        /// </summary>
        void Type(string box, string text)
        {
            Field<TextBox>(m_panel, box).Text = text;
        }

        string Message
        {
            get { return Field<Label>(m_panel, "label_Message").Text; }
        }

        /// <summary>
        /// Reads the text of the ToolTip's private window field, which is the tooltip currently
        /// shown; this relies on the runtime's ToolTip internals rather than on public members.
        /// </summary>
        string ToolTipShown
        {
            get { return Field<Control>(Field<ToolTip>(m_panel, "m_FormatToolTip"), "tooltip_window").Text; }
        }

        /// <summary>
        /// Only top-level nodes are read, one per contact in tree order; the number nodes under
        /// them are left out.
        /// </summary>
        string[] Names
        {
            get { return m_tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray(); }
        }

        /// <summary>The Contact rows as "name|home|office|mobile|other|creator", by ID.</summary>
        static string[] Rows()
        {
            // The ID column is cast to a string and parsed, so rows sort numerically and ID 10
            // follows ID 9. Skip(1) drops the ID and leaves the six columns from name to creator,
            // for example Jean Dupont|0123456789|0155|+33611|#31#P2|1.
            return MDBController.GetBookData().Rows.Cast<DataRow>().OrderBy(r => int.Parse((string)r["ID"]))
                .Select(r => string.Join("|", r.ItemArray.Skip(1))).ToArray();
        }

        /// <summary>What the panel does once a file is chosen (the CSV button) or Outlook's question is answered yes.</summary>
        void Import(string csvPath)
        {
            // Both import routes start from the same yes answer. A CSV path gives the CSV import,
            // and the contacts-file test passes an empty string to take the other route.
            m_panel.Import_CSV_Path = csvPath;
            m_panel.ShowMessagePanel(PanelState.AskIfImportFromOutlook, Resources.MsgImportFromOutlook);
            Click(m_panel, "button_YES_Click");
            // The wait ends only when the worker has stopped and the panel shows its OK-button
            // message, so Message then holds the import's result.
            BackgroundWorker worker = Field<BackgroundWorker>(m_book, "m_ImportBackgroundWorker");
            Until(() => !worker.IsBusy && m_panel.PanelState == PanelState.MessagePanelOKButton);
        }

        /// <summary>
        /// Every call overwrites the same import.csv and writes the six-column header first, so
        /// callers pass data lines only.
        /// </summary>
        static string Csv(string lines)
        {
            string path = Path.Combine(ConstVariable.GetWorkFolder(), "import.csv");
            File.WriteAllText(path, "FirstName,LastName,Business,Home,Mobile,Other\n" + lines);
            return path;
        }

        /// <summary>Reads a file the program may be writing without getting in its way.</summary>
        static string[] Lines(string path)
        {
            // FileShare.ReadWrite lets this open a file that is still held open for writing.
            // Removing carriage returns makes CRLF and LF files split alike, and a trailing
            // newline leaves one empty last element.
            using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd().Replace("\r", string.Empty).Split('\n');
        }

        /// <summary>Waits for the rebuilt phone-book text and the dictionary built from it, then checks the voice name lists.</summary>
        void AssertVoiceListInStep(params string[] names)
        {
            // Each expected name is converted with ToVRName, and the text file must list exactly
            // these, each followed by a comma, in any order.
            string[] voiceNames = names.Select(ConstVariable.ToVRName).ToArray();
            Until(delegate
            {
                try
                {
                    string[] text = Lines(ConstVariable.GetPhoneBookTxt());
                    // Lines up to and including the first empty line are skipped; IndexOf gives -1
                    // when there is none, so nothing is skipped. Blank lines are ignored. The
                    // dictionary must be written no earlier than the text and must hold each voice
                    // name as a whole line; with no names, the All check passes by itself.
                    return text.Skip(Array.IndexOf(text, string.Empty) + 1).Where(l => l.Length > 0).OrderBy(s => s).SequenceEqual(voiceNames.Select(n => n + ",").OrderBy(s => s))
                        && File.GetLastWriteTimeUtc(ConstVariable.GetPhoneBookDictionary()) >= File.GetLastWriteTimeUtc(ConstVariable.GetPhoneBookTxt())
                        && voiceNames.All(Lines(ConstVariable.GetPhoneBookDictionary()).Contains);
                }
                catch (IOException)
                {
                    // Either file may be in the middle of a rewrite or briefly missing, and a
                    // missing file also raises an IOException. Returning false lets Until try
                    // again instead of failing the test.
                    return false;
                }
            });
            // The lists run in parallel: entry i of VRNameList is the converted form of entry i of
            // PhoneBookList. PhoneBookList may repeat a name, so only its distinct values are
            // compared with the expected names.
            Assert.Equal(ConstVariable.PhoneBookList.Count, ConstVariable.VRNameList.Count);
            for (int i = 0; i < ConstVariable.PhoneBookList.Count; i++)
                Assert.Equal(ConstVariable.ToVRName(ConstVariable.PhoneBookList[i]), ConstVariable.VRNameList[i]);
            Assert.Equal(names.OrderBy(s => s), ConstVariable.PhoneBookList.Distinct().OrderBy(s => s));
        }

        [Fact]
        public void ContactsAreListedByNameAndSearchedByNameOrNumberPrefix()
        {
            // Names come back sorted without regard to case or accents: lowercase bob sits between
            // Alice and Émile, and zoé comes last.
            NewBook(new[] { "zoé Petit", "", "", "0611223344", "", "1" }, new[] { "Alice Roy", "0144556677", "", "", "", "1" },
                new[] { "Émile Zola", "", "0155000000", "", "", "1" }, new[] { "bob Martin", "", "", "0622334455", "", "1" });
            Open();
            Assert.Equal(new[] { "Alice Roy", "bob Martin", "Émile Zola", "zoé Petit" }, Names);

            TextBox search = Field<TextBox>(m_form, "m_SearchTB");
            // The Enter handler runs first, as focusing the box would. The timer's Tick handler is
            // then called directly, so each search happens at once rather than when the timer
            // fires.
            Call(m_form, "m_SearchTB_Enter", search, EventArgs.Empty);
            search.Text = "Z";
            Click(m_form, "m_searchTimer_Tick");
            // Z matches both names that contain a Z, in either case, and 0155 matches the start of
            // Émile Zola's office number.
            Assert.Equal(new[] { "Émile Zola", "zoé Petit" }, Names);
            search.Text = "0155";
            Click(m_form, "m_searchTimer_Tick");
            Assert.Equal(new[] { "Émile Zola" }, Names);
            // Numbers match only from their start.
            search.Text = "55";
            // 55 occurs inside three stored numbers but at the start of none, so the tree empties
            // and the message repeats the query.
            Click(m_form, "m_searchTimer_Tick");
            Assert.Empty(Names);
            Assert.Equal(string.Format(Resources.MsgSearchEmpty, "55"), Message);

            // Clearing brings back all four contacts, empties the box and hides the message panel.
            Click(m_form, "m_clearSearchBtn_Click");
            Assert.Equal(4, Names.Length);
            Assert.Equal(string.Empty, search.Text);
            Assert.False(m_panel.Visible);
        }

        [Fact]
        public void AddingShowsTheTooltipsForWrongInputThenSaves()
        {
            NewBook();
            Open();
            // With no contacts the panel shows the empty-book text, with the resource's literal
            // backslash-n compared as a real line break.
            Assert.Equal(Resources.MsgPhoneBookEmpty.Replace("\\n", "\n"), Message);
            Click(m_form, "m_BtnAdd_Click");
            Assert.Equal(PanelState.ShowAddPanel, m_panel.PanelState);

            // The checks come in order, and each Save shows the first one that fails: empty name,
            // then no number, then a number containing a space. Nothing is stored until all of
            // them pass.
            Click(m_panel, "button_Save_Click");
            Assert.Equal(Resources.ToolTipContactNameIsNull, ToolTipShown);
            Type("textBox_Name", "Jean Dupont");
            Click(m_panel, "button_Save_Click");
            Assert.Equal(Resources.ToolTipPhoneNumberIsNull, ToolTipShown);
            Type("textBox_TelOther", "01 23");
            Click(m_panel, "button_Save_Click");
            Assert.Equal(Resources.ToolTipPhoneNumberIsError, ToolTipShown);
            Assert.Empty(Rows());

            // Digits, a leading plus, # and P are accepted as typed, and a contact added by hand
            // is stored with creator 1.
            Type("textBox_TelHome", "0123456789");
            Type("textBox_TelWork", "0155");
            Type("textBox_TelMobile", "+33611");
            Type("textBox_TelOther", "#31#P2");
            Click(m_panel, "button_Save_Click");
            Assert.Equal(new[] { "Jean Dupont|0123456789|0155|+33611|#31#P2|1" }, Rows());
            Assert.Equal(new[] { "Jean Dupont" }, Names);
            // Each number is a child node keyed by its resource name, so the lookups find mobile,
            // office, home and other whatever their position.
            Assert.Equal(new[] { "+33611", "0155", "0123456789", "#31#P2" },
                new[] { Resources.PhoneNodeMobile, Resources.PhoneNodeOffice, Resources.PhoneNodeHome, Resources.PhoneNodeOther }.Select(k => m_tree.Nodes[0].Nodes[k].Text));
            Assert.False(m_panel.Visible);
            AssertVoiceListInStep("Jean Dupont");
        }

        [Fact]
        public void EditAndDeleteGoThroughTheEditorAndTheDeleteKey()
        {
            NewBook(new[] { "Anne Roux", "", "", "0699887766", "", "1" }, new[] { "Luc Bernard", "", "0155555555", "", "", "1" });
            Open();
            string[] changed = null;
            // The callback gets ten strings: the contact before the change, then after it. Each
            // half starts with the name and the mobile number and has the home number fourth.
            m_form.OnContactChanged = delegate(string a, string b, string c, string d, string e, string f, string g, string h, string i, string j) { changed = new[] { a, b, c, d, e, f, g, h, i, j }; };

            // The row's edit button opens the selected contact.
            m_tree.SelectedNode = m_tree.Nodes[0];
            Click(m_tree, "editButton_Click");
            Assert.Equal(PanelState.ShowUpdatePanel, m_panel.PanelState);
            // The editor is filled from the selected contact before anything is changed.
            Assert.Equal("0699887766", Field<TextBox>(m_panel, "textBox_TelMobile").Text);
            Type("textBox_Name", "Anne Roux-Petit");
            Type("textBox_TelHome", "0144");
            Click(m_panel, "button_Save_Click");
            // The edit updates Anne's row, which still sorts first by ID; her office and other
            // numbers stay empty.
            Assert.Equal(new[] { "Anne Roux-Petit|0144||0699887766||1", "Luc Bernard||0155555555|||1" }, Rows());
            // The first half is Anne as she was stored; the second half carries the new name and
            // the added home number.
            Assert.Equal(new[] { "Anne Roux", "0699887766", "", "", "", "Anne Roux-Petit", "0699887766", "", "0144", "" }, changed);
            AssertVoiceListInStep("Anne Roux-Petit", "Luc Bernard");

            // The editor's delete button asks first: no goes back to the editor, yes deletes.
            Click(m_tree, "editButton_Click");
            Click(m_panel, "button_Delete_Click");
            Assert.Equal(PanelState.AskIfDeleteContact, m_panel.PanelState);
            // No goes back to the editor and leaves both rows in place.
            Click(m_panel, "button_NO_Click");
            Assert.Equal(PanelState.ShowUpdatePanel, m_panel.PanelState);
            Assert.Equal(2, Rows().Length);
            Click(m_panel, "button_Delete_Click");
            Click(m_panel, "button_YES_Click");
            Assert.Equal(Resources.MsgDeleteFinish, Message);
            Assert.Equal(new[] { "Luc Bernard||0155555555|||1" }, Rows());
            // A delete leaves the first half of the callback empty and puts the removed contact in
            // the second.
            Assert.Equal(new[] { "", "", "", "", "", "Anne Roux-Petit", "0699887766", "", "0144", "" }, changed);
            Click(m_panel, "button_OK_Click");
            // The tree is checked only after OK dismisses the finish message.
            Assert.Equal(new[] { "Luc Bernard" }, Names);
            AssertVoiceListInStep("Luc Bernard");

            // The Delete key asks the same question about the selected contact.
            m_tree.SelectedNode = m_tree.Nodes[0];
            // The KeyUp handler is called directly with the Delete key. It opens the same
            // confirmation, and its message ends with the selected contact's name.
            Call(m_book, "treeView_PhoneBook_KeyUp", m_tree, new KeyEventArgs(Keys.Delete));
            Assert.Equal(PanelState.AskIfDeleteContact, m_panel.PanelState);
            Assert.EndsWith("Luc Bernard", Message);
            Click(m_panel, "button_YES_Click");
            Assert.Empty(Rows());
            Assert.Equal("Luc Bernard", changed[5]);
            Click(m_panel, "button_OK_Click");
            // Deleting the last contact brings back the empty-book message after OK.
            Assert.Equal(Resources.MsgPhoneBookEmpty.Replace("\\n", "\n"), Message);
            AssertVoiceListInStep();
        }

        [Fact]
        public void TwoRebuildsAtOnceRunOneAfterTheOther()
        {
            // Contact 1 to Contact 1500, matching the rows the SQL below generates.
            string[] names = Enumerable.Range(1, 1500).Select(i => "Contact " + i).ToArray();
            NewBook();
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + ConstVariable.GetDatabasePath()))
            {
                conn.Open();
                // One recursive statement inserts the 1500 rows straight into the Contact table
                // without going through AddBookData. Each row gets mobile 06 and creator 1.
                new SqliteCommand("with recursive n(i) as (select 1 union all select i+1 from n where i<1500) insert into Contact(ContactName,HomeNumber,OfficeNumber,MobileNumber,OtherNumber,Other1) select 'Contact '||i,'','','06','','1' from n", conn).ExecuteNonQuery();
            }
            Open();
            AssertVoiceListInStep(names);
            // The dictionary is deleted, and then two rebuilds are requested back to back. Both
            // must end with matching files, and PhoneBookList must hold 1500 names rather than
            // 3000.
            File.Delete(ConstVariable.GetPhoneBookDictionary());
            m_panel.UpdatePhoneBookDictionary();
            m_panel.UpdatePhoneBookDictionary();
            AssertVoiceListInStep(names);
            Assert.Equal(1500, ConstVariable.PhoneBookList.Count);
        }

        [Fact]
        public void CsvImportReplacesEarlierCsvImportsAndTheTemplateGoesToTheDesktop()
        {
            // Anne has creator 1, so the CSV imports below leave her in place.
            NewBook(new[] { "Anne Roux", "", "", "0699887766", "", "1" });
            Open();
            // Marie has no last name and is stored under her first name alone; the message counts
            // the two imported contacts.
            Import(Csv("Jean,Dupont,0155,0144,0611,\nMarie,,,,0677,\n"));
            Assert.Equal(string.Format(Resources.Msg_Import_CSV_Finish, 2), Message);
            AssertVoiceListInStep("Anne Roux", "Jean Dupont", "Marie");
            // The second CSV import removes Jean and Marie and stores Paul with creator 3, taking
            // mobile 0622 and other 0633 from the fifth and sixth columns.
            Import(Csv("Paul,Martin,,,0622,0633\n"));
            Assert.Equal(new[] { "Anne Roux|||0699887766||1", "Paul Martin|||0622|0633|3" }, Rows());
            Click(m_panel, "button_OK_Click");
            Assert.Equal(new[] { "Anne Roux", "Paul Martin" }, Names);
            AssertVoiceListInStep("Anne Roux", "Paul Martin");

            // Two columns are too few, so the file is refused and the two stored rows stay.
            Import(Csv("Luc,0611\n"));
            Assert.Equal(Resources.PhoneBook_CSV_Template_File_Error, Message);
            Assert.Equal(2, Rows().Length);

            // The desktop folder is looked up through the XDG user-dirs file under
            // XDG_CONFIG_HOME, so writing that file points it into the work folder.
            string desktop = Path.Combine(ConstVariable.GetWorkFolder(), "Desktop");
            Directory.CreateDirectory(desktop);
            File.WriteAllText(Path.Combine(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), "user-dirs.dirs"), "XDG_DESKTOP_DIR=\"" + desktop + "\"\n");
            Click(m_panel, "btnCSVopenTemplate_Click");
            // The template is written byte for byte from the CSV_TEMP resource.
            Assert.Equal(Resources.CSV_TEMP, File.ReadAllBytes(Path.Combine(desktop, "CSV_TEMP.csv")));
        }

        [Fact]
        public void OutlookImportReadsTheContactsFolderThroughTheWorker()
        {
            // Rows with creator 2 are the ones this import replaces, so Old Outlook is expected to
            // disappear.
            NewBook(new[] { "Anne Roux", "", "", "0699887766", "", "1" }, new[] { "Old Outlook", "", "", "0600000000", "", "2" });
            string contacts = Path.Combine(ConstVariable.GetWorkFolder(), "outlook.txt");
            // Tab-separated lines in the order first name, last name, business, home, mobile. For
            // Paul, +1 (415) 555-1234 becomes office 14155551234, 01 44 becomes home 0144, and +33
            // 6 12 becomes mobile 01133612. The line ending in IPM.DistList and the semicolon line
            // are not imported, so the count is 1.
            File.WriteAllLines(contacts, new[] { "Paul\tMartin\t+1 (415) 555-1234\t01 44\t+33 6 12\t", "Amis\t\t\t\t0611\t\tIPM.DistList", "Sans;Numero;;;;" });
            // The import reads the file named by this variable, which is cleared at the end of the
            // test.
            Environment.SetEnvironmentVariable("TALDERIA_OUTLOOK_CONTACTS", contacts);
            Open();
            Import(string.Empty);
            Assert.Equal(string.Format(Resources.MsgImportFinish, 1), Message);
            Assert.Equal(new[] { "Anne Roux|||0699887766||1", "Paul Martin|0144|14155551234|01133612||2" }, Rows());
            Assert.Equal(new[] { "Anne Roux", "Paul Martin" }, Names);
            AssertVoiceListInStep("Anne Roux", "Paul Martin");

            // An empty contacts folder still clears the earlier Outlook import.
            File.WriteAllText(contacts, string.Empty);
            Import(string.Empty);
            Assert.Equal(Resources.MsgOutlookNoContact, Message);
            // The creator-2 row for Paul is removed even though no contact was read.
            Assert.Equal(new[] { "Anne Roux|||0699887766||1" }, Rows());
            Environment.SetEnvironmentVariable("TALDERIA_OUTLOOK_CONTACTS", null);
        }

        [Fact]
        public void MainWindowTakesTheDoubleClickedNumberAndJoinsTheCallLog()
        {
            NewBook(new[] { "Anne Roux", "", "", "0699887766", "", "1" });
            m_main = new MainForm();
            m_main.Show();
            // The main window's own phone-book form is used, so the double-click and call-log
            // checks go through the form that window holds.
            Open(Field<PhoneBookForm>(m_main, "m_phoneBookForm"));
            CallLogForm log = Field<CallLogForm>(m_main, "m_callLogForm");
            log.AddIncomingLog("0699887766", "0699887766", 0, false);
            PhoneLogView logView = Field<PhoneLogView>(log, "m_historyLogView");

            TreeNode number = m_tree.Nodes[0].Nodes[0];
            // A double-click on Anne's only number node, her mobile, copies the number into the
            // main window's number box.
            Call(m_book, "treeView_PhoneBook_NodeMouseDoubleClick", m_tree, new TreeNodeMouseClickEventArgs(number, MouseButtons.Left, 2, 0, 0));
            Assert.Equal("0699887766", Field<TextBox>(m_main, "m_numberBox").Text);

            // The call log reaches the phone book's contacts through its delegates.
            Assert.Same(m_tree.Nodes[0], log.GlobalMethodOfGetContactTreeNode("anne roux", "699887766"));
            TreeNode luc = new TreeNode("Luc Bernard");
            luc.Nodes.Add(Resources.PhoneNodeMobile, "0611");
            // Luc is written to the database as well as added through the call log's delegate, so
            // the rebuilt voice lists include him.
            MDBController.AddBookData("Luc Bernard", "", "", "0611", "", "1");
            log.GlobalMethodOfAddContact(luc);
            Assert.Equal(new[] { "Anne Roux", "Luc Bernard" }, Names);
            TreeNode lucas = new TreeNode("Lucas Bernard");
            lucas.Nodes.Add(Resources.PhoneNodeMobile, "0612");
            // A number clicked in the list, then replaced by the call log's update, takes no double-click.
            Call(m_tree, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(luc.Nodes[0], MouseButtons.Left, 1, 0, 0));
            // The update rewrites the existing node, so luc now carries Lucas's name and his
            // number 0612.
            log.GlobalMethodOfUpdateContact(lucas, luc);
            Call(m_tree, "WndProc", System.Windows.Forms.Message.Create(m_tree.Handle, 0x203, IntPtr.Zero, IntPtr.Zero));
            Assert.Equal("Lucas Bernard", luc.Text);
            Assert.Equal("0612", m_form.GetPhoneContactNumber("Lucas Bernard", Resources.PhoneNodeMobile));

            // A change in the phone book renames the calls of its numbers; a delete leaves the number alone.
            PhoneLogData[] calls = Field<System.Collections.Generic.List<PhoneLogData>>(logView, "m_allList").Where(d => d.PhoneNumber == "0699887766").ToArray();
            Assert.Equal(2, calls.Length);
            m_tree.SelectedNode = m_tree.Nodes[0];
            Click(m_tree, "editButton_Click");
            Type("textBox_Name", "Anne Roux-Petit");
            Click(m_panel, "button_Save_Click");
            Assert.All(calls, c => Assert.Equal("Anne Roux-Petit", c.Name));
            Assert.All(calls, c => Assert.Equal(Resources.PhoneNodeMobile, c.NumberType));
            // The voice list still names Luc Bernard, because only the tree node was renamed and
            // not the stored row.
            AssertVoiceListInStep("Anne Roux-Petit", "Luc Bernard");
            m_tree.SelectedNode = m_tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Anne Roux-Petit");
            Call(m_book, "treeView_PhoneBook_KeyUp", m_tree, new KeyEventArgs(Keys.Delete));
            Click(m_panel, "button_YES_Click");
            // After the delete, the entries keep the raw number in NumberType instead of a number
            // kind.
            Assert.All(calls, c => Assert.Equal("0699887766", c.NumberType));
            AssertVoiceListInStep("Luc Bernard");
        }

        [Fact]
        public void JetSqlOfTheContactTablesRunsOnTheDatabase()
        {
            // As the delete calls below show, creator 2 marks a row from the contacts-file import
            // and creator 3 a row from a CSV import.
            NewBook(new[] { "A", "1", "2", "3", "4", "1" }, new[] { "B", "", "", "5", "", "2" }, new[] { "C", "", "", "6", "", "3" });
            // select top 1 ... order by ID desc
            Assert.Equal(3, MDBController.GetMaxContactId());
            // @p1..@p6 bind by position, the ID last.
            Assert.True(MDBController.UpdateBookData("B2", "h", "o", "m", "x", "2"));
            Assert.Equal(new[] { "A", "C" }, MDBController.GetPhoneContactByNames(new[] { "A", "C" }).Rows.Cast<DataRow>().Select(r => (string)r["ContactName"]).OrderBy(s => s));
            string[] all = { "A|1|2|3|4|1", "B2|h|o|m|x|2", "C|||6||3" };
            Assert.Equal(all, Rows());

            // insert into Contact_TMP select * from Contact, and back; Delete * from ... Where (Other1 = 'n').
            Assert.True(MDBController.CopyPhoneBookFromContactTableToTempTable());
            MDBController.DeleteAllOutlookData();
            Assert.Equal(new[] { "A|1|2|3|4|1", "C|||6||3" }, Rows());
            MDBController.DeleteAllCSVData();
            Assert.True(MDBController.DeleteBookData("1"));
            Assert.Empty(Rows());
            // An empty table gives -1.
            Assert.Equal(-1, MDBController.GetMaxContactId());
            Assert.True(MDBController.CopyPhoneBookFromTempTableToContactTable());
            Assert.Equal(all, Rows());
            Assert.Equal(3, MDBController.GetMaxContactId());
        }

        /// <summary>
        /// Each case starts from one earlier CSV contact. stored lists the expected rows joined by
        /// semicolons and is empty for none; null means the file is refused and the old row kept.
        /// In the cut case, Jean-Christophe-Alexandre-Marie has 31 characters, so the 32-character
        /// cut keeps the joining space, which the trim then removes.
        /// </summary>
        [Theory]
        // Columns: first name, last name, business (office), home, mobile, other; numbers keep digits + * # P p.
        [InlineData("Jean,Dupont,01-55,01 44,06.11,#31#P2", "Jean Dupont|0144|0155|0611|#31#P2|3")]
        // +1 loses the plus, another + becomes 011, 0111 loses 011.
        [InlineData("Jean,Dupont,+1 415 555,+33 6 12,01114155551234,", "Jean Dupont|01133612|1415555|14155551234||3")]
        // Three columns are enough; either name will do; rows without a name or a number are left out.
        [InlineData("Luc,Bernard,0155\n,Seul,,,0611,\n,,,,0622,\nPaul,Nonum,,,,\n\n", "Luc Bernard||0155|||3;Seul|||0611||3")]
        // A name is cut at 32 characters, then trimmed.
        [InlineData("Jean-Christophe-Alexandre-Marie,Dupont,,,0611,", "Jean-Christophe-Alexandre-Marie|||0611||3")]
        [InlineData("", "")]
        // One line of fewer than three columns refuses the whole file.
        [InlineData("Luc,Bernard,0155\nAnne,0611", null)]
        public void CsvRowsBecomeContacts(string lines, string stored)
        {
            // Old Csv has creator 3, so every accepted file, even an empty one, removes it.
            NewBook(new[] { "Old Csv", "", "", "0600", "", "3" });
            Open();
            Import(Csv(lines));
            if (stored == null)
            {
                Assert.Equal(Resources.PhoneBook_CSV_Template_File_Error, Message);
                Assert.Equal(new[] { "Old Csv|||0600||3" }, Rows());
                return;
            }
            // RemoveEmptyEntries turns the empty-string case into zero rows, and that case expects
            // the no-contact message instead of a count.
            string[] rows = stored.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(rows.Length == 0 ? Resources.Msg_No_Contact_In_CSV : string.Format(Resources.Msg_Import_CSV_Finish, rows.Length), Message);
            Assert.Equal(rows, Rows());
            // The voice list is checked only when rows exist, using the name field of each
            // expected row.
            if (rows.Length > 0)
                AssertVoiceListInStep(rows.Select(r => r.Split('|')[0]).ToArray());
        }

        [Theory]
        [InlineData("Dupont_Jean-Paul", "Dupont Jean Paul")]
        [InlineData("  O'Neil, Émile  2 ", "O Neil Émile 2")]
        public void VoiceNamesMapBackToTheContactName(string name, string voiceName)
        {
            // The static lists are cleared so names registered by other tests take no part here.
            ConstVariable.VRNameList.Clear();
            ConstVariable.PhoneBookList.Clear();
            ConstVariable.ConstructStringForVR("Someone Else");
            // Underscores, hyphens, apostrophes and commas become single spaces and the ends are
            // trimmed, so '  O'Neil, Émile  2 ' gives O Neil Émile 2 with a comma appended.
            Assert.Equal(voiceName + ",", ConstVariable.ConstructStringForVR(name));
            // The recognizer returns the dictionary phrase, with spaces or underscores.
            Assert.Equal(name, new VoiceData(voiceName + "[!*@]2.50", true).VoiceValue);
            Assert.Equal(name, new VoiceData(voiceName.Replace(' ', '_') + "[!*@]2.50", true).VoiceValue);
        }
    }
}
