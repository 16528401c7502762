/*
 * Connects .NET handlers for three events to a COM connection point on a wrapped object. The
 * constructor stores that object as a connection point container. The first handler added looks up
 * the connection point and starts a list of sink helpers. Each added handler gets its own sink
 * helper, advised separately and kept with its cookie; removing a handler unadvises the first
 * matching helper. Removing the last helper releases the connection point, so a later add looks it
 * up again; add, remove and Dispose all run under a lock on this instance.
 */
namespace Cognex.VisionPro.Interop {
	using System.Runtime.InteropServices;

	// __CogToolRegion_EventProvider implements __CogToolRegion_Event
	// to handle custom event registration.
	//
	internal sealed partial class __CogToolRegion_EventProvider : __CogToolRegion_Event, System.IDisposable {
		// Private part of __CogToolRegion_Event implementation.
		//
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// One helper per added handler, in add order; null before the first add and again once the
		/// last helper is removed or the provider is disposed.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Needs m_ConnectionPointContainer, which the constructor sets; it is run lazily, only
		/// when no connection point is held.
		/// </summary>
		private void Init() {
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = null;
			System.Guid g = new System.Guid(new byte[] { 0xa3, 0xfc, 0xc9, 0xa0, 0x6d, 0x39, 0xfd, 0x42, 0xad, 0x3d, 0xef, 0x98, 0x18, 0xc6, 0x76, 0x4a });

			// The GUID picks which of the container's connection points to use.
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		// __CogToolRegion_Event implementation.
		//
		public event __CogToolRegion_ChangeEventHandler Change {
			add {
				lock (this) {
					if (m_ConnectionPoint == null)
						Init();
					// A new helper is made even when the same delegate is already registered, so
					// adding it twice gives two subscriptions and needs two removes.
					__CogToolRegion_SinkHelper helper = new __CogToolRegion_SinkHelper();
					int dwCookie = 0;
					m_ConnectionPoint.Advise(helper, out dwCookie);
					helper.m_dwCookie = dwCookie;
					// Only this event's delegate is set on the helper, so the other events' remove
					// loops skip it because their delegate is null.
					helper.m_ChangeDelegate = value;
					m_aEventSinkHelpers.Add(helper);
				}
			}

			remove {
				lock (this) {
					if (m_aEventSinkHelpers != null)  {
						int index = 0;
						// The count is read before RemoveAt, so count of 1 below means the list
						// was just emptied.
						int count = m_aEventSinkHelpers.Count;

						for (; index < count; index++)  {
							__CogToolRegion_SinkHelper helper = (__CogToolRegion_SinkHelper)m_aEventSinkHelpers[index];
							// Equals matches by delegate value, and the break stops after the
							// first match; a handler that was never added changes nothing.
							if (helper.m_ChangeDelegate != null && helper.m_ChangeDelegate.Equals(value))  {
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								// With no helpers left, the connection point is released and both
								// fields cleared, so the next add runs Init again.
								if (count <= 1)  {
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
		}

		// __CogToolRegion_Event implementation.
		//
		public event __CogToolRegion_NewRegionEventHandler NewRegion {
			add {
				lock (this) {
					if (m_ConnectionPoint == null)
						Init();
					__CogToolRegion_SinkHelper helper = new __CogToolRegion_SinkHelper();
					int dwCookie = 0;
					m_ConnectionPoint.Advise(helper, out dwCookie);
					helper.m_dwCookie = dwCookie;
					helper.m_NewRegionDelegate = value;
					m_aEventSinkHelpers.Add(helper);
				}
			}

			remove {
				lock (this) {
					if (m_aEventSinkHelpers != null)  {
						int index = 0;
						int count = m_aEventSinkHelpers.Count;

						for (; index < count; index++)  {
							__CogToolRegion_SinkHelper helper = (__CogToolRegion_SinkHelper)m_aEventSinkHelpers[index];
							if (helper.m_NewRegionDelegate != null && helper.m_NewRegionDelegate.Equals(value))  {
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)  {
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
		}

		// __CogToolRegion_Event implementation.
		//
		public event __CogToolRegion_ResizeEventHandler Resize {
			add {
				lock (this) {
					if (m_ConnectionPoint == null)
						Init();
					__CogToolRegion_SinkHelper helper = new __CogToolRegion_SinkHelper();
					int dwCookie = 0;
					m_ConnectionPoint.Advise(helper, out dwCookie);
					helper.m_dwCookie = dwCookie;
					helper.m_ResizeDelegate = value;
					m_aEventSinkHelpers.Add(helper);
				}
			}

			remove {
				lock (this) {
					if (m_aEventSinkHelpers != null)  {
						int index = 0;
						int count = m_aEventSinkHelpers.Count;

						for (; index < count; index++)  {
							__CogToolRegion_SinkHelper helper = (__CogToolRegion_SinkHelper)m_aEventSinkHelpers[index];
							if (helper.m_ResizeDelegate != null && helper.m_ResizeDelegate.Equals(value))  {
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)  {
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
		}


		// Constructor sets up the connection point container.
		//
		public __CogToolRegion_EventProvider(object rcw) {
			// The cast fails at once if the object does not expose a connection point container.
			m_ConnectionPointContainer =(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) rcw;
		}

        public void Dispose(){
            // Unadvises every remaining helper before releasing the connection point; a second
            // call finds it null and does nothing.
            lock (this) { if (m_ConnectionPoint != null) { foreach (__CogToolRegion_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            System.GC.SuppressFinalize(this);
        }
	}
}
