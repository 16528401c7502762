/*
 * Connects Change handlers on the .NET side to a COM object's event connection point. The
 * constructor stores the container. add_Change connects on first use, advises one sink helper per
 * handler, and records the helper with its cookie. remove_Change finds the first helper with an
 * equal delegate, unadvises it by cookie, and releases the connection after the last one. Dispose
 * unadvises every helper that is left. All paths lock the instance.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Threading;

    internal sealed class __CogLineEdit_EventProvider : __CogLineEdit_Event, IDisposable {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Used as the connected flag: add_Change calls Init when it is null, and Dispose skips all
        /// cleanup in that case.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs under the caller's lock whenever no connection point is held, including after every
        /// handler has been removed.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            Guid g = new Guid(new byte[] { 150, 0x9a, 70, 0xd7, 2, 0x2e, 0x42, 70, 0x8e, 0xdb, 0x9c, 0xe7, 0xef, 0x47, 0xa5, 0xb3 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) pCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_Change(__CogLineEdit_ChangeEventHandler NewSink) {
            Monitor.Enter(this);
            try {
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }
                __CogLineEdit_SinkHelper helper = new __CogLineEdit_SinkHelper();
                int Cookie = 0;
                // Unadvise later needs exactly this cookie, so it is written onto the helper
                // before the helper is listed.
                this.m_ConnectionPoint.Advise(helper, out Cookie);
                helper.m_dwCookie = Cookie;
                helper.m_ChangeDelegate = (__CogLineEdit_ChangeEventHandler) NewSink;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        public void remove_Change(__CogLineEdit_ChangeEventHandler OldSink) {
            Monitor.Enter(this);
            try {
                if (this.m_aEventSinkHelpers != null) {
                    int num = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < num; i++) {
                        __CogLineEdit_SinkHelper helper = (__CogLineEdit_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Removes only the first helper whose delegate equals OldSink. The same
                        // handler added twice needs two calls.
                        if (((helper.m_ChangeDelegate != null) && helper.m_ChangeDelegate.Equals(OldSink)) == true) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // num predates RemoveAt, so a value of 1 means the list is now empty.
                            // For example, two adds followed by two removes release the connection
                            // on the second remove.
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

        public __CogLineEdit_EventProvider(object ConnectionPoint) {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) ConnectionPoint;
        }

        public void Dispose() {
            // Unadvises each listed cookie and releases the connection point under the shared
            // lock. With no connection held, it leaves everything as it is.
            lock (this) { if (m_ConnectionPoint != null) { foreach (__CogLineEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            GC.SuppressFinalize(this);
        }
    }
}
