/*
 * Routes the MovePart notification from a COM connection point to .NET delegates. Each add wraps
 * the handler in a new ICogAcqMovePartEvent_SinkHelper, advises it, and records its cookie in a
 * list. The source calls MovePart on each helper, and the helper passes State and PartSize to its
 * delegate. The connection point is obtained when the first handler arrives and released when the
 * last handler leaves or on Dispose. All of these paths lock the provider instance.
 */
namespace Cognex.VisionPro.Interop
{
using System;
using System.Runtime.InteropServices;
using System.Collections;

internal sealed partial class ICogAcqMovePartEvent_EventProvider :
    ICogAcqMovePartEvent_Event, IDisposable
{
    /// <summary>
    /// Weak, so this provider alone does not keep the container alive. It is read only when a
    /// connection point has to be looked up.
    /// </summary>
    private System.WeakReference m_wkConnectionPointContainer;
    private ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// Its null value marks the provider as not connected. Init sets it, and the last remove or
    /// Dispose clears it.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    private void Init()
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPoint pcp;
        pcp = null;

        System.Guid refiid = new System.Guid(new byte[] { 0x50, 0xe2, 0x35, 0x3e, 0x3e, 0x6d, 0xd3, 0x11, 0x85, 0x12, 0x0, 0x60, 0x8, 0x2e, 0xb7, 0xe8 });
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pCPContainer;
        pCPContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target;

        // Obtains the connection point for the interface ID built above. The container must still
        // be reachable here, or Target returns null.
        pCPContainer.FindConnectionPoint(ref refiid, out pcp);

        m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pcp;
        m_aEventSinkHelpers = new ArrayList();
    }

    public void add_MovePart(ICogAcqMovePartEvent_MovePartEventHandler handler)
    {
        lock (this)
        {
            if (m_ConnectionPoint == null)
            {
                Init();
            }

            ICogAcqMovePartEvent_SinkHelper sinkHelper = new ICogAcqMovePartEvent_SinkHelper();
            int cookie = 0;
            // The cookie identifies this one registration to Unadvise. The same delegate added
            // twice yields two helpers, each with its own cookie.
            m_ConnectionPoint.Advise(sinkHelper, out cookie);

            sinkHelper.m_dwCookie = cookie;
            // Set the internal data member equal to the delegate passed in.
            sinkHelper.m_MovePartDelegate = handler;
            m_aEventSinkHelpers.Add(sinkHelper);
        }
    }

    public void remove_MovePart(ICogAcqMovePartEvent_MovePartEventHandler handler)
    {
        lock (this)
        {
            if (m_aEventSinkHelpers != null)
            {
                int cookie;
                ICogAcqMovePartEvent_SinkHelper sinkHelper;
                // Captured before RemoveAt, so a count of 1 means the matching helper is the last
                // one and the connection point is released with it. Example: with three helpers,
                // the remaining helpers are 2 and then 1, and the third remove releases the
                // connection point. Only the first matching helper is removed, and if nothing
                // matches, nothing changes.
                int helperCount = m_aEventSinkHelpers.Count;
                for (int i = 0; i < helperCount; i++)
                {
                    sinkHelper = (ICogAcqMovePartEvent_SinkHelper)m_aEventSinkHelpers[i];
                    // Find the helper for the method being removed.
                    if (sinkHelper.m_MovePartDelegate != null &&
                       (sinkHelper.m_MovePartDelegate.Equals(handler) == true))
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
    public ICogAcqMovePartEvent_EventProvider(Object connectionPointContainer)
    {
        m_wkConnectionPointContainer =
            new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer, false);
    }

    public void Dispose()
    {
        // Unadvises each stored cookie, then releases the connection point and clears both fields.
        // Once both fields are null, a repeat call is a no-op.
        lock (this) { if (m_ConnectionPoint != null) { foreach (ICogAcqMovePartEvent_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
        System.GC.SuppressFinalize(this);
    }

}
}
