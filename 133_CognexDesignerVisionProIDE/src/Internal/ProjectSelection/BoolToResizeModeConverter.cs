namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using JetBrains.Annotations;

    /// <summary>
    /// A converter to use with a boolean binding to set the ResizeMode property to the corresponding
    /// value.
    /// </summary>
    [ValueConversion(sourceType: typeof(bool), targetType: typeof(ResizeMode))]
    public class BoolToResizeModeConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(
            [NotNull] object value,
            [NotNull] Type targetType,
            [CanBeNull]
            // ReSharper disable once UnusedParameter.Global
            object parameter,
            [CanBeNull]
            // ReSharper disable once UnusedParameter.Global
            CultureInfo culture)
        {
            // The unboxing cast throws on null or any value that isn't a boxed bool, such as an
            // unset binding value.
            return (bool)value ? ResizeMode.CanResize : ResizeMode.NoResize;
        }

        /// <inheritdoc />
        public object ConvertBack(
            [NotNull] object value,
            [NotNull] Type targetType,
            [CanBeNull]
            // ReSharper disable once UnusedParameter.Global
            object parameter,
            [CanBeNull]
            // ReSharper disable once UnusedParameter.Global
            CultureInfo culture)
        {
            // Only CanResize maps back to true; CanMinimize, CanResizeWithGrip and NoResize all
            // give false, so a round trip turns CanResizeWithGrip into NoResize. A value that
            // isn't a boxed ResizeMode throws InvalidCastException.
            return (ResizeMode)value == ResizeMode.CanResize;
        }
    }
}
