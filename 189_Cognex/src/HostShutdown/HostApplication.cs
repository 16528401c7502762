/*
 * Exports one shared IDE host application whose constructor hands its imported services to the
 * base class. After the base shutdown completes, it closes the main window unless that window is
 * already closing.
 */
using System.Composition;
using System.Windows;
using Cognex.Designer;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.VisionPro.IDE.Internal;
using Cognex.Designer.VisionPro.IDE.Internal.Upgrader;

namespace HostShutdown
{
	[Export(typeof(IHostApplication))]
	[Shared]
	internal class HostApplication : IdeHostApplicationBase
	{
		[ImportingConstructor]
		public HostApplication(IApplicationServiceController controller, IStartupInfo startupInfo, IRegister register, ExperimentalSettings experimentalSettings, IProjectUpgradeService projectUpgradeService)
			: base(controller, startupInfo, register, experimentalSettings, projectUpgradeService)
		{
		}

		protected override void OnShutdownComplete()
		{
			base.OnShutdownComplete();
			MainWindow mainWindow;
			if ((mainWindow = (Application.Current.MainWindow as MainWindow)) == null)
			{
				return;
			}
			// IsClosing is set before Close, so a later pass through here skips the close for a
			// window that is already marked.
			if (!mainWindow.IsClosing)
			{
				mainWindow.IsClosing = true;
				Application.Current.MainWindow.Close();
			}
		}
	}
}
