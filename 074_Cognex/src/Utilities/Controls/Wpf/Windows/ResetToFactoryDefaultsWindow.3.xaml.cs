using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

using Cognex.Mvvm;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Launcher.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for ResetToFactoryDefaultsWindow.xaml
    /// </summary>
    public partial class ResetToFactoryDefaultsWindow : BaseViewModelWindow, IViewFor<ResetToFactoryDefaultsViewModel>
    {
    }
}
