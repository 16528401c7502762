namespace Cognex.VisionPro.Interop
{
using Cognex;
using Cognex.VisionPro;
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
internal sealed partial class __CogFitCircleEdit_EventProvider : __CogFitCircleEdit_Event, IDisposable
{
    // Reference to the connection point container.
    private IConnectionPointContainer m_ConnectionPointContainer;
    // Array of connections. This is a set of connections for a given
    // event interface that this connection point manages.
    private System.Collections.ArrayList m_aEventSinkHelpers;
    // Reference to the connection point that manages the connections for
    // the event interface whose ID we received.
    private IConnectionPoint m_ConnectionPoint;
    // Save a reference to the connection point and initialize the client.
    private void Init()
    {
        // Get the connection point for the events this interface supports.
        IConnectionPoint CP;
        // This is the ID of the event interface. Guid(byte[]) requires exactly 16 bytes.
        Guid Guid = new Guid(new byte[] {0x0, 0xe1, 0xfe, 0xcb, 0xcc, 0x74, 0x98, 0x4c, 0xac, 0x58, 0xbb, 0x75, 0x76, 0x14, 0x20, 0x24});
        m_ConnectionPointContainer.FindConnectionPoint(ref Guid, out CP);
        m_ConnectionPoint = CP;
        // Initialize the event sinks collection.
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    // Called by the client to start receiving event notifications.
    public void add_Resize(__CogFitCircleEdit_ResizeEventHandler a_Handler)
    {
        System.Threading.Monitor.Enter(this);
        try
        {
            if (m_ConnectionPoint == null)
            {
                // Initialize the connection if this is the first event sink being added.
                Init();
            }
            // Each add gets its own sink. The same handler added twice is advised twice, and each
            // remove drops only the first match.
            __CogFitCircleEdit_SinkHelper SinkHelper = new __CogFitCircleEdit_SinkHelper();
            int cookie = 0;
            // Advise runs before the sink is stored, so if it throws, nothing is added. The cookie
            // is what Unadvise needs later.
            m_ConnectionPoint.Advise(SinkHelper, out cookie);
            SinkHelper.m_dwCookie = cookie;
            SinkHelper.m_ResizeDelegate = a_Handler;
            m_aEventSinkHelpers.Add(SinkHelper);
        }
        finally
        {
            System.Threading.Monitor.Exit(this);
        }
    }
    // Called by the client to stop receiving event notifications.
    public void remove_Resize(__CogFitCircleEdit_ResizeEventHandler a_Handler)
    {
        System.Threading.Monitor.Enter(this);
        try
        {
            // This is null before the first add and after the last remove. Removing a handler that
            // was never added does nothing.
            if (m_aEventSinkHelpers != null)
            {
                 // Count is taken before any removal. This is only safe because the loop breaks
                 // right after RemoveAt.
                 int Count = m_aEventSinkHelpers.Count;
                 for (int i = 0; i < Count; i++)
                 {
                    // Retrieve the sink from the array.
                    __CogFitCircleEdit_SinkHelper SinkHelper = (__CogFitCircleEdit_SinkHelper) m_aEventSinkHelpers[i];
                    if (SinkHelper.m_ResizeDelegate != null && SinkHelper.m_ResizeDelegate.Equals(a_Handler))
                    {
                        // Remove this sink from the array of sinks.
                        m_aEventSinkHelpers.RemoveAt(i);
                        // Tell the connection point to stop firing events on the sink.
                        m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                        // If this is the last sink, release the connection point.
                        if (Count == 1)
                        {
                            // Count was read before RemoveAt, so 1 means the list is now empty.
                            // Nulling both fields makes the next add_Resize call Init again.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        // Exit the loop
                        break;
                    }
                }
            }
        }
        finally
        {
            System.Threading.Monitor.Exit(this);
        }
    }
    public __CogFitCircleEdit_EventProvider(Object objectWithEvents)
    {
        // The cast throws here if the object is not a connection point container.
        m_ConnectionPointContainer = (IConnectionPointContainer) objectWithEvents;
    }
    // IDispose implementation to clean up.
    public void Dispose()
    {
        lock (this) { if (m_ConnectionPoint != null) { foreach (__CogFitCircleEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
        GC.SuppressFinalize(this);
    }
}
} // END Cognex.VisionPro.Interop
