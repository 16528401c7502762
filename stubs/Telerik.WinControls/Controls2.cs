// Stands in for the commercial WinForms control suite Telerik.WinControls: further members of the basic controls
// (spin editor and its parts, radio and toggle buttons, track bar, group box, page view, progress bar, status strip,
// form behaviour), and the RadControl view of the controls that the suite builds as RadControls but that stand here
// on other WinForms controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace Telerik.WinControls
{
    public partial class RadControl : ISupportInitialize
    {
        /// <summary>The designers cast the control to ISupportInitialize around its settings: layout waits meanwhile.</summary>
        public void BeginInit() => SuspendLayout();
        public void EndInit() => ResumeLayout();
        // The suite's spin editor, group box, drop-down list and list view are RadControls. Here they stand on
        // NumericUpDown, GroupBox, ComboBox and ListView, so where a caller takes one as a RadControl it gets a
        // RadControl that speaks for it: the same element tree (root element, theme texts) and image list.
        RadControl(Control host) { this.host = host; }
        public static implicit operator RadControl(RadSpinEditor control) => control == null ? null : new RadControl(control);
        public static implicit operator RadControl(RadGroupBox control) => control == null ? null : new RadControl(control);
        public static implicit operator RadControl(RadDropDownList control) => control == null ? null : new RadControl(control);
        public static implicit operator RadControl(RadListView control) => control == null ? null : new RadControl(control);
    }
}

namespace Telerik.WinControls.UI
{
    /// <summary>The parts of a spin editor: its text box and its two buttons.</summary>
    public class RadSpinElement : LightVisualElement
    {
        readonly RadSpinEditor owner;
        internal RadSpinElement(RadSpinEditor owner)
        {
            this.owner = owner;
            TextBoxItem = new RadTextBoxItem(owner.Controls.OfType<TextBox>().FirstOrDefault() ?? new TextBox());
            ButtonUp.Click += (s, e) => owner.UpButton();
            ButtonDown.Click += (s, e) => owner.DownButton();
        }
        public RadTextBoxItem TextBoxItem { get; }
        public TextBox TextBoxControl => TextBoxItem.TextBoxControl;
        public RadRepeatButtonElement ButtonUp { get; } = new RadRepeatButtonElement();
        public RadRepeatButtonElement ButtonDown { get; } = new RadRepeatButtonElement();
        public bool ReadOnly { get => owner.ReadOnly; set => owner.ReadOnly = value; }
        public bool EnableMouseWheel { get; set; } = true;
        public new bool ContainsFocus => owner.ContainsFocus;
        /// <summary>Whether the mouse is over the editor; setting false drops the hover look (the editor is drawn again).</summary>
        public new bool ContainsMouse
        {
            get => owner.IsHandleCreated && owner.ClientRectangle.Contains(owner.PointToClient(Cursor.Position));
            set { if (!value) owner.Invalidate(); }
        }
        /// <summary>Takes the typed text as the value (or puts the value back when the text is no number).</summary>
        public void Validate() => owner.CommitEditText();
        public RoundRectShape Shape { get; set; }
    }

    public partial class RadSpinEditor
    {
        public event ValueChangingEventHandler ValueChanging;
        RadSpinElement spinElement;
        public RadSpinElement SpinElement => spinElement ?? (spinElement = new RadSpinElement(this));
        internal void CommitEditText() => ValidateEditText();
        public bool ShowBorder { get => BorderStyle != BorderStyle.None; set => BorderStyle = value ? BorderStyle.Fixed3D : BorderStyle.None; }
        public HorizontalAlignment TextAlignment { get => TextAlign; set => TextAlign = value; }
        public void BeginInit() => ((ISupportInitialize)this).BeginInit();
        public void EndInit() => ((ISupportInitialize)this).EndInit();

        bool AllowChange(decimal newValue)
        {
            if (ValueChanging == null || newValue == Value) return true;
            var args = new ValueChangingEventArgs(newValue, Value);
            ValueChanging(this, args);
            return !args.Cancel;
        }
        public override void UpButton() { if (AllowChange(Math.Min(Maximum, Value + Increment))) base.UpButton(); }
        public override void DownButton() { if (AllowChange(Math.Max(Minimum, Value - Increment))) base.DownButton(); }
        protected override void ValidateEditText()
        {
            if (decimal.TryParse(Text, out var typed) && !AllowChange(Math.Max(Minimum, Math.Min(Maximum, typed)))) { UpdateEditText(); return; }
            base.ValidateEditText();
        }
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (!SpinElement.EnableMouseWheel) { if (e is HandledMouseEventArgs h) h.Handled = true; return; }
            base.OnMouseWheel(e);
        }
    }

    public partial class RadRadioButton : ISupportInitialize
    {
        bool loaded;
        public CheckState CheckState { get => Checked ? CheckState.Checked : CheckState.Unchecked; set => Checked = value == CheckState.Checked; }
        public ContentAlignment RadioCheckAlignment { get => CheckAlign; set => CheckAlign = value; }
        public ContentAlignment TextAlignment { get => TextAlign; set => TextAlign = value; }
        /// <summary>Wrapped text needs a fixed size, so wrapping turns AutoSize off.</summary>
        public bool TextWrap { get => !AutoSize; set => AutoSize = !value; }
        protected bool IsLoaded => loaded;
        protected bool IsInitializing { get; private set; }
        protected void SetIsInitializing(bool value) => IsInitializing = value;
        /// <summary>Makes the control's element tree (the WinForms control itself is ready once made).</summary>
        protected void LoadElementTree() { ComponentThemableElementTree.For(this); loaded = true; }
        protected override void OnCreateControl() { base.OnCreateControl(); loaded = true; }
        public void BeginInit() => IsInitializing = true;
        public void EndInit() => IsInitializing = false;
    }

    public class RadToggleButtonElement : RadButtonElement { }

    public partial class RadToggleButton
    {
        public event CheckStateChangingEventHandler CheckStateChanging;
        /// <summary>Asks for the tooltip of the button (the sender is the button's element); the text is shown on hover.</summary>
        public event ToolTipTextNeededEventHandler ToolTipTextNeeded;
        public bool ToggleOnClick { get; set; } = true;
        protected override RadButtonElement CreateButtonElement() => new RadToggleButtonElement();
        ToolTip toolTip;
        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            if (ToolTipTextNeeded == null) return;
            var args = new ToolTipTextNeededEventArgs(ButtonElement.ToolTipText);
            ToolTipTextNeeded(ButtonElement, args);
            if (string.IsNullOrEmpty(args.ToolTipText)) return;
            if (toolTip == null) toolTip = new ToolTip();
            toolTip.SetToolTip(this, args.ToolTipText);
        }
        protected override void Dispose(bool disposing) { if (disposing) toolTip?.Dispose(); base.Dispose(disposing); }
    }

    public partial class RadTrackBar
    {
        /// <summary>Raised by the suite for each label it draws; the WinForms TrackBar draws no labels, so it is not raised.</summary>
        public event LabelFormattingEventHandler LabelFormatting;
        /// <summary>The spacing of the ticks the TrackBar draws.</summary>
        public int SmallTickFrequency { get => TickFrequency; set => TickFrequency = Math.Max(1, value); }
        /// <summary>The spacing of the suite's larger ticks; the TrackBar draws one kind of tick, so it is kept.</summary>
        public int LargeTickFrequency { get; set; }
        public bool EnableAnalytics { get; set; }
    }

    /// <summary>The designers cast these controls to ISupportInitialize around their settings: layout waits meanwhile.</summary>
    public partial class RadDropDownList : ISupportInitialize
    {
        public void BeginInit() => SuspendLayout();
        public void EndInit() => ResumeLayout();
    }

    public partial class RadGroupBox : ISupportInitialize
    {
        public void BeginInit() => SuspendLayout();
        public void EndInit() => ResumeLayout();
    }

    public partial class RadPageView
    {
        public void BeginInit() => SuspendLayout();
        public void EndInit() => ResumeLayout();
    }

    public partial class RadProgressBar
    {
        /// <summary>The bar's first (main) value.</summary>
        public int Value1 { get => Value; set => Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
    }

    public partial class RadStatusStrip
    {
        public bool GetSpring(RadItem item) => item.HostItem is ToolStripStatusLabel l && l.Spring;
    }

    public partial class RadForm
    {
        public RadForm() { FormBehavior = InitializeFormBehavior(); }
        public FormControlBehavior FormBehavior { get; }
        protected virtual FormControlBehavior InitializeFormBehavior() => new RadFormBehavior(this);
        protected override void WndProc(ref Message m)
        {
            if (FormBehavior != null && FormBehavior.HandleWndProc(ref m)) return;
            base.WndProc(ref m);
        }
    }
}

namespace Telerik.WinControls.UI
{
    public partial class RadButtonBase : ISupportInitialize
    {
        public void BeginInit() => SuspendLayout();
        public void EndInit() => ResumeLayout();
        /// <summary>Whether the text wraps onto more lines (a wrapped text needs AutoSize off).</summary>
        public bool TextWrap { get; set; }
        public ContentAlignment TextAlignment { get => TextAlign; set => TextAlign = value; }
        public AutoSizeMode AutoSizeMode { get => GetAutoSizeMode(); set => SetAutoSizeMode(value); }
        /// <summary>Whether the button shows its text (DisplayStyle Text or ImageAndText).</summary>
        public bool DrawText
        {
            get => DisplayStyle == DisplayStyle.Text || DisplayStyle == DisplayStyle.ImageAndText;
            set => DisplayStyle = value ? (DisplayStyle == DisplayStyle.Image ? DisplayStyle.ImageAndText : DisplayStyle == DisplayStyle.None ? DisplayStyle.Text : DisplayStyle)
                                        : (DisplayStyle == DisplayStyle.ImageAndText ? DisplayStyle.Image : DisplayStyle == DisplayStyle.Text ? DisplayStyle.None : DisplayStyle);
        }
    }
}
