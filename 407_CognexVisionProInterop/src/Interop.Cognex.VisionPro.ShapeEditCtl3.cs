/*
 * Lets .NET code attach Change delegates to a COM object's connection-point events. The
 * constructor keeps the object as a connection-point container. On the first add_Change, Init
 * finds the connection point and creates the helper list. Each later add advises another sink
 * helper and stores its cookie. remove_Change unadvises the first helper with an equal delegate
 * and frees the connection when it was the last. Dispose unadvises all helpers under the same
 * instance lock.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Threading;

    internal sealed class __CogEllipseAnnSectEdit_EventProvider : __CogEllipseAnnSectEdit_Event, IDisposable {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One entry per successful add_Change. It is null before the first add and after the last
        /// remove or Dispose.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            Guid g = new Guid(new byte[] { 
                0x1d, 0xd7, 0x4b, 0x45, 0xd9, 0xfd, 0x4a, 0x49, 0xb2, 0x4a, 0x12, 0xc5, 0x56, 0x2d, 180, 0x95
             });
            // The lookup uses the interface ID built just above. A failing lookup throws before
            // either field is assigned, so the next add_Change tries again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) pCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_Change(__CogEllipseAnnSectEdit_ChangeEventHandler NewSink) {
            Monitor.Enter(this);
            try {
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }
                __CogEllipseAnnSectEdit_SinkHelper helper = new __CogEllipseAnnSectEdit_SinkHelper();
                int Cookie = 0;
                // Each add advises a new helper, even for a handler already present, so every
                // subscription has its own cookie.
                this.m_ConnectionPoint.Advise(helper, out Cookie);
                helper.m_dwCookie = Cookie;
                helper.m_ChangeDelegate = (__CogEllipseAnnSectEdit_ChangeEventHandler) NewSink;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        public void remove_Change(__CogEllipseAnnSectEdit_ChangeEventHandler OldSink) {
            Monitor.Enter(this);
            try {
                if (this.m_aEventSinkHelpers != null) {
                    int num = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < num; i++) {
                        __CogEllipseAnnSectEdit_SinkHelper helper = (__CogEllipseAnnSectEdit_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Delegate equality compares the handler as passed. Only the first equal
                        // entry is removed per call.
                        if (((helper.m_ChangeDelegate != null) && helper.m_ChangeDelegate.Equals(OldSink)) == true) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: one handler gives num of 1, so removing it releases the
                            // connection point and nulls both fields. With three handlers, the
                            // connection is kept until the third removal.
                            if (num <= 1) {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Leaves the loop right after RemoveAt, so the shifted indexes are
                            // never read.
                            break;
                        }
                    }
                }
            }
            finally {
                Monitor.Exit(this);
            }
        }

        public __CogEllipseAnnSectEdit_EventProvider(object ConnectionPoint) {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) ConnectionPoint;
        }

        public void Dispose() {
            // Unadvises each remaining cookie and releases the connection point. When nothing is
            // connected, as after the last removal or a second Dispose, it does nothing.
            lock (this) { if (m_ConnectionPoint != null) { foreach (__CogEllipseAnnSectEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            GC.SuppressFinalize(this);
        }
    }
}
