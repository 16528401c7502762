// Stands in for the commercial WinForms control suite Telerik.WinControls: the command bar (rows of strips of
// buttons), built on a Panel of ToolStrips whose items are ToolStripButtons, labels, combo boxes and hosts.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI.Data;

namespace Telerik.WinControls.UI
{
    /// <summary>The bar: a Panel that stacks one row of ToolStrips per CommandBarRowElement.</summary>
    public partial class RadCommandBar : Panel
    {
        public RadCommandBar()
        {
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            CommandBarElement = new RadCommandBarElement();
            Rows.Inserted = (i, row) => { Controls.Add(row.Panel); Controls.SetChildIndex(row.Panel, 0); row.Panel.ContextMenuStrip = ContextMenuStrip; ApplyOrientation(row); };
            Rows.Removed = row => Controls.Remove(row.Panel);
        }
        public RadCommandBarElement CommandBarElement { get; }
        /// <summary>Raised before a strip floats off the bar (cancellable); the stand-in floats no strip, so it is never raised.</summary>
        public event System.ComponentModel.CancelEventHandler FloatingStripCreating { add { } remove { } }
        public RadCommandBarLinesElementCollection Rows => CommandBarElement.Rows;
        public ImageList ImageList { get; set; }
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
        public RadElement GetChildAt(int index) => index == 0 ? CommandBarElement : null;
        /// <summary>Whether an element may take the focus from the form (the suite's command bar keeps it for itself): no element asks here.</summary>
        protected virtual bool ProcessFocusRequested(RadElement element) => false;
    }

    public class RadCommandBarLinesElementCollection : NotifyingCollection<CommandBarRowElement> { }

    public class RadCommandBarElement : LightVisualElement
    {
        public RadCommandBarLinesElementCollection Rows { get; } = new RadCommandBarLinesElementCollection();
        public Orientation Orientation { get; set; }

        /// <summary>Writes the layout: each row's strips (name, shown or not) and each strip's items (name, place, shown or not).</summary>
        public void SaveLayout(System.Xml.XmlWriter writer)
        {
            new System.Xml.Linq.XElement("RadCommandBarElement",
                System.Linq.Enumerable.Select(Rows, row => new System.Xml.Linq.XElement("CommandBarRowElement",
                    System.Linq.Enumerable.Select(row.Strips, strip => new System.Xml.Linq.XElement("CommandBarStripElement",
                        new System.Xml.Linq.XAttribute("Name", strip.Name ?? ""),
                        new System.Xml.Linq.XAttribute("VisibleInCommandBar", strip.VisibleInCommandBar),
                        System.Linq.Enumerable.Select(strip.Items, (item, i) => new System.Xml.Linq.XElement("RadCommandBarBaseItem",
                            new System.Xml.Linq.XAttribute("Name", item.Name ?? ""),
                            new System.Xml.Linq.XAttribute("Index", i),
                            new System.Xml.Linq.XAttribute("VisibleInStrip", item.VisibleInStrip)))))))).WriteTo(writer);
        }

        /// <summary>
        /// Puts the strips named in the layout into the rows written there, in that order, and orders and shows
        /// their items as written; strips and items the layout does not name stay where they are.
        /// </summary>
        public void LoadLayout(System.Xml.XmlReader reader)
        {
            var root = System.Xml.Linq.XElement.Load(reader);
            var strips = new System.Collections.Generic.List<CommandBarStripElement>();
            foreach (var row in Rows) strips.AddRange(row.Strips);
            int r = 0;
            foreach (var rowXml in root.Elements("CommandBarRowElement"))
            {
                while (Rows.Count <= r) Rows.Add(new CommandBarRowElement());
                int s = 0;
                foreach (var stripXml in rowXml.Elements("CommandBarStripElement"))
                {
                    var strip = strips.Find(x => x.Name == (string)stripXml.Attribute("Name"));
                    if (strip == null) continue;
                    foreach (var row in Rows) if (row.Strips.Contains(strip)) { row.Strips.Remove(strip); break; }
                    Rows[r].Strips.Insert(Math.Min(s++, Rows[r].Strips.Count), strip);
                    strip.VisibleInCommandBar = (bool?)stripXml.Attribute("VisibleInCommandBar") ?? true;
                    int i = 0;
                    foreach (var itemXml in stripXml.Elements("RadCommandBarBaseItem"))
                    {
                        RadCommandBarBaseItem item = null;
                        foreach (var x in strip.Items) if (x.Name == (string)itemXml.Attribute("Name")) { item = x; break; }
                        if (item == null) continue;
                        strip.Items.Remove(item);
                        strip.Items.Insert(Math.Min(i++, strip.Items.Count), item);
                        item.VisibleInStrip = (bool?)itemXml.Attribute("VisibleInStrip") ?? true;
                    }
                }
                r++;
            }
        }
    }

    /// <summary>A row of strips: a FlowLayoutPanel.</summary>
    public class CommandBarRowElement : RadItem
    {
        internal readonly FlowLayoutPanel Panel = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Top, WrapContents = false, Margin = Padding.Empty };
        public CommandBarRowElement()
        {
            Strips.Inserted = (i, s) => { Panel.Controls.Add(s.Strip); Panel.Controls.SetChildIndex(s.Strip, i); };
            Strips.Removed = s => Panel.Controls.Remove(s.Strip);
        }
        public NotifyingCollection<CommandBarStripElement> Strips { get; } = new NotifyingCollection<CommandBarStripElement>();
        public BorderBoxStyle BorderBoxStyle { get; set; }
        public bool DrawBorder { get; set; }
        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == VisibilityProperty) Panel.Visible = Visibility == ElementVisibility.Visible;
        }
    }

    /// <summary>A strip of items: a ToolStrip; children are the grip (0), the items (1) and the overflow button (2).</summary>
    public class CommandBarStripElement : LightVisualElement
    {
        internal readonly ToolStrip Strip = new ToolStrip { Dock = DockStyle.None, GripStyle = ToolStripGripStyle.Visible };
        public CommandBarStripElement()
        {
            Items = new RadCommandBarBaseItemCollection(Strip.Items);
            Grip = new RadCommandBarGrip(Strip);
            OverflowButton = new RadCommandBarOverflowButton(Strip);
            Children.Add(Grip);
            Children.Add(new StackLayoutElement());
            Children.Add(OverflowButton);
        }
        public RadCommandBarBaseItemCollection Items { get; }
        public bool Contains(RadCommandBarBaseItem item) => Items.Contains(item);
        public RadCommandBarGrip Grip { get; }
        public RadCommandBarOverflowButton OverflowButton { get; }
        public event EventHandler VisibleInCommandBarChanged;
        public event CancelEventHandler VisibleInCommandBarChanging;
        public event EventHandler OverflowMenuOpened;
        public event EventHandler OverflowMenuOpening;
        public event EventHandler ItemOverflowed;
        public event EventHandler ItemOutOfOverflow;
        /// <summary>Brings overflowed items back to the strip: the ToolStrip keeps them in its Items all along, so a layout is all it takes.</summary>
        public void Underflow() => Strip.PerformLayout();
        public event EventHandler Overflow;
        public event CancelEventHandler LineChanging;
        public event EventHandler LineChanged;
        public bool VisibleInCommandBar
        {
            get => Visibility == ElementVisibility.Visible;
            set
            {
                if (value == VisibleInCommandBar) return;
                var changing = new CancelEventArgs();
                VisibleInCommandBarChanging?.Invoke(this, changing);
                if (changing.Cancel) return;
                Visibility = value ? ElementVisibility.Visible : ElementVisibility.Collapsed;
                VisibleInCommandBarChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public float GradientAngle { get; set; }
        public RadFitToSizeMode FitToSizeMode { get; set; }
        public BorderBoxStyle BorderBoxStyle { get; set; }
        public ControlBindingsCollection DataBindings { get; } = new ControlBindingsCollection(null);
        /// <summary>Holds the strip's layout until the returned object is disposed.</summary>
        public IDisposable BeginAddRemoveItems() { Strip.SuspendLayout(); return new AddRemoveItems(Strip); }
        sealed class AddRemoveItems : IDisposable
        {
            readonly ToolStrip strip;
            public AddRemoveItems(ToolStrip strip) { this.strip = strip; }
            public void Dispose() => strip.ResumeLayout();
        }
        public string DisplayName { get; set; }
        public PointF DesiredLocation { get; set; }
        public bool EnableDragging { get; set; }
        public bool EnableFloating { get; set; }
        public override string Text { get => base.Text; set { base.Text = value; Strip.Text = value; } }
        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == VisibilityProperty) Strip.Visible = Visibility == ElementVisibility.Visible;
            else if (e.Property == EnabledProperty) Strip.Enabled = Enabled;
        }
    }

    public enum RadFitToSizeMode { FitToParentContent, FitToParentPadding, FitToParentBounds }

    public class StackLayoutElement : LightVisualElement
    {
        public Orientation Orientation { get; set; }
    }

    public class RadCommandBarGrip : RadCommandBarVisualElement
    {
        readonly ToolStrip strip;
        internal RadCommandBarGrip(ToolStrip strip) { this.strip = strip; }
        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == VisibilityProperty) strip.GripStyle = Visibility == ElementVisibility.Visible ? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden;
        }
    }

    public class RadCommandBarOverflowButton : RadCommandBarVisualElement
    {
        readonly ToolStrip strip;
        internal RadCommandBarOverflowButton(ToolStrip strip) { this.strip = strip; DropDownMenu = new RadDropDownMenu(); AddRemoveButtonsMenuItem = new RadMenuItem(); }
        /// <summary>The strip's items that did not fit, shown by the WinForms overflow button.</summary>
        RadCommandBarOverflowPanel overflowPanel;
        /// <summary>The panel of the overflow drop-down, which holds the items that do not fit the strip.</summary>
        public RadCommandBarOverflowPanel OverflowPanel => overflowPanel ?? (overflowPanel = new RadCommandBarOverflowPanel(strip.OverflowButton.DropDown));
        public RadDropDownMenu DropDownMenu { get; }
        public RadMenuItem AddRemoveButtonsMenuItem { get; }
        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == VisibilityProperty) strip.CanOverflow = Visibility == ElementVisibility.Visible;
        }
    }

    public class RadCommandBarVisualElement : LightVisualElement
    {
        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == DrawTextProperty && HostItem != null) HostItem.DisplayStyle = DrawText ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
            else if (e.Property == ImageProperty && HostItem != null) HostItem.Image = Image;
        }
    }

    /// <summary>Base of the items of a strip.</summary>
    public class RadCommandBarBaseItem : RadCommandBarVisualElement
    {
        int imageIndex = -1;
        string imageKey;
        public event EventHandler VisibleInStripChanged;
        public bool VisibleInOverflowMenu { get; set; } = true;
        public virtual bool VisibleInStrip
        {
            get => Visibility == ElementVisibility.Visible;
            set { if (value == VisibleInStrip) return; Visibility = value ? ElementVisibility.Visible : ElementVisibility.Collapsed; VisibleInStripChanged?.Invoke(this, EventArgs.Empty); }
        }
        public override int ImageIndex { get => imageIndex; set { imageIndex = value; if (HostItem != null) HostItem.ImageIndex = value; } }
        public virtual string ImageKey { get => imageKey; set { imageKey = value; if (HostItem != null) HostItem.ImageKey = value; } }
        public virtual new ContentAlignment ImageAlignment { get => base.ImageAlignment; set { base.ImageAlignment = value; if (HostItem != null) HostItem.ImageAlign = value; } }
        public virtual new ContentAlignment TextAlignment { get => base.TextAlignment; set { base.TextAlignment = value; if (HostItem != null) HostItem.TextAlign = value; } }
        protected virtual void LoadCore() { }
        public string DisplayName { get; set; }
        public Orientation Orientation { get; set; }
        public override string ToolTipText { get => base.ToolTipText; set { base.ToolTipText = value; if (HostItem != null) HostItem.AutoToolTip = string.IsNullOrEmpty(value); } }
    }

    public class RadCommandBarBaseItemCollection : RadItemCollectionBase<RadCommandBarBaseItem>
    {
        public RadCommandBarBaseItemCollection() { }
        internal RadCommandBarBaseItemCollection(ToolStripItemCollection target) : base(target) { }
    }

    public class CommandBarButton : RadCommandBarBaseItem
    {
        public CommandBarButton() { HostItem = new ToolStripButton(); }
        public Color ImageTransparentColor { get => HostItem.ImageTransparentColor; set => HostItem.ImageTransparentColor = value; }
    }

    public class CommandBarToggleButton : CommandBarButton
    {
        ToolStripButton Button => (ToolStripButton)HostItem;
        public CommandBarToggleButton()
        {
            Button.CheckOnClick = true;
            Button.CheckStateChanged += (s, e) => OnToggleStateChanged(new StateChangedEventArgs(ToggleState));
        }
        public event StateChangedEventHandler ToggleStateChanged;
        public event StateChangingEventHandler ToggleStateChanging;
        public ToggleState ToggleState
        {
            get => Button.Checked ? ToggleState.On : ToggleState.Off;
            set
            {
                if (value == ToggleState) return;
                var changing = new StateChangingEventArgs(ToggleState, value, false);
                ToggleStateChanging?.Invoke(this, changing);
                if (!changing.Cancel) Button.Checked = value == ToggleState.On;
            }
        }
        public bool IsChecked { get => Button.Checked; set => ToggleState = value ? ToggleState.On : ToggleState.Off; }
        public bool ToggleOnClick { get => Button.CheckOnClick; set => Button.CheckOnClick = value; }
        protected virtual void OnToggleStateChanged(StateChangedEventArgs e) => ToggleStateChanged?.Invoke(this, e);
    }

    public class CommandBarSeparator : RadCommandBarBaseItem
    {
        public CommandBarSeparator() { HostItem = new ToolStripSeparator(); }
        public float Thickness { get; set; }
    }

    public class CommandBarLabel : RadCommandBarBaseItem
    {
        public CommandBarLabel() { HostItem = new ToolStripLabel(); }
    }

    /// <summary>A button with a drop-down of menu items.</summary>
    public class CommandBarDropDownButton : RadCommandBarBaseItem
    {
        readonly ToolStripDropDownItem button;
        public CommandBarDropDownButton() : this(new ToolStripDropDownButton()) { }
        internal CommandBarDropDownButton(ToolStripDropDownItem button) { this.button = button; HostItem = button; Items = new RadItemOwnerCollection(button.DropDownItems); }
        public RadItemOwnerCollection Items { get; }
        public Color ImageTransparentColor { get => button.ImageTransparentColor; set => button.ImageTransparentColor = value; }
        public void ShowDropdown() => button.ShowDropDown();
    }

    public partial class CommandBarSplitButton : CommandBarDropDownButton
    {
        public CommandBarSplitButton() : base(new ToolStripSplitButton()) { }
        protected virtual void PerformDispose(bool disposing) => Dispose();
        public RadItem DefaultItem { get; set; }
    }

    /// <summary>A drop-down list in a strip: a ToolStripComboBox.</summary>
    public class CommandBarDropDownList : RadCommandBarBaseItem
    {
        readonly ToolStripComboBox combo = new ToolStripComboBox();
        public CommandBarDropDownList()
        {
            HostItem = combo;
            Items = new RadListDataItemCollection(combo.ComboBox);
            combo.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, new PositionChangedEventArgs(combo.SelectedIndex));
        }
        public event PositionChangedEventHandler SelectedIndexChanged;
        public RadListDataItemCollection Items { get; }
        public event KeyPressEventHandler KeyPress { add => combo.KeyPress += value; remove => combo.KeyPress -= value; }
        public RadDropDownListElement DropDownListElement => dropDownListElement ?? (dropDownListElement = new RadDropDownListElement(combo.ComboBox));
        RadDropDownListElement dropDownListElement;
        public string SelectedText { get => combo.SelectedText; set => combo.SelectedText = value; }
        public int MaxDropDownItems { get => combo.MaxDropDownItems; set => combo.MaxDropDownItems = value; }
        public bool DropDownAnimationEnabled { get; set; }
        public int SelectedIndex { get => combo.SelectedIndex; set => combo.SelectedIndex = value; }
        public RadListDataItem SelectedItem { get => combo.SelectedItem as RadListDataItem; set => combo.SelectedItem = value; }
        public RadDropDownStyle DropDownStyle { get => combo.DropDownStyle == ComboBoxStyle.DropDownList ? RadDropDownStyle.DropDownList : RadDropDownStyle.DropDown; set => combo.DropDownStyle = value == RadDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        public int DropDownWidth { get => combo.DropDownWidth; set => combo.DropDownWidth = value; }
    }

    /// <summary>Shows any WinForms control in a strip: a ToolStripControlHost.</summary>
    public class CommandBarHostItem : RadCommandBarBaseItem
    {
        public CommandBarHostItem() { }
        public CommandBarHostItem(Control control) { HostedControl = control; }
        public CommandBarHostItem(RadElement element) { HostedItem = element; }
        RadElement hostedItem;
        /// <summary>An element shown in the strip; a RadItem is shown through its own WinForms item.</summary>
        public RadElement HostedItem
        {
            get => hostedItem;
            set
            {
                if (hostedItem != null) Children.Remove(hostedItem);
                hostedItem = value;
                if (value == null) return;
                Children.Add(value);
                if (value is RadItem item && item.HostItem != null) HostItem = item.HostItem;
            }
        }
        Control hosted;
        public Control HostedControl
        {
            get => hosted;
            set { hosted = value; HostItem = value == null ? null : new ToolStripControlHost(value); if (HostItem != null && !defaultSize.IsEmpty) HostItem.Size = defaultSize; }
        }
        Size defaultSize;
        /// <summary>The size the hosted control is shown at.</summary>
        public Size DefaultSize { get => defaultSize; set { defaultSize = value; if (HostItem != null) HostItem.Size = value; } }
    }
}
