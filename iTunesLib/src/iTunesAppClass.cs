/*
 * Declares a managed wrapper for a COM class identified by its GUID, so creating an instance goes
 * through COM activation rather than a managed constructor. Every member is an extern with no
 * body, so each call is forwarded through runtime interop to the COM object. The class implements
 * the listed dispatch interfaces and raises events through the source interface named in
 * ComSourceInterfaces. The conversion methods hand back status objects, and the "2" variants
 * return the type wrapped in the second file.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace iTunesLib
{
  /// <summary>
  /// ComSourceInterfaces takes a null-separated list of names, here a single one, and the runtime
  /// uses that interface to connect managed event handlers to the COM object's events; the
  /// TypeLibType flags carry over the type library's flags for the class.
  /// </summary>
  [ComImport]
  [ComSourceInterfaces("iTunesLib._IiTunesEvents\0\0")]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("DC0C2640-1415-4644-875C-6F4D769839BA")]
  [TypeLibType(TypeLibTypeFlags.FAppObject | TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FPreDeclId)]
  public class iTunesAppClass : IiTunes, iTunesApp, _IiTunesEvents_Event
  {
    /// <summary>
    /// InternalCall on an extern member tells the runtime to route the call to the COM object; the
    /// DispId must match the type library so that late-bound callers reach the same member.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743808)]
    public virtual extern void BackTrack();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743809)]
    public virtual extern void FastForward();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743810)]
    public virtual extern void NextTrack();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743811)]
    public virtual extern void Pause();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743812)]
    public virtual extern void Play();

    /// <summary>
    /// The managed string is marshaled as a BSTR for the duration of the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743813)]
    public virtual extern void PlayFile([In] [MarshalAs(UnmanagedType.BStr)] string filePath);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743814)]
    public virtual extern void PlayPause();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743815)]
    public virtual extern void PreviousTrack();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743816)]
    public virtual extern void Resume();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743817)]
    public virtual extern void Rewind();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743818)]
    public virtual extern void Stop();

    /// <summary>
    /// The returned interface pointer is wrapped in a runtime callable wrapper, and the result can
    /// be null if COM returns no object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743819)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IITOperationStatus ConvertFile([In] [MarshalAs(UnmanagedType.BStr)] string filePath);

    /// <summary>
    /// An object marshaled with UnmanagedType.Struct travels as a VARIANT, so the caller can pass
    /// an array or a COM object; because it is ref, the COM side can write a value back into the
    /// caller's variable.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743820)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IITOperationStatus ConvertFiles([In] [MarshalAs(UnmanagedType.Struct)] ref object filePaths);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743821)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IITOperationStatus ConvertTrack([In] [MarshalAs(UnmanagedType.Struct)] ref object iTrackToConvert);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743822)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IITOperationStatus ConvertTracks([In] [MarshalAs(UnmanagedType.Struct)] ref object iTracksToConvert);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743823)]
    public virtual extern bool CheckVersion([In] int majorVersion, [In] int minorVersion);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743824)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IITObject GetITObjectByID([In] int sourceID, [In] int playlistID, [In] int trackID, [In] int databaseID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743825)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IITPlaylist CreatePlaylist([In] [MarshalAs(UnmanagedType.BStr)] string playlistName);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743826)]
    public virtual extern void OpenURL([In] [MarshalAs(UnmanagedType.BStr)] string URL);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743827)]
    public virtual extern void GotoMusicStoreHomePage();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743828)]
    public virtual extern void UpdateIPod();

    /// <summary>
    /// The element count is passed separately from data and names, so the caller must keep it
    /// consistent with what those two arguments hold.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743829)]
    public virtual extern void Authorize([In] int numElems, [In] [MarshalAs(UnmanagedType.Struct)] ref object data, [In] [MarshalAs(UnmanagedType.BStr)] ref string names);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743830)]
    public virtual extern void Quit();

    /// <summary>
    /// This dispatch ID does not continue the sequence that ends at Quit, but it still has to match
    /// the type library entry exactly.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743867)]
    public virtual extern void SetOptions([In] int options);

    /// <summary>
    /// Same argument marshaling as ConvertFile, but the result is typed as
    /// iTunesConvertOperationStatus instead of IITOperationStatus.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743868)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern iTunesConvertOperationStatus ConvertFile2([In] [MarshalAs(UnmanagedType.BStr)] string filePath);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743869)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern iTunesConvertOperationStatus ConvertFiles2([In] [MarshalAs(UnmanagedType.Struct)] ref object filePaths);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743870)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern iTunesConvertOperationStatus ConvertTrack2([In] [MarshalAs(UnmanagedType.Struct)] ref object iTrackToConvert);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743871)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern iTunesConvertOperationStatus ConvertTracks2([In] [MarshalAs(UnmanagedType.Struct)] ref object iTracksToConvert);

    /// <summary>
    /// Read-only property; each read crosses into COM rather than returning a cached value.
    /// </summary>
    public virtual extern ITPlayerState PlayerState { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  }
}
