/*
 * Wraps a COM control class and turns its Resize connection-point event into .NET delegate
 * subscriptions. The event provider is built over the control's COM object, which it treats as a
 * connection point container. On the first add_Resize it looks up the connection point, and each
 * handler then gets its own sink helper, advised separately and kept with its cookie.
 * remove_Resize unadvises the matching helper, and when the last one goes it releases the
 * connection point so the next add starts over. Dispose unadvises every remaining helper at once.
 */
namespace Cognex.VisionPro.Interop
{
    using Microsoft.Win32;
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Threading;

    /// <summary>The CLSID for this class is 975C7D62-7CC3-4053-AB24-B0B46AD8E59A</summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Cognex.VisionPro.Interop.__CogCalibCheckerEdit\0\0"), SuppressUnmanagedCodeSecurity, Guid("975C7D62-7CC3-4053-AB24-B0B46AD8E59A"), TypeLibType(TypeLibTypeFlags.FControl)] 
    public class CogCalibCheckerEditClass : _CogCalibCheckerEdit, CogCalibCheckerEdit, __CogCalibCheckerEdit_Event
    {
        /// <summary>member Refresh</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000D)]
        public virtual extern void Refresh();
    }

    /// <summary>
    /// Handler type for Resize; it takes no arguments because the COM Resize event declares none.
    /// </summary>
    [ComVisible(false)]
    public delegate void __CogCalibCheckerEdit_ResizeEventHandler();
    
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __CogCalibCheckerEdit_SinkHelper : __CogCalibCheckerEdit
    {
        /// <summary>
        /// Handler this helper forwards to; add_Resize sets it only after Advise has succeeded.
        /// </summary>
        public __CogCalibCheckerEdit_ResizeEventHandler m_ResizeDelegate;
        /// <summary>
        /// Cookie returned by Advise, needed to Unadvise exactly this helper later.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Called through the connection point when the control raises Resize; does nothing while
        /// no handler is set.
        /// </summary>
        public void Resize()
        {
            if (null != this.m_ResizeDelegate)
            {
                this.m_ResizeDelegate();
            }
        }

        internal __CogCalibCheckerEdit_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ResizeDelegate = null;
        }
    }

    internal sealed partial class __CogCalibCheckerEdit_EventProvider : __CogCalibCheckerEdit_Event, IDisposable
    {
        /// <summary>
        /// Set in the constructor by casting the wrapped COM object, so the cast throws
        /// InvalidCastException if that object is not a connection point container.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per added handler; it is null before Init and after the last
        /// removal or Dispose.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not yet looked up or already released; add_Resize checks this to decide
        /// whether to call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCPOut = null;
            // Interface id passed to FindConnectionPoint to choose which connection point the
            // events come from.
            Guid riid = new Guid(new byte[] { 13, 0xd3, 2, 0xdb, 0xba, 0xba, 0x2e, 0x45, 0xbc, 0xdf, 0xa4, 0x86, 0xd5, 0x93, 0x26, 11 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pCPOut);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) pCPOut;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_Resize(__CogCalibCheckerEdit_ResizeEventHandler handler)
        {
            // add_Resize and remove_Resize both lock the provider itself, so the list and the
            // connection point change together.
            Monitor.Enter(this);
            try
            {
                if (null == this.m_ConnectionPoint)
                {
                    this.Init();
                }
                __CogCalibCheckerEdit_SinkHelper helper = new __CogCalibCheckerEdit_SinkHelper();
                int pdwCookie = 0;
                // If Advise throws, the helper is never added, so the list only holds advised
                // sinks.
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_ResizeDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_Resize(__CogCalibCheckerEdit_ResizeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (null != this.m_aEventSinkHelpers)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    // Handlers are matched with Equals and the loop breaks after the first hit, so
                    // a handler added twice must be removed twice.
                    for (int i = 0; i < count; i++)
                    {
                        __CogCalibCheckerEdit_SinkHelper helper = (__CogCalibCheckerEdit_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((null != helper.m_ResizeDelegate) && helper.m_ResizeDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count was read before RemoveAt, so a value of 1 means the list is
                            // now empty; with two handlers, removing one keeps the connection
                            // point alive.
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

        public __CogCalibCheckerEdit_EventProvider(object orcw)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) orcw;
        }

        public void Dispose()
        {
            // Unadvises every stored cookie before releasing the connection point; does nothing if
            // no handler was ever added.
            lock (this) { if (m_ConnectionPoint != null) { foreach (__CogCalibCheckerEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            GC.SuppressFinalize(this);
        }
    }

}
