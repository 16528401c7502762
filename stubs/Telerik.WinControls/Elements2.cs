// Stands in for the commercial WinForms control suite Telerik.WinControls: element classes of the tree, list
// and grid views, docking helpers and localization providers, with the event arguments the parts handle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.Localization
{
    /// <summary>Gives the texts a control shows; CurrentProvider is the one in use for T.</summary>
    public class LocalizationProvider<T> where T : LocalizationProvider<T>, new()
    {
        static T current;
        public static T CurrentProvider { get => current ?? (current = new T()); set => current = value; }
        /// <summary>The text for an id: the id itself unless a provider gives another.</summary>
        public virtual string GetLocalizedString(string id) => id;
    }
}

namespace Telerik.WinControls.UI.Localization
{
    public class RadGridLocalizationProvider : Telerik.WinControls.Localization.LocalizationProvider<RadGridLocalizationProvider> { }
}

namespace Telerik.WinControls.UI.Docking
{
    public class RadDockLocalizationProvider : Telerik.WinControls.Localization.LocalizationProvider<RadDockLocalizationProvider> { }
    public class QuickNavigatorSettings
    {
        public bool Enabled { get; set; }
        public bool ShowPreview { get; set; }
    }
    public class AutoHideTabStrip : DockTabStrip { }
    public class FloatingWindow : Form
    {
        public RadDock DockManager { get; internal set; }
    }
    public class AutoHideWindowDisplayingEventArgs : CancelEventArgs
    {
        public AutoHideWindowDisplayingEventArgs(DockWindow window, DockPosition position) { NewWindow = window; DisplayPosition = position; }
        public DockWindow NewWindow { get; }
        public DockPosition DisplayPosition { get; }
    }
    public class DragDropDockPositionEventArgs : EventArgs
    {
        public DragDropDockPositionEventArgs(DockPosition position) { DockPosition = position; }
        public DragDropDockPositionEventArgs(DockPosition position, object dropTarget) : this(position) { DropTarget = dropTarget; }
        public object DropTarget { get; }
        public DockPosition DockPosition { get; }
        public AllowedDockPosition AllowedDockPosition { get; set; } = AllowedDockPosition.All;
    }
    public class ContextMenuDisplayingEventArgs : CancelEventArgs
    {
        public ContextMenuDisplayingEventArgs(DockWindow window, List<RadMenuItemBase> items) { DockWindow = window; MenuItems = items; }
        public DockWindow DockWindow { get; }
        public List<RadMenuItemBase> MenuItems { get; }
    }
    public class RadDockService
    {
        public RadDock DockManager { get; internal set; }
        public bool Enabled { get; set; } = true;
    }
    public class DragDropService : RadDockService
    {
        public event EventHandler<DragDropDockPositionEventArgs> PreviewDockPosition;
        public AllowedDockPosition AllowedDockManagerEdges { get; set; } = AllowedDockPosition.All;
        public object Context { get; internal set; }
        protected virtual void OnPreviewDockPosition(DragDropDockPositionEventArgs e) => PreviewDockPosition?.Invoke(this, e);
    }
    public class ContextMenuService : RadDockService
    {
        public event EventHandler<ContextMenuDisplayingEventArgs> ContextMenuDisplaying;
        protected virtual void OnContextMenuDisplaying(ContextMenuDisplayingEventArgs e) => ContextMenuDisplaying?.Invoke(this, e);
    }
    public class RadDockCommand
    {
        public string Name { get; set; }
        public List<Keys> Shortcuts { get; } = new List<Keys>();
    }
}

namespace Telerik.WinControls.Data
{
    public class GroupDescriptor
    {
        public GroupDescriptor() { }
        public GroupDescriptor(string propertyName) { GroupNames.Add(new SortDescriptor(propertyName, ListSortDirection.Ascending)); }
        public SortDescriptorCollection GroupNames { get; } = new SortDescriptorCollection();
        public string Expression { get; set; }
        public string Format { get; set; }
    }
    public class GroupDescriptorCollection : Collection<GroupDescriptor>
    {
        public void Add(string propertyName, ListSortDirection direction) => Add(new GroupDescriptor(propertyName));
        public void AddRange(params GroupDescriptor[] descriptors) { foreach (var d in descriptors) Add(d); }
    }
    public enum FilterOperator { None, IsLike, IsNotLike, IsEqualTo, IsNotEqualTo, IsLessThan, IsLessThanOrEqualTo, IsGreaterThan, IsGreaterThanOrEqualTo, StartsWith, EndsWith, Contains, NotContains, IsNull, IsNotNull, IsContainedIn, IsNotContainedIn }
    public enum FilterLogicalOperator { And, Or }
    public class FilterDescriptor
    {
        public FilterDescriptor() { }
        public FilterDescriptor(string propertyName, FilterOperator op, object value) { PropertyName = propertyName; Operator = op; Value = value; }
        public string PropertyName { get; set; }
        public FilterOperator Operator { get; set; }
        public object Value { get; set; }
        public bool IsFilterEditor { get; set; }
    }
    public class CompositeFilterDescriptor : FilterDescriptor
    {
        public FilterLogicalOperator LogicalOperator { get; set; }
        public bool NotOperator { get; set; }
        public Collection<FilterDescriptor> FilterDescriptors { get; } = new Collection<FilterDescriptor>();
    }
}

namespace Telerik.WinControls.UI
{
    // ---- tree view elements
    public class TreeNodeElement : LightVisualElement
    {
        public RadTreeNode Data { get; internal set; }
        TreeNodeContentElement contentElement;
        public TreeNodeContentElement ContentElement => contentElement ?? (contentElement = CreateContentElement());
        protected virtual TreeNodeContentElement CreateContentElement() => new TreeNodeContentElement();
        public RadTreeViewElement TreeViewElement => FindAncestor<RadTreeViewElement>();
        public bool IsSelected => Data?.Selected ?? false;
        public bool IsExpanded => Data?.Expanded ?? false;
        public virtual void Synchronize() { }
        public virtual void AddEditor(IInputEditor editor) { }
        public virtual void RemoveEditor(IInputEditor editor) { }
        public virtual float CalculateActualWidth() => Bounds.Width;
        public virtual bool IsCompatible(RadTreeNode data, object context) => true;
        public virtual void Attach(RadTreeNode data, object context) => Data = data;
        public virtual void Detach() => Data = null;
    }
    public class TreeNodeContentElement : LightVisualElement { }
    public class TreeNodeFormattingEventArgs : EventArgs
    {
        public TreeNodeFormattingEventArgs(TreeNodeElement nodeElement) { NodeElement = nodeElement; }
        public TreeNodeElement NodeElement { get; }
        public RadTreeNode Node => NodeElement?.Data;
    }
    public delegate void TreeNodeFormattingEventHandler(object sender, TreeNodeFormattingEventArgs e);
    public class TreeNodeEditedEventArgs : RadTreeViewEventArgs
    {
        public TreeNodeEditedEventArgs(RadTreeNode node, bool canceled) : base(node) { Canceled = canceled; }
        public bool Canceled { get; }
    }
    public delegate void TreeNodeEditedEventHandler(object sender, TreeNodeEditedEventArgs e);
    public class RadTreeViewMouseEventArgs : MouseEventArgs
    {
        public RadTreeViewMouseEventArgs(RadTreeNode node, MouseEventArgs e) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { Node = node; OriginalEventArgs = e; }
        public MouseEventArgs OriginalEventArgs { get; }
        public RadTreeNode Node { get; }
    }
    public class TreeViewContextMenuOpeningEventArgs : CancelEventArgs
    {
        public TreeViewContextMenuOpeningEventArgs(RadTreeNode node, RadContextMenu menu) { Node = node; Menu = menu; }
        public RadTreeNode Node { get; }
        public RadContextMenu Menu { get; set; }
    }
    public class CreateTreeNodeElementEventArgs : EventArgs
    {
        public CreateTreeNodeElementEventArgs(RadTreeNode node) { Node = node; }
        public RadTreeNode Node { get; }
        public TreeNodeElement NodeElement { get; set; }
    }

    // ---- list elements
    public class RadListVisualItem : LightVisualElement
    {
        public RadListDataItem Data { get; internal set; }
        public virtual void Synchronize() { }
        protected virtual void PaintElement(Telerik.WinControls.Paint.IGraphics graphics, float angle, SizeF scale) { }
    }
    public class VisualItemFormattingEventArgs : EventArgs
    {
        public VisualItemFormattingEventArgs(RadListVisualItem visualItem) { VisualItem = visualItem; }
        public RadListVisualItem VisualItem { get; }
    }
    public delegate void VisualListItemFormattingEventHandler(object sender, VisualItemFormattingEventArgs args);
    public class CreatingVisualListItemEventArgs : EventArgs
    {
        public RadListVisualItem VisualItem { get; set; }
    }
    public class RadDropDownListEditorElement : RadDropDownListElement
    {
        int selectedIndex = -1;
        public event Telerik.WinControls.UI.Data.PositionChangedEventHandler SelectedIndexChanged;
        public List<RadListDataItem> EditorItems { get; } = new List<RadListDataItem>();
        public int SelectedIndex
        {
            get => selectedIndex;
            set { if (value == selectedIndex) return; selectedIndex = value; SelectedIndexChanged?.Invoke(this, new Telerik.WinControls.UI.Data.PositionChangedEventArgs(value)); }
        }
        public RadListDataItem SelectedItem
        {
            get => selectedIndex >= 0 && selectedIndex < EditorItems.Count ? EditorItems[selectedIndex] : null;
            set => SelectedIndex = value == null ? -1 : EditorItems.IndexOf(value);
        }
    }
    public class RadCheckBoxEditorElement : RadCheckBoxElement { }

    /// <summary>Base of the editors a grid or list puts in a cell: holds the value and tells when it changes.</summary>
    public class BaseInputEditor : IInputEditor
    {
        object value;
        public event EventHandler ValueChanged;
        public event ValueChangingEventHandler ValueChanging;
        public virtual object Value
        {
            get => value;
            set
            {
                if (Equals(value, this.value)) return;
                var changing = new ValueChangingEventArgs(value, this.value);
                ValueChanging?.Invoke(this, changing);
                if (changing.Cancel) return;
                this.value = changing.NewValue;
                OnValueChanged();
            }
        }
        public RadElement EditorElement { get; protected set; }
        public RadElement OwnerElement { get; set; }
        public bool IsModified { get; protected set; }
        protected virtual void OnValueChanged() { IsModified = true; ValueChanged?.Invoke(this, EventArgs.Empty); }
        public virtual void BeginEdit() { IsModified = false; }
        public virtual bool EndEdit() => true;
    }
    public class BaseTextBoxEditor : BaseInputEditor
    {
        public BaseTextBoxEditor() { EditorElement = new RadTextBoxEditorElement(); }
        public int MaxLength { get; set; } = short.MaxValue;
    }
    public class RadTextBoxEditor : BaseTextBoxEditor { }
    public class ListViewTextBoxEditor : BaseTextBoxEditor { }
    public class RadDropDownListEditor : BaseInputEditor
    {
        public RadDropDownListEditor() { EditorElement = new RadDropDownListEditorElement(); }
        public RadDropDownStyle DropDownStyle { get; set; }
        public SizingMode DropDownSizingMode { get; set; }
    }
    public class RadCheckBoxEditor : BaseInputEditor
    {
        public RadCheckBoxEditor() { EditorElement = new RadCheckBoxEditorElement(); }
    }

    public class BaseListViewVisualItem : LightVisualElement
    {
        protected virtual void SynchronizeProperties() { }
        public bool AutoEllipsis { get; set; }
        public ListViewDataItem Data { get; internal set; }
        public virtual void Synchronize() { }
        public virtual bool IsCompatible(ListViewDataItem data, object context) => true;
        public virtual void Attach(ListViewDataItem data, object context) => Data = data;
        public virtual void Detach() => Data = null;
    }
    public class SimpleListViewVisualItem : BaseListViewVisualItem { }
    public class IconListViewVisualItem : BaseListViewVisualItem { }
    public class DetailListViewVisualItem : BaseListViewVisualItem { }
    public class BaseListViewGroupVisualItem : BaseListViewVisualItem { }
    public class DetailListViewCellElement : LightVisualElement
    {
        public bool AutoEllipsis { get; set; }
        public ListViewDetailColumn Data { get; internal set; }
        public virtual void Synchronize() { }
    }
    public class DetailListViewDataCellElement : DetailListViewCellElement
    {
        public DetailListViewDataCellElement() { }
        public DetailListViewDataCellElement(BaseListViewVisualItem row, ListViewDetailColumn column) { RowElement = row; Data = column; }
        public BaseListViewVisualItem RowElement { get; internal set; }
        public ListViewDataItem Row => RowElement?.Data;
        /// <summary>The column the cell is in.</summary>
        protected ListViewDetailColumn column => Data;
        protected virtual void OnColumnPropertyChanged(object sender, PropertyChangedEventArgs e) { }
    }
    public class DetailListViewHeaderCellElement : DetailListViewCellElement { }
    public partial class BaseListViewElement : LightVisualElement
    {
        public BaseListViewElement() { }
        public BaseListViewElement(RadListViewElement owner) { Owner = owner; }
        public Orientation Orientation { get; set; } = Orientation.Vertical;
        public int ItemSpacing { get; set; }
        public ListViewElementProvider ElementProvider { get; } = new ListViewElementProvider();
        protected virtual void EnsureItemVisibleHorizontal(ListViewDataItem item) => item.LvItem.EnsureVisible();
        protected virtual void EnsureItemVisibleVertical(ListViewDataItem item) => item.LvItem.EnsureVisible();
        protected virtual void EnsureItemVisibleVerticalCore(ListViewDataItem item) => item.LvItem.EnsureVisible();
        public BaseListViewElement ViewElement => this;
        public RadScrollBarElement VScrollBar { get; } = new RadScrollBarElement();
        public RadListViewElement Owner { get; internal set; }
        public void EnsureItemVisible(ListViewDataItem item) => Owner?.EnsureItemVisible(item);
    }
    /// <summary>Gives the size an item shows at (the ListView's own item bounds).</summary>
    public class ListViewElementProvider
    {
        public SizeF GetElementSize(ListViewDataItem item) => item?.LvItem.ListView != null ? (SizeF)item.LvItem.Bounds.Size : SizeF.Empty;
        public void ClearCache() { }
    }

    public class SimpleListViewElement : BaseListViewElement { }
    public partial class IconListViewElement : BaseListViewElement
    {
        public IconListViewElement() { }
        public IconListViewElement(RadListViewElement owner) : base(owner) { }
    }
    public class DetailListViewElement : BaseListViewElement { }
    public class IconListViewContainer : VirtualizedStackContainer<ListViewDataItem>
    {
        public IconListViewContainer() { }
        public IconListViewContainer(BaseListViewElement owner) { Owner = owner; this.owner = owner; }
        public BaseListViewElement Owner { get; }
        /// <summary>The view the container belongs to.</summary>
        protected BaseListViewElement owner;
        public ListViewElementProvider ElementProvider => owner?.ElementProvider;
        public int ItemSpacing => owner?.ItemSpacing ?? 0;
        /// <summary>Places the items in rows (vertical) or columns (horizontal). The WinForms ListView places its own items, so the stand-in never asks.</summary>
        protected virtual SizeF ArrangeVertical(SizeF finalSize) => finalSize;
        protected virtual SizeF ArrangeUngroupedHorizontal(SizeF finalSize) => finalSize;
    }
    public class ListViewTraverser : IEnumerator<ListViewDataItem>
    {
        readonly IList<ListViewDataItem> items;
        int index = -1;
        public ListViewTraverser(IList<ListViewDataItem> items) { this.items = items; }
        public ListViewDataItem Current => index >= 0 && index < items.Count ? items[index] : null;
        object IEnumerator.Current => Current;
        public bool MoveNext() => ++index < items.Count;
        public void Reset() => index = -1;
        public void Dispose() { }
    }
    /// <summary>The list view's element: its view and item visibility are the control's.</summary>
    public partial class RadListViewElement : LightVisualElement
    {
        internal RadListView owner;
        public RadListViewElement() { }
        internal RadListViewElement(RadListView owner) { this.owner = owner; ViewElement = new SimpleListViewElement { Owner = this }; }
        public BaseListViewElement ViewElement { get; private set; }
        internal void Attach(RadListView owner) { this.owner = owner; if (ViewElement == null) ViewElement = new SimpleListViewElement { Owner = this }; }
        public ListViewType ViewType { get => owner?.ViewType ?? ListViewType.ListView; set { if (owner != null) owner.ViewType = value; } }
        public virtual void EnsureItemVisible(ListViewDataItem item) { if (owner != null && item.ListView == owner) item.LvItem.EnsureVisible(); }
        public void EnsureColumnVisible(ListViewDetailColumn column) { }
        public void BeginUpdate() => owner?.BeginUpdate();
        public void EndUpdate() => owner?.EndUpdate();
        public void SynchronizeVisualItems() => owner?.Invalidate();
        public void Update(RadListViewElement.UpdateModes mode) => owner?.Invalidate();
        public SortDescriptorCollection SortDescriptors { get; } = new SortDescriptorCollection();
        private ListViewDataView dataView;
        public ListViewDataView DataView => dataView ?? (dataView = new ListViewDataView(this));
        internal IEnumerable<ListViewDataItem> OwnerItems => owner?.Items;
        public enum UpdateModes { RefreshLayout, UpdateLayout, Invalidate, Reset }
        protected virtual BaseListViewElement CreateViewElement() => new SimpleListViewElement { Owner = this };
        protected virtual bool EndEditCore(bool commitChanges) { owner?.EndEdit(); return true; }
    }
    public class ListViewVisualItemEventArgs : EventArgs
    {
        public ListViewVisualItemEventArgs(BaseListViewVisualItem item) { VisualItem = item; }
        public BaseListViewVisualItem VisualItem { get; }
    }
    public class ListViewVisualItemCreatingEventArgs : EventArgs
    {
        public ListViewVisualItemCreatingEventArgs(ListViewType viewType) { ListViewType = viewType; }
        public ListViewType ListViewType { get; }
        public BaseListViewVisualItem VisualItem { get; set; }
    }
    public class ListViewItemEditorInitializedEventArgs : EventArgs
    {
        public ListViewItemEditorInitializedEventArgs(ListViewDataItem item, object editor) { Item = item; Editor = editor; }
        public ListViewDataItem Item { get; }
        public object Editor { get; }
    }
    public class ListViewItemEditingEventArgs : ListViewItemCancelEventArgs
    {
        public ListViewItemEditingEventArgs(ListViewDataItem item) : base(item) { }
        public object Editor { get; set; }
    }
    public class ListViewItemCreatingEventArgs : EventArgs
    {
        public ListViewItemCreatingEventArgs(ListViewDataItem item) { Item = item; }
        public ListViewDataItem Item { get; set; }
    }
    public class ListViewCellFormattingEventArgs : EventArgs
    {
        public ListViewCellFormattingEventArgs(DetailListViewCellElement cellElement) { CellElement = cellElement; }
        public DetailListViewCellElement CellElement { get; }
    }
    public class ListViewCellElementCreatingEventArgs : EventArgs
    {
        public ListViewCellElementCreatingEventArgs(DetailListViewCellElement cellElement) { CellElement = cellElement; }
        public DetailListViewCellElement CellElement { get; set; }
    }
    public class GroupExpandedEventArgs : EventArgs
    {
        public GroupExpandedEventArgs(object group, bool isExpanded) { Group = group; IsExpanded = isExpanded; }
        public object Group { get; }
        public bool IsExpanded { get; }
    }

    // ---- localization providers of the UI controls
    public class RadPageViewLocalizationProvider : Telerik.WinControls.Localization.LocalizationProvider<RadPageViewLocalizationProvider> { }
    public class CommandBarLocalizationProvider : Telerik.WinControls.Localization.LocalizationProvider<CommandBarLocalizationProvider> { }
    /// <summary>The ids of the command bar's texts.</summary>
    public static class CommandBarStringId
    {
        public const string CustomizeDialogCloseButtonText = "CustomizeDialogCloseButtonText";
        public const string OverflowMenuAddOrRemoveButtonsText = "OverflowMenuAddOrRemoveButtonsText";
    }
    public class TextBoxControlLocalizationProvider : Telerik.WinControls.Localization.LocalizationProvider<TextBoxControlLocalizationProvider> { }
    /// <summary>The list view's items in display order: sorted by Comparer when one is set.</summary>
    public class ListViewDataView : IEnumerable<ListViewDataItem>
    {
        private readonly RadListViewElement element;
        internal ListViewDataView(RadListViewElement element) { this.element = element; }
        public IComparer<ListViewDataItem> Comparer { get; set; }
        public IEnumerator<ListViewDataItem> GetEnumerator()
        {
            var items = new List<ListViewDataItem>(element.OwnerItems ?? new ListViewDataItem[0]);
            if (Comparer != null) items.Sort(Comparer);
            return items.GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
