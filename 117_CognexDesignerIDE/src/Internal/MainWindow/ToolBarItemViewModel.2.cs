/*
 * Toolbar entry built around a menu action that exposes Execute and ToolTip for binding. Both
 * properties have private setters, so code outside the class can only read them. The constructor
 * only keeps a reference to the action it is given.
 */
using System.Windows.Input;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.IDE.Internal.MainWindow
{
    /// <summary>
    /// Facade to obscure the target menu action 
    /// </summary>
    internal class ToolBarItemViewModel
    {
        private readonly IMenuAction _action;
        private ICommand _execute;
        private string _toolTip;

        public ToolBarItemViewModel(IMenuAction action)
        {
            _action = action;
        }

        public ICommand Execute
        {
            get
            {
                return _execute;
            }
            private set
            {
                _execute = value;
            }
        }

        public string ToolTip
        {
            get
            {
                return _toolTip;
            }
            private set
            {
                _toolTip = value;
            }
        }
    }
}
