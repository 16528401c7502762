/*
 * Moves both endpoints of an SVG line component as an undoable command. RecordState snapshots the
 * line's four absolute coordinates, SetState adds the four values in its argument to the current
 * coordinates, and RestoreState writes a snapshot back. Components that are missing or are not
 * lines are skipped by all three. Locked lines are skipped when recording and applying, but
 * RestoreState does not check the lock.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.WebHMI.Controls;

namespace Cognex.Designer.WebHMI.IDE.Commands
{
    /// <summary>
    /// The same LineSegmentState type serves as the recorded state and as the argument, but the two
    /// are read differently.
    /// </summary>
    internal class MoveLineEndPointsCommand : UndoableCommand<LineSegmentState, LineSegmentState>
    {
        private LineSegmentState _offset;

        public LineSegmentState Offset 
        {
            get { return _offset; }
            set { _offset = value; }
        }
        
        protected override string GetCommandType()
        {
            return WebHmiIdeResources.AnchorPointMoveCommandType;
        }

        /// <summary>
        /// Returns null for a missing, non-line or locked component, so no snapshot is taken for
        /// it.
        /// </summary>
        protected override LineSegmentState RecordState(string name)
        {
            var proxy = Host.Register.GetComponent(name) as CjsSVGLineProxy;

            if (proxy == null || proxy.IsLocked)
            {
                return null;
            }

            var recordedState = new LineSegmentState();

            recordedState.StartX = proxy.X1;
            recordedState.StartY = proxy.Y1;
            recordedState.EndX = proxy.X2;
            recordedState.EndY = proxy.Y2;

            return recordedState;
        }

        /// <summary>
        /// Writes absolute coordinates, replacing whatever offsets SetState added since the
        /// snapshot.
        /// </summary>
        protected override void RestoreState(string name, LineSegmentState state)
        {
            var proxy = Host.Register.GetComponent(name) as CjsSVGLineProxy;
            if (proxy != null)
            {
                proxy.X1 = state.StartX;
                proxy.Y1 = state.StartY;
                proxy.X2 = state.EndX;
                proxy.Y2 = state.EndY;
            }
        }

        protected override void SetState(string name, LineSegmentState args)
        {
            var element = Host.Register.GetComponent(name) as CjsSVGLineProxy;

            if (element == null || element.IsLocked)
            {
                return;
            }

            // The argument holds offsets, not targets: a start point at (10, 20) with StartX 5 and
            // StartY -3 moves to (15, 17), and EndX and EndY shift the end point the same way.
            element.X1 = element.X1 + args.StartX;
            element.Y1 = element.Y1 + args.StartY;
            element.X2 = element.X2 + args.EndX;
            element.Y2 = element.Y2 + args.EndY;
        }
    }
}
