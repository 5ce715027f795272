/*
 * Declares the COM contract for turning status and type enumeration values into display text and,
 * for many of them, parsing text back into the enumeration. The CLR does not implement these
 * members. Calls go to the COM object the runtime casts to this interface, either early-bound
 * through the dual vtable or late-bound through IDispatch using the DispId numbers. Strings cross
 * the boundary as BSTRs.
 */
using System;

namespace CYVOTRA4COMLib
{
	/// <summary>
	/// FDual exposes every member both as a vtable slot and through IDispatch. Because the
	/// interface is ComImport, the vtable slots follow declaration order, so inserting, removing or
	/// reordering members here shifts each later slot and sends early-bound calls to the wrong
	/// method.
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[System.Runtime.InteropServices.Guid("8D82F88A-B307-4074-8ED5-11C3BD213452")]
	[System.Runtime.InteropServices.ComImport()]
	public interface IConversion
	{

		/// <summary>
		/// Each ToText member takes the enum value by value and returns the server's text as a
		/// BSTR, which default interop marshaling copies into a managed string. The TextTo member
		/// at the next DispId converts in the other direction.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		string OnlineStatusToText([System.Runtime.InteropServices.In()] TOnlineStatus Status);

		/// <summary>
		/// The In and BStr attributes make the runtime allocate a BSTR copy of Text for the call
		/// and free it afterwards. A null managed string is sent as a null BSTR.
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		TOnlineStatus TextToOnlineStatus([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Text);

		[System.Runtime.InteropServices.DispId(3)]
		string BuddyStatusToText([System.Runtime.InteropServices.In()] TBuddyStatus Status);

		[System.Runtime.InteropServices.DispId(4)]
		TBuddyStatus TextToBuddyStatus([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Text);

		[System.Runtime.InteropServices.DispId(5)]
		string CallStatusToText([System.Runtime.InteropServices.In()] TCallStatus Status);

		[System.Runtime.InteropServices.DispId(6)]
		TCallStatus TextToCallStatus([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Text);

		[System.Runtime.InteropServices.DispId(7)]
		string CallTypeToText([System.Runtime.InteropServices.In()] TCallType CallType);

		[System.Runtime.InteropServices.DispId(8)]
		TCallType TextToCallType([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Text);

		[System.Runtime.InteropServices.DispId(9)]
		string UserSexToText([System.Runtime.InteropServices.In()] TUserSex Sex);

		[System.Runtime.InteropServices.DispId(10)]
		TUserSex TextToUserSex([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Text);

		[System.Runtime.InteropServices.DispId(11)]
		string ConnectionStatusToText([System.Runtime.InteropServices.In()] TConnectionStatus Status);

		[System.Runtime.InteropServices.DispId(12)]
		TConnectionStatus TextToConnectionStatus([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Text);

		[System.Runtime.InteropServices.DispId(13)]
		string UserStatusToText([System.Runtime.InteropServices.In()] TUserStatus Status);

		[System.Runtime.InteropServices.DispId(14)]
		TUserStatus TextToUserStatus([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Text);

		/// <summary>
		/// Reasons at DispIds 15, 17 and 22 are declared only in the ToText direction, so none of
		/// them can be parsed back from text through this interface.
		/// </summary>
		[System.Runtime.InteropServices.DispId(15)]
		string CallFailureReasonToText([System.Runtime.InteropServices.In()] TCallFailureReason reason);

		[System.Runtime.InteropServices.DispId(16)]
		string AttachmentStatusToText([System.Runtime.InteropServices.In()] TAttachmentStatus Status);

		[System.Runtime.InteropServices.DispId(17)]
		string ChatLeaveReasonToText([System.Runtime.InteropServices.In()] TChatLeaveReason reason);

		[System.Runtime.InteropServices.DispId(18)]
		string ChatStatusToText([System.Runtime.InteropServices.In()] TChatStatus Status);

		[System.Runtime.InteropServices.DispId(19)]
		string VoicemailTypeToText([System.Runtime.InteropServices.In()] TVoicemailType Type);

		[System.Runtime.InteropServices.DispId(20)]
		string VoicemailStatusToText([System.Runtime.InteropServices.In()] TVoicemailStatus Status);

		[System.Runtime.InteropServices.DispId(21)]
		TVoicemailStatus TextToVoicemailStatus([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Text);

		[System.Runtime.InteropServices.DispId(22)]
		string VoicemailFailureReasonToText([System.Runtime.InteropServices.In()] TVoicemailFailureReason code);

		[System.Runtime.InteropServices.DispId(23)]
		string ChatMessageStatusToText([System.Runtime.InteropServices.In()] TChatMessageStatus Status);

		[System.Runtime.InteropServices.DispId(24)]
		TChatMessageStatus TextToChatMessageStatus([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Text);

		[System.Runtime.InteropServices.DispId(25)]
		string ChatMessageTypeToText([System.Runtime.InteropServices.In()] TChatMessageType Type);

		[System.Runtime.InteropServices.DispId(26)]
		TChatMessageType TextToChatMessageType([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Text);

		/// <summary>
		/// The reverse of AttachmentStatusToText sits at DispId 27 instead of next to it at 16.
		/// Late-bound callers find it by this number and early-bound callers by its position, so
		/// both must stay as declared.
		/// </summary>
		[System.Runtime.InteropServices.DispId(27)]
		TAttachmentStatus TextToAttachmentStatus([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Text);

		[System.Runtime.InteropServices.DispId(28)]
		string GroupTypeToText([System.Runtime.InteropServices.In()] TGroupType Type);

		[System.Runtime.InteropServices.DispId(29)]
		TGroupType TextToGroupType([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Text);

		[System.Runtime.InteropServices.DispId(30)]
		string CallVideoStatusToText([System.Runtime.InteropServices.In()] TCallVideoStatus Status);

		[System.Runtime.InteropServices.DispId(31)]
		string CallVideoSendStatusToText([System.Runtime.InteropServices.In()] TCallVideoSendStatus Status);

		/// <summary>
		/// DispIds jump from 31 to 33 here. IDispatch callers resolve members by these numbers, so
		/// they must match the server's type library and must not be renumbered to close the gap.
		/// </summary>
		[System.Runtime.InteropServices.DispId(33)]
		string SmsMessageStatusToText([System.Runtime.InteropServices.In()] TSmsMessageStatus Status);

		[System.Runtime.InteropServices.DispId(34)]
		string SmsMessageTypeToText([System.Runtime.InteropServices.In()] TSmsMessageType Type);

		[System.Runtime.InteropServices.DispId(35)]
		string SmsTargetStatusToText([System.Runtime.InteropServices.In()] TSmsTargetStatus Status);
	}
}
