namespace CYVOTRA4COMLib
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Runtime-callable wrapper for the client's chat collection. Methods are bodiless externs with
    /// InternalCall/Runtime, so the CLR dispatches each call to the COM object through its DispId;
    /// the attribute order is irrelevant, but DispId values must match the type library.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("15B6FEE5-5FB3-4071-AC1F-7AEDC0E2A6BB"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ChatCollectionClass : IChatCollection, ChatCollection, IEnumerable
    {
        /// <summary>
        /// DispId -4 is the COM DISPID_NEWENUM slot, so foreach over this collection goes through
        /// it; the custom marshaler wraps the client's IEnumVARIANT as an IEnumerator, and changing
        /// the id or marshaler stops enumeration from working.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Adds an existing Chat object; it is passed as a COM interface pointer, so it must be an
        /// object that came from the client.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] Chat pItem);
        /// <summary>
        /// Removes by index; the valid range and base are decided by the COM server, and an
        /// out-of-range value surfaces as a COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern void Remove([In] int Index);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveAll();
    }

    /// <summary>
    /// Wrapper for the chat message collection, with the same DispId layout as the chat collection:
    /// 2 Add, 3 Remove, 4 RemoveAll.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComImport, Guid("10DD084E-A5AE-456F-A3BE-DA67EBE6B090"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ChatMessageCollectionClass : IChatMessageCollection, ChatMessageCollection, IEnumerable
    {
        /// <summary>
        /// Same DISPID_NEWENUM binding as the chat collection; the marshaler adapts the client's
        /// IEnumVARIANT so foreach over chat messages works.
        /// </summary>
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
    /// Wrapper for the client application itself. DispIds follow the type library, not the order of
    /// declarations here; 0x12 through 0x1c are the same numbers as 18 through 28 written in hex.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("B09AC3FF-0D5D-41C6-A34E-7C3F58A3127C")]
    public class ClientClass : IClient, Client
    {
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenProfileDialog();
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenOptionsDialog([In, MarshalAs(UnmanagedType.BStr)] string Page);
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
        /// Username is optional; when it is left out, an empty string is sent to the client.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenSendContactsDialog([MarshalAs(UnmanagedType.BStr), In, Optional, DefaultParameterValue("")] string Username);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenBlockedUsersDialog();
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenImportContactsWizard();
        /// <summary>
        /// Both flags default to false, so calling Start() with no arguments starts with a normal
        /// window and the splash screen shown.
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
        /// Param1 and Param2 are optional and default to empty strings when omitted, so callers may
        /// pass only the dialog name.
        /// </summary>
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenDialog([In, MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr), In, Optional, DefaultParameterValue("")] string Param1, [MarshalAs(UnmanagedType.BStr), In, Optional, DefaultParameterValue("")] string Param2);
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenVideoTestDialog();
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenAddContactDialog([Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr), In] string Username);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)]
        public virtual extern void OpenMessageDialog([MarshalAs(UnmanagedType.BStr), In] string Username, [MarshalAs(UnmanagedType.BStr), Optional, In, DefaultParameterValue("")] string Text);
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenFileTransferDialog([MarshalAs(UnmanagedType.BStr), In] string User, [MarshalAs(UnmanagedType.BStr), In] string Folder);
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Focus();
        /// <summary>
        /// ButtonPressed and ButtonReleased each take a key name as a BStr; a press is normally
        /// followed by a matching release.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)]
        public virtual extern void ButtonPressed([MarshalAs(UnmanagedType.BStr), In] string Key);
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ButtonReleased([MarshalAs(UnmanagedType.BStr), In] string Key);
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenSmsDialog([MarshalAs(UnmanagedType.BStr), In] string SmsId);
        /// <summary>
        /// Returns a PluginEvent interface; EventId, Caption and Hint are all required BStr
        /// arguments.
        /// </summary>
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PluginEvent CreateEvent([MarshalAs(UnmanagedType.BStr), In] string EventId, [MarshalAs(UnmanagedType.BStr), In] string Caption, [MarshalAs(UnmanagedType.BStr), In] string Hint);
        /// <summary>
        /// Only MenuItemId, PluginContext and CaptionText are required. The omitted parameters
        /// default to empty hint and icon, enabled, all contact types and a single contact.
        /// </summary>
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PluginMenuItem CreateMenuItem([MarshalAs(UnmanagedType.BStr), In] string MenuItemId, [In] TPluginContext PluginContext, [MarshalAs(UnmanagedType.BStr), In] string CaptionText, [Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr), In] string HintText, [MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue(""), In] string IconPath, [Optional, DefaultParameterValue(true), In] bool Enabled, [Optional, DefaultParameterValue(TPluginContactType.pluginContactTypeAll), In] TPluginContactType ContactType, [In, DefaultParameterValue(false), Optional] bool MultipleContacts);
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenLiveTab();
    }

    /// <summary>
    /// Wrapper for a single conference. Hold is DispId 4, Resume 5 and Finish 6, even though they
    /// are declared in a different order here.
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
    /// Wrapper for the conference collection, with the same Add/Remove/RemoveAll DispIds as the
    /// other collections.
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
        /// <summary>
        /// Enumeration hook for conferences; DispId -4 must stay as is because COM looks up the
        /// enumerator by that id, not by name.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }
}
