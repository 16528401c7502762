using System.Composition;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.IDE.Properties;

namespace Cognex.Designer.IDE.Actions.Internal.View
{
    /// <summary>
    /// Provides the behavior to view the Project Explorer Tool Window.
    /// </summary>
	[Export(typeof(IMenuAction))]
	public class ShowExplorerAction : MenuActionBase
	{
        private readonly IDocumentManager _documentManager;

        /// <summary>
        /// Default Constructor
        /// </summary>
        [ImportingConstructor]
        public ShowExplorerAction(IDocumentManager documentManager)
        {
            // Menu item
            DisplayName = Resources.Project_Explorer;
            Path = "View";
            ToolTip = Resources.ProjectExplorer;
            ActionType = ActionType.MenuItem;
            // This is the lowest Position among the View-menu actions here: Explorer 0.1,
            // Properties 0.2, Errors 0.4, Output 0.5. A value below 0.1 elsewhere would move this
            // item down.
            Position = 0.1;   //very top of the menu;

            _documentManager = documentManager;
        }

		/// <summary>
        /// Determines what happens when the Button generated from this implementation executes its on click behavior- providing an entry point to run application specific logic.
        /// </summary>
        /// <param name="obj">This can be used to pass additional objects to the on click behavior.  This is left as object to allow for different implementations.</param>
        protected override void OnExecute(object obj)
		{
            // This string is the identifier the document manager uses to find the tool window.
            // Changing it changes which window opens.
            _documentManager.ShowToolWindow("E9B59180-9736-49dc-BD06-F77748FA09BE");
		}

		/// <summary>
        /// Determines if the OnExecute behavior will fire when clicked.  Used to enable or disable the button.
        /// </summary>
        /// <param name="obj">This can be used to pass additional objects to the property. This is left as object to allow for different implementations.</param>
        /// <returns>Returns true if the OnExecute behavior should fire, false otherwise.</returns>
        protected override bool CanExecute(object obj)
		{
            // The item is always enabled, with no dependence on document or project state.
            return true;
		}
	}
}
