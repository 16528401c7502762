/*
 * Registers a Tools entry with an empty Path and an OnExecute that does nothing. The Tools items
 * in these files set Path to "Tools".
 */
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.IDE.Properties;
using System.Composition;

namespace Cognex.Designer.IDE.Actions.Internal.Tools
{
    [Export(typeof(IMenuAction))]
    class ToolsMenuAction : MenuActionBase
    {
        public ToolsMenuAction()
        {
            DisplayName = Resources._Tools;
            Path = "";
            ActionType = ActionType.MenuItem;
            Position = 0.5;
        }

        protected override void OnExecute(object obj)
        {
        }

        protected override bool CanExecute(object obj)
        {
            return true;
        }
    }
}
