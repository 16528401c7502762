/*
 * Maps a COM connection point's Change events onto .NET delegates through advised sink helpers.
 * The constructor saves the connection-point container. The first add_Change calls Init to obtain
 * the connection point. Each add advises a new helper and keeps its cookie so it can be unadvised
 * later. remove_Change undoes one subscription and releases the connection when none remain.
 * Dispose undoes all of them. add_Change, remove_Change and Dispose all serialize on the instance
 * lock.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Threading;

    internal sealed class __CogEllipticalArcEdit_EventProvider : __CogEllipticalArcEdit_Event, IDisposable {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first add_Change and again after the last removal or Dispose. add_Change
        /// reconnects through Init whenever it finds null here.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            Guid g = new Guid(new byte[] { 
                220, 0x74, 0x49, 0x91, 0x17, 0xd3, 0xbb, 70, 0x89, 0x99, 0x91, 0xa5, 150, 0x44, 0xcc, 0xf5
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) pCP;
            // Created together with the connection point, so the two fields are either both set or
            // both null.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_Change(__CogEllipticalArcEdit_ChangeEventHandler NewSink) {
            Monitor.Enter(this);
            try {
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }
                __CogEllipticalArcEdit_SinkHelper helper = new __CogEllipticalArcEdit_SinkHelper();
                int Cookie = 0;
                // If Advise throws, the finally releases the lock and no helper is recorded.
                // Otherwise the returned cookie is stored before the helper is listed.
                this.m_ConnectionPoint.Advise(helper, out Cookie);
                helper.m_dwCookie = Cookie;
                helper.m_ChangeDelegate = (__CogEllipticalArcEdit_ChangeEventHandler) NewSink;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        public void remove_Change(__CogEllipticalArcEdit_ChangeEventHandler OldSink) {
            Monitor.Enter(this);
            try {
                // A null list means nothing is subscribed, so the call returns without touching
                // the connection point.
                if (this.m_aEventSinkHelpers != null) {
                    int num = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < num; i++) {
                        __CogEllipticalArcEdit_SinkHelper helper = (__CogEllipticalArcEdit_SinkHelper) this.m_aEventSinkHelpers[i];
                        if (((helper.m_ChangeDelegate != null) && helper.m_ChangeDelegate.Equals(OldSink)) == true) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The count was taken before RemoveAt, so 1 means the removed helper
                            // was the last. Releasing here lets the next add_Change connect afresh
                            // through Init.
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

        public __CogEllipticalArcEdit_EventProvider(object ConnectionPoint) {
            // Only stores the container. The cast throws InvalidCastException if the object does
            // not expose that interface.
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) ConnectionPoint;
        }

        public void Dispose() {
            // Takes the same lock as add_Change and remove_Change and unadvises every helper still
            // listed. A null connection point makes repeat calls do nothing.
            lock (this) { if (m_ConnectionPoint != null) { foreach (__CogEllipticalArcEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            GC.SuppressFinalize(this);
        }
    }
}
