/*
 * Declares the event sink of a call channel manager, with delegates for its Channels and Created
 * events. The sink is IDispatch-only, so the COM object raises each event by DispId through
 * Invoke. The order of members here therefore does not matter, but each DispId must stay as
 * declared.
 */
namespace CYVOTRA4COMLib
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Its parameters mirror Channels exactly, so a handler receives both the manager and its
    /// channel collection. ComVisible(false) keeps the delegate out of COM's view.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICallChannelManagerEvents_ChannelsEventHandler([In, MarshalAs(UnmanagedType.Interface)] CallChannelManager pManager, [In, MarshalAs(UnmanagedType.Interface)] CallChannelCollection pChannels);

    [ComVisible(false)]
    public delegate void _ICallChannelManagerEvents_CreatedEventHandler();

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("497ABB45-20AE-49D1-A39D-CBE84A31B20C")]
    public interface _ICallChannelManagerEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void Channels([In, MarshalAs(UnmanagedType.Interface)] CallChannelManager pManager, [In, MarshalAs(UnmanagedType.Interface)] CallChannelCollection pChannels);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Created();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void Message([In, MarshalAs(UnmanagedType.Interface)] CallChannelManager pManager, [In, MarshalAs(UnmanagedType.Interface)] CallChannel pChannel, [In, MarshalAs(UnmanagedType.Interface)] CallChannelMessage pMessage);
    }
}
