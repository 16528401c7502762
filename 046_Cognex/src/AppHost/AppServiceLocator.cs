/*
 * Holds one process-wide IAppService that SetAppService stores and GetAppService hands back, so
 * other classes can resolve services through it.
 */
using Cognex.Explorer.Common.AppServices;

namespace AppHost
{
	internal static class AppServiceLocator
	{
		/// <summary>
		/// Returns null until SetAppService has been called.
		/// </summary>
		public static IAppService GetAppService()
		{
			return AppServiceLocator.appService;
		}

		public static void SetAppService(IAppService appService)
		{
			AppServiceLocator.appService = appService;
		}

		private static IAppService appService;
	}
}
