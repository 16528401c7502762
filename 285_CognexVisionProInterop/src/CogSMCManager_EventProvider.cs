/*
 * Bridges COM events from a connection-point source to .NET delegates for seven events. The event
 * provider wraps the source object and looks up its connection point on the first subscription.
 * Each add_ call creates a new sink helper, registers it with Advise, stores the returned cookie
 * and one delegate, and keeps the helper in a list. The source then calls the helper's interface
 * methods, which forward to whichever delegate is set. Each remove_ call unadvises the first
 * helper holding an equal delegate, releasing the connection point once the list empties. Dispose
 * unadvises whatever is left. Every add, remove and Dispose call locks on the provider.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Microsoft.Win32;
using System.Collections;
using System.Reflection;
using System.Threading;

namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// COM event sink handed to Advise. The source calls its interface methods when events fire.
	/// One instance serves exactly one subscription: the provider sets a single delegate on it, so
	/// for any other event the helper's methods find a null delegate and return without doing
	/// anything.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class __CogSMCManager_SinkHelper : __CogSMCManager  
	{
		/// <summary>
		/// Connection cookie returned by Advise for this helper. Unadvise needs it to detach this
		/// particular sink, so it must stay paired with the helper for as long as the helper is in
		/// the provider's list.
		/// </summary>
		public int m_dwCookie = 0;
		/// <summary>
		/// One slot per event. A helper created by the provider has at most one of these non-null,
		/// and the provider's remove_ methods match on that slot.
		/// </summary>
		public __CogSMCManager_RedrawDisabledEventHandler m_RedrawDisabledDelegate;
		public __CogSMCManager_RedrawEnabledEventHandler m_RedrawEnabledDelegate;
		public __CogSMCManager_UndoEnabledEventHandler m_UndoEnabledDelegate;
		public __CogSMCManager_RedoEnabledEventHandler m_RedoEnabledDelegate;
		public __CogSMCManager_SubjectReplacedEventHandler m_SubjectReplacedDelegate;
		public __CogSMCManager_MapInternalSMCEventHandler m_MapInternalSMCDelegate;
		public __CogSMCManager_EnableSubjectEditingEventHandler m_EnableSubjectEditingDelegate;

		#region __CogSMCManager Members

		/// <summary>
		/// Each interface method forwards to its delegate only when one is set. The null check also
		/// covers an event that arrives after Advise but before the provider has assigned the
		/// delegate.
		/// </summary>
		public void RedrawDisabled()
		{
			if (m_RedrawDisabledDelegate != null)
			{
				m_RedrawDisabledDelegate();
			}
		}

		public void RedrawEnabled()
		{
			if (m_RedrawEnabledDelegate != null)
			{
				m_RedrawEnabledDelegate();
			}
		}

		public void UndoEnabled(bool enabled)
		{
			if (m_UndoEnabledDelegate != null)
			{
				m_UndoEnabledDelegate(enabled);
			}
		}

		public void RedoEnabled(bool enabled)
		{
			if (m_RedoEnabledDelegate != null)
			{
				m_RedoEnabledDelegate(enabled);
			}
		}

		public void SubjectReplaced(ICogShapeModelCollection oldSubject)
		{
			if (m_SubjectReplacedDelegate != null)
			{
				m_SubjectReplacedDelegate(oldSubject);
			}
		}

		/// <summary>
		/// The flag is passed by reference through to the handler, so whatever value the handler
		/// leaves in it goes back to the COM caller. With no handler, the incoming value is
		/// returned unchanged.
		/// </summary>
		public void MapInternalSMC(string name, ref bool internalSMC)
		{
			if (m_MapInternalSMCDelegate != null)
			{
				m_MapInternalSMCDelegate(name, ref internalSMC);
			}
		}

		public void EnableSubjectEditing(CogDegreeOfEditsConstants status)
		{
			if (m_EnableSubjectEditingDelegate != null)
			{
				m_EnableSubjectEditingDelegate(status);
			}
		}

		#endregion

		/// <summary>
		/// Starts with a zero cookie and no delegates. The provider fills in both after Advise
		/// succeeds.
		/// </summary>
		internal __CogSMCManager_SinkHelper()
		{
			m_dwCookie = 0;
			m_RedrawDisabledDelegate = null;
			m_RedrawEnabledDelegate = null;
			m_UndoEnabledDelegate = null;
			m_RedoEnabledDelegate = null;
			m_SubjectReplacedDelegate = null;
			m_MapInternalSMCDelegate = null;
			m_EnableSubjectEditingDelegate = null;
		}
	}

	internal sealed partial class __CogSMCManager_EventProvider : __CogSMCManager_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Helpers currently advised on the connection point, in subscription order. This list and
		/// the connection point are both null before the first subscription and again after the
		/// last removal or Dispose.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point for the fixed interface ID on the wrapped container and
		/// starts an empty helper list. It runs only when no connection point is held. If the
		/// lookup throws, the exception reaches the add_ caller and the provider stays unconnected,
		/// so the next add_ tries again.
		/// </summary>
		private void Init()
		{
			IConnectionPoint tmpConnectionPoint = null;
			Guid tmpIID = new Guid(0xec972fdd, 0x2a9b, 0x4d51, 0x93, 0x23, 0x43, 0x8d, 0x66, 0x4b, 0xe1, 0xd1);
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
			m_ConnectionPoint = (IConnectionPoint) tmpConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Every call adds a new, separate COM connection, even for a delegate that is already
		/// subscribed. Adding the same handler twice yields two helpers, and the handler fires
		/// twice per event until it is removed twice.
		/// </summary>
		public void add_RedrawDisabled(__CogSMCManager_RedrawDisabledEventHandler eventDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null) Init();
				__CogSMCManager_SinkHelper tmpEventSinkHelper = new __CogSMCManager_SinkHelper();
				int tmpdwCookie = 0;
				// The sink is registered before the cookie and delegate are stored. If Advise
				// throws, the helper is never added to the list, so nothing is left to unadvise.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out tmpdwCookie);
				tmpEventSinkHelper.m_dwCookie = tmpdwCookie;
				tmpEventSinkHelper.m_RedrawDisabledDelegate = eventDelegate;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			}
			finally
			{
				// release object
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Removes only the first helper whose RedrawDisabled delegate equals the argument, using
		/// delegate equality of target and method. An unknown delegate, or a call made before any
		/// subscription, changes nothing.
		/// </summary>
		public void remove_RedrawDisabled(__CogSMCManager_RedrawDisabledEventHandler eventDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int i, cnt;
					for (i=0, cnt=m_aEventSinkHelpers.Count; i<cnt;i++)
					{
						__CogSMCManager_SinkHelper tmpEventSinkHelper = (__CogSMCManager_SinkHelper) m_aEventSinkHelpers[i];
						if ((tmpEventSinkHelper.m_RedrawDisabledDelegate != null) && (tmpEventSinkHelper.m_RedrawDisabledDelegate.Equals(eventDelegate)))
						{
							// The helper is taken out of the list before Unadvise. If Unadvise
							// throws, the list no longer tracks that sink.
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
							// The variable cnt holds the count from before RemoveAt. For example,
							// with three helpers and a match at index 1, cnt is 3, so the
							// connection point is kept. With one helper, cnt is 1, so the
							// connection point is released and both fields are reset to null, and
							// the next add_ calls Init again.
							if (cnt <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							// The loop must stop here because RemoveAt has shifted the remaining
							// indices and cnt is now stale.
							break;
						}
					}
				}
			}
			finally
			{
				// release object
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same subscription pattern as add_RedrawDisabled, storing the RedrawEnabled delegate.
		/// </summary>
		public void add_RedrawEnabled(__CogSMCManager_RedrawEnabledEventHandler eventDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null) Init();
				__CogSMCManager_SinkHelper tmpEventSinkHelper = new __CogSMCManager_SinkHelper();
				int tmpdwCookie = 0;
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out tmpdwCookie);
				tmpEventSinkHelper.m_dwCookie = tmpdwCookie;
				tmpEventSinkHelper.m_RedrawEnabledDelegate = eventDelegate;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			}
			finally
			{
				// release object
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same first-match removal and last-helper release as remove_RedrawDisabled, matching on
		/// the RedrawEnabled slot.
		/// </summary>
		public void remove_RedrawEnabled(__CogSMCManager_RedrawEnabledEventHandler eventDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int i, cnt;
					for (i=0, cnt=m_aEventSinkHelpers.Count; i<cnt;i++)
					{
						__CogSMCManager_SinkHelper tmpEventSinkHelper = (__CogSMCManager_SinkHelper) m_aEventSinkHelpers[i];
						if ((tmpEventSinkHelper.m_RedrawEnabledDelegate != null) && (tmpEventSinkHelper.m_RedrawEnabledDelegate.Equals(eventDelegate)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
							if (cnt <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				// release object
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same pattern, with a handler that receives the boolean passed by the source.
		/// </summary>
		public void add_UndoEnabled(__CogSMCManager_UndoEnabledEventHandler eventDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null) Init();
				__CogSMCManager_SinkHelper tmpEventSinkHelper = new __CogSMCManager_SinkHelper();
				int tmpdwCookie = 0;
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out tmpdwCookie);
				tmpEventSinkHelper.m_dwCookie = tmpdwCookie;
				tmpEventSinkHelper.m_UndoEnabledDelegate = eventDelegate;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			}
			finally
			{
				// release object
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Matches on the UndoEnabled slot only, so a helper created for another event is never
		/// removed here even if it holds an equal delegate.
		/// </summary>
		public void remove_UndoEnabled(__CogSMCManager_UndoEnabledEventHandler eventDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int i, cnt;
					for (i=0, cnt=m_aEventSinkHelpers.Count; i<cnt;i++)
					{
						__CogSMCManager_SinkHelper tmpEventSinkHelper = (__CogSMCManager_SinkHelper) m_aEventSinkHelpers[i];
						if ((tmpEventSinkHelper.m_UndoEnabledDelegate != null) && (tmpEventSinkHelper.m_UndoEnabledDelegate.Equals(eventDelegate)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
							if (cnt <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				// release object
				Monitor.Exit(this);
			}
		}

		public void add_RedoEnabled(__CogSMCManager_RedoEnabledEventHandler eventDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null) Init();
				__CogSMCManager_SinkHelper tmpEventSinkHelper = new __CogSMCManager_SinkHelper();
				int tmpdwCookie = 0;
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out tmpdwCookie);
				tmpEventSinkHelper.m_dwCookie = tmpdwCookie;
				tmpEventSinkHelper.m_RedoEnabledDelegate = eventDelegate;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			}
			finally
			{
				// release object
				Monitor.Exit(this);
			}
		}

		public void remove_RedoEnabled(__CogSMCManager_RedoEnabledEventHandler eventDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int i, cnt;
					for (i=0, cnt=m_aEventSinkHelpers.Count; i<cnt;i++)
					{
						__CogSMCManager_SinkHelper tmpEventSinkHelper = (__CogSMCManager_SinkHelper) m_aEventSinkHelpers[i];
						if ((tmpEventSinkHelper.m_RedoEnabledDelegate != null) && (tmpEventSinkHelper.m_RedoEnabledDelegate.Equals(eventDelegate)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
							if (cnt <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				// release object
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same pattern for SubjectReplaced, whose handler receives the previous subject from the
		/// source.
		/// </summary>
		public void add_SubjectReplaced(__CogSMCManager_SubjectReplacedEventHandler eventDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null) Init();
				__CogSMCManager_SinkHelper tmpEventSinkHelper = new __CogSMCManager_SinkHelper();
				int tmpdwCookie = 0;
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out tmpdwCookie);
				tmpEventSinkHelper.m_dwCookie = tmpdwCookie;
				tmpEventSinkHelper.m_SubjectReplacedDelegate = eventDelegate;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			}
			finally
			{
				// release object
				Monitor.Exit(this);
			}
		}

		public void remove_SubjectReplaced(__CogSMCManager_SubjectReplacedEventHandler eventDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int i, cnt;
					for (i=0, cnt=m_aEventSinkHelpers.Count; i<cnt;i++)
					{
						__CogSMCManager_SinkHelper tmpEventSinkHelper = (__CogSMCManager_SinkHelper) m_aEventSinkHelpers[i];
						if ((tmpEventSinkHelper.m_SubjectReplacedDelegate != null) && (tmpEventSinkHelper.m_SubjectReplacedDelegate.Equals(eventDelegate)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
							if (cnt <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				// release object
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same pattern for MapInternalSMC. A handler added here can set the by-reference flag seen
		/// by the source.
		/// </summary>
		public void add_MapInternalSMC(__CogSMCManager_MapInternalSMCEventHandler eventDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null) Init();
				__CogSMCManager_SinkHelper tmpEventSinkHelper = new __CogSMCManager_SinkHelper();
				int tmpdwCookie = 0;
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out tmpdwCookie);
				tmpEventSinkHelper.m_dwCookie = tmpdwCookie;
				tmpEventSinkHelper.m_MapInternalSMCDelegate = eventDelegate;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			}
			finally
			{
				// release object
				Monitor.Exit(this);
			}
		}

		public void remove_MapInternalSMC(__CogSMCManager_MapInternalSMCEventHandler eventDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int i, cnt;
					for (i=0, cnt=m_aEventSinkHelpers.Count; i<cnt;i++)
					{
						__CogSMCManager_SinkHelper tmpEventSinkHelper = (__CogSMCManager_SinkHelper) m_aEventSinkHelpers[i];
						if ((tmpEventSinkHelper.m_MapInternalSMCDelegate != null) && (tmpEventSinkHelper.m_MapInternalSMCDelegate.Equals(eventDelegate)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
							if (cnt <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				// release object
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same pattern for EnableSubjectEditing.
		/// </summary>
		public void add_EnableSubjectEditing(__CogSMCManager_EnableSubjectEditingEventHandler eventDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null) Init();
				__CogSMCManager_SinkHelper tmpEventSinkHelper = new __CogSMCManager_SinkHelper();
				int tmpdwCookie = 0;
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out tmpdwCookie);
				tmpEventSinkHelper.m_dwCookie = tmpdwCookie;
				tmpEventSinkHelper.m_EnableSubjectEditingDelegate = eventDelegate;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			}
			finally
			{
				// release object
				Monitor.Exit(this);
			}
		}

		public void remove_EnableSubjectEditing(__CogSMCManager_EnableSubjectEditingEventHandler eventDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int i, cnt;
					for (i=0, cnt=m_aEventSinkHelpers.Count; i<cnt;i++)
					{
						__CogSMCManager_SinkHelper tmpEventSinkHelper = (__CogSMCManager_SinkHelper) m_aEventSinkHelpers[i];
						if ((tmpEventSinkHelper.m_EnableSubjectEditingDelegate != null) && (tmpEventSinkHelper.m_EnableSubjectEditingDelegate.Equals(eventDelegate)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
							if (cnt <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				// release object
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Only casts the source object. No COM connection is made until the first add_. A source
		/// that does not implement IConnectionPointContainer makes the cast throw
		/// InvalidCastException.
		/// </summary>
		public __CogSMCManager_EventProvider(object container)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer) container;
		}

		/// <summary>
		/// Unadvises the sinks and releases the connection point, then suppresses finalization.
		/// </summary>
		public void Dispose()
		{
			// Uses the same monitor as add_ and remove_, so it cannot interleave with them. When
			// nothing is connected it does nothing, which makes a second call harmless. A later
			// add_ reconnects through Init.
			lock (this) { if (m_ConnectionPoint != null) { foreach (__CogSMCManager_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
			GC.SuppressFinalize(this);
		}

	}
}
