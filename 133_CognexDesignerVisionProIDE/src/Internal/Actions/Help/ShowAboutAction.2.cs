/*
 * Adds an About entry to the Help menu that opens an About dialog whose view model receives the
 * imported system information and telemetry properties.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Internal.Telemetry;
using Cognex.Designer.VisionPro.IDE.Internal.ViewModels;
using Cognex.Designer.VisionPro.IDE.Internal.Views;
using Cognex.Designer.VisionPro.IDE.Properties;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Help
{
    [Export(typeof(IMenuAction))]
    internal class ShowAboutAction : MenuActionBase
    {
        private readonly ISystemInformation _systemInformation;
        private readonly ITelemetryProperties _telemetryProperties;

        [ImportingConstructor]
        public ShowAboutAction(ISystemInformation systemInformation, ITelemetryProperties telemetryProperties)
        {
            _systemInformation = systemInformation;
            _telemetryProperties = telemetryProperties;

            // The product name is read once here, so the menu caption does not follow later
            // changes to it.
            DisplayName = string.Format(Resources._About0, systemInformation.Name);
            Path = "MainMenu/HelpMenu/AboutGroup";
            ActionType = ActionType.Separator;
            Position = 2.1;
        }

        protected override bool CanExecute(object obj)
        {
            return true;
        }

        protected override void OnExecute(object obj)
        {
            // A new window and view model are built on each click, so no state carries over
            // between openings.
            var window = new AboutWindow
            {
                DataContext = new AboutViewModel(_systemInformation, _telemetryProperties)
            };
            // Uses the static WindowManager helper rather than an injected instance.
            WindowManager.ShowCenteredDialog(window);
        }
    }
}
