// Stands in for the commercial WinForms control suite Telerik.WinControls: filtering and scrolling of lists, the
// drop-down list's element settings, the menu's selection and mouse hook, and the command bar's customize menu and
// orientation, built on ListBox, ComboBox, MenuStrip and the command bar's panels.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI.Data;

namespace Telerik.WinControls.UI
{
    public partial class RadListDataItemCollection
    {
        Predicate<RadListDataItem> filter;
        /// <summary>Entries that fail the filter stay in the collection but are not shown.</summary>
        internal Predicate<RadListDataItem> Filter { get => filter; set { filter = value; Refill(); } }
        internal void Refresh() => Refill();
        /// <summary>Adds an entry for each value: the value's text shown, the value kept as the entry's Value.</summary>
        public void AddRange<T>(System.Collections.Generic.IEnumerable<T> values) { foreach (var v in values) Add(new RadListDataItem(Convert.ToString(v), v)); }
        /// <summary>The first entry, or null when there is none.</summary>
        public RadListDataItem First => Count > 0 ? this[0] : null;
        void Refill()
        {
            if (target == null) return;
            target.Clear();
            foreach (var i in this) if (filter == null || filter(i)) target.Add(i);
        }
    }

    public partial class RadListControl : IElementHitTest
    {
        public Predicate<RadListDataItem> Filter { get => Items.Filter; set => Items.Filter = value; }
        public ComponentThemableElementTree ElementTree => ComponentThemableElementTree.For(this);
        public void ScrollToItem(RadListDataItem item)
        {
            int index = base.Items.IndexOf(item);
            if (index >= 0) TopIndex = index;
        }
        RadElement IElementHitTest.ElementAt(Point point)
        {
            int index = IndexFromPoint(point);
            return index < 0 || index >= base.Items.Count ? null : new RadListVisualItem { Data = base.Items[index] as RadListDataItem };
        }
    }

    public partial class RadDropDownList
    {
        public int DefaultItemsCountInDropDown { get => MaxDropDownItems; set => MaxDropDownItems = Math.Max(1, value); }
    }

    public partial class RadDropDownListElement
    {
        public event PositionChangedEventHandler SelectedIndexChanged;
        /// <summary>The ComboBox sizes its own entries; the setting is kept.</summary>
        public bool AutoSizeItems { get; set; }
        /// <summary>The ComboBox's list opens without animation; the setting is kept.</summary>
        public bool DropDownAnimationEnabled { get; set; }
        Predicate<RadListDataItem> filter;
        public Predicate<RadListDataItem> Filter
        {
            get => filter;
            set { filter = value; if (combo is RadDropDownList list) list.Items.Filter = value; }
        }
    }

    public partial class RadMenu : IElementHitTest
    {
        public ComponentThemableElementTree ElementTree => ComponentThemableElementTree.For(this);
        /// <summary>When false, the menu leaves the keys (Alt, arrows, mnemonics) to the form.</summary>
        public bool ProcessKeyboard { get; set; } = true;
        /// <summary>The item of the menu that is highlighted, or null.</summary>
        public RadItem GetSelectedItem() => base.Items.Cast<ToolStripItem>().FirstOrDefault(i => i.Selected)?.Tag as RadItem;
        /// <summary>The item of a menu that is being worked on (highlighted or open), or null.</summary>
        protected static RadMenuItemBase GetCurrentProcessedItem(RadMenu menu) =>
            menu.base_Items().FirstOrDefault(i => i.Selected || (i is ToolStripDropDownItem d && d.DropDown.Visible))?.Tag as RadMenuItemBase;
        System.Collections.Generic.IEnumerable<ToolStripItem> base_Items() => base.Items.Cast<ToolStripItem>();
        /// <summary>Sees each mouse message of the menu before the menu handles it.</summary>
        protected virtual void PreprocessMouseEvent(ref Message msg) { }
        protected override void WndProc(ref Message m)
        {
            if (m.Msg >= 0x0200 && m.Msg <= 0x020E) PreprocessMouseEvent(ref m);
            base.WndProc(ref m);
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) => ProcessKeyboard && base.ProcessCmdKey(ref msg, keyData);
        protected override bool ProcessDialogKey(Keys keyData) => ProcessKeyboard && base.ProcessDialogKey(keyData);
        RadElement IElementHitTest.ElementAt(Point point) => GetItemAt(point)?.Tag as RadElement;
    }

    public partial class RadCommandBar
    {
        RadContextMenu customizeContextMenu;
        /// <summary>The menu shown on a right click over the bar.</summary>
        public RadContextMenu CustomizeContextMenu
        {
            get
            {
                if (customizeContextMenu == null)
                {
                    customizeContextMenu = new RadContextMenu();
                    ContextMenuStrip = customizeContextMenu.DropDown;
                    foreach (var row in Rows) row.Panel.ContextMenuStrip = ContextMenuStrip;
                }
                return customizeContextMenu;
            }
        }
        protected bool IsDesignMode => DesignMode;
        public void BeginInit() => SuspendLayout();
        public void EndInit() => ResumeLayout();
        /// <summary>Horizontal: rows stacked top to bottom, strips left to right; vertical: the other way round.</summary>
        public Orientation Orientation
        {
            get => CommandBarElement.Orientation;
            set
            {
                CommandBarElement.Orientation = value;
                foreach (var row in Rows) ApplyOrientation(row);
            }
        }
        void ApplyOrientation(CommandBarRowElement row)
        {
            bool vertical = CommandBarElement.Orientation == Orientation.Vertical;
            row.Panel.Dock = vertical ? DockStyle.Left : DockStyle.Top;
            row.Panel.FlowDirection = vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight;
            foreach (var strip in row.Strips) strip.Strip.LayoutStyle = vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
        }
    }

    public partial class CommandBarSplitButton
    {
        RadDropDownMenu dropDownMenu;
        /// <summary>The menu that drops down from the arrow: the split button's own drop-down.</summary>
        public RadDropDownMenu DropDownMenu => dropDownMenu ?? (dropDownMenu = new RadDropDownMenu(((ToolStripDropDownItem)HostItem).DropDown, Items));
        /// <summary>The arrow part of the button.</summary>
        protected RadCommandBarVisualElement arrowButton = new RadCommandBarVisualElement();
    }
}

namespace Telerik.WinControls.UI
{
    public partial class RadListDataItem
    {
        /// <summary>The alignment of the entry's text (the WinForms list draws its entries left-aligned).</summary>
        public System.Drawing.ContentAlignment TextAlignment { get; set; } = System.Drawing.ContentAlignment.MiddleLeft;
    }

    public partial class RadScrollablePanelContainer
    {
        /// <summary>Raised when the container scrolls or its size changes, so that outside scroll bars can follow.</summary>
        public event ScrollbarSynchronizationNeededEventHandler ScrollBarSynchronizationNeeded;
        protected override void OnScroll(ScrollEventArgs se) { base.OnScroll(se); ScrollBarSynchronizationNeeded?.Invoke(this, EventArgs.Empty); }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); ScrollBarSynchronizationNeeded?.Invoke(this, EventArgs.Empty); }
    }
}

namespace Telerik.WinControls.UI
{
    public partial class RadDropDownList
    {
        /// <summary>Lets the screen change how each entry of the list is shown; with a handler the list draws its entries itself.</summary>
        public event VisualListItemFormattingEventHandler VisualListItemFormatting
        {
            add { visualListItemFormatting += value; DrawMode = DrawMode.OwnerDrawFixed; }
            remove { visualListItemFormatting -= value; }
        }
        VisualListItemFormattingEventHandler visualListItemFormatting;
        ImageList imageList;
        /// <summary>The images the screen gives its entries; with images the list draws its entries (text and Image) itself.</summary>
        public ImageList ImageList { get => imageList; set { imageList = value; if (value != null) DrawMode = DrawMode.OwnerDrawFixed; } }
        public bool ShowImageInEditorArea { get; set; } = true;
        public RadListElement ListElement => DropDownListElement.ListElement;
        public bool IsLoaded => Created;
        /// <summary>The ComboBox's list opens without animation; the setting is kept.</summary>
        public bool DropDownAnimationEnabled { get; set; }
        /// <summary>When set, the list is made as wide as its widest entry as it opens.</summary>
        public bool AutoSizeDropDownWidth { get; set; }
        /// <summary>The member of the entries that typing completes against (the entries' text when empty).</summary>
        public string AutoCompleteDisplayMember { get; set; } = "";

        void SizeDropDownToEntries()
        {
            if (AutoSizeDropDownWidth && base.Items.Count > 0)
                using (var g = CreateGraphics())
                    DropDownWidth = Math.Max(Width, base.Items.Cast<object>().Max(i => (int)g.MeasureString(GetItemText(i), Font).Width) + SystemInformation.VerticalScrollBarWidth + 4);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= base.Items.Count) return;
            var data = base.Items[e.Index] as RadListDataItem;
            var visual = new RadListVisualItem { Data = data, Text = data?.Text ?? GetItemText(base.Items[e.Index]), Image = data?.Image, ForeColor = data != null && data.ForeColor != Color.Empty ? data.ForeColor : e.ForeColor, Font = data?.Font ?? e.Font };
            visualListItemFormatting?.Invoke(this, new VisualItemFormattingEventArgs(visual));
            int x = e.Bounds.Left + 2;
            bool editArea = (e.State & DrawItemState.ComboBoxEdit) != 0;
            if (visual.Image != null && (!editArea || ShowImageInEditorArea))
            {
                e.Graphics.DrawImage(visual.Image, x, e.Bounds.Top + (e.Bounds.Height - visual.Image.Height) / 2, visual.Image.Width, visual.Image.Height);
                x += visual.Image.Width + 2;
            }
            var color = (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : visual.ForeColor;
            TextRenderer.DrawText(e.Graphics, visual.Text, visual.Font ?? e.Font, new Rectangle(x, e.Bounds.Top, e.Bounds.Right - x, e.Bounds.Height), color, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix);
            e.DrawFocusRectangle();
        }
    }

    /// <summary>The designer brackets its settings with BeginInit/EndInit: the stand-in applies each setting at once.</summary>
    public partial class RadCommandBar : System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }

    /// <summary>The designer brackets its settings with BeginInit/EndInit: the stand-in applies each setting at once.</summary>
    public partial class RadDropDownList : System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}
