using Telerik.WinControls.UI.Docking;

namespace Cognex.Explorer
{
    /// <summary>
    /// A more friendly API repackaging of the WinForms bits and pieces of Telerik ToolWindowPanel
    /// functionality.
    /// </summary>
    public enum DockingSite
    {
        /// <summary>
        /// Far left edge: sidebar
        /// </summary>
        FarLeft,

        /// <summary>
        /// Far right edge: sidebar
        /// </summary>
        FarRight,

        /// <summary>
        /// Far top edge: header/menu
        /// </summary>
        FarTop,

        /// <summary>
        /// Far bottom edge: status or base monitor bar
        /// </summary>
        FarBottom,

        /// <summary>
        /// Near left edge, height of workplane (not including the top and bottom bars)
        /// </summary>
        NearLeft,

        /// <summary>
        /// Near right edge, height of workplane (not including the top and bottom bars)
        /// </summary>
        NearRight,

        /// <summary>
        /// Near top edge, width at top of workplane (not including the side bars)
        /// </summary>
        NearTop,

        /// <summary>
        /// Near bottom edge, width of workplane (not including the side bars or the documents tabbed panel)
        /// </summary>
        NearBottom,

        /// <summary>
        /// Left edge of set of letterbox viewing areas in the top-center of the workplane (below any of the near edges)
        /// </summary>
        LeftTab,

        /// <summary>
        /// Right edge of set of letterbox viewing areas in the top-center of the workplane (below any of the near edges)
        /// </summary>
        RightTab,

        /// <summary>
        /// Top edge of set of letterbox viewing areas in the top-center of the workplane (below any of the near edges)
        /// </summary>
        TopTab,

        /// <summary>
        /// Bottom edge of set of letterbox viewing areas in the top-center of the workplane (below any of the near edges)
        /// </summary>
        BottomTab,

        /// <summary>
        /// Top corner of lower right corner tab splitter (no longer used)
        /// </summary>
        TopRightCorner,

        /// <summary>
        /// Corner of the bottom/right tabbed splitter when 4 tabbed panels are visible (bottom and right) (no longer used)
        /// </summary>
        BottomRightCorner,
    }
}
