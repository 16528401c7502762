/*
 * Maps the Dragging and DraggingStopped notifications of a COM connection point onto .NET event
 * accessors. Each add builds an ICogGraphicInteractiveEvents_SinkHelper with only the matching
 * delegate set, advises it, and keeps it in a single list shared by both events. The source
 * invokes both methods on every advised helper, and a helper forwards only when its delegate for
 * that method is non-null, so each handler receives only its own event with the dragged object.
 * The connection point is acquired on the first add and released when the shared list empties or
 * on Dispose. Each accessor locks the provider.
 */
namespace Cognex.VisionPro.Interop
{
using System;
using System.Runtime.InteropServices;
using System.Collections;

internal sealed partial class ICogGraphicInteractiveEvents_EventProvider :
    ICogGraphicInteractiveEvents_Event, IDisposable
{
    /// <summary>
    /// Held weakly so the provider does not prolong the container's life. It is dereferenced only
    /// by Init.
    /// </summary>
    private System.WeakReference m_wkConnectionPointContainer;
    private ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// Doubles as the connected flag: both add accessors call Init when it is null. The last remove
    /// and Dispose set it back to null.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    private void Init()
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPoint pcp;
        pcp = null;

        System.Guid refiid = new System.Guid(new byte[] { 0x13, 0xbb, 0x89, 0xf6, 0x27, 0xef, 0xef, 0x41, 0xae, 0x11, 0x4d, 0xf1, 0x7a, 0xc1, 0xa, 0xa0 });
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pCPContainer;
        pCPContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target;

        // Finds the connection point whose interface ID is refiid. If the container has been
        // collected, Target is null here.
        pCPContainer.FindConnectionPoint(ref refiid, out pcp);

        m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pcp;
        m_aEventSinkHelpers = new ArrayList();
    }

    public void add_Dragging(ICogGraphicInteractiveEvents_DraggingEventHandler handler)
    {
        lock (this)
        {
            if (m_ConnectionPoint == null)
            {
                Init();
            }

            ICogGraphicInteractiveEvents_SinkHelper sinkHelper = new ICogGraphicInteractiveEvents_SinkHelper();
            int cookie = 0;
            // The cookie returned by Advise is what Unadvise needs to detach this particular
            // helper, so it is stored on the helper. Adding a delegate twice registers it twice.
            m_ConnectionPoint.Advise(sinkHelper, out cookie);

            sinkHelper.m_dwCookie = cookie;
            // Set the internal data member equal to the delegate passed in.
            sinkHelper.m_DraggingDelegate = handler;
            m_aEventSinkHelpers.Add(sinkHelper);
        }
    }

    public void remove_Dragging(ICogGraphicInteractiveEvents_DraggingEventHandler handler)
    {
        lock (this)
        {
            if (m_aEventSinkHelpers != null)
            {
                int cookie;
                ICogGraphicInteractiveEvents_SinkHelper sinkHelper;
                // Counts Dragging and DraggingStopped helpers alike, because they share one list.
                // Removing the last Dragging handler therefore releases the connection point only
                // if no DraggingStopped helper remains.
                int helperCount = m_aEventSinkHelpers.Count;
                for (int i = 0; i < helperCount; i++)
                {
                    sinkHelper = (ICogGraphicInteractiveEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // Find the helper for the method being removed.
                    if (sinkHelper.m_DraggingDelegate != null &&
                       (sinkHelper.m_DraggingDelegate.Equals(handler) == true))
                    {
                        // Found it!
                        m_aEventSinkHelpers.RemoveAt(i);
                        cookie = sinkHelper.m_dwCookie;
                        // Unadvise comes before the possible release below, because it needs the
                        // live connection point.
                        m_ConnectionPoint.Unadvise(cookie);

                        // Remove the connection point if we've removed
                        // all of the helpers.
                        if (helperCount <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
    }

    public void add_DraggingStopped(ICogGraphicInteractiveEvents_DraggingStoppedEventHandler handler)
    {
        lock (this)
        {
            if (m_ConnectionPoint == null)
            {
                Init();
            }

            ICogGraphicInteractiveEvents_SinkHelper sinkHelper = new ICogGraphicInteractiveEvents_SinkHelper();
            int cookie = 0;
            // Gets its own helper and cookie even if Dragging helpers exist. Because its Dragging
            // delegate is null, it ignores Dragging calls.
            m_ConnectionPoint.Advise(sinkHelper, out cookie);

            sinkHelper.m_dwCookie = cookie;
            // Set the internal data member equal to the delegate passed in.
            sinkHelper.m_DraggingStoppedDelegate = handler;
            m_aEventSinkHelpers.Add(sinkHelper);
        }
    }

    public void remove_DraggingStopped(ICogGraphicInteractiveEvents_DraggingStoppedEventHandler handler)
    {
        lock (this)
        {
            if (m_aEventSinkHelpers != null)
            {
                int cookie;
                ICogGraphicInteractiveEvents_SinkHelper sinkHelper;
                // Example: one Dragging helper and one DraggingStopped helper give a count of 2,
                // so this removal only unadvises. A following removal of the Dragging handler sees
                // 1 and releases the connection point. An unmatched handler, or a null list,
                // changes nothing.
                int helperCount = m_aEventSinkHelpers.Count;
                for (int i = 0; i < helperCount; i++)
                {
                    sinkHelper = (ICogGraphicInteractiveEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // Find the helper for the method being removed.
                    if (sinkHelper.m_DraggingStoppedDelegate != null &&
                       (sinkHelper.m_DraggingStoppedDelegate.Equals(handler) == true))
                    {
                        // Found it!
                        m_aEventSinkHelpers.RemoveAt(i);
                        cookie = sinkHelper.m_dwCookie;
                        m_ConnectionPoint.Unadvise(cookie);

                        // Remove the connection point if we've removed
                        // all of the helpers.
                        if (helperCount <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
    }

    // Constructor
    public ICogGraphicInteractiveEvents_EventProvider(Object connectionPointContainer)
    {
        m_wkConnectionPointContainer =
            new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer, false);
    }

    public void Dispose()
    {
        // Unadvises all helpers of both events, then releases the connection point and clears both
        // fields. A second call does nothing.
        lock (this) { if (m_ConnectionPoint != null) { foreach (ICogGraphicInteractiveEvents_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
        System.GC.SuppressFinalize(this);
    }

}
}
