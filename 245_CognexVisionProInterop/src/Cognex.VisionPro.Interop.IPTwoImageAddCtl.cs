/*
 * Declares the COM interop types for an edit control bound to a two-image add tool: a coclass, the
 * control's interfaces, an event interface with one Resize method, a delegate for that event, and
 * a sink helper class. Calls on these members go to the COM object named by the Guid attributes
 * and are matched by DispId. The sink helper takes Resize callbacks from the COM side and passes
 * them on to its stored delegate.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop {
    /// <summary>
    /// ComSourceInterfaces names __CogIPAddEdit as this class's outgoing event interface.
    /// </summary>
    [ComImport]
    [TypeLibType((short)32)]
    [SuppressUnmanagedCodeSecurity]
    [ClassInterface((short)0)]
    [Guid("04201DE1-EF1E-11D5-BD94-0050DA5D0A21")]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.__CogIPAddEdit\u0000\0")]
    public class CogIPAddEditClass : _CogIPAddEdit, CogIPAddEdit, __CogIPAddEdit_Event {
        /// <summary>
        /// Refresh uses the same DispId 1610809373 here as in CogIPAddEdit___v0 and _CogIPAddEdit,
        /// so all three declarations reach one COM method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809373)]
        virtual extern public void Refresh();
    }

    [ComImport]
    [TypeLibType((short)16)]
    [SuppressUnmanagedCodeSecurity]
    [Guid("04201DE0-EF1E-11D5-BD94-0050DA5D0A21")]
    public interface CogIPAddEdit___v0 {
        [DispId(1745027074)]
        object EditFrame {
            // TypeLibFunc flag 64 marks this getter as hidden in the type library.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027074)]
            [TypeLibFunc((short)64)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(1745027073)]
        CogIPTwoImageAddTool Subject {
            // The tool is passed as a COM interface pointer in both directions.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027073)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027073)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        [DispId(1745027072)]
        bool AutoCreateTool {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027072)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027072)]
            [param: In]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809373)]
        void Refresh();
        [DispId(1745027102)]
        object Controls {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc((short)64)]
            [DispId(1745027102)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }

    [ComImport]
    [TypeLibType((short)4304)]
    [SuppressUnmanagedCodeSecurity]
    [Guid("9F469A57-D1C2-4CB4-8F3C-9EDBFD95543C")]
    public interface _CogIPAddEdit {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809373)]
        void Refresh();
    }

    [ComImport]
    [TypeLibType((short)4240)]
    [SuppressUnmanagedCodeSecurity]
    [InterfaceType((short)2)]
    [Guid("A0B0B1F6-5A61-4713-A522-856A346A27A6")]
    public interface __CogIPAddEdit {
        /// <summary>
        /// PreserveSig means no HRESULT is turned into a managed exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Resize();
    }

    [ComVisible(false)]
    public delegate void __CogIPAddEdit_ResizeEventHandler();

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __CogIPAddEdit_SinkHelper : __CogIPAddEdit {
        /// <summary>
        /// While this is null, Resize does nothing.
        /// </summary>
        public __CogIPAddEdit_ResizeEventHandler m_ResizeDelegate;
        public int m_dwCookie;
        public void Resize() {
            if (m_ResizeDelegate != null) {
                m_ResizeDelegate();
            }
        }

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create sink helpers.
        /// </summary>
        internal __CogIPAddEdit_SinkHelper() {
            m_dwCookie = 0;
            m_ResizeDelegate = null;
        }

    }
}
