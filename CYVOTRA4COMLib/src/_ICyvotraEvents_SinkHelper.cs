/*
 * Turns each callback arriving on the _ICyvotraEvents interface into a call on a .NET delegate.
 * Code in the same assembly (the constructor is internal) creates the object and assigns the
 * public m_*Delegate fields, and the object is then handed out as an _ICyvotraEvents. Each
 * incoming callback reads only its own field and invokes it on the calling thread, passing its
 * arguments through in their original order. The only state is one delegate field per callback
 * plus an int that the constructor sets to zero, so nothing is delivered until a field has been
 * assigned.
 */
namespace CYVOTRA4COMLib
{
    using System.Runtime.InteropServices;
    /// <summary>
    /// The class implements _ICyvotraEvents directly and exposes no class interface of its own, so
    /// COM callers reach it only through the event interface. Each callback forwards its arguments
    /// unchanged to the delegate held in the matching m_*Delegate field and does nothing when that
    /// field is null, so an event with no handler is dropped without error.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _ICyvotraEvents_SinkHelper : _ICyvotraEvents
    {
        /// <summary>
        /// Each m_*Delegate field is read by exactly one callback method below and by no other
        /// member. A plain assignment replaces whatever handler was there, so attaching a second
        /// listener needs += or Delegate.Combine; setting the field back to null stops delivery for
        /// that event only.
        /// </summary>
        public _ICyvotraEvents_PluginMenuItemClickedEventHandler m_PluginMenuItemClickedDelegate;

        public _ICyvotraEvents_WallpaperChangedEventHandler m_WallpaperChangedDelegate;

        public _ICyvotraEvents_FileTransferStatusChangedEventHandler m_FileTransferStatusChangedDelegate;

        public _ICyvotraEvents_CallTransferStatusChangedEventHandler m_CallTransferStatusChangedDelegate;

        public _ICyvotraEvents_ChatMembersChangedEventHandler m_ChatMembersChangedDelegate;

        public _ICyvotraEvents_ChatMemberRoleChangedEventHandler m_ChatMemberRoleChangedDelegate;

        public _ICyvotraEvents_CallVideoStatusChangedEventHandler m_CallVideoStatusChangedDelegate;

        public _ICyvotraEvents_CallVideoSendStatusChangedEventHandler m_CallVideoSendStatusChangedDelegate;

        public _ICyvotraEvents_CallVideoReceiveStatusChangedEventHandler m_CallVideoReceiveStatusChangedDelegate;

        public _ICyvotraEvents_SilentModeStatusChangedEventHandler m_SilentModeStatusChangedDelegate;

        public _ICyvotraEvents_UILanguageChangedEventHandler m_UILanguageChangedDelegate;

        public _ICyvotraEvents_UserAuthorizationRequestReceivedEventHandler m_UserAuthorizationRequestReceivedDelegate;

        public _ICyvotraEvents_CommandEventHandler m_CommandDelegate;

        public _ICyvotraEvents_ReplyEventHandler m_ReplyDelegate;

        public _ICyvotraEvents_ErrorEventHandler m_ErrorDelegate;

        public _ICyvotraEvents_AttachmentStatusEventHandler m_AttachmentStatusDelegate;

        public _ICyvotraEvents_ConnectionStatusEventHandler m_ConnectionStatusDelegate;

        public _ICyvotraEvents_UserStatusEventHandler m_UserStatusDelegate;

        public _ICyvotraEvents_OnlineStatusEventHandler m_OnlineStatusDelegate;

        public _ICyvotraEvents_CallStatusEventHandler m_CallStatusDelegate;

        public _ICyvotraEvents_CallHistoryEventHandler m_CallHistoryDelegate;

        public _ICyvotraEvents_MuteEventHandler m_MuteDelegate;

        public _ICyvotraEvents_MessageStatusEventHandler m_MessageStatusDelegate;

        public _ICyvotraEvents_MessageHistoryEventHandler m_MessageHistoryDelegate;

        public _ICyvotraEvents_AutoAwayEventHandler m_AutoAwayDelegate;

        public _ICyvotraEvents_CallDtmfReceivedEventHandler m_CallDtmfReceivedDelegate;

        public _ICyvotraEvents_VoicemailStatusEventHandler m_VoicemailStatusDelegate;

        public _ICyvotraEvents_ApplicationConnectingEventHandler m_ApplicationConnectingDelegate;

        public _ICyvotraEvents_ApplicationStreamsEventHandler m_ApplicationStreamsDelegate;

        public _ICyvotraEvents_ApplicationDatagramEventHandler m_ApplicationDatagramDelegate;

        public _ICyvotraEvents_ApplicationSendingEventHandler m_ApplicationSendingDelegate;

        public _ICyvotraEvents_ApplicationReceivingEventHandler m_ApplicationReceivingDelegate;

        public _ICyvotraEvents_ContactsFocusedEventHandler m_ContactsFocusedDelegate;

        public _ICyvotraEvents_GroupVisibleEventHandler m_GroupVisibleDelegate;

        public _ICyvotraEvents_GroupExpandedEventHandler m_GroupExpandedDelegate;

        public _ICyvotraEvents_GroupUsersEventHandler m_GroupUsersDelegate;

        public _ICyvotraEvents_GroupDeletedEventHandler m_GroupDeletedDelegate;

        public _ICyvotraEvents_UserMoodEventHandler m_UserMoodDelegate;

        public _ICyvotraEvents_SmsMessageStatusChangedEventHandler m_SmsMessageStatusChangedDelegate;

        public _ICyvotraEvents_SmsTargetStatusChangedEventHandler m_SmsTargetStatusChangedDelegate;

        public _ICyvotraEvents_CallInputStatusChangedEventHandler m_CallInputStatusChangedDelegate;

        public _ICyvotraEvents_AsyncSearchUsersFinishedEventHandler m_AsyncSearchUsersFinishedDelegate;

        public _ICyvotraEvents_CallSeenStatusChangedEventHandler m_CallSeenStatusChangedDelegate;

        public _ICyvotraEvents_PluginEventClickedEventHandler m_PluginEventClickedDelegate;

        /// <summary>
        /// The constructor sets this int to zero, and no other member of this class reads or writes
        /// it, so its meaning comes entirely from the code that assigns it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Passes the menu item, the user collection, the plugin context and the string straight
        /// through as a, b, c and d, with nothing converted or checked.
        /// </summary>
        public void PluginMenuItemClicked(PluginMenuItem a, UserCollection b, TPluginContext c, string d)
        {
            // The null test is the only guard in each callback: arguments are never inspected, so
            // a null argument reaches the handler as it came.
            if ((null != this.m_PluginMenuItemClickedDelegate))
            {
                // If the field holds a combined delegate, every target runs in the order it was
                // added; if one throws, the later targets are skipped and the exception leaves
                // this method back to whoever raised the event.
                this.m_PluginMenuItemClickedDelegate(a, b, c, d);
            }
        }

        /// <summary>
        /// Single-argument callbacks like this one forward their string unchanged; an empty or null
        /// string still reaches the handler.
        /// </summary>
        public void WallpaperChanged(string a)
        {
            if ((null != this.m_WallpaperChangedDelegate))
            {
                this.m_WallpaperChangedDelegate(a);
            }
        }

        /// <summary>
        /// The status value is forwarded exactly as received, so a value outside the declared enum
        /// members is passed on and not rejected.
        /// </summary>
        public void FileTransferStatusChanged(IFileTransfer a, TFileTransferStatus b)
        {
            if ((null != this.m_FileTransferStatusChangedDelegate))
            {
                this.m_FileTransferStatusChangedDelegate(a, b);
            }
        }

        public void CallTransferStatusChanged(Call a, TCallStatus b)
        {
            if ((null != this.m_CallTransferStatusChangedDelegate))
            {
                this.m_CallTransferStatusChangedDelegate(a, b);
            }
        }

        public void ChatMembersChanged(Chat a, UserCollection b)
        {
            if ((null != this.m_ChatMembersChangedDelegate))
            {
                this.m_ChatMembersChangedDelegate(a, b);
            }
        }

        public void ChatMemberRoleChanged(IChatMember a, TChatMemberRole b)
        {
            if ((null != this.m_ChatMemberRoleChangedDelegate))
            {
                this.m_ChatMemberRoleChangedDelegate(a, b);
            }
        }

        public void CallVideoStatusChanged(Call a, TCallVideoStatus b)
        {
            if ((null != this.m_CallVideoStatusChangedDelegate))
            {
                this.m_CallVideoStatusChangedDelegate(a, b);
            }
        }

        public void CallVideoSendStatusChanged(Call a, TCallVideoSendStatus b)
        {
            if ((null != this.m_CallVideoSendStatusChangedDelegate))
            {
                this.m_CallVideoSendStatusChangedDelegate(a, b);
            }
        }

        /// <summary>
        /// The second parameter here has the same type as in CallVideoSendStatusChanged, and the
        /// handler type stored in the field receives it as is.
        /// </summary>
        public void CallVideoReceiveStatusChanged(Call a, TCallVideoSendStatus b)
        {
            if ((null != this.m_CallVideoReceiveStatusChangedDelegate))
            {
                this.m_CallVideoReceiveStatusChangedDelegate(a, b);
            }
        }

        /// <summary>
        /// The bool is forwarded directly; because no earlier value is stored, the handler sees
        /// every call, including repeats of the same value.
        /// </summary>
        public void SilentModeStatusChanged(bool a)
        {
            if ((null != this.m_SilentModeStatusChangedDelegate))
            {
                this.m_SilentModeStatusChangedDelegate(a);
            }
        }

        public void UILanguageChanged(string a)
        {
            if ((null != this.m_UILanguageChangedDelegate))
            {
                this.m_UILanguageChangedDelegate(a);
            }
        }

        public void UserAuthorizationRequestReceived(User a)
        {
            if ((null != this.m_UserAuthorizationRequestReceivedDelegate))
            {
                this.m_UserAuthorizationRequestReceivedDelegate(a);
            }
        }

        /// <summary>
        /// Command and Reply take the same argument type but go to separate fields, so a handler on
        /// one never sees calls made to the other.
        /// </summary>
        public void Command(Command a)
        {
            if ((null != this.m_CommandDelegate))
            {
                this.m_CommandDelegate(a);
            }
        }

        public void Reply(Command a)
        {
            if ((null != this.m_ReplyDelegate))
            {
                this.m_ReplyDelegate(a);
            }
        }

        /// <summary>
        /// Passes the command together with an int and a string as given; this class gives no
        /// meaning to the int, for example a value of 0 is forwarded like any other.
        /// </summary>
        public void Error(Command a, int b, string c)
        {
            if ((null != this.m_ErrorDelegate))
            {
                this.m_ErrorDelegate(a, b, c);
            }
        }

        /// <summary>
        /// Unlike most callbacks here, this parameter carries a descriptive name, but the
        /// forwarding is the same: the value goes to the handler untouched.
        /// </summary>
        public void AttachmentStatus(TAttachmentStatus Status)
        {
            if ((null != this.m_AttachmentStatusDelegate))
            {
                this.m_AttachmentStatusDelegate(Status);
            }
        }

        public void ConnectionStatus(TConnectionStatus a)
        {
            if ((null != this.m_ConnectionStatusDelegate))
            {
                this.m_ConnectionStatusDelegate(a);
            }
        }

        public void UserStatus(TUserStatus a)
        {
            if ((null != this.m_UserStatusDelegate))
            {
                this.m_UserStatusDelegate(a);
            }
        }

        /// <summary>
        /// The user object and its new status are passed in that order; if the handler stores the
        /// user, it holds the same reference the caller supplied.
        /// </summary>
        public void OnlineStatus(User pUser, TOnlineStatus Status)
        {
            if ((null != this.m_OnlineStatusDelegate))
            {
                this.m_OnlineStatusDelegate(pUser, Status);
            }
        }

        public void CallStatus(Call pCall, TCallStatus Status)
        {
            if ((null != this.m_CallStatusDelegate))
            {
                this.m_CallStatusDelegate(pCall, Status);
            }
        }

        /// <summary>
        /// Has no arguments at all, so the handler learns only that the callback happened, not what
        /// changed.
        /// </summary>
        public void CallHistory()
        {
            if ((null != this.m_CallHistoryDelegate))
            {
                this.m_CallHistoryDelegate();
            }
        }

        public void Mute(bool a)
        {
            if ((null != this.m_MuteDelegate))
            {
                this.m_MuteDelegate(a);
            }
        }

        public void MessageStatus(ChatMessage a, TChatMessageStatus b)
        {
            if ((null != this.m_MessageStatusDelegate))
            {
                this.m_MessageStatusDelegate(a, b);
            }
        }

        /// <summary>
        /// The single string is handed over unchanged; an empty string still reaches the handler.
        /// </summary>
        public void MessageHistory(string a)
        {
            if ((null != this.m_MessageHistoryDelegate))
            {
                this.m_MessageHistoryDelegate(a);
            }
        }

        public void AutoAway(bool a)
        {
            if ((null != this.m_AutoAwayDelegate))
            {
                this.m_AutoAwayDelegate(a);
            }
        }

        public void CallDtmfReceived(Call a, string b)
        {
            if ((null != this.m_CallDtmfReceivedDelegate))
            {
                this.m_CallDtmfReceivedDelegate(a, b);
            }
        }

        public void VoicemailStatus(Voicemail a, TVoicemailStatus b)
        {
            if ((null != this.m_VoicemailStatusDelegate))
            {
                this.m_VoicemailStatusDelegate(a, b);
            }
        }

        public void ApplicationConnecting(Application a, UserCollection b)
        {
            if ((null != this.m_ApplicationConnectingDelegate))
            {
                this.m_ApplicationConnectingDelegate(a, b);
            }
        }

        public void ApplicationStreams(Application a, ApplicationStreamCollection b)
        {
            if ((null != this.m_ApplicationStreamsDelegate))
            {
                this.m_ApplicationStreamsDelegate(a, b);
            }
        }

        /// <summary>
        /// The only callback here with an application, a stream and a string together; the three
        /// values reach the handler in the same order they arrived.
        /// </summary>
        public void ApplicationDatagram(Application a, ApplicationStream b, string c)
        {
            if ((null != this.m_ApplicationDatagramDelegate))
            {
                this.m_ApplicationDatagramDelegate(a, b, c);
            }
        }

        public void ApplicationSending(Application a, ApplicationStreamCollection b)
        {
            if ((null != this.m_ApplicationSendingDelegate))
            {
                this.m_ApplicationSendingDelegate(a, b);
            }
        }

        public void ApplicationReceiving(Application a, ApplicationStreamCollection b)
        {
            if ((null != this.m_ApplicationReceivingDelegate))
            {
                this.m_ApplicationReceivingDelegate(a, b);
            }
        }

        public void ContactsFocused(string a)
        {
            if ((null != this.m_ContactsFocusedDelegate))
            {
                this.m_ContactsFocusedDelegate(a);
            }
        }

        public void GroupVisible(Group a, bool b)
        {
            if ((null != this.m_GroupVisibleDelegate))
            {
                this.m_GroupVisibleDelegate(a, b);
            }
        }

        public void GroupExpanded(Group a, bool b)
        {
            if ((null != this.m_GroupExpandedDelegate))
            {
                this.m_GroupExpandedDelegate(a, b);
            }
        }

        public void GroupUsers(Group a, UserCollection b)
        {
            if ((null != this.m_GroupUsersDelegate))
            {
                this.m_GroupUsersDelegate(a, b);
            }
        }

        /// <summary>
        /// Receives only an int, not a Group object, so a handler that needs more than the number
        /// must look it up elsewhere.
        /// </summary>
        public void GroupDeleted(int a)
        {
            if ((null != this.m_GroupDeletedDelegate))
            {
                this.m_GroupDeletedDelegate(a);
            }
        }

        public void UserMood(User a, string b)
        {
            if ((null != this.m_UserMoodDelegate))
            {
                this.m_UserMoodDelegate(a, b);
            }
        }

        public void SmsMessageStatusChanged(SmsMessage a, TSmsMessageStatus b)
        {
            if ((null != this.m_SmsMessageStatusChangedDelegate))
            {
                this.m_SmsMessageStatusChangedDelegate(a, b);
            }
        }

        public void SmsTargetStatusChanged(SmsTarget a, TSmsTargetStatus b)
        {
            if ((null != this.m_SmsTargetStatusChangedDelegate))
            {
                this.m_SmsTargetStatusChangedDelegate(a, b);
            }
        }

        public void CallInputStatusChanged(Call a, bool b)
        {
            if ((null != this.m_CallInputStatusChangedDelegate))
            {
                this.m_CallInputStatusChangedDelegate(a, b);
            }
        }

        /// <summary>
        /// The int and the collection are forwarded as a pair, so a handler can match each
        /// collection to the int it arrived with; nothing here tracks earlier calls.
        /// </summary>
        public void AsyncSearchUsersFinished(int a, UserCollection b)
        {
            if ((null != this.m_AsyncSearchUsersFinishedDelegate))
            {
                this.m_AsyncSearchUsersFinishedDelegate(a, b);
            }
        }

        public void CallSeenStatusChanged(Call a, bool b)
        {
            if ((null != this.m_CallSeenStatusChangedDelegate))
            {
                this.m_CallSeenStatusChangedDelegate(a, b);
            }
        }

        /// <summary>
        /// Last callback of the interface; like every other one it returns nothing, so a handler
        /// cannot send a result back through this path.
        /// </summary>
        public void PluginEventClicked(PluginEvent a)
        {
            if ((null != this.m_PluginEventClickedDelegate))
            {
                this.m_PluginEventClickedDelegate(a);
            }
        }

        /// <summary>
        /// Internal, so only code inside this assembly can create an instance; outside code sees it
        /// only through the interface it implements.
        /// </summary>
        internal _ICyvotraEvents_SinkHelper() : 
                base()
        {
            // Starting at zero gives the int a known value before any other code assigns it.
            this.m_dwCookie = 0;
            // All delegate fields start out null here, so every callback does nothing until a
            // handler is assigned; with none assigned, for example, Mute(true) returns at once.
            this.m_PluginMenuItemClickedDelegate = null;
            this.m_WallpaperChangedDelegate = null;
            this.m_FileTransferStatusChangedDelegate = null;
            this.m_CallTransferStatusChangedDelegate = null;
            this.m_ChatMembersChangedDelegate = null;
            this.m_ChatMemberRoleChangedDelegate = null;
            this.m_CallVideoStatusChangedDelegate = null;
            this.m_CallVideoSendStatusChangedDelegate = null;
            this.m_CallVideoReceiveStatusChangedDelegate = null;
            this.m_SilentModeStatusChangedDelegate = null;
            this.m_UILanguageChangedDelegate = null;
            this.m_UserAuthorizationRequestReceivedDelegate = null;
            this.m_CommandDelegate = null;
            this.m_ReplyDelegate = null;
            this.m_ErrorDelegate = null;
            this.m_AttachmentStatusDelegate = null;
            this.m_ConnectionStatusDelegate = null;
            this.m_UserStatusDelegate = null;
            this.m_OnlineStatusDelegate = null;
            this.m_CallStatusDelegate = null;
            this.m_CallHistoryDelegate = null;
            this.m_MuteDelegate = null;
            this.m_MessageStatusDelegate = null;
            this.m_MessageHistoryDelegate = null;
            this.m_AutoAwayDelegate = null;
            this.m_CallDtmfReceivedDelegate = null;
            this.m_VoicemailStatusDelegate = null;
            this.m_ApplicationConnectingDelegate = null;
            this.m_ApplicationStreamsDelegate = null;
            this.m_ApplicationDatagramDelegate = null;
            this.m_ApplicationSendingDelegate = null;
            this.m_ApplicationReceivingDelegate = null;
            this.m_ContactsFocusedDelegate = null;
            this.m_GroupVisibleDelegate = null;
            this.m_GroupExpandedDelegate = null;
            this.m_GroupUsersDelegate = null;
            this.m_GroupDeletedDelegate = null;
            this.m_UserMoodDelegate = null;
            this.m_SmsMessageStatusChangedDelegate = null;
            this.m_SmsTargetStatusChangedDelegate = null;
            this.m_CallInputStatusChangedDelegate = null;
            this.m_AsyncSearchUsersFinishedDelegate = null;
            this.m_CallSeenStatusChangedDelegate = null;
            // After construction, the null checks in the callbacks make it harmless for an event
            // to fire before its handler is set.
            this.m_PluginEventClickedDelegate = null;
        }
    }
}
