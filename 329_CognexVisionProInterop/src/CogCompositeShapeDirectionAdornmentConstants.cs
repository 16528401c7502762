/*
 * Three styles for adorning a composite shape's axis direction: none, an arrow, or a solid arrow.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogCompositeShapeDirectionAdornmentConstants
    {
        cogCompositeShapeDirectionAdornmentNone = 0,
        cogCompositeShapeDirectionAdornmentArrow = 1,
        cogCompositeShapeDirectionAdornmentSolidArrow = 2,
    }
}
