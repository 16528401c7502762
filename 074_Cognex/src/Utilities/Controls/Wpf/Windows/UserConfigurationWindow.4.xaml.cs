using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Launcher.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for the UserConfigurationWindow.
    /// </summary>
    public partial class UserConfigurationWindow : BaseViewModelWindow, IViewFor<UserConfigurationViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserConfigurationWindow"/> class.
        /// </summary>
        public UserConfigurationWindow()
        {
            InitializeComponent();
        }

        private void ControllerDataGrid_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            this.RefreshFilter();
        }

        /// <summary>
        /// Runs after every change of the selected cells, so one selection change can both end an
        /// edit and re-filter the grid.
        /// </summary>
        private void RefreshFilter()
        {
            if (this.ViewModel is UserConfigurationViewModel userConfigurationViewModel)
            {
                // note: avoid changing the filter mid-edit as that will cause the attributes to reload which causes endless loop
                var busyIndicator = userConfigurationViewModel.OperationsInProgressIndicator;

                // do not refresh a view model while it's busy performing an operation
                if (busyIndicator.IsBusy)
                {
                    return;
                }

                // Must come before Refresh, because a WPF collection view will not refresh while
                // an item edit is still open.
                userConfigurationViewModel.EndUserEditing();

                // If the resource is missing or has another type, the grid is left unfiltered.
                if (this.FindResource("CollectionViewSource") is CollectionViewSource solmetor)
                {
                    solmetor.View.Refresh();
                }
            }
        }
    }
}
