/*
 * Exposes read-only details of one file transfer held by the COM server: its id, type, status,
 * failure reason, partner, start and finish times, file location and throughput. Every member is a
 * getter, so the transfer can only be observed here, and each read is a call into the server.
 */
using System;

namespace CYVOTRA4COMLib
{
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[System.Runtime.InteropServices.Guid("4D36B368-B88C-45FA-B136-3EF77B2EAD39")]
	[System.Runtime.InteropServices.ComImport()]
	public interface IFileTransfer
	{

		/// <summary>
		/// With BStr return marshaling, the runtime copies the server's BSTR into a managed string
		/// and frees the BSTR.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		string Id { [System.Runtime.InteropServices.DispId(1)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

		[System.Runtime.InteropServices.DispId(2)]
		TFileTransferType Type { [System.Runtime.InteropServices.DispId(2)] get; }

		[System.Runtime.InteropServices.DispId(3)]
		TFileTransferStatus Status { [System.Runtime.InteropServices.DispId(3)] get; }

		[System.Runtime.InteropServices.DispId(4)]
		TFileTransferFailureReason FailureReason { [System.Runtime.InteropServices.DispId(4)] get; }

		[System.Runtime.InteropServices.DispId(5)]
		string PartnerHandle { [System.Runtime.InteropServices.DispId(5)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

		[System.Runtime.InteropServices.DispId(6)]
		string PartnerDisplayName { [System.Runtime.InteropServices.DispId(6)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

		/// <summary>
		/// DateTime values arrive from the COM DATE type, a floating-point count of days. They
		/// carry no time zone, so the resulting DateTime has an unspecified kind.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		DateTime StartTime { [System.Runtime.InteropServices.DispId(7)] get; }

		[System.Runtime.InteropServices.DispId(8)]
		DateTime FinishTime { [System.Runtime.InteropServices.DispId(8)] get; }

		[System.Runtime.InteropServices.DispId(9)]
		string FilePath { [System.Runtime.InteropServices.DispId(9)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

		[System.Runtime.InteropServices.DispId(10)]
		string Filename { [System.Runtime.InteropServices.DispId(10)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

		/// <summary>
		/// The byte rate and byte count come back as text rather than numbers, so callers must
		/// parse them, for example with long.Parse, before doing arithmetic.
		/// </summary>
		[System.Runtime.InteropServices.DispId(11)]
		string BytesPerSecond { [System.Runtime.InteropServices.DispId(11)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

		[System.Runtime.InteropServices.DispId(12)]
		string BytesTransferred { [System.Runtime.InteropServices.DispId(12)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
	}
}
