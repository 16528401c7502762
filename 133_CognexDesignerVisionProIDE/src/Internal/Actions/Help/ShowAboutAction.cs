/*
 * Shows an About dialog for the running system, built from injected system information and
 * telemetry properties; the dialog's data context is set to a new view model before the window is
 * shown centered.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Internal.Telemetry;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.VisionPro.IDE.Internal.ViewModels;
using Cognex.Designer.VisionPro.IDE.Internal.Views;
using System.Composition;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Help
{
	// The namespace Cognex.Designer.Resources would take the name Resources before the file's usings.
	using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;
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
			// The menu text is formatted once, here, with the system name; nothing in this class
			// recomputes it later.
			base.DisplayName = string.Format(Resources._About0, _systemInformation.Name);
			base.Path = "Help\\About";
			base.ActionType = ActionType.MenuItem;
			base.Position = 2.1;
		}

		protected override bool CanExecute(object obj)
		{
			return true;
		}

		protected override void OnExecute(object obj)
		{
			// A new window and view model are created on each run, so no window state is kept from
			// one opening of the dialog to the next.
			AboutWindow aboutWindow = new AboutWindow();
			((System.Windows.FrameworkElement)aboutWindow).DataContext = new AboutViewModel(_systemInformation, _telemetryProperties);
			WindowManager.ShowCenteredDialog(aboutWindow);
		}
	}
}
