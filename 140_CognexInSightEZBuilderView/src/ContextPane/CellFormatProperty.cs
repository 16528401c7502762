/*
 * Numbers the cell format properties; FontName is pinned to 0 and the rest count upward, so
 * TextScaleMode is 14.
 */
namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// These effectively correspond to properties in SolmetorCellFormat.
    /// </summary>
    public enum CellFormatProperty
    {
        FontName = 0,
        FontStyle,
        FontSize,
        ForeColor,
        BackColor,
        DecimalPlaces,
        LineWidth,
        Locked,
        HorizontalAlignment,
        VerticalAlignment,
        PictureScale,
        PictureUri,
        PictureLinked,
        PictureData,
        TextScaleMode
    }
}
