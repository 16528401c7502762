/*
 * Shifts the start and end points of line segments by separate amounts as an undoable command.
 * SetState adds the deltas in its LineSegmentState argument to each segment's current coordinates.
 * RecordState and RestoreState capture and write back absolute coordinates, so undo returns the
 * segment to its exact earlier position instead of subtracting the deltas.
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

    internal class MoveLineEndPointsCommand : UndoableCommand<LineSegmentState, LineSegmentState>
    {
        private LineSegmentState offset;

        public LineSegmentState Offset
        {
            get
            {
                return this.offset;
            }

            set
            {
                this.offset = value;
            }
        }

        protected override string GetCommandType()
        {
            return Resources.Command_Move_End_Points;
        }

        protected override LineSegmentState RecordState(string name)
        {
            var component = Host.Register.GetComponent(name) as ILineSegment;
            // A component that is not an ILineSegment yields null instead of a snapshot.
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

        protected override void SetState(string name, LineSegmentState args)
        {
            // The argument holds offsets, not positions. With StartX at 10 and args.StartX of 5,
            // StartX becomes 15, and a zero field leaves that coordinate unchanged.
            var component = (ILineSegment)Host.Register.GetComponent(name);
            component.StartX = component.StartX + args.StartX;
            component.StartY = component.StartY + args.StartY;
            component.EndX = component.EndX + args.EndX;
            component.EndY = component.EndY + args.EndY;
        }
    }
}
