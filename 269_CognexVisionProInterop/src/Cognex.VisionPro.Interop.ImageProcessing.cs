/*
 * Bridges COM connection-point events to .NET delegates for three event interfaces:
 * ICogChangeEvent, ICogToolEvents and ICogCollectionEvents. Each event provider wraps the
 * IConnectionPointContainer given to its constructor. On the first add_ call, Init looks up the
 * connection point for the provider's event interface IID and creates the sink list. Every add_
 * call builds a fresh sink helper, advises it on that connection point, and stores the returned
 * cookie and the single delegate the sink will forward to; the COM source then calls the sink's
 * methods, which invoke that delegate when it is set. A remove_ call unadvises the first sink
 * holding an equal delegate, and removing the last sink, or calling Dispose, releases the
 * connection point so that a later add_ starts again through Init.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Sink object handed to IConnectionPoint.Advise; it implements the event interface so the COM
    /// source can call Change on it. ClassInterfaceType.None exposes only the implemented interface
    /// to COM, and FHidden marks the type as hidden in type-library browsers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ICogChangeEvent_SinkHelper : ICogChangeEvent {
        
        /// <summary>
        /// Handler that Change forwards to. The provider assigns it only after Advise has returned,
        /// so a Change call arriving in that gap finds it null and is ignored.
        /// </summary>
        public ICogChangeEvent_ChangeEventHandler m_ChangeDelegate;
        
        /// <summary>
        /// Cookie returned by Advise for this sink's connection; remove_Change and Dispose pass it
        /// to Unadvise to end exactly this sink's subscription.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Invoked by the COM event source; passes all three arguments unchanged to the stored
        /// delegate and does nothing when no delegate is set.
        /// </summary>
        public void Change(int a, [MarshalAs(UnmanagedType.Interface)] object b, int c) {
            if ((this.m_ChangeDelegate != null)) {
                this.m_ChangeDelegate(a, b, c);
            }
            return;
        }
        
        /// <summary>
        /// Internal, so only code in this assembly, such as the providers below, creates sinks;
        /// each starts with a zero cookie and no handler until the provider fills both in.
        /// </summary>
        internal ICogChangeEvent_SinkHelper() {
            m_dwCookie = 0;
            m_ChangeDelegate = null;
        }
    }
    
    internal sealed partial class ICogChangeEvent_EventProvider : ICogChangeEvent_Event, IDisposable {
        
        /// <summary>
        /// COM object the provider was built over. Init queries it for the connection point each
        /// time the subscription set is rebuilt after being emptied.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// One sink per successful add_Change, in registration order. Null before the first add and
        /// again after the last sink is removed or Dispose runs, which remove_Change treats as
        /// nothing to do.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Set by Init and cleared together with the sink list; add_Change tests it for null to
        /// decide whether Init must run before advising.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Reconnects to the event source: builds the event interface IID from its 16 bytes, asks
        /// the container for the matching connection point, then starts an empty sink list.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            System.Guid tempEventIId = new System.Guid(new byte[] {
                        216,
                        253,
                        196,
                        132,
                        242,
                        35,
                        211,
                        17,
                        133,
                        97,
                        0,
                        16,
                        75,
                        28,
                        170,
                        98});
            // FindConnectionPoint takes the IID by ref, as the ComTypes signature requires. If it
            // fails, the interop layer raises an exception and neither field below is replaced.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempEventIId, out tempConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            // The list is created here rather than in the constructor, so remove_Change called
            // before any add_Change finds null and returns without touching COM.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        // [COM] Support for 'Change' Event.
        public void add_Change(ICogChangeEvent_ChangeEventHandler a) {
            // The monitor on this instance serializes add, remove and Dispose, which all read and
            // write the connection point and the list; Dispose's lock(this) takes the same
            // monitor.
            System.Threading.Monitor.Enter(this);
            try {
                // Null both before the first subscription and after the last one was removed, so
                // Init runs and reconnects in either case.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // A new sink per call, even for a handler already added, so adding the same
                // delegate twice opens two COM connections and takes two removals to undo.
                ICogChangeEvent_SinkHelper tempSinkHelper = new ICogChangeEvent_SinkHelper();
                int tempCookie = 0;
                // If Advise throws, the finally block still releases the monitor and the new sink
                // is never stored in the list.
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_ChangeDelegate = a;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        // [COM] Support for 'Change' Event.
        public void remove_Change(ICogChangeEvent_ChangeEventHandler a) {
            // Takes the same monitor as add_Change, so a sink cannot be added while the list is
            // being searched or emptied.
            System.Threading.Monitor.Enter(this);
            try {
                // Null when nothing was ever added or after the last sink was removed; the call
                // then returns with no effect.
                if ((this.m_aEventSinkHelpers != null)) {
                    // Count is captured once before any removal; the loop breaks right after
                    // removing, so the shortened list is never indexed past its end.
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    int tempIndex = 0;
                    if ((0 < tempCount)) {
                        do {
                            ICogChangeEvent_SinkHelper tempCurSinkHelper = ((ICogChangeEvent_SinkHelper)(this.m_aEventSinkHelpers[tempIndex]));
                            // Delegate equality compares target and method, so a different
                            // delegate instance built from the same method and target also
                            // matches. Only the first match in list order is removed.
                            if (((tempCurSinkHelper.m_ChangeDelegate != null) 
                                        && ((tempCurSinkHelper.m_ChangeDelegate == a) == true))) {
                                // The list entry and its COM connection are dropped together,
                                // using the cookie saved when the sink was advised.
                                this.m_aEventSinkHelpers.RemoveAt(tempIndex);
                                this.m_ConnectionPoint.Unadvise(tempCurSinkHelper.m_dwCookie);
                                // tempCount is the size before removal, so 1 means the list is now
                                // empty. With two handlers, removing one sees 2 here and keeps the
                                // connection point.
                                if ((tempCount <= 1)) {
                                    // Releases the runtime callable wrapper's reference to the
                                    // connection point; both fields go null so the next add_Change
                                    // calls Init again.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            // Without a match nothing changes; removing a handler that was never
                            // added is not an error.
                            tempIndex = (tempIndex + 1);
                        }
                        while ((tempIndex < tempCount));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Only stores the container; no COM lookup happens until the first add_Change. The cast
        /// throws when the object lacks IConnectionPointContainer, while a null argument passes it
        /// and fails later in Init.
        /// </summary>
        public ICogChangeEvent_EventProvider(object a) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(a));
        }
   
        /// <summary>
        /// Unadvises every remaining sink by its cookie, then releases the connection point and
        /// clears both fields under the shared monitor. With nothing subscribed it skips straight
        /// to SuppressFinalize. The container reference itself is left as it is.
        /// </summary>
        public void Dispose() {
            lock (this) { if (m_ConnectionPoint != null) { foreach (ICogChangeEvent_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Sink for the four-method tool event interface. The provider fills exactly one delegate per
    /// sink, so the other three methods of that sink reach a null field and return without effect.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ICogToolEvents_SinkHelper : ICogToolEvents {
        
        /// <summary>
        /// Only one of these four delegates is non-null on any sink, chosen by which add_ method
        /// created it.
        /// </summary>
        public ICogToolEvents_ChangeEventHandler m_ChangeDelegate;
        
        public ICogToolEvents_PreRunEventHandler m_PreRunDelegate;
        
        public ICogToolEvents_PostRunEventHandler m_PostRunDelegate;
        
        public ICogToolEvents_TerminatingEventHandler m_TerminatingDelegate;

        /// <summary>
        /// Cookie from Advise, used by every remove_ method and by Dispose to Unadvise this sink.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Forwards the three Change arguments unchanged when a Change handler is set.
        /// </summary>
        public void Change(int a, [MarshalAs(UnmanagedType.Interface)] object b, int c) {
            if ((this.m_ChangeDelegate != null)) {
                this.m_ChangeDelegate(a, b, c);
            }
            return;
        }
        
        /// <summary>
        /// PreRun, PostRun and Terminating take no arguments; each calls its delegate only when
        /// that slot was filled.
        /// </summary>
        public void PreRun() {
            if ((this.m_PreRunDelegate != null)) {
                this.m_PreRunDelegate();
            }
            return;
        }
        
        public void PostRun() {
            if ((this.m_PostRunDelegate != null)) {
                this.m_PostRunDelegate();
            }
            return;
        }
        
        public void Terminating() {
            if ((this.m_TerminatingDelegate != null)) {
                this.m_TerminatingDelegate();
            }
            return;
        }
        
        /// <summary>
        /// Starts with a zero cookie and all four handler slots empty until the provider assigns
        /// one.
        /// </summary>
        internal ICogToolEvents_SinkHelper() {
            m_dwCookie = 0;
            m_ChangeDelegate = null;
            m_PreRunDelegate = null;
            m_PostRunDelegate = null;
            m_TerminatingDelegate = null;
        }
    }

    internal sealed partial class ICogToolEvents_EventProvider : ICogToolEvents_Event, IDisposable {
        
        /// <summary>
        /// Container given to the constructor; Init asks it for the tool-events connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds sinks for all four tool events together in one list, so its count spans every
        /// event kind.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Single connection point shared by every sink of every event kind; released only when the
        /// whole list empties or Dispose runs.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Same reconnect steps as the other providers, but with this interface's own 16-byte IID.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            System.Guid tempEventIId = new System.Guid(new byte[] {
                        237,
                        254,
                        25,
                        146,
                        31,
                        50,
                        47,
                        74,
                        145,
                        12,
                        221,
                        203,
                        126,
                        255,
                        48,
                        120});
            // A failure here throws before the fields are set, leaving the provider in its earlier
            // state.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempEventIId, out tempConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        // [COM] Support for 'Change' Event.
        public void add_Change(ICogToolEvents_ChangeEventHandler a) {
            // Same pattern as the other add_ methods: one sink and one COM connection per handler,
            // with only the Change slot filled in.
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                ICogToolEvents_SinkHelper tempSinkHelper = new ICogToolEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // Because all sinks share one connection point, this sink also receives PreRun,
                // PostRun and Terminating calls, which it ignores since those slots stay null.
                tempSinkHelper.m_ChangeDelegate = a;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        // [COM] Support for 'Change' Event.
        public void remove_Change(ICogToolEvents_ChangeEventHandler a) {
            System.Threading.Monitor.Enter(this);
            try {
                // The shared list may hold sinks for any of the four events; the search below
                // skips those whose Change slot is null.
                if ((this.m_aEventSinkHelpers != null)) {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    int tempIndex = 0;
                    if ((0 < tempCount)) {
                        do {
                            ICogToolEvents_SinkHelper tempCurSinkHelper = ((ICogToolEvents_SinkHelper)(this.m_aEventSinkHelpers[tempIndex]));
                            if (((tempCurSinkHelper.m_ChangeDelegate != null) 
                                        && ((tempCurSinkHelper.m_ChangeDelegate == a) == true))) {
                                this.m_aEventSinkHelpers.RemoveAt(tempIndex);
                                this.m_ConnectionPoint.Unadvise(tempCurSinkHelper.m_dwCookie);
                                // The count covers sinks of every event kind, so this removal
                                // releases the connection point only when no handler of any kind
                                // remains.
                                if ((tempCount <= 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            tempIndex = (tempIndex + 1);
                        }
                        while ((tempIndex < tempCount));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        // [COM] Support for 'PreRun' Event.
        public void add_PreRun(ICogToolEvents_PreRunEventHandler a) {
            // Registers a PreRun handler through its own sink and connection, reconnecting through
            // Init first if needed.
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                ICogToolEvents_SinkHelper tempSinkHelper = new ICogToolEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // Only the PreRun slot is filled; the sink ignores Change, PostRun and Terminating
                // calls.
                tempSinkHelper.m_PreRunDelegate = a;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        // [COM] Support for 'PreRun' Event.
        public void remove_PreRun(ICogToolEvents_PreRunEventHandler a) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    int tempIndex = 0;
                    if ((0 < tempCount)) {
                        do {
                            ICogToolEvents_SinkHelper tempCurSinkHelper = ((ICogToolEvents_SinkHelper)(this.m_aEventSinkHelpers[tempIndex]));
                            // Sinks added for other events hold null in this slot and are passed
                            // over.
                            if (((tempCurSinkHelper.m_PreRunDelegate != null) 
                                        && ((tempCurSinkHelper.m_PreRunDelegate == a) == true))) {
                                this.m_aEventSinkHelpers.RemoveAt(tempIndex);
                                this.m_ConnectionPoint.Unadvise(tempCurSinkHelper.m_dwCookie);
                                // With one PreRun sink and one PostRun sink, tempCount is 2, so
                                // removing the PreRun handler keeps the connection point for the
                                // PostRun sink.
                                if ((tempCount <= 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            tempIndex = (tempIndex + 1);
                        }
                        while ((tempIndex < tempCount));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        // [COM] Support for 'PostRun' Event.
        public void add_PostRun(ICogToolEvents_PostRunEventHandler a) {
            // Registers a PostRun handler; each call adds an independent sink, even for a handler
            // that is already registered.
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                ICogToolEvents_SinkHelper tempSinkHelper = new ICogToolEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // Only the PostRun slot is filled, so the sink forwards nothing else.
                tempSinkHelper.m_PostRunDelegate = a;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        // [COM] Support for 'PostRun' Event.
        public void remove_PostRun(ICogToolEvents_PostRunEventHandler a) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    int tempIndex = 0;
                    if ((0 < tempCount)) {
                        do {
                            ICogToolEvents_SinkHelper tempCurSinkHelper = ((ICogToolEvents_SinkHelper)(this.m_aEventSinkHelpers[tempIndex]));
                            // Matches on the PostRun slot only; the first equal delegate in
                            // registration order is the one removed.
                            if (((tempCurSinkHelper.m_PostRunDelegate != null) 
                                        && ((tempCurSinkHelper.m_PostRunDelegate == a) == true))) {
                                this.m_aEventSinkHelpers.RemoveAt(tempIndex);
                                this.m_ConnectionPoint.Unadvise(tempCurSinkHelper.m_dwCookie);
                                // tempCount is the size before removal; 1 means this was the last
                                // sink of any kind.
                                if ((tempCount <= 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            tempIndex = (tempIndex + 1);
                        }
                        while ((tempIndex < tempCount));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        // [COM] Support for 'Terminating' Event.
        public void add_Terminating(ICogToolEvents_TerminatingEventHandler a) {
            // Registers a Terminating handler under the same monitor and lazy Init as the other
            // add_ methods.
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                ICogToolEvents_SinkHelper tempSinkHelper = new ICogToolEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // Only the Terminating slot is filled; this sink does nothing on the other three
                // events.
                tempSinkHelper.m_TerminatingDelegate = a;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        // [COM] Support for 'Terminating' Event.
        public void remove_Terminating(ICogToolEvents_TerminatingEventHandler a) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    int tempIndex = 0;
                    if ((0 < tempCount)) {
                        do {
                            ICogToolEvents_SinkHelper tempCurSinkHelper = ((ICogToolEvents_SinkHelper)(this.m_aEventSinkHelpers[tempIndex]));
                            // A handler never added here, or already removed, finds no match and
                            // leaves the list unchanged.
                            if (((tempCurSinkHelper.m_TerminatingDelegate != null) 
                                        && ((tempCurSinkHelper.m_TerminatingDelegate == a) == true))) {
                                this.m_aEventSinkHelpers.RemoveAt(tempIndex);
                                this.m_ConnectionPoint.Unadvise(tempCurSinkHelper.m_dwCookie);
                                // Releasing here nulls both fields, so any later add_ for any
                                // event calls Init again.
                                if ((tempCount <= 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            tempIndex = (tempIndex + 1);
                        }
                        while ((tempIndex < tempCount));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Stores the container only; the connection point is looked up lazily by the first add_
        /// call.
        /// </summary>
        public ICogToolEvents_EventProvider(object a) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(a));
        }
   
        /// <summary>
        /// Unadvises sinks of every event kind in one pass, then releases the shared connection
        /// point; a second Dispose finds it null and does nothing more.
        /// </summary>
        public void Dispose() {
            lock (this) { if (m_ConnectionPoint != null) { foreach (ICogToolEvents_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Sink for the seven-method collection event interface. Each sink carries one delegate set by
    /// the add_ method that created it, and its other methods return without effect.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ICogCollectionEvents_SinkHelper : ICogCollectionEvents {
        
        /// <summary>
        /// Seven delegate slots, one per collection event; only one of them is non-null on any
        /// sink.
        /// </summary>
        public ICogCollectionEvents_ItemAddedEventHandler m_ItemAddedDelegate;
        
        public ICogCollectionEvents_ItemMovedEventHandler m_ItemMovedDelegate;
        
        public ICogCollectionEvents_ClearedEventHandler m_ClearedDelegate;
        
        public ICogCollectionEvents_ItemRemovedEventHandler m_ItemRemovedDelegate;
        
        public ICogCollectionEvents_ItemReplacedEventHandler m_ItemReplacedDelegate;
        
        public ICogCollectionEvents_KeyChangedEventHandler m_KeyChangedDelegate;
        
        public ICogCollectionEvents_ChangeEventHandler m_ChangeDelegate;
        
        /// <summary>
        /// Cookie from Advise, used by the matching remove_ method and by Dispose to end this
        /// sink's connection.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Forwards the integer argument when an ItemAdded handler is set.
        /// </summary>
        public void ItemAdded(int a) {
            if ((this.m_ItemAddedDelegate != null)) {
                this.m_ItemAddedDelegate(a);
            }
            return;
        }
        
        /// <summary>
        /// Passes both integers through in the order received; no check or conversion is made here.
        /// </summary>
        public void ItemMoved(int a, int b) {
            if ((this.m_ItemMovedDelegate != null)) {
                this.m_ItemMovedDelegate(a, b);
            }
            return;
        }
        
        /// <summary>
        /// No arguments; calls the Cleared handler only when one is set.
        /// </summary>
        public void Cleared() {
            if ((this.m_ClearedDelegate != null)) {
                this.m_ClearedDelegate();
            }
            return;
        }
        
        /// <summary>
        /// The object argument is marshalled as an interface pointer and handed on as the runtime
        /// wrapper received from COM.
        /// </summary>
        public void ItemRemoved(int a, [MarshalAs(UnmanagedType.Interface)] object b) {
            if ((this.m_ItemRemovedDelegate != null)) {
                this.m_ItemRemovedDelegate(a, b);
            }
            return;
        }
        
        /// <summary>
        /// Same shape as ItemRemoved: an integer and an interface-marshalled object, forwarded
        /// unchanged.
        /// </summary>
        public void ItemReplaced(int a, [MarshalAs(UnmanagedType.Interface)] object b) {
            if ((this.m_ItemReplacedDelegate != null)) {
                this.m_ItemReplacedDelegate(a, b);
            }
            return;
        }
        
        /// <summary>
        /// Forwards the integer when a KeyChanged handler is set.
        /// </summary>
        public void KeyChanged(int a) {
            if ((this.m_KeyChangedDelegate != null)) {
                this.m_KeyChangedDelegate(a);
            }
            return;
        }
        
        /// <summary>
        /// Forwards all three Change arguments unchanged, as in the other sinks.
        /// </summary>
        public void Change(int a, [MarshalAs(UnmanagedType.Interface)] object b, int c) {
            if ((this.m_ChangeDelegate != null)) {
                this.m_ChangeDelegate(a, b, c);
            }
            return;
        }
        
        /// <summary>
        /// Starts with a zero cookie and all seven handler slots empty.
        /// </summary>
        internal ICogCollectionEvents_SinkHelper() {
            m_dwCookie = 0;
            m_ItemAddedDelegate = null;
            m_ItemMovedDelegate = null;
            m_ClearedDelegate = null;
            m_ItemRemovedDelegate = null;
            m_ItemReplacedDelegate = null;
            m_KeyChangedDelegate = null;
            m_ChangeDelegate = null;
        }
    }

    internal sealed partial class ICogCollectionEvents_EventProvider : ICogCollectionEvents_Event, IDisposable {
        
        /// <summary>
        /// Container given to the constructor; Init queries it for the collection-events connection
        /// point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// One list for sinks of all seven events, in registration order; its count decides when
        /// the connection point is released.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Shared by every sink here; null until the first add_ and again once the list empties.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Same reconnect steps as the other providers, with this interface's own 16-byte IID.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            System.Guid tempEventIId = new System.Guid(new byte[] {
                        187,
                        65,
                        167,
                        208,
                        161,
                        246,
                        238,
                        77,
                        191,
                        251,
                        182,
                        234,
                        156,
                        242,
                        221,
                        198});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempEventIId, out tempConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        // [COM] Support for 'ItemAdded' Event.
        public void add_ItemAdded(ICogCollectionEvents_ItemAddedEventHandler a) {
            // Registers an ItemAdded handler: lazily connects, advises a fresh sink, then records
            // its cookie and handler.
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                ICogCollectionEvents_SinkHelper tempSinkHelper = new ICogCollectionEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // Only the ItemAdded slot is filled; this sink ignores the other six events.
                tempSinkHelper.m_ItemAddedDelegate = a;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        // [COM] Support for 'ItemAdded' Event.
        public void remove_ItemAdded(ICogCollectionEvents_ItemAddedEventHandler a) {
            // Searches the shared list for the first sink whose ItemAdded slot equals the
            // argument.
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    int tempIndex = 0;
                    if ((0 < tempCount)) {
                        do {
                            ICogCollectionEvents_SinkHelper tempCurSinkHelper = ((ICogCollectionEvents_SinkHelper)(this.m_aEventSinkHelpers[tempIndex]));
                            if (((tempCurSinkHelper.m_ItemAddedDelegate != null) 
                                        && ((tempCurSinkHelper.m_ItemAddedDelegate == a) == true))) {
                                this.m_aEventSinkHelpers.RemoveAt(tempIndex);
                                this.m_ConnectionPoint.Unadvise(tempCurSinkHelper.m_dwCookie);
                                // tempCount counts sinks of all seven events before removal, so
                                // the connection point goes only when this was the very last one.
                                if ((tempCount <= 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            tempIndex = (tempIndex + 1);
                        }
                        while ((tempIndex < tempCount));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        // [COM] Support for 'ItemMoved' Event.
        public void add_ItemMoved(ICogCollectionEvents_ItemMovedEventHandler a) {
            // Registers an ItemMoved handler through its own sink and connection.
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                ICogCollectionEvents_SinkHelper tempSinkHelper = new ICogCollectionEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_ItemMovedDelegate = a;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        // [COM] Support for 'ItemMoved' Event.
        public void remove_ItemMoved(ICogCollectionEvents_ItemMovedEventHandler a) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    int tempIndex = 0;
                    if ((0 < tempCount)) {
                        do {
                            ICogCollectionEvents_SinkHelper tempCurSinkHelper = ((ICogCollectionEvents_SinkHelper)(this.m_aEventSinkHelpers[tempIndex]));
                            // Matches on the ItemMoved slot only; sinks of other events hold null
                            // here and are skipped.
                            if (((tempCurSinkHelper.m_ItemMovedDelegate != null) 
                                        && ((tempCurSinkHelper.m_ItemMovedDelegate == a) == true))) {
                                this.m_aEventSinkHelpers.RemoveAt(tempIndex);
                                this.m_ConnectionPoint.Unadvise(tempCurSinkHelper.m_dwCookie);
                                if ((tempCount <= 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            tempIndex = (tempIndex + 1);
                        }
                        while ((tempIndex < tempCount));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        // [COM] Support for 'Cleared' Event.
        public void add_Cleared(ICogCollectionEvents_ClearedEventHandler a) {
            // Registers a Cleared handler; adding it twice yields two sinks and needs two
            // removals.
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                ICogCollectionEvents_SinkHelper tempSinkHelper = new ICogCollectionEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_ClearedDelegate = a;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        // [COM] Support for 'Cleared' Event.
        public void remove_Cleared(ICogCollectionEvents_ClearedEventHandler a) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    int tempIndex = 0;
                    if ((0 < tempCount)) {
                        do {
                            ICogCollectionEvents_SinkHelper tempCurSinkHelper = ((ICogCollectionEvents_SinkHelper)(this.m_aEventSinkHelpers[tempIndex]));
                            if (((tempCurSinkHelper.m_ClearedDelegate != null) 
                                        && ((tempCurSinkHelper.m_ClearedDelegate == a) == true))) {
                                this.m_aEventSinkHelpers.RemoveAt(tempIndex);
                                this.m_ConnectionPoint.Unadvise(tempCurSinkHelper.m_dwCookie);
                                // With, say, three sinks listed, tempCount is 3 and the connection
                                // point stays open after this removal.
                                if ((tempCount <= 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            tempIndex = (tempIndex + 1);
                        }
                        while ((tempIndex < tempCount));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        // [COM] Support for 'ItemRemoved' Event.
        public void add_ItemRemoved(ICogCollectionEvents_ItemRemovedEventHandler a) {
            // Registers an ItemRemoved handler the same way as the other add_ methods.
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                ICogCollectionEvents_SinkHelper tempSinkHelper = new ICogCollectionEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_ItemRemovedDelegate = a;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        // [COM] Support for 'ItemRemoved' Event.
        public void remove_ItemRemoved(ICogCollectionEvents_ItemRemovedEventHandler a) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    int tempIndex = 0;
                    if ((0 < tempCount)) {
                        do {
                            ICogCollectionEvents_SinkHelper tempCurSinkHelper = ((ICogCollectionEvents_SinkHelper)(this.m_aEventSinkHelpers[tempIndex]));
                            // The first ItemRemoved sink with an equal delegate is removed; later
                            // duplicates remain.
                            if (((tempCurSinkHelper.m_ItemRemovedDelegate != null) 
                                        && ((tempCurSinkHelper.m_ItemRemovedDelegate == a) == true))) {
                                this.m_aEventSinkHelpers.RemoveAt(tempIndex);
                                this.m_ConnectionPoint.Unadvise(tempCurSinkHelper.m_dwCookie);
                                if ((tempCount <= 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            tempIndex = (tempIndex + 1);
                        }
                        while ((tempIndex < tempCount));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        // [COM] Support for 'ItemReplaced' Event.
        public void add_ItemReplaced(ICogCollectionEvents_ItemReplacedEventHandler a) {
            // Registers an ItemReplaced handler, calling Init first when no connection point is
            // held.
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                ICogCollectionEvents_SinkHelper tempSinkHelper = new ICogCollectionEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_ItemReplacedDelegate = a;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        // [COM] Support for 'ItemReplaced' Event.
        public void remove_ItemReplaced(ICogCollectionEvents_ItemReplacedEventHandler a) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    int tempIndex = 0;
                    if ((0 < tempCount)) {
                        do {
                            ICogCollectionEvents_SinkHelper tempCurSinkHelper = ((ICogCollectionEvents_SinkHelper)(this.m_aEventSinkHelpers[tempIndex]));
                            if (((tempCurSinkHelper.m_ItemReplacedDelegate != null) 
                                        && ((tempCurSinkHelper.m_ItemReplacedDelegate == a) == true))) {
                                this.m_aEventSinkHelpers.RemoveAt(tempIndex);
                                this.m_ConnectionPoint.Unadvise(tempCurSinkHelper.m_dwCookie);
                                // Releasing here nulls both fields, so any later add_ reconnects
                                // through Init.
                                if ((tempCount <= 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            tempIndex = (tempIndex + 1);
                        }
                        while ((tempIndex < tempCount));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        // [COM] Support for 'KeyChanged' Event.
        public void add_KeyChanged(ICogCollectionEvents_KeyChangedEventHandler a) {
            // Registers a KeyChanged handler; its cookie is stored so the later removal can
            // Unadvise it.
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                ICogCollectionEvents_SinkHelper tempSinkHelper = new ICogCollectionEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_KeyChangedDelegate = a;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        // [COM] Support for 'KeyChanged' Event.
        public void remove_KeyChanged(ICogCollectionEvents_KeyChangedEventHandler a) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    int tempIndex = 0;
                    if ((0 < tempCount)) {
                        do {
                            ICogCollectionEvents_SinkHelper tempCurSinkHelper = ((ICogCollectionEvents_SinkHelper)(this.m_aEventSinkHelpers[tempIndex]));
                            // Matches on the KeyChanged slot only.
                            if (((tempCurSinkHelper.m_KeyChangedDelegate != null) 
                                        && ((tempCurSinkHelper.m_KeyChangedDelegate == a) == true))) {
                                this.m_aEventSinkHelpers.RemoveAt(tempIndex);
                                this.m_ConnectionPoint.Unadvise(tempCurSinkHelper.m_dwCookie);
                                if ((tempCount <= 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            tempIndex = (tempIndex + 1);
                        }
                        while ((tempIndex < tempCount));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        // [COM] Support for 'Change' Event.
        public void add_Change(ICogCollectionEvents_ChangeEventHandler a) {
            // Registers a Change handler for the collection source, with the same lazy connect and
            // one sink per call.
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                ICogCollectionEvents_SinkHelper tempSinkHelper = new ICogCollectionEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_ChangeDelegate = a;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        // [COM] Support for 'Change' Event.
        public void remove_Change(ICogCollectionEvents_ChangeEventHandler a) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    int tempIndex = 0;
                    if ((0 < tempCount)) {
                        do {
                            ICogCollectionEvents_SinkHelper tempCurSinkHelper = ((ICogCollectionEvents_SinkHelper)(this.m_aEventSinkHelpers[tempIndex]));
                            // A handler not found here leaves the list and the connection point
                            // unchanged.
                            if (((tempCurSinkHelper.m_ChangeDelegate != null) 
                                        && ((tempCurSinkHelper.m_ChangeDelegate == a) == true))) {
                                this.m_aEventSinkHelpers.RemoveAt(tempIndex);
                                this.m_ConnectionPoint.Unadvise(tempCurSinkHelper.m_dwCookie);
                                if ((tempCount <= 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            tempIndex = (tempIndex + 1);
                        }
                        while ((tempIndex < tempCount));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Stores the container only; the cast throws when the object lacks
        /// IConnectionPointContainer, and nothing contacts COM until an add_ call.
        /// </summary>
        public ICogCollectionEvents_EventProvider(object a) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(a));
        }
   
        /// <summary>
        /// Ends every remaining connection of all seven event kinds, releases the connection point
        /// and clears both fields under the shared monitor; afterwards a new add_ would reconnect
        /// through Init.
        /// </summary>
        public void Dispose() {
            lock (this) { if (m_ConnectionPoint != null) { foreach (ICogCollectionEvents_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            GC.SuppressFinalize(this);
        }
    }
}
