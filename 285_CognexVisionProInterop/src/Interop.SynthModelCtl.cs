/*
 * Wraps a set of COM classes for shape model collection editing, and routes the events of the
 * helper's source interface to .NET delegates. A caller subscribes through an add method of the
 * event provider. On first use, that method looks up a connection point on the container given to
 * the constructor. It then creates one sink per handler, advises it, and keeps it with its cookie
 * in a list. When the COM source raises an event it calls the matching sink method, which forwards
 * to that sink's delegate if one is set. Remove methods unadvise the first sink whose delegate
 * equals the handler and drop the connection point once the last sink goes, while Dispose
 * unadvises every remaining sink; all add, remove and Dispose calls hold the provider's own
 * monitor while they touch the shared connection point and sink list.
 */
#pragma warning disable 1591

namespace Cognex.VisionPro.Interop {
    /// <summary>
    /// 事件接收器帮助器类。
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1049:TypesThatOwnNativeResourcesShouldBeDisposable", Justification="Created through interop")]
    public sealed class __CogSMCHelper_SinkHelper : __CogSMCHelper {
        /// <summary>
        /// Each sink is created by one add method of the event provider, which fills only the field
        /// for its own event and leaves the other delegates null. A sink therefore answers only the
        /// single event it was registered for and ignores calls for the rest, and the remove
        /// methods rely on this by testing only their own event's field.
        /// </summary>
        public __CogSMCHelper_RedrawDisabledEventHandler m_RedrawDisabledDelegate;
        public __CogSMCHelper_RedrawEnabledEventHandler m_RedrawEnabledDelegate;
        public __CogSMCHelper_UndoEnabledEventHandler m_UndoEnabledDelegate;
        public __CogSMCHelper_RedoEnabledEventHandler m_RedoEnabledDelegate;
        public __CogSMCHelper_MapInternalSMCEventHandler m_MapInternalSMCDelegate;
        public __CogSMCHelper_SyncPublicSMCEventHandler m_SyncPublicSMCDelegate;
        public __CogSMCHelper_EnableSubjectEditingEventHandler m_EnableSubjectEditingDelegate;
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise for this sink. The provider passes it to
        /// Unadvise when the sink is removed or the provider is disposed, so it must stay as Advise
        /// returned it. It is zero until the provider sets it right after Advise.
        /// </summary>
        public   int m_dwCookie;

        /// <summary>
        /// Invoked through the source interface when the COM object raises the event. It forwards
        /// to the delegate if one is set and otherwise does nothing, which is the normal case for
        /// sinks that were registered for a different event.
        /// </summary>
        public void RedrawDisabled() {
            if ((null != m_RedrawDisabledDelegate)) {
                m_RedrawDisabledDelegate();
                return ;
            }
            return ;
        }

        /// <summary>
        /// Same forwarding as RedrawDisabled with no arguments; a sink whose RedrawEnabled field is
        /// null returns without effect.
        /// </summary>
        public void RedrawEnabled() {
            if ((null != m_RedrawEnabledDelegate)) {
                m_RedrawEnabledDelegate();
                return ;
            }
            return ;
        }

        /// <summary>
        /// The flag from the source goes to the handler unchanged, and nothing is returned to the
        /// caller.
        /// </summary>
        public void UndoEnabled(bool a) {
            if ((null != m_UndoEnabledDelegate)) {
                m_UndoEnabledDelegate(a);
                return ;
            }
            return ;
        }

        /// <summary>
        /// Mirrors UndoEnabled: the flag reaches the handler as given, and without a handler the
        /// call is dropped.
        /// </summary>
        public void RedoEnabled(bool a) {
            if ((null != m_RedoEnabledDelegate)) {
                m_RedoEnabledDelegate(a);
                return ;
            }
            return ;
        }

        /// <summary>
        /// The string is handed to the handler and b is passed by reference, so a value the handler
        /// stores in b is the value b holds when this method returns to its caller. With no
        /// handler, b is left as it came in.
        /// </summary>
        public void MapInternalSMC(string a, ref bool b) {
            if ((null != m_MapInternalSMCDelegate)) {
                m_MapInternalSMCDelegate(a, ref b);
                return ;
            }
            return ;
        }

        /// <summary>
        /// a is passed by reference, so whatever the handler assigns is what the caller sees after
        /// return; without a handler, a keeps its incoming value.
        /// </summary>
        public void SyncPublicSMC(ref bool a) {
            if ((null != m_SyncPublicSMCDelegate)) {
                m_SyncPublicSMCDelegate(ref a);
                return ;
            }
            return ;
        }

        /// <summary>
        /// Forwards the enum value as received with no range check, so a number outside the three
        /// declared constants reaches the handler unchanged.
        /// </summary>
        public void EnableSubjectEditing(CogDegreeOfEditsConstants a) {
            if ((null != m_EnableSubjectEditingDelegate)) {
                m_EnableSubjectEditingDelegate(a);
                return ;
            }
            return ;
        }
        /// <summary>
        /// The constructor is internal, so only code in this assembly creates sinks. A fresh sink
        /// has cookie zero and every delegate null, so it ignores all events until a provider
        /// assigns one delegate and the cookie from Advise.
        /// </summary>
        internal __CogSMCHelper_SinkHelper() {
            m_dwCookie = 0;
            this.m_RedrawDisabledDelegate = null;
            this.m_RedrawEnabledDelegate = null;
            this.m_UndoEnabledDelegate = null;
            this.m_RedoEnabledDelegate = null;
            this.m_MapInternalSMCDelegate = null;
            this.m_SyncPublicSMCDelegate = null;
            this.m_EnableSubjectEditingDelegate = null;
            return ;
        }
    }

    internal sealed partial class __CogSMCHelper_EventProvider : __CogSMCHelper_Event,System.IDisposable {
        /// <summary>
        /// Object that supplies the connection point. The constructor sets it once, and only Init
        /// reads it.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Sinks currently advised on m_ConnectionPoint, in the order they were added. It is null
        /// before the first add and again after the last sink is removed or Dispose runs. Remove
        /// methods treat null as nothing to do, while add methods recreate the list through Init.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first add, and set back to null when the last sink is removed or Dispose
        /// runs. Add methods use that null as the signal to call Init again.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Called only from add methods while the provider's monitor is held, and only when
        /// m_ConnectionPoint is null. It looks up the connection point and starts a new empty sink
        /// list. If the lookup throws, neither field is assigned, and the calling add method's
        /// finally block still releases the lock.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP=null;
            // Interface identifier handed to FindConnectionPoint; it selects which of the
            // container's connection points is returned, and the sinks advised on it implement
            // __CogSMCHelper.
            System.Guid aGuid=new System.Guid(0x2BD927A4, 0x7E71, 0x4D68, 0xB2, 0x95, 0xE2, 0x2F, 0xE2, 0xD8, 0x21, 0xE8);
            this.m_ConnectionPointContainer.FindConnectionPoint(ref aGuid, out pCP);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            // Init runs only when the connection point is null, and each path that nulls the
            // connection point also nulls this list, so replacing the list here drops no advised
            // sink.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
            return ;
        }

        /// <summary>
        /// Subscribes a handler by advising a new sink for it. Because each call makes its own
        /// sink, adding the same handler twice advises two sinks and the source calls it twice per
        /// event; each remove call takes away one of them. A null handler is advised too, but no
        /// remove call matches it because remove skips null delegates, so it stays connected until
        /// Dispose.
        /// </summary>
        public void add_RedrawDisabled(__CogSMCHelper_RedrawDisabledEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                // The first subscription, or the first one after the last sink was removed, finds
                // the connection point again.
                if ((null == m_ConnectionPoint)) {
                    Init();
                }
                __CogSMCHelper_SinkHelper aSinkHelper = new __CogSMCHelper_SinkHelper();
                int dwCookie = 0;
                // If Advise throws, the sink never enters the list and no handler is recorded. The
                // finally block still releases the lock.
                m_ConnectionPoint.Advise(aSinkHelper, out dwCookie);
                aSinkHelper.m_dwCookie = dwCookie;
                aSinkHelper.m_RedrawDisabledDelegate = handler;
                // The sink is stored so that remove and Dispose can later find it and its cookie;
                // a sink left out of the list could not be unadvised by this provider.
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Finds the first sink whose RedrawDisabled delegate equals the handler, removes it from
        /// the list and unadvises its cookie; later duplicates stay. Example: with sinks [A:
        /// RedrawDisabled=h, B: UndoEnabled=g], removing h takes A at index 0. The size read before
        /// removal is 2, which is above 1, so B stays connected. A later remove_UndoEnabled(g) sees
        /// size 1, removes B, releases the connection point and nulls the list.
        /// </summary>
        public void remove_RedrawDisabled(__CogSMCHelper_RedrawDisabledEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                // The list is null before any add and after the last remove or Dispose, so
                // removing in those states changes nothing.
                if ((null != m_aEventSinkHelpers)) {
                    int aSinkHelpersSize = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < aSinkHelpersSize)) {
                        // Visits indexes 0 up to the size minus 1 and stops at the first match. If
                        // nothing matches, the loop ends after the last index and the list and
                        // connection point are untouched.
                        for (; ; ) {
                            __CogSMCHelper_SinkHelper aSinkHelper = ((__CogSMCHelper_SinkHelper)(m_aEventSinkHelpers[i]));
                            if ((null != aSinkHelper.m_RedrawDisabledDelegate)) {
                                // Delegate equality compares the target and method, so a
                                // separately created delegate for the same method on the same
                                // instance matches the one that was added.
                                if ((aSinkHelper.m_RedrawDisabledDelegate.Equals(handler) == true)) {
                                    // The entry leaves the list before Unadvise runs, so if
                                    // Unadvise throws, the sink is already gone from the list and
                                    // Dispose will not try its cookie again.
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                                    // aSinkHelpersSize is the count before RemoveAt, so a value of
                                    // 1 means the list is now empty.
                                    if ((aSinkHelpersSize > 1)) {
                                        break;
                                    }
                                    // With no sinks left, the provider gives up its COM reference
                                    // to the connection point and nulls both fields, so the next
                                    // add goes through Init again.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                            }
                            // The index advances only when the current sink did not match, because
                            // a match always leaves the loop.
                            i = (i + 1);
                            // The stop test uses the count taken before the loop. It still equals
                            // the list length here, because nothing has been removed when this
                            // line runs.
                            if ((i >= aSinkHelpersSize)) {
                                break;
                            }
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern as add_RedrawDisabled, storing the handler in the sink's RedrawEnabled
        /// field, so the new sink answers only RedrawEnabled calls.
        /// </summary>
        public void add_RedrawEnabled(__CogSMCHelper_RedrawEnabledEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((null == m_ConnectionPoint)) {
                    Init();
                }
                __CogSMCHelper_SinkHelper aSinkHelper = new __CogSMCHelper_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(aSinkHelper, out dwCookie);
                aSinkHelper.m_dwCookie = dwCookie;
                aSinkHelper.m_RedrawEnabledDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one RedrawEnabled sink. Sinks added for other events share the same list and are
        /// stepped over because their RedrawEnabled field is null, yet they count toward the size.
        /// So removing the last RedrawEnabled handler keeps the connection point alive while a
        /// handler for any other event remains.
        /// </summary>
        public void remove_RedrawEnabled(__CogSMCHelper_RedrawEnabledEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((null != m_aEventSinkHelpers)) {
                    int aSinkHelpersSize = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < aSinkHelpersSize)) {
                        for (; ; ) {
                            __CogSMCHelper_SinkHelper aSinkHelper = ((__CogSMCHelper_SinkHelper)(m_aEventSinkHelpers[i]));
                            if ((null != aSinkHelper.m_RedrawEnabledDelegate)) {
                                if ((aSinkHelper.m_RedrawEnabledDelegate.Equals(handler) == true)) {
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                                    // The connection point is released only when this sink was the
                                    // sole entry of any kind.
                                    if ((aSinkHelpersSize > 1)) {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                            }
                            i = (i + 1);
                            if ((i >= aSinkHelpersSize)) {
                                break;
                            }
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers a handler that receives the flag passed with UndoEnabled. The list and
        /// connection point are the same ones used by every event of this provider, so a first
        /// subscription here also serves later subscriptions for the other events.
        /// </summary>
        public void add_UndoEnabled(__CogSMCHelper_UndoEnabledEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((null == m_ConnectionPoint)) {
                    Init();
                }
                __CogSMCHelper_SinkHelper aSinkHelper = new __CogSMCHelper_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(aSinkHelper, out dwCookie);
                aSinkHelper.m_dwCookie = dwCookie;
                aSinkHelper.m_UndoEnabledDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search keyed on the UndoEnabled field. Example: after adding h twice, the list is
        /// [A: h, B: h]. One call removes A at index 0 and breaks, leaving B advised, so h still
        /// receives events. A second call finds B at index 0, sees size 1 and releases the
        /// connection point.
        /// </summary>
        public void remove_UndoEnabled(__CogSMCHelper_UndoEnabledEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((null != m_aEventSinkHelpers)) {
                    int aSinkHelpersSize = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < aSinkHelpersSize)) {
                        for (; ; ) {
                            __CogSMCHelper_SinkHelper aSinkHelper = ((__CogSMCHelper_SinkHelper)(m_aEventSinkHelpers[i]));
                            if ((null != aSinkHelper.m_UndoEnabledDelegate)) {
                                if ((aSinkHelper.m_UndoEnabledDelegate.Equals(handler) == true)) {
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                                    if ((aSinkHelpersSize > 1)) {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                            }
                            i = (i + 1);
                            if ((i >= aSinkHelpersSize)) {
                                break;
                            }
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers a RedoEnabled handler. The lookup and Advise happen inside the locked region,
        /// so two threads adding at once cannot both run Init.
        /// </summary>
        public void add_RedoEnabled(__CogSMCHelper_RedoEnabledEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((null == m_ConnectionPoint)) {
                    Init();
                }
                __CogSMCHelper_SinkHelper aSinkHelper = new __CogSMCHelper_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(aSinkHelper, out dwCookie);
                aSinkHelper.m_dwCookie = dwCookie;
                aSinkHelper.m_RedoEnabledDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removal for RedoEnabled. The lock is the provider object itself, so a remove cannot
        /// interleave with an add or Dispose on the same provider.
        /// </summary>
        public void remove_RedoEnabled(__CogSMCHelper_RedoEnabledEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((null != m_aEventSinkHelpers)) {
                    int aSinkHelpersSize = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < aSinkHelpersSize)) {
                        for (; ; ) {
                            __CogSMCHelper_SinkHelper aSinkHelper = ((__CogSMCHelper_SinkHelper)(m_aEventSinkHelpers[i]));
                            if ((null != aSinkHelper.m_RedoEnabledDelegate)) {
                                if ((aSinkHelper.m_RedoEnabledDelegate.Equals(handler) == true)) {
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                                    if ((aSinkHelpersSize > 1)) {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                            }
                            i = (i + 1);
                            if ((i >= aSinkHelpersSize)) {
                                break;
                            }
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers a MapInternalSMC handler. Each handler gets its own advised sink rather than
        /// being combined into one multicast delegate, so the source reaches each handler through a
        /// separate sink call.
        /// </summary>
        public void add_MapInternalSMC(__CogSMCHelper_MapInternalSMCEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((null == m_ConnectionPoint)) {
                    Init();
                }
                __CogSMCHelper_SinkHelper aSinkHelper = new __CogSMCHelper_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(aSinkHelper, out dwCookie);
                aSinkHelper.m_dwCookie = dwCookie;
                aSinkHelper.m_MapInternalSMCDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one MapInternalSMC sink. Matching is by delegate equality, so passing back the
        /// delegate instance that was added always matches.
        /// </summary>
        public void remove_MapInternalSMC(__CogSMCHelper_MapInternalSMCEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((null != m_aEventSinkHelpers)) {
                    int aSinkHelpersSize = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < aSinkHelpersSize)) {
                        for (; ; ) {
                            __CogSMCHelper_SinkHelper aSinkHelper = ((__CogSMCHelper_SinkHelper)(m_aEventSinkHelpers[i]));
                            if ((null != aSinkHelper.m_MapInternalSMCDelegate)) {
                                if ((aSinkHelper.m_MapInternalSMCDelegate.Equals(handler) == true)) {
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                                    if ((aSinkHelpersSize > 1)) {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                            }
                            i = (i + 1);
                            if ((i >= aSinkHelpersSize)) {
                                break;
                            }
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers a SyncPublicSMC handler, whose single argument travels by reference through
        /// the sink to the handler and back.
        /// </summary>
        public void add_SyncPublicSMC(__CogSMCHelper_SyncPublicSMCEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((null == m_ConnectionPoint)) {
                    Init();
                }
                __CogSMCHelper_SinkHelper aSinkHelper = new __CogSMCHelper_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(aSinkHelper, out dwCookie);
                aSinkHelper.m_dwCookie = dwCookie;
                aSinkHelper.m_SyncPublicSMCDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removal for SyncPublicSMC. The count is stale once RemoveAt has run, but the loop breaks
        /// right after the match, so it never reads an index past the shortened list.
        /// </summary>
        public void remove_SyncPublicSMC(__CogSMCHelper_SyncPublicSMCEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((null != m_aEventSinkHelpers)) {
                    int aSinkHelpersSize = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < aSinkHelpersSize)) {
                        for (; ; ) {
                            __CogSMCHelper_SinkHelper aSinkHelper = ((__CogSMCHelper_SinkHelper)(m_aEventSinkHelpers[i]));
                            if ((null != aSinkHelper.m_SyncPublicSMCDelegate)) {
                                if ((aSinkHelper.m_SyncPublicSMCDelegate.Equals(handler) == true)) {
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                                    if ((aSinkHelpersSize > 1)) {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                            }
                            i = (i + 1);
                            if ((i >= aSinkHelpersSize)) {
                                break;
                            }
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers a handler that receives a CogDegreeOfEditsConstants value each time the source
        /// calls EnableSubjectEditing.
        /// </summary>
        public void add_EnableSubjectEditing(__CogSMCHelper_EnableSubjectEditingEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((null == m_ConnectionPoint)) {
                    Init();
                }
                __CogSMCHelper_SinkHelper aSinkHelper = new __CogSMCHelper_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(aSinkHelper, out dwCookie);
                aSinkHelper.m_dwCookie = dwCookie;
                aSinkHelper.m_EnableSubjectEditingDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Like the other removes, it does not throw when the handler was never added, and it
        /// leaves the list and connection point as they were.
        /// </summary>
        public void remove_EnableSubjectEditing(__CogSMCHelper_EnableSubjectEditingEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((null != m_aEventSinkHelpers)) {
                    int aSinkHelpersSize = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < aSinkHelpersSize)) {
                        for (; ; ) {
                            __CogSMCHelper_SinkHelper aSinkHelper = ((__CogSMCHelper_SinkHelper)(m_aEventSinkHelpers[i]));
                            if ((null != aSinkHelper.m_EnableSubjectEditingDelegate)) {
                                if ((aSinkHelper.m_EnableSubjectEditingDelegate.Equals(handler) == true)) {
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                                    if ((aSinkHelpersSize > 1)) {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                            }
                            i = (i + 1);
                            if ((i >= aSinkHelpersSize)) {
                                break;
                            }
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Stores the container only; no COM call is made until the first add. The cast throws
        /// InvalidCastException if the object does not provide IConnectionPointContainer.
        /// </summary>
        public __CogSMCHelper_EventProvider(object ConnectionPointContainer) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(ConnectionPointContainer));
        }

        /// <summary>
        /// Unadvises the sinks and releases the connection point, then suppresses finalization.
        /// </summary>
        public void Dispose() {
            // Unadvises every sink still in the list using its stored cookie, then releases the
            // connection point and nulls both fields. When the connection point is already null,
            // as after the last remove or an earlier Dispose, the block does nothing, so a second
            // call has no effect.
            lock (this) { if (m_ConnectionPoint != null) { foreach (__CogSMCHelper_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            // Runs even when nothing was connected, and only tells the garbage collector not to
            // run a finalizer for this object.
            System.GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// Three levels that the sink's EnableSubjectEditing passes on to its handler. The values 0, 1
    /// and 2 are plain numbers rather than separate bits, so combining them with a bitwise OR gives
    /// 1 | 2 = 3, which matches no declared member.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification="Created through interop")]
    [System.Runtime.InteropServices.GuidAttribute("01B0351B-1967-4486-B87E-05D8BE42C8F8")]
    public enum CogDegreeOfEditsConstants {
        cogDegreeOfEditsNoDOEsEnabled = 0,
        cogDegreeOfEditsDisplayDOEEnabled = 0x00000001,
        cogDegreeOfEditsAllDOEsEnabled = 0x00000002
    }

    /// <summary>
    /// A COM-imported class: its methods have no managed bodies, and each call goes through the
    /// runtime to the COM object. ComSourceInterfaces names __CogSMCHelper, the same interface the
    /// sink helper implements, and the class also lists __CogSMCHelper_Event, which the event
    /// provider implements. That is how subscriptions on this class reach the provider. The
    /// attribute string ends its list of interface names with null characters.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly", Justification="Missing constructor created through interop")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Created through interop")]
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.__CogSMCHelper\0\0")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("4B8189B2-6F34-4557-B9E7-9D38E3E81142")]
    [System.Runtime.InteropServices.ComImport]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors", Justification="Created through interop")]
    public class CogSMCHelperClass : _CogSMCHelper,CogSMCHelper,__CogSMCHelper_Event {
        
        /// <summary>
        /// Takes a shape model collection in and passes Manager in both directions, so a manager
        /// reference supplied by the caller may come back replaced by the one the COM object
        /// returns.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2215:DisposMethodsShouldCallBaseClassDispose", Justification="Method has no base class")]
        [System.Runtime.InteropServices.DispId(0x60030052)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Created through interop")]
        public virtual extern void InitSMCManager([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogShapeModelCollection SMC, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref CogSMCManager Manager);
        
        /// <summary>
        /// SMC is marshaled by reference in both directions, so after the call the caller's
        /// variable holds whatever reference the COM object left in it.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2215:DisposMethodsShouldCallBaseClassDispose", Justification="Method has no base class")]
        [System.Runtime.InteropServices.DispId(0x60030053)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Created through interop")]
        public virtual extern void SMCManagerTerminating([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref ICogShapeModelCollection SMC);
        
        /// <summary>
        /// Takes the supplement type as a BSTR string and returns an IDispatch reference typed as
        /// object, so callers need a cast to use it as anything more specific.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2215:DisposMethodsShouldCallBaseClassDispose", Justification="Method has no base class")]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispId(0x60030055)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Created through interop")]
        public virtual extern object FindSupplement([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SupplementTypeToFind);
        
        /// <summary>
        /// The argument is marshaled as an IDispatch pointer, so the object passed must be
        /// exposable to COM through IDispatch.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2215:DisposMethodsShouldCallBaseClassDispose", Justification="Method has no base class")]
        [System.Runtime.InteropServices.DispId(0x60030057)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Created through interop")]
        public virtual extern void AddSupplement([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object SupplementToAdd);
        
        /// <summary>
        /// Takes its argument as an IDispatch pointer, marshaled the same way as in AddSupplement.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2215:DisposMethodsShouldCallBaseClassDispose", Justification="Method has no base class")]
        [System.Runtime.InteropServices.DispId(0x60030059)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Created through interop")]
        public virtual extern void RemoveSupplement([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object SupplementToRemove);
        
        /// <summary>
        /// Returns an IDispatch reference typed as object, so any use beyond object needs a cast.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2215:DisposMethodsShouldCallBaseClassDispose", Justification="Method has no base class")]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispId(0x6003005A)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Created through interop")]
        public virtual extern object GetPublicSMCSemaphore();
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2215:DisposMethodsShouldCallBaseClassDispose", Justification="Method has no base class")]
        [System.Runtime.InteropServices.DispId(0x6003005B)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Created through interop")]
        public virtual extern bool IsPublicSMCReserved();
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2215:DisposMethodsShouldCallBaseClassDispose", Justification="Method has no base class")]
        [System.Runtime.InteropServices.DispId(0x6003005C)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Created through interop")]
        public virtual extern bool Undoable();
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2215:DisposMethodsShouldCallBaseClassDispose", Justification="Method has no base class")]
        [System.Runtime.InteropServices.DispId(0x6003005D)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Created through interop")]
        public virtual extern bool Redoable();
        
        /// <summary>
        /// The optional argument is marshaled as a VARIANT that flows in and back out, so the call
        /// may change the caller's object.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2215:DisposMethodsShouldCallBaseClassDispose", Justification="Method has no base class")]
        [System.Runtime.InteropServices.DispId(0x6003005E)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Created through interop")]
        public virtual extern void PushState([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object SyncPublicSMC);
        
        /// <summary>
        /// Takes the same optional in-and-out VARIANT argument as PushState.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2215:DisposMethodsShouldCallBaseClassDispose", Justification="Method has no base class")]
        [System.Runtime.InteropServices.DispId(0x6003005F)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Created through interop")]
        public virtual extern void Undo([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object SyncPublicSMC);
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2215:DisposMethodsShouldCallBaseClassDispose", Justification="Method has no base class")]
        [System.Runtime.InteropServices.DispId(0x60030060)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Created through interop")]
        public virtual extern void Redo();
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2215:DisposMethodsShouldCallBaseClassDispose", Justification="Method has no base class")]
        [System.Runtime.InteropServices.DispId(0x60030061)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Created through interop")]
        public virtual extern void ClearRedo();
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2215:DisposMethodsShouldCallBaseClassDispose", Justification="Method has no base class")]
        [System.Runtime.InteropServices.DispId(0x6003006E)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Created through interop")]
        public virtual extern void ClearUndo();
    }
    /// <summary>
    /// A COM-imported manager class whose calls go straight to the COM object. Its events come from
    /// the __CogSMCManager source interface.
    /// </summary>
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.__CogSMCManager\0\0")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("A0FAB1EC-2967-4A8E-8EA0-A137B64B5022")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly", Justification="Missing constructor created through interop")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Created through interop")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors", Justification="Created through interop")]
    [System.Runtime.InteropServices.ComImport]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1049:TypesThatOwnNativeResourcesShouldBeDisposable", Justification="Created through interop")]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public class CogSMCManagerClass : _CogSMCManager,CogSMCManager,__CogSMCManager_Event {
        /// <summary>
        /// Returns a CogSMCHelper interface reference, an interface that CogSMCHelperClass
        /// implements.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(0x60030009)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Created through interop")]
        public virtual extern CogSMCHelper GetHelper();
        
        /// <summary>
        /// Takes no arguments, unlike the sink method of the same name, which passes a flag by
        /// reference.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2215:DisposMethodsShouldCallBaseClassDispose", Justification="Method has no base class")]
        [System.Runtime.InteropServices.DispId(0x6003000B)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Created through interop")]
        public virtual extern void SyncPublicSMC();
    }
    /// <summary>
    /// A COM-imported class that, unlike the other classes here, names no event source interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("CC3396B6-0558-4342-B718-59F310848D4E")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Created through interop")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly", Justification="Missing constructor created through interop")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors", Justification="Created through interop")]
    [System.Runtime.InteropServices.ComImport]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1049:TypesThatOwnNativeResourcesShouldBeDisposable", Justification="Created through interop")]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public class CogSMCSupplementClass : _CogSMCSupplement,CogSMCSupplement {
        
        /// <summary>
        /// A parameterless query that the COM object answers with a bool.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2215:DisposMethodsShouldCallBaseClassDispose", Justification="Method has no base class")]
        [System.Runtime.InteropServices.DispId(0x60030008)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Created through interop")]
        public virtual extern bool HasSupplement();
    }
    /// <summary>
    /// A COM-imported class. DefaultMember makes LockCount the member used by default-member
    /// access, such as late-bound calls that give no member name.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.__CogSemaphore\0\0")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Created through interop")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly", Justification="Missing constructor created through interop")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors", Justification="Created through interop")]
    [System.Reflection.DefaultMember("LockCount")]
    [System.Runtime.InteropServices.ComImport]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1049:TypesThatOwnNativeResourcesShouldBeDisposable", Justification="Created through interop")]
    [System.Runtime.InteropServices.Guid("991E6F1D-6FF2-460D-AA5B-CF61016D57B0")]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public class CogSemaphoreClass : _CogSemaphore,CogSemaphore,__CogSemaphore_Event {
        /// <summary>
        /// Increment and Decrement take no arguments and return nothing, so any effect they have is
        /// observable only through other members.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2215:DisposMethodsShouldCallBaseClassDispose", Justification="Method has no base class")]
        [System.Runtime.InteropServices.DispId(0x60030003)]
        [System.Runtime.InteropServices.TypeLibFunc(((short)(0x0040)))]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Created through interop")]
        public virtual extern void Increment();
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2215:DisposMethodsShouldCallBaseClassDispose", Justification="Method has no base class")]
        [System.Runtime.InteropServices.DispId(0x60030004)]
        [System.Runtime.InteropServices.TypeLibFunc(((short)(0x0040)))]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Created through interop")]
        public virtual extern void Decrement();
        
        /// <summary>
        /// Returns an IDispatch reference typed as object.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2215:DisposMethodsShouldCallBaseClassDispose", Justification="Method has no base class")]
        [System.Runtime.InteropServices.DispId(0x60030005)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Created through interop")]
        public virtual extern object GetLock();
    }
    /// <summary>
    /// A COM-imported editor class whose events come from the __CogSynthModelEditor source
    /// interface.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1049:TypesThatOwnNativeResourcesShouldBeDisposable", Justification="Created through interop")]
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.__CogSynthModelEditor\0\0")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly", Justification="Missing constructor created through interop")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Created through interop")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors", Justification="Created through interop")]
    [System.Runtime.InteropServices.Guid("921F246F-FFA8-4B93-B670-54CF4CD90715")]
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(((System.Int16)(0x0020)))]
    public class CogSynthModelEditorClass : _CogSynthModelEditor,CogSynthModelEditor,__CogSynthModelEditor_Event {
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2215:DisposMethodsShouldCallBaseClassDispose", Justification="Method has no base class")]
        [System.Runtime.InteropServices.DispId(0x60030020)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Created through interop")]
        public virtual extern void Refresh();
        
        /// <summary>
        /// Passes the new collection in as an interface pointer; only the in direction is
        /// marshaled, so the caller's reference is never replaced.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2215:DisposMethodsShouldCallBaseClassDispose", Justification="Method has no base class")]
        [System.Runtime.InteropServices.DispId(0x60030021)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Created through interop")]
        public virtual extern void ResetShapeModels([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogShapeModelCollection NewShapeModels);

        /// <summary>
        /// Passes a collection in together with a flag that tells the COM object whether the added
        /// models become selected.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2215:DisposMethodsShouldCallBaseClassDispose", Justification="Method has no base class")]
        [System.Runtime.InteropServices.DispId(0x60030022)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Created through interop")]
        public virtual extern void AddShapeModels([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogShapeModelCollection ShapeModels, [System.Runtime.InteropServices.In] bool SelectAddedModels);

        /// <summary>
        /// Returns an ICogShapeModelCollection interface reference produced by the COM object.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(0x60030023)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Created through interop")]
        public virtual extern ICogShapeModelCollection GetSelectedShapeModels();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(0x60030024)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="Created through interop")]
        public virtual extern ICogShapeModelCollection GetShapeModels();
    }
}

#pragma warning restore 1591
