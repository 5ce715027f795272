using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace iTunesLib {

    /// <summary>
    /// Members inherited from IITWindow are declared again here, in their vtable order, ahead of
    /// the two playlist-specific members. Moving or dropping any of them shifts every later slot
    /// and calls the wrong native method. The type library flags mark the interface as dual and
    /// dispatchable.
    /// </summary>
    [ComImport, Guid("349cbb45-2e5a-4822-8e4a-a75555a186f7"), TypeLibType(4176)]
    public interface IITPlaylistWindow : IITWindow {
        // <summary>
        // Read-only property that returns the name of the window
        // </summary>
        [DispId(1610743808)]
string Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        // <summary>
        // Read-only property that returns the kind of window
        // </summary>
        [ComAliasName("iTunesLib.ITWindowKind")]
        [DispId(1610743809)]
ITWindowKind Kind { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.ComAliasName("iTunesLib.ITWindowKind")] get; }

        // <summary>
        // Boolean indicating whether or not the window is visible
        // </summary>
        [DispId(1610743810)]
bool Visible { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }

        // <summary>
        // Read-only property that returns whether or not the window is resizable
        // </summary>
        [DispId(1610743812)]
bool Resizable { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        // <summary>
        // Boolean indicating whether or not the window is minimized
        // </summary>
        [DispId(1610743813)]
bool Minimized { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }

        // <summary>
        // Read-only property that returns whether or not the window is maximizable
        // </summary>
        [DispId(1610743815)]
bool Maximizable { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        // <summary>
        // Boolean indicating whether or not the window is maximized
        // </summary>
        [DispId(1610743816)]
bool Maximized { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }

        // <summary>
        // Read-only property that returns whether or not the window is zoomable
        // </summary>
        [DispId(1610743818)]
bool Zoomable { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        // <summary>
        // Boolean indicating whether or not the window is zoomed
        // </summary>
        [DispId(1610743819)]
bool Zoomed { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }

        // <summary>
        // Y coordinate (in screen coordinates) of the top edge of the window
        // </summary>
        [DispId(1610743821)]
int Top { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }

        // <summary>
        // X coordinate (in screen coordinates) of the left edge of the window
        // </summary>
        [DispId(1610743823)]
int Left { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }

        // <summary>
        // Y coordinate (in screen coordinates) of the bottom edge of the window
        // </summary>
        [DispId(1610743825)]
int Bottom { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }

        // <summary>
        // X coordinate (in screen coordinates) of the right edge of the window
        // </summary>
        [DispId(1610743827)]
int Right { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }

        // <summary>
        // Width (in screen coordinates) of the window
        // </summary>
        [DispId(1610743829)]
int Width { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }

        // <summary>
        // Height (in screen coordinates) of the window
        // </summary>
        [DispId(1610743831)]
int Height { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }

        // <summary>
        // Track collection that represents the selection in the playlist window
        // </summary>
        [DispId(1610809344)]
IITTrackCollection SelectedTracks { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

        // <summary>
        // The playlist displayed by the playlist window
        // </summary>
        [DispId(1610809345)]
IITPlaylist Playlist { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// Declaration order is the COM vtable order, so members must not be reordered, removed or have
    /// new ones inserted between them. Members inherited from IITObject are declared again here,
    /// first, because a ComImport interface does not take its base interface's slots from the base
    /// declaration.
    /// </summary>
    [ComImport, Guid("aec1c4d3-aef1-4255-b892-3e3d13adfdf9"), TypeLibType(4176)]
    public interface IITSource : IITObject {
        /// <summary>
        /// The four out parameters come back in this fixed order: source, playlist, track,
        /// database. Callers must bind them by position, because swapping the names does not swap
        /// the values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743808)]
        void GetITObjectIDs(out int sourceID, out int playlistID, out int trackID, out int databaseID);
        // <summary>
        // The name of the source
        // </summary>
        [DispId(1610743809)]
string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        // <summary>
        // The index of the source
        // </summary>
        [DispId(1610743811)]
int Index { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// These four read-only IDs return the same values as GetITObjectIDs, one at a time. Their
        /// lowercase names are kept as they are because only the DispId and the position in the
        /// interface bind them.
        /// </summary>
        [DispId(1610743812)]
        int sourceID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(1610743813)]
        int playlistID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(1610743814)]
        int trackID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(1610743815)]
        int TrackDatabaseID { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The DispIds restart in a new range here, which marks where the source-specific members
        /// begin after those inherited from IITObject.
        /// </summary>
        [ComAliasName("iTunesLib.ITSourceKind")]
        [DispId(1610809344)]
        ITSourceKind Kind { [MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("iTunesLib.ITSourceKind")] get; }

        /// <summary>
        /// Capacity and FreeSpace are doubles as the type library defines them, so integer
        /// arithmetic on them needs an explicit conversion.
        /// </summary>
        [DispId(1610809345)]
        double Capacity { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(1610809346)]
        double FreeSpace { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// This returns a fresh COM wrapper on each read, so a caller that needs it repeatedly can
        /// hold a reference to it.
        /// </summary>
        [DispId(1610809347)]
        IITPlaylistCollection Playlists { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// This collection derives from no other COM interface, so only its own members take vtable
    /// slots, in the order declared. The flags mark it dual and dispatchable without the hidden bit
    /// set on the other two interfaces.
    /// </summary>
    [ComImport, Guid("2ff6ce20-ff87-4183-b0b3-f323d047af41"), TypeLibType(0x1040)]
    public interface IITSourceCollection {
        // <summary>
        // The number of sources in the collection
        // </summary>
        [DispId(1610743808)]
int Count { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        // <summary>
        // Returns the source at the given index in the collection
        // </summary>
        [DispId(0)]
IITSource this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

        /// <summary>
        /// C# has no named parameterized properties, so the ItemByName property getter is exposed
        /// as a plain method. SpecialName and the get_ prefix keep its metadata matching an
        /// accessor. It must stay after the indexer to keep its vtable slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName, DispId(1610743810)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IITSource get_ItemByName([In, MarshalAs(UnmanagedType.BStr)] string Name);
    }
}
