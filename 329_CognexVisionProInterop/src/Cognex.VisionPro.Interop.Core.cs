/*
 * Bridges three COM event sources to .NET events: polygon vertex events, a maximizer's Evaluate
 * callback, and general-contour segment events. For each source, an event provider holds a weak
 * reference to the COM object's connection-point container. It finds the connection point on the
 * first handler added and registers one sink helper per added handler through Advise. The COM
 * source then calls methods on the advised helpers, and each helper forwards only to the one
 * delegate the provider stored in it. Removing the last handler unadvises it and releases the
 * connection point, and Dispose unadvises every remaining helper; add, remove and Dispose all lock
 * on the provider itself.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
#pragma warning disable 1591

namespace Cognex.VisionPro.Interop
{
    /// <summary>Provides a managed implementation of ICogPolygonEvents</summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ICogPolygonEvents_SinkHelper : ICogPolygonEvents
    {
        /// <summary>
        /// The provider below sets just one of these four fields in each helper it creates. The
        /// other three stay null, so those callbacks do nothing on that helper.
        /// </summary>
        public ICogPolygonEvents_VertexChangedEventHandler m_VertexChangedDelegate;
        public ICogPolygonEvents_VertexAddedEventHandler m_VertexAddedDelegate;
        public ICogPolygonEvents_VertexRemovedEventHandler m_VertexRemovedDelegate;
        public ICogPolygonEvents_BulkChangedEventHandler m_BulkChangedDelegate;
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise for this helper; the provider passes it back
        /// to Unadvise when the handler is removed or the provider is disposed.
        /// </summary>
        public Int32 m_dwCookie;

        /// <summary>
        /// Called by the COM source on the advised sink. A helper created for another polygon event
        /// has this field null and returns without forwarding.
        /// </summary>
        public void VertexChanged(Int32 A_1, Double A_2, Double A_3)
        {
            if (m_VertexChangedDelegate != null)
            {
                m_VertexChangedDelegate(A_1, A_2, A_3);
            }
        }

        /// <summary>
        /// The four arguments are handed to the delegate unchanged and in the same order; nothing
        /// is checked or converted here.
        /// </summary>
        public void VertexAdded(Int32 A_1, Double A_2, Double A_3, Int32 A_4)
        {
            if (m_VertexAddedDelegate != null)
            {
                m_VertexAddedDelegate(A_1, A_2, A_3, A_4);
            }
        }

        /// <summary>
        /// Same null check as the other callbacks, so a vertex-removed call reaching a helper made
        /// for another event is ignored.
        /// </summary>
        public void VertexRemoved(Int32 A_1, Int32 A_2)
        {
            if (m_VertexRemovedDelegate != null)
            {
                m_VertexRemovedDelegate(A_1, A_2);
            }
        }

        /// <summary>
        /// Forwards the single Int32 argument as received.
        /// </summary>
        public void BulkChanged(Int32 A_1)
        {
            if (m_BulkChangedDelegate != null)
            {
                m_BulkChangedDelegate(A_1);
            }
        }

        /// <summary>
        /// Internal, so only this assembly creates helpers; the provider fills in the cookie and
        /// one delegate right after Advise returns.
        /// </summary>
        internal ICogPolygonEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_VertexChangedDelegate = null;
            m_VertexAddedDelegate = null;
            m_VertexRemovedDelegate = null;
            m_BulkChangedDelegate = null;
        }
    }   

    /// <summary>
    /// Implements the polygon .NET event interface over one COM connection point, keeping one sink
    /// helper per added handler in a list shared by all four events.
    /// </summary>
    internal sealed class ICogPolygonEvents_EventProvider : ICogPolygonEvents_Event, IDisposable
    {
        /// <summary>
        /// Weak, so the provider does not keep the COM object alive. Init dereferences it, so the
        /// object must still be reachable when a handler is added while disconnected.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Holds the advised helpers for all four events together. It is null before the first add
        /// and again after the last handler is removed or Dispose runs.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null also serves as the disconnected flag: each add accessor calls Init when it sees
        /// null here.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Asks the container for the connection point of the interface whose id is built below,
        /// then starts an empty helper list. It is called only from an add accessor while the
        /// provider lock is held.
        /// </summary>
        private void Init()
        {
            IConnectionPoint ucomiConnectionPoint = null;
            // These sixteen bytes identify the outgoing interface requested from the container;
            // each provider in this file uses its own id.
            Guid guid = new Guid(new byte[] { 0x6a, 0x2d, 0xdc, 0xee, 0x60, 0x61, 0x83, 0x44, 0xa7, 0x0c, 0x4f, 0xb6, 0x9d, 0x83, 0xbf, 0xb6 });
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out ucomiConnectionPoint);
            m_ConnectionPoint = (IConnectionPoint)ucomiConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public event ICogPolygonEvents_VertexChangedEventHandler VertexChanged
        {
            add
            {
                bool lockTaken = false;
                try
                {
                    // Entering with the lockTaken flag lets finally release the monitor only if it
                    // was acquired. Dispose takes the same monitor through lock(this), so add,
                    // remove and Dispose never interleave.
                    System.Threading.Monitor.Enter(this, ref lockTaken);
                    // Covers the first add and any add after the last handler was removed, because
                    // removal sets the connection point back to null.
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    // Each add gets its own helper and cookie. Adding the same delegate twice
                    // gives two registrations, and the delegate then runs twice per event.
                    ICogPolygonEvents_SinkHelper eventSinkHelper = new ICogPolygonEvents_SinkHelper();
                    Int32 dwCookie = 0;
                    // If Advise throws, the helper is never stored and the exception passes
                    // through finally. The connection point found by Init stays set, with an empty
                    // list.
                    m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
                    eventSinkHelper.m_dwCookie = dwCookie;
                    // The delegate is stored after Advise returns. A callback arriving in that gap
                    // finds the field null and is dropped.
                    eventSinkHelper.m_VertexChangedDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
                finally
                {
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                bool lockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref lockTaken);
                    // Null means nothing is connected, so removing a handler that was never added,
                    // or removing after Dispose, does nothing.
                    if (m_aEventSinkHelpers != null)
                    {
                        Int32 nCount = m_aEventSinkHelpers.Count;
                        // The count is read once before the loop. The loop stops at the first
                        // RemoveAt, so the shrunken list is never indexed again.
                        for (Int32 i = 0; i < nCount; i++)
                        {
                            ICogPolygonEvents_SinkHelper eventSinkHelper = (ICogPolygonEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Delegate Equals compares target and method, so a different delegate
                            // instance for the same method on the same object also matches.
                            // Helpers made for other events have this field null and are skipped.
                            if (eventSinkHelper.m_VertexChangedDelegate != null && eventSinkHelper.m_VertexChangedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                // nCount is the size before removal, so 1 means the list is now
                                // empty. Example: a VertexChanged and a BulkChanged handler give
                                // two helpers. Removing VertexChanged sees nCount 2 and keeps the
                                // connection; removing BulkChanged then sees 1 and releases it.
                                if (nCount <= 1)
                                {
                                    // After release the field is cleared, so the next add goes
                                    // through Init and looks the connection point up again.
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                // Only the first matching helper is removed: one registration per
                                // remove call.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(this);
                    }
                }
            }
        }

        /// <summary>
        /// Same add and remove steps as VertexChanged, but only the vertex-added field is filled;
        /// these helpers share the list and connection point with the other three events.
        /// </summary>
        public event ICogPolygonEvents_VertexAddedEventHandler VertexAdded
        {
            add
            {
                bool lockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref lockTaken);
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    ICogPolygonEvents_SinkHelper eventSinkHelper = new ICogPolygonEvents_SinkHelper();
                    Int32 dwCookie = 0;
                    // Every helper is advised on the same connection point, so the source calls
                    // all helpers' VertexAdded, and only those holding this delegate forward it.
                    m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
                    eventSinkHelper.m_dwCookie = dwCookie;
                    eventSinkHelper.m_VertexAddedDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
                finally
                {
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                bool lockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref lockTaken);
                    if (m_aEventSinkHelpers != null)
                    {
                        Int32 nCount = m_aEventSinkHelpers.Count;
                        for (Int32 i = 0; i < nCount; i++)
                        {
                            ICogPolygonEvents_SinkHelper eventSinkHelper = (ICogPolygonEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // The count covers helpers of all four events, so this removal
                            // releases the connection point only when no polygon handler of any
                            // kind remains.
                            if (eventSinkHelper.m_VertexAddedDelegate != null && eventSinkHelper.m_VertexAddedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                if (nCount <= 1)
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
                finally
                {
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(this);
                    }
                }
            }
        }

        /// <summary>
        /// Same add and remove steps again, filling only the vertex-removed field of each new
        /// helper.
        /// </summary>
        public event ICogPolygonEvents_VertexRemovedEventHandler VertexRemoved
        {
            add
            {
                bool lockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref lockTaken);
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    ICogPolygonEvents_SinkHelper eventSinkHelper = new ICogPolygonEvents_SinkHelper();
                    Int32 dwCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
                    eventSinkHelper.m_dwCookie = dwCookie;
                    eventSinkHelper.m_VertexRemovedDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
                finally
                {
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                bool lockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref lockTaken);
                    if (m_aEventSinkHelpers != null)
                    {
                        Int32 nCount = m_aEventSinkHelpers.Count;
                        for (Int32 i = 0; i < nCount; i++)
                        {
                            ICogPolygonEvents_SinkHelper eventSinkHelper = (ICogPolygonEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Unmatched handlers leave the list, the cookies and the connection
                            // point untouched.
                            if (eventSinkHelper.m_VertexRemovedDelegate != null && eventSinkHelper.m_VertexRemovedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                if (nCount <= 1)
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
                finally
                {
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(this);
                    }
                }
            }
        }

        /// <summary>
        /// Same add and remove steps, filling only the bulk-change field; its single Int32 argument
        /// is forwarded unchanged by the helper.
        /// </summary>
        public event ICogPolygonEvents_BulkChangedEventHandler BulkChanged
        {
            add
            {
                bool lockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref lockTaken);
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    ICogPolygonEvents_SinkHelper eventSinkHelper = new ICogPolygonEvents_SinkHelper();
                    Int32 dwCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
                    eventSinkHelper.m_dwCookie = dwCookie;
                    eventSinkHelper.m_BulkChangedDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
                finally
                {
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                bool lockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref lockTaken);
                    if (m_aEventSinkHelpers != null)
                    {
                        Int32 nCount = m_aEventSinkHelpers.Count;
                        for (Int32 i = 0; i < nCount; i++)
                        {
                            ICogPolygonEvents_SinkHelper eventSinkHelper = (ICogPolygonEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // A bulk-change handler added twice must be removed twice, once per
                            // helper and cookie.
                            if (eventSinkHelper.m_BulkChangedDelegate != null && eventSinkHelper.m_BulkChangedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                if (nCount <= 1)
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
                finally
                {
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(this);
                    }
                }
            }
        }

        /// <summary>
        /// The argument must implement IConnectionPointContainer, or the cast throws
        /// InvalidCastException. No COM call is made until the first handler is added.
        /// </summary>
        public ICogPolygonEvents_EventProvider(Object A_1)
        {
            // A short weak reference (trackResurrection false): Target becomes null as soon as the
            // object is collected.
            m_wkConnectionPointContainer = new System.WeakReference((IConnectionPointContainer)A_1, false);
        }

        #region IDisposable Members 

        /// <summary>
        /// Dispose unadvises the helpers and releases the connection point.
        /// </summary>
        public void Dispose()
        {
            // Unadvises every remaining helper whatever its event, then releases the connection
            // point. The null check makes a second Dispose, or a Dispose before any add, do
            // nothing. The container itself is not released.
            lock (this) { if (m_ConnectionPoint != null) { foreach (ICogPolygonEvents_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            GC.SuppressFinalize(this);
        }
        #endregion 
    }
}

namespace Cognex.VisionPro.Interop
{
    /// <summary>Provides a managed implementation of ICogMaximizerEvent</summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ICogMaximizerEvent_SinkHelper : ICogMaximizerEvent
    {
        /// <summary>
        /// The maximizer interface has only Evaluate, so this is the only delegate a helper can
        /// carry.
        /// </summary>
        public ICogMaximizerEvent_EvaluateEventHandler m_EvaluateDelegate;
        public Int32 m_dwCookie;

        /// <summary>
        /// A_2 and A_3 are passed by ref, so values the handler writes go back to the COM caller.
        /// With no delegate set, they return as they came in.
        /// </summary>
        public void Evaluate(Int32 A_1, ref Int32 A_2, ref Boolean A_3)
        {
            if (m_EvaluateDelegate != null)
            {
                m_EvaluateDelegate(A_1, ref A_2, ref A_3);
            }
        }

        internal ICogMaximizerEvent_SinkHelper()
        {
            m_dwCookie = 0;
            m_EvaluateDelegate = null;
        }
    }   

    /// <summary>
    /// Single-event form of the provider pattern. Every helper in its list holds an Evaluate
    /// handler, so nCount &lt;= 1 means the last Evaluate handler is gone.
    /// </summary>
    internal sealed class ICogMaximizerEvent_EventProvider : ICogMaximizerEvent_Event, IDisposable
    {
        /// <summary>
        /// Weak reference to the maximizer's container; it must still be reachable when Init runs.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Same lazy lookup as the polygon provider, using the id of the maximizer's outgoing
        /// interface.
        /// </summary>
        private void Init()
        {
            IConnectionPoint ucomiConnectionPoint = null;
            Guid guid = new Guid(new byte[] { 0x7a, 0x98, 0x5e, 0xa6, 0xa2, 0xa1, 0x7e, 0x40, 0x88, 0x99, 0x71, 0x1e, 0x4b, 0x5c, 0xfa, 0xb3 });
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out ucomiConnectionPoint);
            m_ConnectionPoint = (IConnectionPoint)ucomiConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public event ICogMaximizerEvent_EvaluateEventHandler Evaluate
        {
            add
            {
                bool lockTaken = false;
                try
                {
                    // Same monitor as Dispose, so a handler can't be advised while Dispose is
                    // unadvising others.
                    System.Threading.Monitor.Enter(this, ref lockTaken);
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    ICogMaximizerEvent_SinkHelper eventSinkHelper = new ICogMaximizerEvent_SinkHelper();
                    Int32 dwCookie = 0;
                    // Each Evaluate handler is a separate sink on the connection point. How ref
                    // results from several handlers combine depends on the COM source, not on this
                    // code.
                    m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
                    eventSinkHelper.m_dwCookie = dwCookie;
                    // Stored after Advise, so an Evaluate call arriving in between leaves both ref
                    // values untouched.
                    eventSinkHelper.m_EvaluateDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
                finally
                {
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                bool lockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref lockTaken);
                    // Removing before any add, after the last removal, or after Dispose finds the
                    // list null and does nothing.
                    if (m_aEventSinkHelpers != null)
                    {
                        Int32 nCount = m_aEventSinkHelpers.Count;
                        for (Int32 i = 0; i < nCount; i++)
                        {
                            ICogMaximizerEvent_SinkHelper eventSinkHelper = (ICogMaximizerEvent_SinkHelper)m_aEventSinkHelpers[i];
                            // Equality compares delegate target and method, so the handler passed
                            // to remove need not be the same instance passed to add.
                            if (eventSinkHelper.m_EvaluateDelegate != null && eventSinkHelper.m_EvaluateDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                // Here nCount counts only Evaluate helpers. Example: two handlers
                                // give nCount 2 on the first remove and 1 on the second, which
                                // releases the connection point.
                                if (nCount <= 1)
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
                finally
                {
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(this);
                    }
                }
            }
        }

        /// <summary>
        /// Throws InvalidCastException for an object that is not an IConnectionPointContainer;
        /// otherwise only the weak reference is stored.
        /// </summary>
        public ICogMaximizerEvent_EventProvider(Object A_1)
        {
            m_wkConnectionPointContainer = new System.WeakReference((IConnectionPointContainer)A_1, false);
        }

        #region IDisposable Members 

        /// <summary>
        /// Dispose unadvises the helpers and releases the connection point.
        /// </summary>
        public void Dispose()
        {
            // Cookies are unadvised in list order before the connection point is released;
            // afterwards both fields are null, so adding a handler reconnects through Init.
            lock (this) { if (m_ConnectionPoint != null) { foreach (ICogMaximizerEvent_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            GC.SuppressFinalize(this);
        }
        #endregion 
    }
}

namespace Cognex.VisionPro.Interop
{
    /// <summary>Provides a managed implementation of ICogGeneralContourEvents</summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ICogGeneralContourEvents_SinkHelper : ICogGeneralContourEvents
    {
        /// <summary>
        /// The provider fills only one of these three fields in each helper; the other two leave
        /// their callbacks as no-ops on that helper.
        /// </summary>
        public ICogGeneralContourEvents_SegmentsChangedEventHandler m_SegmentsChangedDelegate;
        public ICogGeneralContourEvents_SegmentAddedEventHandler m_SegmentAddedDelegate;
        public ICogGeneralContourEvents_SegmentsRemovedEventHandler m_SegmentsRemovedDelegate;
        /// <summary>
        /// Cookie from Advise, used to unadvise exactly this helper.
        /// </summary>
        public Int32 m_dwCookie;

        /// <summary>
        /// Both Int32 arguments are forwarded as received; nothing about them is checked here.
        /// </summary>
        public void SegmentsChanged(Int32 A_1, Int32 A_2)
        {
            if (m_SegmentsChangedDelegate != null)
            {
                m_SegmentsChangedDelegate(A_1, A_2);
            }
        }

        /// <summary>
        /// Forwards only when this helper was created for SegmentAdded; helpers made for the other
        /// two events ignore the call.
        /// </summary>
        public void SegmentAdded(Int32 A_1)
        {
            if (m_SegmentAddedDelegate != null)
            {
                m_SegmentAddedDelegate(A_1);
            }
        }

        /// <summary>
        /// Same pass-through as SegmentsChanged, with two Int32 arguments.
        /// </summary>
        public void SegmentsRemoved(Int32 A_1, Int32 A_2)
        {
            if (m_SegmentsRemovedDelegate != null)
            {
                m_SegmentsRemovedDelegate(A_1, A_2);
            }
        }

        /// <summary>
        /// Internal construction; the contour provider sets the cookie and one delegate right after
        /// Advise.
        /// </summary>
        internal ICogGeneralContourEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_SegmentsChangedDelegate = null;
            m_SegmentAddedDelegate = null;
            m_SegmentsRemovedDelegate = null;
        }
    }   

    /// <summary>
    /// Contour version of the provider: three events share one helper list and one connection point
    /// on the container.
    /// </summary>
    internal sealed class ICogGeneralContourEvents_EventProvider : ICogGeneralContourEvents_Event, IDisposable
    {
        /// <summary>
        /// Weak, so the provider does not keep the contour object alive; Init needs it still
        /// reachable.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Null before the first add and after the last removal or Dispose; otherwise holds helpers
        /// for all three events.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point by the contour interface id and starts an empty helper
        /// list, under the lock held by the calling add accessor.
        /// </summary>
        private void Init()
        {
            IConnectionPoint ucomiConnectionPoint = null;
            Guid guid = new Guid(new byte[] { 0x3c, 0x01, 0xc8, 0x1b, 0x77, 0x32, 0x54, 0x45, 0x8c, 0x44, 0x77, 0x85, 0x35, 0x3f, 0xa4, 0x2f });
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out ucomiConnectionPoint);
            m_ConnectionPoint = (IConnectionPoint)ucomiConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public event ICogGeneralContourEvents_SegmentsChangedEventHandler SegmentsChanged
        {
            add
            {
                bool lockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref lockTaken);
                    // Null connection point means disconnected, whether before any add or after
                    // the last handler was removed.
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    ICogGeneralContourEvents_SinkHelper eventSinkHelper = new ICogGeneralContourEvents_SinkHelper();
                    Int32 dwCookie = 0;
                    // The source sees each helper as a full sink and calls all three methods on
                    // it; the helper's null fields filter out the others.
                    m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
                    eventSinkHelper.m_dwCookie = dwCookie;
                    // Filled in after Advise; a SegmentsChanged call arriving first finds the
                    // field null and is not forwarded.
                    eventSinkHelper.m_SegmentsChangedDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
                finally
                {
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                bool lockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref lockTaken);
                    // Remove is a no-op while disconnected.
                    if (m_aEventSinkHelpers != null)
                    {
                        Int32 nCount = m_aEventSinkHelpers.Count;
                        for (Int32 i = 0; i < nCount; i++)
                        {
                            ICogGeneralContourEvents_SinkHelper eventSinkHelper = (ICogGeneralContourEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Only helpers holding a SegmentsChanged delegate can match; delegate
                            // Equals compares target and method.
                            if (eventSinkHelper.m_SegmentsChangedDelegate != null && eventSinkHelper.m_SegmentsChangedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                // nCount counts helpers of all three contour events. Example:
                                // SegmentsChanged and SegmentAdded handlers give two helpers, and
                                // the connection stays open until the second of them is removed.
                                if (nCount <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                // Stops at the first match, so a delegate added twice still has
                                // one registration after this call.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(this);
                    }
                }
            }
        }

        /// <summary>
        /// Same add and remove steps, filling only the segment-added field of each new helper.
        /// </summary>
        public event ICogGeneralContourEvents_SegmentAddedEventHandler SegmentAdded
        {
            add
            {
                bool lockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref lockTaken);
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    ICogGeneralContourEvents_SinkHelper eventSinkHelper = new ICogGeneralContourEvents_SinkHelper();
                    Int32 dwCookie = 0;
                    // Every add calls Advise, so the connection point holds one sink per added
                    // handler, not one per provider.
                    m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
                    eventSinkHelper.m_dwCookie = dwCookie;
                    eventSinkHelper.m_SegmentAddedDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
                finally
                {
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                bool lockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref lockTaken);
                    if (m_aEventSinkHelpers != null)
                    {
                        Int32 nCount = m_aEventSinkHelpers.Count;
                        for (Int32 i = 0; i < nCount; i++)
                        {
                            ICogGeneralContourEvents_SinkHelper eventSinkHelper = (ICogGeneralContourEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Helpers made for the other two contour events have this field null
                            // and are skipped.
                            if (eventSinkHelper.m_SegmentAddedDelegate != null && eventSinkHelper.m_SegmentAddedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                if (nCount <= 1)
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
                finally
                {
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(this);
                    }
                }
            }
        }

        /// <summary>
        /// Same add and remove steps, filling only the segments-removed field.
        /// </summary>
        public event ICogGeneralContourEvents_SegmentsRemovedEventHandler SegmentsRemoved
        {
            add
            {
                bool lockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref lockTaken);
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    ICogGeneralContourEvents_SinkHelper eventSinkHelper = new ICogGeneralContourEvents_SinkHelper();
                    Int32 dwCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
                    eventSinkHelper.m_dwCookie = dwCookie;
                    eventSinkHelper.m_SegmentsRemovedDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
                finally
                {
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                bool lockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(this, ref lockTaken);
                    if (m_aEventSinkHelpers != null)
                    {
                        Int32 nCount = m_aEventSinkHelpers.Count;
                        for (Int32 i = 0; i < nCount; i++)
                        {
                            ICogGeneralContourEvents_SinkHelper eventSinkHelper = (ICogGeneralContourEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // A handler that was never added finds no match, and the list and
                            // connection point stay as they were.
                            if (eventSinkHelper.m_SegmentsRemovedDelegate != null && eventSinkHelper.m_SegmentsRemovedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                // Clearing both fields returns the provider to its disconnected
                                // state, so the next add of any contour event runs Init again.
                                if (nCount <= 1)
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
                finally
                {
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(this);
                    }
                }
            }
        }

        /// <summary>
        /// Casts to IConnectionPointContainer, throwing InvalidCastException for other objects, and
        /// stores only a weak reference to it.
        /// </summary>
        public ICogGeneralContourEvents_EventProvider(Object A_1)
        {
            m_wkConnectionPointContainer = new System.WeakReference((IConnectionPointContainer)A_1, false);
        }

        #region IDisposable Members 

        /// <summary>
        /// Dispose unadvises the helpers and releases the connection point.
        /// </summary>
        public void Dispose()
        {
            // Unadvises helpers of all three events, then releases the connection point; a repeat
            // call finds the connection point null and does nothing.
            lock (this) { if (m_ConnectionPoint != null) { foreach (ICogGeneralContourEvents_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            GC.SuppressFinalize(this);
        }
        #endregion 
    }
}

namespace Cognex.VisionPro.Interop
{
    /// <summary>Identifies the camera mode for acquiring</summary>
    public enum CogAcqCameraModeConstants
    {
        /// <summary>Acquire intensity image</summary>
        cogAcqCameraModeIntensity = 0,
        /// <summary>Acquire Intensity image with graphics</summary>
        cogAcqCameraModeIntensityWithGraphics = 1,
        /// <summary>Acquire range image</summary>
        cogAcqCameraModeRange = 2,
        /// <summary>Acquire range image with grey</summary>
        cogAcqCameraModeRangeWithGrey = 4,
    }
    #pragma warning restore 1591
}
