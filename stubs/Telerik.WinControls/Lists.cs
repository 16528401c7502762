// Stands in for the commercial WinForms control suite Telerik.WinControls: drop-down lists and list boxes,
// built on ComboBox and ListBox, whose entries are RadListDataItems.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI.Data;

namespace Telerik.WinControls.UI.Data
{
    public class PositionChangedEventArgs : EventArgs
    {
        public PositionChangedEventArgs(int position) { Position = position; }
        public int Position { get; }
    }
    public delegate void PositionChangedEventHandler(object sender, PositionChangedEventArgs e);

    public class PositionChangingCancelEventArgs : CancelEventArgs
    {
        public PositionChangingCancelEventArgs(int position) { Position = position; }
        public int Position { get; }
    }
    public delegate void PositionChangingEventHandler(object sender, PositionChangingCancelEventArgs e);
}

namespace Telerik.WinControls.UI
{
    /// <summary>An entry of a list: text, value and tag; the WinForms list shows its Text.</summary>
    public partial class RadListDataItem : RadObject
    {
        public RadListDataItem() { }
        public RadListDataItem(string text) { Text = text; }
        public RadListDataItem(string text, object value) { Text = text; Value = value; }
        public TextImageRelation TextImageRelation { get; set; }
        object value;
        public string Text { get; set; }
        public object Value { get => value ?? DataBoundItem ?? Text; set => this.value = value; }
        public object Tag { get; set; }
        public object DataBoundItem { get; set; }
        public Image Image { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Selected { get; set; }
        public bool Active { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public string ToolTipText { get; set; }
        public int RowIndex => Owner?.IndexOf(this) ?? -1;
        internal RadListDataItemCollection Owner { get; set; }
        public override string ToString() => Text ?? (DataBoundItem ?? value)?.ToString() ?? "";
    }

    /// <summary>The entries of a list, kept in step with the WinForms list's own items.</summary>
    public partial class RadListDataItemCollection : Collection<RadListDataItem>
    {
        readonly IList target;
        internal RadListDataItemCollection(ComboBox combo) { target = combo.Items; }
        internal RadListDataItemCollection(ListBox list) { target = list.Items; }
        public RadListDataItemCollection() { }

        public RadListDataItem Add(string text) { var i = new RadListDataItem(text); Add(i); return i; }
        public RadListDataItem Add(string text, object value) { var i = new RadListDataItem(text, value); Add(i); return i; }
        public void AddRange(IEnumerable<RadListDataItem> items) { foreach (var i in items) Add(i); }
        public void AddRange(params RadListDataItem[] items) { foreach (var i in items) Add(i); }
        public void AddRange(params string[] texts) { foreach (var t in texts) Add(t); }
        public int IndexOf(object item) => item is RadListDataItem d ? IndexOf(d) : -1;
        public void BeginUpdate() { }
        public void EndUpdate() { }

        protected override void InsertItem(int index, RadListDataItem item) { base.InsertItem(index, item); item.Owner = this; if (filter == null) target?.Insert(index, item); else Refill(); }
        protected override void RemoveItem(int index) { this[index].Owner = null; base.RemoveItem(index); if (filter == null) target?.RemoveAt(index); else Refill(); }
        protected override void SetItem(int index, RadListDataItem item) { RemoveItem(index); InsertItem(index, item); }
        protected override void ClearItems() { foreach (var i in this) i.Owner = null; base.ClearItems(); target?.Clear(); }
    }

    /// <summary>A drop-down list: a ComboBox whose entries are RadListDataItems.</summary>
    public partial class RadDropDownList : ComboBox
    {
        public RadDropDownList()
        {
            Items = new RadListDataItemCollection(this);
            DropDownListElement = CreateDropDownListElement() ?? new RadDropDownListElement(this);
            if (DropDownListElement.Popup == null) DropDownListElement.Attach(this);
        }
        protected virtual RadDropDownListElement CreateDropDownListElement() => new RadDropDownListElement(this);

        public new event PositionChangedEventHandler SelectedIndexChanged;
        public new event PositionChangingEventHandler SelectedIndexChanging;
        public event EventHandler PopupOpened;
        public event RadPopupClosedEventHandler PopupClosed;

        public new RadListDataItemCollection Items { get; }
        public RadDropDownListElement DropDownListElement { get; }
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
        public new RadDropDownStyle DropDownStyle
        {
            get => base.DropDownStyle == ComboBoxStyle.DropDownList ? RadDropDownStyle.DropDownList : RadDropDownStyle.DropDown;
            set => base.DropDownStyle = value == RadDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        }
        public SizingMode DropDownSizingMode { get; set; }
        public string NullText { get; set; }
        public new RadListDataItem SelectedItem { get => base.SelectedItem as RadListDataItem; set => base.SelectedItem = value; }
        public new object SelectedValue
        {
            get => DataSource != null ? base.SelectedValue : SelectedItem?.Value;
            set
            {
                if (DataSource != null) { base.SelectedValue = value; return; }
                foreach (var i in Items) if (Equals(i.Value, value)) { SelectedItem = i; return; }
                SelectedIndex = -1;
            }
        }
        public RadElement GetChildAt(int index) => index == 0 ? DropDownListElement : null;
        public RadListDataItem FindItemExact(string text, bool caseSensitive)
        {
            foreach (var i in Items) if (string.Equals(i.Text, text, caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase)) return i;
            return null;
        }
        public void ShowDropDown() => DroppedDown = true;
        public void CloseDropDown() => DroppedDown = false;

        int lastIndex = -1;
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (SelectedIndex != lastIndex)
            {
                var changing = new PositionChangingCancelEventArgs(SelectedIndex);
                SelectedIndexChanging?.Invoke(this, changing);
                if (changing.Cancel) { SelectedIndex = lastIndex; return; }
            }
            lastIndex = SelectedIndex;
            base.OnSelectedIndexChanged(e);
            SelectedIndexChanged?.Invoke(this, new PositionChangedEventArgs(SelectedIndex));
        }
        protected override void OnDropDown(EventArgs e) { SizeDropDownToEntries(); base.OnDropDown(e); PopupOpened?.Invoke(this, e); }
        protected override void OnDropDownClosed(EventArgs e) { base.OnDropDownClosed(e); PopupClosed?.Invoke(this, new RadPopupClosedEventArgs(RadPopupCloseReason.CloseCalled)); }
    }

    /// <summary>The parts of a drop-down list; its text, width and items are the ComboBox's.</summary>
    public partial class RadDropDownListElement : PopupEditorBaseElement
    {
        ComboBox combo;
        internal RadDropDownListElement(ComboBox combo) { Attach(combo); }
        /// <summary>Binds an element made by a control's Create…Element to the control's ComboBox.</summary>
        internal virtual void Attach(ComboBox combo)
        {
            this.combo = combo;
            items = null;
            TextBox = new RadDropDownTextBoxElement(combo);
            if (combo is RadDropDownList owner) ListElement.DataLayer.Refreshing = owner.Items.Refresh;
            if (combo is RadDropDownList list) list.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e);
            else combo.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, new PositionChangedEventArgs(combo.SelectedIndex));
        }
        public RadDropDownListElement() { TextBox = new RadDropDownTextBoxElement(null); }
        public RadDropDownTextBoxElement TextBox { get; private set; }
        /// <summary>The list that drops down; WinForms gives no handle on it, so the ComboBox (which gets its keys and clicks) stands for it.</summary>
        public Control Popup => combo;
        public RadListElement ListElement { get; } = new RadListElement();
        public override string Text { get => combo?.Text ?? base.Text; set { if (combo != null) combo.Text = value; else base.Text = value; } }
        public int DropDownWidth { get => combo?.DropDownWidth ?? 0; set { if (combo != null) combo.DropDownWidth = value; } }
        RadListDataItemCollection items;
        /// <summary>The entries: the owning drop-down list's, else a list kept in step with the ComboBox, else (a grid editor's element) the element's own.</summary>
        public RadListDataItemCollection Items => combo is RadDropDownList list ? list.Items : items ?? (items = combo != null ? new RadListDataItemCollection(combo) : new RadListDataItemCollection());
        public object SelectedValue { get => combo?.SelectedValue; set { if (combo != null) combo.SelectedValue = value; } }
        public SizingMode DropDownSizingMode { get; set; }
        protected virtual Size GetPopupSize(RadPopupControlBase popup, bool measure) => new Size(DropDownWidth, combo?.DropDownHeight ?? 0);
        public RadDropDownStyle DropDownStyle
        {
            get => combo?.DropDownStyle == ComboBoxStyle.DropDownList ? RadDropDownStyle.DropDownList : RadDropDownStyle.DropDown;
            set { if (combo != null) combo.DropDownStyle = value == RadDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }
    }

    public class RadListElement : LightVisualElement
    {
        /// <summary>The list sizes its own entries; the setting is kept.</summary>
        public bool AutoSizeItems { get; set; }
        public bool KeyboardSearchEnabled { get; set; } = true;
        public int ItemHeight { get; set; } = 18;
        public event EventHandler<CreatingVisualListItemEventArgs> CreatingVisualItem;
        public ListDataLayer DataLayer { get; } = new ListDataLayer();
    }

    /// <summary>The data of a list: refreshing it applies the list's filter to its entries again.</summary>
    public class ListDataLayer
    {
        internal Action Refreshing;
        public void Refresh() => Refreshing?.Invoke();
    }

    /// <summary>The editable part of a drop-down list: its key presses and text are the ComboBox's.</summary>
    public class RadDropDownTextBoxElement : RadTextBoxElement
    {
        readonly ComboBox combo;
        internal RadDropDownTextBoxElement(ComboBox combo) { this.combo = combo; }
        public event KeyPressEventHandler KeyPress { add { if (combo != null) combo.KeyPress += value; } remove { if (combo != null) combo.KeyPress -= value; } }
        public event KeyEventHandler KeyUp { add { if (combo != null) combo.KeyUp += value; } remove { if (combo != null) combo.KeyUp -= value; } }
    }

    public enum SizingMode { None, RightBottom, UpDown, UpDownAndRightBottom }

    /// <summary>A list box: a ListBox whose entries are RadListDataItems.</summary>
    public partial class RadListControl : ListBox, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public RadListControl()
        {
            Items = new RadListDataItemCollection(this);
        }
        public new event PositionChangedEventHandler SelectedIndexChanged;
        public new RadListDataItemCollection Items { get; }
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
        public new RadListDataItem SelectedItem { get => base.SelectedItem as RadListDataItem; set => base.SelectedItem = value; }
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            OnSelectedIndexChanged(this, SelectedIndex);
        }
        protected virtual void OnSelectedIndexChanged(object sender, int newIndex) => SelectedIndexChanged?.Invoke(this, new PositionChangedEventArgs(newIndex));
    }
}
