using Cognex.Utilities.Controls.ViewModels;
using Cognex.Mvvm.Wpf;
using Cognex.Utilities.Controls.Wpf;
using Cognex.Mvvm.Wpf.Views;
using System.Windows;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for ConfigureSecure.xaml
    /// </summary>
    public partial class ConfigureSecureConnectionWindow : BaseViewModelWindow,
        IViewFor<ConfigureSecureConnectionViewModel>
    {
    }
}
