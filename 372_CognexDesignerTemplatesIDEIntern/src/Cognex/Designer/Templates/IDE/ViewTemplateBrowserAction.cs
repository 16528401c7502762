namespace Cognex.Designer.Templates.IDE
{
    using Resources = Cognex.Designer.Templates.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    using System.Composition;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.MainMenu;
    using Cognex.Designer.Templates.IDE.Properties;

    /// <summary>
    /// Represents the ViewTemplateBrowserAction
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class ViewTemplateBrowserAction : MenuActionBase
    {
        /// <summary>
        /// Instance of the document manager injected with Mef.
        /// </summary>
        private readonly IDocumentManager documentManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewTemplateBrowserAction"/> class.
        /// </summary>
        [ImportingConstructor]
        public ViewTemplateBrowserAction(IDocumentManager documentManager)
        {
            // Running this action does not move focus back to the current document.
            this.FocusOnCurrentDocument = false;
            this.DisplayName = Resources.Te_mplates;
            this.Path = StandardPaths.View;
            // Position sets the order of this entry among the items under the View menu path.
            this.Position = 1;
            this.ActionType = ActionType.Button;
            this.ToolTip = Resources.Templates;
            // The 16 requests the small image size for the menu entry.
            this.Image = AssemblyResourceLoader.GetImage("images/dock_template24.png", 16);
            this.documentManager = documentManager;
        }

        /// <summary>
        /// Executes the specified obj.
        /// </summary>
        /// <param name="obj">The obj.</param>
        protected override void OnExecute(object obj)
        {
            // Opens or brings forward the template browser tool window through the injected
            // document manager.
            this.documentManager.ShowToolWindow(SystemElements.ToolWindows.DataModel.TemplateBrowserId);
        }

        /// <summary>
        /// Determines whether this instance can execute the specified obj.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>
        /// <c>true</c> if this instance can execute the specified obj; otherwise, <c>false</c>.
        /// </returns>
        protected override bool CanExecute(object obj)
        {
            // Always enabled; there is no state to check.
            return true;
        }
    }
}
