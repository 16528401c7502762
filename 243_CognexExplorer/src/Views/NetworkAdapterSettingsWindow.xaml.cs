/*
 * Gives the settings window a new view model built from the caller's one and keeps the caller's
 * object, so both the original and the edited result can be read.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Cognex.Explorer.ViewModels.Network;

namespace Cognex.Explorer.Views
{
    public partial class NetworkAdapterSettingsWindow
    {
        private AdapterConfigurationViewModel _originalViewModel;

        internal AdapterConfigurationViewModel OriginalViewModel { get { return _originalViewModel; } }
        /// <summary>
        /// This is null if DataContext is later replaced by something other than an
        /// AdapterConfigurationViewModel.
        /// </summary>
        internal AdapterConfigurationViewModel ResultViewModel { get { return DataContext as AdapterConfigurationViewModel; } }

        internal NetworkAdapterSettingsWindow(AdapterConfigurationViewModel viewModel)
        {
            DataContext = new AdapterConfigurationViewModel(viewModel);
            InitializeComponent();
            _originalViewModel = viewModel;
        }
    }
}
