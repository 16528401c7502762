/*
 * Connects a COM object's Resize connection-point event to .NET delegates. Each added handler gets
 * its own sink helper, which is advised on the connection point, and the returned cookie is kept
 * so that sink can be unadvised later. The connection point is looked up on the first add and
 * released when the last sink is removed or on Dispose. All changes lock on the instance.
 */
namespace Cognex.VisionPro.Interop {
    #region __CogCustomEdit_EventProvider
    internal sealed class __CogCustomEdit_EventProvider : __CogCustomEdit_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        private void Init() 
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // Identifies the outgoing event interface whose connection point is requested from the
            // container.
            System.Guid g = new System.Guid(0x525526AD,0x8C36,0x42CF,0xB3,0x30,0xC4,0x14,0xAE,0x16,0x67,0x0A);
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) pCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_Resize(__CogCustomEdit_ResizeEventHandler h) 
        {
            lock(this)
            {
                // The field is null before the first add and again after the last removal or
                // Dispose, so a later add re-runs Init and gets a fresh list.
                if (m_ConnectionPoint == null) 
                {
                    Init();
                }
                __CogCustomEdit_SinkHelper helper = new __CogCustomEdit_SinkHelper();
                int cookie;
                // Advise returns the cookie that Unadvise needs to detach this exact sink.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ResizeDelegate = h;
                m_aEventSinkHelpers.Add(helper);
            }
        }
        
        public void remove_Resize(__CogCustomEdit_ResizeEventHandler h) 
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null) 
                {
                    // The count is read before RemoveAt, so a value of 1 means the list has just
                    // become empty.
                    int lNumSinks = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < lNumSinks; index++) 
                    {
                        __CogCustomEdit_SinkHelper helper = (__CogCustomEdit_SinkHelper)m_aEventSinkHelpers[index];
                        // Only the first matching helper is removed, so a handler added twice
                        // needs two removes.
                        if (helper.m_ResizeDelegate != null && helper.m_ResizeDelegate.Equals(h)) 
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (lNumSinks == 1) 
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            } 
                            break;
                        }
                    }
                }
            }
        }

        public __CogCustomEdit_EventProvider(object oObj) 
        {
            // A direct cast, so an object without IConnectionPointContainer fails here with
            // InvalidCastException.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) oObj;
        }
        
        public void Dispose() 
        {
            // Unadvises every remaining sink before releasing the connection point.
            lock (this) { if (m_ConnectionPoint != null) { foreach (__CogCustomEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            System.GC.SuppressFinalize(this);
        }
    }
    #endregion __CogCustomEdit_EventProvider
}
