/*
 * Connects .NET handlers to the Change events of two COM event sources through the standard
 * connection-point protocol. Each provider holds the source's IConnectionPointContainer and finds
 * the connection point only when the first handler is added. Every added handler gets its own sink
 * helper, advised on that point, and the helper's cookie and delegate are kept in a shared list.
 * Removing the last helper, or calling Dispose, releases the connection point and clears the list,
 * so a later add starts over through Init. Add, remove and Dispose all lock on the provider
 * instance.
 */
#pragma warning disable 1591

namespace Cognex.VisionPro.Interop {
    using System.Runtime.InteropServices;
    
    
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.StyleCop.CSharp.MemberOrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder", Justification="Interop file")]
    internal sealed partial class __CogCoordinateAxesEdit_EventProvider : __CogCoordinateAxesEdit_Event, System.IDisposable {
        /// <summary>
        /// Set once by the constructor. It is the only source of the connection point, so Init
        /// depends on it.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per advised handler. It is null until the first add, and null
        /// again after the last removal or Dispose.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no sinks are advised. add_Change checks it to decide whether Init must run
        /// first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Asks the container for the connection point of the outgoing interface identified by the
        /// GUID built from the byte array below. It then starts an empty helper list.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Guid guid = new System.Guid(new byte[] {
                        241,
                        242,
                        196,
                        99,
                        60,
                        35,
                        8,
                        68,
                        178,
                        28,
                        181,
                        245,
                        206,
                        99,
                        171,
                        176});
            m_ConnectionPointContainer.FindConnectionPoint(ref guid, out pCP);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            // A fresh list is made on each Init, because a full release sets the old list to null.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Each call creates and advises a separate sink, even for a delegate already added. Adding
        /// the same handler twice gives two advisements, and each one needs its own remove_Change.
        /// </summary>
        public void add_Change(__CogCoordinateAxesEdit_ChangeEventHandler eventHandler) {
            // Uses the same monitor as remove_Change and Dispose's lock(this), so the list and
            // connection point change together.
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    this.Init();
                }
                __CogCoordinateAxesEdit_SinkHelper sinkHelper = new __CogCoordinateAxesEdit_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                // The cookie from Advise is the only handle Unadvise accepts, so it is stored on
                // the helper.
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ChangeDelegate = eventHandler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Searches the list in order and detaches only the first helper whose delegate equals the
        /// given one. If nothing matches, or the list is null, nothing changes.
        /// </summary>
        public void remove_Change(__CogCoordinateAxesEdit_ChangeEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    int helperCount = m_aEventSinkHelpers.Count;
                    int i = 0;
                    // Example: with three helpers and a match at index 1, that helper is removed
                    // and unadvised, and the loop stops with two still connected. With one helper,
                    // its removal also releases the connection point.
                    if ((0 < helperCount)) {
                        do {
                            __CogCoordinateAxesEdit_SinkHelper sinkHelper = ((__CogCoordinateAxesEdit_SinkHelper)(m_aEventSinkHelpers[i]));
                            if (((sinkHelper.m_ChangeDelegate != null) 
                                        && sinkHelper.m_ChangeDelegate.Equals(eventHandler))) {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // helperCount was read before RemoveAt, so a value above 1 means
                                // other sinks are still advised and the connection point must
                                // stay.
                                if ((helperCount > 1)) {
                                    break;
                                }
                                // The last sink is gone, so the connection point is released and
                                // both fields are cleared. The next add_Change then runs Init
                                // again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            i = (i + 1);
                        }
                        while ((i < helperCount));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The cast fails with InvalidCastException if pContainer does not implement
        /// IConnectionPointContainer. No connection is made until the first handler is added.
        /// </summary>
        public __CogCoordinateAxesEdit_EventProvider(object pContainer) {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(pContainer));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification="Interop file")]
        public void Dispose() {
            // Unadvises the sinks and releases the connection point, then suppresses finalization.
            lock (this) { if (m_ConnectionPoint != null) { foreach (__CogCoordinateAxesEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            System.GC.SuppressFinalize(this);
        }
    }
    
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.StyleCop.CSharp.MemberOrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder", Justification="Interop file")]
    internal sealed partial class __CogCircularArcEdit_EventProvider : __CogCircularArcEdit_Event, System.IDisposable {
        /// <summary>
        /// Same roles as in the provider above: the container comes from the constructor, the
        /// helper list holds one entry per handler, and a null connection point means nothing is
        /// advised.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Finds this interface's connection point by its own GUID bytes, then resets the helper
        /// list to empty.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Guid guid = new System.Guid(new byte[] {
                        252,
                        41,
                        28,
                        23,
                        216,
                        105,
                        153,
                        75,
                        168,
                        151,
                        233,
                        99,
                        206,
                        38,
                        126,
                        178});
            m_ConnectionPointContainer.FindConnectionPoint(ref guid, out pCP);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Lazily initializes the connection point and advises a new sink for every call. The
        /// delegate and cookie are stored so remove_Change and Dispose can unadvise it later.
        /// </summary>
        public void add_Change(__CogCircularArcEdit_ChangeEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    this.Init();
                }
                __CogCircularArcEdit_SinkHelper sinkHelper = new __CogCircularArcEdit_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ChangeDelegate = eventHandler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes only the first matching helper. When it was the only one, the connection point
        /// is also released and set to null.
        /// </summary>
        public void remove_Change(__CogCircularArcEdit_ChangeEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    int helperCount = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < helperCount)) {
                        do {
                            __CogCircularArcEdit_SinkHelper sinkHelper = ((__CogCircularArcEdit_SinkHelper)(m_aEventSinkHelpers[i]));
                            if (((sinkHelper.m_ChangeDelegate != null) 
                                        && sinkHelper.m_ChangeDelegate.Equals(eventHandler))) {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // The count taken before removal tells whether other sinks still
                                // need the connection point.
                                if ((helperCount > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            i = (i + 1);
                        }
                        while ((i < helperCount));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Keeps only the container. The connection point is looked up on the first add_Change.
        /// </summary>
        public __CogCircularArcEdit_EventProvider(object pContainer) {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(pContainer));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification="Interop file")]
        public void Dispose() {
            // Unadvises the sinks and releases the connection point, then suppresses finalization.
            lock (this) { if (m_ConnectionPoint != null) { foreach (__CogCircularArcEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            System.GC.SuppressFinalize(this);
        }
    }
}

#pragma warning restore 1591
