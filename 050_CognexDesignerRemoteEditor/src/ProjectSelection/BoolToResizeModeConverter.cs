/*
 * Maps a boolean to a WPF window ResizeMode for data binding: true allows resizing, false forbids
 * it, and converting back yields true only for CanResize.
 */
namespace Cognex.Designer.Remote.Editor.ProjectSelection
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Converts a boolean value to the correct resize mode.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(ResizeMode))]
    public class BoolToResizeModeConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-boolean value throws on the cast rather than falling back to a default
            // mode.
            return (bool)value ? ResizeMode.CanResize : ResizeMode.NoResize;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // CanResizeWithGrip and CanMinimize both convert back to false.
            return (ResizeMode)value == ResizeMode.CanResize;
        }
    }
}
