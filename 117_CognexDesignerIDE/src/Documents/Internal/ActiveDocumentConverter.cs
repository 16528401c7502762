/*
 * Filters a WPF binding so that only DocumentEditor values pass in either direction. Any other
 * value, null included, returns Binding.DoNothing, so the other side of the binding keeps its
 * current value.
 */
using System;
using System.Text;
using Cognex.Designer.IDE.ToolWindows.Internal;
using System.Windows.Data;
using System.Globalization;

namespace Cognex.Designer.IDE.Documents.Internal
{
    class ActiveDocumentConverter : IValueConverter
    {
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var doc = value as DocumentEditor;
            if (null == doc)
            {
                return Binding.DoNothing;
            }
            return doc;
        }

        /// <summary>
        /// The explicit interface Convert below only forwards here, so this is the one place to
        /// change the forward filter.
        /// </summary>
        public object IValueConverter_Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DocumentEditor)
            {
                return value;
            }
            return Binding.DoNothing;
        }
        object System.Windows.Data.IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return IValueConverter_Convert(value, targetType, parameter, culture);
        }
    }
}
