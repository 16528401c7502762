// Stands in for the commercial WinForms control suite Telerik.WinControls: menus and context menus, built on
// MenuStrip, ContextMenuStrip and ToolStripMenuItem.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls.UI
{
    public class RadButtonItem : RadItem
    {
        public virtual ContentAlignment TextAlignment { get; set; }
        public virtual ContentAlignment ImageAlignment { get; set; }
        public virtual TextImageRelation TextImageRelation { get; set; }
        public int ImageIndex { get; set; } = -1;
        public string ImageKey { get; set; }
        public DisplayStyle DisplayStyle { get; set; }
    }


    /// <summary>Base of menu items: a WinForms menu item with sub-items.</summary>
    public class RadMenuItemBase : RadButtonItem
    {
        readonly ToolStripMenuItem menuItem;
        public RadMenuItemBase()
        {
            menuItem = new ToolStripMenuItem();
            HostItem = menuItem;
            Items = new RadItemOwnerCollection(menuItem.DropDownItems);
            menuItem.DropDownOpening += (s, e) => OnDropDownOpening(new CancelEventArgs());
            menuItem.DropDownOpened += (s, e) => OnDropDownOpened(e);
            menuItem.DropDownClosed += (s, e) => OnDropDownClosed(new RadPopupClosedEventArgs(RadPopupCloseReason.CloseCalled));
        }

        public event CancelEventHandler DropDownOpening;
        public event EventHandler DropDownOpened;
        public event RadPopupClosedEventHandler DropDownClosed;

        public event EventHandler Disposing;
        public RadItemOwnerCollection Items { get; }
        public bool HasChildren => Items.Count > 0;
        public bool IsOnDropDown => menuItem.IsOnDropDown;
        public Control OwnerControl => menuItem.Owner;
        public RadElement Owner => menuItem.OwnerItem?.Tag as RadElement;
        public AccessibleObject AccessibleObject => menuItem.AccessibilityObject;
        RadDropDownMenu dropDown;
        /// <summary>The popup that shows the sub-items (the WinForms item's own drop-down, seen as a RadDropDownMenu).</summary>
        public RadDropDownMenu DropDown => dropDown ?? (dropDown = new RadDropDownMenu(menuItem.DropDown, Items));
        protected override void DisposeManagedResources() { Disposing?.Invoke(this, EventArgs.Empty); base.DisposeManagedResources(); }
        public bool IsPopupShown => menuItem.DropDown.Visible;
        public RadMenuItemBase HierarchyParent => FindAncestor<RadMenuItemBase>() ?? (menuItem.OwnerItem?.Tag as RadMenuItemBase);
        public MenuMerge MergeType { get; set; }
        public int MergeOrder { get => MenuItem.MergeIndex; set => MenuItem.MergeIndex = value; }
        public void ShowChildItems() => menuItem.ShowDropDown();
        public void HideChildItems() => menuItem.HideDropDown();

        protected virtual void OnDropDownOpening(CancelEventArgs e) => DropDownOpening?.Invoke(this, e);
        protected virtual void OnDropDownOpened(EventArgs e) => DropDownOpened?.Invoke(this, e);
        protected virtual void OnDropDownClosed(RadPopupClosedEventArgs e) => DropDownClosed?.Invoke(this, e);
        internal ToolStripMenuItem MenuItem => menuItem;
    }

    public class RadMenuItem : RadMenuItemBase
    {
        public RadMenuItem() { MenuItem.CheckedChanged += (s, e) => OnToggleStateChanged(new StateChangedEventArgs(ToggleState)); }
        public RadMenuItem(string text) : this() { Text = text; }
        public RadMenuItem(string text, object tag) : this(text) { Tag = tag; }

        public event StateChangedEventHandler ToggleStateChanged;

        public bool CheckOnClick { get => MenuItem.CheckOnClick; set => MenuItem.CheckOnClick = value; }
        public bool IsChecked { get => MenuItem.Checked; set => MenuItem.Checked = value; }
        public ToggleState ToggleState
        {
            get => MenuItem.CheckState == CheckState.Checked ? ToggleState.On : MenuItem.CheckState == CheckState.Indeterminate ? ToggleState.Indeterminate : ToggleState.Off;
            set => MenuItem.CheckState = value == ToggleState.On ? CheckState.Checked : value == ToggleState.Indeterminate ? CheckState.Indeterminate : CheckState.Unchecked;
        }
        public string HintText { get => MenuItem.ShortcutKeyDisplayString; set => MenuItem.ShortcutKeyDisplayString = value; }
        public bool ShowArrow { get; set; } = true;
        public int MergeIndex { get => MenuItem.MergeIndex; set => MenuItem.MergeIndex = value; }
        public Color ImageTransparentColor { get => MenuItem.ImageTransparentColor; set => MenuItem.ImageTransparentColor = value; }
        public string DescriptionText { get; set; }
        protected virtual void OnToggleStateChanged(StateChangedEventArgs e) => ToggleStateChanged?.Invoke(this, e);
    }

    public class RadMenuHeaderItem : RadMenuItemBase
    {
        public RadMenuHeaderItem() { MenuItem.Enabled = false; }
        public RadMenuHeaderItem(string text) : this() { Text = text; }
    }

    public class RadMenuSeparatorItem : RadMenuItemBase
    {
        public RadMenuSeparatorItem() { HostItem = new ToolStripSeparator(); }
    }

    /// <summary>A menu bar: a MenuStrip whose items are the RadMenuItems of Items.</summary>
    public partial class RadMenu : MenuStrip, System.ComponentModel.ISupportInitialize
    {
        // The designer brackets its settings with BeginInit/EndInit: the stand-in applies each setting at once.
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public RadMenu() { Items = new RadItemOwnerCollection(base.Items); }
        public new RadItemOwnerCollection Items { get; }
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
        public bool AllItemsEqualHeight { get; set; }
        public bool IsMainMenu { get; set; }
        protected virtual bool ProcessFirstStageMnemonicActivation(ref Message m, Keys keyData) => false;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        public event EventHandler<ItemSelectedEventArgs> ItemDeselected;
        protected virtual void OnItemSelected(ItemSelectedEventArgs args) => ItemSelected?.Invoke(this, args);
        protected virtual void OnItemDeselected(ItemSelectedEventArgs args) => ItemDeselected?.Invoke(this, args);
        RadMenuState menuState = RadMenuState.NotInMenuMode;
        // The suite's private menu-mode flags, which 411's MenuBar reads and writes by reflection (a MenuStrip opens the
        // next item's drop-down and cycles its highlight by itself, so nothing here reads them).
        bool _shouldShowChildren;
        bool highLightCycleCompleted;
        /// <summary>The suite's private switch of the underlined access keys, set by 411's MenuBar through a delegate.</summary>
        bool ShowMenuKeyboardCues { get; set; }
        protected virtual void OnMenuStateChanged(RadMenuState oldState, RadMenuState newState) { }
        protected void SetMenuState(RadMenuState state) => SetState(state);
        void SetState(RadMenuState state) { var old = menuState; if (old == state) return; menuState = state; OnMenuStateChanged(old, state); }
        protected override void OnMenuActivate(EventArgs e) { base.OnMenuActivate(e); SetState(RadMenuState.Ready); }
        protected override void OnMenuDeactivate(EventArgs e) { base.OnMenuDeactivate(e); SetState(RadMenuState.NotInMenuMode); }
    }

    /// <summary>A context menu: a ContextMenuStrip whose items are the RadMenuItems of Items.</summary>
    public class RadContextMenu : Component
    {
        public RadContextMenu() { DropDown = new RadDropDownMenu(); DropDown.Opening += (s, e) => DropDownOpening?.Invoke(this, e); DropDown.Closed += (s, e) => DropDownClosed?.Invoke(this, EventArgs.Empty); }
        public RadContextMenu(IContainer container) : this() { container?.Add(this); }

        public event CancelEventHandler DropDownOpening;
        public event EventHandler DropDownClosed;

        public RadDropDownMenu DropDown { get; }
        public RadItemOwnerCollection Items => DropDown.Items;
        public string ThemeName { get; set; }
        public void Show(Control control, Point location) => DropDown.Show(control, location);
        public void Show(Control control, int x, int y) => DropDown.Show(control, new Point(x, y));
        public void Show(Point screenLocation) => DropDown.Show(screenLocation);
        public void Show(int x, int y) => DropDown.Show(new Point(x, y));
        protected override void Dispose(bool disposing) { if (disposing) DropDown.Dispose(); base.Dispose(disposing); }
    }

    public class RadDropDownMenu : ContextMenuStrip
    {
        readonly ToolStripDropDown inner;
        public RadDropDownMenu() { Items = new RadItemOwnerCollection(base.Items); Closed += (s, e) => DropDownClosed?.Invoke(this, new RadPopupClosedEventArgs(RadPopupCloseReason.CloseCalled)); }
        /// <summary>A view of a menu item's own drop-down: showing and closing act on that drop-down.</summary>
        internal RadDropDownMenu(ToolStripDropDown inner, RadItemOwnerCollection items)
        {
            this.inner = inner;
            Items = items;
            inner.Closed += (s, e) => DropDownClosed?.Invoke(this, new RadPopupClosedEventArgs(RadPopupCloseReason.CloseCalled));
        }
        public event RadPopupClosedEventHandler DropDownClosed;
        RadDropDownMenuElement popupElement;
        public RadDropDownMenuElement PopupElement => popupElement ?? (popupElement = new RadDropDownMenuElement((inner as ToolStripDropDownMenu) ?? this));
        public new RadItemOwnerCollection Items { get; }
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
        public bool CanProcessMnemonic(char keyData) => Items.Any(i => Control.IsMnemonic(keyData, i.Text));
        public bool SelectFirstVisibleItem() { foreach (var i in Items) if (i.HostItem != null && i.HostItem.Available && i.HostItem.CanSelect) { i.HostItem.Select(); return true; } return false; }
        public void ClosePopup(RadPopupCloseReason reason) { if (inner != null) inner.Close(); else Close(); }
    }

    public enum RadPopupCloseReason { Mouse, Keyboard, CloseCalled, AppFocusChange, ParentClosed }

    public class RadPopupClosedEventArgs : EventArgs
    {
        public RadPopupClosedEventArgs(RadPopupCloseReason closeReason) { CloseReason = closeReason; }
        public RadPopupCloseReason CloseReason { get; }
    }
    public delegate void RadPopupClosedEventHandler(object sender, RadPopupClosedEventArgs args);
    public class RadPopupClosingEventArgs : CancelEventArgs
    {
        public RadPopupClosingEventArgs(RadPopupCloseReason closeReason) { CloseReason = closeReason; }
        public RadPopupCloseReason CloseReason { get; }
    }
    public delegate void RadPopupClosingEventHandler(object sender, RadPopupClosingEventArgs args);
    public delegate void RadPopupOpeningEventHandler(object sender, CancelEventArgs args);

    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(ToggleState toggleState) { ToggleState = toggleState; }
        public ToggleState ToggleState { get; }
    }
    public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs args);
    public class StateChangingEventArgs : CancelEventArgs
    {
        public StateChangingEventArgs(ToggleState oldValue, ToggleState newValue, bool cancel) : base(cancel) { OldValue = oldValue; NewValue = newValue; }
        public ToggleState OldValue { get; }
        public ToggleState NewValue { get; }
    }
    public delegate void StateChangingEventHandler(object sender, StateChangingEventArgs args);
}

namespace Telerik.WinControls.Enumerations
{
    public enum ToggleState { Off, On, Indeterminate }
    public enum ImageScaling { None, SizeToFit }
}
