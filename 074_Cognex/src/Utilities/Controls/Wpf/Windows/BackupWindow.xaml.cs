using System.Windows;
using System.Windows.Controls;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Utilities.Controls.Wpf.Controls;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for BackupWindow.xaml
    /// </summary>
    public partial class BackupWindow : BaseViewModelWindow, IViewFor<BackupViewModel>
    {
        ///<summary>
        /// The backup view model
        ///</summary>
        private readonly BackupViewModel _backupVM;

        /// <summary>
        /// Constructor
        /// </summary>
        public BackupWindow()
        {
            InitializeComponent();
        }

        private void DeviceGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // Forces selected index to -1 so that no row is selected initially
            DataGrid grid = sender as DataGrid;
            // An index of -1 means no selection, so the grid opens without a highlighted row.
            grid.SelectedIndex = -1;
        }

        /// <summary>
        /// Opens the last backup save location through the shell. Nothing is started when no
        /// location has been recorded.
        /// </summary>
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            if(_backupVM.LastBackupSaveLocation != null)
            {
                System.Diagnostics.Process.Start(_backupVM.LastBackupSaveLocation);
            }
        }
    }
}
