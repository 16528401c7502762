namespace Cognex.Utilities.Controls.Wpf.Windows
{
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;
    using Cognex.Utilities.Controls.ViewModels;

    /// <summary>
    /// Interaction logic for DeviceStatusWindow.
    /// </summary>
    public partial class DeviceStatusWindow : BaseViewModelWindow, IViewFor<DeviceStatusViewModel>
    {
    }
}
