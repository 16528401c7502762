using System;
using System.Windows.Data;

namespace Cognex.Designer.VisionPro.IDE.Internal.Converters
{
  /// <summary>
  /// Used for converting an Enum value to its corresponding DisplayName
  /// </summary>
  [ValueConversion(typeof(Enum), typeof(String))]
  public class EnumToDisplayNameConverter : IValueConverter
  {

    /// <summary>
    /// Implementation of the Convert method of IValueConverter
    /// </summary>
    /// <param name="value">The Enum value</param>
    /// <param name="targetType">The target output type (string)</param>
    /// <param name="parameter">Any parameter</param>
    /// <param name="culture">Culture</param>
    /// <returns>The display name of the Enum value</returns>
    public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
    {
      // Null becomes an empty string. A value that is not an Enum throws on the cast below.
      if (value == null)
        return string.Empty;

      return EnumHelper((Enum)value); 
    }

    public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotSupportedException("EnumToDisplayNameConverter can only be used OneWay.");
    }

    private String EnumHelper(Enum e)
    {
      // Reads the attribute from the enum field whose name matches ToString. The first attribute
      // is used, and without one (or without such a field, as for a combined flags value) the
      // ToString text itself is returned.
      Cognex.Designer.Core.DisplayNameAttribute[] attributes = 
        (Cognex.Designer.Core.DisplayNameAttribute[])e.GetType()
                                        .GetField(e.ToString())
                                        ?.GetCustomAttributes(typeof(Cognex.Designer.Core.DisplayNameAttribute), /* inherited */ false);
      if (attributes != null && attributes.Length > 0)
        return attributes[0].DisplayName;

      return e.ToString();
    }
  }
}
