/*
 * Identifiers for the individual settings of a coordinate axes graphic, one per property. They
 * cover interactivity, tip text, visibility, color, line style, origin, axis length, aspect,
 * rotation, skew, display mode and end-point adornments. The values are neither contiguous nor in
 * declaration order. Code must compare against the named members and must not step through a range
 * or rely on their ordering.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogCoordinateAxesStateIDs
    {
        cogCoordinateAxes_Interactive = 16846863,
        cogCoordinateAxes_TipText = 16846871,
        cogCoordinateAxes_SelectedSpaceName = 16846857,
        cogCoordinateAxes_Visible = 16846858,
        cogCoordinateAxes_Color = 16846859,
        cogCoordinateAxes_LineStyle = 16846860,
        cogCoordinateAxes_LineWidthInScreenPixels = 16846861,
        cogCoordinateAxes_GraphicDOFEnable = 16846875,
        cogCoordinateAxes_XAxisLabel = 16879707,
        cogCoordinateAxes_YAxisLabel = 16879708,
        cogCoordinateAxes_OriginX = 16879710,
        cogCoordinateAxes_OriginY = 16879711,
        cogCoordinateAxes_XAxisLength = 16879715,
        cogCoordinateAxes_Aspect = 16879717,
        cogCoordinateAxes_Rotation = 16879718,
        cogCoordinateAxes_Skew = 16879719,
        cogCoordinateAxes_Transform = 16879827,
        cogCoordinateAxes_DisplayMode = 16879822,
        cogCoordinateAxes_DisplayedScaleFactorX = 16879823,
        cogCoordinateAxes_DisplayedScaleFactorY = 16879824,
        cogCoordinateAxes_DisplayedXAxisLength = 16879825,
        cogCoordinateAxes_DisplayedAspect = 16879826,
        cogCoordinateAxes_XAxisEndPointAdornment = 16879984,
        cogCoordinateAxes_YAxisEndPointAdornment = 16879985,
    }
}
