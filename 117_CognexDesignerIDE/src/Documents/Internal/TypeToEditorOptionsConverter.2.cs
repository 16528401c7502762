/*
 * Maps a Type to an array of editor option strings. A double yields a one-element array holding an
 * empty string, and any other type yields an empty array. Converting back always throws.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Cognex.Designer.IDE.Documents.Internal
{
    public class TypeToEditorOptionsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a Type throws InvalidCastException. A null value casts cleanly
            // and yields the empty array.
            if ((Type)value == typeof(double))
            {
                return new[] { "" };
            }
            return new string[0];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }
}
