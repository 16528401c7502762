using System.Windows;
using System.Windows.Controls;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for AppSwitcherWindow.xaml
    /// </summary>
    public partial class AppSwitcherWindow : BaseViewModelWindow, IViewFor<AppSwitcherViewModel>
    {

        
        /// <summary>
        /// Constructor
        /// </summary>
        public AppSwitcherWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Event handler for the <see cref="Window.Closing"/> event.  Keeps the window open while the
        /// <see cref="AppSwitcherViewModel"/> reject command cannot be invoked.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Only an AppSwitcherViewModel can veto the close. Any other or missing DataContext
            // lets the window close normally.
            if (DataContext is AppSwitcherViewModel && !((AppSwitcherViewModel)DataContext).RejectCommand.CanInvoke())
            {
                // Cancelling keeps the window open while the reject command is unavailable.
                // base.OnClosing is skipped on this path, so Closing handlers are not raised for
                // the vetoed attempt.
                e.Cancel = true;
            }
            else
            {
            base.OnClosing(e);
            }
        }

        private void DeviceGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // Forces selected index to -1 so that no row is selected initially
            DataGrid grid = sender as DataGrid;
            // An index of -1 means no selection, so the grid opens without a highlighted row.
            grid.SelectedIndex = -1;
        }
    }

}
