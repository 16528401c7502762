/*
 * Subtracts a numeric converter parameter from a bound double width for a WPF binding; converting
 * back throws, so only one-way bindings work.
 */
using System;
using System.Windows.Data;

namespace Cognex.Explorer.Converters
{
  public class HomeScreenSelectionListMaxWidthConverter : IValueConverter
  {
    #region Implementation of IValueConverter

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      double exceptionsColumnWidth = (double)value;
      // E.g. width 500 with parameter "120" yields 380.
      double footerViewWidth = double.Parse(parameter.ToString());
      return exceptionsColumnWidth - footerViewWidth;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotSupportedException();
    }

    #endregion
  }
}
