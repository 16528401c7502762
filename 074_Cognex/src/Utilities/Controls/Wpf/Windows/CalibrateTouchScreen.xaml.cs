using System.Windows;
using System.Windows.Controls;
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for CalibrateTouchScreen.xaml
    /// </summary>
    public partial class CalibrateTouch : BaseViewModelWindow, IViewFor<CalibrateTouchScreenViewModel>
    {
    }
}
