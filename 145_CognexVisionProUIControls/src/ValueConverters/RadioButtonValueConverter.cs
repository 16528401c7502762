using System;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.ValueConverters
{
  /// <summary>
  /// Handles property value conversions for radio button Cognex controls.
  ///
  /// If the radio button's bool value of IsChecked maps to a single
  /// property value (which is true by default), you can simply initialize
  /// this converter with the value of the property when the IsChecked property
  /// returns true from a radio button.
  ///
  /// If the radio button is intended to enable bits in a read/modify/write, then
  /// this property is more tricky.  The converter must get the value of the variable
  /// when its time for the getter and that can often be dependent on externally defined
  /// per-radio-button state.
  /// </summary>
  public class RadioButtonValueConverter : ChainablePropertyValueConverter, IEnumPropertyValueConverter
  {
    /// <summary>
    /// Mask mode and unchecked standard mode both read the current raw value through this getter
    /// and the previous links' get path.
    /// </summary>
    private readonly QueryPropertyValueDelegate _propertyValueGetter;

    #region Delegates
    /// <summary>
    /// Delegate that's called to retreive the value of the underlying property value
    /// for which conversion is to be set.
    /// </summary>
    /// <returns>Instance of an <see cref="System.Object"/> containing the property value
    /// for which conversion is to be performed.</returns>
    public delegate object QueryPropertyValueDelegate();

    #endregion Delegates

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="externalValue">The property value corresponding to the control being
    /// enabled.</param>
    public RadioButtonValueConverter(
      object externalValue, QueryPropertyValueDelegate propertyGetter)
    : this(false,externalValue, 0, 0, propertyGetter)
    {
    }

    /// <summary>
    /// There are three modes. BoolMode passes a bool through. Mask mode applies when either mask is
    /// nonzero and does a read, modify, write of bits. Standard mode maps checked to ExternalValue.
    /// </summary>
    public RadioButtonValueConverter(
        bool boolMode,
        object externalValue,
        long bitsToSetMask,
        long bitsToClearMask,
        QueryPropertyValueDelegate propertyGetter)
    {
      // ExternalValue and the getter are required in every mode.
      if (externalValue == null)
      {
        throw new ArgumentNullException("externalValue");
      }

      if (propertyGetter == null)
      {
        throw new ArgumentNullException("propertyGetter");
      }

      BoolMode = boolMode;
      BitsToSetMask = bitsToSetMask;
      BitsToClearMask = bitsToClearMask;
      ExternalValue = externalValue;
      _propertyValueGetter = propertyGetter;
    }

    /// <summary>Gets the bitwise mask of bits to clear when setting the property value.
    /// </summary>
    public long BitsToClearMask { get; }

    /// <summary>Gets the bitwise mask of bits to set when setting the property value.
    /// </summary>
    public long BitsToSetMask { get; }

    /// <summary>Get the flag indicating if this converter is being used to conver
    /// a boolean value as opposed to enumerate.</summary>
    public bool BoolMode { get; }
    
    /// <summary>Gets or sets type of enum being managed by this converter.</summary>
    public Type EnumType { get; set; }

    /// <summary>Gets property value to be assigned to the property when the
    /// radio button is checked (if BoolMode is false).
    /// </summary>
    public object ExternalValue { get; }
    
    /// <summary>
    /// Gets the remote target type that this property value is closest related
    /// to.
    /// </summary>
    /// <remarks>
    /// Implementers of this property should always return
    /// either typeof (bool) to indicate that this converter will convert the
    /// external value stored in the property to a <see cref="System.Boolean"/>
    /// value for display in the UI and vice versa, or typeof (long) to indicate
    /// that <see cref="System.Double"/> acts as the neutral storage type for
    /// property values.  Implementers should try to avoid types such as <see cref="System.Int32"/>,
    /// <see cref="System.UInt32"/>, etc in in favor of bool and <see cref="System.Double"/>
    /// where possible, so that value converters may be interchanged more readily between types.
    /// </remarks>
    public override Type TargetType
    {
      get
      {
        return typeof(bool);
      }
    }

    /// <summary>
    /// Gets the type defined by this converter for the property value being converted.
    /// </summary>
    /// <remarks>Derived classes may differ this to yet another converter.</remarks>
    protected override Type InternalPropertyType
    {
      get
      {
        // Standard mode falls back to the runtime type of ExternalValue. Mask mode falls back to
        // long.
        return this.BoolMode ? typeof (bool) :
                (this.BitsToSetMask == 0 && this.BitsToClearMask == 0) ? this.EnumType ?? ExternalValue.GetType() :
                                                                         this.EnumType ?? typeof (long);
      }
    }
    /// <summary>
    /// Passes the value of the current property value to the next converter to set into the UI's
    /// remote target (assuming this converter is at the end of the chain,
    /// of course).
    /// </summary>
    /// <param name="value">Instance of the <see cref="System.Object"/>
    /// containing the property value supplied by the converter next in the
    /// chain link.</param>
    /// <returns>Instance of the <see cref="System.Object"/> containing the
    /// property value which can be used by the next converter in the chain.
    /// </returns>
    public override object ProcessGetPropertyValue(object value)
    {
      if (BoolMode)
      {
        return BaseProcessGetPropertyValue(value);
      }
      else if (BitsToSetMask != 0 || BitsToClearMask != 0)
      {
        long propVal = TypeConvertUtils.ConvertValue<long> (this.BaseProcessGetPropertyValue(value) );

        // A button is checked only when none of the clear bits are set and all of the set bits
        // are. Example: set 0b0100, clear 0b0011; 0b1100 gives true, 0b0101 gives false.
        if ((propVal & BitsToClearMask) == 0)
        {
          if ((propVal & BitsToSetMask) == BitsToSetMask)
          {
            return true;
          }
        }
        return false;
      }
      // object.Equals compares boxed type as well as value, so a boxed int 1 does not equal a
      // boxed long 1.
      return object.Equals(
        this.BaseProcessGetPropertyValue(value),
        ExternalValue);
    }

    /// <summary>
    /// Sets the correct value for this property value, passing it on
    /// to the next converter in the chain (assuming this converter is at the
    /// end of the chain).
    /// </summary>
    /// <param name="value">If <code>true</code> which indicates that the corresponding
    /// UI control is the one being selected for the array of radio buttons for
    /// this property, then either BitsToSetMask and/or BitsToClearMask is
    /// configured (if specified) or the ExternalValue is used to set the
    /// value returned.  Otherwise, the argument value is returned.</param>
    /// <returns>The value to set into the parameter to configure this converter to
    /// in radio-button/control set mode.</returns>
    public override object ProcessSetPropertyValue(object value)
    {
      // Throw if she doesn't give me a boolean value
      if (!(value is System.Boolean)) {
        throw new System.ArgumentException("value not of type System.Boolean", "value");
      }
      if (BoolMode)
      {
        // The bool passes through the previous links and must come back as a bool, or the cast
        // throws.
        return (bool) this.BaseProcessSetPropertyValue (value);
      }
      else if (BitsToSetMask != 0 || BitsToClearMask != 0)
      {
        // If we are in read-modify-write mode and the control represented by this converter
        // is checked, we need to read the current value first
        if ((bool)value == true)
        {
          // Clearing is applied after setting, so a bit in both masks ends cleared. Example:
          // current 0b0011, set 0b0100, clear 0b0001 gives 0b0110.
          long current = TypeConvertUtils.ConvertValue<long> (
            this.BaseProcessGetPropertyValue (this._propertyValueGetter()));
          // when the radio button is checked in this converter and we have masks, we modifiy the
          // current value, SetBit and UnsetBit are taken with priority over Set
          return this.BaseProcessSetPropertyValue (
            (current | BitsToSetMask) & ~BitsToClearMask);
        } // if - radio button checked

        // Unchecking in mask mode calls no previous link; only the checked button of the group
        // writes bits.
        return false;
      }

      // we are in standard mode
      object newValue;
      if ((bool) value)
      {
        newValue = ExternalValue;
      }
      else
      {
        // Unchecking in standard mode writes back the current value, so the property keeps
        // whatever the checked button set.
        newValue = this.BaseProcessGetPropertyValue(this._propertyValueGetter());
      }
      return this.BaseProcessSetPropertyValue(newValue);
    }
  }
}
