using System.Windows;
using System.Windows.Controls;
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Launcher.Controls.ViewModels;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for BrowseProjectOrJobsWindow.xaml
    /// </summary>
    public partial class BrowseProjectOrJobsWindow :BaseViewModelWindow, IViewFor<BrowseProjectOrJobsViewModel>
    {
    }
}
