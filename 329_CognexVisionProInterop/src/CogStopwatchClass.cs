/*
 * Wraps a VisionPro stopwatch COM object as a creatable .NET class. Its methods are extern stubs
 * the runtime forwards to COM, so Start, Stop and Reset act on timing state held by the COM object
 * rather than by managed fields. The class also carries the ICogObject members common to VisionPro
 * objects.
 */
namespace Cognex.VisionPro.Interop
{

    using System;
    using SRuntimeInterop = System.Runtime.InteropServices;
    using SSecurityInterop = System.Security;
    using SRuntimeCualifierInterop = System.Runtime.CompilerServices;


    /// <summary>
    /// ComImport with this Guid makes `new CogStopwatchClass()` create the COM object. No
    /// ComSourceInterfaces is listed, so this class exposes no COM events to .NET handlers.
    /// </summary>
    [SRuntimeInterop.ComImport(), SRuntimeInterop.TypeLibType(SRuntimeInterop.TypeLibTypeFlags.FCanCreate), SSecurityInterop.SuppressUnmanagedCodeSecurity(), SRuntimeInterop.Guid("86C4F50D-99AD-11D2-84DB-0060082EB7E8"), SRuntimeInterop.ClassInterface(SRuntimeInterop.ClassInterfaceType.None)]
    public class CogStopwatchClass : ICogStopwatch, CogStopwatch, ICogObject
    {

        /// <summary>
        /// DispIds 16830465–16830467 are used by late-bound callers for Start, Stop and Reset. The
        /// wrapper holds no state, so any required call order is handled only by the COM object.
        /// </summary>
        [SRuntimeInterop.DispId(16830465)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void Start();
        
        [SRuntimeInterop.DispId(16830466)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void Stop();
        
        [SRuntimeInterop.DispId(16830467)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void Reset();
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        [return: SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        [return: SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        [return: SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([SRuntimeInterop.In(), SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        [SRuntimeCualifierInterop.SpecialName()]
        public virtual extern void let_Tag([SRuntimeInterop.In(), SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.Struct)] object pVal);
    }
}
