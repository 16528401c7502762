/*
 * Code-behind that, when the controller grid's cell selection changes, ends the view model's user
 * editing and refreshes the collection view. Both steps run only while no operation is marked
 * busy.
 */
namespace Cognex.Utilities.Controls.Wpf.Windows
{
    using System.Windows.Controls;
    using Cognex.Utilities.Controls.ViewModels;
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;

    /// <summary>
    /// Interaction logic for UserConfigurationWindow.
    /// </summary>
    public partial class UserConfigurationWindow : BaseViewModelWindow, IViewFor<UserConfigurationViewModel>
    {
        private void ControllerDataGrid_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            this.ScrollToEnd();
        }

        private void ScrollToEnd()
        {
            // While the busy indicator is set, the selection change is ignored: editing stays open
            // and the view is not refreshed.
            if (!this.ViewModel.OperationsInProgressIndicator.IsBusy)
            {
                this.ViewModel.EndUserEditing();
                this.collectionViewSource.View.Refresh();
            }
        }
    }
}
