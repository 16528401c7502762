namespace Cognex.Utilities.Controls.Wpf.Windows
{
    using Cognex.Utilities.Controls.ViewModels;
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Controls;
    using Cognex.Mvvm.Wpf.Views;
    using Cognex.Utilities.Sdk;
    using Xceed.Wpf.Toolkit;
    /// <summary>
    /// Interaction logic for HmiSettingsWindow.xaml
    /// </summary>
    public partial class HmiSettingsWindow : BaseViewModelWindow, IViewFor<HmiSettingsViewModel>
    {
    }
}
