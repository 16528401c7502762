/*
 * Re-runs the view model's validation command whenever the path text box changes or loses focus,
 * unless a remote server is enabled. Both event handlers go through the same UpdatePath step, so
 * typing in the box and leaving it trigger the same check.
 */
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Utilities.Controls.Wpf.Windows;
using System.Windows.Controls;
using Cognex.Mvvm;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using System.Windows;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for the StartupConfigurationWindow.
    /// </summary>
    public partial class StartupConfigurationWindow : BaseViewModelWindow, IViewFor<StartupConfigurationViewModel>
    {
        private static readonly string MainWindowAid = "Launcher_Controls_MainWindow_xaml";
        private static readonly string ProgramSwitchAid = "Launcher_Controls_Inspection_Header_Button_Program_UIA";
        private static readonly string RunSwitchAid = "Launcher_Controls_Inspection_Header_Button_Run_UIA";
        private static readonly string PathTextBoxAid = "Launcher_Utility_Server_Path_UIA";
        private static readonly string StatusTextBlockAid = "Launcher_Utility_Server_Status_UIA";


        /// <summary>
        /// Initializes a new instance of the <see cref="StartupConfigurationWindow"/> class.
        /// </summary>
        public StartupConfigurationWindow()
        {
            InitializeComponent();
        }

        private void PathTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            this.UpdatePath();
        }

        private void PathTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.UpdatePath();
        }

        private void UpdatePath()
        {
            // The pattern match skips validation when DataContext is null or is not a
            // StartupConfigurationViewModel.
            if (this.DataContext is StartupConfigurationViewModel vm)
            {
                // With a remote server enabled, the local path is not validated at all.
                if (vm.RemoteServerEnabled)
                {
                    return;
                }

                // Only an AsyncDelegateCommand is invoked; a null command or one of any other type
                // is skipped.
                if (vm.ValidateCommand is AsyncDelegateCommand command)
                {
                    // The result is discarded rather than awaited, so each text change fires
                    // validation without the handler waiting for it.
                    _ = command.Invoke();
                }
            }
        }
    }
}
