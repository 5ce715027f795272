/*
 * Declares the dual COM interface of a collection of CallChannel objects. Entries are added,
 * removed by index or cleared all at once, and the collection is walked with foreach through the
 * enumerator below.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CYVOTRA4COMLib
{
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    [Guid("8CB09087-E389-4C6D-A6A2-7D4BCA8545D9")]
    public interface ICallChannelCollection : IEnumerable
    {
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In] [MarshalAs(UnmanagedType.Interface)] CallChannel pChannel);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In] int Index);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAll();

        /// <summary>
        /// new hides IEnumerable.GetEnumerator so that COM binds this member under DispId -4. The
        /// custom marshaler turns the native IEnumVARIANT into the IEnumerator that foreach
        /// consumes.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
