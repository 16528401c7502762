namespace Cognex.Utilities.Controls.Wpf.Windows
{
	using Cognex.Mvvm.Wpf;
	using Cognex.Mvvm.Wpf.Views;
	using Cognex.Utilities.Controls.ViewModels;

	/// <summary>
	/// Interaction logic for ConfigureCameraResolution.xaml
	/// </summary>
	public partial class ConfigureCameraResolution : BaseViewModelWindow, IViewFor<ConfigureMultipleCamerasResolutionViewModel>
	{
	}
}
