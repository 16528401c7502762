using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <inheritdoc cref="Cognex.Mvvm.Wpf.BaseViewModelWindow" />
    /// <inheritdoc cref="IViewFor{TViewModel}" />
    public partial class StopProjectWindow : BaseViewModelWindow, IViewFor<StopProjectViewModel>
    {
    }
}
