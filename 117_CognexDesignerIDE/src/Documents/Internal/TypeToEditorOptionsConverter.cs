/*
 * One-way converter from a Type to editor option strings: double yields the decimal separator of
 * the thread's current culture, not the culture argument, and other types yield an empty array.
 */
namespace Cognex.Designer.IDE.Documents.Internal
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    public class TypeToEditorOptionsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if ((Type)value == typeof(double))
            {
                return new string[] { CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator };
            }

            return new string[0];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
