// Stands in for the commercial WinForms control suite Telerik.WinControls: the element and property core
// (RadObject, RadProperty, RadElement, RadItem, VisualElement) that the screens' controls are made of.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public enum ElementVisibility { Visible, Hidden, Collapsed }
    public enum DisplayStyle { None, Text, Image, ImageAndText }
    public enum RadDropDownStyle { DropDown, DropDownList }
    public enum ValueResetFlags { None = 0, Local = 1, Style = 2, Animation = 4, All = 0xFF }
    public enum RadAutoSizeMode { Default, WrapAroundChildren, FitToAvailableSize, Auto }
    public enum GradientStyles { Solid, Linear, Radial, Glass, OfficeGlass, OfficeGlassRect, Vista, Gel, Bevel }
    public enum RadGridViewBeginEditMode { BeginEditOnKeystroke, BeginEditOnKeystrokeOrF2, BeginEditOnF2, BeginEditOnEnter, BeginEditProgrammatically }

    /// <summary>A named property of elements, with a default value.</summary>
    public class RadProperty
    {
        public RadProperty(string name, Type propertyType, object defaultValue) { Name = name; PropertyType = propertyType; DefaultValue = defaultValue; }
        public string Name { get; }
        public Type PropertyType { get; }
        public object DefaultValue { get; }
        public static RadProperty Register(string name, Type propertyType, Type ownerType, object defaultValue) => new RadProperty(name, propertyType, defaultValue);
        public override string ToString() => Name;
    }

    public class RadPropertyChangedEventArgs : EventArgs
    {
        public RadPropertyChangedEventArgs(RadProperty property, object oldValue, object newValue) { Property = property; OldValue = oldValue; NewValue = newValue; }
        public RadProperty Property { get; }
        public object OldValue { get; }
        public object NewValue { get; }
    }

    public class RadPropertyChangingEventArgs : CancelEventArgs
    {
        public RadPropertyChangingEventArgs(RadProperty property, object oldValue, object newValue) { Property = property; OldValue = oldValue; NewValue = newValue; }
        public RadProperty Property { get; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }

    public delegate void RadPropertyChangedEventHandler(object sender, RadPropertyChangedEventArgs e);
    public delegate void RadPropertyChangingEventHandler(object sender, RadPropertyChangingEventArgs args);

    /// <summary>Holds local values of RadProperties; reading an unset one gives its default.</summary>
    public class RadObject : DisposableObject, INotifyPropertyChanged
    {
        readonly Dictionary<RadProperty, object> values = new Dictionary<RadProperty, object>();

        public event PropertyChangedEventHandler PropertyChanged;
        public event RadPropertyChangedEventHandler RadPropertyChanged;
        public event RadPropertyChangingEventHandler RadPropertyChanging;

        public object GetValue(RadProperty property) => values.TryGetValue(property, out var v) ? v : property.DefaultValue;

        public ValueUpdateResult SetValue(RadProperty property, object value)
        {
            object old = GetValue(property);
            if (Equals(old, value)) { values[property] = value; return ValueUpdateResult.NotChanged; }
            var changing = new RadPropertyChangingEventArgs(property, old, value);
            OnPropertyChanging(changing);
            if (changing.Cancel) return ValueUpdateResult.Canceled;
            values[property] = changing.NewValue;
            OnPropertyChanged(new RadPropertyChangedEventArgs(property, old, changing.NewValue));
            return ValueUpdateResult.Updated;
        }

        public ValueUpdateResult ResetValue(RadProperty property) => ResetValue(property, ValueResetFlags.All);

        public ValueUpdateResult ResetValue(RadProperty property, ValueResetFlags flags)
        {
            if (!values.ContainsKey(property)) return ValueUpdateResult.NotChanged;
            object old = values[property];
            values.Remove(property);
            if (!Equals(old, property.DefaultValue)) OnPropertyChanged(new RadPropertyChangedEventArgs(property, old, property.DefaultValue));
            return ValueUpdateResult.Updated;
        }

        protected virtual void OnPropertyChanging(RadPropertyChangingEventArgs args) => RadPropertyChanging?.Invoke(this, args);

        protected virtual void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            RadPropertyChanged?.Invoke(this, e);
            OnNotifyPropertyChanged(e.Property.Name);
        }

        protected virtual void OnNotifyPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

    }

    public enum ValueUpdateResult { NotChanged, Updated, Canceled }

    public class RadElementCollection : Collection<RadElement>
    {
        readonly RadElement owner;
        public RadElementCollection(RadElement owner) { this.owner = owner; }
        /// <summary>When set (the default), adding an element that is already a child does nothing.</summary>
        public bool checkForAlreadyAddedItems = true;
        protected override void InsertItem(int index, RadElement item) { if (checkForAlreadyAddedItems && Contains(item)) return; base.InsertItem(index, item); item.Parent = owner; owner.OnChildrenChanged(); }
        protected override void RemoveItem(int index) { this[index].Parent = null; base.RemoveItem(index); owner.OnChildrenChanged(); }
        protected override void ClearItems() { foreach (var e in this) e.Parent = null; base.ClearItems(); owner.OnChildrenChanged(); }
        public void AddRange(params RadElement[] elements) { foreach (var e in elements) Add(e); }
    }

    /// <summary>A node of a control's element tree; here it keeps its values and children, the WinForms control draws.</summary>
    public class RadElement : RadObject
    {
        public static readonly RadProperty VisibilityProperty = new RadProperty("Visibility", typeof(ElementVisibility), ElementVisibility.Visible);
        public static readonly RadProperty EnabledProperty = new RadProperty("Enabled", typeof(bool), true);
        public static readonly RadProperty MarginProperty = new RadProperty("Margin", typeof(Padding), Padding.Empty);
        public static readonly RadProperty PaddingProperty = new RadProperty("Padding", typeof(Padding), Padding.Empty);
        public static readonly RadProperty MinSizeProperty = new RadProperty("MinSize", typeof(Size), Size.Empty);
        public static readonly RadProperty MaxSizeProperty = new RadProperty("MaxSize", typeof(Size), Size.Empty);
        public static readonly RadProperty AutoSizeProperty = new RadProperty("AutoSize", typeof(bool), true);
        public static readonly RadProperty StretchHorizontallyProperty = new RadProperty("StretchHorizontally", typeof(bool), true);
        public static readonly RadProperty StretchVerticallyProperty = new RadProperty("StretchVertically", typeof(bool), true);

        RadElementCollection children;
        public RadElementCollection Children => children ?? (children = new RadElementCollection(this));
        public RadElement Parent { get; internal set; }
        public virtual ComponentThemableElementTree ElementTree => Parent?.ElementTree;
        public string Name { get; set; }
        public object Tag { get; set; }
        public string Class { get; set; }
        public string ThemeRole { get; set; }
        public bool IsMouseOver { get; protected set; }
        public bool IsMouseDown { get; protected set; }
        public Size Size { get; set; }
        public Rectangle Bounds { get; set; }
        public bool ShouldHandleMouseInput { get; set; } = true;
        public bool CanFocus { get; set; }
        public bool NotifyParentOnMouseInput { get; set; } = true;
        public RadAutoSizeMode AutoSizeMode { get; set; }
        public ContentAlignment Alignment { get; set; }
        public float AngleTransform { get; set; }
        public bool FlipText { get; set; }
        public Orientation TextOrientation { get; set; }
        public bool RightToLeft { get; set; }

        public ElementVisibility Visibility { get => (ElementVisibility)GetValue(VisibilityProperty); set => SetValue(VisibilityProperty, value); }
        public virtual bool Enabled { get => (bool)GetValue(EnabledProperty); set => SetValue(EnabledProperty, value); }
        public Padding Margin { get => (Padding)GetValue(MarginProperty); set => SetValue(MarginProperty, value); }
        public Padding Padding { get => (Padding)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
        public Size MinSize { get => (Size)GetValue(MinSizeProperty); set => SetValue(MinSizeProperty, value); }
        public Size MaxSize { get => (Size)GetValue(MaxSizeProperty); set => SetValue(MaxSizeProperty, value); }
        public bool AutoSize { get => (bool)GetValue(AutoSizeProperty); set => SetValue(AutoSizeProperty, value); }
        public bool StretchHorizontally { get => (bool)GetValue(StretchHorizontallyProperty); set => SetValue(StretchHorizontallyProperty, value); }
        public bool StretchVertically { get => (bool)GetValue(StretchVerticallyProperty); set => SetValue(StretchVerticallyProperty, value); }

        public Point Location => Bounds.Location;
        public SizeF DesiredSize { get; internal set; }
        public Rectangle ControlBoundingRectangle => Bounds;
        public bool ContainsMouse { get; protected set; }
        public bool ContainsFocus => ElementTree?.Control?.ContainsFocus ?? false;
        public bool UseDefaultDisabledPaint { get; set; }
        public Point PointToScreen(Point point)
        {
            var c = ElementTree?.Control;
            return c == null ? point : c.PointToScreen(new Point(point.X + Bounds.X, point.Y + Bounds.Y));
        }
        public Point PointToControl(Point point) => new Point(point.X + Bounds.X, point.Y + Bounds.Y);
        public Point PointFromControl(Point point) => new Point(point.X - Bounds.X, point.Y - Bounds.Y);
        public bool Focus() => ElementTree?.Control?.Focus() ?? false;
        public Point PointFromScreen(Point point)
        {
            var c = ElementTree?.Control;
            if (c == null) return point;
            var p = c.PointToClient(point);
            return new Point(p.X - Bounds.X, p.Y - Bounds.Y);
        }
        public virtual void Arrange(RectangleF finalRect) { Bounds = Rectangle.Round(finalRect); }
        public virtual void Measure(SizeF availableSize) { DesiredSize = new SizeF(Math.Min(availableSize.Width, MinSize.Width), Math.Min(availableSize.Height, MinSize.Height)); }
        protected virtual SizeF MeasureOverride(SizeF availableSize) => SizeF.Empty;
        protected virtual SizeF ArrangeOverride(SizeF finalSize) => finalSize;
        protected virtual void OnLoaded() { }
        protected virtual void CreateChildItems(RadElement parent) { }
        public RadElement GetChildAt(int index) => Children[index];
        public T FindDescendant<T>() where T : RadElement
        {
            foreach (var c in Children) { if (c is T t) return t; var d = c.FindDescendant<T>(); if (d != null) return d; }
            return null;
        }
        public T FindAncestor<T>() where T : RadElement
        {
            for (var p = Parent; p != null; p = p.Parent) if (p is T t) return t;
            return null;
        }

        protected internal virtual void OnChildrenChanged() { if (ElementTree?.Control is RadControl c) c.Invalidate(); }
        public virtual void InvalidateMeasure() { }
        public virtual void InvalidateArrange() { }
        public virtual void InvalidateMeasure(bool recursive) { InvalidateMeasure(); }
        public virtual void InvalidateArrange(bool recursive) { InvalidateArrange(); }
        public virtual void Invalidate() { }
        /// <summary>The area inside the element's padding, for a final size.</summary>
        protected virtual RectangleF GetClientRectangle(SizeF finalSize) => new RectangleF(Padding.Left, Padding.Top, Math.Max(0, finalSize.Width - Padding.Horizontal), Math.Max(0, finalSize.Height - Padding.Vertical));
        /// <summary>Tells the element that its control is loaded; the stand-in's elements need no loading, so it does nothing.</summary>
        public void CallOnLoad(bool recursive) { }
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void SuspendLayout(bool recursive) { }
        public void ResumeLayout(bool recursive, bool performLayout) { }
        public void UpdateLayout() { }
        protected virtual void CreateChildElements() { }
        protected virtual void InitializeFields() { }
        protected virtual Type ThemeEffectiveType => GetType();

        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == EnabledProperty) OnEnabledChanged(e);
            if (ElementTree?.Control is RadControl c) c.Invalidate();
        }
        protected virtual void OnEnabledChanged(RadPropertyChangedEventArgs e) { }
    }

    /// <summary>The element tree behind a control.</summary>
    public class ComponentThemableElementTree
    {
        public ComponentThemableElementTree(Control control) { Control = control; RootElement = new RootRadElement(this); }
        public Control Control { get; }
        public RootRadElement RootElement { get; }
        public void PerformLayout() => Control.PerformLayout();

        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Control, ComponentThemableElementTree> trees =
            new System.Runtime.CompilerServices.ConditionalWeakTable<Control, ComponentThemableElementTree>();
        /// <summary>The tree of a control built on a plain WinForms control (made on first use).</summary>
        internal static ComponentThemableElementTree For(Control control) => trees.GetValue(control, c => new ComponentThemableElementTree(c));
        /// <summary>The element under a point of the control (a grid cell, a tree node, a list item, a menu item), or null.</summary>
        public RadElement GetElementAtPoint(Point point) => (Control as IElementHitTest)?.ElementAt(point);
    }

    /// <summary>A control that can name the element under a point of its client area.</summary>
    internal interface IElementHitTest
    {
        RadElement ElementAt(Point point);
    }

    /// <summary>The root of a control's element tree; its padding, colours and accessible texts are the control's.</summary>
    public class RootRadElement : RadItem
    {
        readonly ComponentThemableElementTree tree;
        public RootRadElement(ComponentThemableElementTree tree) { this.tree = tree; }
        public override ComponentThemableElementTree ElementTree => tree;
        public Color BackColor { get => tree.Control.BackColor; set => tree.Control.BackColor = value; }
        public Color ForeColor { get => tree.Control.ForeColor; set => tree.Control.ForeColor = value; }
        public bool ApplyShapeToControl { get; set; }
        public Rectangle ControlBounds { get => tree.Control.Bounds; set => tree.Control.Bounds = value; }
        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == PaddingProperty) tree.Control.Padding = (Padding)e.NewValue;
            else if (e.Property == EnabledProperty) tree.Control.Enabled = (bool)e.NewValue;
        }
        public new string AccessibleName { get => tree.Control.AccessibleName; set => tree.Control.AccessibleName = value; }
        public new string AccessibleDescription { get => tree.Control.AccessibleDescription; set => tree.Control.AccessibleDescription = value; }
    }

    /// <summary>An element that reacts to the user: text, image, tooltip, Click.</summary>
    public class RadItem : VisualElement
    {
        public static readonly RadProperty TextProperty = new RadProperty("Text", typeof(string), "");

        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event EventHandler TextChanged;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;
        public event EventHandler MouseHover;
        public event KeyEventHandler KeyDown;
        public event ToolTipTextNeededEventHandler ToolTipTextNeeded;

        public virtual string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value ?? ""); }
        string toolTipText;
        Image image;
        public virtual string ToolTipText { get => toolTipText; set { toolTipText = value; if (HostItem != null) HostItem.ToolTipText = value; } }
        public virtual Image Image { get => image; set { image = value; if (HostItem != null) HostItem.Image = value; } }

        ToolStripItem hostItem;
        /// <summary>The plain WinForms item that shows this item on screen (menus, command bars, status strips).</summary>
        protected internal ToolStripItem HostItem
        {
            get => hostItem;
            set
            {
                hostItem = value;
                if (value == null) return;
                value.Tag = this;
                value.Text = Text;
                value.Click += (s, e) => OnClick(e);
                value.DoubleClick += (s, e) => OnDoubleClick(e);
                value.MouseDown += (s, e) => OnMouseDown(e);
                value.MouseUp += (s, e) => OnMouseUp(e);
                value.MouseMove += (s, e) => OnMouseMove(e);
                value.MouseEnter += (s, e) => OnMouseEnter(e);
                value.MouseLeave += (s, e) => OnMouseLeave(e);
            }
        }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public AccessibleRole AccessibleRole { get; set; }
        public string KeyTip { get; set; }
        public bool AutoToolTip { get => HostItem?.AutoToolTip ?? false; set { if (HostItem != null) HostItem.AutoToolTip = value; } }
        public bool DisableHTMLRendering { get; set; }
        public bool Selected { get => HostItem?.Selected ?? false; set { if (value) HostItem?.Select(); } }
        /// <summary>Highlights the item (as the arrow keys do).</summary>
        public void Select() => HostItem?.Select();
        public void Deselect() { }
        public void CallDoClick(EventArgs e) => OnClick(e);
        public RadShortcutCollection Shortcuts { get; } = new RadShortcutCollection();

        public void PerformClick() => OnClick(EventArgs.Empty);
        protected virtual void OnClick(EventArgs e) => Click?.Invoke(this, e);
        protected virtual void OnDoubleClick(EventArgs e) => DoubleClick?.Invoke(this, e);
        protected virtual void OnMouseDown(MouseEventArgs e) => MouseDown?.Invoke(this, e);
        protected virtual void OnMouseUp(MouseEventArgs e) => MouseUp?.Invoke(this, e);
        protected virtual void OnMouseMove(MouseEventArgs e) => MouseMove?.Invoke(this, e);
        protected virtual void OnMouseEnter(EventArgs e) => MouseEnter?.Invoke(this, e);
        protected virtual void OnMouseLeave(EventArgs e) => MouseLeave?.Invoke(this, e);
        protected virtual void OnMouseHover(EventArgs e) => MouseHover?.Invoke(this, e);
        protected virtual void OnKeyDown(KeyEventArgs e) => KeyDown?.Invoke(this, e);
        protected virtual void OnToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e) => ToolTipTextNeeded?.Invoke(sender, e);

        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (HostItem != null)
            {
                if (e.Property == TextProperty) HostItem.Text = (string)e.NewValue;
                else if (e.Property == VisibilityProperty) HostItem.Visible = (ElementVisibility)e.NewValue == ElementVisibility.Visible;
                else if (e.Property == EnabledProperty) HostItem.Enabled = (bool)e.NewValue;
                else if (e.Property == MarginProperty) HostItem.Margin = (Padding)e.NewValue;
                else if (e.Property == BackColorProperty) HostItem.BackColor = (Color)e.NewValue;
                else if (e.Property == ForeColorProperty) HostItem.ForeColor = (Color)e.NewValue;
                else if (e.Property == FontProperty && e.NewValue != null) HostItem.Font = (Font)e.NewValue;
            }
            if (e.Property == TextProperty) OnTextChanged(EventArgs.Empty);
        }
        protected virtual void OnTextChanged(EventArgs e) => TextChanged?.Invoke(this, e);

    }

    /// <summary>An item with colours and font.</summary>
    public class VisualElement : RadElement
    {
        public static readonly RadProperty BackColorProperty = new RadProperty("BackColor", typeof(Color), Color.Empty);
        public static readonly RadProperty ForeColorProperty = new RadProperty("ForeColor", typeof(Color), Color.Empty);
        public static readonly RadProperty FontProperty = new RadProperty("Font", typeof(Font), null);
        public Color BackColor { get => (Color)GetValue(BackColorProperty); set => SetValue(BackColorProperty, value); }
        public Color ForeColor { get => (Color)GetValue(ForeColorProperty); set => SetValue(ForeColorProperty, value); }
        public Font Font { get => (Font)GetValue(FontProperty); set => SetValue(FontProperty, value); }
    }

    public class ToolTipTextNeededEventArgs : EventArgs
    {
        public ToolTipTextNeededEventArgs(string toolTipText) { ToolTipText = toolTipText; }
        public ToolTipTextNeededEventArgs(ToolTip toolTip, string toolTipText) : this(toolTipText) { ToolTip = toolTip; }
        public ToolTip ToolTip { get; }
        public string ToolTipText { get; set; }
        public Size Offset { get; set; }
        public bool ShowToolTip { get; set; } = true;
    }
    public delegate void ToolTipTextNeededEventHandler(object sender, ToolTipTextNeededEventArgs e);

    /// <summary>Key combinations that perform an item.</summary>
    public class RadShortcut
    {
        public RadShortcut(Keys modifiers, params Keys[] keyMappings) { Modifiers = modifiers; KeyMappings = keyMappings; }
        public Keys Modifiers { get; }
        public Keys[] KeyMappings { get; }
    }
    public class RadShortcutCollection : Collection<RadShortcut>
    {
        public RadShortcutCollection() { }
        public RadShortcutCollection(IEnumerable<RadShortcut> shortcuts) { foreach (var s in shortcuts) Add(s); }
        public RadShortcutCollection(IShortcutProvider owner) { Owner = owner; }
        public IShortcutProvider Owner { get; }
        protected override void InsertItem(int index, RadShortcut item) { base.InsertItem(index, item); Owner?.OnShortcutsChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Owner?.OnShortcutsChanged(); }
        public void AddRange(IEnumerable<RadShortcut> shortcuts) { foreach (var s in shortcuts) Add(s); }
    }
}

namespace Telerik.WinControls
{
    /// <summary>Items of a menu, strip or item; when it backs a WinForms strip it keeps the strip's items in step.</summary>
    public class RadItemCollectionBase<T> : Collection<T> where T : RadItem
    {
        ToolStripItemCollection target;
        public RadItemCollectionBase() { }
        internal RadItemCollectionBase(ToolStripItemCollection target) { this.target = target; }

        internal ToolStripItemCollection Target
        {
            get => target;
            set { target = value; if (value != null) foreach (var i in this) if (i.HostItem != null) value.Add(i.HostItem); }
        }

        public void AddRange(params T[] items) { foreach (var i in items) Add(i); }
        public void AddRange(IEnumerable<T> items) { foreach (var i in items) Add(i); }
        /// <summary>Adds the item at the end and gives its index.</summary>
        public new int Add(T item) { base.Add(item); return Count - 1; }
        public int RemoveAll(Predicate<T> match) { int n = 0; for (int i = Count - 1; i >= 0; i--) if (match(this[i])) { RemoveAt(i); n++; } return n; }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (target != null && item.HostItem != null) target.Insert(Math.Min(HostIndex(index), target.Count), item.HostItem);
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            if (target != null && item.HostItem != null) target.Remove(item.HostItem);
        }

        protected override void SetItem(int index, T item) { RemoveItem(index); InsertItem(index, item); }

        protected override void ClearItems()
        {
            if (target != null) foreach (var i in this) if (i.HostItem != null) target.Remove(i.HostItem);
            base.ClearItems();
        }

        int HostIndex(int index)
        {
            int n = 0;
            for (int i = 0; i < index; i++) if (this[i].HostItem != null) n++;
            return n;
        }
    }

    public class RadItemOwnerCollection : RadItemCollectionBase<RadItem>
    {
        public RadItemOwnerCollection() { }
        internal RadItemOwnerCollection(ToolStripItemCollection target) : base(target) { }
    }
}

namespace Telerik.WinControls
{
    /// <summary>A list that tells its owner when items come and go, so the owner can keep its WinForms control in step.</summary>
    public class NotifyingCollection<T> : Collection<T>
    {
        internal Action<int, T> Inserted;
        internal Action<T> Removed;
        public void AddRange(params T[] items) { foreach (var i in items) Add(i); }
        public void AddRange(IEnumerable<T> items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Inserted?.Invoke(index, item); }
        protected override void RemoveItem(int index) { var item = this[index]; base.RemoveItem(index); Removed?.Invoke(item); }
        protected override void SetItem(int index, T item) { RemoveItem(index); InsertItem(index, item); }
        protected override void ClearItems() { var old = new List<T>(this); base.ClearItems(); foreach (var i in old) Removed?.Invoke(i); }
    }
}
