/*
 * Gives .NET code a typed view of a COM dual interface for a playlist that comes from an audio CD,
 * so every call goes through a runtime-callable wrapper to the server rather than to any managed
 * implementation. Because the interface is ComImport, the runtime reaches each member by its place
 * in this declaration and by its DispId, and inherited members are not merged into its vtable.
 * That is why the object-ID members, the playlist members and then the CD album members are all
 * listed here in one run. Inserting, removing or reordering a member shifts every later slot, and
 * calls then reach the wrong server function.
 */
namespace iTunesLib {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// IITAudioCDPlaylist Interface
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.GuidAttribute("CF496DF3-0FED-4D7D-9BD8-529B6E8A082E")]
    public interface IITAudioCDPlaylist : iTunesLib.IITPlaylist {
        
        /// <summary>
        /// GetITObjectIDs method
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        void GetITObjectIDs(out int sourceID, out int playlistID, out int trackID, out int databaseID);
        
        /// <summary>
        /// Name property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        string Name {
            // Getter and setter carry the same DispId, so late-bound callers address both through
            // one number; the marshaler turns the BSTR result into a managed string.
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The value only goes in, marshaled as a BSTR, and nothing is written back to the
            // caller's string.
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Index property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        int Index {
            // Read-only: there is no setter slot, so assigning Index does not compile.
            [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
            get;
        }
        
        /// <summary>
        /// sourceID property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        int sourceID {
            // Read-only; this ID and the next three match the names of GetITObjectIDs's out
            // parameters but are fetched one at a time, each as its own COM call.
            [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
            get;
        }
        
        /// <summary>
        /// playlistID property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        int playlistID {
            // Passed back as a plain int with no conversion.
            [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
            get;
        }
        
        /// <summary>
        /// trackID property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        int trackID {
            [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
            get;
        }
        
        /// <summary>
        /// TrackDatabaseID property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        int TrackDatabaseID {
            // Last of the ID members; after this the DispIds jump to a new block at Delete, and
            // they must stay as declared rather than being renumbered in sequence.
            [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
            get;
        }
        
        /// <summary>
        /// Delete method
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        void Delete();
        
        /// <summary>
        /// PlayFirstTrack method
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        void PlayFirstTrack();
        
        /// <summary>
        /// Print method
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        void Print([System.Runtime.InteropServices.In()] bool showPrintDialog, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("iTunesLib.ITPlaylistPrintKind")] iTunesLib.ITPlaylistPrintKind printKind, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string theme);
        
        /// <summary>
        /// Search method
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        iTunesLib.IITTrackCollection Search([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string searchText, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("iTunesLib.ITPlaylistSearchField")] iTunesLib.ITPlaylistSearchField searchFields);
        
        /// <summary>
        /// Kind property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("iTunesLib.ITPlaylistKind")]
        iTunesLib.ITPlaylistKind Kind {
            // ComAliasName only records the enum's type-library name; the value crosses as its
            // underlying integer, so a number the enum does not define can still come back.
            [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("iTunesLib.ITPlaylistKind")]
            get;
        }
        
        /// <summary>
        /// Source property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809349)]
        iTunesLib.IITSource Source {
            // Marshaled as an interface pointer and wrapped for managed use, so the returned
            // source is another COM object reached through the same kind of wrapper.
            [System.Runtime.InteropServices.DispIdAttribute(1610809349)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Duration property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809350)]
        int Duration {
            // Read-only int, so no fractional part crosses the interface.
            [System.Runtime.InteropServices.DispIdAttribute(1610809350)]
            get;
        }
        
        /// <summary>
        /// Shuffle property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809351)]
        bool Shuffle {
            [System.Runtime.InteropServices.DispIdAttribute(1610809351)]
            get;
            // The flag is passed In only and shares the getter's DispId.
            [System.Runtime.InteropServices.DispIdAttribute(1610809351)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// DispIds in this interface skip one number after each settable property (Name, Shuffle,
        /// SongRepeat), which is why Size follows Shuffle with a gap.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809353)]
        double Size {
            [System.Runtime.InteropServices.DispIdAttribute(1610809353)]
            get;
        }
        
        /// <summary>
        /// The alias appears on the property, its getter and its setter parameter, so each position
        /// carries the enum's type-library name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809354)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("iTunesLib.ITPlaylistRepeatMode")]
        iTunesLib.ITPlaylistRepeatMode SongRepeat {
            [System.Runtime.InteropServices.DispIdAttribute(1610809354)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("iTunesLib.ITPlaylistRepeatMode")]
            get;
            // The enum goes in as its integer value; the managed side does not check it against
            // the defined members.
            [System.Runtime.InteropServices.DispIdAttribute(1610809354)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.ComAliasNameAttribute("iTunesLib.ITPlaylistRepeatMode")]
            set;
        }

        /// <summary>
        /// Read-only string, unlike Name; the BSTR result becomes a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809356)]
        string Time {
            [System.Runtime.InteropServices.DispIdAttribute(1610809356)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Read-only here, whereas the browser window's Visible has a setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809357)]
        bool Visible {
            [System.Runtime.InteropServices.DispIdAttribute(1610809357)]
            get;
        }

        /// <summary>
        /// Returns the same collection interface as Search, wrapped for managed use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809358)]
        iTunesLib.IITTrackCollection Tracks {
            [System.Runtime.InteropServices.DispIdAttribute(1610809358)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Artist property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610874880)]
        string Artist {
            // DispIds jump to another block here, as they did at Delete; the members from here
            // down are the CD album fields and must stay after the playlist members.
            [System.Runtime.InteropServices.DispIdAttribute(1610874880)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read-only bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610874881)]
        bool Compilation {
            [System.Runtime.InteropServices.DispIdAttribute(1610874881)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(1610874882)]
        string Composer {
            // Another read-only BSTR string.
            [System.Runtime.InteropServices.DispIdAttribute(1610874882)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// DiscCount property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610874883)]
        int DiscCount {
            // DiscCount and DiscNumber are separate read-only ints, and nothing here checks that
            // the number falls within the count.
            [System.Runtime.InteropServices.DispIdAttribute(1610874883)]
            get;
        }
        
        /// <summary>
        /// DiscNumber property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610874884)]
        int DiscNumber {
            [System.Runtime.InteropServices.DispIdAttribute(1610874884)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(1610874885)]
        string Genre {
            // Read-only string, marshaled from a BSTR like Artist and Composer.
            [System.Runtime.InteropServices.DispIdAttribute(1610874885)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(1610874886)]
        int Year {
            // Year holds the final slot of this interface, so any member added to the declaration
            // belongs after it, leaving the earlier slots in place.
            [System.Runtime.InteropServices.DispIdAttribute(1610874886)]
            get;
        }
    }
}
