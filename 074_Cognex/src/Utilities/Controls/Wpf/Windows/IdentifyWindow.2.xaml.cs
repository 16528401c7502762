using System.Windows;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// IdentifyWindow
    /// </summary>
    public partial class IdentifyWindow : BaseViewModelWindow, IViewFor<IdentifyViewModel>
    {
    }
}
