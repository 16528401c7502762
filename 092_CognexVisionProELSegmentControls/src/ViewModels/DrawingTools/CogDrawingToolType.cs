namespace Cognex.VisionPro.ELSegment.Controls.ViewModels.DrawingTools
{
    /// <summary>
    /// Defines the drawing tool type used in the segmentation image viewer.
    /// </summary>
    public enum CogDrawingToolType
    {
        /// <summary>
        /// No specific tool is designated.
        /// </summary>
        None,

        /// <summary>
        /// The move tool.
        /// </summary>
        Move,

        /// <summary>
        /// The add vertex tool for drawing regions.
        /// </summary>
        AddVertex,

        /// <summary>
        /// The delete vertex tool for drawing regions.
        /// </summary>
        DeleteVertex,

        /// <summary>
        /// The pencil tool for drawing regions.
        /// </summary>
        Pencil,

        /// <summary>
        /// The polygon tool for drawing regions.
        /// </summary>
        Polygon
    }
}
