/*
 * Connects .NET Resize handlers to a COM connection point by giving each handler its own sink
 * helper, advised on the connection point. The cookie from each Advise is kept so that sink can be
 * unadvised later. The connection point is looked up from the container on the first add, and
 * released when the last sink is removed or on Dispose. The sink list and connection point are
 * only touched under a lock on the instance.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace Cognex.VisionPro.Interop
{
	internal sealed partial class __CogFindLineEdit_EventProvider : __CogFindLineEdit_Event, IDisposable
	{
		/// <summary>
		/// Runs only when no connection point is held, including again after a release, and starts
		/// a fresh empty sink list.
		/// </summary>
		private void Init()
		{
			IConnectionPoint point = null;
			Guid riid = new Guid(new byte[] { 0xf6, 0xd0, 14, 0xfc, 0x20, 0x86, 0x90, 0x49, 0x9f, 0x39, 0xf6, 0x1c, 0xec, 10, 0x53, 0xf6 });
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
			this.m_ConnectionPoint = (IConnectionPoint) point;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public void add_Resize(__CogFindLineEdit_ResizeEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				__CogFindLineEdit_SinkHelper helper = new __CogFindLineEdit_SinkHelper();
				int pdwCookie = 0;
				// The returned cookie is the only handle Unadvise accepts, so it is stored on the
				// helper.
				this.m_ConnectionPoint.Advise(helper, out pdwCookie);
				helper.m_dwCookie = pdwCookie;
				helper.m_ResizeDelegate = value;
				this.m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void Dispose()
		{
			// Unadvises every remaining sink before releasing the connection point.
			lock (this) { if (m_ConnectionPoint != null) { foreach (__CogFindLineEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
			GC.SuppressFinalize(this);
		}

		private IConnectionPoint m_ConnectionPoint;
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;

		public __CogFindLineEdit_EventProvider(object container)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
		}

		public void remove_Resize(__CogFindLineEdit_ResizeEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						__CogFindLineEdit_SinkHelper helper = (__CogFindLineEdit_SinkHelper) this.m_aEventSinkHelpers[i];
						// Only the first matching helper is removed, so a handler added twice
						// needs two removals.
						if ((helper.m_ResizeDelegate != null) && helper.m_ResizeDelegate.Equals(value))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							// Count was read before RemoveAt, so 1 means the list is now empty.
							if (count <= 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
				Monitor.Exit(this);
			}
		}
	}
}
