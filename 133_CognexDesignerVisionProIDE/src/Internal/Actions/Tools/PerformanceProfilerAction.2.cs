/*
 * Adds a Tools action, enabled only in Designer mode, that opens the profiler settings dialog with
 * a view model built from the application folders, register, profiler launcher, project settings
 * and window manager.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler;
using Cognex.Designer.VisionPro.IDE.Properties;
using System.Composition;
using System.Windows;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Tools
{
    [Export(typeof(IMenuAction))]
    internal class PerformanceProfilerAction : MenuActionBase
    {
        private readonly IApplicationFolders _applicationFolders;
        private readonly IGeneralProjectSettings _generalProjectSettings;
        private readonly IDevEnvModeProvider _modeProvider;
        private readonly IProfilerLauncher _profilerLauncher;
        private readonly IRegister _register;
        private readonly IWindowManager _windowManager;

        protected override bool CanExecute(object obj)
        {
            // Same Designer-mode rule as the Deploy action.
            return _modeProvider.Mode == DevEnvMode.Designer;
        }

        protected override void OnExecute(object obj)
        {
            // A new view model and window are created per click; the window manager goes to the
            // view model and is also used here to show the dialog.
            var viewModel = new PerformanceProfilerSettingsViewModel(_applicationFolders, _register, _profilerLauncher,
                _generalProjectSettings, _windowManager);
            var window = new ProfilerWindow
            {
                DataContext = viewModel
            };

            _windowManager.ShowCenteredDialog(window);
        }
    }
}
