/*
 * Window code-behind that opens the backup view model's last save location when a hyperlink asks
 * to navigate, and does nothing while that location is null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for BackupWindow.xaml
    /// </summary>
    public partial class BackupWindow : BaseViewModelWindow, IViewFor<BackupViewModel>
    {

        private void Hyperlink_RequestNavigate(object sender, RoutedEventArgs e)
        {
            if ((DataContext as BackupViewModel).LastBackupSaveLocation != null)
            {
                // Process.Start with a single string hands the location to the operating system
                // shell, which opens it with its associated program.
                Process.Start((DataContext as BackupViewModel).LastBackupSaveLocation);
            }
        }
    }
}
