/*
 * Gives the project-or-jobs browsing window a static helper that runs the same runtime
 * initialization call as the other windows.
 */
using System.Runtime.CompilerServices;
using System.Windows.Markup;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Launcher.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
	public partial class BrowseProjectOrJobsWindow : BaseViewModelWindow, IViewFor<BrowseProjectOrJobsViewModel>, IComponentConnector
	{
		/// <summary>
		/// Has no arguments and returns nothing, so it only forwards to the shared initialization
		/// call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime()
		{
			puB12jyefpQ9jugtot.fjdX95jareGeew8UlP.Hf770fczIGdkI();
		}
	}
}
