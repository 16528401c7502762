/*
 * Relays Resize events from a COM 2D symbol edit control to .NET delegates through the standard
 * connection-point mechanism. On the first subscription the event provider looks up the connection
 * point for the __Cog2DSymbolEdit source interface. Each delegate then gets its own sink helper,
 * which is advised on that point and keeps its cookie. The COM object calls Resize on the sink,
 * and the sink calls the delegate. When the last sink is removed, or on Dispose, the connection
 * point is released and the state is cleared, so a later subscription runs the lookup again. All
 * subscription changes are made while holding a lock on the provider.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System;
using System.Threading;
using System.Collections;

namespace Cognex.VisionPro.Interop
{
    // Source interface wrapper class
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __Cog2DSymbolEdit_SinkHelper : __Cog2DSymbolEdit
    {
        /// <summary>
        /// Delegate this sink forwards to; stays null until add_Resize assigns it after Advise.
        /// </summary>
        public __Cog2DSymbolEdit_ResizeEventHandler m_ResizeDelegate;
        /// <summary>
        /// Cookie returned by Advise, needed later to Unadvise exactly this sink.
        /// </summary>
        public int m_dwCookie;
        public void Resize()
        {
            // A callback that arrives before the delegate is set, or after it was cleared, is
            // silently ignored.
            if (m_ResizeDelegate != null) m_ResizeDelegate();
        }

        internal __Cog2DSymbolEdit_SinkHelper()
        {
            m_dwCookie = 0;
            m_ResizeDelegate = null;
        }
    }

    // Event provider wrapper class
    internal sealed partial class __Cog2DSymbolEdit_EventProvider : __Cog2DSymbolEdit_Event, IDisposable
    {
        // Connection point container object
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink helper per subscribed delegate, in subscription order; null whenever no
        /// connection point is held.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called lazily from add_Resize only; the ID passed is the same Guid declared on
        /// __Cog2DSymbolEdit, so the lookup targets that event interface.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP;
            System.Guid CLSID_Cog2DSymbolEdit = new Guid(0xf4f17bc3, 0xa7d1, 0x4079, 0x83, 0xc9, 0xce, 0x43, 0x9d, 0xe5, 0x9a, 0xa2);
            m_ConnectionPointContainer.FindConnectionPoint(ref CLSID_Cog2DSymbolEdit, out pCP);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCP;
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_Resize(__Cog2DSymbolEdit_ResizeEventHandler eventSink)
        {
            // Every add and remove runs under this lock, so the list and the connection point
            // change together.
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                __Cog2DSymbolEdit_SinkHelper sinkHelper = new __Cog2DSymbolEdit_SinkHelper();
                int dwCookie = 0;
                // Advise comes before the delegate is stored, which the null check in Resize
                // tolerates.
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_ResizeDelegate = eventSink;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only the first sink whose delegate equals the argument is removed, so a handler added
        /// twice needs two removes.
        /// </summary>
        public void remove_Resize(__Cog2DSymbolEdit_ResizeEventHandler eventSink)
        {
            Monitor.Enter(this);
            try
            {
                // Currently advised?
                if (m_aEventSinkHelpers != null)
                {
                    int nCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < nCount; i++)
                    {
                        __Cog2DSymbolEdit_SinkHelper sinkHelper = (__Cog2DSymbolEdit_SinkHelper)m_aEventSinkHelpers[i];
                        // Delegate Equals compares target and method, not identity of the delegate
                        // object.
                        if (sinkHelper.m_ResizeDelegate != null && sinkHelper.m_ResizeDelegate.Equals(eventSink))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // nCount was taken before RemoveAt, so 1 means the list is now empty;
                            // releasing here makes the next add call Init again.
                            if (nCount == 1)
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

        /// <summary>
        /// Only stores the container; no connection is made until the first add_Resize.
        /// </summary>
        public __Cog2DSymbolEdit_EventProvider(Object _ConnectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)_ConnectionPointContainer;
        }

        public void Dispose()
        {
            // Unadvises every remaining sink before releasing, leaving the provider in the same
            // reset state as after the last remove.
            lock (this) { if (m_ConnectionPoint != null) { foreach (__Cog2DSymbolEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            GC.SuppressFinalize(this);
        }
    }

    [ComImport, Guid("F4F17BC3-A7D1-4079-83C9-CE439DE59AA2"),
    TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable),
    InterfaceType(ComInterfaceType.InterfaceIsIDispatch), SuppressUnmanagedCodeSecurity]
    public interface __Cog2DSymbolEdit
    {

        /// <summary>
        /// Dispatch ID 1 is the member the control invokes on each advised sink.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), PreserveSig, DispId((int)(1))]
        void Resize();
    }

    [ComVisible(false)]
    public delegate void __Cog2DSymbolEdit_ResizeEventHandler();

    /// <summary>
    /// Combines the control's methods with its event interface, and binds to Cog2DSymbolEditClass
    /// as its coclass.
    /// </summary>
    [ComImport, SuppressUnmanagedCodeSecurity,
    TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable),
    Guid("AF8030B0-ACAF-430c-9736-6EEA0889C445"), CoClass(typeof(Cog2DSymbolEditClass))]
    public interface Cog2DSymbolEdit : _Cog2DSymbolEdit, __Cog2DSymbolEdit_Event
    {
    }

    // A class header whose class is not in this file:
    // [ComImport, SuppressUnmanagedCodeSecurity, Guid("B1D9D270-CBC4-4764-B852-81CA647D54B7"), ClassInterface(ClassInterfaceType.None
    //     )]

    [ComImport, SuppressUnmanagedCodeSecurity,
    TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable),
    Guid("A7E840FD-8B6F-450b-ACD9-7370A65182D4")]
    public interface _Cog2DSymbolEdit
    {
        [DispId(0x60030039)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Refresh();
    }

    /// <summary>
    /// The source-interfaces string is a double-null-terminated list naming the event interface
    /// this control raises.
    /// </summary>
    [ComImport, Guid("B6C0C96A-DDDE-4fdc-9C94-F4DB439AC967"), SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FControl),
    ComSourceInterfaces("Cognex.VisionPro.Interop.__Cog2DSymbolEdit\0\0")
    , ClassInterface(ClassInterfaceType.None)]
    public class Cog2DSymbolEditClass : _Cog2DSymbolEdit, Cog2DSymbolEdit, __Cog2DSymbolEdit_Event
    {
        /// <summary>
        /// No managed body; the runtime forwards the call to the COM object under the same dispatch
        /// ID as the interface method.
        /// </summary>
        [DispId(0x60030039)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Refresh();
    }
}
