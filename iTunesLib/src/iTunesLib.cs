/*
 * Holds the integer enums and the window and visual interfaces of the same COM type library,
 * declared so that calls through the runtime callable wrapper reach the native objects. Enum
 * values cross the COM boundary as plain integers, so each member's number must match the type
 * library exactly. IITWindow and IITVisual are each paired with a collection interface that hands
 * them out by position through a default indexer, or by name through get_ItemByName. As with the
 * other ComImport interfaces, member order fixes the vtable slots, and DispIds are used when the
 * object is called through IDispatch.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace iTunesLib
{
    /// <summary>
    /// Constants found in the ITArtworkFormat enumeration.
    /// </summary>
    [Guid("269E36A5-1728-46E4-BF04-93032C3DD51C")]
    public enum ITArtworkFormat
    {
        /// <summary>
        /// Unknown is 0, so a zero-initialized or default ITArtworkFormat reads as unknown rather
        /// than as a real format.
        /// </summary>
        ITArtworkFormatUnknown = 0,
        ITArtworkFormatJPEG = 1,
        ITArtworkFormatPNG = 2,
        ITArtworkFormatBMP = 3,
    }

    /// <summary>
    /// Constants found in the ITCOMDisabledReason enumeration.
    /// </summary>
    [Guid("C8128C8D-EDE0-4F0E-AEB1-08D24A91C551")]
    public enum ITCOMDisabledReason
    {
        /// <summary>
        /// Other takes 0, so an unset ITCOMDisabledReason reads as Other.
        /// </summary>
        ITCOMDisabledReasonOther = 0,
        ITCOMDisabledReasonDialog = 1,
        ITCOMDisabledReasonQuitting = 2,
    }

    /// <summary>
    /// Constants found in the ITConvertOperationStatusEvent enumeration.
    /// </summary>
    [Guid("2E4D55FA-1CD3-4831-8751-0C11EC4FF6FD")]
    public enum ITConvertOperationStatusEvent
    {
        /// <summary>
        /// The only member is 1, so default(ITConvertOperationStatusEvent), which is 0, matches no
        /// named value, and code that switches on it needs a default branch.
        /// </summary>
        ITConvertOperationStatusChanged = 1,
    }

    /// <summary>
    /// Constants found in the ITEvent enumeration.
    /// </summary>
    [Guid("3194F5F4-8F52-41E6-AB8E-4221CFE29550")]
    public enum ITEvent
    {
        /// <summary>
        /// Numbering starts at 1, so 0 is not a named ITEvent. A value from native code outside 1
        /// to 8 still casts without error and simply matches no case.
        /// </summary>
        ITEventDatabaseChanged = 1,
        ITEventPlayerPlay = 2,
        ITEventPlayerStop = 3,
        ITEventPlayerPlayingTrackChanged = 4,
        ITEventUserInterfaceEnabled = 5,
        /// <summary>
        /// COMCallsDisabled (6) and COMCallsEnabled (7) are two distinct values rather than one
        /// event with a flag.
        /// </summary>
        ITEventCOMCallsDisabled = 6,
        ITEventCOMCallsEnabled = 7,
        ITEventQuitting = 8,
    }

    /// <summary>
    /// Constants found in the ITPlayerState enumeration.
    /// </summary>
    [Guid("3D502ACA-B474-4640-A2A4-C149538345EC")]
    public enum ITPlayerState
    {
        /// <summary>
        /// Stopped is 0, so default(ITPlayerState) is the stopped state.
        /// </summary>
        ITPlayerStateStopped = 0,
        ITPlayerStatePlaying = 1,
        ITPlayerStateFastForward = 2,
        ITPlayerStateRewind = 3,
    }

    /// <summary>
    /// Constants found in the ITPlaylistKind enumeration.
    /// </summary>
    [Guid("DDE76D6E-5F8C-4BDA-AFA6-69E82218CFF3")]
    public enum ITPlaylistKind
    {
        /// <summary>
        /// Unknown takes 0. The numbers differ from ITSourceKind, where Device is 5 and RadioTuner
        /// is 6, so casting ITPlaylistKindDevice (4) to ITSourceKind gives MP3CD, not Device.
        /// </summary>
        ITPlaylistKindUnknown = 0,
        ITPlaylistKindLibrary = 1,
        ITPlaylistKindUser = 2,
        ITPlaylistKindCD = 3,
        ITPlaylistKindDevice = 4,
        ITPlaylistKindRadioTuner = 5,
    }

    /// <summary>
    /// Constants found in the ITPlaylistPrintKind enumeration.
    /// </summary>
    [Guid("BB8E7701-1E77-4972-B6C4-C70AC216F468")]
    public enum ITPlaylistPrintKind
    {
        /// <summary>
        /// Print takes one of these three values, 0 to 2, through its ComAliasName-tagged
        /// parameter.
        /// </summary>
        ITPlaylistPrintKindPlaylist = 0,
        ITPlaylistPrintKindAlbumlist = 1,
        ITPlaylistPrintKindInsert = 2,
    }

    /// <summary>
    /// Constants found in the ITPlaylistRepeatMode enumeration.
    /// </summary>
    [Guid("4E1D67A4-6C7A-4C7D-821C-03AF7EB10C35")]
    public enum ITPlaylistRepeatMode
    {
        /// <summary>
        /// Off is 0, so a default repeat mode is Off; SongRepeat reads and writes these values.
        /// </summary>
        ITPlaylistRepeatModeOff = 0,
        ITPlaylistRepeatModeOne = 1,
        ITPlaylistRepeatModeAll = 2,
    }

    /// <summary>
    /// Constants found in the ITPlaylistSearchField enumeration.
    /// </summary>
    [Guid("58765E77-E34A-4D67-AC12-5B5BA33EA08F")]
    public enum ITPlaylistSearchField
    {
        /// <summary>
        /// All is 0, so default(ITPlaylistSearchField) is All.
        /// </summary>
        ITPlaylistSearchFieldAll = 0,
        ITPlaylistSearchFieldVisible = 1,
        ITPlaylistSearchFieldArtists = 2,
        ITPlaylistSearchFieldAlbums = 3,
        ITPlaylistSearchFieldComposers = 4,
        ITPlaylistSearchFieldSongNames = 5,
    }

    /// <summary>
    /// Constants found in the ITSourceKind enumeration.
    /// </summary>
    [Guid("5F35912B-E633-4930-9E25-09489BAED75A")]
    public enum ITSourceKind
    {
        /// <summary>
        /// Unknown is 0 and SharedLibrary, at 7, is the highest member. A cast from ITTrackKind
        /// compares only numbers, so ITTrackKindSharedLibrary (5) would become ITSourceKindDevice.
        /// </summary>
        ITSourceKindUnknown = 0,
        ITSourceKindLibrary = 1,
        ITSourceKindIPod = 2,
        ITSourceKindAudioCD = 3,
        ITSourceKindMP3CD = 4,
        ITSourceKindDevice = 5,
        ITSourceKindRadioTuner = 6,
        ITSourceKindSharedLibrary = 7,
    }

    /// <summary>
    /// Constants found in the ITTrackKind enumeration.
    /// </summary>
    [Guid("ACA133C5-4697-4D5F-98B1-D9881B85FE98")]
    public enum ITTrackKind
    {
        ITTrackKindUnknown = 0,
        ITTrackKindFile = 1,
        ITTrackKindCD = 2,
        ITTrackKindURL = 3,
        ITTrackKindDevice = 4,
        ITTrackKindSharedLibrary = 5,
    }

    /// <summary>
    /// Constants found in the ITVisualSize enumeration.
    /// </summary>
    [Guid("5319FADA-0F39-4015-82A0-48B8B871C63C")]
    public enum ITVisualSize
    {
        /// <summary>
        /// Small is 0, so a default ITVisualSize is Small.
        /// </summary>
        ITVisualSizeSmall = 0,
        ITVisualSizeMedium = 1,
        ITVisualSizeLarge = 2,
    }

    /// <summary>
    /// Constants found in the ITWindowKind enumeration.
    /// </summary>
    [Guid("C20CE920-EFD9-4C1A-8036-95A895741214")]
    public enum ITWindowKind
    {
        /// <summary>
        /// Unknown is 0; the Kind getter of IITWindow returns these values.
        /// </summary>
        ITWindowKindUnknown = 0,
        ITWindowKindBrowser = 1,
        ITWindowKindPlaylist = 2,
        ITWindowKindEQ = 3,
        ITWindowKindArtwork = 4,
    }

    /// <summary>
    /// Interface IITVisual.
    /// </summary>
    [Guid("340F3315-ED72-4C09-9ACF-21EB4BDF9931")]
    [TypeLibType(0x1050)]
    [ComImport]
    public interface IITVisual
    {
        
        /// <summary>
        /// IITVisual exposes only a read-only name, and the name-taking getter on
        /// IITVisualCollection accepts a name string.
        /// </summary>
        [DispId(1610743808)]
        string Name
        {
            [DispId(1610743808)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// Interface IITVisualCollection.
    /// </summary>
    [Guid("88A4CCDD-114F-4043-B69B-84D4E6274957")]
    [TypeLibType(4160)]
    [ComImport]
    public interface IITVisualCollection
    {
        
        /// <summary>
        /// TypeLibType 4160 is 0x1040, the Dispatchable and Dual flags of TypeLibTypeFlags. The
        /// interfaces marked 0x1050 also carry Hidden (0x10).
        /// </summary>
        [DispId(1610743808)]
        int Count
        {
            [DispId(1610743808)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispId 0 is DISPID_VALUE, the default member, so in C# the item getter is used as an
        /// indexer, coll[i]. The valid range of Index is set by the native collection, so read
        /// Count before indexing.
        /// </summary>
        [DispId(0)]
        IITVisual this[[In] int Index]
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// SpecialName with the get_ prefix marks a parameterized property getter, which C# cannot
        /// declare by name, so it appears as an ordinary method that is called with the name
        /// string.
        /// </summary>
        [SpecialName]
        [DispId(1610743810)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IITVisual get_ItemByName([In][MarshalAs(UnmanagedType.BStr)] string Name);
    }

    /// <summary>
    /// Interface IITWindow.
    /// </summary>
    [Guid("370D7BE0-3A89-4A42-B902-C75FC138BE09")]
    [TypeLibType(0x1050)]
    [ComImport]
    public interface IITWindow
    {
        
        [DispId(1610743808)]
        string Name
        {
            [DispId(1610743808)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1610743809)]
        [ComAliasName("iTunesLib.ITWindowKind")]
        ITWindowKind Kind
        {
            [DispId(1610743809)]
            [return: ComAliasName("iTunesLib.ITWindowKind")]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Visible, Minimized, Maximized, Zoomed and the six position and size properties can be
        /// set, while Resizable, Maximizable and Zoomable can only be read.
        /// </summary>
        [DispId(1610743810)]
        bool Visible
        {
            [DispId(1610743810)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // Each setter shares its getter's DispId, and each read-write property leaves a gap of
            // one before the next DispId. For example, Visible is 1610743810 and Resizable is
            // 1610743812.
            [DispId(1610743810)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        [DispId(1610743812)]
        bool Resizable
        {
            [DispId(1610743812)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1610743813)]
        bool Minimized
        {
            [DispId(1610743813)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1610743813)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        [DispId(1610743815)]
        bool Maximizable
        {
            [DispId(1610743815)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1610743816)]
        bool Maximized
        {
            [DispId(1610743816)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1610743816)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        [DispId(1610743818)]
        bool Zoomable
        {
            [DispId(1610743818)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1610743819)]
        bool Zoomed
        {
            [DispId(1610743819)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1610743819)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Top, Left, Bottom, Right, Width and Height are separate integer properties with their
        /// own setters, so each assignment is its own COM call. Nothing in these declarations keeps
        /// Right minus Left equal to Width.
        /// </summary>
        [DispId(1610743821)]
        int Top
        {
            [DispId(1610743821)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1610743821)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        [DispId(1610743823)]
        int Left
        {
            [DispId(1610743823)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1610743823)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        [DispId(1610743825)]
        int Bottom
        {
            [DispId(1610743825)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1610743825)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        [DispId(1610743827)]
        int Right
        {
            [DispId(1610743827)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1610743827)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        [DispId(1610743829)]
        int Width
        {
            [DispId(1610743829)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1610743829)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        [DispId(1610743831)]
        int Height
        {
            [DispId(1610743831)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1610743831)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }

    /// <summary>
    /// Interface IITWindowCollection.
    /// </summary>
    [Guid("3D8DE381-6C0E-481F-A865-E2385F59FA43")]
    [TypeLibType(4160)]
    [ComImport]
    public interface IITWindowCollection
    {
        
        /// <summary>
        /// Same shape as IITVisualCollection: Count, a DispId 0 indexer and a by-name getter, here
        /// returning IITWindow.
        /// </summary>
        [DispId(1610743808)]
        int Count
        {
            [DispId(1610743808)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0)]
        IITWindow this[[In] int Index]
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Returns the window as a COM interface pointer wrapped by the runtime; the name is passed
        /// as a BSTR.
        /// </summary>
        [SpecialName]
        [DispId(1610743810)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IITWindow get_ItemByName([In][MarshalAs(UnmanagedType.BStr)] string Name);
    }
}
