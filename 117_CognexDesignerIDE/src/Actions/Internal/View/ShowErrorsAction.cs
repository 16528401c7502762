using System.Composition;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.IDE.Properties;

namespace Cognex.Designer.IDE.Actions.Internal.View
{
    /// <summary>
    /// Provides the behavior to view the Errors Tool Window.
    /// </summary>
    [Export( typeof(IMenuAction) )]
    public class ShowErrorsAction : MenuActionBase
    {
        private readonly IDocumentManager _documentManager;

        /// <summary>
        /// Default Constructor
        /// </summary>
        [ImportingConstructor]
        public ShowErrorsAction( IDocumentManager documentManager )
        {
            // Menu item
            DisplayName = Resources.E_rrors;
            Path = "View";
            ToolTip = Resources.Errors;
            ActionType = ActionType.MenuItem;
            // Position orders this item against the other View-menu actions: Explorer 0.1,
            // Properties 0.2, Errors 0.4, Output 0.5. Keep the values distinct so the order stays
            // fixed.
            Position = 0.4;

            _documentManager = documentManager;
        }

        /// <summary>
        /// Determines what happens when the Button generated from this implementation executes its on click behavior- providing an entry point to run application specific logic.
        /// </summary>
        /// <param name="obj">This can be used to pass additional objects to the on click behavior.  This is left as object to allow for different implementations.</param>
        protected override void OnExecute( object obj )
        {
            // This string is the identifier the document manager uses to find the tool window.
            // Changing it changes which window opens.
            _documentManager.ShowToolWindow( "8F08639B-3C0E-4fa0-8E39-C42A03014CFA" );
        }

        /// <summary>
        /// Determines if the OnExecute behavior will fire when clicked.  Used to enable or disable the button.
        /// </summary>
        /// <param name="obj">This can be used to pass additional objects to the property. This is left as object to allow for different implementations.</param>
        /// <returns>Returns true if the OnExecute behavior should fire, false otherwise.</returns>
        protected override bool CanExecute( object obj )
        {
            // The item is always enabled, with no dependence on document or project state.
            return true;
        }
    }
}
