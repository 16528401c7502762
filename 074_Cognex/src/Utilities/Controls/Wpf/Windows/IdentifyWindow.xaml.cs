using Cognex.Utilities.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for IdentifyWindow.xaml
    /// </summary>
    public partial class IdentifyWindow : Mvvm.Wpf.BaseViewModelWindow, Mvvm.Wpf.Views.IViewFor<IdentifyViewModel>
    {
    }
}
