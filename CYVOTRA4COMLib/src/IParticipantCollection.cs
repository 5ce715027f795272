/*
 * Declares a COM-imported, dual, dispatchable collection of participants that managed code can
 * walk with foreach through the new-enum member. Items are added as Participant objects and taken
 * out either by position or all at once.
 */
using System;

namespace CYVOTRA4COMLib
{
	/// <summary>
	/// FNonExtensible marks the interface as fixed, so late-bound callers cannot add members to it
	/// at run time.
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[System.Runtime.InteropServices.Guid("F825FE12-9826-4BD2-BF7E-1ED95B8480FE")]
	[System.Runtime.InteropServices.ComImport()]
	public interface IParticipantCollection : System.Collections.IEnumerable
	{

		/// <summary>
		/// Add takes the Participant type; removal below is by position.
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Participant pParticipant);

		[System.Runtime.InteropServices.DispId(3)]
		void Remove([System.Runtime.InteropServices.In()] int Index);

		[System.Runtime.InteropServices.DispId(4)]
		void RemoveAll();

		/// <summary>
		/// Count is declared after the removal members but keeps DispId 1. COM binds by that
		/// number, so this order is harmless only while the number stays.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		int Count { [System.Runtime.InteropServices.DispId(1)] get; }

		/// <summary>
		/// DispId -4 is the standard COM new-enum identifier that foreach depends on.
		/// </summary>
		[System.Runtime.InteropServices.DispId(-4)]
		[return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		System.Collections.IEnumerator GetEnumerator();
	}
}
