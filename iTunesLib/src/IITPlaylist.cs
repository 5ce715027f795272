/*
 * Declares the COM interop interface for a playlist, derived from IITObject. Because a ComImport
 * interface's vtable contains only what it declares, it first repeats each IITObject member with
 * new, in IITObject's order and with its dispatch IDs. It then adds the playlist members in a
 * second dispatch ID range. IITLibraryPlaylist in turn repeats this whole sequence before its own
 * members, so any change here must be mirrored there.
 */
namespace iTunesLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The IID must match what the COM object reports; a mismatch makes casts to this interface
    /// fail with InvalidCastException.
    /// </summary>
    [Guid("3D5E072F-2A77-4B17-9E73-E03B77CCCCA9")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IITPlaylist : IITObject
    {
        /// <summary>
        /// The repeated IITObject block runs from here to TrackDatabaseID and must keep IITObject's
        /// order exactly, or the later slots shift.
        /// </summary>
        [DispId(1610743808)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void GetITObjectIDs(out int sourceID, out int playlistID, out int trackID, out int databaseID);

        [DispId(1610743809)]
        new string Name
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
        new int Index
        {
            [DispId(1610743811)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610743812)]
        new int sourceID
        {
            [DispId(1610743812)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610743813)]
        new int playlistID
        {
            [DispId(1610743813)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610743814)]
        new int trackID
        {
            [DispId(1610743814)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610743815)]
        new int TrackDatabaseID
        {
            [DispId(1610743815)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// First member owned by this interface; its dispatch ID range differs from the inherited
        /// block above.
        /// </summary>
        [DispId(1610809344)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Delete();

        [DispId(1610809345)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PlayFirstTrack();

        /// <summary>
        /// The enum crosses as its underlying integer; ComAliasName only records the type library's
        /// alias for it. The theme crosses as a BSTR.
        /// </summary>
        [DispId(1610809346)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Print([In()] bool showPrintDialog, [In()] [ComAliasName("iTunesLib.ITPlaylistPrintKind")] ITPlaylistPrintKind printKind, [In()] [MarshalAs(UnmanagedType.BStr)] string theme);

        /// <summary>
        /// The search text goes in as a BSTR and the field selector as an enum. The returned
        /// collection is an interface pointer wrapped in a runtime callable wrapper, and a null
        /// pointer arrives as null.
        /// </summary>
        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IITTrackCollection Search([In()] [MarshalAs(UnmanagedType.BStr)] string searchText, [In()] [ComAliasName("iTunesLib.ITPlaylistSearchField")] ITPlaylistSearchField searchFields);

        [DispId(1610809348)]
        [ComAliasName("iTunesLib.ITPlaylistKind")]
        ITPlaylistKind Kind
        {
            [DispId(1610809348)]
            [return: ComAliasName("iTunesLib.ITPlaylistKind")]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Returns another COM interface, so each read creates or reuses a runtime wrapper around
        /// the returned pointer.
        /// </summary>
        [DispId(1610809349)]
        IITSource Source
        {
            [DispId(1610809349)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610809350)]
        int Duration
        {
            [DispId(1610809350)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Read-write: get and put share one dispatch ID, and the setter's [In] marks the value as
        /// sent only.
        /// </summary>
        [DispId(1610809351)]
        bool Shuffle
        {
            [DispId(1610809351)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1610809351)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Returned as a double, not an integer, unlike Duration above.
        /// </summary>
        [DispId(1610809353)]
        double Size
        {
            [DispId(1610809353)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Read-write enum property. Both accessors carry ComAliasName, so the type-library alias
        /// is kept on each direction.
        /// </summary>
        [DispId(1610809354)]
        [ComAliasName("iTunesLib.ITPlaylistRepeatMode")]
        ITPlaylistRepeatMode SongRepeat
        {
            [DispId(1610809354)]
            [return: ComAliasName("iTunesLib.ITPlaylistRepeatMode")]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1610809354)]
            [param: In()]
            [param: ComAliasName("iTunesLib.ITPlaylistRepeatMode")]
            set;
        }

        /// <summary>
        /// Returned as a BSTR that the marshaler turns into a managed string and frees.
        /// </summary>
        [DispId(1610809356)]
        string Time
        {
            [DispId(1610809356)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610809357)]
        bool Visible
        {
            [DispId(1610809357)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Last slot of this interface. Members added after it in a derived interface must follow
        /// it in that interface's declaration too.
        /// </summary>
        [DispId(1610809358)]
        IITTrackCollection Tracks
        {
            [DispId(1610809358)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
    }
}
