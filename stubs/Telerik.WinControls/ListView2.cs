// Stands in for the commercial WinForms control suite Telerik.WinControls: the list view's data binding, editing,
// checking, sorting and column events, built on the ListView.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    public delegate void ListViewItemEditingEventHandler(object sender, ListViewItemEditingEventArgs e);
    public delegate void ListViewItemEditorInitializedEventHandler(object sender, ListViewItemEditorInitializedEventArgs e);
    public delegate void ListViewVisualItemEventHandler(object sender, ListViewVisualItemEventArgs e);
    public delegate void ListViewVisualItemCreatingEventHandler(object sender, ListViewVisualItemCreatingEventArgs e);
    public delegate void ListViewCellElementCreatingEventHandler(object sender, ListViewCellElementCreatingEventArgs e);
    public delegate void ListViewCellFormattingEventHandler(object sender, ListViewCellFormattingEventArgs e);
    public delegate void ListViewItemCreatingEventHandler(object sender, ListViewItemCreatingEventArgs e);

    public partial class RadListView : IElementHitTest
    {
        public event ListViewItemEventHandler CurrentItemChanged;
        public event ListViewItemEditingEventHandler ItemEditing;
        public event ListViewItemEditorInitializedEventHandler EditorInitialized;
        public event ListViewItemCancelEventHandler ItemCheckedChanging;
        public event ListViewItemCreatingEventHandler ItemCreating;
        public event ListViewItemEventHandler ItemDataBound;
        public event ListViewColumnCreatingEventHandler ColumnCreating;
        /// <summary>Raised by the suite as it makes its own visual items; the ListView draws its items itself, so these are not raised.</summary>
        public event ListViewVisualItemCreatingEventHandler VisualItemCreating;
        public event ListViewVisualItemEventHandler VisualItemFormatting;
        public event ListViewCellElementCreatingEventHandler CellCreating;
        public event ListViewCellFormattingEventHandler CellFormatting;

        protected virtual RadListViewElement CreateListViewElement() => new RadListViewElement();
        public ComponentThemableElementTree ElementTree => ComponentThemableElementTree.For(this);
        public bool ShowCheckBoxes { get => CheckBoxes; set => CheckBoxes = value; }
        public bool AllowColumnResize { get; set; } = true;
        public bool EnableColumnSort { get; set; }
        public int ItemSpacing { get; set; }
        public bool Focusable { get => GetStyle(ControlStyles.Selectable); set => SetStyle(ControlStyles.Selectable, value); }
        public SortDescriptorCollection SortDescriptors => ListViewElement.SortDescriptors;

        ListViewDataItem lastCurrent;
        void RaiseCurrentItemChanged()
        {
            var current = SelectedItem;
            if (current == lastCurrent) return;
            lastCurrent = current;
            CurrentItemChanged?.Invoke(this, new ListViewItemEventArgs(current));
        }

        bool cancelEditPending;
        /// <summary>Ends the label edit and keeps the old text.</summary>
        public void CancelEdit()
        {
            if (!IsEditing) return;
            cancelEditPending = true;
            IsEditing = false;
            if (Parent != null) Parent.Focus(); else Focus();
        }
        protected override void OnBeforeLabelEdit(LabelEditEventArgs e)
        {
            base.OnBeforeLabelEdit(e);
            if (e.CancelEdit) return;
            var item = ListViewDataItem.Of(base.Items[e.Item]);
            var editing = new ListViewItemEditingEventArgs(item);
            ItemEditing?.Invoke(this, editing);
            if (editing.Cancel) { e.CancelEdit = true; return; }
            IsEditing = true;
            EditorInitialized?.Invoke(this, new ListViewItemEditorInitializedEventArgs(item, editing.Editor));
        }
        protected override void OnItemCheck(ItemCheckEventArgs e)
        {
            base.OnItemCheck(e);
            if (ItemCheckedChanging == null || e.NewValue == e.CurrentValue) return;
            var args = new ListViewItemCancelEventArgs(ListViewDataItem.Of(base.Items[e.Index]));
            ItemCheckedChanging(this, args);
            if (args.Cancel) e.NewValue = e.CurrentValue;
        }
        protected override void OnColumnWidthChanging(ColumnWidthChangingEventArgs e)
        {
            base.OnColumnWidthChanging(e);
            if (!AllowColumnResize) { e.Cancel = true; e.NewWidth = base.Columns[e.ColumnIndex].Width; }
        }
        int sortColumn = -1;
        bool sortDescending;
        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            base.OnColumnClick(e);
            if (!EnableColumnSort) return;
            sortDescending = sortColumn == e.Column && !sortDescending;
            sortColumn = e.Column;
            ListViewItemSorter = new ColumnComparer(sortColumn, sortDescending);
            Sort();
        }
        sealed class ColumnComparer : IComparer
        {
            readonly int column; readonly bool descending;
            public ColumnComparer(int column, bool descending) { this.column = column; this.descending = descending; }
            public int Compare(object x, object y)
            {
                string Text(object o) { var i = (ListViewItem)o; return column < i.SubItems.Count ? i.SubItems[column].Text : ""; }
                int r = string.Compare(Text(x), Text(y), StringComparison.CurrentCultureIgnoreCase);
                return descending ? -r : r;
            }
        }

        object dataSource;
        string displayMember = "";
        /// <summary>The list the items are made from: one item per entry (a DataTable gives its rows and, in Details view, its columns).</summary>
        public object DataSource { get => dataSource; set { dataSource = value; Rebind(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value ?? ""; Rebind(); } }
        void Rebind()
        {
            BeginUpdate();
            try
            {
                Items.Clear();
                if (dataSource == null) return;
                IEnumerable list = dataSource is DataTable table ? table.DefaultView : dataSource as IEnumerable ?? (dataSource as IListSource)?.GetList();
                if (dataSource is DataTable t && ViewType == ListViewType.DetailsView)
                {
                    Columns.Clear();
                    foreach (DataColumn c in t.Columns)
                    {
                        var creating = new ListViewColumnCreatingEventArgs(new ListViewDetailColumn(c.ColumnName, c.Caption));
                        ColumnCreating?.Invoke(this, creating);
                        if (creating.Column != null) Columns.Add(creating.Column);
                    }
                }
                if (list == null) return;
                foreach (var entry in list)
                {
                    var creating = new ListViewItemCreatingEventArgs(new ListViewDataItem());
                    ItemCreating?.Invoke(this, creating);
                    var item = creating.Item ?? new ListViewDataItem();
                    item.DataBoundItem = entry;
                    item.Value = entry;
                    item.Text = Display(entry, displayMember);
                    if (entry is DataRowView row && ViewType == ListViewType.DetailsView)
                        for (int i = 1; i < row.Row.Table.Columns.Count; i++) item[i] = row[i]?.ToString();
                    Items.Add(item);
                    ItemDataBound?.Invoke(this, new ListViewItemEventArgs(item));
                }
            }
            finally { EndUpdate(); }
        }
        static string Display(object entry, string member)
        {
            if (entry == null) return "";
            if (member.Length == 0) return entry is DataRowView r ? r[0]?.ToString() ?? "" : entry.ToString();
            var property = TypeDescriptor.GetProperties(entry)[member];
            return property?.GetValue(entry)?.ToString() ?? "";
        }

        RadElement IElementHitTest.ElementAt(Point point)
        {
            var item = GetItemAt(point.X, point.Y);
            return item == null ? null : new SimpleListViewVisualItem { Data = item };
        }
    }

    /// <summary>The designer brackets its settings with BeginInit/EndInit: the stand-in applies each setting at once.</summary>
    public partial class RadListView : System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}
