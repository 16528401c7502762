// Stands in for the commercial WinForms control suite Telerik.WinControls: the element classes behind the
// controls (track bar, list, tree, grid, text box and popup parts), event arguments and namespaces that the
// parts' own controls derive from or name. Elements keep their values; the WinForms controls draw.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Data;

namespace Telerik.WinControls
{
    public enum BorderBoxStyle { SingleBorder, FourBorders, OuterInnerBorders }

    public class RadElementTree : ComponentThemableElementTree
    {
        public RadElementTree(Control control) : base(control) { }
    }

    public enum RelativeSplitPosition { None, Left, Top, Right, Bottom }

    public class ItemSelectedEventArgs : EventArgs
    {
        public ItemSelectedEventArgs(RadItem item) { Item = item; }
        public RadItem Item { get; }
    }

    public class ChildrenChangedEventArgs : EventArgs
    {
        public ChildrenChangedEventArgs(RadElement child, ItemsChangeOperation operation) { Child = child; ChangeOperation = operation; }
        public RadElement Child { get; }
        public ItemsChangeOperation ChangeOperation { get; }
    }
    public enum ItemsChangeOperation { Inserted, Removed, Set, Cleared, Sorted }

    public class RadDragDropService
    {
        public event EventHandler<RadDragOverEventArgs> PreviewDragOver;
        public event EventHandler<RadDropEventArgs> PreviewDragDrop;
        public event EventHandler<PreviewDragStartEventArgs> PreviewDragStart;
        protected virtual void OnPreviewDragOver(RadDragOverEventArgs e) => PreviewDragOver?.Invoke(this, e);
        protected virtual void OnPreviewDragDrop(RadDropEventArgs e) => PreviewDragDrop?.Invoke(this, e);
        protected virtual void OnPreviewDragStart(PreviewDragStartEventArgs e) => PreviewDragStart?.Invoke(this, e);
    }

    public class RadDragOverEventArgs : CancelEventArgs
    {
        public RadDragOverEventArgs(object dragInstance, object hitTarget) { DragInstance = dragInstance; HitTarget = hitTarget; }
        public object DragInstance { get; }
        public object HitTarget { get; }
        public bool CanDrop { get; set; }
    }
    public class RadDropEventArgs : CancelEventArgs
    {
        public RadDropEventArgs(object dragInstance, object hitTarget, Point dropLocation) { DragInstance = dragInstance; HitTarget = hitTarget; DropLocation = dropLocation; }
        public object DragInstance { get; }
        public object HitTarget { get; }
        public Point DropLocation { get; }
        public bool Handled { get; set; }
    }
    public class PreviewDragStartEventArgs : CancelEventArgs
    {
        public PreviewDragStartEventArgs(object dragInstance) { DragInstance = dragInstance; }
        public object DragInstance { get; }
        public bool CanStart { get; set; } = true;
    }
}

namespace Telerik.WinControls.Primitives
{
    public class BasePrimitive : RadItem { }
    public class BorderPrimitive : BasePrimitive
    {
        public BorderBoxStyle BoxStyle { get; set; }
        public float Width { get; set; } = 1;
        public float LeftWidth { get; set; } = 1;
        public float TopWidth { get; set; } = 1;
        public float RightWidth { get; set; } = 1;
        public float BottomWidth { get; set; } = 1;
        public bool ShouldPaint { get; set; } = true;
        public GradientStyles GradientStyle { get; set; }
    }
    public class FillPrimitive : BasePrimitive
    {
        public Color BackColor2 { get; set; }
        public GradientStyles GradientStyle { get; set; }
        public int NumberOfColors { get; set; } = 1;
    }
    public class TextPrimitive : BasePrimitive
    {
        public bool UseMnemonic { get; set; } = true;
    }
    public class ImagePrimitive : BasePrimitive { }
}

namespace Telerik.WinControls.Paint
{
    public interface IGraphics
    {
        object UnderlayGraphics { get; }
    }

    /// <summary>Draws on a System.Drawing.Graphics.</summary>
    public class RadGdiGraphics : IGraphics, IDisposable
    {
        object IGraphics.UnderlayGraphics => Graphics;
        public RadGdiGraphics(Graphics graphics) { Graphics = graphics; }
        public Graphics Graphics { get; }
        /// <summary>Fills the rectangle with the colours blended at their offsets, along the angle.</summary>
        public void FillGradientRectangle(Rectangle rectangle, Color[] colorStops, float[] colorOffsets, GradientStyles style, float angle, float gradientPercentage, float gradientPercentage2)
        {
            if (rectangle.Width <= 0 || rectangle.Height <= 0 || colorStops.Length == 0) return;
            if (colorStops.Length == 1 || style == GradientStyles.Solid) { using (var b = new SolidBrush(colorStops[0])) Graphics.FillRectangle(b, rectangle); return; }
            using (var b = new System.Drawing.Drawing2D.LinearGradientBrush(rectangle, colorStops[0], colorStops[colorStops.Length - 1], angle))
            {
                b.InterpolationColors = new System.Drawing.Drawing2D.ColorBlend { Colors = colorStops, Positions = colorOffsets };
                Graphics.FillRectangle(b, rectangle);
            }
        }
        public void Dispose() { }
    }
}

namespace Telerik.WinControls.CodedUI
{
    /// <summary>The accessible object of a control (WinForms' own).</summary>
    public class RadControlAccessibleObject : Control.ControlAccessibleObject
    {
        public RadControlAccessibleObject(Control owner, string name) : base(owner) { this.name = name; }
        readonly string name;
        public override string Name { get => name ?? base.Name; set => base.Name = value; }
        /// <summary>The control or element the accessible object speaks for.</summary>
        public virtual object OwnerElement => Owner;
    }
}

namespace Telerik.WinControls.Layout
{
    /// <summary>Lays its children out in rows, wrapping at MaxSize's width.</summary>
    public class WrapLayoutPanel : Telerik.WinControls.Layouts.LayoutPanel
    {
        public Orientation Orientation { get; set; }
    }
}

namespace Telerik.WinControls.Layouts
{
    public class LayoutPanel : RadElement { }
    public class StackLayoutPanel : LayoutPanel
    {
        public Orientation Orientation { get; set; }
        public bool EqualChildrenWidth { get; set; }
        public bool EqualChildrenHeight { get; set; }
    }
    public class DockLayoutPanel : LayoutPanel
    {
        public bool LastChildFill { get; set; } = true;
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<RadElement, object> docks = new System.Runtime.CompilerServices.ConditionalWeakTable<RadElement, object>();
        public static void SetDock(RadElement element, Dock dock) { docks.Remove(element); docks.Add(element, dock); }
        public static Dock GetDock(RadElement element) => docks.TryGetValue(element, out var d) ? (Dock)d : Dock.Left;
    }
    public enum Dock { Left, Top, Right, Bottom }
}

namespace Telerik.WinControls.UI
{
    public class RadTextBoxItem : RadItem
    {
        readonly TextBox box;
        public RadTextBoxItem() : this(new TextBox()) { }
        internal RadTextBoxItem(TextBox box) { this.box = box; }
        public TextBox HostedControl => box;
        public TextBox TextBoxControl => box;
        public override string Text { get => box.Text; set => box.Text = value; }
        public int SelectionStart { get => box.SelectionStart; set => box.SelectionStart = value; }
        public int SelectionLength { get => box.SelectionLength; set => box.SelectionLength = value; }
        public string SelectedText { get => box.SelectedText; set => box.SelectedText = value; }
        public void SelectAll() => box.SelectAll();
        public void Select(int start, int length) => box.Select(start, length);
        public void Cut() => box.Cut();
        public void Copy() => box.Copy();
        public void Paste() => box.Paste();
    }

    public class RadTextBoxElement : LightVisualElement
    {
        public RadTextBoxElement() : this(new TextBox()) { }
        internal RadTextBoxElement(TextBox box) { TextBoxItem = new RadTextBoxItem(box); }
        public RadTextBoxItem TextBoxItem { get; }
        public bool ShowBorder { get; set; } = true;
        public Primitives.BorderPrimitive Border { get; } = new Primitives.BorderPrimitive();
        public Primitives.FillPrimitive Fill { get; } = new Primitives.FillPrimitive();
        public override string Text { get => TextBoxItem.Text; set => TextBoxItem.Text = value; }
    }

    public class RadTextBoxControlElement : LightVisualElement
    {
        public event KeyPressEventHandler KeyPress;
        protected virtual void OnKeyPress(KeyPressEventArgs e) => KeyPress?.Invoke(this, e);
        protected virtual void ArrangeCore(RectangleF finalRect) => Arrange(finalRect);
        public Primitives.BorderPrimitive Border { get; } = new Primitives.BorderPrimitive();
        public HorizontalAlignment TextAlign { get; set; }
        public bool Multiline { get; set; }
        public bool AcceptsReturn { get; set; }
        public bool AcceptsTab { get; set; }
    }

    public class BaseTextBoxEditorElement : RadTextBoxElement { }
    public class RadTextBoxEditorElement : BaseTextBoxEditorElement { }
    public class PopupEditorBaseElement : LightVisualElement
    {
        public event RadPopupClosedEventHandler PopupClosed;
        public event EventHandler PopupOpened;
        protected virtual void OnPopupClosed(RadPopupClosedEventArgs e) => PopupClosed?.Invoke(this, e);
        protected virtual void OnPopupOpened(EventArgs e) => PopupOpened?.Invoke(this, e);
    }

    public class RadCheckmark : LightVisualElement
    {
        public ToggleState CheckState { get; set; }
    }

    public class RadCheckBoxElement : RadButtonElement
    {
        public ToggleState ToggleState { get; set; }
        public RadCheckmark CheckMarkPrimitive { get; } = new RadCheckmark();
    }

    public class RadDropDownButtonElement : RadButtonElement
    {
        public RadItemOwnerCollection Items { get; } = new RadItemOwnerCollection();
    }

    public class RadRepeatButtonElement : RadButtonElement
    {
        public Primitives.BorderPrimitive BorderElement { get; } = new Primitives.BorderPrimitive();
        public Primitives.FillPrimitive ButtonFillElement { get; } = new Primitives.FillPrimitive();
        public int ImageIndex { get; set; } = -1;
        public string ImageKey { get; set; }
        public int Interval { get; set; } = 50;
        public int Delay { get; set; } = 300;
    }

    public class RadProgressBarElement : LightVisualElement
    {
        public int Value1 { get; set; }
        public int Value2 { get; set; }
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
    }

    public class RadWaitingBarElement : LightVisualElement
    {
        public bool IsWaiting { get; private set; }
        public void StartWaiting() => IsWaiting = true;
        public void StopWaiting() => IsWaiting = false;
    }

    public class RadScrollBarElement : LightVisualElement
    {
        public static readonly RadProperty ValueProperty = new RadProperty("Value", typeof(int), 0);
        public static readonly RadProperty MinimumProperty = new RadProperty("Minimum", typeof(int), 0);
        public static readonly RadProperty MaximumProperty = new RadProperty("Maximum", typeof(int), 100);
        public static readonly RadProperty SmallChangeProperty = new RadProperty("SmallChange", typeof(int), 1);
        public static readonly RadProperty LargeChangeProperty = new RadProperty("LargeChange", typeof(int), 10);
        public int Value { get => (int)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public int Minimum { get => (int)GetValue(MinimumProperty); set => SetValue(MinimumProperty, value); }
        public int Maximum { get => (int)GetValue(MaximumProperty); set => SetValue(MaximumProperty, value); }
        public int SmallChange { get => (int)GetValue(SmallChangeProperty); set => SetValue(SmallChangeProperty, value); }
        public int LargeChange { get => (int)GetValue(LargeChangeProperty); set => SetValue(LargeChangeProperty, value); }
        public LightVisualElement ThumbElement { get; } = new LightVisualElement();
        public event EventHandler ValueChanged;
        public event ScrollEventHandler Scroll;
        /// <summary>Lays the bar's parts out again; the parts are not drawn here, so there is nothing to lay out.</summary>
        public void ResetLayout(bool force) { }
        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == ValueProperty) ValueChanged?.Invoke(this, EventArgs.Empty);
        }
        void Step(ScrollEventType type, int newValue)
        {
            int old = Value;
            Value = Math.Max(Minimum, Math.Min(Maximum, newValue));
            Scroll?.Invoke(this, new ScrollEventArgs(type, old, Value, ScrollOrientation.VerticalScroll));
        }
        public virtual void PerformLargeDecrement(int count) => Step(ScrollEventType.LargeDecrement, Value - LargeChange * count);
        public virtual void PerformLargeIncrement(int count) => Step(ScrollEventType.LargeIncrement, Value + LargeChange * count);
        public virtual void PerformSmallDecrement(int count) => Step(ScrollEventType.SmallDecrement, Value - SmallChange * count);
        public virtual void PerformSmallIncrement(int count) => Step(ScrollEventType.SmallIncrement, Value + SmallChange * count);
    }

    public class RadPageViewElement : LightVisualElement { }
    public class RadDropDownMenuElement : LightVisualElement
    {
        public RadDropDownMenuElement() : this(null) { }
        internal RadDropDownMenuElement(ToolStripDropDownMenu menu) { ScrollPanel = new RadScrollViewer(new RadDropDownMenuLayout(menu)); }
        public RadScrollViewer ScrollPanel { get; }
    }
    /// <summary>A scrolling view of an element (the menu's items).</summary>
    public class RadScrollViewer : LightVisualElement
    {
        internal RadScrollViewer(RadElement viewport) { ScrollLayoutPanel = new RadScrollLayoutPanel(viewport); }
        public RadScrollLayoutPanel ScrollLayoutPanel { get; }
        public RadScrollBarElement VScrollBar { get; } = new RadScrollBarElement();
    }
    public class RadScrollLayoutPanel : LightVisualElement
    {
        internal RadScrollLayoutPanel(RadElement viewport) { Viewport = viewport; }
        public RadElement Viewport { get; }
    }
    /// <summary>The layout of a menu's items: an image column on the left, the texts, and padding on the right.</summary>
    public class RadDropDownMenuLayout : Layouts.StackLayoutPanel
    {
        readonly ToolStripDropDownMenu menu;
        public RadDropDownMenuLayout() { }
        internal RadDropDownMenuLayout(ToolStripDropDownMenu menu) { this.menu = menu; }
        public float LeftColumnWidth { get; set; }
        float leftColumnMinWidth;
        /// <summary>The least width of the image column; 0 lets the menu drop the column when no item shows an image.</summary>
        public float LeftColumnMinWidth
        {
            get => leftColumnMinWidth;
            set { leftColumnMinWidth = value; if (menu != null) menu.ShowImageMargin = value > 0 || menu.Items.Cast<ToolStripItem>().Any(i => i.Image != null); }
        }
        public int RightColumnPadding { get; set; }
    }
    /// <summary>The panel of a strip's overflow drop-down; its Layout belongs to the drop-down's element tree.</summary>
    public class RadCommandBarOverflowPanel : LightVisualElement
    {
        public RadCommandBarOverflowPanel() { Layout = new LightVisualElement(); }
        internal RadCommandBarOverflowPanel(ToolStripDropDown dropDown) { Layout = new PanelLayout(dropDown); }
        /// <summary>The element that lays out the overflowed items.</summary>
        public LightVisualElement Layout { get; }

        sealed class PanelLayout : LightVisualElement
        {
            readonly Control host;
            public PanelLayout(Control host) { this.host = host; }
            public override ComponentThemableElementTree ElementTree => ComponentThemableElementTree.For(host);
        }
    }
    /// <summary>An item of a strip's add/remove-buttons menu; menuElement (private, read by name by its users) is the element that draws it.</summary>
    public class RadCommandBarOverflowMenuItem : RadMenuItem
    {
        readonly LightVisualElement menuElement = new LightVisualElement();
    }
    /// <summary>The grid's group panel: the stand-in's grid shows none, so its scroll view stays at rest.</summary>
    public class GroupPanelElement : LightVisualElement
    {
        public RadScrollViewer ScrollView { get; } = new RadScrollViewer(null);
    }
    public class TokenizedTextBlockElement : LightVisualElement { }
    public class RadHostItem : RadItem
    {
        public RadHostItem(Control control) { HostedControl = control; HostItem = new ToolStripControlHost(control); }
        public Control HostedControl { get; }
    }

    /// <summary>The parts of a multi-column drop-down: its grid holds the columns and rows, the ComboBox shows DisplayMember.</summary>
    public partial class RadMultiColumnComboBoxElement : RadDropDownListElement
    {
        ComboBox combo;
        public RadMultiColumnComboBoxElement() { }
        internal RadMultiColumnComboBoxElement(ComboBox combo) : base(combo) { this.combo = combo; }
        internal override void Attach(ComboBox combo) { base.Attach(combo); this.combo = combo; }
        public event CancelEventHandler PopupOpening;
        public event RadPopupClosingEventHandler PopupClosing;
        public RadGridView EditorControl { get; } = new RadGridView();
        public GridViewColumnCollection Columns => EditorControl.Columns;
        public GridViewRowCollection Rows => EditorControl.Rows;
        public RadTextBoxElement EditorElement => TextBox;
        public AutoCompleteMode AutoCompleteMode { get => combo?.AutoCompleteMode ?? AutoCompleteMode.None; set { if (combo != null) combo.AutoCompleteMode = value; } }
        public object DataSource { get => combo?.DataSource; set { if (combo != null) combo.DataSource = value; EditorControl.DataSource = value; } }
        public string DisplayMember { get => combo?.DisplayMember; set { if (combo != null) combo.DisplayMember = value; } }
        public string ValueMember { get => combo?.ValueMember; set { if (combo != null) combo.ValueMember = value; } }
        internal void RaisePopupOpening(CancelEventArgs e) => PopupOpening?.Invoke(this, e);
        internal void RaisePopupClosing(RadPopupClosingEventArgs e) => PopupClosing?.Invoke(this, e);
    }

    /// <summary>A drop-down with columns: a ComboBox (shows DisplayMember of each row).</summary>
    public class RadMultiColumnComboBox : ComboBox, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public RadMultiColumnComboBox()
        {
            MultiColumnComboBoxElement = CreateMultiColumnComboBoxElement();
            MultiColumnComboBoxElement.Attach(this);
        }
        protected virtual RadMultiColumnComboBoxElement CreateMultiColumnComboBoxElement() => new RadMultiColumnComboBoxElement();
        public new RadDropDownStyle DropDownStyle
        {
            get => base.DropDownStyle == ComboBoxStyle.DropDownList ? RadDropDownStyle.DropDownList : RadDropDownStyle.DropDown;
            set => base.DropDownStyle = value == RadDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        }
        public SizingMode DropDownSizingMode { get; set; }
        public RadGridView EditorControl => MultiColumnComboBoxElement.EditorControl;
        protected override void OnDropDown(EventArgs e) { MultiColumnComboBoxElement.RaisePopupOpening(new CancelEventArgs()); base.OnDropDown(e); }
        protected override void OnDropDownClosed(EventArgs e) { MultiColumnComboBoxElement.RaisePopupClosing(new RadPopupClosingEventArgs(RadPopupCloseReason.CloseCalled)); base.OnDropDownClosed(e); }
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
        public RadMultiColumnComboBoxElement MultiColumnComboBoxElement { get; }
    }

    /// <summary>The designer brackets its settings with BeginInit/EndInit: a TextBox applies each setting at once.</summary>
    public class RadAutoCompleteBox : TextBox, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        RadTextBoxElement textBoxElement;
        public RadTextBoxElement TextBoxElement => textBoxElement ?? (textBoxElement = new RadTextBoxElement(this));
        public int CaretIndex { get => SelectionStart; set => SelectionStart = value; }
        public char Delimiter { get; set; } = ';';
        public event TextBlockFormattingEventHandler TextBlockFormatting;
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
    }

    public class RadMaskedEditBox : MaskedTextBox, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
    }

    /// <summary>A panel whose content can be folded away under its header.</summary>
    public class RadCollapsiblePanel : Panel
    {
        bool collapsed;
        int expandedHeight;
        public event EventHandler Collapsed;
        public event EventHandler Expanded;
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
        public string HeaderText { get => Text; set => Text = value; }
        public bool IsExpanded => !collapsed;
        public void Collapse() { if (collapsed) return; expandedHeight = Height; collapsed = true; Height = Padding.Top + 20; Collapsed?.Invoke(this, EventArgs.Empty); }
        public void Expand() { if (!collapsed) return; collapsed = false; Height = expandedHeight; Expanded?.Invoke(this, EventArgs.Empty); }
    }

    public class RadTabStripContentPanel : Panel { }

    public class GroupBoxHeader : LightVisualElement
    {
        public Primitives.TextPrimitive TextPrimitive { get; } = new Primitives.TextPrimitive();
        public Primitives.FillPrimitive Fill { get; } = new Primitives.FillPrimitive();
    }
    public class GroupBoxContent : LightVisualElement
    {
        public Primitives.FillPrimitive Fill { get; } = new Primitives.FillPrimitive();
    }
    public class RadGroupBoxElement : LightVisualElement
    {
        public GroupBoxHeader Header { get; } = new GroupBoxHeader();
        public GroupBoxContent Content { get; } = new GroupBoxContent();
    }

    public interface IGridFilterPopup
    {
        FilterDescriptor FilterDescriptor { get; set; }
        event EventHandler FilterConfirmed;
        event RadPopupOpeningEventHandler PopupOpening;
        event RadPopupClosedEventHandler PopupClosed;
        void Show(Point location);
    }

    public interface IGridFilterPopupInteraction
    {
        bool IsPopupOpen { get; }
        void ProcessKey(KeyEventArgs keys);
    }

    public class RadPopupControlBase : ToolStripDropDown
    {
        public string ThemeName { get; set; }
    }

    public class RadSizableDropDownMenu : RadDropDownMenu
    {
        public event RadPopupOpeningEventHandler PopupOpening;
        public event RadPopupClosedEventHandler PopupClosed;
        public event EventHandler PopupOpened;
        protected virtual void OnPopupOpened() => PopupOpened?.Invoke(this, EventArgs.Empty);
        protected override void OnOpened(EventArgs e) { base.OnOpened(e); OnPopupOpened(); }
        protected override void OnOpening(CancelEventArgs e) { base.OnOpening(e); PopupOpening?.Invoke(this, e); }
        protected override void OnClosed(ToolStripDropDownClosedEventArgs e) { base.OnClosed(e); PopupClosed?.Invoke(this, new RadPopupClosedEventArgs(RadPopupCloseReason.CloseCalled)); }
        public SizingMode SizingMode { get; set; }
        /// <summary>Handles a key while the menu is open; true when handled.</summary>
        public virtual bool OnKeyDown(Keys keyData) => false;
        /// <summary>Handles a wheel turn while the menu is open; true when handled.</summary>
        public virtual bool OnMouseWheel(Control target, int delta) => false;
        protected override bool ProcessDialogKey(Keys keyData) => OnKeyDown(keyData) || base.ProcessDialogKey(keyData);
        protected override void OnMouseWheel(MouseEventArgs e) { if (!OnMouseWheel(this, e.Delta)) base.OnMouseWheel(e); }
    }

    public class RadContextMenuDropDown : RadDropDownMenu { }

    public class FormControlBehavior
    {
        public FormControlBehavior() { }
        public FormControlBehavior(Form form) { Form = form; }
        public Form Form { get; }
        public virtual bool HandleWndProc(ref Message m) => false;
    }

    public class RadFormBehavior : FormControlBehavior
    {
        public RadFormBehavior() { }
        public RadFormBehavior(Form form) : base(form) { }
        public RadFormBehavior(Form form, bool handleCreation) : this(form) { }
    }

    public enum RadMenuState { NotInMenuMode, Ready, LeftMouseDownReceived, ShowingPopups, Selected }

    public class TextChangingEventArgs : CancelEventArgs
    {
        public TextChangingEventArgs(string oldValue, string newValue) { OldValue = oldValue; NewValue = newValue; }
        public string OldValue { get; }
        public string NewValue { get; set; }
    }
    public delegate void TextChangingEventHandler(object sender, TextChangingEventArgs e);

    public class ValueChangingEventArgs : CancelEventArgs
    {
        public ValueChangingEventArgs(object newValue, object oldValue) { NewValue = newValue; OldValue = oldValue; }
        public ValueChangingEventArgs(object newValue) { NewValue = newValue; }
        public object NewValue { get; set; }
        public object OldValue { get; }
    }
    public delegate void ValueChangingEventHandler(object sender, ValueChangingEventArgs e);

    public class CheckStateChangingEventArgs : CancelEventArgs
    {
        public CheckStateChangingEventArgs(ToggleState oldValue, ToggleState newValue) { OldValue = oldValue; NewValue = newValue; }
        public ToggleState OldValue { get; }
        public ToggleState NewValue { get; }
    }
    public delegate void CheckStateChangingEventHandler(object sender, CheckStateChangingEventArgs e);

    public class ContextMenuOpeningEventArgs : CancelEventArgs
    {
        public ContextMenuOpeningEventArgs(RadDropDownMenu menu) { ContextMenu = menu; }
        public ContextMenuOpeningEventArgs(object provider, RadDropDownMenu menu) : this(menu) { ContextMenuProvider = provider; }
        public object ContextMenuProvider { get; }
        public RadDropDownMenu ContextMenu { get; set; }
    }
    public delegate void ContextMenuOpeningEventHandler(object sender, ContextMenuOpeningEventArgs e);

    public class PanelContainerScrollToRequestEventArgs : EventArgs
    {
        public PanelContainerScrollToRequestEventArgs(Point scrollPosition) { Location = scrollPosition; }
        public Point ScrollPosition => Location;
        public Point Location { get; set; }
        public bool Cancel { get; set; }
    }
    public delegate void PanelContainerScrollToRequestEventHandler(object sender, PanelContainerScrollToRequestEventArgs e);

    public class LabelFormattingEventArgs : EventArgs
    {
        public LabelFormattingEventArgs(RadItem label) { LabelElement = label; }
        public RadItem LabelElement { get; }
    }
    public delegate void LabelFormattingEventHandler(object sender, LabelFormattingEventArgs e);

    public class TextBlockFormattingEventArgs : EventArgs
    {
        public TextBlockFormattingEventArgs(RadElement textBlock) { TextBlock = textBlock; }
        public RadElement TextBlock { get; }
    }

    public delegate void TextBlockFormattingEventHandler(object sender, TextBlockFormattingEventArgs e);
    public delegate void TickFormattingEventHandler(object sender, TickFormattingEventArgs e);

    public class TickFormattingEventArgs : EventArgs
    {
        public TickFormattingEventArgs(RadElement tickElement, int tickNumber, bool isSmallTick) { TickElement = tickElement; TickNumber = tickNumber; IsSmallTick = isSmallTick; }
        public RadElement TickElement { get; }
        public int TickNumber { get; }
        public bool IsSmallTick { get; }
    }

    public class TextPart
    {
        public TextPart() { }
        public TextPart(string text) { Text = text; }
        public TextPart(RadElement element) { Text = (element as RadItem)?.Text; Element = element; }
        public RadElement Element { get; }
        public SizeF Measure(Graphics graphics, Font font) => graphics.MeasureString(Text ?? "", font);
        /// <summary>The size of the text in the element's font (the form's default without one), wrapped at the available width.</summary>
        public SizeF Measure(SizeF availableSize)
        {
            var font = Element?.ElementTree?.Control?.Font ?? Control.DefaultFont;
            var width = float.IsInfinity(availableSize.Width) ? int.MaxValue : (int)availableSize.Width;
            return TextRenderer.MeasureText(Text ?? "", font, new Size(width, int.MaxValue), TextFormatFlags.WordBreak);
        }
        public string Text { get; set; }
    }
}

namespace Telerik.WinControls.Enumerations
{
    [Flags] public enum TickStyles { None = 0, TopLeft = 1, BottomRight = 2, Both = 3 }
}

namespace Telerik.WinControls.CodedUI
{
    /// <summary>The accessible object of an element inside a control.</summary>
    public class RadElementAccessibleObject : AccessibleObject
    {
        public RadElementAccessibleObject(RadElement owner, Control control) { OwnerElement = owner; OwnerControl = control; }
        /// <summary>An element's accessible object under the given name (the element's control is its tree's).</summary>
        public RadElementAccessibleObject(RadElement owner, string name) { OwnerElement = owner; OwnerControl = owner?.ElementTree?.Control; name_ = name; }
        readonly string name_;
        public virtual object OwnerElement { get; }
        public Control OwnerControl { get; }
        public override string Name { get => name_ ?? (OwnerElement as RadItem)?.AccessibleName ?? (OwnerElement as RadItem)?.Text; set { if (OwnerElement is RadItem i) i.AccessibleName = value; } }
        public override AccessibleObject Parent => OwnerControl?.AccessibilityObject;
    }
    public class DropDownButtonElementAccessibleObject : RadElementAccessibleObject
    {
        public DropDownButtonElementAccessibleObject(RadElement owner, Control control) : base(owner, control) { }
        public DropDownButtonElementAccessibleObject(RadElement owner, string name) : base(owner, name) { }
        public override AccessibleRole Role => AccessibleRole.ButtonDropDown;
    }
    public class CheckBoxElementAccessibleObject : RadElementAccessibleObject
    {
        public CheckBoxElementAccessibleObject(RadElement owner, Control control) : base(owner, control) { }
        public CheckBoxElementAccessibleObject(RadElement owner, string name) : base(owner, name) { }
        public override AccessibleRole Role => AccessibleRole.CheckButton;
    }
}
