/*
 * Turns a bound value into a bool that is true exactly when it equals AcceptedValue, for one-way
 * bindings only.
 */
namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Shell;

    using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;

    public class AcceptValueConverter<T> : StrongTypedConverterBase<T, bool>
    {
        public T AcceptedValue { get; set; }

        protected override bool ConvertValue(T value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // EqualityComparer<T>.Default uses IEquatable<T> when T implements it and tolerates
            // null; while AcceptedValue is unset it holds default(T), so an int input of 0 or a
            // null reference input yields true.
            return System.Collections.Generic.EqualityComparer<T>.Default.Equals(value, AcceptedValue);
        }

        protected override T ConvertValueBack(bool value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any attempt to push a bool back into the source throws, so bindings using this
            // converter must stay one-way.
            throw new NotSupportedException("Backward conversion is not supported.");
        }
    }
}
