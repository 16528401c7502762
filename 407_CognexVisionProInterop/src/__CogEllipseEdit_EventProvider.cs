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
	/// a connection point that is found on first use.
	/// </summary>
	[ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class __CogEllipseEdit_EventProvider : __CogEllipseEdit_Event, IDisposable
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

			// Runs on the first subscription and after the last removal. The byte array must hold
			// exactly 16 bytes, the ID of the event interface.
			Guid g = new Guid(new byte[] { 0x30, 0xf3, 0xd0, 0x0e, 0xdb, 0xba, 0x88, 0x4f, 0xa4, 0x1e, 0x96, 0x0d, 0xf7, 0x4f, 0xf8, 0x11 });
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pTempConnectionPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pTempConnectionPoint;

			m_aEventSinkHelpers = new ArrayList();
		}


		public void add_Change([In, MarshalAs(UnmanagedType.FunctionPtr)] __CogEllipseEdit_ChangeEventHandler value)
		{
			// Locks this instance so the list and the connection point are changed as one step.
			System.Threading.Monitor.Enter(this);

			try
			{
				if (m_ConnectionPoint == null)
					Init();

				__CogEllipseEdit_SinkHelper pSink = new __CogEllipseEdit_SinkHelper();
				int cookie = 0;
				// Unadvise needs this cookie later, so it is stored on the helper. A duplicate
				// handler gets its own sink.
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

		public void remove_Change([In, MarshalAs(UnmanagedType.FunctionPtr)] __CogEllipseEdit_ChangeEventHandler value)
		{
			System.Threading.Monitor.Enter(this);

			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int e = 0; e < cnt; ++e)
					{
						__CogEllipseEdit_SinkHelper pUnk = (__CogEllipseEdit_SinkHelper)m_aEventSinkHelpers[e];
						if (pUnk.m_ChangeDelegate != null)
						{
							// Only the first equal delegate is removed per call.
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
									// cnt was read before the removal, so the list is empty now
									// and the next add must run Init again.
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								// cnt is stale after RemoveAt, so the loop must stop here.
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

		public __CogEllipseEdit_EventProvider(object connectionPointContainer)
		{
			// Throws InvalidCastException if the object does not implement
			// IConnectionPointContainer.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer;
		}

		public void Dispose()
		{
			lock (this) { if (m_ConnectionPoint != null) { foreach (__CogEllipseEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
			GC.SuppressFinalize(this);
		}
	}

	#endregion EventProvider
}
