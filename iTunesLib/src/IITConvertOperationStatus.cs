namespace iTunesLib {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// IITConvertOperationStatus Interface
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("7063AAF6-ABA0-493B-B4FC-920A9F105875")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface IITConvertOperationStatus : iTunesLib.IITOperationStatus {
        
        /// <summary>
        /// GetConversionStatus method
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        void GetConversionStatus([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string trackName, out int progressValue, out int maxProgressValue);
        
        /// <summary>
        /// StopConversion method
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        void StopConversion();
    }
}
