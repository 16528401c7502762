/*
 * Adds a Performance Profiler menu item, exported for composition, that opens the profiler
 * settings window. It is enabled only in Program mode. Each run builds a new settings view model
 * from the injected folders, register, launcher, project settings and window manager. It sets that
 * view model as the data context of a new ProfilerWindow and asks the window manager to show the
 * window centered.
 */
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler;
using Cognex.Designer.VisionPro.IDE.Properties;
using System.Composition;
using Register = Cognex.Designer.Core.Internal.IRegister;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Tools
{
    // The namespace Cognex.Designer.Resources would take the name Resources before the file's usings.
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;
    [Export(typeof(IMenuAction))]
    internal class PerformanceProfilerAction : MenuActionBase
    {
        private readonly IApplicationFolders applicationFolders;
        private readonly Core.IGeneralProjectSettings generalProjectSettings;
        private readonly IDevEnvModeProvider modeProvider;
        private readonly IProfilerLauncher profilerLauncher;
        /// <summary>
        /// Register is a file-level alias for the internal IRegister interface.
        /// </summary>
        private readonly Register register;
        private readonly IWindowManager windowManager;

        [ImportingConstructor]
        public PerformanceProfilerAction(IDevEnvModeProvider modeProvider, Register register, IWindowManager windowManager,
            IApplicationFolders applicationFolders, Core.IGeneralProjectSettings generalProjectSettings,
            IProfilerLauncher profilerLauncher)
        {
            this.modeProvider = modeProvider;
            this.register = register;
            this.windowManager = windowManager;
            this.applicationFolders = applicationFolders;
            this.generalProjectSettings = generalProjectSettings;
            this.profilerLauncher = profilerLauncher;

            DisplayName = Resources.Profiler;
            ToolTip = Resources.OpenThePerformanceProfiler;
            Path = "Main/Tools/Performance";
            ActionType = ActionType.MenuItem;
            Position = 0.2;
        }

        protected override bool CanExecute(object obj)
        {
            return modeProvider.Mode == DevEnvMode.Program;
        }

        protected override void OnExecute(object obj)
        {
            // A fresh view model per run means nothing edited in an earlier window is kept here;
            // only the injected services are shared between runs.
            var viewModel = new PerformanceProfilerSettingsViewModel(applicationFolders, register,
                profilerLauncher, generalProjectSettings, windowManager);

            // The window receives its data only through DataContext, so its bindings resolve
            // against this view model.
            var window = new ProfilerWindow
            {
                DataContext = viewModel
            };
            windowManager.ShowCenteredDialog(window);
        }
    }
}
