using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <inheritdoc cref="Cognex.Mvvm.Wpf.BaseViewModelWindow" />
    /// <inheritdoc cref="IViewFor{TViewModel}" />
    public partial class IdentifyWindow : BaseViewModelWindow, IViewFor<IdentifyViewModel>
    {
    }
}
