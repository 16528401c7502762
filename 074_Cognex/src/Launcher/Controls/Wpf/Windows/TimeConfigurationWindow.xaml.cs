namespace Cognex.Launcher.Controls.Wpf.Windows
{
    using Cognex.Launcher.Controls.ViewModels;
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;

    public partial class TimeConfigurationWindow : BaseViewModelWindow, IViewFor<TimeConfigurationViewModel>
    {
    }
}
