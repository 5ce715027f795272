using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace iTunesLib
{
    /// <summary>
    /// Interface IiTunes. Only the members callers use are declared, so calls bind through
    /// IDispatch by DispId (or by name) instead of by vtable slot.
    /// </summary>
    [Guid("4A65E38B-D860-4253-AB76-7395D416E510")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IiTunes
    {
        [DispId(1610743814)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PlayPause();

        /// <summary>
        /// No DispId is given here, so the runtime asks the player for it by name.
        /// </summary>
        [ComAliasName("iTunesLib.ITPlayerState")]
        ITPlayerState PlayerState
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: ComAliasName("iTunesLib.ITPlayerState")]
            get;
        }
    }

    /// <summary>
    /// Coclass interface: "new iTunesApp()" creates an iTunesAppClass.
    /// </summary>
    [Guid("4A65E38B-D860-4253-AB76-7395D416E510")]
    [ComImport]
    [CoClass(typeof(iTunesAppClass))]
    public interface iTunesApp : IiTunes, _IiTunesEvents_Event
    {
    }

    /// <summary>
    /// Interface IITOperationStatus. None of its own members is used.
    /// </summary>
    [Guid("46D965C8-DB91-4371-9BBC-BAE184CA087C")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IITOperationStatus
    {
    }

    /// <summary>
    /// Coclass interface of iTunesConvertOperationStatusClass; it carries the IID of its default
    /// interface IITConvertOperationStatus.
    /// </summary>
    [Guid("7063AAF6-ABA0-493B-B4FC-920A9F105875")]
    [ComImport]
    [CoClass(typeof(iTunesConvertOperationStatusClass))]
    public interface iTunesConvertOperationStatus : IITConvertOperationStatus, _IITConvertOperationStatusEvents_Event
    {
    }
}
