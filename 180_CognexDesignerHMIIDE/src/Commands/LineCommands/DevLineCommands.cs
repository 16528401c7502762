using System.Collections.Generic;
using System.Windows;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Core.Internal;
using Cognex.ServiceLocator;

namespace Cognex.Designer.HMI.IDE.Commands.LineCommands {
	/// <summary>
	/// Contains a commands for a line HMI elements that has a manipulation points.
	/// </summary>
	internal class DevLineCommands {

		#region LineCommands

		/// <summary>
		/// Move single or multiple HMI elements at a specified offset.
		/// </summary>
		/// <param name="elements">HMI elements array.</param>
		/// <param name="xOffset">X Offset.</param>
		/// <param name="yOffset">Y Offset.</param>
		public static void MoveLine(IElement[] elements, double xOffset, double yOffset) {
			// A null or empty selection queues nothing.
			if (elements == null || elements.Length < 1) {
				return;
			}

			Point startOffset = new Point(xOffset, yOffset);

			// With an empty queue there is no earlier move to merge with.
			if (ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.Commands.Length == 0) {
				ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(new MoveLineCommand(elements, startOffset));
				return;
			}

			ICommand command = ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.GetCurrentCommand();

			// Consecutive moves of the same elements merge into one undo step. Example: moves of
			// (2,0) then (3,1) leave Offset at (5,1).
			if (command is MoveLineCommand moveElementCommand) {
				MoveLineCommand notExecutedCommand = new MoveLineCommand(elements, startOffset);
				if (CommandBase<Point>.IsSameReferences(notExecutedCommand, moveElementCommand)) {
					moveElementCommand.Offset = Point.Add(moveElementCommand.Offset, new Vector(startOffset.X, startOffset.Y));
					// This command is never queued; it only applies this step's movement to the
					// elements.
					notExecutedCommand.Execute();
					return;
				}
			}

			// Any other current command, or different elements, starts a new undo step.
			ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(new MoveLineCommand(elements, startOffset));
		}

		#endregion //LineCommands

		#region LineSegmentCommands

		/// <summary>
		/// Move a line segment end points at a given offset for both X and Y axis.
		/// </summary>
		/// <param name="selection">line segment.</param>
		/// <param name="startXOffset">Start point X.</param>
		/// <param name="startYOffset">Start point Y.</param>
		/// <param name="endXOffset">End point X.</param>
		/// <param name="endYOffset">End point Y.</param>
		public static void MoveEndPoints(IElement[] selection, double startXOffset, double startYOffset, double endXOffset, double endYOffset) {
			// These values are deltas added to each coordinate, not absolute positions. Example:
			// StartX 10 with startXOffset 2 becomes 12, and zero deltas leave that end point where
			// it is.
			LineSegmentState endPoints = new LineSegmentState() {
				StartX = startXOffset,
				StartY = startYOffset,
				EndX = endXOffset,
				EndY = endYOffset
			};

			// Unlike MoveLine, every end point move is its own undo step.
			ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(new MoveLineEndPointsCommand(selection, endPoints));
		}

		#endregion //LineSegmentCommands
	}

	/// <summary>
	/// Helper class.
	/// </summary>
	public class LineSegmentState {

		/// <summary>
		/// Holds absolute coordinates when recorded for undo, and per-coordinate deltas when passed
		/// to MoveLineEndPointsCommand.
		/// </summary>
		private double startX;
		private double startY;
		private double endX;
		private double endY;

		/// <summary>
		/// Gets or sets the EndX.
		/// </summary>
		public double EndX {
			get {
				return endX;
			}

			set {
				endX = value;
			}
		}

		/// <summary>
		/// Gets or sets the EndY.
		/// </summary>
		public double EndY {
			get {
				return endY;
			}

			set {
				endY = value;
			}
		}

		/// <summary>
		/// Gets or sets the StartX.
		/// </summary>
		public double StartX {
			get {
				return startX;
			}

			set {
				startX = value;
			}
		}

		/// <summary>
		/// Gets or sets the StartY.
		/// </summary>
		public double StartY {
			get {
				return startY;
			}

			set {
				startY = value;
			}
		}
	}

	/// <summary>
	/// Command that move a line segment.
	/// </summary>
	internal partial class MoveLineCommand : UndoableCommand<Point, LineSegmentState> {

		private Point offset;

		/// <summary>
		/// Gets or Sets the element Offset.
		/// </summary>
		public Point Offset {
			get { return offset; }
			set { offset = value; }
		}

		protected override string GetCommandType() {
			return Properties.Resources.Command_MoveLabel;
		}

		/// <summary>
		/// Undo restores the four recorded coordinates instead of reversing the offset, so merged
		/// moves undo in one step.
		/// </summary>
		protected override LineSegmentState RecordState(string name) {
			if (Host.Register.GetComponent(name) is ILineSegment lineSegment) {
				return new LineSegmentState() {
					StartX = lineSegment.StartX,
					StartY = lineSegment.StartY,
					EndX = lineSegment.EndX,
					EndY = lineSegment.EndY
				};
			}

			return null;
		}

		protected override void RestoreState(string name, LineSegmentState state) {
			ILineSegment lineSegment = Host.Register.GetComponent(name) as ILineSegment;
			lineSegment.StartX = state.StartX;
			lineSegment.StartY = state.StartY;
			lineSegment.EndX = state.EndX;
			lineSegment.EndY = state.EndY;
		}

		/// <summary>
		/// args is not used; the distance moved always comes from Offset.
		/// </summary>
		protected override void SetState(string name, Point args) {
			(Host.Register.GetComponent(name) as IElement).Move(Offset.X, Offset.Y);
		}
	}

	/// <summary>
	/// Move a line segment manipulation points (End points)
	/// </summary>
	internal partial class MoveLineEndPointsCommand : UndoableCommand<LineSegmentState, LineSegmentState> {

		private LineSegmentState offset;

		/// <summary>
		/// Gets or sets the Offset.
		/// </summary>
		public LineSegmentState Offset {
			get { return offset; }
			set { offset = value; }
		}

		protected override string GetCommandType() {
			return Properties.Resources.Command_Move_End_Points;
		}

		protected override LineSegmentState RecordState(string name) {
			if (Host.Register.GetComponent(name) as ILineSegment is ILineSegment LineSegment) {
				return new LineSegmentState() {
					StartX = LineSegment.StartX,
					StartY = LineSegment.StartY,
					EndX = LineSegment.EndX,
					EndY = LineSegment.EndY
				};
			}

			return null;
		}

		protected override void RestoreState(string name, LineSegmentState state) {
			ILineSegment lineSegment = Host.Register.GetComponent(name) as ILineSegment;
			lineSegment.StartX = state.StartX;
			lineSegment.StartY = state.StartY;
			lineSegment.EndX = state.EndX;
			lineSegment.EndY = state.EndY;
		}

		/// <summary>
		/// Each delta is added to its own coordinate, so the two end points can move by different
		/// amounts.
		/// </summary>
		protected override void SetState(string name, LineSegmentState args) {
			ILineSegment lineSegment = (ILineSegment)Host.Register.GetComponent(name);
			lineSegment.StartX += args.StartX;
			lineSegment.StartY += args.StartY;
			lineSegment.EndX += args.EndX;
			lineSegment.EndY += args.EndY;
		}
	}
}
