/*
 * Exposes a rectangular region of interest on a COM object as four integers that are read together
 * and written together, plus a query for which ROI modes are supported; the runtime forwards each
 * call to the native object.
 */
using Cognex.VisionPro.Interop;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    [Guid("48C5C1D0-B7E8-11D3-AE07-00104B1CAA62")]
    [SuppressUnmanagedCodeSecurity]
    public interface ICogAcqROI
    {
        /// <summary>
        /// Declaration order fixes the vtable slots, so these members must not be reordered.
        /// </summary>
        [DispId(0x1001910)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetROIXYWidthHeight([Optional] out int X, [Optional] out int Y, [Optional] out int Width, [Optional] out int Height);

        [DispId(0x1001911)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetROIXYWidthHeight([In] int X, [In] int Y, [In] int Width, [In] int Height);

        [DispId(0x1001913)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsROIModeSupported([In] CogAcqROIModeConstants Mode);
    }
}
