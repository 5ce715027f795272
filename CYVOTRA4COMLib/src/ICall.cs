/*
 * Declares the dual COM interface of a call. Its methods hold, resume, finish and answer the call,
 * join another call by id, start and stop video in each direction, redirect to voicemail, forward
 * and transfer. It also exposes indexed properties that choose the output and microphone device
 * for each TCallIoDeviceType, and a check on whether a given target can take a transfer.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CYVOTRA4COMLib
{
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    [Guid("76036886-436C-405F-A96E-7835CCFB82F3")]
    public interface ICall
    {
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Hold();

        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Resume();

        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Finish();

        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Answer();

        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Join([In] int Id);

        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StartVideoSend();

        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StopVideoSend();

        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StartVideoReceive();

        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StopVideoReceive();

        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RedirectToVoicemail();

        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Forward();

        /// <summary>
        /// The get_ and set_ methods with SpecialName share DispId 36 and form one indexed
        /// property: they are the get and put halves of the same dispatch member, keyed by
        /// TCallIoDeviceType. The setter takes the new device string as its last argument.
        /// </summary>
        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_OutputDevice([In] TCallIoDeviceType DeviceType);

        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        void set_OutputDevice([In] TCallIoDeviceType DeviceType, [In] [MarshalAs(UnmanagedType.BStr)] string pVal);

        /// <summary>
        /// Built the same way as OutputDevice but with DispId 37: a get and a put keyed by device
        /// type, both exchanging the device name as a BSTR.
        /// </summary>
        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_CaptureMicDevice([In] TCallIoDeviceType DeviceType);

        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        void set_CaptureMicDevice([In] TCallIoDeviceType DeviceType, [In] [MarshalAs(UnmanagedType.BStr)] string pVal);

        /// <summary>
        /// CanTransfer is an indexed property keyed by the target string. It has only a getter, so
        /// callers can read it but never assign it.
        /// </summary>
        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        bool get_CanTransfer([In] [MarshalAs(UnmanagedType.BStr)] string Target);

        [DispId(45)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Transfer([In] [MarshalAs(UnmanagedType.BStr)] string Target);
    }
}
