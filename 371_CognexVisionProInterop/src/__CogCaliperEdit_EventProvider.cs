/*
 * Connects managed Resize handlers to the control's COM connection point. The first add_Resize
 * finds that point and creates the helper list; each handler then gets its own
 * __CogCaliperEdit_SinkHelper, advised separately and tracked by its cookie. remove_Resize
 * unadvises one matching helper and, after the last one, releases the point so that a later add
 * runs Init again; Dispose unadvises every helper at once. All three lock the provider, which
 * keeps the list and the point in step.
 */
namespace Cognex.VisionPro.Interop
{
	using System;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Security;
	using System.Collections;

	internal sealed partial class __CogCaliperEdit_EventProvider : __CogCaliperEdit_Event, System.IDisposable
	{
		private ArrayList m_aEventSinkHelpers;

		private IConnectionPointContainer m_ConnectionPointContainer;

		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint pCP = null;
			// Same Guid as the one on the __CogCaliperEdit interface.
			Guid g = new Guid(0x265218de, 0x2a7e, 0x4204, 0x85, 0x77, 0x1e, 0xc4, 0x4d, 0xda, 0xfe, 0x87);
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
			m_ConnectionPoint = (IConnectionPoint)pCP;
			m_aEventSinkHelpers = new ArrayList();
		}

		public __CogCaliperEdit_EventProvider(object pUnk)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)pUnk;
		}

		public void add_Resize(__CogCaliperEdit_ResizeEventHandler h)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();

				__CogCaliperEdit_SinkHelper sinkHelper = new __CogCaliperEdit_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				sinkHelper.m_ResizeDelegate = h;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		public void remove_Resize(__CogCaliperEdit_ResizeEventHandler h)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int count = m_aEventSinkHelpers.Count;
				for (int i  = 0; i < count; ++i)
				{
					__CogCaliperEdit_SinkHelper sinkHelper = (__CogCaliperEdit_SinkHelper)m_aEventSinkHelpers[i];
					if ((sinkHelper.m_ResizeDelegate != null) && (sinkHelper.m_ResizeDelegate.Equals(h)))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						// count was read before RemoveAt, so 1 means the list has just emptied; if
						// h was added twice, one call removes only its first helper and keeps the
						// point.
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

		public void Dispose()
		{
			lock (this) { if (m_ConnectionPoint != null) { foreach (__CogCaliperEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
			GC.SuppressFinalize(this);
		}
	}
}
