namespace Cognex.Utilities.Controls.Wpf.Windows
{
    using System.Windows;
    using System.Windows.Controls;
    using Cognex.Foundations.Mvvm.Common;
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;
    using Cognex.Utilities.Controls.ViewModels;

    /// <summary>
    /// A window that hosts UserConfigurationView view.
    /// </summary>
    /// <seealso cref="Cognex.Mvvm.Wpf.BaseViewModelWindow" />
    public partial class UserConfigurationWindow : BaseViewModelWindow, IViewFor<UserConfigurationViewModel>
    {
        public UserConfigurationWindow()
        {
            this.InitializeComponent();
        }

        // When user edits a cell, save the changes to the model.
        private void OnCellChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // The cast assumes the indicator is a LauncherBusyOperationIndicator; any other
            // implementation throws an InvalidCastException here. While work is running the edit
            // is neither committed nor refreshed.
            if (!((LauncherBusyOperationIndicator)this.ViewModel.OperationsInProgressIndicator).IsBusy)
            {
                this.ViewModel.EndUserEditing();
                // Refresh comes after EndUserEditing so the list is rebuilt from the committed
                // values.
                this.ViewModel.View.Refresh();
            }
        }
    }
}
