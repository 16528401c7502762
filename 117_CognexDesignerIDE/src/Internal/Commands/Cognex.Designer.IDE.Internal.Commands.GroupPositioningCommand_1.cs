/*
 * Captures and restores the geometry of rectangle components for an undoable group command, using
 * Bounds as the recorded state. Each component is looked up by name in the host Register and cast
 * to IRectangle, so a component that is not a rectangle throws InvalidCastException.
 */
using Cognex.Designer.Core;
using static Cognex.Designer.Core.Internal.Host;

namespace Cognex.Designer.IDE.Internal.Commands;

public abstract class GroupPositioningCommand<TArgs> : UndoableGroupCommand<TArgs, Bounds>
{
	protected Bounds ReferenceBounds { get; private set; }

	protected override Bounds RecordState(string name)
	{
		IRectangle rectangle = (IRectangle)Register.GetComponent(name);
		return new Bounds(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height, rectangle.Rotation, rectangle.RotationCenterX, rectangle.RotationCenterY);
	}

	protected override void RestoreState(string name, Bounds recordedState)
	{
		// Writes back position, size and rotation only; the rotation center stored by RecordState
		// is not applied here.
		IRectangle rectangle = (IRectangle)Register.GetComponent(name);
		rectangle.X = recordedState.Left;
		rectangle.Y = recordedState.Top;
		rectangle.Width = recordedState.Width;
		rectangle.Height = recordedState.Height;
		rectangle.Rotation = recordedState.Rotation;
	}
}
