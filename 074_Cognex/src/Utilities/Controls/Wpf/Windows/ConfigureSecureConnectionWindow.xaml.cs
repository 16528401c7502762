using Cognex.Mvvm.Wpf;
using Cognex.Utilities.Controls.ViewModels;


namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for ConfigureSecureConnectionWindow.xaml
    /// </summary>
    public partial class ConfigureSecureConnectionWindow : global::Cognex.Mvvm.Wpf.BaseViewModelWindow,
        global::Cognex.Mvvm.Wpf.Views.IViewFor<ConfigureSecureConnectionViewModel>
    {
    }
}
