using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Cognex.Launcher.Controls.Wpf.Converters
{
    /// <summary>
    /// This class is used to convert a null value to a
    /// Visibility enumeration value.
    /// </summary>
    public sealed class NullToVisiblityConverterConfigurable : NullConverter<Visibility>
    {
        public NullToVisiblityConverterConfigurable() :
            base(Visibility.Collapsed, Visibility.Visible) { }
    }

    /// <summary>
    /// This class is used to convert a null value to a 
    /// boolean value.
    /// </summary>
    public sealed class NullToBooleanConverterConfigurable : NullConverter<bool>
    {
        public NullToBooleanConverterConfigurable() : base(false, true) { }
    }

    public abstract class NullConverter<T> : IValueConverter
    {
        public NullConverter(T nullValue, T notNullValue)
        {
            NullValue = nullValue;
            NotNullValue = notNullValue;
        }
        /// <summary>
        /// Both properties have setters, so XAML can override the values given in the constructor.
        /// </summary>
        public T NullValue { get; set; }
        public T NotNullValue { get; set; }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a null reference counts as null; an empty string or a zero still maps to
            // NotNullValue.
            return value == null ? NullValue : NotNullValue;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // Returning UnsetValue tells WPF that no value goes back to the source, so two-way
            // bindings leave the source untouched.
            return DependencyProperty.UnsetValue;
        }
    }

    /// <summary>
    /// This class is used to convert a boolean value to a
    /// Visibility enumeration value.
    /// </summary>
    public sealed class BooleanToVisibilityConverter :
        BooleanConverter<Visibility>
    {
        /// <summary>
        /// False maps to Collapsed rather than Hidden, so the element gives up its layout space.
        /// </summary>
        public BooleanToVisibilityConverter() :
            base(Visibility.Visible, Visibility.Collapsed)
        { }
    }
}
