/*
 * Declares two COM interfaces for the player's artwork: one picture that can be deleted, replaced
 * from a file, saved to a file and asked its format, and a read-only collection of such pictures
 * with a count and an indexer. Neither sets InterfaceType, so both are bound as dual interfaces
 * and calls go through the vtable in the order the members are declared here. The member order
 * must therefore stay as the type library has it: reordering or removing a member shifts the
 * slots, and calls then reach the wrong method. The DispIds serve late-bound callers only.
 */
namespace iTunesLib {
    /// IITArtwork
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable) | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible)]
    [System.Runtime.InteropServices.GuidAttribute("D0A6C1F8-BF3D-4CD8-AC47-FE32BDD17257")]
    public interface IITArtwork {
        
        /// Delete/0x60030000
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        void Delete();
        
        /// SetArtworkFromFile/0x60030001
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        void SetArtworkFromFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath);
        
        /// SaveArtworkToFile/0x60030002
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        void SaveArtworkToFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath);
        
        /// Format/0x60030003
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("iTunesLib.ITArtworkFormat")]
        ITArtworkFormat Format {
            // Only a getter is declared, so the format can be read but not changed through this
            // interface. The value comes back as the ITArtworkFormat enum that the alias names.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("iTunesLib.ITArtworkFormat")]
            get;
        }
    }
    
    /// IITArtworkCollection
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("BF2742D7-418C-4858-9AF9-2981B062D23E")]
    public interface IITArtworkCollection {
        
        /// Count/0x60030000
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        int Count {
            // The getter is the only accessor, so the collection cannot be resized through this
            // interface; removing a picture goes through that picture's Delete.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            get;
        }
        
        /// _Default/0x0
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        IITArtwork this[[System.Runtime.InteropServices.In()] int Index] {
            // The default member (DispId 0) makes this the indexer. The picture comes back as a
            // COM interface pointer wrapped by the runtime, which holds a reference on the
            // player's object until the wrapper is collected or released. The range of valid Index
            // values is set by the player, not checked here.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
}
