/*
 * Turns a bound value into a bool that is false exactly when it equals RejectedValue, the inverse
 * of AcceptValueConverter, for one-way bindings only.
 */
namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal
{
    using System;

    using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;

    public class RejectValueConverter<T> : StrongTypedConverterBase<T, bool>
    {
        public T RejectedValue { get; set; }

        protected override bool ConvertValue(T value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // While RejectedValue is unset it holds default(T), so for int an input of 0 gives
            // false and any other number gives true; EqualityComparer<T>.Default also copes with
            // null references.
            return !System.Collections.Generic.EqualityComparer<T>.Default.Equals(value, RejectedValue);
        }

        protected override T ConvertValueBack(bool value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("Backward conversion is not supported.");
        }
    }
}
