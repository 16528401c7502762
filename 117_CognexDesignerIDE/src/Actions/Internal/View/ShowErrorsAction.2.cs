namespace Cognex.Designer.IDE.Actions.Internal.View
{
    using System.Composition;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.MainMenu;

    /// <summary>
    /// The ShowErrorsAction class will show the Error List tool window,
    /// when the user clicks the Errors submenu item in the View menu.
    /// </summary>
    [Export(typeof(IMenuAction))]
    public class ShowErrorsAction : MenuActionBase
    {
        /// <summary>
        /// Holds the Document Manager Instance
        /// </summary>
        private readonly IDocumentManager documentManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShowErrorsAction" /> class.
        /// Constructor.
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        [ImportingConstructor]
        public ShowErrorsAction(IDocumentManager documentManager)
        {
            // The path "Menu.View" places Errors under the View menu.
            this.ActionType = ActionType.MenuItem;
            this.Path = "Menu.View";
            this.DisplayName = Cognex.Designer.IDE.Properties.Resources.E_rrors;
            this.ToolTip = Cognex.Designer.IDE.Properties.Resources.Errors;
            // At 0.4, Errors comes after Properties (0.2) and before Output (0.5).
            this.Position = 0.4;
            this.documentManager = documentManager;
            // Showing the Error List should not move focus back to the current document.
            this.FocusOnCurrentDocument = false;
        }

        /// <summary>
        /// Handles the OnExecute event of the command control on UI click.
        /// This will show the Error List tool window.
        /// </summary>
        /// <param name="obj">Command parameters passed in from UI control.</param>
        protected override void OnExecute(object obj)
        {
            // show the Errors docking window.
            this.documentManager.ShowToolWindow("ToolWindow_Errors");
        }

        /// <summary>
        /// Determines whether this instance can execute this command.
        /// This is an override of IAction.
        /// </summary>
        /// <param name="obj">Parameter from UI.</param>
        /// <returns>If the object can be executed or not.</returns>
        protected override bool CanExecute(object obj)
        {
            // Errors is always enabled and does not depend on the current document or mode.
            return true;
        }
    }
}
