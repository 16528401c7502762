/*
 * Declares COM interop for a control that edits a CogSobelEdgeTool. It provides dispatch
 * interfaces for Refresh, the Subject tool, AutoCreateTool and hidden frame and control accessors,
 * plus a source interface that raises Resize. Managed handlers attach through an event provider.
 * On the first subscription it looks up a connection point from the control's container, then
 * wraps each handler in its own sink advised to that point. Each sink keeps its cookie so removal
 * and Dispose can unadvise it. When the last sink goes, the connection point is released and the
 * next add starts over.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;

#pragma warning disable 1634, 1691

namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Dual interface holding only Refresh. The coclass and its coclass interface both inherit it,
    /// so Refresh is reachable through either.
    /// </summary>
    [ComImport, Guid("27E61E41-1046-4311-80AE-7A2146472272")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
    [SuppressUnmanagedCodeSecurity]
    public interface _CogSobelEdgeEdit
    {
        [DispId(1610809350)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Refresh();
    }
    /// <summary>
    /// Pure IDispatch source interface. The control calls Resize by DispId 1 on every advised sink,
    /// so the sink helper implements it.
    /// </summary>
    [ComImport, Guid("E02B175A-1D75-4F0F-8C6B-6D4A38524479")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [SuppressUnmanagedCodeSecurity]
    public interface __CogSobelEdgeEdit
    {
        [DispId(0x00000001)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void Resize();
    }

    [ComVisible(false)]
    public delegate void __CogSobelEdgeEdit_ResizeEventHandler();
    /// <summary>
    /// One sink exists per subscribed handler. m_dwCookie holds the token Advise returned, which is
    /// needed to unadvise exactly this sink.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class __CogSobelEdgeEdit_SinkHelper : __CogSobelEdgeEdit
    {
        public __CogSobelEdgeEdit_ResizeEventHandler m_ResizeDelegate;
        public int m_dwCookie;
        #region Delegate methods and properties on class SinkHelper
        public void Resize()
        {
            // In add, Advise runs before the delegate is assigned, so a callback arriving in that
            // window finds null and is ignored.
            if(this.m_ResizeDelegate != null) 
            {
                this.m_ResizeDelegate();
            }
        }
        #endregion
        internal __CogSobelEdgeEdit_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ResizeDelegate = null;
        }
    }
    /// <summary>
    /// Links the managed event interface to its source interface and sink type, so event add and
    /// remove go through the provider below.
    /// </summary>
    [ComEventInterface(typeof(__CogSobelEdgeEdit), typeof(__CogSobelEdgeEdit_SinkHelper))]
    public interface __CogSobelEdgeEdit_Event
    {
        event __CogSobelEdgeEdit_ResizeEventHandler Resize;
    }
    internal sealed class __CogSobelEdgeEdit_EventProvider : __CogSobelEdgeEdit_Event, IDisposable
    {
        public event __CogSobelEdgeEdit_ResizeEventHandler Resize
        {
            add
            {
                // The lock serialises add, remove and Dispose, which all read and replace the
                // shared connection point and sink list.
                lock(this)
                {
                    // The connection point is null before the first add and again after the last
                    // remove, so Init reruns in both cases.
                    if(m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    __CogSobelEdgeEdit_SinkHelper _SinkHelper = new __CogSobelEdgeEdit_SinkHelper();
                    int dwCookie;
                    // The cookie is only known after Advise returns. It is stored on the sink so
                    // remove can pass it back to Unadvise.
                    this.m_ConnectionPoint.Advise(_SinkHelper, out dwCookie);
                    _SinkHelper.m_dwCookie = dwCookie;
                    _SinkHelper.m_ResizeDelegate = value;
                    m_aEventSinkHelpers.Add(_SinkHelper);
                }
            }
            remove
            {
                lock(this)
                {
                    if(m_aEventSinkHelpers != null)
                    {
                        // cnt is the count before removal. The loop breaks right after the first
                        // match, so the stale count is never used for further indexing.
                        int cnt = m_aEventSinkHelpers.Count, index = 0;
                        if(0 < cnt)
                        {
                            do
                            {
                                __CogSobelEdgeEdit_SinkHelper _SinkHelper = (__CogSobelEdgeEdit_SinkHelper)m_aEventSinkHelpers[index];
                                // Only the first sink whose delegate equals value is removed.
                                // Adding the same handler twice creates two sinks and needs two
                                // removes.
                                if((_SinkHelper.m_ResizeDelegate != null) && (_SinkHelper.m_ResizeDelegate.Equals(value) == true))
                                {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(_SinkHelper.m_dwCookie);
                                    // cnt of 1 means this was the only sink and the list is now
                                    // empty. The connection point is released and both fields are
                                    // nulled, so a later add calls Init again.
                                    if(cnt <= 1)
                                    {
                                        Marshal.ReleaseComObject(m_ConnectionPoint);
                                        m_ConnectionPoint = null;
                                        m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                index += 1;
                            }
                            while(index < cnt);
                        }
                    }
                }
            }
        }
        private void Init()
        {
            IConnectionPoint tmp = null;
            // The identifier of the outgoing interface whose connection point is requested from
            // the container.
            Guid g = new Guid(new byte[] { 
                                            90, 
                                            0x17, 
                                            0x2b, 
                                            0xe0, 
                                            0x75, 
                                            0x1d, 
                                            15, 
                                            0x4f, 
                                            0x8c, 
                                            0x6b, 
                                            0x6d, 
                                            0x4a, 
                                            0x38, 
                                            0x52, 0x44, 0x79
                                        });
            // m_aEventSinkHelpers is created only here, alongside the connection point. Both are
            // non-null together or null together.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
            this.m_ConnectionPoint = (IConnectionPoint)tmp;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// The cast throws InvalidCastException if the object does not support
        /// IConnectionPointContainer. No connection is made until the first handler is added.
        /// </summary>
        public __CogSobelEdgeEdit_EventProvider(Object container)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }
        private IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        public void Dispose() 
        {
            // Unadvises every remaining sink and releases the connection point. If nothing is
            // subscribed, only finalisation is suppressed.
            lock (this) { if (m_ConnectionPoint != null) { foreach (__CogSobelEdgeEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Property interface of the control. Subject is marshalled as a CogSobelEdgeTool interface,
    /// while EditFrame and Controls are hidden and returned as IDispatch.
    /// </summary>
    [ComImport, Guid("8D347BF4-AE1C-44C0-9238-A1AFB3931BB1")]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [SuppressUnmanagedCodeSecurity]
    public interface CogSobelEdgeEdit___v0
    {
        [DispId(0x68030002)]
        object EditFrame
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(0x68030002)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }
        [DispId(0x68030001)]
        CogSobelEdgeTool Subject
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0x68030001)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68030001)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        [DispId(0x68030000)]
        bool AutoCreateTool
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68030000)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68030000)]
            [param: In]
            set;
        }
        [DispId(1610809350)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Refresh();
        [DispId(0x68030007)]
        object Controls
        {
            [DispId(0x68030007)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }
    /// <summary>
    /// Coclass interface sharing the class's GUID. The CoClass attribute lets `new
    /// CogSobelEdgeEdit()` create a CogSobelEdgeEditClass instance.
    /// </summary>
    [  
        Guid("72FB6D39-641B-4517-8322-3EEE37EE080A"), 
        CoClass(typeof(CogSobelEdgeEditClass)),
        ComImport
    ]
    public interface CogSobelEdgeEdit : _CogSobelEdgeEdit, __CogSobelEdgeEdit_Event
    {
    }
    /// <summary>
    /// ComSourceInterfaces names the source interface, so the runtime wires the Resize event to the
    /// event provider above.
    /// </summary>
    [  
        Guid("72FB6D39-641B-4517-8322-3EEE37EE080A"),
        ClassInterface(ClassInterfaceType.None),
        ComSourceInterfaces("Cognex.VisionPro.Interop.__CogSobelEdgeEdit\0\0")
    ]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FControl)]
    [SuppressUnmanagedCodeSecurity]
    public class CogSobelEdgeEditClass : _CogSobelEdgeEdit, CogSobelEdgeEdit, __CogSobelEdgeEdit_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809350)]
        public virtual extern void Refresh();
        /// <summary>
        /// Subscribing or unsubscribing goes through the provider's add and remove, each of which
        /// advises or unadvises one sink.
        /// </summary>
        public virtual extern event __CogSobelEdgeEdit_ResizeEventHandler Resize;
    }
}
