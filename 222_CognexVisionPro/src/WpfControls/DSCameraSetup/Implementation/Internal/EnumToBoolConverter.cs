/*
 * Decides whether an enum value passes by looking for its name in a text set through exactly one
 * of AcceptedValue or RejectedValue. With AcceptedValue, a found name yields true; with
 * RejectedValue, a found name yields false. Setting both or neither makes every conversion throw,
 * and backward conversion is unsupported.
 */
namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal {
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Ink;
    using System.Windows.Shell;

    using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;

    [ValueConversion(typeof(Enum), typeof(bool))]
    public class EnumToBoolConverter : StrongTypedConverterBase<Enum, bool>
    {
        /// <summary>
        /// Differnt enums with common values, will return true
        /// </summary>
        public string AcceptedValue { get; set; }

        /// <summary>
        /// Differnt enums with common values, will return false
        /// </summary>
        public string RejectedValue { get; set; }

        protected override bool ConvertValue(Enum value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Configuration is checked on every call rather than when the properties are set, so a
            // misconfigured converter fails only once a binding actually converts.
            if (!string.IsNullOrEmpty(AcceptedValue) && !string.IsNullOrEmpty(RejectedValue))
            {
                throw new InvalidOperationException("AcceptedValue or RejectedValue must be assigned, but not both.");
            }
            else if (!string.IsNullOrEmpty(AcceptedValue))
            {
                // string.Contains is a substring test, so AcceptedValue can list several names in
                // one string, e.g. "Fast,Slow" accepts both Fast and Slow; a name that appears
                // inside a longer listed name also matches.
                return AcceptedValue.Contains(value.ToString());
            }
            else if (!string.IsNullOrEmpty(RejectedValue))
            {
                return !RejectedValue.Contains(value.ToString());
            }
            else
            {
                throw new InvalidOperationException("AcceptedValue or RejectedValue must be assigned.");
            }
        }

        protected override Enum ConvertValueBack(bool value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("Backward conversion is not supported.");
        }
    }
}
