/*
 * Routes the ten event methods of one COM event source to .NET handlers through sink objects. Each
 * add_ call creates a new ICogDisplayEvents_SinkHelper, advises it on a single shared connection
 * point, and stores the handler in the one delegate field for that event. The source then calls
 * every method on every sink, and each sink forwards only the event whose field is set. All event
 * kinds share one sink list. The connection point is found lazily by Init, and released when that
 * list empties or when Dispose runs. Every change is made under the monitor on the provider
 * object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Threading;

namespace Cognex.VisionPro.Interop
{
	//+===================================================================
	// Sink helper for interface: ICogDisplayEvents
	[TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	public sealed class ICogDisplayEvents_SinkHelper : ICogDisplayEvents
	{
		/// <summary>
		/// One delegate field per event method; a helper created by the provider has only one of
		/// these ten fields non-null.
		/// </summary>
		public ICogDisplayEvents_ChangeEventHandler m_ChangeDelegate;
		public ICogDisplayEvents_MouseMoveEventHandler m_MouseMoveDelegate;
		public ICogDisplayEvents_ClickEventHandler m_ClickDelegate;
		public ICogDisplayEvents_DblClickEventHandler m_DblClickDelegate;
		public ICogDisplayEvents_MouseDownEventHandler m_MouseDownDelegate;
		public ICogDisplayEvents_MouseUpEventHandler m_MouseUpDelegate;
		public ICogDisplayEvents_KeyPressEventHandler m_KeyPressDelegate;
		public ICogDisplayEvents_KeyUpEventHandler m_KeyUpDelegate;
		public ICogDisplayEvents_KeyDownEventHandler m_KeyDownDelegate;
		public ICogDisplayEvents_DraggingStoppedEventHandler m_DraggingStoppedDelegate;
		/// <summary>
		/// Cookie from Advise that identifies this helper's connection; Unadvise needs it to
		/// disconnect exactly this helper.
		/// </summary>
		public int m_dwCookie;
		//---------------------------------
		// Constructors
		internal ICogDisplayEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_ChangeDelegate = null;
			m_MouseMoveDelegate = null;
			m_ClickDelegate = null;
			m_DblClickDelegate = null;
			m_MouseDownDelegate = null;
			m_MouseUpDelegate = null;
			m_KeyPressDelegate = null;
			m_KeyUpDelegate = null;
			m_KeyDownDelegate = null;
			m_DraggingStoppedDelegate = null;
		}
		//---------------------------------
		// Event implementations
		public void Change(int Subject, object Value, int Hint)
		{
			// Every forwarding method follows this rule: it calls through only when its own field
			// is set. For example, a helper made by add_Click still receives Change and MouseMove
			// calls from the source and drops them.
			if (m_ChangeDelegate != null)
				m_ChangeDelegate(Subject, Value, Hint); 
		} // Change()

		/// <summary>
		/// The six arguments reach the handler unchanged and in the same order.
		/// </summary>
		public void MouseMove(int XPixelPositionFromOrigin, int YPixelPositionFromOrigin, double XRgnPositionFromOrigin, double YRgnPositionFromOrigin, bool Dragging, int ButtonState)
		{
			if (m_MouseMoveDelegate != null)
				m_MouseMoveDelegate(XPixelPositionFromOrigin, YPixelPositionFromOrigin, XRgnPositionFromOrigin, YRgnPositionFromOrigin, Dragging, ButtonState); 
		} // MouseMove()

		/// <summary>
		/// Click, DblClick and DraggingStopped carry no arguments, so the helper only decides
		/// whether to call the handler.
		/// </summary>
		public void Click()
		{
			if (m_ClickDelegate != null)
				m_ClickDelegate(); 
		} // Click()

		public void DblClick()
		{
			if (m_DblClickDelegate != null)
				m_DblClickDelegate(); 
		} // DblClick()

		public void MouseDown(int XPixelPositionFromOrigin, int YPixelPositionFromOrigin, double XRgnPositionFromOrigin, double YRgnPositionFromOrigin)
		{
			if (m_MouseDownDelegate != null)
				m_MouseDownDelegate(XPixelPositionFromOrigin, YPixelPositionFromOrigin, XRgnPositionFromOrigin, YRgnPositionFromOrigin); 
		} // MouseDown()

		public void MouseUp(int XPixelPositionFromOrigin, int YPixelPositionFromOrigin, double XRgnPositionFromOrigin, double YRgnPositionFromOrigin)
		{
			if (m_MouseUpDelegate != null)
				m_MouseUpDelegate(XPixelPositionFromOrigin, YPixelPositionFromOrigin, XRgnPositionFromOrigin, YRgnPositionFromOrigin); 
		} // MouseUp()

		/// <summary>
		/// The int argument is passed through as received, without conversion.
		/// </summary>
		public void KeyPress(int KeyAscii)
		{
			if (m_KeyPressDelegate != null)
				m_KeyPressDelegate(KeyAscii); 
		} // KeyPress()

		public void KeyUp(int KeyCode, int Shift)
		{
			if (m_KeyUpDelegate != null)
				m_KeyUpDelegate(KeyCode, Shift); 
		} // KeyUp()

		public void KeyDown(int KeyCode, int Shift)
		{
			if (m_KeyDownDelegate != null)
				m_KeyDownDelegate(KeyCode, Shift); 
		} // KeyDown()

		public void DraggingStopped()
		{
			if (m_DraggingStoppedDelegate != null)
				m_DraggingStoppedDelegate(); 
		} // DraggingStopped()

	};

	internal sealed partial class ICogDisplayEvents_EventProvider : ICogDisplayEvents_Event, IDisposable
	{
		// Weak reference to the connection point container
		private WeakReference m_wkConnectionPointContainer;
		// Active event sinks
		private ArrayList m_aEventSinkHelpers;
		// Connection Point
		private IConnectionPoint m_ConnectionPoint;

		//---------------------------------
		// Constructors
		public ICogDisplayEvents_EventProvider(object pCPC)
		{
			// The cast is done once here, so an object that is not a connection point container
			// fails at construction rather than on the first add.
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer) pCPC, false);
		}
		//---------------------------------
		/// Find the connection point and create the event sink collection
		private void Init()
		{
			IConnectionPoint ConnectionPoint = null;
			// Init is reached from any add_ method, so all ten event kinds are advised on the one
			// connection point this GUID selects.
			Guid guid = new System.Guid("13ee5dbe-2597-4588-8639-55f4fd857d2e");
			((IConnectionPointContainer) m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out ConnectionPoint);
			m_ConnectionPoint = (IConnectionPoint) ConnectionPoint;
			// A new, empty list replaces any earlier one; Init runs only when m_ConnectionPoint is
			// null.
			m_aEventSinkHelpers = new ArrayList();
 		} //Init()
		//---------------------------------
		// Event implementations
		public void add_Change(ICogDisplayEvents_ChangeEventHandler a) 
		{
			try {
				Monitor.Enter(this);	
				// m_ConnectionPoint is null both before the first add and after the last removal
				// or Dispose, so this lookup can happen again later. If FindConnectionPoint
				// throws, the field stays null and the next add tries again.
				if (m_ConnectionPoint == null)
					Init();
				ICogDisplayEvents_SinkHelper ev = new ICogDisplayEvents_SinkHelper();
				int cookie = 0;
				// The handler is attached only after Advise returns, so a Change fired during
				// Advise reaches a helper with a null field and is ignored.
				m_ConnectionPoint.Advise(ev, out cookie);
				ev.m_dwCookie = cookie;
				// Each call makes its own helper and cookie, so adding one handler twice advises
				// two helpers and the handler is called twice per event.
				ev.m_ChangeDelegate += a;
				m_aEventSinkHelpers.Add(ev);
			}finally {
				Monitor.Exit(this);
			}
		} // add_Change()

		public void remove_Change(ICogDisplayEvents_ChangeEventHandler a) 
		{
			try {
				Monitor.Enter(this);	
				// The list is null before any add and after the connection point is released, so
				// removing a handler at those times does nothing.
				if (m_aEventSinkHelpers != null) {
 					int nCount = m_aEventSinkHelpers.Count;
					// The loop scans helpers of all event kinds. Helpers for other events have a
					// null Change field and are skipped by the null check.
					for(int i=0; i < nCount; i++) {
						ICogDisplayEvents_SinkHelper networkSinkHelper = (ICogDisplayEvents_SinkHelper)m_aEventSinkHelpers[i];
						// Delegate Equals compares the target object and method, so a new delegate
						// made from the same method on the same object matches.
						if (networkSinkHelper.m_ChangeDelegate != null && networkSinkHelper.m_ChangeDelegate.Equals(a)) {
							// The helper leaves the list before Unadvise, so if Unadvise throws,
							// the helper is still no longer tracked.
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(networkSinkHelper.m_dwCookie);
							// nCount counts helpers of every kind. With one Change sink and one
							// Click sink, removing the Change handler sees nCount 2 and keeps the
							// connection point. A later remove_Click sees nCount 1 and releases
							// it.
							if (nCount <= 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							// After RemoveAt the list is one shorter than nCount, so leaving here
							// avoids reading past its end; only the first match is removed.
							break;
						}
					}
				}
			}finally {
				Monitor.Exit(this);
			}
		} // remove_Change()

		/// <summary>
		/// Same steps as add_Change, but the handler goes into the MouseMove field, which the
		/// helper uses only from its MouseMove method.
		/// </summary>
		public void add_MouseMove(ICogDisplayEvents_MouseMoveEventHandler a) 
		{
			try {
				Monitor.Enter(this);	
				if (m_ConnectionPoint == null)
					Init();
				ICogDisplayEvents_SinkHelper ev = new ICogDisplayEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(ev, out cookie);
				ev.m_dwCookie = cookie;
				// Only the MouseMove field is set on this helper; its other nine fields stay null.
				ev.m_MouseMoveDelegate += a;
				m_aEventSinkHelpers.Add(ev);
			}finally {
				Monitor.Exit(this);
			}
		} // add_MouseMove()

		public void remove_MouseMove(ICogDisplayEvents_MouseMoveEventHandler a) 
		{
			try {
				Monitor.Enter(this);	
				if (m_aEventSinkHelpers != null) {
 					int nCount = m_aEventSinkHelpers.Count;
					for(int i=0; i < nCount; i++) {
						ICogDisplayEvents_SinkHelper networkSinkHelper = (ICogDisplayEvents_SinkHelper)m_aEventSinkHelpers[i];
						// Matching is done only on the MouseMove field, so a MouseMove handler
						// that was also added as another kind of event is not touched here.
						if (networkSinkHelper.m_MouseMoveDelegate != null && networkSinkHelper.m_MouseMoveDelegate.Equals(a)) {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(networkSinkHelper.m_dwCookie);
							// When this was the only helper left, the connection point is released
							// even if it had served other event kinds before.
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
		} // remove_MouseMove()

		public void add_Click(ICogDisplayEvents_ClickEventHandler a) 
		{
			try {
				Monitor.Enter(this);	
				if (m_ConnectionPoint == null)
					Init();
				ICogDisplayEvents_SinkHelper ev = new ICogDisplayEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(ev, out cookie);
				ev.m_dwCookie = cookie;
				// If the handler is null, the field stays null. The helper is still advised and
				// listed, but no remove call can match it; only Dispose unadvises it.
				ev.m_ClickDelegate += a;
				m_aEventSinkHelpers.Add(ev);
			}finally {
				Monitor.Exit(this);
			}
		} // add_Click()

		public void remove_Click(ICogDisplayEvents_ClickEventHandler a) 
		{
			try {
				Monitor.Enter(this);	
				if (m_aEventSinkHelpers != null) {
 					int nCount = m_aEventSinkHelpers.Count;
					for(int i=0; i < nCount; i++) {
						ICogDisplayEvents_SinkHelper networkSinkHelper = (ICogDisplayEvents_SinkHelper)m_aEventSinkHelpers[i];
						// A handler that was never added as Click finds no match, and the loop
						// ends without changing anything.
						if (networkSinkHelper.m_ClickDelegate != null && networkSinkHelper.m_ClickDelegate.Equals(a)) {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(networkSinkHelper.m_dwCookie);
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
		} // remove_Click()

		public void add_DblClick(ICogDisplayEvents_DblClickEventHandler a) 
		{
			try {
				Monitor.Enter(this);	
				if (m_ConnectionPoint == null)
					Init();
				ICogDisplayEvents_SinkHelper ev = new ICogDisplayEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(ev, out cookie);
				ev.m_dwCookie = cookie;
				// Each add_DblClick is paired with its own helper and cookie.
				ev.m_DblClickDelegate += a;
				m_aEventSinkHelpers.Add(ev);
			}finally {
				Monitor.Exit(this);
			}
		} // add_DblClick()

		public void remove_DblClick(ICogDisplayEvents_DblClickEventHandler a) 
		{
			try {
				Monitor.Enter(this);	
				if (m_aEventSinkHelpers != null) {
 					int nCount = m_aEventSinkHelpers.Count;
					for(int i=0; i < nCount; i++) {
						ICogDisplayEvents_SinkHelper networkSinkHelper = (ICogDisplayEvents_SinkHelper)m_aEventSinkHelpers[i];
						// Removing a handler that was added twice drops only one of its helpers,
						// so it keeps firing until a second remove.
						if (networkSinkHelper.m_DblClickDelegate != null && networkSinkHelper.m_DblClickDelegate.Equals(a)) {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(networkSinkHelper.m_dwCookie);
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
		} // remove_DblClick()

		public void add_MouseDown(ICogDisplayEvents_MouseDownEventHandler a) 
		{
			try {
				Monitor.Enter(this);	
				if (m_ConnectionPoint == null)
					Init();
				ICogDisplayEvents_SinkHelper ev = new ICogDisplayEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(ev, out cookie);
				ev.m_dwCookie = cookie;
				// The helper forwards MouseDown with the same four arguments that MouseUp uses,
				// but through this separate field.
				ev.m_MouseDownDelegate += a;
				m_aEventSinkHelpers.Add(ev);
			}finally {
				Monitor.Exit(this);
			}
		} // add_MouseDown()

		public void remove_MouseDown(ICogDisplayEvents_MouseDownEventHandler a) 
		{
			try {
				Monitor.Enter(this);	
				if (m_aEventSinkHelpers != null) {
 					int nCount = m_aEventSinkHelpers.Count;
					for(int i=0; i < nCount; i++) {
						ICogDisplayEvents_SinkHelper networkSinkHelper = (ICogDisplayEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (networkSinkHelper.m_MouseDownDelegate != null && networkSinkHelper.m_MouseDownDelegate.Equals(a)) {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(networkSinkHelper.m_dwCookie);
							// Here, too, nCount is the count before removal across all event
							// kinds, not a count of MouseDown helpers alone.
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
		} // remove_MouseDown()

		public void add_MouseUp(ICogDisplayEvents_MouseUpEventHandler a) 
		{
			try {
				Monitor.Enter(this);	
				if (m_ConnectionPoint == null)
					Init();
				ICogDisplayEvents_SinkHelper ev = new ICogDisplayEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(ev, out cookie);
				ev.m_dwCookie = cookie;
				// The MouseUp handler is stored on a new helper and never on one that already
				// exists.
				ev.m_MouseUpDelegate += a;
				m_aEventSinkHelpers.Add(ev);
			}finally {
				Monitor.Exit(this);
			}
		} // add_MouseUp()

		public void remove_MouseUp(ICogDisplayEvents_MouseUpEventHandler a) 
		{
			try {
				Monitor.Enter(this);	
				if (m_aEventSinkHelpers != null) {
 					int nCount = m_aEventSinkHelpers.Count;
					for(int i=0; i < nCount; i++) {
						ICogDisplayEvents_SinkHelper networkSinkHelper = (ICogDisplayEvents_SinkHelper)m_aEventSinkHelpers[i];
						// Unadvise is called with the cookie stored on the matched helper, so only
						// that helper's connection ends.
						if (networkSinkHelper.m_MouseUpDelegate != null && networkSinkHelper.m_MouseUpDelegate.Equals(a)) {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(networkSinkHelper.m_dwCookie);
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
		} // remove_MouseUp()

		public void add_KeyPress(ICogDisplayEvents_KeyPressEventHandler a) 
		{
			try {
				Monitor.Enter(this);	
				if (m_ConnectionPoint == null)
					Init();
				ICogDisplayEvents_SinkHelper ev = new ICogDisplayEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(ev, out cookie);
				ev.m_dwCookie = cookie;
				// The KeyPress handler stays attached until a matching remove_KeyPress or Dispose.
				ev.m_KeyPressDelegate += a;
				m_aEventSinkHelpers.Add(ev);
			}finally {
				Monitor.Exit(this);
			}
		} // add_KeyPress()

		public void remove_KeyPress(ICogDisplayEvents_KeyPressEventHandler a) 
		{
			try {
				Monitor.Enter(this);	
				if (m_aEventSinkHelpers != null) {
 					int nCount = m_aEventSinkHelpers.Count;
					for(int i=0; i < nCount; i++) {
						ICogDisplayEvents_SinkHelper networkSinkHelper = (ICogDisplayEvents_SinkHelper)m_aEventSinkHelpers[i];
						// If several helpers hold equal KeyPress handlers, the one added earliest
						// sits first in the list and is removed first.
						if (networkSinkHelper.m_KeyPressDelegate != null && networkSinkHelper.m_KeyPressDelegate.Equals(a)) {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(networkSinkHelper.m_dwCookie);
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
		} // remove_KeyPress()

		public void add_KeyUp(ICogDisplayEvents_KeyUpEventHandler a) 
		{
			try {
				Monitor.Enter(this);	
				if (m_ConnectionPoint == null)
					Init();
				ICogDisplayEvents_SinkHelper ev = new ICogDisplayEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(ev, out cookie);
				ev.m_dwCookie = cookie;
				// The KeyUp and KeyDown handlers share a signature but live in separate fields, so
				// each is removed only by its own method.
				ev.m_KeyUpDelegate += a;
				m_aEventSinkHelpers.Add(ev);
			}finally {
				Monitor.Exit(this);
			}
		} // add_KeyUp()

		public void remove_KeyUp(ICogDisplayEvents_KeyUpEventHandler a) 
		{
			try {
				Monitor.Enter(this);	
				if (m_aEventSinkHelpers != null) {
 					int nCount = m_aEventSinkHelpers.Count;
					for(int i=0; i < nCount; i++) {
						ICogDisplayEvents_SinkHelper networkSinkHelper = (ICogDisplayEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (networkSinkHelper.m_KeyUpDelegate != null && networkSinkHelper.m_KeyUpDelegate.Equals(a)) {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(networkSinkHelper.m_dwCookie);
							// Releasing here also nulls the list, so the next add of any kind
							// calls Init and finds the connection point again.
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
		} // remove_KeyUp()

		public void add_KeyDown(ICogDisplayEvents_KeyDownEventHandler a) 
		{
			try {
				Monitor.Enter(this);	
				if (m_ConnectionPoint == null)
					Init();
				ICogDisplayEvents_SinkHelper ev = new ICogDisplayEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(ev, out cookie);
				ev.m_dwCookie = cookie;
				// Advise must succeed before this point; if it fails, the handler is never stored
				// and no helper is listed.
				ev.m_KeyDownDelegate += a;
				m_aEventSinkHelpers.Add(ev);
			}finally {
				Monitor.Exit(this);
			}
		} // add_KeyDown()

		public void remove_KeyDown(ICogDisplayEvents_KeyDownEventHandler a) 
		{
			try {
				Monitor.Enter(this);	
				if (m_aEventSinkHelpers != null) {
 					int nCount = m_aEventSinkHelpers.Count;
					for(int i=0; i < nCount; i++) {
						ICogDisplayEvents_SinkHelper networkSinkHelper = (ICogDisplayEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (networkSinkHelper.m_KeyDownDelegate != null && networkSinkHelper.m_KeyDownDelegate.Equals(a)) {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(networkSinkHelper.m_dwCookie);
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
		} // remove_KeyDown()

		public void add_DraggingStopped(ICogDisplayEvents_DraggingStoppedEventHandler a) 
		{
			try {
				Monitor.Enter(this);	
				if (m_ConnectionPoint == null)
					Init();
				ICogDisplayEvents_SinkHelper ev = new ICogDisplayEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(ev, out cookie);
				ev.m_dwCookie = cookie;
				// DraggingStopped follows the same one-helper-per-handler pattern as the other
				// nine events.
				ev.m_DraggingStoppedDelegate += a;
				m_aEventSinkHelpers.Add(ev);
			}finally {
				Monitor.Exit(this);
			}
		} // add_DraggingStopped()

		public void remove_DraggingStopped(ICogDisplayEvents_DraggingStoppedEventHandler a) 
		{
			try {
				Monitor.Enter(this);	
				if (m_aEventSinkHelpers != null) {
 					int nCount = m_aEventSinkHelpers.Count;
					for(int i=0; i < nCount; i++) {
						ICogDisplayEvents_SinkHelper networkSinkHelper = (ICogDisplayEvents_SinkHelper)m_aEventSinkHelpers[i];
						// This is the last per-event remove. Like the others, it matches only its
						// own field, and stops at the first match.
						if (networkSinkHelper.m_DraggingStoppedDelegate != null && networkSinkHelper.m_DraggingStoppedDelegate.Equals(a)) {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(networkSinkHelper.m_dwCookie);
							// The list held only this helper, so the connection point is released
							// and both fields are reset together.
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
		} // remove_DraggingStopped()

		public void Dispose()
		{
			// Serialised with add/remove through the same monitor. Every listed helper of every
			// kind is unadvised before the connection point is released. Calling Dispose again, or
			// removing a handler afterwards, does nothing; a later add starts over through Init.
			lock (this) { if (m_ConnectionPoint != null) { foreach (ICogDisplayEvents_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
			// Runs outside the lock, whether or not any helpers were connected.
			GC.SuppressFinalize(this);
		}

	};

}
