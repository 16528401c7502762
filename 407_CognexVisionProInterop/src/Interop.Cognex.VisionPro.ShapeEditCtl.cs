/*
 * Connects a COM object's connection-point events to .NET Change handlers. The constructor keeps
 * the object's connection-point container. The first add_Change looks up the connection point, and
 * each add advises a new sink helper that holds the handler and its cookie. remove_Change
 * unadvises one matching helper, and Dispose unadvises the rest. All three take the lock on the
 * provider instance itself.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Threading;

    internal sealed class __CogCircleEdit_EventProvider : __CogCircleEdit_Event, IDisposable {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no connection is held, so add_Change runs Init first and Dispose skips all
        /// cleanup.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            Guid g = new Guid(new byte[] { 0x4f, 0x3d, 0x34, 150, 0xd3, 0xdf, 0xac, 70, 0xa9, 0x47, 0x94, 0xce, 0x15, 0x71, 0x4e, 0xdd });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) pCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_Change(__CogCircleEdit_ChangeEventHandler NewSink) {
            Monitor.Enter(this);
            try {
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }
                __CogCircleEdit_SinkHelper helper = new __CogCircleEdit_SinkHelper();
                int Cookie = 0;
                // The cookie from Advise is the only key Unadvise accepts, so it is kept on the
                // helper. The helper joins the list only after Advise returns, so a throwing
                // Advise adds nothing.
                this.m_ConnectionPoint.Advise(helper, out Cookie);
                helper.m_dwCookie = Cookie;
                helper.m_ChangeDelegate = (__CogCircleEdit_ChangeEventHandler) NewSink;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        public void remove_Change(__CogCircleEdit_ChangeEventHandler OldSink) {
            Monitor.Enter(this);
            try {
                if (this.m_aEventSinkHelpers != null) {
                    int num = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < num; i++) {
                        __CogCircleEdit_SinkHelper helper = (__CogCircleEdit_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Delegate equality picks the first matching subscription, so a handler
                        // added twice needs two removals.
                        if (((helper.m_ChangeDelegate != null) && helper.m_ChangeDelegate.Equals(OldSink)) == true) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // num was counted before RemoveAt, so 1 means the list is now empty.
                            // With two handlers, the second removal releases the connection point,
                            // and the next add_Change runs Init again.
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

        public __CogCircleEdit_EventProvider(object ConnectionPoint) {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) ConnectionPoint;
        }

        public void Dispose() {
            // Runs under the same monitor as add_Change and remove_Change and unadvises every
            // remaining cookie. After the last removal or a second Dispose, the null connection
            // point makes it do nothing.
            lock (this) { if (m_ConnectionPoint != null) { foreach (__CogCircleEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            GC.SuppressFinalize(this);
        }
    }
}
