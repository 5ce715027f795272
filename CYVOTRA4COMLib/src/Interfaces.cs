/*
 * Declares the dual interfaces behind the client's collections: chats, chat messages, conferences,
 * SMS chunks, SMS messages, SMS targets, users and voicemails. It also declares the interfaces for
 * window control and for conference, SMS message and voicemail actions. No member has a managed
 * body: each call becomes a COM call on the object behind the reference, and a failed HRESULT
 * comes back as an exception. Every collection here uses Add at DispId 2, Remove at 3, RemoveAll
 * at 4 and an enumerator at DispId -4, which foreach uses.
 */
namespace CYVOTRA4COMLib
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Default interfaces of the coclasses in CoClasses.cs. Each declares the members its coclass
    /// implements, with the same DispIds.
    /// </summary>
    [ComImport, Guid("1E73B7CD-59DE-4DBA-9A59-E076FA4D2347"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IChatCollection : IEnumerable
    {
        /// <summary>
        /// Early-bound calls on this dual interface go through vtable slots in declaration order.
        /// Reordering Add, Remove, RemoveAll and GetEnumerator would therefore route calls to the
        /// wrong method, even though every DispId stays correct.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] Chat pItem);
        /// <summary>
        /// Remove takes a position, not an item. Of the collections in this document, only
        /// CallCollection shows its indexing, and it counts from 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void Remove([In] int Index);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveAll();
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM, so the COM object returns an IEnumVARIANT, which
        /// EnumeratorToEnumVariantMarshaler wraps as an IEnumerator. This member hides
        /// IEnumerable.GetEnumerator, so foreach over an IChatCollection binds to it. The marshaler
        /// is named by an assembly-qualified string, so that name must stay exact for the marshaler
        /// type to load.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }

    [ComImport, Guid("B6BAB842-9682-4B85-B0C4-B022D0E2B8F5"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IChatMessageCollection : IEnumerable
    {
        /// <summary>
        /// Same layout as IChatCollection. Here DispId is written before MethodImpl, but the order
        /// of attributes has no effect; only the DispId values and the order of members matter.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] ChatMessage pItem);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void RemoveAll();
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Parameters marked Optional with DefaultParameterValue may be left out at the end of a call,
    /// and the compiler then passes the declared defaults. Each method returns nothing, so a
    /// refusal by the client shows up only as an exception.
    /// </summary>
    [ComImport, Guid("400F12F2-1DDF-4B1E-8413-F474E5457843"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IClient
    {
        /// <summary>
        /// A call of Start() passes Minimized=false and Nosplash=false. A call of Start(true)
        /// starts minimized, with Nosplash still false. To set only Nosplash, use a named argument,
        /// as in Start(Nosplash: true).
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Start([In, Optional, DefaultParameterValue(false)] bool Minimized, [Optional, In, DefaultParameterValue(false)] bool Nosplash);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Minimize();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Shutdown();
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenProfileDialog();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void OpenUserInfoDialog([In, MarshalAs(UnmanagedType.BStr)] string Username);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenConferenceDialog();
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenSearchDialog();
        /// <summary>
        /// Page has no default, unlike the parameters of OpenDialog, so every caller must pass a
        /// page name.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenOptionsDialog([In, MarshalAs(UnmanagedType.BStr)] string Page);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        void OpenCallHistoryTab();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        void OpenContactsTab();
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenDialpadTab();
        /// <summary>
        /// Username defaults to an empty string, so OpenSendContactsDialog() with no argument is a
        /// valid call.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenSendContactsDialog([MarshalAs(UnmanagedType.BStr), In, Optional, DefaultParameterValue("")] string Username);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenBlockedUsersDialog();
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenImportContactsWizard();
        [DispId(16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenGettingStartedWizard();
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenAuthorizationDialog([MarshalAs(UnmanagedType.BStr), In] string Username);
        /// <summary>
        /// 0x12 is 18, which follows OpenAuthorizationDialog's 17. The DispIds in this interface
        /// mix hex and decimal but rise in declaration order. OpenDialog(name) passes empty strings
        /// for both Param1 and Param2.
        /// </summary>
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenDialog([In, MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr), In, Optional, DefaultParameterValue("")] string Param1, [MarshalAs(UnmanagedType.BStr), In, Optional, DefaultParameterValue("")] string Param2);
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenVideoTestDialog();
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenAddContactDialog([Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr), In] string Username);
        /// <summary>
        /// Username is required and Text is optional, so OpenMessageDialog(user) passes an empty
        /// Text.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)]
        void OpenMessageDialog([MarshalAs(UnmanagedType.BStr), In] string Username, [MarshalAs(UnmanagedType.BStr), Optional, In, DefaultParameterValue("")] string Text);
        /// <summary>
        /// Both strings are required, and neither has a default.
        /// </summary>
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenFileTransferDialog([MarshalAs(UnmanagedType.BStr), In] string User, [MarshalAs(UnmanagedType.BStr), In] string Folder);
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Focus();
        /// <summary>
        /// ButtonPressed (0x18, that is 24) and ButtonReleased (0x19, that is 25) each take a Key
        /// string, so a press and its release are two separate COM calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)]
        void ButtonPressed([MarshalAs(UnmanagedType.BStr), In] string Key);
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ButtonReleased([MarshalAs(UnmanagedType.BStr), In] string Key);
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenSmsDialog([MarshalAs(UnmanagedType.BStr), In] string SmsId);
        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper, which holds the
        /// COM reference until the wrapper is collected or Marshal.ReleaseComObject is called on
        /// it.
        /// </summary>
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PluginEvent CreateEvent([MarshalAs(UnmanagedType.BStr), In] string EventId, [MarshalAs(UnmanagedType.BStr), In] string Caption, [MarshalAs(UnmanagedType.BStr), In] string Hint);
        /// <summary>
        /// For example, CreateMenuItem(id, ctx, caption) fills in HintText "", IconPath "", Enabled
        /// true, ContactType pluginContactTypeAll and MultipleContacts false. The five optional
        /// parameters must stay after the three required ones, and reordering them would change
        /// which value each positional argument reaches.
        /// </summary>
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PluginMenuItem CreateMenuItem([MarshalAs(UnmanagedType.BStr), In] string MenuItemId, [In] TPluginContext PluginContext, [MarshalAs(UnmanagedType.BStr), In] string CaptionText, [Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr), In] string HintText, [MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue(""), In] string IconPath, [Optional, DefaultParameterValue(true), In] bool Enabled, [Optional, DefaultParameterValue(TPluginContactType.pluginContactTypeAll), In] TPluginContactType ContactType, [In, DefaultParameterValue(false), Optional] bool MultipleContacts);
        /// <summary>
        /// DispId 30 is written in decimal after 0x1c (28). Any new member needs a DispId not used
        /// elsewhere in this interface, or late-bound callers would reach the wrong method.
        /// </summary>
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenLiveTab();
    }

    /// <summary>
    /// Hold, Resume and Finish take no arguments and return nothing, so they act only on the
    /// conference behind the reference. Any refusal arrives as an exception from the failed
    /// HRESULT.
    /// </summary>
    [ComImport, Guid("4EA1A0F9-0C33-440E-861F-7E08D2928B5A"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IConference
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void Hold();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void Resume();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Finish();
    }

    /// <summary>
    /// Add takes a Conference as an interface pointer. Remove and RemoveAll follow the shared
    /// collection DispIds 3 and 4.
    /// </summary>
    [ComImport, Guid("AACC284A-34B0-47BB-A1FF-0F3B9296F608"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IConferenceCollection : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] Conference pItem);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In] int Index);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveAll();
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }

    [ComImport, Guid("6B05CD66-12BC-4D43-B174-5A806BF00B9E"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface ISmsChunkCollection : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] SmsChunk pItem);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void Remove([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void RemoveAll();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie="")]
        IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Send (DispId 15) and Delete (0x10, that is 16) take no arguments. So whatever Send transmits
    /// comes from the state the message object already holds when it is called.
    /// </summary>
    [ComImport, Guid("5D763E4F-D6D4-435F-81FD-ECE5A60955F1"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface ISmsMessage
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        void Send();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)]
        void Delete();
    }

    /// <summary>
    /// Same member order and DispIds as ISmsChunkCollection, with SmsMessage as the item type.
    /// </summary>
    [ComImport, Guid("B8E5EC33-AA62-4BD5-9F8F-5B8287D301F2"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface ISmsMessageCollection : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] SmsMessage pItem);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void Remove([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void RemoveAll();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie="")]
        IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Unlike the first five collections in this file, this one declares Add, GetEnumerator,
    /// RemoveAll, Remove in that order. Because calls use vtable slots, this order is part of the
    /// contract, so it must not be sorted to match the others.
    /// </summary>
    [ComImport, Guid("A2365EF3-4805-4dd3-A9D4-1A8AE3E17D84"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface ISmsTargetCollection : IEnumerable
    {
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] SmsTarget pItem);
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
        IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void RemoveAll();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void Remove([In] int Index);
    }

    /// <summary>
    /// Same order as ISmsTargetCollection. The parameter is named pUser rather than pItem, which
    /// matters only to C# callers who use named arguments.
    /// </summary>
    [ComImport, Guid("EC163200-44EB-483b-907F-A8C1CF56B8EE"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IUserCollection : IEnumerable
    {
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] User pUser);
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
        IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void RemoveAll();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In] int Index);
    }

    /// <summary>
    /// Ten actions use DispIds 10 through 0x13 (19). None of them returns a value, so a caller
    /// learns of a failed playback, recording, upload or download only through an exception.
    /// </summary>
    [ComImport, Guid("120B425E-6313-4924-B5A9-3E9F2E444A00"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IVoicemail
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        void Open();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        void StartPlayback();
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StopPlayback();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
        void Upload();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        void Download();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        void StartRecording();
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StopRecording();
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Delete();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)]
        void StartPlaybackInCall();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)]
        void SetUnplayed();
    }

    /// <summary>
    /// TypeLibType comes before Guid here, which has no effect. The member order matches
    /// ISmsTargetCollection and IUserCollection, not the first five collections.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("21494848-BBD5-4192-BE32-57D1A19D8E94")]
    public interface IVoicemailCollection : IEnumerable
    {
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] Voicemail pItem);
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IEnumerator GetEnumerator();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveAll();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In] int Index);
    }
}
