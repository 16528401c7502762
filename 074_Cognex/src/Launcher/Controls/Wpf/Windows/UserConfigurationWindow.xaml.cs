namespace Cognex.Launcher.Controls.Wpf.Windows
{
    using Cognex.Launcher.Controls.ViewModels;
    using Cognex.Launcher.Controls.ViewModels.Common;
    using Cognex.Mvvm.Wpf.Views;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;

    public partial class UserConfigurationWindow : IViewFor<UserConfigurationViewModel>
    {
        /// <summary>
        /// This is the combination of the launcher viewmodel and a data collection to display in the table: the
        /// window's data context, which is set after construction.
        /// </summary>
        private UserConfigurationViewModel _viewModel => (UserConfigurationViewModel)this.DataContext;

        /// <summary>
        /// Provides a CollectionView against my data in the view model with new sort/filter capabilities.
        /// </summary>
        private readonly CollectionViewSource _userViewSource;

        /// <summary>
        /// Raised whenever the grid's cell selection changes, including by keyboard, so moving off
        /// a row is where a pending user edit gets committed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _controllerDataGrid_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            this.HandleCellChanged();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleCellChanged()
        {
            // While an operation is running, the edit is left open and the view is not refreshed,
            // so in-flight work is not disturbed.
            if (this._viewModel.OperationsInProgressIndicator.IsBusy)
            {
                return;
            }

            // Editing must end before the refresh; refreshing the view while an item is still
            // being edited is not allowed.
            this._viewModel.EndUserEditing();
            this._controllerDataGrid.Items.Refresh();
        }
    }
}
