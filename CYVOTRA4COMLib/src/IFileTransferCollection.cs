/*
 * Describes a COM collection of file transfer objects that can be counted, indexed, added to,
 * removed from by index, cleared and enumerated. Because it also extends IEnumerable, managed code
 * can run foreach over it, and the runtime routes that loop through GetEnumerator and its
 * IEnumVARIANT wrapper.
 */
using System;

namespace CYVOTRA4COMLib
{
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[System.Runtime.InteropServices.Guid("70A59A25-E823-4C3F-8F33-775008895EE3")]
	[System.Runtime.InteropServices.ComImport()]
	public interface IFileTransferCollection : System.Collections.IEnumerable
	{

		[System.Runtime.InteropServices.DispId(1)]
		int Count { [System.Runtime.InteropServices.DispId(1)] get; }

		[System.Runtime.InteropServices.DispId(2)]
		void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IFileTransfer pItem);

		[System.Runtime.InteropServices.DispId(3)]
		void Remove([System.Runtime.InteropServices.In()] int Index);

		[System.Runtime.InteropServices.DispId(4)]
		void RemoveAll();

		/// <summary>
		/// DispId 0 marks the default member, so late-bound callers can index the collection
		/// directly without naming a property. Interface marshaling hands back the server's object
		/// as an IFileTransfer.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0)]
		IFileTransfer this[[System.Runtime.InteropServices.In()] int Index] { [System.Runtime.InteropServices.DispId(0)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

		/// <summary>
		/// DispId -4 is the standard new-enum id. The custom marshaler wraps the IEnumVARIANT the
		/// server returns in a managed IEnumerator, so foreach works.
		/// </summary>
		[System.Runtime.InteropServices.DispId(-4)]
		[return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		System.Collections.IEnumerator GetEnumerator();
	}
}
