/*
 * Adds a Project > Settings item with an icon that opens a new ProjectSettingsWindow as a centered
 * dialog through WindowManager. CanExecute reads the imported IDevEnvModeProvider on each call, so
 * the item is enabled only while the mode is DevEnvMode.DeviceMode.
 */
using System;
using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.Actions.Internal.Project
{
    [Export(typeof(IMenuAction))]
    class ProjectSettingsAction : MenuActionBase
    {
        readonly IDevEnvModeProvider modeProvider;

        [ImportingConstructor]
        public ProjectSettingsAction(IDevEnvModeProvider modeProvider)
        {
            this.modeProvider = modeProvider;

            DisplayName = Resources.Settings;
            Path = "Project";
            ActionType = ActionType.MenuItem;
            Image = AssemblyResourceLoader.GetImage(new Uri("Icons/settings.png", UriKind.Relative));

            ToolTip = Resources.EditProjectOptions;
            // Position 3 is higher than Verify's 1 in the same Project path.
            Position = 3;
        }

        protected override void OnExecute(object obj)
        {
            // A new window instance is created on every run.
            WindowManager.ShowCenteredDialog(new ProjectSettingsWindow());
        }

        protected override bool CanExecute(object obj)
        {
            return modeProvider.Mode == DevEnvMode.DeviceMode;
        }
    }
}
