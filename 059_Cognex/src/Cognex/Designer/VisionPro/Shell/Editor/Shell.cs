/*
 * Static slot for the app service, set at startup and read at shutdown.
 */
using System.Windows;
using Cognex.Explorer.Common.AppServices;

namespace Cognex.Designer.VisionPro.Shell.Editor
{
	public static class Shell
	{
		public static IAppService AppHost { get; set; }
	}
}
