/*
 * Connects .NET delegates to the outgoing COM events of three edit controls through the standard
 * connection-point protocol. The Resize and Change providers hold the control's
 * IConnectionPointContainer. On the first handler added, they look up the connection point for
 * their source interface's IID, wrap each handler in a sink helper, register it with Advise and
 * keep the sink, with its cookie, in a list. When the COM object fires the event it calls the
 * sink's method by dispatch ID, and the sink forwards to the stored delegate. Removing the last
 * handler, or calling Dispose, unadvises and releases the connection point so that a later add
 * reconnects. The remaining interfaces and classes are COM import declarations that bind the
 * managed types to the COM objects by GUID and dispatch ID.
 */
namespace Cognex.VisionPro.Interop {
    
    /// <summary>
    ///Cognex.VisionPro.Interop.__CogBarcodeEdit_SinkHelper の概要の説明です。
    ///</summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class __CogBarcodeEdit_SinkHelper : Cognex.VisionPro.Interop.__CogBarcodeEdit {
        
        /// <summary>
        ///Cookie 変数
        ///</summary>
        public int m_dwCookie;
        
        /// <summary>
        ///代理人の変数。
        ///</summary>
        public Cognex.VisionPro.Interop.__CogBarcodeEdit_ResizeEventHandler m_ResizeDelegate;
        
        /// <summary>
        ///Resize デリゲート
        ///</summary>
        public void Resize() {
            // Advise runs in add_Resize before m_ResizeDelegate is assigned, so an event that
            // arrives in that gap finds a null delegate; this check turns such a call into a no-op
            // instead of a NullReferenceException.
            if ((this.m_ResizeDelegate != null)) {
                this.m_ResizeDelegate();
            }
        }
        
        /// <summary>
        /// A new sink starts with cookie 0 and no delegate; add_Resize fills in both right after
        /// Advise succeeds, so a sink in the list always carries the cookie COM returned for it.
        /// </summary>
        internal __CogBarcodeEdit_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ResizeDelegate = null;
        }
    }
    
    /// <summary>
    /// State rule: m_ConnectionPoint and m_aEventSinkHelpers are set together by Init and cleared
    /// together by remove_Resize or Dispose. A null connection point therefore means "not
    /// connected, no sinks". add_Resize, remove_Resize and Dispose all lock on this instance, so
    /// these changes never interleave.
    /// </summary>
    internal sealed class __CogBarcodeEdit_EventProvider : Cognex.VisionPro.Interop.__CogBarcodeEdit_Event, System.IDisposable {
        
        /// <summary>
        ///ホストのオブジェクト。
        ///</summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        ///イベントシンクの配列。
        ///</summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        ///インターフェイスの接続点。
        ///</summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        ///変数を初期化する。
        ///</summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // This IID equals the Guid attribute on the __CogBarcodeEdit interface below, which is
            // the dispatch interface the sink helper implements; the lookup and the sink must
            // agree on it or Advise cannot deliver events.
            System.Guid IID = new System.Guid("{F663A902-6E24-45c8-9553-398832B1DCE0}");
            // The ComTypes declaration reports a failed HRESULT as an exception, thrown before
            // m_ConnectionPoint is assigned, so the provider stays unconnected and the next
            // add_Resize runs Init again.
            m_ConnectionPointContainer.FindConnectionPoint(ref IID, out pCP);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            // A fresh list is made on every connect, so sinks from an earlier, released connection
            // point are never unadvised against the new one.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        ///コントロールへの接続ポイントとして、IConnectionPointContainer の参照を受け取る。
        ///</summary>
        public __CogBarcodeEdit_EventProvider(object ConnectionPointContainer) {
            // Only a cast is done here; no COM call happens until the first add_Resize. If the
            // object does not expose IConnectionPointContainer, the cast throws
            // InvalidCastException.
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(ConnectionPointContainer));
        }
        
        /// <summary>
        ///オブジェクトをクリーンアップします。
        ///</summary>
        public void Dispose() {
            // Unadvises every listed sink by its cookie, releases the connection point's runtime
            // callable wrapper and clears both fields. If nothing was ever connected, or
            // everything was already removed, m_ConnectionPoint is null and nothing happens, so a
            // second Dispose is harmless.
            lock (this) { if (m_ConnectionPoint != null) { foreach (Cognex.VisionPro.Interop.__CogBarcodeEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            System.GC.SuppressFinalize(this);
        }
        
        /// <summary>
        ///接続ポイントにイベントのシンクを追加します。
        ///</summary>
        public void add_Resize(Cognex.VisionPro.Interop.__CogBarcodeEdit_ResizeEventHandler Handler) {
            // Monitor.Enter/Exit on this is the same lock that Dispose takes with lock(this), so
            // adding a handler cannot overlap a removal or teardown.
            System.Threading.Monitor.Enter(this);
            try {
                // Connects lazily: on the very first add, and again on the first add after the
                // last handler was removed or Dispose ran, since both of those null the connection
                // point.
                if ((this.m_ConnectionPoint == null)) {
                    Init();
                }
                Cognex.VisionPro.Interop.__CogBarcodeEdit_SinkHelper pSinkHelper = new Cognex.VisionPro.Interop.__CogBarcodeEdit_SinkHelper();
                int dwCookie = 0;
                // Each handler gets its own sink and its own registration. Adding the same
                // delegate twice advises two sinks, and the event then calls it twice.
                this.m_ConnectionPoint.Advise(pSinkHelper, out dwCookie);
                // The cookie is the only way to identify this registration later; remove_Resize
                // and Dispose pass it back to Unadvise.
                pSinkHelper.m_dwCookie = dwCookie;
                pSinkHelper.m_ResizeDelegate = Handler;
                // The sink is listed only after Advise returns, so if Advise throws, no entry with
                // a meaningless cookie is left behind.
                this.m_aEventSinkHelpers.Add(pSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///接続ポイントからイベントのシンクを削除します。
        ///</summary>
        public void remove_Resize(Cognex.VisionPro.Interop.__CogBarcodeEdit_ResizeEventHandler Handler) {
            System.Threading.Monitor.Enter(this);
            try {
                // The list is null before the first add and after the last removal or Dispose;
                // removing a handler then does nothing.
                if ((this.m_aEventSinkHelpers != null)) {
                    // The count is read once before the loop. This is sound because the loop
                    // breaks right after RemoveAt, so the shifted indices are never visited.
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < count)) {
                        do {
                            Cognex.VisionPro.Interop.__CogBarcodeEdit_SinkHelper pSinkHelper = ((Cognex.VisionPro.Interop.__CogBarcodeEdit_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Delegate.Equals matches on target and method, so an equal delegate
                            // instance removes the registration. Example: the same handler added
                            // twice and removed once leaves one sink, which still fires once per
                            // event.
                            if (((pSinkHelper.m_ResizeDelegate != null) 
                                        && pSinkHelper.m_ResizeDelegate.Equals(Handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // The cookie stored at add time tells the COM side which of its
                                // registrations to drop.
                                this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                                // count is the size before RemoveAt, so count <= 1 means the list
                                // is now empty. Example: one handler gives count 1, so the
                                // connection point is released; two handlers give count 2, so it
                                // is kept for the survivor.
                                if ((count <= 1)) {
                                    // Releases the wrapper's reference to the connection point;
                                    // the next add_Resize obtains it again through Init and
                                    // FindConnectionPoint.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Only the first matching sink is removed per call, matching the
                                // one-sink-per-add rule in add_Resize.
                                break;
                            }
                            // If no sink matches, the loop ends with the list untouched, so
                            // removing a handler that was never added is silently ignored.
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
namespace Cognex.VisionPro.Interop {
    
    /// <summary>
    ///Cognex.VisionPro.Interop.__CogSymbPDF417Edit_SinkHelper の概要の説明です。
    ///</summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class __CogSymbPDF417Edit_SinkHelper : Cognex.VisionPro.Interop.__CogSymbPDF417Edit {
        
        /// <summary>
        ///Cookie 変数
        ///</summary>
        public int m_dwCookie;
        
        /// <summary>
        ///代理人の変数。
        ///</summary>
        public Cognex.VisionPro.Interop.__CogSymbPDF417Edit_ChangeEventHandler m_ChangeDelegate;
        
        /// <summary>
        ///Change デリゲート
        ///</summary>
        public void Change() {
            // Advise in add_Change precedes the delegate assignment, so an early event finds null
            // here and is ignored rather than throwing.
            if ((this.m_ChangeDelegate != null)) {
                this.m_ChangeDelegate();
            }
        }
        
        /// <summary>
        /// Cookie and delegate are filled in by add_Change after Advise returns.
        /// </summary>
        internal __CogSymbPDF417Edit_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ChangeDelegate = null;
        }
    }
    
    /// <summary>
    /// Same connection-point scheme as the Resize provider, for the single Change event: the
    /// connection point and sink list are created together on first add, cleared together on last
    /// remove or Dispose, and every change is made under a lock on this instance.
    /// </summary>
    internal sealed class __CogSymbPDF417Edit_EventProvider : Cognex.VisionPro.Interop.__CogSymbPDF417Edit_Event, System.IDisposable {
        
        /// <summary>
        ///ホストのオブジェクト。
        ///</summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        ///イベントシンクの配列。
        ///</summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        ///インターフェイスの接続点。
        ///</summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        ///変数を初期化する。
        ///</summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // This IID equals the Guid attribute on __CogSymbPDF417Edit below, the dispatch
            // interface the Change sink implements.
            System.Guid IID = new System.Guid("{82269C45-89D0-4224-B593-4C0072E7ADA2}");
            // A failure here throws before m_ConnectionPoint is set, leaving the provider
            // unconnected for a retry on the next add.
            m_ConnectionPointContainer.FindConnectionPoint(ref IID, out pCP);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        ///コントロールへの接続ポイントとして、IConnectionPointContainer の参照を受け取る。
        ///</summary>
        public __CogSymbPDF417Edit_EventProvider(object ConnectionPointContainer) {
            // Only stores the cast reference; the first COM call is deferred to add_Change.
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(ConnectionPointContainer));
        }
        
        /// <summary>
        ///オブジェクトをクリーンアップします。
        ///</summary>
        public void Dispose() {
            // Unadvises every listed sink, releases the connection point and nulls both fields; it
            // does nothing when not connected, so repeated calls are harmless.
            lock (this) { if (m_ConnectionPoint != null) { foreach (Cognex.VisionPro.Interop.__CogSymbPDF417Edit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            System.GC.SuppressFinalize(this);
        }
        
        /// <summary>
        ///接続ポイントにイベントのシンクを追加します。
        ///</summary>
        public void add_Change(Cognex.VisionPro.Interop.__CogSymbPDF417Edit_ChangeEventHandler Handler) {
            System.Threading.Monitor.Enter(this);
            try {
                // Reconnects whenever the previous connection point was released by the last
                // removal or by Dispose.
                if ((this.m_ConnectionPoint == null)) {
                    Init();
                }
                Cognex.VisionPro.Interop.__CogSymbPDF417Edit_SinkHelper pSinkHelper = new Cognex.VisionPro.Interop.__CogSymbPDF417Edit_SinkHelper();
                int dwCookie = 0;
                // One Advise per added handler; duplicates produce duplicate sinks and duplicate
                // calls.
                this.m_ConnectionPoint.Advise(pSinkHelper, out dwCookie);
                pSinkHelper.m_dwCookie = dwCookie;
                pSinkHelper.m_ChangeDelegate = Handler;
                // Listed only after a successful Advise, so every entry has a valid cookie.
                this.m_aEventSinkHelpers.Add(pSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///接続ポイントからイベントのシンクを削除します。
        ///</summary>
        public void remove_Change(Cognex.VisionPro.Interop.__CogSymbPDF417Edit_ChangeEventHandler Handler) {
            System.Threading.Monitor.Enter(this);
            try {
                // A null list means nothing is connected, and the removal is a no-op.
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < count)) {
                        do {
                            Cognex.VisionPro.Interop.__CogSymbPDF417Edit_SinkHelper pSinkHelper = ((Cognex.VisionPro.Interop.__CogSymbPDF417Edit_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Delegate.Equals compares target and method; only the first equal
                            // sink is removed per call.
                            if (((pSinkHelper.m_ChangeDelegate != null) 
                                        && pSinkHelper.m_ChangeDelegate.Equals(Handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                                // count was taken before RemoveAt, so count <= 1 means the last
                                // sink is gone and the connection point is released; with two or
                                // more, it stays.
                                if ((count <= 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            // Without a match the list is unchanged and the call returns quietly.
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
namespace Cognex.VisionPro.Interop {
    
    /// <summary>
    ///Cognex.VisionPro.Interop.__CogSymbPharmacodeEdit_SinkHelper の概要の説明です。
    ///</summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class __CogSymbPharmacodeEdit_SinkHelper : Cognex.VisionPro.Interop.__CogSymbPharmacodeEdit {
        
        /// <summary>
        ///Cookie 変数
        ///</summary>
        public int m_dwCookie;
        
        /// <summary>
        /// This sink carries only the cookie and declares no event method of its own.
        /// </summary>
        internal __CogSymbPharmacodeEdit_SinkHelper() {
            this.m_dwCookie = 0;
        }
    }
    
    /// <summary>
    /// Holds the same container, sink-list and connection-point state as the other providers. Its
    /// connection point stays null until Init runs, and Dispose only tears down what Init and
    /// Advise set up.
    /// </summary>
    internal sealed class __CogSymbPharmacodeEdit_EventProvider : Cognex.VisionPro.Interop.__CogSymbPharmacodeEdit_Event, System.IDisposable {
        
        /// <summary>
        ///ホストのオブジェクト。
        ///</summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        ///イベントシンクの配列。
        ///</summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        ///インターフェイスの接続点。
        ///</summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        ///変数を初期化する。
        ///</summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // IID of the source interface whose connection point Init asks the container for.
            System.Guid IID = new System.Guid("{ACB0EDD3-EACF-4DD8-8B6A-3891EBAEFD08}");
            m_ConnectionPointContainer.FindConnectionPoint(ref IID, out pCP);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            // As in the other providers, the list is created together with the connection point.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        ///コントロールへの接続ポイントとして、IConnectionPointContainer の参照を受け取る。
        ///</summary>
        public __CogSymbPharmacodeEdit_EventProvider(object ConnectionPointContainer) {
            // Stores the container reference; no COM call is made here.
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(ConnectionPointContainer));
        }
        
        /// <summary>
        ///オブジェクトをクリーンアップします。
        ///</summary>
        public void Dispose() {
            // With m_ConnectionPoint still null, this skips the whole teardown; otherwise it
            // unadvises each listed cookie, releases the connection point and clears both fields.
            lock (this) { if (m_ConnectionPoint != null) { foreach (Cognex.VisionPro.Interop.__CogSymbPharmacodeEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            System.GC.SuppressFinalize(this);
        }
    }
}
namespace Cognex.VisionPro.Interop {
    
    
    /// <summary>
    /// InterfaceTypeAttribute 2 is InterfaceIsIDispatch, so the COM object calls into the sink
    /// through IDispatch by dispatch ID. __CogBarcodeEdit_SinkHelper implements this interface to
    /// receive Resize.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.Guid("F663A902-6E24-45C8-9553-398832B1DCE0")]
    [System.Runtime.InteropServices.TypeLibType(((short)(4240)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    public interface __CogBarcodeEdit {
        
        /// <summary>
        /// DispId 1 is how the firing object addresses Resize; the sink helper's Resize method
        /// answers it, so changing the ID stops event delivery.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Resize();
    }
}
namespace Cognex.VisionPro.Interop {
    
    /// <summary>
    ///__CogBarcodeEdit_ResizeEventHandler のデリゲート宣言
    ///</summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void __CogBarcodeEdit_ResizeEventHandler();
}
namespace Cognex.VisionPro.Interop {
    
    /// <summary>
    ///__CogSymbPDF417Edit_ChangeEventHandler のデリゲート宣言
    ///</summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void __CogSymbPDF417Edit_ChangeEventHandler();
    
    /// <summary>
    /// Dispatch interface for the Change event; its Guid equals the IID that the Change provider's
    /// Init passes to FindConnectionPoint, and __CogSymbPDF417Edit_SinkHelper implements it.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.Guid("82269C45-89D0-4224-B593-4C0072E7ADA2")]
    [System.Runtime.InteropServices.TypeLibType(((short)(4240)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    public interface __CogSymbPDF417Edit {
        
        /// <summary>
        /// The caller invokes Change by DispId 1 through IDispatch; the sink forwards it to the
        /// stored delegate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Change();
    }
}
namespace Cognex.VisionPro.Interop {
    
    /// <summary>
    ///CogBarcodeEditClass、CoClass および _CogBarcodeEdit インターフェイスのルート名前空間に含まれる _CogBarcodeEdit インターフェイスの宣言
    ///</summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.Guid("07EE7D23-6026-45CC-BF87-6F3F6E0462BE")]
    [System.Runtime.InteropServices.TypeLibType(((short)(4304)))]
    public interface _CogBarcodeEdit {
        
        /// <summary>
        /// Calls through this declaration go to the COM object by dispatch ID 1610809381, the same
        /// ID CogBarcodeEditClass.Refresh declares.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809381)]
        void Refresh();
    }
}
namespace Cognex.VisionPro.Interop {
    
    /// <summary>
    /// Because of the CoClass attribute, C# lets you write new CogBarcodeEdit(), which creates a
    /// CogBarcodeEditClass and returns it as this interface.
    /// </summary>
    [System.Runtime.InteropServices.CoClass(typeof(CogBarcodeEditClass))]
    [System.Runtime.InteropServices.Guid("AACE449A-BD4C-4A19-9736-9ABE68B00BDF")]
    [System.Runtime.InteropServices.ComImport]
    public interface CogBarcodeEdit : _CogBarcodeEdit {
    }
    
    /// <summary>
    ///CogBarcodeEdit クラスの CoClass インターフェイス
    ///</summary>
    /// <remarks>
    ///次について説明：
    ///ms-help://MS.VSCC.v80/MS.MSDN.v80/MS.COM.v10/COM/ref/rc2539.htm
    ///</remarks>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("AACE449A-BD4C-4A19-9736-9ABE68B00BDF")]
    [System.Runtime.InteropServices.TypeLibType(((short)(32)))]
    [System.Runtime.InteropServices.ClassInterface(((short)(0)))]
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.__CogBarcodeEdit\0\0")]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public class CogBarcodeEditClass : _CogBarcodeEdit, CogBarcodeEdit, __CogBarcodeEdit_Event {
        
        /// <summary>
        ///CogBarcodeEdit:Refresh のサービス解説
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809381)]
        public virtual extern void Refresh();
    }
    
    /// <summary>
    ///_CogSymbPDF417Edit インターフェイスの宣言、ルート名前空間 Cognex.VisionPro.Interop にある _CogSymbPDF417Edit CLass、CoClass_
    ///</summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.Guid("AB33A215-5E6C-4805-985D-C69436FE2880")]
    [System.Runtime.InteropServices.TypeLibType(((short)(4304)))]
    public interface _CogSymbPDF417Edit {
        
        /// <summary>
        /// Both the CogBarcode argument and the CogBarcodeParamsPDF417 result are marshalled as COM
        /// interface pointers; the In attribute marks the argument as passed to the COM side only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809354)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogBarcodeParamsPDF417 QISubject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogBarcode BarcodeOperator);
    }
    
    /// <summary>
    /// The CoClass attribute makes new CogSymbPDF417Edit() create a CogSymbPDF417EditClass
    /// instance.
    /// </summary>
    [System.Runtime.InteropServices.CoClass(typeof(CogSymbPDF417EditClass))]
    [System.Runtime.InteropServices.Guid("A0039072-5D05-46CA-B9F0-C791A768A2E6")]
    [System.Runtime.InteropServices.ComImport]
    public interface CogSymbPDF417Edit : _CogSymbPDF417Edit {
    }
    
    /// <summary>
    ///CogSymbPDF417Edit クラスの CoClass インターフェイス
    ///</summary>
    /// <remarks>
    ///次について説明：
    ///ms-help://MS.VSCC.v80/MS.MSDN.v80/MS.COM.v10/COM/ref/rc2539.htm
    ///</remarks>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("A0039072-5D05-46CA-B9F0-C791A768A2E6")]
    [System.Runtime.InteropServices.TypeLibType(((short)(32)))]
    [System.Runtime.InteropServices.ClassInterface(((short)(0)))]
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.__CogSymbPDF417Edit\0\0")]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public class CogSymbPDF417EditClass : _CogSymbPDF417Edit, CogSymbPDF417Edit, __CogSymbPDF417Edit_Event {
        
        /// <summary>
        ///CogSymbPDF417Edit:QISubject サービス解説
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809354)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.CogBarcodeParamsPDF417 QISubject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogBarcode BarcodeOperator);
    }
}
namespace Cognex.VisionPro.Interop {
    
    /// <summary>
    /// The CoClass attribute makes new CogSymbPharmacodeEdit() create a CogSymbPharmacodeEditClass
    /// instance.
    /// </summary>
    [System.Runtime.InteropServices.CoClass(typeof(CogSymbPharmacodeEditClass))]
    [System.Runtime.InteropServices.Guid("0AA80FAB-0B83-4CDA-8FED-3AFEFC82AEE9")]
    [System.Runtime.InteropServices.ComImport]
    public interface CogSymbPharmacodeEdit : _CogSymbPharmacodeEdit {
    }
    
    /// <summary>
    ///_CogSymbPharmacodeEdit インターフェイスの宣言、ルート名前空間 Cognex.VisionPro.Interop にある _CogSymbPharmacodeEdit CLass、CoClass_
    ///</summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.Guid("872145C8-E2AB-4B9A-9759-C99370FEE7D0")]
    [System.Runtime.InteropServices.TypeLibType(((short)(4304)))]
    public interface _CogSymbPharmacodeEdit {
        
        /// <summary>
        /// The argument and the CogBarcodeParamsPharmacode result cross as COM interface pointers,
        /// with the argument passed inward only, by dispatch ID 1610809354 as in the class
        /// declaration below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809354)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogBarcodeParamsPharmacode QISubject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogBarcode BarcodeOperator);
    }
    
    /// <summary>
    ///CogSymbPharmacodeEdit クラスの CoClass インターフェイス
    ///</summary>
    /// <remarks>
    ///次について説明：
    ///ms-help://MS.VSCC.v80/MS.MSDN.v80/MS.COM.v10/COM/ref/rc2539.htm
    ///</remarks>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("0AA80FAB-0B83-4CDA-8FED-3AFEFC82AEE9")]
    [System.Runtime.InteropServices.TypeLibType(((short)(32)))]
    [System.Runtime.InteropServices.ClassInterface(((short)(0)))]
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.__CogSymbPharmacodeEdit\0\0")]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public class CogSymbPharmacodeEditClass : _CogSymbPharmacodeEdit, CogSymbPharmacodeEdit, __CogSymbPharmacodeEdit_Event {
        
        /// <summary>
        ///CogSymbPharmacodeEdit:QISubject サービス解説
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809354)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.CogBarcodeParamsPharmacode QISubject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogBarcode BarcodeOperator);
    }
}
namespace Cognex.VisionPro.Interop {
    
}
