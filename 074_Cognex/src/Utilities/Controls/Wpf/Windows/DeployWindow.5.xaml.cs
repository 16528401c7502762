namespace Cognex.Utilities.Controls.Wpf.Windows
{
    using Cognex.Mvvm.Wpf;
    using Cognex.Utilities.Controls.ViewModels;
    using Cognex.Mvvm.Wpf.Views;

    /// <summary>
    /// Interaction logic for DeployWindow.
    /// </summary>
    public partial class DeployWindow : BaseViewModelWindow, IViewFor<DeployViewModel>
    {
    }
}
