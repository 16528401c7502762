/*
 * One-way binding converter that returns true for a non-empty string and false for null, an empty
 * string or any non-string value. A string of only spaces counts as non-empty.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Cognex.Diff.UI
{
    public class IsStringNonemptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !string.IsNullOrEmpty(value as string);
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back is not supported and always throws.
            throw new NotSupportedException();
        }
    }
}
