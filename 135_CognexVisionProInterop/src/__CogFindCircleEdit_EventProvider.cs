/*
 * Connects managed Resize handlers to the event source of a COM object through its connection
 * point. The constructor keeps the object as a connection-point container. The first add_Resize
 * looks up the connection point and creates the helper list. Each add then advises a new sink
 * helper and keeps its cookie. remove_Resize unadvises the first helper that matches and releases
 * the connection point once the last one is gone, so a later add starts over. Dispose unadvises
 * every remaining helper. Add, remove and Dispose all lock on this instance.
 */
namespace Cognex.VisionPro.Interop {
  
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    
    
    internal sealed class __CogFindCircleEdit_EventProvider : Cognex.VisionPro.Interop.__CogFindCircleEdit_Event, System.IDisposable {
        
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
                
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = default(System.Runtime.InteropServices.ComTypes.IConnectionPoint);
            // The fixed GUID selects which outgoing event interface's connection point the
            // container returns.
            System.Guid tempGuid = new System.Guid(new byte[] {34,190,234,209,163,98,14,66,188,169,217,66,249,176,73,2});
            m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            // A fresh list is created each time Init runs, which happens whenever the connection
            // point was released and set to null.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_Resize(Cognex.VisionPro.Interop.__CogFindCircleEdit_ResizeEventHandler value) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    this.Init();
                }
                Cognex.VisionPro.Interop.__CogFindCircleEdit_SinkHelper tempSinkHelper = new Cognex.VisionPro.Interop.__CogFindCircleEdit_SinkHelper();
                int tempCookie = 0;
                // Each call creates its own helper and connection, so adding the same handler
                // twice gives two connections, and one removal detaches only one of them. The
                // cookie is kept because Unadvise needs it later.
                m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_ResizeDelegate = value;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_Resize(Cognex.VisionPro.Interop.__CogFindCircleEdit_ResizeEventHandler value) {
            System.Threading.Monitor.Enter(this);
            try {
                // The list is null before any add and after the last removal or Dispose; in that
                // case removal does nothing.
                if ((null != m_aEventSinkHelpers)) {
                    int tempCounter = m_aEventSinkHelpers.Count;
                    int tempIndex = 0;
                    for (
                    ; (tempIndex < tempCounter); 
                    tempIndex = (tempIndex + 1)) {
                        Cognex.VisionPro.Interop.__CogFindCircleEdit_SinkHelper tempCurSinkHelper = ((Cognex.VisionPro.Interop.__CogFindCircleEdit_SinkHelper)(m_aEventSinkHelpers[tempIndex]));
                        // Only the first helper whose delegate equals value is removed, because of
                        // the break below.
                        if (((null != tempCurSinkHelper.m_ResizeDelegate) 
                                    && tempCurSinkHelper.m_ResizeDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(tempIndex);
                            m_ConnectionPoint.Unadvise(tempCurSinkHelper.m_dwCookie);
                            // tempCounter holds the count from before RemoveAt, so a value of 1
                            // means the list is now empty.
                            if ((tempCounter == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public __CogFindCircleEdit_EventProvider(object obj) {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(obj));
        }
        
        public void Dispose() {
            // When the connection point is already null, nothing is advised and nothing is
            // released.
            lock (this) { if (m_ConnectionPoint != null) { foreach (__CogFindCircleEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            System.GC.SuppressFinalize(this);
        }
    }
}
