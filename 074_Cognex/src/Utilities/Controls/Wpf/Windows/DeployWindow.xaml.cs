namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for DeployWindow.xaml
    /// </summary>
    public partial class DeployWindow : Mvvm.Wpf.BaseViewModelWindow, Mvvm.Wpf.Views.IViewFor<ViewModels.DeployViewModel>
    {
    }
}
