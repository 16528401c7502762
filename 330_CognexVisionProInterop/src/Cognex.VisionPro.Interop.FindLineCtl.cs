/*
 * Declares, for .NET use, a COM find-line edit control: a coclass, the interfaces it implements,
 * and an IDispatch event interface whose one Resize event is passed by a sink helper to a managed
 * delegate. Calls reach the COM object by DispId, so members that share a DispId, such as Refresh
 * at 0x6003000c in the class and two interfaces, reach the same method. The sink helper's public
 * fields hold the delegate to invoke and a cookie value that starts at zero.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;
    
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class __CogFindLineEdit_SinkHelper : __CogFindLineEdit {
        // Methods
        internal __CogFindLineEdit_SinkHelper() {
            m_dwCookie = 0;
            m_ResizeDelegate = null;
        }

        /// <summary>
        /// Runs when the control raises Resize; if no delegate is assigned, the event is dropped
        /// instead of throwing a NullReferenceException.
        /// </summary>
        public void Resize() {
            if (m_ResizeDelegate != null) {
                m_ResizeDelegate();
            }
        }
        
        // Fields
        public __CogFindLineEdit_ResizeEventHandler m_ResizeDelegate;
        public int m_dwCookie;
    }
    
    /// <summary>
    /// ComImport means instances come from the COM class with this GUID; the ComSourceInterfaces
    /// string names __CogFindLineEdit as its event interface, next to which the class also lists
    /// __CogFindLineEdit_Event.
    /// </summary>
    [Guid("3E6E5A6D-B2D7-4605-8A24-9ECD73BC9B01"), TypeLibType(TypeLibTypeFlags.FControl), ComSourceInterfaces("Cognex.VisionPro.Interop.__CogFindLineEdit\0\0"), ClassInterface(ClassInterfaceType.None), ComImport, SuppressUnmanagedCodeSecurity]
    public class CogFindLineEditClass : _CogFindLineEdit, CogFindLineEdit, __CogFindLineEdit_Event {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000c)]
        public virtual extern void Refresh();
    }
    
    [Guid("21A0BE4B-B5D3-42FE-89A8-EA94C93B9DB4"), TypeLibType(TypeLibTypeFlags.FHidden), SuppressUnmanagedCodeSecurity, ComImport]
    public interface CogFindLineEdit___v0 {
        // Properties
        [DispId(0x68030002)]
        bool AutoCreateTool {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030002)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030002)]
            [param: In]
            set;
        }

        [DispId(0x68030001)]
        object EditFrame {
            // Has no setter, is returned only as a late-bound IDispatch object, and its getter is
            // hidden in the type library.
            [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030001)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(0x68030000)]
        CogFindLineTool Subject {
            // Getter and setter both marshal the tool as a COM interface pointer under the same
            // DispId.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030000)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030000)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }

        // Methods
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000c)]
        void Refresh();

        [DispId(0x6803000d)]
        object Controls {
            [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x6803000d)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }
    
    [Guid("8417DA58-BF54-45AE-B4EA-D058B62407F9"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden), ComImport, SuppressUnmanagedCodeSecurity]
    public interface _CogFindLineEdit {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000c)]
        void Refresh();
    }
    
    /// <summary>
    /// Because this is a pure IDispatch interface, its Resize member (DispId 1) is reached through
    /// IDispatch::Invoke rather than a vtable slot.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("FC0ED0F6-8620-4990-9F39-F61CEC0A53F6"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FHidden), SuppressUnmanagedCodeSecurity, ComImport]
    public interface __CogFindLineEdit {
        // Methods
        [DispId(1), PreserveSig, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Resize();
    }

    /// <summary>
    /// Takes no arguments, matching the parameterless Resize event, and is hidden from COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void __CogFindLineEdit_ResizeEventHandler();
}
