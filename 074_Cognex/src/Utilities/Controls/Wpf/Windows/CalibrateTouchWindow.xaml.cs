using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Utilities.Controls.Wpf;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for CalibrateTouchWindow.xaml
    /// </summary>
    public partial class CalibrateTouch : BaseViewModelWindow, IViewFor<CalibrateTouchScreenViewModel>
    {
    }
}
