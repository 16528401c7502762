/*
 * Subscribes .NET Change handlers to a COM object's event connection point and unsubscribes them.
 * The constructor only stores the connection-point container. add_Change connects lazily through
 * Init, advises one sink helper per handler and keeps the cookie on the helper. remove_Change uses
 * that cookie to unadvise a single matching handler and releases the connection point after the
 * last one. Dispose unadvises all remaining helpers. Every method shares one lock on the instance.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Threading;

    internal sealed class __CogLineSegmentEdit_EventProvider : __CogLineSegmentEdit_Event, IDisposable {
        /// <summary>
        /// Read only by Init, which asks it for the connection point each time a fresh connection
        /// is needed.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            Guid g = new Guid(new byte[] { 
                0xeb, 0x86, 0x19, 0x41, 0xae, 0x63, 0xf2, 0x44, 0x83, 0xbd, 0xe4, 0xa8, 0xdc, 0x36, 0xb5, 0x95
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) pCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_Change(__CogLineSegmentEdit_ChangeEventHandler NewSink) {
            Monitor.Enter(this);
            try {
                // The connection point doubles as the "connected" flag, so this lookup happens on
                // the first add and again after a full removal.
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }
                __CogLineSegmentEdit_SinkHelper helper = new __CogLineSegmentEdit_SinkHelper();
                int Cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out Cookie);
                helper.m_dwCookie = Cookie;
                // The helper keeps both the cookie and the delegate, so remove_Change can find a
                // subscription by delegate and undo it by cookie.
                helper.m_ChangeDelegate = (__CogLineSegmentEdit_ChangeEventHandler) NewSink;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        public void remove_Change(__CogLineSegmentEdit_ChangeEventHandler OldSink) {
            Monitor.Enter(this);
            try {
                if (this.m_aEventSinkHelpers != null) {
                    int num = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < num; i++) {
                        __CogLineSegmentEdit_SinkHelper helper = (__CogLineSegmentEdit_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Only the first helper whose delegate equals OldSink is removed. An
                        // unknown handler leaves the list and the connection untouched.
                        if (((helper.m_ChangeDelegate != null) && helper.m_ChangeDelegate.Equals(OldSink)) == true) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // num is the count before RemoveAt, so num of 1 means the list just
                            // became empty. The connection point is then released and both fields
                            // are cleared, and a later add_Change starts from Init.
                            if (num <= 1) {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                Monitor.Exit(this);
            }
        }

        public __CogLineSegmentEdit_EventProvider(object ConnectionPoint) {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) ConnectionPoint;
        }

        /// <summary>
        /// Unadvises the sinks and releases the connection point, then suppresses finalization.
        /// </summary>
        public void Dispose() {
            // Because it holds the same monitor as add_Change and remove_Change, it cannot
            // interleave with them. With no connection held, it changes nothing.
            lock (this) { if (m_ConnectionPoint != null) { foreach (__CogLineSegmentEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            GC.SuppressFinalize(this);
        }
    }
}
