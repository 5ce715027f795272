/*
 * Defines the enumerations that the COM wrappers in this library take and return. Each one carries
 * a Guid that ties it to the matching enumeration in the component's type library. The values
 * cross the COM boundary as plain integers, so the component sees a member's number, not its name
 * or its position, and in most of these enums the members are not listed in numeric order. Most
 * enums reserve -1 for an Unknown member, and where 0 names a real state, a default-initialized
 * variable reads as that state. ClientClass.CreateMenuItem, for example, takes a TPluginContext
 * and a TPluginContactType directly as arguments.
 */
namespace CYVOTRA4COMLib
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Hidden in the type library. Values are powers of two apart from Unknown (Voice 1, Messaging
    /// 2, Account 4, Contacts 8), so they can be combined, e.g. Voice | Contacts = 9.
    /// </summary>
    [Guid("775C273F-6B14-4AA5-B33C-83127F41BA2E"), TypeLibType(TypeLibTypeFlags.FHidden)]
    public enum TApiSecurityContext
    {
        /// <summary>
        /// This is bit value 4, so to test a combined context, mask with 4. For example, 9 &amp; 4
        /// is 0, which shows that Voice | Contacts (9) does not include Account.
        /// </summary>
        apiContextAccount = 4,
        apiContextContacts = 8,
        apiContextMessaging = 2,
        /// <summary>
        /// Zero is also what you get by combining no flags at all, so an empty mask cannot be told
        /// apart from Unknown.
        /// </summary>
        apiContextUnknown = 0,
        apiContextVoice = 1
    }

    /// <summary>
    /// Unknown is -1 and Success is 0; code that tests for "non-zero means failure" would misread
    /// Unknown, so compare against named members.
    /// </summary>
    [Guid("74A50AB8-1E6F-4246-8933-08E4FBBCF4E5")]
    public enum TAttachmentStatus
    {
        apiAttachAvailable = 4,
        apiAttachNotAvailable = 3,
        apiAttachPendingAuthorization = 1,
        apiAttachRefused = 2,
        apiAttachSuccess = 0,
        apiAttachUnknown = -1
    }

    [Guid("5E758C58-F940-476C-B737-8D823737FEBA")]
    public enum TBuddyStatus
    {
        budDeletedFriend = 1,
        budFriend = 3,
        /// <summary>
        /// Zero names a real state here, so a TBuddyStatus that was never assigned reads as
        /// NeverBeenFriend rather than Unknown (-1).
        /// </summary>
        budNeverBeenFriend = 0,
        budPendingAuthorization = 2,
        budUnknown = -1
    }

    /// <summary>
    /// Two channel kinds plus Unknown = -1; values are fixed by the type library and must not be
    /// renumbered.
    /// </summary>
    [Guid("46FF6EA6-E4B4-4E0A-B079-2E616F633396")]
    public enum TCallChannelType
    {
        /// <summary>
        /// Datagram is 0, so a default-initialized channel type reads as Datagram rather than
        /// Unknown.
        /// </summary>
        cctDatagram = 0,
        cctReliable = 1,
        cctUnknown = -1
    }

    /// <summary>
    /// Values are not listed in numeric order; the numbers, not the order, are what the component
    /// reports, e.g. UserIsOffline is 2 and BlockedByRecipient is 8.
    /// </summary>
    [Guid("DCE03024-D231-45D4-AB69-D22C9E2954BA")]
    public enum TCallFailureReason
    {
        cfrBlockedByRecipient = 8,
        /// <summary>
        /// Zero is MiscError, so a failure reason left at its default reads as a generic error
        /// rather than as Unknown (-1).
        /// </summary>
        cfrMiscError = 0,
        cfrNoCommonCodec = 5,
        cfrNoProxyFound = 3,
        cfrNotAuthorizedByRecipient = 10,
        cfrRecipientNotFriend = 9,
        cfrRemoteDeviceError = 7,
        cfrSessionTerminated = 4,
        cfrSoundIOError = 6,
        /// <summary>
        /// This is the highest value. The range -1 to 11 has no gaps, so casting any int in that
        /// range gives a named member.
        /// </summary>
        cfrSoundRecordingError = 11,
        cfrUnknown = -1,
        cfrUserDoesNotExist = 1,
        cfrUserIsOffline = 2
    }

    [Guid("AA127663-5272-473D-B14C-1A8BC3FB66C6")]
    public enum TCallHistory
    {
        /// <summary>
        /// The chs prefix is also used by TChatStatus, but the same number means different things
        /// in each: 1 is MissedCalls here and Dialog there. This enum has no Unknown member, so 0
        /// means all calls.
        /// </summary>
        chsAllCalls = 0,
        chsIncomingCalls = 2,
        chsMissedCalls = 1,
        chsOutgoingCalls = 3
    }

    [Guid("8B0D63F5-57EC-4305-8F0D-517B6E85BAD2")]
    public enum TCallIoDeviceType
    {
        callIoDeviceTypeFile = 2,
        callIoDeviceTypePort = 1,
        /// <summary>
        /// Soundcard is 0, so a default-initialized device type reads as Soundcard rather than
        /// Unknown (-1).
        /// </summary>
        callIoDeviceTypeSoundcard = 0,
        callIoDeviceTypeUnknown = -1
    }

    /// <summary>
    /// Mixed decimal and hex literals denote one continuous range 0 to 22: VoicemailRecording 0x10
    /// = 16, Uploading 0x11 = 17, Sent 0x12 = 18, Cancelled 0x13 = 19, Transferring 0x15 = 21.
    /// </summary>
    [Guid("47E3ACA4-04BD-4A4B-AB17-7EBF9FD7F5DE")]
    public enum TCallStatus
    {
        clsBusy = 10,
        /// <summary>
        /// This value (11) is separate from VoicemailCancelled (0x13 = 19). A comparison against
        /// this member alone does not match the voicemail case.
        /// </summary>
        clsCancelled = 11,
        clsEarlyMedia = 2,
        clsFailed = 3,
        clsFinished = 7,
        clsInProgress = 5,
        clsLocalHold = 12,
        clsMissed = 8,
        /// <summary>
        /// There are three separate hold values: OnHold 6, LocalHold 12 and RemoteHold 13. A status
        /// equal to one of them is not equal to the other two.
        /// </summary>
        clsOnHold = 6,
        clsRefused = 9,
        clsRemoteHold = 13,
        clsRinging = 4,
        clsRouting = 1,
        clsTransferred = 22,
        /// <summary>
        /// 0x15 is 21, sitting between VoicemailFailed 20 and Transferred 22.
        /// </summary>
        clsTransferring = 0x15,
        clsUnknown = -1,
        /// <summary>
        /// Unplaced is 0, so a call status that was never set reads as Unplaced rather than
        /// Unknown.
        /// </summary>
        clsUnplaced = 0,
        clsVoicemailBufferingGreeting = 14,
        clsVoicemailCancelled = 0x13,
        clsVoicemailFailed = 20,
        clsVoicemailPlayingGreeting = 15,
        clsVoicemailRecording = 0x10,
        clsVoicemailSent = 0x12,
        clsVoicemailUploading = 0x11
    }

    [Guid("38667A7C-DF57-4C1D-AC65-F7FC87B0E000")]
    public enum TCallType
    {
        /// <summary>
        /// The numbers interleave by direction. Incoming is even (PSTN 0, P2P 2) and outgoing is
        /// odd (PSTN 1, P2P 3).
        /// </summary>
        cltIncomingP2P = 2,
        cltIncomingPSTN = 0,
        cltOutgoingP2P = 3,
        cltOutgoingPSTN = 1,
        cltUnknown = -1
    }

    [Guid("944F55CF-F7AC-4955-8368-B89027EBC75C")]
    public enum TCallVideoSendStatus
    {
        vssAvailable = 1,
        vssNotAvailable = 0,
        vssPaused = 6,
        vssRejected = 3,
        vssRunning = 4,
        vssStarting = 2,
        vssStopping = 5,
        vssUnknown = -1
    }

    [Guid("169E6E65-20F4-47AD-8329-02425CD53769")]
    public enum TCallVideoStatus
    {
        /// <summary>
        /// The value 3 equals SendEnabled (1) | ReceiveEnabled (2), so the two one-way values
        /// combine bitwise to this one, while None (0) has neither bit set.
        /// </summary>
        cvsBothEnabled = 3,
        cvsNone = 0,
        cvsReceiveEnabled = 2,
        cvsSendEnabled = 1,
        cvsUnknown = -1
    }

    [Guid("FCDEF5B9-BAE9-4213-815F-0F68C7A8F03E")]
    public enum TChatLeaveReason
    {
        leaAddDeclined = 4,
        leaAddedNotAuthorized = 3,
        leaAdderNotFriend = 2,
        leaUnknown = -1,
        leaUnsubscribe = 5,
        leaUserIncapable = 1,
        /// <summary>
        /// UserNotFound is 0, so a leave reason left at its default reads as UserNotFound rather
        /// than Unknown.
        /// </summary>
        leaUserNotFound = 0
    }

    [Guid("AE9D03DE-7E88-466A-A3E8-1E840ACD9310")]
    public enum TChatMemberRole
    {
        chatMemberRoleApplicant = 5,
        /// <summary>
        /// Creator is 0, so a role that was never assigned reads as Creator rather than Unknown
        /// (-1).
        /// </summary>
        chatMemberRoleCreator = 0,
        chatMemberRoleHelper = 2,
        chatMemberRoleListener = 4,
        chatMemberRoleMaster = 1,
        chatMemberRoleUnknown = -1,
        chatMemberRoleUser = 3
    }

    /// <summary>
    /// Sending 0 through Read 3 rise with the message's progress; Unknown is -1 outside that range.
    /// </summary>
    [Guid("6CF9ED72-45D0-479E-936A-EB34B748661E")]
    public enum TChatMessageStatus
    {
        cmsRead = 3,
        cmsReceived = 2,
        cmsSending = 0,
        cmsSent = 1,
        cmsUnknown = -1
    }

    [Guid("28B277BA-2D86-467D-BB47-A805A15585C1")]
    public enum TChatMessageType
    {
        cmeAddedMembers = 2,
        cmeCreatedChatWith = 0,
        cmeEmoted = 6,
        cmeGapInChat = 8,
        cmeJoinedAsApplicant = 13,
        cmeKickBanned = 12,
        cmeKicked = 10,
        cmeLeft = 5,
        cmePostedContacts = 7,
        cmeSaid = 4,
        cmeSawMembers = 1,
        /// <summary>
        /// This is the highest value. The range -1 to 15 has no gaps.
        /// </summary>
        cmeSetGuidelines = 15,
        cmeSetOptions = 11,
        cmeSetPicture = 14,
        cmeSetRole = 9,
        cmeSetTopic = 3,
        cmeUnknown = -1
    }

    [Guid("1685094C-829A-431B-880C-FE61D82A085E")]
    public enum TChatMyStatus
    {
        chatStatusAcceptRequired = 2,
        chatStatusApplicationDenied = 8,
        chatStatusBanned = 10,
        chatStatusConnecting = 0,
        chatStatusDisbanded = 6,
        chatStatusKicked = 9,
        chatStatusPasswordRequired = 3,
        chatStatusQueuedBecauseChatIsFull = 7,
        /// <summary>
        /// RetryConnecting (11) is a separate value from Connecting (0), so a test for a connecting
        /// state that checks only 0 misses this one.
        /// </summary>
        chatStatusRetryConnecting = 11,
        chatStatusSubscribed = 4,
        chatStatusUnknown = -1,
        chatStatusUnsubscribed = 5,
        chatStatusWaitingRemoteAccept = 1
    }

    [Guid("D90B58CC-53AA-4A8C-8774-4B48BF307D9B")]
    public enum TChatStatus
    {
        /// <summary>
        /// Dialog is 1 and LegacyDialog is 0 here, the reverse of TChatType, where Dialog is 0 and
        /// LegacyDialog is 1. Casting the integer from one enum to the other therefore swaps them.
        /// </summary>
        chsDialog = 1,
        chsLegacyDialog = 0,
        chsMultiNeedAccept = 2,
        chsMultiSubscribed = 3,
        chsUnknown = -1,
        chsUnsubscribed = 4
    }

    [Guid("204D84E3-D7D1-450D-A038-6A3A5210E4FB")]
    public enum TChatType
    {
        /// <summary>
        /// Zero here is Dialog, but in TChatStatus, 0 is LegacyDialog.
        /// </summary>
        chatTypeDialog = 0,
        chatTypeLegacyDialog = 1,
        chatTypeLegacyUnsubscribed = 2,
        chatTypeMultiChat = 3,
        chatTypeSharedGroup = 4,
        chatTypeUnknown = -1
    }

    [Guid("69658FFD-F587-4946-A4EC-7C0709EA9F44")]
    public enum TConnectionStatus
    {
        conConnecting = 1,
        /// <summary>
        /// Offline is 0, so a default-initialized connection status reads as Offline rather than
        /// Unknown.
        /// </summary>
        conOffline = 0,
        conOnline = 3,
        conPausing = 2,
        conUnknown = -1
    }

    /// <summary>
    /// No Unknown or zero member here, so a default-initialized value of 0 does not name any
    /// reason.
    /// </summary>
    [Guid("A59E0AAE-86BA-4D10-959B-4E75C2C8DAD4")]
    public enum TFileTransferFailureReason
    {
        fileTransferFailureReasonFailedRead = 3,
        fileTransferFailureReasonFailedRemoteRead = 4,
        fileTransferFailureReasonFailedRemoteWrite = 6,
        fileTransferFailureReasonFailedWrite = 5,
        fileTransferFailureReasonRemoteDoesNotSupportFT = 7,
        fileTransferFailureReasonRemoteOfflineTooLong = 8,
        fileTransferFailureReasonRemotelyCancelled = 2,
        /// <summary>
        /// This is the lowest defined value. The range 1 to 8 has no gaps.
        /// </summary>
        fileTransferFailureReasonSenderNotAuthorized = 1
    }

    /// <summary>
    /// New is 0, so a default-initialized field reads as New.
    /// </summary>
    [Guid("C4CE4074-11E0-4026-A809-5C6D259F1B7C")]
    public enum TFileTransferStatus
    {
        fileTransferStatusCancelled = 7,
        fileTransferStatusCompleted = 8,
        fileTransferStatusConnecting = 1,
        fileTransferStatusFailed = 9,
        fileTransferStatusNew = 0,
        fileTransferStatusPaused = 5,
        fileTransferStatusRemotelyPaused = 6,
        fileTransferStatusTransferring = 3,
        /// <summary>
        /// This is a separate value (4) from Transferring (3), so a test for an active transfer
        /// that compares only with 3 does not see transfers reported with this status.
        /// </summary>
        fileTransferStatusTransferringOverRelay = 4,
        fileTransferStatusWaitingForAccept = 2
    }

    /// <summary>
    /// Only two members, 0 and 1; no Unknown value is defined.
    /// </summary>
    [Guid("BD808125-6CB8-46AD-88E1-13961434781F")]
    public enum TFileTransferType
    {
        fileTransferTypeIncoming = 0,
        fileTransferTypeOutgoing = 1
    }

    /// <summary>
    /// Values 0 to 13 are sparse in source order; SharedGroup 12 and ProposedSharedGroup 13 come
    /// after the authorization groups 8 to 10.
    /// </summary>
    [Guid("4015AAE2-C9AD-40E6-A06C-A1609840CCDD")]
    public enum TGroupType
    {
        grpAllFriends = 2,
        grpAllUsers = 1,
        /// <summary>
        /// CustomGroup is 0, so a default-initialized group type reads as CustomGroup. The full
        /// range -1 to 13 has no gaps.
        /// </summary>
        grpCustomGroup = 0,
        grpOnlineFriends = 5,
        grpPendingAuthorizationFriends = 6,
        grpProposedSharedGroup = 13,
        grpRecentlyContactedUsers = 7,
        grpSharedGroup = 12,
        grpCyvotraFriends = 3,
        grpCyvotraOutFriends = 4,
        /// <summary>
        /// The value 11 sits between UsersBlockedByMe (10) and SharedGroup (12).
        /// </summary>
        grpUngroupedFriends = 11,
        grpUnknown = -1,
        grpUsersAuthorizedByMe = 9,
        grpUsersBlockedByMe = 10,
        grpUsersWaitingMyAuthorization = 8
    }

    [Guid("93F10C8A-D3E5-4E62-9315-1A5D21C9DBC3")]
    public enum TOnlineStatus
    {
        olsAway = 2,
        olsDoNotDisturb = 4,
        olsNotAvailable = 3,
        /// <summary>
        /// The values 0 to 4 (Offline, Online, Away, NotAvailable, DoNotDisturb) match TUserStatus,
        /// but 5 and 6 name different members in the two enums. Casting between them is only
        /// meaningful up to 4.
        /// </summary>
        olsOffline = 0,
        olsOnline = 1,
        olsCyvotraMe = 6,
        olsCyvotraOut = 5,
        olsUnknown = -1
    }

    [Guid("000D0FD6-DC80-4CB1-A5AF-1A748DF8159E")]
    public enum TPluginContactType
    {
        /// <summary>
        /// ClientClass.CreateMenuItem uses this member as the default ContactType, so a menu item
        /// created without that argument is sent 0.
        /// </summary>
        pluginContactTypeAll = 0,
        pluginContactTypeCyvotra = 1,
        pluginContactTypeCyvotraOut = 2,
        pluginContactTypeUnknown = -1
    }

    [Guid("ED06559A-B942-49F5-AE48-DBD6BEF807B9")]
    public enum TPluginContext
    {
        pluginContextCall = 1,
        /// <summary>
        /// Chat is 0, and CreateMenuItem gives PluginContext no default. An uninitialized
        /// TPluginContext passed to it therefore sends the chat context.
        /// </summary>
        pluginContextChat = 0,
        pluginContextContact = 2,
        pluginContextMyself = 3,
        pluginContextTools = 4,
        pluginContextUnknown = -1
    }

    [Guid("FE7E480A-5B32-432E-9711-E8E9C10C6BF9")]
    public enum TSmsFailureReason
    {
        smsFailureReasonInsufficientFunds = 3,
        smsFailureReasonInvalidConfirmationCode = 4,
        smsFailureReasonIPBlocked = 6,
        /// <summary>
        /// Zero is MiscError here, the same as cfrMiscError in TCallFailureReason. The range -1 to
        /// 7 has no gaps.
        /// </summary>
        smsFailureReasonMiscError = 0,
        smsFailureReasonNoSmsCapability = 2,
        smsFailureReasonNodeBlocked = 7,
        smsFailureReasonServerConnectFailed = 1,
        smsFailureReasonUnknown = -1,
        smsFailureReasonUserBlocked = 5
    }

    /// <summary>
    /// Received is 0, so a default-initialized value reads as Received rather than Unknown.
    /// </summary>
    [Guid("531F8BE0-6AB6-4521-A998-6C87BB9E5D5C")]
    public enum TSmsMessageStatus
    {
        smsMessageStatusComposing = 2,
        smsMessageStatusDelivered = 5,
        smsMessageStatusFailed = 7,
        smsMessageStatusRead = 1,
        smsMessageStatusReceived = 0,
        smsMessageStatusSentToServer = 4,
        smsMessageStatusSendingToServer = 3,
        /// <summary>
        /// This value (6) lies between Delivered (5) and Failed (7). A test for Failed alone does
        /// not see a partial failure.
        /// </summary>
        smsMessageStatusSomeTargetsFailed = 6,
        smsMessageStatusUnknown = -1
    }

    [Guid("48A2B076-BA6A-433B-8065-314987C89CC1")]
    public enum TSmsMessageType
    {
        smsMessageTypeCCRequest = 2,
        smsMessageTypeCCSubmit = 3,
        smsMessageTypeIncoming = 0,
        smsMessageTypeOutgoing = 1,
        smsMessageTypeUnknown = -1
    }

    /// <summary>
    /// Undefined 0 and Unknown -1 are separate members; both must be handled when mapping statuses.
    /// </summary>
    [Guid("34F2A71C-D453-4199-AB29-5B6E17B3FB5E")]
    public enum TSmsTargetStatus
    {
        smsTargetStatusAcceptable = 2,
        smsTargetStatusAnalyzing = 1,
        smsTargetStatusDeliveryFailed = 6,
        smsTargetStatusDeliveryPending = 4,
        smsTargetStatusDeliverySuccessful = 5,
        smsTargetStatusNotRoutable = 3,
        smsTargetStatusUndefined = 0,
        smsTargetStatusUnknown = -1
    }

    [Guid("F2E9781B-286D-42C7-8FA3-7DE5C52F286B")]
    public enum TUserSex
    {
        usexFemale = 1,
        /// <summary>
        /// Male is 0, so a default-initialized TUserSex reads as Male rather than Unknown (-1).
        /// </summary>
        usexMale = 0,
        usexUnknown = -1
    }

    [Guid("FBAB58DC-9C60-4EE6-9826-26EE2335DD0A")]
    public enum TUserStatus
    {
        cusAway = 2,
        cusDoNotDisturb = 4,
        /// <summary>
        /// From 5 upward, this enum differs from TOnlineStatus: here 5 is Invisible and 6 is
        /// LoggedOut, while there 5 and 6 are other members.
        /// </summary>
        cusInvisible = 5,
        cusLoggedOut = 6,
        cusNotAvailable = 3,
        cusOffline = 0,
        cusOnline = 1,
        cusCyvotraMe = 7,
        cusUnknown = -1
    }

    /// <summary>
    /// NoError is 0 and MiscError 1, so zero here means success, unlike the failure-reason enums
    /// that start at MiscError 0.
    /// </summary>
    [Guid("977E2F50-2361-4E81-B9F3-2303B8C8BB49")]
    public enum TVoicemailFailureReason
    {
        vmrConnectError = 2,
        vmrFileReadError = 5,
        vmrFileWriteError = 6,
        vmrMiscError = 1,
        vmrNoError = 0,
        vmrNoPrivilege = 3,
        vmrNoVoicemail = 4,
        vmrPlaybackError = 8,
        vmrRecordingError = 7,
        vmrUnknown = -1
    }

    /// <summary>
    /// NotDownloaded is 0; a default value reads as that state, not as Unknown.
    /// </summary>
    [Guid("F9810AFA-DBC3-4327-9876-E94A47E7CED5")]
    public enum TVoicemailStatus
    {
        vmsBlank = 6,
        vmsBuffering = 3,
        vmsDeleting = 11,
        vmsDownloading = 1,
        /// <summary>
        /// This is the highest value. The range -1 to 12 has no gaps.
        /// </summary>
        vmsFailed = 12,
        vmsNotDownloaded = 0,
        vmsPlayed = 5,
        vmsPlaying = 4,
        vmsRecorded = 8,
        vmsRecording = 7,
        vmsUnknown = -1,
        vmsUnplayed = 2,
        vmsUploaded = 10,
        vmsUploading = 9
    }

    [Guid("7771BE16-D5F0-4368-8A88-643B5B519A43")]
    public enum TVoicemailType
    {
        vmtCustomGreeting = 2,
        vmtDefaultGreeting = 1,
        /// <summary>
        /// Incoming is 0, so a voicemail type that was never set reads as Incoming rather than
        /// Unknown.
        /// </summary>
        vmtIncoming = 0,
        vmtOutgoing = 3,
        vmtUnknown = -1
    }
}
