/*
 * Connects .NET handlers for the Complete notification to a COM connection point. Each added
 * handler gets its own ICogAcqCompleteEvent_SinkHelper, which is registered with Advise and kept
 * in a list together with the cookie Advise returned. The COM source then calls the helper, and
 * the helper forwards the call to its delegate. The connection point is looked up on the first add
 * and released again when the last helper is removed or on Dispose. Add, remove and Dispose all
 * lock on the provider instance.
 */
namespace Cognex.VisionPro.Interop
{
using System;
using System.Runtime.InteropServices;
using System.Collections;

internal sealed partial class ICogAcqCompleteEvent_EventProvider :
    ICogAcqCompleteEvent_Event, IDisposable
{
    /// <summary>
    /// Held weakly (trackResurrection false), so the provider does not keep the container alive.
    /// Only Init reads it, and only while m_ConnectionPoint is null.
    /// </summary>
    private System.WeakReference m_wkConnectionPointContainer;
    /// <summary>
    /// Null exactly when m_ConnectionPoint is null, because Init creates both and the last remove
    /// and Dispose clear both.
    /// </summary>
    private ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    private void Init()
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPoint pcp;
        pcp = null;

        System.Guid refiid = new System.Guid(new byte[] { 0xbb, 0x36, 0x56, 0xe1, 0x5f, 0xcc, 0xdf, 0x4f, 0x84, 0x44, 0x18, 0xd8, 0xff, 0x26, 0x76, 0x1a });
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pCPContainer;
        pCPContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target;

        // Looks up the connection point for the interface ID built from the byte array above. The
        // container must still be alive here, since Target is null once it has been collected.
        pCPContainer.FindConnectionPoint(ref refiid, out pcp);

        m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pcp;
        m_aEventSinkHelpers = new ArrayList();
    }

    public void add_Complete(ICogAcqCompleteEvent_CompleteEventHandler handler)
    {
        lock (this)
        {
            if (m_ConnectionPoint == null)
            {
                Init();
            }

            ICogAcqCompleteEvent_SinkHelper sinkHelper = new ICogAcqCompleteEvent_SinkHelper();
            int cookie = 0;
            // The cookie from Advise is the only key Unadvise accepts, so it is stored on the
            // helper. Adding the same delegate twice creates two helpers and two registrations.
            m_ConnectionPoint.Advise(sinkHelper, out cookie);

            sinkHelper.m_dwCookie = cookie;
            // Set the internal data member equal to the delegate passed in.
            sinkHelper.m_CompleteDelegate = handler;
            m_aEventSinkHelpers.Add(sinkHelper);
        }
    }

    public void remove_Complete(ICogAcqCompleteEvent_CompleteEventHandler handler)
    {
        lock (this)
        {
            if (m_aEventSinkHelpers != null)
            {
                int cookie;
                ICogAcqCompleteEvent_SinkHelper sinkHelper;
                // The count is taken before RemoveAt, so a value of 1 means the match is the last
                // helper. With two helpers, the first remove keeps the connection point and the
                // second releases it. Delegate Equals compares target and method, so a delegate
                // newly built from the same method still matches. Only the first match is removed,
                // and a handler that matches nothing changes nothing.
                int helperCount = m_aEventSinkHelpers.Count;
                for (int i = 0; i < helperCount; i++)
                {
                    sinkHelper = (ICogAcqCompleteEvent_SinkHelper)m_aEventSinkHelpers[i];
                    // Find the helper for the method being removed.
                    if (sinkHelper.m_CompleteDelegate != null &&
                       (sinkHelper.m_CompleteDelegate.Equals(handler) == true))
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
    public ICogAcqCompleteEvent_EventProvider(Object connectionPointContainer)
    {
        m_wkConnectionPointContainer =
            new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer, false);
    }

    public void Dispose()
    {
        // Unadvises every stored cookie before releasing the connection point. A second call finds
        // m_ConnectionPoint null and does nothing, while a later add runs Init again.
        lock (this) { if (m_ConnectionPoint != null) { foreach (ICogAcqCompleteEvent_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
        System.GC.SuppressFinalize(this);
    }

}
}
