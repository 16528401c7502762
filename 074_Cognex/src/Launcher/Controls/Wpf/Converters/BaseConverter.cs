using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Cognex.Launcher.Controls.Wpf.Converters
{
    /// <summary>
    /// Provides a common backing type for <see cref="BaseConverter{TClassType}"/>.
    /// Should not be inherited outside of the library or <see cref="BaseConverter{TClassType}"/>.
    /// </summary>
    #nullable enable
    public abstract class BaseConverter : MarkupExtension, IValueConverter
    {
        #region Interface IValueConverter

        /// <inheritdoc />
        public abstract object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture);

        /// <inheritdoc />
        public abstract object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture);

        #endregion

        /// <summary>
        /// Verifies that <paramref name="value"/> is an instance of <typeparamref name="TType"/>. <br/>
        /// <paramref name="value"/> can be <see langword="null"/>, but if it's not null then it must
        /// be castable to <typeparamref name="TType"/>.
        /// </summary>
        /// <typeparam name="TType">The type <paramref name="value"/> must be able to cast to.</typeparam>
        /// <param name="value">The value to check the type of</param>
        /// <exception cref="ArgumentException"><paramref name="value"/> is not <see langword="null"/>
        /// and cannot be cast to <typeparamref name="TType"/>.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void VerifyValueType<TType>(object? value)
        {
            // Null always passes, because a binding may supply null before its source is set. Only
            // a non-null value of the wrong type is rejected.
            if ((value != null) && !(value is TType))
            {
                throw new ArgumentException(
                    string.Format(Properties.Resources.Expected_type__0__but_received__1__, typeof(TType),
                                  value.GetType()), nameof(value));
            }
        }

        /// <summary>
        /// Verifies that the value type <typeparamref name="TType"/> is compatible with the specified
        /// <paramref name="targetType"/>. It is compatible if <typeparamref name="TType"/> is assignable to
        /// <paramref name="targetType"/> OR a <see cref="TypeConverter"/> of either type can convert
        /// from the other type.
        /// </summary>
        /// <typeparam name="TType">The type of the value being converted to <paramref name="targetType"/>.</typeparam>
        /// <param name="targetType">The target <see cref="Type"/> for <typeparamref name="TType"/> to be converted.</param>
        /// <exception cref="ArgumentException"><typeparamref name="TType"/> is not assignable to <paramref name="targetType"/>
        /// AND neither type's converter can convert from the other type.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void VerifyCompatibleType<TType>(Type targetType)
        {
            // Both checks must fail before this throws, so a target that a TypeConverter can reach
            // is accepted even when it is not assignable.
            if (!IsAssignableTo(typeof(TType), targetType) &&
                !CanConvertBetween(typeof(TType), targetType))
            {
                throw new ArgumentException(
                    string.Format(Properties.Resources.Type__0__cannot_be_converted_to_the_target_type__1__,
                                  typeof(TType), targetType), nameof(targetType));
            }
        }

        /// <summary>
        /// Checks whether a value of <paramref name="sourceType"/> can be assigned to <paramref name="targetType"/>.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsAssignableTo(Type sourceType, Type targetType)
        {
            // This is written source-to-target, so a target of object accepts every source type.
            return targetType.IsAssignableFrom(sourceType);
        }

        /// <summary>
        /// Checks whether the converter of either type can convert from the other type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CanConvertBetween(Type sourceType, Type targetType)
        {
            // Each direction is asked of both converters, because either type alone may declare
            // the conversion.
            return TypeDescriptor.GetConverter(sourceType).CanConvertFrom(targetType) ||
                   TypeDescriptor.GetConverter(targetType).CanConvertFrom(sourceType);
        }

        /// <summary>
        /// Coerces <paramref name="value"/> from its value type to the specified
        /// <paramref name="targetType"/>.
        /// </summary>
        /// <param name="value">The value to coerce.</param>
        /// <param name="targetType">The target type the code coerce to.</param>
        /// <returns>The coerced value.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static object? CoerceValue(object? value, Type targetType)
        {
            // No need to coerce null into something
            if (value == null)
                return value;

            // Values that are already assignable are returned unchanged, which skips any
            // TypeConverter work.
            if (IsAssignableTo(value.GetType(), targetType))
                return value;

            // Attempt to convert the value from its current type into the target type.
            var sourceConverter = TypeDescriptor.GetConverter(value.GetType());
            // The target converter is only used when the source converter cannot convert to the
            // target.
            var targetConverter = TypeDescriptor.GetConverter(targetType);

            // Check this first for consistency with IsAssignableFrom check
            if (sourceConverter.CanConvertTo(targetType))
                return sourceConverter.ConvertTo(value, targetType);

            // If this converter cannot convert from the value's type either, ConvertFrom throws a
            // NotSupportedException.
            return targetConverter.ConvertFrom(value);
        }
    }
    #nullable restore
}
