/*
 * Routes a COM object's Resize events to .NET handlers through its connection point. The
 * connection point is looked up on the first add, and each added handler gets its own sink helper,
 * advised with a cookie. Removing a handler unadvises its sink, and removing the last one releases
 * the connection point so that a later add runs Init again. All of this runs under a lock on the
 * instance.
 */
using System;
using System.Runtime.InteropServices;
	
namespace Cognex.VisionPro.Interop
{
	using System.Runtime.InteropServices.ComTypes;
	
	internal sealed partial class __CogFixtureEdit_EventProvider : __CogFixtureEdit_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint pCP = null;
			// This GUID selects the event interface whose connection point is requested.
			Guid g = new Guid(0x354083dd, 0xee18, 0x4738, 0x82, 0x63, 0x47, 0x31, 0xd3, 0xd0, 0x3a, 0xb9);
				
			// Get the connection point
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
			m_ConnectionPoint = pCP;
	
			// Init the event handlers array
 			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
	
		public void add_Resize(__CogFixtureEdit_ResizeEventHandler d)
		{
			lock(this){
				// This is null on first use and again after the last handler is removed.
				if (m_ConnectionPoint == null)
					Init();
	
				// Create a new sink
				__CogFixtureEdit_SinkHelper EvSink = new __CogFixtureEdit_SinkHelper();
	
				// Set the sink for events and save the cookie
				int cookie;
				m_ConnectionPoint.Advise(EvSink, out cookie);
				// The cookie is kept so that remove_Resize and Dispose can unadvise this sink.
				EvSink.m_dwCookie = cookie;
				EvSink.m_ResizeDelegate = d;
	
				m_aEventSinkHelpers.Add(EvSink);
			}
		}
	
		public void remove_Resize(__CogFixtureEdit_ResizeEventHandler d)
		{
			lock(this) {
				if (m_aEventSinkHelpers != null) {
					int cb = m_aEventSinkHelpers.Count;
					for (int i=0;i<cb;i++) {
						__CogFixtureEdit_SinkHelper EvSink = (__CogFixtureEdit_SinkHelper) m_aEventSinkHelpers[i];
						// Because of the break below, a handler added twice is dropped one sink at
						// a time.
						if (EvSink.m_ResizeDelegate != null && EvSink.m_ResizeDelegate.Equals(d)) {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(EvSink.m_dwCookie);
	
		 					// cb holds the count from before RemoveAt, so 1 means the list is now
		 					// empty.
		 					if (cb == 1) {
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
	
		public __CogFixtureEdit_EventProvider(object RCWObj)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer) RCWObj;
		}
	
		public void Dispose()
		{
			// Every sink still advised is unadvised before the connection point is released.
			lock (this) { if (m_ConnectionPoint != null) { foreach (__CogFixtureEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
			System.GC.SuppressFinalize(this);
		}
	}
}
