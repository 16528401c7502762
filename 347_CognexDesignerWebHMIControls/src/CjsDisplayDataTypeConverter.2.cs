using System;
using System.ComponentModel;
using System.Dynamic;
using System.Globalization;

namespace Cognex.Designer.WebHMI.Controls
{
  /// <summary>
  /// Hold the Runtime value <see cref="CjsDisplayCfg.DataType"/>.
  /// </summary>
  /// <remarks> 
  /// The class gets <see cref="CjsEditableNumber.Value"/> of <see cref="CjsGaugeCfg.Min"/> and <see cref="CjsGaugeCfg.Max"/> during deserialization from Cfg
  /// and sets it to the respective <see cref="CjsEditableNumber"/>.
  /// <para/>
  /// Normally <see cref="CjsEditableNumber"/> is serialized to Cfg as <b>{ "min": 0.0 }</b>, using this converter, it is serialized as <b>0.0</b>.
  /// </remarks>
  internal class CjsDisplayDataTypeConverter : TypeConverter
  {
    /// <inheritdoc/>
    public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
    {
      // Accepts any dynamic source, such as an ExpandoObject, but no concrete type; the members
      // are read by name at runtime, not checked here.
      return typeof (IDynamicMetaObjectProvider).IsAssignableFrom(sourceType); //IDynamicMetaObjectProvider is the underlying interface for 'dynamic' type
    }

    /// <inheritdoc/>
    public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
    {
      if (value is IDynamicMetaObjectProvider)
      { 
        return ToCjsEditableNumber(value as IDynamicMetaObjectProvider);
      }

      return null;
    }

    /// <inheritdoc/>
    public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
    {
      // Conversion is one way only, so the designer never writes a number back through this
      // converter.
      return false;
    }

    /// <summary>
    /// The result is never null; with an empty source it holds only the flag set below.
    /// </summary>
    private CjsEditableNumber ToCjsEditableNumber(IDynamicMetaObjectProvider provider)
    {
      var number = new CjsEditableNumber();
      // Dynamic binding lets each member be read by name; a member that is missing or of the wrong
      // type throws at runtime.
      dynamic twoValues = provider;

      // Each member gets its own try so one missing or mismatched field leaves only that property
      // at its default and the rest still load.
      try
      {
        number.IsCjsEditableNumber = true;
      }
      catch
      { }

      try
      {
        number.DisplayName = twoValues.displayName;
      }
      catch
      { }

      try //Allows Visual Designer to ignore the property if not found
      {
        number.Type = twoValues.type;
      }
      catch
      { }

      try
      {
        number.Value = twoValues.value;
      }
      catch
      { }

      try
      {
        number.Precision = twoValues.precision;
      }
      catch
      { }

      try
      {
        number.Min = twoValues.min;
      }
      catch
      { }

      try
      {
        number.Max = twoValues.max;
      }
      catch
      { }

      try
      {
        number.IsReadonly = twoValues.isReadonly;
      }
      catch
      {}

      return number;
    }
  }
}
