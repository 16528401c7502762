// Stands in for the commercial WinForms control suite Telerik.WinControls: the list view, built on ListView;
// a ListViewDataItem is a view of a ListViewItem, a ListViewDetailColumn of a ColumnHeader.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public enum ListViewType { ListView, IconsView, DetailsView }

    public class ListViewDataItem
    {
        internal readonly ListViewItem LvItem = new ListViewItem();
        public ListViewDataItem() { LvItem.Tag = this; }
        public ListViewDataItem(string text) : this() { Text = text; }
        public ListViewDataItem(object value) : this() { Value = value; }
        public ListViewDataItem(string text, string[] values) : this(text) { for (int i = 1; i < values.Length; i++) LvItem.SubItems.Add(values[i]); }
        public string Text { get => LvItem.Text; set => LvItem.Text = value; }
        object value;
        public object Value { get => value ?? Text; set { this.value = value; if (LvItem.Text.Length == 0) LvItem.Text = value?.ToString() ?? ""; } }
        public object Tag { get; set; }
        public object DataBoundItem { get; set; }
        public Image Image { get; set; }
        public int ImageIndex { get => LvItem.ImageIndex; set => LvItem.ImageIndex = value; }
        public string ImageKey { get => LvItem.ImageKey; set => LvItem.ImageKey = value; }
        public bool Selected { get => LvItem.Selected; set => LvItem.Selected = value; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public Font Font { get => LvItem.Font; set => LvItem.Font = value; }
        public Color ForeColor { get => LvItem.ForeColor; set => LvItem.ForeColor = value; }
        public Color BackColor { get => LvItem.BackColor; set => LvItem.BackColor = value; }
        public string ToolTipText { get => LvItem.ToolTipText; set => LvItem.ToolTipText = value; }
        public RadListView ListView => LvItem.ListView as RadListView;
        public RadListViewElement Owner => ListView?.ListViewElement;
        public int Index => LvItem.Index;
        public Telerik.WinControls.Enumerations.ToggleState CheckState { get => LvItem.Checked ? Telerik.WinControls.Enumerations.ToggleState.On : Telerik.WinControls.Enumerations.ToggleState.Off; set => LvItem.Checked = value == Telerik.WinControls.Enumerations.ToggleState.On; }
        /// <summary>The text of the item in a column (Details view).</summary>
        public object this[ListViewDetailColumn column]
        {
            get { int i = column.Header.Index; return i <= 0 ? Text : i < LvItem.SubItems.Count ? LvItem.SubItems[i].Text : null; }
            set { int i = column.Header.Index; if (i <= 0) { Text = value?.ToString() ?? ""; return; } while (LvItem.SubItems.Count <= i) LvItem.SubItems.Add(""); LvItem.SubItems[i].Text = value?.ToString() ?? ""; }
        }
        public object this[string columnName]
        {
            get { var c = ListView?.Columns[columnName]; return c == null ? null : this[c]; }
            set { var c = ListView?.Columns[columnName]; if (c != null) this[c] = value; }
        }
        public object this[int columnIndex]
        {
            get => columnIndex == 0 ? Text : columnIndex < LvItem.SubItems.Count ? LvItem.SubItems[columnIndex].Text : null;
            set { if (columnIndex == 0) { Text = value?.ToString() ?? ""; return; } while (LvItem.SubItems.Count <= columnIndex) LvItem.SubItems.Add(""); LvItem.SubItems[columnIndex].Text = value?.ToString() ?? ""; }
        }
        internal static ListViewDataItem Of(ListViewItem item) => item?.Tag as ListViewDataItem;
    }

    public class ListViewDetailColumn
    {
        internal readonly ColumnHeader Header = new ColumnHeader();
        public ListViewDetailColumn() { Header.Tag = this; }
        public ListViewDetailColumn(string name) : this() { Name = name; HeaderText = name; }
        public ListViewDetailColumn(string name, string headerText) : this(name) { HeaderText = headerText; }
        public string Name { get => Header.Name; set => Header.Name = value; }
        public string HeaderText { get => Header.Text; set => Header.Text = value; }
        public string FieldName { get; set; }
        public float Width { get => Header.Width; set => Header.Width = (int)value; }
        public float MinWidth { get; set; }
        public float MaxWidth { get; set; }
        public bool Visible { get; set; } = true;
        public bool Current { get; set; }
        public object Tag { get => Header.Tag is ListViewDetailColumn ? null : Header.Tag; set { } }
        internal static ListViewDetailColumn Of(ColumnHeader header) => header?.Tag as ListViewDetailColumn;
    }

    public class ListViewDataItemCollection : IList<ListViewDataItem>
    {
        readonly ListView view;
        internal ListViewDataItemCollection(ListView view) { this.view = view; }
        public int Count => view.Items.Count;
        public bool IsReadOnly => false;
        public ListViewDataItem this[int index] { get => ListViewDataItem.Of(view.Items[index]); set { view.Items[index] = value.LvItem; } }
        public event Telerik.WinControls.Data.NotifyCollectionChangedEventHandler CollectionChanged;
        void Changed(Telerik.WinControls.Data.NotifyCollectionChangedAction action, ListViewDataItem item, int index) =>
            CollectionChanged?.Invoke(this, item == null ? new Telerik.WinControls.Data.NotifyCollectionChangedEventArgs(action) : new Telerik.WinControls.Data.NotifyCollectionChangedEventArgs(action, item, index));
        public void Add(ListViewDataItem item) { view.Items.Add(item.LvItem); Changed(Telerik.WinControls.Data.NotifyCollectionChangedAction.Add, item, item.Index); }
        public ListViewDataItem Add(string text) { var i = new ListViewDataItem(text); Add(i); return i; }
        public void AddRange(params ListViewDataItem[] items) { foreach (var i in items) Add(i); }
        public void AddRange(IEnumerable<ListViewDataItem> items) { foreach (var i in items) Add(i); }
        public void Insert(int index, ListViewDataItem item) { view.Items.Insert(index, item.LvItem); Changed(Telerik.WinControls.Data.NotifyCollectionChangedAction.Add, item, index); }
        public bool Remove(ListViewDataItem item) { if (item.LvItem.ListView != view) return false; int i = item.Index; view.Items.Remove(item.LvItem); Changed(Telerik.WinControls.Data.NotifyCollectionChangedAction.Remove, item, i); return true; }
        public void RemoveAt(int index) => Remove(this[index]);
        public void Clear() { view.Items.Clear(); Changed(Telerik.WinControls.Data.NotifyCollectionChangedAction.Reset, null, -1); }
        public bool Contains(ListViewDataItem item) => item.LvItem.ListView == view;
        public int IndexOf(ListViewDataItem item) => item.LvItem.ListView == view ? item.LvItem.Index : -1;
        public void CopyTo(ListViewDataItem[] array, int index) { foreach (var i in this) array[index++] = i; }
        public void BeginUpdate() => view.BeginUpdate();
        public void EndUpdate() => view.EndUpdate();
        public IEnumerator<ListViewDataItem> GetEnumerator() { foreach (ListViewItem i in view.Items) yield return ListViewDataItem.Of(i); }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ListViewColumnCollection : IEnumerable<ListViewDetailColumn>
    {
        readonly ListView view;
        internal ListViewColumnCollection(ListView view) { this.view = view; }
        public int Count => view.Columns.Count;
        public ListViewDetailColumn this[int index] => ListViewDetailColumn.Of(view.Columns[index]);
        public ListViewDetailColumn this[string name] => ListViewDetailColumn.Of(view.Columns[name]);
        public void Add(ListViewDetailColumn column) => view.Columns.Add(column.Header);
        public ListViewDetailColumn Add(string name) { var c = new ListViewDetailColumn(name); Add(c); return c; }
        public ListViewDetailColumn Add(string name, string headerText) { var c = new ListViewDetailColumn(name, headerText); Add(c); return c; }
        public void AddRange(params ListViewDetailColumn[] columns) { foreach (var c in columns) Add(c); }
        public bool Remove(ListViewDetailColumn column) { if (!view.Columns.Contains(column.Header)) return false; view.Columns.Remove(column.Header); return true; }
        public void Clear() => view.Columns.Clear();
        public bool Contains(string name) => view.Columns.ContainsKey(name);
        public int IndexOf(ListViewDetailColumn column) => view.Columns.IndexOf(column.Header);
        public IEnumerator<ListViewDetailColumn> GetEnumerator() { foreach (ColumnHeader c in view.Columns) yield return ListViewDetailColumn.Of(c); }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The selected items of a list view; adding selects, clearing deselects.</summary>
    public class ListViewSelectedItemCollection : IReadOnlyList<ListViewDataItem>
    {
        readonly ListView view;
        internal ListViewSelectedItemCollection(ListView view) { this.view = view; }
        List<ListViewDataItem> Items() => view.SelectedItems.Cast<ListViewItem>().Select(ListViewDataItem.Of).ToList();
        public int Count => view.SelectedItems.Count;
        public ListViewDataItem this[int index] => ListViewDataItem.Of(view.SelectedItems[index]);
        public void Add(ListViewDataItem item) => item.Selected = true;
        public void Remove(ListViewDataItem item) => item.Selected = false;
        public bool Contains(ListViewDataItem item) => item.Selected && item.LvItem.ListView == view;
        public void Clear() { foreach (ListViewItem i in view.SelectedItems.Cast<ListViewItem>().ToList()) i.Selected = false; }
        public IEnumerator<ListViewDataItem> GetEnumerator() => Items().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ListViewItemEventArgs : EventArgs
    {
        public ListViewItemEventArgs(ListViewDataItem item) { Item = item; }
        public ListViewDataItem Item { get; }
    }
    public delegate void ListViewItemEventHandler(object sender, ListViewItemEventArgs e);
    public class ListViewItemCancelEventArgs : CancelEventArgs
    {
        public ListViewItemCancelEventArgs(ListViewDataItem item) { Item = item; }
        public ListViewDataItem Item { get; }
    }
    public delegate void ListViewItemCancelEventHandler(object sender, ListViewItemCancelEventArgs e);
    public class ListViewItemValueChangingEventArgs : ListViewItemCancelEventArgs
    {
        public ListViewItemValueChangingEventArgs(ListViewDataItem item, object newValue, object oldValue) : base(item) { NewValue = newValue; OldValue = oldValue; }
        public object NewValue { get; set; }
        public object OldValue { get; }
    }
    public delegate void ListViewItemValueChangingEventHandler(object sender, ListViewItemValueChangingEventArgs e);
    public class ListViewColumnCreatingEventArgs : EventArgs
    {
        public ListViewColumnCreatingEventArgs(ListViewDetailColumn column) { Column = column; }
        public ListViewDetailColumn Column { get; set; }
    }
    public delegate void ListViewColumnCreatingEventHandler(object sender, ListViewColumnCreatingEventArgs e);

    /// <summary>A list view: a ListView whose items are ListViewDataItems and whose columns are ListViewDetailColumns.</summary>
    public partial class RadListView : ListView
    {
        public RadListView()
        {
            Items = new ListViewDataItemCollection(this);
            Columns = new ListViewColumnCollection(this);
            ViewType = ListViewType.ListView;
            HideSelection = false;
            ListViewElement = CreateListViewElement();
            ListViewElement.Attach(this);
        }
        public RadListViewElement ListViewElement { get; }
        public ImageList ImageList { get => SmallImageList; set { SmallImageList = value; LargeImageList = value; } }
        public bool AllowArbitraryItemWidth { get; set; }
        public bool AllowArbitraryItemHeight { get; set; }
        public event ToolTipTextNeededEventHandler ToolTipTextNeeded;
        protected virtual void OnToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e) => ToolTipTextNeeded?.Invoke(sender, e);

        public new event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedItemChanged;
        public event ListViewItemEventHandler ItemMouseClick;
        public event ListViewItemEventHandler ItemMouseDoubleClick;
        public event ListViewItemValueChangingEventHandler ItemValueChanging;
        public event ListViewItemEventHandler ItemValueChanged;
        public event ListViewItemEventHandler ItemRemoved;

        public new ListViewDataItemCollection Items { get; }
        public new ListViewColumnCollection Columns { get; }
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
        public ListViewType ViewType
        {
            get => View == View.Details ? ListViewType.DetailsView : View == View.LargeIcon ? ListViewType.IconsView : ListViewType.ListView;
            set => View = value == ListViewType.DetailsView ? View.Details : value == ListViewType.IconsView ? View.LargeIcon : View.List;
        }
        public ListViewDataItem SelectedItem { get => base.SelectedItems.Count > 0 ? ListViewDataItem.Of(base.SelectedItems[0]) : null; set { foreach (ListViewItem i in base.SelectedItems) i.Selected = false; if (value != null) value.Selected = true; } }
        public new ListViewSelectedItemCollection SelectedItems => new ListViewSelectedItemCollection(this);
        public int SelectedIndex { get => base.SelectedIndices.Count > 0 ? base.SelectedIndices[0] : -1; set => SelectedItem = value >= 0 && value < Items.Count ? Items[value] : null; }
        public ListViewDataItem CurrentItem { get => ListViewDataItem.Of(FocusedItem); set { if (value != null) { FocusedItem = value.LvItem; value.Selected = true; } } }
        public bool AllowEdit { get => LabelEdit; set => LabelEdit = value; }
        public bool AllowRemove { get; set; }
        public bool ShowColumnHeaders { get => HeaderStyle != ColumnHeaderStyle.None; set => HeaderStyle = value ? ColumnHeaderStyle.Clickable : ColumnHeaderStyle.None; }
        public bool EnableSorting { get; set; }
        public bool SelectLastAddedItem { get; set; }
        public bool AlwaysHaveCurrentItem { get; set; }
        public Size ItemSize { get; set; }
        public float HeaderHeight { get; set; }
        public bool IsEditing { get; private set; }
        public ListViewDetailColumn CurrentColumn { get; set; }
        public void Select(params ListViewDataItem[] items) { foreach (ListViewItem i in base.SelectedItems) i.Selected = false; foreach (var i in items) i.Selected = true; }
        public ListViewDataItem GetItemAt(Point location) => ListViewDataItem.Of(base.GetItemAt(location.X, location.Y));
        public new ListViewDataItem GetItemAt(int x, int y) => ListViewDataItem.Of(base.GetItemAt(x, y));
        public bool BeginEdit() { var i = CurrentItem ?? SelectedItem; if (i == null || !LabelEdit) return false; IsEditing = true; i.LvItem.BeginEdit(); return true; }
        public bool EndEdit() { IsEditing = false; return true; }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectedIndexChanged?.Invoke(this, e);
            SelectedItemChanged?.Invoke(this, e);
            RaiseCurrentItemChanged();
        }
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            var item = GetItemAt(e.X, e.Y);
            if (item != null) ItemMouseClick?.Invoke(this, new ListViewItemEventArgs(item));
        }
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            var item = GetItemAt(e.X, e.Y);
            if (item != null) ItemMouseDoubleClick?.Invoke(this, new ListViewItemEventArgs(item));
        }
        protected override void OnAfterLabelEdit(LabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            IsEditing = false;
            if (cancelEditPending) { cancelEditPending = false; e.CancelEdit = true; return; }
            if (e.Label == null) return;
            var item = ListViewDataItem.Of(base.Items[e.Item]);
            var changing = new ListViewItemValueChangingEventArgs(item, e.Label, item.Text);
            ItemValueChanging?.Invoke(this, changing);
            if (changing.Cancel) { e.CancelEdit = true; return; }
            BeginInvokeValueChanged(item);
        }
        void BeginInvokeValueChanged(ListViewDataItem item)
        {
            if (IsHandleCreated) BeginInvoke((Action)(() => ItemValueChanged?.Invoke(this, new ListViewItemEventArgs(item))));
            else ItemValueChanged?.Invoke(this, new ListViewItemEventArgs(item));
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Delete && AllowRemove)
                foreach (var i in SelectedItems.ToList()) { Items.Remove(i); ItemRemoved?.Invoke(this, new ListViewItemEventArgs(i)); }
        }
    }
}
