namespace CYVOTRA4COMLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interfaces: each carries the IID of its default interface, and CoClass names the
    /// class that `new` creates.
    /// </summary>
    [ComImport, Guid("1E73B7CD-59DE-4DBA-9A59-E076FA4D2347"), CoClass(typeof(ChatCollectionClass))]
    public interface ChatCollection : IChatCollection
    {
    }

    [ComImport, Guid("B6BAB842-9682-4B85-B0C4-B022D0E2B8F5"), CoClass(typeof(ChatMessageCollectionClass))]
    public interface ChatMessageCollection : IChatMessageCollection
    {
    }

    /// <summary>
    /// new Client() yields a ClientClass object. Client and IClient are both implemented by that
    /// class, so a cast between them succeeds without any extra wrapping.
    /// </summary>
    [ComImport, Guid("400F12F2-1DDF-4B1E-8413-F474E5457843"), CoClass(typeof(ClientClass))]
    public interface Client : IClient
    {
    }

    [ComImport, Guid("4EA1A0F9-0C33-440E-861F-7E08D2928B5A"), CoClass(typeof(ConferenceClass))]
    public interface Conference : IConference
    {
    }

    [ComImport, Guid("AACC284A-34B0-47BB-A1FF-0F3B9296F608"), CoClass(typeof(ConferenceCollectionClass))]
    public interface ConferenceCollection : IConferenceCollection
    {
    }

    [ComImport, Guid("8D82F88A-B307-4074-8ED5-11C3BD213452"), CoClass(typeof(ConversionClass))]
    public interface Conversion : IConversion
    {
    }

    [ComImport, Guid("84513274-9C49-4AAA-B8FC-316EB32CFE95"), CoClass(typeof(GroupClass))]
    public interface Group : IGroup
    {
    }

    [ComImport, Guid("4C5C99DC-09CF-4A9C-BD94-8D655454A1F4"), CoClass(typeof(GroupCollectionClass))]
    public interface GroupCollection : IGroupCollection
    {
    }

    [ComImport, Guid("F825FE12-9826-4BD2-BF7E-1ED95B8480FE"), CoClass(typeof(ParticipantCollectionClass))]
    public interface ParticipantCollection : IParticipantCollection
    {
    }

    /// <summary>
    /// PluginEvent and PluginMenuItem objects can be created with new like any other coclass here.
    /// ClientClass.CreateEvent and CreateMenuItem also return them already filled in.
    /// </summary>
    [ComImport, Guid("4DF5F83A-0ABA-417D-A6FC-62A68AE06EF7"), CoClass(typeof(PluginEventClass))]
    public interface PluginEvent : IPluginEvent
    {
    }

    [ComImport, Guid("C4BDF667-3FF7-4B44-A9F4-F3937E3E6D86"), CoClass(typeof(PluginMenuItemClass))]
    public interface PluginMenuItem : IPluginMenuItem
    {
    }

    /// <summary>
    /// Settings has no collection behaviour, unlike most names in this file. It does not extend
    /// IEnumerable, so foreach is not available on it.
    /// </summary>
    [ComImport, Guid("2BC8C53B-3312-4A77-AC87-31DF18A1EC51"), CoClass(typeof(SettingsClass))]
    public interface Settings : ISettings
    {
    }

    [ComImport, Guid("6B05CD66-12BC-4D43-B174-5A806BF00B9E"), CoClass(typeof(SmsChunkCollectionClass))]
    public interface SmsChunkCollection : ISmsChunkCollection
    {
    }

    [ComImport, Guid("5D763E4F-D6D4-435F-81FD-ECE5A60955F1"), CoClass(typeof(SmsMessageClass))]
    public interface SmsMessage : ISmsMessage
    {
    }

    [ComImport, Guid("B8E5EC33-AA62-4BD5-9F8F-5B8287D301F2"), CoClass(typeof(SmsMessageCollectionClass))]
    public interface SmsMessageCollection : ISmsMessageCollection
    {
    }

    /// <summary>
    /// Guid parsing ignores letter case. The lower-case hex in this Guid and the next one therefore
    /// names the same IID as an all upper-case spelling would.
    /// </summary>
    [ComImport, Guid("A2365EF3-4805-4dd3-A9D4-1A8AE3E17D84"), CoClass(typeof(SmsTargetCollectionClass))]
    public interface SmsTargetCollection : ISmsTargetCollection
    {
    }

    [ComImport, Guid("EC163200-44EB-483b-907F-A8C1CF56B8EE"), CoClass(typeof(UserCollectionClass))]
    public interface UserCollection : IUserCollection
    {
    }

    [ComImport, Guid("120B425E-6313-4924-B5A9-3E9F2E444A00"), CoClass(typeof(VoicemailClass))]
    public interface Voicemail : IVoicemail
    {
    }

    [ComImport, Guid("21494848-BBD5-4192-BE32-57D1A19D8E94"), CoClass(typeof(VoicemailCollectionClass))]
    public interface VoicemailCollection : IVoicemailCollection
    {
    }
}
