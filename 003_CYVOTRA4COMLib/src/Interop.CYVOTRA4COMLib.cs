namespace CYVOTRA4COMLib
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dual, non-extensible dispatch interface: the member order and DispIds must match the type
    /// library exactly, because callers may bind through either the vtable or IDispatch.
    /// </summary>
    [ComImport, Guid("A2365EF3-4805-4dd3-A9D4-1A8AE3E17D84"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface ISmsTargetCollection : IEnumerable
    {
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] SmsTarget pItem);
        /// <summary>
        /// DispId -4 is the standard COM enumerator id; this marshaler turns the returned
        /// enumerator into an IEnumerator so the interface can satisfy IEnumerable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
        IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void RemoveAll();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void Remove([In] int Index);
    }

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
    /// Members are declared in vtable order; inserting or reordering methods here shifts every
    /// later slot and calls the wrong native method.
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

    /// <summary>
    /// Coclass with no generated class interface; every call is routed through the declared
    /// interfaces, and the extern members are bound by the runtime to the COM object rather than
    /// implemented in .NET.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("E1BC9147-C3E3-4E8A-8304-5E6B5C1C0774"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ParticipantCollectionClass : IParticipantCollection, ParticipantCollection, IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] Participant pParticipant);
        /// <summary>
        /// The marshaler wraps the COM IEnumVARIANT returned for DispId -4 (DISPID_NEWENUM) as a
        /// .NET IEnumerator, which lets foreach work over the collection; removing it leaves a raw
        /// COM pointer that foreach cannot use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
        public virtual extern IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void RemoveAll();
        /// <summary>
        /// Removes by position, not by item; the DispIds 2, 3 and 4 for Add, Remove and RemoveAll
        /// match the other collection interfaces and must not be renumbered.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern void Remove([In] int Index);
        [DispId(1)]
        public virtual extern int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }

    [ComImport, Guid("9D073235-D787-497D-8D1F-929559F1C621"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class PluginEventClass : IPluginEvent, PluginEvent
    {
        /// <summary>
        /// Delete uses DispId 2 here but DispId 5 on PluginMenuItemClass; the ids come from each
        /// type's own interface and are not interchangeable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern void Delete();
    }

    [ComImport, Guid("3F06DCD2-3A04-463D-A08B-1FFED02C4D4C"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class PluginMenuItemClass : IPluginMenuItem, PluginMenuItem
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        public virtual extern void Delete();
    }

    [ComImport, Guid("B0FE88F0-C92F-46D6-878F-31599BEA944C"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class SettingsClass : ISettings, Settings
    {
        /// <summary>
        /// The getter and setter of RingToneStatus share DispId 6 and differ only by get_/set_
        /// prefix, which is how COM exposes one indexed property; keep the ids equal or the setter
        /// reaches a different member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(6)]
        public virtual extern bool get_RingToneStatus([Optional, DefaultParameterValue("1"), In, MarshalAs(UnmanagedType.BStr)] string Id);
        /// <summary>
        /// Indexed property setter: Id selects which ringtone slot is changed and defaults to "1",
        /// while p1 carries the new value.
        /// </summary>
        [DispId(7), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_RingTone([Optional, DefaultParameterValue("1"), In, MarshalAs(UnmanagedType.BStr)] string Id, [MarshalAs(UnmanagedType.BStr), In] string p1);
        /// <summary>
        /// Must stay on the same DispId as get_RingToneStatus so both halves address one indexed
        /// property; Id defaults to "1" when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(6)]
        public virtual extern void set_RingToneStatus([Optional, DefaultParameterValue("1"), In, MarshalAs(UnmanagedType.BStr)] string Id, [In] bool pVal);
        /// <summary>
        /// AvatarId defaults to "1" when the caller passes nothing, so omitting it always targets
        /// that slot.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SaveAvatarToFile([In, MarshalAs(UnmanagedType.BStr)] string Filename, [Optional, DefaultParameterValue("1"), MarshalAs(UnmanagedType.BStr), In] string AvatarId);
        /// <summary>
        /// Filename comes first and AvatarId second with default "1", matching SaveAvatarToFile so
        /// the two calls can be swapped symmetrically.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LoadAvatarFromFile([MarshalAs(UnmanagedType.BStr), In] string Filename, [Optional, DefaultParameterValue("1"), In, MarshalAs(UnmanagedType.BStr)] string AvatarId);
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ResetIdleTimer();
        [DispId(1)]
        public virtual extern string AudioOut { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
