using System;
using System.Globalization;
using System.ComponentModel;
using Cognex.InSight.Properties;

namespace Cognex.InSight.Graphic
{
  /// <summary>
  /// Enum converter to provide the displayed names for the SolmetorCompositeOperation enum.
  /// </summary>
  internal sealed class SolmetorCompositeOperationConverter : EnumConverter
  {
    /// <summary>
    /// Convert a (probably) resource string enum to a SolmetorCompositeOperation enum.
    /// </summary>
    /// <param name="context">ITypeDescriptorContext.</param>
    /// <param name="culture">CultureInfo.</param>
    /// <param name="value">Object.</param>
    /// <returns>Object.</returns>
    public override object ConvertFrom(
      ITypeDescriptorContext context,
      CultureInfo culture,
      object value)
    {
      // A non-string value becomes null here, matches no resource name, and goes to the base
      // converter.
      string str = value as string;

      // The == operator compares ordinally and case-sensitively against the display names in the
      // current resource culture, so the input must match them exactly.
      if (str == Resources.CompositeOperation_Add)
      {
        return SolmetorCompositeOperation.Add;
      }
      else if (str == Resources.CompositeOperation_Subtract)
      {
        return SolmetorCompositeOperation.Subtract;
      }

      // pass on unknown conversion to the enumerator
      return base.ConvertFrom(context, culture, value);
    }

    /// <summary>
    /// Convert a SolmetorCompositeOperation enum to a string from the resource table.
    /// </summary>
    /// <param name="context">ITypeDescriptorContext.</param>
    /// <param name="culture">CultureInfo.</param>
    /// <param name="value">Object.</param>
    /// <param name="destinationType">Type.</param>
    /// <returns>Object.</returns>
    public override Object ConvertTo(
      ITypeDescriptorContext context,
      CultureInfo culture,
      Object value,
      Type destinationType)
    {
      if (value is SolmetorCompositeOperation)
      {
        SolmetorCompositeOperation operation = (SolmetorCompositeOperation)value;

        // Every enum value that is not Add or Subtract, including Invalid, is shown as the name of
        // Invalid. Converting that name back goes to the base converter, which parses enum member
        // names.
        switch (operation)
        {
          case SolmetorCompositeOperation.Add:
            return Resources.CompositeOperation_Add;
          case SolmetorCompositeOperation.Subtract:
            return Resources.CompositeOperation_Subtract;
          default:
            // This is the plain member name, not a localized resource string.
            return SolmetorCompositeOperation.Invalid.ToString();
        }
      }

      // pass on unknown conversion to the enumerator
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
