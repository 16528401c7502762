using System;
using System.Globalization;

namespace Cognex.Telvaren.Data.Implementation
{

/// <summary>
/// Stores a Dynamic Number Value
/// </summary>
public class TelvarenEditableNumber : TelvarenEditableValue<double>, ITelvarenEditableNumber
{
    /// <summary>
    /// Instantiates a new TelvarenEditableNumber with the given parameters
    /// </summary>
    /// <param name="name">The name of the value</param>
    /// <param name="value">The value stored</param>
    /// <param name="defaultValue">The Default value</param>
    /// <param name="prompt">The prompt viewed by users</param>
    /// <param name="minimum">The Minimum value the number can hold</param>
    /// <param name="maximum">The Maximum value the number can hold</param>
    /// <param name="stepSize">The Step Size of the number</param>
    /// <param name="decimalPlaces">The number of Decimal Places</param>
    public TelvarenEditableNumber(ITelvarenDynamicValue name, double value, double defaultValue,
        string prompt, double minimum, double maximum, double stepSize, int decimalPlaces)
        : base(name, Math.Round(Math.Max(Math.Min(minimum, maximum), Math.Min(Math.Max(minimum, maximum), value)), decimalPlaces),
            null, null, defaultValue, prompt)
    {
        // The check runs only after the base constructor has already rounded using decimalPlaces.
        if(decimalPlaces < 0)
        {
            throw new ArgumentOutOfRangeException("decimalPlaces");
        }
        _decimalPlaces = decimalPlaces;
        // Minimum and maximum are sorted, so swapped limits such as 10 and 2 become 2 and 10.
        _minimum = Math.Round(Math.Min(minimum, maximum), _decimalPlaces);
        _maximum = Math.Round(Math.Max(minimum, maximum), _decimalPlaces);
        // A negative step becomes 0, which makes Increment and Decrement do nothing.
        _stepSize = Math.Round(Math.Max(0, stepSize), _decimalPlaces); 
    }
    
    /// <summary>
    /// Instantiates a New TelvarenEditableNumber as a special copy of the other
    /// </summary>
    /// <param name="other">The TelvarenEditableNumer to copy</param>
    public TelvarenEditableNumber(ITelvarenEditableNumber other) 
        : this(other, ((ITelvarenDynamicValue<double>)other).Value, ((ITelvarenEditableValue<double>)other).DefaultValue,
          ((ITelvarenEditableValue)other).Prompt,
          other.Minimum, other.Maximum, other.StepSize, other.DecimalPlaces)
    {
    }

    /// <summary>
    /// The value of the number
    /// </summary>
    public override double Value
    {
        get
        {
            return base.Value;
        }
        set
        {
            // Values outside the range throw instead of being clamped, so callers must clamp
            // first, as Increment, Decrement and ReviseParameters do.
            if(value < Minimum || value > Maximum)
            {
                throw new InvalidOperationException();
            }
            base.Value = value;
        }
    }

    /// <summary>
    /// Sets the value. Used internally.
    /// </summary>
    /// <param name="value">the value to set</param>
    protected override void InternalSetValue(object value)
    {
        if (value != null && value is double)
        {
            Value = (double)value;   
        }
        else if (value != null)
        {
            // Non-double inputs such as "2.5" are converted with the invariant culture; a null
            // input is ignored and leaves the value unchanged.
            Value = Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The minimum value the number may be
    /// </summary>
    public double Minimum
    {
        get
        {
            return _minimum;
        }
    }

    /// <summary>
    /// The maximum value the number may be
    /// </summary>
    public double Maximum
    {
        get
        {
            return _maximum;
        }
    }

    /// <summary>
    /// The step size ot increment or decrement the value by
    /// </summary>
    public double StepSize
    {
        get
        {
            return _stepSize;
        }
    }

    /// <summary>
    /// The number of decimal places that may be used
    /// </summary>
    public int DecimalPlaces
    {
        get
        {
            return _decimalPlaces;
        }
    }

    /// <summary>
    /// The format to use when displaying the number
    /// </summary>
    public String TextFormat
    {
        get
        {
            return _textFormat;
        }
        set
        {
            _textFormat = value;
        }
    }

    /// <summary>
    /// Increments the value by StepSize
    /// </summary>
    public void Increment()
    {
        // The result is capped at Maximum, so with a value of 98, a step of 5 and a maximum of 100
        // the new value is 100.
        Value = Math.Min(Value + StepSize, Maximum);
    }

    /// <summary>
    /// Decrements the value by StepSize
    /// </summary>
    public void Decrement()
    {
        Value = Math.Max(Value - StepSize, Minimum);
    }

    /// <summary>
    /// Gets the Value as a formatted String (Based on Decimal Place and Culture Invariance)
    /// </summary>
    /// <returns>The Value as converted to a formatted String</returns>
    public override string GetEditableString()
    {
        // With 0 decimal places, 2.5 is shown as "2" because Math.Round rounds halves to the even
        // number.
        if (DecimalPlaces <= 0)
        {
            return Math.Round(Value).ToString(CultureInfo.InvariantCulture);
        }
        else
        {
            // For example, 2 decimal places give the format "F2", so 3.14159 is shown as "3.14".
            return Value.ToString("F" + DecimalPlaces.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);   
        }
    }

    /// <summary>
    /// Presents a formatted String representation of the NUmber
    /// </summary>
    /// <returns>A String representation</returns>
    public override string ToString()
    {
        if (String.IsNullOrEmpty(_textFormat))
        {
            return base.ToString();
        }
        
        // The format string receives Value as its {0} argument.
        return String.Format(_textFormat, Value); 
    }

    /// <summary>
    ///  ReviseParameters
    /// </summary>
    ///
    /// <param name="minimum">Minimum</param>
    /// <param name="maximum">Maximum</param>
    /// <param name="stepSize">StepSize</param>
    /// <param name="decimalPlaces">DecimalPlaces</param>
    public void ReviseParameters(double minimum, double maximum, double stepSize,
        int decimalPlaces)
    {
        // Unlike the constructor, a negative decimalPlaces is raised to 0 here instead of
        // throwing.
        _decimalPlaces = Math.Max(0, decimalPlaces);
        _minimum = Math.Round(Math.Min(minimum, maximum), _decimalPlaces);
        _maximum = Math.Round(Math.Max(minimum, maximum), _decimalPlaces);
        // A negative step is made positive here, while the constructor turns it into 0.
        _stepSize = Math.Round(Math.Max(0, Math.Abs(stepSize)), _decimalPlaces);
        // The current value is clamped into the new range, and the clamped value is not rounded
        // again.
        Value = Math.Max(_minimum, Math.Min(_maximum, Value));
    }

    #region Private Instance Data

    /// <summary>
    /// Minimum 
    /// </summary>
    private double _minimum;

    /// <summary>
    /// Maximum
    /// </summary>
    private double _maximum = 100;

    /// <summary>
    /// StepSize
    /// </summary>
    private double _stepSize = 1;

    /// <summary>
    /// DecimalPlaces
    /// </summary>
    private int _decimalPlaces;

    /// <summary>
    /// TextFormat
    /// </summary>
    private string _textFormat;
    #endregion

    
} //TelvarenEditableNumber class
} //namespace
