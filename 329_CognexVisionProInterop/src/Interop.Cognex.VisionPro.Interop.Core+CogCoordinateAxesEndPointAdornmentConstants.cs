/*
 * Chooses the marker drawn at the end of an axis: none, an arrow, or a solid arrow.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogCoordinateAxesEndPointAdornmentConstants
    {
        cogCoordinateAxesEndPointAdornmentNone = 0,
        cogCoordinateAxesEndPointAdornmentArrow = 1,
        cogCoordinateAxesEndPointAdornmentSolidArrow = 2,
    }
}
