using Cognex.InSight.Cell;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>Provides a restricted set of actions / behaviors for derivative classes without exposing the view.</summary>
    /// <remarks>
    /// The PropertySheetController and PropertySheetView classes are not extensible from outside the assembly
    /// and are used as the basis of the display property sheet. This class provides a base for feature customization
    /// within the InSight Spreadsheet implementation where appropriate and without tightly coupling the code together.
    /// </remarks>
    internal class PropertySheetHook
    {
        /// <summary>Constructor.</summary>
        /// <param name="controller">The existing controller for the sheet.</param>
        /// <param name="view">The sheet's view object.</param>
        internal PropertySheetHook(PropertySheetController controller, IPropertySheetView view)
        {
            // Both are stored as given; null is not checked.
            Controller = controller;
            View = view;
        }

        /// <summary>Provides access to the relevant parts of the controller within the class hierarchy for derivatives.</summary>
        /// <remarks>
        /// This should only be exposed within the restrictions of the the InSight Spreadsheet class implementation.
        /// </remarks>
        protected PropertySheetController Controller { get; }

        /// <summary>Provides access to the relevant parts of the controller's view within the class hierarchy for derivatives.</summary>
        /// <remarks>
        /// This should only be exposed within the restrictions of the the InSight Spreadsheet class implementation.
        /// </remarks>
        protected IPropertySheetView View { get; }


        /// <summary>Special button text for the single run buttn.</summary>
        internal virtual string RunButtonText
        {
            get
            {
                // By default the sheet has no single run button. A derivative adds one by
                // overriding RunButtonVisible and RunButtonText together.
                return "";
            }
        }

        /// <summary>Make the single run button visible if need be.</summary>
        internal virtual bool RunButtonVisible
        {
            get
            {
                // Hidden by default, so the base Run, which does nothing, has no visible button.
                return false;
            }
        }

        /// <summary>Implement the single run.</summary>
        internal virtual void Run()
        {

        }

        /// <summary>Called for an integer argument cell.</summary>
        /// <param name="cell">The integer cell.</param>
        internal virtual void ArgInteger(SolmetorCellInt cell)
        {
            
        }

        /// <summary>Called for a float argument cell.</summary>
        /// <param name="cell">The float cell.</param>
        internal virtual void ArgFloat(SolmetorCellFloat cell)
        {
            
        }

        /// <summary>Called for a string argument cell.</summary>
        /// <param name="cell">The string cell.</param>
        internal virtual void ArgString(SolmetorCellString cell)
        {
            
        }

        /// <summary>Called before a single run.</summary>
        /// <param name="expr">The expression for the run.</param>
        internal virtual void PreRunSingleRun(string expr)
        {
        }
    }
}
