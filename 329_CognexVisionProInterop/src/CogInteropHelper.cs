/*
 * Bridges COM connection-point events to .NET delegates for a coordinate space tree and for an
 * input line. A sink helper implements the COM event interface and forwards each incoming callback
 * to whichever delegate field it holds. The event provider creates one helper per subscribed
 * delegate, advises it on the container's connection point, and keeps it in a list together with
 * its cookie. The connection point is fetched lazily on the first subscription. It is released
 * when the last helper is removed or on Dispose, so a later subscription fetches it again. Every
 * add, remove and Dispose path in the provider locks on the provider instance.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    #region ICogCoordinateSpaceTreeEvents Event Support

    /// <summary>
    /// Sink registered with the COM connection point. The provider's add methods set one delegate
    /// field per instance. When the source raises an event on every advised sink, only sinks
    /// holding a delegate for that event forward it, and the rest return without doing anything.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ICogCoordinateSpaceTreeEvents_SinkHelper : Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents
    {
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise for this sink. The provider passes it back to
        /// Unadvise when the delegate is removed or the provider is disposed.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// One delegate field per event of the interface; a null field makes the matching callback
        /// a no-op.
        /// </summary>
        public Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_ChangeEventHandler m_ChangeDelegate;
        public Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SpaceAddedEventHandler m_SpaceAddedDelegate;
        public Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_TreeAddedEventHandler m_TreeAddedDelegate;
        public Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_NameChangedEventHandler m_NameChangedDelegate;
        public Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_TransformChangedEventHandler m_TransformChangedDelegate;
        public Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SubtreeDeletedEventHandler m_SubtreeDeletedDelegate;
        public Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SubtreeMovedEventHandler m_SubtreeMovedDelegate;

        /// <summary>
        /// Internal, so sinks are created from within this assembly. A sink starts with no cookie
        /// and no delegates until the provider fills them in right after Advise.
        /// </summary>
        internal ICogCoordinateSpaceTreeEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ChangeDelegate = null;
            m_SpaceAddedDelegate = null;
            m_TreeAddedDelegate = null;
            m_NameChangedDelegate = null;
            m_TransformChangedDelegate = null;
            m_SubtreeDeletedDelegate = null;
            m_SubtreeMovedDelegate = null;
        }

        /// <summary>
        /// Called by the COM source, which passes the three arguments unchanged to the Change
        /// delegate. The null check matters because sinks for other events share this method. It
        /// also matters because a callback can arrive between Advise and the delegate being
        /// assigned.
        /// </summary>
        public void Change(int A_1, object A_2, int A_3)
        {
            if (m_ChangeDelegate != null)
            {
                m_ChangeDelegate(A_1, A_2, A_3);
            }
        }

        /// <summary>
        /// Forwards the single string argument to the SpaceAdded delegate, if this sink carries
        /// one.
        /// </summary>
        public void SpaceAdded(string A_1)
        {
            if (m_SpaceAddedDelegate != null)
            {
                m_SpaceAddedDelegate(A_1);
            }
        }

        /// <summary>
        /// Same forwarding pattern for TreeAdded; sinks subscribed to other events ignore it.
        /// </summary>
        public void TreeAdded(string A_1)
        {
            if (m_TreeAddedDelegate != null)
            {
                m_TreeAddedDelegate(A_1);
            }
        }

        /// <summary>
        /// Passes both strings, in their original order, to the NameChanged delegate.
        /// </summary>
        public void NameChanged(string A_1, string A_2)
        {
            if (m_NameChangedDelegate != null)
            {
                m_NameChangedDelegate(A_1, A_2);
            }
        }

        /// <summary>
        /// TransformChanged forwarder; a null delegate means this sink was created for another
        /// event.
        /// </summary>
        public void TransformChanged(string A_1)
        {
            if (m_TransformChangedDelegate != null)
            {
                m_TransformChangedDelegate(A_1);
            }
        }

        /// <summary>
        /// Forwards the SubtreeDeleted string when this sink holds a delegate for it.
        /// </summary>
        public void SubtreeDeleted(string A_1)
        {
            if (m_SubtreeDeletedDelegate != null)
            {
                m_SubtreeDeletedDelegate(A_1);
            }
        }

        /// <summary>
        /// Forwards both strings of SubtreeMoved unchanged and in order.
        /// </summary>
        public void SubtreeMoved(string A_1, string A_2)
        {
            if (m_SubtreeMovedDelegate != null)
            {
                m_SubtreeMovedDelegate(A_1, A_2);
            }
        }
    }

    internal sealed partial class ICogCoordinateSpaceTreeEvents_EventProvider : Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_Event, IDisposable
    {
        /// <summary>
        /// Held weakly so this provider does not keep the COM object alive; it is dereferenced only
        /// in Init.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Sinks currently advised, one per added delegate, across all seven events. It is null
        /// until the first add, and null again after the last remove or Dispose.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point for the event interface. Null also signals that Init must run before
        /// the next Advise.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// A_1 must implement IConnectionPointContainer, or the cast throws InvalidCastException
        /// here, before any subscription is attempted.
        /// </summary>
        public ICogCoordinateSpaceTreeEvents_EventProvider(object A_1)
        {
            m_wkConnectionPointContainer = new WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)A_1);
        }

        /// <summary>
        /// Looks up the connection point and starts an empty sink list. Callers hold the lock and
        /// call it only when m_ConnectionPoint is null, and remove and Dispose clear both fields
        /// together. So a list that still has sinks in it is never replaced.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint poCPOut = null;
            // Interface ID of the outgoing event interface, built from its 16 raw bytes.
            // FindConnectionPoint uses it to choose which of the container's connection points to
            // return.
            Guid g = new Guid(new byte[] { 72, 20, 218, 197, 90, 174, 136, 70, 180, 189, 15, 81, 154, 167, 32, 221 });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref g, out poCPOut);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)poCPOut;
            // A fresh list each time, since the previous one was dropped when the connection point
            // was released.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Subscribes A_1 to Change by advising a new sink on the connection point. Each call adds
        /// a separate sink, so adding the same delegate twice yields two sinks and two invocations
        /// per event.
        /// </summary>
        public void add_Change(Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_ChangeEventHandler A_1)
        {
            bool fLock = false;
            try
            {
                // The ref overload sets fLock only once the monitor is actually taken, so the
                // finally block never exits a lock it does not own.
                System.Threading.Monitor.Enter(this, ref fLock);
                // Runs Init on the first subscription, or on the first one after everything was
                // removed, to fetch the connection point and create the list.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SinkHelper helper = new ICogCoordinateSpaceTreeEvents_SinkHelper();
                int dwCookie = 0;
                // Advise comes before the list add. If it throws, nothing is recorded, there is no
                // cookie to undo, and the finally block still releases the lock.
                m_ConnectionPoint.Advise(helper, out dwCookie);
                // The cookie and delegate are assigned after Advise. An event raised in between
                // reaches a sink whose delegate is still null and is dropped.
                helper.m_dwCookie = dwCookie;
                helper.m_ChangeDelegate = A_1;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (fLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Scans sinks in the order they were added for the first one whose Change delegate Equals
        /// A_1. Only that one is removed, so a delegate added twice needs two removes. A delegate
        /// that was never added leaves everything as it was.
        /// </summary>
        public void remove_Change(Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_ChangeEventHandler A_1)
        {
            bool fLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref fLock);
                // Null means no sink has been added since construction or since the last release,
                // so there is nothing to search.
                if (m_aEventSinkHelpers != null)
                {
                    // nCount is the count before removal, which is why the release check below
                    // compares it with 1 rather than 0.
                    int nCount = m_aEventSinkHelpers.Count;
                    int nIdx = 0;
                    if (0 < nCount)
                    {
                        do
                        {
                            Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SinkHelper helper = (Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SinkHelper)m_aEventSinkHelpers[nIdx];
                            // Sinks for other events have a null Change field and are skipped by
                            // the first test.
                            if ((null != helper.m_ChangeDelegate) && helper.m_ChangeDelegate.Equals(A_1))
                            {
                                // The sink leaves the list before Unadvise. The loop breaks right
                                // after, so the shifted indexes are never read.
                                m_aEventSinkHelpers.RemoveAt(nIdx);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: with one Change sink and one SpaceAdded sink, removing
                                // the Change sink sees nCount 2, so the connection point stays.
                                // Removing the other later sees nCount 1 and releases it. The
                                // count covers all event kinds, not only Change.
                                if (nCount <= 1)
                                {
                                    // Releasing the runtime wrapper and clearing both fields makes
                                    // the next add go through Init again.
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            nIdx++;
                        } while (nIdx < nCount);
                    }
                }
            }
            finally
            {
                if (fLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same subscribe path as add_Change, storing A_1 in the SpaceAdded field of its own new
        /// sink.
        /// </summary>
        public void add_SpaceAdded(Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SpaceAddedEventHandler A_1)
        {
            bool fLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref fLock);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SinkHelper helper = new ICogCoordinateSpaceTreeEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_SpaceAddedDelegate = A_1;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (fLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Counterpart of remove_Change for SpaceAdded: removes the first matching sink only,
        /// compared with Equals.
        /// </summary>
        public void remove_SpaceAdded(Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SpaceAddedEventHandler A_1)
        {
            bool fLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref fLock);
                if (m_aEventSinkHelpers != null)
                {
                    int nCount = m_aEventSinkHelpers.Count;
                    int nIdx = 0;
                    if (0 < nCount)
                    {
                        do
                        {
                            Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SinkHelper helper = (Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SinkHelper)m_aEventSinkHelpers[nIdx];
                            if ((null != helper.m_SpaceAddedDelegate) && helper.m_SpaceAddedDelegate.Equals(A_1))
                            {
                                m_aEventSinkHelpers.RemoveAt(nIdx);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    // Reached only when the removed sink was the last sink of any
                                    // kind in the list.
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            nIdx++;
                        } while (nIdx < nCount);
                    }
                }
            }
            finally
            {
                if (fLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// TreeAdded subscription; each call advises one new sink and gets one new cookie.
        /// </summary>
        public void add_TreeAdded(Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_TreeAddedEventHandler A_1)
        {
            bool fLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref fLock);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SinkHelper helper = new ICogCoordinateSpaceTreeEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_TreeAddedDelegate = A_1;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (fLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first TreeAdded sink equal to A_1. No match leaves the list and the
        /// connection point as they are.
        /// </summary>
        public void remove_TreeAdded(Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_TreeAddedEventHandler A_1)
        {
            bool fLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref fLock);
                if (m_aEventSinkHelpers != null)
                {
                    int nCount = m_aEventSinkHelpers.Count;
                    int nIdx = 0;
                    if (0 < nCount)
                    {
                        do
                        {
                            Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SinkHelper helper = (Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SinkHelper)m_aEventSinkHelpers[nIdx];
                            if ((null != helper.m_TreeAddedDelegate) && helper.m_TreeAddedDelegate.Equals(A_1))
                            {
                                m_aEventSinkHelpers.RemoveAt(nIdx);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            nIdx++;
                        } while (nIdx < nCount);
                    }
                }
            }
            finally
            {
                if (fLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// NameChanged subscription, sharing the lazy Init and the lock with every other add
        /// method.
        /// </summary>
        public void add_NameChanged(Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_NameChangedEventHandler A_1)
        {
            bool fLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref fLock);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SinkHelper helper = new ICogCoordinateSpaceTreeEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_NameChangedDelegate = A_1;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (fLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one NameChanged sink; the scan stops at the first match.
        /// </summary>
        public void remove_NameChanged(Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_NameChangedEventHandler A_1)
        {
            bool fLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref fLock);
                if (m_aEventSinkHelpers != null)
                {
                    int nCount = m_aEventSinkHelpers.Count;
                    int nIdx = 0;
                    if (0 < nCount)
                    {
                        do
                        {
                            Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SinkHelper helper = (Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SinkHelper)m_aEventSinkHelpers[nIdx];
                            if ((null != helper.m_NameChangedDelegate) && helper.m_NameChangedDelegate.Equals(A_1))
                            {
                                m_aEventSinkHelpers.RemoveAt(nIdx);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            nIdx++;
                        } while (nIdx < nCount);
                    }
                }
            }
            finally
            {
                if (fLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// TransformChanged subscription through a newly advised sink.
        /// </summary>
        public void add_TransformChanged(Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_TransformChangedEventHandler A_1)
        {
            bool fLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref fLock);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SinkHelper helper = new ICogCoordinateSpaceTreeEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_TransformChangedDelegate = A_1;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (fLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first TransformChanged sink equal to A_1 and unadvises its cookie.
        /// </summary>
        public void remove_TransformChanged(Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_TransformChangedEventHandler A_1)
        {
            bool fLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref fLock);
                if (m_aEventSinkHelpers != null)
                {
                    int nCount = m_aEventSinkHelpers.Count;
                    int nIdx = 0;
                    if (0 < nCount)
                    {
                        do
                        {
                            Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SinkHelper helper = (Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SinkHelper)m_aEventSinkHelpers[nIdx];
                            if ((null != helper.m_TransformChangedDelegate) && helper.m_TransformChangedDelegate.Equals(A_1))
                            {
                                m_aEventSinkHelpers.RemoveAt(nIdx);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            nIdx++;
                        } while (nIdx < nCount);
                    }
                }
            }
            finally
            {
                if (fLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// SubtreeDeleted subscription. The cookie stored in the sink is what remove later passes
        /// to Unadvise.
        /// </summary>
        public void add_SubtreeDeleted(Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SubtreeDeletedEventHandler A_1)
        {
            bool fLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref fLock);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SinkHelper helper = new ICogCoordinateSpaceTreeEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_SubtreeDeletedDelegate = A_1;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (fLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one SubtreeDeleted sink. If that was the only sink in the list, the provider
        /// returns to its unsubscribed state.
        /// </summary>
        public void remove_SubtreeDeleted(Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SubtreeDeletedEventHandler A_1)
        {
            bool fLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref fLock);
                if (m_aEventSinkHelpers != null)
                {
                    int nCount = m_aEventSinkHelpers.Count;
                    int nIdx = 0;
                    if (0 < nCount)
                    {
                        do
                        {
                            Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SinkHelper helper = (Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SinkHelper)m_aEventSinkHelpers[nIdx];
                            if ((null != helper.m_SubtreeDeletedDelegate) && helper.m_SubtreeDeletedDelegate.Equals(A_1))
                            {
                                m_aEventSinkHelpers.RemoveAt(nIdx);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            nIdx++;
                        } while (nIdx < nCount);
                    }
                }
            }
            finally
            {
                if (fLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// SubtreeMoved subscription, following the same steps as the other add methods.
        /// </summary>
        public void add_SubtreeMoved(Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SubtreeMovedEventHandler A_1)
        {
            bool fLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref fLock);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SinkHelper helper = new ICogCoordinateSpaceTreeEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_SubtreeMovedDelegate = A_1;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (fLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first SubtreeMoved sink equal to A_1.
        /// </summary>
        public void remove_SubtreeMoved(Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SubtreeMovedEventHandler A_1)
        {
            bool fLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref fLock);
                if (m_aEventSinkHelpers != null)
                {
                    int nCount = m_aEventSinkHelpers.Count;
                    int nIdx = 0;
                    if (0 < nCount)
                    {
                        do
                        {
                            Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SinkHelper helper = (Cognex.VisionPro.Interop.ICogCoordinateSpaceTreeEvents_SinkHelper)m_aEventSinkHelpers[nIdx];
                            if ((null != helper.m_SubtreeMovedDelegate) && helper.m_SubtreeMovedDelegate.Equals(A_1))
                            {
                                m_aEventSinkHelpers.RemoveAt(nIdx);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            nIdx++;
                        } while (nIdx < nCount);
                    }
                }
            }
            finally
            {
                if (fLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Calls nothing on the connection point when none is held. Calling Dispose twice, or
        /// before any add, only suppresses finalization. An add after Dispose runs Init again
        /// through the weak reference.
        /// </summary>
        public void Dispose()
        {
            // Unadvises the sinks and releases the connection point, then suppresses finalization.
            lock (this) { if (m_ConnectionPoint != null) { foreach (ICogCoordinateSpaceTreeEvents_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            GC.SuppressFinalize(this);
        }
    }
    #endregion

    #region ICogInputLineEvents Event Support

    /// <summary>
    /// Sink for input line transitions, built like the coordinate space tree sink. It holds one
    /// cookie and two delegate fields, and each callback forwards only when its field is set.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ICogInputLineEvents_SinkHelper : Cognex.VisionPro.Interop.ICogInputLineEvents
    {
        /// <summary>
        /// Cookie from Advise for this sink; it stays zero until assigned.
        /// </summary>
        public int m_dwCookie;
        public Cognex.VisionPro.Interop.ICogInputLineEvents_LowToHighEventHandler m_LowToHighDelegate;
        public Cognex.VisionPro.Interop.ICogInputLineEvents_HighToLowEventHandler m_HighToLowDelegate;

        /// <summary>
        /// Both delegates start null, so callbacks are ignored until one is assigned.
        /// </summary>
        internal ICogInputLineEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_LowToHighDelegate = null;
            m_HighToLowDelegate = null;
        }

        /// <summary>
        /// Forwards the integer argument of a low-to-high transition to its delegate, if one is
        /// set.
        /// </summary>
        public void LowToHigh(int A_1)
        {
            if (m_LowToHighDelegate != null)
            {
                m_LowToHighDelegate(A_1);
            }
        }

        /// <summary>
        /// Forwards the integer argument unchanged to the HighToLow delegate when one is set.
        /// </summary>
        public void HighToLow(int A_1)
        {
            if (m_HighToLowDelegate != null)
            {
                m_HighToLowDelegate(A_1);
            }
        }
    }
    #endregion

    #region ICogToolEvents Event Support

    #endregion
}
