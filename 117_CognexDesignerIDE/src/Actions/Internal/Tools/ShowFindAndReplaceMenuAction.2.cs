namespace Cognex.Designer.IDE.Actions.Internal.Tools
{
    using System.Composition;
    using Cognex.Designer.IDE.Controls.FindAndReplace;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.MainMenu;
    using Cognex.Designer.Editor.Modes;

    /// <summary>
    /// Shows the Find and Replace tool for the current document.
    /// </summary>
    [Export(typeof(IMenuAction))]
    public class ShowFindAndReplaceMenuAction : MenuActionBase
    {
        /// <summary>
        /// The document manager.
        /// </summary>
        private readonly IDocumentManager documentManager;
        /// <summary>
        /// The mode provider limits the action to Design mode; see CanExecute.
        /// </summary>
        private readonly IDevEnvModeProvider modeProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShowFindAndReplaceMenuAction" /> class.
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        /// <param name="modeProvider">The development environment mode provider.</param>
        [ImportingConstructor]
        public ShowFindAndReplaceMenuAction(IDocumentManager documentManager, IDevEnvModeProvider modeProvider)
        {
            this.documentManager = documentManager;
            this.modeProvider = modeProvider;
            this.ActionType = ActionType.MenuItem;
            this.Path = "Menu.Tools";
            this.DisplayName = Properties.Resources._FindAndReplace;
            this.ToolTip = Properties.Resources.FindAndReplace;
            // At 0, Find and Replace comes before Find (0.1) in the Tools menu.
            this.Position = 0;
        }

        /// <summary>
        /// Executes the action.
        /// </summary>
        /// <param name="obj">The object.</param>
        protected override void OnExecute(object obj)
        {
            // The current document may be null or may not support find and replace; in either case
            // the action does nothing.
            var searchReplaceDocument = this.documentManager.CurrentDocument as ISearchReplacableDocument;
            if (searchReplaceDocument != null)
            {
                // The document opens its own find-and-replace tool, so the action holds no search
                // state.
                searchReplaceDocument.ShowFindAndReplace();
            }
        }

        /// <summary>
        /// Determines whether this instance can execute the action.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>whether or not this action can be executed.</returns>
        protected override bool CanExecute(object obj)
        {
            // The action is enabled only when the document supports find and replace and the
            // environment is in Design mode. OnExecute still checks the type, because it does not
            // test the mode again.
            return documentManager.CurrentDocument is ISearchReplacableDocument &&
                   modeProvider.Mode == DevEnvMode.Program;
        }
    }
}
