/*
 * Lists polarity adornment styles. Their values (0, 2, 16, 17) are not contiguous, so they must
 * not be treated as an index range.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogShapeModelPolarityAdornmentConstants
    {
        cogShapeModelPolarityAdornmentNone = 0,
        cogShapeModelPolarityAdornmentSolidArrow = 2,
        cogShapeModelPolarityAdornmentSolidArrowWithTangentArrow = 16,
        cogShapeModelPolarityAdornmentSolidDiamond = 17
    }
}
