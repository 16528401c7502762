/*
 * Declares the COM interop surface for an edit control: a creatable class, its interfaces and an
 * outgoing Resize event interface, plus the managed code that connects .NET handlers to that
 * event. The event provider keeps the control's connection point container and looks up the
 * connection point lazily when the first handler is added. Each added handler gets its own sink
 * object, registered with Advise. When COM raises Resize on a sink, the sink calls its stored
 * delegate. Removing a handler unadvises its sink by the saved cookie, and removing the last one,
 * or disposing, releases the connection point so that a later add looks it up again.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;
    using System.Collections;

    /// <summary>
    /// Sink helper is an internal implementation helper class.
    /// Used for handling Com Interop related events.
    /// </summary>
        [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __CogPDF417Edit_SinkHelper
        : __CogPDF417Edit
    {


        /// <summary>
        /// Handler this sink forwards to; while it is null, incoming Resize calls are ignored.
        /// </summary>
        public __CogPDF417Edit_ResizeEventHandler m_ResizeDelegate;

        /// <summary>
        /// Cookie returned by Advise, kept so that this exact sink can later be passed to Unadvise.
        /// </summary>
        public int m_dwCookie;

        public void Resize()
        {
            
            if (m_ResizeDelegate != null)
            {
                m_ResizeDelegate();
            }
            
        }

        internal __CogPDF417Edit_SinkHelper()
        {
            m_dwCookie = 0;
            m_ResizeDelegate = null;
        }
    }

    /// <summary>
    /// Event provider is an internal implementation helper class.
    /// Used for handling Com Interop related events.
    /// </summary>
    internal sealed partial class __CogPDF417Edit_EventProvider
        : __CogPDF417Edit_Event, IDisposable
    {

        /// <summary>
        /// Set once by the constructor and kept, so Init can run again after the connection point
        /// has been released.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink per added handler, in the order added; null before the first add and again
        /// after the last remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected, which is how add_Resize decides that Init must run first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint pCP = null;

            Guid g = new Guid(new Byte[]
            {
                0x17, 0x2a, 0xbe, 0x84, 0x1a, 0xe8, 0x37, 0x40, 
                0x8c, 0x05, 0xa0, 0x9c, 0x84, 0x75, 0x97, 0xf5
            });
            
            // Looks up the connection point for the outgoing event interface named by the GUID
            // built above.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            
            m_ConnectionPoint = (IConnectionPoint)pCP;
            m_aEventSinkHelpers = new ArrayList();
        }


        public void add_Resize(__CogPDF417Edit_ResizeEventHandler pDelegate)
        {
            // The lock serializes adds, removes and Dispose, which all change the sink list and
            // the connection point.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                __CogPDF417Edit_SinkHelper sinkHelper = new __CogPDF417Edit_SinkHelper();
                Int32 cookie = 0;
                // Advise runs before the delegate is stored, so a Resize raised in between reaches
                // a null delegate and is dropped.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ResizeDelegate = pDelegate;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }


        public void remove_Resize(__CogPDF417Edit_ResizeEventHandler pDelegate)
        {
            lock (this)
            {
                // A remove before any add, or after the last remove, finds a null list and does
                // nothing.
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    // count is read before RemoveAt, so count <= 1 means the removed sink was the
                    // last. Example: with two handlers added, removing one sees count 2 and stays
                    // connected; removing the other sees 1 and releases the connection point.
                    for (int i = 0; i < count; i++)
                    {
                        __CogPDF417Edit_SinkHelper helper = (__CogPDF417Edit_SinkHelper)m_aEventSinkHelpers[i];

                        // The first sink whose delegate is equal wins, so a handler added twice
                        // needs two removes.
                        if (helper.m_ResizeDelegate != null && helper.m_ResizeDelegate.Equals(pDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Stops after one match, because the list has shifted and may now be
                            // null.
                            break;
                        }
                    }
                }
            }
        }

        // constructor
        public __CogPDF417Edit_EventProvider(Object pInterfaceContainer)
        {
            // The cast throws InvalidCastException when the object is not a connection point
            // container.
            m_ConnectionPointContainer = (IConnectionPointContainer)pInterfaceContainer;
        }

        public void Dispose() 
        {
            // Unadvises every remaining sink by its cookie before releasing the connection point;
            // if nothing is connected, nothing happens.
            lock (this) { if (m_ConnectionPoint != null) { foreach (__CogPDF417Edit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            GC.SuppressFinalize(this);
        }
    }


    /// <summary>
    /// COM class for the control; ComSourceInterfaces names __CogPDF417Edit as its event source.
    /// </summary>
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.__CogPDF417Edit\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FControl)]
    [Guid("6A4E8966-FE3B-11D6-BDEF-0050DA5D0A21")]
    public class CogPDF417EditClass
        : _CogPDF417Edit, CogPDF417Edit, __CogPDF417Edit_Event
    {
        /// <summary>
        /// Extern call dispatched to the COM object under the same DispId that the interfaces below
        /// give Refresh.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809373)]
        public virtual extern void Refresh();
    }

    /// <summary>
    /// Hidden interface exposing the control's members by DispId; the getters marked IDispatch
    /// return late-bound objects.
    /// </summary>
    [ComImport]
    [Guid("B37D763D-1F61-11D7-BDF2-0050DA5D0A21")]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [SuppressUnmanagedCodeSecurity]
    public interface CogPDF417Edit___v0
    {
        [DispId(1745027074)]
        object EditFrame
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [DispId(1745027074)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(1745027073)]
        CogPDF417Tool Subject
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027073)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027073)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(1745027072)]
        bool AutoCreateTool
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027072)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027072)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809373)]
        void Refresh();

        [DispId(1745027102)]
        object Controls
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027102)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }

    /// <summary>
    /// Dual interface carrying only Refresh.
    /// </summary>
    [ComImport]
    [Guid("F62A53AB-99C6-438F-B2F4-876584E62CC0")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FHidden)]
    [SuppressUnmanagedCodeSecurity]
    public interface _CogPDF417Edit
    {

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809373)]
        void Refresh();
    }


    /// <summary>
    /// Dispatch-only outgoing interface that the sink helper implements to receive Resize.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FHidden)]
    [Guid("84BE2A17-E81A-4037-8C05-A09C847597F5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [SuppressUnmanagedCodeSecurity]
    public interface __CogPDF417Edit
    {
        
        /// <summary>
        /// PreserveSig keeps a failure HRESULT from being turned into an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(1)]
        void Resize();
    }

    /// <summary>
    /// Hidden from COM; it exists only for managed handlers.
    /// </summary>
    [ComVisible(false)] 
    public delegate void __CogPDF417Edit_ResizeEventHandler();
}
