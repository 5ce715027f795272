/*
 * Declares the COM classes behind the coclass interfaces. Each one is a ComImport shell whose Guid
 * is the CLSID that the runtime hands to COM creation when new is used on the matching interface.
 * No member has a managed body: every extern member is routed by the runtime to the underlying COM
 * object. The DispId on each member is the dispatch ID that late-bound callers use for the same
 * operation. The collection classes share one shape: Add, Remove by integer index, RemoveAll and a
 * DISPID_NEWENUM enumerator, so foreach walks the object's IEnumVARIANT. Client, Settings and the
 * single-item classes expose commands whose arguments go out as BSTR strings, booleans or enum
 * values, and omitted optional arguments are filled with the defaults declared here.
 */
namespace CYVOTRA4COMLib
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterface None means no class interface is generated, so callers reach the object only
    /// through IChatCollection, ChatCollection or IEnumerable. FCanCreate marks the coclass as
    /// creatable in the type library.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("15B6FEE5-5FB3-4071-AC1F-7AEDC0E2A6BB"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ChatCollectionClass : IChatCollection, ChatCollection, IEnumerable
    {
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. EnumeratorToEnumVariantMarshaler wraps the IEnumVARIANT
        /// returned by the COM object in an IEnumerator, and that is what lets foreach run over the
        /// collection.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// The item crosses as a COM interface pointer of type Chat. The argument must therefore be
        /// something the runtime can expose as that interface, normally an object obtained from
        /// this library.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] Chat pItem);
        /// <summary>
        /// Index is a plain 32-bit integer. Which base it counts from and what an out-of-range
        /// value does are decided by the COM object. A failing HRESULT from it surfaces in C# as an
        /// exception, because these declarations do not preserve the signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern void Remove([In] int Index);
        /// <summary>
        /// Add, Remove and RemoveAll use dispatch IDs 2, 3 and 4 in every collection class in this
        /// file. A late-bound caller can therefore use one set of IDs for all of them.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveAll();
    }

    /// <summary>
    /// Same shape as ChatCollectionClass. It differs only in its CLSID and in the ChatMessage item
    /// type that Add accepts.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComImport, Guid("10DD084E-A5AE-456F-A3BE-DA67EBE6B090"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ChatMessageCollectionClass : IChatMessageCollection, ChatMessageCollection, IEnumerable
    {
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] ChatMessage pItem);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Remove([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void RemoveAll();
    }

    /// <summary>
    /// Client implements only IClient and Client, so it has no enumerator. Every member returns
    /// void except CreateEvent and CreateMenuItem, which hand back new COM objects.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("B09AC3FF-0D5D-41C6-A34E-7C3F58A3127C")]
    public class ClientClass : IClient, Client
    {
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenProfileDialog();
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenOptionsDialog([In, MarshalAs(UnmanagedType.BStr)] string Page);
        /// <summary>
        /// Shutdown (DispId 3) sits between Minimize (2) and OpenProfileDialog (5). Declaration
        /// order in this class does not change which interface slot a call uses, because the
        /// runtime maps each method through IClient.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Shutdown();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        public virtual extern void OpenUserInfoDialog([In, MarshalAs(UnmanagedType.BStr)] string Username);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenConferenceDialog();
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenSearchDialog();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        public virtual extern void OpenCallHistoryTab();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        public virtual extern void OpenContactsTab();
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenDialpadTab();
        /// <summary>
        /// An omitted Username is sent as the declared default rather than as null.
        /// DefaultParameterValue makes the compiler insert the value at the call site.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenSendContactsDialog([MarshalAs(UnmanagedType.BStr), In, Optional, DefaultParameterValue("")] string Username);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenBlockedUsersDialog();
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenImportContactsWizard();
        /// <summary>
        /// Both flags are optional and default to false. Start() therefore sends Minimized=false
        /// and Nosplash=false, and a named argument such as Nosplash: true lets a caller change
        /// only the second one.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Start([In, Optional, DefaultParameterValue(false)] bool Minimized, [Optional, In, DefaultParameterValue(false)] bool Nosplash);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Minimize();
        [DispId(16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenGettingStartedWizard();
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenAuthorizationDialog([MarshalAs(UnmanagedType.BStr), In] string Username);
        /// <summary>
        /// 0x12 is 18. From here the hex ids 0x12 to 0x1c continue the decimal run after
        /// OpenAuthorizationDialog's 17, which gives 18 to 28, and OpenLiveTab closes the class at
        /// 30. Name is required, while Param1 and Param2 fall back to the declared defaults when
        /// left out.
        /// </summary>
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenDialog([In, MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr), In, Optional, DefaultParameterValue("")] string Param1, [MarshalAs(UnmanagedType.BStr), In, Optional, DefaultParameterValue("")] string Param2);
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenVideoTestDialog();
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenAddContactDialog([Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr), In] string Username);
        /// <summary>
        /// Username is required and Text is optional. Because optional parameters must come after
        /// required ones, Text can be left off a positional call but Username cannot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)]
        public virtual extern void OpenMessageDialog([MarshalAs(UnmanagedType.BStr), In] string Username, [MarshalAs(UnmanagedType.BStr), Optional, In, DefaultParameterValue("")] string Text);
        /// <summary>
        /// Both arguments are required BSTRs. No default applies, so each call must supply both
        /// User and Folder.
        /// </summary>
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenFileTransferDialog([MarshalAs(UnmanagedType.BStr), In] string User, [MarshalAs(UnmanagedType.BStr), In] string Folder);
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Focus();
        /// <summary>
        /// ButtonPressed (0x18 = 24) and ButtonReleased (0x19 = 25) each take only the Key string.
        /// Any pairing of a press with its release is left to the caller and the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)]
        public virtual extern void ButtonPressed([MarshalAs(UnmanagedType.BStr), In] string Key);
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ButtonReleased([MarshalAs(UnmanagedType.BStr), In] string Key);
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenSmsDialog([MarshalAs(UnmanagedType.BStr), In] string SmsId);
        /// <summary>
        /// EventId, Caption and Hint are all required. The result comes back as a PluginEvent
        /// interface pointer inside a runtime callable wrapper. Its Delete method is the one
        /// declared on PluginEventClass with DispId 2.
        /// </summary>
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PluginEvent CreateEvent([MarshalAs(UnmanagedType.BStr), In] string EventId, [MarshalAs(UnmanagedType.BStr), In] string Caption, [MarshalAs(UnmanagedType.BStr), In] string Hint);
        /// <summary>
        /// Only MenuItemId, PluginContext and CaptionText are required. CreateMenuItem("id", ctx,
        /// "Caption") also sends the declared HintText and IconPath defaults, Enabled=true,
        /// ContactType=pluginContactTypeAll and MultipleContacts=false. The enums go across as
        /// their integer values.
        /// </summary>
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PluginMenuItem CreateMenuItem([MarshalAs(UnmanagedType.BStr), In] string MenuItemId, [In] TPluginContext PluginContext, [MarshalAs(UnmanagedType.BStr), In] string CaptionText, [Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr), In] string HintText, [MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue(""), In] string IconPath, [Optional, DefaultParameterValue(true), In] bool Enabled, [Optional, DefaultParameterValue(TPluginContactType.pluginContactTypeAll), In] TPluginContactType ContactType, [In, DefaultParameterValue(false), Optional] bool MultipleContacts);
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenLiveTab();
    }

    /// <summary>
    /// Hold (4), Resume (5) and Finish (6) are declared out of id order. The runtime binds them
    /// through IConference by member, not by position in this class.
    /// </summary>
    [Guid("A983C9EC-D73E-4364-B89B-ACD1E405674F"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class ConferenceClass : IConference, Conference
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void Hold();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Finish();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        public virtual extern void Resume();
    }

    /// <summary>
    /// Same collection shape as ChatCollectionClass, holding Conference items. Here the enumerator
    /// is declared last, which does not affect how it is reached.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("3506CDB7-8BC6-40C0-B108-CEA0B9480130")]
    public class ConferenceCollectionClass : IConferenceCollection, ConferenceCollection, IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] Conference pItem);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Remove([In] int Index);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveAll();
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Besides the shared collection members, this class declares a Count property. It is the only
    /// collection class in this file that does.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("E1BC9147-C3E3-4E8A-8304-5E6B5C1C0774"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ParticipantCollectionClass : IParticipantCollection, ParticipantCollection, IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] Participant pParticipant);
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
        public virtual extern IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void RemoveAll();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern void Remove([In] int Index);
        /// <summary>
        /// The property and its getter both carry DispId 1. Count is read-only here, so assigning
        /// it from C# through this class does not compile.
        /// </summary>
        [DispId(1)]
        public virtual extern int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }

    /// <summary>
    /// A PluginEvent exposes only Delete at this level, under dispatch ID 2.
    /// </summary>
    [ComImport, Guid("9D073235-D787-497D-8D1F-929559F1C621"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class PluginEventClass : IPluginEvent, PluginEvent
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern void Delete();
    }

    /// <summary>
    /// PluginMenuItem's Delete uses DispId 5, not PluginEventClass's 2. A late-bound caller must
    /// use the id that belongs to the object in hand.
    /// </summary>
    [ComImport, Guid("3F06DCD2-3A04-463D-A08B-1FFED02C4D4C"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class PluginMenuItemClass : IPluginMenuItem, PluginMenuItem
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        public virtual extern void Delete();
    }

    /// <summary>
    /// Settings mixes an ordinary property, accessor methods for indexed properties, and plain
    /// commands. Ids run 1, 6, 7, 13, 14 and 15.
    /// </summary>
    [ComImport, Guid("B0FE88F0-C92F-46D6-878F-31599BEA944C"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class SettingsClass : ISettings, Settings
    {
        /// <summary>
        /// get_RingToneStatus and set_RingToneStatus share DispId 6 and are both SpecialName.
        /// Together they are the get and put sides of one indexed property keyed by Id. An omitted
        /// Id is sent as "1".
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(6)]
        public virtual extern bool get_RingToneStatus([Optional, DefaultParameterValue("1"), In, MarshalAs(UnmanagedType.BStr)] string Id);
        /// <summary>
        /// This is the put side of the RingTone indexed property under DispId 7. Id comes first and
        /// acts as the index, and p1 carries the new value.
        /// </summary>
        [DispId(7), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_RingTone([Optional, DefaultParameterValue("1"), In, MarshalAs(UnmanagedType.BStr)] string Id, [MarshalAs(UnmanagedType.BStr), In] string p1);
        /// <summary>
        /// Id comes first and acts as the index; pVal is the new status. For example,
        /// set_RingToneStatus("1", true) writes the same entry that get_RingToneStatus() reads with
        /// its default Id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(6)]
        public virtual extern void set_RingToneStatus([Optional, DefaultParameterValue("1"), In, MarshalAs(UnmanagedType.BStr)] string Id, [In] bool pVal);
        /// <summary>
        /// SaveAvatarToFile (13) and LoadAvatarFromFile (14) take the file name first and an
        /// optional AvatarId second. SaveAvatarToFile(path) therefore sends AvatarId "1".
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SaveAvatarToFile([In, MarshalAs(UnmanagedType.BStr)] string Filename, [Optional, DefaultParameterValue("1"), MarshalAs(UnmanagedType.BStr), In] string AvatarId);
        /// <summary>
        /// Mirror of SaveAvatarToFile with the same default AvatarId of "1". A save and a load that
        /// both omit the id refer to the same avatar slot.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LoadAvatarFromFile([MarshalAs(UnmanagedType.BStr), In] string Filename, [Optional, DefaultParameterValue("1"), In, MarshalAs(UnmanagedType.BStr)] string AvatarId);
        /// <summary>
        /// Takes no arguments and returns nothing. Its only effect is whatever the COM object does
        /// on DispId 15.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ResetIdleTimer();
        /// <summary>
        /// An ordinary read-write property under DispId 1. Both accessors move the value as a BSTR,
        /// and the setter's parameter is In only, so nothing is written back to the caller.
        /// </summary>
        [DispId(1)]
        public virtual extern string AudioOut { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }

    /// <summary>
    /// Same collection shape as ChatCollectionClass, holding SmsChunk items.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("CC461FC3-C9BE-41FB-8E47-E0115CBC01CC"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SmsChunkCollectionClass : ISmsChunkCollection, SmsChunkCollection, IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] SmsChunk pItem);
        /// <summary>
        /// The enumerator is marshaled exactly as in the chat collections. foreach over an
        /// SmsChunkCollection works the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie="")]
        public virtual extern IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern void Remove([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void RemoveAll();
    }

    /// <summary>
    /// Send is DispId 15 and Delete is 0x10 = 16. Both act on the message object itself and take no
    /// arguments.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("F278D870-7AF7-4957-96EE-E6AC72D0B109")]
    public class SmsMessageClass : ISmsMessage, SmsMessage
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)]
        public virtual extern void Delete();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        public virtual extern void Send();
    }

    /// <summary>
    /// Same collection shape as ChatCollectionClass, holding SmsMessage items.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport, Guid("1BCA4635-F1FC-44C8-B829-48229AEB32E3")]
    public class SmsMessageCollectionClass : ISmsMessageCollection, SmsMessageCollection, IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] SmsMessage pItem);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie="")]
        public virtual extern IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern void Remove([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void RemoveAll();
    }

    /// <summary>
    /// Same collection shape as ChatCollectionClass, holding SmsTarget items.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("6AC51E9C-7947-4B46-A978-0AD601C4EFC9"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SmsTargetCollectionClass : ISmsTargetCollection, SmsTargetCollection, IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] SmsTarget pItem);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie="")]
        public virtual extern IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern void Remove([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void RemoveAll();
    }

    /// <summary>
    /// Same collection shape as ChatCollectionClass, holding User items. Add's parameter is named
    /// pUser rather than pItem, which matters only to callers that use named arguments.
    /// </summary>
    [ComImport, Guid("7B030003-037D-490D-9169-A4F391B3D831"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class UserCollectionClass : IUserCollection, UserCollection, IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] User pUser);
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie="")]
        public virtual extern IEnumerator GetEnumerator();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Remove([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void RemoveAll();
    }

    /// <summary>
    /// The ten Voicemail commands take no arguments. Their ids run in sequence: Open 10,
    /// StartPlayback 11, StopPlayback 12, Upload 13, Download 14, StartRecording 15, StopRecording
    /// 16 (0x10), Delete 17 (0x11), StartPlaybackInCall 18 (0x12) and SetUnplayed 19 (0x13).
    /// </summary>
    [Guid("DD0E8ED5-1494-4B87-A35C-39F6ED4B1153"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class VoicemailClass : IVoicemail, Voicemail
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11)]
        public virtual extern void Delete();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        public virtual extern void Download();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        public virtual extern void Open();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)]
        public virtual extern void SetUnplayed();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        public virtual extern void StartPlayback();
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartPlaybackInCall();
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartRecording();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        public virtual extern void StopPlayback();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)]
        public virtual extern void StopRecording();
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Upload();
    }

    /// <summary>
    /// Same collection shape as ChatCollectionClass, holding Voicemail items. foreach yields the
    /// objects that the COM enumerator returns.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("A7DF2611-D752-4C9F-A90A-B56F18485EE9"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class VoicemailCollectionClass : IVoicemailCollection, VoicemailCollection, IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] Voicemail pItem);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie="")]
        public virtual extern IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern void Remove([In] int Index);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveAll();
    }
}
