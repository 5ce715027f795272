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
        private const int WM_ACTIVEWINDOW = 0xFA0;
        private static readonly string[] LineNames = { "LIGNE 1", "LIGNE 2", "CELL A", "CELL B" };

        private PhoneBookForm m_phoneBookForm;
        private CallLogForm m_callLogForm;
        private UsbHidPort m_usbHidPort;
        private QuadarixController m_quadarix;
        private LandlinePopupForm[] m_popups = new LandlinePopupForm[4];
        private VR_Form m_vrForm;
        private VRMessageForm m_vrMessageForm;
        private VAController m_vaController;
        private IMControl m_imControl;

        private Label[] m_lineLabels = new Label[4];
        private LinkLabel[] m_missedLabels = new LinkLabel[4];
        private CALL_STATUS[] m_callStatus = new CALL_STATUS[4];
        private bool[] m_ringing = new bool[4];
        private string[] m_callerName = new string[4];
        private string[] m_callerNumber = new string[4];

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
                m_missedLabels[i] = new LinkLabel { Left = 235, Top = 60 + i * 22, Width = 170, Height = 20, Tag = i, Visible = false };
                m_missedLabels[i].LinkClicked += m_missedLabel_LinkClicked;
                Controls.Add(m_lineLabels[i]);
                Controls.Add(m_missedLabels[i]);
            }
            m_lineCombo.SelectedIndex = 0;
            for (int i = 0; i < 4; i++)
                ShowLine(i);

            // The phone book comes first: it loads the database that the call log reads.
            m_phoneBookForm = new PhoneBookForm();
            m_callLogForm = new CallLogForm();
            m_phoneBookForm.OnContactSelected = ContactSelected;
            m_callLogForm.OnContactSelected = ContactSelected;
            m_phoneBookForm.OnContactChanged = PhoneBookContactChanged;
            m_callLogForm.GlobalMethodOfGetContactTreeNode = m_phoneBookForm.GetContactTreeNode;
            m_callLogForm.GlobalMethodOfUpdaateContact = m_phoneBookForm.UpdateContact;
            m_callLogForm.GlobalMethodOfAddContact = m_phoneBookForm.AddContact;
            m_callLogForm.OnMissedCallViewed = delegate { UpdateMissedCalls(); };

            for (int i = 0; i < 4; i++)
            {
                LandlinePopupForm popup = new LandlinePopupForm(LineNames[i], Resources.FlashBG, true);
                popup.Tag = (byte)i;
                popup.Answer = delegate(object s) { m_quadarix.SEND_PC_ANSWER_CALL_REQ(PopupLine(s)); };
                popup.Drop = delegate(object s) { m_quadarix.SEND_PC_REJECT_CALL_REQ(PopupLine(s)); };
                popup.Silent = delegate(object s) { m_quadarix.SEND_PC_RINGER_MUTE_REQ(); };
                popup.Flash = delegate(object s) { m_quadarix.SEND_PC_SWAP_CALL_REQ(PopupLine(s)); };
                m_popups[i] = popup;
            }

            Voice.VoicePath = Application.ExecutablePath;
            m_vaController = new VAController(this);
            m_vaController.Prepare();
            m_vrForm = new VR_Form();
            m_vrForm.Visible = false;
            Controls.Add(m_vrForm);
            m_vrMessageForm = new VRMessageForm();

            if (ReadSoftphoneProgramItem() == 1)
                m_imControl = new LyncIMControl();
            else
                m_imControl = new CyvotraIMControl();
            m_imControl.Dock = DockStyle.Fill;
            m_softphonePanel.Controls.Add(m_imControl);
            // Lync attaches in its own Load handler; the Cyvotra control waits to be told.
            if (m_imControl is CyvotraIMControl)
                ((CyvotraIMControl)m_imControl).LoadCyvotra();

            m_usbHidPort = new UsbHidPort();
            m_quadarix = new QuadarixController(m_usbHidPort);
            m_quadarix.DataHandler = delegate(byte[] data) { BeginInvoke(new HandleData(HandleBaseMessage), data); };
            m_usbHidPort.OnSpecifiedDeviceArrived += delegate { BeginInvoke(new MethodInvoker(DeviceArrived)); };
            m_usbHidPort.OnSpecifiedDeviceRemoved += delegate { BeginInvoke(new MethodInvoker(DeviceRemoved)); };
            m_usbHidPort.OnDataRecieved += delegate(object sender, DataRecievedEventArgs args) { m_quadarix.HandleReceivedData(args); };
            m_statusLabel.Text = Resources.BaseNotConnected;
            UpdateMissedCalls();
        }

        public void SetInitPosition(int x, int y)
        {
            StartPosition = FormStartPosition.Manual;
            Location = new Point(x, y);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_ACTIVEWINDOW)
            {
                Show();
                WindowState = FormWindowState.Normal;
                Activate();
            }
            base.WndProc(ref m);
        }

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
            m_usbHidPort.CheckDevicePresent();
        }

        private byte SelectedLine
        {
            get { return (byte)m_lineCombo.SelectedIndex; }
        }

        private static string OneLine(string text)
        {
            return text.Replace("\r", string.Empty).Replace("\n", " ");
        }

        private static byte PopupLine(object popup)
        {
            return (byte)((Form)popup).Tag;
        }

        #region base link
        private void DeviceArrived()
        {
            m_statusLabel.Text = string.Empty;
            m_quadarix.SEND_PC_BASE_STATUS_REQ();
        }

        private void DeviceRemoved()
        {
            m_statusLabel.Text = Resources.BaseNotConnected;
        }

        private void HandleBaseMessage(byte[] data)
        {
            switch ((PC_MESSAGE_ID)m_quadarix.CurrentMessageId)
            {
                case PC_MESSAGE_ID.PC_BASE_STATUS_CFM:
                    PC_BASE_STATUS_CFM_T cfm = (PC_BASE_STATUS_CFM_T)QuadarixController.ArryToStruct(typeof(PC_BASE_STATUS_CFM_T), data);
                    ShowBaseStatus(cfm.bs_status, new LINE_STATUS[] { cfm.pstn1_status, cfm.pstn2_status, cfm.cella_status, cfm.cellb_status });
                    break;
                case PC_MESSAGE_ID.PC_BASE_STATUS_IND:
                    PC_BASE_STATUS_IND_T ind = (PC_BASE_STATUS_IND_T)QuadarixController.ArryToStruct(typeof(PC_BASE_STATUS_IND_T), data);
                    ShowBaseStatus(ind.bs_status, new LINE_STATUS[] { ind.pstn1_status, ind.pstn2_status, ind.cella_status, ind.cellb_status });
                    break;
                case PC_MESSAGE_ID.PC_CALL_STATUS_IND:
                    PC_CALL_STATUS_IND_T callInd = (PC_CALL_STATUS_IND_T)QuadarixController.ArryToStruct(typeof(PC_CALL_STATUS_IND_T), data);
                    SetCallStatus(0, callInd.pstn1_call_status);
                    SetCallStatus(1, callInd.pstn2_call_status);
                    SetCallStatus(2, callInd.cella_call_status);
                    SetCallStatus(3, callInd.cellb_call_status);
                    break;
                case PC_MESSAGE_ID.PC_CALL_STATUS_CFM:
                    PC_CALL_STATUS_CFM_T callCfm = (PC_CALL_STATUS_CFM_T)QuadarixController.ArryToStruct(typeof(PC_CALL_STATUS_CFM_T), data);
                    SetCallStatus(callCfm.line_id, callCfm.status);
                    break;
                case PC_MESSAGE_ID.PC_CALL_CFM:
                    PC_CALL_CFM_T callReqCfm = (PC_CALL_CFM_T)QuadarixController.ArryToStruct(typeof(PC_CALL_CFM_T), data);
                    if (callReqCfm.result != BOOL.CMW_TRUE)
                        m_statusLabel.Text = Resources.LINE_MSG_FAIL_MAKE_CALL;
                    break;
                case PC_MESSAGE_ID.PC_RING_IND:
                    PC_RING_IND_T ring = (PC_RING_IND_T)QuadarixController.ArryToStruct(typeof(PC_RING_IND_T), data);
                    Ring(ring.line_id, ring.status, ring.ringer_mute_available == BOOL.CMW_TRUE);
                    break;
                case PC_MESSAGE_ID.PC_CALLER_ID_IND:
                    PC_CALLER_ID_IND_T cid = (PC_CALLER_ID_IND_T)QuadarixController.ArryToStruct(typeof(PC_CALLER_ID_IND_T), data);
                    CallerId(cid.line_id, QuadarixController.ConvertByteAryToString(cid.name), QuadarixController.ConvertByteAryToString(cid.number));
                    break;
                case PC_MESSAGE_ID.PC_CALL_WAITING_IND:
                    PC_CALL_WAITING_IND_T waiting = (PC_CALL_WAITING_IND_T)QuadarixController.ArryToStruct(typeof(PC_CALL_WAITING_IND_T), data);
                    string waitingName = CallerName(QuadarixController.ConvertByteAryToString(waiting.name), QuadarixController.ConvertByteAryToString(waiting.number));
                    Rectangle area = Screen.PrimaryScreen.WorkingArea;
                    LandlinePopupForm popup = m_popups[waiting.line_id];
                    popup.CallWaiting(waitingName + "\n" + QuadarixController.ConvertByteAryToString(waiting.number), area.Bottom, area.Right - popup.Width);
                    break;
                case PC_MESSAGE_ID.PC_OUTCALL_DIALINFO_IND:
                    PC_OUTCALL_DIALINFO_IND_T dial = (PC_OUTCALL_DIALINFO_IND_T)QuadarixController.ArryToStruct(typeof(PC_OUTCALL_DIALINFO_IND_T), data);
                    string dialNumber = QuadarixController.ConvertByteAryToString(dial.number);
                    m_callLogForm.AddOutgoingLog(dialNumber, ContactName(dialNumber), dial.line_id);
                    break;
            }
        }

        private void ShowBaseStatus(BASE_STATUS baseStatus, LINE_STATUS[] lines)
        {
            string text = baseStatus == BASE_STATUS.BS_IDLE ? Resources.IDLE_MSG : baseStatus == BASE_STATUS.BS_BUSY ? Resources.BUSY_MSG : Resources.ACTIVE_MSG;
            m_statusLabel.Text = OneLine(text);
            for (int i = 0; i < 4; i++)
            {
                if (lines[i] == LINE_STATUS.AVAILABLE || lines[i] == LINE_STATUS.BUSY)
                    ShowLine(i);
                else
                    m_lineLabels[i].Text = LineNames[i] + ": " + (i < 2 ? Resources.LINE_MSG_NO_PSTN_LINE : Resources.LINE_MSG_NO_CELL_PHONE);
            }
        }

        private void SetCallStatus(byte line, CALL_STATUS status)
        {
            if (line > 3) return;
            // A ringing line that gets connected was answered, from here or from a handset.
            if (m_ringing[line] && status == CALL_STATUS.LINE_CONNECTED)
            {
                m_ringing[line] = false;
                m_popups[line].Hide();
                m_callLogForm.AddIncomingLog(m_callerName[line], m_callerNumber[line], line, false);
            }
            m_callStatus[line] = status;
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
                default: text = OneLine(Resources.IDLE_MSG); break;
            }
            m_lineLabels[line].Text = LineNames[line] + ": " + text;
            if (line == SelectedLine)
                m_holdBtn.Text = m_callStatus[line] == CALL_STATUS.LINE_HELD ? Resources.ResumeBtn : Resources.PSTN_HOLD_BTN;
        }

        private void Ring(byte line, RING_STATUS status, bool muteAvailable)
        {
            if (line > 3) return;
            LandlinePopupForm popup = m_popups[line];
            if (status == RING_STATUS.RING_ON)
            {
                if (!m_ringing[line])
                {
                    m_ringing[line] = true;
                    m_callerName[line] = Resources.UnknownUserName;
                    m_callerNumber[line] = string.Empty;
                    IMControl.StopWindowMediaPlayer();
                    IMControl.StopiTune();
                }
                if (muteAvailable)
                    popup.EnableIncomingRingerBtn();
                else
                    popup.DisableIncomingRinger();
                Rectangle area = Screen.PrimaryScreen.WorkingArea;
                popup.ShowMySelf(Resources.LINE_MSG_INCOMING_CALL, area.Bottom, area.Right - popup.Width);
            }
            else if (m_ringing[line])
            {
                // Stopped ringing without being answered: a missed call.
                m_ringing[line] = false;
                popup.Hide();
                m_callLogForm.AddIncomingLog(m_callerName[line], m_callerNumber[line], line, true);
                UpdateMissedCalls();
            }
        }

        private void CallerId(byte line, string name, string number)
        {
            if (line > 3) return;
            m_callerNumber[line] = number;
            m_callerName[line] = CallerName(name, number);
            m_popups[line].UpdateMySelf(m_callerName[line] + "\n" + number);
        }

        /// <summary>
        /// The phone book's name for the number, else the caller-ID name, else "Unknown".
        /// </summary>
        private string CallerName(string callerIdName, string number)
        {
            string name = ContactName(number);
            if (!string.IsNullOrEmpty(name)) return name;
            return string.IsNullOrEmpty(callerIdName) ? Resources.UnknownUserName : callerIdName;
        }

        private string ContactName(string number)
        {
            string name = m_phoneBookForm.GetContactName(number);
            return name == number ? string.Empty : name;
        }

        private void PlaceCall(byte line, string number)
        {
            if (string.IsNullOrEmpty(number)) return;
            m_quadarix.SEND_PC_CALL_REQ(line, number);
            m_callLogForm.AddOutgoingLog(number, ContactName(number), line);
        }
        #endregion base link

        #region phone book and call log
        private void ContactSelected(string name, string number)
        {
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
                int count = m_callLogForm.GetMissedUnviewedCallNumber(i);
                m_missedLabels[i].Text = count == 1 ? Resources.OneMissedCalls : string.Format(Resources.NumberOfMissedCalls, count);
                m_missedLabels[i].Visible = count > 0;
            }
        }

        private void m_missedLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            m_callLogForm.ChooseLine((byte)((Control)sender).Tag);
            m_callLogForm.Show();
        }
        #endregion phone book and call log

        #region buttons
        private void m_callBtn_Click(object sender, EventArgs e)
        {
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
            m_quadarix.SEND_PC_END_CALL_REQ(SelectedLine);
        }

        private void m_holdBtn_Click(object sender, EventArgs e)
        {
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
            ShowLine(SelectedLine);
        }

        private void m_phoneBookBtn_Click(object sender, EventArgs e)
        {
            m_phoneBookForm.Show();
            m_phoneBookForm.Activate();
        }

        private void m_callLogBtn_Click(object sender, EventArgs e)
        {
            m_callLogForm.Show();
            m_callLogForm.Activate();
        }
        #endregion buttons
    }
}
