namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for IpLicensingWindow.xaml
    /// </summary>
    public partial class IpLicensingWindow : Mvvm.Wpf.BaseViewModelWindow, Mvvm.Wpf.Views.IViewFor<ViewModels.IpLicensingViewModel>
    {
    }
}
