/*
 * Declares the COM surface of a VisionPro editing control: a dual interface with Refresh, a
 * dispatch-only source interface carrying the Resize event, a creatable class whose extern members
 * call into the COM object, and a sink that receives Resize and forwards it to a managed delegate.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
namespace Cognex.VisionPro.Interop
{
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden), Guid("EC4F09F1-860F-48BF-B84F-AEFB88C9C0D9")]
    [SuppressUnmanagedCodeSecurity]
    public interface _CogIPOneImageEdit
    {
        /// <summary>
        /// Shares its DispId with CogIPOneImageEditClass.Refresh, so both paths reach the same
        /// dispatch member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030026)] void Refresh();
    }
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("0E946E2B-DC85-4F98-9A87-B314489F556C"), SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FHidden)]
    public interface __CogIPOneImageEdit
    {
        /// <summary>
        /// PreserveSig keeps a failing result from being turned into an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(1)] void Resize();
    }
    /// <summary>
    /// The source-interface name ends in two null characters, the terminator the attribute's list
    /// format requires.
    /// </summary>
    [ComImport, SuppressUnmanagedCodeSecurity, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("137B6576-0A86-11D6-BD97-0050DA5D0A21"), ComSourceInterfaces("Cognex.VisionPro.Interop.__CogIPOneImageEdit\0\0")]
    public class CogIPOneImageEditClass : _CogIPOneImageEdit, CogIPOneImageEdit, __CogIPOneImageEdit_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030026)]
        public virtual extern void Refresh();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_Resize(__CogIPOneImageEdit_ResizeEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_Resize(__CogIPOneImageEdit_ResizeEventHandler handler);
    }
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class __CogIPOneImageEdit_SinkHelper : __CogIPOneImageEdit
    {
        /// <summary>
        /// Zero from construction until something assigns it.
        /// </summary>
        public int m_dwCookie;
        public void Resize()
        {
            // With no delegate attached, an incoming Resize is ignored instead of throwing.
            if (this.m_ResizeDelegate != null)
            {
                this.m_ResizeDelegate();
            }
        }
        internal __CogIPOneImageEdit_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ResizeDelegate = null;
        }
        public __CogIPOneImageEdit_ResizeEventHandler m_ResizeDelegate;
    }
    [ComVisible(false)]
    public delegate void __CogIPOneImageEdit_ResizeEventHandler();
}
