/*
 * Wraps a native collection of Group objects. It is filled with Add, emptied one entry at a time
 * with Remove by index or all at once with RemoveAll, and walked with foreach. Every call goes
 * through COM to the object created from the class GUID.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CYVOTRA4COMLib
{
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    [Guid("A8109DB9-88E0-42FE-98EA-8A12BE5394C6")]
    [ClassInterface(ClassInterfaceType.None)]
    public class GroupCollectionClass : IGroupCollection, GroupCollection, IEnumerable
    {
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In] [MarshalAs(UnmanagedType.Interface)] Group pGroup);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([In] int Index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void RemoveAll();

        /// <summary>
        /// DispId -4 is the standard enumerator dispatch id. The custom marshaler wraps the native
        /// IEnumVARIANT as an IEnumerator, which is what lets foreach iterate the collection.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }
}
