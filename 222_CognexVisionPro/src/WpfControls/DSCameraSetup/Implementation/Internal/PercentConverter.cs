/*
 * Formats a fraction as a percentage text with two decimals, for display only.
 */
namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal
{
    using System;
    using System.Windows.Data;

    using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;
    using Cognex.VisionPro.Implementation.Resources;

    [ValueConversion(typeof(double), typeof(string))]
    public class PercentConverter : StrongTypedConverterBase<double, string>
    {
        protected override string ConvertValue(double value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Scales by 100 and rounds to two places: 0.1234 becomes "12.34 %" and 1 becomes
            // "100.00 %"; String.Format without a provider uses the current thread culture for the
            // decimal separator, not the culture argument.
            return String.Format("{0:0.00} %", value * 100);
        }

        protected override double ConvertValueBack(string value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("Backward conversion is not supported.");
        }
    }
}
