/*
 * Declares a dual, non-extensible COM interface with a single Execute call that takes three
 * integers and returns an integer.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("3B2F390E-8EFC-44A4-9FC5-D0E3070267B3"), SuppressUnmanagedCodeSecurity]
    public interface ICogMaximizer
    {
        /// <summary>
        /// The explicit DispId fixes the dispatch identifier that late-bound callers use for
        /// Execute.
        /// </summary>
        [DispId(0x60020000), MethodImpl(MethodImplOptions.InternalCall)]
        int Execute([In] int LowLimit, [In] int HighLimit, [In] int Tolerance);
    }
}
