namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The Graphic to highlight for the current tool, or int.MaxValue if none.
    /// </summary>
    internal sealed class DisplayPropertySheetHighlightGraphicID : DynamicValueInt32
    {
        /// <summary>
        /// int.MaxValue means no graphic is highlighted.
        /// </summary>
        public DisplayPropertySheetHighlightGraphicID()
            : base(int.MaxValue)
        {
        }
    }
}
