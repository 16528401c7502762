/*
 * Declares the COM interop surface of a fit-circle edit control: a creatable class, the interfaces
 * it exposes, and a dispatch-only event interface. Calls on the class reach the COM object by
 * dispatch ID, so members that share an ID, such as Refresh, resolve to the same COM member
 * whichever interface is used. The COM object raises the Resize event by calling the sink helper,
 * which passes the call on to whatever delegate is stored in its public field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    #pragma warning disable 1591

    /// <summary>
    /// ComSourceInterfaces takes a null-separated list of event interface names, here only
    /// __CogFitCircleEdit, so the runtime can connect sinks of that type to events from this
    /// object.
    /// </summary>
    [ComImport, Guid("0B7C58A2-D5A4-4BD1-B5C9-76F764AA04A0"), ClassInterface((short) 0), SuppressUnmanagedCodeSecurity, ComSourceInterfaces("Cognex.VisionPro.Interop.__CogFitCircleEdit\0\0"), TypeLibType((short) 32)]
    public class CogFitCircleEditClass : _CogFitCircleEdit, CogFitCircleEdit, __CogFitCircleEdit_Event
    {
        /// <summary>
        /// Uses the same dispatch ID as Refresh on both interfaces, so a call made through the
        /// class or through either interface invokes one COM method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001A)]
        public virtual extern void Refresh();
    }

    [ComImport, SuppressUnmanagedCodeSecurity, TypeLibType((short) 0x10), Guid("785CF06F-C2DC-49AD-897C-C5026DD2A081")]
    public interface CogFitCircleEdit___v0
    {
        [DispId(0x68030002)]
        bool AutoCreateTool
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030002)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030002)]
            [param: In]
            set;
        }
        /// <summary>
        /// Both accessors marshal the tool as a COM interface pointer, not as a managed copy.
        /// </summary>
        [DispId(0x68030001)]
        Cognex.VisionPro.Interop.CogFitCircleTool Subject
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030001)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030001)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001A)]
        void Refresh();

        [DispId(0x68030000)]
        object EditFrame
        {
            // EditFrame and Controls have getters only and come back as IDispatch, so callers get
            // late-bound objects typed as object.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030000), TypeLibFunc((short) 0x40)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(0x6803001B)]
        object Controls
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001B), TypeLibFunc((short) 0x40)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }

    [ComImport, SuppressUnmanagedCodeSecurity, Guid("A78B7C12-F367-4199-A631-2B698CD18F03"), TypeLibType((short) 0x10d0)]
    public interface _CogFitCircleEdit
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001A)]
        void Refresh();
    }

    [ComImport, SuppressUnmanagedCodeSecurity, InterfaceType((short) 2), Guid("CBFEE100-74CC-4C98-AC58-BB7576142024"), TypeLibType((short) 4240)]
    public interface __CogFitCircleEdit
    {
        /// <summary>
        /// PreserveSig stops a failure HRESULT from being turned into an exception for this
        /// callback.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(1)]
        void Resize();
    }

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __CogFitCircleEdit_SinkHelper : __CogFitCircleEdit
    {
        internal __CogFitCircleEdit_SinkHelper()
        {
        }

        public void Resize()
        {
            // When no handler is attached the notification is ignored rather than causing a
            // NullReferenceException.
            if (this.m_ResizeDelegate != null)
            {
                this.m_ResizeDelegate();
            }
        }

        public __CogFitCircleEdit_ResizeEventHandler m_ResizeDelegate = null;
        public int m_dwCookie = 0;
    }

    [ComVisible(false)]
    public delegate void __CogFitCircleEdit_ResizeEventHandler();

    #pragma warning restore 1591
}
