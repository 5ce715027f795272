/*
 * Tests for the call log window, both on its own and as the log owned by the main window. Each
 * test checks two things: the rows the list view draws and the rows stored in the SQLite database.
 * Every test begins with Open or OpenMain, which point the program at a fresh work folder, build
 * the window, and keep it in a field so Dispose can release it afterwards. Private controls and
 * handlers are reached by name through the TestEnv helpers Field, Click and Call. Sql runs raw
 * statements against the same database file the forms use, so stored state can be set up or
 * checked directly.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BranoRo;
using BranoRo.Properties;
using Mono.Data.Sqlite;
using VelvoNix;
using Xunit;

using static TaldeRia.Tests.TestEnv;

namespace TaldeRia.Tests
{
    public class CallLogTests : IDisposable
    {
        /// <summary>
        /// Runs once, before the first instance of this class exists, so the variable is in place
        /// before any test builds a form.
        /// </summary>
        static CallLogTests()
        {
            // No phone base answers the main window.
            Environment.SetEnvironmentVariable("TALDERIA_BASE_PORT", "1");
        }

        /// <summary>
        /// The window under test: either a standalone window from Open or the main window's own log
        /// window from OpenMain.
        /// </summary>
        CallLogForm m_log;
        /// <summary>
        /// Set only by OpenMain; stays null for tests that use the log window alone.
        /// </summary>
        MainForm m_main;

        /// <summary>
        /// xUnit makes a new instance for each test and calls Dispose after it, so each test's
        /// windows are released before the next one starts; the main window goes first, then the
        /// log window.
        /// </summary>
        public void Dispose()
        {
            if (m_main != null)
            {
                DisposeMainForm(m_main);
            }
            if (m_log != null)
                m_log.Dispose();
        }

        /// <summary>The call log window opened on a fresh database.</summary>
        CallLogForm Open()
        {
            // The work folder must be new before the form is built, so the window starts on an
            // empty database rather than one left by an earlier test.
            TestEnv.NewWorkFolder();
            m_log = new CallLogForm();
            m_log.Show();
            return m_log;
        }

        /// <summary>The main window on a fresh database holding these contacts (name, mobile).</summary>
        MainForm OpenMain(params string[] contacts)
        {
            TestEnv.NewWorkFolder();
            // Arguments are read in pairs: ("Anne", "0699") becomes one contact named Anne with
            // mobile 0699 and empty other numbers, so the count must be even.
            for (int i = 0; i < contacts.Length; i += 2)
                Sql("insert into Contact(ContactName,HomeNumber,OfficeNumber,MobileNumber,OtherNumber,Other1) values('" + contacts[i] + "','','','" + contacts[i + 1] + "','','1')");
            // Contacts are inserted before the main window exists, so it can find them from the
            // start.
            m_main = new MainForm();
            m_main.Show();
            // The log used afterwards is the main window's own instance, so calls the main window
            // places or labels it updates act on the same object the assertions read.
            m_log = Field<CallLogForm>(m_main, "m_callLogForm");
            return m_main;
        }

        /// <summary>A tab of the window: all, in, out or missed.</summary>
        static void Tab(CallLogForm log, string tab)
        {
            // The tab name builds the handler name, for example "missed" gives
            // "m_missedTabBtn_Click".
            Click(log, "m_" + tab + "TabBtn_Click");
        }

        static PhoneLogView View(CallLogForm log)
        {
            return Field<PhoneLogView>(log, "m_historyLogView");
        }

        /// <summary>The rows as drawn: name|number or its type in the contact|line, top first.</summary>
        static string[] Shown(CallLogForm log)
        {
            // A matched contact shows the number's type in place of the number, for example
            // "Anne|<mobile type>|LIGNE 2", while an unmatched caller shows the bare number, as in
            // "|0622|Cell A".
            return View(log).Items.Cast<PhoneLogData>().Select(d => d.Name + "|" + d.NumberType + "|" + d.LineIdName).ToArray();
        }

        static string[] Names(CallLogForm log)
        {
            return View(log).Items.Cast<PhoneLogData>().Select(d => d.Name).ToArray();
        }

        static Label Badge(CallLogForm log)
        {
            return Field<Label>(log, "m_missedBadge");
        }

        /// <summary>
        /// Opens a new connection on every call. Each result row becomes its columns joined by "|",
        /// so "select count(*),min(ID),max(ID)" gives one string such as "500|105|604"; statements
        /// that return no rows, such as inserts, give an empty array.
        /// </summary>
        static string[] Sql(string sql)
        {
            List<string> rows = new List<string>();
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + ConstVariable.GetDatabasePath()))
            {
                conn.Open();
                using (SqliteDataReader r = new SqliteCommand(sql, conn).ExecuteReader())
                    while (r.Read())
                        rows.Add(string.Join("|", Enumerable.Range(0, r.FieldCount).Select(i => r[i].ToString())));
            }
            return rows.ToArray();
        }

        /// <summary>
        /// Line ids map to labels as 0 to LIGNE 1, 1 to LIGNE 2, 2 to Cell A and 3 to Cell B; the
        /// list shows the newest row first.
        /// </summary>
        [Fact]
        public void CallsAreListedUnderTheirTabsAndClearedAfterConfirmation()
        {
            CallLogForm log = Open();
            log.AddIncomingLog("Jean", "0611", 0, true);
            log.AddIncomingLog("Paul", "0622", 1, false);
            log.AddOutgoingLog("0633", "Anne", 2);

            Assert.Equal(new[] { "Anne|0633|Cell A", "Paul|0622|LIGNE 2", "Jean|0611|LIGNE 1" }, Shown(log));
            // The stored time carries no year, so it is parsed in the current culture and compared
            // against now within two minutes.
            DateTime time = DateTime.ParseExact(((PhoneLogData)View(log).Items[0]).DateTime, "hh:mmtt    MM/dd", CultureInfo.CurrentCulture);
            Assert.InRange(DateTime.Now - time, TimeSpan.Zero, TimeSpan.FromMinutes(2));
            Tab(log, "in");
            Assert.Equal(new[] { "Paul|0622|LIGNE 2", "Jean|0611|LIGNE 1" }, Shown(log));
            Tab(log, "out");
            Assert.Equal(new[] { "Anne|0633|Cell A" }, Shown(log));
            Tab(log, "missed");
            Assert.Equal(new[] { "Jean|0611|LIGNE 1" }, Shown(log));
            // Only Jean's call is missed, so the badge counts one.
            Assert.Equal("1", Badge(log).Text);

            // Clearing asks first: cancelling keeps everything, yes empties the log.
            Panel question = Field<Panel>(log, "m_emptyLogPanel");
            // This button opens the confirmation panel instead of clearing the log at once.
            Field<Button>(log, "m_BtnImport").PerformClick();
            Assert.True(question.Visible);
            Assert.Equal(Resources.ClearHistoryComfirmMessage, Field<Label>(log, "m_emptyLogLabel").Text);
            Field<Button>(log, "m_cancelBtn").PerformClick();
            Assert.False(question.Visible);
            // Cancelling leaves all three stored rows in place.
            Assert.Equal(3, Sql("select ID from InOutLog").Length);
            Field<Button>(log, "m_BtnImport").PerformClick();
            Field<Button>(log, "m_yesBtn").PerformClick();
            Assert.Empty(Sql("select ID from InOutLog"));
            Assert.Empty(View(log).Items);
            Assert.Equal(Resources.CallLogEmpty, Field<Label>(log, "m_emptyLogLabel").Text);
            // Once the log is empty there is nothing missed to count, so the badge hides.
            Assert.False(Badge(log).Visible);
        }

        [Fact]
        public void DoubleClickedEntryGoesToTheMainWindowNumberBox()
        {
            // Anne's mobile 0699 is stored, so the new call's row shows the contact's number type.
            MainForm main = OpenMain("Anne", "0699");
            m_log.AddIncomingLog("Anne", "0699", 1, false);
            Click(main, "m_callLogBtn_Click");
            View(m_log).SelectedIndex = 0;
            // Calls the view's double-click override directly, since no real mouse input is
            // available.
            Call(View(m_log), "OnDoubleClick", EventArgs.Empty);

            Assert.Equal("0699", Field<TextBox>(main, "m_numberBox").Text);
            // The main window calls it on its chosen line, and the call joins the log.
            Assert.Equal("Anne|" + Resources.PhoneNodeMobile + "|LIGNE 1", Shown(m_log)[0]);
        }

        [Fact]
        public void MissedCallsShowPerLineAndAreViewedFromTheMainWindow()
        {
            MainForm main = OpenMain();
            m_log.AddIncomingLog("Jean", "0611", 0, true);
            m_log.AddIncomingLog("Jean", "0611", 0, true);
            m_log.AddIncomingLog("Paul", "0622", 2, true);
            m_log.AddIncomingLog("Anne", "0633", 2, false);
            // The labels are refreshed explicitly so they reflect the calls added just above.
            Call(main, "UpdateMissedCalls");
            LinkLabel[] missed = Field<LinkLabel[]>(main, "m_missedLabels");
            // There is one label per line, indexed by line id; only lines with unviewed missed
            // calls show theirs.
            Assert.Equal(new[] { true, false, true, false }, missed.Select(l => l.Visible));
            // A count of two uses the numbered message, while a single call uses its own message.
            Assert.Equal(string.Format(Resources.NumberOfMissedCalls, 2), missed[0].Text);
            Assert.Equal(Resources.OneMissedCalls, missed[2].Text);

            // LIGNE 1's label opens the window on that line's missed calls.
            Call(main, "m_missedLabel_LinkClicked", missed[0], null);
            Assert.True(m_log.Visible);
            Assert.Equal(new[] { "Jean|0611|LIGNE 1", "Jean|0611|LIGNE 1" }, Shown(m_log));
            Assert.Equal("2", Badge(m_log).Text);

            // Leaving the tab marks them viewed, and the main window then shows only CELL A's.
            Tab(m_log, "all");
            Assert.Equal(new[] { false, false, true, false }, missed.Select(l => l.Visible));
            Assert.Equal(0, m_log.GetMissedUnviewedCallNumber(0));
            Assert.Equal(1, m_log.GetMissedUnviewedCallNumber(2));
        }

        [Fact]
        public void EditViewSavesTheCallerAsContactOrDeletesTheEntry()
        {
            MainForm main = OpenMain("Anne", "0699");
            // Both entries are for 0611 and neither has a name; the incoming one was added first,
            // so it sits at index 1.
            m_log.AddIncomingLog("", "0611", 0, true);
            m_log.AddOutgoingLog("0611", "", 1);
            Click(main, "m_callLogBtn_Click");
            PhoneLogView view = View(m_log);
            // Clearing the selection first makes the edit act on exactly one entry.
            view.ClearSelected();
            view.SelectedIndex = 1;
            Click(view, "m_editBtn_Click");
            LogEditView edit = view.Parent.Controls.OfType<LogEditView>().Single();
            Assert.Equal(Resources.UnknownUserName, Field<Label>(edit, "m_nameLabel").Text);
            // An unknown caller is flagged as new.
            Assert.True(Field<Label>(edit, "m_newFlagLabel").Visible);

            // The phone book's add panel, filled with the number; the phone book's rules hold.
            PhoneBookPanel panel = Field<PhoneBookPanel>(edit, "m_bookPanel");
            Assert.Equal("0611", Field<TextBox>(panel, "textBox_TelMobile").Text);
            // Saving with no name adds no contact, whichever field holds the number.
            Field<Button>(panel, "button_Save").PerformClick();
            Assert.Empty(Sql("select ID from Contact where OfficeNumber='0611' or MobileNumber='0611'"));
            Field<TextBox>(panel, "textBox_Name").Text = "Luc";
            Field<TextBox>(panel, "textBox_TelMobile").Text = string.Empty;
            // The number moves from the mobile field to the work field, so the saved contact holds
            // 0611 as its office number.
            Field<TextBox>(panel, "textBox_TelWork").Text = "0611";
            Field<Button>(panel, "button_Save").PerformClick();

            Assert.Equal(new[] { "Luc||0611||" }, Sql("select ContactName,HomeNumber,OfficeNumber,MobileNumber,OtherNumber from Contact where ContactName='Luc'"));
            // Both entries for 0611 take the new name and the office type, not just the one that
            // was edited.
            Assert.Equal(new[] { "Luc|" + Resources.PhoneNodeOffice + "|LIGNE 2", "Luc|" + Resources.PhoneNodeOffice + "|LIGNE 1" }, Shown(m_log));
            // Stored rows take the name too, and lose the new-contact flag.
            Assert.Equal(new[] { "Luc|0", "Luc|0" }, Sql("select CallerName||'|'||IsNewContact from InOutLog"));
            Assert.Equal("Luc", Field<PhoneBookForm>(main, "m_phoneBookForm").GetContactName("0611"));
            // Saving closes the edit view.
            Assert.Empty(view.Parent.Controls.OfType<LogEditView>());

            view.SelectedIndex = 0;
            Click(view, "m_editBtn_Click");
            // Deleting removes only the selected entry, the outgoing call on LIGNE 2, from both
            // the list and the database.
            Field<Button>(view.Parent.Controls.OfType<LogEditView>().Single(), "m_deleteBtn").PerformClick();
            Assert.Equal(new[] { "Luc|" + Resources.PhoneNodeOffice + "|LIGNE 1" }, Shown(m_log));
            Assert.Single(Sql("select ID from InOutLog"));
            Assert.Empty(view.Parent.Controls.OfType<LogEditView>());
        }

        [Fact]
        public void CallerSavedFromTheMissedTabIsNamedInEveryEntryOfTheNumber()
        {
            MainForm main = OpenMain();
            m_log.AddIncomingLog("", "0622", 0, false);
            m_log.AddIncomingLog("", "0622", 0, true);
            Click(main, "m_callLogBtn_Click");
            Tab(m_log, "missed");
            PhoneLogView view = View(m_log);
            view.SelectedIndex = 0;
            Click(view, "m_editBtn_Click");
            PhoneBookPanel panel = Field<PhoneBookPanel>(view.Parent.Controls.OfType<LogEditView>().Single(), "m_bookPanel");
            Field<TextBox>(panel, "textBox_Name").Text = "Luc";
            Field<Button>(panel, "button_Save").PerformClick();
            Tab(m_log, "all");
            string named = "Luc|" + Resources.PhoneNodeMobile + "|LIGNE 1";
            // The name saved from the missed tab also reaches the answered entry, which that tab
            // did not list.
            Assert.Equal(new[] { named, named }, Shown(m_log));
        }

        static string[][] Tabs(CallLogForm log)
        {
            // Visits the tabs in the order all, in, out, missed and captures each list, leaving
            // the window on the missed tab.
            return new[] { "all", "in", "out", "missed" }.Select(t => { Tab(log, t); return Shown(log); }).ToArray();
        }

        [Fact]
        public void TabListsReadBackTheSameAndKeepTheNewest500()
        {
            CallLogForm log = Open();
            // The contact is inserted straight into the database after the window opens, yet later
            // calls from 0699 still resolve to Anne.
            Sql("insert into Contact(ContactName,MobileNumber) values('Anne','0699')");
            log.AddIncomingLog("Jean", "0611", 0, true);
            log.AddIncomingLog("Anne", "0699", 1, false);
            log.AddOutgoingLog("0622", "", 2);
            log.AddOutgoingLog("0699", "", 3);
            string anne = "Anne|" + Resources.PhoneNodeMobile;
            string[][] tabs = Tabs(log);
            Assert.Equal(new[]
            {
                new[] { anne + "|Cell B", "|0622|Cell A", anne + "|LIGNE 2", "Jean|0611|LIGNE 1" },
                new[] { anne + "|LIGNE 2", "Jean|0611|LIGNE 1" },
                new[] { anne + "|Cell B", "|0622|Cell A" },
                new[] { "Jean|0611|LIGNE 1" },
            }, tabs);
            // A second window built on the same database must read back the same four tab lists,
            // so lists built from storage match lists built from added calls.
            CallLogForm reopened = new CallLogForm();
            reopened.Show();
            Assert.Equal(tabs, Tabs(reopened));
            reopened.Dispose();

            Sql("with recursive n(i) as (select 1 union all select i+1 from n where i<600) insert into InOutLog(CallerName,CallNumber,CallType,IsNewContact,LineId) select 'N'||i,'07'||i,1,1,0 from n");
            reopened = new CallLogForm();
            reopened.Show();
            // Reopening keeps only the newest 500.
            Assert.Equal(500, View(reopened).Items.Count);
            // The 104 oldest rows are removed, including the first four calls, which leaves ids
            // 105 to 604.
            Assert.Equal(new[] { "500|105|604" }, Sql("select count(*),min(ID),max(ID) from InOutLog"));
            reopened.Dispose();
        }

        [Fact]
        public void LineBoxesFilterTheListAndTheBadge()
        {
            CallLogForm log = Open();
            // One missed call on each of the four lines, named L0 to L3 after their line id.
            for (byte line = 0; line < 4; line++)
                log.AddIncomingLog("L" + line, "061" + line, line, true);
            Assert.Equal("4", Badge(log).Text);

            Click(log, "m_line1CheckBox_Click");
            Assert.Equal(new[] { "L3", "L2", "L1" }, Names(log));
            Assert.Equal("3", Badge(log).Text);
            // Choosing a line switches to the missed tab and leaves only that line checked.
            log.ChooseLine(2);
            Assert.Equal(PhoneLogMode.MISSED, View(log).CurrentMode);
            Assert.Equal(new[] { "L2" }, Names(log));
            Assert.Equal("1", Badge(log).Text);
            // An id past the four lines leaves none checked.
            log.ChooseLine(9);
            Assert.Empty(Names(log));
            Assert.False(Badge(log).Visible);
            // The per-line unviewed count ignores which lines are checked.
            Assert.Equal(1, log.GetMissedUnviewedCallNumber(3));
        }

        [Theory]
        [InlineData("jean", "Jean Dupont")]
        [InlineData("0622", "Paul")]
        [InlineData("06", "Paul,Jean Dupont")]
        [InlineData("zz", "")]
        public void SearchMatchesNameOrNumberOnCheckedLines(string key, string found)
        {
            CallLogForm log = Open();
            log.AddIncomingLog("Jean Dupont", "0611", 0, true);
            log.AddOutgoingLog("0622", "Paul", 1);
            log.AddIncomingLog("Anne", "0633", 3, false);
            Click(log, "m_cellBCheckBox_Click");
            Field<TextBox>(log, "m_SearchTB").Text = key;
            // The search reacts to typed text after a delay, so messages are pumped before the
            // list is read.
            Pump(600);

            string[] names = found.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(names, Names(log));
            // The empty-log panel shows exactly when the search finds nothing.
            Assert.Equal(names.Length == 0, Field<Panel>(log, "m_emptyLogPanel").Visible);
            // Another tab searches again at once.
            Tab(log, "missed");
            // The missed tab keeps only the matches that are missed calls: Jean's, never Paul's
            // outgoing call.
            Assert.Equal(names.Where(n => n == "Jean Dupont"), Names(log));
        }

        [Fact]
        public void MissedCallsOfCheckedLinesAreViewedOnLeavingTheTabOrClosing()
        {
            CallLogForm log = Open();
            int viewed = 0;
            log.OnMissedCallViewed = delegate { viewed++; };
            log.AddIncomingLog("Jean", "0611", 0, true);
            log.AddIncomingLog("Paul", "0622", 2, true);
            Click(log, "m_cellACheckBox_Click");

            Tab(log, "missed");
            // Entering the missed tab does not mark anything viewed.
            Assert.Equal(0, viewed);
            Assert.Equal(1, log.GetMissedUnviewedCallNumber(0));
            // Leaving the tab marks only the checked lines' missed calls viewed and fires the
            // callback once.
            Tab(log, "in");
            Assert.Equal(1, viewed);
            Assert.False(Badge(log).Visible);
            Assert.Equal(new[] { "0|1", "2|0" }, Sql("select LineId||'|'||IsViewed from InOutLog order by ID"));

            Click(log, "m_cellACheckBox_Click");
            // Checking Cell A again brings back Paul's unviewed call in the badge.
            Assert.Equal("1", Badge(log).Text);
            Assert.True(Badge(log).Visible);
            Tab(log, "missed");
            // Closing from the missed tab marks the remaining calls viewed and hides the window
            // rather than disposing it.
            Field<Button>(log, "m_closeBtn").PerformClick();
            Assert.Equal(2, viewed);
            Assert.False(log.Visible);
            Assert.Equal(0, log.GetMissedUnviewedCallNumber(2));
        }

        [Theory]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(60)]
        public void DeleteKeyRemovesTheSelectedEntries(int count)
        {
            CallLogForm log = Open();
            PhoneLogView view = View(log);
            // Adds count + 2 outgoing calls N0 to N(count + 1), so the list runs newest first from
            // N(count + 1) down to N0.
            for (int i = 0; i < count + 2; i++)
                log.AddOutgoingLog("06" + i, "N" + i, 0);
            view.ClearSelected();
            // Selects every row except the top and the bottom one.
            for (int i = 1; i <= count; i++)
                view.SetSelected(i, true);
            Call(view, "OnKeyUp", new KeyEventArgs(Keys.Delete));

            // With count = 3, rows N3, N2 and N1 go, leaving N4 above N0.
            Assert.Equal(new[] { "N" + (count + 1), "N0" }, Names(log));
            Assert.Equal(new[] { "N0", "N" + (count + 1) }, Sql("select CallerName from InOutLog order by ID"));
            Assert.True(view.Visible);
            // After deleting, the selection moves to index 1, which with two rows left is N0.
            Assert.Equal(new[] { 1 }, view.SelectedIndices.Cast<int>());
        }

        [Fact]
        public void EntriesFollowTheirContactWhenItIsChangedOrDeleted()
        {
            CallLogForm log = Open();
            log.AddIncomingLog("", "0611", 0, false);
            log.AddOutgoingLog("0622", "", 1);
            log.AddIncomingLog("", "0633", 2, true);
            // A call without a name from a contact's number takes the contact's name; one without a
            // number stays unknown, and no contact's empty field claims it.
            Sql("insert into Contact(ContactName,HomeNumber,OfficeNumber,MobileNumber,OtherNumber) values('Anne','','','0699','')");
            log.AddIncomingLog("", "0699", 3, false);
            // A call with no number shows no number and stays unknown, even though contacts have
            // empty number fields.
            log.AddIncomingLog("", "", 3, true);
            string anne = "Anne|" + Resources.PhoneNodeMobile + "|Cell B";
            Assert.Equal(new[] { "Unknown||Cell B", anne }, Shown(log).Take(2));

            // From the rows that follow, the second argument is matched as a mobile number and the
            // third as an office number. 0611 and 0622 take the name Luc, while 0633 matches
            // neither and stays unknown.
            log.UpdateCallLogInfoBy("Luc", "0611", "0622", "", "", false);
            Assert.Equal(new[] { "Unknown||Cell B", anne, "Unknown|0633|Cell A", "Luc|" + Resources.PhoneNodeOffice + "|LIGNE 2", "Luc|" + Resources.PhoneNodeMobile + "|LIGNE 1" }, Shown(log));
            // Calls stored without a name are kept as "Unknown" in the database.
            Assert.Equal(new[] { "Luc", "Luc", "Unknown", "Anne", "Unknown" }, Sql("select CallerName from InOutLog order by ID"));

            // A deleted contact leaves its calls with the bare number, as stored.
            log.UpdateCallLogInfoBy("Luc", "0611", "0622", "", "", true);
            Assert.Equal(new[] { "Unknown||Cell B", anne, "Unknown|0633|Cell A", "Luc|0622|LIGNE 2", "Luc|0611|LIGNE 1" }, Shown(log));
            // Deleting changes only what is drawn; the stored names stay as they were.
            Assert.Equal(new[] { "Luc", "Luc", "Unknown", "Anne", "Unknown" }, Sql("select CallerName from InOutLog order by ID"));
        }
    }
}
