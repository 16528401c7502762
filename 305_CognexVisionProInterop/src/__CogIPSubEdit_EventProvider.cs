/*
 * Bridges a COM connection-point event source to a .NET Resize event by giving each added handler
 * its own sink helper, advised on the connection point with its cookie recorded. The connection
 * point is looked up from the container passed to the constructor, on the first subscription. It
 * is released when the last sink is removed or on Dispose. Add, remove and cleanup all lock on the
 * provider instance.
 */
using System;

namespace Cognex.VisionPro.Interop
{
	internal sealed partial class __CogIPSubEdit_EventProvider : __CogIPSubEdit_Event, IDisposable
	{
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

		private System.Collections.ArrayList m_aEventSinkHelpers;

		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
			// Interface ID of the event connection point that Init asks the container for.
			Guid riid = new Guid(new byte[]
			{
				209,
				65,
				206,
				240,
				220,
				141,
				192,
				64,
				140,
				99,
				42,
				146,
				136,
				72,
				94,
				190
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pCP);
			this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCP;
			this.m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public event __CogIPSubEdit_ResizeEventHandler Resize
		{
			add
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					// Also re-runs Init after the last removal has nulled the connection point and
					// the list.
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					__CogIPSubEdit_SinkHelper cogIPSubEdit_SinkHelper = new __CogIPSubEdit_SinkHelper();
					int cookie = 0;
					this.m_ConnectionPoint.Advise(cogIPSubEdit_SinkHelper, out cookie);
					// The cookie from Advise is kept on the sink so remove and Cleanup can
					// Unadvise exactly this sink.
					cogIPSubEdit_SinkHelper.m_dwCookie = cookie;
					cogIPSubEdit_SinkHelper.m_ResizeDelegate = value;
					this.m_aEventSinkHelpers.Add(cogIPSubEdit_SinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int num = 0; num < count; num++)
						{
							__CogIPSubEdit_SinkHelper cogIPSubEdit_SinkHelper = (__CogIPSubEdit_SinkHelper)this.m_aEventSinkHelpers[num];
							// Only the first matching sink is removed per call, so a delegate
							// added twice needs two removes.
							if (cogIPSubEdit_SinkHelper.m_ResizeDelegate != null && cogIPSubEdit_SinkHelper.m_ResizeDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(num);
								this.m_ConnectionPoint.Unadvise(cogIPSubEdit_SinkHelper.m_dwCookie);
								// count was read before RemoveAt, so a count of 1 means the list
								// is now empty and the connection point is released.
								if (1 >= count)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		public __CogIPSubEdit_EventProvider(object pUnkCP)
		{
			this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pUnkCP;
		}

		public void Dispose()
		{
			this.Cleanup();
			GC.SuppressFinalize(this);
		}

		private void Cleanup()
		{
			// The null check makes a second call, or a call after the last removal, do nothing.
			lock (this) { if (m_ConnectionPoint != null) { foreach (__CogIPSubEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
		}
	}
}
