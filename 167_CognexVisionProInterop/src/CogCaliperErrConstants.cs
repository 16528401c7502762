/*
 * Four consecutive negative error codes, each one more than the one before.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogCaliperErrConstants
    {
        e_CogCaliper_UnknownScorer = -2147205120,
        e_CogCaliper_NoScorers = -2147205119,
        e_CogCaliper_BadScorer = -2147205118,
        e_CogCaliper_ImageTooSmall = -2147205117,
    }
}
