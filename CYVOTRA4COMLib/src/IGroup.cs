/*
 * Declares actions on one group held by the COM server: adding and removing members by user name,
 * sharing the group, and accepting or declining it. Each call passes its arguments in and returns
 * nothing.
 */
using System;

namespace CYVOTRA4COMLib
{
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[System.Runtime.InteropServices.Guid("84513274-9C49-4AAA-B8FC-316EB32CFE95")]
	[System.Runtime.InteropServices.ComImport()]
	public interface IGroup
	{

		/// <summary>
		/// DispIds here start at 9. Late-bound calls depend on these numbers and early-bound calls
		/// on declaration order, so neither may change.
		/// </summary>
		[System.Runtime.InteropServices.DispId(9)]
		void AddUser([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Username);

		[System.Runtime.InteropServices.DispId(10)]
		void RemoveUser([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Username);

		/// <summary>
		/// MessageText is Optional with a declared default, so both late-bound and C# callers may
		/// omit it, and the default is sent in its place.
		/// </summary>
		[System.Runtime.InteropServices.DispId(11)]
		void Share([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.DefaultParameterValue("")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string MessageText);

		[System.Runtime.InteropServices.DispId(12)]
		void Accept();

		[System.Runtime.InteropServices.DispId(13)]
		void Decline();
	}
}
