/*
 * Bridges a COM connection point to .NET subscriptions for a Resize event. The connection point is
 * looked up from the container on first subscription. Each added handler gets its own sink helper
 * advised on that point, and the helper keeps the returned cookie so removal or Dispose can
 * unadvise it. Removing the last sink, or calling Dispose, releases the connection point and
 * clears the list, so a later add looks it up again. All changes happen under a lock on the
 * instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Interop
{
    internal sealed partial class __CogIPAddEdit_EventProvider : __CogIPAddEdit_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // This identifies the event interface passed to FindConnectionPoint. Each fresh lookup
            // starts with an empty sink list.
            Guid CLSID___CogIPAddEdit_Event = new Guid(new byte[] { 0xf6, 0xb1, 0xb0, 0xa0, 0x61, 0x5a, 0x13, 0x47, 0xa5, 0x22, 0x85, 0x6a, 0x34, 0x6a, 0x27, 0xa6 });

            m_ConnectionPointContainer.FindConnectionPoint(ref CLSID___CogIPAddEdit_Event, out pCP);
            m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_Resize(__CogIPAddEdit_ResizeEventHandler handler)
        {
            int cookie;

            lock (this)
            {
                // Null means either never initialized or released after the last removal, so Init
                // runs again in both cases.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                __CogIPAddEdit_SinkHelper helper = new __CogIPAddEdit_SinkHelper();
                // Advise registers the helper as a sink. The cookie it returns is what Unadvise
                // needs to drop this exact subscription.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ResizeDelegate = handler;
                m_aEventSinkHelpers.Add(helper);            
            }
        }

        public void remove_Resize(__CogIPAddEdit_ResizeEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    // cnt is read before RemoveAt, so cnt == 1 below means the list has just
                    // become empty. Only the first helper whose delegate equals the handler is
                    // removed.
                    int cnt = m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; index < cnt; index++)
                    {
                        __CogIPAddEdit_SinkHelper helper = (__CogIPAddEdit_SinkHelper)m_aEventSinkHelpers[index];
                        if (helper.m_ResizeDelegate != null && helper.m_ResizeDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        public __CogIPAddEdit_EventProvider(object pContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer;
        }

        public void Dispose()
        {
            // Unadvises every remaining sink, then releases the connection point. Setting it to
            // null makes a second Dispose do nothing.
            lock (this) { if (m_ConnectionPoint != null) { foreach (__CogIPAddEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            System.GC.SuppressFinalize(this);
        }
    }

}
