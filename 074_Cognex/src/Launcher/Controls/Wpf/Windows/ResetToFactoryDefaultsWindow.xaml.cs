using Cognex.Launcher.Controls.ViewModels;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;

namespace Cognex.Launcher.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for ResetToFactoryDefaultsWindow.xaml
    /// </summary>
    public partial class ResetToFactoryDefaultsWindow :
        BaseViewModelWindow, IViewFor<ResetToFactoryDefaultsViewModel>
    {
    }
}
