/*
 * Displays an integer reduced modulo Maximum as a double, for one-way bindings only.
 */
namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Ink;
    using System.Windows.Shell;

    using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;

    [ValueConversion(typeof(int), typeof(double))]
    public class ModuloConverter : StrongTypedConverterBase<int, double>
    {
        public int Maximum { get; set; }

        protected override double ConvertValue(int value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Uses C# integer remainder before widening to double: 12 with Maximum 5 gives 2.0, -7
            // gives -2.0 because the sign follows the dividend, and a Maximum of 0, the unset
            // default, throws DivideByZeroException.
            return value % this.Maximum;
        }

        protected override int ConvertValueBack(double value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("Backward conversion is not supported");
        }
    }
}
