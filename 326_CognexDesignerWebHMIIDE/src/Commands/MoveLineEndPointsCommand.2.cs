/*
 * Moves both endpoints of selected line elements by given offsets as an undoable command. The same
 * LineSegmentState type serves two roles. The offset argument holds deltas added to each endpoint,
 * while recorded states hold absolute coordinates that are written back on undo.
 */
namespace Cognex.Designer.WebHMI.IDE.Commands
{
    using Cognex.Designer.Core;
    using Host = Cognex.Designer.Core.Internal.Host;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.IDE.Internal.Commands;
    using Cognex.Designer.WebHMI.Controls;
    using Cognex.Designer.WebHMI.IDE.WebEditors;
    using System.Windows;
    using System.Windows.Controls;

    internal class MoveLineEndPointsCommand : UndoableCommand<LineSegmentState, LineSegmentState>
    {
        /// <summary>
        /// Every selected element is passed on, but only unlocked lines are recorded and changed.
        /// </summary>
        public MoveLineEndPointsCommand(IWebElement[] selection, LineSegmentState lineOffset)
            : base(selection.ToComponents(), lineOffset)
        {
            Offset = lineOffset;
        }
        public LineSegmentState Offset { get; set; }

        protected override string GetCommandType()
        {
            return "Move Line Points";
        }

        protected override LineSegmentState RecordState(string name)
        {
            // Returns null for components that are not lines, and for locked lines, which SetState
            // also leaves untouched.
            var lineProxy = (IWebElement)Host.Register.GetComponent(name) as CjsSVGLineProxy;

            if (lineProxy == null || lineProxy.IsLocked)
            {
                return null;
            }

            return new LineSegmentState
            {
                StartX = lineProxy.X1,
                StartY = lineProxy.Y1,
                EndX = lineProxy.X2,
                EndY = lineProxy.Y2,
            };
        }

        protected override void RestoreState(string name, LineSegmentState state)
        {
            var lineProxy = (IWebElement)Host.Register.GetComponent(name) as CjsSVGLineProxy;

            if (lineProxy == null)
            {
                return;
            }

            // Undo assigns the saved absolute values; for example, an X1 of 10 moved by a StartX
            // of 5 becomes 15 and is set back to 10.
            lineProxy.X1 = state.StartX;
            lineProxy.Y1 = state.StartY;
            lineProxy.X2 = state.EndX;
            lineProxy.Y2 = state.EndY;
        }

        protected override void SetState(string name, LineSegmentState args)
        {
            var lineProxy = (IWebElement)Host.Register.GetComponent(name) as CjsSVGLineProxy;

            if (lineProxy == null || lineProxy.IsLocked)
            {
                return;
            }

            // Offsets are added rather than assigned, so each endpoint shifts independently.
            lineProxy.X1 += args.StartX;
            lineProxy.Y1 += args.StartY;
            lineProxy.X2 += args.EndX;
            lineProxy.Y2 += args.EndY;
        }
    }
}
