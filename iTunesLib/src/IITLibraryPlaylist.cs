/*
 * A COM interop view of a library playlist from the iTunesLib type library. It extends
 * IITPlaylist, which extends IITObject. The runtime forwards every member to the underlying COM
 * object, either through the dual interface's vtable or through IDispatch by dispatch ID, so no
 * member has a managed body. The first block re-declares each inherited member with new, in the
 * base order and with the base dispatch IDs. Only AddFile, AddFiles, AddURL and AddTrack add slots
 * of their own.
 */
namespace iTunesLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must equal the interface ID the COM object answers to in QueryInterface, or casting
    /// an object to this interface throws InvalidCastException. FDual with FDispatchable allows
    /// both early-bound vtable calls and late-bound IDispatch calls, and FHidden hides the
    /// interface from type-library browsers.
    /// </summary>
    [Guid("53AE1704-491C-4289-94A0-958815675A3D")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IITLibraryPlaylist : IITPlaylist
    {
        /// <summary>
        /// A ComImport interface's vtable holds only the members it declares itself, so every
        /// inherited member is repeated here. Reordering or dropping any member from here down to
        /// Tracks shifts the slots that follow, and calls then reach the wrong COM method. The four
        /// integers come back from a single call through out parameters.
        /// </summary>
        [DispId(1610743808)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void GetITObjectIDs(out int sourceID, out int playlistID, out int trackID, out int databaseID);

        /// <summary>
        /// The getter and setter share one dispatch ID, as property get and put do in COM. The
        /// value crosses as a BSTR in both directions, and [In] on the setter means the string is
        /// only sent, never copied back.
        /// </summary>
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

        /// <summary>
        /// Each of these read-only getters is a separate call into the COM object, whereas
        /// GetITObjectIDs fills four integers in one round trip.
        /// </summary>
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
        /// The jump in dispatch ID range here marks where the repeated IITObject members end and
        /// the repeated IITPlaylist members begin.
        /// </summary>
        [DispId(1610809344)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Delete();

        [DispId(1610809345)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void PlayFirstTrack();

        [DispId(1610809346)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Print([In()] bool showPrintDialog, [In()] [ComAliasName("iTunesLib.ITPlaylistPrintKind")] ITPlaylistPrintKind printKind, [In()] [MarshalAs(UnmanagedType.BStr)] string theme);

        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IITTrackCollection Search([In()] [MarshalAs(UnmanagedType.BStr)] string searchText, [In()] [ComAliasName("iTunesLib.ITPlaylistSearchField")] ITPlaylistSearchField searchFields);

        [DispId(1610809348)]
        [ComAliasName("iTunesLib.ITPlaylistKind")]
        new ITPlaylistKind Kind
        {
            [DispId(1610809348)]
            [return: ComAliasName("iTunesLib.ITPlaylistKind")]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610809349)]
        new IITSource Source
        {
            [DispId(1610809349)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610809350)]
        new int Duration
        {
            [DispId(1610809350)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Without a MarshalAs override, a bool on a COM interop interface crosses as VARIANT_BOOL
        /// rather than as a four-byte Win32 BOOL.
        /// </summary>
        [DispId(1610809351)]
        new bool Shuffle
        {
            [DispId(1610809351)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1610809351)]
            [param: In()]
            set;
        }

        [DispId(1610809353)]
        new double Size
        {
            [DispId(1610809353)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610809354)]
        [ComAliasName("iTunesLib.ITPlaylistRepeatMode")]
        new ITPlaylistRepeatMode SongRepeat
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

        [DispId(1610809356)]
        new string Time
        {
            [DispId(1610809356)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610809357)]
        new bool Visible
        {
            [DispId(1610809357)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Last inherited slot; the members after it are this interface's own and come after every
        /// base slot in the vtable.
        /// </summary>
        [DispId(1610809358)]
        new IITTrackCollection Tracks
        {
            [DispId(1610809358)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// First slot of this interface's own dispatch ID range. The file path goes in as a BSTR,
        /// and the returned interface pointer is wrapped in a runtime callable wrapper.
        /// </summary>
        [DispId(1610874880)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IITOperationStatus AddFile([In()] [MarshalAs(UnmanagedType.BStr)] string filePath);

        /// <summary>
        /// The object is marshaled as a VARIANT passed by reference, so the caller must pass a
        /// variable. A managed array placed in it travels as a SAFEARRAY inside the VARIANT.
        /// </summary>
        [DispId(1610874881)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IITOperationStatus AddFiles([In()] [MarshalAs(UnmanagedType.Struct)] ref object filePaths);

        /// <summary>
        /// Unlike AddFile and AddFiles, this returns the created track's interface rather than an
        /// operation-status object.
        /// </summary>
        [DispId(1610874882)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IITURLTrack AddURL([In()] [MarshalAs(UnmanagedType.BStr)] string URL);

        /// <summary>
        /// The track to add goes in a VARIANT by reference. A COM object held in the object crosses
        /// as its interface pointer inside that VARIANT.
        /// </summary>
        [DispId(1610874883)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IITTrack AddTrack([In()] [MarshalAs(UnmanagedType.Struct)] ref object iTrackToAdd);
    }
}
