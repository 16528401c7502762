/*
 * Adds View > Toolbox, which shows the ToolboxPanel tool window named by the WindowText of its
 * all-scope descriptor. CanExecute returns true, so the item works in every DevEnvMode.
 */
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.IDE.Properties;
using System.Composition;

namespace Cognex.Designer.IDE.Actions.Internal.View
{
    [Export(typeof(IMenuAction))]
    class ShowToolboxAction : MenuActionBase
    {
        readonly IDocumentManager documentManager;

        [ImportingConstructor]
        public ShowToolboxAction(IDocumentManager documentManager)
        {
            this.documentManager = documentManager;

            DisplayName = Resources._Toolbox;
            Path = "View";
            ActionType = ActionType.MenuItem;
            ToolTip = Resources.Toolbox;
            // Position 0.3 places it below the Tags item, which has 1, in the View path.
            Position = 0.3;
        }

        protected override void OnExecute(object obj)
        {
            // ShowToolWindow takes the window's text, the same key ProjectVerifyAction uses to
            // look up its window.
            documentManager.ShowToolWindow(ToolboxPanel.ToolWindowDescScopeAll.WindowText);
        }

        protected override bool CanExecute(object obj)
        {
            return true;
        }
    }
}
