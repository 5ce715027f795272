/*
 * A read-only COM interface for an encoder. Each read of the name or format is a separate interop
 * call that returns a BSTR as a managed string.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace iTunesLib
{
	[Guid("1CF95A1C-55FE-4F45-A2D3-85AC6C504A73")]
	[TypeLibType(4176)]
	[ComImport]
	public interface IITEncoder
	{
		[DispId(1610743808)]
		string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743808)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(1610743809)]
		string Format { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743809)] [return: MarshalAs(UnmanagedType.BStr)] get; }
	}
}
