/*
 * Declares a COM interop collection of playlists that supports a count, indexed access and lookup
 * by name, with each result wrapped as an IITPlaylist interface.
 */
namespace iTunesLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("FF194254-909D-4437-9C50-3AAC2AE6305C")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IITPlaylistCollection
    {
        [DispId(1610743808)]
        int Count
        {
            [DispId(1610743808)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Dispatch ID 0 is the COM default member, so late-bound callers can index the collection
        /// directly.
        /// </summary>
        [DispId(0)]
        IITPlaylist this[[In()] int Index]
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// A parameterized named property, which C# cannot declare. It is therefore exposed as its
        /// get accessor method marked SpecialName, and the name crosses as a BSTR.
        /// </summary>
        [DispId(1610743810)]
        [SpecialName()]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IITPlaylist get_ItemByName([In()] [MarshalAs(UnmanagedType.BStr)] string Name);
    }
}
