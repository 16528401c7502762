namespace Cognex.Designer.IDE.Actions.Internal.View
{
    using System.Composition;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.MainMenu;

    /// <summary>
    /// The ShowTagBrowserAction class will show the Tag Browser tool window,
    /// when the user clicks the Tags submenu item in the View menu.
    /// </summary>
    [Export(typeof(IMenuAction))]
    public class ShowTagBrowserAction : MenuActionBase
    {
        /// <summary>
        /// Holds the Document Manager Instance
        /// </summary>
        private readonly IDocumentManager documentManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShowTagBrowserAction" /> class.
        /// Constructor.
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        [ImportingConstructor]
        public ShowTagBrowserAction(IDocumentManager documentManager)
        {
            // The path has to match the View menu's own path exactly, or the entry does not appear
            // under View.
            this.ActionType = ActionType.MenuItem;
            this.Path = @"Menu.View";
            this.DisplayName = Properties.Resources.Ta_gs;
            this.ToolTip = Properties.Resources.Tags;
            // At 1, this is the largest Position among the View entries shown, so Tags sorts after
            // Explorer (0.1) through Output (0.5).
            this.Position = 1;
            // Showing the tool window should not take focus back to the current document.
            this.FocusOnCurrentDocument = false;

            this.documentManager = documentManager;
        }

        /// <summary>
        /// Handles the OnExecute event of the command control on UI click.
        /// This will show the Tag Browser tool window.
        /// </summary>
        /// <param name="obj">Command parameters passed in from UI control.</param>
        protected override void OnExecute(object obj)
        {
            // The window is identified by this string key; it must match the name the tool window
            // is registered under, or nothing is shown.
            this.documentManager.ShowToolWindow("ToolWindow_Tag_Browser");
        }

        /// <summary>
        /// Determines whether this instance can execute this command.
        /// This is an override of IAction.
        /// </summary>
        /// <param name="obj">Parameter from UI.</param>
        /// <returns>If the object can be executed or not.</returns>
        protected override bool CanExecute(object obj)
        {
            // Tags is always enabled, even when no document is open.
            return true;
        }
    }
}
