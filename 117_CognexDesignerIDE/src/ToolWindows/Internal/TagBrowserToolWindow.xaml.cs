/*
 * Hosts a tag browser in a tool window and keeps it in step with the IDE. The window is disabled
 * while the environment is in simulation mode, and the browser's text box gets focus once the
 * browser has loaded. When the user view mode changes, the custom filter from the tool window
 * config is applied to the browser again.
 */
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controllers;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.IODevices;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.IDE.ToolWindows.Configuration;
using Cognex.Designer.IDE.ToolWindows.Internal.Extensibility;
using Cognex.Designer.IDE.Toolboxes.Controller;
using System.Composition;

namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    /// <summary>
    /// Interaction logic for TagBrowserToolWindow.xaml
    /// </summary>
    [ExportToolWindow(ToolWindowName = ToolName)]
    public partial class TagBrowserToolWindow
    {
        public const string ToolName = "TagBrowserToolWindow";

        private readonly IDevEnvViewManager _viewManager;
        private readonly ITagBrowserToolWindowConfig _tagBrowserToolWindowConfig;

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // Every mode other than Simulation enables the window again.
            IsEnabled = args.Mode != DevEnvMode.Simulation;
        }

        private void RegisterBrowser_OnLoaded(object sender, RoutedEventArgs e)
        {
            TagBrowser.SetTextboxToFocus();
        }

        private void OnUserViewModeChanged(object sender, UserViewModeChanged e)
        {
            // With no config the filter is set to null, which removes any custom filter.
            TagBrowser.CustomFilter = _tagBrowserToolWindowConfig?.CustomFilter;
        }
    }
}
