/*
 * A COM collection of encoders that callers read by count, by integer index or by name. Each
 * lookup returns a wrapper for an IITEncoder interface pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace iTunesLib
{
	[Guid("8862BCA9-168D-4549-A9D5-ADB35E553BA6")]
	[TypeLibType(4160)]
	[ComImport]
	public interface IITEncoderCollection
	{
		[DispId(1610743808)]
		int Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743808)] get; }

		/// <summary>
		/// DispId 0 makes this indexer the default member, so late-bound callers can reach it
		/// without naming it.
		/// </summary>
		[DispId(0)]
		IITEncoder this[[In] int Index]
		{
			[DispId(0)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// C# can declare only a default indexer, so the named indexed property ItemByName appears
		/// here as a special-name getter method.
		/// </summary>
		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.Interface)]
		IITEncoder get_ItemByName([In] [MarshalAs(UnmanagedType.BStr)] string Name);
	}
}
