/*
 * Connects .NET delegates to a COM object's Resize event through that object's connection point.
 * The constructor keeps the subject as an IConnectionPointContainer, and the first add_Resize
 * looks up the connection point lazily. Each add_Resize advises a new sink helper and stores it,
 * with its cookie, in a shared list. remove_Resize unadvises one matching helper and lets go of
 * the connection point once none remain, while Dispose unadvises all that are left. Both the list
 * and the connection point are guarded by a lock on the instance.
 */
using System;


namespace Cognex.VisionPro.Interop
{
	internal sealed partial class __CogCalibNPointEdit_EventProvider : __CogCalibNPointEdit_Event, System.IDisposable
	{
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		// Calling this member method is necessary to hook up the COM connections
		private void Init()
		{
			// Builds the event interface ID from a byte array, then asks the container for the
			// connection point of that interface.
			System.Guid localIID = new System.Guid(new byte[]{27,103,12,24,27,226,228,64,182,79,77,119,146,14,14,205} /* 180C671B-E21B-40E4-B64F-4D77920E0ECD */);
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tempPnt = null;

			m_ConnectionPointContainer.FindConnectionPoint (ref localIID, out tempPnt);
			m_ConnectionPoint = tempPnt;
                        
			#pragma warning disable 618
			m_aEventSinkHelpers = new System.Collections.ArrayList ();
			#pragma warning restore 618
		}

		#region EventHandler List Management
                /// <summary>
                /// ICogCalibNPointEdit Add Resize Event.
                /// </summary>
                /// <param name="p_ResizeEvent">method/event to trigger </param>
	        public void add_Resize(__CogCalibNPointEdit_ResizeEventHandler p_ResizeEvent)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				// Runs on the first add, and again after the last helper was removed, because that
				// step sets the connection point back to null.
				if (m_ConnectionPoint == null) Init();
                int cookie;
				__CogCalibNPointEdit_SinkHelper p_SinkHelper = new __CogCalibNPointEdit_SinkHelper();
				// The returned cookie identifies this sink's connection and is the only handle
				// Unadvise accepts later.
				m_ConnectionPoint.Advise(p_SinkHelper, out cookie);
				p_SinkHelper.m_dwCookie = cookie;
                p_SinkHelper.m_ResizeDelegate = p_ResizeEvent;
                #pragma warning disable 618
				m_aEventSinkHelpers.Add(p_SinkHelper);
                #pragma warning restore 618
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
			
        }

                /// <summary>
                /// ICogCalibNPointEdit Remove Resize Event.
                /// </summary>
                /// <param name="p_ResizeEvent">method/event to cancel</param>
		public void remove_Resize(__CogCalibNPointEdit_ResizeEventHandler p_ResizeEvent)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
                if (m_aEventSinkHelpers != null)
                {
                    // The count is read before the loop, which still works because the loop breaks
                    // right after its one removal.
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < helperCount; ++i)
                    {
                        #pragma warning disable 618
                        __CogCalibNPointEdit_SinkHelper p_SinkHelper = (__CogCalibNPointEdit_SinkHelper)m_aEventSinkHelpers[i];
                        #pragma warning restore 618

                        // Delegate Equals compares target and method, so an equal delegate
                        // instance also matches; only the first match is removed.
                        if (p_SinkHelper.m_ResizeDelegate == null || !(p_SinkHelper.m_ResizeDelegate.Equals(p_ResizeEvent))) continue;

                        #pragma warning disable 618
                        m_aEventSinkHelpers.RemoveAt(i);
                        #pragma warning restore 618
                        m_ConnectionPoint.Unadvise(p_SinkHelper.m_dwCookie);
                        // The count was read before the removal, so 1 here means the list is now
                        // empty and the next add must call Init again.
                        if (helperCount == 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
        }
        #endregion
	
		public __CogCalibNPointEdit_EventProvider(object p_Subject)
		{
			// The cast throws InvalidCastException if the subject does not implement
			// IConnectionPointContainer.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)p_Subject;
		}

		public void Dispose()
		{
			// Does nothing when no connection point is held, for example after every handler has
			// been removed.
			lock (this) { if (m_ConnectionPoint != null) { foreach (__CogCalibNPointEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
			GC.SuppressFinalize(this);
		}
	}
}
