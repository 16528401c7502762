/*
 * Declares the dual COM interface for NxM grey morphology. It pairs an Execute that shares its
 * dispatch ID with the 3x3 morphology interface's Execute with getters and setters for a boolean
 * mask and an integer kernel, each cell addressed by column and row.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    [Guid("B463A33E-106C-491D-8AD5-07DD89B10B6F")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface ICogIPOneImageGreyMorphologyNxM : ICogIPOneImageOperator
    {
        [DispId(16863518)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogImage Execute([In, MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In, Optional, DefaultParameterValue((CogRegionModeConstants)1)] CogRegionModeConstants RegionMode, [In, Optional, MarshalAs(UnmanagedType.Interface)] ICogRegion Region);
        /// <summary>
        /// Every accessor takes Col before Row, so swapping the arguments addresses a different
        /// cell unless the two values are equal.
        /// </summary>
        [DispId(16863253)]
        bool GetMaskValue([In] int Col, [In] int Row);
        [DispId(16863254)]
        void SetMaskValue([In] int Col, [In] int Row, [In] bool NewValue);
        [DispId(16863255)]
        int GetKernelValue([In] int Col, [In] int Row);
        [DispId(16863256)]
        void SetKernelValue([In] int Col, [In] int Row, [In] int NewValue);
    }
}
