/*
 * Named numeric identifiers for composite-shape state items. The values sit in two separate
 * numeric bands, are not contiguous and do not follow declaration order. Code should therefore
 * match members by exact value and never treat them as a range or as array indices.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogCompositeShapeStateIDs
    {
        cogCompositeShape_Interactive = 16846863,
        cogCompositeShape_TipText = 16846871,
        cogCompositeShape_SelectedSpaceName = 16846857,
        cogCompositeShape_Visible = 16846858,
        cogCompositeShape_Color = 16846859,
        cogCompositeShape_LineStyle = 16846860,
        cogCompositeShape_LineWidthInScreenPixels = 16846861,
        /// <summary>
        /// The values jump here from the lower band to the higher one.
        /// </summary>
        cogCompositeShape_GraphicDOFEnable = 16846875,
        cogCompositeShape_Shapes = 16879618,
        cogCompositeShape_ParentFromChildTransform = 16879619,
        cogCompositeShape_ID = 16879709,
        cogCompositeShape_PaddingInScreenPixels = 16879783,
        cogCompositeShape_CompositionMode = 16879784,
        cogCompositeShape_SelectionGraphicColor = 16879620,
        cogCompositeShape_SelectionGraphicLineStyle = 16879621,
        cogCompositeShape_SelectionGraphicLineWidthInScreenPixels = 16879622,
        cogCompositeShape_SelectionGraphicMouseCursor = 16879630,
        cogCompositeShape_XDirectionAdornment = 16879990,
        cogCompositeShape_YDirectionAdornment = 16879991,
    }
}
