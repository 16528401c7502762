/*
 * Sampling modes. The defined values are 2 and 4, so 0, 1 or 3 cast to this type have no named
 * member.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Resources;

    public enum CogCaliperSamplingModeConstants
    {
        cogCaliperSamplingModeBilinearAccurate = 4,
        cogCaliperSamplingModeBilinearInterpolation = 2
    }
}
