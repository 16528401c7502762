/*
 * Refreshes the GigE camera list on demand by waiting for pending camera operations to finish,
 * then rebuilding the view and grid.
 */
using System.Threading.Tasks;
using System.Windows;
using Cognex.Extensions;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows;

public partial class ConfigureGigECameraWindow : BaseViewModelWindow, IViewFor<ConfigureGigECamerasViewModel>
{
	private async void OnRefreshClick(object sender, RoutedEventArgs e)
	{
		await base.ViewModel.Cameras.OperationsInProgressIndicator.AwaitStop();
		// Lets queued dispatcher work run before the view is refreshed.
		await Task.Yield();
		base.ViewModel.Cameras.View.Refresh();
		_gridControl.FastEdit();
	}
}
