/*
 * Declares the two commands of the fit-circle tool interface, Run and Terminate. Neither takes
 * arguments or returns a value, so a failed HRESULT reaches callers only as a COM exception.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("295e3a82-ee54-4c0d-90c4-f61d7803783a"), TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)), SuppressUnmanagedCodeSecurity]
    public interface ICogFitCircleTool
    {
        [DispId(0x101d00a), MethodImpl(MethodImplOptions.InternalCall)]
        void Run();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x101d00b)]
        void Terminate();
    }
}
