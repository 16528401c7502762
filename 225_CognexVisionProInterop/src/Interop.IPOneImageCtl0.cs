/*
 * Connects .NET Resize handlers to a COM connection point. The constructor stores the container,
 * and the first add looks up the connection point. Each add then advises a new sink helper and
 * keeps it with its cookie. Remove unadvises the first helper holding an equal delegate; if that
 * was the only helper, it releases the connection point so the next add looks it up again. Dispose
 * unadvises every remaining helper, and all three lock on the instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace Cognex.VisionPro.Interop
{
	internal sealed partial class __CogIPOneImageEdit_EventProvider : __CogIPOneImageEdit_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint pCP = null;
			Guid rclsid = new Guid(new byte[16]
            {
                43, 110, 148, 14, 133, 220, 152, 79, 154, 135, 179, 20, 72, 159, 85, 108
            });
			// The interface identifier built above selects which connection point the container
			// returns.
			this.m_ConnectionPointContainer.FindConnectionPoint(ref rclsid, out pCP);
			this.m_ConnectionPoint = (IConnectionPoint)pCP;
			this.m_aEventSinkHelpers = new ArrayList();
		}

        public void add_Resize(__CogIPOneImageEdit_ResizeEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				__CogIPOneImageEdit_SinkHelper iPOneImageEdit_SinkHelper = new __CogIPOneImageEdit_SinkHelper();
				// The cookie from Advise is stored on the helper because Unadvise needs it to
				// detach that sink later.
				this.m_ConnectionPoint.Advise(iPOneImageEdit_SinkHelper, out int dwCookie);
				iPOneImageEdit_SinkHelper.m_dwCookie = dwCookie;
                iPOneImageEdit_SinkHelper.m_ResizeDelegate = handler;
				this.m_aEventSinkHelpers.Add(iPOneImageEdit_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

        public void remove_Resize(__CogIPOneImageEdit_ResizeEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int num = 0;
					if (0 < count)
					{
						do
						{
							__CogIPOneImageEdit_SinkHelper iPOneImageEdit_SinkHelper = (__CogIPOneImageEdit_SinkHelper)this.m_aEventSinkHelpers[num];
                            if (iPOneImageEdit_SinkHelper.m_ResizeDelegate != null && iPOneImageEdit_SinkHelper.m_ResizeDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(num);
								this.m_ConnectionPoint.Unadvise(iPOneImageEdit_SinkHelper.m_dwCookie);
								// While other helpers remain listed the connection stays open;
								// only removing the last one (count 1) releases it and nulls both
								// fields, so a later add goes through Init again.
								if (count > 1)
								{
									break;
								}
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
								break;
							}
							num++;
						}
						while (num < count);
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public __CogIPOneImageEdit_EventProvider(object pUnkContainer)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)pUnkContainer;
		}

		public void Dispose()
		{
			// Does nothing if no handler was ever added or the last was removed, since both cases
			// leave the connection point null.
			lock (this) { if (m_ConnectionPoint != null) { foreach (__CogIPOneImageEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
			GC.SuppressFinalize(this);
		}
	}
}
