/*
 * Declares interfaces for objects the client returns: calls, the call collection, users, and
 * member-less interfaces that give other objects a typed identity. Data flows one way:
 * ICyvotra.ActiveCalls yields a CallCollection, and its indexer or enumerator yields Call objects.
 * Each Call exposes its status, type, partner, conference and participants. The only setter
 * declared in this file is Call.DTMF.
 */
namespace CYVOTRA4COMLib
{
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interfaces of objects the client hands out but that are not created with new. Where an
    /// I-interface exists, the interface carries its IID. The property DispIds here are assigned in
    /// this library: the type library is not at hand.
    /// </summary>
    [ComImport, Guid("76036886-436C-405F-A96E-7835CCFB82F3")]
    public interface Call : ICall
    {
        /// <summary>
        /// Each get is a separate COM call, not a cached field. So two reads of Status can differ
        /// if the call changes between them, and a handler should read what it needs once.
        /// </summary>
        [DispId(1)]
        int Id { [DispId(1)] get; }
        [DispId(2)]
        TCallStatus Status { [DispId(2)] get; }
        [DispId(3)]
        TCallType Type { [DispId(3)] get; }
        [DispId(4)]
        string PartnerHandle { [DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(5)]
        string PartnerDisplayName { [DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(6)]
        string PstnStatus { [DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(7)]
        int ConferenceId { [DispId(7)] get; }
        /// <summary>
        /// Returned as an interface pointer; the runtime reuses an existing wrapper when the same
        /// COM object comes back again.
        /// </summary>
        [DispId(8)]
        ParticipantCollection Participants { [DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Write-only: each assignment sends the given tone(s) on the call.
        /// </summary>
        [DispId(9)]
        string DTMF { [DispId(9)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }

    /// <summary>
    /// The item index is 1-based, so the last call is this[Count].
    /// </summary>
    [ComImport, Guid("EB763816-09F0-435F-BEC2-D1E5C36876AE"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface CallCollection : IEnumerable
    {
        /// <summary>
        /// Count and the indexer allow a for loop from 1 through Count. foreach uses GetEnumerator
        /// instead and needs no index.
        /// </summary>
        [DispId(1)]
        int Count { [DispId(1)] get; }
        /// <summary>
        /// DispId 0 makes this the default member, so late-bound callers can index the collection
        /// object directly, as in calls(1).
        /// </summary>
        [DispId(0)]
        Call this[[In] int Index] { [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }

    /// <summary>
    /// ICyvotra.CurrentUser returns this interface. Both members are read-only gets forwarded to
    /// the COM object on every read.
    /// </summary>
    [ComImport, Guid("FA984D2F-91E7-41C2-8E16-361E93B7A312"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface User
    {
        [DispId(1)]
        string Handle { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        TOnlineStatus OnlineStatus { [DispId(2)] get; }
    }

    /// <summary>
    /// Only named as event or collection arguments; none of their members is used.
    /// </summary>
    [ComImport, Guid("2FD7E5D9-14E3-44B0-A204-271527680F0E"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface Chat
    {
    }

    [ComImport, Guid("1A3B9CAF-CDB9-4C04-A856-4AE255254AB6"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface ChatMessage
    {
    }

    [ComImport, Guid("69F775B9-B198-4E5A-8D20-9442EE390905"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IChatMember
    {
    }

    /// <summary>
    /// Member-less interfaces still carry an IID. Casting a COM object to one of them performs a
    /// QueryInterface, which throws InvalidCastException when the object does not support that IID.
    /// </summary>
    [ComImport, Guid("4B2D4D11-A11F-448A-9E30-DD8889A8BB6C"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface Participant
    {
    }

    [ComImport, Guid("B9FD25D1-9D96-47B9-A24A-6BBDECE3B02F"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface SmsChunk
    {
    }

    [ComImport, Guid("420241A6-C316-4E45-9B3C-69B8CA87E8CB"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface SmsTarget
    {
    }

    [ComImport, Guid("326D4E8B-FE45-4303-A6C3-5A0DE2C683BA"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface CallChannelManager
    {
    }

    [ComImport, Guid("58472DB0-2C25-483C-A705-622D96F4BEFC"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface CallChannelMessage
    {
    }

    /// <summary>
    /// Application and the four interfaces after it add nothing to their I-interface base, but
    /// signatures name them; for example, the CallChannelManager events take CallChannel and
    /// CallChannelCollection.
    /// </summary>
    [ComImport, Guid("F9ADA565-2FAD-424D-878C-7AD12DF9E617")]
    public interface Application : IApplication
    {
    }

    [ComImport, Guid("E072F615-F833-4BCA-B473-CEE44D302030")]
    public interface ApplicationStream : IApplicationStream
    {
    }

    [ComImport, Guid("D8F1BCC4-2A73-47B9-83B3-D4D299CA5BC6")]
    public interface ApplicationStreamCollection : IApplicationStreamCollection
    {
    }

    [ComImport, Guid("B76C04C9-0EB1-4748-B0C0-D01DEB595906")]
    public interface CallChannel : ICallChannel
    {
    }

    [ComImport, Guid("8CB09087-E389-4C6D-A6A2-7D4BCA8545D9")]
    public interface CallChannelCollection : ICallChannelCollection
    {
    }
}
