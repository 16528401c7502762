/*
 * Declares a dispatch-only COM callback interface with one Evaluate member, plus a managed
 * delegate with the same signature for handling it.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("A65E987A-A1A2-407E-8899-711E4B5CFAB3"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), SuppressUnmanagedCodeSecurity]
    public interface ICogMaximizerEvent
    {
        /// <summary>
        /// Fitness and Continue are in/out refs, so whatever a handler writes flows back to the
        /// caller. PreserveSig stops the runtime from translating an HRESULT, and the bool crosses
        /// as VARIANT_BOOL.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Evaluate([In] int Position, [In, Out] ref int Fitness, [In, Out] ref bool Continue);
    }

    /// <summary>
    /// ComVisible(false) keeps this delegate out of COM exports.
    /// </summary>
    [ComVisible(false)]
    public delegate void ICogMaximizerEvent_EvaluateEventHandler([In] int Position, [In, Out] ref int Fitness, [In, Out] ref bool Continue);
}
