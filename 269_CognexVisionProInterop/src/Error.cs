/*
 * Declares COM error codes as HRESULT values, plus one hidden message code.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Interop
{
    #region Enum

    #region CogIPErrConstants

    /// <summary>
    /// Each value has the high bit set, which marks a failing HRESULT. As an int it is therefore
    /// negative and needs unchecked, and it can be compared directly with COMException.HResult.
    /// Declaration order is not numeric: the 0x800442xx pair comes before 0x80044107.
    /// </summary>
    public enum CogIPErrConstants
    {
        e_CogIP_NoRegionOverlap = unchecked((int)0x80044100),
        e_CogIP_PolarUnwrapSamplingXOverflow = unchecked((int)0x80044101),
        e_CogIP_PolarUnwrapSamplingYOverflow = unchecked((int)0x80044102),
        e_CogIP_PolarUnwrapNullRegion = unchecked((int)0x80044103),
        e_CogIP_PolarUnwrapInvalidRegion = unchecked((int)0x80044104),
        e_CogIP_PolarUnwrapInvalidMapPoint = unchecked((int)0x80044105),
        e_CogIP_PolarUnwrapRegionClipped = unchecked((int)0x80044106),
        e_CogIP_AffineTransform_ZeroSize = unchecked((int)0x80044200),
        e_CogIP_AffineTransform_OverSize = unchecked((int)0x80044201),
        e_CogIP_NoDataAvailableToProcess = unchecked((int)0x80044107),
        e_CogIP_RegionSizeMismatch = unchecked((int)0x80044108),
        e_CogIP_NxMKernelSize = unchecked((int)0x80044109),
        e_CogIP_NxMKernelValuesAllZero = unchecked((int)0x8004410a),
    }

    #endregion

    #region CogIPMsgConstants

    /// <summary>
    /// FHidden hides this enum from type-library browsers without changing its values.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public enum CogIPMsgConstants
    {
        ids_CogIP_OperatorError_2 = unchecked((int)0x8004020A),
    }
    #endregion
    #endregion
}
