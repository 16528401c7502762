/*
 * Redeclares the ROI members on a hidden dispatch interface, because a COM-imported interface does
 * not pick up its base's vtable slots, and adds the ROIMode property that the base lacks.
 */
using Cognex.VisionPro.Interop;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    [ComImport]
    [Guid("B0F17FA7-DF4D-4E9E-AC17-E70E96B24B71")]
    [SuppressUnmanagedCodeSecurity]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface ICogAcqROI_Disp : ICogAcqROI
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetROIXYWidthHeight([Optional] out int X, [Optional] out int Y, [Optional] out int Width, [Optional] out int Height);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetROIXYWidthHeight([In] int X, [In] int Y, [In] int Width, [In] int Height);

        /// <summary>
        /// ROIMode takes DispId 0x1001912, which the base skips between the setter and
        /// IsROIModeSupported, and it keeps that same position in the order here.
        /// </summary>
        [DispId(0x1001912)]
        CogAcqROIModeConstants ROIMode { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsROIModeSupported([In] CogAcqROIModeConstants Mode);
    }
}
