using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Runtime;

using Cognex.Mvvm;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Launcher.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for ReportWindow.xaml
    /// </summary>
    public partial class ReportWindow : BaseViewModelWindow, IViewFor<ReportViewModel>
    {
    }
}
