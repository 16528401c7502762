namespace Cognex.Designer.IDE.Actions.Internal.View
{
    using System.Composition;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.MainMenu;

    /// <summary>
    /// The ShowPropertiesAction class will show the Properties tool window,
    /// when the user clicks the Properties submenu item in the View menu.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class ShowPropertiesAction : MenuActionBase
    {
        /// <summary>
        /// Holds the Document Manager Instance
        /// </summary>
        private readonly IDocumentManager documentManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShowPropertiesAction" /> class.
        /// Constructor.
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        [ImportingConstructor]
        public ShowPropertiesAction(IDocumentManager documentManager)
        {
            // The path "Menu.View" places Properties under the View menu.
            this.ActionType = ActionType.MenuItem;
            this.Path = @"Menu.View";
            this.DisplayName = Properties.Resources._Properties;
            this.ToolTip = Properties.Resources.Properties;
            // At 0.2, Properties comes after Explorer (0.1) and before Errors (0.4).
            this.Position = 0.2;
            // Showing the Properties window should not move focus back to the current document.
            this.FocusOnCurrentDocument = false;
            this.documentManager = documentManager;
        }

        /// <summary>
        /// Handles the OnExecute event of the command control on UI click.
        /// This will show the Properties tool window.
        /// </summary>
        /// <param name="obj">Command parameters passed in from UI control.</param>
        protected override void OnExecute(object obj)
        {
            // show the Properties docking window.
            this.documentManager.ShowToolWindow("ToolWindow_Properties");
        }

        /// <summary>
        /// Determines whether this instance can execute this command.
        /// This is an override of IAction.
        /// </summary>
        /// <param name="obj">Parameter from UI.</param>
        /// <returns>If the object can be executed or not.</returns>
        protected override bool CanExecute(object obj)
        {
            // Properties is always enabled and does not depend on the current document or mode.
            return true;
        }
    }
}
