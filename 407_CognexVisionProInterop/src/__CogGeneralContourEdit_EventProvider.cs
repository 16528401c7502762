using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Cognex.VisionPro.Interop
{
	#region EventProvider

	/// <summary>
	/// Exposes the Change, SelSegment and Resize events of the native component by advising one
	/// sink helper per handler on a single connection point. All three events share that connection
	/// point and the helper list.
	/// </summary>
	[ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class __CogGeneralContourEdit_EventProvider : __CogGeneralContourEdit_Event, IDisposable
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

		/// <summary>
		/// Runs only while m_ConnectionPoint is null, which is on the first subscription and again
		/// after the last handler was removed. The 16 bytes are the ID of the outgoing event
		/// interface whose connection point is looked up.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pTempConnectionPoint = null;

			Guid g = new Guid(new byte[] { 0xd9, 0x2f, 0xef, 0x6e, 0x83, 0xe6, 0x0a, 0x40, 0x85, 0x83, 0x5f, 0x66, 0x09, 0x74, 0x2c, 0x7d });
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pTempConnectionPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pTempConnectionPoint;

			m_aEventSinkHelpers = new ArrayList();
		}


		public void add_Change([In, MarshalAs(UnmanagedType.FunctionPtr)] __CogGeneralContourEdit_ChangeEventHandler value)
		{
			// Locks this instance so the helper list and the connection point always change
			// together.
			System.Threading.Monitor.Enter(this);

			try
			{
				if (m_ConnectionPoint == null)
					Init();

				__CogGeneralContourEdit_SinkHelper pSink = new __CogGeneralContourEdit_SinkHelper();
				int cookie = 0;
				// Unadvise accepts only the cookie that Advise returns, so the cookie is kept on
				// the helper. Adding the same handler twice advises two separate sinks.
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

		public void remove_Change([In, MarshalAs(UnmanagedType.FunctionPtr)] __CogGeneralContourEdit_ChangeEventHandler value)
		{
			System.Threading.Monitor.Enter(this);

			try
			{
				// This is null while nothing is subscribed, so a removal then does nothing.
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int e = 0; e < cnt; ++e)
					{
						__CogGeneralContourEdit_SinkHelper pUnk = (__CogGeneralContourEdit_SinkHelper)m_aEventSinkHelpers[e];
						// Helpers added for SelSegment or Resize leave this field null and are
						// skipped.
						if (pUnk.m_ChangeDelegate != null)
						{
							// Only the first match is removed, so a handler added twice needs two
							// removals.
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
									// cnt was read before RemoveAt, so 1 means the shared list is
									// now empty. For example, with one Change and one Resize
									// handler, removing Change sees 2 and keeps the connection,
									// and removing Resize sees 1 and releases it. Clearing both
									// fields makes the next add call Init.
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								// cnt is stale after RemoveAt, so going on could index past the
								// end.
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

		public void add_SelSegment([In, MarshalAs(UnmanagedType.FunctionPtr)] __CogGeneralContourEdit_SelSegmentEventHandler value)
		{
			System.Threading.Monitor.Enter(this);

			try
			{
				if (m_ConnectionPoint == null)
					Init();

				__CogGeneralContourEdit_SinkHelper pSink = new __CogGeneralContourEdit_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(pSink, out cookie);
				pSink.m_dwCookie = cookie;
				pSink.m_SelSegmentDelegate = value;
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

		public void remove_SelSegment([In, MarshalAs(UnmanagedType.FunctionPtr)] __CogGeneralContourEdit_SelSegmentEventHandler value)
		{
			System.Threading.Monitor.Enter(this);

			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int e = 0; e < cnt; ++e)
					{
						__CogGeneralContourEdit_SinkHelper pUnk = (__CogGeneralContourEdit_SinkHelper)m_aEventSinkHelpers[e];
						if (pUnk.m_SelSegmentDelegate != null)
						{
							// As with Change, only the first equal delegate is removed, and
							// helpers for other events are skipped.
							if (pUnk.m_SelSegmentDelegate.Equals(value))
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
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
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

		public void add_Resize([In, MarshalAs(UnmanagedType.FunctionPtr)] __CogGeneralContourEdit_ResizeEventHandler value)
		{
			System.Threading.Monitor.Enter(this);

			try
			{
				if (m_ConnectionPoint == null)
					Init();

				__CogGeneralContourEdit_SinkHelper pSink = new __CogGeneralContourEdit_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(pSink, out cookie);
				pSink.m_dwCookie = cookie;
				pSink.m_ResizeDelegate = value;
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

		public void remove_Resize([In, MarshalAs(UnmanagedType.FunctionPtr)] __CogGeneralContourEdit_ResizeEventHandler value)
		{
			System.Threading.Monitor.Enter(this);

			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int e = 0; e < cnt; ++e)
					{
						__CogGeneralContourEdit_SinkHelper pUnk = (__CogGeneralContourEdit_SinkHelper)m_aEventSinkHelpers[e];
						if (pUnk.m_ResizeDelegate != null)
						{
							if (pUnk.m_ResizeDelegate.Equals(value))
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
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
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

		public __CogGeneralContourEdit_EventProvider(object connectionPointContainer)
		{
			// The cast queries the object for IConnectionPointContainer and throws
			// InvalidCastException if it lacks that interface.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer;
		}

		public void Dispose()
		{
			lock (this) { if (m_ConnectionPoint != null) { foreach (__CogGeneralContourEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
			GC.SuppressFinalize(this);
		}
	}

	#endregion EventProvider
}
