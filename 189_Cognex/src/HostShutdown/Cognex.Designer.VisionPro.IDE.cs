/*
 * Exported as the shared host application, it closes the main window once shutdown completes, but
 * only if that window is a MainWindow that isn't already closing.
 */
namespace HostShutdown
{
	using Cognex.Designer;
	using Cognex.Designer.Core;
	using Cognex.Designer.VisionPro.IDE;
	using Cognex.Designer.VisionPro.IDE.Internal;
	using System.Composition;
	using System.Runtime.CompilerServices;
	using System.Windows;
	[Export(typeof(IHostApplication)), Shared]
	internal class ShutdownHostApplication : IdeHostApplicationBase
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnShutdownComplete()
		{
			MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
			if (mainWindow == null || mainWindow.IsClosing)
			{
				return;
			}
			// The flag is set before Close so that a later call sees IsClosing and returns early
			// instead of closing the window again.
			mainWindow.IsClosing = true;
			Application.Current.MainWindow.Close();
		}
	}
}
