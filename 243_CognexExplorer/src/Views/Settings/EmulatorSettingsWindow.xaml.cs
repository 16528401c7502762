/*
 * Closing the window by any route runs the view model's OK command, so the OK button only needs to
 * close it.
 */
using System;
using System.Windows;
using Cognex.Explorer.ViewModels.Settings;

namespace Cognex.Explorer.Views.Settings
{
    /// <summary>
    /// Interaction logic for EmulatorSettingsWindow.xaml
    /// </summary>
    public partial class EmulatorSettingsWindow : Window
    {
        /// <summary>
        /// The cast throws if DataContext is not an EmulatorSettingsViewModel, and the command gets
        /// null as its parameter.
        /// </summary>
        private void OnEmulatorSettingsWindowClosed(object sender, EventArgs e) =>
            ((EmulatorSettingsViewModel)DataContext).OkCommand.Execute(null);

        private void OnOkButtonClick(object sender, RoutedEventArgs e) => Close();
    }
}
