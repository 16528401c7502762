/*
 * Adds Tools > Options, which opens EnvironmentSettingsWindow as a centered dialog and passes the
 * string "global" to its constructor. The item is enabled only in DevEnvMode.DeviceMode.
 */
using System.Composition;
using System.Windows;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.Actions.Internal.Tools
{
    [Export(typeof(IMenuAction))]
    class ShowOptionsAction : MenuActionBase
    {
        readonly IDevEnvModeProvider modeProvider;

        [ImportingConstructor]
        public ShowOptionsAction(IDevEnvModeProvider modeProvider)
        {
            this.modeProvider = modeProvider;

            DisplayName = Resources._Options;
            Path = "Tools";
            ToolTip = Resources.Options;
            ActionType = ActionType.MenuItem;
            // Position 99 is far above the other Tools items here: Find and Replace at 0, and Find
            // and Search at 0.1.
            Position = 99;
        }

        protected override void OnExecute(object obj)
        {
            WindowManager.ShowCenteredDialog(new EnvironmentSettingsWindow("global"));
        }

        protected override bool CanExecute(object obj)
        {
            return modeProvider.Mode == DevEnvMode.DeviceMode;
        }
    }
}
