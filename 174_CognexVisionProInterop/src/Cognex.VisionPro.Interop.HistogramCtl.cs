namespace Cognex.VisionPro.Interop {
    /// <summary>
    /// Event sink handed to the connection point: when the COM source fires the event with dispatch
    /// ID 1, the call lands in Resize, which forwards it to the one managed delegate this instance
    /// carries.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)][System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)] public sealed class __CogHistogramEdit_SinkHelper : __CogHistogramEdit {
        /// <summary>
        /// Exactly one handler per sink; remove_Resize finds a sink by comparing this field with
        /// Delegate.Equals.
        /// </summary>
        public __CogHistogramEdit_ResizeEventHandler m_ResizeDelegate;
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise for this sink, kept so Unadvise can later
        /// detach exactly this sink.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// A null delegate makes the event a silent no-op, so a fired event before the handler is
        /// assigned does nothing.
        /// </summary>
        public void Resize() {
            if (m_ResizeDelegate != null) {
                 m_ResizeDelegate();
                 return;
            }
        }

        /// <summary>
        /// Starts with cookie 0 and no delegate; add_Resize fills both after Advise succeeds.
        /// </summary>
        internal __CogHistogramEdit_SinkHelper() {
            m_dwCookie = 0;
            m_ResizeDelegate = null;
        }

    }
    internal sealed partial class __CogHistogramEdit_EventProvider : __CogHistogramEdit_Event, System.IDisposable {
        /// <summary>
        /// Source object cast in the constructor; only used by Init to look up the event connection
        /// point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink per added handler, in add order; null both before the first add and after the
        /// last remove or Dispose.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected: add_Resize then calls Init, while remove_Resize and Dispose
        /// skip their work.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint localConnectionPoint = null;
            // The events interface ID, given as raw bytes to the Guid constructor, identifies
            // which outgoing interface to look up.
            System.Guid eventsGuid = new System.Guid(new byte[] { 14, 26, 249, 193, 201, 33, 30, 76, 169, 107, 205, 117, 87, 246, 79, 240 });
            // Throws through COM interop if the container has no connection point for that ID,
            // leaving the fields unchanged.
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out localConnectionPoint);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)localConnectionPoint;
            // A fresh list each time Init runs, so reconnecting after a full removal starts with
            // no stale sinks.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_Resize(__CogHistogramEdit_ResizeEventHandler handler) {
            // add, remove and Dispose all lock this instance, so the lazy Init and the list edits
            // are not interleaved across threads.
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                // A new sink per call, even for a handler already added; adding the same handler
                // twice advises twice and needs two removes.
                __CogHistogramEdit_SinkHelper eventSinkHelper = new __CogHistogramEdit_SinkHelper();
                int dwCookie = 0;
                // Advise is called before the delegate is set, so an event fired in between
                // reaches a sink with a null delegate and is ignored.
                m_ConnectionPoint.Advise(eventSinkHelper, out dwCookie);
                eventSinkHelper.m_dwCookie = dwCookie;
                eventSinkHelper.m_ResizeDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        public void remove_Resize(__CogHistogramEdit_ResizeEventHandler handler) {
            lock (this) {
                // A null list means nothing is connected, so removing an unknown or already
                // removed handler does nothing.
                if (m_aEventSinkHelpers != null) {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < helperCount); i++) {
                        __CogHistogramEdit_SinkHelper eventSinkHelper = ((__CogHistogramEdit_SinkHelper)(m_aEventSinkHelpers[i]));
                        // Only the first matching sink is removed, so duplicates are taken off one
                        // per call.
                        if (((eventSinkHelper.m_ResizeDelegate != null) 
                                    && eventSinkHelper.m_ResizeDelegate.Equals((System.Delegate)(handler)))) {
                            // Removing shifts later items, but the loop breaks right after, so the
                            // count read before removal is never used to index again.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // helperCount is the size before this removal; for example, with 2
                            // sinks one removal keeps the connection, while with 1 sink the list
                            // becomes empty and the connection point is released so a later add
                            // runs Init again.
                            if ((helperCount <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Throws InvalidCastException if the object lacks IConnectionPointContainer; the
        /// connection point itself is found lazily on the first add.
        /// </summary>
        public __CogHistogramEdit_EventProvider(object container) {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }


        /// <summary>
        /// After Dispose the connection point is null, so a later add_Resize would reconnect
        /// through Init.
        /// </summary>
        public void Dispose() {
            // Unadvises the sinks and releases the connection point, then suppresses finalization.
            lock (this) { if (m_ConnectionPoint != null) { foreach (__CogHistogramEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            System.GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// The ComSourceInterfaces string is a null-separated list ending in a double null; it names
    /// __CogHistogramEdit as the outgoing event interface whose events the provider above wires up.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()][System.Runtime.InteropServices.Guid("21D55511-CD3C-11D5-BD89-0050DA5D0A21")][System.Runtime.InteropServices.ClassInterface(((short)(0)))][System.Security.SuppressUnmanagedCodeSecurity()][System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.__CogHistogramEdit" + "\0\0")][System.Runtime.InteropServices.TypeLibType(((short)(32)))] public class CogHistogramEditClass : _CogHistogramEdit, CogHistogramEdit, __CogHistogramEdit_Event {
        
        [System.Runtime.InteropServices.DispId(1610809373)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Refresh();
    }
    [System.Runtime.InteropServices.ComImport()][System.Runtime.InteropServices.TypeLibType(((short)(16)))][System.Runtime.InteropServices.Guid("8FF53DBD-0A81-11D6-BD97-0050DA5D0A21")][System.Security.SuppressUnmanagedCodeSecurity()] public interface CogHistogramEdit___v0 {
        /// <summary>
        /// TypeLibFunc 64 marks this getter hidden; the value is marshaled as a plain IDispatch
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027074)] object EditFrame {
            [System.Runtime.InteropServices.TypeLibFunc(((short)(64)))][System.Runtime.InteropServices.DispId(1745027074)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1745027073)] bool AutoCreateTool {
            [System.Runtime.InteropServices.DispId(1745027073)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(1745027073)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// Passed as a COM interface in both directions rather than as IDispatch.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027072)] CogHistogramTool Subject {
            [System.Runtime.InteropServices.DispId(1745027072)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.InteropServices.DispId(1745027072)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Same dispatch ID as Refresh on the class and on _CogHistogramEdit, so all three map to
        /// one COM member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809373)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Refresh();
        [System.Runtime.InteropServices.DispId(1745027102)] object Controls {
            [System.Runtime.InteropServices.TypeLibFunc(((short)(64)))][System.Runtime.InteropServices.DispId(1745027102)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    /// <summary>
    /// Flags value 4304 combines dispatchable, non-extensible, dual and hidden.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()][System.Runtime.InteropServices.TypeLibType(((short)(4304)))][System.Runtime.InteropServices.Guid("C664E1B4-6AF4-4474-8B73-FE68643BF767")][System.Security.SuppressUnmanagedCodeSecurity()] public interface _CogHistogramEdit {
        
        [System.Runtime.InteropServices.DispId(1610809373)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Refresh();
    }
    /// <summary>
    /// InterfaceType 2 makes this an IDispatch-only interface, which is why the sink's Resize is
    /// reached by dispatch ID rather than by vtable slot.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()][System.Runtime.InteropServices.InterfaceType(((short)(2)))][System.Runtime.InteropServices.Guid("C1F91A0E-21C9-4C1E-A96B-CD7557F64FF0")][System.Runtime.InteropServices.TypeLibType(((short)(4240)))][System.Security.SuppressUnmanagedCodeSecurity()] public interface __CogHistogramEdit {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(1)]
        void Resize();
    }
    /// <summary>
    /// ComVisible(false) keeps this delegate out of COM; it is the managed handler type stored in
    /// each sink.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)] public delegate void __CogHistogramEdit_ResizeEventHandler();
}
