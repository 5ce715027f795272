/*
 * Connects a Cyvotra COM client to the IMControl base: a one-shot timer tick attaches, and
 * attachment, online and call-status events become a display message and IMControl events.
 * m_pendingMessage is the shared state; UpdateMessage writes it and raises OnMessageUpdate, and
 * getControlStatus derives ControlStatus by searching that text for resource strings.
 * cyvotra_CallStatus drops repeated events, raises call events, then adopts or releases
 * CurrentCall through CurrentStatus before SetControlText builds the message. Commands such as
 * Take, Hold, Drop and Call act on CurrentCall or the active calls, and members that use cyvotra
 * directly need the attach tick to have run.
 */
using CYVOTRA4COMLib;
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace VelvoNix
{
    public partial class CyvotraIMControl : IMControl
    {
        #region private member

        /// <summary>
        /// Coarse line state kept in step with the message text: Disabled when Cyvotra is detached or
        /// offline, Idle when logged in with no tracked call, Use while CurrentCall is tracked.
        /// </summary>
        private enum eIMControlStatus
        {
            Disabled,
            Idle,
            Use
        }

        /// <summary>
        /// Win32 imports used by StartIM to show and focus a running client window when the COM
        /// attachment has not succeeded.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "ShowWindow" )]
        private static extern int ShowWindow(IntPtr hwnd, int nCmdShow);

        [DllImport("user32.dll",EntryPoint="SetForegroundWindow")]
        private static extern int SetForegroundWindow(IntPtr hwnd);

        /// <summary>
        /// Created on the attach tick and null until then; disabling the control removes its
        /// handlers but keeps the object.
        /// </summary>
        private Cyvotra cyvotra;
        /// <summary>
        /// Set by OnCyvotraAttachmentStatus; Drop and HasRoutingCall check it before touching the
        /// active-call collection.
        /// </summary>
        Boolean isCyvotraAttachmentAvailable;
        /// <summary>
        /// Id of the call for which OnCallStarted last fired, 0 for none. Refused events are
        /// reported only while it is 0 or equals the call's id, missed events only while it is 0,
        /// and the ended branches reset it to 0 when they raise OnCallEnded.
        /// </summary>
        private int m_currentCallId = 0;

        private Call currentCall;

        //class for the last call status
        internal class LastCallStatus
        {
            /// <summary>
            /// Together with LastStatus, the most recent call and status processed by
            /// cyvotra_CallStatus, used to drop an event that repeats them.
            /// </summary>
            public Call LastCall;
            public TCallStatus LastStatus;
        }
        //end class for the last call status

        //make a simple class to hold phone number
        internal class CallPhoneNumberClass
        {
            /// <summary>
            /// All three values start as empty strings; Call overwrites each of them with its
            /// arguments.
            /// </summary>
            public string Number
            {
                get
                {
                    return number;
                }
                set
                {
                    number = value;
                }
            }
            string number = string.Empty;

            public string Name
            {
                get
                {
                    return name;
                }
                set
                {
                    name = value;
                }
            }
            string name = string.Empty;

            public string Type
            {
                get
                {
                    return type;
                }
                set
                {
                    type = value;
                }
            }
            string type = string.Empty;
        }
        //end

        private LastCallStatus m_lastCallStatus = new LastCallStatus();

        /// <summary>
        /// Null until Call is first used, then kept for later calls, so SetControlText matches any
        /// later display name containing the last dialled number.
        /// </summary>
        private CallPhoneNumberClass CurrentCallPhoneNumber
        {
            get;
            set;
        }

        /// <summary>
        /// The auto-property starts at Disabled, the enum's first value, so cyvotra_CallStatus
        /// tracks no call until an attachment or online status sets Idle.
        /// </summary>
        private eIMControlStatus CurrentStatus
        {
            get;
            set;
        }

        private Call CurrentCall
        {
            get
            {
                return currentCall;
            }
            set
            {
                currentCall = value;
            }
        }

        /// <summary>
        /// Exposes the tracked COM call as a plain object, or null when no call is tracked.
        /// </summary>
        public object CurrentObject
        {
            get { return currentCall; }
        }

        /// <summary>
        /// Sends the trimmed string one character per DTMF assignment, only while the tracked call
        /// is in progress; for example " 12#" is sent as "1", "2", then "#". An empty or all-space
        /// string sends nothing.
        /// </summary>
        public override void SendDTMF(string number)
        {
            base.SendDTMF(number);
            number = number.Trim();
            if (!string.IsNullOrEmpty(number) && currentCall != null && currentCall.Status == TCallStatus.clsInProgress)
            {
                for (int i = 0; i < number.Length; i++)
                {
                    currentCall.DTMF = number.Trim().Substring(i, 1);
                }
            }
        }

        /// <summary>
        /// Holds the PstnStatus of the call in the latest call-status event; it is captured before
        /// the duplicate filter, so a repeated event still updates it.
        /// </summary>
        public override string CallPstnStatus
        {
            get { return callPstnStatus; }
        }

        private string callPstnStatus = string.Empty;

        /// <summary>
        /// Show command passed to ShowWindow in StartIM.
        /// </summary>
        private int SW_SHOW = 1;

        /// <summary>
        /// Shared display text: UpdateMessage and the hold branch of SetControlText write it, while
        /// getControlStatus and the in-progress and hold branches read it back through substring
        /// tests.
        /// </summary>
        private string m_pendingMessage = string.Empty;

        #endregion

        #region constructor
        /// <summary>
        /// constructor
        /// </summary>
        public CyvotraIMControl()
        {
            InitializeComponent();
            // Only clears the message; attaching waits for LoadCyvotra or a change of Enabled.
            UpdateMessage(string.Empty);
            m_currentCallId = 0;
        }

        #endregion

        #region private method
        /// <summary>
        /// Clears the message and, only when enabled, starts the one-second timer whose tick
        /// attaches; a disabled control stays detached until EnabledChanged calls back here.
        /// </summary>
        public void LoadCyvotra()
        {
            UpdateMessage(string.Empty);
            if (Enabled)
            {
                m_initCyvotra.Enabled = true;
            }
        }

        /// <summary>
        /// Attaches to Cyvotra once and reports the result; when the client cannot be reached (not
        /// running, or no COM on this host) the control shows logged out.
        /// </summary>
        private void m_initCyvotra_Tick(object sender, EventArgs e)
        {
            // Stopping the timer first makes the attempt one-shot, so a slow or failed attach is
            // not retried every second.
            m_initCyvotra.Enabled = false;
            // When IsCyvotraInstalled reports false, RefreshVisualAlert sets the message and no
            // COM object is created.
            if (!IsCyvotraInstalled())
            {
                RefreshVisualAlert();
                return;
            }

            try
            {
                // Handlers are subscribed before Attach so status events raised while attaching
                // reach them.
                cyvotra = new Cyvotra();
                cyvotra.CallStatus += cyvotra_CallStatus;
                cyvotra.OnlineStatus += cyvotra_OnlineStatus;
                ((_ICyvotraEvents_Event)cyvotra).AttachmentStatus += OnCyvotraAttachmentStatus;
                cyvotra.Attach();
                // The status is also read and applied directly, so the display is set even if no
                // event arrives; SynchronizeCallStatus then picks up any call already active.
                OnCyvotraAttachmentStatus(cyvotra.AttachmentStatus);
                SynchronizeCallStatus();
            }
            catch (Exception)
            {
                // A failure to create or attach is reported the same way as a logout, with the
                // logged-out text and OnLogout.
                UpdateMessage(BranoRo.Properties.Resources.SoftPhoneLoggedOut);
                if (OnLogout != null)
                {
                    OnLogout(this);
                }
            }
        }

        private void CyvotraIMControl_EnabledChanged(object sender, EventArgs e)
        {
            if (Enabled)
            {
                // Each enable leads to a new Cyvotra object on the next tick; an earlier object
                // only loses its handlers.
                LoadCyvotra();
            }
            else
            {
                // Stops a pending attach and unsubscribes all three handlers, so no further COM
                // events change the message before it is cleared.
                m_initCyvotra.Enabled = false;
                if (cyvotra != null)
                {
                    cyvotra.CallStatus -= cyvotra_CallStatus;
                    cyvotra.OnlineStatus -= cyvotra_OnlineStatus;
                    ((_ICyvotraEvents_Event)cyvotra).AttachmentStatus -= OnCyvotraAttachmentStatus;
                }
                UpdateMessage(string.Empty);
            }
        }

        /// <summary>
        /// Every message change raises OnMessageUpdate, and listeners read the text back through
        /// PendingMessage. Writing m_pendingMessage directly, as the hold branch of SetControlText
        /// does, skips this notification.
        /// </summary>
        private void UpdateMessage(string value)
        {
            m_pendingMessage = value;
            if (OnMessageUpdate != null)
            {
                OnMessageUpdate(this);
            }
        }

        /// <summary>
        /// Maps the attachment status to availability, message and CurrentStatus: available or
        /// success logs in as Idle, not available, refused or unknown logs out as Disabled. Pending
        /// authorization and unlisted statuses change nothing but still invalidate.
        /// </summary>
        private void OnCyvotraAttachmentStatus(TAttachmentStatus Status)
        {
            switch (Status)
            {
                case TAttachmentStatus.apiAttachAvailable:
                case TAttachmentStatus.apiAttachSuccess:
                    isCyvotraAttachmentAvailable = true;
                    if (OnImControlAvailable != null)
                    {
                        OnImControlAvailable(this);
                    }
                    // The logged-in text is not sent again when already showing (compared
                    // case-insensitively), so repeated available events do not raise
                    // OnMessageUpdate again.
                    if (!m_pendingMessage.Equals(BranoRo.Properties.Resources.SoftPhoneLoggedIn, StringComparison.InvariantCultureIgnoreCase))
                    {
                        UpdateMessage(BranoRo.Properties.Resources.SoftPhoneLoggedIn);
                    }
                    CurrentStatus = eIMControlStatus.Idle;
                    break;
                case TAttachmentStatus.apiAttachNotAvailable:
                case TAttachmentStatus.apiAttachRefused:
                case TAttachmentStatus.apiAttachUnknown:
                    UpdateMessage(BranoRo.Properties.Resources.SoftPhoneLoggedOut);
                    if (OnLogout != null)
                    {
                        OnLogout(this);
                    }
                    isCyvotraAttachmentAvailable = false;
                    // Stops a pending call-ended timer, whose tick reads the current user's online
                    // status from the detached client.
                    timerCallEnd.Enabled = false;
                    CurrentStatus = eIMControlStatus.Disabled;
                    break;
                case TAttachmentStatus.apiAttachPendingAuthorization:
                    break;
            }
            Invalidate();
        }

        private void cyvotra_OnlineStatus(User pUser, TOnlineStatus Status)
        {
            // Only the logged-in user's own status matters, and it is ignored while any call is
            // active so the call text is not replaced.
            if (pUser.Handle != cyvotra.CurrentUser.Handle)
            {
                return;
            }

            if (cyvotra.ActiveCalls.Count != 0)
            {
                return;
            }

            OnlineStatus(Status);

        }

        /// <summary>
        /// Unknown, online, away and do-not-disturb count as logged in; offline, not available and
        /// any other value log out and raise OnLogout. The call-ended timer also calls this
        /// directly to replace the call-ended text.
        /// </summary>
        private void OnlineStatus(TOnlineStatus Status)
        {
            switch (Status)
            {
                case TOnlineStatus.olsUnknown:
                case TOnlineStatus.olsOnline:
                case TOnlineStatus.olsAway:
                case TOnlineStatus.olsDoNotDisturb:
                    UpdateMessage(BranoRo.Properties.Resources.SoftPhoneLoggedIn);
                    CurrentStatus = eIMControlStatus.Idle;
                    break;
                case TOnlineStatus.olsOffline:
                case TOnlineStatus.olsNotAvailable:
                default:
                    UpdateMessage(BranoRo.Properties.Resources.SoftPhoneLoggedOut);
                    if (OnLogout != null)
                    {
                        OnLogout(this);
                    }
                    CurrentStatus = eIMControlStatus.Disabled;
                    break;
            }
        }

        private void cyvotra_CallStatus(Call pCall, TCallStatus Status)
        {
            callPstnStatus = pCall.PstnStatus;

            // Duplicate filter: an event whose call id and status both equal the last one
            // processed is dropped; the first event, or any change of call or status, is recorded
            // and processed. For example, in-progress for call 5 twice runs once, but in-progress
            // for call 5 then call 6 runs both.
            if (m_lastCallStatus.LastCall == null)
            {
                m_lastCallStatus.LastCall = pCall;
                m_lastCallStatus.LastStatus = Status;
            }
            else if ((m_lastCallStatus.LastCall != null)
                && (Status == m_lastCallStatus.LastStatus)
                && (m_lastCallStatus.LastCall.Id == pCall.Id))
            {
                return;
            }
            else
            {
                m_lastCallStatus.LastCall = pCall;
                m_lastCallStatus.LastStatus = Status;
            }

            // Tag is cleared for each processed event and set to the partner's display name only
            // before the refused, ended and missed notifications, so listeners read it inside
            // their handler.
            this.Tag = string.Empty;

            //check the new call first
            switch (Status)
            {
                case TCallStatus.clsRouting:
                    if (OnOutgoingCallRouting != null)
                    {
                        OnOutgoingCallRouting(this);
                    }
                    break;
                case TCallStatus.clsRinging:
                    // Only incoming PSTN and P2P calls raise OnIncomingCallRinging; an outgoing
                    // call in the ringing state does not.
                    if ((pCall.Type == TCallType.cltIncomingPSTN) || (pCall.Type == TCallType.cltIncomingP2P))
                    {
                        if (OnIncomingCallRinging != null)
                        {
                            OnIncomingCallRinging(this);
                        }
                    }
                    break;
                case TCallStatus.clsRefused:
                    if (OnIncomingCallRefused != null)
                    {
                        //Won't handle when call refusal is releaved in conference-call
                        if ((m_currentCallId == pCall.Id) || (m_currentCallId == 0))
                        {
                            this.Tag = pCall.PartnerDisplayName;
                            OnIncomingCallRefused(this);
                        }
                    }
                    break;
                case TCallStatus.clsFinished:
                    // OnCallEnded waits until no active call remains, so finishing one of several
                    // calls does not report an end.
                    if ((OnCallEnded != null) && (cyvotra.ActiveCalls.Count <= 0))
                    {
                        this.Tag = pCall.PartnerDisplayName;
                        m_currentCallId = 0;
                        OnCallEnded(this);
                    }
                    break;
                case TCallStatus.clsMissed:
                    // A missed call is reported only while no call has been started, that is while
                    // m_currentCallId is 0.
                    if ((OnIncomingCallExpired != null) && (m_currentCallId == 0))
                    {
                        this.Tag = pCall.PartnerDisplayName;
                        OnIncomingCallExpired(this);


                    }
                    break;

                // Unlike finished, cancelled and failed calls raise OnCallEnded even while other
                // calls are still active.
                case TCallStatus.clsCancelled:
                    if (OnCallEnded != null)
                    {
                        this.Tag = pCall.PartnerDisplayName;
                        m_currentCallId = 0;
                        OnCallEnded(this);
                    }
                    break;

                case TCallStatus.clsFailed:
                    if (OnCallEnded != null)
                    {
                        this.Tag = pCall.PartnerDisplayName;
                        m_currentCallId = 0;
                        OnCallEnded(this);
                    }
                    break;



            }

            //check and see if we should take this call
            Boolean updateDisplay = false;
            // Second pass tracks one call: Idle adopts a routing, ringing, in-progress or
            // local-hold call and moves to Use; Use follows the tracked partner, drops back to
            // Idle when that call ends, or switches to another partner's call once it is in
            // progress. Disabled ignores calls.
            switch (CurrentStatus)
            {
                case eIMControlStatus.Idle:
                    switch (Status)
                    {
                        case TCallStatus.clsEarlyMedia:
                        case TCallStatus.clsFailed:   //Failed to place a call.
                        case TCallStatus.clsOnHold:
                            break;
                        case TCallStatus.clsRouting://calling
                        case TCallStatus.clsRinging://Ringing
                            CurrentCall = pCall;
                            CurrentStatus = eIMControlStatus.Use;
                            updateDisplay = true;
                            break;
                        case TCallStatus.clsInProgress:// Call is connected.
                        case TCallStatus.clsLocalHold:
                            CurrentCall = pCall;
                            CurrentStatus = eIMControlStatus.Use;
                            updateDisplay = true;
                            break;
                        case TCallStatus.clsFinished:
                            // Refreshes the display only when no call is tracked; SetControlText
                            // with null then shows on-call text if calls remain, or else the
                            // call-ended text.
                            updateDisplay = CurrentCall == null;
                            // be careful of the case where a call end immediately after switch cyvotra screen
                            break;
                    }
                    break;
                case eIMControlStatus.Use:
                    // Calls are matched by partner handle, not id, so any call with the same
                    // partner counts as the tracked one.
                    if (pCall.PartnerHandle == CurrentCall.PartnerHandle)
                    {
                        updateDisplay = true;
                        switch (Status)
                        {
                            case TCallStatus.clsFailed:
                            case TCallStatus.clsFinished:
                            case TCallStatus.clsMissed:
                            case TCallStatus.clsRefused:
                            case TCallStatus.clsCancelled:
                                // After these end states SetControlText receives null: on-call
                                // text if other calls remain, or else the call-ended text and the
                                // 3-second timer.
                                CurrentCall = null;
                                CurrentStatus = eIMControlStatus.Idle;
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        if (Status == TCallStatus.clsInProgress)
                        {
                            CurrentCall = pCall;
                            CurrentStatus = eIMControlStatus.Use;
                            updateDisplay = true;
                        }
                    }
                    break;
                case eIMControlStatus.Disabled:
                    break;
            }

            if (updateDisplay)
            {
                SetControlText(CurrentCall);
            }
        }

        /// <summary>
        /// Each call first stops the call-ended timer and only the end states start it again, so a
        /// new event within three seconds keeps its own text instead of being replaced by the
        /// online status.
        /// </summary>
        private void SetControlText(Call call)
        {
            timerCallEnd.Enabled = false;
            if (call == null)
            {
                if (cyvotra.ActiveCalls.Count > 0)
                {
                    // With no tracked call but calls still active, the on-call text is shown
                    // followed by two line breaks and no name.
                    UpdateMessage(string.Format("{0}\n{1}", BranoRo.Properties.Resources.LINE_MSG_ON_CALL, "\n"));
                    return;
                }
                else
                {
                    UpdateMessage(BranoRo.Properties.Resources.SoftPhoneCallEnded);
                    timerCallEnd.Enabled = true;
                    this.Invalidate();
                    return;
                }
            }


            //show the caller/recipient display name as name#type
            string name = call.PartnerDisplayName;

            bool callingSBFromContact = false;
            if (CurrentCallPhoneNumber != null)
            {
                // If the Cyvotra display name contains the number dialled through Call(), the
                // contact's name and type from the phone book are shown instead.
                if (name.Contains(CurrentCallPhoneNumber.Number))
                {
                    if (!string.IsNullOrEmpty(CurrentCallPhoneNumber.Name)
                         && !string.IsNullOrEmpty(CurrentCallPhoneNumber.Type))
                    {
                        callingSBFromContact = true;
                    }
                }
            }

            if (callingSBFromContact)
            {
                // For example, after Call("5551234", "Sales", "Work"), a display name containing
                // 5551234 is shown as "Sales\nWork".
                name = string.Format("{0}\n{1}", CurrentCallPhoneNumber.Name, CurrentCallPhoneNumber.Type);
            }
            else
            {
                // Otherwise the display name gets a trailing line break and is shown as it is,
                // apart from the "+" case below.
                name = string.Format("{0}\n", name); //'\n' for design
                if (name.StartsWith("+"))
                {
                    string phoneNumber = name.Substring(1);
                    // The test runs on the text after "+", which still ends in the added line
                    // break; in .NET "$" also matches before a final newline, so "+123" passes and
                    // FormatNumber receives "123" with that line break.
                    if (Regex.IsMatch(phoneNumber, "^[0-9]*$"))
                    {
                        name = "+" + BranoRo.ConstVariable.FormatNumber(phoneNumber);
                    }
                }
            }

            switch (call.Status)
            {
                case TCallStatus.clsRinging:
                    // A ringing call shows the incoming text only for incoming PSTN and P2P types;
                    // any other ringing call shows the calling text.
                    if ((call.Type == TCallType.cltIncomingPSTN) || (call.Type == TCallType.cltIncomingP2P))
                    {
                        UpdateMessage(string.Format("{0}\n{1}", BranoRo.Properties.Resources.SoftPhoneIncomingCall, name));
                    }
                    else
                    {
                        UpdateMessage(string.Format("{0}\n{1}", BranoRo.Properties.Resources.LINE_MSG_CALLING, name));
                    }
                    break;
                case TCallStatus.clsRouting:
                    UpdateMessage(string.Format("{0}\n{1}", BranoRo.Properties.Resources.LINE_MSG_CALLING, name));
                    break;
                case TCallStatus.clsInProgress:
                    // OnCallStarted fires only when coming from a state that was not already
                    // on-call, conference or on hold, so a resume or a repeat in-progress event
                    // does not raise it again. The call id is saved first so refusals are matched
                    // against it.
                    if (OnCallStarted != null && (!PendingMessage.Contains(BranoRo.Properties.Resources.LINE_MSG_ON_CALL))
                        && (!PendingMessage.Contains(BranoRo.Properties.Resources.SoftPhoneConferenceCall))
                        && (!PendingMessage.Contains(BranoRo.Properties.Resources.SoftPhoneOnHold)))
                    {
                        m_currentCallId = call.Id;
                        OnCallStarted(this);
                    }
                    // A call with a conference id or any participant shows the conference text,
                    // which also keeps later in-progress events from raising OnCallStarted.
                    if ((call.ConferenceId != 0) || (call.Participants.Count > 0))
                    {
                        UpdateMessage(string.Format("{0}\n{1}", BranoRo.Properties.Resources.SoftPhoneConferenceCall, name));
                    }
                    else
                    {
                        UpdateMessage(string.Format("{0}\n{1}", BranoRo.Properties.Resources.LINE_MSG_ON_CALL, name));
                    }
                    break;
                case TCallStatus.clsLocalHold:
                case TCallStatus.clsRemoteHold:
                case TCallStatus.clsOnHold:
                    // If the text still reads logged in, the on-call text is first sent through
                    // UpdateMessage so listeners see a call. The stored text then becomes the bare
                    // on-hold string without a notification, which IMControlStatus and later
                    // in-progress events read back.
                    if (PendingMessage.Contains(BranoRo.Properties.Resources.SoftPhoneLoggedIn))
                    {
                        UpdateMessage(string.Format("{0}\n{1}", BranoRo.Properties.Resources.LINE_MSG_ON_CALL, name));
                    }
                    m_pendingMessage = BranoRo.Properties.Resources.SoftPhoneOnHold;
                    break;
                case TCallStatus.clsMissed:
                case TCallStatus.clsFinished:
                case TCallStatus.clsCancelled:
                case TCallStatus.clsRefused:
                case TCallStatus.clsFailed:
                    // End states show the call-ended text and start the 3-second timer, whose tick
                    // replaces it with the online-status text.
                    UpdateMessage(BranoRo.Properties.Resources.SoftPhoneCallEnded);
                    timerCallEnd.Enabled = true;
                    break;
            }
            this.Invalidate();
        }

        #endregion

        #region base override

        /// <summary>
        /// Computed on each read from the message text, not from CurrentStatus.
        /// </summary>
        public override IMControl.ControlStatus IMControlStatus
        {
            get
            {
                return getControlStatus();
            }
        }

        /// <summary>
        /// Checks run in a fixed order and the first resource string found in the message wins; for
        /// example the call-ended text maps to IDLE, and text containing none of them gives
        /// INVALID.
        /// </summary>
        private IMControl.ControlStatus getControlStatus()
        {
            IMControl.ControlStatus result;
            if (m_pendingMessage.Contains(BranoRo.Properties.Resources.SoftPhoneNotInstalled))
            {
                result = ControlStatus.NOT_INSTALL;
            }
            else if (m_pendingMessage.Contains(BranoRo.Properties.Resources.SoftPhoneLoggedOut))
            {
                result = ControlStatus.LOGOUT;
            }
            else if (m_pendingMessage.Contains(BranoRo.Properties.Resources.SoftPhoneLoggedIn)
                || m_pendingMessage.Contains(BranoRo.Properties.Resources.SoftPhoneCallEnded))
            {
                result = ControlStatus.IDLE;
            }
            else if (m_pendingMessage.Contains(BranoRo.Properties.Resources.SoftPhoneOnHold))
            {
                result = ControlStatus.ONHOLD;
            }
            else if (m_pendingMessage.Contains(BranoRo.Properties.Resources.LINE_MSG_CALLING))
            {
                result = ControlStatus.CALING;
            }
            else if (m_pendingMessage.Contains(BranoRo.Properties.Resources.SoftPhoneIncomingCall))
            {
                result = ControlStatus.RINGING;
            }
            else if (m_pendingMessage.Contains(BranoRo.Properties.Resources.LINE_MSG_ON_CALL)
                || m_pendingMessage.Contains(BranoRo.Properties.Resources.SoftPhoneConferenceCall))
            {
                result = ControlStatus.ONCALL;
            }
            else
            {
                result = ControlStatus.INVALID;
            }

            return result;
        }

        /// <summary>
        /// The setter stores the text without raising OnMessageUpdate and changes what
        /// IMControlStatus reports.
        /// </summary>
        public override string PendingMessage
        {
            get
            {
                return m_pendingMessage;
            }

            set
            {
                m_pendingMessage = value;
            }
        }

        /// <summary>
        /// Reads and writes the label text directly; UpdateMessage and PendingMessage do not change
        /// the label.
        /// </summary>
        public override string MessageBoard
        {
            get
            {
                return m_CyvotraStateLabel.Text;
            }
            set
            {
                m_CyvotraStateLabel.Text = value;
            }
        }

        public void RestoreRingToneStatus()
        {
            // Does nothing until the attach tick has created cyvotra.
            if (this.cyvotra != null)
            {
                try
                {
                    // Errors from the Cyvotra settings call are swallowed so that restoring the ring
                    // tone never throws to the caller.
                    cyvotra.Settings.set_RingToneStatus("1", true);
                }
                catch (Exception)
                {

                }
            }

        }
        /// <summary>
        /// If Cyvotra is running: focus it through the API when attached, or else bring the window of
        /// the first Cyvotra process forward. Otherwise start it from the install path. Does nothing
        /// when Cyvotra is not installed.
        /// </summary>
        public override void StartIM()
        {
            string cyvotraPath = string.Empty;
            if (!IsCyvotraInstalled(ref cyvotraPath))
            {
                return;
            }

            // The running check is by process name, so a client started elsewhere counts even when
            // this control never attached.
            Process[] cyvotraProcesses = Process.GetProcessesByName("Cyvotra");
            if (cyvotraProcesses.Length > 0)
            {
                try
                {
                    // If cyvotra is still null this throws, and the catch below leaves every
                    // window as it is.
                    if (this.cyvotra.AttachmentStatus == TAttachmentStatus.apiAttachSuccess)
                    {
                        //cyvotra is attached, bring its client to the front
                        this.cyvotra.Client.Focus();
                    }
                    else
                    {
                        //we might find mainwindow handle and set to visible and focus
                        IntPtr hwnd = IntPtr.Zero;
                        foreach (Process p in cyvotraProcesses)
                        {
                            hwnd = FindWindow(null, p.MainWindowTitle);
                            if (hwnd != IntPtr.Zero)
                            {
                                ShowWindow(hwnd, SW_SHOW);
                                SetForegroundWindow(hwnd);
                            }
                            break;
                        }
                    }
                }
                catch
                {
                    //not attachd cyvotra
                }
            }
            else
            {
                //open cyvotra
                if (System.IO.File.Exists(cyvotraPath))
                {
                    try
                    {
                        Process.Start(cyvotraPath);
                    }
                    catch (Win32Exception)
                    {
                        //cannot open cyvotra
                    }
                    catch (Exception)
                    {
                        //cannot open cyvotra
                    }
                }
            }
        }

        public override void RefreshVisualAlert()
        {
            // The not-installed message is only set while Cyvotra is missing; once it is installed,
            // this never changes the message.
            if (IsCyvotraInstalled())
            {
                return;
            }

            // CanVisualAlert chooses between showing the not-installed text and clearing the
            // message.
            if (CanVisualAlert)
            {
                UpdateMessage(BranoRo.Properties.Resources.SoftPhoneNotInstalled);
            }
            else
            {
                UpdateMessage(string.Empty);
            }
        }

        public override void Hold()
        {
            base.Hold();

            // Only an in-progress tracked call is put on hold; with no tracked call, or any other
            // status, only the base method runs.
            if (CurrentCall == null)
            {
                return;
            }

            if (CurrentCall.Status == TCallStatus.clsInProgress)
            {
                CurrentCall.Hold();
            }
        }

        public override void ResumeCall()
        {
            base.ResumeCall();

            if (CurrentCall == null)
            {
                return;
            }

            // Only a local hold is resumed; remote or generic hold states are left as they are.
            if (CurrentCall.Status == TCallStatus.clsLocalHold)
            {
                CurrentCall.Resume();
            }
        }
        public override void ReTriggerPlayBack()
        {
            base.ReTriggerPlayBack();
            // The output device is cleared and set back to the same value, so Cyvotra reselects the
            // device.
            string tmpAudioDevice = cyvotra.Settings.AudioOut;
            // Requires cyvotra to exist; nothing here checks the attachment first.
            cyvotra.Settings.AudioOut = string.Empty;
            cyvotra.Settings.AudioOut = tmpAudioDevice;
        }
        public override void Take()
        {
            base.Take();

            if (CurrentCall == null)
            {
                return;
            }

            // Answers only the tracked call and only while it rings, so with several ringing calls
            // just the one chosen by cyvotra_CallStatus or SynchronizeCallStatus is answered.
            if (CurrentCall.Status == TCallStatus.clsRinging)
            {
                CurrentCall.Answer();
            }
        }

        public override void Drop()
        {
            base.Drop();

            try
            {
                // Finishes every active call, not just the tracked one; an exception stops the
                // loop and is ignored, so calls after it stay up.
                if (isCyvotraAttachmentAvailable)
                {
                    foreach (Call call in cyvotra.ActiveCalls)
                    {
                        call.Finish();
                    }
                }
            }
            catch (Exception)
            {
                //ignore exceptions
            }
        }

        public override void Mute()
        {
            base.Mute();

            if (CurrentCall == null)
            {
                return;
            }
        }

        /// <summary>
        /// The dial command goes to Cyvotra first. The contact details are stored afterwards and are
        /// used later by SetControlText to match the partner's display name.
        /// </summary>
        public override void Call(string number, string username, string type)
        {
            Command cyvotraCommand = new Command();        //Create a the cyvotra command we want to exec
            // The number is appended unchanged; for example Call("5551234", ...) sends "CALL
            // 5551234".
            cyvotraCommand.Command = "CALL " + number;
            cyvotra.SendCommand(cyvotraCommand);             //Execute the command

            //back up the phone call infomation
            CallPhoneNumberClass backupCallInfomation = new CallPhoneNumberClass();
            backupCallInfomation.Name = username;
            backupCallInfomation.Number = number;
            backupCallInfomation.Type = type;

            CurrentCallPhoneNumber = backupCallInfomation;
        }

        /// <summary>
        /// Finishes only the tracked call, unlike Drop, and ignores COM errors; CurrentCall is
        /// released later, when the finished status event arrives.
        /// </summary>
        public void CallFinish()
        {
            try
            {
                if (CurrentCall != null)
                {
                    CurrentCall.Finish();
                }
            }
            catch
            {
                //ignore exceptions
            }
        }
        /// <summary>
        /// Reports whether any outgoing call is still ringing. Returns false while Cyvotra is not
        /// attached.
        /// </summary>
        public bool HasRoutingCall
        {
            get
            {
                if (isCyvotraAttachmentAvailable)
                {
                    foreach (Call call in cyvotra.ActiveCalls)
                    {
                        // Only ringing status together with an outgoing type counts; calls still
                        // in the routing state are not reported.
                        if (call.Status == TCallStatus.clsRinging)
                        {
                            if ((call.Type == TCallType.cltOutgoingP2P) || (call.Type == TCallType.cltOutgoingPSTN))
                            {
                                return true;
                            }
                        
                        }
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Takes the first call that is in progress, ringing or routing as the current call, and
        /// replays its status through cyvotra_CallStatus so the display catches up. Returns false
        /// when there is no Cyvotra object or an exception occurs.
        /// </summary>
        public override bool SynchronizeCallStatus()
        {
            base.SynchronizeCallStatus();

            if (cyvotra == null)
            {
                return false;
            }

            try
            {
                if (cyvotra.ActiveCalls.Count != 0)
                {
                    //get any active call, if there is one
                    Call tempCall = null;
                    // The first call in collection order that is in progress, ringing or routing
                    // is taken, even if a later one also qualifies.
                    foreach (Call call in cyvotra.ActiveCalls)
                    {
                        if ((call.Status == TCallStatus.clsInProgress) ||
                            (call.Status == TCallStatus.clsRinging) ||
                            (call.Status == TCallStatus.clsRouting))
                        {
                            tempCall = call;
                            break;
                        }
                    }

                    //if no active call, use the last one which might be disturbing 
                    if (tempCall != null)
                    {
                        CurrentCall = tempCall;
                    }
                    else
                    {
                        //this situation: during a call transfer, there is no command to get the current call
                        //note : not count++ !!
                        CurrentCall = cyvotra.ActiveCalls[cyvotra.ActiveCalls.Count];
                    }
                    // Use is set before the replay so cyvotra_CallStatus follows this call's
                    // partner instead of adopting a call as in Idle; an end state then drops it
                    // back to Idle.
                    CurrentStatus = eIMControlStatus.Use;

                    // This replay still goes through the duplicate filter in cyvotra_CallStatus, so
                    // it has no effect when this status was the last one seen for this call.
                    cyvotra_CallStatus(CurrentCall, CurrentCall.Status);

                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
        private void timerCallEnd_Tick(object sender, EventArgs e)
        {
            // Three seconds after a call ends, the call-ended text is replaced by the user's
            // online status; the timer is stopped here, so this runs once per start.
            OnlineStatus(cyvotra.CurrentUser.OnlineStatus);
            timerCallEnd.Enabled = false;
        }

        #endregion

        #region window event

        private void m_CyvotraStateLabel_Click(object sender, EventArgs e)
        {
            // Clicking the status label focuses a running client or starts it.
            StartIM();
        }

        /// <summary>
        /// The Cyvotra collection is 1-based, so 0 means no active call has the same partner display
        /// name. The first match wins.
        /// </summary>
        private int GetCallIndex(Call call)
        {
            int callidx = 0;
            // For example, with two active calls whose second has the same display name as call,
            // this returns 2.
            for (int i = 1; i <= cyvotra.ActiveCalls.Count; i++)
            {
                string partnerName = cyvotra.ActiveCalls[i].PartnerDisplayName;
                if (partnerName == call.PartnerDisplayName)
                {
                    callidx = i;
                    break;
                }
            }
            return callidx;
        }

        #endregion
    }
}
