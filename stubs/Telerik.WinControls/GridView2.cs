// Stands in for the commercial WinForms control suite Telerik.WinControls: the grid's further settings and events
// (sizing, sorting and filtering hooks, custom drawing, editing state, self reference), built on the DataGridView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    public enum ScrollState { AutoHide, AlwaysHide, AlwaysShow }
    public enum GridViewFilteringMode { ValueMember, DisplayMember }

    /// <summary>The behaviour that handles the grid's mouse and keys.</summary>
    public interface IGridBehavior { }

    public partial class GridViewTemplate
    {
        /// <summary>True once a self reference (parent/child key) is set through the grid's Relations.</summary>
        public bool IsSelfReference { get; internal set; }
    }

    /// <summary>The grid's relations; a self reference marks the template.</summary>
    public class GridViewRelationCollection : List<GridViewRelation>
    {
        public GridViewRelation AddSelfReference(GridViewTemplate template, string parentColumnName, string childColumnName)
        {
            var relation = new GridViewRelation(template, template) { ParentColumnNames = { parentColumnName }, ChildColumnNames = { childColumnName } };
            template.IsSelfReference = true;
            Add(relation);
            return relation;
        }
    }

    public class GridViewRelation
    {
        public GridViewRelation(GridViewTemplate parent, GridViewTemplate child) { ParentTemplate = parent; ChildTemplate = child; }
        public GridViewTemplate ParentTemplate { get; }
        public GridViewTemplate ChildTemplate { get; }
        public List<string> ParentColumnNames { get; } = new List<string>();
        public List<string> ChildColumnNames { get; } = new List<string>();
    }

    public partial class RadGridView : IElementHitTest
    {
        public event GridViewCellEventHandler CommandCellClick;
        public event ContextMenuOpeningEventHandler ContextMenuOpening;
        public event CurrentRowChangingEventHandler CurrentRowChanging;
        public event EventHandler<GridViewCustomFilteringEventArgs> CustomFiltering;
        public event EventHandler<GridViewCustomSortingEventArgs> CustomSorting;
        /// <summary>Raised by the suite's filter row; the stand-in's grid shows no filter row, so it is not raised.</summary>
        public event EventHandler<FilterPopupRequiredEventArgs> FilterPopupRequired;
        public event GridViewCollectionChangedEventHandler RowsChanged;
        public event CancelEventHandler SelectionChanging;
        public event EventHandler ValueChanged;
        public event ValueChangingEventHandler ValueChanging;
        public event CellFormattingEventHandler ViewCellFormatting;
        public event EventHandler<GridViewCellPaintEventArgs> CellPaint;
        public event GridViewRowPaintEventHandler RowPaint;

        public bool AllowAutoSizeColumns { get => MasterTemplate.AllowAutoSizeColumns; set => MasterTemplate.AllowAutoSizeColumns = value; }
        public bool AllowCellContextMenu { get => MasterTemplate.AllowCellContextMenu; set => MasterTemplate.AllowCellContextMenu = value; }
        public bool AllowColumnHeaderContextMenu { get => MasterTemplate.AllowColumnHeaderContextMenu; set => MasterTemplate.AllowColumnHeaderContextMenu = value; }
        public bool AllowColumnChooser { get => MasterTemplate.AllowColumnChooser; set => MasterTemplate.AllowColumnChooser = value; }
        public bool AllowColumnResize { get => AllowUserToResizeColumns; set => AllowUserToResizeColumns = value; }
        public bool AllowDragToGroup { get => MasterTemplate.AllowDragToGroup; set => MasterTemplate.AllowDragToGroup = value; }
        public bool AllowMultiColumnSorting { get => MasterTemplate.AllowMultiColumnSorting; set => MasterTemplate.AllowMultiColumnSorting = value; }
        public bool AutoExpandGroups { get; set; }
        public bool AutoGenerateHierarchy { get; set; }
        public bool AutoSizeRows
        {
            get => AutoSizeRowsMode != DataGridViewAutoSizeRowsMode.None;
            set => AutoSizeRowsMode = value ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
        }
        public bool EnableCustomDrawing { get; set; }
        public bool EnableCustomFiltering { get => MasterTemplate.EnableCustomFiltering; set { MasterTemplate.EnableCustomFiltering = value; ApplyCustomFilter(); } }
        public bool EnableCustomSorting { get; set; }
        public bool ShowFilteringRow { get => MasterTemplate.ShowFilteringRow; set => MasterTemplate.ShowFilteringRow = value; }
        public bool ShowItemToolTips { get => ShowCellToolTips; set => ShowCellToolTips = value; }
        public bool IsInEditMode => IsCurrentCellInEditMode;
        public bool IsLoaded => Created;
        public object ActiveEditor => EditingControl;
        IGridBehavior gridBehavior;
        /// <summary>The behaviour that sees the grid's mouse wheel first.</summary>
        public IGridBehavior GridBehavior
        {
            get { if (gridBehavior == null) GridBehavior = new BaseGridBehavior(); return gridBehavior; }
            set { gridBehavior = value; (value as BaseGridBehavior)?.Attach(this); }
        }
        public GridViewRelationCollection Relations { get; } = new GridViewRelationCollection();
        public ComponentThemableElementTree ElementTree => ComponentThemableElementTree.For(this);
        public ScrollState VerticalScrollState
        {
            get => (ScrollBars & ScrollBars.Vertical) != 0 ? ScrollState.AutoHide : ScrollState.AlwaysHide;
            set => ScrollBars = value == ScrollState.AlwaysHide ? ScrollBars & ~ScrollBars.Vertical : ScrollBars | ScrollBars.Vertical;
        }
        public ScrollState HorizontalScrollState
        {
            get => (ScrollBars & ScrollBars.Horizontal) != 0 ? ScrollState.AutoHide : ScrollState.AlwaysHide;
            set => ScrollBars = value == ScrollState.AlwaysHide ? ScrollBars & ~ScrollBars.Horizontal : ScrollBars | ScrollBars.Horizontal;
        }
        /// <summary>The rows shown: those not hidden by a filter.</summary>
        public GridViewChildRowCollection ChildRows
        {
            get
            {
                var rows = new GridViewChildRowCollection();
                foreach (DataGridViewRow r in base.Rows) if (r.Visible && !r.IsNewRow) rows.Add(GridViewRowInfo.Of(r));
                return rows;
            }
        }
        /// <summary>Puts the selected cells on the clipboard.</summary>
        public void Copy()
        {
            var data = GetClipboardContent();
            if (data != null) Clipboard.SetDataObject(data);
        }
        protected virtual RadGridViewElement CreateGridViewElement() => new RadGridViewElement(this);

        RadElement IElementHitTest.ElementAt(Point point)
        {
            var hit = HitTest(point.X, point.Y);
            if (hit.RowIndex < 0 || hit.ColumnIndex < 0) return null;
            var row = new GridDataRowElement { RowInfo = GridViewRowInfo.Of(base.Rows[hit.RowIndex]) };
            return new GridDataCellElement(GridViewColumnCollection.Of(base.Columns[hit.ColumnIndex]), row) { Value = base.Rows[hit.RowIndex].Cells[hit.ColumnIndex].Value };
        }

        void ApplyCustomFilter()
        {
            if (!MasterTemplate.EnableCustomFiltering || CustomFiltering == null) return;
            foreach (DataGridViewRow r in base.Rows)
            {
                if (r.IsNewRow) continue;
                var args = new GridViewCustomFilteringEventArgs(GridViewRowInfo.Of(r));
                CustomFiltering(this, args);
                if (args.Handled && !(CurrentRow?.Row == r && !args.Visible)) r.Visible = args.Visible;
            }
        }
        public override void Refresh() { ApplyCustomFilter(); base.Refresh(); }

        protected override void OnSortCompare(DataGridViewSortCompareEventArgs e)
        {
            if (EnableCustomSorting && CustomSorting != null)
            {
                var args = new GridViewCustomSortingEventArgs(GridViewRowInfo.Of(base.Rows[e.RowIndex1]), GridViewRowInfo.Of(base.Rows[e.RowIndex2]));
                CustomSorting(this, args);
                if (args.Handled) { e.SortResult = args.SortResult; e.Handled = true; return; }
            }
            base.OnSortCompare(e);
        }
        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            base.OnCellContentClick(e);
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && base.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
                CommandCellClick?.Invoke(this, new GridViewCellEventArgs(GridViewRowInfo.Of(base.Rows[e.RowIndex]), GridViewColumnCollection.Of(base.Columns[e.ColumnIndex]), null));
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right || ContextMenuOpening == null) return;
            var hit = HitTest(e.X, e.Y);
            if (hit.Type == DataGridViewHitTestType.Cell ? !AllowCellContextMenu : hit.Type == DataGridViewHitTestType.ColumnHeader ? !AllowColumnHeaderContextMenu : true) return;
            var menu = new RadDropDownMenu();
            var args = new ContextMenuOpeningEventArgs(this, menu);
            ContextMenuOpening(this, args);
            if (!args.Cancel && args.ContextMenu != null && args.ContextMenu.Items.Count > 0) args.ContextMenu.Show(this, e.Location);
        }
        protected override void OnRowValidating(DataGridViewCellCancelEventArgs e)
        {
            base.OnRowValidating(e);
            if (CurrentRowChanging == null || e.Cancel) return;
            var args = new CurrentRowChangingEventArgs(GridViewRowInfo.Of(base.Rows[e.RowIndex]), null);
            CurrentRowChanging(this, args);
            e.Cancel = args.Cancel;
        }
        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            if (SelectionChanging != null && e.RowIndex >= 0)
            {
                var args = new CancelEventArgs();
                SelectionChanging(this, args);
                if (args.Cancel) return;
            }
            base.OnCellMouseDown(e);
        }
        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            base.OnRowsAdded(e);
            var added = new List<GridViewRowInfo>();
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount && i < base.Rows.Count; i++) added.Add(GridViewRowInfo.Of(base.Rows[i]));
            RowsChanged?.Invoke(this, new GridViewCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, added));
            ApplyCustomFilter();
        }
        protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
        {
            base.OnRowsRemoved(e);
            RowsChanged?.Invoke(this, new GridViewCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, new List<GridViewRowInfo>()));
        }
        protected override void OnCurrentCellDirtyStateChanged(EventArgs e)
        {
            base.OnCurrentCellDirtyStateChanged(e);
            if (IsCurrentCellDirty) ValueChanged?.Invoke(this, EventArgs.Empty);
        }
        protected override void OnCellParsing(DataGridViewCellParsingEventArgs e)
        {
            base.OnCellParsing(e);
            if (ValueChanging == null || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var args = new ValueChangingEventArgs(e.Value, base.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            ValueChanging(this, args);
            if (args.Cancel) { e.Value = args.OldValue; e.ParsingApplied = true; }
        }
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            if (!EnableCustomDrawing || CellPaint == null || e.RowIndex < 0 || e.ColumnIndex < 0) { base.OnCellPainting(e); return; }
            base.OnCellPainting(e);
            if (e.Handled) return;
            e.Paint(e.CellBounds, DataGridViewPaintParts.All);
            var row = new GridDataRowElement { RowInfo = GridViewRowInfo.Of(base.Rows[e.RowIndex]) };
            var cell = new GridDataCellElement(GridViewColumnCollection.Of(base.Columns[e.ColumnIndex]), row) { Value = e.Value };
            var state = e.Graphics.Save();
            e.Graphics.SetClip(e.CellBounds);
            e.Graphics.TranslateTransform(e.CellBounds.X, e.CellBounds.Y);
            CellPaint(this, new GridViewCellPaintEventArgs(cell, e.Graphics));
            e.Graphics.Restore(state);
            e.Handled = true;
        }
        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            if (!EnableCustomDrawing || RowPaint == null) return;
            var row = new GridDataRowElement { RowInfo = GridViewRowInfo.Of(base.Rows[e.RowIndex]) };
            var state = e.Graphics.Save();
            e.Graphics.SetClip(e.RowBounds);
            e.Graphics.TranslateTransform(e.RowBounds.X, e.RowBounds.Y);
            RowPaint(this, new GridViewRowPaintEventArgs(row, e.Graphics));
            e.Graphics.Restore(state);
        }
    }
}
