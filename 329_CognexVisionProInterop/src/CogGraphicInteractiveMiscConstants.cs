/*
 * Two plain enums with no interop attributes: state IDs for interactive-graphic properties, and
 * label alignment positions.
 */
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Values share the 0x1011xxx range with the handle class's dispatch IDs; members are listed
    /// alphabetically, not by value.
    /// </summary>
    public enum CogGraphicInteractiveStateIDs
    {
        cogGraphicInteractive_DragColor = 0x1011014,
        cogGraphicInteractive_DragLineStyle = 0x1011015,
        cogGraphicInteractive_DragLineWidthInScreenPixels = 0x1011016,
        cogGraphicInteractive_GraphicDOFEnableBase = 0x101101b,
        cogGraphicInteractive_Interactive = 0x101100f,
        cogGraphicInteractive_MouseCursor = 0x1011018,
        cogGraphicInteractive_Selected = 0x1011010,
        cogGraphicInteractive_SelectedColor = 0x1011011,
        cogGraphicInteractive_SelectedLineStyle = 0x1011012,
        cogGraphicInteractive_SelectedLineWidthInScreenPixels = 0x1011013,
        cogGraphicInteractive_TipText = 0x1011017
    }

    /// <summary>
    /// Values 0 to 8 form a 3-by-3 grid, rows Top 0-2, Baseline 3-5, Bottom 6-8, each ordered Left,
    /// Center, Right, so value / 3 gives the row and value % 3 the column: BaselineRight 5 is row
    /// 1, column 2.
    /// </summary>
    public enum CogGraphicLabelAlignmentConstants
    {
        cogGraphicLabelAlignmentBaselineCenter = 4,
        cogGraphicLabelAlignmentBaselineLeft = 3,
        cogGraphicLabelAlignmentBaselineRight = 5,
        cogGraphicLabelAlignmentBottomCenter = 7,
        cogGraphicLabelAlignmentBottomLeft = 6,
        cogGraphicLabelAlignmentBottomRight = 8,
        cogGraphicLabelAlignmentTopCenter = 1,
        cogGraphicLabelAlignmentTopLeft = 0,
        cogGraphicLabelAlignmentTopRight = 2
    }
}
