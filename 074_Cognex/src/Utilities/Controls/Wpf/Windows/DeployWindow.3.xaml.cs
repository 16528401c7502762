using System.Windows;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Launcher.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for DeployWindow.xaml
    /// </summary>
    public partial class DeployWindow : BaseViewModelWindow, IViewFor<DeployViewModel>
    {
        //Do not do any custom code in the .cs file if you can avoid it. This .cs file is for
        // cases like creating event handlers to bubble events up related to custom WPF controls.
    }
}
