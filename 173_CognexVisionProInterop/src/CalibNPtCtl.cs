/*
 * Declares the COM interop surface for a calibration edit control: a coclass exposing Refresh, the
 * interfaces it implements, and an outgoing dispatch interface carrying one Resize notification.
 * The sink helper implements that event interface, so when the COM side calls Resize it is
 * forwarded to a managed delegate. The delegate type fixes the signature handlers must match, and
 * the cookie field starts at zero and is never read by the helper itself.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __CogCalibNPointEdit_SinkHelper : __CogCalibNPointEdit
    {
        /// <summary>
        /// Public and unsynchronized; a null value means no handler is attached.
        /// </summary>
        public __CogCalibNPointEdit_ResizeEventHandler m_ResizeDelegate;
        public int m_dwCookie;

        internal __CogCalibNPointEdit_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ResizeDelegate = null;
        }

        public void Resize()
        {
            // The field is copied to a local before the null check, so a reset to null between the
            // check and the call cannot throw a NullReferenceException.
            __CogCalibNPointEdit_ResizeEventHandler resizeDelegate = this.m_ResizeDelegate;
            if (resizeDelegate != null)
            {
                // With no handler attached, the notification is silently dropped.
                resizeDelegate();
            }
        }
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), SuppressUnmanagedCodeSecurity, Guid("180C671B-E21B-40E4-B64F-4D77920E0ECD"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface __CogCalibNPointEdit
    {
        /// <summary>
        /// PreserveSig stops the runtime from turning a failed HRESULT from this call into an
        /// exception.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        void Resize();
    }

    /// <summary>
    /// The event interface name ends in a double null because ComSourceInterfaces takes a
    /// null-separated list of names.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Cognex.VisionPro.Interop.__CogCalibNPointEdit\0\0"), SuppressUnmanagedCodeSecurity, Guid("A65308C8-F77A-449F-AD13-3D1469F789B4"), TypeLibType(TypeLibTypeFlags.FControl)]
    public class CogCalibNPointEditClass : _CogCalibNPointEdit, CogCalibNPointEdit, __CogCalibNPointEdit_Event
    {
        /// <summary>
        /// This uses the same DispId as Refresh on the other interfaces, so each of them dispatches
        /// to the same member.
        /// </summary>
        [DispId(0x60030014), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Refresh();
    }

    /// <summary>
    /// ComVisible(false) keeps the delegate out of COM type export.
    /// </summary>
    [ComVisible(false)]
    public delegate void __CogCalibNPointEdit_ResizeEventHandler();

    [ComImport, Guid("B7927642-45ED-4961-90B7-5FC1E4AD7383"), TypeLibType(TypeLibTypeFlags.FHidden), SuppressUnmanagedCodeSecurity]
    public interface CogCalibNPointEdit___v0
    {
        /// <summary>
        /// EditFrame and Controls are marshaled as IDispatch and typed as object, so callers must
        /// cast them or use late binding.
        /// </summary>
        [DispId(0x6803000c)]
        object EditFrame { [DispId(0x6803000c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x6803000b)]
        bool AutoCreateTool { [DispId(0x6803000b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x6803000b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// Subject is marshaled as an interface pointer in both directions.
        /// </summary>
        [DispId(0x6803000a)]
        CogCalibNPointToNPointTool Subject { [DispId(0x6803000a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(0x6803000a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(0x60030014), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Refresh();

        [DispId(0x68030015)]
        object Controls { [DispId(0x68030015), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), SuppressUnmanagedCodeSecurity, Guid("26C5ED2E-9A29-4535-BB90-9663C857E320")]
    public interface _CogCalibNPointEdit
    {
        [DispId(0x60030014), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Refresh();
    }

}
