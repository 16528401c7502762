/*
 * Routes the COM object's Resize event to .NET delegates through a COM connection point. The
 * constructor stores the object's connection point container. The first add_Resize looks up the
 * connection point, and each add registers its own sink helper with its own cookie. remove_Resize
 * undoes one registration and releases the connection point once none are left. Dispose
 * unregisters whatever remains. All of these calls lock on the instance.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;
    
    
    /// <summary>
    /// Manages connection points for Cognex.VisionPro.Interop.CNLSearchCtl.CogCNLSearchEdit
    /// </summary>
    internal sealed partial class __CogCNLSearchEdit_EventProvider : __CogCNLSearchEdit_Event, IDisposable {
        
        /// <summary>
        /// Set once by the constructor and used only by Init to find the connection point.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one sink helper per add_Resize call, in order of addition; it is null until the
        /// first add and again after the last removal.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Runs on first subscription, or again after everything was removed, so the connection
        /// point is found and a fresh sink list is built.
        /// </summary>
        private void Init() {
            IConnectionPoint tempConnectionPoint = null;
            // The interface id passed to FindConnectionPoint to select the event interface's
            // connection point.
            Guid tempGuid = new Guid(0x0a2fa935, 0x1d13, 0x4ed0, 0xbb, 0x76, 0x41, 0x7c, 0x50, 0x1d, 0xb1, 0x8b);
            m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            m_ConnectionPoint = ((IConnectionPoint)(tempConnectionPoint));
            m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        /// Add delegate to the connection point to begin listening for Resize
        /// </summary>
        public void add_Resize(__CogCNLSearchEdit_ResizeEventHandler a) {
            Monitor.Enter(this);
            try {
                // A null connection point means no sink is currently advised, so it must be looked
                // up before Advise.
                if ((m_ConnectionPoint == null)) {
                    this.Init();
                }
                __CogCNLSearchEdit_SinkHelper tempSinkHelper = new __CogCNLSearchEdit_SinkHelper();
                int tempCookie = 0;
                m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                // The cookie returned by Advise is kept so that remove_Resize and Dispose can pass
                // it to Unadvise.
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_ResizeDelegate = a;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Remove delegate from the connection point to stop listening for Resize
        /// </summary>
        public void remove_Resize(__CogCNLSearchEdit_ResizeEventHandler a) {
            Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    int tempCount = m_aEventSinkHelpers.Count;
                    int i = 0;
                    // For loop.
                    for (
                    ; (i < tempCount); 
                        i = (i + 1)) {
                        __CogCNLSearchEdit_SinkHelper tempSinkHelper = ((__CogCNLSearchEdit_SinkHelper)(m_aEventSinkHelpers[i]));
                        if ((tempSinkHelper.m_ResizeDelegate != null)) {
                            // Only the first matching sink is removed, so adding the same delegate
                            // twice needs two removals; an unknown delegate changes nothing.
                            if ((tempSinkHelper.m_ResizeDelegate.Equals(a) == true)) {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                // tempCount was read before RemoveAt, so a value of 1 means the
                                // list is now empty and the connection point can be released.
                                if ((tempCount == 1)) {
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
            finally {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The cast queries the COM object for IConnectionPointContainer; nothing else is set up
        /// until the first add_Resize.
        /// </summary>
        public __CogCNLSearchEdit_EventProvider(object pUnk) {
            m_ConnectionPointContainer = ((IConnectionPointContainer)(pUnk));
        }
        
        public void Dispose() {
            // Does nothing if nothing is subscribed; otherwise it unadvises every remaining sink
            // before the connection point is released.
            lock (this) { if (m_ConnectionPoint != null) { foreach (__CogCNLSearchEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            System.GC.SuppressFinalize(this);
        }
    }
}
