using Cognex.Launcher.Controls.ViewModels;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;

namespace Cognex.Launcher.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for IdentifyWindow.xaml
    /// </summary>
    public partial class IdentifyWindow : BaseViewModelWindow, IViewFor<IdentifyViewModel>
    {
    }
}
