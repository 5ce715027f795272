/*
 * Wraps a native group object so managed code can add and remove members by username, share the
 * group with an optional message, and accept or decline it. Each extern method is forwarded
 * through COM to the object created from the class GUID, and the class keeps no managed state.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CYVOTRA4COMLib
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("222C0F35-3D78-4570-9F6D-BAEE289D0304")]
    public class GroupClass : IGroup, Group
    {
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddUser([In] [MarshalAs(UnmanagedType.BStr)] string Username);

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveUser([In] [MarshalAs(UnmanagedType.BStr)] string Username);

        /// <summary>
        /// MessageText is optional: callers that leave it out pass an empty string through
        /// DefaultParameterValue.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Share([In] [Optional] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string MessageText);

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Accept();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void Decline();
    }
}
