using System;

namespace Cognex.Designer.IDE.Internal.MainWindow
{
    /// <summary>
    /// Builds the main menu and the toolbar from the available menu actions.
    /// </summary>
    public interface IMenuViewModelProvider
    {
        IMenuItemViewModel RootMenu { get; }

        IMenuItemViewModel RootToolBar { get; }

        /// <summary>
        /// Raised after the toolbars have been rebuilt.
        /// </summary>
        event EventHandler ToolBarsRefreshed;
    }
}
