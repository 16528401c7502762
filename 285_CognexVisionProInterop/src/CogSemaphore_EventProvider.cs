/*
 * Connects two COM events of a semaphore-like source to .NET delegates. The event provider looks
 * up the source's connection point on the first subscription. Each add_ call advises a fresh sink
 * helper that carries one delegate and the cookie Advise returned. The source calls the helper's
 * Locked or Unlocked method, which invokes the delegate if set. Each remove_ call unadvises the
 * first matching helper and releases the connection point when no helpers remain, and Dispose
 * unadvises the rest. All of these calls lock on the provider.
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
	/// Sink passed to Advise for a single subscription. Only one of its two delegates is set, so
	/// the other event reaches it and does nothing.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class __CogSemaphore_SinkHelper : __CogSemaphore  
	{
		/// <summary>
		/// Cookie from Advise, which Unadvise needs to detach this sink.
		/// </summary>
		public int m_dwCookie = 0;
		public __CogSemaphore_LockedEventHandler m_LockedDelegate;
		public __CogSemaphore_UnlockedEventHandler m_UnlockedDelegate;

		#region __CogSemaphore Members

		public void Locked()
		{
			if (m_LockedDelegate != null)
			{
				m_LockedDelegate();
			}
		}

		public void Unlocked()
		{
			if (m_UnlockedDelegate != null)
			{
				m_UnlockedDelegate();
			}
		}

		#endregion

		internal __CogSemaphore_SinkHelper()
		{
			m_dwCookie = 0;
			m_LockedDelegate = null;
			m_UnlockedDelegate = null;
		}
	}

	internal sealed partial class __CogSemaphore_EventProvider : __CogSemaphore_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Finds the connection point for the fixed interface ID and creates the helper list. It
		/// runs whenever no connection point is held, including after the last helper was removed.
		/// </summary>
		private void Init()
		{
			IConnectionPoint tmpConnectionPoint = null;
			Guid tmpIID = new Guid(0xc47b950b, 0x18cb, 0x4fd7, 0xaf, 0x73, 0x64, 0x38, 0x1b, 0x34, 0x88, 0x56);
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
			m_ConnectionPoint = (IConnectionPoint) tmpConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Each call advises a separate sink, so a delegate added twice fires twice per event until
		/// it is removed twice.
		/// </summary>
		public void add_Locked(__CogSemaphore_LockedEventHandler eventDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null) Init();
				__CogSemaphore_SinkHelper tmpEventSinkHelper = new __CogSemaphore_SinkHelper();
				int tmpdwCookie = 0;
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out tmpdwCookie);
				tmpEventSinkHelper.m_dwCookie = tmpdwCookie;
				tmpEventSinkHelper.m_LockedDelegate = eventDelegate;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			}
			finally
			{
				// release object
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Unadvises the first helper whose Locked delegate equals the argument and stops. Since
		/// cnt is the count before removal, a value of 1 means the list is now empty, so the
		/// connection point is released and the fields are reset for the next add_.
		/// </summary>
		public void remove_Locked(__CogSemaphore_LockedEventHandler eventDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int i, cnt;
					for (i=0, cnt=m_aEventSinkHelpers.Count; i<cnt;i++)
					{
						__CogSemaphore_SinkHelper tmpEventSinkHelper = (__CogSemaphore_SinkHelper) m_aEventSinkHelpers[i];
						if ((tmpEventSinkHelper.m_LockedDelegate != null) && (tmpEventSinkHelper.m_LockedDelegate.Equals(eventDelegate)))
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

		public void add_Unlocked(__CogSemaphore_UnlockedEventHandler eventDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null) Init();
				__CogSemaphore_SinkHelper tmpEventSinkHelper = new __CogSemaphore_SinkHelper();
				int tmpdwCookie = 0;
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out tmpdwCookie);
				tmpEventSinkHelper.m_dwCookie = tmpdwCookie;
				tmpEventSinkHelper.m_UnlockedDelegate = eventDelegate;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			}
			finally
			{
				// release object
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same as remove_Locked, but matching on the Unlocked slot. A call made before any
		/// subscription finds a null list and does nothing.
		/// </summary>
		public void remove_Unlocked(__CogSemaphore_UnlockedEventHandler eventDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int i, cnt;
					for (i=0, cnt=m_aEventSinkHelpers.Count; i<cnt;i++)
					{
						__CogSemaphore_SinkHelper tmpEventSinkHelper = (__CogSemaphore_SinkHelper) m_aEventSinkHelpers[i];
						if ((tmpEventSinkHelper.m_UnlockedDelegate != null) && (tmpEventSinkHelper.m_UnlockedDelegate.Equals(eventDelegate)))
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
		/// Stores the source cast to IConnectionPointContainer. Connecting waits for the first
		/// add_.
		/// </summary>
		public __CogSemaphore_EventProvider(object container)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer) container;
		}

		/// <summary>
		/// Unadvises the sinks and releases the connection point, then suppresses finalization.
		/// </summary>
		public void Dispose()
		{
			// Shares the monitor with add_ and remove_. It skips all work when nothing is
			// connected, so repeated calls are harmless.
			lock (this) { if (m_ConnectionPoint != null) { foreach (__CogSemaphore_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
			GC.SuppressFinalize(this);
		}

	}
}
