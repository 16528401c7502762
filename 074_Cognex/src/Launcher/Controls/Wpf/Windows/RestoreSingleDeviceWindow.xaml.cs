using Cognex.Launcher.Controls.ViewModels;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;

namespace Cognex.Launcher.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for RestoreSingleDeviceWindow.xaml
    /// </summary>
    public partial class RestoreSingleDeviceWindow :
        BaseViewModelWindow, IViewFor<RestoreOneViewModel>
    {
    }
}
