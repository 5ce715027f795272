/*
 * Gives .NET code a typed view of the COM interface for the main browser window, covering window
 * state, position and size, the mini-player switch and the current selection. As with the other
 * ComImport interfaces here, window members are declared ahead of the browser-specific ones
 * because the runtime builds the vtable from this declaration alone, so their order must match the
 * server's. Setters take In parameters, and getters return plain values, BSTR strings or wrapped
 * interface pointers. The selected playlist is read and written through an explicit pair of
 * methods sharing one DispId instead of a property, and the setter takes a VARIANT.
 */
namespace iTunesLib {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// IITBrowserWindow Interface
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.GuidAttribute("C999F455-C4D5-4AA4-8277-F99753699974")]
    public interface IITBrowserWindow : iTunesLib.IITWindow {
        
        /// <summary>
        /// Name property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        string Name {
            // Read-only here, unlike the playlist's Name; the BSTR result becomes a managed
            // string.
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Kind property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("iTunesLib.ITWindowKind")]
        iTunesLib.ITWindowKind Kind {
            // The enum comes back as its underlying integer, and the alias only records its
            // type-library name.
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("iTunesLib.ITWindowKind")]
            get;
        }
        
        /// <summary>
        /// Visible property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        bool Visible {
            [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
            get;
            // Settable here, whereas the CD playlist's Visible is read-only; the flag goes in
            // only.
            [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        bool Resizable {
            // The capability flags Resizable, Maximizable and Zoomable have no setters, while the
            // matching state flags Minimized, Maximized and Zoomed do.
            [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
            get;
        }
        
        /// <summary>
        /// Minimized property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        bool Minimized {
            [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
            get;
            // The new state is passed In; any rule on combining it with Maximized or Zoomed lies
            // with the server, not this interface.
            [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Maximizable property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        bool Maximizable {
            // Read-only capability flag for the Maximized state below.
            [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
            get;
        }
        
        /// <summary>
        /// Maximized property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        bool Maximized {
            [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
            get;
            // Shares its DispId with the getter; the DispId steps by two after it because the
            // property is settable.
            [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
        bool Zoomable {
            // Read-only capability flag paired with Zoomed.
            [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
            get;
        }
        
        /// <summary>
        /// Zoomed property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743819)]
        bool Zoomed {
            [System.Runtime.InteropServices.DispIdAttribute(1610743819)]
            get;
            // The flag goes in only; nothing is returned through the parameter.
            [System.Runtime.InteropServices.DispIdAttribute(1610743819)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Each position and size property is settable on its own, and nothing here ties Top,
        /// Bottom and Height or Left, Right and Width together; any relation is up to the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743821)]
        int Top {
            [System.Runtime.InteropServices.DispIdAttribute(1610743821)]
            get;
            // Passed In as an int, with no range check on the managed side.
            [System.Runtime.InteropServices.DispIdAttribute(1610743821)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Left property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743823)]
        int Left {
            [System.Runtime.InteropServices.DispIdAttribute(1610743823)]
            get;
            // Same pattern as Top: a shared DispId and an In parameter.
            [System.Runtime.InteropServices.DispIdAttribute(1610743823)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
        int Bottom {
            // Read as a plain int.
            [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Right property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743827)]
        int Right {
            [System.Runtime.InteropServices.DispIdAttribute(1610743827)]
            get;
            // Settable edge, passed In like Left.
            [System.Runtime.InteropServices.DispIdAttribute(1610743827)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Settable members step the DispId by two, so Width sits at 1610743829, two after Right.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743829)]
        int Width {
            [System.Runtime.InteropServices.DispIdAttribute(1610743829)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743829)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Height property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743831)]
        int Height {
            [System.Runtime.InteropServices.DispIdAttribute(1610743831)]
            get;
            // Last settable window member; the next DispId begins a new block at MiniPlayer.
            [System.Runtime.InteropServices.DispIdAttribute(1610743831)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// MiniPlayer property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        bool MiniPlayer {
            // First member of the second DispId block; getter and setter share its number.
            [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
            get;
            // The flag goes in only.
            [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// DispId skips one after MiniPlayer's setter; read-only, it returns the selected tracks as
        /// a wrapped collection interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        iTunesLib.IITTrackCollection SelectedTracks {
            // Marshaled as an interface pointer.
            [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// get_SelectedPlaylist method
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        iTunesLib.IITPlaylist get_SelectedPlaylist();
        
        /// <summary>
        /// set_SelectedPlaylist method
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
        void set_SelectedPlaylist([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object iPlaylist);
    }
}
