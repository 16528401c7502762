/*
 * Supports the user configuration window: the constructor loads the markup, hands the grid the
 * current data context and sets the window icon. Whenever the grid's cell selection changes, the
 * pending user edit is committed unless an operation is busy, and the grid then re-reads its
 * items.
 */
namespace Cognex.Utilities.Controls.Wpf.Windows
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media.Imaging;
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;
    using Cognex.Utilities.Controls.ViewModels;

    /// <summary>
    /// Interaction logic for UserConfigurationWindow.xaml
    /// </summary>
    public partial class UserConfigurationWindow : BaseViewModelWindow, IViewFor<UserConfigurationViewModel>
    {
        // The window's view model is its data context, which is set after construction.
        private UserConfigurationViewModel userConfigurationViewModel => (UserConfigurationViewModel)this.DataContext;
        private readonly CollectionViewSource dataGridSource;

        public UserConfigurationWindow()
        {
            InitializeComponent();
            DataSourceGrid.DataContext = this.DataContext;

            // The icon file name comes from the UserGroupConfigurationWindowIcon resource;
            // FindResource throws if that key is not found.
            Uri iconUri = new Uri(@"Cognex.Utilities.Controls;component\Resources\" + (string)FindResource("UserGroupConfigurationWindowIcon"), UriKind.Relative);
            this.Icon = BitmapFrame.Create(iconUri);
        }

        /// <summary>
        /// This handler reads the view model from DataContext, so the context must be a
        /// UserConfigurationViewModel by the time the selection first changes.
        /// </summary>
        private void OnSelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // Commit the uncommited changes
            if (!this.userConfigurationViewModel.OperationsInProgressIndicator.IsBusy)
            {
                this.userConfigurationViewModel.EndUserEditing();
            }

            // The refresh runs even while busy, so the grid shows the current item values.
            this._controllerDataGrid.Items.Refresh();
        }
    }
}
