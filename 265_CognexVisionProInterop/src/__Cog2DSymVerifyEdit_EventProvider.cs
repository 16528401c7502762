/*
 * Routes COM connection-point events from the verify edit control to .NET Resize delegates. Each
 * added delegate gets its own sink helper. That helper is advised on a connection point that is
 * found lazily on the first add. The returned cookie is kept in the helper so that a remove or
 * Dispose can unadvise it. The helper list and the connection point share a lock on this instance,
 * and they are created together and cleared together.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed partial class __Cog2DSymVerifyEdit_EventProvider : __Cog2DSymVerifyEdit_Event, IDisposable
    {
        /// <summary>
        /// Holds one sink helper per advised delegate. It is null until the first add, and null
        /// again after the last remove or Dispose.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        private IConnectionPointContainer m_ConnectionPointContainer;

        public __Cog2DSymVerifyEdit_EventProvider(object pUnk)
        {
            // The cast throws InvalidCastException if the object does not expose connection
            // points.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) pUnk;
        }

        public void add_Resize(__Cog2DSymVerifyEdit_ResizeEventHandler pDelegate)
        {
            Monitor.Enter(this);
            try
            {
                // The connection point and list are created on the first add, and again after an
                // earlier release.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __Cog2DSymVerifyEdit_SinkHelper helper = new __Cog2DSymVerifyEdit_SinkHelper();
                int cookie = 0;
                // If Advise throws, the helper is never added to the list, so nothing is left to
                // unadvise.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ResizeDelegate = pDelegate;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void Dispose()
        {
            // Unadvises every remaining sink and releases the connection point. This is skipped
            // when nothing is advised.
            lock (this) { if (m_ConnectionPoint != null) { foreach (__Cog2DSymVerifyEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            GC.SuppressFinalize(this);
        }

        private void Init()
        {
            IConnectionPoint ppCP = null;
            // Interface ID of the event source whose connection point is requested.
            Guid guid = new Guid(new byte[] { 0xc2, 240, 0x5e, 3, 0x23, 0x2a, 0x38, 0x4c, 0x84, 0x25, 0x25, 0xc6, 0xfd, 0xad, 0xd0, 0xa7 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out ppCP);
            this.m_ConnectionPoint = (IConnectionPoint) ppCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void remove_Resize(__Cog2DSymVerifyEdit_ResizeEventHandler pDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __Cog2DSymVerifyEdit_SinkHelper helper = (__Cog2DSymVerifyEdit_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Only the first matching helper is removed, so a delegate added twice
                        // needs two removals.
                        if ((helper.m_ResizeDelegate != null) && helper.m_ResizeDelegate.Equals(pDelegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The count was taken before RemoveAt, so 1 means the list is now
                            // empty. Both fields are then reset so the next add calls Init again.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
