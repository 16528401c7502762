/*
 * Maps a bool to one of two configurable values and back. Forward selects FalseValue or TrueValue;
 * backward yields true only for a value equal to TrueValue.
 */
namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Shell;
    using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;

    public class BoolToValueConverter<T> : StrongTypedConverterBase<bool, T>
    {
        public T FalseValue { get; set; }
        public T TrueValue { get; set; }

        protected override bool ConvertValueBack(T value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any value that differs from TrueValue, including one equal to neither setting,
            // becomes false; if TrueValue and FalseValue are equal, both directions always give
            // true.
            return System.Collections.Generic.EqualityComparer<T>.Default.Equals(value, TrueValue);
        }

        protected override T ConvertValue(bool value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!value)
            {
                return FalseValue;
            }
            else
            {
                return TrueValue;
            }
        }
    }
}
