/*
 * Code-behind for a window bound to an AppSwitcherViewModel: it refuses to close while the view
 * model's reject command cannot run, and clears the device grid's initial selection once the grid
 * loads.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Cognex.Mvvm;
using Cognex.Mvvm.Wpf;
using Cognex.Utilities.Controls.ViewModels;


namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for AppSwitcherWindow.xaml
    /// </summary>
    public partial class AppSwitcherWindow : global::Cognex.Mvvm.Wpf.BaseViewModelWindow,
        global::Cognex.Mvvm.Wpf.Views.IViewFor<AppSwitcherViewModel>
    {
        protected override void OnClosing(CancelEventArgs e)
        {
            var viewModel = DataContext as AppSwitcherViewModel;
            // If the DataContext is not an AppSwitcherViewModel, closing goes ahead unchecked.
            if (viewModel != null && !((AsyncDelegateCommand)viewModel.RejectCommand).CanInvoke())
            {
                e.Cancel = true;
                return;
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// A SelectedIndex of -1 leaves no row selected after loading.
        /// </summary>
        private void DeviceGrid_OnLoaded(object sender, RoutedEventArgs e)
        {
            ((DataGrid)sender).SelectedIndex = -1;
        }
    }
}
