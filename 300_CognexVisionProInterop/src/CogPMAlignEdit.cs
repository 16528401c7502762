/*
 * Exposes a COM edit control to managed code through runtime-callable wrapper types, and routes
 * its Resize notification to .NET delegates. The coclass and its interfaces map the properties and
 * Refresh onto dispatch IDs, which the COM runtime calls directly. Subscriptions go through the
 * event provider. Adding a handler looks up the connection point on first use, then advises a new
 * sink, records its cookie and keeps it in a list. Removing a handler unadvises the matching sink
 * and releases the connection point once the last sink is gone. Add, remove and dispose all lock
 * on the provider object.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;
    using System.Threading;

    /// <summary>
    /// Outgoing dispatch interface: the control calls Resize (dispatch ID 1) on every sink advised
    /// through the connection point.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("2847BF0A-1632-4369-B09C-796E977879D7"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), SuppressUnmanagedCodeSecurity]
    public interface __CogPMAlignEdit
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void Resize();
    }

    [ComVisible(false)]
    public delegate void __CogPMAlignEdit_ResizeEventHandler();

    /// <summary>
    /// ComSourceInterfaces names the outgoing interface, so the runtime can link this class's
    /// events to that interface's connection point.
    /// </summary>
    [ComImport, Guid("D5383628-7547-11D5-BF9D-006008BE1019"), ClassInterface(ClassInterfaceType.None), SuppressUnmanagedCodeSecurity, ComSourceInterfaces("Cognex.VisionPro.Interop.__CogPMAlignEdit\0\0"), TypeLibType(TypeLibTypeFlags.FControl)]
    public class CogPMAlignEditClass : _CogPMAlignEdit,  CogPMAlignEdit, __CogPMAlignEdit_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030039)]
        public virtual extern void Refresh();
        [DispId(0x68030002)]
        public virtual extern bool AutoCreateTool { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030002)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030002)] [param: In] set; }
        /// <summary>
        /// EditFrame and Controls are hidden and come back only as untyped IDispatch objects, so
        /// callers need late binding or a cast to use them.
        /// </summary>
        [DispId(0x68030001)]
        public virtual extern object EditFrame { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030001)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x68030000)]
        public virtual extern CogPMAlignTool Subject { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030000)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030000)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x6803003a)]
        public virtual extern object Controls { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x6803003a)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }

    /// <summary>
    /// The CoClass attribute lets callers write new CogPMAlignEdit() and get a CogPMAlignEditClass
    /// instance.
    /// </summary>
    [ComImport, CoClass(typeof(CogPMAlignEditClass)), Guid("D5383627-7547-11D5-BF9D-006008BE1019")]
    public interface CogPMAlignEdit : CogPMAlignEdit___v0, _CogPMAlignEdit
    {
    }

    /// <summary>
    /// Shares its GUID with CogPMAlignEdit and carries the members that the combined interface
    /// inherits.
    /// </summary>
    [ComImport, SuppressUnmanagedCodeSecurity, Guid("D5383627-7547-11D5-BF9D-006008BE1019"), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface CogPMAlignEdit___v0
    {
        [DispId(0x68030002)]
        bool AutoCreateTool { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030002)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030002)] [param: In] set; }
        [DispId(0x68030001)]
        object EditFrame { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030001)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x68030000)]
        CogPMAlignTool Subject { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030000)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030000)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030039)]
        void Refresh();
        [DispId(0x6803003a)]
        object Controls { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x6803003a)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }

    /// <summary>
    /// Dual interface holding only Refresh, under the same dispatch ID as the class's Refresh.
    /// </summary>
    [ComImport, Guid("2F2FC48F-E3E6-4EAA-86C9-C9BFB638DD00"), SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _CogPMAlignEdit
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030039)]
        void Refresh();
    }

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __CogPMAlignEdit_SinkHelper : __CogPMAlignEdit
    {
        /// <summary>
        /// Stays null until add_Resize assigns it, which happens after the sink has already been
        /// advised.
        /// </summary>
        public __CogPMAlignEdit_ResizeEventHandler m_ResizeDelegate;
        /// <summary>
        /// Cookie returned by Advise; remove_Resize and Dispose pass it to Unadvise to detach
        /// exactly this sink.
        /// </summary>
        public int m_dwCookie;

        public void Resize()
        {
            // A Resize that arrives between Advise and the delegate assignment is dropped, not
            // thrown.
            if (this.m_ResizeDelegate != null)
            {
                this.m_ResizeDelegate();
            }
        }

        internal __CogPMAlignEdit_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ResizeDelegate = null;
        }
    }

    internal sealed partial class __CogPMAlignEdit_EventProvider : __CogPMAlignEdit_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Set and cleared together with m_ConnectionPoint: both are null until the first add and
        /// again after the last remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers = null;
        private IConnectionPoint m_ConnectionPoint = null;

        private void Init()
        {
            IConnectionPoint ppCP = null;
            // Interface ID of the outgoing event interface, given as raw bytes; it must identify a
            // connection point that the container supports.
            Guid riid = new Guid(new byte[] { 10, 0xbf, 0x47, 40, 50, 0x16, 0x69, 0x43, 0xb0, 0x9c, 0x79, 110, 0x97, 120, 0x79, 0xd7 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = ppCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_Resize(__CogPMAlignEdit_ResizeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // A null connection point means no handler is attached, so the lookup happens
                // again here.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __CogPMAlignEdit_SinkHelper helper = new __CogPMAlignEdit_SinkHelper();
                int pdwCookie = 0;
                // Each handler gets its own sink and its own Advise, so adding the same delegate
                // twice creates two independent connections.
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

        public void remove_Resize(__CogPMAlignEdit_ResizeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // Null when nothing was ever subscribed or the last handler was removed, so
                // removal does nothing then.
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        while (true)
                        {
                            __CogPMAlignEdit_SinkHelper helper = (__CogPMAlignEdit_SinkHelper) this.m_aEventSinkHelpers[index];
                            // Only the first matching sink is removed; a handler added twice needs
                            // two removals.
                            if ((helper.m_ResizeDelegate != null) && helper.m_ResizeDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count was taken before RemoveAt, so a value of 1 means the list
                                // is now empty. Releasing the connection point and resetting both
                                // fields makes the next add call Init again.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                            if (index >= count)
                            {
                                break;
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

        public __CogPMAlignEdit_EventProvider(object RCWToConnect)
        {
            // The cast throws InvalidCastException if the object passed in does not implement
            // IConnectionPointContainer.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) RCWToConnect;
        }

        public void Dispose()
        {
            // Unadvises every remaining sink before releasing the connection point. Because both
            // fields are nulled, a second call does nothing.
            lock (this) { if (m_ConnectionPoint != null) { foreach (__CogPMAlignEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            GC.SuppressFinalize(this);
        }
    }
}
