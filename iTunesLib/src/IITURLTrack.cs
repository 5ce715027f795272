/*
 * Declares a COM interop interface through which managed code works with an unmanaged track object
 * that also carries a URL. The runtime wraps the COM object in a callable wrapper and routes each
 * member either through the vtable or, for late-bound callers, through IDispatch using the
 * member's DispId. Members fall into three DispId groups, 0x6002, 0x6003 and 0x6004, with the URL
 * property last. Their order must stay fixed because a ComImport interface builds its vtable from
 * its declared members in source order. Strings cross the boundary as BSTR, and interface results
 * come back as wrapped COM objects.
 */
namespace iTunesLib
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Casting a COM object to this type makes the runtime call QueryInterface with this Guid, so
    /// changing it makes the cast fail with InvalidCastException. InterfaceIsDual allows both
    /// vtable and IDispatch calls, while the TypeLibType flags only record type library metadata.
    /// </summary>
    [Guid("1116E3B5-29FD-4393-A7BD-454E5E327900")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IITURLTrack : IITTrack
    {
        /// <summary>
        /// Fills four integer identifiers through out parameters in a single call across the COM
        /// boundary, whereas the separate ID properties below each cost one call.
        /// </summary>
        [DispId(0x60020000)]
        void GetITObjectIDs(out int sourceID, out int playlistID, out int trackID, out int databaseID);

        /// <summary>
        /// The getter and setter share one DispId, and COM tells them apart by invoke kind
        /// (property get versus put), so both accessors must keep the same number. Throughout this
        /// interface, a read-write property is followed by a DispId gap of two (0x60020001 then
        /// 0x60020003), and a read-only one by a gap of one.
        /// </summary>
        [DispId(0x60020001)]
        string Name
        {
            // The marshaler converts the returned BSTR into a managed string and frees the BSTR
            // afterward.
            [DispId(0x60020001)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The managed string is copied into a BSTR for the duration of the call only. Because
            // of In, nothing is copied back.
            [DispId(0x60020001)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x60020003)]
        int Index
        {
            [DispId(0x60020003)]
            get;
        }

        [DispId(0x60020004)]
        int sourceID
        {
            [DispId(0x60020004)]
            get;
        }

        [DispId(0x60020005)]
        int playlistID
        {
            [DispId(0x60020005)]
            get;
        }

        [DispId(0x60020006)]
        int trackID
        {
            [DispId(0x60020006)]
            get;
        }

        [DispId(0x60020007)]
        int TrackDatabaseID
        {
            [DispId(0x60020007)]
            get;
        }

        /// <summary>
        /// Neither Delete nor Play sets PreserveSig, so a failing HRESULT is thrown as an exception
        /// instead of being returned.
        /// </summary>
        [DispId(0x60030000)]
        void Delete();

        [DispId(0x60030001)]
        void Play();

        /// <summary>
        /// The path goes in as a BSTR, and the returned interface pointer is wrapped in a runtime
        /// callable wrapper that holds a COM reference until it is released or collected.
        /// </summary>
        [DispId(0x60030002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IITArtwork AddArtworkFromFile([In][MarshalAs(UnmanagedType.BStr)] string filePath);

        /// <summary>
        /// ComAliasName only records the type library alias, and the enum crosses the boundary as
        /// its underlying integer.
        /// </summary>
        [ComAliasName("iTunesLib.ITTrackKind")]
        [DispId(0x60030003)]
        ITTrackKind Kind
        {
            [DispId(0x60030003)]
            [return: ComAliasName("iTunesLib.ITTrackKind")]
            get;
        }

        [DispId(0x60030004)]
        IITPlaylist Playlist
        {
            [DispId(0x60030004)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0x60030005)]
        string Album
        {
            [DispId(0x60030005)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x60030005)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x60030007)]
        string Artist
        {
            [DispId(0x60030007)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x60030007)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x60030009)]
        int BitRate
        {
            [DispId(0x60030009)]
            get;
        }

        [DispId(0x6003000a)]
        int BPM
        {
            [DispId(0x6003000a)]
            get;
            [DispId(0x6003000a)]
            [param: In]
            set;
        }

        [DispId(0x6003000c)]
        string Comment
        {
            [DispId(0x6003000c)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x6003000c)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// By default, a bool in a COM interface marshals as VARIANT_BOOL, so true arrives as -1
        /// and false as 0.
        /// </summary>
        [DispId(0x6003000e)]
        bool Compilation
        {
            [DispId(0x6003000e)]
            get;
            [DispId(0x6003000e)]
            [param: In]
            set;
        }

        [DispId(0x60030010)]
        string Composer
        {
            [DispId(0x60030010)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x60030010)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The value is converted from an OLE Automation DATE, which is a double whose whole part
        /// counts days and whose fraction gives the time of day, so 0.5 is noon.
        /// </summary>
        [DispId(0x60030012)]
        DateTime DateAdded
        {
            [DispId(0x60030012)]
            get;
        }

        [DispId(0x60030013)]
        int DiscCount
        {
            [DispId(0x60030013)]
            get;
            [DispId(0x60030013)]
            [param: In]
            set;
        }

        [DispId(0x60030015)]
        int DiscNumber
        {
            [DispId(0x60030015)]
            get;
            [DispId(0x60030015)]
            [param: In]
            set;
        }

        [DispId(0x60030017)]
        int Duration
        {
            [DispId(0x60030017)]
            get;
        }

        [DispId(0x60030018)]
        bool Enabled
        {
            [DispId(0x60030018)]
            get;
            [DispId(0x60030018)]
            [param: In]
            set;
        }

        [DispId(0x6003001a)]
        string EQ
        {
            [DispId(0x6003001a)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x6003001a)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x6003001c)]
        int Finish
        {
            [DispId(0x6003001c)]
            get;
            [DispId(0x6003001c)]
            [param: In]
            set;
        }

        [DispId(0x6003001e)]
        string Genre
        {
            [DispId(0x6003001e)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x6003001e)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x60030020)]
        string Grouping
        {
            [DispId(0x60030020)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x60030020)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x60030022)]
        string KindAsString
        {
            [DispId(0x60030022)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(0x60030023)]
        DateTime ModificationDate
        {
            [DispId(0x60030023)]
            get;
        }

        [DispId(0x60030024)]
        int PlayedCount
        {
            [DispId(0x60030024)]
            get;
            [DispId(0x60030024)]
            [param: In]
            set;
        }

        /// <summary>
        /// When set, the DateTime is converted to an OLE Automation DATE, which has no
        /// DateTimeKind, so a UTC or local marker does not survive the round trip.
        /// </summary>
        [DispId(0x60030026)]
        DateTime PlayedDate
        {
            [DispId(0x60030026)]
            get;
            [DispId(0x60030026)]
            [param: In]
            set;
        }

        [DispId(0x60030028)]
        int PlayOrderIndex
        {
            [DispId(0x60030028)]
            get;
        }

        [DispId(0x60030029)]
        int Rating
        {
            [DispId(0x60030029)]
            get;
            [DispId(0x60030029)]
            [param: In]
            set;
        }

        [DispId(0x6003002b)]
        int SampleRate
        {
            [DispId(0x6003002b)]
            get;
        }

        [DispId(0x6003002c)]
        int Size
        {
            [DispId(0x6003002c)]
            get;
        }

        [DispId(0x6003002d)]
        int Start
        {
            [DispId(0x6003002d)]
            get;
            [DispId(0x6003002d)]
            [param: In]
            set;
        }

        [DispId(0x6003002f)]
        string Time
        {
            [DispId(0x6003002f)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(0x60030030)]
        int TrackCount
        {
            [DispId(0x60030030)]
            get;
            [DispId(0x60030030)]
            [param: In]
            set;
        }

        [DispId(0x60030032)]
        int TrackNumber
        {
            [DispId(0x60030032)]
            get;
            [DispId(0x60030032)]
            [param: In]
            set;
        }

        [DispId(0x60030034)]
        int VolumeAdjustment
        {
            [DispId(0x60030034)]
            get;
            [DispId(0x60030034)]
            [param: In]
            set;
        }

        [DispId(0x60030036)]
        int Year
        {
            [DispId(0x60030036)]
            get;
            [DispId(0x60030036)]
            [param: In]
            set;
        }

        /// <summary>
        /// Returns an interface pointer wrapped like the artwork result above. Each call produces a
        /// COM reference that the caller holds until it is released.
        /// </summary>
        [DispId(0x60030038)]
        IITArtworkCollection Artwork
        {
            [DispId(0x60030038)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// This property sits alone in the 0x6004 group and occupies the last vtable slot. Members
        /// added after it keep every earlier slot in place, but inserting anything above it would
        /// shift later slots and make early-bound calls reach the wrong function.
        /// </summary>
        [DispId(0x60040000)]
        string URL
        {
            [DispId(0x60040000)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x60040000)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
