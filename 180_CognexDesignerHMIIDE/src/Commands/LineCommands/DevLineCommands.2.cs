namespace Cognex.Designer.HMI.IDE.Commands.LineCommands
{
    using Cognex.Designer.HMI.Internal;
    using Cognex.Designer.IDE.Internal.Commands;
    using Cognex.Designer.IDE.Documents;
    using Cognex.ServiceLocator;
    using System.Windows;

    /// <summary>
    /// Helpers that queue line edits on the current document so they can be undone.
    /// </summary>
    internal class DevLineCommands
    {
        /// <summary>
        /// Makes and appends a move command for all the selected items.
        /// </summary>
        /// <param name="selection">The selected elements.</param>
        /// <param name="startXOffset">The amount to move the start point by horizontally.</param>
        /// <param name="startYOffset">The amount to move the start point by vertically.</param>
        /// <param name="endXOffset">The amount to move the end point by horizontally.</param>
        /// <param name="endYOffset">The amount to move the end point by vertically.</param>
        public static void MoveEndPoints(IElement[] selection, double startXOffset, double startYOffset, double endXOffset, double endYOffset)
        {
            // Get the new state.
            var newState = new LineSegmentState();
            // These are offsets, not coordinates; MoveLineEndPointsCommand adds them to each
            // line's current end points, so zero leaves a point unchanged.
            newState.StartX = startXOffset;
            newState.StartY = startYOffset;
            newState.EndX = endXOffset;
            newState.EndY = endYOffset;

            // Append the move command.
            Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(new MoveLineEndPointsCommand(selection, newState));
        }
    }
}
