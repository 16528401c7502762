/*
 * Handles the localization grid's editing and deleting, working on the LocalizationTableViewModel
 * taken from DataContext. A BeginningEdit handler hooked in the constructor cancels edits while
 * the table or another row is invalid. A preview key handler turns the Delete key into a confirmed
 * deletion of the selected items through the view model.
 */
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Controls;
using Cognex.Designer.ProjectLocalization.IDE.Properties;
using Cognex.Designer.ProjectLocalization.IDE.ViewModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cognex.Designer.ProjectLocalization.IDE.View
{
    /// <summary>
    /// Interaction logic for LocalizationTable.xaml
    /// </summary>
    internal partial class LocalizationTable : UserControl
    {
        public LocalizationTable()
        {
            InitializeComponent();
            DataGrid.BeginningEdit += DataGrid_BeginningEdit;
        }

        /// <summary>
        /// This is evaluated on every access, so it follows DataContext changes, and it is null
        /// when the DataContext is of another type.
        /// </summary>
        public LocalizationTableViewModel? TableViewModel => DataContext as LocalizationTableViewModel;

        private void DataGrid_BeginningEdit(object? sender, DataGridBeginningEditEventArgs e)
        {
            // If the table has an error or any other row is invalid - prevent cell editing.
            if (TableViewModel.IsTableHasError() || TableViewModel.LocalizationItems.Where(l => l != ((DataGridRow)e.Row).Item).Any(l => !l.IsValid))
            {
                e.Cancel = true;
            }
        }

        private void DataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete && !TableViewModel.IsEditing)
            {
                OnDeleteSelectedItems();
                // Marking the key handled in the preview stage keeps the grid from acting on
                // Delete itself after the confirmation step.
                e.Handled = true;
            }
        }

        private void OnDeleteSelectedItems()
        {
#pragma warning disable CS8602 // Dereference of a possibly null reference.
            if (TableViewModel.SelectedLocalizationItems == null)
            {
                return;
            }
#pragma warning restore CS8602 // Dereference of a possibly null reference.

            // With an empty selection, neither prompt is shown and the result stays None, so
            // nothing is deleted.
            MessageBoxResult result = MessageBoxResult.None;
            // More than one selected item uses the plural prompt and exactly one uses the singular
            // prompt; for example, three selected rows show
            // AreYouSureYouWantToDeleteTheHighlighted.
            if (TableViewModel.SelectedLocalizationItems.Count > 1)
            {
                result = MessageBoxHelper.ShowQuestion(Properties.Resources.AreYouSureYouWantToDeleteTheHighlighted, Properties.Resources.ConfirmDelete);
            }
            else if (TableViewModel.SelectedLocalizationItems.Count == 1)
            {
                result = MessageBoxHelper.ShowQuestion(Properties.Resources.AreYouSureYouWantToDeleteTheHighlighted_1, Properties.Resources.ConfirmDelete);
            }

            // Only an explicit Yes deletes the items; No, or closing the dialog, keeps them.
            if (result == MessageBoxResult.Yes)
            {
                TableViewModel.DeleteSelectedItems();
            }
        }
    }
}
