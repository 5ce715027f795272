/*
 * Declares the client's root COM object and the command object it accepts. ICyvotra holds the
 * properties and methods, and Cyvotra joins them with the event interface. Through its CoClass
 * attribute, new Cyvotra() creates a CyvotraClass, whose extern members the runtime forwards to
 * the COM object. To send a command, a caller creates a Command, sets its text and passes it to
 * SendCommand. Status changes come back on the same root object as the AttachmentStatus,
 * OnlineStatus and CallStatus events.
 */
namespace CYVOTRA4COMLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Root object of the client API. The DispIds are assigned in this library: the type library
    /// is not at hand.
    /// </summary>
    [ComImport, Guid("8E959456-A078-4136-8F36-5F787C361B13"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface ICyvotra
    {
        /// <summary>
        /// This is a dual interface, so early-bound calls use vtable slots in declaration order;
        /// reordering or removing members would send calls to the wrong slot. DispId 1 is reused by
        /// the Cyvotra redeclaration and by both explicit implementations in CyvotraClass, so every
        /// one of them reaches the same dispatch member.
        /// </summary>
        [DispId(1)]
        TAttachmentStatus AttachmentStatus { [DispId(1)] get; }
        /// <summary>
        /// Calls not yet finished; the collection is 1-based.
        /// </summary>
        [DispId(2)]
        CallCollection ActiveCalls { [DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(3)]
        User CurrentUser { [DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(4)]
        Settings Settings { [DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(5)]
        Client Client { [DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The command is passed in as an interface pointer. To get one, build it with new
        /// Command(), assign its Command text, and then hand it here.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SendCommand([In, MarshalAs(UnmanagedType.Interface)] Command pCommand);
        /// <summary>
        /// Asks the running client for API access; the outcome also arrives as an AttachmentStatus
        /// event.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Attach();
    }

    /// <summary>
    /// AttachmentStatus is both a property of ICyvotra and an event of _ICyvotraEvents_Event; it is
    /// declared again here so that cyvotra.AttachmentStatus reads the property. Subscribe through
    /// ((_ICyvotraEvents_Event)cyvotra).AttachmentStatus.
    /// </summary>
    [ComImport, Guid("8E959456-A078-4136-8F36-5F787C361B13"), CoClass(typeof(CyvotraClass))]
    public interface Cyvotra : ICyvotra, _ICyvotraEvents_Event
    {
        /// <summary>
        /// DispId 1 matches ICyvotra.AttachmentStatus. Cyvotra also carries the same IID as
        /// ICyvotra, so casting a COM object to either one queries the same interface.
        /// </summary>
        [DispId(1)]
        new TAttachmentStatus AttachmentStatus { [DispId(1)] get; }
    }

    /// <summary>
    /// The runtime creates the COM object for the CLSID in the Guid attribute when code writes new
    /// CyvotraClass() or new Cyvotra(). ClassInterface None adds no class interface of its own.
    /// ComSourceInterfaces names _ICyvotraEvents as the event source that the extern events below
    /// connect to.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("4225E7E0-60AB-4887-B1DA-6BB62038C625"), ComSourceInterfaces("CYVOTRA4COMLib._ICyvotraEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CyvotraClass : ICyvotra, Cyvotra, _ICyvotraEvents_Event
    {
        /// <summary>
        /// Two explicit implementations are needed because ICyvotra and Cyvotra each declare
        /// AttachmentStatus, and both call DispId 1. On a CyvotraClass reference, the public name
        /// AttachmentStatus is the event, so reading the status needs a cast to ICyvotra or
        /// Cyvotra.
        /// </summary>
        [DispId(1)]
        extern TAttachmentStatus ICyvotra.AttachmentStatus { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(1)]
        extern TAttachmentStatus Cyvotra.AttachmentStatus { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// No extern member here has a managed body. The runtime turns each call into a call on the
        /// wrapped COM object, and a failed HRESULT comes back as an exception rather than a return
        /// value.
        /// </summary>
        [DispId(2)]
        public virtual extern CallCollection ActiveCalls { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(3)]
        public virtual extern User CurrentUser { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(4)]
        public virtual extern Settings Settings { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(5)]
        public virtual extern Client Client { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SendCommand([In, MarshalAs(UnmanagedType.Interface)] Command pCommand);
        /// <summary>
        /// The outcome of Attach also arrives as an event. So add the AttachmentStatus handler
        /// before calling Attach, because a handler added afterwards cannot see an event that was
        /// already raised.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Attach();
        /// <summary>
        /// Adding a handler makes the runtime connect a sink to the _ICyvotraEvents connection
        /// point of the COM object, and removing the handler undoes that connection.
        /// </summary>
        public virtual extern event _ICyvotraEvents_AttachmentStatusEventHandler AttachmentStatus;
        public virtual extern event _ICyvotraEvents_OnlineStatusEventHandler OnlineStatus;
        public virtual extern event _ICyvotraEvents_CallStatusEventHandler CallStatus;
    }

    /// <summary>
    /// A command in the client's text protocol, e.g. "CALL +123456", sent with SendCommand.
    /// </summary>
    [ComImport, Guid("48FF81FD-EAE5-43B5-9D7E-91FFBCEAB4B9"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface ICommand
    {
        /// <summary>
        /// The get and the set share DispId 1, as the get and put of a COM property do. The text
        /// travels as a BSTR in both directions.
        /// </summary>
        [DispId(1)]
        string Command { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }

    /// <summary>
    /// Shares ICommand's IID, and the CoClass attribute makes new Command() create a CommandClass.
    /// This is how a caller gets an object to fill in and pass to SendCommand.
    /// </summary>
    [ComImport, Guid("48FF81FD-EAE5-43B5-9D7E-91FFBCEAB4B9"), CoClass(typeof(CommandClass))]
    public interface Command : ICommand
    {
    }

    /// <summary>
    /// The class is creatable (FCanCreate) and has no class interface of its own. Its single
    /// property reaches the COM object through ICommand's DispId 1.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("0CFD9C89-B97F-4E5D-8E9C-18465AECDF28"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CommandClass : ICommand, Command
    {
        [DispId(1)]
        public virtual extern string Command { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
