/*
 * Ends any user edit and refreshes the controllers view when the grid's cell selection changes,
 * unless the view model reports it is busy.
 */
using System.Windows.Controls;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// A window used to configure users.
    /// </summary>
    public partial class UserConfigurationWindow : BaseViewModelWindow, IViewFor<UserConfigurationViewModel>
    {
        private void _selectedItemChanged()
        {
            // While busy, selection changes neither end the edit nor refresh the view.
            if (ViewModel.OperationsInProgressIndicator.IsBusy)
            {
                return;
            }

            // The edit ends before the refresh, so the view refreshes only after editing has
            // finished.
            ViewModel.EndUserEditing();
            ((System.Windows.Data.CollectionViewSource) ControllersView).View.Refresh();
        }
        private void OnCellSelectedUpdated(object sender, SelectedCellsChangedEventArgs e)
        {
            _selectedItemChanged();
        }
    }
}
