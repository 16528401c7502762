/*
 * Numeric up/down control that keeps a raw subject value apart from what it shows. An optional
 * IDoubleConverter maps raw values to display units (ConvertTo) and back (ConvertFrom), and the
 * text is always rebuilt from the raw value. The raw value changes through the SubjectValue
 * binding, the spin buttons, or typed text committed with Enter or loss of focus. Each of these
 * goes through OnDisplayedValueChanged, then OnRefreshDisplayedValue, which rewrites Text and
 * pushes the raw value back out through the two-way SubjectValue. Limits take the tighter of a
 * property bound and a user bound scaled by ValueScale. While typing, the background shows whether
 * the text parses within those limits.
 */
namespace Cognex.VisionProUI.Controls.Internal.Controls
{
    using Cognex.VisionProUI.Controls.Implementation;
    using Implementation;
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using Xceed.Wpf.Toolkit;

    /// <summary>
    /// WPF Numeric up/down.
    /// </summary>
    public partial class VisionProUpDown : DoubleUpDown, INotifyPropertyChanged
    {
        /// <summary>
        /// The Subject value
        /// </summary>
        public double SubjectValue
        {
            get
            {
                return (double)this.GetValue(PropertyTypeProperty);
            }

            set
            {
                this.SetValue(PropertyTypeProperty, value);
            }
        }

        /// <summary>
        /// A new bound value is first mapped to display units and then mapped back inside
        /// OnDisplayedValueChanged. With no converter the value is stored unchanged. The write-back
        /// in OnRefreshDisplayedValue is skipped when the value already matches, so this callback
        /// does not loop.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is VisionProUpDown control && e.OldValue != e.NewValue)
            {
                control.OnDisplayedValueChanged(control.ComputeDisplayedValue((double)e.NewValue));
            }
        }

        /// <summary>
        /// The edit colour marks typed text that parses within the limits but is not committed yet.
        /// The error colour marks text that does not parse or is out of range.
        /// </summary>
        private readonly System.Windows.Media.Brush _editColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(ToolPropertyProvider.UserChangeNotWrittenBackColor.A, ToolPropertyProvider.UserChangeNotWrittenBackColor.R, ToolPropertyProvider.UserChangeNotWrittenBackColor.G, ToolPropertyProvider.UserChangeNotWrittenBackColor.B));
        private readonly System.Windows.Media.Brush _errorColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(ToolPropertyProvider.ErrorBackColor.A, ToolPropertyProvider.ErrorBackColor.R, ToolPropertyProvider.ErrorBackColor.G, ToolPropertyProvider.ErrorBackColor.B));


        /// <summary>
        /// Initializes a new instance of the <see cref="VisionProUpDown"/> class.
        /// </summary>
        public VisionProUpDown()
        {
            // This renders the starting raw value 0 before FormatString is assigned. Because
            // SubjectValue also defaults to 0.0, nothing is written back.
            this.OnRefreshDisplayedValue();
            this.FormatString = "G6"; // higher precision formatting to match WindowsForms
        }

        /// <summary>
        /// The property bounds are used as they are. The user bounds come from MinimumValue and
        /// MaximumValue and are multiplied by ValueScale when used. When an inclusive flag is
        /// false, the limit is pulled in by one epsilon, but only on the paths that pass true.
        /// </summary>
        internal double _propMinValue = double.MinValue;
        internal double _propMaxValue = double.MaxValue;
        private double _UserMinValue = double.MinValue;
        private double _UserMaxValue = double.MaxValue;
        private bool _UserMinInclusive = true;
        private bool _UserMaxInclusive = true;

        /// <summary>
        /// Scales both user limits and the step. For example, Increment 0.5 with ValueScale 2 gives
        /// a step of 1.0.
        /// </summary>
        internal double ValueScale { get; set; } = 1.0;

        /// <summary>
        /// Gets or sets the minimum value.
        /// </summary>
        /// <value>
        /// The minimum.
        /// </value>
        [DefaultValue(double.MinValue)]
        private double MinValue
        {
            // Passes false, so the exclusive-limit epsilon is not applied to the reported value.
            get => this.ComputeMinValue(false);
            set
            {
                // After the user bound is stored, a raw value below the new effective limit is
                // pulled up to that limit.
                this._UserMinValue = value;
                if (this._rawvalue < this.ComputeMinValue())
                {
                    // this is not a display value, but the property value the property editor is setting
                    this.OnDisplayedValueChanged(this.ComputeMinValue());
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum value.
        /// </summary>
        /// <value>
        /// The maximum.
        /// </value>
        [DefaultValue(double.MaxValue)]
        private double MaxValue
        {
            get => this.ComputeMaxValue(false);
            set
            {
                this._UserMaxValue = value;
                if (this._rawvalue > this.ComputeMaxValue())
                {
                    // this is not a display value, but the property value the property editor is setting
                    this.OnDisplayedValueChanged(this.ComputeMaxValue());
                }
            }
        }

        /// <summary>
        /// Setting a converter re-renders Text from the unchanged raw value in the new display
        /// units.
        /// </summary>
        private IDoubleConverter _Converter;
        /// <summary>
        /// Gets or sets the value converter. The value converter used to convert the property model object's value to
        /// and from a displayed slider value. Do not use both this and ValueFormatHelper.
        /// </summary>
        public IDoubleConverter ValueConverter
        {
            get => this._Converter;
            set
            {
                this._Converter = value;
                this.OnRefreshDisplayedValue();
                this.OnPropertyChanged(nameof(this.ValueConverter));
            }
        }

        // this is the value from/to the subject, unmapped to displayed units
        private double _rawvalue;

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when a property's value changes.
        /// </summary>
        /// <param name="propertyName">The name of the property whose value changed.</param>
        protected virtual void OnPropertyChanged(
            [System.Runtime.CompilerServices.CallerMemberName]
            string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion INotifyPropertyChanged Members

        #region Dependency Properties

        /// <summary>
        /// Registered under the name "SubjectValue" and binds two-way by default. Raw values set in
        /// OnRefreshDisplayedValue therefore reach the bound source.
        /// </summary>
        public static readonly DependencyProperty PropertyTypeProperty =
            DependencyProperty.Register("SubjectValue",
                                        typeof(double),
                                        typeof(VisionProUpDown),
                                        new FrameworkPropertyMetadata(0.0,
                                                                      FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                                                                      PropertyChangedCallback));

        /// <summary>
        /// Changes are forwarded to the private MinValue setter, which stores the user bound and
        /// clamps the current value.
        /// </summary>
        public static readonly DependencyProperty MinimumValueProperty =
        DependencyProperty.Register("MinimumValue", typeof(double), typeof(VisionProUpDown),
            new PropertyMetadata(double.MinValue, MinimumChanged));
        /// <summary>
        /// While false, spin steps snap to multiples of the scaled increment. When true, rounding
        /// is skipped.
        /// </summary>
        private bool _IncrementModeStrict;

        private static void MinimumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is VisionProUpDown control && e.OldValue != e.NewValue)
            {
                control.MinValue = (double)e.NewValue;
            }
        }

        /// <summary>
        /// The minimum value of the property. This can be overridden and is equivalent to a
        /// min attribute. The value passed to setter is adjusted by the schema adjustment
        /// </summary>
        public double MinimumValue
        {
            get
            {
                return (double)this.GetValue(MinimumValueProperty);
            }

            set
            {
                this.SetValue(MinimumValueProperty, value);
            }
        }

        public static readonly DependencyProperty MaximumValueProperty =
            DependencyProperty.Register("MaximumValue", typeof(double), typeof(VisionProUpDown),
                new PropertyMetadata(double.MaxValue, MaximumChanged));

        /// <summary>
        /// Set on every key release and cleared on Enter or after validation on focus loss. Focus
        /// loss therefore commits only text typed since the last commit.
        /// </summary>
        private bool _textChanging;

        private static void MaximumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is VisionProUpDown control && e.OldValue != e.NewValue)
            {
                control.MaxValue = (double)e.NewValue;
            }
        }

        /// <summary>
        /// The maximum value of the property. This can be overridden and is equivalent to a
        /// max attribute. The value passed to setter is adjusted by the schema adjustment
        /// </summary>
        public double MaximumValue
        {
            get
            {
                return (double)this.GetValue(MaximumValueProperty);
            }

            set
            {
                this.SetValue(MaximumValueProperty, value);
            }
        }

        #endregion Dependency Properties

        /// <summary>
        /// The current value is first snapped to the nearest step multiple. If that moves it up and
        /// changes the visible string, the snap is the result. Otherwise one step is added and the
        /// sum is snapped. The result is clamped either way. Example with step 0.5: 1.3 snaps to
        /// 1.5, which is used. 1.1 snaps down to 1.0, so 1.1+0.5=1.6 is snapped to 1.5. Comparing
        /// the strings catches snaps too small to show under G6.
        /// </summary>
        protected override void OnIncrement()
        {
            double newValue;
            if (!this.Value.HasValue) this.Value = this.ComputeDisplayedValue(this._rawvalue);
            // Throws if Increment is null. Rounding throws if the step is zero or negative.
            double value = (this.Increment * this.ValueScale).Value;
            double adjustedVal = this.ApplyRoundingIfRequired(this.Value.Value, value);
            if (adjustedVal <= this.Value ||
                this.ComputeDisplayedStringFromDisplayedValue(adjustedVal) ==
                this.ComputeDisplayedStringFromDisplayedValue(this.Value.Value))
            {
                double newAdjustedVal = (this.Value + (this.Increment * this.ValueScale)).Value;
                newAdjustedVal = this.ApplyRoundingIfRequired(newAdjustedVal, (this.Increment * this.ValueScale).Value);
                newValue = this.ClampValue(newAdjustedVal);
            }
            else
            {
                newValue = this.ClampValue(adjustedVal);
            }

            if (newValue != this.Value)
            {
                this.OnDisplayedValueChanged(newValue);
            }
        }

        /// <summary>
        /// Mirrors OnIncrement downward. Example with step 0.5: 1.3 snaps up to 1.5, which is not
        /// below 1.3, so 1.3-0.5=0.8 is snapped to 1.0.
        /// </summary>
        protected override void OnDecrement()
        {
            double newValue;
            if (!this.Value.HasValue) this.Value = this.ComputeDisplayedValue(this._rawvalue);
            double value = (this.Increment * this.ValueScale).Value;
            double adjustedVal = this.ApplyRoundingIfRequired(this.Value.Value, value);
            if (adjustedVal >= this.Value ||
                this.ComputeDisplayedStringFromDisplayedValue(adjustedVal) ==
                this.ComputeDisplayedStringFromDisplayedValue(this.Value.Value))
            {
                newValue =
                    this.ClampValue(this.ApplyRoundingIfRequired((this.Value - (this.Increment * this.ValueScale)).Value,
                        (this.Increment * this.ValueScale).Value));
            }
            else
            {
                newValue = this.ClampValue(adjustedVal);
            }

            if (newValue != this.Value)
            {
                this.Value = newValue;
                this.OnDisplayedValueChanged(newValue);
            }
        }

        /// <summary>
        /// Any key release, including navigation keys, marks the text as being edited and recolours
        /// it.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            this._textChanging = true;
            this.TextBox.Background = this.IsTextBoxValueValid() ? _editColor : _errorColor;
            if (e.Key == Key.Enter || e.Key == Key.Return)
            {
                this.ValidateValue();
                this._textChanging = false;
            }
        }

        /// <summary>
        /// Parses with the current culture and rejects infinity and NaN. Valid text is clamped,
        /// stored as raw and re-rendered with the format. For example, typing 25 with a maximum of
        /// 10 (no converter, scale 1) shows "10". Invalid text is replaced by the last raw value.
        /// Both paths reset the background.
        /// </summary>
        protected void ValidateValue()
        {
            if (double.TryParse(this.Text, out double newValue) &&
                !double.IsInfinity(newValue) &&
                !double.IsNaN(newValue))
            {
                this.CommitInput();
                this.OnDisplayedValueChanged(this.ClampValue(newValue));
                this.TextBox.Background = System.Windows.Media.Brushes.White;
            }
            else
            {
                this.OnRefreshDisplayedValue();
                this.TextBox.Background = System.Windows.Media.Brushes.White;
            }
        }

        /// <summary>
        /// The base handling runs first. Validation follows only if typing happened since the last
        /// commit.
        /// </summary>
        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            if (this._textChanging)
            {
                this.ValidateValue();
                this._textChanging = false;
            }
        }

        /// <summary>
        /// Uses the epsilon-adjusted limits, and values equal to a limit pass. When parsing fails,
        /// newValue is 0, but the parsed flag still makes the result false.
        /// </summary>
        private bool IsTextBoxValueValid()
        {
            bool parsed = double.TryParse(this.Text, out double newValue);
            bool aboveMin = newValue > this.ComputeMinValue();
            bool atMin = newValue.Equals(this.ComputeMinValue());
            bool belowMax = newValue < this.ComputeMaxValue();
            bool atMax = newValue.Equals(this.ComputeMaxValue());
            return parsed && (aboveMin || atMin) && (belowMax || atMax);
        }

        /// <summary>
        /// The argument is in display units. A converter maps it back with ConvertFrom before it is
        /// stored.
        /// </summary>
        private void OnDisplayedValueChanged(double newValue)
        {
            this._rawvalue = this.ComputeValueFromDisplayedValue(newValue);
            this.OnRefreshDisplayedValue();
        }

        /// <summary>
        /// The SubjectValue write is skipped when the value already matches. This keeps
        /// PropertyChangedCallback from re-entering.
        /// </summary>
        protected void OnRefreshDisplayedValue()
        {
            this.Text = this.ComputeDisplayedString(this._rawvalue);
            if (!this.SubjectValue.Equals(this._rawvalue)) this.SubjectValue = this._rawvalue;
        }

        private double ApplyRoundingIfRequired(double baseValue, double increment)
        {
            return (this._IncrementModeStrict) ? baseValue : RoundToMultipleOfIncrement(baseValue, increment);
        }

        /// <summary>
        /// The % remainder keeps the sign of baseValue, so negative values round away from zero
        /// past the half step. Example: -1.3 with step 0.5 gives remainder -0.3, and since |-0.3| ≥
        /// 0.25 the result is -1.5.
        /// </summary>
        private static double RoundToMultipleOfIncrement(double baseValue, double increment)
        {
            if (increment <= 0.0)
            {
                throw new System.NotSupportedException();
            }

            double remainder = baseValue % increment;
            if (Math.Abs(remainder) < (increment / 2))
            {
                return baseValue - remainder;
            }

            return remainder >= 0.0 ? baseValue - remainder + increment : baseValue - remainder - increment;
        }

        private double ComputeValueFromDisplayedValue(double displayedValue)
        {
            return (this._Converter != null) ? this._Converter.ConvertFrom(displayedValue) : displayedValue;
        }

        /// <summary>
        /// Goes from display units to raw and back to a display string, so comparisons use exactly
        /// the text a user would see.
        /// </summary>
        protected string ComputeDisplayedStringFromDisplayedValue(double displayedValue)
        {
            double value = this.ComputeValueFromDisplayedValue(displayedValue);
            return this.ComputeDisplayedString(value);
        }

        /// <summary>
        /// Clamps to the epsilon-adjusted limits.
        /// </summary>
        private double ClampValue(double value)
        {
            if (value < this.ComputeMinValue())
            {
                return this.ComputeMinValue();
            }

            if (value > this.ComputeMaxValue())
            {
                return this.ComputeMaxValue();
            }

            return value;
        }

        private double ComputeMinValue()
        {
            return this.ComputeMinValue(true);
        }

        /// <summary>
        /// Returns the larger of the property bound and the scaled user bound. Example: property
        /// bound 0, user bound -5, scale 2 gives -10, so 0 is returned. With the default user bound
        /// and a ValueScale above 1, the product overflows to negative infinity and the property
        /// bound wins. The epsilon applies only when the user bound wins.
        /// </summary>
        private double ComputeMinValue(bool factorInclusive)
        {
            if (this._propMinValue > this._UserMinValue * this.ValueScale) return this._propMinValue;
            double hardLimit = this._UserMinValue * this.ValueScale;
            if (this._UserMinInclusive || !factorInclusive) return hardLimit;
            return hardLimit + NumericControlBase.EpsilonOf(hardLimit);
        }

        private double ComputeMaxValue()
        {
            return this.ComputeMaxValue(true);
        }

        /// <summary>
        /// Mirror of the minimum: returns the smaller of the two bounds, with the epsilon
        /// subtracted for an exclusive user bound.
        /// </summary>
        private double ComputeMaxValue(bool factorInclusive)
        {
            if (this._propMaxValue < this._UserMaxValue * this.ValueScale) return this._propMaxValue;
            double hardLimit = this._UserMaxValue * this.ValueScale;
            if (this._UserMaxInclusive || !factorInclusive) return hardLimit;
            return hardLimit - NumericControlBase.EpsilonOf(hardLimit);
        }

        private string ComputeDisplayedString(double value)
        {
            value = this.ComputeDisplayedValue(value);
            // With "G6", 1.23456789 is shown as "1.23457" in the current culture.
            return !string.IsNullOrEmpty(this.FormatString) ? value.ToString(this.FormatString) : value.ToString();
        }

        private double ComputeDisplayedValue(double value)
        {
            return this._Converter != null ? this._Converter.ConvertTo(value) : value;
        }
    }
}
