/*
 * Positioning commands resize or move rectangle components and allow undo. PositioningCommand
 * looks each component up by name in the host register and captures its bounds as a Bounds value.
 * On undo it writes the recorded bounds back, and it passes the new value to a subclass's
 * SetPosition. EqualHeightCommand sets the given height on an element, and
 * RemoveVertSpacingCommand stacks elements so no vertical gap remains between them.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using System;
using System.Linq;

namespace Cognex.Designer.IDE.Internal.Commands
{
	public abstract class PositioningCommand<TArg> : UndoableCommand<TArg, Bounds>
	{
		protected PositioningCommand(IApplicationComponent[] components, TArg args) : base(components, args)
		{
		}

		protected override Bounds RecordState(string name)
		{
			var rect = (IRectangle)Host.Register.GetComponent(name);
			return new Bounds(rect.X, rect.Y, rect.Width, rect.Height, rect.Rotation, rect.RotationCenterX, rect.RotationCenterY);
		}

		protected override void RestoreState(string name, Bounds recordedState)
		{
			var rect = (IRectangle)Host.Register.GetComponent(name);
			// Restore writes back position, size and rotation only; the rotation centre captured
			// by RecordState is not assigned here.
			rect.X = recordedState.Left;
			rect.Y = recordedState.Top;
			rect.Width = recordedState.Width;
			rect.Height = recordedState.Height;
			rect.Rotation = recordedState.Rotation;
		}

		protected override void SetState(string name, TArg arg)
		{
			SetPosition((IRectangle)Host.Register.GetComponent(name), arg);
		}

		protected abstract void SetPosition(IRectangle element, TArg args);
	}

	public class EqualHeightCommand : PositioningCommand<double>
	{
		public EqualHeightCommand(IRectangle[] elements, double newHeight) : base(elements, newHeight)
		{
		}

		protected override void SetPosition(IRectangle element, double args)
		{
			element.Height = args;
		}

		protected override string GetCommandType()
		{
			return "EqualHeight";
		}
	}

	public class RemoveVertSpacingCommand : GroupPositioningCommand<object>
	{
		public RemoveVertSpacingCommand(IRectangle[] elements) : base(elements, null)
		{
		}

		protected override void ExecuteGroupCommand(IApplicationComponent[] components, object args)
		{
			var rectangles = components.ToRectangles();
			// With fewer than two rectangles there is no spacing to remove, so the input is
			// rejected with an ArgumentException.
			if (rectangles.Length <= 1)
				throw new ArgumentException("Invalid argument. Some elements are missing.");

			var comps = from comp in rectangles select comp;
			// Orders by the Y values before any move; the order is taken once, so later
			// passes keep it even after earlier passes change Y values.
			var orderedComps = comps.OrderBy(comp => comp.Y).ToList();

			for (var i = 0; i <= orderedComps.Count() - 2; ++i)
			{
				var compFirst = orderedComps.ElementAtOrDefault(i);
				var compSecond = orderedComps.ElementAtOrDefault(i + 1);

				// Bounds are built from current values, so a rectangle moved in the previous pass
				// is measured at its new position and the moves cascade down the column.
				var boundFirst = new Bounds(compFirst);
				var boundSecond = new Bounds(compSecond);

				// This is the gap between the first's bottom and the second's top. For example,
				// first Y=0, Height=10 and second Y=15 gives -5, so the second moves to Y=10. An
				// overlap (second Y=5) gives +5, so the second is pushed down to Y=10 instead.
				var adjustment = (boundFirst.Top + boundFirst.Height) - boundSecond.Top;

				compSecond.Y = compSecond.Y + adjustment;
			}
		}

		protected override string GetCommandType()
		{
			return "RemoveVerticalSpacing";
		}
	}
}
