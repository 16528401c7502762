namespace Cognex.Designer.IDE.Actions.Internal.Tools
{
    using System.Composition;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.MainMenu;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Controls.FindAndReplace;

    /// <summary>
    /// Shows the Find tool for the current document.
    /// </summary>
    [Export(typeof(IMenuAction))]
    public class ShowFindMenuAction : MenuActionBase
    {
        /// <summary>
        /// The document manager.
        /// </summary>
        private readonly IDocumentManager documentManager;

        /// <summary>
        /// The mode provider limits Find to Design mode; see CanExecute.
        /// </summary>
        private readonly IDevEnvModeProvider modeProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShowFindMenuAction" /> class.
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        /// <param name="modeProvider">The development environment mode provider.</param>
        [ImportingConstructor]
        public ShowFindMenuAction(IDocumentManager documentManager, IDevEnvModeProvider modeProvider)
        {
            this.ActionType = ActionType.MenuItem;
            this.Path = "Menu.Tools";
            this.DisplayName = Properties.Resources._Find;
            this.ToolTip = Properties.Resources.Find;
            // At 0.1, Find comes just after Find and Replace (0) in the Tools menu.
            this.Position = 0.1;
            this.documentManager = documentManager;
            this.modeProvider = modeProvider;
        }

        /// <summary>
        /// Executes the action.
        /// </summary>
        /// <param name="obj">The object.</param>
        protected override void OnExecute(object obj)
        {
            // A document that supports only Find, and not replace, still qualifies here; a null or
            // unsupported document makes the action do nothing.
            var searchReplaceDocument = this.documentManager.CurrentDocument as ISearchableDocument;
            if (searchReplaceDocument != null)
            {
                // The document opens its own find tool, so the action holds no search state.
                searchReplaceDocument.ShowFind();
            }
        }

        /// <summary>
        /// Determines whether this instance can execute the action.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>whether or not this action can be executed.</returns>
        protected override bool CanExecute(object obj)
        {
            // The action is enabled only when the document is searchable and the environment is in
            // Design mode; in any other mode the entry is disabled.
            return this.documentManager.CurrentDocument is ISearchableDocument &&
                   modeProvider.Mode == DevEnvMode.Program;
        }
    }
}
