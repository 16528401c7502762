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
    /// Telvaren view, value and control for editing number ranges.
    /// </summary>
    public class TelvarenEditNumberControl : TelvarenViewControl
    {
        #region Fields

        private TelvarenEditNumberView _view;
        private TelvarenEditableNumber _value;
        private Image _icon;

        #endregion

        /// <summary>
        /// Event fired when the value of a control is changed from outside the control
        /// (e.g. new results have been acquired).
        /// </summary>
        public event EventHandler ValueChanged
        {
            // Handlers are attached directly to the inner value, so after Dispose sets the value
            // to null, adding or removing a handler throws.
            add { _value.ValueChanged += value; }
            remove { _value.ValueChanged -= value; }
        }

        /// <summary>
        /// Event fired when the value of a control is edited by the control itself.
        /// </summary>
        public event EventHandler ValueEdited
        {
            add { _view.ValueEdited += value; }
            remove { _view.ValueEdited -= value; }
        }

        /// <summary>
        /// Initializes a new instance of the TelvarenEditNumberControl class
        /// </summary>
        public TelvarenEditNumberControl()
        {
            // The view is created before the value because the binding below needs both.
            this.View = _view = new TelvarenEditNumberView();
            _view.Icon = null;
            this.Size = new Size(150, 58);

            // The value starts unbounded, with a step of 1 and no decimals, until the range
            // properties are set.
            this._value = new TelvarenEditableNumber(new TelvarenDynamicValue<double>("EditNumberValue"), 0, 0, string.Empty, double.NegativeInfinity, double.PositiveInfinity, 1, 0);

            // The binding is one-way from value to view; edits made in the view reach callers
            // through ValueEdited.
            TelvarenBindingOperations.SetBinding((TelvarenObject)_view, _view.ContentProperty, (TelvarenDynamicValue)_value, TelvarenBindingMode.OneWay);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Bindings are cleared before the view is disposed, so that the value no longer
                // pushes into a dead view.
                TelvarenBindingOperations.ClearAllBindings(_view);
                _view.Content = null;
                _view.Dispose();
                _view = null;
                _value = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets/sets the value of 'text' associated with the control.
        /// </summary>
        public override string Text
        {
            get { return _view.Text; }
            set { _view.Text = value; }
        }

        /// <summary>
        /// Gets/sets the icon displayed on the left of the control.
        /// </summary>
        public Image Icon
        {
            get { return _icon; }
            set
            {
                if (_icon != value)
                {
                    _icon = value;
                    // The given image must be a Bitmap; any other Image type makes this cast
                    // throw.
                    _view.Icon = TelvarenImage.CacheBitmap((Bitmap)_icon);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets/sets the value displayed by the control.
        /// </summary>
        public double Value
        {
            get { return this._value.Value; }
            set { this._value.Value = value; }
        }

        /// <summary>
        /// Gets/sets the minimum value allowed to be edited.
        /// </summary>
        public double MinimumValue
        {
            get { return _value.Minimum; }
            set
            {
                if (value != _value.Minimum)
                {
                    // Each parameter setter resends all four parameters, so changing one keeps the
                    // other three.
                    _value.ReviseParameters(value, this.MaximumValue, this.StepSize, this.DecimalPlaces);
                }
            }
        }

        /// <summary>
        /// Gets/sets the maximum value allowed to be edited.
        /// </summary>
        public double MaximumValue
        {
            get { return _value.Maximum; }
            set
            {
                if (value != _value.Maximum)
                {
                    _value.ReviseParameters(this.MinimumValue, value, this.StepSize, this.DecimalPlaces);
                }
            }
        }

        /// <summary>
        /// Gets/sets the amount to change the edited value each time the 
        /// HIT is tapped on one of the arrows.
        /// </summary>
        public double StepSize
        {
            get { return _value.StepSize; }
            set
            {
                if (value != _value.StepSize)
                {
                    _value.ReviseParameters(this.MinimumValue, this.MaximumValue, value, this.DecimalPlaces);
                }
            }
        }

        /// <summary>
        /// Gets/sets the number of decimal places to display the number.
        /// </summary>
        public int DecimalPlaces
        {
            get { return _value.DecimalPlaces; }
            set
            {
                if (value != _value.DecimalPlaces)
                {
                    _value.ReviseParameters(this.MinimumValue, this.MaximumValue, this.StepSize, value);
                }
            }
        }

        /// <summary>
        /// Gets/sets the format to use when editing the numeric value.
        /// </summary>
        public string TextFormat
        {
            get { return _value.TextFormat; }
            set
            {
                if (_value.TextFormat != value)
                {
                    _value.TextFormat = value;
                    Invalidate();
                }
            }
        }

        protected override void DoHighlight(ITelvarenSurface surface, TelvarenRectangleF bounds)
        {
            if (!bounds.IsZeroSize)
            {
                using (ITelvarenPen pen = TelvarenPen.Get(TelvarenColors.Pumpkin, 5.0F, TelvarenDashStyle.Solid))
                {
                    TelvarenRectangleF r = bounds;
                    // The frame is inset by 3 so that the 5-wide pen stays mostly inside the
                    // bounds.
                    r.Shrink(3);
                    surface.DrawRectangle(pen, r);
                }
            }
        }

        /// <summary>
        /// Changes the inclusive range of the control.
        /// </summary>
        /// <param name="min">New minimum value.</param>
        /// <param name="max">New maximum value.</param>
        public void SetRange(double min, double max)
        {
            // Setting both ends in one call avoids an in-between state where the new minimum would
            // be above the old maximum.
            _value.ReviseParameters(min, max, this.StepSize, this.DecimalPlaces);
        }
    }
}
