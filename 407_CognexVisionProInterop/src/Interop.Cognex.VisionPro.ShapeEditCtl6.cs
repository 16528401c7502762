/*
 * Relays Change notifications from a COM connection point to .NET delegates. The container comes
 * in through the constructor, and Init turns it into a connection point on the first add_Change.
 * Each add advises a fresh sink helper that carries the delegate and its cookie. remove_Change
 * unadvises the first equal delegate and releases the connection once the list empties. Dispose
 * unadvises whatever remains. Each of these methods holds the lock on the instance while it runs.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Threading;

    internal sealed class __CogPointMarkerEdit_EventProvider : __CogPointMarkerEdit_Event, IDisposable {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Subscription order is kept. The list and the connection point are created and cleared
        /// together.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            Guid g = new Guid(new byte[] { 
                0x24, 0x1b, 0xaf, 0xb8, 0xf1, 0xab, 0, 0x42, 190, 0x51, 0xb2, 0xf2, 0x22, 2, 0xc6, 13
             });
            // The interface ID is built from the byte array above. A failing lookup throws before
            // either field is assigned.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) pCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_Change(__CogPointMarkerEdit_ChangeEventHandler NewSink) {
            Monitor.Enter(this);
            try {
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }
                __CogPointMarkerEdit_SinkHelper helper = new __CogPointMarkerEdit_SinkHelper();
                int Cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out Cookie);
                // Keeping the cookie on the helper lets remove_Change and Dispose undo exactly
                // this subscription.
                helper.m_dwCookie = Cookie;
                helper.m_ChangeDelegate = (__CogPointMarkerEdit_ChangeEventHandler) NewSink;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        public void remove_Change(__CogPointMarkerEdit_ChangeEventHandler OldSink) {
            Monitor.Enter(this);
            try {
                // With no list, nothing is subscribed, so the call is a no-op.
                if (this.m_aEventSinkHelpers != null) {
                    int num = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < num; i++) {
                        __CogPointMarkerEdit_SinkHelper helper = (__CogPointMarkerEdit_SinkHelper) this.m_aEventSinkHelpers[i];
                        if (((helper.m_ChangeDelegate != null) && helper.m_ChangeDelegate.Equals(OldSink)) == true) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The count was read before RemoveAt, so 1 means the last helper is
                            // gone. Both fields are cleared, and the next add_Change calls Init
                            // again.
                            if (num <= 1) {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Stops after one match, so indexes shifted by RemoveAt are not
                            // visited.
                            break;
                        }
                    }
                }
            }
            finally {
                Monitor.Exit(this);
            }
        }

        public __CogPointMarkerEdit_EventProvider(object ConnectionPoint) {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) ConnectionPoint;
        }

        public void Dispose() {
            // Unadvises every remaining cookie under the same monitor as add_Change and
            // remove_Change. It does nothing once the connection point is null.
            lock (this) { if (m_ConnectionPoint != null) { foreach (__CogPointMarkerEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            GC.SuppressFinalize(this);
        }
    }
}
