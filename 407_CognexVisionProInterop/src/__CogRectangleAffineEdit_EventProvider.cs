using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Cognex.VisionPro.Interop
{
	#region EventProvider

	/// <summary>
	/// Exposes the Change event of the native component by advising one sink helper per handler on
	/// a shared connection point that is created on first subscription.
	/// </summary>
	[ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class __CogRectangleAffineEdit_EventProvider : __CogRectangleAffineEdit_Event, IDisposable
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

			// Runs only while m_ConnectionPoint is null. The 16 bytes form the ID of the event
			// interface that FindConnectionPoint searches for.
			Guid g = new Guid(new byte[] { 0x98, 0x1b, 0x16, 0xc0, 0x58, 0x5e, 0x14, 0x45, 0xbc, 0x85, 0xba, 0x2f, 0x4e, 0xc4, 0x91, 0x2e });
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pTempConnectionPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pTempConnectionPoint;

			m_aEventSinkHelpers = new ArrayList();
		}


		public void add_Change([In, MarshalAs(UnmanagedType.FunctionPtr)] __CogRectangleAffineEdit_ChangeEventHandler value)
		{
			// Add and remove both lock this instance, so the helper list and the connection point
			// never diverge.
			System.Threading.Monitor.Enter(this);

			try
			{
				if (m_ConnectionPoint == null)
					Init();

				__CogRectangleAffineEdit_SinkHelper pSink = new __CogRectangleAffineEdit_SinkHelper();
				int cookie = 0;
				// Unadvise takes only this cookie, so it is saved on the helper. Each add, even of
				// a handler already added, advises a new sink.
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

		public void remove_Change([In, MarshalAs(UnmanagedType.FunctionPtr)] __CogRectangleAffineEdit_ChangeEventHandler value)
		{
			System.Threading.Monitor.Enter(this);

			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int e = 0; e < cnt; ++e)
					{
						__CogRectangleAffineEdit_SinkHelper pUnk = (__CogRectangleAffineEdit_SinkHelper)m_aEventSinkHelpers[e];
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
									// cnt was read before RemoveAt, so a value of 1 means the list
									// is now empty. Nulling both fields makes the next add run
									// Init.
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								// Stop here, because cnt is out of date after RemoveAt.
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

		public __CogRectangleAffineEdit_EventProvider(object connectionPointContainer)
		{
			// The cast throws InvalidCastException if the object has no IConnectionPointContainer.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer;
		}

		public void Dispose()
		{
			lock (this) { if (m_ConnectionPoint != null) { foreach (__CogRectangleAffineEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
			GC.SuppressFinalize(this);
		}
	}

	#endregion EventProvider
}
