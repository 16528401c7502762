/*
 * Wraps a COM coordinate-space data object as extern stubs only, so each call goes straight to
 * COM. It answers transform queries between two named spaces, and FullyQualify maps one space-name
 * string to another. It raises change events through ICogChangeEvent and lets callers pause and
 * resume change-event delivery. Cloning, object creation and a VARIANT tag complete the surface.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;

    /// <summary>
    /// The event source interface is given as an assembly-qualified name, so ICogChangeEvent is
    /// resolved from the referenced core interop assembly rather than this one. ClassInterface None
    /// leaves only the listed interfaces as the way in.
    /// </summary>
    [Guid("EB4E91FC-AEF2-4918-9257-524AC2400FC3"), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=87.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), TypeLibType(0x12), ClassInterface(ClassInterfaceType.None), SuppressUnmanagedCodeSecurity, ComImport]
    public class CogDisplayCoordinateSpaceDataClass : ICogDisplayCoordinateSpaceData, CogDisplayCoordinateSpaceData, ICogChangeEvent_Event, ICogChangeEventConfiguration, ICogObject
    {
        /// <summary>
        /// Uses the same ToSpace-then-FromSpace argument order as the display's GetTransform,
        /// though under a different DispId.
        /// </summary>
        [DispId(0x1014076), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogTransform2D GetTransform([In, MarshalAs(UnmanagedType.BStr)] string ToSpace, [In, MarshalAs(UnmanagedType.BStr)] string FromSpace);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ResumeAndFireEvent();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_EventDeliverySuspended();
        /// <summary>
        /// Takes a space name as a BSTR and returns a BSTR; what the returned name adds is decided
        /// entirely by the COM object.
        /// </summary>
        [DispId(0x1014034), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FullyQualify([In, MarshalAs(UnmanagedType.BStr)] string InSpace);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// Tag is a VARIANT; let_Tag and set_Tag are the put and put-by-reference accessors of that
        /// one value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
    }
}
