using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Cognex.Explorer.Internal
{
    /// <summary>
    /// Check if object is null and set visibility.
    /// </summary>
    [ValueConversion(typeof(object), typeof(Visibility))]
    public class ObjectToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Flag indicating reversed bool to visibility logic.
        /// </summary>
        public bool IsReversed { get; set; }

        /// <summary>
        /// Flag indicating to use hidden instead of collapsed.
        /// </summary>
        public bool UseHidden { get; set; }

        /// <summary>
        /// Convert from object to visibility.
        /// </summary>
        /// <param name="value">Data to convert from.</param>
        /// <param name="targetType">Type of data that convert to.</param>
        /// <param name="parameter">Conversion operator.</param>
        /// <param name="culture">culture details.</param>
        /// <returns>Converted data.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only null counts as absent; empty strings, zero and false all count as present and
            // show the element.
            var result = value != null;

            // Reversing is applied before the Hidden or Collapsed choice, so UseHidden always
            // governs the invisible state in either mode.
            if (IsReversed)
            {
                result = !result;
            }

            if (result)
            {
                return Visibility.Visible;
            }

            // Hidden keeps the element's layout space, while Collapsed lets the surrounding layout
            // close up.
            return UseHidden ? Visibility.Hidden : Visibility.Collapsed;
        }

        /// <summary>
        /// This method is not supported.
        /// </summary>
        /// <returns>Nothing.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A visibility cannot recover the original object, so this converter is one-way only.
            throw new NotSupportedException("InvertBoolToVisibilityConverter.ConvertBack method is not supported.");
        }
    }
}
