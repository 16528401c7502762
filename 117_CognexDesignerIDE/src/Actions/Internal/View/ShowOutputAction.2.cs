namespace Cognex.Designer.IDE.Actions.Internal.View
{
    using System.Composition;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.MainMenu;

    /// <summary>
    /// The ShowOutputAction class will show the Output tool window,
    /// when the user clicks the Output submenu item in the View menu.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class ShowOutputAction : MenuActionBase
    {
        /// <summary>
        /// Holds the Document Manager Instance
        /// </summary>
        private readonly IDocumentManager documentManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShowOutputAction" /> class.
        /// Constructor.
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        [ImportingConstructor]
        public ShowOutputAction(IDocumentManager documentManager)
        {
            // The path "Menu.View" places Output under the View menu.
            this.ActionType = ActionType.MenuItem;
            this.Path = @"Menu.View";
            this.DisplayName = Cognex.Designer.IDE.Properties.Resources._Output;
            this.ToolTip = Cognex.Designer.IDE.Properties.Resources.Output;
            // At 0.5, Output comes after Errors (0.4) and before Tags (1).
            this.Position = 0.5;
            this.documentManager = documentManager;
            // Showing the tool window should not move focus back to the current document.
            this.FocusOnCurrentDocument = false;
        }

        /// <summary>
        /// Handles the OnExecute event of the command control on UI click.
        /// This will show the Output tool window.
        /// </summary>
        /// <param name="obj">Command parameters passed in from UI control.</param>
        protected override void OnExecute(object obj)
        {
            // show the Output docking window.
            this.documentManager.ShowToolWindow("ToolWindow_Output");
        }

        /// <summary>
        /// Determines whether this instance can execute this command.
        /// This is an override of IAction.
        /// </summary>
        /// <param name="obj">Parameter from UI.</param>
        /// <returns>
        /// If the object can be executed or not.
        /// </returns>
        protected override bool CanExecute(object obj)
        {
            // Output is always enabled and does not depend on the current document or mode.
            return true;
        }
    }
}
