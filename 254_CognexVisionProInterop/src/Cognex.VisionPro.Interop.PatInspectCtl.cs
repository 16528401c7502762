/*
 * Maps .NET handlers for a Resize event onto a COM connection point found through the wrapped
 * object's IConnectionPointContainer. The first add_Resize looks up the connection point lazily,
 * then each added handler gets its own sink helper, advised with its own cookie. remove_Resize
 * unadvises the first helper holding an equal delegate, and once the last helper is gone it
 * releases the connection point, so a later add starts over through Init. Dispose unadvises every
 * remaining helper and releases the point. Each of these changes runs while holding a lock on the
 * instance.
 */
namespace Cognex.VisionPro.Interop
{
    internal sealed partial class __CogPatInspectEdit_EventProvider : __CogPatInspectEdit_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // The connection point is looked up by a fixed interface id given as 16 raw bytes.
            System.Guid tmpguid = new System.Guid(new byte[] { 0xbd, 0x8, 0x8, 0xb6, 0xcb, 0xb0, 0x17, 0x4e, 0xb0, 0xbc, 0x47, 0x99, 0x4a, 0x48, 0xd4, 0xaf });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpguid, out tempConnectionPoint);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tempConnectionPoint;
            // Init replaces the helper list, so it is called only while no connection point is
            // held.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_Resize(__CogPatInspectEdit_ResizeEventHandler handler)
        {
           System.Threading.Monitor.Enter(this);
           try
           {
              // Null here means either this is the first subscription or every earlier helper has
              // been removed.
              if (this.m_ConnectionPoint == null)
              {
                      this.Init();
              }

              __CogPatInspectEdit_SinkHelper tempSinkHelper = new __CogPatInspectEdit_SinkHelper();
              int dwCookie = 0;
              // The cookie returned by Advise is what remove_Resize and Dispose later pass to
              // Unadvise for this sink.
              m_ConnectionPoint.Advise(tempSinkHelper, out dwCookie);
              tempSinkHelper.m_dwCookie = dwCookie;
              tempSinkHelper.m_ResizeDelegate = handler;
              this.m_aEventSinkHelpers.Add(tempSinkHelper);
           }
           finally
           {
                   System.Threading.Monitor.Exit(this);
           }
        }

        public void remove_Resize(__CogPatInspectEdit_ResizeEventHandler handler)
        {
           System.Threading.Monitor.Enter(this);
           try
           {
              if (this.m_aEventSinkHelpers != null)
              {
                      int spnCount = m_aEventSinkHelpers.Count;
                      int intCounter = 0;
                      for (intCounter = 0; intCounter < spnCount; intCounter++)
                      {
                              __CogPatInspectEdit_SinkHelper tempSinkHelper = (__CogPatInspectEdit_SinkHelper)m_aEventSinkHelpers[intCounter];
                              // Only the first helper with an equal delegate is removed, so a
                              // handler added twice takes two removes.
                              if ((tempSinkHelper.m_ResizeDelegate != null) && tempSinkHelper.m_ResizeDelegate.Equals(handler))
                              {
                                      this.m_aEventSinkHelpers.RemoveAt(intCounter);
                                      this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                      // spnCount was taken before RemoveAt, so a value of 1 means
                                      // the list is now empty; with 3 helpers, one remove leaves 2
                                      // and the point stays held.
                                      if (spnCount > 1)
                                      {
                                              break;
                                      }
                                      System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                      m_ConnectionPoint = null;
                                      this.m_aEventSinkHelpers = null;
                                      break;
                              }
                      }
              }
           }
           finally
           {
              System.Threading.Monitor.Exit(this);
           }
        }

        public __CogPatInspectEdit_EventProvider(object objIn)
        {
           // The cast throws InvalidCastException if objIn does not expose
           // IConnectionPointContainer.
           m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)objIn;
        }

        public void Dispose()
        {
            // A null connection point means nothing is advised, so a second Dispose call does
            // nothing.
            lock (this) { if (m_ConnectionPoint != null) { foreach (__CogPatInspectEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            System.GC.SuppressFinalize(this);
        }
    }
}
