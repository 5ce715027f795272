/*
 * Declares the dual COM interface of a call channel, whose only method sends a text string over
 * the channel as a BSTR.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CYVOTRA4COMLib
{
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    [Guid("B76C04C9-0EB1-4748-B0C0-D01DEB595906")]
    public interface ICallChannel
    {
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SendTextMessage([MarshalAs(UnmanagedType.BStr)] string Text);
    }
}
