/*
 * Declares the dual COM interface of an application object that can be created, deleted, connected
 * to a user and used to send a datagram. FDual lets callers bind either through the vtable or
 * through IDispatch with the DispIds shown.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CYVOTRA4COMLib
{
    [ComImport]
    [Guid("F9ADA565-2FAD-424D-878C-7AD12DF9E617")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IApplication
    {
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Create();

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Delete();

        /// <summary>
        /// WaitConnected defaults to false when the caller omits it, just as SendDatagram's
        /// pStreams defaults to null.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Connect([In] [MarshalAs(UnmanagedType.BStr)] string Username, [In] bool WaitConnected = false);

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SendDatagram([In] [MarshalAs(UnmanagedType.BStr)] string Text, [In] [MarshalAs(UnmanagedType.Interface)] ApplicationStreamCollection pStreams = null);
    }
}
