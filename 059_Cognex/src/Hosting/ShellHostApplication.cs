/*
 * Exported as the shared host application, this passes every constructor argument straight to the
 * IDE base class. When shutdown finishes, it asks the window host service to close the window.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.VisionPro.IDE.Internal;
using Cognex.Designer.VisionPro.IDE.Internal.Upgrader;
using Cognex.Designer.VisionPro.Shell.Editor;
using Cognex.Explorer.Common.AppServices;

namespace Hosting
{
	[Export(typeof(IHostApplication))]
	[Shared]
	internal class ShellHostApplication : IdeHostApplicationBase
	{
		[ImportingConstructor]
		public ShellHostApplication(IApplicationServiceController applicationServiceController, IStartupInfo startupInfo, IRegister register, ExperimentalSettings experimentalSettings, IProjectUpgradeService upgradeService) : base(applicationServiceController, startupInfo, register, experimentalSettings, upgradeService)
		{
		}

		protected override void OnShutdownComplete()
		{
			// Relies on VProDevEnvControl.OnStarted having set Shell.AppHost before shutdown
			// completes.
			Cognex.Designer.VisionPro.Shell.Editor.Shell.AppHost.GetService<IWindowHostService>().RequestClose(true);
		}
	}
}
