/*
 * Wraps a COM parameters object that raises change events and lets callers suspend and resume the
 * delivery of those events.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ComSourceInterfaces names the COM event interface. Its connection-point events reach .NET
    /// handlers through ICogChangeEvent_Event, and the runtime forwards every method here to the
    /// COM object.
    /// </summary>
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), ClassInterface(ClassInterfaceType.None), Guid("9851702C-D3CC-473B-9BEF-BF707B897E5B"), SuppressUnmanagedCodeSecurity, ComImport]
    public class Cog2DSymbolVerifyParamsClass : ICog2DSymbolVerifyParams, Cog2DSymbolVerifyParams, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ResumeAndFireEvent();
        /// <summary>
        /// Returns an int rather than a bool, so test the result against zero instead of comparing
        /// it with a specific value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_EventDeliverySuspended();
    }
}
