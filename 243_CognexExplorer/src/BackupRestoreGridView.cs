/*
 * Shows a checkable, filterable list of devices for backup or restore. Populate fills a
 * BindingList of view models that the grid is bound to, and each change to that list is passed on
 * as this control's ListChanged event unless a DeferUpdate scope is open. Typing in the filter box
 * triggers a delayed RefreshFilter, which reruns IsGridRowVisible on every row. A click in a row
 * toggles its selection, and cell formatting tints selected rows and enables the SD card check box
 * only where the device allows it; SelectedItems yields rows that are both selected and allowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.ComponentModel;
using System.Drawing;

using Cognex.Common;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Controls.GridHelpers;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Cognex.Explorer
{
    internal partial class BackupRestoreGridView : UserControl
    {
        /// <summary>
        /// This list is the grid's data source, so clearing, adding or changing an item updates the
        /// grid and also reaches mItems_ListChanged.
        /// </summary>
        private readonly BindingList<BackupRestoreViewModel> mItems = new BindingList<BackupRestoreViewModel>();
        /// <summary>
        /// Set up with a 50 ms delay before RefreshFilter runs; the designer's Dispose disposes it
        /// along with the components.
        /// </summary>
        private readonly DeferredAction mRefreshFilter;
        /// <summary>
        /// False only while a DeferUpdate scope is open; OnListChanged drops events during that
        /// time.
        /// </summary>
        private bool mRaiseListChangedEvents = true;

        public BackupRestoreGridView()
        {
            // Must run first because InitializeGrid and the handlers below work on the gridView
            // and txtListFilter it creates.
            this.InitializeComponent();

            this.mItems.ListChanged += this.mItems_ListChanged;
            this.InitializeGrid();

            this.mRefreshFilter = new DeferredAction(this.RefreshFilter) {EnableTimeDelay = true, TimeDelay = TimeSpan.FromMilliseconds(50.0)};
            this.txtListFilter.TextChanged += this.txtListFilter_TextChanged;

            this.Margin = new Padding(0);
        }

        /// <summary>
        /// A lazy query, evaluated on each enumeration, so it reflects the current check states; an
        /// item that is selected but not allowed is left out.
        /// </summary>
        public IEnumerable<BackupRestoreViewModel> SelectedItems
        {
            get { return this.mItems.Where(i => i.IsSelected && i.IsAllowed); }
        }

        public IEnumerable<BackupRestoreViewModel> Items
        {
            get { return this.mItems; }
        }

        /// <summary>
        /// Zero, matching the Margin the constructor sets.
        /// </summary>
        protected override Padding DefaultMargin
        {
            get { return new Padding(0); }
        }

        public event ListChangedEventHandler ListChanged;

        #region Construction/Initialization

        /// <summary>
        /// Columns are added by hand with AutoGenerateColumns off, so each column name must match a
        /// view model property; the mouse handler also uses the field name to find the property to
        /// write.
        /// </summary>
        private void InitializeGrid()
        {
            this.gridView.SetPropertiesToList(false);
            this.gridView.UseSmallStyleGridView();

            this.gridView.AutoGenerateColumns = false;
            this.gridView.AutoSizeRows = true;

            this.gridView.EnableHotTracking = false;

            // Keep this enabled so the grid is ready to show errors if adding new columns.
            this.gridView.ShowColumnHeaders = true;

            // We do not use a filtering row, but instead put a single line in the dialog.
            this.gridView.ShowFilteringRow = false;
            // Filtering stays on with custom filtering, so FilterPredicate decides each row's
            // visibility from the filter text box instead of from a per-column filtering row.
            this.gridView.EnableFiltering = true;

            this.gridView.EnableCustomFiltering = true;

            // Added rows should not automatically be selected. Instead, let them explicitly control when we change
            // the selected row(s).
            this.gridView.MasterTemplate.SelectLastAddedRow = false;
            this.gridView.PreventSelection = true;

            // Called for each row whenever the master template is refreshed.
            this.gridView.MasterTemplate.FilterPredicate = this.IsGridRowVisible;

            this.gridView.DataSource = this.mItems;
            this.gridView.Columns.Add(new CheckBoxHeaderColumn("IsSelected", "IsSelected"));
            this.gridView.Columns.Add(new GridViewImageColumn("Image", "Image"));
            this.gridView.Columns.Add(new GridViewTextBoxColumn("Name", "Name"));
            this.gridView.Columns.Add(new GridViewTextBoxColumn("Type", "Type"));
            this.gridView.Columns.Add(new GridViewCheckBoxColumn("UseSDCard", "UseSDCard"));

            this.gridView.Columns["Name"].HeaderText = Resources.Explorer.HostNameColumn;
            this.gridView.Columns["Type"].HeaderText = Resources.Explorer.TypeColumn;

            // Rows are sorted by Name; the check box, image and SD card columns are set below so
            // they cannot be sorted.
            this.gridView.SortDescriptors.Add("Name", ListSortDirection.Ascending);

            {
                var isSelectedColumn = this.gridView.Columns["IsSelected"];
                isSelectedColumn.LockColumnWidth(24);
                isSelectedColumn.AllowSort = false;
                isSelectedColumn.HeaderText = string.Empty;
            }

            {
                var imageColumn = this.gridView.Columns["Image"];
                imageColumn.LockColumnWidth(24);
                imageColumn.AllowSort = false;
                imageColumn.HeaderText = string.Empty;
            }

            {
                string headerText = Resources.Explorer.UseSDCard;
                Size textSize = TextRenderer.MeasureText(headerText, Cognex.InSight.Controls.UI.Theme.ThemeManager.ThemeDefaultFont);
                // The SD card column fits its header text plus 9 px but is never narrower than 24
                // px: a header measuring 60 px gives 69, one measuring 10 px gives 24.
                int headerWidth = textSize.Width + 9;
                var useSDCardColumn = this.gridView.Columns["UseSDCard"];
                useSDCardColumn.LockColumnWidth(Math.Max(24, headerWidth));
                useSDCardColumn.AllowSort = false;
                useSDCardColumn.HeaderText = headerText;
            }

            this.gridView.CellFormatting += this.gridView_CellFormatting;
            this.gridView.MouseDown += this.gridView_MouseDown;
        }

        #endregion

        #region Operations

        /// <summary>
        /// Returns a scope that silences ListChanged until it is disposed; disposing turns events
        /// back on and refreshes the filter once. Changes made inside the scope are not replayed as
        /// events afterwards.
        /// </summary>
        public IDisposable DeferUpdate()
        {
            this.mRaiseListChangedEvents = false;
            return new UsingStatement(() =>
            {
                this.mRaiseListChangedEvents = true;
                this.RefreshFilter();
            });
        }

        /// <summary>
        /// Collects the sensors of all enumerators that are allowed for the given action. The query
        /// is lazy and runs inside DeferRefresh, so the grid redraws once after Clear and all the
        /// Adds. These list changes still raise ListChanged unless the caller has opened
        /// DeferUpdate.
        /// </summary>
        public void Populate(IEnumerable<ISolmetorDeviceEnumerator> sensorEnumerators, SolmetorDeviceExplorerAction allowed)
        {
            var sensors = sensorEnumerators.SelectMany(e => e.GetSensorList()).Where(s => s.IsAllowed(allowed));

            using (this.gridView.DeferRefresh())
            {
                this.mItems.Clear();
                foreach (ISolmetorDevice sensor in sensors)
                {
                    this.mItems.Add(new BackupRestoreViewModel(sensor));
                }
            }
        }

        protected virtual void OnListChanged(ListChangedEventArgs e)
        {
            if (this.mRaiseListChangedEvents)
            {
                // Copying the handler to a local keeps it from becoming null if a subscriber
                // leaves between the check and the call.
                ListChangedEventHandler handler = this.ListChanged;
                if (handler != null)
                {
                    handler(this, e);
                }
            }
        }

        private void RefreshFilter()
        {
            // Refreshing the master template runs FilterPredicate again, so rows follow the
            // current filter text and IsAllowed values.
            this.gridView.MasterTemplate.Refresh();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// A row is visible only if its item is allowed and, when the filter is not blank, its Name
        /// or Type contains the filter text in any case. For example, the filter "cam" matches the
        /// Name "Camera-01". Any exception, such as a row that is not bound to a view model or a
        /// null Name, is logged and hides the row.
        /// </summary>
        private bool IsGridRowVisible(GridViewRowInfo row)
        {
            try
            {
                var item = row.DataBoundItem as BackupRestoreViewModel;
                bool isVisible = true;
                string filter = this.txtListFilter.Text;
                if (!string.IsNullOrWhiteSpace(filter))
                {
                    var fields = new[] {item.Name, item.Type};
                    isVisible = fields.Any(value => value.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0);
                }

                return isVisible && item.IsAllowed;
            }
            catch (Exception e)
            {
                ExceptionHelper.Log(e);
            }

            return false;
        }

        private void mItems_ListChanged(object sender, ListChangedEventArgs e)
        {
            this.OnListChanged(e);
        }

        private void txtListFilter_TextChanged(object sender, EventArgs e)
        {
            // Only schedules the refresh, so the predicate does not run straight away on each
            // keystroke.
            this.mRefreshFilter.Invoke();
        }

        /// <summary>
        ///     Toggle selection when anywhere in a row is clicked, so long as the check box for the row isn't clicked, because
        ///     that will run twice.
        /// </summary>
        /// <param name="sender">Input sender object.</param>
        /// <param name="e">Mouse event arguments.</param>
        private void gridView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button.HasFlag(MouseButtons.Left))
            {
                try
                {
                    // Header cells are ignored. A hit on a cell itself toggles IsSelected. A hit
                    // on a check mark inside a cell sets that column's bound property to the
                    // opposite of the shown state. A hit on any other element inside a non-header
                    // cell toggles IsSelected.
                    RadElement hit = this.gridView.ElementTree.GetElementAtPoint(e.Location);
                    if (hit is GridHeaderCellElement)
                    {
                        return;
                    }

                    var cell = hit as GridCellElement;
                    if (cell != null)
                    {
                        var item = (BackupRestoreViewModel) cell.RowInfo.DataBoundItem;
                        item.IsSelected = !item.IsSelected;
                    }
                    else
                    {
                        cell = hit.FindAncestor<GridCellElement>();
                        var check = hit as RadCheckmark;
                        if (check != null)
                        {
                            var item = (BackupRestoreViewModel) cell.RowInfo.DataBoundItem;
                            bool isSelected = check.CheckState == Telerik.WinControls.Enumerations.ToggleState.On;
                            // Writing through the property descriptor lets this one branch serve
                            // both the IsSelected and UseSDCard check boxes; the UseSDCard setter
                            // can still ignore the value or store false.
                            sProperties[cell.ColumnInfo.FieldName].SetValue(item, !isSelected);
                        }
                        else if (cell != null && !(cell is CheckBoxHeaderCell))
                        {
                            var item = (BackupRestoreViewModel) cell.RowInfo.DataBoundItem;
                            item.IsSelected = !item.IsSelected;
                        }
                    }
                }
                catch (Exception exception)
                {
                    ExceptionHelper.Log(exception);
                }
            }
        }

        /// <summary>
        /// Selected rows are tinted with one solid color. The fill is turned off for other rows so
        /// a cell that was last drawn for a selected row does not keep the tint.
        /// </summary>
        private void gridView_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            try
            {
                var item = (BackupRestoreViewModel) e.Row.DataBoundItem;
                if (item.IsSelected)
                {
                    e.CellElement.BackColor = Color.LightGoldenrodYellow;
                    e.CellElement.NumberOfColors = 1;
                    e.CellElement.DrawFill = true;
                }
                else
                {
                    e.CellElement.DrawFill = false;
                }

                if (e.Column.FieldName == "UseSDCard")
                {
                    // Single throws unless the cell holds exactly one check box editor; the empty
                    // catch then leaves the cell as formatted so far. The box is enabled only when
                    // the device reports local storage support as true, which rules out null, and
                    // the option is not read-only.
                    RadCheckBoxEditorElement cb = e.CellElement.Children.OfType<RadCheckBoxEditorElement>().Single();
                    cb.Enabled = item.Device.IsLocalStorageSupported == true && item.IsUseSDCardReadOnly == false;
                }
            }
            catch
            {
            }
        }

        #endregion

        #region Data

        /// <summary>
        /// Provides rapid PropertyDescription lookup for the view model.
        /// </summary>
        private static readonly Dictionary<string, PropertyDescriptor> sProperties
            = TypeDescriptor.GetProperties(typeof(BackupRestoreViewModel))
                            .OfType<PropertyDescriptor>()
                            .ToDictionary(p => p.Name, p => p);

        #endregion
    }
}
