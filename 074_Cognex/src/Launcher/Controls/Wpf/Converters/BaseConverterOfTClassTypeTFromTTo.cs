using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Globalization;
using System.Linq;

namespace Cognex.Launcher.Controls.Wpf.Converters
{
    /// <summary>
    /// This abstract base class makes creating twoway converters easy.
    /// It handles the generic class, coercing, and type checking stuff for you.
    /// </summary>
    /// <typeparam name="TClassType">The class that inherits from this class.</typeparam>
    /// <typeparam name="TFrom">The type of value this converter handles.</typeparam>
    /// <typeparam name="TTo">The type to convert the value to.</typeparam>
    public abstract class BaseConverter<TClassType, TFrom, TTo> :
        BaseOneWayConverter<TClassType, TFrom, TTo>
        where TClassType : BaseConverter<TClassType, TFrom, TTo>, new()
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
        public abstract TFrom ConvertBack(TTo value, object parameter,
            System.Globalization.CultureInfo culture);

        /// <summary>
        /// See <see cref="IValueConverter.ConvertBack"/>.
        /// </summary>
        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This mirrors Convert with the roles swapped. The incoming value must be a TTo, and
            // the target must accept a TFrom, because data flows from target back to source.
            VerifyValueType<TTo>(value);
            VerifyCompatibleType<TFrom>(targetType);

            // A derived converter may throw NotImplementedException from its typed ConvertBack to
            // act as one-way. Any other exception still propagates to the caller.
            try
            {
                return CoerceValue(ConvertBack((TTo)value, parameter, culture), targetType);
            }
            catch (NotImplementedException)
            {
                // DoNothing makes the binding skip the source update instead of failing.
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// Default class constructor.  Here to ensure that derived converters are public
        /// so they can be used in XAM.
        /// </summary>
        protected BaseConverter() { }
    }
}
