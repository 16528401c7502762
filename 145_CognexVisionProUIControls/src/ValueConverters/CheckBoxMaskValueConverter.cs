using System;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.ValueConverters
{
  /// <summary>
  /// Performs property value conversion for check box cognex controls.
  /// </summary>
  /// <remarks>
  /// <para>
  /// Takes the boolean result from the check box, determines if the mask
  /// for this converter is enabled, sets the mask in the property value
  /// appropriately in the setter chain and sets the check box's IsChecked property
  /// appropriately in the getter chain.</para>
  /// <para>
  /// In the simplest use case, if the mask is enabled, you attach a converter
  /// to a converter that provides and expects boolean property values, in which
  /// case this this converter will set the only the mask bit in the property
  /// value when in the setter chain.
  /// </para>
  /// <para>
  /// If the property value is the old-style enum type, the current value of the
  /// enum will be retained when the mask setter is used.
  /// </para>
  /// <para>The enum type for the property must be passed to this converter as a
  /// Type object (typically via typeof).
  /// </para>
  /// </remarks>
  public class CheckBoxMaskValueConverter : global::Cognex.VisionProUI.Controls.ValueConverters.ChainablePropertyValueConverter, global::Cognex.VisionProUI.Controls.ValueConverters.IEnumPropertyValueConverter
  {
    // Provides a callback mechanism to query the object that holds the bitmask and return it
    // This is necessary
    // when using the property value converter in setter mode.
    // This converter has to OR the old value with the mask, and without this
    // callback, it doesn't have access to the original value.

    #region Delegates

    /// <summary>
    /// Delegate that returns the raw property value that this converter will configure.
    /// </summary>
    /// <returns>
    /// Instance of the <see cref="System.Object"/> that holds the raw property.
    /// </returns>
    public delegate object QueryPropertyValueDelegate();
    #endregion Delegates

    /// <summary>
    /// Set changes only the masked bits, so it needs the current raw value. The getter supplies it,
    /// and the value is run through the previous links' get path.
    /// </summary>
    private readonly QueryPropertyValueDelegate _propertyValueGetter;

    /// <summary>
    /// Initializes an instance of the <see cref="CheckBoxMaskValueConverter"/>
    /// class using the mask and whether the mask is even enabled at all.
    /// </summary>
    public CheckBoxMaskValueConverter(
      bool maskEnabled,
      uint mask,
      QueryPropertyValueDelegate propertyGetter
      )
    {
      // A getter is required even when MaskEnabled is false.
      if (propertyGetter == null)
      {
        throw new ArgumentNullException("propertyGetter");
      }
      MaskEnabled = maskEnabled;
      // With MaskEnabled and Mask 0, get always reports true because x & 0 == 0, and set leaves
      // the value unchanged.
      Mask = mask;
      _propertyValueGetter = propertyGetter;
    }

    /// <summary>
    /// Gets or sets the enum type for the property value (as an enum, not an old-style enum).
    /// </summary>
    public Type EnumType { get; set; }

    /// <summary>
    /// Get the mask being used by this converter.
    /// </summary>
    public uint Mask { get; }

    /// <summary>
    /// Gets the MaskEnabled property, false if mask not used, true if it is.
    /// </summary>
    /// <remarks>If set to false, the converter pretty much becomes a No-op</remarks>
    public bool MaskEnabled { get; }

    // Remote target types, always bool
    /// <summary>
    /// Gets the External type supplied to the converter.
    /// </summary>
    public override Type TargetType
    {
      get
      {
        return typeof(bool);
      }
    }

    /// <summary>
    /// Gets the type understood by this converter.
    /// </summary>
    protected override Type InternalPropertyType
    {
      get
      {
        // With a mask, the property carries bits, so it is EnumType when that is set and long
        // otherwise. Without a mask it is a plain bool.
        return MaskEnabled ? EnumType ?? typeof (long) : typeof (bool);
      }
    }

    /// <summary>
    /// Passes the property value to the next converter.
    /// </summary>
    public override object ProcessGetPropertyValue(object value)
    {
      // MaskEnabled determines if there even is a mask to use, else we just assume it's a bool
      return MaskEnabled ?
        (((TypeConvertUtils.ConvertValue<uint>(this.BaseProcessGetPropertyValue (value))) & Mask) == Mask) :
        this.BaseProcessGetPropertyValue (value);
    }

    /// <summary>
    /// Only a boxed bool is accepted. True ORs Mask into the current value and false clears those
    /// bits; all other bits are kept.
    /// </summary>
    public override object ProcessSetPropertyValue(object newValue)
    {
      // Throw if we get a value of the wrong type at all
      if (!(newValue is System.Boolean))
      {
        throw new ArgumentException ("newValue not of type System.Boolean", "newValue");
      }
      if (MaskEnabled)
      {
        // Example: current 0b1010 with Mask 0b0101 becomes 0b1111 when set to true. Current 0b1111
        // becomes 0b1010 when set to false.
        uint oldVal = TypeConvertUtils.ConvertValue<uint>(this.BaseProcessGetPropertyValue(this._propertyValueGetter()));

        if ((bool) newValue)
        {
          return this.BaseProcessSetPropertyValue (oldVal | Mask);
        }
        else
        {
          return this.BaseProcessSetPropertyValue (oldVal & ~Mask);
        }
      }
      else
      {
        return this.BaseProcessSetPropertyValue (newValue);
      }
    }
  }
}
