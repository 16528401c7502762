/*
 * Asks the user about unsaved changes in the given content pages and tells the caller whether to
 * proceed. ShowUnsavedChanges opens the modal dialog; OK saves through the view model and closes
 * when the save ends, while OnExecute closes at once with true.
 */
using Cognex.Explorer.ViewModels;
using Cognex.Explorer.Views;
using Cognex.Explorer;
using NLog;
using System;
using System.Windows;
using Cognex.Designer.Themes.Controls;

namespace Cognex.Explorer.Views
{
    internal partial class UnsavedChangesView : DesignerDialogWindow
    {
        public static bool ShowUnsavedChanges(params IContentPageViewModel[] contentPages)
        {
            UnsavedChangesViewModel viewModel = new UnsavedChangesViewModel(contentPages);

            UnsavedChangesView dialog = new UnsavedChangesView()
            {
                DataContext = viewModel,
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
            };

            // A null dialog result also returns true; only an explicit false means do not proceed.
            return dialog.ShowDialog() != false;
        }

        private void OnOkButtonClicked(object sender, RoutedEventArgs e)
        {
            // Stops a second click from starting another save while one runs.
            IsEnabled = false;

            UnsavedChangesViewModel viewModel = this.DataContext as UnsavedChangesViewModel;
            if (viewModel != null)
            {
                var saveTask = viewModel.Save();
                // The continuation runs on the captured UI context, where DialogResult may be set.
                saveTask.ConfigureAwait(true).GetAwaiter().OnCompleted(() =>
                {
                    try
                    {
                        // A faulted or cancelled save sets false, which still closes the dialog.
                        DialogResult = saveTask.Exception == null && !saveTask.IsCanceled;
                    }
                    catch (Exception)
                    {
                    }
                });
            }
        }

        private void OnExecute(object sender, RoutedEventArgs e)
        {
            // Closes with true without saving.
            DialogResult = true;
        }
    }
}
