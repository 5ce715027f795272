/*
 * Describes a COM collection of groups that can be added to, removed from by index, cleared and
 * enumerated. Managed code can iterate it with foreach through the IEnumerable base.
 */
using System;

namespace CYVOTRA4COMLib
{
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[System.Runtime.InteropServices.Guid("4C5C99DC-09CF-4A9C-BD94-8D655454A1F4")]
	[System.Runtime.InteropServices.ComImport()]
	public interface IGroupCollection : System.Collections.IEnumerable
	{

		/// <summary>
		/// Add takes the Group type rather than IGroup and marshals it as a COM interface pointer.
		/// The object passed must therefore be one the runtime can expose through COM.
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Group pGroup);

		[System.Runtime.InteropServices.DispId(3)]
		void Remove([System.Runtime.InteropServices.In()] int Index);

		[System.Runtime.InteropServices.DispId(4)]
		void RemoveAll();

		/// <summary>
		/// The new-enum DispId and the custom marshaler turn the server's IEnumVARIANT into the
		/// IEnumerator that foreach uses.
		/// </summary>
		[System.Runtime.InteropServices.DispId(-4)]
		[return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		System.Collections.IEnumerator GetEnumerator();
	}
}
