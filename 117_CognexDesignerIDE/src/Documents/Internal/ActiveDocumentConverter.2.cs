/*
 * Passes a value through a WPF binding in both directions only when it is a DocumentEditor. Any
 * other value returns Binding.DoNothing, so the binding leaves its current target or source value
 * unchanged.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Cognex.Designer.IDE.Documents.Internal
{
    class ActiveDocumentConverter : IValueConverter
    {
        public object IValueConverter_Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DocumentEditor)
            {
                return value;
            }
            return Binding.DoNothing;
        }

        /// <summary>
        /// The explicit interface member forwards to the public method, so WPF and direct callers
        /// get the same result.
        /// </summary>
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return IValueConverter_Convert(value, targetType, parameter, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DocumentEditor)
            {
                return value;
            }

            return Binding.DoNothing;
        }
    }
}
