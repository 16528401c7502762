/*
 * Adds Tools > Search, which asks the document manager to show the SearchPanel tool window named
 * by its descriptor's WindowText. The item is enabled only in DevEnvMode.DeviceMode.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.IDE.Properties;
using System.Composition;

namespace Cognex.Designer.IDE.Actions.Internal.Tools
{
    [Export(typeof(IMenuAction))]
    public class ShowSearchAction : MenuActionBase
    {
        readonly IDevEnvModeProvider modeProvider;
        readonly IDocumentManager documentManager;

        [ImportingConstructor]
        public ShowSearchAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
        {
            this.modeProvider = modeProvider;
            this.documentManager = documentManager;
            DisplayName = Resources._Search;
            Path = "Tools";
            ToolTip = Resources.Search;
            ActionType = ActionType.MenuItem;
            Position = 0.1;
            // This item shares Position 0.1 with Find, and it is the only action in these files
            // that sets PutSeparatorAfterItem.
            PutSeparatorAfterItem = true;
        }

        protected override void OnExecute(object obj)
        {
            // Unlike ProjectVerifyAction, this neither fetches the window nor calls into it; it
            // only shows it.
            documentManager.ShowToolWindow(SearchPanel.ToolWindowDescriptor.WindowText);
        }

        protected override bool CanExecute(object obj)
        {
            return modeProvider.Mode == DevEnvMode.DeviceMode;
        }
    }
}
