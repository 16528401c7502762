/*
 * Captures, restores and applies position changes for line segments as an undoable command. The
 * four coordinates returned by RecordState are the snapshot that RestoreState writes back, so undo
 * works from stored absolute values. SetState moves the element by the Offset property.
 */
namespace Cognex.Designer.HMI.IDE.Commands.LineCommands
{
    using System.Windows;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.HMI.Internal;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Internal.Commands;
    using Cognex.Designer.IDE.Properties;

    internal class MoveLineCommand : UndoableCommand<Point, LineSegmentState>
    {
        private Point offset;

        public Point Offset
        {
            get { return this.offset; }
            set { this.offset = value; }
        }

        protected override string GetCommandType()
        {
            return Resources.Command_MoveLabel;
        }

        protected override LineSegmentState RecordState(string name)
        {
            // Returns null for any registered component that is not an ILineSegment, so no
            // snapshot exists for it.
            var component = Host.Register.GetComponent(name) as ILineSegment;
            if (component == null)
            {
                return null;
            }

            return new LineSegmentState
            {
                StartX = component.StartX,
                StartY = component.StartY,
                EndX = component.EndX,
                EndY = component.EndY
            };
        }

        protected override void RestoreState(string name, LineSegmentState state)
        {
            var component = Host.Register.GetComponent(name) as ILineSegment;

            component.StartX = state.StartX;
            component.StartY = state.StartY;
            component.EndX = state.EndX;
            component.EndY = state.EndY;
        }

        protected override void SetState(string name, Point args)
        {
            var element = (IElement)Host.Register.GetComponent(name);
            // Moves the element through IElement.Move using Offset's X and Y, rather than writing
            // the four coordinates directly as RestoreState does.
            element.Move(this.Offset.X, this.Offset.Y);
        }
    }
}
