using System;
using System.Drawing;
using System.Globalization;
using System.Linq;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.View;

namespace Cognex.Telvaren.Data.Implementation
{
    /// <summary>
    /// Represents a generic type of a TelvarenEditableImage.
    /// </summary>
    public class TelvarenEditableImage : TelvarenEditableValue<ITelvarenImageConfigureService>, ITelvarenEditableImage, ITelvarenZoomPanSettingsService
    {
        private TelvarenVector2F _roiSize;
        private TelvarenVector2F _offset;
        private TelvarenZoomMode _zoomMode;

        /// <summary>
        /// Constructor for generic type TelvarenEditableImage
        /// </summary>
        /// <param name="name">name of the TelvarenEditableImage</param>
        /// <param name="value">a recommended image configuration</param>
        /// <param name="converter">a method used to convert a generic data type to an image configuration</param>
        /// <param name="validator">validator for a generic data type</param>
        public TelvarenEditableImage(string name, ITelvarenRecommendedImageConfigureService value, Converter<object, ITelvarenImageConfigureService> converter, Predicate<ITelvarenImageConfigureService> validator)
            : base(name, value, converter, validator)
        {
            this._zoomMode = TelvarenZoomMode.Fit;
        }

        /// <summary>
        /// Default constructor for generic type TelvarenEditableImage
        /// </summary>
        public TelvarenEditableImage()
            : this(null, null, null, null)
        {
        }

        /// <summary>
        /// Constructor for a named TelvarenEditableImage without a value yet
        /// </summary>
        public TelvarenEditableImage(string name)
            : this(name, null, null, null)
        {
        }

        /// <summary>
        /// Gets the region of interest size for this image.
        /// </summary>
        public TelvarenVector2F ROISize
        {
            get { return _roiSize; }
        }

        /// <summary>
        /// Gets the offset for this image.
        /// </summary>
        public TelvarenVector2F Offset
        {
            get { return _offset; }
        }

        /// <summary>
        /// Gets the zoom mode for this image.
        /// </summary>
        public TelvarenZoomMode ZoomMode
        {
            get { return _zoomMode; }
        }

        /// <summary>
        /// Set the ROI size, offset and ZoomMode so user can fetch them.
        /// </summary>
        /// <param name="roiSize"></param>
        /// <param name="offset"></param>
        /// <param name="zoomMode"></param>
        public void SetZoomPanSettings(TelvarenVector2F roiSize, TelvarenVector2F offset, TelvarenZoomMode zoomMode)
        {
            _roiSize = roiSize;
            _offset = offset;
            _zoomMode = zoomMode;
        }

        /// <summary>
        /// Apply ROI size, offset and zoom mode when getting new image.
        /// </summary>
        public event EventHandler ApplyZoomPanSettings;

        /// <summary>
        /// Raise user defined event to take up ROI, offset and zoom mode from image control.
        /// </summary>
        public void RaiseApplyZoomPanSettings()
        {
            if (ApplyZoomPanSettings != null)
                ApplyZoomPanSettings(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// This class represent a number that can be edit within spreadsheet or user interface.
    /// </summary>
    public class TelvarenEditableNumber : TelvarenEditableValue<double>, ITelvarenEditableNumber
    {
        private double _minimum;
        private double _maximum = 100.0;
        private double _stepSize = 1.0;
        private int _decimalPlaces;
        private string _textFormat;

        /// <summary>
        /// Creates an editable number clamped to the given range and rounded to the given decimal places.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="defaultValue"></param>
        /// <param name="prompt"></param>
        /// <param name="minimum"></param>
        /// <param name="maximum"></param>
        /// <param name="stepSize"></param>
        /// <param name="decimalPlaces"></param>
        public TelvarenEditableNumber
        (
                ITelvarenDynamicValue name,
                double value,
                double defaultValue,
                string prompt,
                double minimum,
                double maximum,
                double stepSize,
                int decimalPlaces
        // Note: No validator function is passed in because it is derived from minimum and maximum.
        ) : base(name, Math.Round(Math.Max(Math.Min(minimum, maximum), Math.Min(Math.Max(minimum, maximum), value)), decimalPlaces),
                null, null, defaultValue, prompt)
        {
            // Check decimal places for validity.
            if (decimalPlaces < 0)
                throw new ArgumentOutOfRangeException("decimalPlaces");

#if DEBUG
            // Check for constructor params and input list consistency to ensure that there is no mismatch between the 
            // call to the constructor and the Ctor definition resulting from dynamic value input list changes. 
            TelvarenDynamicValueDelayComputed.AssertDynamicConstructorParams(GetType(), new ITelvarenDynamicValue[] { name });
#endif
            _decimalPlaces = decimalPlaces;

            // Set the range of allowable values.
            _minimum = Math.Round(Math.Min(minimum, maximum), _decimalPlaces);
            _maximum = Math.Round(Math.Max(minimum, maximum), _decimalPlaces);

            // Ignore invalid step sizes.
            _stepSize = Math.Round(Math.Max(0, stepSize), _decimalPlaces);
        }

        /// <summary>
        /// Creates a new instance of this object that is identical
        /// to the one provided as an argument.
        /// </summary>
        /// <param name="other"></param>
        public TelvarenEditableNumber(ITelvarenEditableNumber other)
            : this((ITelvarenDynamicValue)other, other.Value, other.DefaultValue, other.Prompt,
            other.Minimum, other.Maximum, other.StepSize, other.DecimalPlaces)
        {
        }

        /// <summary>
        /// Get and set the value of this dynamic value.
        /// </summary>
        /// <exception cref="InvalidOperationException">Thrown if the value is outside the valid range.</exception>
        public override double Value
        {
            get { return base.Value; }

            set
            {
                if (value < Minimum || value > Maximum)
                    throw new InvalidOperationException();

                base.Value = value;
            }
        }

        /// <summary>
        /// Sets the value of this number, converting it to a double.
        /// </summary>
        /// <param name="value"></param>
        protected override void InternalSetValue(object value)
        {
            if (value != null)
            {
                Value = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Get the minimum allowable value.
        /// </summary>
        public double Minimum
        {
            get { return _minimum; }
        }

        /// <summary>
        /// Get the maximum allowable value.
        /// </summary>
        public double Maximum
        {
            get { return _maximum; }
        }

        /// <summary>
        /// Get the smallest change to the value available to the user.
        /// </summary>
        public double StepSize
        {
            get { return _stepSize; }
        }

        /// <summary>
        /// Get the number of decimal places that this number is allowed to
        /// have.
        /// </summary>
        public int DecimalPlaces
        {
            get { return _decimalPlaces; }
        }

        /// <summary>
        /// Precedence on the formats is such that the TextFormat will be 
        /// used in ToString before the DecimalPlace format is used. If the
        /// TextFormat is empty or null then the DecimalPlaces format is used.
        /// </summary>
        public string TextFormat
        {
            get { return _textFormat; }
            set { _textFormat = value; }
        }

        /// <summary>
        /// Increases the value of this dynamic value by the StepSize
        /// </summary>
        public void Increment()
        {
            // this implementation ensures that the maximum value will be 
            // hit perfectly, which is occasionally imporant, when (for
            // example) the operator will step through the rotation of an
            // annulus and wants to stop exactly at 360 degrees.
            Value = Math.Min(Value + StepSize, Maximum);
        }

        /// <summary>
        /// Decreases the value of this dynamic value by the StepSize
        /// </summary>
        public void Decrement()
        {
            // this implementation ensures that the minimum value will be 
            // hit perfectly; see Increment().
            Value = Math.Max(Value - StepSize, Minimum);
        }

        /// <summary>
        /// Return a string of the value formated with decimal places.
        /// </summary>
        /// <returns>A string of the value formated with decimal places.</returns>
        public override string GetEditableString()
        {
            if (DecimalPlaces <= 0)
                return Math.Round(Value).ToString(CultureInfo.InvariantCulture);
            else
                return Value.ToString("F" + DecimalPlaces.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns the value of this dynamic value converted to a string.
        /// </summary>
        /// <returns>The value of this dynamic value converted to a string.</returns>
        public override string ToString()
        {
            if (String.IsNullOrEmpty(_textFormat))
            {
                return base.ToString();
            }
            return String.Format(_textFormat, this.Value);
        }

        /// <summary>
        /// Replaces the range, step size and decimal places of this number
        /// and clamps the current value to the new range.
        /// </summary>
        /// <param name="minimum"></param>
        /// <param name="maximum"></param>
        /// <param name="stepSize"></param>
        /// <param name="decimalPlaces"></param>
        public void ReviseParameters(double minimum, double maximum, double stepSize,
                                     int decimalPlaces)
        {
            _decimalPlaces = Math.Max(0, decimalPlaces);
            _minimum = Math.Round(Math.Min(minimum, maximum), _decimalPlaces);
            _maximum = Math.Round(Math.Max(minimum, maximum), _decimalPlaces);
            _stepSize = Math.Round(Math.Max(0, Math.Abs(stepSize)), _decimalPlaces);

            Value = Math.Max(_minimum, Math.Min(_maximum, Value));
        }
    }

    /// <summary>
    /// This class represents an editable drop down option list.
    /// </summary>
    public class TelvarenEditableOptionList : TelvarenNamedItem, ITelvarenEditableOptionList
    {
        private int _selectedIndex;
        private string _promptString;
        private readonly string[] _options;

        /// <summary>
        /// Constructor for EditableOptionList
        /// </summary>
        /// <param name="name">name of this dynamic value</param>
        /// <param name="selectedIndex">index of the selected option</param>
        /// <param name="options">array of strings to be used for the allowable options</param>
        public TelvarenEditableOptionList(ITelvarenNamedItem name, int selectedIndex, string[] options)
            : base(name)
        {
            int optionsLength = options == null ? 0 : options.Length;
            _selectedIndex = (selectedIndex < 0 || selectedIndex >= optionsLength) ? 0 : selectedIndex;
            _options = options;
        }

        /// <summary>
        /// Creates a new instance of this TelvarenEditableOptionList, which is identical
        /// to the one supplied as an argument.
        /// </summary>
        /// <param name="other">TelvarenEditableOptionList to be duplicated</param>
        public TelvarenEditableOptionList(ITelvarenEditableOptionList other)
            : this(other, other.Value, other.Options)
        {
        }

        /// <summary>
        /// Gets the selected option from the list.
        /// </summary>
        public string SelectedOption
        {
            get {
                try {
                    return _options[_selectedIndex];
                } 
                catch { return null; }
            }
        }

        /// <summary>
        /// Gets the options allowed for the selected options.
        /// </summary>
        public string[] Options
        {
            get { return _options; }
        }

        /// <summary>
        /// False for all Editable values.
        /// </summary>
        bool ITelvarenDynamicValue.IsReadOnly
        {
            get { return false; }
        }


        /// <summary>
        /// True for all Editable values, since they can set their own values.
        /// </summary>
        bool ITelvarenDynamicValue.IsWritable
        {
            get { return true; }
        }

        /// <summary>
        /// Get or set the prompt string for the selected option.
        /// </summary>
        public string Prompt
        {
            get
            {
                if (!String.IsNullOrEmpty(_promptString))
                    return _promptString;

                return "";
            }
            set { _promptString = value; }
        }

        /// <summary>
        /// Return the selected option as a string.
        /// </summary>
        /// <returns>selected option as a string.</returns>
        public string GetEditableString()
        {
            string selectedOption = SelectedOption;
            if (selectedOption != null)
                return selectedOption;

            return String.Empty;
        }
        #region ITelvarenDynamicValue Members

        /// <summary>
        /// Gets the type of this the dynamic value's value.
        /// </summary>
        public Type PropertyType
        {
            get { return typeof(System.Int32); }
        }

        /// <summary>
        /// Gets the value of this dynamic value.
        /// </summary>
        /// <returns></returns>
        public object GetValue()
        {
            return this.Value;
        }

        /// <summary>
        /// Sets the value of this TelvarenEditableOptionList dynamic value.
        /// </summary>
        /// <param name="value"></param>
        public void SetValue(object value)
        {
            // a null value clears the selection
            if (value == null)
            {  
                Value = -1;
                return;
            }
            else if (value is Int32)
            {
                Value = (Int32)value;
                return;
            }

            string cur_value = value.ToString();

            int idx = -1, n = (this._options == null) ? 0 : this._options.Length;
            while (++idx < n)
                if (cur_value == this._options[idx])
                    break;

            Value = (idx < n) ? idx : -1;
        }
        #endregion
        #region ITelvarenDynamicValue<int> Members

        /// <summary>
        /// Gets or sets the currently selected index.
        /// </summary>
        public int Value
        {
            get { return _selectedIndex; }
            set
            {
                if (_selectedIndex != value)
                {
                    _selectedIndex = value;
                    if (ValueChanged != null)
                        ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Occurs when the value of this dynamic value has changed.
        /// </summary>
        public event EventHandler ValueChanged;

        #endregion
        /// <summary>
        /// Returns the currently selected option as a string.
        /// </summary>
        /// <returns>Returns the currently selected option as a string.</returns>
        public override string ToString()
        {
            int optionIndex = Math.Min(Math.Max(0, _selectedIndex), _options != null ? _options.Length - 1 : - 1);
            if (optionIndex < 0)
                return "???";

            return _options[optionIndex];
        }
    }
    /// <summary>
    /// An editable value is a dynamic value that a job designer is expected to
    /// configure in the spreadsheet, e.g. Region of Interest or Number.
    /// Contains functionality to set and return editable string.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class TelvarenEditableValue<T> : TelvarenDynamicValue<T>, ITelvarenEditableValue<T>
    {
        private readonly T _defaultValue;
        private string _prompt;

        /// <summary>
        /// Constructor for an EditableValue dynamic value with Named Item instead of a name
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="converter"></param>
        /// <param name="validator"></param>
        /// <param name="defaultValue"></param>
        /// <param name="prompt"></param>
        public TelvarenEditableValue(ITelvarenNamedItem name, T value, Converter<object, T> converter, Predicate<T> validator, T defaultValue, string prompt)
            : base(name == null ? (string)null : name.BrowseName, CorrectValue(value, converter, validator))
        {
            _defaultValue = defaultValue;
            _prompt = prompt;
        }

        /// <summary>
        /// Constructor for an EditableValue dynamic value
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="converter"></param>
        /// <param name="validator"></param>
        public TelvarenEditableValue(string name, T value, Converter<object, T> converter, Predicate<T> validator = null)
            : this(new TelvarenNamedItem(name, name, null), value, converter, validator, value, null /*prompt*/)
        {
        }

        /// <summary>
        /// Constructor for an EditableValue dynamic value without converter or validator
        /// </summary>
        public TelvarenEditableValue(string name, T value)
            : this(name, value, null, null)
        {
        }

        /// <summary>
        /// Sets the value of this editable value, converting it to T.
        /// </summary>
        /// <param name="value"></param>
        protected override void InternalSetValue(object value)
        {
            Value = (T)TelvarenConvert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// A value the validator rejects is passed through the converter; if it is still
        /// rejected, an exception is thrown.
        /// </summary>
        private static T CorrectValue(T value, Converter<object, T> converter, Predicate<T> validator)
        {
            if (validator == null || validator(value))
            {
                return value;
            }
            if (converter != null)
            {
                value = converter(value);
            }
            if (!validator(value))
            {
                throw new ArgumentException("The value is not valid.", "value");
            }
            return value;
        }

        #region ITelvarenEditableValue Members

        /// <summary>
        /// Get the default value of this standard default dynamic value.  Returns the object value version of 
        /// the default value. See <see cref="DefaultValue"/> for a typed version of 
        /// these values.
        /// </summary>
        public object GetDefaultValue()
        {
            return _defaultValue;
        }

        /// <summary>
        /// Get the value that the job creation should fall back on when the value 
        /// the user specified is impossible or otherwise could not be used.
        /// </summary>
        public T DefaultValue
        {
            get { return _defaultValue; }
        }

        /// <summary>
        /// Get a string that represents this editable value in a way such
        /// that it can be passed in to SetValue to revive the same value.
        /// </summary>
        /// <returns>String representation of the value</returns>
        public virtual string GetEditableString()
        {
            object o = GetValue();
            return o == null ? "" : Convert.ToString(o, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets or sets the prompt string we will show up near this EditableValues
        /// value in the Spreadsheet.
        /// </summary>
        public string Prompt
        {
            get { return _prompt; }
            set
            {
                _prompt = value;
                OnValueChanged();
            }
        }
        #endregion
    }

    /// <summary>
    /// Represents a string value that can be edited within the spreadsheet or user interface.
    /// This class is the same as a TelvarenEditableString, but has an additional image member.
    /// </summary>
    public class TelvarenEditableStringWithImage : TelvarenEditableString
    {
        #region Image is supplementary image member added for wrapper image

        /// <summary>
        /// Gets or sets the value of supplementary image with this EditableString
        /// </summary>
        public ITelvarenImage Image
        {
            get;
            set;
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Create an editable string.
        /// </summary>
        /// <param name="name">The browse name and display name of the string.</param>
        /// <param name="value">The initial value of the string.</param>
        /// <param name="defaultValue">The value of the string when an operator attempts to fix
        /// an invalid value.</param>
        /// <param name="prompt">The prompt to display in the spreadsheet when this string is
        /// selected.</param>
        /// <param name="maxLength">The maximum length of the string in characters.</param>
        /// <param name="maskChar">One character used to hide string value.</param>
        /// <param name="validator">A predicate that validates a string candidate before any
        /// of the constructor's other validation steps.</param>
        public TelvarenEditableStringWithImage(ITelvarenNamedItem name, string value, string defaultValue, string prompt,
                   int maxLength, char maskChar, EditableStringValidator validator)
            : base(name, value, defaultValue, prompt, maxLength, maskChar, validator)
        {
        }

        /// <summary>
        /// Create an editable string.
        /// </summary>
        /// <param name="name">The browse name and display name of the string.</param>
        /// <param name="value">The initial value of the string.</param>
        /// <param name="defaultValue">The value of the string when an operator attempts to fix
        /// an invalid value.</param>
        /// <param name="prompt">The prompt to display in the spreadsheet when this string is
        /// selected.</param>
        /// <param name="maxLength">The maximum length of the string in characters.</param>
        /// <param name="maskChar">One character used to hide string value.</param>
        public TelvarenEditableStringWithImage(ITelvarenNamedItem name, string value, string defaultValue, string prompt,
                                          int maxLength, char maskChar)
            : base(name, value, defaultValue, prompt, maxLength, maskChar)
        {
        }

        /// <summary>
        /// Create an editable string.
        /// </summary>
        /// <param name="name">The browse name and display name of the string.</param>
        /// <param name="value">The initial value of the string.</param>
        /// <param name="defaultValue">The value of the string when an operator attempts to fix
        /// an invalid value.</param>
        /// <param name="prompt">The prompt to display in the spreadsheet when this string is
        /// selected.</param>
        /// <param name="maxLength">The maximum length of the string in characters.</param>
        public TelvarenEditableStringWithImage(ITelvarenNamedItem name, string value, string defaultValue, string prompt,
                                          int maxLength)
            : base(name, value, defaultValue, prompt, maxLength)
        {
        }

        /// <summary>
        /// Create an editable string with properties of given editable string
        /// </summary>
        /// <param name="other">The browse name and display name of the string.</param>
        public TelvarenEditableStringWithImage(ITelvarenEditableString other)
            : base(other)
        {
        }
        #endregion

    }
}
