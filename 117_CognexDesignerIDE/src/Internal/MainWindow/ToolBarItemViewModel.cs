/*
 * Toolbar button model that keeps the menu action it was built from and exposes a command and
 * tooltip with private setters for binding.
 */
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.UI.Utils;
using System.Windows.Input;

namespace Cognex.Designer.IDE.Internal.MainWindow
{
    internal class ToolBarItemViewModel
    {
        private readonly IMenuAction action;

        public ToolBarItemViewModel(IMenuAction action)
        {
            this.action = action;
        }

        public ICommand Execute { get; private set; }

        public string ToolTip { get; private set; }
    }
}
