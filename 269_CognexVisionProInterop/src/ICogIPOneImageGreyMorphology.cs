/*
 * Declares the dual COM interface for grey-level morphology on one image. Its single Execute takes
 * an input image, an optional region mode that defaults to enumeration value 1 and an optional
 * region, and it returns the output image as a COM interface pointer.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    [Guid("1A7981E2-06EF-4C2F-A5D4-6A629973D578")]
    [SuppressUnmanagedCodeSecurity]
    public interface ICogIPOneImageGreyMorphology : ICogIPOneImageOperator
    {
        [DispId(16863518)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogImage Execute([In, MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In, Optional, DefaultParameterValue((CogRegionModeConstants)1)] CogRegionModeConstants RegionMode, [In, Optional, MarshalAs(UnmanagedType.Interface)] ICogRegion Region);
    }
}
