using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Globalization;
using System.Linq;

namespace Cognex.Launcher.Controls.Wpf.Converters
{
    /// <summary>
    /// This abstract base class makes creating oneway converters easy.
    /// It handles the generic class, coercing, and type checking stuff for you.
    /// </summary>
    /// <typeparam name="TClassType">The class that inherits from this class.</typeparam>
    /// <typeparam name="TFrom">The type of value this converter handles.</typeparam>
    /// <typeparam name="TTo">The type to convert the value to.</typeparam>
    public abstract class BaseOneWayConverter<TClassType, TFrom, TTo> :
        BaseConverter<TClassType>
        where TClassType : BaseOneWayConverter<TClassType, TFrom, TTo>, new()
    {
        /// <summary>
        /// This method is called after all the value at hand has been type checked and converted to
        /// the correct types.
        /// </summary>
        /// <param name="value">The value at hand.</param>
        /// <param name="parameter">The parameter passed into the convert method if any.</param>
        /// <param name="culture">Culture information if the source supports it.</param>
        /// <returns>The "converted" value to pass back to the binding engine.</returns>
        /// <seealso cref="IValueConverter.Convert"/>
        public abstract TTo Convert(TFrom value, object parameter,
            System.Globalization.CultureInfo culture);

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The type checks run before the cast on the next line, which would otherwise throw
            // for a value that is not a TFrom.
            VerifyValueType<TFrom>(value);
            VerifyCompatibleType<TTo>(targetType);
            // The typed result is passed through CoerceValue with the binding's target type before
            // it goes back to the binding engine.
            return value == null && default(TFrom) != null ? DependencyProperty.UnsetValue :
                CoerceValue(Convert((TFrom)value, parameter, culture), targetType);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This converter is one-way. DoNothing makes the binding skip the source update
            // instead of failing.
            return Binding.DoNothing;
        }

        /// <summary>
        /// Default class constructor.  Here to ensure that derived converters are public
        /// so they can be used in XAM.
        /// </summary>
        protected BaseOneWayConverter() { }
    }
}
