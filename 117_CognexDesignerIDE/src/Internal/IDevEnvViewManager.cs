using System;
using Xceed.Wpf.AvalonDock;

namespace Cognex.Designer.IDE.Internal
{
    /// <summary>
    /// Keeps the IDE's current user view (layout) and switches between views.
    /// </summary>
    public interface IDevEnvViewManager
    {
        event EventHandler<UserViewModeChanged> ViewModeChanged;

        event EventHandler ToolbarsChanged;

        IUserView CurrentView { get; }

        void ChangeView(IUserView layoutMode);

        /// <summary>The docking area of the main view, into which the views' layouts are loaded.</summary>
        DockingManager DockingManager { get; set; }
    }
}
