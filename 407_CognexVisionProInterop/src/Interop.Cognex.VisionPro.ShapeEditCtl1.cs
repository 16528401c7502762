/*
 * Forwards Change notifications from a COM connection point to .NET delegates, with one advised
 * sink helper per delegate. Nothing connects until the first add_Change, which runs Init to find
 * the connection point through the container stored by the constructor. Each add advises a helper
 * and records it with its cookie. remove_Change unadvises the first equal delegate and drops the
 * connection once none remain, and Dispose unadvises whatever is left.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Threading;

    internal sealed class __CogCircularAnnSectEdit_EventProvider : __CogCircularAnnSectEdit_Event, IDisposable {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds helpers in subscription order. Init creates it, and it is set back to null
        /// together with the connection point.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only while add_Change holds the lock and no connection point exists, so it can
        /// run again after the last handler has been removed.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            Guid g = new Guid(new byte[] { 
                7, 0x76, 0x62, 0x85, 0x25, 0x41, 0xd7, 0x4f, 0x80, 0x22, 0x60, 0x61, 250, 0x2c, 0xf1, 0xde
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) pCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_Change(__CogCircularAnnSectEdit_ChangeEventHandler NewSink) {
            Monitor.Enter(this);
            try {
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }
                __CogCircularAnnSectEdit_SinkHelper helper = new __CogCircularAnnSectEdit_SinkHelper();
                int Cookie = 0;
                // Advise hands back the cookie that remove_Change and Dispose later pass to
                // Unadvise, so each helper carries its own.
                this.m_ConnectionPoint.Advise(helper, out Cookie);
                helper.m_dwCookie = Cookie;
                helper.m_ChangeDelegate = (__CogCircularAnnSectEdit_ChangeEventHandler) NewSink;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        public void remove_Change(__CogCircularAnnSectEdit_ChangeEventHandler OldSink) {
            Monitor.Enter(this);
            try {
                // A null list means nothing was ever added or everything was already removed, so
                // the call changes nothing.
                if (this.m_aEventSinkHelpers != null) {
                    int num = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < num; i++) {
                        __CogCircularAnnSectEdit_SinkHelper helper = (__CogCircularAnnSectEdit_SinkHelper) this.m_aEventSinkHelpers[i];
                        if (((helper.m_ChangeDelegate != null) && helper.m_ChangeDelegate.Equals(OldSink)) == true) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (num <= 1) {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Ends the scan at the first match, so the indexes shifted by RemoveAt
                            // are never read.
                            break;
                        }
                    }
                }
            }
            finally {
                Monitor.Exit(this);
            }
        }

        public __CogCircularAnnSectEdit_EventProvider(object ConnectionPoint) {
            // The cast asks the object for the container interface and throws InvalidCastException
            // if the object lacks it.
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) ConnectionPoint;
        }

        public void Dispose() {
            lock (this) { if (m_ConnectionPoint != null) { foreach (__CogCircularAnnSectEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            GC.SuppressFinalize(this);
        }
    }
}
