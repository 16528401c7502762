/*
 * Declares the dual COM interface of the line-fit tool with two calls, Run and Terminate, which
 * the runtime forwards to the native tool object through COM interop.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Runtime.CompilerServices;

    [ComImport]
    [Guid("0CEB5595-E246-423F-BA53-A0B6F7AB7F85")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [SuppressUnmanagedCodeSecurity]
    public interface ICogFitLineTool {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x101D00A)]
        void Run();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x101D00B)]
        void Terminate();
    }
}
