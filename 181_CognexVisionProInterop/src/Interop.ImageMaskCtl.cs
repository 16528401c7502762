/*
 * Connects to a COM object's event connection point so that event sinks can be attached and later
 * detached. The constructor only stores the object as an IConnectionPointContainer. Init looks up
 * one connection point by a fixed identifier and creates the sink-helper list. Dispose unadvises
 * each tracked sink by its cookie, releases the connection point and clears both fields, so Init
 * must run before any sink can be tracked.
 */
namespace Cognex.VisionPro.Interop {
    using System.Runtime.InteropServices;
    internal sealed partial class __CogImageMaskEditor_EventProvider : __CogImageMaskEditor_Event, System.IDisposable {
        /// <summary>
        /// Holds the sink helpers whose cookies Dispose passes to Unadvise; it is set to null after
        /// Dispose.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            System.Guid tmp;
            // These 16 bytes build the identifier of the outgoing interface whose connection point
            // is requested.
            System.Byte[] tmp2 = new System.Byte[16];
            tmp2[0] = (System.Byte)(184);
            tmp2[1] = (System.Byte)(252);
            tmp2[2] = (System.Byte)(142);
            tmp2[3] = (System.Byte)(89);
            tmp2[4] = (System.Byte)(5);
            tmp2[5] = (System.Byte)(158);
            tmp2[6] = (System.Byte)(135);
            tmp2[7] = (System.Byte)(72);
            tmp2[8] = (System.Byte)(175);
            tmp2[9] = (System.Byte)(14);
            tmp2[10] = (System.Byte)(175);
            tmp2[11] = (System.Byte)(46);
            tmp2[12] = (System.Byte)(230);
            tmp2[13] = (System.Byte)(161);
            tmp2[14] = (System.Byte)(160);
            tmp2[15] = (System.Byte)(194);
            tmp = new System.Guid(tmp2);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pConnectionPoint);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public __CogImageMaskEditor_EventProvider(object RCWToConnect) {
            // The cast throws InvalidCastException if the object does not implement
            // IConnectionPointContainer; no connection is made here.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCWToConnect;
        }
        
        // Implementation for the System.IDisposable interface: unadvises every sink and releases the connection point.
        public void Dispose() {
            // This object will be cleaned up by the Dispose method. 
            // Therefore, you should call GC.SupressFinalize to  
            // take this object off the finalization queue  
            // and prevent finalization code for this object  
            // from executing a second time.
            lock (this) { if (m_ConnectionPoint != null) { foreach (__CogImageMaskEditor_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            // This runs even when Init never ran, because the null check above then skips all
            // cleanup.
            System.GC.SuppressFinalize(this);
        }

    }
}
