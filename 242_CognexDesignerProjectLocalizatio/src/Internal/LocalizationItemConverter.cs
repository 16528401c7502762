namespace Cognex.Designer.ProjectLocalization.IDE.Internal
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using Cognex.Designer.ProjectLocalization.Internal;
    using Cognex.Designer.ProjectLocalization.IDE.ViewModel;

    /// <summary>
    /// Global translation's ValueConverter used for passing the ViewModel back into the TranslationsProvider.
    /// </summary>
    internal class LocalizationItemConverter : IValueConverter
    {
        /// <summary>
        /// Passes the value through unchanged.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">Unused.</param>
        /// <param name="parameter">Unused.</param>
        /// <param name="culture">Unused.</param>
        /// <returns>Object value.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Passes every value through, whatever its type.
            return value;
        }

        /// <summary>
        /// Passes a LocalizationItemViewModel back unchanged.
        /// </summary>
        /// <param name="value">The LocalizationItemViewModel to convert.</param>
        /// <param name="targetType">Unused.</param>
        /// <param name="parameter">Unused.</param>
        /// <param name="culture">Unused.</param>
        /// <returns>The value if it is a LocalizationItemViewModel; otherwise null.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not a LocalizationItemViewModel, including null, becomes null on
            // the way back to the source.
            if (!(value is LocalizationItemViewModel))
            {
                return null;
            }

            return value;
        }
    }
}
