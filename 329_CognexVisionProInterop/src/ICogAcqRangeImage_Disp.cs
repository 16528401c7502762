/*
 * Exposes range-image acquisition settings to managed code as COM properties: X and Z scales, Z
 * offset, first pixel location, a Z continuity threshold with its enable flag, pixel row order
 * correction, and 2D and 3D calibrated space names. Most writable numeric properties have
 * read-only Min and Max companions that a caller can read before assigning a value. Nothing in
 * this declaration enforces those bounds, so any range checking is left to the COM object behind
 * it.
 */
using Cognex.VisionPro.Interop;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// FHidden keeps the interface out of type library browsers, and FDispatchable makes it
    /// reachable through IDispatch.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [Guid("705B1943-169B-455B-9677-020000845FE7")]
    [SuppressUnmanagedCodeSecurity]
    public interface ICogAcqRangeImage_Disp : ICogAcqRangeImage
    {
        /// <summary>
        /// PreserveSig is not set, so a failing HRESULT from any getter or setter is raised as an
        /// exception instead of being returned.
        /// </summary>
        [DispId(0x1001985)]
        double XScale { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x1001986)]
        double XScaleMin { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x1001987)]
        double XScaleMax { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x1001988)]
        double FirstPixelLocation { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// FirstPixelLocation has a single read-only range value, unlike the Min/Max pairs beside
        /// the scale and offset properties.
        /// </summary>
        [DispId(0x1001989)]
        double FirstPixelLocationRange { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// YScale is read-only here, with no setter and no bounds.
        /// </summary>
        [DispId(0x1001990)]
        double YScale { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x1001991)]
        double ZScale { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x1001992)]
        double ZScaleMin { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x1001993)]
        double ZScaleMax { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x1001994)]
        double ZOffset { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x1001995)]
        double ZOffsetMin { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x1001996)]
        double ZOffsetMax { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x100199A)]
        double ZContinuityThreshold { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x100199B)]
        double ZContinuityThresholdMin { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x100199C)]
        double ZContinuityThresholdMax { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x100199D)]
        bool ZContinuityThresholdEnable { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x1001040)]
        bool AutoCorrectPixelRowOrder { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Strings cross the boundary as BSTRs in both directions.
        /// </summary>
        [DispId(0x1001043)]
        string CalibratedSpaceName2D { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x1001046)]
        bool SelectCalibratedSpace2D { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x100104B)]
        string CalibratedSpaceName3D { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
    }
}
