/*
 * Maps .NET subscriptions to Resize onto COM connection-point advises on the control object. The
 * first add looks up the connection point lazily. Each handler gets its own sink helper, which
 * holds the handler and its Advise cookie. Remove and Dispose unadvise sinks and release the
 * connection point, all under a lock on the provider.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;
using System.Runtime.InteropServices.ComTypes;

namespace Cognex.VisionPro.Interop
{
	internal sealed partial class __CogCopyRegionEdit_EventProvider : __CogCopyRegionEdit_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Holds one sink helper per subscribed handler; it is null until Init runs and becomes
		/// null again after the last handler is removed.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Asks the container for the connection point matching the interface ID built here, then
		/// starts an empty sink list; add calls this whenever m_ConnectionPoint is null.
		/// </summary>
		private void Init()
		{
			IConnectionPoint ppCP;
			Guid riid = new Guid(new byte[16] { 44, 70, 230, 121, 65, 207, 157, 76, 167, 119, 121, 34, 228, 58, 191, 6 });
			m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
			m_ConnectionPoint = ppCP;
			m_aEventSinkHelpers = new ArrayList();
		}

		public event __CogCopyRegionEdit_ResizeEventHandler Resize
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					__CogCopyRegionEdit_SinkHelper __CogCopyRegionEdit_SinkHelper = new __CogCopyRegionEdit_SinkHelper();
					int pdwCookie;
					m_ConnectionPoint.Advise(__CogCopyRegionEdit_SinkHelper, out pdwCookie);
					__CogCopyRegionEdit_SinkHelper.m_dwCookie = pdwCookie;
					__CogCopyRegionEdit_SinkHelper.m_ResizeDelegate = value;
					m_aEventSinkHelpers.Add(__CogCopyRegionEdit_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							__CogCopyRegionEdit_SinkHelper __CogCopyRegionEdit_SinkHelper = (__CogCopyRegionEdit_SinkHelper)m_aEventSinkHelpers[i];
							// Only the first sink whose delegate is equal is removed, so a handler
							// added twice needs two removes.
							if (__CogCopyRegionEdit_SinkHelper.m_ResizeDelegate != null && __CogCopyRegionEdit_SinkHelper.m_ResizeDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(__CogCopyRegionEdit_SinkHelper.m_dwCookie);
								// count was read before RemoveAt, so 1 means the list is now
								// empty; the next add will run Init again.
								if (count == 1)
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
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// sender must implement IConnectionPointContainer, otherwise the cast throws
		/// InvalidCastException.
		/// </summary>
		public __CogCopyRegionEdit_EventProvider(object sender)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)sender;
		}

		public void Dispose()
		{
			lock (this) { if (m_ConnectionPoint != null) { foreach (__CogCopyRegionEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
			GC.SuppressFinalize(this);
		}
	}
}
