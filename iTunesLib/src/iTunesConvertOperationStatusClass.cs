/*
 * Wraps a hidden COM class for the status objects returned by the app class's "2" conversion
 * methods. Its two extern members are forwarded to COM, and its events arrive through the named
 * source interface.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace iTunesLib
{
  [ComImport]
  [ComSourceInterfaces("iTunesLib._IITConvertOperationStatusEvents\0\0")]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("D06596AD-C900-41B2-BC68-1B486450FC56")]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public class iTunesConvertOperationStatusClass : IITConvertOperationStatus, iTunesConvertOperationStatus, _IITConvertOperationStatusEvents_Event
  {
    /// <summary>
    /// COM fills all three out parameters in a single call, and the track name comes back as a BSTR
    /// converted to a managed string.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809344)]
    public virtual extern void GetConversionStatus([MarshalAs(UnmanagedType.BStr)] out string trackName, out int progressValue, out int maxProgressValue);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809345)]
    public virtual extern void StopConversion();
  }
}
