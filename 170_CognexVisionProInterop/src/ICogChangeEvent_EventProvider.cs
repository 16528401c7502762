/*
 * Connects .NET handlers to one COM connection point. Each handler passed to add_Change gets its
 * own ICogChangeEvent_SinkHelper. That helper is advised on the connection point and forwards
 * every Change call it receives to that one handler. The provider looks up the connection point on
 * the first add, and releases it when the last sink is removed or when Dispose runs. The sink
 * list, the connection point and every Advise/Unadvise call are used only while the monitor on the
 * provider object is held.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Threading;

namespace Cognex.VisionPro.Interop
{
	//+===================================================================
	// Sink helper for interface: ICogChangeEvent
	[TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	public sealed class ICogChangeEvent_SinkHelper : ICogChangeEvent
	{
		/// <summary>
		/// Holds the handler that Change forwards to; the provider assigns exactly one handler per
		/// helper.
		/// </summary>
		public ICogChangeEvent_ChangeEventHandler m_ChangeDelegate;
		/// <summary>
		/// Set from the cookie returned by Advise, and passed back to Unadvise to disconnect this
		/// helper.
		/// </summary>
		public int m_dwCookie;
		//---------------------------------
		// Constructors
		internal ICogChangeEvent_SinkHelper()
		{
			m_dwCookie = 0;
			m_ChangeDelegate = null;
		}
		//---------------------------------
		// Event implementations
		public void Change(int Subject, object Value, int Hint) 
		{
			// A helper with no handler ignores the call, so events arriving before the handler is
			// assigned are dropped.
			if ( m_ChangeDelegate != null )
				m_ChangeDelegate( Subject, Value, Hint ); 
		} // Change()
	}

	internal sealed partial class ICogChangeEvent_EventProvider : ICogChangeEvent_Event, IDisposable
	{
		// Weak reference to the connection point container
		private WeakReference m_wkConnectionPointContainer;
		// Active event sinks
		private ArrayList m_aEventSinkHelpers;
		// Connection Point
		private IConnectionPoint m_ConnectionPoint;

		//---------------------------------
		// Constructors
		public ICogChangeEvent_EventProvider(object pCPC)
		{
			// The container is held through a weak reference, so the provider does not keep it
			// alive.
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer) pCPC, false);
		}
		//---------------------------------
		/// Find the connection point and create the event sink collection
		private void Init()
		{
			IConnectionPoint ConnectionPoint = null;
			// The GUID selects which connection point FindConnectionPoint returns from the
			// container.
			Guid guid = new System.Guid("84c4fdd8-23f2-11d3-8561-00104b1caa62");
			((IConnectionPointContainer) m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out ConnectionPoint);
			m_ConnectionPoint = (IConnectionPoint) ConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
 		} //Init()
		//---------------------------------
		// Event implementations
		public void add_Change( ICogChangeEvent_ChangeEventHandler a) 
		{
			try {
				Monitor.Enter(this);	
				if (m_ConnectionPoint == null)
					Init();
				ICogChangeEvent_SinkHelper ev = new ICogChangeEvent_SinkHelper();
				int cookie = 0;
				// Advise runs before the handler is attached. If it throws, the helper is never
				// added to the list and the finally block still releases the lock.
				m_ConnectionPoint.Advise(ev, out cookie);
				ev.m_dwCookie = cookie;
				ev.m_ChangeDelegate += a;
				m_aEventSinkHelpers.Add(ev);
			}finally {
				Monitor.Exit(this);
			}
		} // add_Change()

		public void remove_Change( ICogChangeEvent_ChangeEventHandler a) 
		{
			try {
				Monitor.Enter(this);	
				if (m_aEventSinkHelpers != null) {
 					int nCount = m_aEventSinkHelpers.Count;
					for(int i=0; i < nCount; i++) {
						ICogChangeEvent_SinkHelper networkSinkHelper = (ICogChangeEvent_SinkHelper)m_aEventSinkHelpers[i];
						// The first helper whose handler equals the argument is removed. Adding
						// the same handler twice needs two removals.
						if (networkSinkHelper.m_ChangeDelegate != null && networkSinkHelper.m_ChangeDelegate.Equals(a)) {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(networkSinkHelper.m_dwCookie);
							// nCount was read before RemoveAt, so a value of 1 means the list is
							// now empty and the connection point can be let go.
							if (nCount <= 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}finally {
				Monitor.Exit(this);
			}
		} // remove_Change()

		public void Dispose()
		{
			// Takes the same lock as add/remove. It unadvises every remaining cookie, releases the
			// connection point and nulls both fields, so a later add_Change calls Init again.
			lock (this) { if (m_ConnectionPoint != null) { foreach (ICogChangeEvent_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
			GC.SuppressFinalize(this);
		}
	};
}
