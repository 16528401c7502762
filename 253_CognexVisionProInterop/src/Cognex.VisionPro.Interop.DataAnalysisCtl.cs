/*
 * Bridges .NET subscription to the Resize event onto a COM connection point of the object given to
 * the constructor. Each added handler gets its own sink helper, advised on the connection point,
 * and the returned cookie is kept so that exact sink can later be unadvised. The connection point
 * is looked up lazily on the first add and released when the last sink is removed or when Dispose
 * runs. Add, remove and Dispose all lock on the provider instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace Cognex.VisionPro.Interop 
{
#pragma warning disable 0169
    #region Class __CogDataAnalysisEdit_EventProvider
    internal sealed class __CogDataAnalysisEdit_EventProvider : __CogDataAnalysisEdit_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for the event interface whose IID is built below and
        /// starts an empty sink list; it runs only while no connection point is held.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmpConnectionPoint = null;
            Guid tmpIID = new Guid(new byte[] { 0x94, 0xA5, 0x66, 0xB6, 0x94, 0xB0, 0xF1, 0x48, 0xB7, 0xE9, 0x32, 0xA0, 0x6B, 0x6A, 0xEF, 0x78 });

            m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);


            m_ConnectionPoint = (IConnectionPoint)tmpConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_Resize(__CogDataAnalysisEdit_ResizeEventHandler handler)
        {
            lock (this)
            {
                // After the last handler is removed or after Dispose, the connection point is null
                // again, so the next add runs Init anew.
                if (m_ConnectionPoint == null) this.Init();

                __CogDataAnalysisEdit_SinkHelper tmpSinkHelper = new __CogDataAnalysisEdit_SinkHelper();

                int cookie;
                m_ConnectionPoint.Advise(tmpSinkHelper, out cookie);
                // The cookie must be kept, because Unadvise needs it to detach this exact sink.
                tmpSinkHelper.m_dwCookie = cookie;

                tmpSinkHelper.m_ResizeDelegate = handler;

                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
        }

        public void remove_Resize(__CogDataAnalysisEdit_ResizeEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null) return;
                int cnt = m_aEventSinkHelpers.Count;
                for (int index = 0; index < cnt; index++)
                {
                    __CogDataAnalysisEdit_SinkHelper tmpSinkHelper = (__CogDataAnalysisEdit_SinkHelper)m_aEventSinkHelpers[index];
                    // Only the first sink whose delegate equals the handler is removed, so a
                    // handler added twice needs two removals.
                    if (tmpSinkHelper.m_ResizeDelegate != null && tmpSinkHelper.m_ResizeDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);

                        // cnt is the count before RemoveAt, so 1 means the list is now empty; the
                        // connection point is then released and both fields reset, so a later add
                        // calls Init again.
                        if (cnt == 1)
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

        public __CogDataAnalysisEdit_EventProvider(System.Object Obj)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)Obj;
        }

        public void Dispose()
        {
            lock (this)
            {
                if (m_ConnectionPoint != null)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        foreach (__CogDataAnalysisEdit_SinkHelper tmpSinkHelper in m_aEventSinkHelpers)
                        {
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        }
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            GC.SuppressFinalize(this);
        }

    }
    #endregion

#pragma warning restore 0169
}
