/*
 * Names the state identifiers of a whole contour, listed alphabetically rather than by value. They
 * fall in two ranges: 0x1011xxx, which also holds the hidden graphic dispatch IDs of the handle
 * class without overlapping them, and 0x1045xxx, which also holds the segment state IDs.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogGeneralContourStateIDs
    {
        cogGeneralContour_Closed = 0x1045056,
        cogGeneralContour_Color = 0x101100b,
        cogGeneralContour_CustomPens = 0x1045034,
        cogGeneralContour_DirectionAdornment = 0x104500c,
        cogGeneralContour_GraphicDOFEnable = 0x101101b,
        cogGeneralContour_HighlightColor = 0x104504c,
        cogGeneralContour_HighlightIndex = 0x104504d,
        cogGeneralContour_HighlightRequested = 0x104504e,
        cogGeneralContour_Interactive = 0x101100f,
        cogGeneralContour_Length = 0x1045035,
        cogGeneralContour_LineStyle = 0x101100c,
        cogGeneralContour_LineWidthInScreenPixels = 0x101100d,
        cogGeneralContour_SegmentCount = 0x1045033,
        cogGeneralContour_SelectedSpaceName = 0x1011009,
        cogGeneralContour_TipText = 0x1011017,
        cogGeneralContour_VertexAdornment = 0x1045007,
        cogGeneralContour_Visible = 0x101100a
    }
}
