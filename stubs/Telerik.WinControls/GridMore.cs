// Stands in for the commercial WinForms control suite Telerik.WinControls: the grid view's elements and the
// event arguments of its rows, cells and collections. Sizes and scrolling are the DataGridView's own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    /// <summary>The grid's element; its table is the DataGridView's rows area.</summary>
    public class RadGridViewElement : LightVisualElement
    {
        internal RadGridView Grid;
        public RadGridViewElement() { TableElement = new GridTableElement(); }
        /// <summary>The template the grid is made with (null: the grid's own).</summary>
        protected internal virtual MasterGridViewTemplate CreateTemplate() => null;
        RadDragDropService dragDropService;
        /// <summary>The element's services (its drag and drop service), or null for one it does not have.</summary>
        public T GetService<T>() where T : class
        {
            if (typeof(T) == typeof(RadDragDropService)) return (T)(object)(dragDropService ?? (dragDropService = new RadDragDropService()));
            return null;
        }
        GridViewEditManager editorManager;
        public GridViewEditManager EditorManager => editorManager ?? (editorManager = new GridViewEditManager(this));
        internal RadGridViewElement(RadGridView grid) { Grid = grid; TableElement = new GridTableElement(grid); }
        public GridTableElement TableElement { get; }
        public bool UseScrollbarsInHierarchy { get; set; }
        public RadGridViewSplitMode SplitMode { get; set; }
        public bool IsInEditMode => Grid?.IsCurrentCellInEditMode ?? false;
        public RadGridView GridControl => Grid;
        /// <summary>The view shown: the grid's one table.</summary>
        public LightVisualElement CurrentView => TableElement;
        public bool EndEdit() => Grid?.EndEdit() ?? false;
    }
    public enum RadGridViewSplitMode { None, Vertical, Horizontal, NoSplit = None }
    public enum ItemScrollerScrollModes { Smooth, Discrete, Deferred }

    /// <summary>The designers bracket the template's settings with BeginInit/EndInit: the grid's layout waits meanwhile.</summary>
    public partial class GridViewTemplate : System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { Grid?.SuspendLayout(); }
        void System.ComponentModel.ISupportInitialize.EndInit() { Grid?.ResumeLayout(); }
    }

    public class GridTableElement : LightVisualElement
    {
        internal RadGridView grid;
        public GridTableElement() { }
        internal GridTableElement(RadGridView grid) { this.grid = grid; }
        public int RowHeight { get => grid?.RowTemplate.Height ?? 0; set { if (grid != null) { grid.RowTemplate.Height = value; foreach (DataGridViewRow r in ((DataGridView)grid).Rows) r.Height = value; } } }
        public int TableHeaderHeight { get => grid?.ColumnHeadersHeight ?? 0; set { if (grid != null) { grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing; grid.ColumnHeadersHeight = Math.Max(4, value); } } }
        public int GroupHeaderHeight { get; set; }
        /// <summary>Lays the table out again: the grid is drawn anew.</summary>
        public void InvalidateArrange(bool recursive) { InvalidateArrange(); grid?.Invalidate(recursive); }
        public RadGridViewElement GridViewElement => grid?.GridViewElement;
        /// <summary>The rows shown now.</summary>
        public IEnumerable<GridRowElement> VisualRows
        {
            get
            {
                if (grid == null) yield break;
                foreach (DataGridViewRow r in ((DataGridView)grid).Rows)
                    if (r.Displayed) yield return new GridDataRowElement { RowInfo = GridViewRowInfo.Of(r) };
            }
        }
        GridScrollBar vScrollBar;
        /// <summary>The grid's vertical scroll bar: its Value is the first row shown.</summary>
        public RadScrollBarElement VScrollBar => vScrollBar ?? (vScrollBar = new GridScrollBar(grid));
        public GridRowScroller RowScroller => new GridRowScroller(grid);
        public void ScrollToRow(GridViewRowInfo row) { if (grid != null && row.Index >= 0) grid.FirstDisplayedScrollingRowIndex = row.Index; }
        public void ScrollToRow(int index) { if (grid != null && index >= 0) grid.FirstDisplayedScrollingRowIndex = index; }
        public void InvalidateRow(GridViewRowInfo row) { if (grid != null && row.Index >= 0) grid.InvalidateRow(row.Index); }
        public override void Invalidate() => grid?.Invalidate();
        public void BeginUpdate() => grid?.SuspendLayout();
        public void EndUpdate() { grid?.ResumeLayout(); grid?.Invalidate(); }
        /// <summary>Ends an update; the grid is laid out and drawn anew only when update is true.</summary>
        public void EndUpdate(bool update) { grid?.ResumeLayout(update); if (update) grid?.Invalidate(); }
        public void Focus() => grid?.Focus();
        public GridViewInfo ViewInfo { get; } = new GridViewInfo();
    }

    class GridScrollBar : RadScrollBarElement
    {
        readonly DataGridView grid;
        public GridScrollBar(DataGridView grid) { this.grid = grid; }
        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == ValueProperty && grid != null && Value >= 0 && Value < grid.Rows.Count && grid.Rows[Value].Visible) grid.FirstDisplayedScrollingRowIndex = Value;
        }
    }

    public class GridRowScroller
    {
        readonly DataGridView grid;
        internal GridRowScroller(DataGridView grid) { this.grid = grid; }
        public int ScrollBarValue => grid?.FirstDisplayedScrollingRowIndex ?? 0;
        public void ScrollToItem(GridViewRowInfo row) { if (grid != null && row.Index >= 0) grid.FirstDisplayedScrollingRowIndex = row.Index; }
        public void UpdateScrollRange() => grid?.PerformLayout();
        public ItemScrollerScrollModes ScrollMode { get; set; }
        public bool AsynchronousScrolling { get; set; }
    }

    public class GridVirtualizedRowElement : GridRowElement { }
    public class GridTableHeaderRowElement : GridRowElement { }
    public class GridSummaryRowElement : GridRowElement { }
    public class GridNewRowElement : GridRowElement { }
    public class GridFilterRowElement : GridRowElement { }
    public class GridHeaderCellElement : GridCellElement { public GridHeaderCellElement(GridViewColumn column, GridRowElement row) : base(column, row) { } }
    public class GridFilterCellElement : GridCellElement { public GridFilterCellElement(GridViewDataColumn column, GridRowElement row) : base(column, row) { } }
    public class GridCommandCellElement : GridDataCellElement
    {
        public GridCommandCellElement(GridViewColumn column, GridRowElement row) : base(column, row) { }
        public RadButtonElement CommandButton { get; } = new RadButtonElement();
    }
    public class GridGroupContentCellElement : GridCellElement { public GridGroupContentCellElement(GridViewColumn column, GridRowElement row) : base(column, row) { } }

    /// <summary>A group of rows; the stand-in's grid does not group, so a group holds no rows.</summary>
    public class DataGroup : IEnumerable<GridViewRowInfo>
    {
        readonly List<GridViewRowInfo> rows = new List<GridViewRowInfo>();
        public IEnumerator<GridViewRowInfo> GetEnumerator() => rows.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public string Header { get; set; }
        public bool IsExpanded { get; set; } = true;
        public int ItemCount { get; set; }
        public GroupDescriptor GroupDescriptor { get; set; }
        public object Key { get; set; }
        public void Expand() => IsExpanded = true;
        public void Collapse() => IsExpanded = false;
        /// <summary>Expands the group; the DataGridView shows rows ungrouped, so there is no animation to skip.</summary>
        public void Expand(bool animate) => Expand();
        public void Collapse(bool animate) => Collapse();
    }

    public class GridViewTableHeaderRowInfo : GridViewRowInfo { public GridViewTableHeaderRowInfo(GridViewInfo viewInfo) : base(viewInfo) { } }
    public class GridViewHierarchyRowInfo : GridViewRowInfo { public GridViewHierarchyRowInfo(GridViewInfo viewInfo) : base(viewInfo) { } }
    public class GridViewChildRowCollection : List<GridViewRowInfo> { }
    public class GridViewIndentColumn : GridViewColumn { public GridViewIndentColumn() : base(new DataGridViewTextBoxColumn()) { } }

    public class SelfReferenceCellLayout : IDisposable
    {
        public void Dispose() => DetachCellElements();
        public SelfReferenceCellLayout(GridRowElement rowElement) { RowElement = rowElement; StackLayoutElement = new StackLayoutElement(); }
        public GridRowElement RowElement { get; }
        /// <summary>The element that lines up the row's cells.</summary>
        public StackLayoutElement StackLayoutElement { get; }
        public virtual void DetachCellElements() => RowElement?.VisualCells.Clear();
    }

    public class GridRowBehavior
    {
        /// <summary>Handles a wheel turn over the grid; true when handled (the grid then does not scroll itself).</summary>
        public virtual bool OnMouseWheel(MouseEventArgs e) => false;
    }
    public class BaseGridBehavior : GridRowBehavior, IGridBehavior
    {
        RadGridView grid;
        internal void Attach(RadGridView grid) => this.grid = grid;
        public RadGridViewElement GridViewElement => grid?.GridViewElement;
        public RadGridView GridControl => grid;
        /// <summary>The behaviour of the row under a point (a data row's), or null.</summary>
        protected GridRowBehavior GetRowBehaviorAtPoint(Point point)
        {
            if (grid == null) return null;
            var hit = grid.HitTest(point.X, point.Y);
            return hit.RowIndex >= 0 ? GetBehavior(typeof(GridViewDataRowInfo)) : null;
        }
        /// <summary>The table under a point: the grid has one table.</summary>
        protected GridTableElement GetGridTableElementAtPoint(Point point) => grid != null && grid.ClientRectangle.Contains(point) ? grid.TableElement : null;
        readonly Dictionary<Type, GridRowBehavior> behaviors = new Dictionary<Type, GridRowBehavior>();
        public void RegisterBehavior(Type rowType, GridRowBehavior rowBehavior) => behaviors[rowType] = rowBehavior;
        public bool UnregisterBehavior(Type rowType) => behaviors.Remove(rowType);
        public GridRowBehavior GetBehavior(Type rowType) => behaviors.TryGetValue(rowType, out var b) ? b : null;
    }

    public class GridViewCreateRowEventArgs : EventArgs
    {
        public GridViewCreateRowEventArgs(GridViewRowInfo rowInfo, Type rowType) { RowInfo = rowInfo; RowType = rowType; }
        public GridViewRowInfo RowInfo { get; }
        public Type RowType { get; set; }
        public GridRowElement RowElement { get; set; }
    }
    public class GridViewCreateCellEventArgs : EventArgs
    {
        public GridViewCreateCellEventArgs(GridRowElement row, GridViewColumn column, Type cellType) { Row = row; Column = column; CellType = cellType; }
        public GridRowElement Row { get; }
        public GridViewColumn Column { get; }
        public Type CellType { get; set; }
        public GridCellElement CellElement { get; set; }
    }

    public class GridViewCellEventArgsBase : EventArgs
    {
        public GridViewCellEventArgsBase(GridViewRowInfo row, GridViewColumn column) { Row = row; Column = column as GridViewDataColumn; }
        public GridViewRowInfo Row { get; }
        public GridViewDataColumn Column { get; }
    }
    public class GridViewCellPaintEventArgs : EventArgs
    {
        public GridViewCellPaintEventArgs(GridCellElement cell, Graphics graphics) { Cell = cell; Graphics = graphics; }
        public GridCellElement Cell { get; }
        public Graphics Graphics { get; }
    }
    public class GridViewRowPaintEventArgs : EventArgs
    {
        public GridViewRowPaintEventArgs(GridRowElement row, Graphics graphics) { Row = row; Graphics = graphics; }
        public GridRowElement Row { get; }
        public Graphics Graphics { get; }
    }
    public delegate void GridViewRowPaintEventHandler(object sender, GridViewRowPaintEventArgs e);
    public class GridViewRowCancelEventArgs : CancelEventArgs
    {
        public GridViewRowCancelEventArgs(params GridViewRowInfo[] rows) { Rows = rows; }
        public GridViewRowInfo[] Rows { get; }
        public GridViewRowInfo Row => Rows.Length > 0 ? Rows[0] : null;
    }
    public delegate void GridViewRowCancelEventHandler(object sender, GridViewRowCancelEventArgs e);
    public class CurrentRowChangingEventArgs : CancelEventArgs
    {
        public CurrentRowChangingEventArgs(GridViewRowInfo currentRow, GridViewRowInfo newRow) { CurrentRow = currentRow; NewRow = newRow; }
        public GridViewRowInfo CurrentRow { get; }
        public GridViewRowInfo NewRow { get; }
    }
    public delegate void CurrentRowChangingEventHandler(object sender, CurrentRowChangingEventArgs e);
    public class GridViewDataErrorEventArgs : EventArgs
    {
        public GridViewDataErrorEventArgs(Exception exception, int columnIndex, int rowIndex) { Exception = exception; ColumnIndex = columnIndex; RowIndex = rowIndex; }
        public Exception Exception { get; }
        public int ColumnIndex { get; }
        public int RowIndex { get; }
        public bool Cancel { get; set; }
        public bool ThrowException { get; set; }
    }
    public class GridViewCollectionChangingEventArgs : CancelEventArgs
    {
        public GridViewCollectionChangingEventArgs(NotifyCollectionChangedAction action, IList newItems) { Action = action; NewItems = newItems; }
        public GridViewCollectionChangingEventArgs(GridViewTemplate template, NotifyCollectionChangedAction action, IList newItems) : this(action, newItems) { GridViewTemplate = template; }
        public GridViewTemplate GridViewTemplate { get; }
        public NotifyCollectionChangedAction Action { get; }
        public IList NewItems { get; }
    }
    public delegate void GridViewCollectionChangingEventHandler(object sender, GridViewCollectionChangingEventArgs e);
    public class GridViewCollectionChangedEventArgs : EventArgs
    {
        public GridViewCollectionChangedEventArgs(NotifyCollectionChangedAction action, IList newItems) { Action = action; NewItems = newItems; }
        public NotifyCollectionChangedAction Action { get; }
        public IList NewItems { get; }
    }
    public delegate void GridViewCollectionChangedEventHandler(object sender, GridViewCollectionChangedEventArgs e);
    public class GridViewCustomSortingEventArgs : EventArgs
    {
        public GridViewCustomSortingEventArgs(GridViewRowInfo row1, GridViewRowInfo row2) { Row1 = row1; Row2 = row2; }
        public GridViewRowInfo Row1 { get; }
        public GridViewRowInfo Row2 { get; }
        public int SortResult { get; set; }
        public bool Handled { get; set; }
    }
    public class GridViewCustomFilteringEventArgs : EventArgs
    {
        public GridViewCustomFilteringEventArgs(GridViewRowInfo row) { Row = row; }
        public GridViewRowInfo Row { get; }
        public bool Visible { get; set; } = true;
        public bool Handled { get; set; }
    }
    public class GridViewBindingCompleteEventArgs : EventArgs
    {
        public GridViewBindingCompleteEventArgs(ListChangedType listChangedType) { ListChangedType = listChangedType; }
        public ListChangedType ListChangedType { get; }
    }
    public class GroupSummaryEvaluationEventArgs : EventArgs
    {
        public GroupSummaryEvaluationEventArgs(object value, DataGroup group, string formatString) { Value = value; Group = group; FormatString = formatString; }
        public object Value { get; set; }
        public DataGroup Group { get; }
        public string FormatString { get; set; }
        public object Context { get; set; }
    }
    public class FilterPopupRequiredEventArgs : EventArgs
    {
        public FilterPopupRequiredEventArgs(GridViewDataColumn column) { Column = column; }
        public GridViewDataColumn Column { get; }
        public object FilterPopup { get; set; }
    }
    public class FilterMenuButtonsItem : RadItem
    {
        public RadButtonElement ButtonOK { get; } = new RadButtonElement();
        public RadButtonElement ButtonCancel { get; } = new RadButtonElement();
    }
    public delegate void ScrollbarSynchronizationNeededEventHandler(object sender, EventArgs e);
}
