/*
 * Exposes one read/write double settling time on a hidden dispatch interface derived from
 * ICogAcqSettlingTime; a failing HRESULT on get or set surfaces as an exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [Guid("6ED5CD69-9E1F-4695-8DDD-09CDE12FE3E1")]
    public interface ICogAcqSettlingTime_Disp : ICogAcqSettlingTime
    {
        [DispId(0x10018C0)]
        double SettlingTime { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }
}
