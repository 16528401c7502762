/*
 * Declares a COM blob edit control for .NET: its class and interfaces with fixed dispatch IDs,
 * plus the code that turns the control's outgoing Resize calls into a .NET event. Each
 * subscription makes its own sink helper. The sink is advised on the control's connection point
 * and kept in a list together with its cookie. When the COM object calls Resize on a sink, the
 * sink invokes its stored delegate. Removing the last subscription, or disposing the provider,
 * unadvises the sinks and releases the connection point, so the next subscription looks it up
 * again.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;
    
    
    /// <summary>
    ///Sink helper is a Runtime Callable Wrapper object used for delegates
    ///registration.
    ///</summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class __CogBlobEdit_SinkHelper : __CogBlobEdit {
        
        /// <summary>
        /// Set by the event provider only after Advise returns, so a Resize call that arrives
        /// before then finds null here.
        /// </summary>
        public __CogBlobEdit_ResizeEventHandler m_ResizeDelegate;
        
        /// <summary>
        /// Written by IConnectionPoint.Advise and handed back to Unadvise to detach exactly this
        /// sink.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        ///Invokes the delegate.
        ///</summary>
        public void Resize() {
            // Called by the COM object through __CogBlobEdit; the null check covers a sink that is
            // advised but has no delegate yet.
            if ((m_ResizeDelegate != null)) {
                m_ResizeDelegate();
            }
        }
        
        /// <summary>
        /// Only code in this assembly creates sinks; the cookie stays zero until Advise fills it.
        /// </summary>
        internal __CogBlobEdit_SinkHelper() {
            m_dwCookie = 0;
            m_ResizeDelegate = null;
        }
    }
    
    /// <summary>
    ///Event Provider class is a IDisposable class used for delegate-event handling.
    ///</summary>
    internal sealed class __CogBlobEdit_EventProvider : __CogBlobEdit_Event, System.IDisposable {
        
        /// <summary>
        /// Set in the constructor; the connection point is looked up from it only when the first
        /// handler is added.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        ///Helper object array reference used to register the delegate
        ///objects.
        ///</summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        ///source event interface connection point reference field.
        ///</summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        ///Initialization routine.
        ///</summary>
        private void Init() {
            // Finds the connection point for the IID given as bytes below and starts an empty sink
            // list. It runs whenever no connection point is held, so both fields are rebuilt
            // together.
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmpConnectionPoint = null;
            System.Guid tmpIID = new System.Guid(new byte[] {
                        79,
                        254,
                        48,
                        104,
                        19,
                        77,
                        229,
                        76,
                        132,
                        53,
                        252,
                        127,
                        159,
                        96,
                        61,
                        254});
            // The IID goes by ref to match the COM signature; a failing HRESULT surfaces as an
            // exception before any sink list is created.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tmpConnectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Every add creates a separate sink, so adding the same delegate twice advises two sinks
        /// and calls it twice per Resize.
        /// </summary>
        public event __CogBlobEdit_ResizeEventHandler Resize {
            add {
                // Locking on the provider serialises add, remove and Dispose, which all read and
                // reset the connection point and the list.
                lock (this) {
                    // Null before the first add and after the last remove or Dispose, so the
                    // connection point is found again here.
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    __CogBlobEdit_SinkHelper tmpSinkHelper = new __CogBlobEdit_SinkHelper();
                    // Advise passes the sink to the COM object and writes the cookie straight into
                    // the sink's field; the delegate is attached afterwards.
                    m_ConnectionPoint.Advise(tmpSinkHelper, out tmpSinkHelper.m_dwCookie);
                    tmpSinkHelper.m_ResizeDelegate = value;
                    // Kept so remove can find the sink by its delegate and Dispose can unadvise
                    // it.
                    this.m_aEventSinkHelpers.Add(tmpSinkHelper);
                }
            }
            remove {
                lock (this) {
                    // Null when no handler was ever added or after every sink was removed; remove
                    // then does nothing.
                    if ((this.m_aEventSinkHelpers != null)) {
                        int cnt = this.m_aEventSinkHelpers.Count;
                        // cnt is the count before removal. Only the first sink whose delegate
                        // equals value is removed, so a delegate added twice needs two removes. If
                        // no sink matches, nothing changes.
                        for (int i = 0; (i < cnt); i = (i + 1)) {
                            __CogBlobEdit_SinkHelper tmpSinkHelper = ((__CogBlobEdit_SinkHelper)(this.m_aEventSinkHelpers[i]));
                            if (((tmpSinkHelper.m_ResizeDelegate != null) 
                                        && tmpSinkHelper.m_ResizeDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                                // Example: with cnt 3, two sinks remain and the connection point
                                // stays. With cnt 1 the list is now empty, so the point is
                                // released and both fields are nulled, making the next add call
                                // Init.
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The cast throws if the object does not expose IConnectionPointContainer. No connection
        /// point is requested until a handler is added.
        /// </summary>
        public __CogBlobEdit_EventProvider(object pContainer) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(pContainer));
        }
        #region IDisposable Members
        public void Dispose() {
            // Unadvises each remaining sink by its cookie, then releases the connection point.
            // Because the fields are nulled, a second Dispose does nothing and a later add calls
            // Init again.
            lock (this) { if (m_ConnectionPoint != null) { foreach (__CogBlobEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }
    /// <summary>
    /// Managed declaration of the COM control class. ComSourceInterfaces names __CogBlobEdit as the
    /// outgoing interface whose calls surface as events on this class.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("E09446E6-4A2E-11D5-BF9C-006008BE1019")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.__CogBlobEdit\0\0")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    public class CogBlobEditClass : _CogBlobEdit, CogBlobEdit, __CogBlobEdit_Event {
        
        /// <summary>
        /// Has no managed body; InternalCall routes the call to the COM object under the same
        /// dispatch ID that the interfaces give Refresh.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809359)]
        public virtual extern void Refresh();
    }
    /// <summary>
    /// Hidden interface listing the control's properties; each getter and setter shares one
    /// dispatch ID, which is how they are paired.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("13CB8E82-7548-11D5-BF9D-006008BE1019")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public interface CogBlobEdit___v0 {
        
        /// <summary>
        /// Passed across COM as an interface pointer in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027074)]
        CogBlobTool Subject {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027074)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027074)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Read-only and hidden; returned as an IDispatch pointer, so callers receive it typed only
        /// as object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027073)]
        object EditFrame {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispId(1745027073)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Boolean property whose getter and setter share one dispatch ID.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027072)]
        bool AutoCreateTool {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027072)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027072)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809359)]
        void Refresh();
        
        /// <summary>
        /// Also hidden, read-only and returned as IDispatch.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027088)]
        object Controls {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispId(1745027088)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
    }
    /// <summary>
    /// Dual interface that exposes only Refresh, which CogBlobEditClass implements under the same
    /// dispatch ID.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("E7273140-DEA1-4934-8B3B-8068C59CEA49")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public interface _CogBlobEdit {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809359)]
        void Refresh();
    }
    /// <summary>
    /// Outgoing interface the control calls. Because it is dispatch-only, calls arrive through
    /// IDispatch by dispatch ID, so Resize is reached only while it keeps DispId 1.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("6830FE4F-4D13-4CE5-8435-FC7F9F603DFE")]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface __CogBlobEdit {
        
        /// <summary>
        /// Implemented by the sink helper; PreserveSig keeps the call free of HRESULT-to-exception
        /// translation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void Resize();
    }
    
    /// <summary>
    ///Represents the method that will handle the  event of a __CogBlobEdit object.
    ///</summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void __CogBlobEdit_ResizeEventHandler();
}
