/*
 * Declares the managed side of an unmanaged COM control whose Subject property holds a
 * CogFindCircleTool, plus what carries the control's Resize event back into .NET.
 * CogFindCircleEditClass is backed by the COM object and names __CogFindCircleEdit as its event
 * source, so Resize arrives through that dispatch-only interface. __CogFindCircleEdit_SinkHelper
 * implements that interface and forwards each Resize to the __CogFindCircleEdit_ResizeEventHandler
 * stored in its delegate field. Late-bound calls reach each member by the DispIds declared here,
 * and Refresh carries the same DispId in every type that declares it.
 */
namespace Cognex.VisionPro.Interop {
    /// <summary>
    /// Receives calls made through the dispatch-only event interface and is hidden from
    /// type-library browsers; only code in this assembly can construct it, because the constructor
    /// is internal.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class __CogFindCircleEdit_SinkHelper : Cognex.VisionPro.Interop.__CogFindCircleEdit {
        /// <summary>
        /// Target for Resize callbacks; while it is null, each incoming Resize is silently dropped.
        /// </summary>
        public Cognex.VisionPro.Interop.__CogFindCircleEdit_ResizeEventHandler m_ResizeDelegate;
        public int m_dwCookie;
        /// <summary>
        /// Reached through DispId 1 of __CogFindCircleEdit; the null check stops a Resize that
        /// arrives before any handler is attached from throwing NullReferenceException.
        /// </summary>
        public void Resize() {
            if (m_ResizeDelegate != null) {
                m_ResizeDelegate();
                return;
            }
        }
        internal __CogFindCircleEdit_SinkHelper() {
            m_dwCookie = 0;
            m_ResizeDelegate = null;
        }
    }
    /// <summary>
    /// With ComImport and this Guid, constructing the class asks COM to create the object with that
    /// CLSID instead of running managed code, and ComSourceInterfaces names __CogFindCircleEdit as
    /// the outgoing interface its events use.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("D8FABB04-556E-4A9B-B194-3E7F1A5F97E7")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.__CogFindCircleEdit\0\0")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    public class CogFindCircleEditClass : Cognex.VisionPro.Interop._CogFindCircleEdit, Cognex.VisionPro.Interop.CogFindCircleEdit, Cognex.VisionPro.Interop.__CogFindCircleEdit_Event {
        /// <summary>
        /// InternalCall with extern means there is no managed body, and the runtime forwards the
        /// call to the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x6003000A)]
        public virtual extern void Refresh();
    }
    /// <summary>
    /// Hidden interface that groups the control's properties with Refresh; each accessor repeats
    /// its property's DispId, so get and set resolve to the same dispatch member.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.Guid("FAD48D3A-3A9C-4FFF-9C22-8FDCE9F8DEB1")]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public interface CogFindCircleEdit___v0 {
        [System.Runtime.InteropServices.DispId(0x68030002)]
        bool AutoCreateTool {
            [System.Runtime.InteropServices.DispId(0x68030002)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x68030002)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Marshaled as IDispatch, so callers receive a late-bound COM reference typed only as
        /// object; the getter is also hidden from type browsers.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x68030001)]
        object EditFrame {
            [System.Runtime.InteropServices.DispId(0x68030001)]
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get; }
        /// <summary>
        /// Passed as a COM interface pointer in both directions, and the setter's In marks the tool
        /// as passed in only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x68030000)]
        Cognex.VisionPro.Interop.CogFindCircleTool Subject {
            [System.Runtime.InteropServices.DispId(0x68030000)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.InteropServices.DispId(0x68030000)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x6003000A)]
        void Refresh();
        /// <summary>
        /// Returned the same way as EditFrame, as an IDispatch-based object with a hidden getter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x6803000B)]
        object Controls {
            [System.Runtime.InteropServices.DispId(0x6803000B)]
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
    }
    /// <summary>
    /// FDual together with FDispatchable lets clients call Refresh either through the vtable or
    /// through IDispatch by the same DispId.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("1972DAF7-8552-416F-9857-B053F4F614C6")]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _CogFindCircleEdit {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x6003000A)]
        void Refresh();
    }
    /// <summary>
    /// Dispatch-only: the control fires Resize by invoking DispId 1 through IDispatch, and the sink
    /// helper answers that call.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("D1EABE22-62A3-420E-BCA9-D942F9B04902")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public interface __CogFindCircleEdit {
        /// <summary>
        /// PreserveSig keeps the call's HRESULT from being turned into a managed exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void Resize();
    }
    /// <summary>
    /// ComVisible false keeps this delegate out of COM type export; the sink helper stores one and
    /// calls it with no arguments on each Resize.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void __CogFindCircleEdit_ResizeEventHandler();
}
