/*
 * Converts between the library's status and type enumerations and their text forms by forwarding
 * each call to a native COM object. Creating a ConversionClass with new makes the runtime create
 * that object from the class GUID. Each extern method is then routed through the COM interfaces
 * the class implements. Twelve enums have a pair of methods: an XToText method that returns the
 * name as a BSTR, marshalled back as a managed string, and a TextToX method that parses a string
 * back into the enum. The other ten enums have only the ToText direction. The class has no fields,
 * so all state lives in the native object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CYVOTRA4COMLib
{
    /// <summary>
    /// ClassInterfaceType.None stops the runtime from generating a class interface, so COM clients
    /// reach these methods only through IConversion and Conversion. ComImport with the Guid tells
    /// the runtime that the class is implemented natively and that the Guid is its CLSID.
    /// FCanCreate marks it as creatable.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    [Guid("2EEAB6D0-491E-4962-BBA1-FF1CCA6D4DD0")]
    public class ConversionClass : IConversion, Conversion
    {
        /// <summary>
        /// DispId is the dispatch number that late-bound callers use and must match the native type
        /// library. extern with InternalCall means there is no managed body. The BStr return
        /// marshalling turns the native string into a managed one and frees the native copy.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string OnlineStatusToText([In] TOnlineStatus Status);

        /// <summary>
        /// The reverse of OnlineStatusToText: the text goes in as a BSTR and the native object
        /// returns the matching TOnlineStatus. The result for text it does not recognise is decided
        /// on the native side.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern TOnlineStatus TextToOnlineStatus([In] [MarshalAs(UnmanagedType.BStr)] string Text);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string BuddyStatusToText([In] TBuddyStatus Status);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern TBuddyStatus TextToBuddyStatus([In] [MarshalAs(UnmanagedType.BStr)] string Text);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string CallStatusToText([In] TCallStatus Status);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern TCallStatus TextToCallStatus([In] [MarshalAs(UnmanagedType.BStr)] string Text);

        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string CallTypeToText([In] TCallType CallType);

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern TCallType TextToCallType([In] [MarshalAs(UnmanagedType.BStr)] string Text);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string UserSexToText([In] TUserSex Sex);

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern TUserSex TextToUserSex([In] [MarshalAs(UnmanagedType.BStr)] string Text);

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ConnectionStatusToText([In] TConnectionStatus Status);

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern TConnectionStatus TextToConnectionStatus([In] [MarshalAs(UnmanagedType.BStr)] string Text);

        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string UserStatusToText([In] TUserStatus Status);

        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern TUserStatus TextToUserStatus([In] [MarshalAs(UnmanagedType.BStr)] string Text);

        /// <summary>
        /// Failure reasons have only this text direction. There is no TextTo method for
        /// TCallFailureReason, nor for the chat leave reason, chat status, voicemail type,
        /// voicemail failure reason, video status or SMS enums below.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string CallFailureReasonToText([In] TCallFailureReason reason);

        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string AttachmentStatusToText([In] TAttachmentStatus Status);

        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ChatLeaveReasonToText([In] TChatLeaveReason reason);

        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ChatStatusToText([In] TChatStatus Status);

        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string VoicemailTypeToText([In] TVoicemailType Type);

        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string VoicemailStatusToText([In] TVoicemailStatus Status);

        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern TVoicemailStatus TextToVoicemailStatus([In] [MarshalAs(UnmanagedType.BStr)] string Text);

        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string VoicemailFailureReasonToText([In] TVoicemailFailureReason code);

        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ChatMessageStatusToText([In] TChatMessageStatus Status);

        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern TChatMessageStatus TextToChatMessageStatus([In] [MarshalAs(UnmanagedType.BStr)] string Text);

        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ChatMessageTypeToText([In] TChatMessageType Type);

        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern TChatMessageType TextToChatMessageType([In] [MarshalAs(UnmanagedType.BStr)] string Text);

        /// <summary>
        /// This is the reverse of AttachmentStatusToText at DispId 16, so a pair does not always
        /// sit on adjacent dispatch numbers. Look up each DispId rather than assuming the pairing.
        /// </summary>
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern TAttachmentStatus TextToAttachmentStatus([In] [MarshalAs(UnmanagedType.BStr)] string Text);

        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GroupTypeToText([In] TGroupType Type);

        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern TGroupType TextToGroupType([In] [MarshalAs(UnmanagedType.BStr)] string Text);

        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string CallVideoStatusToText([In] TCallVideoStatus Status);

        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string CallVideoSendStatusToText([In] TCallVideoSendStatus Status);

        /// <summary>
        /// The three SMS converters each take a distinct enum and return text only. As with every
        /// ToText method here, the enum is passed by value with [In], so nothing is written back to
        /// the caller.
        /// </summary>
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string SmsMessageStatusToText([In] TSmsMessageStatus Status);

        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string SmsMessageTypeToText([In] TSmsMessageType Type);

        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string SmsTargetStatusToText([In] TSmsTargetStatus Status);
    }
}
