/*
 * Converts SQLite column type names for a WPF binding, the same way in both directions. A string
 * that upper-cases to the integer, numeric, long-integer or real type name from the resources
 * becomes the text type name. Any other string comes back unchanged, and null or non-string values
 * give null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Cognex.Designer.Database.IDE.Windows
{
  public class TypeNameToSqLiteTypeConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (value == null)
        return null;
      else if (value is string)
      {
        // Only the comparison copy is upper-cased, with the invariant culture, so an unmatched
        // value keeps its original case; Equals is ordinal, so only resource names written in
        // upper case can ever match.
        string strValue = value.ToString().ToUpperInvariant();
        if (strValue.Equals(Properties.Resources.DataTypeInteger)
          || strValue.Equals(Properties.Resources.DataTypeNumeric)
          || strValue.Equals(Properties.Resources.DataTypeLongInteger)
          || strValue.Equals(Properties.Resources.DataTypeReal))
        {
          return Properties.Resources.DataTypeText;
        }
        else
          return value;
      }

      return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (value == null)
        return null;
      else if (value is string)
      {
        string strValue = value.ToString().ToUpperInvariant();

        if (strValue.Equals(Properties.Resources.DataTypeLongInteger))
          return Properties.Resources.DataTypeText;
        else if (strValue.Equals(Properties.Resources.DataTypeInteger))
          return Properties.Resources.DataTypeText;
        else if (strValue.Equals(Properties.Resources.DataTypeReal))
          return Properties.Resources.DataTypeText;
        else if (strValue.Equals(Properties.Resources.DataTypeNumeric))
          return Properties.Resources.DataTypeText;
        else
          return value;
      }
      return null;
    }
  }
}
