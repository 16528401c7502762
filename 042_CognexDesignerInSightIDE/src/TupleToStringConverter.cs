/*
 * A one-way WPF binding converter that shows only the text of a (string, Color, float) tuple.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Cognex.Designer.InSight.IDE
{
    [ValueConversion(typeof(Tuple<string, Color, float>), typeof(string))]
    public class TupleToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value of another type makes the cast throw InvalidCastException, and null makes
            // the Item1 access throw.
            return ((Tuple<string, Color, float>)value).Item1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
