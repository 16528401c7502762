using System.Windows.Controls;
using Cognex.Designer.IDE.Documents.Internal;
using Cognex.Designer.IDE.MainMenu.Internal;
using Cognex.ServiceLocator;
using Xceed.Wpf.AvalonDock;

namespace Cognex.Designer.IDE.Internal
{
    /// <summary>
    /// The IDE's main view, which the host application puts into its window once the services have
    /// started: the main tool bar tray above the docking area of the documents and tool windows.
    /// The docking area is handed to the view manager, which loads the layout of the current view
    /// and mode into it.
    /// </summary>
    public class DevEnvironment : UserControl
    {
        public DevEnvironment()
        {
            var dockingManager = new DockingManager { LayoutUpdateStrategy = new LayoutInitializer() };

            var panel = new DockPanel();
            DockPanel.SetDock(MainWindowUI.MainToolBarTray, Dock.Top);
            panel.Children.Add(MainWindowUI.MainToolBarTray);
            panel.Children.Add(dockingManager);
            Content = panel;

            Locator.Current.GetInstance<IDevEnvViewManager>().DockingManager = dockingManager;
        }
    }
}
