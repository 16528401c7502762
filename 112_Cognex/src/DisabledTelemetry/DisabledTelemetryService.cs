/*
 * Supplies the composition container's shared ITelemetryService with the do-nothing behavior of
 * NoOpTelemetryService, adding only a bootstrap call each time an instance is constructed.
 */
using Cognex.Designer.Core.Internal;
using System.Composition;

namespace DisabledTelemetry
{
	[Shared]
	[Export(typeof(ITelemetryService))]
	internal class DisabledTelemetryService : NoOpTelemetryService
	{
		private static DisabledTelemetryService instance;

		public DisabledTelemetryService()
		{
			DisabledTelemetryService.InitializeTelemetry();
		}

		internal static void InitializeTelemetry()
		{
			global::App.Startup.Bootstrapper.Initialize();
		}

		internal static bool IsInstanceNull()
		{
			return DisabledTelemetryService.instance == null;
		}

		internal static DisabledTelemetryService GetInstance()
		{
			return DisabledTelemetryService.instance;
		}
	}
}
