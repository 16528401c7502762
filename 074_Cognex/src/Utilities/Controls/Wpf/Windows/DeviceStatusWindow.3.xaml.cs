namespace Cognex.Utilities.Controls.Wpf.Windows
{
    using System.Windows;
    using System.Windows.Controls;
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;
    using Cognex.Utilities.Controls.ViewModels;
    using Cognex.Launcher.Controls.ViewModels;

    /// <summary>
    /// Provides configuration to DeviceStatusWindow.xaml.
    /// </summary>
    public partial class DeviceStatusWindow : BaseViewModelWindow, IViewFor<DeviceStatusViewModel>
    {
    }
}
