/*
 * Declares COM interop wrappers for a fixture-edit control: a creatable class whose members have
 * no managed bodies and forward to the native object, hidden interfaces listing its members, an
 * IDispatch event-source interface, and a sink that turns the native Resize event into a managed
 * delegate call. Calls go from managed code through the extern members to the COM object. Events
 * come back from the COM object through the sink's Resize method to whatever delegate is stored
 * there. The sink also holds a connection cookie that starts at zero.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ComSourceInterfaces names __CogFixtureEdit as the event source; the name list ends with null
    /// characters, as that attribute's string format requires.
    /// </summary>
    [Guid("73F26EEC-E84E-4271-8357-AFBEE4319098"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Cognex.VisionPro.Interop.__CogFixtureEdit\0\0"), ComImport, SuppressUnmanagedCodeSecurity]
    public class CogFixtureEditClass : _CogFixtureEdit, CogFixtureEdit, __CogFixtureEdit_Event
    {
        /// <summary>
        /// Because this is extern with InternalCall and Runtime, the runtime dispatches the call to
        /// the COM object by DispId 0x6003000b, the same id that Refresh uses on _CogFixtureEdit
        /// and CogFixtureEdit___v0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003000b)]
        public virtual extern void Refresh();
    }

    [Guid("00BB15A6-705B-4F2D-AF96-FF082C30009C"), TypeLibType(TypeLibTypeFlags.FHidden), ComImport, SuppressUnmanagedCodeSecurity]
    public interface CogFixtureEdit___v0
    {
        [DispId(0x68030002)]
        object EditFrame
        {
            // Marshalled as IDispatch, so callers get a late-bound object instead of a typed
            // interface.
            [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(0x68030001)]
        bool AutoCreateTool
        {
            [DispId(0x68030001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030001)]
            [param: In]
            set;
        }

        [DispId(0x68030000)]
        CogFixtureTool Subject
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030000)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            // Subject crosses the boundary as a COM interface pointer in both directions.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030000)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003000b)]
        void Refresh();

        [DispId(0x6803000c)]
        object Controls
        {
            [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803000c)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }

    [Guid("8571C81B-87A8-4C29-A056-D8E0F99F1D87"), TypeLibType(TypeLibTypeFlags.FHidden), ComImport, SuppressUnmanagedCodeSecurity]
    public interface ToolEditOptions___v0
    {
        [DispId(0x60030002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Refresh();
    }

    [Guid("AEC33036-2AEE-4088-A0D0-8981CE01C1F1"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden), ComImport, SuppressUnmanagedCodeSecurity]
    public interface _CogFixtureEdit
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003000b)]
        void Refresh();
    }

    [Guid("354083DD-EE18-4738-8263-4731D3D03AB9"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FHidden), SuppressUnmanagedCodeSecurity, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport]
    public interface __CogFixtureEdit
    {
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Resize();
    }

    /// <summary>
    /// Matches Resize's signature, with no arguments and no result; ComVisible(false) keeps it out
    /// of COM type exposure.
    /// </summary>
    [ComVisible(false)]
    public delegate void __CogFixtureEdit_ResizeEventHandler();

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __CogFixtureEdit_SinkHelper : __CogFixtureEdit
    {
        /// <summary>
        /// A null value means no handler, in which case Resize does nothing.
        /// </summary>
        public __CogFixtureEdit_ResizeEventHandler m_ResizeDelegate;
        /// <summary>
        /// Holds the event connection cookie and stays zero until something assigns it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The COM object invokes this when the control raises Resize, and it forwards the event to
        /// the stored delegate.
        /// </summary>
        public void Resize()
        {
            if (this.m_ResizeDelegate != null)
            {
                this.m_ResizeDelegate();
            }
        }

        /// <summary>
        /// Only this assembly can create sinks, and each sink starts with no handler and a zero
        /// cookie.
        /// </summary>
        internal __CogFixtureEdit_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ResizeDelegate = null;
        }
    }
}
