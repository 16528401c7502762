/*
 * A WPF binding converter for localization items. It passes values through unchanged going to the
 * view. Coming back from the view, it keeps only LocalizationItemViewModel instances and returns
 * null for anything else.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Cognex.Designer.ProjectLocalization.IDE.Internal
{
    internal class LocalizationItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The pattern switch on the cast sends any value that is not a
            // LocalizationItemViewModel, or is null, to the null case.
            switch (value as ViewModel.LocalizationItemViewModel)
            {
                case null:
                    return default(object);
                default:
                    return value;
            }
        }
    }
}
