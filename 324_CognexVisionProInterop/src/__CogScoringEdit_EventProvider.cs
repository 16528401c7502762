/*
 * Wraps a COM object's connection point container so event sinks can be attached. The constructor
 * casts the runtime-callable wrapper to IConnectionPointContainer. Init looks up one connection
 * point by interface id and prepares the sink list. Dispose releases that connection point.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices.ComTypes;
namespace Cognex.VisionPro.Interop
{
	internal sealed partial class __CogScoringEdit_EventProvider : __CogScoringEdit_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid riid = new Guid(new byte[]
			{
				233,
				141,
				137,
				250,
				220,
				249,
				182,
				67,
				145,
				165,
				48,
				118,
				78,
				22,
				35,
				136
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out connectionPoint);
			this.m_ConnectionPoint = (connectionPoint as IConnectionPoint);
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public __CogScoringEdit_EventProvider(object RCWObject)
		{
			// The cast throws InvalidCastException when the object does not implement
			// IConnectionPointContainer.
			this.m_ConnectionPointContainer = ((IConnectionPointContainer)RCWObject);
		}

		public void Dispose()
		{
			// Locking and nulling the connection point make a second Dispose call skip the
			// release.
			lock (this) { if (m_ConnectionPoint != null) { System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
			GC.SuppressFinalize(this);
		}
	}
}
