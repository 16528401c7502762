/*
 * Registers a View entry with an empty Path, Position 0.3 and an OnExecute that does nothing.
 * CanExecute returns true, so the entry is always enabled.
 */
using Cognex.Designer.IDE.MainMenu;
using System.Composition;

namespace Cognex.Designer.IDE.Actions.Internal.View
{
    [Export(typeof(IMenuAction))]
    class ViewMenuAction : MenuActionBase
    {
        public ViewMenuAction()
        {
            DisplayName = Properties.Resources._View;
            Path = "";
            ActionType = ActionType.MenuItem;
            Position = 0.3;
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
