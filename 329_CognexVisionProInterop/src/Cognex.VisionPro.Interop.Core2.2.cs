/*
 * Gives ellipse state identifiers symbolic names, such as center, radii, rotation, area and
 * adornments, as 32-bit integer constants.
 */
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// The values are sparse rather than a range, so code must not loop from the lowest to the
    /// highest.
    /// </summary>
    public enum CogEllipseStateIDs : int
    {
        cogEllipse_Interactive = 16846863,
        cogEllipse_TipText = 16846871,
        cogEllipse_SelectedSpaceName = 16846857,
        cogEllipse_Visible = 16846858,
        cogEllipse_Color = 16846859,
        cogEllipse_LineStyle = 16846860,
        cogEllipse_LineWidthInScreenPixels = 16846861,
        cogEllipse_GraphicDOFEnable = 16846875,
        cogEllipse_CenterX = 16879743,
        cogEllipse_CenterY = 16879752,
        cogEllipse_RadiusX = 16879753,
        cogEllipse_RadiusY = 16879754,
        cogEllipse_Rotation = 16879776,
        cogEllipse_Area = 16879963,
        cogEllipse_Perimeter = 16879964,
        cogEllipse_XDirectionAdornment = 16879977,
        cogEllipse_YDirectionAdornment = 16879988,
        cogEllipse_UnitCircleTransform = 16879777
    }
}
