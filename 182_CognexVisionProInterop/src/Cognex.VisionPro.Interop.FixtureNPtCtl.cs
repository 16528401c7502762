/*
 * Declares the COM interop surface for an N-point fixture edit control and routes its Resize event
 * into .NET delegates. __CogFixtureNPointEdit_EventProvider wraps an object cast to
 * IConnectionPointContainer. On the first add_Resize, Init looks up the connection point, and each
 * added handler then gets its own __CogFixtureNPointEdit_SinkHelper, advised with its own cookie.
 * The COM source raises the event by calling SinkHelper.Resize, which invokes the stored delegate.
 * remove_Resize unadvises a matching sink and, once the last one is gone, releases the connection
 * point so a later add starts over; Dispose unadvises every sink. The remaining interfaces and
 * class fix the dispatch IDs and marshaling that calls like Refresh and the property accessors
 * use.
 */
namespace Cognex.VisionPro.Interop {
    /// <summary>Cognex.VisionPro.Interop.__CogFixtureNPointEdit_SinkHelper</summary>
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterface((short)0)]
    public sealed class __CogFixtureNPointEdit_SinkHelper : global::Cognex.VisionPro.Interop.__CogFixtureNPointEdit
    {
        /// <summary>Field Cognex.VisionPro.Interop.__CogFixtureNPointEdit_SinkHelperify:m_ResizeDelegate</summary>
        public global::Cognex.VisionPro.Interop.__CogFixtureNPointEdit_ResizeEventHandler m_ResizeDelegate;

        /// <summary>Field Cognex.VisionPro.Interop.__CogFixtureNPointEdit_SinkHelperify:m_dwCookie</summary>
        public int m_dwCookie;

        /// <summary>Method Cognex.VisionPro.Interop.__CogFixtureNPointEdit_SinkHelperify:Resize</summary>
        public void Resize()
        {
            // A sink whose delegate is still null does nothing when the COM source calls it. This
            // covers the window between Advise and the delegate being assigned in add_Resize.
            if (this.m_ResizeDelegate != null) { this.m_ResizeDelegate(); return; }
        }

        /// <summary>Contructor Cognex.VisionPro.Interop.__CogFixtureNPointEdit_SinkHelperify:.ctor</summary>
        internal __CogFixtureNPointEdit_SinkHelper()
        {
            // A cookie of 0 marks a sink that has not been advised yet; add_Resize overwrites it
            // with the value that Advise returns.
            this.m_dwCookie = 0;
            // The delegate is attached only after Advise succeeds, so a sink that failed to advise
            // never holds a handler.
            this.m_ResizeDelegate = null;
        }
    }

    /// <summary>Class Cognex.VisionPro.Interop.__CogFixtureNPointEdit_EventProvider</summary>
    internal sealed partial class __CogFixtureNPointEdit_EventProvider : global::Cognex.VisionPro.Interop.__CogFixtureNPointEdit_Event, global::System.IDisposable
    {
        /// <summary>Field Cognex.VisionPro.Interop.__CogFixtureNPointEdit_EventProviderify:m_ConnectionPointContainer</summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>Field Cognex.VisionPro.Interop.__CogFixtureNPointEdit_EventProviderify:m_aEventSinkHelpers</summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
            
        /// <summary>Field Cognex.VisionPro.Interop.__CogFixtureNPointEdit_EventProviderify:m_ConnectionPoint</summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>Method Cognex.VisionPro.Interop.__CogFixtureNPointEdit_EventProviderify:Init</summary>
        private void Init() { global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null; global::System.Guid tmp=new global::System.Guid(new byte[]{7,29,39,83,46,40,120,75,162,220,74,37,164,96,208,53}); m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP); m_ConnectionPoint = (global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCP; m_aEventSinkHelpers = new global::System.Collections.ArrayList(); }

        /// <summary>Method Cognex.VisionPro.Interop.__CogFixtureNPointEdit_EventProviderify:add_Resize</summary>
        public void add_Resize(global::Cognex.VisionPro.Interop.__CogFixtureNPointEdit_ResizeEventHandler handler)
        {
            // Locking the instance serializes add_Resize, remove_Resize and Dispose over the
            // shared sink list and connection point. Any outside code that locks the same provider
            // object contends for this lock too.
            lock (this)
            {
                // Init runs on the first add, and again after the last removal or Dispose has set
                // m_ConnectionPoint to null. Every call advises a new sink, so adding the same
                // delegate twice gives two subscriptions with different cookies and two calls per
                // event. If Advise throws, the sink is never added to the list.
                if (null==m_ConnectionPoint) { Init(); } global::Cognex.VisionPro.Interop.__CogFixtureNPointEdit_SinkHelper sinkHelper = new global::Cognex.VisionPro.Interop.__CogFixtureNPointEdit_SinkHelper(); int cookie = 0; m_ConnectionPoint.Advise(sinkHelper, out cookie); sinkHelper.m_dwCookie = cookie; sinkHelper.m_ResizeDelegate = handler; m_aEventSinkHelpers.Add(sinkHelper); 
            }
        }

        /// <summary>Method Cognex.VisionPro.Interop.__CogFixtureNPointEdit_EventProviderify:remove_Resize</summary>
        public void remove_Resize(global::Cognex.VisionPro.Interop.__CogFixtureNPointEdit_ResizeEventHandler handler)
        {
            // This takes the same lock as add_Resize, so the list cannot change while it is being
            // scanned and indexed.
            lock (this)
            {
                // The list is null when no handler has ever been added, or after the last removal
                // or Dispose. In that case removing a handler silently does nothing.
                if (m_aEventSinkHelpers != null)
                {
                    // The count is taken before anything is removed. It bounds the scan and later
                    // decides whether this removal empties the list.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    // With an empty list there is nothing to match; this check is also why the
                    // do-while below can read index 0 unconditionally.
                    if (0 < count)
                    {
                        do
                        {
                            // The cast cannot fail on entries made here, because add_Resize only
                            // ever stores SinkHelper instances in this list.
                            global::Cognex.VisionPro.Interop.__CogFixtureNPointEdit_SinkHelper helper = (global::Cognex.VisionPro.Interop.__CogFixtureNPointEdit_SinkHelper)m_aEventSinkHelpers[index];
                            // Delegate equality compares target and method, so a new delegate
                            // wrapping the same method on the same object still matches. Only the
                            // first match is removed, so a handler added twice needs two removals.
                            if (helper.m_ResizeDelegate != null && helper.m_ResizeDelegate.Equals(handler))
                            {
                                // The entry leaves the list before Unadvise runs. If Unadvise
                                // throws, the list no longer holds that sink, but the connection
                                // point stays in place.
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // The count is from before the removal. For example, with a count
                                // of 3, two sinks remain, so the connection point must stay alive
                                // for them.
                                if (count > 1) break;
                                // With a count of 1, the list is now empty. The runtime-callable
                                // wrapper's reference to the connection point is released and both
                                // fields are set to null, so the next add_Resize calls Init and
                                // looks up the connection point again.
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null;
                                // Only one sink is removed per call, even if later entries hold an
                                // equal delegate.
                                break;
                            }
                            // When no entry matches, the loop ends after visiting all entries and
                            // the provider's state is left unchanged.
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>Constructor Cognex.VisionPro.Interop.__CogFixtureNPointEdit_EventProviderify:.ctor</summary>
        public __CogFixtureNPointEdit_EventProvider(object obj) { m_ConnectionPointContainer = (global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)obj; }
        /// <summary>Method Cognex.VisionPro.Interop.__CogFixtureNPointEdit_EventProviderify:Dispose</summary>
        public void Dispose() { lock (this) { if (m_ConnectionPoint != null) { foreach (global::Cognex.VisionPro.Interop.__CogFixtureNPointEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } } global::System.GC.SuppressFinalize(this); }

    }

    /// <summary>Class Cognex.VisionPro.Interop.CogFixtureNPointEditClass</summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.__CogFixtureNPointEdit\0\0")]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [global::System.Runtime.InteropServices.ClassInterface((short)0)]
    [global::System.Runtime.InteropServices.Guid("5C111234-4340-4224-93FC-5DFE9DB168E2")]    
    [global::System.Runtime.InteropServices.TypeLibType((short)0x20)]
    public class CogFixtureNPointEditClass : global::Cognex.VisionPro.Interop._CogFixtureNPointEdit, global::Cognex.VisionPro.Interop.CogFixtureNPointEdit, global::Cognex.VisionPro.Interop.__CogFixtureNPointEdit_Event
    {
        /// <summary>Method Cognex.VisionPro.Interop.CogFixtureNPointEditClassify:Refresh</summary>
        [global::System.Runtime.InteropServices.DispId(0x60030016)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Refresh();
    }

    /// <summary>Interface Cognex.VisionPro.Interop.CogFixtureNPointEdit___v0</summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType((short)0x0010)]
    [global::System.Runtime.InteropServices.Guid("BC952B6C-1DB2-4D68-AA4C-56D816121BCC")]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public interface CogFixtureNPointEdit___v0
    {
        /// <summary>Properties Cognex.VisionPro.Interop.CogFixtureNPointEdit___v0ify:EditFrame</summary>
        [global::System.Runtime.InteropServices.DispId(0x6803000C)]
        object EditFrame
        {
            // The TypeLibFunc flag 0x40 is TypeLibFuncFlags.FHidden, marking this getter as hidden
            // in the type library. The result is marshaled as an IDispatch pointer and surfaces as
            // a plain object.
            [global::System.Runtime.InteropServices.TypeLibFunc((short)0x0040)]
            [global::System.Runtime.InteropServices.DispId(0x6803000C)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>Properties Cognex.VisionPro.Interop.CogFixtureNPointEdit___v0ify:AutoCreateTool</summary>
        [global::System.Runtime.InteropServices.DispId(0x6803000B)]
        bool AutoCreateTool
        {
            // The getter and setter share one DispId, so late-bound callers reach the same member;
            // only the get or put invocation differs.
            [global::System.Runtime.InteropServices.DispId(0x6803000B)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The value travels in one direction only, from caller to control.
            [global::System.Runtime.InteropServices.DispId(0x6803000B)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>Properties Cognex.VisionPro.Interop.CogFixtureNPointEdit___v0ify:Subject</summary>
        [global::System.Runtime.InteropServices.DispId(0x6803000A)]
        global::Cognex.VisionPro.Interop.CogFixtureNPointToNPointTool Subject
        {
            // The tool comes back as a COM interface pointer wrapped in the managed interface
            // type, not as an IDispatch object.
            [global::System.Runtime.InteropServices.DispId(0x6803000A)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            // The setter passes the tool in as an interface pointer under the same DispId as the
            // getter, so a value set here is read back by the getter.
            [global::System.Runtime.InteropServices.DispId(0x6803000A)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        /// <summary>Method Cognex.VisionPro.Interop.CogFixtureNPointEdit___v0ify:Refresh</summary>
        [global::System.Runtime.InteropServices.DispId(0x60030016)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Refresh();

        /// <summary>Properties Cognex.VisionPro.Interop.CogFixtureNPointEdit___v0ify:Controls</summary>
        [global::System.Runtime.InteropServices.DispId(0x68030017)]
        object Controls
        {
            // Like EditFrame, this getter is hidden and returns an IDispatch pointer typed as
            // object, so callers must cast or use late binding to use it.
            [global::System.Runtime.InteropServices.TypeLibFunc((short)0x0040)]
            [global::System.Runtime.InteropServices.DispId(0x68030017)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
    }

    /// <summary>Interface Cognex.VisionPro.Interop._CogFixtureNPointEdit</summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType((short)4304)]
    [global::System.Runtime.InteropServices.Guid("2192369F-04DF-43F6-9904-771C87D33D56")]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public interface _CogFixtureNPointEdit
    {
        /// <summary>Method Cognex.VisionPro.Interop._CogFixtureNPointEditify:Refresh</summary>
        [global::System.Runtime.InteropServices.DispId(0x60030016)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Refresh();
    }

    /// <summary>Delegate Cognex.VisionPro.Interop.__CogFixtureNPointEdit_ResizeEventHandler</summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void __CogFixtureNPointEdit_ResizeEventHandler();

    /// <summary>Interface Cognex.VisionPro.Interop.__CogFixtureNPointEdit</summary>
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [global::System.Runtime.InteropServices.InterfaceType((short)0x0002)]
    [global::System.Runtime.InteropServices.TypeLibType((short)0x1090)]
    [global::System.Runtime.InteropServices.Guid("53271D07-282E-4B78-A2DC-4A25A460D035")]
    [global::System.Runtime.InteropServices.ComImport]
    public interface __CogFixtureNPointEdit
    {
        /// <summary>Method Cognex.VisionPro.Interop.__CogFixtureNPointEditify:Resize</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1)]
        void Resize();
    }    
}
