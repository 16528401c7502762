/*
 * Exports the shared host application shell. It passes its two controllers to HostApplicationBase,
 * and on close it shuts the base application down only if startup has completed. It then asks the
 * window host to close, passing true.
 */
using System.Composition;
using AppHost;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.InSight.IDE.Exports;
using Cognex.Designer.InSight.Multicam.IDE.Exports;
using Cognex.Designer.Remote;
using Cognex.Explorer.Common.AppServices;

namespace HostApplication
{
	[Export(typeof(IHostApplication))]
	[Shared]
	internal class HostApplicationShell : HostApplicationBase
	{
		[ImportingConstructor]
		public HostApplicationShell(IApplicationServiceController applicationServiceController, IRemoteConnectionServiceController remoteConnectionServiceController) : base(applicationServiceController, remoteConnectionServiceController)
		{
		}

		protected override void CloseApplication()
		{
			// Shutdown is skipped when startup never finished, but the window close request below
			// still runs.
			if (base.StartupCompleted)
			{
				base.Shutdown();
			}
			// Requires AppServiceLocator to have been set; this runs in both branches.
			AppServiceLocator.GetAppService().GetService<IWindowHostService>().RequestClose(true);
		}
	}
}
