using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction code for the DeployWindow.
    /// </summary>
    public partial class DeployWindow : BaseViewModelWindow, IViewFor<DeployViewModel>
    {
    }
}
