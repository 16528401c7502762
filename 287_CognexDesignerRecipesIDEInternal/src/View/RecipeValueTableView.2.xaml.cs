/*
 * Drives a WPF data grid of recipe value rows, bound to the RecipeValueTableViewModel held in
 * DataContext. Grid events for selection, editing and DataContext changes re-raise PropertyChanged
 * for five Can… flags, which are computed on demand from the grid's editable collection view and
 * the view model. Button handlers and the Delete key begin editing, begin inserting or run a
 * confirmed deletion, and typing any character other than Escape starts editing the current cell.
 * Drag and drop accepts address lists in the "FileName" or "vmu:addresses" formats: it validates
 * them on enter and adds any missing rows on drop. A right-click in Edit mode opens a context menu
 * for the selected rows.
 */
using Cognex.Designer.Controls.Validation;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Common;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
    /// <summary>
    /// Interaction logic for RecipeValueTableView.xaml
    /// </summary>
    // ReSharper disable once RedundantExtendsListEntry
    internal partial class RecipeValueTableView : UserControl, INotifyPropertyChanged
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(RecipeValueTableView));
        /// <summary>
        /// OnDragEnter computes this once and each DragOver replays it, so addresses are validated
        /// once per drag entry rather than on every mouse move.
        /// </summary>
        private DragDropEffects _dragDropEffects;
        /// <summary>
        /// Index into dataGrid.Columns of the last current cell, used by the edit button to open
        /// that column; it starts at 0 until a cell becomes current.
        /// </summary>
        private int _clickedColumnNumber;

        /// <summary>
        /// Row-level rule: a row whose IsValid is true passes, otherwise the failure carries the
        /// row's Error text for the grid to show.
        /// </summary>
        private readonly DynamicValidationRule<RecipeValueRowViewModel> _validationRule =
            new DynamicValidationRule<RecipeValueRowViewModel>
            {
                ValidateObject = r =>
                    r.IsValid ? ValidationResult.ValidResult : new ValidationResult(false, r.Error)
            };

        public RecipeValueTableView()
        {
            InitializeComponent();

            // Re-evaluates the flags when a different view model is assigned, since every flag
            // except CanDelete reads TableViewModel or the edit state.
            DataContextChanged += OnIsValidChanged;
            dataGrid.SelectionChanged += (_, __) => { OnIsValidChanged(); };
            dataGrid.RowValidationRules.Add(_validationRule);

            dataGrid.BeginningEdit += (s, e) =>
            {
                // Cancels editing of the new-item row while the table has any table-level error or
                // any other row is invalid; the row being edited is excluded so its own state does
                // not block it. The non-short-circuit | means both checks always run.
                if (e.Row.IsNewItem
                    && (TableViewModel.GetTableLevelErrors().Any()
                        | TableViewModel.Rows.Where(r => !ReferenceEquals(r, e.Row.Item)).Any(rowItem => !rowItem.IsValid)))
                {
                    e.Cancel = true;
                }
            };
            dataGrid.PreparingCellForEdit += (_, __) => { OnIsValidChanged(); };
            dataGrid.RowEditEnding += (_, __) => { OnIsValidChanged(); };
            dataGrid.CurrentCellChanged += OnCurrentCellChanged;
            dataGrid.CellEditEnding += (_, __) => { OnIsValidChanged(); };

            dataGrid.UnloadingRow += (s, __) =>
            {
                // In some scenarios, the data grid does not receive an event to force it to stop editing
                // before deleting. This check makes sure that we force any editing operation to stop.
                if (dataGrid.Items is not IEditableCollectionView editableCollectionView)
                {
                    return;
                }

                // Editing is checked first, so only one pending operation is committed per unload.
                if (editableCollectionView.IsEditingItem)
                {
                    editableCollectionView.CommitEdit();
                }
                else if (editableCollectionView.IsAddingNew)
                {
                    editableCollectionView.CommitNew();
                }
            };

            dataGrid.MouseRightButtonUp += OnMouseRightButtonUp;
            dataGrid.PreviewTextInput += OnPreviewTextInput;
            dataGrid.AllowDrop = true;
            dataGrid.Drop += OnDrop;
            dataGrid.DragOver += OnDragOver;
            dataGrid.DragEnter += OnDragEnter;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// False while a row is being edited or added, when there is no view model, or when the
        /// view model reports itself invalid.
        /// </summary>
        public bool CanAddNew => !IsEditingOrInserting() && TableViewModel is { IsValid: true };

        public bool CanDelete => SelectedItem != null &&
                                 ((IEditableCollectionView)dataGrid.Items).CanRemove;

        public bool CanEdit => SelectedItem != null
                               && dataGrid.Items is IEditableCollectionView { IsAddingNew: false, IsEditingItem: false };

        /// <summary>
        /// With no view model these two flags are false instead of throwing.
        /// </summary>
        public bool CanDownloadAny => TableViewModel?.CanPullAnyValueFromSystem() ?? false;

        public bool CanUploadAny => TableViewModel?.CanPushAnyValueToSystem() ?? false;

        public RecipeValueTableViewModel TableViewModel => DataContext as RecipeValueTableViewModel;

        public RecipeValueRowViewModel SelectedItem
        {
            get => dataGrid.SelectedItem as RecipeValueRowViewModel;
            set
            {
                var selectedRow = value;
                // Matches by Address, ignoring case, against ItemsSource rather than by reference,
                // so a different instance with the same address selects the grid's own row; with
                // no match the selection becomes null.
                dataGrid.SelectedItem = dataGrid.ItemsSource.OfType<RecipeValueRowViewModel>().FirstOrDefault(rowItem =>
                    rowItem.Address.Equals(selectedRow.Address, StringComparison.OrdinalIgnoreCase));
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void OnBtnEditClick(object sender, RoutedEventArgs e)
        {
            dataGrid.Focus();
            dataGrid.ScrollIntoView(dataGrid.SelectedItem);
            // Pairs the selected item with the remembered column so BeginEdit opens the cell the
            // user last focused.
            dataGrid.CurrentCell = new DataGridCellInfo(dataGrid.SelectedItem, dataGrid.Columns[_clickedColumnNumber]);
            dataGrid.BeginEdit();
        }

        private void OnBtnInsertClick(object sender, RoutedEventArgs e)
        {
            dataGrid.Focus();
            // Selects the last entry in Items and makes its first column current before BeginEdit.
            dataGrid.SelectedIndex = dataGrid.Items.Count - 1;
            dataGrid.CurrentCell = new DataGridCellInfo(dataGrid.SelectedItem, dataGrid.Columns[0]);
            dataGrid.ScrollIntoView(dataGrid.SelectedItem);
            dataGrid.BeginEdit();
        }

        private void OnBtnRemoveClick(object sender, RoutedEventArgs e)
        {
            DeleteSelected();
        }

        private void OnDataGridPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Handled stops the grid's own Delete handling, so removal always goes through the
            // confirmation in DeleteSelected.
            if (e.Key == Key.Delete && CanDelete)
            {
                DeleteSelected();
                e.Handled = true;
            }
        }

        private bool IsEditingOrInserting()
        {
            var itemsView = dataGrid.Items;
            return itemsView.IsAddingNew || itemsView.IsEditingItem;
        }

        private void DeleteSelected()
        {
            // Stays None when nothing is selected, so no prompt appears and nothing is removed.
            var messageBoxResult = MessageBoxResult.None;

            if (dataGrid.SelectedItems.Count > 1)
            {
                messageBoxResult = MessageBoxHelper.ShowQuestion(Properties.Resources.AreYouSureYouWishToDeleteTheHighlightedItems, Properties.Resources.ConfirmDelete);
            }
            else if (dataGrid.SelectedItem is RecipeValueRowViewModel)
            {
                messageBoxResult = MessageBoxHelper.ShowQuestion(
                    Properties.Resources.AreYouSureYouWishToDeleteTheHighlightedItem, Properties.Resources.ConfirmDelete);
            }

            if (messageBoxResult == MessageBoxResult.Yes)
            {
                // The selection is copied first because removing rows changes SelectedItems while
                // it would be enumerated.
                var itemsToRemove = new object[dataGrid.SelectedItems.Count];
                dataGrid.SelectedItems.CopyTo(itemsToRemove, 0);
                // Captured before removal so the same position is reselected afterwards: deleting
                // row 2 of 5 selects the row that moved into index 2.
                var selectedIndex = dataGrid.SelectedIndex;

                foreach (var row in itemsToRemove.OfType<RecipeValueRowViewModel>())
                {
                    TableViewModel.Rows.Remove(row);
                }

                dataGrid.Items.Refresh();

                if (dataGrid.Items.Count > selectedIndex)
                {
                    dataGrid.SelectedIndex = selectedIndex;
                    dataGrid.ScrollIntoView(dataGrid.SelectedItem);
                }
                else
                {
                    // Past the end, the last item is selected; with no items this is -1, which
                    // clears the selection.
                    dataGrid.SelectedIndex = dataGrid.Items.Count - 1;
                }
            }
        }

        /// <summary>
        /// All five flags are raised together because any grid event may change several of them.
        /// </summary>
        private void OnIsValidChanged()
        {
            OnPropertyChanged(nameof(CanAddNew));
            OnPropertyChanged(nameof(CanDelete));
            OnPropertyChanged(nameof(CanEdit));
            OnPropertyChanged(nameof(CanDownloadAny));
            OnPropertyChanged(nameof(CanUploadAny));
        }

        private void OnDragEnter(object sender, DragEventArgs e)
        {
            var hasFileNames = e.Data.GetDataPresent("FileName");
            var hasAddresses = e.Data.GetDataPresent("vmu:addresses");
            if (hasFileNames || hasAddresses)
            {
                var addresses = hasFileNames
                    ? (IEnumerable<string>)e.Data.GetData("FileName")
                    : (IEnumerable<string>)e.Data.GetData("vmu:addresses");

                // The loop stops at the first address that fails, so Copy is allowed only when the
                // last checked address left no error text; an empty list allows Copy.
                string setAddressError = null;
                foreach (var address in addresses)
                {
                    // Leading '$' characters are trimmed before validation, the same way OnDrop
                    // trims them before adding rows.
                    if (!RecipeValueModel.ValidateIngredientAddress(address.TrimStart('$'), out setAddressError))
                    {
                        break;
                    }
                }

                _dragDropEffects = string.IsNullOrEmpty(setAddressError) ? DragDropEffects.Copy : DragDropEffects.None;
            }
            else
            {
                _dragDropEffects = DragDropEffects.None;
            }

            e.Effects = _dragDropEffects;
            e.Handled = true;
        }

        private void OnDragOver(object sender, DragEventArgs e)
        {
            e.Effects = _dragDropEffects;
            e.Handled = true;
        }

        private void OnDrop(object sender, DragEventArgs e)
        {
            // Without a view model there are no rows to add to.
            if (TableViewModel == null)
            {
                return;
            }

            var droppedOnExplorer = e.Data.GetDataPresent("FileName");
            var transferringWithinRecipe = e.Data.GetDataPresent("vmu:addresses");
            if (!droppedOnExplorer && !transferringWithinRecipe)
            {
                return;
            }
            try
            {
                // ItemsSource is detached while rows are added and reattached in finally, so the
                // grid rebinds to Rows once, even after an exception.
                dataGrid.ItemsSource = null;
                var addresses = droppedOnExplorer
                    ? (IEnumerable<string>)e.Data.GetData("FileName")
                    : (IEnumerable<string>)e.Data.GetData("vmu:addresses");
                foreach (var s in addresses)
                {
                    var addr = s.TrimStart('$');

                    // Addresses already present are skipped; this comparison is exact and
                    // case-sensitive, unlike the SelectedItem setter.
                    if (!TableViewModel.Rows.Any(r => r.Address == addr))
                    {
                        TableViewModel.AddNewRow(addr);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged as warnings and not rethrown; rows added before the failure
                // stay in the table.
                Logger.WarnException(ex.Message, ex);
            }
            finally
            {
                dataGrid.ItemsSource = TableViewModel.Rows;
            }
        }

        private void OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Context menus are offered only while the environment is in Edit mode.
            if (Locator.Current.GetInstance<IDevEnvModeProvider>(null).Mode != DevEnvMode.Edit)
                return;

            // discover the row to select (if any):
            var dataItem = GetParentDataGridRow(e);
            // only set the selection when we right click a row that is not already selected
            // if we have multiple selections and the current row is part of them then don't change the selection
            if ((System.Windows.Input.Keyboard.Modifiers & ModifierKeys.Control) <= 0 &&
                dataGrid.SelectedItems.Contains(dataItem) == false)
            {
                // Replaces the selection only when Ctrl is not held and the clicked row is not
                // already selected, keeping a multi-selection intact; a click outside any row
                // yields null and clears the selection.
                dataGrid.SelectedItem = dataItem;
            }

            // Each selected row is wrapped as an IBaseNode for the menu provider; when it returns
            // null, no menu is shown.
            var contextMenu = ContextMenuProvider.CreateMenu(dataGrid.SelectedItems.OfType<RecipeValueRowViewModel>().Select(vm => new SubjectNodeWrapper(vm)).OfType<IBaseNode>().ToArray());

            if (contextMenu != null)
            {
                contextMenu.PlacementTarget = dataGrid;
                contextMenu.IsOpen = true;
            }
        }

        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Skipped while an editor is already open, so keystrokes typed into that editor are
            // not intercepted.
            if (string.IsNullOrEmpty(e.Text) || IsEditingOrInserting())
            {
                return;
            }

            if (HasNonEscapeCharacters(e))
            {
                dataGrid.BeginEdit();
            }
        }

        public static bool HasNonEscapeCharacters(TextCompositionEventArgs textArgs)
        {
            if (textArgs == null)
                return false;

            var text = textArgs.Text;
            for (var i = 0; i < text.Length; i++)
            {
                if (text[i] == 27)
                    continue;
                return true;
            }
            return false;
        }

        private void OnCurrentCellChanged(object sender, EventArgs e)
        {
            // When the current cell is cleared the column is null and the previous index is kept.
            if (dataGrid.CurrentCell.Column != null)
            {
                // The position in Columns is stored, so it matches how Columns is indexed even
                // after columns are reordered.
                _clickedColumnNumber = dataGrid.Columns.IndexOf(dataGrid.CurrentCell.Column);
            }
        }

        /// <summary>
        /// Walks up the visual tree from the click source to the enclosing DataGridCell, focuses
        /// it, continues up to its DataGridRow and returns that row's DataContext; returns null if
        /// the click was not inside a cell.
        /// </summary>
        private static object GetParentDataGridRow(MouseButtonEventArgs e)
        {
            if (!(e.OriginalSource is DependencyObject dataItem))
                return null;

            while (dataItem != null && !(dataItem is DataGridCell))
            {
                dataItem = VisualTreeHelper.GetParent(dataItem);
            }

            if (dataItem == null)
                return null;

            ((DataGridCell)dataItem).Focus();

            while (dataItem != null && !(dataItem is DataGridRow))
            {
                dataItem = VisualTreeHelper.GetParent(dataItem);
            }

            return (dataItem as DataGridRow)?.DataContext;
        }

        /// <summary>
        /// Adapts the DataContextChanged event signature to the parameterless overload.
        /// </summary>
        private void OnIsValidChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            OnIsValidChanged();
        }
    }
}
