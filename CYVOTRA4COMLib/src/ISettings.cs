/*
 * Declares settings exposed by the COM server: ring tone and ring tone status per Id, avatar
 * export and import by file, an idle timer reset and the AudioOut value. Members keyed by an Id
 * are written as explicit get_ and set_ methods because C# cannot declare named properties that
 * take arguments. The getter and setter of a pair share one DispId, as a COM property get and put
 * would.
 */
using System;

namespace CYVOTRA4COMLib
{
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[System.Runtime.InteropServices.Guid("2BC8C53B-3312-4A77-AC87-31DF18A1EC51")]
	[System.Runtime.InteropServices.ComImport()]
	public interface ISettings
	{
		/// <summary>
		/// Id is optional, so omitting it sends the declared default string instead.
		/// </summary>
		[System.Runtime.InteropServices.DispId(6)]
		bool get_RingToneStatus([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.DefaultParameterValue("1")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);

		[System.Runtime.InteropServices.DispId(7)]
		void set_RingTone([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.DefaultParameterValue("1")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string p1);

		/// <summary>
		/// Shares DispId 6 with get_RingToneStatus, because IDispatch tells getter and setter apart
		/// by the invoke kind, not the id. The new value comes after Id, matching the COM rule that
		/// a property put's value is its last parameter.
		/// </summary>
		[System.Runtime.InteropServices.DispId(6)]
		void set_RingToneStatus([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.DefaultParameterValue("1")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id, [System.Runtime.InteropServices.In()] bool pVal);

		/// <summary>
		/// AvatarId is optional and takes the declared default when omitted. LoadAvatarFromFile
		/// below uses the same Filename and AvatarId pair in the opposite direction.
		/// </summary>
		[System.Runtime.InteropServices.DispId(13)]
		void SaveAvatarToFile([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Filename, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.DefaultParameterValue("1")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string AvatarId);

		[System.Runtime.InteropServices.DispId(14)]
		void LoadAvatarFromFile([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Filename, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.DefaultParameterValue("1")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string AvatarId);

		[System.Runtime.InteropServices.DispId(15)]
		void ResetIdleTimer();

		/// <summary>
		/// AudioOut is an ordinary read-write property. Its getter and setter share DispId 1 and
		/// carry the value as a BSTR in each direction.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		string AudioOut { [System.Runtime.InteropServices.DispId(1)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispId(1)] [param: System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
	}
}
