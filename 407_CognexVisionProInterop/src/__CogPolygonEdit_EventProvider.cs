using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Cognex.VisionPro.Interop
{
	#region EventProvider

	/// <summary>
	/// Exposes the Change event of the native component. One sink helper per handler is advised on
	/// a single connection point that is looked up the first time it is needed.
	/// </summary>
	[ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class __CogPolygonEdit_EventProvider : __CogPolygonEdit_Event, IDisposable
	{
		// Private members.
		/// <summary>
		/// Reference to the connection point container. This field is initialized in 
		/// the constructor and should not be NULL.
		/// </summary>
		System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer = null;

		/// <summary>
		/// An ArrayList to keep references on event sink helpers. A new instance of an event sink 
		/// helper is created for each advised event handler. This ArrayList allows us to
		/// unadvise the right connection when unsubscribe is called. This data member is
		/// allocated when the first event handler of this type is subscribed.
		/// </summary>
		ArrayList m_aEventSinkHelpers = null;

		/// <summary>
		/// A IConnectionPoint member to hold the connection point interface of the underlying 
		/// COM object. This data member is allocated when the first event handler 
		/// is subscribed. This data member is freed when the last event handler
		/// is unsubscribed.
		/// </summary>
		System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint = null;

		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pTempConnectionPoint = null;

			// The 16 bytes give the ID of the event interface. This runs at the first add and
			// after the last remove.
			Guid g = new Guid(new byte[] { 0xaa, 0x82, 0x00, 0x29, 0x3e, 0x99, 0xcc, 0x49, 0xb3, 0xc2, 0x93, 0xfa, 0x2d, 0xe0, 0x01, 0x02 });
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pTempConnectionPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pTempConnectionPoint;

			m_aEventSinkHelpers = new ArrayList();
		}


		public void add_Change([In, MarshalAs(UnmanagedType.FunctionPtr)] __CogPolygonEdit_ChangeEventHandler value)
		{
			// Locks this instance so the list and the connection point are updated together.
			System.Threading.Monitor.Enter(this);

			try
			{
				if (m_ConnectionPoint == null)
					Init();

				__CogPolygonEdit_SinkHelper pSink = new __CogPolygonEdit_SinkHelper();
				int cookie = 0;
				// The helper keeps the cookie because Unadvise requires it. Adding a handler twice
				// advises two sinks.
				m_ConnectionPoint.Advise(pSink, out cookie);
				pSink.m_dwCookie = cookie;
				pSink.m_ChangeDelegate = value;
				m_aEventSinkHelpers.Add(pSink);
			}
			catch
			{
				throw;
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_Change([In, MarshalAs(UnmanagedType.FunctionPtr)] __CogPolygonEdit_ChangeEventHandler value)
		{
			System.Threading.Monitor.Enter(this);

			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int e = 0; e < cnt; ++e)
					{
						__CogPolygonEdit_SinkHelper pUnk = (__CogPolygonEdit_SinkHelper)m_aEventSinkHelpers[e];
						if (pUnk.m_ChangeDelegate != null)
						{
							// Only the first equal delegate is removed on each call.
							if (pUnk.m_ChangeDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(e);
								m_ConnectionPoint.Unadvise(pUnk.m_dwCookie);
								// No more event sink helper. Release the connection point
								// container
								if (cnt == 1)
								{
									// We do not need to release m_ConnectionPointContainer. We allow only setting this member once and store
									// a reference to it in the constructor.
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									// cnt was counted before RemoveAt, so the list is now empty,
									// and the next add must call Init again.
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								// Stop here, because cnt no longer reflects the list after
								// RemoveAt.
								break;
							}
						}
					}
				}
			}
			catch
			{
				throw;
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public __CogPolygonEdit_EventProvider(object connectionPointContainer)
		{
			// The cast throws InvalidCastException unless the object implements
			// IConnectionPointContainer.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer;
		}

		public void Dispose()
		{
			lock (this) { if (m_ConnectionPoint != null) { foreach (__CogPolygonEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
			GC.SuppressFinalize(this);
		}
	}

	#endregion EventProvider
}
