/*
 * Exposes a COM application object whose only method of its own sets a thread-count mode, a thread
 * count and an enable flag in one call. Every member is an extern InternalCall stub that the
 * runtime forwards to the COM object named by the Guid. Unlike the transform classes, it
 * implements no persistence or change-event interfaces.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop {
    /// <summary>
    /// FAppObject and FPreDeclId mark it in the type library as an application object with a
    /// predeclared instance, while FCanCreate still allows new instances to be created.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("ABA2D0FD-A1C2-4591-9B29-B4054070EC27")]
    [SuppressUnmanagedCodeSecurity]
    [TypeLibType(TypeLibTypeFlags.FAppObject | TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FPreDeclId)]
    [ComImport]
    public class PellaRioToolMultiThreadingClass : IPellaRioToolMultiThreading, PellaRioToolMultiThreading, ICogObject
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// Mode takes one of the two values of the enum below; the stub does not check numThreads
        /// against Mode, so any range rules are applied by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17121286)]
        public virtual extern void SetModeCountAndEnable([In] PellaRioToolMultiThreadingThreadCountModeConstants Mode, [In] int numThreads, [In] bool Enable);
    }

    /// <summary>
    /// FHidden hides this enum from type-library browsers, though code can still use it.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public enum PellaRioToolMultiThreadingThreadCountModeConstants : int {
        pellaRioToolMultiThreadingThreadCountModeHardwareDefined = 0,
        pellaRioToolMultiThreadingThreadCountModeUserSpecified = 1,
    }
}
