/*
 * Declares the dual COM interface of a single application stream, through which text is read,
 * written or sent as a datagram, and which can be disconnected. Strings cross the boundary as
 * BSTRs in both directions.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CYVOTRA4COMLib
{
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    [Guid("E072F615-F833-4BCA-B473-CEE44D302030")]
    public interface IApplicationStream
    {
        /// <summary>
        /// FNonExtensible means the dispatch side exposes only the members declared here, so
        /// late-bound callers cannot reach any other name.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Read();

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Write([In] [MarshalAs(UnmanagedType.BStr)] string Text);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SendDatagram([In] [MarshalAs(UnmanagedType.BStr)] string Text);

        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Disconnect();
    }
}
