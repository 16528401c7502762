namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for NetworkWindow.xaml
    /// </summary>
    public partial class NetworkWindow : Mvvm.Wpf.BaseViewModelWindow, Mvvm.Wpf.Views.IViewFor<ViewModels.NetworkViewModel>
    {
    }
}
