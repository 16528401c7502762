/*
 * Runs by showing the WatchListPanel tool window through the WindowText of its all-scope
 * descriptor. CanExecute returns true, so the item is enabled in every mode.
 */
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using System.Composition;

namespace Cognex.Designer.IDE.Actions.Internal.Tools
{
    [Export(typeof(IMenuAction))]
    public class ShowWatchListAction : MenuActionBase
    {
        readonly IDocumentManager documentManager;

        protected override void OnExecute(object obj)
        {
            documentManager.ShowToolWindow(WatchListPanel.ToolWindowDescScopeAll.WindowText);
        }

        protected override bool CanExecute(object obj)
        {
            return true;
        }
    }
}
