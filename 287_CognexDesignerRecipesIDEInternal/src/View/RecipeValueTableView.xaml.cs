/*
 * Code-behind for a WPF data grid that shows the recipe value rows of the
 * RecipeValueTableViewModel found in its DataContext. The constructor wires the grid's events, and
 * most edit, selection and DataContext changes go to UpdatePropertiesAfterEditingChanges, which
 * raises PropertyChanged for the Can* flags so anything bound to them re-reads them. Row
 * validation goes through a DynamicValidationRule to ValidateRow, which reports the row's own
 * IsValid and Error. Rows are added by dropping strings or "$NetBehaviorList" data onto the grid
 * and removed by a confirmed delete. The display column last made current is remembered so that
 * editing the selected row reopens that column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Controls.Validation;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Common;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
    internal partial class RecipeValueTableView : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Shared logger; OnDrop writes the exceptions it catches here as warnings.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(RecipeValueTableView));
        /// <summary>
        /// Effect reported back to the drag source on every DragOver event over the grid.
        /// </summary>
        private DragDropEffects draggedItemsEffect;
        /// <summary>
        /// Display index of the last non-null current column, kept by OnCurrentCellChanged and read
        /// by EditSelectedRow; 0 means the first displayed column.
        /// </summary>
        private int _initialColumnBeforeEditing = 0;

        /// <summary>
        /// Used to add validation to the data grid row itself!
        /// </summary>
        private readonly DynamicValidationRule<RecipeValueRowViewModel> _validationRule = new DynamicValidationRule<RecipeValueRowViewModel>();

        #endregion

        #region Constructor

        public RecipeValueTableView()
        {
            this.InitializeComponent();
            this.DataContextChanged += this.OnDataContextChanged;

            //set failed cells red
            dataGrid.RowValidationRules.Add(_validationRule);

            //This must be configured as delegate existing within this instance, 
            //once its configured as a different class instance static delegate - eg. register as a 
            //singleton without appropriate resolving in through nested contructors like in RecipeTableViewModel,
            //then bugs related to 'object has changed, it cannot be validated' - emerge.
            _validationRule.ValidateObject = this.ValidateRow;

            // OnBeginningEdit can cancel the start of a new row while other rows or the table hold
            // errors.
            dataGrid.BeginningEdit += this.OnBeginningEdit;
            // Each of these events can change editing state or selection, so the Can* flags are
            // raised again to keep bound buttons in step.
            dataGrid.PreparingCellForEdit += (a, e) => this.UpdatePropertiesAfterEditingChanges();
            dataGrid.RowEditEnding += (a, e) => this.UpdatePropertiesAfterEditingChanges();
            dataGrid.CellEditEnding += (a, e) => this.UpdatePropertiesAfterEditingChanges();
            dataGrid.SelectionChanged += (a, e) => this.UpdatePropertiesAfterEditingChanges();
            // Records the column of the current cell for later edits.
            dataGrid.CurrentCellChanged += this.OnCurrentCellChanged;
            dataGrid.MouseRightButtonUp += this.OnMouseRightButtonUp;

            // Typing into the grid starts an edit without a double click.
            dataGrid.PreviewTextInput += this.OnPreviewTextInput;

            // Drop, DragEnter and DragOver together let addresses be dragged in and turned into
            // rows.
            this.dataGrid.AllowDrop = true;
            this.dataGrid.Drop += this.OnDrop;            
            this.dataGrid.DragEnter += this.OnDragEnter;
            this.dataGrid.DragOver += this.OnDragOver;
        }

        #endregion

        #region Public Properties

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Provide ability to create new rows
        /// </summary>
        public bool CanAddNew => (false == this.IsEditing()) && this.TableViewModel != null && this.TableViewModel.IsValid;

        /// <summary>
        /// Provide ability to delete rows
        /// </summary>
        public bool CanDelete => this.SelectedItem != null && ((IEditableCollectionView)dataGrid.Items).CanRemove;

        /// <summary>
        /// Provide ability to edit rows
        /// </summary>
        public bool CanEdit => (false == this.IsEditing() && this.SelectedItem != null);

        /// <summary>
        /// Provide ability to download any of the rows
        /// </summary>
        public bool CanDownloadAny => this.TableViewModel?.CanPullAnyValueFromSystem() == true;

        /// <summary>
        /// Provide ability to upload any of the rows
        /// </summary>
        public bool CanUploadAny => this.TableViewModel?.CanPushAnyValueToSystem() == true;

        /// <summary>
        /// Returns current TableViewModel
        /// </summary>
        public RecipeValueTableViewModel TableViewModel => this.DataContext as RecipeValueTableViewModel;

        /// <summary>
        /// Current row
        /// </summary>
        public RecipeValueRowViewModel SelectedItem
        {
            get => this.dataGrid.SelectedItem as RecipeValueRowViewModel;
            // Matches by Address with a case-insensitive comparison rather than by reference, so a
            // row object from elsewhere selects the grid's own row with the same address, e.g.
            // "cam1.exposure" selects "Cam1.Exposure"; with no match the selection becomes null.
            set => this.dataGrid.SelectedItem = this.dataGrid.ItemsSource.OfType<RecipeValueRowViewModel>()
                .FirstOrDefault(rowItem => rowItem.Address.Equals(value.Address, StringComparison.OrdinalIgnoreCase));
        }

        #endregion

        #region Protected Methods

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a null invocation.
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Private Methods

        private void EditSelectedRow()
        {
            this.dataGrid.Focus();
            this.dataGrid.ScrollIntoView(this.dataGrid.SelectedItem);
            // ColumnFromDisplayIndex maps the remembered display position, so the same visible
            // column is used even if columns were reordered.
            this.dataGrid.CurrentCell = new DataGridCellInfo(this.dataGrid.SelectedItem,
                this.dataGrid.ColumnFromDisplayIndex(this._initialColumnBeforeEditing));
            this.dataGrid.BeginEdit();
        }

        private void InsertNewRow()
        {
            this.dataGrid.Focus();
            // Selects the last item in the grid and begins editing its first column; if that item
            // is the new-row item, OnBeginningEdit may cancel the edit.
            this.dataGrid.SelectedIndex = this.dataGrid.Items.Count - 1;
            this.dataGrid.CurrentCell = new DataGridCellInfo(this.dataGrid.SelectedItem, this.dataGrid.Columns[0]);
            this.dataGrid.ScrollIntoView(this.dataGrid.SelectedItem);
            this.dataGrid.BeginEdit();
        }

        private bool IsEditing()
        {

            // The grid's Items view is an IEditableCollectionView; a pending add or a pending edit
            // of any item both count as editing.
            IEditableCollectionView view = this.dataGrid.Items;

            return view.IsAddingNew || view.IsEditingItem;
        }

        private void DeleteCurrentRow()
        {
            // Stays None when nothing is selected, so no dialog is shown and the method returns
            // without deleting.
            var result = MessageBoxResult.None;

            // More than one selected item gets the plural prompt, one item the singular prompt.
            if (this.dataGrid.SelectedItems.Count > 1)
            {
                result = MessageBoxHelper.ShowQuestion(Cognex.Designer.Recipes.IDE.Properties.Resources.AreYouSureYouWishToDeleteTheHighlightedItems,
                    Cognex.Designer.Recipes.IDE.Properties.Resources.ConfirmDelete);
            }
            else if (this.dataGrid.SelectedItem is RecipeValueRowViewModel)
            {
                result = MessageBoxHelper.ShowQuestion(Cognex.Designer.Recipes.IDE.Properties.Resources.AreYouSureYouWishToDeleteTheHighlightedItem,
                    Cognex.Designer.Recipes.IDE.Properties.Resources.ConfirmDelete);
            }

            if (result != MessageBoxResult.Yes)
            {
                return;
            }

            // The selection is copied to an array first because removing rows changes
            // SelectedItems while the loop runs.
            var selectedItemsCount = this.dataGrid.SelectedItems.Count;
            var selectedItems = new object[selectedItemsCount];
            this.dataGrid.SelectedItems.CopyTo(selectedItems, 0);
            // Captured before removal so the selection can stay at the same position: deleting
            // index 1 of 5 rows leaves 4 rows and selects index 1, the row that moved up; deleting
            // index 4 of 5 falls through and selects index 3.
            var selectedIndex = this.dataGrid.SelectedIndex;

            foreach (RecipeValueRowViewModel row in selectedItems.OfType<RecipeValueRowViewModel>())
            {
                this.TableViewModel.Rows.Remove(row);
            }

            // Refreshes the view so Items.Count below reflects the removals.
            this.dataGrid.Items.Refresh();

            if (this.dataGrid.Items.Count > selectedIndex)
            {
                this.dataGrid.SelectedIndex = selectedIndex;
                this.dataGrid.ScrollIntoView(this.dataGrid.SelectedItem);
                return;
            }

            // select last item if any (no selection = no items)
            this.dataGrid.SelectedIndex = this.dataGrid.Items.Count - 1;
        }

        private void EditButton_Click(object sender, RoutedEventArgs e)
        {
            this.EditSelectedRow();
        }

        private void InsertButton_Click(object sender, RoutedEventArgs e)
        {
            this.InsertNewRow();
        }

        private void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            this.DeleteCurrentRow();
        }

        private void OnBeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {

            // Only an edit of the new-item row is checked; edits of existing rows always proceed.
            if (e.Row.IsNewItem)
            {
                // Prevent adding a new row if the current row is invalid otherwise a second new row will be created
                var tableErros = this.TableViewModel.GetTableLevelErrors().Any();
                // The row being added is excluded, so its own incomplete state does not block it.
                var rowErrors =
                    this.TableViewModel.Rows.Where(r => r != e.Row.Item).Any(m => m.IsValid == false);
                if (tableErros || rowErrors)
                {
                    e.Cancel = true;
                }
            }
        }

        private void OnDragOver(object sender, DragEventArgs e)
        {
            e.Effects = this.draggedItemsEffect;
            e.Handled = true;
        }

        private void OnDrop(object sender, DragEventArgs e)
        {
            if (this.TableViewModel == null)
            {
                return;
            }

            var hasStrings = e.Data.GetDataPresent(DataFormats.StringFormat);
            // A custom data format; when both formats are present the string data is used.
            var hasBehaviors = e.Data.GetDataPresent("$NetBehaviorList");
            if (!(hasStrings || hasBehaviors))
            {
                return;
            }

            try
            {
                // The grid is detached from Rows while rows are added and reattached in the
                // finally block, so it rebinds to the whole collection once, even when adding
                // throws.
                this.dataGrid.ItemsSource = null;

                var droppedData = hasStrings ? e.Data.GetData(DataFormats.StringFormat) : e.Data.GetData("$NetBehaviorList");
                // A single string is wrapped into an array; any other payload is cast to
                // IEnumerable<string>, and a payload that cannot be cast throws into the catch
                // below.
                var strList = droppedData is string singleStr ? new[] { singleStr } : (IEnumerable<string>)droppedData;
                foreach (string str in strList)
                {
                    // TrimStart removes every leading '$', so "$$Cam.Exposure" becomes
                    // "Cam.Exposure".
                    var address = str.TrimStart('$');

                    // Addresses already present are skipped; this comparison is ordinal and
                    // case-sensitive, unlike the SelectedItem setter.
                    if (this.TableViewModel.Rows.Any(r => r.Address == address))
                    {
                        continue;
                    }

                    this.TableViewModel.AddNewRow(address);
                }
            }
            catch (Exception exception)
            {
                // Errors are logged and not rethrown; rows added before the failure stay in the
                // table.
                Logger.WarnException(exception.Message, exception);
            }
            finally
            {
                this.dataGrid.ItemsSource = this.TableViewModel.Rows;
            }
        }

        private void OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The context menu is offered only while the environment is in Design mode.
            if (Locator.Current.GetInstance<IDevEnvModeProvider>(null).Mode != DevEnvMode.Design)
            {
                return;
            }

            object rowItem = GetRowItemUnderMouse(e);

            // Without Ctrl held, right-clicking a row outside the selection replaces the selection
            // with that row; with Ctrl held or on an already selected row the selection is kept. A
            // click outside any cell gives null and clears the selection.
            if ((Keyboard.Modifiers & ModifierKeys.Control) <= 0 && !this.dataGrid.SelectedItems.Contains(rowItem))
                this.dataGrid.SelectedItem = rowItem;

            // Each selected row is wrapped as a SubjectNodeWrapper, and those that are IBaseNode
            // are passed to the menu provider; a null menu means nothing is shown.
            var allObjects = this.dataGrid.SelectedItems.OfType<RecipeValueRowViewModel>().Select(vm => new SubjectNodeWrapper(vm)).ToArray();

            var menu = ContextMenuProvider.CreateMenu(allObjects.OfType<IBaseNode>().ToArray());
            if (menu == null)
            {
                return;
            }

            menu.PlacementTarget = this.dataGrid;
            menu.IsOpen = true;
        }

        /// <summary>
        /// Starts editing the current cell when text is typed into the grid
        /// </summary>
        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Trigger if text has been entered, is not only escape characters and grid is not already editing
            if (!(string.IsNullOrEmpty(e.Text) || !HasNonEscapeCharacters(e) || this.IsEditing()))
            {
                // In recipe grid, checks if cell is currently editable and focuses appropriately
                this.dataGrid.BeginEdit();
            }
        }

        /// <summary>
        /// Returns true at the first character that is not ESC (27); null arguments or empty text
        /// give false, so "\x1b" gives false and "\x1ba" gives true.
        /// </summary>
        public static bool HasNonEscapeCharacters(TextCompositionEventArgs textArgs)
        {
            if (textArgs != null)
            {
                var input = textArgs.Text;
                for (var num = 0; num < input.Length; num++)
                {
                    if (input[num] == 27)
                    {
                        continue;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Store the index of the currently selected cell
        /// </summary>
        private void OnCurrentCellChanged(object sender, EventArgs e)
        {
            // Column is null when there is no current cell; the previous index is then kept.
            var dataGridCellInfo = dataGrid.CurrentCell;
            DataGridColumn column = dataGridCellInfo.Column;
            if (null == column)
                return;
            _initialColumnBeforeEditing = dataGrid.CurrentCell.Column.DisplayIndex;
        }

        /// <summary>
        /// Delete removes the selected rows only when CanDelete allows it, and marks the key
        /// handled only after a delete attempt.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                if (this.CanDelete == false)
                {
                    return;
                }
                this.DeleteCurrentRow();
                e.Handled = true;
            }
        }

        private static object GetRowItemUnderMouse(MouseButtonEventArgs e)
        {
            // Walks up the visual tree from the clicked element to the enclosing cell, focuses it,
            // then continues up to its row.
            var child = (DependencyObject)e.OriginalSource;

            while (child != null && !(child is DataGridCell))
            {
                child = VisualTreeHelper.GetParent(child);
            }

            if (child == null)
            {
                return null;
            }

            (child as DataGridCell).Focus();

            while (child != null && !(child is DataGridRow))
            {
                child = VisualTreeHelper.GetParent(child);
            }

            var row = child as DataGridRow;
            if (row == null)
            {
                return null;
            }

            // The row's DataContext is the row item it displays, usually a
            // RecipeValueRowViewModel.
            return row.DataContext;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.UpdatePropertiesAfterEditingChanges();
        }

        private void UpdatePropertiesAfterEditingChanges()
        {
            // All five flags are raised together because any edit or selection change can affect
            // each of them.
            this.OnPropertyChanged(nameof(CanAddNew));
            this.OnPropertyChanged(nameof(CanDelete));
            this.OnPropertyChanged(nameof(CanEdit));
            this.OnPropertyChanged(nameof(CanDownloadAny));
            this.OnPropertyChanged(nameof(CanUploadAny));
        }

        private ValidationResult ValidateRow(RecipeValueRowViewModel vm)
        {
            // A valid row yields the shared valid result; otherwise the row's Error becomes the
            // message and the grid shows the row as failed.
            return vm.IsValid
                ? ValidationResult.ValidResult
                : new ValidationResult(false, vm.Error);
        }

        #endregion

    }
}
