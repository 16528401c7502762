/*
 * Presents the LowToHigh and HighToLow notifications of a COM connection point as .NET events.
 * Each add creates an ICogInputLineEvents_SinkHelper with only the delegate for that event set,
 * advises it, and stores it with its cookie in one list shared by both events. Because the source
 * calls both methods on every helper, a helper's null delegate filters out the event it was not
 * created for. The connection point is found on the first add and released once the shared list
 * empties or in Dispose. Each accessor locks the provider instance.
 */
namespace Cognex.VisionPro.Interop
{
using System;
using System.Runtime.InteropServices;
using System.Collections;

internal sealed partial class ICogInputLineEvents_EventProvider :
    ICogInputLineEvents_Event, IDisposable
{
    /// <summary>
    /// Weak, so the provider does not keep the container alive. Only Init reads Target.
    /// </summary>
    private System.WeakReference m_wkConnectionPointContainer;
    private ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// Null before the first add and after the last remove or Dispose. Both add accessors call Init
    /// when it is null.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    private void Init()
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPoint pcp;
        pcp = null;

        System.Guid refiid = new System.Guid(new byte[] { 0xcc, 0x62, 0x8a, 0x2e, 0x53, 0x93, 0xd5, 0x11, 0xbf, 0xa1, 0x0, 0x60, 0x8, 0xbe, 0x10, 0x19 });
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pCPContainer;
        pCPContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target;

        // Obtains the connection point for the interface ID in refiid. The container must still be
        // alive, as Target is null after it has been collected.
        pCPContainer.FindConnectionPoint(ref refiid, out pcp);

        m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pcp;
        m_aEventSinkHelpers = new ArrayList();
    }

    public void add_LowToHigh(ICogInputLineEvents_LowToHighEventHandler handler)
    {
        lock (this)
        {
            if (m_ConnectionPoint == null)
            {
                Init();
            }

            ICogInputLineEvents_SinkHelper sinkHelper = new ICogInputLineEvents_SinkHelper();
            int cookie = 0;
            // The stored cookie lets Unadvise detach exactly this helper. The same delegate added
            // twice gives two helpers and two cookies.
            m_ConnectionPoint.Advise(sinkHelper, out cookie);

            sinkHelper.m_dwCookie = cookie;
            // Set the internal data member equal to the delegate passed in.
            sinkHelper.m_LowToHighDelegate = handler;
            m_aEventSinkHelpers.Add(sinkHelper);
        }
    }

    public void remove_LowToHigh(ICogInputLineEvents_LowToHighEventHandler handler)
    {
        lock (this)
        {
            if (m_aEventSinkHelpers != null)
            {
                int cookie;
                ICogInputLineEvents_SinkHelper sinkHelper;
                // One list serves both events, so this count includes HighToLow helpers. The
                // connection point is released only when the helper being removed is the last of
                // either kind.
                int helperCount = m_aEventSinkHelpers.Count;
                for (int i = 0; i < helperCount; i++)
                {
                    sinkHelper = (ICogInputLineEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // Find the helper for the method being removed.
                    if (sinkHelper.m_LowToHighDelegate != null &&
                       (sinkHelper.m_LowToHighDelegate.Equals(handler) == true))
                    {
                        // Found it!
                        m_aEventSinkHelpers.RemoveAt(i);
                        cookie = sinkHelper.m_dwCookie;
                        // Must run while m_ConnectionPoint is still held, before the possible
                        // release below.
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

    public void add_HighToLow(ICogInputLineEvents_HighToLowEventHandler handler)
    {
        lock (this)
        {
            if (m_ConnectionPoint == null)
            {
                Init();
            }

            ICogInputLineEvents_SinkHelper sinkHelper = new ICogInputLineEvents_SinkHelper();
            int cookie = 0;
            // Each HighToLow handler gets a helper of its own. Because that helper's LowToHigh
            // delegate is null, it ignores LowToHigh calls.
            m_ConnectionPoint.Advise(sinkHelper, out cookie);

            sinkHelper.m_dwCookie = cookie;
            // Set the internal data member equal to the delegate passed in.
            sinkHelper.m_HighToLowDelegate = handler;
            m_aEventSinkHelpers.Add(sinkHelper);
        }
    }

    public void remove_HighToLow(ICogInputLineEvents_HighToLowEventHandler handler)
    {
        lock (this)
        {
            if (m_aEventSinkHelpers != null)
            {
                int cookie;
                ICogInputLineEvents_SinkHelper sinkHelper;
                // Example: with one LowToHigh helper and one HighToLow helper the count is 2, so
                // removing the HighToLow handler only unadvises it. Removing the LowToHigh handler
                // afterwards sees 1 and releases the connection point. Only the first delegate
                // that Equals the handler is removed.
                int helperCount = m_aEventSinkHelpers.Count;
                for (int i = 0; i < helperCount; i++)
                {
                    sinkHelper = (ICogInputLineEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // Find the helper for the method being removed.
                    if (sinkHelper.m_HighToLowDelegate != null &&
                       (sinkHelper.m_HighToLowDelegate.Equals(handler) == true))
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
    public ICogInputLineEvents_EventProvider(Object connectionPointContainer)
    {
        m_wkConnectionPointContainer =
            new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer, false);
    }

    public void Dispose()
    {
        // Unadvises each remaining helper of both events, then releases the connection point.
        // Repeated calls do nothing, and a later add reconnects through Init.
        lock (this) { if (m_ConnectionPoint != null) { foreach (ICogInputLineEvents_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
        System.GC.SuppressFinalize(this);
    }

}
}
