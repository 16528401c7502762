using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using System.Composition;

namespace Cognex.Designer.Scripting.IDE.Actions
{
    /// <summary>
    /// The entry in the main menu to show the script browser.
    /// </summary>
    [Export(typeof(IMenuAction))]
    public class ShowScriptBrowserAction : MenuActionBase
    {
        #region constants

        /// <summary>
        /// Key passed to the document manager to locate the tool window; it is a fixed string,
        /// independent of the localized caption.
        /// </summary>
        private const string mScriptsToolWindowPath = @"Scripts\Browser";

        #endregion constants
        #region members

        private readonly IDocumentManager mDocumentManager;

        #endregion members
        #region constructors

        /// <summary>
        /// initializes a new instance of class <see cref="ShowScriptBrowserAction"/>.
        /// </summary>
        /// <param name="documentManager"></param>
        [ImportingConstructor]
        public ShowScriptBrowserAction(IDocumentManager documentManager)
        {
            ActionType = ActionType.MenuItem; // 117's ActionType has no Command: a menu entry
            // Caption, menu path and tooltip all use the same Scripts resource.
            Path = Cognex.Designer.IDE.Properties.Resources.Scripts;
            DisplayName = Cognex.Designer.IDE.Properties.Resources.Scripts;
            ToolTip = Cognex.Designer.IDE.Properties.Resources.Scripts;
            // Fixed ordering value among menu entries.
            Position = 1.1;
            // Showing the browser leaves focus where it was rather than moving it to the current
            // document.
            FocusOnCurrentDocument = false;

            mDocumentManager = documentManager;
        }

        #endregion constructors
        #region methods

        /// <summary>
        /// The hook to supply a implementation of this action.
        /// </summary>
        /// <param name="obj"></param>
        protected override void OnExecute(object obj)
        {
            mDocumentManager.ShowToolWindow(mScriptsToolWindowPath);
        }

        /// <summary>
        /// Always enabled, whatever the argument or application state.
        /// </summary>
        protected override bool CanExecute(object obj)
        {
            return true;
        }

        #endregion methods
    }
}
