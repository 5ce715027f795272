/*
 * Lets managed code handle three events that a COM client raises through IDispatch connection
 * points. _ICyvotraEvents gives the DispIds the source invokes, and _ICyvotraEvents_Event is the
 * event interface that code subscribes on. _ICyvotraEvents_EventProvider turns each add into an
 * Advise and each remove into an Unadvise on the client. It keeps the connection point and the
 * helper list as shared state under a lock on itself. On removal a stored handler is found again
 * by delegate equality, and Dispose cuts every remaining connection at once.
 */
namespace CYVOTRA4COMLib
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Outgoing event interface of the client, reached only through IDispatch, so each event is
    /// matched by its DispId. Only the events the program handles are declared; the DispIds are
    /// assigned in this library, as the type library is not at hand.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("2612F0A9-584C-4042-A79F-3C170BC92C2F")]
    public interface _ICyvotraEvents
    {
        /// <summary>
        /// The event source calls IDispatch::Invoke with DispId 1 and the runtime routes that call
        /// here, so the number must agree with the source, not the method name. The runtime
        /// supplies the body, so there is no managed code behind it.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AttachmentStatus([In] TAttachmentStatus Status);
        /// <summary>
        /// DispId 2. The user arrives as a COM interface pointer and reaches the handler as a
        /// runtime-callable wrapper typed User.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnlineStatus([In, MarshalAs(UnmanagedType.Interface)] User pUser, [In] TOnlineStatus Status);
        /// <summary>
        /// DispId 3. The call arrives as an interface pointer wrapped as Call, together with its
        /// new status.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CallStatus([In, MarshalAs(UnmanagedType.Interface)] Call pCall, [In] TCallStatus Status);
    }

    /// <summary>
    /// Managed side of the events. Subscribing on the client object makes the runtime create an
    /// _ICyvotraEvents_EventProvider for it.
    /// </summary>
    [ComEventInterface(typeof(_ICyvotraEvents), typeof(_ICyvotraEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _ICyvotraEvents_Event
    {
        /// <summary>
        /// Subscribing on the client object cast to this interface goes through the provider named
        /// in ComEventInterface, not through a delegate field.
        /// </summary>
        event _ICyvotraEvents_AttachmentStatusEventHandler AttachmentStatus;
        event _ICyvotraEvents_OnlineStatusEventHandler OnlineStatus;
        event _ICyvotraEvents_CallStatusEventHandler CallStatus;
    }

    /// <summary>
    /// Handler types of the sink helper's fields, one per event of the client.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICyvotraEvents_PluginMenuItemClickedEventHandler(PluginMenuItem a, UserCollection b, TPluginContext c, string d);

    /// <summary>
    /// Delegate compatibility depends only on parameter types and their order, so a handler may
    /// name its parameters as it likes.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICyvotraEvents_WallpaperChangedEventHandler(string a);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_FileTransferStatusChangedEventHandler(IFileTransfer a, TFileTransferStatus b);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_CallTransferStatusChangedEventHandler(Call a, TCallStatus b);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_ChatMembersChangedEventHandler(Chat a, UserCollection b);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_ChatMemberRoleChangedEventHandler(IChatMember a, TChatMemberRole b);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_CallVideoStatusChangedEventHandler(Call a, TCallVideoStatus b);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_CallVideoSendStatusChangedEventHandler(Call a, TCallVideoSendStatus b);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_CallVideoReceiveStatusChangedEventHandler(Call a, TCallVideoSendStatus b);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_SilentModeStatusChangedEventHandler(bool a);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_UILanguageChangedEventHandler(string a);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_UserAuthorizationRequestReceivedEventHandler(User a);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_CommandEventHandler(Command a);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_ReplyEventHandler(Command a);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_ErrorEventHandler(Command a, int b, string c);

    /// <summary>
    /// Same parameters as the AttachmentStatus dispatch method, so a handler of this type can be
    /// called with exactly the arguments the source sends.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICyvotraEvents_AttachmentStatusEventHandler(TAttachmentStatus Status);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_ConnectionStatusEventHandler(TConnectionStatus a);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_UserStatusEventHandler(TUserStatus a);

    /// <summary>
    /// Matches the OnlineStatus dispatch method: the user first, then its status.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICyvotraEvents_OnlineStatusEventHandler(User pUser, TOnlineStatus Status);

    /// <summary>
    /// Matches the CallStatus dispatch method: the call first, then its status.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICyvotraEvents_CallStatusEventHandler(Call pCall, TCallStatus Status);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_CallHistoryEventHandler();

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_MuteEventHandler(bool a);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_MessageStatusEventHandler(ChatMessage a, TChatMessageStatus b);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_MessageHistoryEventHandler(string a);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_AutoAwayEventHandler(bool a);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_CallDtmfReceivedEventHandler(Call a, string b);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_VoicemailStatusEventHandler(Voicemail a, TVoicemailStatus b);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_ApplicationConnectingEventHandler(Application a, UserCollection b);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_ApplicationStreamsEventHandler(Application a, ApplicationStreamCollection b);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_ApplicationDatagramEventHandler(Application a, ApplicationStream b, string c);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_ApplicationSendingEventHandler(Application a, ApplicationStreamCollection b);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_ApplicationReceivingEventHandler(Application a, ApplicationStreamCollection b);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_ContactsFocusedEventHandler(string a);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_GroupVisibleEventHandler(Group a, bool b);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_GroupExpandedEventHandler(Group a, bool b);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_GroupUsersEventHandler(Group a, UserCollection b);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_GroupDeletedEventHandler(int a);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_UserMoodEventHandler(User a, string b);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_SmsMessageStatusChangedEventHandler(SmsMessage a, TSmsMessageStatus b);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_SmsTargetStatusChangedEventHandler(SmsTarget a, TSmsTargetStatus b);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_CallInputStatusChangedEventHandler(Call a, bool b);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_AsyncSearchUsersFinishedEventHandler(int a, UserCollection b);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_CallSeenStatusChangedEventHandler(Call a, bool b);

    [ComVisible(false)]
    public delegate void _ICyvotraEvents_PluginEventClickedEventHandler(PluginEvent a);

    /// <summary>
    /// One sink helper per subscribed handler, each advised on the client's connection point for
    /// _ICyvotraEvents; the connection point is looked up on the first subscription and released
    /// after the last one is removed.
    /// </summary>
    internal sealed class _ICyvotraEvents_EventProvider : _ICyvotraEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor; Init asks it for the connection point again whenever the
        /// helper list has been emptied.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One entry per live subscription. It is null before the first add and after the last
        /// remove or Dispose, which Unadvise checks before searching.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no subscription is active; Advise uses that to decide whether Init must run
        /// first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        public _ICyvotraEvents_EventProvider(object container)
        {
            // The cast is a COM QueryInterface on the client, so a client without connection
            // points fails here with InvalidCastException, before any subscription.
            this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        private void Init()
        {
            // The IID comes from the Guid attribute on _ICyvotraEvents, so it must equal the
            // source interface's IID for FindConnectionPoint to succeed.
            Guid iid = typeof(_ICyvotraEvents).GUID;
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out this.m_ConnectionPoint);
            // A new list goes with each newly found connection point, and both are nulled together
            // elsewhere, so they are set or null as a pair.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Each call opens its own connection with its own cookie. Adding the same handler twice
        /// therefore yields two helpers and two connections.
        /// </summary>
        private _ICyvotraEvents_SinkHelper Advise()
        {
            if (this.m_ConnectionPoint == null)
            {
                this.Init();
            }
            _ICyvotraEvents_SinkHelper eventSinkHelper = new _ICyvotraEvents_SinkHelper();
            // The cookie is stored on the helper because Unadvise and Dispose need it to cut
            // exactly this connection.
            this.m_ConnectionPoint.Advise(eventSinkHelper, out eventSinkHelper.m_dwCookie);
            // The helper is listed only after Advise returns, so a failing Advise leaves no helper
            // in the list.
            this.m_aEventSinkHelpers.Add(eventSinkHelper);
            return eventSinkHelper;
        }

        /// <summary>
        /// Unadvises the first helper the match accepts; an unknown handler changes nothing.
        /// </summary>
        private void Unadvise(Predicate<_ICyvotraEvents_SinkHelper> match)
        {
            // A null list means nothing is subscribed, so removing a handler that was never added,
            // or removing after Dispose, returns quietly.
            if (this.m_aEventSinkHelpers == null)
            {
                return;
            }
            foreach (_ICyvotraEvents_SinkHelper eventSinkHelper in this.m_aEventSinkHelpers)
            {
                if (match(eventSinkHelper))
                {
                    // The list is changed inside the foreach. That is valid only because the
                    // method returns right after, before the enumerator moves again.
                    this.m_aEventSinkHelpers.Remove(eventSinkHelper);
                    this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    // Nulling both fields here makes the next add see a null connection point and
                    // run Init again.
                    if (this.m_aEventSinkHelpers.Count == 0)
                    {
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                    }
                    return;
                }
            }
        }

        public event _ICyvotraEvents_AttachmentStatusEventHandler AttachmentStatus
        {
            // Every accessor locks the provider, so adds, removes and Dispose run one at a time
            // and never see the list half-updated.
            add { lock (this) { this.Advise().m_AttachmentStatusDelegate = value; } }
            // Matches on delegate equality, meaning the same target and method. Only the first
            // matching helper is removed, so a handler added twice needs two removes.
            remove { lock (this) { this.Unadvise(h => h.m_AttachmentStatusDelegate != null && h.m_AttachmentStatusDelegate.Equals(value)); } }
        }

        public event _ICyvotraEvents_OnlineStatusEventHandler OnlineStatus
        {
            add { lock (this) { this.Advise().m_OnlineStatusDelegate = value; } }
            remove { lock (this) { this.Unadvise(h => h.m_OnlineStatusDelegate != null && h.m_OnlineStatusDelegate.Equals(value)); } }
        }

        public event _ICyvotraEvents_CallStatusEventHandler CallStatus
        {
            add { lock (this) { this.Advise().m_CallStatusDelegate = value; } }
            remove { lock (this) { this.Unadvise(h => h.m_CallStatusDelegate != null && h.m_CallStatusDelegate.Equals(value)); } }
        }

        /// <summary>
        /// Unadvises every helper still listed and releases the connection point. A second call
        /// finds the point null and does nothing.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_ICyvotraEvents_SinkHelper eventSinkHelper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
        }
    }
}
