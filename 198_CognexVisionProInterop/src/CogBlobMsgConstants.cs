/*
 * Names the blob tool's native message identifiers as fixed negative 32-bit values that must match
 * the native numbers exactly. They are not contiguous: for example -2147220989 and -2147220986
 * have no member, so one identifier cannot be derived from another by adding an offset.
 */
namespace Cognex.VisionPro.Interop {
    using System.Runtime.InteropServices;

    /// <summary>
    /// FHidden hides the enum from type library browsers; C# code can still use it.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public enum CogBlobMsgConstants {

        ids_CogBlob_InvalidTailSum = -2147220992,

        ids_CogBlob_InvalidSoftFixedThresholds = -2147220991,

        ids_CogBlob_InvalidSoftRelativeThresholds = -2147220990,

        ids_CogBlob_InvalidID = -2147220988,

        ids_CogBlob_InvalidAxis = -2147220987,

        ids_CogBlob_BoundingBoxTipText = -2147220985,

        ids_CogBlob_BoundingBoxWithAngleTipText = -2147220984,

        ids_CogBlob_MedianTipText = -2147220983,

        ids_CogBlob_MedianWithAngleTipText = -2147220982,

        ids_CogBlob_CenterOfMassTipText = -2147220981,

        ids_CogBlob_BoundaryTipText = -2147220979,

        ids_CogBlob_PixelAlignedBoundingBox = -2147220978,

        ids_CogBlob_PrincipalAxesBoundingBox = -2147220977,

        ids_CogBlob_ExtremaAngleBoundingBox = -2147220976,

        ids_CogBlob_SelectedSpaceBoundingBox = -2147220975,

        ids_CogBlob_PixelAlignedMedian = -2147220974,

        ids_CogBlob_PrincipalAxesMedian = -2147220973,

        ids_CogBlob_ExtremaAngleMedian = -2147220972,

        ids_CogBlob_SelectedSpaceMedian = -2147220971,
    }
}
