namespace Cognex.InSight.Controls.UI
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Cognex.Common;
    using Cognex.Controls.Theming;
    using Cognex.Extensions;
    using Cognex.InSight.Controls.UI.Accessibility;
    using Cognex.InSight.Controls.UI.Behavior;
    using Cognex.InSight.Controls.UI.Controls.GridHelpers;
    using Cognex.InSight.Controls.UI.Theme;
    using Cognex.InSight.Controls.UI.Tools;
    using Telerik.WinControls;
    using Telerik.WinControls.Data;
    using Telerik.WinControls.Localization;
    using Telerik.WinControls.UI;
    using Telerik.WinControls.UI.Localization;
    using CheckBoxHeaderToggleChangedEventArgs = Cognex.InSight.Controls.UI.Controls.GridHelpers.CheckBoxHeaderToggleChangedEventArgs;
    using CheckBoxHeaderToggleChangedEventHandler = Cognex.InSight.Controls.UI.Controls.GridHelpers.CheckBoxHeaderToggleChangedEventHandler;

    public class GridView : RadGridView, ICognexControl, IReadWriteState
    {
        public enum GridViewCellToolTipMode
        {
            [Description("Tool tips will not be displayed for cells.")]
            None,
            [Description("Tool tips will always be displayed for cells.")]
            Always,
            [Description("Tool tips will only be displayed if there is not enough room to fit the text on cell.")]
            AsNeeded,

            [Description("Custom tool tips will be displayed for rows.")]
            RowCustom,
            // Names of the EZ-Builder view's format lists (140): Auto the same as AsNeeded; OnlyErrorRows: value not in the sources: the next free one
            Auto = AsNeeded, OnlyErrorRows = 4,
            // Name of 332's bead defect list: every cell's tool tip comes from the grid view, the same as Always
            AllToolTipsFromGridView = Always,
        }

        private static readonly string themeClassName;

        private System.Nullable<System.Drawing.Point> lastMouseDownLocation;

        private CurrencyManager mCurrencyManager;

        static GridView()
        {
            themeClassName = typeof(RadGridView).FullName;
            LocalizationProvider<RadGridLocalizationProvider>.CurrentProvider = new GridViewLocalizationProvider();
        }

        /// <summary>
        /// Occurs when the rows of the grid control have been dragged.
        /// </summary>
        public event EventHandler RowsDragged;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ThemeClassName
        {
            get
            {
                return themeClassName;
            }

            set
            {
            }
        }

        [DefaultValue(true)]
        [Browsable(true)]
        public bool ShowCellToolTips
        {
            get
            {
                return this.CellToolTipMode != GridViewCellToolTipMode.None;
            }

            set
            {
                this.CellToolTipMode = value ? GridViewCellToolTipMode.Always : GridViewCellToolTipMode.None;
            }
        }

        private bool mShowCellBorders = true;

        /// <summary>
        /// Gets or sets if the control should display cell borders.
        /// Defaults to true.
        /// </summary>
        [DefaultValue(true)]
        [Browsable(true)]
        public bool ShowCellBorders
        {
            get
            {
                return this.mShowCellBorders;
            }
            set
            {
                this.mShowCellBorders = value;

                this.CellFormatting -= this.GridView_HideCellBorder;

                if (!this.mShowCellBorders)
                {
                    this.CellFormatting += this.GridView_HideCellBorder;
                }

                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets if the control should highlight the cells and rows as the mouse passes
        /// over them.
        /// </summary>
        public new bool EnableHotTracking
        {
            get
            {
                return base.EnableHotTracking;
            }
            set
            {
                if (mSelectionPreventer != null)
                {
                    mSelectionPreventer.DesiredHotTracking = value;
                }

                base.EnableHotTracking = value;
            }
        }

        /// <summary>
        /// Gets or sets if the selection will be displayed if the control does not have focus.
        /// </summary>
        public new bool HideSelection
        {
            get
            {
                return base.HideSelection;
            }
            set
            {
                if (mSelectionPreventer != null)
                {
                    mSelectionPreventer.DesiredHideSelection = value;
                }

                base.HideSelection = value;
            }
        }

        private List<Func<GroupSummaryEvaluationEventArgs, string>> mEvaluators =
            new List<Func<GroupSummaryEvaluationEventArgs, string>>();

        [DefaultValue(true)]
        [Browsable(true)]
        public bool ShowCellHeaderToolTips { get; set; } = true;

        /// <summary>The small images the grid's cells show (its owner draws them from this list).</summary>
        public ImageList SmallImageList { get; set; }

        [DefaultValue(GridViewCellToolTipMode.Always)]
        [Browsable(true)]
        public GridViewCellToolTipMode CellToolTipMode { get; set; } = GridViewCellToolTipMode.Always;

        [DefaultValue(true)]
        [Browsable(true)]
        public bool ExpandGroupOnDoubleClick { get; set; } = true;

        public GridView()
        {
            this.mSelectionPreventer = new GridViewPreventSelectionBehavior(this);

            this.AllowCellContextMenu = false;
            this.AllowColumnHeaderContextMenu = false;

            this.CellDoubleClick += this.GridView_CellDoubleClick;

            this.GroupSummaryEvaluate += this.GridView_GroupSummaryEvaluate;

            // using the telerik translation file there is no way to transform the 'No Data To Display'
            // once this property is set to true the text is changed but is otherwise non-translatable
            this.ShowNoDataText = false;
            this.UseSmallStyleGridView();
        }

        /// <summary>
        /// Attemps to replace the specifed <typeparamref name="T"/> row behavior with a 
        /// user provided implementation.
        /// </summary>
        /// <param name="desiredBehavior">The replacement GridRowBehavior instance.</param>
        /// <typeparam name="T">Row info type for which we would like to replace default behavior.</typeparam>
        public void ReplaceRowBehavior<T>(GridRowBehavior desiredBehavior)
            where T : GridViewRowInfo
        {
            try
            {
                var gridBehavior = (BaseGridBehavior)this.GridBehavior;
                Type key = typeof(T);
                gridBehavior.UnregisterBehavior(key);
                gridBehavior.RegisterBehavior(key, desiredBehavior);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///  Cell formatting event to hide the cell border.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The argmuments the event contains.</param>
        private void GridView_HideCellBorder(object sender, CellFormattingEventArgs e)
        {
            if (e.CellElement is GridDataCellElement)
            {
                ((UIItemBase)e.CellElement).DrawBorder = false;
            }
        }

        public event GridViewCustomEventHandler CustomEvent;

        public void FireCustomEvent(string key, object data)
        {
            this.CustomEvent?.Invoke(this, new GridViewCustomEventArgs(key, data));
        }

        public event CheckBoxHeaderToggleChangedEventHandler HeaderCellToggleChanged;

        internal void FireHeaderCellToggleChanged(
            Telerik.WinControls.Enumerations.ToggleState state,
            CheckBoxHeaderColumn column)
        {
            HeaderCellToggleChanged?.Invoke(this, new CheckBoxHeaderToggleChangedEventArgs(state, column));
        }

        /// <summary>
        /// Subscribe to the currency manager 'list changed' event if we are data bound.
        /// This is necessary to handle the list becoming empty for example, because then
        /// the selection in the grid becomes invalid.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The EventArgs event arguments.</param>
        protected override void OnDataBindingComplete(object sender, GridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(sender, e);
            ChangeCurrencyManager(this.MasterTemplate.ListSource?.CurrencyManager);
        }

        /// <summary>
        /// Changes the currency manager we are listening to.
        /// </summary>
        /// <param name="manager">The (new) currency manager.</param>
        private void ChangeCurrencyManager(CurrencyManager manager)
        {
            if (this.mCurrencyManager == manager)
            {
                return;
            }
            if (this.mCurrencyManager != null)
            {
                this.mCurrencyManager.ListChanged -= this.CurrencyManager_ListChanged;
            }
            this.mCurrencyManager = manager;
            if (this.mCurrencyManager != null)
            {
                this.mCurrencyManager.ListChanged += this.CurrencyManager_ListChanged;
            }
        }

        /// <summary>
        /// Handler for changes to the currency manager - we clear selection if the cuurency list
        /// gets reset.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The EventArgs event arguments.</param>
        private void CurrencyManager_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.Reset)
            {
                this.ClearSelection();
            }
        }

        private GridViewPreventSelectionBehavior mSelectionPreventer;

        /// <summary>
        /// Gets or sets if the control is to prevent the user from selecting cells. When set to true, the GridView will not allow the user to select, nor change selected rows or cells.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool PreventSelection
        {
            get
            {
                if (this.mSelectionPreventer == null)
                {
                    return false;
                }
                return this.mSelectionPreventer.IsEnabled;
            }
            set
            {
                this.mSelectionPreventer.SetIsEnabled(value);
            }
        }

        private class GridViewEmptyDisposable : IDisposable
        {
            void IDisposable.Dispose()
            {
            }
        }

        public IDisposable DeferRefresh()
        {
            if (this.IsDisposed)
            {
                return new GridViewEmptyDisposable();
            }
            return base.DeferRefresh();
        }

        public IEnumerable<GridViewGroupRowInfo> EnumerateAllGroupRows()
        {
            var nodeQueue = new Queue<GridViewChildRowCollection>();
            nodeQueue.Enqueue(this.ChildRows);
            while (nodeQueue.Count > 0)
            {
                GridViewChildRowCollection childRows = nodeQueue.Dequeue();
                if (childRows == null)
                {
                    continue;
                }

                foreach (var node in childRows.OfType<GridViewGroupRowInfo>())
                {
                    yield return node;
                    if (node != null)
                    {
                        nodeQueue.Enqueue(node.ChildRows);
                    }
                }
            }
        }

        /// <summary>
        /// GroupKey must be a string, but sometimes for GroupRowInfo class the key is an array, so it's
        /// required to parse the array an create a unique string that can be used as a dictionary key.
        /// </summary>
        /// <param name="info">Group row for which the key should be created.</param>
        private static string GetGroupKey(GridViewGroupRowInfo info)
        {
            var parent = info.Parent as GridViewGroupRowInfo;
            string prefix = parent != null ? GetGroupKey(parent) + "/" : "";
            var keys = info.Group.Key as object[];
            if (keys != null)
            {
                return prefix + string.Join(",", keys);
            }
            return prefix + AsString(info.Group.Key);
        }

        public IDisposable CaptureGroupState()
        {
            IReadOnlyDictionary<string, bool> groupRowState = this.EnumerateAllGroupRows().ToDictionary(GetGroupKey, r => r.IsExpanded);
            return new UsingStatement(() => this.ApplyGroupState(groupRowState));
        }

        private void ApplyGroupState(IReadOnlyDictionary<string, bool> groupRowState)
        {
            try
            {
                foreach (var groupRow in this.EnumerateAllGroupRows())
                {
                    if (groupRowState.TryGetValue(GetGroupKey(groupRow), out var isExpanded)
                        && groupRow.IsExpanded != isExpanded)
                    {
                        groupRow.IsExpanded = isExpanded;
                    }
                }
            }
            catch (Exception exception)
            {
                ExceptionHelper.LogAndDebug(exception, null);
            }
        }

        /// <summary>
        /// Clears the selection state of all selected rows.
        /// </summary>
        public new void ClearSelection()
        {
            base.ClearSelection();
            try
            {
                if (this.CurrentRow != null)
                {
                    this.CurrentRow = null;
                }
            }
            catch (Exception)
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.mSelectionPreventer != null)
                {
                    this.mSelectionPreventer.Release();
                    this.mSelectionPreventer = null;
                }

                this.ChangeCurrencyManager(null);

                this.mEvaluators.Clear();
                this.mEvaluators = null;

                this.DataSource = null;

                this.GroupSummaryEvaluate -= this.GridView_GroupSummaryEvaluate;
                this.CellDoubleClick -= this.GridView_CellDoubleClick;
            }
            base.Dispose(disposing);
        }

        protected override void OnToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
        {
            var element = sender as GridCellElement;
            if (element is GridHeaderCellElement)
            {
                // show tool tip for header cells when enabled
                e.ToolTipText = this.ShowCellHeaderToolTips ? element.Text : null;
            }
            else if (element is GridDataCellElement)
            {
                switch (this.CellToolTipMode)
                {
                    case GridViewCellToolTipMode.Always:
                        e.ToolTipText = element.Text;
                        break;
                    case GridViewCellToolTipMode.AsNeeded:
                        string test = null;
                        try
                        {
                            var t = new TextPart(element);
                            SizeF d1 = t.Measure(new SizeF(float.PositiveInfinity, float.PositiveInfinity));
                            SizeF d2 = t.Measure(new SizeF(element.ColumnInfo.Width, float.PositiveInfinity));
                            SizeF d3 = element.Layout.RightPart.DesiredSize;

                            // check if the desired string length exceeds the alloted width
                            // or if the desired string height exceeds the alloted height
                            if (d1.Width > d3.Width || d3.Height < d2.Height)
                            {
                                test = element.Text;
                            }
                        }
                        catch (Exception)
                        {
                        }
                        e.ToolTipText = test;
                        break;
                    case GridViewCellToolTipMode.RowCustom:
                        e.ToolTipText = element.RowElement.ToolTipText;
                        break;
                    default:
                        e.ToolTipText = null;
                        break;
                }
            }

            base.OnToolTipTextNeeded(sender, e);
        }

        public static bool IsHeader(GridViewCellEventArgs args)
        {
            return args.Row is GridViewTableHeaderRowInfo;
        }

        /// <summary>
        /// <para>Sets the properties to list.</para>
        /// </summary>
        /// <param name="multiselect">if set to <c>true</c> [multiselect].</param>
        public void SetPropertiesToList(bool multiselect = false)
        {
            this.AllowAddNewRow = false;
            this.AllowColumnChooser = false;
            this.AllowColumnReorder = false;
            this.AllowDeleteRow = false;
            this.AllowEditRow = false;
            this.AllowRowReorder = false;
            this.AllowRowResize = false;
            this.AutoGenerateColumns = true;
            this.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            this.AutoSizeRows = false;
            this.EnterKeyMode = RadGridViewEnterKeyMode.EnterMovesToNextRow;
            this.HideSelection = false;
            this.MultiSelect = multiselect;
            this.ReadOnly = true;
            this.SelectionMode = GridViewSelectionMode.FullRowSelect;
            this.ShowColumnHeaders = false;
            this.ShowFilteringRow = false;
            this.ShowGroupPanel = false;
            this.ShowRowHeaderColumn = false;
            this.StandardTab = true;
        }

        /// <summary>
        /// Method allows to set the header and row size back to 20 if theme forces to use another size.
        /// Call this method in order to have the same sizes regardless theme.
        /// </summary>
        public void UseSmallStyleGridView()
        {
            this.TableElement.TableHeaderHeight = 20;
            this.TableElement.RowHeight = 20;
            this.TableElement.GroupHeaderHeight = 20;
        }

        /// <summary>
        /// Sets the column header text and width based on GridViewPropertyAttribute attributes of the bound properties.
        /// </summary>
        /// <param name="manager">The resource manager.</param>
        /// <returns>Return a boolean value indicating if things worked out as planned.</returns>
        public bool ApplyGridViewAttributes(System.Resources.ResourceManager manager)
        {
            bool wellFormed = false;

            try
            {
                PropertyDescriptorCollection ps = this.BindingContext[this.DataSource].GetItemProperties();

                foreach (PropertyDescriptor p in ps)
                {
                    var gridAttribute = p.Attributes[typeof(GridViewPropertyAttribute)] as GridViewPropertyAttribute;
                    var gridPropCol = this.Columns[p.Name];

                    if (gridAttribute == null)
                    {
                        gridPropCol.IsVisible = false;
                        continue;
                    }

                    gridPropCol.IsVisible = true;
                    gridPropCol.HeaderText = manager.GetString(gridAttribute.ResourceName);
                    gridPropCol.Width = gridAttribute.HasColumnWidth ? gridAttribute.ColumnWidth : 0;
                }

                wellFormed = true;
            }
            catch (Exception)
            {
                wellFormed = false;
            }

            return wellFormed;
        }

        /// <summary>
        /// Sets the function which will be called to evaluate group header text.
        /// </summary>
        /// <param name="evaluator">The evaluator function.</param>
        public void SetGroupHeaderFormat(Func<GroupSummaryEvaluationEventArgs, string> evaluator)
        {
            this.mEvaluators.Add(evaluator);
        }

        /// <summary>
        /// Sets group header format using a standard evaluator.
        /// </summary>
        /// <param name="defaultValue">The default value.</param>
        public void SetStandardGroupHeaderFormat(string defaultValue = "(none)")
        {
            this.SetGroupHeaderFormat(evt =>
                string.IsNullOrEmpty(evt.Group.Header) ? defaultValue : "{1}");
        }

        public IDisposable SaveSelectedState<T>(Func<GridViewRowInfo, T> selector)
        {
            if (selector == null)
            {
                throw new ArgumentNullException(nameof(selector));
            }
            return new GridViewCurrentRowSelector<T>(this, selector);
        }

        public IDisposable SaveSelectedIndices()
        {
            return new GridViewCurrentSelectedRows(this);
        }

        /// <summary>
        /// Saves the selected indices of the rows on creation and restores
        /// those selected indices and current row when the returned object is disposed.
        /// </summary>
        private class GridViewCurrentSelectedRows : IDisposable
        {
            private readonly int[] mSelectedRowsIndices;
            private readonly int mCurrentRowIndex;
            private readonly GridView mGridView;
            private readonly int mScrollposition;

            public GridViewCurrentSelectedRows(GridView gridView)
            {
                this.mGridView = gridView;
                this.mSelectedRowsIndices = this.mGridView.Rows
                   .Where(r => r.IsSelected)
                   .Select(r => r.Index)
                   .ToArray();

                this.mCurrentRowIndex = this.mGridView.CurrentRow != null
                    ? this.mGridView.CurrentRow.Index
                    : -1;

                this.mScrollposition = this.mGridView.TableElement.VScrollBar.Value;
            }

            public void Dispose()
            {
                if (this.mGridView.Rows.IsValidIndex(this.mCurrentRowIndex))
                {
                    this.mGridView.Rows[this.mCurrentRowIndex].IsCurrent = true;
                }

                foreach (var index in this.mSelectedRowsIndices)
                {
                    if (this.mGridView.Rows.IsValidIndex(index))
                    {
                        this.mGridView.Rows[index].IsSelected = true;
                    }
                }

                this.mGridView.TableElement.VScrollBar.Value = this.mScrollposition;
            }
        }

        /// <summary>
        /// Saves the selected rows of a GridView instance and
        /// restores the selection when the object is disposed.
        /// </summary>
        private class GridViewCurrentRowSelector<T> : IDisposable
        {
            private readonly GridView mOwner;
            private readonly Func<GridViewRowInfo, T> mSelector;
            private readonly HashSet<T> mSelectedItems;
            private readonly T mCurrentItem;

            internal GridViewCurrentRowSelector(GridView owner, Func<GridViewRowInfo, T> selector)
            {
                mOwner = owner;
                mSelector = selector;
                mSelectedItems = new HashSet<T>();
                foreach (var row in mOwner.Rows)
                {
                    if (row.IsSelected)
                    {
                        T item = selector(row);
                        mSelectedItems.Add(item);
                        if (row.IsCurrent)
                        {
                            mCurrentItem = item;
                        }
                    }
                }
                mOwner.SuspendDrawing();
            }

            public void Dispose()
            {
                GridViewRowInfo currentRow = mOwner.Rows.FirstOrDefault(row =>
                    Equals(mSelector(row), mCurrentItem));

                if (currentRow != null)
                {
                    currentRow.IsCurrent = true;
                }

                foreach (var row in mOwner.Rows)
                {
                    T item = mSelector(row);

                    if (mSelectedItems.Contains(item))
                    {
                        row.IsSelected = true;
                    }
                }
                mOwner.ResumeDrawing();
            }
        }

        /// <summary>
        /// Prevents the user from selecting rows or cells of the owning grid while enabled.
        /// </summary>
        private class GridViewPreventSelectionBehavior
        {
            private readonly GridView grid;
            private bool isEnabled;

            public GridViewPreventSelectionBehavior(GridView grid)
            {
                this.grid = grid;
                this.DesiredHotTracking = grid.EnableHotTracking;
                this.IsEnabled = false;
            }

            public bool IsEnabled
            {
                get
                {
                    return this.isEnabled;
                }
                private set
                {
                    this.isEnabled = value;
                    this.grid.EnableHotTracking = !this.isEnabled && this.DesiredHotTracking;
                    this.grid.HideSelection = this.isEnabled || this.DesiredHideSelection;
                }
            }

            public bool DesiredHotTracking { get; set; }

            public bool DesiredHideSelection { get; set; }

            public void Enable()
            {
                this.IsEnabled = true;
                this.RemoveSelectionAndForceFormatting();
                this.grid.SelectionChanging -= this.radGridView1_SelectionChanging;
                this.grid.CellFormatting -= this.radGridView1_CellFormatting;
                this.grid.CurrentRowChanging -= this.radGridView1_CurrentRowChanging;
                this.grid.SelectionChanging += this.radGridView1_SelectionChanging;
                this.grid.CellFormatting += this.radGridView1_CellFormatting;
                this.grid.CurrentRowChanging += this.radGridView1_CurrentRowChanging;
            }

            public void Disable()
            {
                this.Release();
                this.RemoveSelectionAndForceFormatting();
            }

            internal void Release()
            {
                try
                {
                    this.IsEnabled = false;
                    this.grid.SelectionChanging -= this.radGridView1_SelectionChanging;
                    this.grid.CellFormatting -= this.radGridView1_CellFormatting;
                    this.grid.CurrentRowChanging -= this.radGridView1_CurrentRowChanging;
                }
                catch (Exception)
                {
                }
            }

            public void SetIsEnabled(bool value)
            {
                if (value)
                {
                    this.Enable();
                }
                else
                {
                    this.Disable();
                }
            }

            private void RemoveSelectionAndForceFormatting()
            {
                this.grid.ClearSelection();
            }

            private void radGridView1_CurrentRowChanging(object sender, CurrentRowChangingEventArgs e)
            {
                e.Cancel = true;
            }

            private void radGridView1_SelectionChanging(object sender, CancelEventArgs e)
            {
                e.Cancel = true;
            }

            private void radGridView1_CellFormatting(object sender, CellFormattingEventArgs e)
            {
                Color borderColor = ThemeManager.CurrentTheme.GetColorFor(ThemeColorId.GridViewCellBorderColor);
                if (e.Row.IsCurrent && this.IsEnabled)
                {
                    e.CellElement.BorderTopColor = borderColor;
                    e.CellElement.BorderTopShadowColor = Color.Transparent;
                    e.CellElement.BorderBottomColor = borderColor;
                    e.CellElement.BorderBottomShadowColor = Color.Transparent;
                    e.CellElement.DrawFill = false;
                    e.CellElement.BorderColor = Color.Empty;
                    return;
                }

                e.CellElement.ResetValue(LightVisualElement.BorderTopColorProperty, ValueResetFlags.Local);
                e.CellElement.ResetValue(LightVisualElement.BorderTopShadowColorProperty, ValueResetFlags.Local);
                e.CellElement.ResetValue(LightVisualElement.BorderBottomColorProperty, ValueResetFlags.Local);
                e.CellElement.ResetValue(LightVisualElement.BorderBottomShadowColorProperty, ValueResetFlags.Local);
                e.CellElement.ResetValue(LightVisualElement.DrawFillProperty, ValueResetFlags.Local);
                e.CellElement.ResetValue(LightVisualElement.BorderColorProperty, ValueResetFlags.Local);
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.DoSelectFirstRowOnFocus();
        }

        private void DoSelectFirstRowOnFocus()
        {
            if (!this.SelectFirstRowOnFocus)
            {
                return;
            }

            this.DoSelectFirstRowIfNoneSelected();
        }

        [Browsable(false)]
        [DefaultValue(false)]
        public bool SelectFirstRowOnFocus { get; set; } = false;

        /// <summary>
        /// Selects the first row if there is no currently selected rows.
        /// When the row is selected it also ensures that the row is visible, and
        /// expands the parent rows if that is not out of the box behavior.
        /// This also works for the rows in a group.
        /// </summary>
        public void DoSelectFirstRowIfNoneSelected()
        {
            try
            {
                if (this.CurrentRow == null)
                {
                    var firstRow = this.ChildRows.FirstOrDefault();
                    if (firstRow != null)
                    {
                        bool makeParentsVisible = false;
                        while (firstRow.HasChildRows())
                        {
                            firstRow = firstRow.ChildRows.First();
                            makeParentsVisible = true;
                        }

                        firstRow.EnsureVisible(makeParentsVisible);
                        this.CurrentRow = firstRow;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // we only allow starting a drag operation from actual cells
            GridCellElement element = this.ElementTree.GetElementAtPoint(e.Location) as GridCellElement;
            if (element != null)
            {
                // save this so we can compare it when the mouse moves
                lastMouseDownLocation = new System.Drawing.Point(e.X, e.Y);
            }
            else
            {
                lastMouseDownLocation = null;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // clear the last mouse down location now we are done
            // we will never start the drag.
            lastMouseDownLocation = null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // only allow dragging with the left button
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // only drag selected rows
            if (this.SelectedRows.Count <= 0)
            {
                return;
            }

            // did we have a valid pointer down location?
            if (lastMouseDownLocation.HasValue)
            {
                System.Drawing.Point mouseDownLocation = lastMouseDownLocation.Value;
                bool shouldDrag =
                    DragDropHelper.ShouldInitiateDragDrop(
                    mouseDownLocation, e.Location, false);

                if (shouldDrag)
                {
                    EventHandler handler = this.RowsDragged;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
            }
        }

        protected override void OnDataError(object sender, GridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
            e.ThrowException = false;
        }

        private static string AsString(object obj)
        {
            if (obj == null)
            {
                return string.Empty;
            }
            return obj.ToString();
        }

        #region incremental search

        private int mIncrementalSearchColumnIndex = -1;

        public bool IsIncrementalSearchEnabled
        {
            get
            {
                if (this.Columns == null)
                {
                    return false;
                }

                if (this.Columns.Count == 0)
                {
                    return false;
                }

                return (this.mIncrementalSearchColumnIndex > -1)
                    && (this.mIncrementalSearchColumnIndex < this.Columns.Count);
            }
        }

        public bool EnableIncrementalSearch(string columnName)
        {
            return this.EnableIncrementalSearch(this.Columns[columnName]);
        }

        public bool EnableIncrementalSearch(GridViewColumn column)
        {
            if (column == null)
            {
                this.DisableIncrementalSearch();
                return false;
            }

            return this.EnableIncrementalSearch(column.Index);
        }

        public bool EnableIncrementalSearch(int columnIndex)
        {
            this.mIncrementalSearchColumnIndex = columnIndex;
            return true;
        }

        public void DisableIncrementalSearch()
        {
            this.mIncrementalSearchColumnIndex = -1;
        }

        private void control_IncrementalSearch(object sender, KeyPressEventArgs e)
        {
            this.ProcessKeyPress(e);
        }

        /// <summary>
        /// Adds the 'incremental search' function to a control.
        /// Once this is added, any time the control gets a key press, it will pass it along
        /// to the grids incremental search controller.
        /// </summary>
        /// <param name="control">The control to accept 'incremental search' key presses.</param>
        public void AddIncrementalSearch(Control control)
        {
            // A GridView cannot take itself as an additional one.
            if (control is GridView)
            {
                return;
            }

            // just to ensure we don't subscribe twice
            this.RemoveIncrementalSearch(control);

            // add it again
            control.KeyPress += this.control_IncrementalSearch;
        }

        public void RemoveIncrementalSearch(Control control)
        {
            control.KeyPress -= this.control_IncrementalSearch;
        }

        private void ProcessKeyPress(KeyPressEventArgs e)
        {
            if (this.IsIncrementalSearchEnabled)
            {
                GridViewDataColumn incrementalSearchColumn = this.Columns[this.mIncrementalSearchColumnIndex];
                if (incrementalSearchColumn.IsVisible)
                {
                    e.Handled = false;
                    char lookFor = char.ToLower(e.KeyChar);

                    IEnumerable<GridViewRowInfo> search =
                        from row in this.Rows
                        let searchValueAsString = GridView.AsString(row.Cells[this.mIncrementalSearchColumnIndex].Value)
                        where searchValueAsString.Length > 0 && char.ToLower(searchValueAsString[0]) == lookFor
                        orderby searchValueAsString
                        select row;

                    List<GridViewRowInfo> found = search.ToList();

                    if (found.Count > 0)
                    {
                        int currentIndex = found.IndexOf(this.CurrentRow) + 1;
                        currentIndex = currentIndex % found.Count;
                        this.CurrentRow = found[currentIndex];

                        e.Handled = true;
                    }
                }
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            this.ProcessKeyPress(e);

            base.OnKeyPress(e);
        }

        #endregion incremental search

        /// <summary>
        /// Event raised for each group summary; the registered evaluator methods format the group row summary.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The GroupSummaryEvaluationEventArgs event arguments.</param>
        private void GridView_GroupSummaryEvaluate(object sender, GroupSummaryEvaluationEventArgs e)
        {
            foreach (var evaluator in this.mEvaluators)
            {
                e.FormatString = evaluator(e);
            }
        }

        private void GridView_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            // Stock grid view expands group row not only for the double click event on the label,
            // but also it does toggle for the checkbox column header.
            if (!this.ExpandGroupOnDoubleClick)
            {
                return;
            }

            var cellElement = sender as GridGroupContentCellElement;
            if (cellElement == null)
            {
                return;
            }

            var groupRow = e.Row as GridViewGroupRowInfo;

            if (groupRow == null)
            {
                return;
            }

            groupRow.IsExpanded = !groupRow.IsExpanded;
        }

        #region IReadWriteState

        void IReadWriteState.ReadWriteState(DialogState state)
        {
            if (state.IsReading)
            {
                foreach (GridViewDataColumn col in this.Columns.Where(column => column.AllowResize))
                {
                    state.Read<int>("col-width:" + col.Name, value => this.Columns[col.Name].Width = value);
                }
            }
            else
            {
                foreach (GridViewDataColumn col in
                    this.Columns.Where(column => column.IsVisible && column.AllowResize))
                {
                    state.Write<int>("col-width:" + col.Name, col.Width);
                }
            }
        }

        #endregion IReadwriteState

        protected override void OnEnabledChanged(EventArgs e)
        {
            if (!this.Enabled)
            {
                this.VerticalScrollState = ScrollState.AlwaysHide;
            }
            else
            {
                this.EndEdit();
            }

            base.OnEnabledChanged(e);

            if (!this.Enabled)
            {
                this.BeginEdit();
            }
            else
            {
                this.VerticalScrollState = ScrollState.AlwaysShow;
                this.VerticalScrollState = ScrollState.AutoHide;
                this.TableElement.VScrollBar.ResetLayout(true);
                this.TableElement.InvalidateArrange(true);
                this.MasterTemplate.Refresh();
            }
        }

        protected override RadGridViewElement CreateGridViewElement()
        {
            return GridViewSafeElementCreator.CreateGridViewElement();
        }

        protected override void OnCreateRow(object sender, GridViewCreateRowEventArgs e)
        {
            if (!GridViewSafeRowCreator.DoCreateRow(e))
            {
                base.OnCreateRow(sender, e);
            }
        }

        protected override void OnCreateCell(object sender, GridViewCreateCellEventArgs e)
        {
            if (!GridViewSafeCellCreator.DoCreateCell(e))
            {
                base.OnCreateCell(sender, e);
            }
        }

        public void RefreshColumn(string name)
        {
            try
            {
                GridViewDataColumn column = this.Columns[name];
                if (column != null)
                {
                    this.MasterTemplate.Refresh(new GridViewColumn[] { column });
                }
            }
            catch (Exception)
            {
            }
        }

        public void SetVerticalScrollPositionWithinBounds(int position)
        {
            int max = this.TableElement.VScrollBar.Maximum;
            int min = this.TableElement.VScrollBar.Minimum;
            this.TableElement.VScrollBar.Value = Math.Max(min, Math.Min(max, position));
        }

        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new GridViewAccessibleObject(this);
        }

        private class GridViewLocalizationProvider : RadGridLocalizationProvider
        {
            public override string GetLocalizedString(string id)
            {
                if (id == "FilterOperatorNoFilter")
                {
                    return Resources.UIControls.GridNoFilter;
                }

                return base.GetLocalizedString(id);
            }
        }
    }
}
