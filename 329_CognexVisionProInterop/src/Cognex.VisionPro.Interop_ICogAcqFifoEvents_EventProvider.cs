/*
 * Exposes the Change and Flushed notifications of a COM connection point as .NET event accessors.
 * Each add creates an ICogAcqFifoEvents_SinkHelper with only one of its two delegates set, advises
 * it, and stores it in one list shared by both events. The source calls Change or Flushed on every
 * advised helper, and a helper forwards the call only if its delegate for that notification is
 * set. The connection point is found on the first add and released when the shared list empties or
 * on Dispose. Each accessor locks the provider instance.
 */
namespace Cognex.VisionPro.Interop
{
using System;
using System.Runtime.InteropServices;
using System.Collections;

internal sealed partial class ICogAcqFifoEvents_EventProvider :
    ICogAcqFifoEvents_Event, IDisposable
{
    /// <summary>
    /// A weak reference, so the provider does not extend the container's lifetime. It is
    /// dereferenced only in Init.
    /// </summary>
    private System.WeakReference m_wkConnectionPointContainer;
    private ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// Null until the first add and again after the last remove or Dispose. Both add accessors
    /// treat that null as the signal to call Init.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    private void Init()
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPoint pcp;
        pcp = null;

        System.Guid refiid = new System.Guid(new byte[] { 0x42, 0x4f, 0xce, 0x5b, 0xb0, 0x3a, 0xcb, 0x4a, 0x84, 0x31, 0x54, 0xb0, 0xff, 0x5f, 0xde, 0xaf });
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pCPContainer;
        pCPContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target;

        // Finds the connection point for the interface ID in refiid. If the container has already
        // been collected, Target gives null at this point.
        pCPContainer.FindConnectionPoint(ref refiid, out pcp);

        m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pcp;
        m_aEventSinkHelpers = new ArrayList();
    }

    public void add_Change(ICogAcqFifoEvents_ChangeEventHandler handler)
    {
        lock (this)
        {
            if (m_ConnectionPoint == null)
            {
                Init();
            }

            ICogAcqFifoEvents_SinkHelper sinkHelper = new ICogAcqFifoEvents_SinkHelper();
            int cookie = 0;
            // Unadvise later needs this cookie to detach exactly this helper, so it is kept on the
            // helper.
            m_ConnectionPoint.Advise(sinkHelper, out cookie);

            sinkHelper.m_dwCookie = cookie;
            // Set the internal data member equal to the delegate passed in.
            sinkHelper.m_ChangeDelegate = handler;
            m_aEventSinkHelpers.Add(sinkHelper);
        }
    }

    public void remove_Change(ICogAcqFifoEvents_ChangeEventHandler handler)
    {
        lock (this)
        {
            if (m_aEventSinkHelpers != null)
            {
                int cookie;
                ICogAcqFifoEvents_SinkHelper sinkHelper;
                // The list holds Change and Flushed helpers together, so this count covers both
                // events. Removing the last Change handler while a Flushed handler remains
                // therefore leaves the connection point open.
                int helperCount = m_aEventSinkHelpers.Count;
                for (int i = 0; i < helperCount; i++)
                {
                    sinkHelper = (ICogAcqFifoEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // Find the helper for the method being removed.
                    if (sinkHelper.m_ChangeDelegate != null &&
                       (sinkHelper.m_ChangeDelegate.Equals(handler) == true))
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

    public void add_Flushed(ICogAcqFifoEvents_FlushedEventHandler handler)
    {
        lock (this)
        {
            if (m_ConnectionPoint == null)
            {
                Init();
            }

            ICogAcqFifoEvents_SinkHelper sinkHelper = new ICogAcqFifoEvents_SinkHelper();
            int cookie = 0;
            // A Flushed handler gets its own helper even when Change helpers already exist.
            // Because that helper's Change delegate is null, it ignores Change calls.
            m_ConnectionPoint.Advise(sinkHelper, out cookie);

            sinkHelper.m_dwCookie = cookie;
            // Set the internal data member equal to the delegate passed in.
            sinkHelper.m_FlushedDelegate = handler;
            m_aEventSinkHelpers.Add(sinkHelper);
        }
    }

    public void remove_Flushed(ICogAcqFifoEvents_FlushedEventHandler handler)
    {
        lock (this)
        {
            if (m_aEventSinkHelpers != null)
            {
                int cookie;
                ICogAcqFifoEvents_SinkHelper sinkHelper;
                // Example: with one Change helper and one Flushed helper the count is 2, so
                // removing the Flushed handler only unadvises it. Removing the Change handler next
                // sees a count of 1 and releases the connection point. A handler that is not in
                // the list leaves everything unchanged.
                int helperCount = m_aEventSinkHelpers.Count;
                for (int i = 0; i < helperCount; i++)
                {
                    sinkHelper = (ICogAcqFifoEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // Find the helper for the method being removed.
                    if (sinkHelper.m_FlushedDelegate != null &&
                       (sinkHelper.m_FlushedDelegate.Equals(handler) == true))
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
    public ICogAcqFifoEvents_EventProvider(Object connectionPointContainer)
    {
        m_wkConnectionPointContainer =
            new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer, false);
    }

    public void Dispose()
    {
        // Unadvises every remaining helper of either event, then releases the connection point.
        // Calling it again does nothing, because m_ConnectionPoint is already null.
        lock (this) { if (m_ConnectionPoint != null) { foreach (ICogAcqFifoEvents_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
        System.GC.SuppressFinalize(this);
    }

}
}
