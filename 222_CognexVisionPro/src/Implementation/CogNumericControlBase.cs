/*
 * Holds a double in stored units and shows it as text through an optional ICogDoubleConverter and
 * a format string, leaving the actual text field to subclasses through GetDisplayedString and
 * SetDisplayedString. Going out, ComputeDisplayedString applies ConvertTo and then formats; coming
 * back, subclasses pass the parsed number to OnDisplayedValueChanged, which applies ConvertFrom,
 * stores the result and rewrites the text in normalized form. Every value change raises
 * ValueChanged and PropertyChanged, and only changes made by the user also reach the handler
 * registered through ICogPropertyLiaisonControl.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// The base class for CogNumericUpDown and CogNumericTextBox controls.
    /// </summary>
    public abstract class CogNumericControlBase : UserControl, ICogNumericControl, INotifyPropertyChanged, ICogPropertyLiaisonControl, IDisposable
    {
        ICogDoubleConverter mConverter;
        double mValue;
        /// <summary>
        /// Backing store for the explicit ICogPropertyLiaisonControl.ValueChanged event; kept apart
        /// from the public ValueChanged so that it is raised only for user edits.
        /// </summary>
        CogValueChangedEventHandler mValueChangedEventHandler;

        [DefaultValue("g6")]
        public string FormatString
        {
            get { return mFormatString; }
            // No equality check: assigning the same format again still rewrites the text and
            // raises FormatStringChanged.
            set
            {
                mFormatString = value;
                OnRefreshDisplayedValue();
                OnFormatStringChanged();
            }
        }

        string mFormatString = "g6";

        public event EventHandler FormatStringChanged;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICogDoubleConverter ValueConverter
        {
            get { return mConverter; }
            // Only the displayed text is recomputed; mValue is kept, so swapping converters
            // changes what is shown, not the stored number.
            set { mConverter = value; OnRefreshDisplayedValue(); OnValueConverterChanged(); }
        }

        public event EventHandler ValueConverterChanged;

        [DefaultValue(0.0)]
        public double Value
        {
            get
            {
                // Detects text that no longer matches mValue and, in that case, calls
                // Validate(false) before returning. Both sides pass through formatting and parsing
                // so that rounding by the format string is not mistaken for an edit: with the
                // default g6, mValue 1.23456789 shows as 1.23457, and comparing that text with
                // mValue itself would always differ. Unparseable text parses to mValue, so it
                // counts as a mismatch only when mValue itself changes on formatting.
                if (!IsEqual(ComputeValueFromDisplayedString(ComputeDisplayedString(mValue)), ComputeValueFromDisplayedString()))
                    Validate(false);
                return mValue;
            }
            set
            {
                // Exact comparison; the text is rewritten only on a real change, but
                // OnValueChanged runs on every assignment, with changedByUser false so the liaison
                // handler is not called.
                if (!IsEqual(value, mValue))
                {
                    mValue = value;
                    OnRefreshDisplayedValue();
                }
                OnValueChanged(false);
            }
        }
        public event EventHandler ValueChanged;

        public event EventHandler ReadOnlyChanged;

        public abstract bool ReadOnly { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Entry point for subclasses when the user commits a number: it arrives in displayed
        /// units, is converted back to stored units, and the text is reformatted, so entering 90
        /// with a degree converter stores about 1.5708 and shows 90.
        /// </summary>
        protected void OnDisplayedValueChanged(double newDisplayedValue)
        {
            mValue = ComputeValueFromDisplayedValue(newDisplayedValue);
            OnRefreshDisplayedValue();
            OnValueChanged(true);
        }

        protected void OnRefreshDisplayedValue()
        {
            SetDisplayedString(ComputeDisplayedString(mValue));
        }

        protected double ComputeDisplayedValue()
        {
            return ComputeDisplayedValue(mValue);
        }

        /// <summary>
        /// Returns the displayed string corresponding to the displayed value.
        /// </summary>
        protected string ComputeDisplayedStringFromDisplayedValue(double displayedValue)
        {
            // Goes through stored units and back, so the result matches what the control would
            // show after committing displayedValue, converter rounding included.
            var value = ComputeValueFromDisplayedValue(displayedValue);
            return ComputeDisplayedString(value);
        }

        protected bool IsEqual(double value1, double value2)
        {
            return value1 == value2;
        }

        protected bool IsEqual(double value1, double value2, double epsilon)
        {
            // Strict bound: values exactly epsilon apart are not treated as equal.
            return Math.Abs(value1 - value2) < epsilon;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Writes the text once the control is created, so a value assigned beforehand appears.
            OnRefreshDisplayedValue();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Only children present at load time are hooked, so hovering over any of them
            // propagates the tooltip just as hovering over this control does.
            foreach (Control control in Controls)
            {
                control.MouseEnter += control_MouseEnter;
            }
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            this.PropagateTooltip();
            base.OnMouseEnter(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            this.PropagateTooltip();
            base.OnEnabledChanged(e);
        }

        protected virtual void OnFormatStringChanged()
        {
            var listener = FormatStringChanged;
            if (listener != null)
            {
                listener(this, EventArgs.Empty);
            }
            OnPropertyChanged("FormatString");
        }

        protected virtual void OnValueConverterChanged()
        {
            var listener = ValueConverterChanged;
            if (listener != null)
            {
                listener(this, EventArgs.Empty);
            }
            OnPropertyChanged("ValueConverter");
        }

        void OnValueChanged(bool changedByUser)
        {
            OnValueChanged(changedByUser, new CogValueChangedEventArgs());
        }

        /// <summary>
        /// Order: the liaison handler (user edits only), then ValueChanged, then PropertyChanged
        /// for Value. Each delegate is copied to a local first so that an unsubscribe between the
        /// null check and the call cannot leave it null.
        /// </summary>
        protected virtual void OnValueChanged(bool changedByUser, CogValueChangedEventArgs e)
        {
            if (changedByUser)
            {
                var eventHandler = mValueChangedEventHandler;
                if (eventHandler != null)
                {
                    eventHandler(this, e);
                }
            }
            var valueChangedListener = ValueChanged;
            if (valueChangedListener != null)
            {
                valueChangedListener(this, EventArgs.Empty);
            }
            OnPropertyChanged("Value");
        }

        protected virtual void OnReadOnlyChanged()
        {
            var valueChangedListener = ReadOnlyChanged;
            if (valueChangedListener != null)
            {
                valueChangedListener(this, EventArgs.Empty);
            }
            OnPropertyChanged("ReadOnly");
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            var propertyChangedListener = PropertyChanged;
            if (propertyChangedListener != null)
            {
                propertyChangedListener(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        void control_MouseEnter(object sender, EventArgs e)
        {
            this.PropagateTooltip();
        }

        object ICogPropertyLiaisonControl.Value
        {
            get { return Value; }
            // Unboxes to double, so a boxed value of any other type, such as an int, throws
            // InvalidCastException.
            set { Value = (double)value; }
        }

        Type ICogPropertyLiaisonControl.ValueType
        {
            get { return typeof(double); }
        }

        event CogValueChangedEventHandler ICogPropertyLiaisonControl.ValueChanged
        {
            add { mValueChangedEventHandler += value; }
            remove { mValueChangedEventHandler -= value; }
        }

        /// <summary>
        /// Handlers are only stored here; this class never invokes them, so raising ControlTouched
        /// is left to subclasses.
        /// </summary>
        protected EventHandler mControlTouchedEventHandler;
        event EventHandler ICogPropertyLiaisonControl.ControlTouched
        {
            add { mControlTouchedEventHandler += value; }
            remove { mControlTouchedEventHandler -= value; }
        }

        void ICogPropertyLiaisonControl.SetAccessMode(CogAccessModeConstants state)
        {
            SetAccessMode(state);
        }

        void ICogPropertyLiaisonControl.SetValidationParameters(PropertyDescriptor validationParameters)
        {
            SetValidationParameters(validationParameters);
        }

        void ICogPropertyLiaisonControl.ResetToInitialState()
        {
            ResetToInitialState();
        }

        void IDisposable.Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        double ComputeValueFromDisplayedValue(double displayedValue)
        {
            if (mConverter != null)
                return mConverter.ConvertFrom(displayedValue);
            return displayedValue;
        }

        double ComputeValueFromDisplayedString()
        {
            return ComputeValueFromDisplayedString(GetDisplayedString());
        }

        double ComputeValueFromDisplayedString(string displayedString)
        {
            // Parses with the current culture; text that does not parse falls back to mValue
            // instead of failing.
            if (double.TryParse(displayedString, out double displayedValue))
                return ComputeValueFromDisplayedValue(displayedValue);
            else
                return mValue;
        }

        double ComputeDisplayedValue(double value)
        {
            if (mConverter != null)
                return mConverter.ConvertTo(value);
            return value;
        }

        double ComputeDisplayedValueFromDisplayedString()
        {
            // Falls back to the displayed form of mValue when the text does not parse.
            if (double.TryParse(GetDisplayedString(), out double value))
                return value;
            else
                return ComputeDisplayedValue();
        }

        string ComputeDisplayedString(double value)
        {
            value = ComputeDisplayedValue(value);
            // A null or empty format falls back to the default double ToString.
            if (!string.IsNullOrEmpty(mFormatString))
                return value.ToString(mFormatString);
            else
                return value.ToString();
        }

        protected abstract string GetDisplayedString();
        protected abstract void SetDisplayedString(string displayedString);
        protected abstract void SetAccessMode(CogAccessModeConstants state);

        /// <summary>
        /// The gap between the magnitude of value and the next larger double (one unit in the last place).
        /// </summary>
        public static double EpsilonOf(double value)
        {
            double magnitude = Math.Abs(value);
            // Adding one to the bit pattern of a non-negative finite double gives the next
            // representable double, so the difference is one unit in the last place:
            // EpsilonOf(1.0) is 2^-52, about 2.22e-16, and EpsilonOf(0) is the smallest subnormal,
            // about 4.9e-324. Taking the absolute value first makes -1.0 give the same result as
            // 1.0.
            return BitConverter.Int64BitsToDouble(BitConverter.DoubleToInt64Bits(magnitude) + 1) - magnitude;
        }
        protected abstract void SetValidationParameters(PropertyDescriptor validationParameters);
        protected abstract void ResetToInitialState();
    }
}
