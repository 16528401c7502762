using Cognex.Designer.Core;
using static Cognex.Designer.Core.Internal.Host;

namespace Cognex.Designer.IDE.Internal.Commands
{
    /// <summary>
    /// Undoable command that positions a visible component.
    /// </summary>
    /// <typeparam name="TArg">The argument to the command.</typeparam>
    public abstract class PositioningCommand<TArg> : UndoableCommand<TArg, Bounds>
    {
        /// <summary>
        /// Sets the component's position.
        /// </summary>
        /// <param name="element">The object to position.</param>
        /// <param name="args">The argument to the command.</param>
        protected abstract void SetPosition(IRectangle element, TArg args);

        #region UndoableCommand<TArg,Bounds> members
        /// <summary>
        /// Records the state of the specified component. The recorded state must capture all needed state such
        /// that when it is restored the component will be returned to its state at the point that it was recorded.
        /// </summary>
        /// <param name="name">The name of the component to record state for.</param>
        /// <returns>
        /// The recorded state.
        /// </returns>
        protected override Bounds RecordState(string name)
        {
            // The cast throws if the registered component is not an IRectangle. The rotation
            // center is recorded together with the bounds and rotation.
            var element = (IRectangle)Register.GetComponent(name);
            return new Bounds(element.X, element.Y, element.Width, element.Height, element.Rotation,
                element.RotationCenterX, element.RotationCenterY);
        }

        /// <summary>
        /// Restores the component's state that was recorded with RecordState.
        /// </summary>
        /// <param name="name">The name of the component to restore state for.</param>
        /// <param name="recordedState">The recorded state to restore.</param>
        protected override void RestoreState(string name, Bounds recordedState)
        {
            // The component is looked up again by name rather than held. Position, size and
            // rotation are written back from the recorded bounds.
            var element = (IRectangle)Register.GetComponent(name);
            element.X = recordedState.Left;
            element.Y = recordedState.Top;
            element.Width = recordedState.Width;
            element.Height = recordedState.Height;
            element.Rotation = recordedState.Rotation;
        }

        /// <summary>
        /// Sets the component state.
        /// </summary>
        /// <param name="name">The name of the component to position.</param>
        /// <param name="arg">The argument to the command.</param>
        protected override void SetState(string name, TArg arg)
        {
            // Resolved by name on every call, so the command acts on whatever component is
            // registered under that name at that moment.
            var element = (IRectangle)Register.GetComponent(name);
            SetPosition(element, arg);
        }
        #endregion
    }
}
