/*
 * Polarity is a signed value: -1, +1, or 0 for undefined.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogShapeModelPolarityConstants
    {
        cogShapeModelPolarityNegativeOne = -1,
        cogShapeModelPolarityUndefined = 0,
        cogShapeModelPolarityPositiveOne = 1
    }
}
