/*
 * Declares managed views of two COM interfaces so .NET code can read and change track records and
 * reach them through a collection. Both interfaces are imported, not implemented here: the runtime
 * wraps the COM object and routes each call either through the vtable or through IDispatch using
 * the member's DispId. The collection's indexer and lookup methods hand back track interfaces, and
 * a track in turn exposes its playlist and artwork as further imported interfaces. Because
 * imported interfaces bind by slot, the order of members in each declaration must match the COM
 * type library exactly.
 */
namespace iTunesLib
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Dual interface: early-bound callers use the declaration order as vtable order and late-bound
    /// callers use the DispIds, so adding, removing or reordering members shifts every later call
    /// into the wrong slot. The hidden flag keeps the interface out of type browsers.
    /// </summary>
    [Guid("4CB0915D-1E54-4727-BAF3-CE6CC9A225A1")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    public interface IITTrack : IITObject
    {
        
        /// <summary>
        /// Returns four identifiers through out parameters in a single call; nothing is passed in,
        /// so all four values come from the COM object.
        /// </summary>
        [DispId(1610743808)]
        void GetITObjectIDs(out int sourceID, out int playlistID, out int trackID, out int databaseID);
        
        /// <summary>
        /// A read-write property's getter and setter share one DispId. In this interface a
        /// read-write property such as Name (1610743809) is followed by a DispId two higher (Index,
        /// 1610743811), a read-only one such as Index by one higher (sourceID, 1610743812). The
        /// setter has no MarshalAs, but a string on a COM interface is marshaled as a BSTR by
        /// default, matching the getter.
        /// </summary>
        [DispId(1610743809)]
        string Name {
            [DispId(1610743809)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1610743809)]
            set;
        }
        
        [DispId(1610743811)]
        int Index {
            [DispId(1610743811)]
            get;
        }
        
        [DispId(1610743812)]
        int sourceID {
            [DispId(1610743812)]
            get;
        }
        
        [DispId(1610743813)]
        int playlistID {
            [DispId(1610743813)]
            get;
        }
        
        [DispId(1610743814)]
        int trackID {
            [DispId(1610743814)]
            get;
        }
        
        [DispId(1610743815)]
        int TrackDatabaseID {
            [DispId(1610743815)]
            get;
        }
        
        /// <summary>
        /// Delete and Play take and return nothing; a failing HRESULT from the COM side reaches the
        /// caller as an exception raised by the runtime.
        /// </summary>
        [DispId(1610809344)]
        void Delete();
        
        [DispId(1610809345)]
        void Play();
        
        /// <summary>
        /// The path crosses as a BSTR, and the returned interface pointer is wrapped so the caller
        /// receives an IITArtwork.
        /// </summary>
        [DispId(1610809346)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IITArtwork AddArtworkFromFile([In()] [MarshalAs(UnmanagedType.BStr)] string filePath);
        
        /// <summary>
        /// ComAliasName records that the type library declares this as the ITTrackKind alias;
        /// across COM it travels as the enum's integer value.
        /// </summary>
        [DispId(1610809347)]
        [ComAliasName("iTunesLib.ITTrackKind")]
        ITTrackKind Kind {
            [DispId(1610809347)]
            [return: ComAliasName("iTunesLib.ITTrackKind")]
            get;
        }
        
        [DispId(1610809348)]
        IITPlaylist Playlist {
            [DispId(1610809348)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1610809349)]
        string Album {
            [DispId(1610809349)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1610809349)]
            set;
        }
        
        [DispId(1610809351)]
        string Artist {
            [DispId(1610809351)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1610809351)]
            set;
        }
        
        [DispId(1610809353)]
        int BitRate {
            [DispId(1610809353)]
            get;
        }
        
        [DispId(1610809354)]
        int BPM {
            [DispId(1610809354)]
            get;
            [DispId(1610809354)]
            set;
        }
        
        [DispId(1610809356)]
        string Comment {
            [DispId(1610809356)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1610809356)]
            set;
        }
        
        [DispId(1610809358)]
        bool Compilation {
            [DispId(1610809358)]
            get;
            [DispId(1610809358)]
            set;
        }
        
        [DispId(1610809360)]
        string Composer {
            [DispId(1610809360)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1610809360)]
            set;
        }
        
        /// <summary>
        /// DateTime members cross COM as the OLE DATE type, so the runtime converts between DATE
        /// and DateTime on every get and set; DateAdded and ModificationDate are read-only, while
        /// PlayedDate can also be written.
        /// </summary>
        [DispId(1610809362)]
        System.DateTime DateAdded {
            [DispId(1610809362)]
            get;
        }
        
        [DispId(1610809363)]
        int DiscCount {
            [DispId(1610809363)]
            get;
            [DispId(1610809363)]
            set;
        }
        
        [DispId(1610809365)]
        int DiscNumber {
            [DispId(1610809365)]
            get;
            [DispId(1610809365)]
            set;
        }
        
        [DispId(1610809367)]
        int Duration {
            [DispId(1610809367)]
            get;
        }
        
        [DispId(1610809368)]
        bool Enabled {
            [DispId(1610809368)]
            get;
            [DispId(1610809368)]
            set;
        }
        
        [DispId(1610809370)]
        string EQ {
            [DispId(1610809370)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1610809370)]
            set;
        }
        
        [DispId(1610809372)]
        int Finish {
            [DispId(1610809372)]
            get;
            [DispId(1610809372)]
            set;
        }
        
        [DispId(1610809374)]
        string Genre {
            [DispId(1610809374)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1610809374)]
            set;
        }
        
        [DispId(1610809376)]
        string Grouping {
            [DispId(1610809376)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1610809376)]
            set;
        }
        
        [DispId(1610809378)]
        string KindAsString {
            [DispId(1610809378)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(1610809379)]
        System.DateTime ModificationDate {
            [DispId(1610809379)]
            get;
        }
        
        [DispId(1610809380)]
        int PlayedCount {
            [DispId(1610809380)]
            get;
            [DispId(1610809380)]
            set;
        }
        
        [DispId(1610809382)]
        System.DateTime PlayedDate {
            [DispId(1610809382)]
            get;
            [DispId(1610809382)]
            set;
        }
        
        [DispId(1610809384)]
        int PlayOrderIndex {
            [DispId(1610809384)]
            get;
        }
        
        [DispId(1610809385)]
        int Rating {
            [DispId(1610809385)]
            get;
            [DispId(1610809385)]
            set;
        }
        
        [DispId(1610809387)]
        int SampleRate {
            [DispId(1610809387)]
            get;
        }
        
        [DispId(1610809388)]
        int Size {
            [DispId(1610809388)]
            get;
        }
        
        [DispId(1610809389)]
        int Start {
            [DispId(1610809389)]
            get;
            [DispId(1610809389)]
            set;
        }
        
        [DispId(1610809391)]
        string Time {
            [DispId(1610809391)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(1610809392)]
        int TrackCount {
            [DispId(1610809392)]
            get;
            [DispId(1610809392)]
            set;
        }
        
        [DispId(1610809394)]
        int TrackNumber {
            [DispId(1610809394)]
            get;
            [DispId(1610809394)]
            set;
        }
        
        [DispId(1610809396)]
        int VolumeAdjustment {
            [DispId(1610809396)]
            get;
            [DispId(1610809396)]
            set;
        }
        
        [DispId(1610809398)]
        int Year {
            [DispId(1610809398)]
            get;
            [DispId(1610809398)]
            set;
        }
        
        /// <summary>
        /// Returns a collection interface rather than an array, and each read of the property is a
        /// fresh COM call.
        /// </summary>
        [DispId(1610809400)]
        IITArtworkCollection Artwork {
            [DispId(1610809400)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Unlike the track interface it is not hidden and derives from no other interface, so its own
    /// members begin with Count.
    /// </summary>
    [Guid("755D76F1-6B85-4CE4-8F5F-F88D9743DCD8")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IITTrackCollection
    {
        
        [DispId(1610743808)]
        int Count {
            [DispId(1610743808)]
            get;
        }
        
        /// <summary>
        /// DispId 0 is the standard default-member id, so late-bound callers can index the
        /// collection directly; the index is passed in only.
        /// </summary>
        [DispId(0)]
        IITTrack this[[In()] int Index] {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Declared as methods named like property getters, so C# callers must invoke them with
        /// parentheses; each returns a wrapped track interface.
        /// </summary>
        [DispId(1610743810)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IITTrack get_ItemByPlayOrder([In()] int Index);
        
        /// <summary>
        /// The name crosses as a BSTR and is passed in only, like the index of the play-order
        /// lookup.
        /// </summary>
        [DispId(1610743811)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IITTrack get_ItemByName([In()] [MarshalAs(UnmanagedType.BStr)] string Name);
    }
}
