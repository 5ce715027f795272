/*
 * Wraps the COM collection of equalizer presets: a count, lookup by position through the indexer
 * and lookup by name through get_ItemByName, each returning an IITEQPreset wrapper. Unlike the
 * other interfaces here, its type flags omit FHidden.
 */
namespace iTunesLib {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// EQPresetCollection Interface
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("AEF4D111-3331-48DA-B0C2-B468D5D61D08")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IITEQPresetCollection {
        
        /// <summary>
        /// Count property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        int Count {
            // Read-only count of presets.
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            get;
        }

        /// <summary>
        /// DispId 0 is the COM default-member id, so late-bound callers reach this indexer as the
        /// collection's default value; the valid index range is set by the server and not checked
        /// here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        iTunesLib.IITEQPreset this[[System.Runtime.InteropServices.In()] int Index] {
            // Returns the preset as a wrapped interface pointer.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// get_ItemByName method
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        iTunesLib.IITEQPreset get_ItemByName([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);
    }
    
}
