namespace Cognex.Utilities.Controls.Wpf.Windows
{
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;
    using Cognex.Utilities.Controls.ViewModels;
    using Cognex.Launcher.Controls.ViewModels;

    /// <summary>
    /// Interaction logic for NetworkWindow.xaml
    /// </summary>
    public partial class NetworkWindow : BaseViewModelWindow, IViewFor<NetworkViewModel>
    {
    }
}
