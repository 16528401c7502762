/*
 * A WinForms two-state button that flips a checked flag when it or its hosted child control is
 * clicked. It draws a flat dark border when checked and a raised bevel when not. The hosted child
 * (Content) fills the client area inset by 2 pixels and shows the button's Text; if none is
 * supplied, a centered Label is created and owned. Assigning Checked, Content or Text first raises
 * a cancellable Changing event, then applies the value through the private Set methods and
 * repaints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Cognex.VisionPro.Implementation.Internal {

public class CogToggleButton : Control {

    private Container components;

    public CogToggleButton() {

        InitializeComponent();

        // Size is set before SetContent so the child's bounds come from it: 75x23 inflated by -2
        // gives 71x19 at (2,2). The anchors then keep that inset on later resizes.
        Size = new Size(75, 23);
        SetContent(_content);
        SetChecked(_checked);
        SetText(Text);
    }

    protected override void Dispose(bool disposing) {

        if (disposing) {
            if (components != null) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    [DefaultValue(false)]
    public bool Checked {
        get {
            return _checked;
        }
        set {
            if (value != _checked) {
                // A handler vetoes by setting Cancel to true, which leaves the state unchanged and
                // suppresses CheckedChanged.
                CancelEventArgs e = new CancelEventArgs(false);
                OnCheckedChanging(e);
                if (e.Cancel == false) {
                    SetChecked(value);
                    Invalidate();
                    OnCheckedChanged();
                }
            }
        }
    }

    public Control Content {
        get {
            return _content;
        }
        set {
            // Reference comparison, so reassigning the same instance is a no-op whatever Equals
            // does.
            if (!ReferenceEquals(value, _content)) {
                CancelEventArgs e = new CancelEventArgs(false);
                OnContentChanging(e);
                if (e.Cancel == false) {
                    SetContent(value);
                    Invalidate();
                    OnContentChanged();
                }
            }
        }
    }

    [DefaultValue("")]
    public override string Text {
        get {
            return base.Text;
        }
        set {
            // No change event is raised here directly; base.Text raises TextChanged when SetText
            // assigns it.
            if (value != base.Text) {
                CancelEventArgs e = new CancelEventArgs(false);
                OnTextChanging(e);
                if (e.Cancel == false) {
                    SetText(value);
                    Invalidate();
                }
            }
        }
    }

    //
    // Generated ///////////////////////////////////////
    //

    private void InitializeComponent() {
        components = new Container();
    }

    //
    // Events //////////////////////////////////////////
    //

    public event CancelEventHandler CheckedChanging;

    protected virtual void OnCheckedChanging(CancelEventArgs e) {
        if (CheckedChanging != null) {
            CheckedChanging(this, e);
        }
    }

    public event EventHandler CheckedChanged;

    protected virtual void OnCheckedChanged() {
        if (CheckedChanged != null) {
            CheckedChanged(this, EventArgs.Empty);
        }
    }

    public event CancelEventHandler ContentChanging;

    protected virtual void OnContentChanging(CancelEventArgs e) {
        if (ContentChanging != null) {
            ContentChanging(this, e);
        }
    }

    public event EventHandler ContentChanged;

    protected virtual void OnContentChanged() {
        if (ContentChanged != null) {
            ContentChanged(this, EventArgs.Empty);
        }
    }

    public event CancelEventHandler TextChanging;

    protected virtual void OnTextChanging(CancelEventArgs e) {
        if (TextChanging != null) {
            TextChanging(this, e);
        }            
    }

    protected override void OnTextChanged(EventArgs e) {
        base.OnTextChanged(e);
    }

    protected override void OnClick(EventArgs e) {
        // Toggles through the property, so CheckedChanging can still cancel a click.
        Checked = !_checked;
        base.OnClick(e);
    }

    protected override void OnPaint(PaintEventArgs pe) {
        base.OnPaint(pe);

        Rectangle r = ClientRectangle;
        // DrawRectangle and DrawLines include their end pixels, so shrinking by one keeps the
        // right and bottom edges visible: a 75x23 client gives Right 74 and Bottom 22.
        r.Size = new Size(r.Width - 1, r.Height - 1);

        if (_checked) {
            pe.Graphics.DrawRectangle(SystemPens.ControlDark, r);
        }
        else {
            // Outer bevel
            pe.Graphics.DrawLines(
                SystemPens.ControlLightLight, 
                new Point[]{
                    new Point(r.Left, r.Bottom),
                    new Point(r.Left, r.Top),
                    new Point(r.Right - 1, r.Top)});
            // Light top-left and dark bottom-right lines give the raised look; Right - 1 and Left
            // + 1 stop each stroke from overdrawing the other's corner.
            pe.Graphics.DrawLines(
                SystemPens.ControlDarkDark, 
                new Point[]{
                    new Point(r.Right, r.Top),
                    new Point(r.Right, r.Bottom),
                    new Point(r.Left + 1, r.Bottom)});
            // Inner bevel
            r.Inflate(-1, -1);
            // After inflating by -1, only a dark right and bottom inner line is drawn, deepening
            // the shadow side.
            pe.Graphics.DrawLines(
                SystemPens.ControlDark, 
                new Point[]{
                    new Point(r.Right, r.Top),
                    new Point(r.Right, r.Bottom),
                    new Point(r.Left, r.Bottom)});
        }
    }

    protected override void OnResize(EventArgs e) {
        // The border geometry depends on the client size, so the whole control is repainted on
        // resize.
        Invalidate();
        base.OnResize(e);
    }
        
    private void SetContent(Control value) {

        if (_content != null) {
            // Unhooking stops the detached control from still toggling this button.
            _content.Click -= new EventHandler(_content_Click);
            // Supplied content is detached but not disposed here, so its lifetime stays with
            // whoever supplied it. The internally created default label has no other owner.
            Controls.Remove(_content);
            if (_ownsContent) {
                _content.Dispose();
            }
        }
        _content = value;
        // Ownership is reset first, so a caller-supplied control is never disposed by a later
        // swap.
        _ownsContent = false;
        if (_content == null) {
            Label l = new Label();
            l.TextAlign = ContentAlignment.MiddleCenter;
            _content = l;
            _ownsContent = true;
        }
        _content.Click += new EventHandler(_content_Click);
        Rectangle r = ClientRectangle;
        r.Inflate(-2, -2);
        _content.Bounds = r;
        _content.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        // Reapplies the current text to the new child, which otherwise keeps its own text.
        SetChecked(_checked);
        SetText(Text);
        Controls.Add(_content);
    }

    private void SetChecked(bool checkd) {
        _checked = checkd;
    }

    private void SetText(string value) {
        base.Text = value;
        if (_content != null) {
            // Copies Text back after assignment, so the child shows exactly what the control
            // stored.
            _content.Text = Text;
        }
    }

    private bool _checked = false;
    private Control _content = null;
    private bool _ownsContent = false;

    /// <summary>
    /// Clicks on the child do not reach this control's OnClick, so they are toggled here through
    /// the same cancellable property.
    /// </summary>
    private void _content_Click(object sender, EventArgs e) {
        Checked = !_checked;
        Invalidate();
    }
}
}
