/*
 * Undoable command that moves an HMI element to the front or back of its parent container. The
 * generic base records an integer z-index per named component, restores it on undo, and applies a
 * boolean where true brings to front and false sends to back. Elements are looked up by name
 * through Host.Register, and each must have a parent that is an IElementContainer.
 */
#pragma warning disable CS1591, CS0108, CS0114, CS0169

namespace Cognex.Designer.HMI.IDE.Commands
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.HMI.Internal;

    internal class SetZOrderCommand : Cognex.Designer.IDE.Internal.Commands.UndoableCommand<System.Boolean, System.Int32>
    {
        /// <summary>
        /// Shared instance returned by GetInstance; IsInstanceNull reports whether it has been set.
        /// </summary>
        internal static SetZOrderCommand instance;

        protected override System.String GetCommandType()
        {
            return "<unreadable>";
        }

        /// <summary>
        /// Captures the element's current z-index so RestoreState can return it to that exact
        /// position.
        /// </summary>
        protected override System.Int32 RecordState(System.String name)
        {
            return GetZIndex(((IRegister)GetRegister()).GetComponent(name));
        }

        protected override void RestoreState(System.String name, System.Int32 state)
        {
            // Undo writes the saved index directly, because reversing the move would not restore a
            // middle position. For example, an element at index 2 of 5 that was brought to front
            // would land at 0 if sent to back, not at 2.
            IElement element = (IElement)Host.Register.GetComponent(name);
            ((IElementContainer)((IProjectComponent)element).Parent).SetZIndex(element, state);
        }

        protected override void SetState(System.String name, System.Boolean args)
        {
            IElement element = (IElement)Host.Register.GetComponent(name);
            IElementContainer container = (IElementContainer)((IProjectComponent)element).Parent;
            if (args)
            {
                container.BringToFront(element);
            }
            else
            {
                container.SendToBack(element);
            }
        }

        internal static bool IsInstanceNull()
        {
            return instance == null;
        }

        internal static SetZOrderCommand GetInstance()
        {
            return instance;
        }

        internal static object GetRegister()
        {
            return Host.Register;
        }

        internal static int GetZIndex(object component)
        {
            return ElementExtensions.GetZIndex((IElement)component);
        }
    }
}
