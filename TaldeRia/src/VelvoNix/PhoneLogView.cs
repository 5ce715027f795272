/*
 * Shows a call log from the InOutLog table of an OleDb database in an owner-drawn list box. Four
 * in-memory views (all, incoming, outgoing and missed) share the same PhoneLogData objects. The
 * first mode change or call addition loads the newest 500 rows and deletes older ones. After that,
 * each new call is inserted into the table and then read back to the head of the lists, and
 * deletions and contact edits change both the table and the entries. Items shows the current view,
 * minus any excluded line ids and, when given, narrowed by a search key. Delegates tell the host
 * when the view becomes empty or not, when a number is picked by double-click and when a contact
 * is added, and a floating edit button over the single selected row opens a LogEditView whose
 * events come back into this control.
 */
namespace VelvoNix
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using System.Data.OleDb;
    using BranoRo;
    using VelvoNix.ButtonCtrl;
    using BranoRo.Properties;

    /// <summary>
    /// Items holds PhoneLogData objects: drawing, double-click, the edit button and the Delete key
    /// all cast items to that type, so anything else added to Items is skipped by DrawItem and
    /// breaks the other handlers.
    /// </summary>
    public class PhoneLogView : ListBox   
    {
        /// <summary>
        /// Threshold for the Delete key: more than two selected entries are first removed from the
        /// lists and then deleted from the table in batched statements. Two or fewer go through
        /// RemoveLog one at a time. Example: three selected rows take the batch path, and two take
        /// the per-row path.
        /// </summary>
        private const int MultipleDeleteNumber = 2;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Child button that floats over the selected row. Setting its Top to -100 is how the rest
        /// of the code hides it above the visible area, and DrawItem moves it back onto the
        /// selected row.
        /// </summary>
        private VButton m_editBtn;
        


        public delegate void ContactAddedEvent(TreeNode node);

        /// <summary>
        /// Invoked by AddContactEventHandler with the new contact's node; only when a handler is
        /// set does that method also rename the log entries for the number being edited.
        /// </summary>
        public ContactAddedEvent ContactAdded;

        public delegate void EmptyLog();

        public delegate void GetPhoneNumberEventHandler(string phoneNumber, string contactName);

        /// <summary>
        /// Raised on double-click with the entry's number, and with its name only when a number
        /// label was found for it; an entry without a label passes an empty name.
        /// </summary>
        public event GetPhoneNumberEventHandler GetPhoneNumber;

        public delegate void UpdateBadge(int missedCount);

        public UpdateBadge UpdateBadgeEvent;

        /// <summary>
        /// Called after a mode change, search, addition, deletion or clear, depending on whether
        /// the current view list has entries. They are invoked without a null check, so the host
        /// must assign both before any of those calls runs.
        /// </summary>
        public EmptyLog OnCallLogEmpty;
        public EmptyLog OnCallLogNotEmpty;

        private string[] m_valueSpliter;
        /// <summary>
        /// Height returned by MeasureItem for every row; it stays 0 until RowHeight is set.
        /// </summary>
        private int m_itemHeight;
        /// <summary>
        /// Set by loadData and checked by ChangeModeTo and the Add*Log methods, so the table is
        /// read into the lists only once.
        /// </summary>
        private bool m_isLoaded;
        /// <summary>
        /// The four view lists share entries and keep newest-first order. A missed call goes into
        /// both m_missedList and m_inList, other incoming calls go into m_inList, outgoing ones go
        /// into m_outList, and m_allList holds every loaded entry. Any removal must touch all four.
        /// </summary>
        private List<PhoneLogData> m_allList;
        private List<PhoneLogData> m_inList;
        private List<PhoneLogData> m_outList;
        private List<PhoneLogData> m_missedList;
        /// <summary>
        /// Refers to one of the four lists, not a copy, so CurrentMode compares by reference and an
        /// entry inserted into that list shows up at the next refill. It is null until the first
        /// ChangeModeTo, and until then Search returns 0.
        /// </summary>
        private List<PhoneLogData> m_currentList;
        /// <summary>
        /// Number of the entry whose edit button was last clicked; AddContactEventHandler and the
        /// node overload of UpdateUnknownLogItems rename log entries for this number.
        /// </summary>
        private string m_currentEditNumber;
        /// <summary>
        /// Unviewed missed calls among the loaded entries: incremented when such a row is loaded or
        /// a missed call is added, decremented by UpdateToViewed, and reset to 0 by the mark-all
        /// and clear methods.
        /// </summary>
        private int m_missedCount;
        /// <summary>
        /// While false, DrawItem does not show the edit button. MouseDown clears it and Click sets
        /// it again, so the button is placed only after a click completes.
        /// </summary>
        private bool m_allowShowEditBtn;
        /// <summary>
        /// Fill for selected rows; created in the constructors and released in Dispose.
        /// </summary>
        private Brush selectedColor;

        /// <summary>
        /// The first field is the font for the line label and the time text, and its width
        /// measurement also sets where the label and the icon go. The second holds the line ids
        /// hidden from Items, stored by Search and reused by every later refill.
        /// </summary>
        private Font m_lineNameFont; private List<int> m_lineIdFilterList;

        /// <summary>
        /// Releases the brush and font made by the constructors when called with disposing true;
        /// the base ListBox then releases the window and child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            if (disposing)
            {
                this.selectedColor.Dispose();
                this.m_lineNameFont.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the edit button and wires the list handlers. OwnerDrawVariable hands all row
        /// sizing and painting to MeasureItem and DrawItem. MultiExtended selection is what lets
        /// the Delete key remove several entries at once. The button is a child of the list, so its
        /// Top and Left are in the same client coordinates as e.Bounds in DrawItem.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_editBtn = new VButton();
            this.SuspendLayout();
            this.m_editBtn.BackColor = Color.FromArgb(124, 198, 255);
            this.m_editBtn.BackgroundImage = Resources.New_PhoneBookAdd_Off;
            this.m_editBtn.BackgroundImageLayout = ImageLayout.Stretch;
            this.m_editBtn.Cursor = Cursors.Hand;            
            this.m_editBtn.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            this.m_editBtn.FlatAppearance.BorderSize = 0;
            this.m_editBtn.FlatAppearance.MouseDownBackColor = Color.FromArgb(124, 198, 255);
            this.m_editBtn.FlatAppearance.MouseOverBackColor = Color.FromArgb(124, 198, 255);
            this.m_editBtn.FlatStyle = FlatStyle.Flat;
            this.m_editBtn.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.m_editBtn.ForeColor = Color.White;
            this.m_editBtn.Location = new Point(0, 0);
            this.m_editBtn.Margin = new Padding(0);
            this.m_editBtn.MouseHoverImage = Resources.New_PhoneBookAdd_On;
            this.m_editBtn.Name = "m_editBtn";
            this.m_editBtn.Size = new Size(40, 20);
            this.m_editBtn.TabIndex = 0;
            this.m_editBtn.Text = "ÉDITER";
            this.m_editBtn.UseCompatibleTextRendering = true;
            this.m_editBtn.UseVisualStyleBackColor = false;
            this.m_editBtn.Click += new EventHandler(this.m_editBtn_Click);
            
            this.Controls.Add(this.m_editBtn);
            this.DrawMode = DrawMode.OwnerDrawVariable;
            this.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.Margin = new Padding(0);
            this.SelectionMode = SelectionMode.MultiExtended;
            this.Size = new Size(344, 264);
            this.DrawItem += new DrawItemEventHandler(this.PhoneLogView_DrawItem);
            this.MeasureItem += new MeasureItemEventHandler(this.PhoneLogView_MeasureItem);           
            this.DoubleClick += new EventHandler(this.PhoneLogView_DoubleClick);
            this.MouseDown += new MouseEventHandler(this.PhoneLogView_MouseDown);
            this.KeyUp += new KeyEventHandler(this.PhoneLogView_KeyUp);
            this.Click += new EventHandler(this.PhoneLogView_Click);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Creates the empty view lists and parks the edit button at Top -100 until a row is
        /// selected. m_currentList stays null until ChangeModeTo. The line-name font is regular
        /// here and bold in the container constructor.
        /// </summary>
        public PhoneLogView()
        {
            this.InitializeComponent();
            this.m_allowShowEditBtn = true;
            this.m_editBtn.Top = -100;
            this.m_valueSpliter = new string[] { "|" };
            this.m_allList = new List<PhoneLogData>();
            this.m_inList = new List<PhoneLogData>();
            this.m_outList = new List<PhoneLogData>();
            this.m_missedList = new List<PhoneLogData>();
            this.selectedColor = new SolidBrush(Color.FromArgb(0, 176, 240));
            this.m_lineNameFont = new Font("Arial", 10.0f, FontStyle.Regular);
            this.m_lineIdFilterList = new List<int>();
        }

        /// <summary>
        /// Registers with the container before building its parts, so disposing the container also
        /// disposes this control. Otherwise it matches the parameterless constructor, apart from
        /// the bold line-name font.
        /// </summary>
        public PhoneLogView(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
            this.m_allowShowEditBtn = true;
            this.m_editBtn.Top = -100;
            this.m_valueSpliter = new string[] { "|" };
            this.m_allList = new List<PhoneLogData>();
            this.m_inList = new List<PhoneLogData>();
            this.m_outList = new List<PhoneLogData>();
            this.m_missedList = new List<PhoneLogData>();
            this.selectedColor = new SolidBrush(Color.FromArgb(0, 176, 240));
            this.m_lineNameFont = new Font("Arial", 10.0f, FontStyle.Bold);
            this.m_lineIdFilterList = new List<int>();
        }

        /// <summary>
        /// The one height MeasureItem gives every row; all rows are the same height.
        /// </summary>
        public int RowHeight
        {
            get
            {
                return this.m_itemHeight;
            }
            set
            {
                this.m_itemHeight = value;
            }
        }

        /// <summary>
        /// Returns up to count distinct numbers from outgoing calls (CallType 1), newest first,
        /// looking only at the 50 most recent such rows. A duplicate number is skipped without
        /// counting, so fewer than count come back when those 50 rows hold fewer distinct numbers.
        /// Example: count 3 over numbers A, A, B, C, D returns A, B, C.
        /// </summary>
        public string[] GetRecentLog(int count)
        {
            List<string> list = new List<string>();
            using (OleDbConnection conn = WidgetDBConnection.CreateDBConnection())
            {
                using (OleDbCommand cmd = new OleDbCommand("select top 50 CallNumber,CallerName from InOutLog where CallType=1 order by ID desc", conn))
                {
                    using (OleDbDataReader dr = cmd.ExecuteReader())
                    {
                        int i = 0;
                        // Stops once count distinct numbers are gathered or the rows run out; a
                        // count of 0 or less returns an empty array.
                        while (dr.Read() && i < count)
                        {
                            string num = dr[0].ToString();
                            if (!list.Contains(num))
                            {
                                list.Add(num);
                                i++;
                            } 
                        }
                    }
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Counts unviewed missed calls in the whole table, not just the 500 loaded rows, leaving
        /// out the listed lines. The filter starts from LineId&lt;&gt;-1 so that each exclusion can
        /// be added with ' and'. Example: excludeIdLst {1, 3} gives 'LineId&lt;&gt;-1 and
        /// LineId&lt;&gt;1 and LineId&lt;&gt;3'. An empty list counts every line.
        /// </summary>
        public int GetMissedUnviewedCallNumber(List<int> excludeIdLst)
        {
            int number = 0;

            string lineFilter = "LineId<>-1";
            byte lineIdVal;

            foreach (int lineId in excludeIdLst)
            {
                // Only the low byte of each id goes into the text, so ids are expected to lie in
                // 0..255.
                lineIdVal = (byte)lineId;
                lineFilter+= " and LineId<>" + lineIdVal.ToString();
            }

            using (OleDbConnection conn = WidgetDBConnection.CreateDBConnection())
            {
                using (OleDbCommand cmd = new OleDbCommand("select count(ID) from InOutLog where " + lineFilter + " and IsMissed=true and IsViewed=0", conn))
                {
                    using(OleDbDataReader dr = cmd.ExecuteReader())
                    {
                        // The count comes back as an int. If the reader has no row, number stays
                        // 0.
                        if (dr.Read())
                            number = (int)dr[0];
                    }
                }
            }

            return number;
        }

        /// <summary>
        /// Same count for a single line. lineId is a byte, so its text is plain digits from 0 to
        /// 255.
        /// </summary>
        public int GetMissedUnviewedCallNumber(byte lineId)
        {
            int number = 0;
            using (OleDbConnection conn = WidgetDBConnection.CreateDBConnection())
            {
                using (OleDbCommand cmd = new OleDbCommand("select count(ID) from InOutLog where LineId=" + lineId.ToString() + " and IsMissed=true and IsViewed=0", conn))
                {
                    using (OleDbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                            number = (int)dr[0];
                    }
                }
            }
            return number;
        }

        

        /// <summary>
        /// Marks every missed call in the table as viewed, except those on excluded lines, then
        /// sets the counter to 0 and flags the matching loaded missed entries. Errors are caught
        /// and ignored. If the update throws, neither the counter nor the entries change.
        /// </summary>
        public void UpdateAllMissedCallToViewedStatus(List<int> excludeIdLst)
        {
            OleDbConnection conn = null;
            OleDbCommand cmd = null;
            string lineFilter = "LineId<>-1";
            byte lineIdVal;
            foreach (int lineId in excludeIdLst)
            {
                lineIdVal = (byte)lineId;
                lineFilter += " and LineId<>" + lineIdVal.ToString();
            }
            try
            {
                conn = WidgetDBConnection.CreateDBConnection();
                cmd = new OleDbCommand("update InOutLog set IsViewed=1 where " + lineFilter + " and IsMissed=true", conn);
                cmd.ExecuteNonQuery();
                this.m_missedCount = 0;
                // The loaded entries follow the table, so their missed-call icon goes too.
                foreach (PhoneLogData data in this.m_missedList)
                {
                    if (!excludeIdLst.Contains(data.LineId))
                        data.IsViewed = true;
                }
            }
            catch
            { }
            finally
            {
                // Both objects are released whether or not the update ran; either can still be
                // null if its creation threw.
                if(conn!=null)
                conn.Dispose();
                if(cmd!=null)
                cmd.Dispose();
            }            
        }

        /// <summary>
        /// Deletes every log row, then empties the four lists and Items. m_currentList points at
        /// one of those lists, so it becomes empty too and CurrentMode keeps its value. There is no
        /// try here, so a database failure propagates before any list is touched.
        /// </summary>
        public void ClearAllLogHistory()
        {
            using (OleDbConnection conn = WidgetDBConnection.CreateDBConnection())
            {
                using (OleDbCommand cmd = new OleDbCommand("delete from InOutLog", conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            this.m_allList.Clear();
            this.m_outList.Clear();
            this.m_inList.Clear();
            this.m_missedList.Clear();     
            this.Items.Clear();
            this.m_missedCount = 0;            
            this.m_editBtn.Top = -100;
            // Called even when the log was already empty.
            OnCallLogEmpty();
        }

        /// <summary>
        /// Rebuilds Items from the current view. It hides entries whose LineId is in lineIdList
        /// and, when key is not empty, entries whose name and number both lack key. It returns the
        /// number of shown items, or 0 before the first ChangeModeTo. In that early case the filter
        /// is not stored either. Otherwise the filter is kept for later refills by ChangeModeTo and
        /// the Add*Log methods.
        /// </summary>
        public int Search(string key, List<int> lineIdList)
        {
            int count = 0;
            if (m_currentList == null)
                return count;

            // The copy is needed because callers pass m_lineIdFilterList itself: clearing the
            // field before adding from lineIdList would empty the source too, and every line would
            // show.
            List<int> cloneLineIdList = new List<int>();
            cloneLineIdList.AddRange(lineIdList.ToArray());
            this.m_lineIdFilterList.Clear(); this.m_lineIdFilterList.AddRange(cloneLineIdList.ToArray());
            cloneLineIdList.Clear();
            this.m_editBtn.Top = -100;
            // In this branch count is the size of the view before line filtering, so
            // OnCallLogEmpty fires only when the view list itself is empty. A view whose entries
            // are all on hidden lines shows nothing without calling it.
            if (string.IsNullOrEmpty(key))
            {
                List<PhoneLogData> list = new List<PhoneLogData>();
                foreach (PhoneLogData data in m_currentList)
                {
                    if (this.m_lineIdFilterList.IndexOf(data.LineId) < 0)
                        list.Add(data);
                }
                this.Items.Clear();
                this.Items.AddRange(list.ToArray());
                count = this.m_currentList.Count;
                if (count <= 0)
                {
                    this.OnCallLogEmpty();
                }
                else if (this.Items.Count > 0)
                {
                    // Puts the selection on the first visible entry after the refill.
                    this.SelectedIndex = 0;
                }
            }
            else
            {
                // Matches key anywhere in the name or number, ignoring case under the current
                // culture. Example: key '55' matches number 5551234 and name 'Rue 55'. This branch
                // raises neither empty nor not-empty.
                List<PhoneLogData> list = new List<PhoneLogData>();
                foreach (PhoneLogData data in this.m_currentList)
                {
                    if (this.m_lineIdFilterList.IndexOf(data.LineId) < 0)
                    {
                        if ((data.Name.IndexOf(key, 0, StringComparison.CurrentCultureIgnoreCase) != -1) || (data.PhoneNumber.IndexOf(key, 0, StringComparison.CurrentCultureIgnoreCase) != -1))
                        {
                            list.Add(data);
                        }
                    }
                }
                this.Items.Clear();
                this.Items.AddRange(list.ToArray());

                count = this.Items.Count;
                if (count > 0)
                    this.SelectedIndex = 0;
            }
            // Both branches return the shown item count, not the count variable, which in the
            // empty-key branch is the unfiltered view size.
            return this.Items.Count;
        }

        /// <summary>
        /// Finds which field of a contact named name holds number. For each matching contact row it
        /// checks home, office, mobile and other in that order and stops at the first hit. If no
        /// row matches, the number itself is returned. NumberType equal to PhoneNumber is the sign
        /// DrawString and DoubleClick use for an entry without a label. Comparison is exact and
        /// case-sensitive.
        /// </summary>
        private string GetNumberTypeFromDB(string name, string number)
        {
            string result = number;
            using (OleDbConnection conn = WidgetDBConnection.CreateDBConnection())
            {
                using (OleDbCommand cmd = new OleDbCommand("select HomeNumber,OfficeNumber,MobileNumber,OtherNumber from Contact where ContactName=@p1", conn))
                {
                    OleDbParameter param = new OleDbParameter("@p1", name);
                    cmd.Parameters.Add(param);
                    using (OleDbDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            if (dr[0].ToString().Equals(number))
                            {
                                result = Resources.PhoneNodeHome;
                                break;
                            }
                            else if (dr[1].ToString().Equals(number))
                            {
                                result = Resources.PhoneNodeOffice;
                                break;
                            }
                            else if (dr[2].ToString().Equals(number))
                            {
                                result = Resources.PhoneNodeMobile;
                                break;
                            }
                            else if (dr[3].ToString().Equals(number))
                            {
                                result = Resources.PhoneNodeOther;
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reads all contacts into a lookup, then the 500 newest log rows into the four lists, then
        /// deletes older rows from the table. It adds to the lists without clearing them first,
        /// which is why m_isLoaded guards every call.
        /// </summary>
        private void loadData()
        {
            // Parallel lists: entry k of contactInfo is 'name,number' and entry k of
            // contactInfoType is its label. Each contact adds four entries in home, office,
            // mobile, other order. IndexOf returns the first match, so when one number sits in
            // several fields of a contact, the earlier field's label wins.
            List<string> contactInfo = new List<string>();
            List<string> contactInfoType = new List<string>();
            using (OleDbConnection conn = WidgetDBConnection.CreateDBConnection())
            {
                using (OleDbCommand cmd = new OleDbCommand("select ContactName,HomeNumber,OfficeNumber,MobileNumber,OtherNumber from Contact", conn))
                {
                    using (OleDbDataReader dr = cmd.ExecuteReader())
                    {
                        // ContactName,PhoneNumber
                        while (dr.Read())
                        {
                            contactInfo.Add(dr[0].ToString() + "," + dr[1].ToString());
                            contactInfoType.Add(Resources.PhoneNodeHome);

                            contactInfo.Add(dr[0].ToString() + "," + dr[2].ToString());
                            contactInfoType.Add(Resources.PhoneNodeOffice);

                            contactInfo.Add(dr[0].ToString() + "," + dr[3].ToString());
                            contactInfoType.Add(Resources.PhoneNodeMobile);

                            contactInfo.Add(dr[0].ToString() + "," + dr[4].ToString());
                            contactInfoType.Add(Resources.PhoneNodeOther);
                        }
                    }
                }
            }
            using (OleDbConnection conn = WidgetDBConnection.CreateDBConnection())
            {
                using (OleDbCommand cmd = new OleDbCommand("select top 500 TheDateTime,CallerName,CallNumber,IsMissed,CallType,IsNewContact,IsViewed,ID,LineId from InOutLog order by ID desc", conn))
                {
                    int minID = 0;
                    using (OleDbDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            PhoneLogData data = new PhoneLogData();
                            data.ID = (int)dr[7];
                            minID = data.ID;
                            // The stored time becomes display text once: a call at 14:05 gives
                            // '02:05PM', four spaces, then month and day as two digits each. The
                            // AM/PM text follows the current culture, and the date value itself is
                            // not kept.
                            data.DateTime = ((DateTime)dr[0]).ToString("hh:mmtt    MM/dd");
                            data.Name = dr[1].ToString();

                            data.PhoneNumber = dr[2].ToString();
                            data.IsMissedCall = (bool)dr[3];
                            data.IsNewContact = (bool)dr[5];
                            // CallType 0 is incoming and 1 is outgoing, matching what the Add*Log
                            // inserts write. A missed call is stored as incoming and is recognized
                            // by its IsMissed flag.
                            byte callType = (byte)dr[4];
                            data.IsIncomingCall = 0 == callType;
                            data.IsOutgoingCall = 1 == callType;
                            data.IsViewed = (bool)dr[6];
                            // The number itself is the fallback label. It is replaced only when
                            // 'name,number' exactly matches a contact entry, so a number saved to
                            // a contact under a different name keeps showing as raw digits.
                            data.NumberType = data.PhoneNumber;
                            string key = data.Name + "," + data.PhoneNumber;
                            int index = contactInfo.IndexOf(key);
                            if (index > -1)
                                data.NumberType = contactInfoType[index];
                            // Line ids 0 to 3 get fixed labels, and any other id leaves the label
                            // empty. Each step keeps the earlier value unless its id matches, so
                            // at most one label applies.
                            data.LineId = (int)dr[8];
                            data.LineIdName = string.Empty;
                            data.LineIdName = data.LineId == 0 ? "LIGNE 1" : data.LineIdName;
                            data.LineIdName = data.LineId == 1 ? "LIGNE 2" : data.LineIdName;
                            data.LineIdName = data.LineId == 2 ? "Cell A" : data.LineIdName;
                            data.LineIdName = data.LineId == 3 ? "Cell B" : data.LineIdName;

                            this.m_allList.Add(data);
                            // A missed call lands in both the missed and incoming views whatever
                            // its CallType. The other branches sort by type, so a row whose type
                            // is neither 0 nor 1 appears only in the all view.
                            if (data.IsMissedCall)
                            {
                                this.m_missedList.Add(data);
                                this.m_inList.Add(data);

                                if (!data.IsViewed)
                                {
                                    this.m_missedCount++;
                                }
                            }
                            else if (data.IsIncomingCall)
                            {
                                this.m_inList.Add(data);
                            }
                            else if (data.IsOutgoingCall)
                            {
                                this.m_outList.Add(data);
                            }
                        }
                    }

                    // After reading the newest 500 rows (ID descending), minID holds the ID of the
                    // last row read, the oldest kept one; every older row is deleted, so the table
                    // never grows past what was loaded. Example: IDs 1000 down to 501 are read,
                    // minID is 501, and rows with ID below 501 are removed. If the table is empty,
                    // minID stays 0 and nothing is deleted.
                    cmd.CommandText = "delete from InOutLog where ID<" + minID.ToString();
                    cmd.ExecuteNonQuery();
                }
            }

            // Set even when the table was empty, so later calls do not load again; a second load
            // would add every row to the lists twice.
            this.m_isLoaded = true;
        }

        /// <summary>
        /// Applies a contact's name and four numbers to the log. When isContactDeleted is false it
        /// renames matching rows in the table, and it always updates each loaded entry whose number
        /// equals one of the four, ignoring case. When name is empty or isContactDeleted is true,
        /// matched entries get the raw number as NumberType, so they draw and double-click as
        /// unlabelled.
        /// </summary>
        public void UpdateCallLogInfoBy(string name, string mobile, string office, string home, string other, bool isContactDeleted)
        {
            if (!isContactDeleted)
            {
                using (OleDbConnection conn = WidgetDBConnection.CreateDBConnection())
                {
                    using (OleDbCommand cmd = new OleDbCommand("Update InOutLog set CallerName=@p1 where CallNumber=@p2 or CallNumber=@p3 or CallNumber=@p4 or CallNumber=@p5", conn))
                    {
                        // An empty number is passed as NULL, which matches no row: calls without
                        // a number keep their name.
                        OleDbParameter param1 = new OleDbParameter("@p1", name);
                        cmd.Parameters.Add(param1);
                        OleDbParameter param2 = new OleDbParameter("@p2", string.IsNullOrEmpty(mobile) ? (object)DBNull.Value : mobile);
                        cmd.Parameters.Add(param2);
                        OleDbParameter param3 = new OleDbParameter("@p3", string.IsNullOrEmpty(office) ? (object)DBNull.Value : office);
                        cmd.Parameters.Add(param3);
                        OleDbParameter param4 = new OleDbParameter("@p4", string.IsNullOrEmpty(home) ? (object)DBNull.Value : home);
                        cmd.Parameters.Add(param4);
                        OleDbParameter param5 = new OleDbParameter("@p5", string.IsNullOrEmpty(other) ? (object)DBNull.Value : other);
                        cmd.Parameters.Add(param5);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            string numberTypeMobile = Resources.PhoneNodeMobile;
            string numberTypeOffice = Resources.PhoneNodeOffice;
            string numberTypeHome = Resources.PhoneNodeHome;
            string numberTypeOther = Resources.PhoneNodeOther;
            // Name is still written into matched entries on this path; only the labels fall back
            // to the numbers.
            if (string.IsNullOrEmpty(name) || isContactDeleted)
            {
                numberTypeMobile = mobile;
                numberTypeOffice = office;
                numberTypeHome = home;
                numberTypeOther = other;
            }

            foreach (PhoneLogData data in m_allList)
            {
                // Mobile is tested first, so a number shared by several fields gets the mobile
                // label. A call without a number matches none of the contact's empty fields.
                if (string.IsNullOrEmpty(data.PhoneNumber))
                    continue;
                if (data.PhoneNumber.Equals(mobile, StringComparison.InvariantCultureIgnoreCase))
                {
                    data.Name = name;
                    data.NumberType = numberTypeMobile;
                }
                else if (data.PhoneNumber.Equals(office, StringComparison.InvariantCultureIgnoreCase))
                {
                    data.Name = name;
                    data.NumberType = numberTypeOffice;
                }
                else if (data.PhoneNumber.Equals(home, StringComparison.InvariantCultureIgnoreCase))
                {
                    data.Name = name;
                    data.NumberType = numberTypeHome;
                }
                else if (data.PhoneNumber.Equals(other, StringComparison.InvariantCultureIgnoreCase))
                {
                    data.Name = name;
                    data.NumberType = numberTypeOther;
                }
            }
            // The updated entries are the same objects held in Items, so a repaint shows the new
            // text without rebuilding Items.
            this.Invalidate();
        }

        /// <summary>
        /// Compares m_currentList by reference with each view. Before the first ChangeModeTo it is
        /// null, and ALL is reported.
        /// </summary>
        public PhoneLogMode CurrentMode
        {
            get
            {
                if (this.m_currentList == this.m_missedList)
                {
                    return PhoneLogMode.MISSED;
                }
                if (this.m_currentList == this.m_inList)
                {
                    return PhoneLogMode.IN;
                }
                if (this.m_currentList == this.m_outList)
                {
                    return PhoneLogMode.OUT;
                }
                return PhoneLogMode.ALL;
            }
        }

        /// <summary>
        /// Loads on first use, points m_currentList at the chosen list and refills Items, then
        /// raises not-empty or empty by the unfiltered view size. Any search key in effect is
        /// dropped. An unknown mode keeps the previous m_currentList, but Items is still cleared
        /// and refilled from it.
        /// </summary>
        public void ChangeModeTo(PhoneLogMode mode)
        {
            if (!this.m_isLoaded)
            {
                this.loadData();
            }

            this.Items.Clear();
            if (mode == PhoneLogMode.ALL)
            {
                this.Items.AddRange(this.m_allList.ToArray());
                this.m_currentList = this.m_allList;
            }
            else if (mode == PhoneLogMode.IN)
            {
                this.Items.AddRange(this.m_inList.ToArray());
                this.m_currentList = this.m_inList;
            }
            else if (mode == PhoneLogMode.OUT)
            {
                this.Items.AddRange(this.m_outList.ToArray());
                this.m_currentList = this.m_outList;
            }
            else if (mode == PhoneLogMode.MISSED)
            {
                this.Items.AddRange(this.m_missedList.ToArray());
                this.m_currentList = this.m_missedList;
            }
            this.m_editBtn.Top = -100;
            // Search clears Items and refills them from m_currentList with the stored line filter,
            // so the shown list is always the filtered one. Passing the field itself works because
            // Search copies it before clearing.
            Search(string.Empty, this.m_lineIdFilterList);
            if (this.m_currentList != null)
            {
                if (this.m_currentList.Count > 0)
                {
                    this.OnCallLogNotEmpty();
                }
                else this.OnCallLogEmpty();
            }
        }

        /// <summary>
        /// All rows get the same height from RowHeight.
        /// </summary>
        private void PhoneLogView_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            e.ItemHeight = this.m_itemHeight;
        }

        /// <summary>
        /// Draws one row in two lines. The trimmed name sits at the left and the line label at the
        /// right of the first line. The number or its label sits at the left and the time at the
        /// right of the second. Vertical offsets add fixed pixels to the edit button's height,
        /// which is 20 as built. Example: the second-line number sits at row top plus 36 and the
        /// time at row top plus 38.
        /// </summary>
        private void DrawString(Graphics g, Font font, Brush brush, SizeF size, Rectangle rec, PhoneLogData value)
        {
            string name = value.Name;
            SizeF nameSize = g.MeasureString(name, font); 
            int cutLen = 0;
            // Trims the name two characters at a time until it fits in 180 pixels, then appends an
            // ellipsis. Each step cuts from the full name, so cutLen counts the total removed.
            while(nameSize.Width > 180)
            {
                cutLen += 2;
                name = value.Name.Substring(0, value.Name.Length - cutLen);
                nameSize = g.MeasureString(name, font);
            }
            name = cutLen > 0 ? name + "..." : name;
            g.DrawString(" " + name, font, brush, rec.X, rec.Y + 6);

            // size is the time width in m_lineNameFont, measured by DrawItem. The label starts 45
            // pixels to the left of where the time text starts. Example: row width 344 and time
            // width 100 put the label at x 199.
            g.DrawString(value.LineIdName, m_lineNameFont, brush, rec.Width - size.Width - 45, rec.Y + 8);
            string phoneNumDisplay = value.NumberType;
            // When NumberType equals the number, no label was found, so the number is shown
            // through ConstVariable.FormatNumber. Numbers longer than 20 characters are cut to
            // their first 20 first and get '...' added. Otherwise the label text replaces the
            // number on this line.
            if (value.PhoneNumber.Equals(value.NumberType))
            {
                if (value.PhoneNumber.Length > 20)
                    phoneNumDisplay = ConstVariable.FormatNumber(value.PhoneNumber.Substring(0, 20)) + "...";
                else
                    phoneNumDisplay = ConstVariable.FormatNumber(value.PhoneNumber);
            }
            g.DrawString(" " + phoneNumDisplay, font, brush, rec.X, (rec.Y + this.m_editBtn.Height) + 16);

            // Right-aligns the time with a 2-pixel margin: row width 344 and time width 100 give x
            // 242.
            g.DrawString(value.DateTime, m_lineNameFont, brush, rec.Width - size.Width - 2, rec.Y + this.m_editBtn.Height + 18);
        }

        /// <summary>
        /// Paints one row: alternating background (even indexes light gray, odd white), the blue
        /// selection fill when selected, the two lines of text and a direction icon. For the
        /// selected row it also places or hides the edit button. Indexes below 0, which the list
        /// passes when it is empty, draw nothing.
        /// </summary>
        private void PhoneLogView_DrawItem(object sender, DrawItemEventArgs e)
        {
            if ((e.Index >= 0) && (this.Items.Count > 0))
            {
                Brush rowBrush = Brushes.White;
                if (e.Index % 2 == 0)
                    rowBrush = Brushes.LightGray;
                
                PhoneLogData data = this.Items[e.Index] as PhoneLogData;
                if (data != null)
                {
                    e.DrawBackground(); 
                    e.Graphics.FillRectangle(rowBrush, e.Bounds);

                    // Text colour marks every missed call, viewed or not; only the icon below
                    // tells whether it was viewed.
                    Brush mainBrush = data.IsMissedCall ? new SolidBrush(Color.FromArgb(179, 0, 60)) : Brushes.Black;
                    SizeF dateTimeSize = e.Graphics.MeasureString(data.DateTime, m_lineNameFont);
                    if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                    {
                        e.Graphics.FillRectangle(this.selectedColor, e.Bounds);
                        this.DrawString(e.Graphics, e.Font, mainBrush, dateTimeSize, e.Bounds, data);
                        Rectangle bounds = e.Bounds;
                        // The button is shown only when clicks allow it, the whole row lies within
                        // the control's height and exactly one entry is selected. With several
                        // selected, or a row partly scrolled out, a visible button is hidden and
                        // the list repainted.
                        bool showEditBtn = this.m_allowShowEditBtn
                            && bounds.Y >= 0
                            && (bounds.Y + bounds.Height) <= this.Height
                            && this.SelectedItems.Count.Equals(1);
                        if (showEditBtn)
                        {
                            this.m_editBtn.Top = e.Bounds.Y + 6;
                            // Right-aligns the button with a 3-pixel margin: client width 344 and
                            // button width 40 give Left 301.
                            this.m_editBtn.Left = (this.ClientRectangle.Width - this.m_editBtn.Width) - 3;
                            this.m_editBtn.Visible = true;
                        }
                        else if (this.m_editBtn.Visible)
                        {
                            this.m_editBtn.Visible = false;
                            this.Invalidate();
                        }
                    }
                    else
                    {
                        this.DrawString(e.Graphics, e.Font, mainBrush, dateTimeSize, e.Bounds, data);
                        this.m_editBtn.Refresh();
                    }

                    // Outgoing calls get the outgoing icon. Incoming calls get the missed icon
                    // only while unviewed, so marking one viewed switches it to the plain incoming
                    // icon. Icon x is the client width minus the icon width minus two thirds of
                    // the time width. Example: 344, 16 and 90 give x 268.
                    if (data.IsOutgoingCall)
                    {
                        using (Bitmap icon = Resources.New_Call_Out_Icon)
                            e.Graphics.DrawImage(icon, ClientRectangle.Width - icon.Width - dateTimeSize.Width * 2 / 3, e.Bounds.Y + 4, icon.Width, icon.Height);
                    }
                    else if (!data.IsViewed && data.IsMissedCall)
                    {
                        using (Bitmap icon = Resources.New_Call_In_Missed_Icon)
                            e.Graphics.DrawImage(icon, ClientRectangle.Width - icon.Width - dateTimeSize.Width * 2 / 3, e.Bounds.Y + 4, icon.Width, icon.Height);
                    }
                    else
                        using (Bitmap icon = Resources.New_Call_In_Icon)
                            e.Graphics.DrawImage(icon, ClientRectangle.Width - icon.Width - dateTimeSize.Width * 2 / 3, e.Bounds.Y + 4, icon.Width, icon.Height);
                    e.DrawFocusRectangle();
                    // Only the missed-call brush was made for this row; the stock black one stays.
                    if (data.IsMissedCall)
                        mainBrush.Dispose();
                }
            }
        }

        /// <summary>
        /// Passes a newly added contact's node to ContactAdded, then renames the log entries for
        /// m_currentEditNumber to the node's text. It does nothing when no handler is set or node
        /// is null. m_currentEditNumber comes from the last edit-button click.
        /// </summary>
        public void AddContactEventHandler(TreeNode Node)
        {
            if ((this.ContactAdded != null) && (Node != null))
            {
                this.ContactAdded(Node);
                this.UpdateUnknownLogItems(Node.Text, this.m_currentEditNumber);
            }
        }

        /// <summary>
        /// Deletes the given entries' rows in batches of at most 51 IDs per statement, all on one
        /// connection. Each batch is a run of ' or ID=n' fragments placed after 'where ID=-1', so
        /// every fragment can begin with ' or'. Example: 120 entries give batches of 51, 51 and 18,
        /// and exactly 51 gives one batch and no empty one. Errors are shown in a message box after
        /// the lists were already changed by the caller.
        /// </summary>
        private void RemoveLogInDatabase(List<PhoneLogData> list)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                List<string> idList = new List<string>();
                int i = 0;
                foreach (PhoneLogData data in list)
                {                    
                    builder.Append(" or ID=");
                    builder.Append(data.ID.ToString());
                    i++;
                    if (i > 50)
                    {
                        i = 0;
                        idList.Add(builder.ToString());
                        builder.Remove(0, builder.Length);
                    }
                }
                if (i > 0)
                    idList.Add(builder.ToString());
                using (OleDbConnection conn = WidgetDBConnection.CreateDBConnection())
                {
                    foreach(string str in idList)
                    {
                        builder.Remove(0, builder.Length);
                        builder.Append("delete from InOutLog where ID=-1");
                        builder.Append(str);
                        using(OleDbCommand cmd = new OleDbCommand(builder.ToString(), conn))
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }
                     
                }

            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Removes the entry from the four lists and Items, hides the button and raises empty or
        /// not-empty. The row stays in the table until RemoveLogInDatabase runs for it; KeyUp uses
        /// this path for batch deletes.
        /// </summary>
        private void RemoveLogWithoutUpdateDatabase(object item)
        {
            PhoneLogData data = item as PhoneLogData;
            if (data != null)
            {
                this.m_allList.Remove(data);
                this.m_inList.Remove(data);
                this.m_outList.Remove(data);
                this.m_missedList.Remove(data);
                this.Items.Remove(data);
            }
            this.m_editBtn.Top = -100;
            if (this.m_currentList != null)
            {
                if (this.m_currentList.Count > 0)
                {
                    this.OnCallLogNotEmpty();
                }
                else this.OnCallLogEmpty();
            }
        }

        /// <summary>
        /// Removes the entry from the four lists and Items, then deletes its row by ID. Database
        /// errors are caught and ignored, so the in-memory removal stands either way. LogEditView
        /// also calls this through its remove event.
        /// </summary>
        public void RemoveLog(object item)
        {
            PhoneLogData data = item as PhoneLogData;
            if (data != null)
            {
                this.m_allList.Remove(data);
                this.m_inList.Remove(data);
                this.m_outList.Remove(data);
                this.m_missedList.Remove(data);
                this.Items.Remove(data);
            }
            this.m_editBtn.Top = -100;
            try
            {
                using (OleDbConnection conn = WidgetDBConnection.CreateDBConnection())
                {
                    using (OleDbCommand cmd = new OleDbCommand("delete from InOutLog where ID=" + data.ID.ToString(), conn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch
            { 
            }            
            if (this.m_currentList != null)
            {
                if (this.m_currentList.Count > 0)
                {
                    this.OnCallLogNotEmpty();
                }
                else this.OnCallLogEmpty();
            }
        }

        /// <summary>
        /// Records the selected entry's number, then opens a LogEditView for it. The view is added
        /// to this control's parent at (2, 40) and brought to the front, so the control must have a
        /// parent. The view's update, remove and contact-changed events lead back to
        /// UpdateUnknownLogItems, RemoveLog and UpdateCallLogInfoBy.
        /// </summary>
        private void m_editBtn_Click(object sender, EventArgs e)
        {
            if (this.SelectedItem != null)
            {
                PhoneLogData data = this.SelectedItem as PhoneLogData;
                this.m_currentEditNumber = data.PhoneNumber;
                LogEditView control = new LogEditView(data.Name, data.PhoneNumber, data.DateTime, data);
                control.OnUpdate += new LogEditView.Update(this.UpdateUnknownLogItems);                
                control.RemoveLogEvent += new LogEditView.RemoveLog(RemoveLog);
                // The last argument is true when the old name was empty. In that case the table is
                // not renamed and matched entries keep their numbers as labels.
                control.OnContactChanged += delegate(string old_name, string old_mobile, string old_office, string old_home, string old_other, string name, string mobile, string office, string home, string other)
                {
                    this.UpdateCallLogInfoBy(name, mobile, office, home, other, string.IsNullOrEmpty(old_name));
                };
                control.Top = 40;
                control.Left = 2;
                this.Parent.Controls.Add(control);
                control.BringToFront();
            }
        }

        /// <summary>
        /// Uses the node's text as the name and m_currentEditNumber as the number.
        /// </summary>
        private void UpdateUnknownLogItems(TreeNode node)
        {
            this.UpdateUnknownLogItems(node.Text, this.m_currentEditNumber);
        }

        /// <summary>
        /// Renames every shown entry with this number, ignoring case, clears its new-contact flag
        /// and sets its label from the contact table, then does the same for all matching rows in
        /// the table. Only Items is walked in memory, so entries outside the current view or hidden
        /// by the line filter are not changed here.
        /// </summary>
        private void UpdateUnknownLogItems(string contactName, string number)
        {
            string numberType = this.GetNumberTypeFromDB(contactName, number);
            foreach (PhoneLogData data in this.Items)
            {
                if (data.PhoneNumber.Equals(number, StringComparison.InvariantCultureIgnoreCase))
                {
                    data.IsNewContact = false;
                    data.Name = contactName;
                    data.NumberType = numberType;
                }
            }
            using (OleDbConnection conn = WidgetDBConnection.CreateDBConnection())
            {
                using (OleDbCommand cmd = new OleDbCommand("update InOutLog set CallerName=@p1,IsNewContact=0 where CallNumber=@p2", conn))
                {
                    OleDbParameter param1 = new OleDbParameter("@p1", contactName);
                    OleDbParameter param2 = new OleDbParameter("@p2", number);
                    cmd.Parameters.Add(param1);
                    cmd.Parameters.Add(param2);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Inserts an incoming call, settles its caller name, reads the newest row back and puts
        /// the entry at the head of the all and incoming lists. A missed call also goes to the
        /// missed list and raises the counter. Any failure is swallowed, and the empty or not-empty
        /// notice still runs afterwards.
        /// </summary>
        public void AddIncomingLog(string callerName, string number, byte lineId, bool isMissed)
        {
            if (!this.m_isLoaded)
            {
                this.loadData();
            }
            
            int i = isMissed ? 1 : 0;            
            PhoneLogData data;
            try
            {
                using (OleDbConnection conn = WidgetDBConnection.CreateDBConnection())
                {
                    // No VersionInfo columns are used, so the insert adds one log row per
                    // VersionInfo row. The caller name is taken from the first contact holding the
                    // number in any field, and is NULL if none does. IsNewContact is true when no
                    // contact holds it, and CallType 0 marks the call as incoming.
                    string cmdStr = "Insert into InOutLog(CallerName,CallNumber,CallType,IsNewContact,IsMissed,LineId) select (select top 1 ContactName from Contact where HomeNumber=@p1 or OfficeNumber=@p2 or MobileNumber=@p3 or OtherNumber=@p4),@p5,0,(select count(ID) from Contact where HomeNumber=@p1 or OfficeNumber=@p2 or MobileNumber=@p3 or OtherNumber=@p4)<=0,@p6,@p7 from VersionInfo";
                    using (OleDbCommand cmd = new OleDbCommand(cmdStr, conn))
                    {
                        OleDbParameter param1 = new OleDbParameter("@p1", number);
                        OleDbParameter param2 = new OleDbParameter("@p2", number);
                        OleDbParameter param3 = new OleDbParameter("@p3", number);
                        OleDbParameter param4 = new OleDbParameter("@p4", number);
                        OleDbParameter param5 = new OleDbParameter("@p5", number);
                        OleDbParameter param6 = new OleDbParameter("@p6", i);
                        OleDbParameter param7 = new OleDbParameter("@p7", lineId);
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);
                        cmd.Parameters.Add(param3);
                        cmd.Parameters.Add(param4);
                        cmd.Parameters.Add(param5);
                        cmd.Parameters.Add(param6);
                        cmd.Parameters.Add(param7);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();

                        if (string.IsNullOrEmpty(callerName))
                        {
                            // Without a caller name, the contact name found by the insert stays;
                            // a call without a number, or from one no contact holds, is unknown.
                            callerName = Resources.UnknownUserName;
                            cmd.CommandText = "select top 1 IsNewContact from InOutLog order by ID desc";
                            using (OleDbDataReader dr = cmd.ExecuteReader())
                            {
                                if (!string.IsNullOrEmpty(number) && dr.Read() && !(bool)dr[0])
                                    callerName = string.Empty;
                            }
                        }

                        if (!string.IsNullOrEmpty(callerName.Trim()))
                        {
                            // Overwrites the looked-up name on the newest row with the name
                            // supplied by the caller, or with the unknown-user text set above;
                            // this branch runs for any name that is not all spaces.
                            cmd.CommandText = "update InOutLog set CallerName=@p1 where ID=(select top 1 ID from InOutLog order by ID desc)";
                            cmd.Parameters.Clear();
                            param1 = new OleDbParameter("@p1", callerName);
                            cmd.Parameters.Add(param1);
                            cmd.Parameters.Add(param2);
                            cmd.ExecuteNonQuery();
                        }

                        cmd.Parameters.Clear();
                        // The newest row by ID is read back as the entry for this call, carrying
                        // the stored time and the final caller name.
                        cmd.CommandText = "select top 1 TheDateTime,CallerName,CallNumber,IsMissed,CallType,IsNewContact,ID,LineId from InOutLog order by ID desc";
                        using (OleDbDataReader dr = cmd.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                data = new PhoneLogData();
                                data.ID = (int)dr[6];
                                data.DateTime = ((DateTime)dr[0]).ToString("hh:mmtt    MM/dd");
                                data.Name = dr[1].ToString();

                                data.PhoneNumber = dr[2].ToString();
                                data.IsMissedCall = (bool)dr[3];
                                data.IsNewContact = (bool)dr[5];
                                byte callType = (byte)dr[4];
                                data.IsIncomingCall = 0 == callType;
                                data.IsOutgoingCall = 1 == callType;
                                // The label is looked up again in the contact table for the stored
                                // name and number.
                                data.NumberType = this.GetNumberTypeFromDB(data.Name, data.PhoneNumber);
                                data.LineId = (int)dr[7];
                                data.LineIdName = string.Empty;
                                data.LineIdName = data.LineId == 0 ? "LIGNE 1" : data.LineIdName;
                                data.LineIdName = data.LineId == 1 ? "LIGNE 2" : data.LineIdName;
                                data.LineIdName = data.LineId == 2 ? "Cell A" : data.LineIdName;
                                data.LineIdName = data.LineId == 3 ? "Cell B" : data.LineIdName;
                                // Inserting at index 0 keeps the newest-first order that loadData
                                // builds.
                                this.m_allList.Insert(0, data);
                                if (isMissed)
                                {
                                    this.m_missedList.Insert(0, data);
                                    this.m_inList.Insert(0, data);
                                    this.m_missedCount++;
                                }
                                else
                                    this.m_inList.Insert(0, data);
                                // Items are rebuilt from the current view and filtered again by
                                // Search with the stored line filter, so a search key in effect is
                                // dropped and the first row is selected.
                                if (this.m_currentList != null)
                                {
                                    this.Items.Clear();
                                    this.Items.AddRange(this.m_currentList.ToArray());
                                    this.Search(string.Empty, this.m_lineIdFilterList);
                                }
                            }
                        }
                    }
                }
             }
            catch
            {
            }
            this.m_editBtn.Top = -100;
            if (this.m_currentList != null)
            {                
                if (this.m_currentList.Count > 0)
                {
                    this.OnCallLogNotEmpty();
                }
                else this.OnCallLogEmpty();
            }
        }

        /// <summary>
        /// Records a dialled number: empty numbers are ignored. It inserts a row with CallType 1
        /// and the name of the first contact holding the number, reads it back to the head of the
        /// all and outgoing lists, then raises that contact's rank. Errors in the insert or
        /// read-back are swallowed.
        /// </summary>
        public void AddOutgoingLog(string number, byte lineId)
        {
            if (string.IsNullOrEmpty(number))
                return;
            if (!m_isLoaded)
            {
                this.loadData();
            }
            PhoneLogData data;
            try
            {
                using (OleDbConnection conn = WidgetDBConnection.CreateDBConnection())
                {
                    string name = string.Empty;
                    string cmdStr = "Insert into InOutLog(CallerName,CallNumber,CallType,IsNewContact,LineId) select (select top 1 ContactName from Contact where HomeNumber=@p1 or OfficeNumber=@p2 or MobileNumber=@p3 or OtherNumber=@p4),@p5,1,(select count(ID) from Contact where HomeNumber=@p1 or OfficeNumber=@p2 or MobileNumber=@p3 or OtherNumber=@p4)<=0,@p6 from VersionInfo";
                    using (OleDbCommand cmd = new OleDbCommand(cmdStr, conn))
                    {
                        OleDbParameter param1 = new OleDbParameter("@p1", number);
                        OleDbParameter param2 = new OleDbParameter("@p2", number);
                        OleDbParameter param3 = new OleDbParameter("@p3", number);
                        OleDbParameter param4 = new OleDbParameter("@p4", number);
                        OleDbParameter param5 = new OleDbParameter("@p5", number);
                        // OleDb fills placeholders by the order parameters are added, so this order
                        // must match the statement.
                        OleDbParameter param6 = new OleDbParameter("@p6", lineId);
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);
                        cmd.Parameters.Add(param3);
                        cmd.Parameters.Add(param4);
                        cmd.Parameters.Add(param5);
                        cmd.Parameters.Add(param6);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();

                        cmd.CommandText = "select top 1 TheDateTime,CallerName,CallNumber,IsMissed,CallType,IsNewContact,ID,LineId from InOutLog order by ID desc";
                        using (OleDbDataReader dr = cmd.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                data = new PhoneLogData();
                                data.ID = (int)dr[6];
                                data.DateTime = ((DateTime)dr[0]).ToString("hh:mmtt    MM/dd");
                                data.Name = dr[1].ToString();
                                name = data.Name;

                                data.PhoneNumber = dr[2].ToString();
                                data.IsMissedCall = (bool)dr[3];
                                data.IsNewContact = (bool)dr[5];
                                byte callType = (byte)dr[4];
                                data.IsIncomingCall = 0 == callType;
                                data.IsOutgoingCall = 1 == callType;
                                data.NumberType = this.GetNumberTypeFromDB(data.Name, data.PhoneNumber);
                                data.LineId = (int)dr[7];
                                data.LineIdName = string.Empty;
                                data.LineIdName = data.LineId == 0 ? "LIGNE 1" : data.LineIdName;
                                data.LineIdName = data.LineId == 1 ? "LIGNE 2" : data.LineIdName;
                                data.LineIdName = data.LineId == 2 ? "Cell A" : data.LineIdName;
                                data.LineIdName = data.LineId == 3 ? "Cell B" : data.LineIdName;
                                this.m_allList.Insert(0, data);
                                this.m_outList.Insert(0, data);
                                if (this.m_currentList != null)
                                {
                                    this.Items.Clear();
                                    this.m_editBtn.Top = -100;
                                    this.Items.AddRange(this.m_currentList.ToArray());

                                    this.Search(string.Empty, this.m_lineIdFilterList);
                               }
                            }
                        }
                    }

                    //update the ContactRank table
                    if (!string.IsNullOrEmpty(name))
                    {
                        // First tries to increment the rank of the newest contact with this name.
                        // When no row changes, it inserts a rank row starting at 1. If the update
                        // throws, isFailed stays false and no insert is tried.
                        bool isFailed = false;
                        using (OleDbCommand cmd = new OleDbCommand("update ContactRank set Rank=Rank+1 where ContactId = (select top 1 ID from Contact where ContactName=@p1 order by ID desc)", conn))
                        {
                            OleDbParameter param = new OleDbParameter("@p1", name);
                            cmd.Parameters.Add(param);
                            try
                            {
                                isFailed = cmd.ExecuteNonQuery() == 0;
                            }
                            catch
                            { }
                        }

                        if (isFailed)
                        {
                            using (OleDbCommand cmd = new OleDbCommand("insert into ContactRank(ContactId,Rank) select top 1 ID,1 from Contact where ContactName=@p1 order by ID desc", conn))
                            {
                                OleDbParameter param = new OleDbParameter("@p1", name);
                                cmd.Parameters.Add(param);
                                try
                                {
                                    cmd.ExecuteNonQuery();
                                }
                                catch
                                { }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            this.m_editBtn.Top = -100;
            if (this.m_currentList != null)
            {
                if (this.m_currentList.Count > 0)
                {
                    this.OnCallLogNotEmpty();
                }
                else this.OnCallLogEmpty();
            }
        }

        /// <summary>
        /// Works like the lookup overload but stores contactName as given. IsNewContact is true
        /// unless a contact with exactly that name holds the number in some field. An empty
        /// contactName falls back to the lookup overload.
        /// </summary>
        public void AddOutgoingLog(string number, string contactName,  byte lineId)
        {
            if (string.IsNullOrEmpty(number))
                return;

            if (string.IsNullOrEmpty(contactName))
            {
                AddOutgoingLog(number, lineId);
                return;
            }

            if (!m_isLoaded)
            {
                this.loadData();
            }
            PhoneLogData data;
            try
            {
                using (OleDbConnection conn = WidgetDBConnection.CreateDBConnection())
                {
                    string cmdStr = "Insert into InOutLog(CallerName,CallNumber,CallType,IsNewContact,LineId) select @p6,@p5,1,(select count(ID) from Contact where ContactName=@p6 and (HomeNumber=@p1 or OfficeNumber=@p2 or MobileNumber=@p3 or OtherNumber=@p4))<=0,@p7 from VersionInfo";
                    using (OleDbCommand cmd = new OleDbCommand(cmdStr, conn))
                    {
                        OleDbParameter param1 = new OleDbParameter("@p6", contactName);
                        OleDbParameter param2 = new OleDbParameter("@p1", number);
                        OleDbParameter param3 = new OleDbParameter("@p2", number);
                        OleDbParameter param4 = new OleDbParameter("@p3", number);
                        OleDbParameter param5 = new OleDbParameter("@p4", number);
                        OleDbParameter param6 = new OleDbParameter("@p5", number);
                        OleDbParameter param7 = new OleDbParameter("@p7", lineId);
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);
                        cmd.Parameters.Add(param3);
                        cmd.Parameters.Add(param4);
                        cmd.Parameters.Add(param5);
                        cmd.Parameters.Add(param6);
                        cmd.Parameters.Add(param7);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();

                        cmd.CommandText = "select top 1 TheDateTime,CallerName,CallNumber,IsMissed,CallType,IsNewContact,ID,LineId from InOutLog order by ID desc";
                        using (OleDbDataReader dr = cmd.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                data = new PhoneLogData();
                                data.ID = (int)dr[6];
                                data.DateTime = ((DateTime)dr[0]).ToString("hh:mmtt    MM/dd");
                                data.Name = dr[1].ToString();
                                // The stored name is the one used for the rank update below.
                                contactName = data.Name;

                                data.PhoneNumber = dr[2].ToString();
                                data.IsMissedCall = (bool)dr[3];
                                data.IsNewContact = (bool)dr[5];
                                byte callType = (byte)dr[4];
                                data.IsIncomingCall = 0 == callType;
                                data.IsOutgoingCall = 1 == callType;
                                data.NumberType = this.GetNumberTypeFromDB(data.Name, data.PhoneNumber);
                                data.LineId = (int)dr[7];
                                data.LineIdName = string.Empty;
                                data.LineIdName = data.LineId == 0 ? "LIGNE 1" : data.LineIdName;
                                data.LineIdName = data.LineId == 1 ? "LIGNE 2" : data.LineIdName;
                                data.LineIdName = data.LineId == 2 ? "Cell A" : data.LineIdName;
                                data.LineIdName = data.LineId == 3 ? "Cell B" : data.LineIdName;
                                this.m_allList.Insert(0, data);
                                this.m_outList.Insert(0, data);
                                if (this.m_currentList != null)
                                {
                                    this.Items.Clear();
                                    this.m_editBtn.Top = -100;
                                    this.Items.AddRange(this.m_currentList.ToArray());

                                    this.Search(string.Empty, this.m_lineIdFilterList);
                                }
                            }
                        }
                    }

                    //update the ContactRank table
                    if (!string.IsNullOrEmpty(contactName))
                    {
                        bool isFailed = false;
                        using (OleDbCommand cmd = new OleDbCommand("update ContactRank set Rank=Rank+1 where ContactId = (select top 1 ID from Contact where ContactName=@p1 order by ID desc)", conn))
                        {
                            OleDbParameter param = new OleDbParameter("@p1", contactName);
                            cmd.Parameters.Add(param);
                            try
                            {
                                isFailed = cmd.ExecuteNonQuery() == 0;
                            }
                            catch
                            { }
                        }

                        if (isFailed)
                        {
                            using (OleDbCommand cmd = new OleDbCommand("insert into ContactRank(ContactId,Rank) select top 1 ID,1 from Contact where ContactName=@p1 order by ID desc", conn))
                            {
                                OleDbParameter param = new OleDbParameter("@p1", contactName);
                                cmd.Parameters.Add(param);
                                try
                                {
                                    cmd.ExecuteNonQuery();
                                }
                                catch
                                { }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            this.m_editBtn.Top = -100;
            if (this.m_currentList != null)
            {
                if (this.m_currentList.Count > 0)
                {
                    this.OnCallLogNotEmpty();
                }
                else this.OnCallLogEmpty();
            }
        }
                                
        /// <summary>
        /// Marks one row viewed and lowers m_missedCount by one. It returns false if the update
        /// threw, leaving the count unchanged. It does not change the IsViewed flag of any loaded
        /// entry.
        /// </summary>
        private bool UpdateToViewed(int id)
        {
            bool result = false;
            try
            {
                using (OleDbConnection conn = WidgetDBConnection.CreateDBConnection())
                {
                    using (OleDbCommand cmd = new OleDbCommand("update InOutLog set IsViewed=1 where ID=@p1", conn))
                    {
                        OleDbParameter param = new OleDbParameter("@p1", id);
                        cmd.Parameters.Add(param);
                        cmd.ExecuteNonQuery();
                    }
                }
                this.m_missedCount--;

                result = true;
            }
            catch
            {}
            return result;
        }
                      
        /// <summary>
        /// Delete removes every selected entry. Up to two go through RemoveLog one by one. More
        /// than two are taken out of the lists while the control is hidden, and their rows are then
        /// deleted in batches by RemoveLogInDatabase once the control is shown again.
        /// </summary>
        private void PhoneLogView_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                int firstIndex = 0;
                // SelectedItems is copied first because each removal changes that collection, and
                // it cannot be walked while it changes.
                List<PhoneLogData> ItemList = new List<PhoneLogData>();
                foreach(PhoneLogData data in this.SelectedItems)
                {
                    ItemList.Add(data);
                }
                if (ItemList.Count > 0)
                {
                    if (ItemList.Count > MultipleDeleteNumber)
                    {
                        this.Visible = false;
                    }                    
                    // Position of the first selected entry, taken before any removal, is where the
                    // selection lands afterwards.
                    firstIndex = Items.IndexOf(ItemList[0]);
                    foreach(PhoneLogData p in ItemList)
                    {                        
                        if (ItemList.Count > MultipleDeleteNumber)
                        {
                            this.RemoveLogWithoutUpdateDatabase(p);
                        }
                        else
                        {
                            this.RemoveLog(p);
                        }                        
                    }
                    this.Visible = true;
                    // If an entry remains after position firstIndex, that position is selected,
                    // and it now holds the entry that followed the removed ones. Otherwise the
                    // last entry is selected. Example: 10 entries with rows 3 and 4 deleted leave
                    // 8, and since 7 > 3 row 3 is selected. Deleting rows 7 to 9 of 10 leaves 7, 6
                    // > 7 fails, and row 6 is selected.
                    if (this.Items.Count - 1 > firstIndex)
                    {
                        this.SelectedItems.Clear();
                        this.SelectedIndex = firstIndex;
                    }
                    else if (this.Items.Count > 0)
                    {
                        this.SelectedIndex = 0;
                        this.SelectedItems.Clear();
                        this.SelectedIndex = this.Items.Count - 1;
                    }
                }
                if (ItemList.Count > MultipleDeleteNumber)
                {
                    RemoveLogInDatabase(ItemList);
                }
                ItemList.Clear(); ItemList = null;
            }
        }

        /// <summary>
        /// Blocks the edit button until the Click that follows this press.
        /// </summary>
        private void PhoneLogView_MouseDown(object sender, MouseEventArgs e)
        {
            this.m_allowShowEditBtn = false;
        }

        private void PhoneLogView_Click(object sender, EventArgs e)
        {
            this.m_allowShowEditBtn = true;
        }

        /// <summary>
        /// Passes the selected number to GetPhoneNumber, with the entry's name only when a label
        /// was found, meaning NumberType differs from the number. An unlabelled entry passes an
        /// empty name.
        /// </summary>
        private void PhoneLogView_DoubleClick(object sender, EventArgs e)
        {
            if ((this.GetPhoneNumber != null) && (this.SelectedItem != null))
            {
                PhoneLogData selectItem = this.SelectedItem as PhoneLogData;
                if (selectItem.NumberType.Equals(selectItem.PhoneNumber))
                {
                    this.GetPhoneNumber(selectItem.PhoneNumber, string.Empty);
                }
                else this.GetPhoneNumber(selectItem.PhoneNumber, selectItem.Name);                               
            }
        }
    }
}
