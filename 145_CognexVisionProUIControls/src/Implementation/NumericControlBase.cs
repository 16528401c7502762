using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

using Cognex.VisionProUI.Controls.Implementation.Internal;
using MivaNix.Geometry;
using MivaNix.Meta;
using MivaNix.ResultLimit;

namespace Cognex.VisionProUI.Controls.Implementation
{
  /// <summary>
  /// The bass class for a user control that deals with numeric input/output.
  /// </summary>
  public abstract class NumericControlBase : UserControl, INumericControl, INotifyPropertyChanged, IPropertyLiaisonControl, IDisposable
  {
    /// <summary>
    /// Keep this initial value in step with the DefaultValue("g6") attribute on FormatString so the
    /// designer treats an untouched control as default and does not serialize it.
    /// </summary>
    private string _mFormatString = "g6";
    private IDoubleConverter _mConverter;
    private double _mValue;
    private ValueChangedEventHandler _mValueChangedEventHandler;

    //
    // Data members
    //
    protected EventHandler MControlTouchedEventHandler;

    //
    // Abstract methods.
    //

    protected abstract string GetDisplayedString();

    protected abstract void SetDisplayedString(string displayedString);

    protected abstract void SetAccessMode(AccessModeConstants state);

    protected abstract void SetValidationParameters(IPropertyMeta validationParameters);

    protected abstract void ResetToInitialState();

    /// <summary>The gap between the magnitude of value and the next larger double (one unit in the last place).</summary>
    public static double EpsilonOf(double value)
    {
      double magnitude = Math.Abs(value);
      return BitConverter.Int64BitsToDouble(BitConverter.DoubleToInt64Bits(magnitude) + 1) - magnitude;
    }

    #region UserControl overrides

    /// <summary>
    /// Method is called the first time the handle is created.
    /// </summary>
    protected override void OnCreateControl()
    {
      base.OnCreateControl();

      // Pushes the stored value into the displayed text once the control exists, so a Value,
      // format or converter set before creation is shown.
      OnRefreshDisplayedValue();
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      // Child controls cover the surface and take the mouse, so the control's own OnMouseEnter
      // would not fire over them. Only children present at load time are hooked.
      foreach (Control c in Controls)
        c.MouseEnter += control_MouseEnter;
    }

    private void control_MouseEnter(object sender, EventArgs e)
    {
      ControlExtensions.PropagateTooltip(this);
    }

    protected override void OnMouseEnter(EventArgs e)
    {
      ControlExtensions.PropagateTooltip(this);

      base.OnMouseEnter(e);
    }

    protected override void OnEnabledChanged(EventArgs e)
    {
      ControlExtensions.PropagateTooltip(this);

      base.OnEnabledChanged(e);
    }

    #endregion

    #region INumericControl Members

    /// <summary>
    /// To be fired when the <see cref="INumericInput.FormatString"/> changed.
    /// </summary>
    public event EventHandler FormatStringChanged;

    /// <summary> The format string used to display the value.
    /// </summary>
    [DefaultValue("g6")]
    public string FormatString
    {
      get
      {
        return _mFormatString;
      }
      set
      {
        // The text is refreshed before the change events fire, so handlers read the newly
        // formatted text.
        _mFormatString = value;
        OnRefreshDisplayedValue();
        OnFormatStringChanged();
      }
    }

    /// <summary> Called when the format string changes.
    /// Could be from us, a controllerSet. Let the world know in case they need to know.
    /// </summary>
    protected virtual void OnFormatStringChanged()
    {
      if (FormatStringChanged != null)
        FormatStringChanged(this, EventArgs.Empty);

      OnPropertyChanged("FormatString");
    }

    /// <summary> Used to convert between data strings used for communication and 
    /// the display.
    /// For details see <see cref="IDoubleConverter"/>
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IDoubleConverter ValueConverter
    {
      get { return _mConverter; }
      set
      {
        // A null converter means the displayed number equals the stored value.
        _mConverter = value;
        OnRefreshDisplayedValue();
        OnValueConverterChanged();
      }
    }

    /// <summary>
    /// To be fired when the value converter has changed.
    /// </summary>
    public event EventHandler ValueConverterChanged;

    /// <summary>
    /// Called when the value converter has been changed.  
    /// This method could be called because a user explicitly changed it 
    /// through the public API, or it could be changed because
    /// the controllerset is applying changes.
    /// </summary>
    protected virtual void OnValueConverterChanged()
    {
      if (ValueConverterChanged != null)
        ValueConverterChanged(this, EventArgs.Empty);

      OnPropertyChanged("ValueConverter");
    }

    /// <summary>
    /// To be fired when the Value's value has changed .
    /// </summary>
    public event EventHandler ValueChanged;

    /// <summary>
    /// Called when the value has changed.
    /// </summary>
    /// <param name="changedByUser">True if the user modified the control.</param>
    private void OnValueChanged(bool changedByUser)
    {
      OnValueChanged(changedByUser, new ValueChangedEventArgs());
    }

    protected virtual void OnValueChanged(bool changedByUser, ValueChangedEventArgs e)
    {
      // Liaison handlers added through IPropertyLiaisonControl.ValueChanged hear only user edits.
      // The public ValueChanged and PropertyChanged("Value") fire for both user and programmatic
      // changes.
      if (changedByUser)
      {
        // In the old days the ValueChanged event was only fired if the user
        // interacted with the control.
        ValueChangedEventHandler valueChanged = _mValueChangedEventHandler;
        if (valueChanged != null)
          valueChanged(this, e);
      }

      if (ValueChanged != null)
        ValueChanged(this, EventArgs.Empty);

      OnPropertyChanged("Value");
    }


    [DefaultValue(0.0)]
    public double Value
    {
      get
      {
        // if there are out of sync text in the displayedString,
        // validate it.
        if (!IsEqual(ComputeValueFromDisplayedString(ComputeDisplayedString(_mValue)), ComputeValueFromDisplayedString()))
        {
          Validate(false);
        }
        return _mValue;
      }
      set
      {
        // The text is redrawn only on a real change, but OnValueChanged(false) runs on every set,
        // even when the value is the same.
        if (!IsEqual(value, _mValue))
        {
          _mValue = value;
          OnRefreshDisplayedValue();
        }
        OnValueChanged(false);
      }
    }

    /// <summary> When the user changes the number in the UI, this function is called.</summary>
    /// <param name="newDisplayedValue">The value that is showing on the control.</param>
    protected void OnDisplayedValueChanged(double newDisplayedValue)
    {
      // The typed number is in display units and goes back through the converter. The refresh then
      // reformats the text with the format string.
      _mValue = ComputeValueFromDisplayedValue(newDisplayedValue);
      OnRefreshDisplayedValue();

      // Always signal a change if the user changed the value.
      OnValueChanged(true);
    }

    #endregion

    #region INumericControl forwarding

    public event EventHandler ReadOnlyChanged;

    public abstract bool ReadOnly { get; set; }

    protected virtual void OnReadOnlyChanged()
    {
      if (ReadOnlyChanged != null)
        ReadOnlyChanged(this, EventArgs.Empty);

      OnPropertyChanged("ReadOnly");
    }

    #endregion
    #region INotifyPropertyChanged Members

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion

    /// <summary>
    /// Updates in string displayed based on widget data.
    /// Can be called anytime, and will operated properly. 
    /// (eg if in the middle of a paint, it will not repaint in odd places 
    /// redundantly.)
    /// </summary>
    protected void OnRefreshDisplayedValue()
    {
      SetDisplayedString(ComputeDisplayedString(_mValue));
    }

    #region IPropertyLiaisonControl Members

    object IPropertyLiaisonControl.Value
    {
      get
      {
        return this.Value;
      }
      set
      {
        // Unboxing needs a boxed double. A boxed int throws InvalidCastException and null throws
        // NullReferenceException.
        Value = (double)value;
      }
    }

    Type IPropertyLiaisonControl.ValueType
    {
      get { return typeof(double); }
    }

    event ValueChangedEventHandler IPropertyLiaisonControl.ValueChanged
    {
      // This is kept apart from the public ValueChanged event and is raised only for user changes.
      add { _mValueChangedEventHandler += value; }
      remove { _mValueChangedEventHandler -= value; }
    }

    event EventHandler IPropertyLiaisonControl.ControlTouched
    {
      add{ MControlTouchedEventHandler += value; }
      remove { MControlTouchedEventHandler -= value; }
    }

    void IPropertyLiaisonControl.SetAccessMode(AccessModeConstants state)
    { SetAccessMode(state); }

    void IPropertyLiaisonControl.SetValidationParameters(IPropertyMeta validationParameters)
    { SetValidationParameters(validationParameters); }

    void IPropertyLiaisonControl.ResetToInitialState()
    { ResetToInitialState(); }

    #endregion

    void IDisposable.Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    /// <summary>
    /// Gets the value that the displayed value represents, after
    /// taking into account the converter.
    /// </summary>
    private double ComputeValueFromDisplayedValue(double displayedValue)
    {
      // ConvertFrom maps display units to stored units, and ConvertTo in ComputeDisplayedValue
      // maps the other way.
      return (this._mConverter != null) ? this._mConverter.ConvertFrom(displayedValue) : displayedValue;
    }

    /// <summary>
    /// Gets the value that the displayed string represents, after
    /// taking into account the converter.
    /// </summary>
    private double ComputeValueFromDisplayedString()
    {
      return ComputeValueFromDisplayedString(GetDisplayedString());
    }

    /// <summary>
    /// Gets the value that the given string represents, after
    /// taking into account the converter.
    /// </summary>
    private double ComputeValueFromDisplayedString(string displayedString)
    {
      // double.TryParse uses the current culture. Text that does not parse yields the stored
      // value, so it never counts as a new value.
      if (double.TryParse(displayedString, out double displayedValue))
        return ComputeValueFromDisplayedValue(displayedValue);
      else
        return _mValue;
    }

    /// <summary>
    /// THe value that will be shown on the UI.
    /// </summary>
    private double ComputeDisplayedValue(double value)
    {
      return (_mConverter != null ? _mConverter.ConvertTo(value) : value);
    }

    /// <summary>
    /// The displayedValue that the displayed string represents.
    /// </summary>
    private double ComputeDisplayedValueFromDisplayedString()
    {
      // Unparsable text falls back to the display form of the stored value.
      if (double.TryParse(GetDisplayedString(), out double displayedValue) )
      {
        return displayedValue;
      }
      else
      {
        return ComputeDisplayedValue();
      }
    }

    protected double ComputeDisplayedValue()
    {
      return ComputeDisplayedValue(_mValue);
    }

    /// <summary>
    /// The string that will be shown on the UI for the given value.
    /// </summary>
    private string ComputeDisplayedString(double value)
    {
      value = ComputeDisplayedValue(value);
      // A null or empty format string falls back to the default double.ToString().
      return (string.IsNullOrEmpty(this._mFormatString) ? value.ToString() : value.ToString(this._mFormatString));
    }


    /// <summary>
    /// The displayed value goes to stored units and back again, so the string matches what Value
    /// would show after the converter.
    /// </summary>
    protected string ComputeDisplayedStringFromDisplayedValue(double displayedValue)
    {
      double value = ComputeValueFromDisplayedValue(displayedValue);
      return ComputeDisplayedString(value);
    }

    protected bool IsEqual(double value1, double value2)
    {
      // This is exact equality with no tolerance. NaN never equals itself, so setting NaN always
      // refreshes the text.
      return value1 == value2;
    }

    protected bool IsEqual(double value1, double value2, double epsilon)
    {
      // The test is strict, so an epsilon of zero or less never reports equality.
      return Math.Abs(value1 - value2) < epsilon;
    }
  }
}
