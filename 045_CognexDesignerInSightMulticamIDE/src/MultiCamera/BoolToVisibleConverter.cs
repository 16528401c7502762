/*
 * Supplies a value converter that can be used directly as a XAML markup extension and maps a
 * boolean to Visible or Collapsed. ProvideValue hands back one shared instance that it creates on
 * first use, and Convert does the mapping in one direction only.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.MultiCamera
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Markup;

    public class BoolToVisibleConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Instance returned by every ProvideValue call, created lazily the first time it is
        /// requested.
        /// </summary>
        private static BoolToVisibleConverter _converter = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BoolToVisibleConverter() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is cast directly, so a null or non-bool value throws instead of giving
            // Collapsed.
            return (bool)value ? Visibility.Visible : Visibility.Collapsed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings are supported; a two-way binding through this converter throws
            // on write-back.
            throw new NotSupportedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (_converter == null)
            {
                _converter = new BoolToVisibleConverter();
            }
            return _converter;
        }
    }
}
