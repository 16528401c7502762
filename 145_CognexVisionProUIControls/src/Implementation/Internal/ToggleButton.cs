using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	/// <summary>
	/// Summary description for ToggleButton.
	/// </summary>
	public class ToggleButton : Control
	{
    /// <summary>
    /// Initializes this object.
    /// </summary>
    public ToggleButton()
    {
      //
      // The following call is required for the Windows.Forms
      // designer support.
      //
      InitializeComponent();
      // The size is set before SetContent, because the content bounds come from it. 75x23 gives
      // content at (2,2), 71x19.
      this.Size = new Size(75, 23);
      // _content is still null here, so SetContent creates the default centered label.
      SetContent(_content);
      SetChecked(_checked);
      SetText(Text);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing) {
        if (_components != null) {
          _components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Gets or sets the checked state.
    /// </summary>
    [DefaultValue(false)]
    public bool Checked
    {
      get {
        return _checked;
      }
      set {
        // The events fire only on a real change. A CheckedChanging handler that cancels leaves the
        // state and the paint alone.
        if (value != _checked) {
          CancelEventArgs e = new CancelEventArgs(false);
          OnCheckedChanging(e);
          if (!e.Cancel) {
            SetChecked(value);
            Invalidate();
            OnCheckedChanged();
          }
        }
      }
    }

    /// <summary>
    /// Gets or sets the control to display in the center.
    /// </summary>
    public Control Content
    {
      get {
        return _content;
      }
      set {
        // A null value is replaced by a new label, so Content is never null after construction.
        if (value != _content) {
          CancelEventArgs e = new CancelEventArgs(false);
          OnContentChanging(e);
          if (!e.Cancel) {
            SetContent(value);
            Invalidate();
            OnContentChanged();
          }
        }
      }
    }

    /// <summary>
    /// Gets or sets the text to display.
    /// </summary>
    [DefaultValue("")]
    public override string Text
    {
      get {
        return base.Text;
      }
      set {
        // TextChanging can veto the change. TextChanged is raised by Control when SetText assigns
        // base.Text.
        if (value != Text) {
          CancelEventArgs e = new CancelEventArgs(false);
          OnTextChanging(e);
          if (!e.Cancel) {
            SetText(value);
            Invalidate();
          }
        }
      }
    }

    /// <summary>Raises the <see cref="CheckedChanging"/> event.</summary>
    /// <param name="e">Event data.</param>
    protected virtual void OnCheckedChanging(CancelEventArgs e)
    {
      if (CheckedChanging != null) {
        CheckedChanging(this, e);
      }
    }

    /// <summary>Raises the <see cref="CheckedChanged"/> event.</summary>
    protected virtual void OnCheckedChanged()
    {
      if (CheckedChanged != null) {
        CheckedChanged(this, EventArgs.Empty);
      }
    }

    /// <summary>Raises the <see cref="ContentChanging"/> event.</summary>
    /// <param name="e">Event data.</param>
    protected virtual void OnContentChanging(CancelEventArgs e)
    {
      if (ContentChanging != null) {
        ContentChanging(this, e);
      }
    }

    /// <summary>Raises the <see cref="ContentChanged"/> event.</summary>
    protected virtual void OnContentChanged()
    {
      if (ContentChanged != null) {
        ContentChanged(this, EventArgs.Empty);
      }
    }

    /// <summary>Raises the <see cref="TextChanging"/> event.</summary>
    /// <param name="e">Event data.</param>
    protected virtual void OnTextChanging(CancelEventArgs e)
    {
      if (TextChanging != null) {
        TextChanging(this, e);
      }
    }

    ///<summary>
    ///Raises the TextChanged event.
    ///</summary>
    ///<param name="e">Event data.</param>
    protected override void OnTextChanged(EventArgs e)
    {
      base.OnTextChanged(e);
    }

    /// <summary>
    /// Overridden to support mouse clicks changing checked state.
    /// </summary>
    /// <param name="e">Event data.</param>
    protected override void OnClick(EventArgs e)
    {
      // Invert checked state.
      Checked = !_checked;
      // The toggle happens before the base raises Click, so Click handlers see the new state.
      base.OnClick (e);
    }

    /// <summary>
    /// Overridden to support painting.
    /// </summary>
    /// <param name="pe">Event data.</param>
    protected override void OnPaint(PaintEventArgs pe)
    {
      base.OnPaint (pe);

      // Shrink rectangle to remove 1-pixel border.
      Rectangle rect = ClientRectangle;
      // DrawRectangle covers Width + 1 pixels. Shrinking by one keeps the right and bottom edges
      // inside the client area.
      rect.Size = new Size(rect.Width - 1, rect.Height - 1);

      // Checked draws a flat outline, the pressed look. Unchecked draws a raised 3D border.
      if (_checked) {
        // Simple outline.
        pe.Graphics.DrawRectangle(SystemPens.ControlDark, rect);
      }
      else {
        // Draw raised border.
        pe.Graphics.DrawLines(SystemPens.ControlLightLight,
                              new Point[] { new Point(rect.Left, rect.Bottom),
                                            new Point(rect.Left, rect.Top),
                                            new Point(rect.Right - 1, rect.Top) });
        // Dark edge on the bottom and right, against the light top-left edge above.
        pe.Graphics.DrawLines(SystemPens.ControlDarkDark,
                              new Point[] { new Point(rect.Right, rect.Top),
                                            new Point(rect.Right, rect.Bottom),
                                            new Point(rect.Left + 1, rect.Bottom) });
        // The inner shadow sits one pixel inside the outer edge.
        rect.Inflate(-1, -1);
        pe.Graphics.DrawLines(SystemPens.ControlDark,
                              new Point[] { new Point(rect.Right, rect.Top),
                                            new Point(rect.Right, rect.Bottom),
                                            new Point(rect.Left, rect.Bottom) });
      }
    }

    /// <summary>
    /// Overridden to support resizing.
    /// </summary>
    /// <param name="e">Event data.</param>
    protected override void OnResize(EventArgs e)
    {
      // Redraw entire control surface.
      Invalidate();
      base.OnResize (e);
    }

    /// <summary>
    /// Initializes all components.
    /// </summary>
    private void InitializeComponent()
    {
      _components = new System.ComponentModel.Container();
    }

    /// <summary>
    /// Responds to <see cref="Content"/> control click by toggling the
    /// checked state.
    /// </summary>
    /// <param name="sender">Source of event.</param>
    /// <param name="e">Event data.</param>
    private void _content_Click(object sender, EventArgs e)
    {
      // The content covers the control, so clicks land on it rather than on this control. This
      // handler does the toggle, and the control's own Click event is not raised for these clicks.
      Checked = !_checked;
      Invalidate();
    }

    /// <summary>
    /// Changes content.  No events are fired.
    /// </summary>
    /// <param name="value">Content.</param>
    private void SetContent(Control value)
    {
      if (null != _content) {
        // The old content is unhooked and removed but not disposed, so it no longer toggles this
        // button.
        _content.Click -= _content_Click;
        this.Controls.Remove(_content);
      }
      _content = value;
      if (null == _content) {
        Label label = new Label();
        label.TextAlign = ContentAlignment.MiddleCenter;
        _content = label;
      }
      _content.Click += _content_Click;
      Rectangle rect = ClientRectangle;
      // The 2-pixel inset matches the painted border. The anchors keep the content inside it when
      // the button is resized.
      rect.Inflate(-2, -2);  // give space for toggle button's border
      _content.Bounds = rect;
      _content.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom |
                         AnchorStyles.Left | AnchorStyles.Right);
      SetChecked(_checked);
      // The new content takes over the button's current text.
      SetText(Text);
      Controls.Add(_content);
    }

    /// <summary>
    /// Sets checked state.  No events are fired.
    /// </summary>
    /// <param name="checkd">if set to <c>true</c> is checked.</param>
    private void SetChecked(bool checkd)
    {
      _checked = checkd;
    }

    /// <summary>
    /// Sets the text.  No events are fired.
    /// </summary>
    /// <param name="value">Value.</param>
    private void SetText(string value)
    {
      base.Text = value;
      if (null != _content) {
        // Only the text is mirrored into the content; other properties of a supplied control are
        // left as they are.
        _content.Text = Text;
      }
    }

    #region Events

    /// <summary>
    /// Occurs when the checked state is about to change.
    /// </summary>
    /// <remarks>
    /// Set <see cref="CancelEventArgs.Cancel"/> to <c>true</c> to
    /// cancel the change.
    /// </remarks>
    public event CancelEventHandler CheckedChanging;

    /// <summary>
    /// Occurs after the checked state has changed.
    /// </summary>
    public event EventHandler CheckedChanged;

    /// <summary>
    /// Occurs when the <see cref="Content"/> is about to change.
    /// </summary>
    /// <remarks>
    /// Set <see cref="CancelEventArgs.Cancel"/> to <c>true</c> to
    /// cancel the change.
    /// </remarks>
    public event CancelEventHandler ContentChanging;

    /// <summary>
    /// Occurs after the <see cref="Content"/> has changed.
    /// </summary>
    public event EventHandler ContentChanged;

    /// <summary>
    /// Occurs when the text is about to change.
    /// </summary>
    /// <remarks>
    /// Set <see cref="CancelEventArgs.Cancel"/> to <c>true</c> to
    /// cancel the change.
    /// </remarks>
    public event CancelEventHandler TextChanging;

    #endregion Events

    /// <summary>Required designer variable.</summary>
    private System.ComponentModel.Container _components = null;

    /// <summary>Indicates state of checked flag.</summary>
    private bool _checked = false;

    /// <summary>The control to use as content.</summary>
    private Control _content = null;
  }
}
