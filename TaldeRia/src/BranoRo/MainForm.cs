/*
 * Builds the call manager window and links a USB HID base, the phone book and call log forms, four
 * incoming-call popups, the voice-recognition forms and a softphone control chosen from the
 * settings file. Base messages reach HandleBaseMessage through BeginInvoke, so they run on the UI
 * thread in the order they were queued. HandleBaseMessage dispatches each message by id into
 * per-line state arrays, the popups, the call log and the voice or softphone handlers. Those
 * arrays all have four slots, indexed by line id in LineNames order. Softphone control events go
 * through AfterSoftphoneEvent and are forwarded to the base as indications. Softphone requests
 * from the handset are checked against the control's state and answered with a confirmation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using UsbLibrary;
using VelvoNix;
using VelvoNix.VRControl;
using BranoRo.Properties;

namespace BranoRo
{
    /// <summary>
    /// The main window: creates the phone book, the call log, the base link, the incoming-call
    /// popups, the voice parts and the softphone control, and joins them.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Window message id handled in WndProc by showing, restoring and activating the window;
        /// any sender must post this same value.
        /// </summary>
        private const int WM_ACTIVEWINDOW = 0xFA0;
        /// <summary>
        /// Display names of the four lines; a name's index is the line id exchanged with the base,
        /// and every four-slot array below uses the same order. ShowBaseStatus treats ids 0-1 as
        /// fixed lines and 2-3 as cell lines.
        /// </summary>
        private static readonly string[] LineNames = { "LIGNE 1", "LIGNE 2", "CELL A", "CELL B" };

        private PhoneBookForm m_phoneBookForm;
        private CallLogForm m_callLogForm;
        private UsbHidPort m_usbHidPort;
        private QuadarixController m_quadarix;
        /// <summary>
        /// One incoming-call popup per line id; each popup's Tag holds its line as a byte so the
        /// shared callbacks can tell which line they act on.
        /// </summary>
        private LandlinePopupForm[] m_popups = new LandlinePopupForm[4];
        private VR_Form m_vrForm;
        private VRMessageForm m_vrMessageForm;
        private VAController m_vaController;
        private IMControl m_imControl;

        private Label[] m_lineLabels = new Label[4];
        private LinkLabel[] m_missedLabels = new LinkLabel[4];
        /// <summary>
        /// Last call status reported by the base for each line; it drives the label text, the hold
        /// button caption, the hold/unhold choice and whether typed digits are sent as DTMF.
        /// </summary>
        private CALL_STATUS[] m_callStatus = new CALL_STATUS[4];
        /// <summary>
        /// Set on a line's first RING_ON and cleared when the line connects (logged as answered) or
        /// rings off (logged as missed); it decides which of the two is logged.
        /// </summary>
        private bool[] m_ringing = new bool[4];
        /// <summary>
        /// Caller name and number of the call now ringing on each line, reset on the first ring and
        /// filled in by caller ID, then written to the call log.
        /// </summary>
        private string[] m_callerName = new string[4];
        private string[] m_callerNumber = new string[4];

        /// <summary>
        /// Sets up the controls, then creates the parts in a fixed order: line labels, phone book
        /// and call log, popups, voice, softphone, and last the USB base link. The handlers that
        /// talk to the base read m_quadarix only when they run.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            this.Text = "VALDARIX Softphone Call Manager";
            m_callBtn.Text = Resources.CallBtnName;
            m_answerBtn.Text = Resources.AnswerBtnName;
            m_endBtn.Text = Resources.DropBtnName;
            m_holdBtn.Text = Resources.PSTN_HOLD_BTN;
            m_lineCombo.Items.AddRange(LineNames);
            for (byte i = 0; i < 4; i++)
            {
                m_callStatus[i] = CALL_STATUS.LINE_FREE;
                m_lineLabels[i] = new Label { Left = 10, Top = 60 + i * 22, Width = 220, Height = 20 };
                // Tag holds the line id boxed as a byte; m_missedLabel_LinkClicked unboxes it as
                // byte, so it must stay a byte.
                m_missedLabels[i] = new LinkLabel { Left = 235, Top = 60 + i * 22, Width = 170, Height = 20, Tag = i, Visible = false };
                m_missedLabels[i].LinkClicked += m_missedLabel_LinkClicked;
                Controls.Add(m_lineLabels[i]);
                Controls.Add(m_missedLabels[i]);
            }
            // Must come before the ShowLine loop: ShowLine compares each line with SelectedLine,
            // which casts SelectedIndex to byte, and an unselected combo (-1) would give 255.
            m_lineCombo.SelectedIndex = 0;
            // Every line starts as LINE_FREE, so each label first shows the idle text.
            for (int i = 0; i < 4; i++)
                ShowLine(i);

            // The phone book comes first: it loads the database that the call log reads.
            m_phoneBookForm = new PhoneBookForm();
            m_callLogForm = new CallLogForm();
            m_phoneBookForm.OnContactSelected = ContactSelected;
            m_callLogForm.OnContactSelected = ContactSelected;
            m_phoneBookForm.OnContactChanged = PhoneBookContactChanged;
            // The call log reaches the phone book only through these delegates, to look up, update
            // and add contacts.
            m_callLogForm.GlobalMethodOfGetContactTreeNode = m_phoneBookForm.GetContactTreeNode;
            m_callLogForm.GlobalMethodOfUpdateContact = m_phoneBookForm.UpdateContact;
            m_callLogForm.GlobalMethodOfAddContact = m_phoneBookForm.AddContact;
            // Viewing missed calls in the log recounts the missed-call links under each line.
            m_callLogForm.OnMissedCallViewed = delegate { UpdateMissedCalls(); };

            for (int i = 0; i < 4; i++)
            {
                LandlinePopupForm popup = new LandlinePopupForm(LineNames[i], Resources.FlashBG, true);
                // Stored as a boxed byte because PopupLine unboxes it as byte; an int here would
                // make that cast throw.
                popup.Tag = (byte)i;
                // The buttons of each popup send the request for that popup's own line, found
                // through its Tag.
                popup.Answer = delegate(object s) { m_quadarix.SEND_PC_ANSWER_CALL_REQ(PopupLine(s)); };
                popup.Drop = delegate(object s) { m_quadarix.SEND_PC_REJECT_CALL_REQ(PopupLine(s)); };
                // The ringer-mute request takes no line id, so every popup sends the same request.
                popup.Silent = delegate(object s) { m_quadarix.SEND_PC_RINGER_MUTE_REQ(); };
                popup.Flash = delegate(object s) { m_quadarix.SEND_PC_SWAP_CALL_REQ(PopupLine(s)); };
                m_popups[i] = popup;
            }

            Voice.VoicePath = Application.ExecutablePath;
            m_vaController = new VAController(this);
            m_vaController.Prepare();
            m_vrForm = new VR_Form();
            m_vrForm.Visible = false;
            // The recognition form is a hidden child of this window, which JoinVoice relies on for
            // its handle.
            Controls.Add(m_vrForm);
            m_vrMessageForm = new VRMessageForm();
            JoinVoice();

            // A setting value of 1 picks LyncIMControl. Any other value, or a settings file that
            // cannot be read, picks CyvotraIMControl.
            if (ReadSoftphoneProgramItem() == 1)
                m_imControl = new LyncIMControl();
            else
                m_imControl = new CyvotraIMControl();
            m_imControl.Dock = DockStyle.Fill;
            m_softphonePanel.Controls.Add(m_imControl);
            // Lync attaches in its own Load handler; the Cyvotra control waits to be told.
            JoinSoftphone();
            // LoadCyvotra runs only after JoinSoftphone has attached the handlers, so no early
            // event is missed.
            if (m_imControl is CyvotraIMControl)
                ((CyvotraIMControl)m_imControl).LoadCyvotra();

            m_usbHidPort = new UsbHidPort();
            m_quadarix = new QuadarixController(m_usbHidPort);
            // Each message is queued with BeginInvoke, so the controller's thread does not wait
            // and HandleBaseMessage runs on the UI thread.
            m_quadarix.DataHandler = delegate(byte[] data) { BeginInvoke(new HandleData(HandleBaseMessage), data); };
            // BeginInvoke needs the window handle; the device is first checked in MainForm_Load,
            // after the handle exists.
            m_usbHidPort.OnSpecifiedDeviceArrived += delegate { BeginInvoke(new MethodInvoker(DeviceArrived)); };
            m_usbHidPort.OnSpecifiedDeviceRemoved += delegate { BeginInvoke(new MethodInvoker(DeviceRemoved)); };
            // Raw received data is passed to the controller on the thread that raised the event;
            // only what the controller hands to DataHandler reaches the UI.
            m_usbHidPort.OnDataRecieved += delegate(object sender, DataRecievedEventArgs args) { m_quadarix.HandleReceivedData(args); };
            m_statusLabel.Text = Resources.BaseNotConnected;
            // Shows the missed, unviewed calls already held by the call log before any base
            // message arrives.
            UpdateMissedCalls();
        }

        public void SetInitPosition(int x, int y)
        {
            // Manual placement only takes effect if this is called before the form is first shown.
            StartPosition = FormStartPosition.Manual;
            Location = new Point(x, y);
        }

        protected override void WndProc(ref Message m)
        {
            // The message is still passed to base.WndProc after the window is brought forward.
            if (m.Msg == WM_ACTIVEWINDOW)
            {
                Show();
                WindowState = FormWindowState.Normal;
                Activate();
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Reads the softphone choice from the settings XML. Any failure returns 0: a missing file,
        /// a missing Content/m_softphoneProgramItem node or text that is not a number.
        /// </summary>
        private static int ReadSoftphoneProgramItem()
        {
            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(ConstVariable.GetSettingPath());
                return int.Parse(xDoc.SelectSingleNode("Content/m_softphoneProgramItem").InnerText);
            }
            catch
            {
                return 0;
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Starts the device check only once the form is loading, so the arrival handler's
            // BeginInvoke has a handle to post to.
            m_usbHidPort.CheckDevicePresent();
        }

        private byte SelectedLine
        {
            // Relies on the combo always having a selection; index -1 would become 255 here.
            get { return (byte)m_lineCombo.SelectedIndex; }
        }

        private static string OneLine(string text)
        {
            // Makes multi-line resource text fit one label: each "\r" is removed and each "\n"
            // becomes a space, so "A\r\nB" gives "A B".
            return text.Replace("\r", string.Empty).Replace("\n", " ");
        }

        private static byte PopupLine(object popup)
        {
            // Popup callbacks pass the popup itself as the sender; its Tag was set to the line id
            // as a byte.
            return (byte)((Form)popup).Tag;
        }

        #region base link
        private void DeviceArrived()
        {
            m_statusLabel.Text = string.Empty;
            // Asks for the base status and each line's call status, so the labels are rebuilt from
            // the base's replies.
            m_quadarix.SEND_PC_BASE_STATUS_REQ();
            // A base that was away tells the state of each line, and learns the softphone's.
            for (byte i = 0; i < 4; i++)
                m_quadarix.SEND_PC_CALL_STATUS_REQ(i);
            IMControl.ControlStatus status = m_imControl.IMControlStatus;
            // Only logout, not installed and invalid count as unavailable; idle, ringing and
            // in-call states all report SP_AVAILABLE.
            bool available = status != IMControl.ControlStatus.LOGOUT && status != IMControl.ControlStatus.NOT_INSTALL && status != IMControl.ControlStatus.INVALID;
            m_quadarix.SEND_PC_SOFTPHONE_STATUS_IND(SoftphoneType, available ? SP_AVAIL.SP_AVAILABLE : SP_AVAIL.SP_NOT_AVAILABLE);
        }

        private void DeviceRemoved()
        {
            m_statusLabel.Text = Resources.BaseNotConnected;
        }

        private void HandleBaseMessage(byte[] data)
        {
            // The id is read from the message itself (bytes 4-5, as the controller reads it): by
            // the time this runs on the UI thread, CurrentMessageId may already be the next one's.
            PC_MESSAGE_ID id = (PC_MESSAGE_ID)BitConverter.ToUInt16(data, 4);
            // Ids not listed in the switch are ignored.
            switch (id)
            {
                case PC_MESSAGE_ID.PC_BASE_STATUS_CFM:
                    PC_BASE_STATUS_CFM_T cfm = (PC_BASE_STATUS_CFM_T)QuadarixController.ArrayToStruct(typeof(PC_BASE_STATUS_CFM_T), data);
                    ShowBaseStatus(cfm.bs_status, new LINE_STATUS[] { cfm.pstn1_status, cfm.pstn2_status, cfm.cella_status, cfm.cellb_status });
                    break;
                case PC_MESSAGE_ID.PC_BASE_STATUS_IND:
                    PC_BASE_STATUS_IND_T ind = (PC_BASE_STATUS_IND_T)QuadarixController.ArrayToStruct(typeof(PC_BASE_STATUS_IND_T), data);
                    ShowBaseStatus(ind.bs_status, new LINE_STATUS[] { ind.pstn1_status, ind.pstn2_status, ind.cella_status, ind.cellb_status });
                    break;
                case PC_MESSAGE_ID.PC_CALL_STATUS_IND:
                    PC_CALL_STATUS_IND_T callInd = (PC_CALL_STATUS_IND_T)QuadarixController.ArrayToStruct(typeof(PC_CALL_STATUS_IND_T), data);
                    // An indication carries all four lines at once and each line is set in turn,
                    // so an answered ringing line is logged in its own SetCallStatus call.
                    SetCallStatus(0, callInd.pstn1_call_status);
                    SetCallStatus(1, callInd.pstn2_call_status);
                    SetCallStatus(2, callInd.cella_call_status);
                    SetCallStatus(3, callInd.cellb_call_status);
                    break;
                case PC_MESSAGE_ID.PC_CALL_STATUS_CFM:
                    PC_CALL_STATUS_CFM_T callCfm = (PC_CALL_STATUS_CFM_T)QuadarixController.ArrayToStruct(typeof(PC_CALL_STATUS_CFM_T), data);
                    // The confirmation names a single line; SetCallStatus drops ids above 3.
                    SetCallStatus(callCfm.line_id, callCfm.status);
                    break;
                case PC_MESSAGE_ID.PC_CALL_CFM:
                    PC_CALL_CFM_T callReqCfm = (PC_CALL_CFM_T)QuadarixController.ArrayToStruct(typeof(PC_CALL_CFM_T), data);
                    // Only a failed call request changes the UI; a successful one leaves the
                    // status label as it is.
                    if (callReqCfm.result != BOOL.CMW_TRUE)
                        m_statusLabel.Text = Resources.LINE_MSG_FAIL_MAKE_CALL;
                    break;
                case PC_MESSAGE_ID.PC_RING_IND:
                    PC_RING_IND_T ring = (PC_RING_IND_T)QuadarixController.ArrayToStruct(typeof(PC_RING_IND_T), data);
                    Ring(ring.line_id, ring.status, ring.ringer_mute_available == BOOL.CMW_TRUE);
                    break;
                case PC_MESSAGE_ID.PC_CALLER_ID_IND:
                    PC_CALLER_ID_IND_T cid = (PC_CALLER_ID_IND_T)QuadarixController.ArrayToStruct(typeof(PC_CALLER_ID_IND_T), data);
                    CallerId(cid.line_id, QuadarixController.ConvertByteAryToString(cid.name), QuadarixController.ConvertByteAryToString(cid.number));
                    break;
                case PC_MESSAGE_ID.PC_CALL_WAITING_IND:
                    PC_CALL_WAITING_IND_T waiting = (PC_CALL_WAITING_IND_T)QuadarixController.ArrayToStruct(typeof(PC_CALL_WAITING_IND_T), data);
                    // Uses the same phone book, caller-ID name and unknown-name fallback as an
                    // ordinary caller ID.
                    string waitingName = CallerName(QuadarixController.ConvertByteAryToString(waiting.name), QuadarixController.ConvertByteAryToString(waiting.number));
                    Rectangle area = Screen.PrimaryScreen.WorkingArea;
                    LandlinePopupForm popup = m_popups[waiting.line_id];
                    // The popup text is the name and the number on two lines. The popup sits at
                    // the bottom-right of the primary screen's working area, its left edge one
                    // popup width in from the right.
                    popup.CallWaiting(waitingName + "\n" + QuadarixController.ConvertByteAryToString(waiting.number), area.Bottom, area.Right - popup.Width);
                    break;
                case PC_MESSAGE_ID.PC_OUTCALL_DIALINFO_IND:
                    PC_OUTCALL_DIALINFO_IND_T dial = (PC_OUTCALL_DIALINFO_IND_T)QuadarixController.ArrayToStruct(typeof(PC_OUTCALL_DIALINFO_IND_T), data);
                    string dialNumber = QuadarixController.ConvertByteAryToString(dial.number);
                    // Calls dialled on the handset are logged here, under the phone book name or
                    // an empty name.
                    m_callLogForm.AddOutgoingLog(dialNumber, ContactName(dialNumber), dial.line_id);
                    break;
                case PC_MESSAGE_ID.PC_VOICE_RECOG_SESSION_START_REQ:
                    // The handset asked for the session, so StartVoiceDial(true) confirms it and
                    // the result is later reported back by EndVoiceDial.
                    StartVoiceDial(true);
                    break;
                case PC_MESSAGE_ID.PC_VOICE_RECOG_SESSION_STOP_REQ:
                    StopVoiceDial();
                    break;
                case PC_MESSAGE_ID.PC_SOFTPHONE_CALL_REQ:
                case PC_MESSAGE_ID.PC_SOFTPHONE_ANSWER_CALL_REQ:
                case PC_MESSAGE_ID.PC_SOFTPHONE_REJECT_CALL_REQ:
                case PC_MESSAGE_ID.PC_SOFTPHONE_END_CALL_REQ:
                case PC_MESSAGE_ID.PC_SOFTPHONE_DTMF_REQ:
                    // The five softphone requests share one handler, which checks the softphone
                    // state and confirms each request.
                    HandleSoftphoneRequest(id, data);
                    break;
            }
        }

        private void ShowBaseStatus(BASE_STATUS baseStatus, LINE_STATUS[] lines)
        {
            // Any base status other than idle or busy shows the active text.
            string text = baseStatus == BASE_STATUS.BS_IDLE ? Resources.IDLE_MSG : baseStatus == BASE_STATUS.BS_BUSY ? Resources.BUSY_MSG : Resources.ACTIVE_MSG;
            m_statusLabel.Text = OneLine(text);
            for (int i = 0; i < 4; i++)
            {
                // Lines reported available or busy show their call state. Any other status
                // replaces the label with a no-line message: fixed-line text for ids 0-1, cell
                // text for ids 2-3.
                if (lines[i] == LINE_STATUS.AVAILABLE || lines[i] == LINE_STATUS.BUSY)
                    ShowLine(i);
                else
                    m_lineLabels[i].Text = LineNames[i] + ": " + (i < 2 ? Resources.LINE_MSG_NO_PSTN_LINE : Resources.LINE_MSG_NO_CELL_PHONE);
            }
        }

        private void SetCallStatus(byte line, CALL_STATUS status)
        {
            // Line ids above 3 would run past the four-slot arrays, so they are dropped.
            if (line > 3) return;
            // A ringing line that gets connected was answered, from here or from a handset.
            if (m_ringing[line] && status == CALL_STATUS.LINE_CONNECTED)
            {
                m_ringing[line] = false;
                m_popups[line].Hide();
                // Logged as answered (missed = false) with the name and number caught while the
                // line rang.
                m_callLogForm.AddIncomingLog(m_callerName[line], m_callerNumber[line], line, false);
            }
            m_callStatus[line] = status;
            // The status is stored before ShowLine so the label and hold caption reflect it.
            ShowLine(line);
        }

        private void ShowLine(int line)
        {
            string text;
            switch (m_callStatus[line])
            {
                case CALL_STATUS.LINE_RINGING: text = Resources.LINE_MSG_INCOMING_CALL; break;
                case CALL_STATUS.LINE_CALLSETUP: text = Resources.LINE_MSG_CALLING; break;
                case CALL_STATUS.LINE_CONNECTED: text = Resources.LINE_MSG_ON_CALL; break;
                case CALL_STATUS.LINE_HELD: text = Resources.LINE_MSG_ON_HOLD; break;
                case CALL_STATUS.LINE_CONF: text = Resources.LINE_MSG_ON_CONFERENCE; break;
                // LINE_FREE and any status not listed show the idle text on one line.
                default: text = OneLine(Resources.IDLE_MSG); break;
            }
            m_lineLabels[line].Text = LineNames[line] + ": " + text;
            // Only the selected line drives the hold button, which reads Resume while that line is
            // held.
            if (line == SelectedLine)
                m_holdBtn.Text = m_callStatus[line] == CALL_STATUS.LINE_HELD ? Resources.ResumeBtn : Resources.PSTN_HOLD_BTN;
        }

        private void Ring(byte line, RING_STATUS status, bool muteAvailable)
        {
            // Line ids above 3 are dropped, as in SetCallStatus.
            if (line > 3) return;
            LandlinePopupForm popup = m_popups[line];
            if (status == RING_STATUS.RING_ON)
            {
                // Ring indications can repeat while one call rings. Only the first resets the
                // caller fields and pauses the media players; later ones refresh the mute button
                // and the popup.
                bool first = !m_ringing[line];
                if (first)
                {
                    m_ringing[line] = true;
                    m_callerName[line] = Resources.UnknownUserName;
                    m_callerNumber[line] = string.Empty;
                }
                // The popup's ringer button follows what the base says about muting on each ring
                // indication.
                if (muteAvailable)
                    popup.EnableIncomingRingerBtn();
                else
                    popup.DisableIncomingRingerBtn();
                Rectangle area = Screen.PrimaryScreen.WorkingArea;
                popup.ShowMySelf(Resources.LINE_MSG_INCOMING_CALL, area.Bottom, area.Right - popup.Width);
                // Last, as the popup must show even where pausing a player throws (no COM under Mono).
                if (first)
                {
                    IMControl.StopWindowMediaPlayer();
                    IMControl.StopiTune();
                }
            }
            else if (m_ringing[line])
            {
                // Stopped ringing without being answered: a missed call.
                m_ringing[line] = false;
                popup.Hide();
                // Logged as missed (missed = true); the missed-call links are then recounted.
                m_callLogForm.AddIncomingLog(m_callerName[line], m_callerNumber[line], line, true);
                UpdateMissedCalls();
            }
        }

        private void CallerId(byte line, string name, string number)
        {
            // Line ids above 3 are dropped.
            if (line > 3) return;
            // Fills the fields that SetCallStatus or Ring later write to the log; the popup text
            // becomes the name and the number on two lines.
            m_callerNumber[line] = number;
            m_callerName[line] = CallerName(name, number);
            m_popups[line].UpdateMySelf(m_callerName[line] + "\n" + number);
            // Announcing the caller and listening for a voice command start only when a caller ID
            // arrives, not on the ring itself.
            VoiceRing(line);
        }

        /// <summary>
        /// The phone book's name for the number, else the caller-ID name, else "Unknown".
        /// </summary>
        private string CallerName(string callerIdName, string number)
        {
            // Phone book name first, e.g. a number stored in the phone book shows the stored name
            // even when caller ID sends another. With no contact and an empty caller-ID name, the
            // result is UnknownUserName.
            string name = ContactName(number);
            if (!string.IsNullOrEmpty(name)) return name;
            return string.IsNullOrEmpty(callerIdName) ? Resources.UnknownUserName : callerIdName;
        }

        private string ContactName(string number)
        {
            // A result equal to the number counts as no contact and gives an empty string, so
            // callers can test with IsNullOrEmpty.
            string name = m_phoneBookForm.GetContactName(number);
            return name == number ? string.Empty : name;
        }

        private void PlaceCall(byte line, string number)
        {
            // An empty number sends nothing and logs nothing; m_callBtn_Click trims the box first,
            // so a box of spaces is ignored too.
            if (string.IsNullOrEmpty(number)) return;
            m_quadarix.SEND_PC_CALL_REQ(line, number);
            // Logged as soon as the request is sent, whatever the later PC_CALL_CFM says.
            m_callLogForm.AddOutgoingLog(number, ContactName(number), line);
        }
        #endregion base link

        #region phone book and call log
        private void ContactSelected(string name, string number)
        {
            // Picking a contact in either form puts the number in the box and dials it at once on
            // the selected line.
            m_numberBox.Text = number;
            PlaceCall(SelectedLine, number);
        }

        private void PhoneBookContactChanged(string old_name, string old_mobile, string old_office, string old_home, string old_other, string name, string mobile, string office, string home, string other)
        {
            // A deleted contact arrives with an empty old name.
            m_callLogForm.UpdateCallLogInfoBy(name, mobile, office, home, other, string.IsNullOrEmpty(old_name));
        }

        private void UpdateMissedCalls()
        {
            for (byte i = 0; i < 4; i++)
            {
                // Counts come from the call log per line id, so each link shows only that line's
                // unviewed missed calls.
                int count = m_callLogForm.GetMissedUnviewedCallNumber(i);
                // Exactly one call uses the singular text; any other count is formatted into
                // NumberOfMissedCalls, e.g. 3. A count of zero hides the link.
                m_missedLabels[i].Text = count == 1 ? Resources.OneMissedCalls : string.Format(Resources.NumberOfMissedCalls, count);
                m_missedLabels[i].Visible = count > 0;
            }
        }

        private void m_missedLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shown first: the first Load opens the All tab and would undo the chosen line.
            m_callLogForm.Show();
            // The link's Tag is the line id as a byte, set in the constructor.
            m_callLogForm.ChooseLine((byte)((Control)sender).Tag);
        }
        #endregion phone book and call log

        #region voice
        /// <summary>
        /// True while a session started by the handset is open. EndVoiceDial reports the result to
        /// the base only while it is set, then clears it.
        /// </summary>
        private bool m_vrFromHandset;
        /// <summary>
        /// Chosen by voice command; when set, voice-dialled calls go to the softphone instead of a
        /// line.
        /// </summary>
        private bool m_vrPcMode;
        /// <summary>
        /// Line whose caller was last announced by VoiceRing; the answer and reject voice commands
        /// act on it, not on the selected line.
        /// </summary>
        private byte m_vrRingLine;
        // The voice-dialled call waits out the 3-second cancel of VRMessageForm.
        private Timer m_vrCallTimer = new Timer { Interval = 3000 };
        /// <summary>
        /// The pending voice-dialled call, stored by VoiceCall and read by DialVoiceCall when the
        /// timer fires.
        /// </summary>
        private string m_vrName, m_vrNumber, m_vrType;
        private VR_RESULT m_vrResult;

        private void JoinVoice()
        {
            // Mono runs Invoke on the calling thread for a control without a handle, and a hidden
            // child gets none: made here, recognition results come back on the UI thread.
            IntPtr vrHandle = m_vrForm.Handle;
            // The prompt and recognizer threads wait on this window (Invoke): they go with it.
            Disposed += delegate { m_vrForm.Stop(); m_vaController.StopPlaySound(); };
            m_vrForm.OnPlaySound = delegate(string text) { m_vaController.PlayVoice(text); };
            m_vrForm.GetTypesFromContactName = m_phoneBookForm.GetTypeListFromContactName;
            // Several matching names are shown in the message form so the user can pick one;
            // GetPhoneNumber below handles that choice.
            m_vrForm.OnNamesReturnFromVREngine = delegate(string[] names) { m_vrMessageForm.SetPhoneContact(names); m_vrMessageForm.Show(); };
            // Answer and reject act on m_vrRingLine, the line whose caller was announced.
            m_vrForm.OnAnswer = delegate { m_quadarix.SEND_PC_ANSWER_CALL_REQ(m_vrRingLine); };
            m_vrForm.OnMute = delegate { m_quadarix.SEND_PC_RINGER_MUTE_REQ(); };
            m_vrForm.OnReject = delegate { m_quadarix.SEND_PC_REJECT_CALL_REQ(m_vrRingLine); };
            m_vrForm.OnSayCallerName = delegate { SayCallerName(m_vrRingLine); };
            m_vrForm.OnCancelIncoming = delegate { m_vrForm.Stop(); };
            m_vrForm.OnCancelOutgoing = CancelVoiceDial;
            m_vrForm.OnCancelNotRecognized = CancelVoiceDial;
            m_vrForm.NoPhoneRecord = delegate(string name)
            {
                // Speaks the name followed by the cancel prompt, then ends the session as a
                // failure with no number.
                m_vaController.PlayVoice(ConstVariable.ToVRName(name) + "\n" + Voice.CancelVoiceCommand);
                EndVoiceDial(VR_RESULT.FAIL, string.Empty);
            };
            // The number is looked up from the recognised name and the spoken number type, then
            // goes through the delayed VoiceCall path.
            m_vrForm.OnPhoneCall = delegate(string name, string type) { VoiceCall(name, m_phoneBookForm.GetPhoneContactNumber(name, type), type, VR_RESULT.DIAL); };
            m_vrForm.OnRedial = VoiceRedial;
            m_vrForm.OnPcMode = delegate { SwitchVoiceMode(true, Voice.PcMode, Voice.ChangeToPcMode); };
            m_vrForm.OnPhoneMode = delegate { SwitchVoiceMode(false, Voice.PhoneMode, Voice.ChangeToPhoneMode); };
            // The user picked one name from the message form; recognition stops and the call takes
            // the same 3-second path.
            m_vrMessageForm.GetPhoneNumber += delegate(string number, string name)
            {
                m_vrForm.Stop();
                VoiceCall(name, number, m_phoneBookForm.GetContactTypeName(number, name), VR_RESULT.DIAL);
            };
            // Cancelling during the wait stops the timer, so DialVoiceCall never runs for this
            // call.
            m_vrMessageForm.CancelVR = delegate
            {
                m_vrCallTimer.Stop();
                m_vrForm.Stop();
                EndVoiceDial(VR_RESULT.FAIL, string.Empty);
            };
            // The timer stops itself on its first tick, so each VoiceCall dials at most once.
            m_vrCallTimer.Tick += delegate { m_vrCallTimer.Stop(); DialVoiceCall(); };
        }

        /// <summary>
        /// A ringing line with a caller ID: says who calls, then listens for a command.
        /// </summary>
        private void VoiceRing(byte line)
        {
            // Saved before listening starts, so a later answer or reject command targets this
            // line.
            m_vrRingLine = line;
            SayCallerName(line);
            m_vrForm.StartVoiceRecord(VR_TYPE.IncomingCommand);
        }

        private void SayCallerName(byte line)
        {
            // The announcement uses the caller name stored for the line and the phone book's type
            // name for the number.
            m_vaController.PlayCallFrom(m_callerName[line], m_phoneBookForm.GetContactTypeName(m_callerNumber[line], m_callerName[line]));
        }

        /// <summary>
        /// Voice dialling, from the voice button or from the handset (its session request).
        /// </summary>
        private void StartVoiceDial(bool fromHandset)
        {
            // Only a session requested by the handset expects a start confirmation.
            if (fromHandset)
                m_quadarix.SEND_PC_VOICE_RECOG_SESSION_START_CFM(BOOL.CMW_TRUE);
            m_vrFromHandset = fromHandset;
            m_vrMessageForm.ChangeToInstructionMode();
            m_vrMessageForm.Show();
            m_vaController.PlaySayCommand();
            // Phone book recognition; its results come back through the OnPhoneCall, OnRedial,
            // mode and cancel callbacks set in JoinVoice.
            m_vrForm.StartVoiceRecord(VR_TYPE.PhoneBook);
        }

        /// <summary>
        /// The handset ends its session: nothing more is heard or dialled, and the base is told so.
        /// </summary>
        private void StopVoiceDial()
        {
            // The timer is stopped first, so a pending voice-dialled call is never placed after
            // the session ends.
            m_vrCallTimer.Stop();
            m_vrForm.Stop();
            m_vrMessageForm.Hide();
            m_vrFromHandset = false;
            // Unlike EndVoiceDial, this confirms the stop request and sends no stop indication.
            m_quadarix.SEND_PC_VOICE_RECOG_SESSION_STOP_CFM(BOOL.CMW_TRUE);
        }

        private void m_voiceBtn_Click(object sender, EventArgs e)
        {
            StartVoiceDial(false);
        }

        private void VoiceCall(string name, string number, string type, VR_RESULT result)
        {
            m_vrName = name;
            m_vrNumber = number;
            m_vrType = type;
            m_vrResult = result;
            // Shows the name and number being called while the 3-second timer runs.
            m_vrMessageForm.CallingIdentify(Resources.LINE_MSG_CALLING + "\n" + name + "\n" + number);
            m_vrMessageForm.Show();
            m_vrCallTimer.Start();
        }

        /// <summary>
        /// PC mode sends the call to the softphone when it is idle; otherwise the base dials it on the
        /// chosen line, told by the handset's session end or by a call request.
        /// </summary>
        private void DialVoiceCall()
        {
            // Three outcomes: a handset session in phone mode hands the number and result to the
            // base through EndVoiceDial. In PC mode the session ends as a failure and the
            // softphone dials, only if idle. A session started from the voice button in phone mode
            // places the call on the selected line.
            bool baseDials = m_vrFromHandset && !m_vrPcMode;
            EndVoiceDial(baseDials ? m_vrResult : VR_RESULT.FAIL, baseDials ? m_vrNumber : string.Empty);
            if (m_vrPcMode)
            {
                // When the softphone is not idle, nothing is dialled.
                if (m_imControl.IMControlStatus == IMControl.ControlStatus.IDLE)
                    m_imControl.Call(m_vrNumber, m_vrName, m_vrType);
            }
            else if (!baseDials)
                PlaceCall(SelectedLine, m_vrNumber);
        }

        private void EndVoiceDial(VR_RESULT result, string number)
        {
            m_vrMessageForm.Hide();
            if (m_vrFromHandset)
                m_quadarix.SEND_PC_VOICE_RECOG_STOP_IND(result, (ushort)(result == VR_RESULT.FAIL ? 0 : 1), SelectedLine, number);
            m_vrFromHandset = false;
        }

        private void CancelVoiceDial()
        {
            m_vaController.PlayVoice(Voice.CancelVoiceCommand);
            EndVoiceDial(VR_RESULT.FAIL, string.Empty);
        }

        private void VoiceRedial()
        {
            // Asks the log for its most recent entry; the first element is used as the number to
            // redial.
            string[] recent = m_callLogForm.GetRecentLog(1);
            if (recent.Length == 0)
            {
                // An empty log speaks a prompt and ends the session as a failure.
                m_vaController.PlayVoice(Voice.RedialEmpty);
                EndVoiceDial(VR_RESULT.FAIL, string.Empty);
                return;
            }
            // Redial goes through the same delayed VoiceCall path, marked as REDIAL.
            string name = ContactName(recent[0]);
            VoiceCall(name, recent[0], m_phoneBookForm.GetContactTypeName(recent[0], name), VR_RESULT.REDIAL);
        }

        private void SwitchVoiceMode(bool pcMode, string samePrompt, string changePrompt)
        {
            // Speaks the "already in this mode" prompt when the mode does not change, else the
            // change prompt; either way the session then ends.
            m_vaController.PlayVoice(m_vrPcMode == pcMode ? samePrompt : changePrompt);
            m_vrPcMode = pcMode;
            EndVoiceDial(VR_RESULT.FAIL, string.Empty);
        }
        #endregion voice

        #region softphone
        private void JoinSoftphone()
        {
            m_spAnswerBtn.Text = Resources.SoftPhoneButtonAnswer;
            m_spDeclineBtn.Text = Resources.SoftPhoneButtonDecline;
            m_spEndBtn.Text = Resources.SoftPhoneButtonEnd;
            m_spHoldBtn.Text = Resources.SoftPhoneButtonHold;
            m_spResumeBtn.Text = Resources.SoftPhoneButtonResume;
            m_spCallBtn.Text = Resources.SoftPhoneCall;
            // A missing client shows "Not Installed" rather than nothing.
            m_imControl.CanVisualAlert = true;
            // A new message updates the board and the buttons together.
            m_imControl.OnMessageUpdate = delegate { AfterSoftphoneEvent(ShowSoftphone); };
            // A hold changes the state without a message update; the control only repaints.
            m_imControl.Invalidated += delegate { AfterSoftphoneEvent(ShowSoftphoneButtons); };
            // Softphone availability, ringing and call-state changes are forwarded to the base as
            // indications tagged with SoftphoneType.
            m_imControl.OnImControlAvailable = delegate { AfterSoftphoneEvent(delegate { m_quadarix.SEND_PC_SOFTPHONE_STATUS_IND(SoftphoneType, SP_AVAIL.SP_AVAILABLE); }); };
            m_imControl.OnLogout = delegate { AfterSoftphoneEvent(delegate { m_quadarix.SEND_PC_SOFTPHONE_STATUS_IND(SoftphoneType, SP_AVAIL.SP_NOT_AVAILABLE); }); };
            // SoftphoneRinging reads the control's current call, so it runs after the event (see
            // AfterSoftphoneEvent).
            m_imControl.OnIncomingCallRinging = delegate { AfterSoftphoneEvent(SoftphoneRinging); };
            m_imControl.OnIncomingCallRefused = delegate { AfterSoftphoneEvent(delegate { m_quadarix.SEND_PC_SOFTPHONE_RING_IND(SoftphoneType, RING_STATUS.RING_OFF); }); };
            m_imControl.OnIncomingCallExpired = delegate { AfterSoftphoneEvent(delegate { m_quadarix.SEND_PC_SOFTPHONE_RING_IND(SoftphoneType, RING_STATUS.RING_EXPIRE); }); };
            m_imControl.OnOutgoingCallRouting = delegate { AfterSoftphoneEvent(delegate { m_quadarix.SEND_PC_SOFTPHONE_CALL_STATUS_IND(SoftphoneType, CALL_STATUS.LINE_CALLSETUP); }); };
            m_imControl.OnCallStarted = delegate { AfterSoftphoneEvent(delegate { m_quadarix.SEND_PC_SOFTPHONE_CALL_STATUS_IND(SoftphoneType, CALL_STATUS.LINE_CONNECTED); }); };
            m_imControl.OnCallEnded = delegate { AfterSoftphoneEvent(delegate { m_quadarix.SEND_PC_SOFTPHONE_CALL_STATUS_IND(SoftphoneType, CALL_STATUS.LINE_FREE); }); };
        }

        private SP_TYPE SoftphoneType
        {
            // Decided by the control's class, chosen once in the constructor from the settings
            // file.
            get { return m_imControl is LyncIMControl ? SP_TYPE.LYNC : SP_TYPE.CYVOTRA; }
        }

        /// <summary>
        /// Runs work on the UI thread once the control has finished with its event: Lync raises some
        /// notifications on its own threads, and Cyvotra takes the ringing call as its current call
        /// only after raising the notification. Before the window exists, work runs at once.
        /// </summary>
        private void AfterSoftphoneEvent(MethodInvoker work)
        {
            // BeginInvoke needs a handle, so before the window exists the work runs directly on
            // the calling thread.
            if (IsHandleCreated)
                BeginInvoke(work);
            else
                work();
        }

        private void ShowSoftphone()
        {
            // Copies the control's pending message onto its board, then refreshes the buttons.
            m_imControl.MessageBoard = m_imControl.PendingMessage;
            ShowSoftphoneButtons();
        }

        private void ShowSoftphoneButtons()
        {
            IMControl.ControlStatus status = m_imControl.IMControlStatus;
            // Each button is visible only in the state where its action applies, e.g. RINGING
            // shows only Answer and Decline.
            m_spCallBtn.Visible = status == IMControl.ControlStatus.IDLE;
            m_spAnswerBtn.Visible = status == IMControl.ControlStatus.RINGING;
            m_spDeclineBtn.Visible = status == IMControl.ControlStatus.RINGING;
            m_spHoldBtn.Visible = status == IMControl.ControlStatus.ONCALL;
            m_spResumeBtn.Visible = status == IMControl.ControlStatus.ONHOLD;
            m_spEndBtn.Visible = status == IMControl.ControlStatus.CALING || status == IMControl.ControlStatus.ONCALL || status == IMControl.ControlStatus.ONHOLD;
        }

        /// <summary>
        /// The far end of the softphone's current call: its display name, and its number (for Lync
        /// the URI without its scheme, "tel:+331..." giving "+331...").
        /// </summary>
        private void SoftphoneCaller(out string displayName, out string number)
        {
            if (m_imControl is LyncIMControl)
            {
                Microsoft.Lync.Model.Conversation.Conversation conversation = (Microsoft.Lync.Model.Conversation.Conversation)((LyncIMControl)m_imControl).CurrentObject;
                // The second participant of the conversation is taken as the far end.
                Microsoft.Lync.Model.Contact contact = conversation.Participants[1].Contact;
                displayName = contact.GetContactInformation(Microsoft.Lync.Model.ContactInformationType.DisplayName).ToString();
                // Keeps the text after the first colon: "sip:name@host" gives "name@host". A URI
                // with no colon gives IndexOf -1, so the whole URI is kept.
                number = contact.Uri.Substring(contact.Uri.IndexOf(':') + 1);
            }
            else
            {
                CYVOTRA4COMLib.Call call = (CYVOTRA4COMLib.Call)((CyvotraIMControl)m_imControl).CurrentObject;
                displayName = call.PartnerDisplayName;
                number = call.PartnerHandle;
            }
        }

        private void SoftphoneRinging()
        {
            string displayName, number;
            SoftphoneCaller(out displayName, out number);
            // The phone book name is preferred over the softphone's display name, as for landline
            // callers.
            string name = CallerName(displayName, number);
            // Ring on is sent before the caller ID, then the media players are paused and the
            // caller is announced.
            m_quadarix.SEND_PC_SOFTPHONE_RING_IND(SoftphoneType, RING_STATUS.RING_ON);
            m_quadarix.SEND_PC_SOFTPHONE_CALLER_ID_IND(SoftphoneType, name, number);
            IMControl.StopWindowMediaPlayer();
            IMControl.StopiTune();
            m_vaController.PlayCallFrom(name, m_phoneBookForm.GetContactTypeName(number, name));
        }

        private void CallSoftphone(string number)
        {
            // The call is placed under the phone book name and type for the number, or an empty
            // name when there is no contact.
            string name = ContactName(number);
            m_imControl.Call(number, name, m_phoneBookForm.GetContactTypeName(number, name));
        }

        /// <summary>
        /// The handset's softphone requests. Each is carried out only in the state it needs, and its
        /// confirmation says whether it was.
        /// </summary>
        private void HandleSoftphoneRequest(PC_MESSAGE_ID id, byte[] data)
        {
            // The state is read once; each request below runs only in the state it needs.
            IMControl.ControlStatus status = m_imControl.IMControlStatus;
            bool ok;
            switch (id)
            {
                case PC_MESSAGE_ID.PC_SOFTPHONE_CALL_REQ:
                    ok = status == IMControl.ControlStatus.IDLE;
                    if (ok)
                    {
                        PC_SOFTPHONE_CALL_REQ_T call = (PC_SOFTPHONE_CALL_REQ_T)QuadarixController.ArrayToStruct(typeof(PC_SOFTPHONE_CALL_REQ_T), data);
                        CallSoftphone(QuadarixController.ConvertByteAryToString(call.number));
                    }
                    // A confirmation is always sent, true when the request was carried out and
                    // false when the state did not allow it.
                    m_quadarix.SEND_PC_SOFTPHONE_CALL_CFM(ok ? BOOL.CMW_TRUE : BOOL.CMW_FALSE);
                    break;
                case PC_MESSAGE_ID.PC_SOFTPHONE_ANSWER_CALL_REQ:
                    ok = status == IMControl.ControlStatus.RINGING;
                    if (ok)
                        m_imControl.Take();
                    m_quadarix.SEND_PC_SOFTPHONE_ANSWER_CALL_CFM(ok ? BOOL.CMW_TRUE : BOOL.CMW_FALSE);
                    break;
                case PC_MESSAGE_ID.PC_SOFTPHONE_REJECT_CALL_REQ:
                    ok = status == IMControl.ControlStatus.RINGING;
                    if (ok)
                        m_imControl.Drop();
                    m_quadarix.SEND_PC_SOFTPHONE_REJECT_CALL_CFM(ok ? BOOL.CMW_TRUE : BOOL.CMW_FALSE);
                    break;
                case PC_MESSAGE_ID.PC_SOFTPHONE_END_CALL_REQ:
                    // Ending is allowed while calling, on a call or on hold, the same states in
                    // which the End button is shown.
                    ok = status == IMControl.ControlStatus.CALING || status == IMControl.ControlStatus.ONCALL || status == IMControl.ControlStatus.ONHOLD;
                    if (ok)
                        m_imControl.Drop();
                    m_quadarix.SEND_PC_SOFTPHONE_END_CALL_CFM(ok ? BOOL.CMW_TRUE : BOOL.CMW_FALSE);
                    break;
                case PC_MESSAGE_ID.PC_SOFTPHONE_DTMF_REQ:
                    // DTMF is sent only during a connected call, not while the call is held.
                    ok = status == IMControl.ControlStatus.ONCALL;
                    if (ok)
                    {
                        PC_SOFTPHONE_DTMF_REQ_T dtmf = (PC_SOFTPHONE_DTMF_REQ_T)QuadarixController.ArrayToStruct(typeof(PC_SOFTPHONE_DTMF_REQ_T), data);
                        m_imControl.SendDTMF(QuadarixController.ConvertByteAryToString(dtmf.digit));
                    }
                    m_quadarix.SEND_PC_SOFTPHONE_DTMF_CFM(ok ? BOOL.CMW_TRUE : BOOL.CMW_FALSE);
                    break;
            }
        }

        private void m_spAnswerBtn_Click(object sender, EventArgs e)
        {
            // The buttons call the control directly; ShowSoftphoneButtons keeps visible only those
            // valid for the current state.
            m_imControl.Take();
        }

        private void m_spDropBtn_Click(object sender, EventArgs e)
        {
            m_imControl.Drop();
        }

        private void m_spHoldBtn_Click(object sender, EventArgs e)
        {
            m_imControl.Hold();
        }

        private void m_spResumeBtn_Click(object sender, EventArgs e)
        {
            m_imControl.ResumeCall();
        }

        private void m_spCallBtn_Click(object sender, EventArgs e)
        {
            // A blank box places no softphone call.
            string number = m_numberBox.Text.Trim();
            if (number.Length > 0)
                CallSoftphone(number);
        }
        #endregion softphone

        #region buttons
        private void m_callBtn_Click(object sender, EventArgs e)
        {
            // Dials the trimmed box text on the selected line; PlaceCall ignores an empty number.
            PlaceCall(SelectedLine, m_numberBox.Text.Trim());
        }

        private void m_answerBtn_Click(object sender, EventArgs e)
        {
            byte line = SelectedLine;
            for (byte i = 0; i < 4; i++)
                if (m_ringing[i]) { line = i; break; }
            m_quadarix.SEND_PC_ANSWER_CALL_REQ(line);
        }

        private void m_endBtn_Click(object sender, EventArgs e)
        {
            // Ends only the selected line's call.
            m_quadarix.SEND_PC_END_CALL_REQ(SelectedLine);
        }

        private void m_holdBtn_Click(object sender, EventArgs e)
        {
            // Toggles on the last status the base reported for the selected line; the caption
            // changes only when a new status arrives.
            if (m_callStatus[SelectedLine] == CALL_STATUS.LINE_HELD)
                m_quadarix.SEND_PC_UNHOLD_LINE_REQ(SelectedLine);
            else
                m_quadarix.SEND_PC_HOLD_LINE_REQ(SelectedLine);
        }

        private void m_numberBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits typed while the chosen line is in a call go to the base as DTMF.
            if (m_callStatus[SelectedLine] == CALL_STATUS.LINE_CONNECTED && "0123456789*#".IndexOf(e.KeyChar) >= 0)
                m_quadarix.SEND_PC_DTMF_REQ(SelectedLine, e.KeyChar.ToString());
        }

        private void m_lineCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refreshes the newly selected line, which also sets the hold button caption for it.
            ShowLine(SelectedLine);
        }

        private void m_phoneBookBtn_Click(object sender, EventArgs e)
        {
            // Activate brings the form to the front even when it is already shown.
            m_phoneBookForm.Show();
            m_phoneBookForm.Activate();
        }

        private void m_callLogBtn_Click(object sender, EventArgs e)
        {
            // Activate brings the log to the front even when it is already shown.
            m_callLogForm.Show();
            m_callLogForm.Activate();
        }
        #endregion buttons
    }
}
