/*
 * Bridges COM connection-point notifications to .NET delegates for two outgoing interfaces. Each
 * provider wraps an object cast to UCOMIConnectionPointContainer and looks up its connection point
 * lazily, on the first add_ call. For every delegate added, a provider creates a sink helper,
 * registers it with Advise and keeps it in a list together with its cookie. When the source raises
 * a notification, it calls the helper's method, which forwards the call to the helper's one set
 * delegate. remove_ finds a helper by delegate equality and Unadvises it; when the last helper
 * goes, it releases the connection point and drops the list, so the next add_ starts again with
 * Init.
 */
namespace iTunesLib {
    /// <summary>
    /// ClassInterfaceType.None stops COM interop from generating a class interface, so COM callers
    /// reach this helper only through the events interface it implements, which is what Advise
    /// hands to the connection point.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IiTunesEvents_SinkHelper : _IiTunesEvents {
        
        /// <summary>
        /// There is one delegate field per notification in the interface. A helper created by an
        /// add_ method sets only the field for that event and leaves the others null, so each
        /// helper stands for a single subscription.
        /// </summary>
        public _IiTunesEvents_OnQuittingEventEventHandler m_OnQuittingEventDelegate;
        
        public _IiTunesEvents_OnCOMCallsEnabledEventEventHandler m_OnCOMCallsEnabledEventDelegate;
        
        public _IiTunesEvents_OnCOMCallsDisabledEventEventHandler m_OnCOMCallsDisabledEventDelegate;
        
        public _IiTunesEvents_OnUserInterfaceEnabledEventEventHandler m_OnUserInterfaceEnabledEventDelegate;
        
        public _IiTunesEvents_OnPlayerPlayingTrackChangedEventEventHandler m_OnPlayerPlayingTrackChangedEventDelegate;
        
        public _IiTunesEvents_OnPlayerStopEventEventHandler m_OnPlayerStopEventDelegate;
        
        public _IiTunesEvents_OnPlayerPlayEventEventHandler m_OnPlayerPlayEventDelegate;
        
        public _IiTunesEvents_OnDatabaseChangedEventEventHandler m_OnDatabaseChangedEventDelegate;
        
        /// <summary>
        /// Advise fills this through its out parameter, and remove_ passes it back to Unadvise to
        /// detach this helper. It stays 0 until Advise has run.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The connection point calls every advised helper for every notification, so a helper made
        /// by add_OnPlayerPlayEvent is called here too. The null check makes it ignore every call
        /// except the one whose delegate its add_ set.
        /// </summary>
        public void OnQuittingEvent() {
            if ((this.m_OnQuittingEventDelegate != null)) {
                // The handler runs synchronously inside this call, and any exception it throws
                // propagates out of this method to the caller.
                this.m_OnQuittingEventDelegate();
            }
        }
        
        /// <summary>
        /// No arguments are passed. The call is forwarded only by the helper whose
        /// COM-calls-enabled delegate was set.
        /// </summary>
        public void OnCOMCallsEnabledEvent() {
            if ((this.m_OnCOMCallsEnabledEventDelegate != null)) {
                this.m_OnCOMCallsEnabledEventDelegate();
            }
        }
        
        /// <summary>
        /// The reason value goes to the handler unchanged; nothing here branches on it.
        /// </summary>
        public void OnCOMCallsDisabledEvent(ITCOMDisabledReason reason) {
            if ((this.m_OnCOMCallsDisabledEventDelegate != null)) {
                this.m_OnCOMCallsDisabledEventDelegate(reason);
            }
        }
        
        /// <summary>
        /// Same null-checked forwarding as the other parameterless notifications.
        /// </summary>
        public void OnUserInterfaceEnabledEvent() {
            if ((this.m_OnUserInterfaceEnabledEventDelegate != null)) {
                this.m_OnUserInterfaceEnabledEventDelegate();
            }
        }
        
        /// <summary>
        /// The object argument is handed on exactly as received, with no cast or null test, so any
        /// interpretation is left to the handler.
        /// </summary>
        public void OnPlayerPlayingTrackChangedEvent(object a) {
            if ((this.m_OnPlayerPlayingTrackChangedEventDelegate != null)) {
                this.m_OnPlayerPlayingTrackChangedEventDelegate(a);
            }
        }
        
        /// <summary>
        /// Forwarded only by the helper created through add_OnPlayerStopEvent; all other helpers
        /// hold null here and skip the call.
        /// </summary>
        public void OnPlayerStopEvent(object a) {
            if ((this.m_OnPlayerStopEventDelegate != null)) {
                this.m_OnPlayerStopEventDelegate(a);
            }
        }
        
        /// <summary>
        /// Same pattern as the stop notification, reading the play delegate instead.
        /// </summary>
        public void OnPlayerPlayEvent(object a) {
            if ((this.m_OnPlayerPlayEventDelegate != null)) {
                this.m_OnPlayerPlayEventDelegate(a);
            }
        }
        
        /// <summary>
        /// Both arguments are passed on in order, a then b, without inspection.
        /// </summary>
        public void OnDatabaseChangedEvent(object a, object b) {
            if ((this.m_OnDatabaseChangedEventDelegate != null)) {
                this.m_OnDatabaseChangedEventDelegate(a, b);
            }
        }
        
        /// <summary>
        /// Being internal, this constructor is reachable only from this assembly, where the
        /// providers call it once per add_. The explicit zero and nulls equal the defaults the
        /// runtime already gives fields.
        /// </summary>
        internal _IiTunesEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnQuittingEventDelegate = null;
            this.m_OnCOMCallsEnabledEventDelegate = null;
            this.m_OnCOMCallsDisabledEventDelegate = null;
            this.m_OnUserInterfaceEnabledEventDelegate = null;
            this.m_OnPlayerPlayingTrackChangedEventDelegate = null;
            this.m_OnPlayerStopEventDelegate = null;
            this.m_OnPlayerPlayEventDelegate = null;
            this.m_OnDatabaseChangedEventDelegate = null;
        }
    }
    
    internal sealed partial class _IiTunesEvents_EventProvider : _IiTunesEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Set once by the constructor. Init asks it for the connection point each time the
        /// provider starts from an unconnected state.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds the advised helpers of all event kinds, in the order they were added. It is null
        /// before the first add_ and again after the last remove_, which is why remove_ tests it
        /// for null.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// A null value means not connected. The add_ methods test this field, not the list, to
        /// decide whether Init must run first.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Finds the connection point for the outgoing interface named by the IID and pairs it with
        /// a new, empty helper list. It is called only from add_ methods while they hold the
        /// provider's lock.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.UCOMIConnectionPoint connectionPoint = null;
            // Guid(byte[]) requires exactly 16 bytes, and this array has 16. The resulting IID
            // must name an interface the container exposes, because the helper passed to Advise
            // implements that interface.
            System.Guid iid = new System.Guid(new byte[] {
                        120,
                        235,
                        70,
                        88,
                        126,
                        49,
                        111,
                        75,
                        176,
                        195,
                        17,
                        238,
                        140,
                        143,
                        238,
                        242});
            // If this call throws, the assignments below are skipped and m_ConnectionPoint stays
            // null, so the next add_ calls Init again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            // The list is created only after the connection point is stored, so a connected
            // provider always has a list to add to.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Every call creates and advises a new helper, even for a delegate that was already added.
        /// Adding the same handler twice therefore gives two helpers and two calls per
        /// notification.
        /// </summary>
        public void add_OnQuittingEvent(_IiTunesEvents_OnQuittingEventEventHandler eventDelegate) {
            // Locking the provider itself serializes the add_ and remove_ calls of all event
            // kinds, which share one list and one connection point.
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    // This runs on the first subscription, and again after the last one was
                    // removed, which set the connection point back to null.
                    this.Init();
                }
                _IiTunesEvents_SinkHelper eventSinkHelper = new _IiTunesEvents_SinkHelper();
                // Advise writes the cookie straight into the helper's field. If Advise throws, the
                // helper is never listed, and the finally block still releases the lock.
                this.m_ConnectionPoint.Advise(eventSinkHelper, out eventSinkHelper.m_dwCookie);
                eventSinkHelper.m_OnQuittingEventDelegate = eventDelegate;
                // A helper is listed only after Advise has succeeded, so every listed helper
                // carries a cookie that Unadvise can accept.
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Scans for the first helper whose quitting delegate equals the argument. Delegate Equals
        /// compares target and method (and the whole invocation list for multicast delegates), so a
        /// separate delegate instance built for the same method on the same object still matches. A
        /// delegate that was never added matches nothing and the call does nothing.
        /// </summary>
        public void remove_OnQuittingEvent(_IiTunesEvents_OnQuittingEventEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                // Captured before RemoveAt, so count == 1 below means the list held only this
                // helper, of any event kind. Before the first add_ and after the last remove_
                // there is no list, and nothing to remove.
                int count = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                int index = 0;
                // A do-while runs its body once before testing, so without this guard a count of 0
                // would read index 0 of an empty or null list.
                if ((0 < count)) {
                    do  {
                        // Helpers of other event kinds are visited too. Their quitting field is
                        // null, so the test passes over them.
                        _IiTunesEvents_SinkHelper eventSinkHelper = ((_IiTunesEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((eventSinkHelper.m_OnQuittingEventDelegate != null) 
                                    && eventSinkHelper.m_OnQuittingEventDelegate.Equals(eventDelegate))) {
                            // RemoveAt shifts the later helpers down one place. That does no harm
                            // because the loop breaks right after this match.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // Example: with the list holding [quit helper, play helper], count is
                            // 2, so removing the quit handler keeps the connection point for the
                            // play helper. If the list held only the quit helper, count 1 releases
                            // the COM wrapper and nulls both fields.
                            if ((count == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Only the first match is removed. If d was added twice the list is
                            // [h1, h2]: the first remove takes h1 with count 2 and stays
                            // connected, and the second sees count 1 and releases the connection
                            // point.
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < count));
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same steps as add_OnQuittingEvent, but the delegate goes into the COM-calls-enabled
        /// field of a new helper that shares the one connection point.
        /// </summary>
        public void add_OnCOMCallsEnabledEvent(_IiTunesEvents_OnCOMCallsEnabledEventEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IiTunesEvents_SinkHelper eventSinkHelper = new _IiTunesEvents_SinkHelper();
                // The cookie lands in this helper's own field, so each subscription can later be
                // detached on its own.
                this.m_ConnectionPoint.Advise(eventSinkHelper, out eventSinkHelper.m_dwCookie);
                eventSinkHelper.m_OnCOMCallsEnabledEventDelegate = eventDelegate;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Mirrors remove_OnQuittingEvent and matches on the COM-calls-enabled field. Because count
        /// includes helpers of every kind, this removal releases the connection point only when no
        /// other subscription of any kind remains.
        /// </summary>
        public void remove_OnCOMCallsEnabledEvent(_IiTunesEvents_OnCOMCallsEnabledEventEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                int count = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                int index = 0;
                if ((0 < count)) {
                    do  {
                        _IiTunesEvents_SinkHelper eventSinkHelper = ((_IiTunesEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((eventSinkHelper.m_OnCOMCallsEnabledEventDelegate != null) 
                                    && eventSinkHelper.m_OnCOMCallsEnabledEventDelegate.Equals(eventDelegate))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // A count of 1 was taken before RemoveAt, so at this point the list is
                            // already empty.
                            if ((count == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < count));
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// A new helper is made per call. The handler it receives later gets the reason value
        /// through the helper's forwarding method.
        /// </summary>
        public void add_OnCOMCallsDisabledEvent(_IiTunesEvents_OnCOMCallsDisabledEventEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IiTunesEvents_SinkHelper eventSinkHelper = new _IiTunesEvents_SinkHelper();
                // Registration happens before the delegate is stored, the same order every add_ in
                // this class uses.
                this.m_ConnectionPoint.Advise(eventSinkHelper, out eventSinkHelper.m_dwCookie);
                eventSinkHelper.m_OnCOMCallsDisabledEventDelegate = eventDelegate;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// A linear scan over all listed helpers. The cost grows with the total number of
        /// subscriptions of every kind, not just this one.
        /// </summary>
        public void remove_OnCOMCallsDisabledEvent(_IiTunesEvents_OnCOMCallsDisabledEventEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                int count = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                int index = 0;
                if ((0 < count)) {
                    do  {
                        _IiTunesEvents_SinkHelper eventSinkHelper = ((_IiTunesEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((eventSinkHelper.m_OnCOMCallsDisabledEventDelegate != null) 
                                    && eventSinkHelper.m_OnCOMCallsDisabledEventDelegate.Equals(eventDelegate))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // Nulling the list as well as the connection point makes the next add_
                            // build both anew through Init.
                            if ((count == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < count));
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same lazy-connect, advise and list sequence as the other add_ methods, storing the
        /// user-interface-enabled handler.
        /// </summary>
        public void add_OnUserInterfaceEnabledEvent(_IiTunesEvents_OnUserInterfaceEnabledEventEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IiTunesEvents_SinkHelper eventSinkHelper = new _IiTunesEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(eventSinkHelper, out eventSinkHelper.m_dwCookie);
                eventSinkHelper.m_OnUserInterfaceEnabledEventDelegate = eventDelegate;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Only the first equal delegate is detached per call. A handler added twice needs two
        /// calls here.
        /// </summary>
        public void remove_OnUserInterfaceEnabledEvent(_IiTunesEvents_OnUserInterfaceEnabledEventEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                int count = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                int index = 0;
                if ((0 < count)) {
                    do  {
                        _IiTunesEvents_SinkHelper eventSinkHelper = ((_IiTunesEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((eventSinkHelper.m_OnUserInterfaceEnabledEventDelegate != null) 
                                    && eventSinkHelper.m_OnUserInterfaceEnabledEventDelegate.Equals(eventDelegate))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // The release happens inside the lock, so no add_ can use the
                            // connection point while it is being dropped.
                            if ((count == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < count));
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The track-changed handler will receive the object argument exactly as the sink helper
        /// gets it.
        /// </summary>
        public void add_OnPlayerPlayingTrackChangedEvent(_IiTunesEvents_OnPlayerPlayingTrackChangedEventEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IiTunesEvents_SinkHelper eventSinkHelper = new _IiTunesEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(eventSinkHelper, out eventSinkHelper.m_dwCookie);
                eventSinkHelper.m_OnPlayerPlayingTrackChangedEventDelegate = eventDelegate;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Matching is by delegate equality, not by reference, so passing a newly built delegate
        /// for the same method and target removes the earlier subscription.
        /// </summary>
        public void remove_OnPlayerPlayingTrackChangedEvent(_IiTunesEvents_OnPlayerPlayingTrackChangedEventEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                int count = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                int index = 0;
                if ((0 < count)) {
                    do  {
                        _IiTunesEvents_SinkHelper eventSinkHelper = ((_IiTunesEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((eventSinkHelper.m_OnPlayerPlayingTrackChangedEventDelegate != null) 
                                    && eventSinkHelper.m_OnPlayerPlayingTrackChangedEventDelegate.Equals(eventDelegate))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if ((count == 1)) {
                                // ReleaseComObject decrements the runtime callable wrapper's
                                // reference count, and the wrapper is then dropped.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < count));
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Each added stop handler gets its own COM registration, with its own cookie.
        /// </summary>
        public void add_OnPlayerStopEvent(_IiTunesEvents_OnPlayerStopEventEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IiTunesEvents_SinkHelper eventSinkHelper = new _IiTunesEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(eventSinkHelper, out eventSinkHelper.m_dwCookie);
                eventSinkHelper.m_OnPlayerStopEventDelegate = eventDelegate;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// A handler that is not found leaves the list, the connection point and the other
        /// subscriptions untouched.
        /// </summary>
        public void remove_OnPlayerStopEvent(_IiTunesEvents_OnPlayerStopEventEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                int count = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                int index = 0;
                if ((0 < count)) {
                    do  {
                        _IiTunesEvents_SinkHelper eventSinkHelper = ((_IiTunesEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((eventSinkHelper.m_OnPlayerStopEventDelegate != null) 
                                    && eventSinkHelper.m_OnPlayerStopEventDelegate.Equals(eventDelegate))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if ((count == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < count));
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// As with the other add_ methods, an exception from Init or Advise leaves the list
        /// unchanged.
        /// </summary>
        public void add_OnPlayerPlayEvent(_IiTunesEvents_OnPlayerPlayEventEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IiTunesEvents_SinkHelper eventSinkHelper = new _IiTunesEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(eventSinkHelper, out eventSinkHelper.m_dwCookie);
                eventSinkHelper.m_OnPlayerPlayEventDelegate = eventDelegate;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Helpers whose play field is null are skipped, so a handler registered for another event
        /// is never removed by this method.
        /// </summary>
        public void remove_OnPlayerPlayEvent(_IiTunesEvents_OnPlayerPlayEventEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                int count = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                int index = 0;
                if ((0 < count)) {
                    do  {
                        _IiTunesEvents_SinkHelper eventSinkHelper = ((_IiTunesEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((eventSinkHelper.m_OnPlayerPlayEventDelegate != null) 
                                    && eventSinkHelper.m_OnPlayerPlayEventDelegate.Equals(eventDelegate))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if ((count == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < count));
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The database-changed handler will receive both of the notification's arguments,
        /// forwarded in order by its helper.
        /// </summary>
        public void add_OnDatabaseChangedEvent(_IiTunesEvents_OnDatabaseChangedEventEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IiTunesEvents_SinkHelper eventSinkHelper = new _IiTunesEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(eventSinkHelper, out eventSinkHelper.m_dwCookie);
                eventSinkHelper.m_OnDatabaseChangedEventDelegate = eventDelegate;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same removal logic as the others. When it detaches the final helper of any kind, the
        /// provider returns to its unconnected state.
        /// </summary>
        public void remove_OnDatabaseChangedEvent(_IiTunesEvents_OnDatabaseChangedEventEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                int count = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                int index = 0;
                if ((0 < count)) {
                    do  {
                        _IiTunesEvents_SinkHelper eventSinkHelper = ((_IiTunesEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((eventSinkHelper.m_OnDatabaseChangedEventDelegate != null) 
                                    && eventSinkHelper.m_OnDatabaseChangedEventDelegate.Equals(eventDelegate))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // The count here was taken before RemoveAt, so count == 1 means this
                            // was the only subscription left.
                            if ((count == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < count));
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Only the container is stored; no connection point is looked up until the first add_. The
        /// cast throws InvalidCastException if the object does not implement
        /// UCOMIConnectionPointContainer, so a wrong argument fails here.
        /// </summary>
        public _IiTunesEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Unadvises every helper still connected and releases the connection point.
        /// </summary>
        public void Dispose() {
            this.UnadviseAll();
            // Removes this object from finalization, so a finalizer declared on the class does not
            // run after Dispose.
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// As on the first sink helper, no class interface is generated, and COM sees only the
    /// conversion-status events interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IITConvertOperationStatusEvents_SinkHelper : _IITConvertOperationStatusEvents {
        
        /// <summary>
        /// This helper forwards a single notification, so every helper made by this provider's add_
        /// sets this one field.
        /// </summary>
        public _IITConvertOperationStatusEvents_OnConvertOperationStatusChangedEventEventHandler m_OnConvertOperationStatusChangedEventDelegate;
        
        /// <summary>
        /// Filled by Advise and handed back to Unadvise. It is zero before registration.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The track name and both progress numbers are forwarded unchanged, with no check of their
        /// range. A handler that computes progressValue / maxProgressValue, such as 25 of 100
        /// giving a quarter, must handle a zero maximum itself.
        /// </summary>
        public void OnConvertOperationStatusChangedEvent(string trackName, int progressValue, int maxProgressValue) {
            if ((this.m_OnConvertOperationStatusChangedEventDelegate != null)) {
                this.m_OnConvertOperationStatusChangedEventDelegate(trackName, progressValue, maxProgressValue);
            }
        }
        
        /// <summary>
        /// Only code in this assembly can construct a helper; the provider's add_ does so once per
        /// subscription.
        /// </summary>
        internal _IITConvertOperationStatusEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnConvertOperationStatusChangedEventDelegate = null;
        }
    }
    
    internal sealed partial class _IITConvertOperationStatusEvents_EventProvider : _IITConvertOperationStatusEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Set by the constructor and asked for the connection point each time Init runs.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Null when there are no subscriptions. It is created by Init and dropped when the last
        /// helper is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null means not connected, which the add_ method checks before advising.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Works like the other provider's Init, but with this interface's IID.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.UCOMIConnectionPoint connectionPoint = null;
            System.Guid iid = new System.Guid(new byte[] {
                        5,
                        167,
                        71,
                        92,
                        138,
                        142,
                        161,
                        69,
                        158,
                        237,
                        113,
                        201,
                        147,
                        240,
                        191,
                        96});
            // A failure here leaves m_ConnectionPoint null, so the next add_ tries again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Each call advises a new helper. With only one event kind in this interface, every listed
        /// helper carries a non-null delegate unless null was passed in.
        /// </summary>
        public void add_OnConvertOperationStatusChangedEvent(_IITConvertOperationStatusEvents_OnConvertOperationStatusChangedEventEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IITConvertOperationStatusEvents_SinkHelper eventSinkHelper = new _IITConvertOperationStatusEvents_SinkHelper();
                // Advise fills the helper's cookie before the delegate is stored and before the
                // helper is listed.
                this.m_ConnectionPoint.Advise(eventSinkHelper, out eventSinkHelper.m_dwCookie);
                eventSinkHelper.m_OnConvertOperationStatusChangedEventDelegate = eventDelegate;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// This interface has a single event kind, so count == 1 below simply means this is the
        /// last remaining subscription.
        /// </summary>
        public void remove_OnConvertOperationStatusChangedEvent(_IITConvertOperationStatusEvents_OnConvertOperationStatusChangedEventEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                int count = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                int index = 0;
                if ((0 < count)) {
                    do  {
                        _IITConvertOperationStatusEvents_SinkHelper eventSinkHelper = ((_IITConvertOperationStatusEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((eventSinkHelper.m_OnConvertOperationStatusChangedEventDelegate != null) 
                                    && eventSinkHelper.m_OnConvertOperationStatusChangedEventDelegate.Equals(eventDelegate))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // Example: with two subscriptions, removing one leaves count at 2 and
                            // stays connected; removing the remaining one sees count 1 and
                            // releases the connection point.
                            if ((count == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // The break ends the scan at the first match, so a delegate added
                            // twice keeps its second registration.
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < count));
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Only stores the cast container. A wrong type throws InvalidCastException here instead of
        /// on the first add_.
        /// </summary>
        public _IITConvertOperationStatusEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Same as the _IiTunesEvents provider's Dispose.
        /// </summary>
        public void Dispose() {
            this.UnadviseAll();
            // The finalizer of any kind declared on this class is skipped once Dispose has run.
            System.GC.SuppressFinalize(this);
        }
    }
}
