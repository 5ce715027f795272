/*
 * Declares the root COM interop interface that IITPlaylist and IITLibraryPlaylist derive from. It
 * exposes a name and a set of integer identifiers, all forwarded by the runtime to the COM object.
 */
namespace iTunesLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Unlike derived interfaces, this one declares its members only once, so its declaration order
    /// alone sets its vtable layout.
    /// </summary>
    [Guid("9FAB0E27-70D7-4E3A-9965-B0C8B8869BB6")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IITObject
    {
        /// <summary>
        /// Fills four identifiers in one call. Each also has its own getter below, at the cost of
        /// one COM call per value.
        /// </summary>
        [DispId(1610743808)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetITObjectIDs(out int sourceID, out int playlistID, out int trackID, out int databaseID);

        /// <summary>
        /// The name crosses as a BSTR. The setter's [In] keeps the marshaler from copying the
        /// string back after the call.
        /// </summary>
        [DispId(1610743809)]
        string Name
        {
            [DispId(1610743809)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1610743809)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1610743811)]
        int Index
        {
            [DispId(1610743811)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// The lower-case names follow the type library's own member names.
        /// </summary>
        [DispId(1610743812)]
        int sourceID
        {
            [DispId(1610743812)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610743813)]
        int playlistID
        {
            [DispId(1610743813)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610743814)]
        int trackID
        {
            [DispId(1610743814)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610743815)]
        int TrackDatabaseID
        {
            [DispId(1610743815)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
    }
}
