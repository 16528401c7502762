/*
 * Code-behind that re-runs the view model's validation whenever the path text box's text changes
 * or the box loses focus. Both handlers call one helper, which reads the DataContext instead of a
 * typed property, so it does nothing until a StartupConfigurationViewModel is bound. While the
 * view model reports the remote server as enabled, no validation runs.
 */
namespace Cognex.Utilities.Controls.Wpf.Windows
{
    using Microsoft.Win32;
    using Cognex.Utilities.Controls.ViewModels;
    using Cognex.Launcher.Controls.ViewModels;
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for StartupConfigurationWindow.
    /// </summary>
    public partial class StartupConfigurationWindow : BaseViewModelWindow, IViewFor<StartupConfigurationViewModel>
    {
        private static string MainWindowAid;

        private static string RunSwitchAid;

        private static string ProgramSwitchAid;

        private static string PathTextBoxAid;

        private static string StatusTextBlockAid;

        private void PathTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            this.ValidateResults();
        }

        private void PathTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.ValidateResults();
        }

        private void ValidateResults()
        {
            if (this.DataContext is StartupConfigurationViewModel vm)
            {
                // While RemoteServerEnabled is true, the method returns early, so typing in or
                // leaving the path box triggers nothing.
                if (vm.RemoteServerEnabled)
                {
                    return;
                }

                // If no ValidateCommand is set, the null-conditional call makes this a no-op.
                vm.ValidateCommand?.Invoke();
            }
        }
    }
}
