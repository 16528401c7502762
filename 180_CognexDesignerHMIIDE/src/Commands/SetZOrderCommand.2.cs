using System;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Internal.Commands;

namespace Cognex.Designer.HMI.IDE.Commands
{
    /// <summary>
    /// Command for setting the z-order of an element within a HMI screen
    /// </summary>
    internal class SetZOrderCommand : UndoableCommand<Boolean, Int32>
    {
        public SetZOrderCommand(IElement[] elements, bool toFront)
            : base(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<IApplicationComponent>(elements)), toFront)
        {
        }
        /// <summary>
        /// Get the Command type of this command, for internal use only
        /// </summary>
        /// <returns> Command type</returns>
        protected override String GetCommandType()
        {
            return ResourceStrings.SetZOrderCommandName;
        }
        /// <summary>
        /// Save the IUndoableComponent state before executing the operation, for internal use only
        /// </summary>
        /// <param name="name">Name of the component</param>
        /// <returns>Element Zindex</returns>
        protected override Int32 RecordState( String name)
        {
            // The z-index read here before the change is the value RestoreState later passes back
            // to the parent, so undo puts the element back at its former stacking position. The
            // component must be an IElement, or the cast throws.
            return ( ( IElement )Host.Register.GetComponent( name ) ).ZOrder;
        }
        /// <summary>
        /// Restore IUndoableComponent state, for internal use only
        /// </summary>
        /// <param name="name">Name of the IUndoableComponent instance.</param>
        /// <param name="state">Memento state.</param>
        protected override void RestoreState( String name, Int32 state )
        {
            // The saved index is applied through the parent, so the parent must be an
            // IElementContainer or the cast throws.
            IElement element = ( IElement )Host.Register.GetComponent( name );
            ( ( IElementContainer )element.Parent ).SetZIndex( element, state );
        }
        /// <summary>
        /// Execute the command, for internal use only
        /// </summary>
        /// <param name="name">The name of the selected component</param>
        /// <param name="args">Parameters to be passed to the Execute method</param>
        protected override void SetState( String name, Boolean args )
        {
            IElement element = ( IElement )Host.Register.GetComponent( name );
            // True brings the element to the front and false sends it to the back, both through
            // its parent container.
            if( Convert.ToBoolean( args ) )
            {                
                ( ( IElementContainer )element.Parent ).BringToFront( element );
            }
            else
            {
                ( ( IElementContainer )element.Parent ).SendToBack( element );
            }
        }
    }
}
