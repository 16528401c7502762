/*
 * Adds View > Tags, which shows the TagBrowserPanel tool window through the WindowText of its
 * all-scope descriptor. CanExecute always returns true, so unlike the Tools and Project items it
 * does not depend on DevEnvMode.
 */
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using System.Composition;

namespace Cognex.Designer.IDE.Actions.Internal.View
{
    [Export(typeof(IMenuAction))]
    public class ShowTagBrowserAction : MenuActionBase
    {
        readonly IDocumentManager documentManager;

        [ImportingConstructor]
        public ShowTagBrowserAction(IDocumentManager documentManager)
        {
            this.documentManager = documentManager;

            DisplayName = Properties.Resources.Ta_gs;
            Path = "View";
            ActionType = ActionType.MenuItem;
            ToolTip = Properties.Resources.Tags;
            // Position 1 is above ShowToolboxAction's 0.3 in the same View path.
            Position = 1;
        }

        protected override void OnExecute(object obj)
        {
            documentManager.ShowToolWindow(TagBrowserPanel.ToolWindowDescScopeAll.WindowText);
        }

        protected override bool CanExecute(object obj)
        {
            return true;
        }
    }
}
