/*
 * Declares COM interop types for a data-analysis edit control: a coclass, its dual and dispatch
 * interfaces, and an outgoing event interface with one Resize method. A delegate and a sink class
 * turn that COM callback into a managed call. The runtime supplies every method body, routing
 * calls by DispId. Events flow from the COM source interface into
 * __CogDataAnalysisEdit_SinkHelper.Resize, which calls the handler stored in m_ResizeDelegate.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Implements the event interface so COM can call it, and ClassInterfaceType.None exposes only
    /// that interface to COM.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __CogDataAnalysisEdit_SinkHelper : __CogDataAnalysisEdit
    {
        /// <summary>
        /// Starts at zero and is not read or written by the code here.
        /// </summary>
        public int m_dwCookie = 0;
        /// <summary>
        /// Holds at most one delegate reference, so assigning a new handler replaces the old one
        /// unless a combined delegate is stored.
        /// </summary>
        public Cognex.VisionPro.Interop.__CogDataAnalysisEdit_ResizeEventHandler m_ResizeDelegate = null;

        /// <summary>
        /// Internal, so only this assembly can create sinks.
        /// </summary>
        internal __CogDataAnalysisEdit_SinkHelper()
        {
        }

        public void Resize()
        {
            // With no handler attached, a Resize call from COM does nothing instead of throwing.
            if (this.m_ResizeDelegate != null)
            {
                this.m_ResizeDelegate();
            }
        }
    }

    /// <summary>
    /// Has no managed body, so instances are COM objects, and the source list names the event
    /// interface with a double null ending the list.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FControl), SuppressUnmanagedCodeSecurity, Guid("008562B1-8674-49E1-841C-67F97933F405"), ComImport, ComSourceInterfaces("Cognex.VisionPro.Interop.__CogDataAnalysisEdit\0\0"), ClassInterface(ClassInterfaceType.None)]
    public class CogDataAnalysisEditClass : _CogDataAnalysisEdit, CogDataAnalysisEdit, __CogDataAnalysisEdit_Event
    {
        /// <summary>
        /// Uses the same DispId as both interface Refresh declarations, so all three reach one COM
        /// member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030008)]
        public virtual extern void Refresh();
    }

    [TypeLibType(TypeLibTypeFlags.FHidden), Guid("BFB9044E-F6C0-406C-AA87-2180B7FD57D5"), ComImport, SuppressUnmanagedCodeSecurity]
    public interface CogDataAnalysisEdit___v0
    {
        [DispId(0x68030002)]
        object EditFrame { [TypeLibFunc((short) 0x40), DispId(0x68030002)] [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [DispId(0x68030001)]
        Cognex.VisionPro.Interop.CogDataAnalysisTool Subject { [DispId(0x68030001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [DispId(0x68030001)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        [DispId(0x68030000)]
        bool AutoCreateTool { [DispId(0x68030000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] [DispId(0x68030000)] set; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030008)]
        void Refresh();

        [DispId(0x68030009)]
        object Controls { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(0x68030009), TypeLibFunc((short) 0x40)] get; }
    }

    [Guid("7F45EEE7-0A76-4443-8B56-8BFC0291A1B4"), ComImport, TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), SuppressUnmanagedCodeSecurity]
    public interface _CogDataAnalysisEdit
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030008)]
        void Refresh();
    }

    [Guid("B666A594-B094-48F1-B7E9-32A06B6AEF78"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), ComImport, SuppressUnmanagedCodeSecurity]
    public interface __CogDataAnalysisEdit
    {
        /// <summary>
        /// With PreserveSig, a failing HRESULT is not turned into an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void Resize();
    }

    /// <summary>
    /// ComVisible(false) keeps the delegate out of COM, and its empty signature matches Resize.
    /// </summary>
    [ComVisible(false)]
    public delegate void __CogDataAnalysisEdit_ResizeEventHandler();
}
