/*
 * Code-behind for the stop-project window. It binds the window to StopProjectViewModel through
 * IViewFor and declares three static string fields, with no handlers or logic of its own.
 */
namespace Cognex.Utilities.Controls.Wpf.Windows
{
    using Cognex.Utilities.Controls.ViewModels;
    using Cognex.Launcher.Controls.ViewModels;
    using Cognex.Mvvm;
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;
    using System.Windows;

    /// <summary>
    /// Interaction logic for StopProjectWindow.
    /// </summary>
    public partial class StopProjectWindow : BaseViewModelWindow, IViewFor<StopProjectViewModel>
    {
        private static string MainWindowAid;

        private static string DescriptionTextBoxAid;

        private static string DeviceGridAid;
    }
}
