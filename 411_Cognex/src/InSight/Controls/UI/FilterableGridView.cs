/*
 * Wraps a grid in a user control with a filter row above it: a label and a text box in a small
 * table laid out over the grid. Most properties, events and methods forward straight to the inner
 * grid, while the filter settings live in fields and are pushed to the grid by UpdateFilterMode
 * and the visibility and anchor helpers. In Standard mode the grid's filter predicate is
 * IsRowVisible, which looks for the text box content as a case-insensitive substring of cell
 * values, and each text change refreshes the grid. In Custom mode a predicate from the owner is
 * installed, and text changes are only reported through FilterTextChanged. Dialog state saves and
 * restores the filter text, then passes the same state on to the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Controls.UI.Controls.GridHelpers;
using Cognex.InSight.Controls.UI.Resources;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Design;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// The IReadWriteState implementation is explicit, so dialog state code reaches it only through
    /// the interface.
    /// </summary>
    public class FilterableGridView : UserControl, IReadWriteState
    {
        /// <summary>
        /// Key used both when writing and when reading the filter text in ReadWriteState, so saved
        /// text only comes back while both directions use this same key.
        /// </summary>
        private const string DialogStateFilterPropertyName = @"filter-text";

        /// <summary>
        /// The inner grid, seen through its state interface; it is set once in the constructor so
        /// ReadWriteState can pass the dialog state on after handling the filter text.
        /// </summary>
        private readonly IReadWriteState mReadWriteState;
        /// <summary>
        /// Requested visibility of the text box; its actual visibility also depends on the filter
        /// mode, see UpdateFilterBoxVisibility.
        /// </summary>
        private bool mIsFilterBoxVisible = true;
        private bool mIsFilterPanelVisible = true;
        /// <summary>
        /// Defaults to Standard, so the constructor installs IsRowVisible as the grid's predicate.
        /// </summary>
        private GridViewFilterMode mFilterMode = GridViewFilterMode.Standard;
        /// <summary>
        /// False keeps the text box anchored to the right at its designer width; true anchors it to
        /// both sides so it stretches.
        /// </summary>
        private bool mStretchFilterBox;
        /// <summary>
        /// Columns searched by IsRowVisible; when this list is empty, every column of the grid is
        /// searched instead.
        /// </summary>
        private readonly List<GridViewColumn> mFilterableColumns = new List<GridViewColumn>();
        /// <summary>
        /// Predicate supplied by the owner; it reaches the grid only while FilterMode is Custom.
        /// </summary>
        private Predicate<GridViewRowInfo> mFilterPredicate;

        private IContainer components;
        private TableLayoutPanel tpnlFilterPanel;
        private Cognex.Controls.Label lblFilter;
        private TextBox txtFilter;
        private NamedItemGridView gridControl;
        private TableLayoutPanel tableLayoutPanel2;

        public FilterableGridView()
        {
            InitializeComponent();

            // Must come after InitializeComponent, because gridControl is only created there.
            mReadWriteState = gridControl;
            // Replaces the label text set in the designer with the resource default.
            FilterPrompt = UIControls.DefaultFilterPrompt;
            // Applies the default Standard mode, so filtering is active from the start without
            // waiting for a property change.
            UpdateFilterMode();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The grid's predicate may be IsRowVisible, a delegate bound to this control, so
                // it is cleared before the components are released; the owner's predicate is
                // dropped as well.
                gridControl.MasterTemplate.FilterPredicate = null;
                mFilterPredicate = null;
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Events

        /// <summary>Fires when a row needs to be painted.</summary>
        [Description(@"Fires when a row needs to be painted.")]
        public event GridViewRowPaintEventHandler RowPaint
        {
            // Like every event in this region, subscribing here attaches the handler directly to
            // the inner grid, and removing detaches it there; the wrapper keeps no handler list of
            // its own.
            add => gridControl.RowPaint += value;
            remove => gridControl.RowPaint -= value;
        }

        /// <summary>Fires when an element for editing a cell is initialized and visible.</summary>
        [Description(@"Fires when an element for editing a cell is initialized and visible.")]
        public event GridViewCellEventHandler CellEditorInitialized
        {
            add => gridControl.CellEditorInitialized += value;
            remove => gridControl.CellEditorInitialized -= value;
        }

        /// <summary>Fires when the toggle state of a check box header cell has changed.</summary>
        [Description(@"Fires when the toggle state of a check box header cell has changed.")]
        public event CheckBoxHeaderToggleChangedEventHandler HeaderCellToggleChanged
        {
            add => gridControl.HeaderCellToggleChanged += value;
            remove => gridControl.HeaderCellToggleChanged -= value;
        }

        /// <summary>Fires when the content of a data cell needs to be formatted for display.</summary>
        [Description(@"Fires when the content of a data cell needs to be formatted for display.")]
        public event CellFormattingEventHandler CellFormatting
        {
            add => gridControl.CellFormatting += value;
            remove => gridControl.CellFormatting -= value;
        }

        /// <summary>Fires when the content of any cell needs to be formatted for display.</summary>
        [Description(@"Fires when the content of any cell needs to be formatted for display.")]
        public event CellFormattingEventHandler ViewCellFormatting
        {
            add => gridControl.ViewCellFormatting += value;
            remove => gridControl.ViewCellFormatting -= value;
        }

        /// <summary>Fires when the value of a cell changes.</summary>
        [Description(@"Fires when the value of a cell changes.")]
        public event EventHandler ValueChanged
        {
            add => gridControl.ValueChanged += value;
            remove => gridControl.ValueChanged -= value;
        }

        /// <summary>Fires before the sort order of the grid is changed.</summary>
        [Description(@"Fires before the sort order of the grid is changed.")]
        public event GridViewCollectionChangingEventHandler SortChanging
        {
            add => gridControl.SortChanging += value;
            remove => gridControl.SortChanging -= value;
        }

        /// <summary>Fires when the current selection changes.</summary>
        [Description(@"Fires when the current selection changes.")]
        public event EventHandler SelectionChanged
        {
            add => gridControl.SelectionChanged += value;
            remove => gridControl.SelectionChanged -= value;
        }

        /// <summary>Fires when a cell is double clicked.</summary>
        [Description(@"Fires when a cell is double clicked.")]
        public event GridViewCellEventHandler CellDoubleClick
        {
            add => gridControl.CellDoubleClick += value;
            remove => gridControl.CellDoubleClick -= value;
        }

        /// <summary>Fires when the value of a cell changes.</summary>
        [Description(@"Fires when the value of a cell changes.")]
        public event GridViewCellEventHandler CellValueChanged
        {
            add => gridControl.CellValueChanged += value;
            remove => gridControl.CellValueChanged -= value;
        }

        /// <summary>Fires when the text in the FilterBox is changed.</summary>
        [Description(@"Fires when the text in the FilterBox is changed.")]
        public event EventHandler FilterTextChanged;

        #endregion

        #region Delegated properties

        /// <summary>
        /// Exposes the inner grid for anything the forwarding members don't cover. A predicate set
        /// directly on its template is overwritten by the next UpdateFilterMode call, which runs on
        /// every FilterMode or FilterPredicate change.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridView GridControl => gridControl;

        /// <summary>The data source that the RadGridView is displaying data for.</summary>
        [Browsable(true)]
        [Telerik.WinControls.Design.RadDefaultValue("DataSource", typeof(GridViewTemplate))]
        [AttributeProvider(typeof(IListSource))]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Description(@"The data source that the RadGridView is displaying data for.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DataSource
        {
            // Forwarded as is; FilterableColumns is not touched, so columns added to it for an
            // earlier source stay in it, and IsRowVisible still looks them up by name.
            get => gridControl.DataSource;
            set => gridControl.DataSource = value;
        }

        /// <summary>If the grid should show a highlight over a row/cell when the mouse hovers</summary>
        [DefaultValue(true)]
        [Description(@"If the grid should show a highlight over a row/cell when the mouse hovers")]
        public bool EnableHotTracking
        {
            get => gridControl.EnableHotTracking;
            set => gridControl.EnableHotTracking = value;
        }

        /// <summary>Whether or not the GridGroupPanel is visible.</summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Description(@"Whether or not the GridGroupPanel is visible.")]
        public bool ShowGroupPanel
        {
            get => gridControl.ShowGroupPanel;
            set => gridControl.ShowGroupPanel = value;
        }

        /// <summary>Whether or not text is shown when there is no data.</summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Description(@"Whether or not text is shown when there is no data.")]
        public bool ShowNoDataText
        {
            get => gridControl.ShowNoDataText;
            set => gridControl.ShowNoDataText = value;
        }

        /// <summary>Whether or not the columns should be generated when the DataSource is changed</summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description(@"Whether or not the columns should be generated when the DataSource is changed")]
        public bool AutoGenerateColumns
        {
            get => gridControl.AutoGenerateColumns;
            set => gridControl.AutoGenerateColumns = value;
        }

        /// <summary>Whether or not the row header column is visible.</summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Description(@"Whether or not the row header column is visible.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowRowHeaderColumn
        {
            get => gridControl.ShowRowHeaderColumn;
            set => gridControl.ShowRowHeaderColumn = value;
        }

        /// <summary>Whether or not the user can add new rows through the grid.</summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Description(@"Whether or not the user can add new rows through the grid.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowAddNewRow
        {
            get => gridControl.AllowAddNewRow;
            set => gridControl.AllowAddNewRow = value;
        }

        /// <summary>Whether or not the Column Chooser form is available to the user.</summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Description(@"Whether or not the Column Chooser form is available to the user.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowColumnChooser
        {
            get => gridControl.AllowColumnChooser;
            set => gridControl.AllowColumnChooser = value;
        }

        /// <summary>Whether or not the user can reorder columns.</summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Description(@"Whether or not the user can reorder columns.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowColumnReorder
        {
            get => gridControl.AllowColumnReorder;
            set => gridControl.AllowColumnReorder = value;
        }

        /// <summary>Whether or not the user can delete rows.</summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Description(@"Whether or not the user can delete rows.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowDeleteRow
        {
            get => gridControl.AllowDeleteRow;
            set => gridControl.AllowDeleteRow = value;
        }

        /// <summary>Whether or not the user can edit rows.</summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Description(@"Whether or not the user can edit rows.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowEditRow
        {
            get => gridControl.AllowEditRow;
            set => gridControl.AllowEditRow = value;
        }

        /// <summary>Whether or not the user can reorder rows.</summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Description(@"Whether or not the user can reorder rows.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowRowReorder
        {
            get => gridControl.AllowRowReorder;
            set => gridControl.AllowRowReorder = value;
        }

        /// <summary>Whether or not the user can resize the rows.</summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Description(@"Whether or not the user can resize the rows.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowRowResize
        {
            get => gridControl.AllowRowResize;
            set => gridControl.AllowRowResize = value;
        }

        /// <summary>Whether or not ToolTips are shown for the RadItem objects.</summary>
        [DefaultValue(true)]
        [Description(@"Whether or not ToolTips are shown for the RadItem objects.")]
        public bool ShowItemToolTips
        {
            get => gridControl.ShowItemToolTips;
            set => gridControl.ShowItemToolTips = value;
        }

        /// <summary>How column widths are determined.</summary>
        [Browsable(true)]
        [DefaultValue(GridViewAutoSizeColumnsMode.Fill)]
        [Description(@"How column widths are determined.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode
        {
            get => gridControl.AutoSizeColumnsMode;
            set => gridControl.AutoSizeColumnsMode = value;
        }

        /// <summary>Whether or not row height will expand for multiline cell text.</summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Description(@"Whether or not row height will expand for multiline cell text.")]
        public bool AutoSizeRows
        {
            get => gridControl.AutoSizeRows;
            set => gridControl.AutoSizeRows = value;
        }

        /// <summary>The behavior when the user presses Enter.</summary>
        [Browsable(true)]
        [DefaultValue(RadGridViewEnterKeyMode.None)]
        [Description(@"The behavior when the user presses Enter.")]
        public RadGridViewEnterKeyMode EnterKeyMode
        {
            get => gridControl.EnterKeyMode;
            set => gridControl.EnterKeyMode = value;
        }

        /// <summary>Whether or not the user can edit the cells.</summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Description(@"Whether or not the user can edit the cells.")]
        public bool ReadOnly
        {
            get => gridControl.ReadOnly;
            set => gridControl.ReadOnly = value;
        }

        /// <summary>How the cells can be selected.</summary>
        [Browsable(true)]
        [DefaultValue(GridViewSelectionMode.CellSelect)]
        [Description(@"How the cells can be selected.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridViewSelectionMode SelectionMode
        {
            get => gridControl.SelectionMode;
            set => gridControl.SelectionMode = value;
        }

        /// <summary>Whether or not the column headers are visible.</summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Description(@"Whether or not the column headers are visible.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowColumnHeaders
        {
            get => gridControl.ShowColumnHeaders;
            set => gridControl.ShowColumnHeaders = value;
        }

        /// <summary>The default behavior of the grid when Tab is pressed.</summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Description(@"The default behavior of the grid when Tab is pressed.")]
        public bool StandardTab
        {
            get => gridControl.StandardTab;
            set => gridControl.StandardTab = value;
        }

        /// <summary>Whether or not the first row should be selected once the grid is focused, as long as there is no selection.</summary>
        [Browsable(false)]
        [DefaultValue(false)]
        [Description(@"Whether or not the first row should be selected once the grid is focused, as long as there is no selection.")]
        public bool SelectFirstRowOnFocus
        {
            get => gridControl.SelectFirstRowOnFocus;
            set => gridControl.SelectFirstRowOnFocus = value;
        }

        /// <summary>Wheter or not the filtering row should be visible.</summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Description(@"Wheter or not the filtering row should be visible.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowFilteringRow
        {
            get => gridControl.ShowFilteringRow;
            set => gridControl.ShowFilteringRow = value;
        }

        /// <summary>Whether or not the custom drawing (e.g. CellPaint and RowPaint) is enabled.</summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Description(@"Whether or not the custom drawing (e.g. CellPaint and RowPaint) is enabled.")]
        public bool EnableCustomDrawing
        {
            get => gridControl.EnableCustomDrawing;
            set => gridControl.EnableCustomDrawing = value;
        }

        /// <summary>Whehter or not the user is allowed to select more than one cell, row, or column at a time.</summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Description(@"Whehter or not the user is allowed to select more than one cell, row, or column at a time.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool MultiSelect
        {
            get => gridControl.MultiSelect;
            set => gridControl.MultiSelect = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PreventSelection
        {
            get => gridControl.PreventSelection;
            set => gridControl.PreventSelection = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridViewRowInfo CurrentRow
        {
            get => gridControl.CurrentRow;
            set => gridControl.CurrentRow = value;
        }

        [Browsable(true)]
        [DefaultValue(true)]
        public bool ShowCellHeaderToolTips
        {
            get => gridControl.ShowCellHeaderToolTips;
            set => gridControl.ShowCellHeaderToolTips = value;
        }

        [Browsable(true)]
        [DefaultValue(GridView.GridViewCellToolTipMode.Always)]
        public GridView.GridViewCellToolTipMode CellToolTipMode
        {
            get => gridControl.CellToolTipMode;
            set => gridControl.CellToolTipMode = value;
        }

        /// <summary>Whether or not the grid should hide the selection when not in focus.</summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Description(@"Whether or not the grid should hide the selection when not in focus.")]
        public bool HideSelection
        {
            get => gridControl.HideSelection;
            set => gridControl.HideSelection = value;
        }

        [Browsable(true)]
        [DefaultValue(true)]
        public bool ShowCellToolTips
        {
            get => gridControl.ShowCellToolTips;
            set => gridControl.ShowCellToolTips = value;
        }

        /// <summary>The top-most template level of the hierarchical data.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description(@"The top-most template level of the hierarchical data.")]
        public MasterGridViewTemplate MasterTemplate => gridControl.MasterTemplate;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridTableElement TableElement => gridControl.TableElement;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RadGridViewElement GridViewElement => gridControl.GridViewElement;

        /// <summary>The collection of columns contained in the grid.</summary>
        [MergableProperty(false)]
        [NotifyParentProperty(true)]
        [Editor(typeof(GridViewColumnCollectionEditor), typeof(UITypeEditor))]
        [Description(@"The collection of columns contained in the grid.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridViewColumnCollection Columns => gridControl.Columns;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridViewSelectedRowsCollection SelectedRows => gridControl.SelectedRows;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridViewRowCollection Rows => gridControl.Rows;

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SortDescriptorCollection SortDescriptors => gridControl.SortDescriptors;

        /// <summary>Whether or not the filter box stretched horizontally to fill the available space.</summary>
        [DefaultValue(false)]
        [Description(@"Whether or not the filter box stretched horizontally to fill the available space.")]
        public bool StretchFilterBox
        {
            get => mStretchFilterBox;
            set
            {
                if (mStretchFilterBox != value)
                {
                    mStretchFilterBox = value;
                    UpdateFilterAnchor();
                }
            }
        }

        /// <summary>Whether or not the filter box is enabled.</summary>
        [DefaultValue(true)]
        [Description(@"Whether or not the filter box is enabled.")]
        public bool IsFilterEnabled
        {
            // Enables or disables the label and text box together. The grid's predicate stays
            // installed, so text already in the box keeps filtering rows while the panel is
            // disabled.
            get => tpnlFilterPanel.Enabled;
            set => tpnlFilterPanel.Enabled = value;
        }

        /// <summary>Whether or not the filter box is visible.</summary>
        [DefaultValue(true)]
        [Description(@"Whether or not the filter box is visible.")]
        public bool IsFilterBoxVisible
        {
            get => mIsFilterBoxVisible;
            set
            {
                if (mIsFilterBoxVisible != value)
                {
                    mIsFilterBoxVisible = value;
                    // Even while this is true, the text box stays hidden when FilterMode is None;
                    // in Standard mode a hidden box also stops text changes from refreshing the
                    // grid.
                    UpdateFilterBoxVisibility();
                }
            }
        }

        /// <summary>Whether or not the filter row is visible. The panel contains the FilterPrompt and FilterText.</summary>
        [DefaultValue(true)]
        [Description(@"Whether or not the filter row is visible. The panel contains the FilterPrompt and FilterText.")]
        public bool IsFilterPanelVisible
        {
            get => mIsFilterPanelVisible;
            set
            {
                if (mIsFilterPanelVisible != value)
                {
                    mIsFilterPanelVisible = value;
                    // Hides the whole panel, label and text box, whereas IsFilterBoxVisible hides
                    // only the text box; the predicate and the text-change refresh do not depend
                    // on this flag.
                    UpdateFilterRowVisibility();
                }
            }
        }

        /// <summary>The text that prompts the user for a filter.</summary>
        [Localizable(true)]
        [DefaultValue(@"Filter:")]
        [Description(@"The text that prompts the user for a filter.")]
        public string FilterPrompt
        {
            get => lblFilter.Text;
            set => lblFilter.Text = value;
        }

        [Localizable(true)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FilterText
        {
            get => txtFilter.Text;
            // Setting this raises the text box's TextChanged, so in Standard mode with the box
            // visible the grid refilters at once, and in Custom mode FilterTextChanged fires.
            set => txtFilter.Text = value;
        }

        [Browsable(true)]
        [DefaultValue(@"")]
        [Description(@"Gets or sets the prompt text that is displayed when the TextBox  contains no text.")]
        [Localizable(true)]
        public string FilterNullText
        {
            get => txtFilter.NullText;
            set => txtFilter.NullText = value;
        }

        /// <summary>How the grid is filtered.</summary>
        [DefaultValue(GridViewFilterMode.Standard)]
        [Description(@"How the grid is filtered.")]
        public GridViewFilterMode FilterMode
        {
            get => mFilterMode;
            set
            {
                if (mFilterMode != value)
                {
                    mFilterMode = value;
                    // A mode change reinstalls the grid's predicate and recomputes the text box
                    // visibility.
                    UpdateFilterMode();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Predicate<GridViewRowInfo> FilterPredicate
        {
            get => mFilterPredicate;
            set
            {
                // Unlike the other setters, this always calls UpdateFilterMode, even for the same
                // delegate; in Standard or None mode the value is only stored and takes effect
                // once FilterMode becomes Custom.
                mFilterPredicate = value;
                UpdateFilterMode();
            }
        }

        /// <summary>
        /// Returns the list itself, not a copy. Adding or removing columns changes what
        /// IsRowVisible searches, but nothing here refreshes the grid, so the new set applies at
        /// the next refresh, such as the one after a text change.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICollection<GridViewColumn> FilterableColumns => mFilterableColumns;

        #endregion

        #region Delegated methods

        public void DoSelectFirstRowIfNoneSelected()
        {
            // Goes through the GridControl property, which returns the same inner grid as
            // gridControl.
            GridControl.DoSelectFirstRowIfNoneSelected();
        }

        public bool EnableIncrementalSearch(GridViewColumn column)
        {
            return gridControl.EnableIncrementalSearch(column);
        }

        public void ClearSelection() => gridControl.ClearSelection();

        public bool BeginEdit()
        {
            return gridControl.BeginEdit();
        }

        public bool EndEdit()
        {
            return gridControl.EndEdit();
        }

        public void BeginUpdate() => gridControl.BeginUpdate();

        public void EndUpdate() => gridControl.EndUpdate();

        public void EndUpdate(bool notify) => gridControl.EndUpdate(notify);

        public bool ApplyGridViewAttributes(ResourceManager manager)
        {
            return gridControl.ApplyGridViewAttributes(manager);
        }

        public void SetPropertiesToList(bool multiselect = false)
        {
            gridControl.SetPropertiesToList(multiselect);
        }

        public void UseSmallStyleGridView() => gridControl.UseSmallStyleGridView();

        public void BestFitColumns(BestFitColumnMode mode) => gridControl.BestFitColumns(mode);

        public RadElement GetElementAtPoint(Point pt)
        {
            // Returns null instead of throwing when there is no grid or no element tree yet.
            return gridControl?.ElementTree?.GetElementAtPoint(pt);
        }

        #endregion

        #region IReadWriteState Members

        /// <summary>
        /// One method both saves and restores; DialogState.IsReading selects the direction.
        /// </summary>
        void IReadWriteState.ReadWriteState(DialogState state)
        {
            if (state.IsReading)
            {
                // When the callback runs, assigning FilterText raises TextChanged, so in Standard
                // mode with the box visible a restored filter is applied before the grid restores
                // its own state.
                state.Read<string>(DialogStateFilterPropertyName, t => FilterText = t);
            }
            else
            {
                state.Write(DialogStateFilterPropertyName, FilterText);
            }

            // The grid's own state is handled after the filter text in both directions, so writing
            // and reading happen in the same order.
            mReadWriteState?.ReadWriteState(state);
        }

        #endregion

        #region Filter mode methods

        private void UpdateFilterBoxVisibility()
        {
            // The box shows only when it is requested and the mode filters at all; in None mode it
            // is hidden whatever IsFilterBoxVisible says, while the label keeps its own
            // visibility.
            txtFilter.Visible = mIsFilterBoxVisible && mFilterMode != GridViewFilterMode.None;
        }

        private void UpdateFilterRowVisibility()
        {
            tpnlFilterPanel.Visible = mIsFilterPanelVisible;
        }

        private void UpdateFilterAnchor()
        {
            // Right alone keeps the text box at its designer width against the right edge of its
            // 100-percent column; adding Left stretches it across that column.
            var anchor = AnchorStyles.Right;
            if (mStretchFilterBox)
            {
                anchor |= AnchorStyles.Left;
            }

            txtFilter.Anchor = anchor;
        }

        /// <summary>
        /// Pushes the current mode to the grid. None turns grid filtering off and removes any
        /// predicate; Standard and Custom both enable filtering and custom filtering and differ
        /// only in the predicate they install. Custom with no predicate set installs null.
        /// </summary>
        private void UpdateFilterMode()
        {
            switch (mFilterMode)
            {
                case GridViewFilterMode.None:
                    gridControl.EnableFiltering = false;
                    gridControl.EnableCustomFiltering = false;
                    gridControl.MasterTemplate.FilterPredicate = null;
                    break;
                case GridViewFilterMode.Standard:
                    gridControl.EnableFiltering = true;
                    gridControl.EnableCustomFiltering = true;
                    // The method group becomes a delegate bound to this instance, which is why
                    // Dispose clears it from the template.
                    gridControl.MasterTemplate.FilterPredicate = IsRowVisible;
                    break;
                case GridViewFilterMode.Custom:
                    gridControl.EnableFiltering = true;
                    gridControl.EnableCustomFiltering = true;
                    gridControl.MasterTemplate.FilterPredicate = mFilterPredicate;
                    break;
            }

            // Runs last because the box visibility depends on the mode just applied.
            UpdateFilterBoxVisibility();
        }

        private bool IsRowVisible(GridViewRowInfo row)
        {
            // Read for every row, so whatever triggered the refresh, the filter uses the text
            // present at that moment.
            var filterText = txtFilter.Text;
            // Null, empty or whitespace-only text, such as three spaces, shows every row; any
            // other text is matched untrimmed, so " ab" only matches values that contain the
            // leading space.
            if (string.IsNullOrWhiteSpace(filterText))
                return true;

            IEnumerable<GridViewColumn> columnsToFilter = mFilterableColumns;
            // An empty list means every grid column is searched.
            if (mFilterableColumns.Count == 0)
                columnsToFilter = gridControl.Columns;

            // One matching column is enough: the loop returns true at the first hit and false only
            // after every column has failed.
            foreach (var column in columnsToFilter)
            {
                try
                {
                    // Cells are looked up by column name, so columns placed in FilterableColumns
                    // must carry the names the grid's own columns use.
                    var rowValue = row.Cells[column.Name].Value;

                    // Cells with no value and image cells never match, and the search goes on with
                    // the next column.
                    if (rowValue == null || rowValue is Image)
                        continue;

                    // Interpolation formats with the current culture, so on a culture with a
                    // decimal comma 3.5 becomes "3,5" and only the text "3,5" matches it.
                    var value = $"{rowValue}";
                    // Ordinal, case-insensitive substring search: the filter "ab" against "CAB-12"
                    // gives index 1, so the row is shown; against "XYZ" it gives -1 and the next
                    // column is tried.
                    var compareIndex = value.IndexOf(filterText, StringComparison.OrdinalIgnoreCase);
                    if (compareIndex > -1)
                    {
                        return true;
                    }
                }
                catch (Exception e)
                {
                    // A failure on one column is passed to ExceptionHelper.LogAndDebug and the
                    // loop continues, so that column simply counts as not matching.
                    ExceptionHelper.LogAndDebug(e);
                }
            }

            return false;
        }

        /// <summary>
        /// Handles every text change. Standard refreshes the master template so IsRowVisible runs
        /// again, but only while the box is meant to be visible; Custom leaves refiltering to the
        /// FilterTextChanged handlers; None does nothing.
        /// </summary>
        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            switch (mFilterMode)
            {
                case GridViewFilterMode.Standard:
                    if (mIsFilterBoxVisible)
                    {
                        gridControl.MasterTemplate.Refresh();
                    }
                    break;
                case GridViewFilterMode.Custom:
                    // Passes on the text box's event arguments with this control as the sender.
                    FilterTextChanged?.Invoke(this, e);
                    break;
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Builds the layout: an outer one-column table with a fixed 26-pixel row for the filter
        /// panel and a filling row for the grid, and inside the panel a two-column table whose
        /// first column sizes to the label and whose second takes the rest for the text box. Setup
        /// of the grid, its template and the text box is grouped between BeginInit and EndInit, and
        /// TextChanged is wired to txtFilter_TextChanged here, so filtering reacts to typing from
        /// construction on.
        /// </summary>
        private void InitializeComponent()
        {
            this.tpnlFilterPanel = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.gridControl = new NamedItemGridView();
            this.lblFilter = new Cognex.Controls.Label();
            this.txtFilter = new TextBox();
            this.tpnlFilterPanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)(this.gridControl)).BeginInit();
            ((ISupportInitialize)(this.gridControl.MasterTemplate)).BeginInit();
            ((ISupportInitialize)(this.txtFilter)).BeginInit();
            this.SuspendLayout();
            //
            // tpnlFilterPanel
            //
            this.tpnlFilterPanel.ColumnCount = 2;
            this.tpnlFilterPanel.ColumnStyles.Add(new ColumnStyle());
            this.tpnlFilterPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tpnlFilterPanel.Controls.Add(this.lblFilter, 0, 0);
            this.tpnlFilterPanel.Controls.Add(this.txtFilter, 1, 0);
            this.tpnlFilterPanel.Dock = DockStyle.Fill;
            this.tpnlFilterPanel.Location = new Point(0, 0);
            this.tpnlFilterPanel.Margin = new Padding(0);
            this.tpnlFilterPanel.Name = "tpnlFilterPanel";
            this.tpnlFilterPanel.RowCount = 1;
            this.tpnlFilterPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tpnlFilterPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tpnlFilterPanel.Size = new Size(268, 26);
            this.tpnlFilterPanel.TabIndex = 0;
            //
            // tableLayoutPanel2
            //
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.gridControl, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.tpnlFilterPanel, 0, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(268, 187);
            this.tableLayoutPanel2.TabIndex = 1;
            //
            // gridControl
            //
            this.gridControl.AccessibleDescription = "This is a NamedItemGridView with control name 'gridControl'";
            this.gridControl.AccessibleName = "gridControl_NamedItemGridView";
            this.gridControl.Dock = DockStyle.Fill;
            this.gridControl.Location = new Point(3, 29);
            this.gridControl.MasterTemplate.AllowCellContextMenu = false;
            this.gridControl.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gridControl.Name = "gridControl";
            this.gridControl.ShowNoDataText = false;
            this.gridControl.Size = new Size(262, 155);
            this.gridControl.TabIndex = 2;
            //
            // lblFilter
            //
            this.lblFilter.Anchor = AnchorStyles.Right;
            this.lblFilter.BackColor = Color.Transparent;
            this.lblFilter.Location = new Point(0, 6);
            this.lblFilter.Margin = new Padding(0);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new Size(36, 13);
            this.lblFilter.TabIndex = 0;
            this.lblFilter.Text = "Filter:";
            //
            // txtFilter
            //
            this.txtFilter.Anchor = AnchorStyles.Right;
            this.txtFilter.Location = new Point(65, 3);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new Size(200, 20);
            this.txtFilter.TabIndex = 1;
            this.txtFilter.TextChanged += new EventHandler(this.txtFilter_TextChanged);
            //
            // FilterableGridView
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel2);
            this.Name = "FilterableGridView";
            this.Size = new Size(268, 187);
            this.tpnlFilterPanel.ResumeLayout(false);
            this.tpnlFilterPanel.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((ISupportInitialize)(this.gridControl.MasterTemplate)).EndInit();
            ((ISupportInitialize)(this.gridControl)).EndInit();
            ((ISupportInitialize)(this.txtFilter)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
