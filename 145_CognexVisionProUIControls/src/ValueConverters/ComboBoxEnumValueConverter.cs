using System;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.ValueConverters
{
  /// <summary>
  /// Provides an IPropertyValueConverter that allows properties that implement old-style COM enums
  /// to be used when they are actually modeled with new-style enums.
  ///
  /// Use this converter when the .Net property modeling an underlying COM enum
  /// has a new-style .Net modern enum, but where the UI specifically displays the
  /// integer value of the enum and not the name of the enum.
  ///
  /// The reason for this is because new-style .Net modern enums do not support .Net binding
  /// in string combo boxes for a unique item source, unlike their default behavior of
  /// showing the text associated with the enum in .Net controls.
  ///
  /// One could proactively create a datasource for a combo box, but this is not always
  /// appropriate because only an anonymous, runtime-calculable type other than a
  /// strongly typed union of integer and their mapped strings would have to be
  /// defined in the UI for just this purpose. Adding that
  /// blurs the relationship between the enum and its integer value in the SDK and is not
  /// advised.
  ///
  /// This implementation should only be used when the behavior of the code that uses
  /// the enum depends on the calculation of its integer value.
  /// </summary>
  /// <remarks>
  /// <para>
  /// This converter's purpose is to simply pass the integer value
  /// of new-style enums to and from, but must always be the last converter
  /// in the chain (as far as the enum is concerned), so for the UI, if the enum
  /// was <code>uint</code>, set this converter as the last converter in the chain
  /// and use uint as the type for the UI binding.
  ///
  /// What actually happens is this converter loads the enum property value (uint)
  /// as an int64 (long) for use in WPF, passes that to the UI, which converts
  /// the value to a string using the current combo box culture, and passes it back
  /// to the .Net binding to the enum controller.  When the binding is released, this
  /// converter parses the enum value back to an integer value, which has enough
  /// range in .Net to support the uint, and then pass back the real integer type
  /// to the model enums.
  /// </para>
  /// <para>
  /// Instances of this class should only be used on .Net enums that have a target type
  /// that isn't an int - if the target type is int, this converter is completely pointless.
  /// There can be performance issues about using it in that case, but
  /// these classes are always used when setting up the UI for a specific tool, so it
  /// shouldn't be a big deal.
  /// </para>
  /// </remarks>
  public class ComboBoxEnumValueConverter : global::Cognex.VisionProUI.Controls.ValueConverters.ChainablePropertyValueConverter, global::Cognex.VisionProUI.Controls.ValueConverters.IEnumPropertyValueConverter
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ComboBoxEnumValueConverter"/> class.
    /// </summary>
    /// <param name="enumType">The .Net Enum type that the implementation
    /// enum underlies.</param>
    public ComboBoxEnumValueConverter(global::System.Type enumType)
    {
      // EnumType may stay null, as after the parameterless constructor. InternalPropertyType then
      // falls back to long.
      EnumType = enumType;
    }

    // fix VS designer bug by which VS requires a ctor taking no arguments
    /// <summary>
    /// Initializes a new instance of the <see cref="ComboBoxEnumValueConverter"/> class.
    /// </summary>
    public ComboBoxEnumValueConverter()
    {
    }

    /// <summary>Gets or sets the underlying enum type that this converter expects or returns.</summary>
    public global::System.Type EnumType
    {
      get; set;
    }

    /// <summary>Gets the target type that the SDK expects.</summary>
    public override global::System.Type TargetType
    {
      get
      {
        return typeof (long);
      }
    }

    /// <summary>Gets the mask type that this instance expects.</summary>
    protected override global::System.Type InternalPropertyType
    {
      get
      {
        return EnumType ?? typeof(long);
      }
    }
    /// <summary>
    /// Called by the UI binding to process the raw enum value for use by the UI.
    /// Gets the current value of the raw value for the UI and passes it to the
    /// next converter in the chain (which is further adapting the underlying enum
    /// type for the UI).
    /// </summary>
    /// <param name="value">First link to the object which owns the raw property.</param>
    /// <returns>An object whose value type and value represent the value of the
    /// underlying modern .Net enumerate at the time this method was called.  The type
    /// of the return value and its value are determined by the next converter in the chain.
    /// </returns>
    public override object ProcessGetPropertyValue(object value)
    {
      // The UI always receives a long, whatever numeric type the property uses.
      return TypeConvertUtils.ConvertValue<long> (this.BaseProcessGetPropertyValue(value));
    }
    /// <summary>
    /// Called by the UI binding to process the new value for the raw enum value,
    /// set in the UI, for use in the underlying target property.
    /// </summary>
    /// <param name="value">First link to the object which owns the raw property.</param>
    /// <returns>An object whose value type and value represent the value of the
    /// underlying modern .Net enumerate at the time this method was called.  The type
    /// of the return value and its value are determined by the type set on the
    /// underlying .Net class being configured.
    /// </returns>
    public override object ProcessSetPropertyValue(object value)
    {
      // The UI value is narrowed to the property's numeric type. The comparison is against the
      // exact Type object, so an enum Type matches none of int, uint, long or ulong and takes the
      // final branch unchanged.
      object newValueInt = null;

      if (this.InternalPropertyType == typeof (int)) {
        newValueInt = TypeConvertUtils.ConvertValue<int> (value);
      }
      else if (this.InternalPropertyType == typeof (uint)) {
        newValueInt = TypeConvertUtils.ConvertValue<uint> (value);
      }
      else if (this.InternalPropertyType == typeof (long)) {
        newValueInt = TypeConvertUtils.ConvertValue<long> (value);
      }
      else if (this.InternalPropertyType == typeof (ulong)) {
        newValueInt = TypeConvertUtils.ConvertValue<ulong> (value);
      }
      else {
        newValueInt = value;
      }
      return this.BaseProcessSetPropertyValue (newValueInt);
    }
  }
}
