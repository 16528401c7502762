// Stands in for the commercial WinForms control suite Telerik.WinControls: the single controls (labels,
// buttons, check boxes, text boxes, panels, spin editors, track bars, bars, pickers, forms), each built on
// the plain WinForms control of the same kind.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace Telerik.WinControls
{
    /// <summary>A control drawn from its element tree: each visible element's fill, image and text, inside its padding.</summary>
    public partial class RadControl : Control, ISupportInitialize
    {
        // The designer brackets its settings with BeginInit/EndInit: the stand-in applies each setting at once.
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        public RadControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            CreateChildItems(RootElement);
        }
        /// <summary>Builds the control's elements under the root (called once, as the control is made).</summary>
        protected virtual void CreateChildItems(RadElement parent) { }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var child in RootElement.Children) PaintElement(e.Graphics, child, Deflate(ClientRectangle, RootElement.Padding));
        }
        void PaintElement(Graphics g, RadElement element, Rectangle bounds)
        {
            if (element.Visibility != ElementVisibility.Visible) return;
            var inner = Deflate(bounds, element.Padding);
            if (element is LightVisualElement v)
            {
                if (v.DrawFill && v.BackColor != Color.Empty) using (var b = new SolidBrush(v.BackColor)) g.FillRectangle(b, bounds);
                if (v.DrawBorder && v.BorderColor != Color.Empty) using (var p = new Pen(v.BorderColor)) g.DrawRectangle(p, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                int textLeft = inner.Left;
                if (v.Image != null)
                {
                    var at = Align(v.ImageAlignment, inner, v.Image.Size);
                    g.DrawImage(v.Image, at);
                    if (v.TextImageRelation == TextImageRelation.ImageBeforeText) textLeft = at.X + v.Image.Width + 2;
                }
                if (v.DrawText && !string.IsNullOrEmpty(v.Text))
                {
                    var flags = Flags(v.TextAlignment) | (v.TextWrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine) | (v.UseMnemonic ? 0 : TextFormatFlags.NoPrefix);
                    TextRenderer.DrawText(g, v.Text, v.Font ?? Font, new Rectangle(textLeft, inner.Top, inner.Right - textLeft, inner.Height), Enabled ? (v.ForeColor != Color.Empty ? v.ForeColor : ForeColor) : SystemColors.GrayText, flags);
                }
            }
            foreach (var child in element.Children) PaintElement(g, child, inner);
        }
        static Rectangle Deflate(Rectangle r, Padding p) => new Rectangle(r.X + p.Left, r.Y + p.Top, Math.Max(0, r.Width - p.Horizontal), Math.Max(0, r.Height - p.Vertical));
        static Point Align(ContentAlignment a, Rectangle r, Size s)
        {
            int x = (a & (ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft)) != 0 ? r.Left : (a & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0 ? r.Right - s.Width : r.Left + (r.Width - s.Width) / 2;
            int y = (a & (ContentAlignment.TopLeft | ContentAlignment.TopCenter | ContentAlignment.TopRight)) != 0 ? r.Top : (a & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0 ? r.Bottom - s.Height : r.Top + (r.Height - s.Height) / 2;
            return new Point(x, y);
        }
        static TextFormatFlags Flags(ContentAlignment a)
        {
            var f = TextFormatFlags.Default;
            if ((a & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0) f |= TextFormatFlags.HorizontalCenter;
            else if ((a & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0) f |= TextFormatFlags.Right;
            if ((a & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0) f |= TextFormatFlags.VerticalCenter;
            else if ((a & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0) f |= TextFormatFlags.Bottom;
            return f;
        }
        public ComponentThemableElementTree ElementTree => ComponentThemableElementTree.For(host ?? this);
        ImageList imageList;
        public ImageList ImageList { get => host is UI.RadListView list ? list.ImageList : imageList; set { if (host is UI.RadListView list) list.ImageList = value; else imageList = value; } }
        protected virtual void OnLoad(Size desiredSize) { }
        protected override void OnCreateControl() { base.OnCreateControl(); OnLoad(Size); }
        public RootRadElement RootElement => ElementTree.RootElement;
        /// <summary>The other control this RadControl speaks for (see the conversions in Controls2.cs), or null.</summary>
        readonly Control host;
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RadElement GetChildAt(int index) => RootElement.Children.Count > index ? RootElement.Children[index] : null;
    }
}

namespace Telerik.WinControls.UI
{
    public class RadLabel : Label, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public RadLabel() { AutoSize = true; LabelElement = new RadLabelElement(); CreateChildItems(RootElement); }
        /// <summary>Builds the control's elements under the root (the Label draws its own text).</summary>
        protected virtual void CreateChildItems(RadElement parent) { }
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
        public RadLabelElement LabelElement { get; }
        public bool TextWrap { get; set; }
        public ContentAlignment TextAlignment { get => TextAlign; set => TextAlign = value; }
    }

    public class RadLabelElement : LightVisualElement
    {
        public bool BorderVisible { get; set; }
    }

    /// <summary>Base of the suite's buttons: a WinForms ButtonBase (draws a push button and raises Click).</summary>
    public partial class RadButtonBase : ButtonBase
    {
        public RadButtonBase() { ButtonElement = CreateButtonElement(); }
        protected virtual RadButtonElement CreateButtonElement() => new RadButtonElement();
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
        public RadButtonElement ButtonElement { get; }
        public DisplayStyle DisplayStyle { get; set; } = DisplayStyle.ImageAndText;
        public void PerformClick() { if (CanSelect) OnClick(EventArgs.Empty); }
        public ContentAlignment ImageAlignment { get => ImageAlign; set => ImageAlign = value; }
        protected override void OnMouseDown(MouseEventArgs e) { ButtonElement.SetMouseDown(true); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { ButtonElement.SetMouseDown(false); base.OnMouseUp(e); }
    }

    public class RadButtonElement : RadButtonItem
    {
        public CheckState CheckState { get; set; }
        internal void SetMouseDown(bool down) => IsMouseDown = down;
        public LightVisualElement TextElement { get; } = new LightVisualElement();
        public LightVisualElement ImagePrimitive { get; } = new LightVisualElement();
    }

    /// <summary>A push button that can close a dialog with its DialogResult.</summary>
    public class RadButton : RadButtonBase, IButtonControl
    {
        public DialogResult DialogResult { get; set; }
        public void NotifyDefault(bool value) => IsDefault = value;
        protected override void OnClick(EventArgs e)
        {
            var form = FindForm();
            if (form != null && DialogResult != DialogResult.None) form.DialogResult = DialogResult;
            base.OnClick(e);
        }
    }

    /// <summary>A button that stays pressed; a click moves it to the next ToggleState.</summary>
    public partial class RadToggleButton : RadButtonBase
    {
        ToggleState toggleState;
        public event StateChangedEventHandler ToggleStateChanged;
        public event StateChangingEventHandler ToggleStateChanging;
        public event EventHandler CheckStateChanged;
        public bool IsThreeState { get; set; }
        public ToggleState ToggleState
        {
            get => toggleState;
            set
            {
                if (value == toggleState) return;
                var changing = new StateChangingEventArgs(toggleState, value, false);
                OnToggleStateChanging(changing);
                if (changing.Cancel) return;
                var checkChanging = new CheckStateChangingEventArgs(toggleState, value);
                CheckStateChanging?.Invoke(this, checkChanging);
                if (checkChanging.Cancel) return;
                toggleState = value;
                Invalidate();
                OnToggleStateChanged(new StateChangedEventArgs(value));
            }
        }
        public bool IsChecked { get => ToggleState == ToggleState.On; set => ToggleState = value ? ToggleState.On : ToggleState.Off; }
        public bool Checked { get => IsChecked; set => IsChecked = value; }
        public CheckState CheckState
        {
            get => toggleState == ToggleState.On ? CheckState.Checked : toggleState == ToggleState.Indeterminate ? CheckState.Indeterminate : CheckState.Unchecked;
            set => ToggleState = value == CheckState.Checked ? ToggleState.On : value == CheckState.Indeterminate ? ToggleState.Indeterminate : ToggleState.Off;
        }
        protected virtual void OnToggleStateChanging(StateChangingEventArgs e) => ToggleStateChanging?.Invoke(this, e);
        protected virtual void OnToggleStateChanged(StateChangedEventArgs e) { ToggleStateChanged?.Invoke(this, e); CheckStateChanged?.Invoke(this, EventArgs.Empty); OnToggleChanged(EventArgs.Empty); }
        protected virtual void OnToggleChanged(EventArgs e) { }
        protected override void OnClick(EventArgs e)
        {
            if (ToggleOnClick) ToggleState = toggleState == ToggleState.On ? (IsThreeState ? ToggleState.Indeterminate : ToggleState.Off) : toggleState == ToggleState.Indeterminate ? ToggleState.Off : ToggleState.On;
            base.OnClick(e);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            if (toggleState == ToggleState.Off) { base.OnPaint(e); return; }
            ControlPaint.DrawButton(e.Graphics, ClientRectangle, ButtonState.Pushed);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            if (Image != null) e.Graphics.DrawImage(Image, (Width - Image.Width) / 2, (Height - Image.Height) / 2);
        }
    }

    /// <summary>A check box: a toggle button drawn as a box and its text.</summary>
    public class RadCheckBox : RadToggleButton
    {
        public RadCheckBox() { AutoSize = true; }
        public override Size GetPreferredSize(Size proposedSize)
        {
            var t = TextRenderer.MeasureText(Text ?? "", Font);
            return new Size(t.Width + 20, Math.Max(t.Height, 16) + 2);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            using (var b = new SolidBrush(BackColor)) e.Graphics.FillRectangle(b, ClientRectangle);
            int y = (Height - 13) / 2;
            var state = ToggleState == ToggleState.On ? ButtonState.Checked : ButtonState.Normal;
            if (!Enabled) state |= ButtonState.Inactive;
            ControlPaint.DrawCheckBox(e.Graphics, new Rectangle(0, y, 13, 13), state);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(17, 0, Width - 17, Height), Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }

    public partial class RadRadioButton : RadioButton
    {
        public event StateChangedEventHandler ToggleStateChanged;
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
        public ToggleState ToggleState { get => Checked ? ToggleState.On : ToggleState.Off; set => Checked = value == ToggleState.On; }
        public bool IsChecked { get => Checked; set => Checked = value; }
        protected override void OnCheckedChanged(EventArgs e) { base.OnCheckedChanged(e); ToggleStateChanged?.Invoke(this, new StateChangedEventArgs(ToggleState)); }
    }

    /// <summary>A text box with a hint shown while empty (the hint is kept; the plain TextBox does not draw it).</summary>
    public class RadTextBox : TextBox, ISupportInitialize
    {
        public void BeginInit() => SuspendLayout();
        public void EndInit() => ResumeLayout();
        RadTextBoxElement textBoxElement;
        public RadTextBoxElement TextBoxElement => textBoxElement ?? (textBoxElement = new RadTextBoxElement(this));
        public event TextChangingEventHandler TextChanging;
        string lastText = "";
        protected override void OnTextChanged(EventArgs e)
        {
            if (Text != lastText && TextChanging != null)
            {
                var changing = new TextChangingEventArgs(lastText, Text);
                TextChanging(this, changing);
                if (changing.Cancel) { Text = lastText; return; }
            }
            lastText = Text;
            base.OnTextChanged(e);
        }
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
        public string NullText { get; set; }
    }

    public class RadTextBoxControl : TextBox, ISupportInitialize
    {
        RadTextBoxElement textBoxElement;
        public RadTextBoxElement TextBoxElement => textBoxElement ?? (textBoxElement = new RadTextBoxElement(this));
        public bool IsReadOnly { get => ReadOnly; set => ReadOnly = value; }
        public bool IsReadOnlyCaretVisible { get; set; }
        public Color SelectionColor { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
        public string NullText { get; set; }
    }

    public class RadPanel : Panel, ISupportInitialize
    {
        // The designer brackets its settings with BeginInit/EndInit: the stand-in applies each setting at once.
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public RadPanel() { PanelElement = new RadPanelElement(); }
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
        public RadPanelElement PanelElement { get; }
        public RadElement GetChildAt(int index) => index == 0 ? PanelElement : null;
    }

    public class RadPanelElement : LightVisualElement
    {
        public Primitives.BorderPrimitive PanelBorder { get; } = new Primitives.BorderPrimitive();
    }

    public enum RadGroupBoxStyle { Standard, Office }

    public partial class RadGroupBox : GroupBox, System.ComponentModel.ISupportInitialize
    {
        public RadGroupBoxElement GroupBoxElement { get; } = new RadGroupBoxElement();
        protected virtual void OnLoad(Size desiredSize) { }
        protected override void OnCreateControl() { base.OnCreateControl(); OnLoad(Size); }
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
        public RadGroupBoxStyle GroupBoxStyle { get; set; }
        public string HeaderText { get => Text; set => Text = value; }
    }

    /// <summary>A panel that scrolls: a Panel holding a scrolling container panel.</summary>
    public class RadScrollablePanel : Panel, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public RadScrollablePanel()
        {
            PanelContainer = new RadScrollablePanelContainer(this) { Dock = DockStyle.Fill, AutoScroll = true };
            Controls.Add(PanelContainer);
            PanelElement = new RadScrollablePanelElement();
        }
        public RadScrollablePanelContainer PanelContainer { get; }
        public RadScrollablePanelElement PanelElement { get; }
        public RadScrollablePanelScrollBar VerticalScrollbar => verticalScrollbar ?? (verticalScrollbar = new RadScrollablePanelScrollBar(PanelContainer));
        RadScrollablePanelScrollBar verticalScrollbar;
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
        public RadElement GetChildAt(int index) => index == 0 ? PanelElement : null;
    }

    /// <summary>The vertical scroll bar of a scrollable panel: the scroll of its container, stepped as the suite's bars step.</summary>
    public class RadScrollablePanelScrollBar
    {
        readonly ScrollableControl container;
        internal RadScrollablePanelScrollBar(ScrollableControl container) { this.container = container; }
        public int Width => SystemInformation.VerticalScrollBarWidth;
        public bool Visible => container.VerticalScroll.Visible;
        public int Value { get => container.VerticalScroll.Value; set => container.VerticalScroll.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        public int Minimum => container.VerticalScroll.Minimum;
        public int Maximum => container.VerticalScroll.Maximum;
        public int SmallChange => container.VerticalScroll.SmallChange;
        public int LargeChange => container.VerticalScroll.LargeChange;
        public void PerformSmallIncrement(int count) => Value += SmallChange * count;
        public void PerformSmallDecrement(int count) => Value -= SmallChange * count;
        public void PerformLargeIncrement(int count) => Value += LargeChange * count;
        public void PerformLargeDecrement(int count) => Value -= LargeChange * count;
    }

    /// <summary>The scrolling part of a scrollable panel; ScrollToRequest may cancel the scroll that focusing a child asks for.</summary>
    public partial class RadScrollablePanelContainer : Panel
    {
        public RadScrollablePanelContainer() { }
        public RadScrollablePanelContainer(RadScrollablePanel parentPanel) { ParentPanel = parentPanel; }
        public RadScrollablePanel ParentPanel { get; }
        public event PanelContainerScrollToRequestEventHandler ScrollToRequest;
        protected override Point ScrollToControl(Control activeControl)
        {
            var target = base.ScrollToControl(activeControl);
            var args = new PanelContainerScrollToRequestEventArgs(target);
            ScrollToRequest?.Invoke(this, args);
            return args.Cancel ? AutoScrollPosition : args.Location;
        }
    }

    public class RadScrollablePanelElement : LightVisualElement
    {
        public RadScrollablePanelElement() { Children.Add(new LightVisualElement()); Children.Add(new LightVisualElement()); }
        public Primitives.BorderPrimitive Border { get; } = new Primitives.BorderPrimitive();
    }

    public partial class RadSpinEditor : NumericUpDown, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
        public bool ShowUpDownButtons { get; set; } = true;
    }

    /// <summary>A track bar: a WinForms TrackBar. In range mode the thumb moves the end of the first range.</summary>
    public partial class RadTrackBar : TrackBar, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public RadTrackBar()
        {
            TrackBarElement = new RadTrackBarElement(this);
            Ranges.CollectionChanged += (s, e) => ShowRange();
        }
        public new event EventHandler ValueChanged;
        /// <summary>Raised by the suite for each tick it draws; the WinForms TrackBar draws its ticks itself, so it is not raised.</summary>
        public event TickFormattingEventHandler TickFormatting;
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
        public RadTrackBarElement TrackBarElement { get; }
        public TrackBarRangeCollection Ranges => TrackBarElement.Ranges;
        public TrackBarRangeMode TrackBarMode { get => TrackBarElement.TrackBarMode; set { TrackBarElement.TrackBarMode = value; ShowRange(); } }
        public bool ShowSlideArea { get; set; } = true;
        public TrackBarLabelStyle LabelStyle { get; set; }
        public TrackBarSnapModes SnapMode { get; set; }
        public Size ThumbSize { get => TrackBarElement.ThumbSize; set => TrackBarElement.ThumbSize = value; }
        public new float Value { get => base.Value; set => base.Value = Math.Max(base.Minimum, Math.Min(base.Maximum, (int)Math.Round(value))); }
        public new float Minimum { get => base.Minimum; set => base.Minimum = (int)Math.Round(value); }
        public new float Maximum { get => base.Maximum; set => base.Maximum = (int)Math.Round(value); }
        public new TickStyles TickStyle
        {
            get => base.TickStyle == System.Windows.Forms.TickStyle.None ? TickStyles.None : (TickStyles)(int)base.TickStyle;
            set => base.TickStyle = (System.Windows.Forms.TickStyle)(int)value;
        }
        void ShowRange() { if (TrackBarMode != TrackBarRangeMode.SingleThumb && Ranges.Count > 0) Value = Ranges[0].End; }
        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (TrackBarMode != TrackBarRangeMode.SingleThumb && Ranges.Count > 0) Ranges[0].End = base.Value;
            ValueChanged?.Invoke(this, e);
        }
    }

    public enum TrackBarRangeMode { SingleThumb, StartFromTheBeginning, Range }
    public enum TrackBarLabelStyle { None, TopLeft, BottomRight, Both }
    public enum TrackBarSnapModes { None, SnapToTicks }

    /// <summary>A span of a track bar between Start and End.</summary>
    public class TrackBarRange : INotifyPropertyChanged
    {
        float start, end;
        public TrackBarRange() { }
        public TrackBarRange(float start, float end) { this.start = start; this.end = end; }
        public TrackBarRange(float start, float end, string text) : this(start, end) { Text = text; }
        public event PropertyChangedEventHandler PropertyChanged;
        public float Start { get => start; set { start = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Start")); } }
        public float End { get => end; set { end = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("End")); } }
        public string Text { get; set; }
        public string ToolTipText { get; set; }
        public object Tag { get; set; }
        public bool IsSelected { get; set; }
    }

    public class TrackBarRangeCollection : Telerik.WinControls.Data.ObservableCollection<TrackBarRange>
    {
        public TrackBarRangeCollection() { }
        public TrackBarRangeCollection(RadTrackBarElement owner) { Owner = owner; }
        public float Minimum { get => Owner?.Minimum ?? 0; set { if (Owner != null) Owner.Minimum = value; } }
        public float Maximum { get => Owner?.Maximum ?? 0; set { if (Owner != null) Owner.Maximum = value; } }
        public RadTrackBarElement Owner { get; internal set; }
        public TrackBarRangeMode Mode { get => Owner?.TrackBarMode ?? TrackBarRangeMode.SingleThumb; set { if (Owner != null) Owner.TrackBarMode = value; } }
    }

    /// <summary>The parts of a track bar; its ranges, mode and thumb size are the control's.</summary>
    public class RadTrackBarElement : LightVisualElement
    {
        readonly RadTrackBar owner;
        public RadTrackBarElement() { Ranges = new TrackBarRangeCollection { Owner = this }; BodyElement = new TrackBarBodyElement(); }
        internal RadTrackBarElement(RadTrackBar owner) : this() { this.owner = owner; }
        public event EventHandler ValueChanged { add { if (owner != null) owner.ValueChanged += value; } remove { if (owner != null) owner.ValueChanged -= value; } }
        public TrackBarRangeCollection Ranges { get; }
        public TrackBarRangeMode TrackBarMode { get; set; }
        public TrackBarBodyElement BodyElement { get; }
        public Size ThumbSize { get; set; } = new Size(10, 20);
        public Image BackgroundImage { get; set; }
        public TrackBarThumbElement CurrentThumb { get; set; }
        public bool ShowSlideArea { get; set; } = true;
        public TickStyles TickStyle { get => owner?.TickStyle ?? TickStyles.None; set { if (owner != null) owner.TickStyle = value; } }
        public TrackBarLabelStyle LabelStyle { get; set; }
        public float Value { get => owner?.Value ?? 0; set { if (owner != null) owner.Value = value; } }
        public float Minimum { get => owner?.Minimum ?? 0; set { if (owner != null) owner.Minimum = value; } }
        public float Maximum { get => owner?.Maximum ?? 0; set { if (owner != null) owner.Maximum = value; } }
        public LightVisualElement LeftButton { get; } = new LightVisualElement();
        public LightVisualElement RightButton { get; } = new LightVisualElement();
    }

    public class TrackBarBodyElement : LightVisualElement
    {
        public TrackBarIndicatorContainerElement IndicatorContainerElement { get; } = new TrackBarIndicatorContainerElement();
        public TrackBarScaleContainerElement ScaleContainerElement { get; } = new TrackBarScaleContainerElement();
    }
    public class TrackBarIndicatorContainerElement : LightVisualElement
    {
        public event EventHandler<ChildrenChangedEventArgs> ChildrenChanged;
        protected internal override void OnChildrenChanged() { base.OnChildrenChanged(); ChildrenChanged?.Invoke(this, new ChildrenChangedEventArgs(null, ItemsChangeOperation.Set)); }
        public void RefreshRanges() { }
    }
    public class TrackBarScaleContainerElement : LightVisualElement
    {
        public LightVisualElement TrackBarLineElement { get; } = new LightVisualElement();
    }
    public class TrackBarIndicatorElement : LightVisualElement
    {
        public TrackBarThumbElement StartThumbElement { get; } = new TrackBarThumbElement { IsFirst = true };
        public TrackBarThumbElement EndThumbElement { get; } = new TrackBarThumbElement();
        public TrackBarRange Range { get; set; }
        public TrackBarRange RangeInfo => Range;
        public LightVisualElement RangeElement { get; } = new LightVisualElement();
        public bool AllowThumbOverlapping { get; set; }
    }
    public class TrackBarThumbElement : LightVisualElement
    {
        public static readonly RadProperty IsSelectedProperty = new RadProperty("IsSelected", typeof(bool), false);
        public bool IsFirst { get; internal set; }
        public bool IsSelected { get => (bool)GetValue(IsSelectedProperty); set => SetValue(IsSelectedProperty, value); }
        public Size ThumbSize { get; set; }
        public TrackBarRange Range { get; set; }
        public float GetRangeValue() => Range == null ? 0 : IsFirst ? Range.Start : Range.End;
        public void SelectThumb() => IsSelected = true;
        public bool IsElementVisible => Visibility == ElementVisibility.Visible;
        public void SetRangeValue(float value) { if (Range == null) return; if (IsFirst) Range.Start = value; else Range.End = value; }
        public Point LocationToControl() => Location;
    }

    public partial class RadProgressBar : ProgressBar, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
    }

    /// <summary>A bar that shows work going on: a marquee ProgressBar.</summary>
    public class RadWaitingBar : ProgressBar, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public RadWaitingBar() { Style = ProgressBarStyle.Marquee; MarqueeAnimationSpeed = 0; }
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
        public bool IsWaiting => MarqueeAnimationSpeed != 0;
        public void StartWaiting() => MarqueeAnimationSpeed = 50;
        public void StopWaiting() => MarqueeAnimationSpeed = 0;
    }

    public class RadDateTimePicker : DateTimePicker, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
    }

    public class RadTimePicker : DateTimePicker, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public RadTimePicker() { Format = DateTimePickerFormat.Time; ShowUpDown = true; }
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
    }

    public partial class RadForm : Form, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        public RadFormElement FormElement { get; } = new RadFormElement();
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
    }

    public class RadFormElement : LightVisualElement
    {
        public RadFormTitleBarElement TitleBar { get; } = new RadFormTitleBarElement();
    }
    public class RadFormTitleBarElement : LightVisualElement
    {
        public LightVisualElement IconPrimitive { get; } = new LightVisualElement();
        /// <summary>The title bar's close button (the stand-in's form keeps its own close box).</summary>
        public LightVisualElement CloseButton { get; } = new LightVisualElement();
    }

    public class RadPropertyGrid : PropertyGrid
    {
        public SortOrder SortOrder { get => PropertySort == PropertySort.Alphabetical ? SortOrder.Ascending : SortOrder.None; set => PropertySort = value == SortOrder.None ? PropertySort.Categorized : PropertySort.Alphabetical; }
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
    }

    public class RadVScrollBar : VScrollBar
    {
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
    }

    public class RadHScrollBar : HScrollBar
    {
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
    }

    /// <summary>A status strip whose items are RadItems.</summary>
    public partial class RadStatusStrip : StatusStrip, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public RadStatusStrip() { Items = new RadItemOwnerCollection(base.Items); }
        public ComponentThemableElementTree ElementTree => ComponentThemableElementTree.For(this);
        public LightVisualElement StatusBarElement { get; } = new LightVisualElement();
        public void SetSpring(RadItem item, bool spring) { if (item.HostItem is ToolStripStatusLabel l) l.Spring = spring; }
        protected virtual void OnLoad(Size desiredSize) { }
        protected override void OnCreateControl() { base.OnCreateControl(); OnLoad(Size); }
        public new RadItemOwnerCollection Items { get; }
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
    }

    public class RadLabelItem : RadItem { public RadLabelItem() { HostItem = new ToolStripStatusLabel(); } }


    /// <summary>An item that may fill and frame itself.</summary>
    public class UIItemBase : RadItem
    {
        public static readonly RadProperty DrawFillProperty = new RadProperty("DrawFill", typeof(bool), false);
        public static readonly RadProperty DrawBorderProperty = new RadProperty("DrawBorder", typeof(bool), false);
        public bool DrawFill { get => (bool)GetValue(DrawFillProperty); set => SetValue(DrawFillProperty, value); }
        public bool DrawBorder { get => (bool)GetValue(DrawBorderProperty); set => SetValue(DrawBorderProperty, value); }
    }

    /// <summary>An element that draws text, image, fill and border.</summary>
    public class LightVisualElement : UIItemBase
    {
        public static readonly RadProperty DrawTextProperty = new RadProperty("DrawText", typeof(bool), true);
        public static readonly RadProperty ImageProperty = new RadProperty("Image", typeof(Image), null);
        public static readonly RadProperty ImageAlignmentProperty = new RadProperty("ImageAlignment", typeof(ContentAlignment), ContentAlignment.MiddleCenter);
        public static readonly RadProperty TextAlignmentProperty = new RadProperty("TextAlignment", typeof(ContentAlignment), ContentAlignment.MiddleLeft);
        public static readonly RadProperty TextImageRelationProperty = new RadProperty("TextImageRelation", typeof(TextImageRelation), TextImageRelation.Overlay);

        public bool DrawText { get => (bool)GetValue(DrawTextProperty); set => SetValue(DrawTextProperty, value); }
        public override Image Image { get => (Image)GetValue(ImageProperty); set => SetValue(ImageProperty, value); }
        public ContentAlignment ImageAlignment { get => (ContentAlignment)GetValue(ImageAlignmentProperty); set => SetValue(ImageAlignmentProperty, value); }
        public ContentAlignment TextAlignment { get => (ContentAlignment)GetValue(TextAlignmentProperty); set => SetValue(TextAlignmentProperty, value); }
        public TextImageRelation TextImageRelation { get => (TextImageRelation)GetValue(TextImageRelationProperty); set => SetValue(TextImageRelationProperty, value); }
        public virtual int ImageIndex { get; set; } = -1;
        public bool TextWrap { get; set; }
        public bool UseMnemonic { get; set; } = true;
        /// <summary>Whether the element holds the mouse (set while a button of it is down).</summary>
        public bool Capture { get; set; }
        public event EventHandler EnabledChanged;
        protected override void OnEnabledChanged(RadPropertyChangedEventArgs e) { base.OnEnabledChanged(e); EnabledChanged?.Invoke(this, EventArgs.Empty); }
        public Color BackColor2 { get; set; }
        public Color BackColor3 { get; set; }
        public Color BackColor4 { get; set; }
        public GradientStyles BorderGradientStyle { get; set; }
        public SizeF ScaleTransform { get; set; } = new SizeF(1, 1);
        public Telerik.WinControls.Enumerations.ImageScaling ImageScaling { get; set; }
        public ImageLayout ImageLayout { get; set; }
        public int NumberOfColors { get; set; } = 1;
        public Color BorderTopColor { get => (Color)GetValue(BorderTopColorProperty); set => SetValue(BorderTopColorProperty, value); }
        public Color BorderBottomColor { get => (Color)GetValue(BorderBottomColorProperty); set => SetValue(BorderBottomColorProperty, value); }
        public Color BorderTopShadowColor { get => (Color)GetValue(BorderTopShadowColorProperty); set => SetValue(BorderTopShadowColorProperty, value); }
        public Color BorderBottomShadowColor { get => (Color)GetValue(BorderBottomShadowColorProperty); set => SetValue(BorderBottomShadowColorProperty, value); }
        public static readonly RadProperty BorderColorProperty = new RadProperty("BorderColor", typeof(Color), Color.Empty);
        public static readonly RadProperty BorderTopColorProperty = new RadProperty("BorderTopColor", typeof(Color), Color.Empty);
        public static readonly RadProperty BorderBottomColorProperty = new RadProperty("BorderBottomColor", typeof(Color), Color.Empty);
        public static readonly RadProperty BorderTopShadowColorProperty = new RadProperty("BorderTopShadowColor", typeof(Color), Color.Empty);
        public static readonly RadProperty BorderBottomShadowColorProperty = new RadProperty("BorderBottomShadowColor", typeof(Color), Color.Empty);
        public GradientStyles GradientStyle { get; set; }
        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }
        public float BorderWidth { get; set; }
    }
}
