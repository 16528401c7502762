using Xceed.Wpf.Toolkit;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for HmiSettingsWindow.xaml
    /// </summary>
    public partial class HmiSettingsWindow : Mvvm.Wpf.BaseViewModelWindow, Mvvm.Wpf.Views.IViewFor<ViewModels.HmiSettingsViewModel>
    {
    }
}
