/*
 * Guards editing and deletion in a localization table, using the view model it reads from
 * DataContext. A row edit is cancelled while the table or any other row is invalid. Pressing
 * Delete outside edit mode asks for confirmation, with a singular or plural message, before the
 * selected items are removed.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.Controls.Validation;
using Cognex.Designer.ProjectLocalization.IDE.ViewModel;
using Cognex.Designer.ProjectLocalization.IDE.Properties;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.ProjectLocalization.IDE.View
{
    /// <summary>
    /// Interaction logic for LocalizationTable.xaml
    /// </summary>
    internal partial class LocalizationTable : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizationTable"/> class.
        /// </summary>
        public LocalizationTable()
        {
            InitializeComponent();
            // Hooked once at construction, so every edit attempt passes the validity check below.
            DataGrid.BeginningEdit += OnBeginEditLocalizationItem;

        }

        /// <summary>
        /// Null when DataContext is not a LocalizationTableViewModel.
        /// </summary>
        public LocalizationTableViewModel? TableViewModel => DataContext as LocalizationTableViewModel;

        private void OnBeginEditLocalizationItem(object sender, DataGridBeginningEditEventArgs e)
        {
            //Cannot edit when have error.
            if (TableViewModel!.IsTableHasError() || (TableViewModel.LocalizationItems.Where(l => !ReferenceEquals(l, e.Row.Item)).Any(l => !l.IsValid)))
            {
                // The row being edited is left out of the per-row check, so an invalid row can
                // still be reopened to correct it.
                e.Cancel = true;
                return;
            }
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only outside edit mode, so Delete inside a cell still edits its text.
            if (e.Key == Key.Delete && !TableViewModel!.IsEditing)
            {
                DeleteLocalizationItems();
                e.Handled = true;
            }
        }

        private void DeleteLocalizationItems()
        {
            var result = MessageBoxResult.None;
            if(TableViewModel?.SelectedLocalizationItems != null)
            {
                if (TableViewModel!.SelectedLocalizationItems.Count == 1)
                {
                    result = MessageBoxHelper.ShowQuestion(Properties.Resources.AreYouSureYouWantToDeleteTheHighlighted_1,
                        Properties.Resources.ConfirmDelete);
                }
                else if (TableViewModel.SelectedLocalizationItems.Count > 1)
                {
                    result = MessageBoxHelper.ShowQuestion(
                        Properties.Resources.AreYouSureYouWantToDeleteTheHighlighted,
                        Properties.Resources.ConfirmDelete);
                }
            }

            // With no selection or zero selected items, result stays None and nothing is deleted.
            if (result != MessageBoxResult.Yes)
            {
                return;
            }

            TableViewModel!.DeleteSelectedItems();
        }
    }
}
