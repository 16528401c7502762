using System;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Drawing;
using System.Drawing;
using Cognex.Telvaren.DiagnosticsSystem.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.DiagnosticsSystem;
using Cognex.Telvaren.Controls;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// Telvaren view, value and control for editing from listed options.
    /// </summary>
    public class TelvarenEditOptionListControl : TelvarenViewControl
    {
        #region Fields

        private TelvarenEditOptionListView _view = new TelvarenEditOptionListView();
        /// <summary>
        /// The list starts with a single empty option, so index 0 is valid before Options is set.
        /// </summary>
        private TelvarenEditableOptionList _value = new TelvarenEditableOptionList(new TelvarenDynamicValue<int>("EditOptionListValue"), 0, new string[] { string.Empty });
        private Image _icon;

        #endregion

        /// <summary>
        /// Event fired when the value of a control is changed from outside the control.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Event fired when the value of a control is edited by the control itself.
        /// </summary>
        public event EventHandler ValueEdited
        {
            add { _view.ValueEdited += value; }
            remove { _view.ValueEdited -= value; }
        }

        /// <summary>
        /// Initializes a new instance of the TelvarenEditOptionListControl class.
        /// </summary>
        public TelvarenEditOptionListControl()
        {
            this.View = _view;
            _view.Icon = null;
            this.Size = new System.Drawing.Size(150, 58);

            TelvarenBindingOperations.SetBinding((TelvarenObject)_view, _view.ContentProperty, (TelvarenDynamicValue)_value, TelvarenBindingMode.OneWay);

            this._value.ValueChanged += new EventHandler(value_ValueChanged);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unlike the number control, bindings are not cleared here; only the view's
                // content is dropped.
                _view.Content = null;
                _view.Dispose();
                _view = null;
                _value = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets/sets the text value display above the value control.
        /// </summary>
        public override string Text
        {
            get { return _view.Text; }
            set { _view.Text = value; }
        }

        /// <summary>
        /// Gets/sets the icon display to the left of the value control.
        /// </summary>
        public Image Icon
        {
            get { return _icon; }
            set
            {
                if (_icon != value)
                {
                    _icon = value;
                    _view.Icon = TelvarenImage.CacheBitmap((Bitmap)_icon);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets/sets the index of the value in the options list to display.
        /// </summary>
        public int Value
        {
            get { return this._value.Value; }
            set
            {
                // Setting the same index again does nothing, so it does not cause a repaint.
                if (this._value.Value != value)
                {
                    this._value.Value = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets/sets the list of options to display in the editor.
        /// </summary>
        public string[] Options
        {
            get { return this._value.Options; }
            set
            {
                // Setting Options replaces the whole value object and resets the index to 0.
                // Handlers on the old object stay attached to it but are no longer used.
                _value = new TelvarenEditableOptionList(new TelvarenDynamicValue<int>("EditOptionListValue"), 0, value);
                // The new value has to be bound again, or the view would keep showing the old
                // list.
                TelvarenBindingOperations.SetBinding((TelvarenObject)_view, _view.ContentProperty, (TelvarenDynamicValue)_value, TelvarenBindingMode.OneWay);
                // The forwarder is hooked up again so that ValueChanged keeps firing for the new
                // list.
                this._value.ValueChanged += new EventHandler(value_ValueChanged);
                this.Invalidate();
            }
        }

        private void value_ValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
            {
                // The sender is replaced with this control, so subscribers see the control and not
                // the inner value.
                ValueChanged(this, e);
            }
        }

        protected override void DoHighlight(ITelvarenSurface surface, TelvarenRectangleF bounds)
        {
            if (!bounds.IsZeroSize)
            {
                using (ITelvarenPen pen = TelvarenPen.Get(TelvarenColors.Pumpkin, 5.0F, TelvarenDashStyle.Solid))
                {
                    TelvarenRectangleF r = bounds;
                    r.Shrink(3);
                    surface.DrawRectangle(pen, r);
                }
            }
        }
    }
}
