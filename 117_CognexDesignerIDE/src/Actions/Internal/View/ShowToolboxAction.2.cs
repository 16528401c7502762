namespace Cognex.Designer.IDE.Actions.Internal.View
{
    using System.Composition;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.MainMenu;

    /// <summary>
    /// The ShowToolboxAction class will show the toolbox tool window,
    /// when the user clicks the toolbox submenu item in the View menu.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class ShowToolboxAction : MenuActionBase
    {
        /// <summary>
        /// Holds the Document Manager Instance
        /// </summary>
        private readonly IDocumentManager documentManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShowToolboxAction"/> class.
        /// </summary>
        /// <param name="documentManager">The Document Manager Instance.</param>
        [ImportingConstructor]
        public ShowToolboxAction(IDocumentManager documentManager)
        {
            this.documentManager = documentManager;
        }

        /// <summary>
        /// Handles the OnExecute event of the command control on UI click.
        /// This will show the Toolbox tool window.
        /// </summary>
        /// <param name="obj">Command parameters passed in from UI control.</param>
        protected override void OnExecute(object obj)
        {
            // The string key must match the name the toolbox window is registered under. This
            // class's constructor sets documentManager; the menu properties keep their
            // defaults.
            this.documentManager.ShowToolWindow("ToolWindow_ToolBox");
        }

        /// <summary>
        /// Checks if the action can be executed
        /// </summary>
        /// <param name="obj">Command parameters passed in from UI control.</param>
        /// <returns>True or False</returns>
        protected override bool CanExecute(object obj)
        {
            // Toolbox is always enabled and does not depend on the current document or mode.
            return true;
        }
    }
}
