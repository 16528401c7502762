using Cognex.Designer.Core;
using static Cognex.Designer.Core.Internal.Host;

namespace Cognex.Designer.IDE.Internal.Commands
{
	/// <summary>
	/// A derivation of <see cref="UndoableGroupCommand{T1, T2}"/>, for reversing a group positioning
	/// operation with a <see cref="Bounds"/> param and return type.
	/// </summary>
	/// <typeparam name="TArgs">The type of the args.</typeparam>
	public abstract class GroupPositioningCommand<TArgs> : UndoableGroupCommand<TArgs, Bounds>
	{
		protected GroupPositioningCommand(IApplicationComponent[] components, TArgs args) : base(components, args)
		{
		}

		/// <summary>
		/// Gets or sets ReferenceBounds for this instance.
		/// </summary>
		/// <value>
		/// The reference bounds.
		/// </value>
		protected Bounds ReferenceBounds
		{
			get; private set;
		}

		/// <summary>
		/// Recordeds the state.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>recorded state</returns>
		protected override Bounds RecordState(string name)
		{
			// The element is looked up by name, and the cast requires the registered component to
			// implement IRectangle.
			IRectangle iRectangle = (IRectangle)Register.GetComponent(name);

			// Rotation and the rotation centre are stored along with position and size.
			return new Bounds(iRectangle.X, iRectangle.Y, iRectangle.Width, iRectangle.Height, 
				iRectangle.Rotation, iRectangle.RotationCenterX, iRectangle.RotationCenterY);
		}

		/// <summary>
		/// Restores the state.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="recordedState">State of the recorded.</param>
		protected override void RestoreState(string name, Bounds recordedState)
		{
			IRectangle iRectangle = (IRectangle)Register.GetComponent(name);
			// Position, size and rotation are written back from the snapshot taken by RecordState.
			iRectangle.X = recordedState.Left;
			iRectangle.Y = recordedState.Top;
			iRectangle.Width = recordedState.Width;
			iRectangle.Height = recordedState.Height;
			iRectangle.Rotation = recordedState.Rotation;
		}
	}
}
