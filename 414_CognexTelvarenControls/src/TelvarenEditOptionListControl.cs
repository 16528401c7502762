/*
 * Wraps an option-list view in a control. The selected index and option strings live in an
 * editable option list that is bound one way to the view's content. That list's change
 * notifications are re-raised as this control's ValueChanged. ValueEdited subscriptions go
 * straight to the view. Assigning Options builds a new list, then rebinds and resubscribes it.
 * Highlighting draws a thick pumpkin outline inside the given bounds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.Controls
{
  public class TelvarenEditOptionListControl : TelvarenViewControl
  {
    private Image _icon = null;
    public event EventHandler ValueChanged;
    /// <summary>
    /// Handlers are stored on the view's own event, so they are raised by the view with the view as
    /// sender, not this control.
    /// </summary>
    public event EventHandler ValueEdited
    {
      add { _view.ValueEdited += value; }
      remove { _view.ValueEdited -= value; }
    }

    private TelvarenEditOptionListView _view = new TelvarenEditOptionListView();
    /// <summary>
    /// The default list has selection 0 and a single empty option, so Value and Options work before
    /// any options are assigned.
    /// </summary>
    private TelvarenEditableOptionList _value = new TelvarenEditableOptionList(new TelvarenDynamicValue<int>("EditOptionListValue"),
                                                                     0,
                                                                     new string[] { string.Empty });

    public TelvarenEditOptionListControl()
    {
      View = _view;

      _view.Icon = null;

      Size = new Size(150, 58);

      // The view shows whatever list _value holds at binding time; this binding must be redone
      // whenever _value is replaced.
      TelvarenBindingOperations.SetBinding(_view, _view.ContentProperty, _value, TelvarenBindingMode.OneWay);
      _value.ValueChanged += value_ValueChanged;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // The content is cleared before the view is disposed, which detaches the list from it.
        _view.Content = null;
        _view.Dispose();
        _view = null;
        _value = null;
      }
      base.Dispose(disposing);
    }

    [Category("Appearance")]
    [Description("Text used to display number.")]
    public override string Text
    {
      get { return _view.Text; }
      set { _view.Text = value; }
    }

    [Category("Appearance")]
    [Description("Icon associated with control.")]
    public Image Icon
    {
      get { return _icon; }
      set
      {
        if (_icon != value)
        {
          _icon = value;
          // The cast needs the assigned Image to be a Bitmap; any other Image type throws
          // InvalidCastException here.
          _view.Icon = TelvarenImage.CacheBitmap((Bitmap)_icon);
          Invalidate();
        }
      }
    }

    [Category("Behavior")]
    [Description("Selected option index.")]
    public int Value
    {
      get { return _value.Value; }
      set
      {
        // Writes are skipped when the index is unchanged, which avoids a redundant change
        // notification and repaint.
        if (_value.Value != value)
        {
          _value.Value = value;
          Invalidate();
        }
      }
    }

    [Category("Behavior")]
    [Description("Available options.")]
    public string[] Options
    {
      get { return _value.Options; }
      set
      {
        // A fresh list is built rather than updated in place, so the selection resets to index 0
        // whenever the options change.
        _value = new TelvarenEditableOptionList(new TelvarenDynamicValue<int>("EditOptionListValue"), 0, value);
        TelvarenBindingOperations.SetBinding(_view, _view.ContentProperty, _value, TelvarenBindingMode.OneWay);
        _value.ValueChanged += value_ValueChanged;
        Invalidate();
      }
    }

    void value_ValueChanged(object sender, EventArgs e)
    {
      // The null check covers the case where no handler is attached.
      if (ValueChanged != null)
      {
        ValueChanged(this, e);
      }
    }

    protected override void DoHighlight(ITelvarenSurface surface, TelvarenRectangleF bounds)
    {
      // Nothing is drawn for zero-size bounds.
      if (!bounds.IsZeroSize)
      {
        using (ITelvarenPen focusPen = TelvarenPen.Get(TelvarenColors.Pumpkin, 5.0f, TelvarenDashStyle.Solid))
        {
          TelvarenRectangleF innerBounds = bounds;
          // The outline is drawn inset from the bounds rather than on their edge, so the 5-wide
          // stroke sits inside the control's area.
          innerBounds.Shrink(3);
          surface.DrawRectangle(focusPen, innerBounds);
        }
      }
    }
  }
}
