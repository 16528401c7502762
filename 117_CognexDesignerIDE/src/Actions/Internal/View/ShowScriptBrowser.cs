/*
 * Menu action exported through MEF as an IMenuAction; running it asks the document manager to open
 * the script browser tool window, and it is always executable.
 */
using System.Composition;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.IDE.Actions.Internal.View
{
    [Export(typeof(IMenuAction))]
    internal class ShowScriptBrowser : MenuActionBase
    {
        private readonly IDocumentManager _documentManager;

        /// <inheritdoc /> 
        protected override void OnExecute(object obj)
        {
            // This string must equal ScriptBrowserToolWindow.ToolName, the name that window is
            // exported under.
            _documentManager.ShowToolWindow("ScriptBrowserToolWindow");
        }

        /// <inheritdoc /> 
        protected override bool CanExecute(object obj) => true;
    }
}
