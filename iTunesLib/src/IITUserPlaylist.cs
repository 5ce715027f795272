/*
 * Declares the COM view of a user playlist so .NET code can call the native object through a
 * runtime callable wrapper; the Guid is the interface ID and the order of members fixes the vtable
 * slots. The DispIds fall into three runs, starting at 1610743808, 1610809344 and 1610874880. The
 * first run holds the ID members, Name and Index. The second runs from Delete to Tracks, and the
 * third from AddFile to Smart. Strings cross as BSTRs, object arguments as VARIANTs, and returned
 * objects as COM interface pointers that the runtime wraps in the matching interfaces.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace iTunesLib
{
    /// <summary>
    /// Interface IITUserPlaylist.
    /// </summary>
    [Guid("0A504DED-A0B5-465A-8A94-50E20D7DF692")]
    [TypeLibType(0x1050)]
    [ComImport]
    public interface IITUserPlaylist: IITPlaylist
    {

        /// <summary>
        /// A ComImport interface gets no vtable slots from its .NET base, so every member of
        /// IITPlaylist is declared again here in slot order. Reordering, inserting or removing a
        /// member shifts every later slot, and calls then reach the wrong native method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743808)]
        void GetITObjectIDs(out int sourceID, out int playlistID, out int trackID, out int databaseID);
        
        /// <summary>
        /// The getter and setter share one DispId. After each read-write property in this interface
        /// the next DispId skips a value, so a new member must take its number from the type
        /// library, not from counting.
        /// </summary>
        [DispId(1610743809)]
        string Name
        {
            // BStr marshaling turns the returned BSTR into a managed string.
            [DispId(1610743809)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // In makes the value travel only into the call, and it is sent as a BSTR built from
            // the managed string.
            [DispId(1610743809)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Index, the three ID properties and TrackDatabaseID have getters only, so assigning any
        /// of them does not compile.
        /// </summary>
        [DispId(1610743811)]
        int Index
        {
            [DispId(1610743811)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1610743812)]
        int sourceID
        {
            [DispId(1610743812)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1610743813)]
        int playlistID
        {
            [DispId(1610743813)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1610743814)]
        int trackID
        {
            [DispId(1610743814)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1610743815)]
        int TrackDatabaseID
        {
            [DispId(1610743815)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809344)]
        void Delete();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809345)]
        void PlayFirstTrack();

        /// <summary>
        /// ComAliasName records the type library name of the enum, but the value crosses as a plain
        /// integer. The ITPlaylistPrintKind members must therefore keep the numbers given in
        /// iTunesLib.cs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809346)]
        void Print([In] bool showPrintDialog, [In][ComAliasName("iTunesLib.ITPlaylistPrintKind")] ITPlaylistPrintKind printKind, [In][MarshalAs(UnmanagedType.BStr)] string theme);

        /// <summary>
        /// ITPlaylistSearchField values run 0 to 5 rather than being separate bits, so OR-ing two
        /// of them gives another member's number. For example, Artists 2 | Albums 3 gives 3, which
        /// is Albums.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809347)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IITTrackCollection Search([In][MarshalAs(UnmanagedType.BStr)] string searchText, [In][ComAliasName("iTunesLib.ITPlaylistSearchField")] ITPlaylistSearchField searchFields);
        
        [DispId(1610809348)]
        [ComAliasName("iTunesLib.ITPlaylistKind")]
        ITPlaylistKind Kind
        {
            [DispId(1610809348)]
            [return: ComAliasName("iTunesLib.ITPlaylistKind")]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1610809349)]
        IITSource Source
        {
            [DispId(1610809349)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1610809350)]
        int Duration
        {
            [DispId(1610809350)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1610809351)]
        bool Shuffle
        {
            [DispId(1610809351)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1610809351)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        [DispId(1610809353)]
        double Size
        {
            [DispId(1610809353)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1610809354)]
        [ComAliasName("iTunesLib.ITPlaylistRepeatMode")]
        ITPlaylistRepeatMode SongRepeat
        {
            [DispId(1610809354)]
            [return: ComAliasName("iTunesLib.ITPlaylistRepeatMode")]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1610809354)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: ComAliasName("iTunesLib.ITPlaylistRepeatMode")]
            set;
        }
        
        [DispId(1610809356)]
        string Time
        {
            [DispId(1610809356)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Visible here has only a getter, unlike IITWindow.Visible, which can also be set.
        /// </summary>
        [DispId(1610809357)]
        bool Visible
        {
            [DispId(1610809357)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1610809358)]
        IITTrackCollection Tracks
        {
            [DispId(1610809358)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// AddFile starts the third DispId run; it and AddFiles return an IITOperationStatus rather
        /// than a track.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610874880)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IITOperationStatus AddFile([In][MarshalAs(UnmanagedType.BStr)] string filePath);

        /// <summary>
        /// UnmanagedType.Struct marshals the boxed object as a VARIANT and ref passes it by
        /// reference, so the caller must hold the argument in an object variable and pass it with
        /// ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610874881)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IITOperationStatus AddFiles([In][MarshalAs(UnmanagedType.Struct)] ref object filePaths);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610874882)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IITURLTrack AddURL([In][MarshalAs(UnmanagedType.BStr)] string URL);

        /// <summary>
        /// The track goes in the same VARIANT-by-reference form as in AddFiles, so a track
        /// interface is first stored in an object variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610874883)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IITTrack AddTrack([In][MarshalAs(UnmanagedType.Struct)] ref object iTrackToAdd);
        
        [DispId(1610874884)]
        bool Shared
        {
            [DispId(1610874884)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1610874884)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        [DispId(1610874886)]
        bool Smart
        {
            [DispId(1610874886)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
