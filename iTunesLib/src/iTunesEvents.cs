/*
 * Declares the two outgoing dispatch interfaces through which the player calls back into managed
 * code: one for player and library events, one for conversion progress. Each callback has a
 * delegate with matching parameters. The hidden _Event interfaces carry ComEventInterface, which
 * names, for each source interface, the provider class that connects sinks to it. Each provider's
 * UnadviseAll tears that connection down. Under the provider's own monitor it unadvises every
 * stored sink helper by its cookie, releases the connection point and clears the two fields the
 * rest of the provider shares.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace iTunesLib
{
    /// <summary>
    /// Outgoing event interface of the player. Its IID is the one the event provider's Init looks
    /// up; the DispIds are the ITEvent values.
    /// </summary>
    [Guid("5846EB78-317E-4B6F-B0C3-11EE8C8FEEF2")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IiTunesEvents
    {
        /// <summary>
        /// Both arguments arrive as VARIANTs (UnmanagedType.Struct) and reach managed code as plain
        /// objects; nothing here gives them a more specific type.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnDatabaseChangedEvent([In] [MarshalAs(UnmanagedType.Struct)] object a, [In] [MarshalAs(UnmanagedType.Struct)] object b);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnPlayerPlayEvent([In] [MarshalAs(UnmanagedType.Struct)] object a);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnPlayerStopEvent([In] [MarshalAs(UnmanagedType.Struct)] object a);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnPlayerPlayingTrackChangedEvent([In] [MarshalAs(UnmanagedType.Struct)] object a);

        /// <summary>
        /// Carries no arguments: the event itself is the whole message. The same holds for the
        /// calls-enabled and quitting events below.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnUserInterfaceEnabledEvent();

        /// <summary>
        /// The reason arrives as the ITCOMDisabledReason enum, passed by value.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnCOMCallsDisabledEvent([In] [ComAliasName("iTunesLib.ITCOMDisabledReason")] ITCOMDisabledReason reason);

        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnCOMCallsEnabledEvent();

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnQuittingEvent();
    }

    /// <summary>
    /// Outgoing event interface of a conversion status object; IID as in its provider's Init.
    /// </summary>
    [Guid("5C47A705-8E8A-45A1-9EED-71C993F0BF60")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IITConvertOperationStatusEvents
    {
        /// <summary>
        /// The track name comes as a BSTR and the two counts as they are sent. A handler wanting a
        /// fraction divides them, for example 30 of 120 gives a quarter, and has to allow for a
        /// maximum of zero.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnConvertOperationStatusChangedEvent([In] [MarshalAs(UnmanagedType.BStr)] string trackName, [In] int progressValue, [In] int maxProgressValue);
    }

    /// <summary>
    /// Each delegate mirrors one callback above, parameter for parameter. ComVisible(false) keeps
    /// them out of any type library exported from this assembly.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IiTunesEvents_OnDatabaseChangedEventEventHandler(object a, object b);

    [ComVisible(false)]
    public delegate void _IiTunesEvents_OnPlayerPlayEventEventHandler(object a);

    [ComVisible(false)]
    public delegate void _IiTunesEvents_OnPlayerStopEventEventHandler(object a);

    [ComVisible(false)]
    public delegate void _IiTunesEvents_OnPlayerPlayingTrackChangedEventEventHandler(object a);

    [ComVisible(false)]
    public delegate void _IiTunesEvents_OnUserInterfaceEnabledEventEventHandler();

    [ComVisible(false)]
    public delegate void _IiTunesEvents_OnCOMCallsDisabledEventEventHandler(ITCOMDisabledReason reason);

    [ComVisible(false)]
    public delegate void _IiTunesEvents_OnCOMCallsEnabledEventEventHandler();

    [ComVisible(false)]
    public delegate void _IiTunesEvents_OnQuittingEventEventHandler();

    /// <summary>
    /// Matches OnConvertOperationStatusChangedEvent: track name, current progress, maximum
    /// progress.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IITConvertOperationStatusEvents_OnConvertOperationStatusChangedEventEventHandler(string trackName, int progressValue, int maxProgressValue);

    /// <summary>
    /// Event interface the coclass implements. It declares no events: the ComImport coclass would
    /// have to declare each one too, and nothing subscribes.
    /// </summary>
    [ComEventInterface(typeof(_IiTunesEvents), typeof(_IiTunesEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IiTunesEvents_Event
    {
    }

    /// <summary>
    /// Ties the conversion events to their provider, as _IiTunesEvents_Event does for the player.
    /// It likewise declares no events.
    /// </summary>
    [ComEventInterface(typeof(_IITConvertOperationStatusEvents), typeof(_IITConvertOperationStatusEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IITConvertOperationStatusEvents_Event
    {
    }

    internal sealed partial class _IiTunesEvents_EventProvider
    {
        /// <summary>
        /// Called by Dispose: unadvises every helper still connected and releases the connection
        /// point, so the next add_ starts again through Init.
        /// </summary>
        private void UnadviseAll()
        {
            // Takes the provider's own monitor for the whole teardown; the finally releases it
            // even when an Unadvise call throws.
            System.Threading.Monitor.Enter(this);
            try
            {
                // The connection point is null when no sink was ever connected or after an earlier
                // teardown, so a second call does nothing.
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_IiTunesEvents_SinkHelper eventSinkHelper in this.m_aEventSinkHelpers)
                    {
                        // Unadvise expects the cookie that Advise returned for that sink, kept in
                        // each helper's m_dwCookie. If one call throws, the later helpers stay
                        // advised and both fields keep their values.
                        this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    }
                    // Drops the wrapper's reference to the connection point now rather than at
                    // garbage collection.
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _IITConvertOperationStatusEvents_EventProvider
    {
        /// <summary>
        /// Same as the _IiTunesEvents provider's UnadviseAll.
        /// </summary>
        private void UnadviseAll()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // The same null test makes a repeated call do nothing here too.
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_IITConvertOperationStatusEvents_SinkHelper eventSinkHelper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
