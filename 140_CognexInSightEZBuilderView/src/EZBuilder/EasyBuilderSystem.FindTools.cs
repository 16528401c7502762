namespace Cognex.InSight.Controls.Display.EZBuilder
{
    using Cognex.InSight;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Controls.Display.Internal;
    using Cognex.InSight.Graphic;

    /// <summary>
    /// The find tools (line, circle, edge) that are made from a feature picked on the display.
    /// </summary>
    public partial class EasyBuilderSystem
    {
        private const string FindLineSnippetFile = @"EasyBuilder\FindLine.cxd";

        /// <summary>
        /// After a find tool made from a picked feature is inserted: its edge contrast cells start at the edge
        /// threshold the feature finder (<see cref="LineSegmentFinder"/>) finds features with, so the tool finds
        /// the edge it was made from.
        /// </summary>
        public static void InitFindToolThreshold(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            foreach (SolmetorCellLocation location in tool.FindAllTaggedLocations("Edge Contrast"))
            {
                SolmetorCell cell = system.GetCell(location);
                if (cell is SolmetorCellEditInt)
                {
                    system.SetCellEditInt(location, LineSegmentFinder.EdgeThresholdDefault, true);
                }
                else if (cell is SolmetorCellEditFloat)
                {
                    system.SetCellEditFloat(location, LineSegmentFinder.EdgeThresholdDefault);
                }
            }
        }

        /// <summary>
        /// Adds a Find Line tool over a line picked on the source image's display, as one undoable step.
        /// </summary>
        public void InsertFindLineSnippet(SolmetorCellLocation sourceImage, SolmetorDisplayableLine line)
        {
            AddUndo(new UndoToolAdd(this, FindLineSnippetFile, "FindLine")
            {
                SourceImageCellLocation = sourceImage,
                Graphics = new SolmetorGraphic[] { line.Line },
                AddToolActions = new EasyBuilderAddToolActions(InitFindToolThreshold)
            });
        }
    }
}
