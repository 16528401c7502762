using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Cognex.VisionPro.Interop
{
	#region EventProvider

	/// <summary>
	/// Exposes the Change event of the native component. Every handler is advised through its own
	/// sink helper on one connection point that is fetched lazily.
	/// </summary>
	[ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class __CogRectangleEdit_EventProvider : __CogRectangleEdit_Event, IDisposable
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

			// These 16 bytes are the ID of the event interface. This runs at the first
			// subscription and after the last handler is removed.
			Guid g = new Guid(new byte[] { 0x60, 0xcc, 0x2a, 0x1a, 0xb6, 0xe3, 0x94, 0x45, 0x9d, 0x70, 0x95, 0x12, 0x22, 0xe6, 0xc9, 0x08 });
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pTempConnectionPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pTempConnectionPoint;

			m_aEventSinkHelpers = new ArrayList();
		}


		public void add_Change([In, MarshalAs(UnmanagedType.FunctionPtr)] __CogRectangleEdit_ChangeEventHandler value)
		{
			// Locks this instance so that adds and removes cannot interleave on the list or the
			// connection point.
			System.Threading.Monitor.Enter(this);

			try
			{
				if (m_ConnectionPoint == null)
					Init();

				__CogRectangleEdit_SinkHelper pSink = new __CogRectangleEdit_SinkHelper();
				int cookie = 0;
				// The cookie is kept on the helper because Unadvise needs it. Adding the same
				// handler again creates a second sink.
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

		public void remove_Change([In, MarshalAs(UnmanagedType.FunctionPtr)] __CogRectangleEdit_ChangeEventHandler value)
		{
			System.Threading.Monitor.Enter(this);

			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int e = 0; e < cnt; ++e)
					{
						__CogRectangleEdit_SinkHelper pUnk = (__CogRectangleEdit_SinkHelper)m_aEventSinkHelpers[e];
						if (pUnk.m_ChangeDelegate != null)
						{
							// Only the first matching delegate is taken out on each call.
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
									// cnt predates the removal, so the list is empty here, and the
									// next add calls Init again.
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								// The loop must stop, because cnt is stale once an item is
								// removed.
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

		public __CogRectangleEdit_EventProvider(object connectionPointContainer)
		{
			// Throws InvalidCastException when the object lacks IConnectionPointContainer.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer;
		}

		public void Dispose()
		{
			lock (this) { if (m_ConnectionPoint != null) { foreach (__CogRectangleEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
			GC.SuppressFinalize(this);
		}
	}

	#endregion EventProvider
}
