namespace Cognex.Designer.IDE.Actions.Internal.View
{
    using System.Composition;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.MainMenu;

    /// <summary>
    /// The ShowExplorerAction class will show the Explorer tool window,
    /// when the user clicks the Explorer submenu item in the View menu.
    /// </summary>
    [Export(typeof(IMenuAction))]
    public class ShowExplorerAction : MenuActionBase
    {
        /// <summary>
        /// Holds the Document Manager Instance
        /// </summary>
        private readonly IDocumentManager documentManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShowExplorerAction" /> class.
        /// Constructor.
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        [ImportingConstructor]
        public ShowExplorerAction(IDocumentManager documentManager)
        {
            // The path "Menu.View" places Explorer under the View menu.
            this.ActionType = ActionType.MenuItem;
            this.Path = "Menu.View";
            this.DisplayName = Cognex.Designer.IDE.Properties.Resources.Project_Explorer;
            this.ToolTip = Cognex.Designer.IDE.Properties.Resources.ProjectExplorer;
            // At 0.1, Explorer has the smallest Position shown, so it is listed first in the View
            // menu.
            this.Position = 0.1;
            // Showing the Explorer should not move focus back to the current document.
            this.FocusOnCurrentDocument = false;
            this.documentManager = documentManager;
        }

        /// <summary>
        /// Handles the OnExecute event of the command control on UI click.
        /// This will show the Explorer tool window.
        /// </summary>
        /// <param name="obj">Command parameters passed in from UI control.</param>
        protected override void OnExecute(object obj)
        {
            // show the Explorer docking window.
            this.documentManager.ShowToolWindow("ToolWindow_Explorer");
        }

        /// <summary>
        /// Determines whether this instance can execute this command.
        /// This is an override of IAction.
        /// </summary>
        /// <param name="obj">Parameter from UI.</param>
        /// <returns>If the object can be executed or not.</returns>
        protected override bool CanExecute(object obj)
        {
            // Explorer is always enabled and does not depend on the current document or mode.
            return true;
        }
    }
}
