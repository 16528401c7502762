/*
 * Connects managed Resize handlers to the control's COM connection point. The first add looks the
 * connection point up, then each add creates its own sink helper, advises it and keeps it in a
 * list along with its cookie. Removing the last handler, or disposing, unadvises, releases the
 * connection point and clears both fields, so a later add starts again from Init. Every public
 * method locks on the provider instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Security;
using System.Threading;
using System.Runtime.InteropServices.ComTypes;

namespace Cognex.VisionPro.Interop
{
	internal sealed partial class __CogAffineXformEdit_EventProvider : __CogAffineXformEdit_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint pConnectionPoint = null;
			// This is the GUID on __CogAffineXformEdit, so the connection point found is the one
			// for the Resize source interface.
			Guid tmp_guid = new Guid(0x6dd69371, 0xf640, 0x4b42, 0xb1, 0x20, 0x49, 0x68, 0x92, 0xee, 0x43, 0xec);
			this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out pConnectionPoint);
			this.m_ConnectionPoint = (IConnectionPoint)pConnectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}
		public void add_Resize(__CogAffineXformEdit_ResizeEventHandler value)
		{
            Monitor.Enter(this);
            try
            {
                // A null point means either no handler has been added yet or the last one was
                // removed, so the point and the list are both rebuilt here.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __CogAffineXformEdit_SinkHelper sinkHelper = new __CogAffineXformEdit_SinkHelper();
                int dwCookie = 0;
                // Unadvise accepts only the cookie that Advise returned, so it is stored with the
                // sink.
                this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_ResizeDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }

		}
		public void remove_Resize(__CogAffineXformEdit_ResizeEventHandler value)
		{
            Monitor.Enter(this);
            try
            {
                // The list is null before any add and after the last removal; removing then does
                // nothing.
                if (this.m_aEventSinkHelpers != null)
                {
                    int num = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < num)
                    {
                        while (true)
                        {
                            __CogAffineXformEdit_SinkHelper mySink = (__CogAffineXformEdit_SinkHelper)this.m_aEventSinkHelpers[i];
                            // Only the first sink with an equal delegate is removed. A handler
                            // added twice needs two removals, and a handler that matches nothing
                            // changes nothing.
                            if (mySink.m_ResizeDelegate != null && (mySink.m_ResizeDelegate.Equals(value) & true))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(mySink.m_dwCookie);
                                // num is the count before RemoveAt, so 1 means the list is now
                                // empty; with two sinks, the connection point is kept.
                                if (1 >= num)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            i++;
                            if (i >= num)
                            {
                                return;
                            }
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }

		}
		public __CogAffineXformEdit_EventProvider(object ConnectionPointContainer_In)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)ConnectionPointContainer_In;
		}
		public void Dispose()
		{
			lock (this) { if (m_ConnectionPoint != null) { foreach (__CogAffineXformEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
			GC.SuppressFinalize(this);
		}
	}
}
