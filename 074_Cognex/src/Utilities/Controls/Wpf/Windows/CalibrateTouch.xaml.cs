using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Launcher.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows;

public partial class CalibrateTouch : BaseViewModelWindow, IViewFor<CalibrateTouchScreenViewModel>
{
}
