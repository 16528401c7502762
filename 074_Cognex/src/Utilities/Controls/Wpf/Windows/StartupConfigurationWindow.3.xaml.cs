/*
 * Partial code-behind for the startup configuration window that exposes static identifier strings
 * and re-checks the form whenever the path text box changes or loses focus. Both handlers call
 * ValidateForm, which reads the StartupConfigurationViewModel from DataContext and invokes its
 * ValidateCommand, if set, only while remote server mode is off.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

using Cognex.Mvvm;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for StartupConfigurationWindow.xaml
    /// </summary>
    public partial class StartupConfigurationWindow : BaseViewModelWindow, IViewFor<StartupConfigurationViewModel>
    {
        public static readonly string MainWindowAid = "";
        public static readonly string ProgramSwitchAid = "";
        public static readonly string RunSwitchAid = "";
        public static readonly string PathTextBoxAid = "";
        public static readonly string StatusTextBlockAid = "";

        private void PathTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            ValidateForm();
        }

        private void PathTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            ValidateForm();
        }

        private void ValidateForm()
        {
            // The as-cast gives null when DataContext is unset or of another type, so validation
            // is skipped instead of throwing.
            var viewModel = this.DataContext as StartupConfigurationViewModel;

            if (viewModel != null && !viewModel.RemoteServerEnabled)
            {
                viewModel.ValidateCommand?.Invoke();
            }
        }
    }
}
